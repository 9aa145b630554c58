/*
 * Builds the form request that sets an account's takeover password. Create goes through the
 * private constructor, which stores the four values and wires RequestFactory and ResponseFactory
 * as the delegates the sender calls. RequestFactory switches the common base URL to https and
 * hands it to RequestFactory_Common, which posts the fields to
 * common/AccountTransferPasswordRegist.do on the SIM server. The reply is parsed into a new
 * CommonAccountTransferPasswordRegistResponse.
 */
using UnityEngine;

/// <summary>
/// Sets the takeover password of an account (sent as its digest).
/// </summary>
public class CommonAccountTransferPasswordRegistRequest : ServerWebRequestFunctions
{
	public string account;
	public string secure_id;
	public string uuid;
	public string password;

	/// <summary>
	/// Private, so instances come only from Create. Both delegates are set here, so every instance
	/// Create returns can already build its request and its response.
	/// </summary>
	private CommonAccountTransferPasswordRegistRequest(string account, string secure_id, string uuid, string password)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.account = account;
		this.secure_id = secure_id;
		this.uuid = uuid;
		this.password = password;
	}

	public static CommonAccountTransferPasswordRegistRequest Create(string account, string secure_id, string uuid, string password)
	{
		return new CommonAccountTransferPasswordRegistRequest(account, secure_id, uuid, password);
	}

	/// <summary>
	/// Reads the four public fields when it runs, not when Create runs, so a field changed in
	/// between is the value that goes out. Each string is posted unchanged under its own field
	/// name.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "common/AccountTransferPasswordRegist.do";
		WWWForm form = new WWWForm();
		form.AddField("account", account);
		form.AddField("secure_id", secure_id);
		form.AddField("uuid", uuid);
		form.AddField("password", password);
		// This name matches the __type that CommonAccountTransferPasswordRegistResponse sets.
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "CommonAccountTransferPasswordRegist", funcs);
		// The account fields identify the player; no session is used.
		req.sessionExist = false;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}

	/// <summary>
	/// Replace changes every "http:" in the base. A base that already starts with "https:" stays as
	/// it is, because "https:" does not contain "http:".
	/// </summary>
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Forced to https like Login, because a password digest travels in this form.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.commonURL.Replace("http:","https:"));
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new CommonAccountTransferPasswordRegistResponse();
	}
}
