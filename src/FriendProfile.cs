/*
 * Wraps the call that looks up a friend's profile by player name and world id. Create stores both
 * values and wires the inherited delegates. RequestFactory_Common posts them as two form fields to
 * FriendProfile.do. The answer lands in FriendProfileResponse.profile, an SSvFriendProfile that is
 * created empty and then filled by the shared parse helper through ParseResponse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
 
/***
リクエストクラス
***/
public class FriendProfileRequest : ServerWebRequestFunctions {

	/// <summary>
	/// プレイヤー名
	/// </summary>
	public string name;
	
	/// <summary>
	/// ワールドID
	/// </summary>
	public int world_id;
	
	/// <summary>
	/// Both values are held in public fields and read only when the form is built, so later changes
	/// to them are what gets sent.
	/// </summary>
	private FriendProfileRequest(string name, int world_id) {
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		
		this.name = name;
		this.world_id = world_id;
	}
	
	public static FriendProfileRequest Create(string name, int world_id) {
		return new FriendProfileRequest(name, world_id);
	}
	
	public ServerWebRequest RequestFactory_Common(	ServerResponseDelegate rspDelegate, 
													ServerResponseDelegate rspErrDelegate,
													ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
													ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
													ServerWebRequestFunctions funcs, string stBaseURL) {
		
		string url = stBaseURL + "FriendProfile.do";
		WWWForm wwwForm = new WWWForm();
		
		// The name goes into the form as given. No trimming or length check happens here.
		wwwForm.AddField("name", name);
		// The int is sent as decimal text, so a world id of 3 becomes "3".
		wwwForm.AddField("world_id", world_id.ToString());

    	ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FriendProfile", funcs);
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
		return new FriendProfileResponse();
	}
}
/***
レスポンスクラス
***/
public class FriendProfileResponse : ServerWebResponse {
	
	/// <summary>
	/// Created in the constructor, so it is never null before or after a parse that does not
	/// replace it.
	/// </summary>
	public SSvFriendProfile profile;
	
	public FriendProfileResponse() : base() {
        profile = new SSvFriendProfile();
		__type = "FriendProfile";
	}
	
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
	    IEnumerator enumerator = ServerResponseParseHelper.ParseClass_FriendProfileResponse(dictionary, this);
		while(true) {
	        try { if(!enumerator.MoveNext()) { break; } }
	        catch (System.Exception e) { SetException(e); break; }
			// The try covers only MoveNext because a yield return cannot sit in a try with a
			// catch. A failure is recorded through SetException, and the loop then ends quietly.
			yield return enumerator;
		}
	}
	
}// FriendProfileResponse
