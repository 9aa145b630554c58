/*
 * Fetches the result of one finished quick battle by its 64-bit id and holds the reply. The
 * structure matches the other request/response pairs here: Create calls the private constructor,
 * which wires the factory delegates. RequestFactory passes NetworkContext.baseURL to
 * RequestFactory_Common, which posts battle_id to BattleQuickFinResult.do. The matching response
 * type is filled by its generated parser through ParseResponse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleQuickFinResultRequest : ServerWebRequestFunctions{
	public long battle_id;
	/// <summary>
	/// The constructor is private, so instances come only from Create. The two delegate assignments
	/// connect this object's factories to the inherited fields.
	/// </summary>
	private BattleQuickFinResultRequest( long battle_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.battle_id = battle_id;
	}
	public static BattleQuickFinResultRequest Create( long battle_id)
	{
		return new BattleQuickFinResultRequest(battle_id);
	}
	public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL+"BattleQuickFinResult.do";
		WWWForm form = new WWWForm();
		// The id is sent as decimal text, so 42 is posted as battle_id=42.
		form.AddField("battle_id", battle_id.ToString());
		ServerWebRequest w = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleQuickFinResult", funcs);
		w.sessionExist = true;
		w.ServerType = SERVER_TYPE.SIM;
		return w;	}
	public ServerWebRequest RequestFactory( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	public static ServerWebResponse ResponseFactory(){
		return new BattleQuickFinResultResponse();
	}
}
public class BattleQuickFinResultResponse : ServerWebResponse{
	public string time;
	public int win_side;
	public int join_side;
	public string battle_name;
	public SSvReportQuickFinResult[] nation_result;
	public SSvReportWarEndReward reward;
	/// <summary>
	/// The strings start empty rather than null, nation_result starts null, and reward is
	/// pre-created, so only the array needs a null check before parsing has filled it.
	/// </summary>
	public BattleQuickFinResultResponse()
	{
		time = string.Empty;
		win_side = 0;
		join_side = 0;
		battle_name = string.Empty;
		nation_result = null;
		reward = new SSvReportWarEndReward();
		__type = "BattleQuickFinResult";
	}
	public override IEnumerator ParseResponse( Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleQuickFinResultResponse( dictionary, this);
		// MoveNext is wrapped separately because C# does not permit yield return in a try block
		// with a catch. An exception from the parser is kept with SetException, and iteration
		// stops there.
		while( true ) {
			try {
				if(false == enumerator.MoveNext()) break;
			} catch(System.Exception ex) {
				SetException(ex);
				yield break;
			}
			yield return enumerator;
		}
	}
}
