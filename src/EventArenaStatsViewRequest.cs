/*
 * Builds the request for one event's arena statistics, sending only event_id, and names
 * EventArenaStatsViewResponse as the reply type. Create stores the id and the constructor
 * registers the two factory delegates on the base class. RequestFactory later supplies
 * NetworkContext.baseURL so that RequestFactory_Common can build the form and target the endpoint.
 */
using UnityEngine;

public class EventArenaStatsViewRequest : ServerWebRequestFunctions
{
	public int event_id;

	private EventArenaStatsViewRequest(int event_id)
	{
		base.ReqFactoryDelegate = RequestFactory;
		base.RespFactoryDelegate = ResponseFactory;
		this.event_id = event_id;
	}

	public static EventArenaStatsViewRequest Create(int event_id)
	{
		return new EventArenaStatsViewRequest(event_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "EventArenaStatsView.do";
		WWWForm wWWForm = new WWWForm();
		// Read at build time; for example, event_id 4 is sent as "4".
		wWWForm.AddField("event_id", event_id.ToString());
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "EventArenaStatsView", funcs);
		// As with the other arena requests here, this one is marked as needing a session and is
		// sent to the SIM server type.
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
		return new EventArenaStatsViewResponse();
	}
}
