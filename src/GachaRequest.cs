/*
 * Sends a parameterless, session-bound post to Gacha.do and pairs it with a GachaResponse for the
 * reply. Create takes no arguments, and the constructor only binds RequestFactory and
 * ResponseFactory into the base delegates. The access layer calls these delegates to build the
 * request.
 */
using UnityEngine;

/// <summary>
/// ガチャ排出リクエスト
/// </summary>
public class GachaRequest : ServerWebRequestFunctions
{
	private GachaRequest(
		)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}

	// ガチャリクエスト
	public static GachaRequest Create(
	)
	{
		return new GachaRequest();
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string	url = stBaseURL + "Gacha.do";

		// The form stays empty because this call has no parameters, but it is still passed to
		// ServerWebRequest.
		WWWForm	form = new WWWForm();
		ServerWebRequest webreq = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Gacha", funcs);
		webreq.sessionExist		= true;
		webreq.ServerType = SERVER_TYPE.SIM;

		return webreq;
	}
	
	// サーバアクセス用コールバック
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Resolves the base URL from NetworkContext each time a request is built.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	// サーバアクセス用コールバック
	public static ServerWebResponse ResponseFactory()
	{
		return new GachaResponse();
	}
	
}
