/*
 * Builds the parameterless BattleQuickEntryCancel.do request; unlike BattleQuickEntryRequest, its
 * form carries no room id. The constructor registers RequestFactory and ResponseFactory with the
 * base class, and RequestFactory_Common builds the ServerWebRequest for the SIM server. The reply
 * is parsed into BattleQuickEntryCancelResponse.
 */
using UnityEngine;

public class BattleQuickEntryCancelRequest : ServerWebRequestFunctions
{
	private BattleQuickEntryCancelRequest()
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(BattleQuickEntryCancelRequest.ResponseFactory);
	}

	public static BattleQuickEntryCancelRequest Create()
	{
		// There are no arguments, so every instance builds an identical request apart from the
		// handlers passed in.
		return new BattleQuickEntryCancelRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleQuickEntryCancel.do";
		WWWForm wwwform = new WWWForm();
		return new ServerWebRequest(url, wwwform, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleQuickEntryCancel", funcs)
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
		return new BattleQuickEntryCancelResponse();
	}
}
