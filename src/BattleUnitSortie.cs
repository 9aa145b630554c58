/*
 * Posts seven values describing a unit, its target and a commander to BattleUnitSortie.do, and
 * parses the reply into unit and commander task arrays, reinforcement and held commander lists,
 * message fields, news, quests, a skit and quest client actions. Create is the only public
 * constructor path. The private constructor binds RequestFactory and ResponseFactory to the base
 * delegates, and RequestFactory feeds NetworkContext.baseURL into RequestFactory_Common.
 * ParseResponse drives the shared parse helper and records any exception it throws.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 孤盞崙秘歌
public class BattleUnitSortieRequest : ServerWebRequestFunctions
{
	public int unit_field_id;
	public int unit_idx;
	public int tgt_field_id;
	public long tgt_uid;
	public int is_commander_move;
	public int commander_id;
	public int field_id;
	
	/// <summary>
	/// Private, so callers go through Create, which passes the seven arguments in the same order.
	/// </summary>
	private BattleUnitSortieRequest( int unit_field_id, int unit_idx, int tgt_field_id, long tgt_uid, int is_commander_move, int commander_id, int field_id ){
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.unit_field_id = unit_field_id;
		this.unit_idx = unit_idx;
		this.tgt_field_id = tgt_field_id;
		this.tgt_uid = tgt_uid;
		this.is_commander_move = is_commander_move;
		this.commander_id = commander_id;
		this.field_id = field_id;
	}
	
	// 朕紗渠成函方
	public static BattleUnitSortieRequest Create( int unit_field_id, int unit_idx, int tgt_field_id, long tgt_uid, int is_commander_move, int commander_id, int field_id ){
		return new BattleUnitSortieRequest(unit_field_id, unit_idx, tgt_field_id, tgt_uid, is_commander_move, commander_id, field_id );
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// The endpoint name is appended to stBaseURL with no separator added.
		string url_ = stBaseURL + "BattleUnitSortie.do";
		WWWForm form_ = new WWWForm();
		form_.AddField("unit_field_id", unit_field_id.ToString());
		form_.AddField("unit_idx", unit_idx.ToString());
		form_.AddField("tgt_field_id", tgt_field_id.ToString());
		// tgt_uid is a long, so large ids are posted whole, e.g. 5000000000 as "5000000000".
		form_.AddField("tgt_uid", tgt_uid.ToString());
		// is_commander_move is an int, not a bool, so whatever number the caller passes is posted
		// as its digits, e.g. 1 as "1".
		form_.AddField("is_commander_move", is_commander_move.ToString());
		form_.AddField("commander_id", commander_id.ToString());
		form_.AddField("field_id", field_id.ToString());
		
		// "BattleUnitSortie" here is the same string the response constructor stores in __type.
		ServerWebRequest ret = new ServerWebRequest(url_, form_, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleUnitSortie", funcs );
		// The request needs an existing session and targets the SIM server type.
		ret.sessionExist = true;
		ret.ServerType = SERVER_TYPE.SIM;
		return ret;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate , rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory () { return  new BattleUnitSortieResponse();}

}

// BattleUnitSortie朔楕誘押.
public class BattleUnitSortieResponse : ServerWebResponse
{
	/// <summary>
	/// Every array field, including quest and quest_client_action, begins as null and stays null
	/// unless parsing sets it.
	/// </summary>
	public SSvFieldMapUnitTask[] own_unit_sortie_task;
	public SSvFieldMapUnitTask[] team_unit_sortie_task;
	public SSvFieldMapUnitTask[] enemy_unit_sortie_task;
	public SSvFieldReinforceInfo[] reinforce_list;
	public SSvFieldCommanderTaskInfo[] own_commander_task_list;
	public SSvFieldCommanderTaskInfo[] team_commander_task;
	public SSvHoldCommanderInfo[] hold_commander_list;
	public int msg_monster_id;
	public int msg_pilot_id;
	public string msg_pilot_comment;
	public int msg_nation_id;
	public SSvNewsIcon news;
	public SSvQuest[] quest;
	public SSvSkit skit;
	public int[] quest_client_action;
	
	public BattleUnitSortieResponse() : base() {
		own_unit_sortie_task = null;
		team_unit_sortie_task = null;
		enemy_unit_sortie_task = null;
		reinforce_list = null;
		own_commander_task_list = null;
		team_commander_task = null;
		hold_commander_list = null;
		msg_monster_id = 0;
		msg_pilot_id = 0;
		// The comment text starts as an empty string and the message ids as 0, so they are
		// readable before or without parsing.
		msg_pilot_comment = string.Empty;
		msg_nation_id = 0;
		// news and skit get fresh objects, so these two are not null after construction, unlike
		// the arrays.
		news = new SSvNewsIcon();
		quest = null;
		skit = new SSvSkit();
		quest_client_action = null;
		__type = "BattleUnitSortie";
	}
	/// <summary>
	/// C# does not allow a yield inside a try with a catch, so only MoveNext is guarded. An
	/// exception goes to SetException and ends the loop, and fields the helper had not reached keep
	/// their constructor defaults.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleUnitSortieResponse( dictionary, this );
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
