/*
 * Wraps the call that confirms a friend request with a message. It carries the friend id, the
 * message text and the requester's rank. Create stores all three and wires the inherited
 * delegates. RequestFactory_Common posts them as form fields to FriendReqMsgConfirm.do.
 * FriendReqMsgConfirmResponse has no data fields and is passed through the shared parse helper by
 * ParseResponse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
 
/***
リクエストクラス
***/
public class FriendReqMsgConfirmRequest : ServerWebRequestFunctions {

	/// <summary>
	/// フレンドID
	/// </summary>
	public string friend_id;

	/// <summary>
	/// 申請メッセージ
	/// </summary>
	public string message;

	/// <summary>
	/// 申請者のランク
	/// </summary>
	public int rank;
	
	/// <summary>
	/// The arguments are stored as given, with no check of length, content or range.
	/// </summary>
	private FriendReqMsgConfirmRequest(string friend_id, string message, int rank) {
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		
		this.friend_id = friend_id;
		this.message = message;
		this.rank = rank;
	}
	
	public static FriendReqMsgConfirmRequest Create(string friend_id, string message, int rank) {
		return new FriendReqMsgConfirmRequest(friend_id, message, rank);
	}
	
	public ServerWebRequest RequestFactory_Common(	ServerResponseDelegate rspDelegate, 
													ServerResponseDelegate rspErrDelegate,
													ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
													ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
													ServerWebRequestFunctions funcs, string stBaseURL) {
		
		string url = stBaseURL + "FriendReqMsgConfirm.do";
		WWWForm wwwForm = new WWWForm();
		
		// Both strings go in unchanged. Only rank needs ToString, so a rank of 25 is sent as "25".
		wwwForm.AddField("friend_id", friend_id);
		wwwForm.AddField("message", message);
		wwwForm.AddField("rank", rank.ToString());

    	// The label "FriendReqMsgConfirm" matches the __type string the response sets.
    	ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FriendReqMsgConfirm", funcs);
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
		// Static and stateless; each call gives a new, empty response.
		return new FriendReqMsgConfirmResponse();
	}
}
/***
レスポンスクラス
***/
public class FriendReqMsgConfirmResponse : ServerWebResponse {
	
	/// <summary>
	/// Declares no fields, so the type label is the only setup.
	/// </summary>
	public FriendReqMsgConfirmResponse() : base() {
		__type = "FriendReqMsgConfirm";
	}
	
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
	    IEnumerator enumerator = ServerResponseParseHelper.ParseClass_FriendReqMsgConfirmResponse(dictionary, this);
		while(true) {
	        try { if(!enumerator.MoveNext()) { break; } }
	        catch (System.Exception e) { SetException(e); break; }
			// A parse failure is recorded through SetException and ends the loop rather than
			// throwing to the caller.
			yield return enumerator;
		}
	}
	
}// FriendReqMsgConfirmResponse
