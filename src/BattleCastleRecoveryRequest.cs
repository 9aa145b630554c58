/*
 * Builds the request for the BattleCastleRecovery.do endpoint, carrying a single field_id. Create
 * is the only way to get an instance, and its constructor binds RequestFactory and ResponseFactory
 * into the base class delegates. When RequestFactory is invoked, it supplies
 * NetworkContext.baseURL and defers to RequestFactory_Common. RequestFactory_Common reads field_id
 * at that moment, so a value changed after Create but before the factory runs is the one sent.
 */
using UnityEngine;

public class BattleCastleRecoveryRequest : ServerWebRequestFunctions
{
    public int							field_id;

    private BattleCastleRecoveryRequest(int field_id)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.field_id = field_id;
	}

    public static BattleCastleRecoveryRequest Create(int field_id)
	{
		return new BattleCastleRecoveryRequest(field_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// The endpoint name is joined to the base URL by plain concatenation, so the base URL must
		// already end in whatever separator the server expects.
		string URL = stBaseURL + "BattleCastleRecovery.do";
		WWWForm w = new WWWForm();
		
		w.AddField("field_id", field_id.ToString());
		
		ServerWebRequest req = new ServerWebRequest(URL, w, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleCastleRecovery", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) { return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL); }
	public static ServerWebResponse ResponseFactory() { return new BattleCastleRecoveryResponse(); }
};
