/*
 * Posts a slot number, a field_id and a name to FieldBookmarkRegist.do and parses the reply into
 * an array of bookmarks. Create goes through a private constructor that binds RequestFactory and
 * ResponseFactory to the base delegates. RequestFactory adds NetworkContext.baseURL, and
 * ParseResponse steps the shared helper over the decoded reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//飛じバーク竃..
public class FieldBookmarkRegistRequest : ServerWebRequestFunctions
{
	public int slot;
	public int field_id;
	public string name;
	
	/// <summary>
	/// Private, so Create is the only way in, and it stores the three values unchanged.
	/// </summary>
	private FieldBookmarkRegistRequest( int slot, int field_id, string name ){
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.slot = slot;
		this.field_id = field_id;
		this.name = name;
	}
	
	// 朕紗渠成函方
	public static FieldBookmarkRegistRequest Create( int slot, int field_id, string name ){
		return new FieldBookmarkRegistRequest(slot, field_id, name );
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url_ = stBaseURL + "FieldBookmarkRegist.do";
		WWWForm form_ = new WWWForm();
		// slot and field_id are posted as decimal text, e.g. slot 1 as "1".
		form_.AddField("slot", slot.ToString());
		form_.AddField("field_id", field_id.ToString());
		// name is already a string, so it goes into the form as given, with no conversion.
		form_.AddField("name", name);
		
		ServerWebRequest ret = new ServerWebRequest(url_, form_, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FieldBookmarkRegist", funcs );
		// The request needs an existing session and targets the SIM server type.
		ret.sessionExist = true;
		ret.ServerType = SERVER_TYPE.SIM;
		return ret;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate , rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory () { return  new FieldBookmarkRegistResponse();}

}

//飛じバーク竃 瓜蛍..
public class FieldBookmarkRegistResponse : ServerWebResponse
{
	/// <summary>
	/// Starts as null and is only set if parsing supplies it.
	/// </summary>
	public SSvFieldBookmark[] bookmarks;
	
	public FieldBookmarkRegistResponse() : base() {
		bookmarks = null;
		__type = "FieldBookmarkRegist";
	}
	/// <summary>
	/// Only MoveNext is guarded, because C# forbids a yield in a try with a catch. An exception is
	/// handed to SetException and the loop ends.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_FieldBookmarkRegistResponse( dictionary, this );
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
