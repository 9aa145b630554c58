/*
 * Produces the BattleCommanderDiscovery.do request for one field_id. The private constructor wires
 * this instance's RequestFactory and the static ResponseFactory into the inherited delegates.
 * RequestFactory then calls RequestFactory_Common with NetworkContext.baseURL, which posts
 * field_id as a string and tags the request "BattleCommanderDiscovery". ResponseFactory hands back
 * an empty BattleCommanderDiscoveryResponse for the parser to fill.
 */
using UnityEngine;

public class BattleCommanderDiscoveryRequest : ServerWebRequestFunctions
{
    public int							field_id;

    private BattleCommanderDiscoveryRequest(int field_id)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.field_id = field_id;
	}

    public static BattleCommanderDiscoveryRequest Create(int field_id)
	{
		return new BattleCommanderDiscoveryRequest(field_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string URL = stBaseURL + "BattleCommanderDiscovery.do";
		WWWForm w = new WWWForm();
		
		// int.ToString gives the decimal text, so field_id 42 is posted as "42".
		w.AddField("field_id", field_id.ToString());
		
		ServerWebRequest req = new ServerWebRequest(URL, w, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleCommanderDiscovery", funcs);
		// Every request built here is marked as needing an existing session and as targeting
		// SERVER_TYPE.SIM; both flags are set after construction, overriding whatever the
		// constructor left.
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) { return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL); }
	public static ServerWebResponse ResponseFactory() { return new BattleCommanderDiscoveryResponse(); }
};
