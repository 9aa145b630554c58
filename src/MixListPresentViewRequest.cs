/*
 * Requests the present-side mix list and takes no parameters. The private constructor binds the
 * delegates, Create returns the new instance, and RequestFactory_Common posts an empty form to
 * MixListPresentView.do. A reply becomes a MixListPresentViewResponse.
 */
using UnityEngine;

public class MixListPresentViewRequest : ServerWebRequestFunctions
{
	private MixListPresentViewRequest()
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);
	}
	
	public static MixListPresentViewRequest Create()
	{
		MixListPresentViewRequest request = new MixListPresentViewRequest();
		return request;
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "MixListPresentView.do";
		// An empty form is still passed, because ServerWebRequest takes one.
		WWWForm form = new WWWForm();
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MixListPresentView", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// The base URL is read from NetworkContext each time a request is built.
		return RequestFactory_Common(rspDelegate,rspErrDelegate,errmsgHandler,errmsgHandlerFatal,funcs,NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		// Returns a new response on every call, so no parse state is carried between requests.
		return new MixListPresentViewResponse();
	}
}
