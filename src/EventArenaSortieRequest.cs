/*
 * Builds the event arena sortie request for a given id and idx, and names
 * EventArenaSortieResponse, which holds battle data, as the reply type. Create is the only entry
 * point. The constructor stores both values and registers RequestFactory and ResponseFactory, and
 * the form is filled only when RequestFactory runs against NetworkContext.baseURL.
 */
using UnityEngine;

public class EventArenaSortieRequest : ServerWebRequestFunctions
{
	public int id;

	public int idx;

	private EventArenaSortieRequest(int id, int idx)
	{
		base.ReqFactoryDelegate = RequestFactory;
		base.RespFactoryDelegate = ResponseFactory;
		this.id = id;
		this.idx = idx;
	}

	public static EventArenaSortieRequest Create(int id, int idx)
	{
		return new EventArenaSortieRequest(id, idx);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "EventArenaSortie.do";
		WWWForm wWWForm = new WWWForm();
		// Both values are sent as decimal text without any check; for example, id 10 and idx 2
		// become "10" and "2".
		wWWForm.AddField("id", id.ToString());
		wWWForm.AddField("idx", idx.ToString());
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "EventArenaSortie", funcs);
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
		return new EventArenaSortieResponse();
	}
}
