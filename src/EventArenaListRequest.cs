/*
 * Builds the request for the event arena list, which sends no form fields, and names
 * EventArenaListResponse as the object its reply fills. Create is the only way to get an instance.
 * The constructor registers RequestFactory and ResponseFactory on the base class, and
 * RequestFactory supplies NetworkContext.baseURL to the shared builder.
 */
using UnityEngine;

public class EventArenaListRequest : ServerWebRequestFunctions
{
	private EventArenaListRequest()
	{
		base.ReqFactoryDelegate = RequestFactory;
		base.RespFactoryDelegate = ResponseFactory;
	}

	public static EventArenaListRequest Create()
	{
		return new EventArenaListRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "EventArenaList.do";
		// The form is created empty but still passed, so this request is built the same way as the
		// arena calls that do carry fields.
		WWWForm wWWForm = new WWWForm();
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "EventArenaList", funcs);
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
		return new EventArenaListResponse();
	}
}
