/*
 * Builds the BattleCommanderMove.do request from four ints: current field, target field, commander
 * and field. Create passes them straight to the private constructor, which copies them and binds
 * RequestFactory and ResponseFactory into the inherited delegates. On dispatch, RequestFactory
 * forwards to RequestFactory_Common with NetworkContext.baseURL. That method posts all four values
 * as strings and marks the request session-bound and SERVER_TYPE.SIM.
 */
using UnityEngine;

public class BattleCommanderMoveRequest : ServerWebRequestFunctions
{
    public int							cur_field_id;
    public int							tgt_field_id;
    public int							commander_id;
    public int							field_id;

    private BattleCommanderMoveRequest(int cur_field_id, int tgt_field_id, int commander_id, int field_id)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.cur_field_id = cur_field_id;
		this.tgt_field_id = tgt_field_id;
		this.commander_id = commander_id;
		this.field_id = field_id;
	}

    /// <summary>
    /// All four arguments are ints, so a swap does not fail to compile: Create(3, 7, 12, 3) posts
    /// cur_field_id "3", tgt_field_id "7", commander_id "12" and field_id "3" exactly by position.
    /// </summary>
    public static BattleCommanderMoveRequest Create(int cur_field_id, int tgt_field_id, int commander_id, int field_id)
	{
		return new BattleCommanderMoveRequest(cur_field_id, tgt_field_id, commander_id, field_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string URL = stBaseURL + "BattleCommanderMove.do";
		WWWForm w = new WWWForm();
		
		// Each value is read from the instance fields when the request is built, not captured at
		// Create.
		w.AddField("cur_field_id", cur_field_id.ToString());
		w.AddField("tgt_field_id", tgt_field_id.ToString());
		w.AddField("commander_id", commander_id.ToString());
		w.AddField("field_id", field_id.ToString());
		
		ServerWebRequest req = new ServerWebRequest(URL, w, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleCommanderMove", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) { return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL); }
	public static ServerWebResponse ResponseFactory() { return new BattleCommanderMoveResponse(); }
};
