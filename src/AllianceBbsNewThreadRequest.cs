/// <summary>
/// Builds the request for creating a board thread. Create stores a subject and a body.
/// RequestFactory passes NetworkContext.baseURL to RequestFactory_Common, which packs both strings
/// into a form posted to AllianceBbsNewThread.do on the SIM server. RespFactoryDelegate supplies an
/// empty AllianceBbsNewThreadResponse for the reply to be parsed into.
/// </summary>
public class AllianceBbsNewThreadRequest : ServerWebRequestFunctions
{
	public string subject;
	public string body;

	private AllianceBbsNewThreadRequest(string subject, string body)
	{
		// The constructor is private, so Create is the only way in, and both delegates are always
		// wired before the fields are set. The request delegate is bound to this instance, so it
		// reads subject and body as they stand when it runs, not when Create was called.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AllianceBbsNewThreadRequest.ResponseFactory);
		this.subject = subject;
		this.body = body;
	}

	public static AllianceBbsNewThreadRequest Create(string subject, string body)
	{
		return new AllianceBbsNewThreadRequest(subject, body);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "AllianceBbsNewThread.do";
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("subject", this.subject);
		form.AddField("body", this.body);
		// The label given here is the same string AllianceBbsNewThreadResponse stores in __type.
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceBbsNewThread", funcs);
		// The request is flagged as needing an existing session and is routed to SERVER_TYPE.SIM,
		// unlike the chat requests, which use SERVER_TYPE.CHAT.
		serverWebRequest.sessionExist = true;
		serverWebRequest.ServerType = SERVER_TYPE.SIM;
		return serverWebRequest;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new AllianceBbsNewThreadResponse();
	}
}
