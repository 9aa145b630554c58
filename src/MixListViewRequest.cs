/*
 * Requests the main mix list and takes no parameters. Create calls the private constructor, which
 * binds the base delegates to RequestFactory and ResponseFactory. RequestFactory_Common posts an
 * empty form to MixListView.do with the session flag set and the SIM server type, and the reply is
 * parsed into a MixListViewResponse.
 */
using UnityEngine;

public class MixListViewRequest : ServerWebRequestFunctions
{
	private MixListViewRequest()
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);
	}
	
	public static MixListViewRequest Create()
	{
		MixListViewRequest request = new MixListViewRequest();
		return request;
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "MixListView.do";
		// No fields are added; the endpoint name alone selects the data.
		WWWForm form = new WWWForm();
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MixListView", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Supplies NetworkContext.baseURL to the shared builder.
		return RequestFactory_Common(rspDelegate,rspErrDelegate,errmsgHandler,errmsgHandlerFatal,funcs,NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new MixListViewResponse();
	}
}
