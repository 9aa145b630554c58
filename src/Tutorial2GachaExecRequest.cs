/*
 * Sends the parameterless Tutorial2GachaExec.do call and pairs it with a
 * Tutorial2GachaExecResponse. Create needs no arguments, and the constructor binds RequestFactory
 * and ResponseFactory into the base delegates. The access layer calls these to build the
 * session-bound request against the current base URL.
 */
using UnityEngine;

/// <summary>
/// チュートリアル2回目ガチャ実施結果取得
/// </summary>
public class Tutorial2GachaExecRequest : ServerWebRequestFunctions
{
	private Tutorial2GachaExecRequest(
		)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}

	// チュートリアル2回目ガチャ実施
	public static Tutorial2GachaExecRequest Create(
	)
	{
		return new Tutorial2GachaExecRequest();
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string	url = stBaseURL + "Tutorial2GachaExec.do";

		// No fields are added, and the empty form still goes to ServerWebRequest.
		WWWForm	form = new WWWForm();
		// The name passed here matches the response's __type, "Tutorial2GachaExec".
		ServerWebRequest webreq = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2GachaExec", funcs);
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
		// Each call returns a new response object, so each reply is parsed into its own instance.
		return new Tutorial2GachaExecResponse();
	}
	
}
