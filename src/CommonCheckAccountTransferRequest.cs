/*
 * Builds the form request that checks a takeover before it is done. It posts the same seven
 * fields, in the same order, as CommonAccountTransferRequest, but to
 * common/CheckAccountTransfer.do. Create runs the private constructor, which stores the values and
 * wires the two factory delegates. RequestFactory forces the common base to https before
 * RequestFactory_Common builds the form. The reply lands in a CommonCheckAccountTransferResponse,
 * whose two sbyte flags stay 0 unless the parse sets them.
 */
using UnityEngine;

/// <summary>
/// Checks an account takeover (account and password digest) before doing it.
/// </summary>
public class CommonCheckAccountTransferRequest : ServerWebRequestFunctions
{
	public string account;
	public string secure_id;
	public string uuid;
	public int lang;
	public int platform;
	public int store;
	public string password;

	/// <summary>
	/// Only Create reaches this constructor. It wires RequestFactory and ResponseFactory first,
	/// then copies the arguments without checking them.
	/// </summary>
	private CommonCheckAccountTransferRequest(string account, string secure_id, string uuid, int lang, int platform, int store, string password)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.account = account;
		this.secure_id = secure_id;
		this.uuid = uuid;
		this.lang = lang;
		this.platform = platform;
		this.store = store;
		this.password = password;
	}

	public static CommonCheckAccountTransferRequest Create(string account, string secure_id, string uuid, int lang, int platform, int store, string password)
	{
		return new CommonCheckAccountTransferRequest(account, secure_id, uuid, lang, platform, store, password);
	}

	/// <summary>
	/// lang, platform and store are posted through ToString as decimal text, for example a platform
	/// of 2 as "2". The strings go out as they are. Every value is read when this method runs.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "common/CheckAccountTransfer.do";
		WWWForm form = new WWWForm();
		form.AddField("account", account);
		form.AddField("secure_id", secure_id);
		form.AddField("uuid", uuid);
		form.AddField("lang", lang.ToString());
		form.AddField("platform", platform.ToString());
		form.AddField("store", store.ToString());
		form.AddField("password", password);
		// This name matches the __type set by CommonCheckAccountTransferResponse.
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "CommonCheckAccountTransfer", funcs);
		// Sent before login, so no session: the account and device fields identify the player.
		req.sessionExist = false;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}

	/// <summary>
	/// Replace rewrites each "http:" occurrence to "https:". A base already on "https:" is
	/// unaffected, because "https:" does not contain "http:".
	/// </summary>
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Forced to https like Login, because a password digest travels in this form.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.commonURL.Replace("http:","https:"));
	}

	/// <summary>
	/// Each call creates a new response object with both flags at 0, for the parse to fill.
	/// </summary>
	public static ServerWebResponse ResponseFactory()
	{
		return new CommonCheckAccountTransferResponse();
	}
}
