/*
 * Posts three int values to BattleUnitReinforceFin.do and maps the reply onto arrays of unit
 * tasks, reinforcement info and commander tasks, plus a news icon. The only public entry is
 * Create. The private constructor it calls wires RequestFactory and ResponseFactory into the base
 * delegates. RequestFactory builds the form against NetworkContext.baseURL, and ParseResponse
 * steps the shared parse helper over the decoded reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//篋隨賤甫..
public class BattleUnitReinforceFinRequest : ServerWebRequestFunctions
{
	public int unit_field_id;
	public int unit_idx;
	public int field_id;
	
	/// <summary>
	/// Private, so every instance comes from Create with its delegates already pointing at this
	/// class's builders.
	/// </summary>
	private BattleUnitReinforceFinRequest( int unit_field_id, int unit_idx, int field_id ){
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.unit_field_id = unit_field_id;
		this.unit_idx = unit_idx;
		this.field_id = field_id;
	}
	
	// 朕紗渠成函方
	public static BattleUnitReinforceFinRequest Create( int unit_field_id, int unit_idx, int field_id ){
		return new BattleUnitReinforceFinRequest(unit_field_id, unit_idx, field_id );
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// The endpoint name is appended straight to stBaseURL with nothing in between.
		string url_ = stBaseURL + "BattleUnitReinforceFin.do";
		WWWForm form_ = new WWWForm();
		// Each int is posted as decimal text, so a unit_field_id of 7 becomes "7"; field_id is
		// sent even when it equals unit_field_id.
		form_.AddField("unit_field_id", unit_field_id.ToString());
		form_.AddField("unit_idx", unit_idx.ToString());
		form_.AddField("field_id", field_id.ToString());
		
		// "BattleUnitReinforceFin" here matches the __type the response constructor sets.
		ServerWebRequest ret = new ServerWebRequest(url_, form_, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleUnitReinforceFin", funcs );
		// The request needs an existing session and is routed to the SIM server type.
		ret.sessionExist = true;
		ret.ServerType = SERVER_TYPE.SIM;
		return ret;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate , rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory () { return  new BattleUnitReinforceFinResponse();}

}

//篋隨賤 瓜蛍..
public class BattleUnitReinforceFinResponse : ServerWebResponse
{
	/// <summary>
	/// The six arrays are left null until the parse helper assigns them, so a missing list shows up
	/// as null, not as an empty array.
	/// </summary>
	public SSvFieldMapUnitTask[] own_unit_sortie_task;
	public SSvFieldMapUnitTask[] team_unit_sortie_task;
	public SSvFieldMapUnitTask[] enemy_unit_sortie_task;
	public SSvFieldReinforceInfo[] reinforce_list;
	public SSvFieldCommanderTaskInfo[] own_commander_task_list;
	public SSvFieldCommanderTaskInfo[] team_commander_task;
	public SSvNewsIcon news;
	
	public BattleUnitReinforceFinResponse() : base() {
		own_unit_sortie_task = null;
		team_unit_sortie_task = null;
		enemy_unit_sortie_task = null;
		reinforce_list = null;
		own_commander_task_list = null;
		team_commander_task = null;
		// news is the only field given an object, so it is not null even before parsing.
		news = new SSvNewsIcon();
		__type = "BattleUnitReinforceFin";
	}
	/// <summary>
	/// Only MoveNext is guarded, because C# does not allow a yield inside a try with a catch. On an
	/// exception SetException keeps it and the loop breaks; on a normal finish MoveNext returns
	/// false and the loop breaks too.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleUnitReinforceFinResponse( dictionary, this );
		while(true)
		{
			try
			{
				if( !enumerator.MoveNext() )
				{
					break;
				}
			}
			catch( System.Exception e )
			{
				System.Exception ex = e;
				SetException( ex );
				break;
			}
			yield return enumerator;
		}
	}
}
