/*
 * Wraps the friend-notification call, which takes no parameters. Create wires the inherited
 * delegates, and RequestFactory_Common posts an empty form to FriendNotification.do.
 * FriendNotificationResponse has the same shape as the friend-list response, except that
 * notification_list takes the place of friend_list. It keeps the counts, the limit, the world data
 * and skit, and the shared parse helper fills these through ParseResponse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
 
/***
リクエストクラス
***/
public class FriendNotificationRequest : ServerWebRequestFunctions {
	
	/// <summary>
	/// Holds no request data, so the two delegate assignments are all the constructor does.
	/// </summary>
	private FriendNotificationRequest() {
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		
	}
	
	public static FriendNotificationRequest Create() {
		return new FriendNotificationRequest();
	}
	
	public ServerWebRequest RequestFactory_Common(	ServerResponseDelegate rspDelegate, 
													ServerResponseDelegate rspErrDelegate,
													ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
													ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
													ServerWebRequestFunctions funcs, string stBaseURL) {
		
		string url = stBaseURL + "FriendNotification.do";
		// Empty because the call takes no arguments; only the session flag and server type are set
		// on the request.
		WWWForm wwwForm = new WWWForm();
		

    	ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FriendNotification", funcs);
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
		// A new response is built each time, so an earlier reply's lists are never reused.
		return new FriendNotificationResponse();
	}
}
/***
レスポンスクラス
***/
public class FriendNotificationResponse : ServerWebResponse {
	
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
	/// 通知リスト
	/// </summary>
	public SSvFriendInfo[] notification_list;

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
	/// Numbers default to 0 and both arrays to null, so code reading notification_list or
	/// world_list must expect null when the reply leaves them out. skit is the only field created
	/// up front and is therefore never null before parsing.
	/// </summary>
	public FriendNotificationResponse() : base() {
        max_friend_num = 0;
        friend_num = 0;
        notification_num = 0;
        req_num = 0;
        notification_list = null;
        world_id = 0;
        world_list = null;
        skit = new SSvSkit();
		__type = "FriendNotification";
	}
	
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
	    IEnumerator enumerator = ServerResponseParseHelper.ParseClass_FriendNotificationResponse(dictionary, this);
		// MoveNext is isolated in the try because C# forbids yield return inside a try with a
		// catch. A throw is handed to SetException, and the loop then stops.
		while(true) {
	        try { if(!enumerator.MoveNext()) { break; } }
	        catch (System.Exception e) { SetException(e); break; }
			yield return enumerator;
		}
	}
	
}// FriendNotificationResponse
