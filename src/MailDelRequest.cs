/*
 * Builds the MailDel.do request that names a mailbox and a mail to delete. Create stores both ids
 * and binds RequestFactory and ResponseFactory into the inherited delegates. RequestFactory posts
 * them with sessionExist set to true against NetworkContext.baseURL, and ResponseFactory returns
 * an empty MailDelResponse for the reply.
 */
using System.Security.Cryptography;
using UnityEngine;

public class MailDelRequest : ServerWebRequestFunctions
{
	public int	mail_box_id;
	public int	delete_mail_id;
	#region Header

	private MailDelRequest(
		int	mail_box_id
		,int	delete_mail_id
	)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.mail_box_id = mail_box_id;
		this.delete_mail_id = delete_mail_id;
	}
	#endregion

	#region Factory
	public static MailDelRequest Create(
		int	mail_box_id
		,int	delete_mail_id
	)
	{
		MailDelRequest ret = new MailDelRequest(
			mail_box_id
			,delete_mail_id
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
		string url = stBaseURL + "MailDel.do";
		WWWForm form = new WWWForm();
		// Both ids go out as decimal text with no check: mail_box_id 2 and delete_mail_id 15 post
		// "2" and "15", and 0 or negative values are sent as given.
		form.AddField( "mail_box_id", this.mail_box_id.ToString());
		form.AddField( "delete_mail_id", this.delete_mail_id.ToString());
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MailDel", funcs );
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
		return new MailDelResponse();
	}
	#endregion
}
