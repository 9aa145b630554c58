/*
 * Builds the MailInBox.do request for one page of mail. Create stores the page and binds the
 * request and response factories into the inherited delegates. RequestFactory posts it with
 * sessionExist set to true against NetworkContext.baseURL, and ResponseFactory returns the empty
 * MailInBoxResponse to parse into.
 */
using System.Security.Cryptography;
using UnityEngine;

public class MailInBoxRequest : ServerWebRequestFunctions
{
	public int	page;
	#region Header

	private MailInBoxRequest(
		int	page
	)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.page = page;
	}
	#endregion

	#region Factory
	public static MailInBoxRequest Create(
		int	page
	)
	{
		MailInBoxRequest ret = new MailInBoxRequest(
			page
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
		string url = stBaseURL + "MailInBox.do";
		WWWForm form = new WWWForm();
		// Sent as decimal text with no range check, so a page of 0 posts "0" unchanged.
		form.AddField( "page", this.page.ToString());
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MailInBox", funcs );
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
		return new MailInBoxResponse();
	}
	#endregion
}
