/*
 * Wraps the call that fetches the friend details behind one message, identified by uniq_id. Create
 * wires the inherited delegates. RequestFactory_Common posts the id as text to
 * FriendMessageInfo.do. FriendMessageInfoResponse holds a single SSvFriendInfo, which is created
 * empty in the constructor and filled by the shared parse helper through ParseResponse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
 
/***
リクエストクラス
***/
public class FriendMessageInfoRequest : ServerWebRequestFunctions {

	/// <summary>
	/// Kept in a public field and read only when the form is built. An id set after Create but
	/// before the request is built is the one that gets sent.
	/// </summary>
	public long uniq_id;
	
	private FriendMessageInfoRequest(long uniq_id) {
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		
		this.uniq_id = uniq_id;
	}
	
	public static FriendMessageInfoRequest Create(long uniq_id) {
		return new FriendMessageInfoRequest(uniq_id);
	}
	
	public ServerWebRequest RequestFactory_Common(	ServerResponseDelegate rspDelegate, 
													ServerResponseDelegate rspErrDelegate,
													ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
													ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
													ServerWebRequestFunctions funcs, string stBaseURL) {
		
		string url = stBaseURL + "FriendMessageInfo.do";
		WWWForm wwwForm = new WWWForm();
		
		// Formatted as decimal text, so an id of 42 is sent as "42".
		wwwForm.AddField("uniq_id", uniq_id.ToString());

    	ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FriendMessageInfo", funcs);
  	  	request.sessionExist = true;
	  	// Like every request in these files, it is marked as needing a session and as going to
	  	// SERVER_TYPE.SIM.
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
		return new FriendMessageInfoResponse();
	}
}
/***
レスポンスクラス
***/
public class FriendMessageInfoResponse : ServerWebResponse {
	
	/// <summary>
	/// フレンド情報
	/// </summary>
	public SSvFriendInfo friend_info;
	
	public FriendMessageInfoResponse() : base() {
        // Created before parsing, so friend_info is never null, even if the reply has no friend
        // data.
        friend_info = new SSvFriendInfo();
		__type = "FriendMessageInfo";
	}
	
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
	    IEnumerator enumerator = ServerResponseParseHelper.ParseClass_FriendMessageInfoResponse(dictionary, this);
		while(true) {
	        try { if(!enumerator.MoveNext()) { break; } }
	        catch (System.Exception e) { SetException(e); break; }
			// An exception from the helper ends the loop after SetException records it. Any parse
			// steps not yet run are skipped, and fields they would have set keep their constructor
			// values.
			yield return enumerator;
		}
	}
	
}// FriendMessageInfoResponse
