/*
 * Wraps the call that sends a friend request to a target user, given a friend code and a user id.
 * Create stores both values and wires the inherited delegates. RequestFactory_Common posts them to
 * FriendReqMessage.do. FriendReqMessageResponse returns a friend code and an SSvFriendInfo. Both
 * start non-null and are filled by the shared parse helper through ParseResponse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
 
/***
リクエストクラス
***/
public class FriendReqMessageRequest : ServerWebRequestFunctions {

	/// <summary>
	/// フレンドコード
	/// </summary>
	public string friend_code;

	/// <summary>
	/// 対象ユーザID
	/// </summary>
	public int tgt_user_id;
	
	/// <summary>
	/// Stores both arguments unchecked. They are read later, when RequestFactory_Common builds the
	/// form.
	/// </summary>
	private FriendReqMessageRequest(string friend_code, int tgt_user_id) {
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		
		this.friend_code = friend_code;
		this.tgt_user_id = tgt_user_id;
	}
	
	public static FriendReqMessageRequest Create(string friend_code, int tgt_user_id) {
		return new FriendReqMessageRequest(friend_code, tgt_user_id);
	}
	
	public ServerWebRequest RequestFactory_Common(	ServerResponseDelegate rspDelegate, 
													ServerResponseDelegate rspErrDelegate,
													ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
													ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
													ServerWebRequestFunctions funcs, string stBaseURL) {
		
		string url = stBaseURL + "FriendReqMessage.do";
		WWWForm wwwForm = new WWWForm();
		
		// The code string is sent as given, with no trimming or format check.
		wwwForm.AddField("friend_code", friend_code);
		// The int id becomes decimal text, so 1001 is sent as "1001".
		wwwForm.AddField("tgt_user_id", tgt_user_id.ToString());

    	ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FriendReqMessage", funcs);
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
		// A fresh response per call keeps each reply's friend_code and friend_info separate.
		return new FriendReqMessageResponse();
	}
}
/***
レスポンスクラス
***/
public class FriendReqMessageResponse : ServerWebResponse {
	
	/// <summary>
	/// フレンドコード
	/// </summary>
	public string friend_code;

	/// <summary>
	/// フレンド情報
	/// </summary>
	public SSvFriendInfo friend_info;
	
	public FriendReqMessageResponse() : base() {
        // Starts as an empty string rather than null, and friend_info as an empty object. Reads
        // made before parsing, or after a parse that does not set them, find values instead of
        // null.
        friend_code = string.Empty;
        friend_info = new SSvFriendInfo();
		__type = "FriendReqMessage";
	}
	
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
	    IEnumerator enumerator = ServerResponseParseHelper.ParseClass_FriendReqMessageResponse(dictionary, this);
		while(true) {
	        try { if(!enumerator.MoveNext()) { break; } }
	        catch (System.Exception e) { SetException(e); break; }
			// MoveNext alone is in the try because C# does not allow yield return inside a try
			// with a catch. Errors go to SetException and stop the loop.
			yield return enumerator;
		}
	}
	
}// FriendReqMessageResponse
