/*
 * Builds the MarketExec.do request for a single market_id. Create invokes the private constructor,
 * which stores market_id and points the inherited delegates at RequestFactory and ResponseFactory.
 * When RequestFactory runs, it hands NetworkContext.baseURL to RequestFactory_Common, which posts
 * market_id as text and returns a session-bound SIM request tagged "MarketExec".
 */
using UnityEngine;

public class MarketExecRequest : ServerWebRequestFunctions
{
    public int							market_id;

    private MarketExecRequest(int market_id)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.market_id = market_id;
	}

    public static MarketExecRequest Create(int market_id)
	{
		return new MarketExecRequest(market_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string URL = stBaseURL + "MarketExec.do";
		WWWForm w = new WWWForm();
		
		// market_id 15 is posted as the string "15".
		w.AddField("market_id", market_id.ToString());
		
		ServerWebRequest req = new ServerWebRequest(URL, w, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MarketExec", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) { return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL); }
	public static ServerWebResponse ResponseFactory() { return new MarketExecResponse(); }
};
