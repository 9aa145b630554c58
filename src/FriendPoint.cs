/*
 * Wraps the friend-point call, which takes no parameters and posts an empty form to
 * FriendPoint.do. Create wires the inherited delegates so the request and its FriendPointResponse
 * can be produced through them. The response carries three integers: friend count, friend limit
 * and friend point. All start at 0 until the shared parse helper fills them in ParseResponse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
 
/***
リクエストクラス
***/
public class FriendPointRequest : ServerWebRequestFunctions {
	
	/// <summary>
	/// There is nothing to store, so the constructor only connects RequestFactory and
	/// ResponseFactory to the inherited delegates.
	/// </summary>
	private FriendPointRequest() {
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		
	}
	
	public static FriendPointRequest Create() {
		return new FriendPointRequest();
	}
	
	public ServerWebRequest RequestFactory_Common(	ServerResponseDelegate rspDelegate, 
													ServerResponseDelegate rspErrDelegate,
													ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
													ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
													ServerWebRequestFunctions funcs, string stBaseURL) {
		
		// Plain concatenation: a base of "api/" gives "api/FriendPoint.do", and a base without a
		// trailing separator would run into the path.
		string url = stBaseURL + "FriendPoint.do";
		WWWForm wwwForm = new WWWForm();
		

    	ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FriendPoint", funcs);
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
		// Static, so the delegate can hold it without an instance. It returns a new response on
		// each call.
		return new FriendPointResponse();
	}
}
/***
レスポンスクラス
***/
public class FriendPointResponse : ServerWebResponse {
	
	/// <summary>
	/// フレンド数
	/// </summary>
	public int friend_num;

	/// <summary>
	/// フレンド数（上限）
	/// </summary>
	public int friend_max_num;

	/// <summary>
	/// フレンド活性度
	/// </summary>
	public int friend_point;
	
	/// <summary>
	/// The limit field is named friend_max_num here, while the list and notification responses call
	/// it max_friend_num. Code that copies between them has to map the names.
	/// </summary>
	public FriendPointResponse() : base() {
        friend_num = 0;
        friend_max_num = 0;
        friend_point = 0;
		__type = "FriendPoint";
	}
	
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
	    IEnumerator enumerator = ServerResponseParseHelper.ParseClass_FriendPointResponse(dictionary, this);
		while(true) {
	        try { if(!enumerator.MoveNext()) { break; } }
	        catch (System.Exception e) { SetException(e); break; }
			// Each outer step yields the inner enumerator object, not its Current. An exception
			// ends parsing after it is passed to SetException.
			yield return enumerator;
		}
	}
	
}// FriendPointResponse
