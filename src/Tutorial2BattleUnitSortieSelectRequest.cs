/*
 * Builds a parameterless server request to Tutorial2BattleUnitSortieSelect.do. Create is the only
 * public entry; the constructor just registers RequestFactory and ResponseFactory as the base
 * delegates. RequestFactory hands NetworkContext.baseURL to RequestFactory_Common, which wraps an
 * empty form in a ServerWebRequest tagged "Tutorial2BattleUnitSortieSelect" and sets sessionExist
 * and the SIM server type.
 */
using UnityEngine;

public class Tutorial2BattleUnitSortieSelectRequest : ServerWebRequestFunctions
{
	
	private Tutorial2BattleUnitSortieSelectRequest()
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
	}
	
	public static Tutorial2BattleUnitSortieSelectRequest Create()
	{
		return new Tutorial2BattleUnitSortieSelectRequest();
	}
	
	
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string strURL = stBaseURL + "Tutorial2BattleUnitSortieSelect.do";
		// No fields are added, so the request carries only the endpoint name and tag.
		WWWForm form = new WWWForm();
		ServerWebRequest request = new ServerWebRequest(strURL, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2BattleUnitSortieSelect", funcs);

		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	
	
	// response factorys
	public static ServerWebResponse ResponseFactory()
	{
		return new Tutorial2BattleUnitSortieSelectResponse();
	}

};
