/*
 * Builds the parameterless BattleQuickRoomList.do request. Through the delegates set in the
 * constructor, RequestFactory turns NetworkContext.baseURL into the full endpoint URL via
 * RequestFactory_Common. That method returns a ServerWebRequest named BattleQuickRoomList with an
 * empty form, sessionExist true and server type SIM. ResponseFactory gives the
 * BattleQuickRoomListResponse that receives the reply.
 */
using UnityEngine;

public class BattleQuickRoomListRequest : ServerWebRequestFunctions
{
	private BattleQuickRoomListRequest()
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(BattleQuickRoomListRequest.ResponseFactory);
	}

	public static BattleQuickRoomListRequest Create()
	{
		return new BattleQuickRoomListRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleQuickRoomList.do";
		WWWForm wwwform = new WWWForm();
		// The name string passed here equals the __type set in BattleQuickRoomListResponse.
		return new ServerWebRequest(url, wwwform, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleQuickRoomList", funcs)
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
		return new BattleQuickRoomListResponse();
	}
}
