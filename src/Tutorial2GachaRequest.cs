/*
 * Sends the parameterless Tutorial2Gacha.do call and pairs it with a Tutorial2GachaResponse.
 * Create takes nothing, and the constructor sets RequestFactory and ResponseFactory as the base
 * delegates. The access layer can then build the session-bound SERVER_TYPE.SIM request with
 * NetworkContext.baseURL.
 */
using UnityEngine;

/// <summary>
/// チュートリアル2回目ガチャ実施
/// </summary>
public class Tutorial2GachaRequest : ServerWebRequestFunctions
{
	private Tutorial2GachaRequest(
		)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}

	// チュートリアル2回目ガチャ実施
	public static Tutorial2GachaRequest Create(
	)
	{
		return new Tutorial2GachaRequest();
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// The URL is the base plus "Tutorial2Gacha.do", with nothing inserted between them.
		string	url = stBaseURL + "Tutorial2Gacha.do";

		// The form is left empty because the call has no parameters.
		WWWForm	form = new WWWForm();
		ServerWebRequest webreq = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2Gacha", funcs);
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
		// Returns a fresh response each time, so each reply fills its own object.
		return new Tutorial2GachaResponse();
	}
	
}
