/*
 * Builds the request for the event arena last sortie result of one id, and names the response
 * object that the reply is parsed into. Create stores the id, and the constructor registers
 * RequestFactory and ResponseFactory on the base class. RequestFactory passes
 * NetworkContext.baseURL to RequestFactory_Common, which fills the form and appends the endpoint
 * name.
 */
using UnityEngine;

public class EventArenaLastSortieResultRequest : ServerWebRequestFunctions
{
	public int id;

	/// <summary>
	/// Private, so Create is the only way to get an instance; both factory methods are handed to
	/// the base class here.
	/// </summary>
	private EventArenaLastSortieResultRequest(int id)
	{
		base.ReqFactoryDelegate = RequestFactory;
		base.RespFactoryDelegate = ResponseFactory;
		this.id = id;
	}

	public static EventArenaLastSortieResultRequest Create(int id)
	{
		return new EventArenaLastSortieResultRequest(id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "EventArenaLastSortieResult.do";
		WWWForm wWWForm = new WWWForm();
		// The id is read when the request is built, not at Create, so any change to the field
		// before then is what gets sent; for example, id 7 goes out as the text "7".
		wWWForm.AddField("id", id.ToString());
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "EventArenaLastSortieResult", funcs);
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
		return new EventArenaLastSortieResultResponse();
	}
}
