/*
 * Builds the LoginStamp.do request, which carries no parameters. Create only binds RequestFactory
 * and ResponseFactory into the inherited delegates. RequestFactory returns a session request with
 * sessionExist set to true against NetworkContext.baseURL, and ResponseFactory supplies the
 * LoginStampResponse to fill.
 */
using System.Security.Cryptography;
using UnityEngine;

public class LoginStampRequest : ServerWebRequestFunctions
{
	#region Header

	private LoginStampRequest(
	)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}
	#endregion

	#region Factory
	public static LoginStampRequest Create(
	)
	{
		LoginStampRequest ret = new LoginStampRequest(
		);
		return ret;
	}
	#endregion

	#region RequestFactory
	public ServerWebRequest RequestFactory_Common(
			ServerResponseDelegate rspDelegate
			,ServerResponseDelegate rspErrDelegate
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandler
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal
			,ServerWebRequestFunctions funcs
			,string	stBaseURL )
	{
		string url = stBaseURL + "LoginStamp.do";
		// No field is ever added, so every call posts an empty form to the same URL.
		WWWForm form = new WWWForm();
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "LoginStamp", funcs );
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;

		return req;
	}
	public ServerWebRequest RequestFactory(
			ServerResponseDelegate rspDelegate
			,ServerResponseDelegate rspErrDelegate
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandler
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal
			,ServerWebRequestFunctions funcs )
	{
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL );
	}
	#endregion

	#region ResponseFactory
	public static ServerWebResponse ResponseFactory()
	{
		return new LoginStampResponse();
	}
	#endregion
}
