/// <summary>
/// Opens chat access by requesting ChatEntry.do on the SIM server with no form fields. The reply,
/// parsed into ChatEntryResponse, carries a key string and a room list.
/// </summary>
public class ChatEntryRequest : ServerWebRequestFunctions
{
	private ChatEntryRequest()
	{
		// The private constructor wires both delegates, and Create is the only way to get an
		// instance.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ChatEntryRequest.ResponseFactory);
	}

	public static ChatEntryRequest Create()
	{
		return new ChatEntryRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "ChatEntry.do";
		// No fields are added, so the form is sent empty.
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ChatEntry", funcs);
		serverWebRequest.sessionExist = true;
		serverWebRequest.ServerType = SERVER_TYPE.SIM;
		return serverWebRequest;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Unlike the other chat requests, this one uses NetworkContext.baseURL and
		// SERVER_TYPE.SIM, not chatURL and SERVER_TYPE.CHAT.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new ChatEntryResponse();
	}
}
