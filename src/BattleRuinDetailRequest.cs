/*
 * Requests BattleRuinDetail.do for one field_id. Create runs the private constructor, which
 * records field_id and points the base class delegates at RequestFactory and the static
 * ResponseFactory. RequestFactory_Common, called through RequestFactory with
 * NetworkContext.baseURL, posts field_id as text and returns a session-bound SIM request tagged
 * "BattleRuinDetail".
 */
using UnityEngine;

public class BattleRuinDetailRequest : ServerWebRequestFunctions
{
    public int							field_id;

    private BattleRuinDetailRequest(int field_id)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		// Fields are set after the delegates are bound, but neither delegate runs during
		// construction, so the order has no effect.
		this.field_id = field_id;
	}

    public static BattleRuinDetailRequest Create(int field_id)
	{
		return new BattleRuinDetailRequest(field_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string URL = stBaseURL + "BattleRuinDetail.do";
		WWWForm w = new WWWForm();
		
		w.AddField("field_id", field_id.ToString());
		
		ServerWebRequest req = new ServerWebRequest(URL, w, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleRuinDetail", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) { return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL); }
	public static ServerWebResponse ResponseFactory() { return new BattleRuinDetailResponse(); }
};
