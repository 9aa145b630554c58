/*
 * Builds the server call that deletes one alliance board message. Create stores the message id,
 * and the constructor hands RequestFactory and ResponseFactory to the base class as delegates.
 * When invoked, RequestFactory passes NetworkContext.baseURL to RequestFactory_Common, which sends
 * msg_id as a form field. ResponseFactory supplies the reply object.
 */
using UnityEngine;

public class AllianceBbsDeleteMessageRequest : ServerWebRequestFunctions
{
	public int msg_id;

	private AllianceBbsDeleteMessageRequest(int msg_id)
	{
		// RequestFactory is bound to this instance, so msg_id is read when the request is built,
		// not when Create runs; a change to the public field in between is sent.
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AllianceBbsDeleteMessageRequest.ResponseFactory);
		this.msg_id = msg_id;
	}

	public static AllianceBbsDeleteMessageRequest Create(int msg_id)
	{
		return new AllianceBbsDeleteMessageRequest(msg_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// The base URL is joined with no separator, so it must already end in a slash.
		string url = stBaseURL + "AllianceBbsDeleteMessage.do";
		WWWForm wwwform = new WWWForm();
		wwwform.AddField("msg_id", this.msg_id.ToString());
		return new ServerWebRequest(url, wwwform, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceBbsDeleteMessage", funcs)
		{
			sessionExist = true,
			ServerType = SERVER_TYPE.SIM
		};
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new AllianceBbsDeleteMessageResponse();
	}
}
