/*
 * Posts a bookmark slot number to FieldBookmarkDelete.do and parses the reply into an array of
 * bookmarks. Create calls a private constructor that binds RequestFactory and ResponseFactory to
 * the base delegates. RequestFactory supplies NetworkContext.baseURL, and ParseResponse runs the
 * shared helper, catching its exceptions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//飛じバーク削除..
public class FieldBookmarkDeleteRequest : ServerWebRequestFunctions
{
	public int slot;
	
	/// <summary>
	/// Private, so Create is the only way to build one.
	/// </summary>
	private FieldBookmarkDeleteRequest( int slot ){
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.slot = slot;
	}
	
	// 朕紗渠成函方
	public static FieldBookmarkDeleteRequest Create( int slot ){
		return new FieldBookmarkDeleteRequest(slot );
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url_ = stBaseURL + "FieldBookmarkDelete.do";
		WWWForm form_ = new WWWForm();
		// The slot number is posted as decimal text, so slot 2 is sent as "2"; the endpoint is
		// appended straight to stBaseURL.
		form_.AddField("slot", slot.ToString());
		
		ServerWebRequest ret = new ServerWebRequest(url_, form_, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FieldBookmarkDelete", funcs );
		// Needs an existing session and is routed to the SIM server type.
		ret.sessionExist = true;
		ret.ServerType = SERVER_TYPE.SIM;
		return ret;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate , ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate , rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory () { return  new FieldBookmarkDeleteResponse();}

}

//飛じバーク削除 瓜蛍..
public class FieldBookmarkDeleteResponse : ServerWebResponse
{
	/// <summary>
	/// Starts as null and stays null unless parsing fills it.
	/// </summary>
	public SSvFieldBookmark[] bookmarks;
	
	public FieldBookmarkDeleteResponse() : base() {
		bookmarks = null;
		__type = "FieldBookmarkDelete";
	}
	/// <summary>
	/// A throw from MoveNext is kept through SetException and ends parsing, since C# does not allow
	/// the yield inside a try with a catch.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_FieldBookmarkDeleteResponse( dictionary, this );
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
