/*
 * Builds the ExchangeList.do request, which takes no parameters. Create calls the private
 * constructor, which only binds RequestFactory and ResponseFactory to the base delegates.
 * RequestFactory_Common, reached through RequestFactory with NetworkContext.baseURL, passes an
 * empty form to ServerWebRequest and flags the request session-bound and SIM. ResponseFactory
 * returns a new ExchangeListResponse.
 */
using UnityEngine;

public class ExchangeListRequest : ServerWebRequestFunctions
{
	private ExchangeListRequest()
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
	}
	
	public static ExchangeListRequest Create()
	{
		return new ExchangeListRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string URL = stBaseURL + "ExchangeList.do";
		// The form has no fields but is still created and handed to ServerWebRequest.
		WWWForm w = new WWWForm();
		ServerWebRequest req = new ServerWebRequest(URL, w, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ExchangeList", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) { return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL); }
	public static ServerWebResponse ResponseFactory() { return new ExchangeListResponse(); }
};
