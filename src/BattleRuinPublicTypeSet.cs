/*
 * Posts a long uniq_id and an int public_type to BattleRuinPublicTypeSet.do and turns the reply
 * into a response object. Create is the only way to get a request, and its private constructor
 * hooks RequestFactory and ResponseFactory into the base class delegates. RequestFactory passes
 * NetworkContext.baseURL on to RequestFactory_Common. ParseResponse later steps the shared parse
 * helper over the decoded reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 揃性財暦扮歌
public class BattleRuinPublicTypeSetRequest : ServerWebRequestFunctions
{
	public long uniq_id;
	public int public_type;
	
	/// <summary>
	/// Private, so Create is the only way in; assigning both delegates here ties every instance to
	/// this class's own request and response builders.
	/// </summary>
	private BattleRuinPublicTypeSetRequest( long uniq_id, int public_type ){
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.uniq_id = uniq_id;
		this.public_type = public_type;
	}
	
	// 朕紗渠成函方
	public static BattleRuinPublicTypeSetRequest Create( long uniq_id, int public_type ){
		return new BattleRuinPublicTypeSetRequest(uniq_id, public_type );
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// The base URL is joined with no separator, so any slash before the endpoint name must
		// already be at the end of stBaseURL.
		string url_ = stBaseURL + "BattleRuinPublicTypeSet.do";
		WWWForm form_ = new WWWForm();
		// Numbers go into the form as decimal text, so a uniq_id of 12345 is posted as "12345".
		form_.AddField("uniq_id", uniq_id.ToString());
		form_.AddField("public_type", public_type.ToString());
		
		ServerWebRequest ret = new ServerWebRequest(url_, form_, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleRuinPublicTypeSet", funcs );
		ret.sessionExist = true;
		ret.ServerType = SERVER_TYPE.SIM;
		return ret;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate , rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory () { return  new BattleRuinPublicTypeSetResponse();}

}

// BattleRuinPublicTypeSet朔楕誘押.
public class BattleRuinPublicTypeSetResponse : ServerWebResponse
{
	public BattleRuinPublicTypeSetResponse() : base() {
		__type = "BattleRuinPublicTypeSet";
	}
	/// <summary>
	/// C# does not allow yield return inside a try that has a catch, so only MoveNext sits in the
	/// try and the yield comes after it. An exception from the helper goes to SetException and ends
	/// the loop instead of reaching the caller. Each step yields the helper's enumerator itself,
	/// not its Current.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleRuinPublicTypeSetResponse( dictionary, this );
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
