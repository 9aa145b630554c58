/*
 * Builds the InviteCodeCheck server call, which posts the entered code as its single form field to
 * the SIM server. The constructor hooks RequestFactory and ResponseFactory into the base
 * delegates. ServerWebRequestFacade and the access manager call these to make the request and its
 * empty InviteCodeCheckResponse.
 */
using UnityEngine;

/// <summary>
/// Checks an invite code entered at user registration.
/// </summary>
public class InviteCodeCheckRequest : ServerWebRequestFunctions
{
	public string invite_code;

	private InviteCodeCheckRequest(string invite_code)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.invite_code = invite_code;
	}

	public static InviteCodeCheckRequest Create(string invite_code)
	{
		return new InviteCodeCheckRequest(invite_code);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "InviteCodeCheck.do";
		WWWForm form = new WWWForm();
		// The code string goes into the form as it is, with no conversion.
		form.AddField("invite_code", invite_code);
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "InviteCodeCheck", funcs);
		// Sent during registration, before the user exists, like RegistUser.
		req.sessionExist = false;
		// SERVER_TYPE.SIM picks the access manager whose queue ServerWebRequestFacade adds this
		// request to.
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Uses the shared base URL from NetworkContext.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new InviteCodeCheckResponse();
	}
}
