/// <summary>
/// Sends a chat message to Chat.do on the CHAT server type. It posts the category, channel, message
/// and wis strings, plus the integers b, a and s. The reply, parsed into ChatResponse, carries chat
/// messages and an interval.
/// </summary>
public class ChatRequest : ServerWebRequestFunctions
{
	public string category;
	public int channel;
	public string message;
	public string wis;
	public int b;
	public int a;
	public int s;

	private ChatRequest(string category, int channel, string message, string wis, int b, int a, int s)
	{
		// The delegates are wired first. The request delegate is bound to this instance, so all
		// seven fields are read only when the request is built.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ChatRequest.ResponseFactory);
		this.category = category;
		this.channel = channel;
		this.message = message;
		this.wis = wis;
		this.b = b;
		this.a = a;
		this.s = s;
	}

	public static ChatRequest Create(string category, int channel, string message, string wis, int b, int a, int s)
	{
		return new ChatRequest(category, channel, message, wis, b, a, s);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "Chat.do";
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("category", this.category);
		// Each integer field is converted to decimal text; for example, a channel of 5 is sent as
		// "5".
		form.AddField("channel", this.channel.ToString());
		form.AddField("message", this.message);
		form.AddField("wis", this.wis);
		// b, a and s are each sent under their own single-letter field names, as decimal text.
		form.AddField("b", this.b.ToString());
		form.AddField("a", this.a.ToString());
		form.AddField("s", this.s.ToString());
		// The initializer marks the request as needing a session and routes it to
		// SERVER_TYPE.CHAT.
		return new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Chat", funcs)
		{
			sessionExist = true,
			ServerType = SERVER_TYPE.CHAT
		};
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// NetworkContext.chatURL supplies the host.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.chatURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new ChatResponse();
	}
}
