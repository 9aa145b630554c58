/// <summary>
/// Fetches one page of a board thread. It sends thread_id and page to AllianceBbsThread.do on the
/// SIM server. The reply lands in an AllianceBbsThreadResponse, which carries the page counters,
/// the subject and the messages.
/// </summary>
public class AllianceBbsThreadRequest : ServerWebRequestFunctions
{
	public int thread_id;
	public int page;

	private AllianceBbsThreadRequest(int thread_id, int page)
	{
		// The request delegate is bound to this instance, so changing page on an existing request
		// before it is built changes which page is asked for.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AllianceBbsThreadRequest.ResponseFactory);
		this.thread_id = thread_id;
		this.page = page;
	}

	public static AllianceBbsThreadRequest Create(int thread_id, int page)
	{
		return new AllianceBbsThreadRequest(thread_id, page);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "AllianceBbsThread.do";
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("thread_id", this.thread_id.ToString());
		// Both integers are sent as decimal text; for example, thread_id 7 with page 2 becomes the
		// fields "7" and "2".
		form.AddField("page", this.page.ToString());
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceBbsThread", funcs);
		serverWebRequest.sessionExist = true;
		serverWebRequest.ServerType = SERVER_TYPE.SIM;
		return serverWebRequest;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// NetworkContext.baseURL is read at build time, so the host is whatever the context holds
		// at that moment.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new AllianceBbsThreadResponse();
	}
}
