/*
 * Wraps the call that withdraws a friend request by its uniq_id. Create stores the id and wires
 * the inherited delegates. RequestFactory_Common posts the id as text to FriendReqCancel.do, and
 * the fieldless FriendReqCancelResponse is run through the shared parse helper by ParseResponse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
 
/***
リクエストクラス
***/
public class FriendReqCancelRequest : ServerWebRequestFunctions {

	/// <summary>
	/// Read when the form is built, so the value present at that moment is the one sent.
	/// </summary>
	public long uniq_id;
	
	private FriendReqCancelRequest(long uniq_id) {
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		
		this.uniq_id = uniq_id;
	}
	
	public static FriendReqCancelRequest Create(long uniq_id) {
		return new FriendReqCancelRequest(uniq_id);
	}
	
	public ServerWebRequest RequestFactory_Common(	ServerResponseDelegate rspDelegate, 
													ServerResponseDelegate rspErrDelegate,
													ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
													ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
													ServerWebRequestFunctions funcs, string stBaseURL) {
		
		// No separator is inserted: a base of "api/" gives "api/FriendReqCancel.do".
		string url = stBaseURL + "FriendReqCancel.do";
		WWWForm wwwForm = new WWWForm();
		
		// The long becomes decimal text, for example 987 becomes "987".
		wwwForm.AddField("uniq_id", uniq_id.ToString());

    	ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FriendReqCancel", funcs);
  	  	request.sessionExist = true;
	  	request.ServerType = SERVER_TYPE.SIM;

		return request;
	}
	
	public ServerWebRequest RequestFactory(	ServerResponseDelegate rspDelegate, 
											ServerResponseDelegate rspErrDelegate,
											ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
											ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
											ServerWebRequestFunctions funcs) {
		return RequestFactory_Common(	rspDelegate, 
										rspErrDelegate, 
										errmsgHandler, 
										errmsgHandlerFatal, 
										funcs, 
										NetworkContext.baseURL);
	}
	
	public static ServerWebResponse ResponseFactory() {
		return new FriendReqCancelResponse();
	}
}
/***
レスポンスクラス
***/
public class FriendReqCancelResponse : ServerWebResponse {
	
	/// <summary>
	/// Has no fields of its own, so only the type label needs setting.
	/// </summary>
	public FriendReqCancelResponse() : base() {
		__type = "FriendReqCancel";
	}
	
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
	    IEnumerator enumerator = ServerResponseParseHelper.ParseClass_FriendReqCancelResponse(dictionary, this);
		// Each step yields the helper's enumerator itself. An exception in MoveNext goes to
		// SetException and ends parsing.
		while(true) {
	        try { if(!enumerator.MoveNext()) { break; } }
	        catch (System.Exception e) { SetException(e); break; }
			yield return enumerator;
		}
	}
	
}// FriendReqCancelResponse
