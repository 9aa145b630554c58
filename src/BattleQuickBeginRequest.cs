/*
 * Builds the parameterless BattleQuickBegin.do request. Create gives a new instance whose
 * constructor stores RequestFactory and ResponseFactory as the base class delegates. When invoked,
 * RequestFactory adds NetworkContext.baseURL, and RequestFactory_Common returns a ServerWebRequest
 * with an empty form, the session flag and the SIM server type. ResponseFactory supplies
 * BattleQuickBeginResponse.
 */
using UnityEngine;

public class BattleQuickBeginRequest : ServerWebRequestFunctions
{
	private BattleQuickBeginRequest()
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(BattleQuickBeginRequest.ResponseFactory);
	}

	public static BattleQuickBeginRequest Create()
	{
		return new BattleQuickBeginRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleQuickBegin.do";
		WWWForm wwwform = new WWWForm();
		// The handlers passed in are forwarded unchanged; this class never calls them itself.
		return new ServerWebRequest(url, wwwform, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleQuickBegin", funcs)
		{
			sessionExist = true,
			ServerType = SERVER_TYPE.SIM
		};
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new BattleQuickBeginResponse();
	}
}
