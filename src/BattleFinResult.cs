/*
 * Asks the SIM server for the result of one finished battle, identified by a 64-bit id, and holds
 * the decoded reply. Create builds the request, and its constructor stores RequestFactory and
 * ResponseFactory in the inherited delegate fields. RequestFactory adds NetworkContext.baseURL and
 * calls RequestFactory_Common, which posts battle_id to BattleFinResult.do. ResponseFactory
 * returns an empty BattleFinResultResponse, whose ParseResponse steps the generated parser over
 * the decoded dictionary and records any parse exception on the response.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleFinResultRequest : ServerWebRequestFunctions{
	public long battle_id;
	/// <summary>
	/// The constructor is private, so Create is the only way in. Both delegate assignments must
	/// stay, because they are how this request's factories reach the base class.
	/// </summary>
	private BattleFinResultRequest( long battle_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.battle_id = battle_id;
	}
	public static BattleFinResultRequest Create( long battle_id)
	{
		return new BattleFinResultRequest(battle_id);
	}
	public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// The base URL is a parameter, so this method can also build a request against a host
		// other than NetworkContext.baseURL.
		string url = stBaseURL+"BattleFinResult.do";
		WWWForm form = new WWWForm();
		// The long id goes out as decimal text, so 1234567890123 is sent as "1234567890123".
		form.AddField("battle_id", battle_id.ToString());
		ServerWebRequest w = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleFinResult", funcs);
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
		return new BattleFinResultResponse();
	}
}
public class BattleFinResultResponse : ServerWebResponse{
	public string time;
	public int read_flag;
	public int entry_flag;
	public int win_nation_id;
	public int total_win_nation_id;
	public int separate_idx;
	public int battle_area_type;
	public int battle_area;
	public SSvReportFinResult[] nation_result;
	public SSvReportWarEndReward reward;
	/// <summary>
	/// Before parsing, nation_result is null while reward already holds an instance, so code
	/// reading the fields must null-check the array but not reward.
	/// </summary>
	public BattleFinResultResponse()
	{
		time = string.Empty;
		read_flag = 0;
		entry_flag = 0;
		win_nation_id = 0;
		total_win_nation_id = 0;
		separate_idx = 0;
		battle_area_type = 0;
		battle_area = 0;
		nation_result = null;
		reward = new SSvReportWarEndReward();
		__type = "BattleFinResult";
	}
	public override IEnumerator ParseResponse( Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleFinResultResponse( dictionary, this);
		// C# forbids yield return inside a try that has a catch, so only MoveNext is guarded and
		// the yield comes after it. A thrown exception is stored through SetException and ends the
		// iteration instead of reaching the caller.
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
