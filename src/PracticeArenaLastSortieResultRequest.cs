/*
 * Builds the request for the last practice arena sortie result and names
 * PracticeArenaLastSortieResultResponse as the reply type. Unlike the event version it takes no id
 * and sends an empty form. Create is the only way to get an instance, and the constructor
 * registers RequestFactory and ResponseFactory on the base class.
 */
using UnityEngine;

public class PracticeArenaLastSortieResultRequest : ServerWebRequestFunctions
{
	private PracticeArenaLastSortieResultRequest()
	{
		base.ReqFactoryDelegate = RequestFactory;
		base.RespFactoryDelegate = ResponseFactory;
	}

	public static PracticeArenaLastSortieResultRequest Create()
	{
		return new PracticeArenaLastSortieResultRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "PracticeArenaLastSortieResult.do";
		// No fields are added, but the empty form is still passed to ServerWebRequest.
		WWWForm wWWForm = new WWWForm();
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "PracticeArenaLastSortieResult", funcs);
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
		return new PracticeArenaLastSortieResultResponse();
	}
}
