/*
 * Builds a session-bound post to FriendSendMessage.do carrying a friend id and a message text.
 * Create stores the two strings, and the constructor wires RequestFactory and ResponseFactory into
 * the base delegates. The access layer later calls those delegates to build the web request from
 * the configured base URL and to create a FriendSendMessageResponse that parses the reply.
 */
using UnityEngine;

/// <summary>
/// フレンドへのメッセージを送る
/// </summary>
public class FriendSendMessageRequest : ServerWebRequestFunctions
{
	public string friend_id;
	public string message;

	/// <summary>
	/// Private, so instances come only through Create.
	/// </summary>
	private FriendSendMessageRequest(
		string	friend_id,
		string	message
	)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.friend_id = friend_id;
		this.message = message;
	}

	public static FriendSendMessageRequest Create(
		string	friend_id,
		string	message
	)
	{
		return new FriendSendMessageRequest(friend_id,message);
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// The endpoint name is appended with no separator, so stBaseURL must already end with one.
		string	url = stBaseURL + "FriendSendMessage.do";

		WWWForm	form = new WWWForm();
		form.AddField("friend_id", friend_id);
		form.AddField("message", message);

		// "FriendSendMessage" equals the __type that FriendSendMessageResponse sets.
		ServerWebRequest webreq = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FriendSendMessage", funcs);
		webreq.sessionExist		= true;
		webreq.ServerType = SERVER_TYPE.SIM;

		return webreq;
	}
	
	// サーバアクセス用コールバック
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	// サーバアクセス用コールバック
	public static ServerWebResponse ResponseFactory()
	{
		return new FriendSendMessageResponse();
	}
	
}
