/*
 * Sends a BattleCommanderMoveCancel.do request identified by a long id and an int field_id. Create
 * calls the private constructor, which stores both values and binds RequestFactory and
 * ResponseFactory to the base class delegates. RequestFactory_Common, reached through
 * RequestFactory with NetworkContext.baseURL, adds both values to the form and returns a
 * session-bound request whose reply type is BattleCommanderMoveCancelResponse.
 */
using UnityEngine;

public class BattleCommanderMoveCancelRequest : ServerWebRequestFunctions
{
    /// <summary>
    /// Declared long, so values beyond int range keep every digit when posted; 5000000000 goes out
    /// as "5000000000".
    /// </summary>
    public long							id;
    public int							field_id;

    private BattleCommanderMoveCancelRequest(long id, int field_id)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.id = id;
		this.field_id = field_id;
	}

    public static BattleCommanderMoveCancelRequest Create(long id, int field_id)
	{
		return new BattleCommanderMoveCancelRequest(id, field_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string URL = stBaseURL + "BattleCommanderMoveCancel.do";
		WWWForm w = new WWWForm();
		
		// The fields are added in the order id, then field_id.
		w.AddField("id", id.ToString());
		w.AddField("field_id", field_id.ToString());
		
		ServerWebRequest req = new ServerWebRequest(URL, w, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleCommanderMoveCancel", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) { return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL); }
	public static ServerWebResponse ResponseFactory() { return new BattleCommanderMoveCancelResponse(); }
};
