/// <summary>
/// Creates a chat group room. It sends a channel, a title and a password to ChatGroupRoomCreate.do.
/// The request goes to NetworkContext.chatURL with SERVER_TYPE.CHAT, and the reply is parsed into
/// ChatGroupRoomCreateResponse.
/// </summary>
public class ChatGroupRoomCreateRequest : ServerWebRequestFunctions
{
	public int channel;
	public string title;
	public string password;

	private ChatGroupRoomCreateRequest(int channel, string title, string password)
	{
		// Both delegates are set before the fields. The request delegate is bound to this instance
		// and reads the fields only when the request is built.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ChatGroupRoomCreateRequest.ResponseFactory);
		this.channel = channel;
		this.title = title;
		this.password = password;
	}

	public static ChatGroupRoomCreateRequest Create(int channel, string title, string password)
	{
		return new ChatGroupRoomCreateRequest(channel, title, password);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "ChatGroupRoomCreate.do";
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// channel is sent as decimal text, for example 3 becomes "3"; title and password are added
		// unchanged.
		form.AddField("channel", this.channel.ToString());
		form.AddField("title", this.title);
		form.AddField("password", this.password);
		// The object initializer sets the session flag and the CHAT server type on the new request
		// before it is returned.
		return new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ChatGroupRoomCreate", funcs)
		{
			sessionExist = true,
			ServerType = SERVER_TYPE.CHAT
		};
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// The chat requests use chatURL here, which separates them from the SIM requests that use
		// baseURL.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.chatURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new ChatGroupRoomCreateResponse();
	}
}
