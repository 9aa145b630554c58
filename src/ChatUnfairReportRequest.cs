/// <summary>
/// Reports a chat entry by sending its uniq_id to ChatUnfairReport.do on the CHAT server type. The
/// reply is parsed into ChatUnfairReportResponse, which has no fields of its own.
/// </summary>
public class ChatUnfairReportRequest : ServerWebRequestFunctions
{
	/// <summary>
	/// uniq_id is a long, not an int, so values beyond the 32-bit range pass through intact.
	/// </summary>
	public long uniq_id;

	private ChatUnfairReportRequest(long uniq_id)
	{
		// The delegates are wired in the private constructor, so every instance from Create is
		// ready to be built.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ChatUnfairReportRequest.ResponseFactory);
		this.uniq_id = uniq_id;
	}

	public static ChatUnfairReportRequest Create(long uniq_id)
	{
		return new ChatUnfairReportRequest(uniq_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "ChatUnfairReport.do";
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// The long is sent as decimal text; for example, 9000000000 goes out as "9000000000", a
		// value an int field could not hold.
		form.AddField("uniq_id", this.uniq_id.ToString());
		return new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ChatUnfairReport", funcs)
		{
			sessionExist = true,
			ServerType = SERVER_TYPE.CHAT
		};
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Like the other chat requests, this one is built against NetworkContext.chatURL.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.chatURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new ChatUnfairReportResponse();
	}
}
