/*
 * Wraps the call that deletes one friend message by its uniq_id. Create makes the request and
 * wires the inherited factory delegates. RequestFactory_Common turns the id into a form field
 * posted to FriendDeleteMessage.do. The matching FriendDeleteMessageResponse has no data fields of
 * its own and is filled only through the shared parse helper.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
 
/***
リクエストクラス
***/
public class FriendDeleteMessageRequest : ServerWebRequestFunctions {

	/// <summary>
	/// Sent as decimal text, so 1234567890123 becomes "1234567890123". The long type keeps ids
	/// above the int limit intact.
	/// </summary>
	public long uniq_id;
	
	private FriendDeleteMessageRequest(long uniq_id) {
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		
		this.uniq_id = uniq_id;
	}
	
	public static FriendDeleteMessageRequest Create(long uniq_id) {
		return new FriendDeleteMessageRequest(uniq_id);
	}
	
	public ServerWebRequest RequestFactory_Common(	ServerResponseDelegate rspDelegate, 
													ServerResponseDelegate rspErrDelegate,
													ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
													ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
													ServerWebRequestFunctions funcs, string stBaseURL) {
		
		string url = stBaseURL + "FriendDeleteMessage.do";
		WWWForm wwwForm = new WWWForm();
		
		// ToString is needed because AddField is given a string here, not a number.
		wwwForm.AddField("uniq_id", uniq_id.ToString());

    	// The label "FriendDeleteMessage" is the same string the response sets as __type, which
    	// pairs the two classes.
    	ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FriendDeleteMessage", funcs);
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
		return new FriendDeleteMessageResponse();
	}
}
/***
レスポンスクラス
***/
public class FriendDeleteMessageResponse : ServerWebResponse {
	
	public FriendDeleteMessageResponse() : base() {
		__type = "FriendDeleteMessage";
	}
	
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
	    IEnumerator enumerator = ServerResponseParseHelper.ParseClass_FriendDeleteMessageResponse(dictionary, this);
		while(true) {
	        try { if(!enumerator.MoveNext()) { break; } }
	        catch (System.Exception e) { SetException(e); break; }
			// Each step yields the helper's enumerator object itself, not its Current value. A
			// failed parse therefore shows up through SetException on the response rather than as
			// a thrown exception.
			yield return enumerator;
		}
	}
	
}// FriendDeleteMessageResponse
