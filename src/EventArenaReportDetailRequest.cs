/*
 * Builds the request for the details of one event arena report, keyed by a report id and an event
 * id, and names EventArenaReportDetailResponse as the reply type. Create stores both values. The
 * delegates set in the constructor let RequestFactory build the form against
 * NetworkContext.baseURL.
 */
using UnityEngine;

public class EventArenaReportDetailRequest : ServerWebRequestFunctions
{
	/// <summary>
	/// Held as a long, so unlike event_id it can carry values beyond the int range; ToString sends
	/// it as its full decimal text.
	/// </summary>
	public long id;

	public int event_id;

	private EventArenaReportDetailRequest(long id, int event_id)
	{
		base.ReqFactoryDelegate = RequestFactory;
		base.RespFactoryDelegate = ResponseFactory;
		this.id = id;
		this.event_id = event_id;
	}

	public static EventArenaReportDetailRequest Create(long id, int event_id)
	{
		return new EventArenaReportDetailRequest(id, event_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "EventArenaReportDetail.do";
		WWWForm wWWForm = new WWWForm();
		// The fields go out in the order id, then event_id; for example, id 5000000000 and
		// event_id 12 become "5000000000" and "12".
		wWWForm.AddField("id", id.ToString());
		wWWForm.AddField("event_id", event_id.ToString());
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "EventArenaReportDetail", funcs);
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
		return new EventArenaReportDetailResponse();
	}
}
