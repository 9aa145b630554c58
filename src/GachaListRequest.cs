/*
 * Fetches the lineup for the gacha with the given id from GachaList.do. Create stores the id, and
 * the constructor registers RequestFactory and ResponseFactory as the base delegates. The access
 * layer uses them to build the session-bound post and a GachaListResponse that parses the answer.
 */
using UnityEngine;

/// <summary>
/// ガチャラインナップ取得リクエスト
/// </summary>
public class GachaListRequest : ServerWebRequestFunctions
{
	public int id;

	private GachaListRequest(
		int id
		)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.id = id;
	}

	public static GachaListRequest Create(
		int id
	)
	{
		return new GachaListRequest(id);
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string	url = stBaseURL + "GachaList.do";

		WWWForm	form = new WWWForm();
		// The form carries this single field; for example, id 7 is sent as "7".
		form.AddField("id", id.ToString());

		ServerWebRequest webreq = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "GachaList", funcs);
		// The same session flag and SERVER_TYPE.SIM are set as in every other request shown here.
		webreq.sessionExist		= true;
		webreq.ServerType = SERVER_TYPE.SIM;

		return webreq;
	}
	
	// サーバアクセス用コールバック
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	// サーバアクセス用コールバック
	public static ServerWebResponse ResponseFactory()
	{
		return new GachaListResponse();
	}
	
}
