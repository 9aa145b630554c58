/*
 * Asks the server to reset the gacha box with the given id by posting it to GachaBoxReset.do.
 * Create captures the id, and the constructor registers RequestFactory and ResponseFactory with
 * the base delegates. The access layer later calls them to build the session-bound request and a
 * GachaBoxResetResponse for the reply.
 */
using UnityEngine;

/// <summary>
/// ガチャBOXリセットリクエスト
/// </summary>
public class GachaBoxResetRequest : ServerWebRequestFunctions
{
	public int id;

	private GachaBoxResetRequest(
		int id
		)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.id = id;
	}

	// ガチャリクエスト
	public static GachaBoxResetRequest Create(
		int id
	)
	{
		return new GachaBoxResetRequest(id);
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string	url = stBaseURL + "GachaBoxReset.do";

		WWWForm	form = new WWWForm();
		// The int goes out as its decimal text; for example, id 12 becomes the field value "12".
		form.AddField("id", id.ToString());

		ServerWebRequest webreq = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "GachaBoxReset", funcs);
		webreq.sessionExist		= true;
		webreq.ServerType = SERVER_TYPE.SIM;

		return webreq;
	}
	
	// サーバアクセス用コールバック
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Reads NetworkContext.baseURL when the request is built, not when Create runs.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	// サーバアクセス用コールバック
	public static ServerWebResponse ResponseFactory()
	{
		return new GachaBoxResetResponse();
	}
	
}
