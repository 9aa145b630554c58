/*
 * Wraps the friend-request listing call, which takes no parameters. Create wires the inherited
 * delegates. RequestFactory_Common posts an empty form to FriendRequest.do with the session flag
 * and SIM server type. ResponseFactory gives a new FriendRequestResponse for the reply.
 */
using UnityEngine;
 
/***
リクエストクラス
***/
public class FriendRequestRequest : ServerWebRequestFunctions {
	
	/// <summary>
	/// Holds no request data, so the constructor only connects the two factory methods to the
	/// inherited delegates.
	/// </summary>
	private FriendRequestRequest() {
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		
	}
	
	public static FriendRequestRequest Create() {
		return new FriendRequestRequest();
	}
	
	public ServerWebRequest RequestFactory_Common(	ServerResponseDelegate rspDelegate, 
													ServerResponseDelegate rspErrDelegate,
													ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
													ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
													ServerWebRequestFunctions funcs, string stBaseURL) {
		
		// Plain concatenation: a base of "api/" gives "api/FriendRequest.do".
		string url = stBaseURL + "FriendRequest.do";
		WWWForm wwwForm = new WWWForm();
		

    	ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FriendRequest", funcs);
  	  	request.sessionExist = true;
	  	request.ServerType = SERVER_TYPE.SIM;

		return request;
	}
	
	public ServerWebRequest RequestFactory(	ServerResponseDelegate rspDelegate, 
											ServerResponseDelegate rspErrDelegate,
											ServerWebAccessManager.ErrorMessageHandler errmsgHandler, 
											ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
											ServerWebRequestFunctions funcs) {
		// Supplies NetworkContext.baseURL. RequestFactory_Common can be called directly to target
		// a different base.
		return RequestFactory_Common(	rspDelegate, 
										rspErrDelegate, 
										errmsgHandler, 
										errmsgHandlerFatal, 
										funcs, 
										NetworkContext.baseURL);
	}
	
	/// <summary>
	/// Static, so it can be stored in the delegate without an instance. It returns a new response
	/// on each call.
	/// </summary>
	public static ServerWebResponse ResponseFactory() {
		return new FriendRequestResponse();
	}
}
