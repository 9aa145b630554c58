/*
 * Posts a single to_field_id to BattleUnitSortieSelect.do and parses the reply into four lists:
 * own units, monsters, pilots and supporters. Create calls a private constructor that binds
 * RequestFactory and ResponseFactory to the base delegates. RequestFactory fills in
 * NetworkContext.baseURL, and ParseResponse steps the shared helper over the decoded reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 孤盞崙秘畠秘
public class BattleUnitSortieSelectRequest : ServerWebRequestFunctions
{
	public int to_field_id;
	
	/// <summary>
	/// Private, so Create is the only way in, and the delegates are set before to_field_id is
	/// stored.
	/// </summary>
	private BattleUnitSortieSelectRequest( int to_field_id ){
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.to_field_id = to_field_id;
	}
	
	// 朕紗渠成函方
	public static BattleUnitSortieSelectRequest Create( int to_field_id ){
		return new BattleUnitSortieSelectRequest(to_field_id );
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// The endpoint is joined to stBaseURL with no separator, and the one field is posted as
		// decimal text, e.g. 12 as "12".
		string url_ = stBaseURL + "BattleUnitSortieSelect.do";
		WWWForm form_ = new WWWForm();
		form_.AddField("to_field_id", to_field_id.ToString());
		
		ServerWebRequest ret = new ServerWebRequest(url_, form_, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleUnitSortieSelect", funcs );
		// The request needs an existing session and goes to the SIM server type.
		ret.sessionExist = true;
		ret.ServerType = SERVER_TYPE.SIM;
		return ret;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate , rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory () { return  new BattleUnitSortieSelectResponse();}

}

// BattleUnitSortieSelect朔楕誘押.
public class BattleUnitSortieSelectResponse : ServerWebResponse
{
	/// <summary>
	/// Every field of this response starts as null, so each list needs a null check until parsing
	/// has set it.
	/// </summary>
	public SSvFieldMapOwnUnitInfo[] own_unit_list;
	public SSvMobileSuit[] unit_monster_list;
	public SSvPilot[] unit_pilot_list;
	public SSvSupporter[] unit_supporter_list;
	
	public BattleUnitSortieSelectResponse() : base() {
		own_unit_list = null;
		unit_monster_list = null;
		unit_pilot_list = null;
		unit_supporter_list = null;
		__type = "BattleUnitSortieSelect";
	}
	/// <summary>
	/// Only MoveNext is in the try, since C# does not allow a yield in a try with a catch. An
	/// exception is recorded with SetException and stops the loop, which can leave some lists null.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleUnitSortieSelectResponse( dictionary, this );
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
