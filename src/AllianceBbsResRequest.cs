/// <summary>
/// Posts a reply to an existing board thread. It sends thread_id and body to AllianceBbsRes.do on
/// the SIM server through the same pair of delegates that the other requests use. ResponseFactory
/// creates an AllianceBbsResResponse to receive the result.
/// </summary>
public class AllianceBbsResRequest : ServerWebRequestFunctions
{
	public int thread_id;
	public string body;

	private AllianceBbsResRequest(int thread_id, string body)
	{
		// Wiring the delegates in the private constructor means each instance returned by Create
		// can build both its request and its matching response object.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AllianceBbsResRequest.ResponseFactory);
		this.thread_id = thread_id;
		this.body = body;
	}

	public static AllianceBbsResRequest Create(int thread_id, string body)
	{
		return new AllianceBbsResRequest(thread_id, body);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "AllianceBbsRes.do";
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// The integer is sent as decimal text, so a thread_id of 42 goes out as "42". The body is
		// passed through unchanged.
		form.AddField("thread_id", this.thread_id.ToString());
		form.AddField("body", this.body);
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceBbsRes", funcs);
		serverWebRequest.sessionExist = true;
		serverWebRequest.ServerType = SERVER_TYPE.SIM;
		return serverWebRequest;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Only this overload chooses the endpoint host; RequestFactory_Common takes the base URL
		// as a parameter, so it can also be called directly with another base.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new AllianceBbsResResponse();
	}
}
