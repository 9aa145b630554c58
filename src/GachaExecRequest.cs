/*
 * Posts a gacha draw to GachaExec.do with two integers, id and idx, both sent as decimal text.
 * Create stores them, and the constructor binds RequestFactory and ResponseFactory into the base
 * delegates. The access layer uses these to build the session-bound SERVER_TYPE.SIM request and
 * the GachaExecResponse that parses the reply.
 */
using UnityEngine;

/// <summary>
/// ガチャ排出リクエスト
/// </summary>
public class GachaExecRequest : ServerWebRequestFunctions
{
	public int id;
	public int idx;

	private GachaExecRequest(
		int id,
		int idx
		)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.id = id;
		this.idx = idx;
	}

	public static GachaExecRequest Create(
		int id,
		int idx
	)
	{
		return new GachaExecRequest(id, idx);
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// Base URL and endpoint are joined directly, with nothing inserted between them.
		string	url = stBaseURL + "GachaExec.do";

		WWWForm	form = new WWWForm();
		form.AddField("id", id.ToString());
		// For example, Create(3, 1) gives form fields id="3" and then idx="1".
		form.AddField("idx", idx.ToString());

		// The name "GachaExec" equals the __type of GachaExecResponse.
		ServerWebRequest webreq = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "GachaExec", funcs);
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
		return new GachaExecResponse();
	}
	
}
