/*
 * Builds the MailProtect.do request for one mailbox, carrying an id to protect and an id to
 * unprotect. Create stores the three ids and binds RequestFactory and ResponseFactory into the
 * inherited delegates. RequestFactory posts all three as decimal text with sessionExist set to
 * true against NetworkContext.baseURL, and ResponseFactory supplies the empty MailProtectResponse.
 */
using System.Security.Cryptography;
using UnityEngine;

public class MailProtectRequest : ServerWebRequestFunctions
{
	public int	mail_box_id;
	public int	protect_mail_id;
	public int	unprotect_mail_id;
	#region Header

	private MailProtectRequest(
		int	mail_box_id
		,int	protect_mail_id
		,int	unprotect_mail_id
	)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.mail_box_id = mail_box_id;
		this.protect_mail_id = protect_mail_id;
		this.unprotect_mail_id = unprotect_mail_id;
	}
	#endregion

	#region Factory
	public static MailProtectRequest Create(
		int	mail_box_id
		,int	protect_mail_id
		,int	unprotect_mail_id
	)
	{
		MailProtectRequest ret = new MailProtectRequest(
			mail_box_id
			,protect_mail_id
			,unprotect_mail_id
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
		string url = stBaseURL + "MailProtect.do";
		WWWForm form = new WWWForm();
		// All three fields are posted on every call with no check. Both mail ids are always
		// present, even when a caller sets only one, so mail_box_id 1, protect_mail_id 7 and
		// unprotect_mail_id 0 post "1", "7" and "0".
		form.AddField( "mail_box_id", this.mail_box_id.ToString());
		form.AddField( "protect_mail_id", this.protect_mail_id.ToString());
		form.AddField( "unprotect_mail_id", this.unprotect_mail_id.ToString());
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MailProtect", funcs );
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
		return new MailProtectResponse();
	}
	#endregion
}
