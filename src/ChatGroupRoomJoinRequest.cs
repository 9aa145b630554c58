/// <summary>
/// Joins a chat group room. It sends a channel and a password to ChatGroupRoomJoin.do on the CHAT
/// server type through NetworkContext.chatURL. The reply is parsed into ChatGroupRoomJoinResponse.
/// </summary>
public class ChatGroupRoomJoinRequest : ServerWebRequestFunctions
{
	public int channel;
	public string password;

	private ChatGroupRoomJoinRequest(int channel, string password)
	{
		// Constructing only through Create means both delegates are always wired before the
		// instance is used.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ChatGroupRoomJoinRequest.ResponseFactory);
		this.channel = channel;
		this.password = password;
	}

	public static ChatGroupRoomJoinRequest Create(int channel, string password)
	{
		return new ChatGroupRoomJoinRequest(channel, password);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "ChatGroupRoomJoin.do";
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// The channel number is sent as decimal text, for example 12 becomes "12"; the password
		// string is added as given.
		form.AddField("channel", this.channel.ToString());
		form.AddField("password", this.password);
		return new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ChatGroupRoomJoin", funcs)
		{
			sessionExist = true,
			ServerType = SERVER_TYPE.CHAT
		};
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// The chat host comes from NetworkContext.chatURL, read at the moment the request is
		// built.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.chatURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new ChatGroupRoomJoinResponse();
	}
}
