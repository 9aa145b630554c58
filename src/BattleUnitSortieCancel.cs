/*
 * Posts a long id and an int field_id to BattleUnitSortieCancel.do and maps the reply onto task,
 * reinforcement, held commander and quest arrays, plus news and a skit. Create is the only way to
 * obtain a request. Its private constructor wires RequestFactory and ResponseFactory into the base
 * delegates. RequestFactory uses NetworkContext.baseURL, and ParseResponse runs the shared parse
 * helper with exception capture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 孤盞崙秘囮iジェルキャンセル等）
public class BattleUnitSortieCancelRequest : ServerWebRequestFunctions
{
	public long id;
	public int field_id;
	
	/// <summary>
	/// Private, so instances come only from Create, with both delegates set before the id is
	/// stored.
	/// </summary>
	private BattleUnitSortieCancelRequest( long id, int field_id ){
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.id = id;
		this.field_id = field_id;
	}
	
	// 朕紗渠成函方
	public static BattleUnitSortieCancelRequest Create( long id, int field_id ){
		return new BattleUnitSortieCancelRequest(id, field_id );
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// stBaseURL is used as given, with the endpoint name appended directly.
		string url_ = stBaseURL + "BattleUnitSortieCancel.do";
		WWWForm form_ = new WWWForm();
		// The long id is posted in full as decimal text, so 4000000000 is sent as "4000000000".
		form_.AddField("id", id.ToString());
		form_.AddField("field_id", field_id.ToString());
		
		ServerWebRequest ret = new ServerWebRequest(url_, form_, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleUnitSortieCancel", funcs );
		// Needs an existing session and is sent to the SIM server type.
		ret.sessionExist = true;
		ret.ServerType = SERVER_TYPE.SIM;
		return ret;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate , rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory () { return  new BattleUnitSortieCancelResponse();}

}

// BattleUnitSortieCancel朔楕誘押.
public class BattleUnitSortieCancelResponse : ServerWebResponse
{
	/// <summary>
	/// All array fields start as null and are only replaced if parsing supplies them; there are no
	/// message fields here.
	/// </summary>
	public SSvFieldMapUnitTask[] own_unit_sortie_task;
	public SSvFieldMapUnitTask[] team_unit_sortie_task;
	public SSvFieldMapUnitTask[] enemy_unit_sortie_task;
	public SSvFieldReinforceInfo[] reinforce_list;
	public SSvFieldCommanderTaskInfo[] own_commander_task_list;
	public SSvFieldCommanderTaskInfo[] team_commander_task;
	public SSvHoldCommanderInfo[] hold_commander_list;
	public SSvNewsIcon news;
	public SSvQuest[] quest;
	public SSvSkit skit;
	public int[] quest_client_action;
	
	public BattleUnitSortieCancelResponse() : base() {
		own_unit_sortie_task = null;
		team_unit_sortie_task = null;
		enemy_unit_sortie_task = null;
		reinforce_list = null;
		own_commander_task_list = null;
		team_commander_task = null;
		hold_commander_list = null;
		// news and skit start as new objects, so they are never null straight after construction.
		news = new SSvNewsIcon();
		quest = null;
		skit = new SSvSkit();
		quest_client_action = null;
		__type = "BattleUnitSortieCancel";
	}
	/// <summary>
	/// Each MoveNext is wrapped in the try, and the yield stays outside it because C# forbids a
	/// yield in a try with a catch. A throw is passed to SetException and parsing stops.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleUnitSortieCancelResponse( dictionary, this );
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
