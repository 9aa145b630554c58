/*
 * Posts four int identifiers to BattleUnitReinforce.do and parses the reply into unit task,
 * reinforcement and commander task arrays, plus message fields and a news icon. Outside code gets
 * a request only through Create. The private constructor binds RequestFactory and ResponseFactory
 * to the base delegates, and RequestFactory supplies NetworkContext.baseURL to
 * RequestFactory_Common. The response's ParseResponse runs the shared parse helper over the
 * decoded dictionary and stops if the helper throws.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 扏埖ｺ囮.
public class BattleUnitReinforceRequest : ServerWebRequestFunctions
{
	public int unit_field_id;
	public int unit_idx;
	public int tgt_field_id;
	public int field_id;
	
	/// <summary>
	/// Both delegates are set before the fields, and the fields keep the values given to Create
	/// unchanged until the form is built.
	/// </summary>
	private BattleUnitReinforceRequest( int unit_field_id, int unit_idx, int tgt_field_id, int field_id ){
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.unit_field_id = unit_field_id;
		this.unit_idx = unit_idx;
		this.tgt_field_id = tgt_field_id;
		this.field_id = field_id;
	}
	
	// 朕紗渠成函方
	public static BattleUnitReinforceRequest Create( int unit_field_id, int unit_idx, int tgt_field_id, int field_id ){
		return new BattleUnitReinforceRequest(unit_field_id, unit_idx, tgt_field_id, field_id );
	}

	/// <summary>
	/// Takes the base URL as a parameter, while RequestFactory always passes
	/// NetworkContext.baseURL; each int becomes its decimal digits, so a unit_idx of 3 is posted as
	/// "3".
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url_ = stBaseURL + "BattleUnitReinforce.do";
		WWWForm form_ = new WWWForm();
		form_.AddField("unit_field_id", unit_field_id.ToString());
		form_.AddField("unit_idx", unit_idx.ToString());
		form_.AddField("tgt_field_id", tgt_field_id.ToString());
		form_.AddField("field_id", field_id.ToString());
		
		// The name "BattleUnitReinforce" passed here is the same string the response constructor
		// stores in __type.
		ServerWebRequest ret = new ServerWebRequest(url_, form_, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleUnitReinforce", funcs );
		// Marks the request as needing an existing session and sends it to the SIM server type.
		ret.sessionExist = true;
		ret.ServerType = SERVER_TYPE.SIM;
		return ret;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate , rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory () { return  new BattleUnitReinforceResponse();}

}

// BattleUnitReinforce朔楕誘押.
public class BattleUnitReinforceResponse : ServerWebResponse
{
	/// <summary>
	/// The arrays start as null and stay null unless the parse step fills them, so readers have to
	/// check them before indexing.
	/// </summary>
	public SSvFieldMapUnitTask[] own_unit_sortie_task;
	public SSvFieldMapUnitTask[] team_unit_sortie_task;
	public SSvFieldMapUnitTask[] enemy_unit_sortie_task;
	public SSvFieldReinforceInfo[] reinforce_list;
	public SSvFieldCommanderTaskInfo[] own_commander_task_list;
	public SSvFieldCommanderTaskInfo[] team_commander_task;
	public int msg_monster_id;
	public int msg_pilot_id;
	public string msg_pilot_comment;
	public int msg_nation_id;
	public SSvNewsIcon news;
	
	public BattleUnitReinforceResponse() : base() {
		own_unit_sortie_task = null;
		team_unit_sortie_task = null;
		enemy_unit_sortie_task = null;
		reinforce_list = null;
		own_commander_task_list = null;
		team_commander_task = null;
		msg_monster_id = 0;
		msg_pilot_id = 0;
		// The comment text defaults to an empty string and the message ids to 0, so they can be
		// read without a null check even if parsing never sets them.
		msg_pilot_comment = string.Empty;
		msg_nation_id = 0;
		// Of all the fields, only news gets a fresh object, so unlike the arrays it is not null
		// right after construction.
		news = new SSvNewsIcon();
		__type = "BattleUnitReinforce";
	}
	public override IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
	{
		// The helper fills this object in place, and the loop passes on one step of its work per
		// iteration. A throw from MoveNext is recorded through SetException and ends parsing,
		// because a yield cannot sit inside a try with a catch.
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleUnitReinforceResponse( dictionary, this );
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
