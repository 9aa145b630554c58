/*
 * Wraps the call that cancels a friend: a request object holding one friend_id, and a response
 * object that parses the reply. Create builds the request and points the inherited factory
 * delegates at its own methods. RequestFactory supplies NetworkContext.baseURL and hands off to
 * RequestFactory_Common, which posts friend_id to FriendCancel.do. ResponseFactory gives an empty
 * FriendCancelResponse, which ParseResponse fills through the shared parse helper.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
 
/***
リクエストクラス
***/
public class FriendCancelRequest : ServerWebRequestFunctions {

	/// <summary>
	/// Read when the request is built, not when it is created, so a change made after Create still
	/// reaches the form.
	/// </summary>
	public string friend_id;
	
	private FriendCancelRequest(string friend_id) {
		// Stores this instance's methods in the inherited delegates, so code holding only the base
		// type can build this endpoint's request and response through them.
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		
		this.friend_id = friend_id;
	}
	
	public static FriendCancelRequest Create(string friend_id) {
		return new FriendCancelRequest(friend_id);
	}
	
	public ServerWebRequest RequestFactory_Common(	ServerResponseDelegate rspDelegate, 
													ServerResponseDelegate rspErrDelegate,
													ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
													ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
													ServerWebRequestFunctions funcs, string stBaseURL) {
		
		// The path is appended with no separator, so the base must end with one: a base of "api/"
		// gives "api/FriendCancel.do".
		string url = stBaseURL + "FriendCancel.do";
		WWWForm wwwForm = new WWWForm();
		
		wwwForm.AddField("friend_id", friend_id);

    	ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FriendCancel", funcs);
  	  	request.sessionExist = true;
	  	request.ServerType = SERVER_TYPE.SIM;

		return request;
	}
	
	public ServerWebRequest RequestFactory(	ServerResponseDelegate rspDelegate, 
											ServerResponseDelegate rspErrDelegate,
											ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
											ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
											ServerWebRequestFunctions funcs) {
		// The base URL is passed in rather than read inside RequestFactory_Common, so that method
		// can also be called with a different base.
		return RequestFactory_Common(	rspDelegate, 
										rspErrDelegate, 
										errmsgHandler, 
										errmsgHandlerFatal, 
										funcs, 
										NetworkContext.baseURL);
	}
	
	public static ServerWebResponse ResponseFactory() {
		return new FriendCancelResponse();
	}
}
/***
レスポンスクラス
***/
public class FriendCancelResponse : ServerWebResponse {
	
	public FriendCancelResponse() : base() {
		__type = "FriendCancel";
	}
	
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
	    IEnumerator enumerator = ServerResponseParseHelper.ParseClass_FriendCancelResponse(dictionary, this);
		while(true) {
	        // MoveNext sits alone in the try because C# allows no yield return inside a try that
	        // has a catch. A throw from the helper is stored with SetException and ends the loop,
	        // so it never escapes to whoever drives this enumerator.
	        try { if(!enumerator.MoveNext()) { break; } }
	        catch (System.Exception e) { SetException(e); break; }
			yield return enumerator;
		}
	}
	
}// FriendCancelResponse
