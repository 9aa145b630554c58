/*
 * Wraps the friend-list call, which takes no parameters. Create wires the inherited delegates, and
 * RequestFactory_Common posts an empty form to FriendList.do. The reply goes into
 * FriendListResponse, which holds the friend counts and limit, the friend and world arrays, a
 * world id and skit data. Every field starts at a default value and is filled by the shared parse
 * helper that ParseResponse steps through.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
 
/***
リクエストクラス
***/
public class FriendListRequest : ServerWebRequestFunctions {
	
	/// <summary>
	/// Has no parameters to store, so wiring the two delegates is all the constructor does.
	/// </summary>
	private FriendListRequest() {
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		
	}
	
	public static FriendListRequest Create() {
		return new FriendListRequest();
	}
	
	public ServerWebRequest RequestFactory_Common(	ServerResponseDelegate rspDelegate, 
													ServerResponseDelegate rspErrDelegate,
													ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
													ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
													ServerWebRequestFunctions funcs, string stBaseURL) {
		
		string url = stBaseURL + "FriendList.do";
		// Left without fields, since this call sends nothing, yet the form is still passed to
		// ServerWebRequest like the other requests.
		WWWForm wwwForm = new WWWForm();
		

    	ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FriendList", funcs);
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
		// Returns a new object on each call, so no state carries over from one reply to the next.
		return new FriendListResponse();
	}
}
/***
レスポンスクラス
***/
public class FriendListResponse : ServerWebResponse {
	
	/// <summary>
	/// フレンド数（上限）
	/// </summary>
	public int max_friend_num;

	/// <summary>
	/// フレンド数
	/// </summary>
	public int friend_num;

	/// <summary>
	/// 通知数
	/// </summary>
	public int notification_num;

	/// <summary>
	/// フレンド申請数
	/// </summary>
	public int req_num;

	/// <summary>
	/// フレンドリスト
	/// </summary>
	public SSvFriendInfo[] friend_list;

	/// <summary>
	/// ワールドID
	/// </summary>
	public int world_id;

	/// <summary>
	/// フレンドワールドリスト
	/// </summary>
	public SSvFriendWorld[] world_list;

	/// <summary>
	/// スキット情報
	/// </summary>
	public SSvSkit skit;
	
	/// <summary>
	/// Counts start at 0 and both arrays at null, not at empty arrays. Any field the parse helper
	/// leaves unset therefore reads as 0 or null, and code that loops over friend_list must allow
	/// for null. Only skit is created up front, so it is non-null even before parsing.
	/// </summary>
	public FriendListResponse() : base() {
        max_friend_num = 0;
        friend_num = 0;
        notification_num = 0;
        req_num = 0;
        friend_list = null;
        world_id = 0;
        world_list = null;
        skit = new SSvSkit();
		__type = "FriendList";
	}
	
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
	    IEnumerator enumerator = ServerResponseParseHelper.ParseClass_FriendListResponse(dictionary, this);
		while(true) {
	        try { if(!enumerator.MoveNext()) { break; } }
	        catch (System.Exception e) { SetException(e); break; }
			// The helper's enumerator is advanced one step per outer step, so parsing can be
			// spread across frames by whatever drives this coroutine.
			yield return enumerator;
		}
	}
	
}// FriendListResponse
