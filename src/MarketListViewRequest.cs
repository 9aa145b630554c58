/*
 * Requests the market listing from MarketListView.do with no parameters. Create calls the private
 * constructor, which binds RequestFactory and ResponseFactory into the base class delegates.
 * RequestFactory passes NetworkContext.baseURL to RequestFactory_Common, which builds the URL,
 * attaches an empty form and returns a session-bound SIM request.
 */
using UnityEngine;

public class MarketListViewRequest : ServerWebRequestFunctions
{
	private MarketListViewRequest()
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
	}

    public static MarketListViewRequest Create()
    {
        return new MarketListViewRequest();
    }

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string URL = stBaseURL + "MarketListView.do";
		WWWForm w = new WWWForm();
		// The request is tagged "MarketListView", the same string that MarketListViewResponse
		// stores in __type.
		ServerWebRequest req = new ServerWebRequest(URL, w, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MarketListView", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) { return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL); }
	public static ServerWebResponse ResponseFactory() { return new MarketListViewResponse(); }
};
