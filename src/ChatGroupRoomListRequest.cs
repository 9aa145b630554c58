/// <summary>
/// Lists chat group rooms by requesting ChatGroupRoomList.do on the CHAT server type with no form
/// fields. The reply is parsed into ChatGroupRoomListResponse.
/// </summary>
public class ChatGroupRoomListRequest : ServerWebRequestFunctions
{
	private ChatGroupRoomListRequest()
	{
		// The private constructor and Create make sure the delegates are wired on every instance.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ChatGroupRoomListRequest.ResponseFactory);
	}

	public static ChatGroupRoomListRequest Create()
	{
		return new ChatGroupRoomListRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "ChatGroupRoomList.do";
		// The form stays empty because this endpoint is sent without parameters.
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// The session flag and the CHAT server type are set in the initializer on the returned
		// request.
		return new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ChatGroupRoomList", funcs)
		{
			sessionExist = true,
			ServerType = SERVER_TYPE.CHAT
		};
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// The host is NetworkContext.chatURL, not baseURL.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.chatURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new ChatGroupRoomListResponse();
	}
}
