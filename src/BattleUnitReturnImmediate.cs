/*
 * Posts a long id and an int field_id to BattleUnitReturnImmediate.do and parses the reply into
 * task, reinforcement and commander arrays, a news icon and resource info. Create builds the
 * request through a private constructor that binds RequestFactory and ResponseFactory to the base
 * delegates. RequestFactory adds NetworkContext.baseURL, and ParseResponse steps the shared helper
 * while catching anything it throws.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 孤盞崙秘=短嗤扏矢歌
public class BattleUnitReturnImmediateRequest : ServerWebRequestFunctions
{
	public long id;
	public int field_id;
	
	/// <summary>
	/// Private, so Create is the sole way to build one, and the delegates are in place before the
	/// fields are stored.
	/// </summary>
	private BattleUnitReturnImmediateRequest( long id, int field_id ){
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.id = id;
		this.field_id = field_id;
	}
	
	// 朕紗渠成函方
	public static BattleUnitReturnImmediateRequest Create( long id, int field_id ){
		return new BattleUnitReturnImmediateRequest(id, field_id );
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// stBaseURL and the endpoint name are joined as they are, so the base must carry its own
		// trailing separator.
		string url_ = stBaseURL + "BattleUnitReturnImmediate.do";
		WWWForm form_ = new WWWForm();
		// id is a long, so a value beyond int range is still posted in full, e.g. 3000000000
		// becomes "3000000000".
		form_.AddField("id", id.ToString());
		form_.AddField("field_id", field_id.ToString());
		
		ServerWebRequest ret = new ServerWebRequest(url_, form_, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleUnitReturnImmediate", funcs );
		// Needs an existing session and goes to the SIM server type.
		ret.sessionExist = true;
		ret.ServerType = SERVER_TYPE.SIM;
		return ret;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate , rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory () { return  new BattleUnitReturnImmediateResponse();}

}

// BattleUnitReturnImmediate朔楕誘押.
public class BattleUnitReturnImmediateResponse : ServerWebResponse
{
	/// <summary>
	/// Arrays start as null and are only set if parsing fills them.
	/// </summary>
	public SSvFieldMapUnitTask[] own_unit_sortie_task;
	public SSvFieldMapUnitTask[] team_unit_sortie_task;
	public SSvFieldMapUnitTask[] enemy_unit_sortie_task;
	public SSvFieldReinforceInfo[] reinforce_list;
	public SSvFieldCommanderTaskInfo[] own_commander_task_list;
	public SSvFieldCommanderTaskInfo[] team_commander_task;
	public SSvNewsIcon news;
	public SSvResourceInfo resource;
	
	public BattleUnitReturnImmediateResponse() : base() {
		own_unit_sortie_task = null;
		team_unit_sortie_task = null;
		enemy_unit_sortie_task = null;
		reinforce_list = null;
		own_commander_task_list = null;
		team_commander_task = null;
		news = new SSvNewsIcon();
		// resource, like news, starts as a fresh object, so both can be read right after
		// construction without a null check.
		resource = new SSvResourceInfo();
		__type = "BattleUnitReturnImmediate";
	}
	/// <summary>
	/// Each MoveNext runs inside the try and the yield comes after it, as C# requires. A thrown
	/// exception is stored with SetException and stops parsing, leaving any fields not yet filled
	/// at their defaults.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleUnitReturnImmediateResponse( dictionary, this );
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
