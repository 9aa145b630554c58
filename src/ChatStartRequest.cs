/// <summary>
/// Starts a chat session by sending a single key string to ChatStart.do on the CHAT server type.
/// The reply, parsed into ChatStartResponse, carries the room data and a black_list array.
/// </summary>
public class ChatStartRequest : ServerWebRequestFunctions
{
	public string key;

	private ChatStartRequest(string key)
	{
		// Both delegates are set in the private constructor, and Create is the only way to
		// construct an instance.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ChatStartRequest.ResponseFactory);
		this.key = key;
	}

	public static ChatStartRequest Create(string key)
	{
		return new ChatStartRequest(key);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "ChatStart.do";
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// The key is posted unchanged as the only form field.
		form.AddField("key", this.key);
		// The initializer sets the session flag and SERVER_TYPE.CHAT on the new request.
		return new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ChatStart", funcs)
		{
			sessionExist = true,
			ServerType = SERVER_TYPE.CHAT
		};
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// The host is NetworkContext.chatURL, read when the request is built.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.chatURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new ChatStartResponse();
	}
}
