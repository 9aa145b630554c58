/*
 * Builds a parameterless server request to Tutorial2BattleUnitSortie.do. Create takes no
 * arguments, and the constructor only wires RequestFactory and ResponseFactory into the base
 * delegates. RequestFactory_Common, called by RequestFactory with NetworkContext.baseURL, wraps an
 * empty form in a ServerWebRequest tagged "Tutorial2BattleUnitSortie" with sessionExist and the
 * SIM server type set.
 */
using UnityEngine;

public class Tutorial2BattleUnitSortieRequest : ServerWebRequestFunctions
{
	
	private Tutorial2BattleUnitSortieRequest()
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
	}
	
	public static Tutorial2BattleUnitSortieRequest Create()
	{
		return new Tutorial2BattleUnitSortieRequest();
	}
	
	
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string strURL = stBaseURL + "Tutorial2BattleUnitSortie.do";
		// The form is empty but still passed to ServerWebRequest, since this class adds no
		// parameters of its own.
		WWWForm form = new WWWForm();
		ServerWebRequest request = new ServerWebRequest(strURL, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2BattleUnitSortie", funcs);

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
		return new Tutorial2BattleUnitSortieResponse();
	}

};
