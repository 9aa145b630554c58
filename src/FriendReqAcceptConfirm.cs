/*
 * Wraps the call that answers a friend request, identified by uniq_id, with a mode value. Create
 * stores both values and wires the inherited delegates. RequestFactory_Common posts them as text
 * to FriendReqAcceptConfirm.do. FriendReqAcceptConfirmResponse carries no data of its own;
 * ParseResponse only runs the shared parse helper over it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
 
/***
リクエストクラス
***/
public class FriendReqAcceptConfirmRequest : ServerWebRequestFunctions {

	/// <summary>
	/// Sent as decimal text, so 1234567890123 goes out as "1234567890123".
	/// </summary>
	public long uniq_id;

	/// <summary>
	/// 受入(0)/拒否(1)
	/// </summary>
	public int mode;
	
	/// <summary>
	/// Neither value is checked here. Any long and any int are stored as given.
	/// </summary>
	private FriendReqAcceptConfirmRequest(long uniq_id, int mode) {
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		
		this.uniq_id = uniq_id;
		this.mode = mode;
	}
	
	public static FriendReqAcceptConfirmRequest Create(long uniq_id, int mode) {
		return new FriendReqAcceptConfirmRequest(uniq_id, mode);
	}
	
	public ServerWebRequest RequestFactory_Common(	ServerResponseDelegate rspDelegate, 
													ServerResponseDelegate rspErrDelegate,
													ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
													ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
													ServerWebRequestFunctions funcs, string stBaseURL) {
		
		string url = stBaseURL + "FriendReqAcceptConfirm.do";
		WWWForm wwwForm = new WWWForm();
		
		wwwForm.AddField("uniq_id", uniq_id.ToString());
		// No range check is made, so a mode of 2 is sent as "2" exactly as 0 or 1 would be.
		wwwForm.AddField("mode", mode.ToString());

    	ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FriendReqAcceptConfirm", funcs);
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
		return new FriendReqAcceptConfirmResponse();
	}
}
/***
レスポンスクラス
***/
public class FriendReqAcceptConfirmResponse : ServerWebResponse {
	
	/// <summary>
	/// Only the type label is set, because this response declares no fields to default.
	/// </summary>
	public FriendReqAcceptConfirmResponse() : base() {
		__type = "FriendReqAcceptConfirm";
	}
	
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
	    IEnumerator enumerator = ServerResponseParseHelper.ParseClass_FriendReqAcceptConfirmResponse(dictionary, this);
		while(true) {
	        try { if(!enumerator.MoveNext()) { break; } }
	        catch (System.Exception e) { SetException(e); break; }
			// A thrown exception stops the loop after SetException receives it, so a bad reply
			// never throws out of this coroutine.
			yield return enumerator;
		}
	}
	
}// FriendReqAcceptConfirmResponse
