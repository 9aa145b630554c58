/*
 * Builds the paged request for one event's arena report list, sending event_id and page, and names
 * EventArenaReportListResponse as the reply type. The private constructor, reached only through
 * Create, stores both values and registers the factory delegates. RequestFactory later passes
 * NetworkContext.baseURL to RequestFactory_Common, which reads the fields at that moment.
 */
using UnityEngine;

public class EventArenaReportListRequest : ServerWebRequestFunctions
{
	public int event_id;

	public int page;

	private EventArenaReportListRequest(int event_id, int page)
	{
		base.ReqFactoryDelegate = RequestFactory;
		base.RespFactoryDelegate = ResponseFactory;
		this.event_id = event_id;
		this.page = page;
	}

	public static EventArenaReportListRequest Create(int event_id, int page)
	{
		return new EventArenaReportListRequest(event_id, page);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "EventArenaReportList.do";
		WWWForm wWWForm = new WWWForm();
		wWWForm.AddField("event_id", event_id.ToString());
		// The page goes out exactly as given, with no clamp applied here; for example, page 0 is
		// sent as "0", so keeping it within the range the server accepts is up to the caller.
		wWWForm.AddField("page", page.ToString());
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "EventArenaReportList", funcs);
		serverWebRequest.sessionExist = true;
		serverWebRequest.ServerType = SERVER_TYPE.SIM;
		return serverWebRequest;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new EventArenaReportListResponse();
	}
}
