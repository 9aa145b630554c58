/*
 * Builds the pre-login world-list call. Create stores seven account and device fields, and the
 * constructor binds RequestFactory and ResponseFactory to the base delegates. RequestFactory sends
 * the fields through RequestFactory_Common against NetworkContext.commonURL to
 * common/WorldSelect.do. ResponseFactory gives the CommonWorldSelectResponse that the reply is
 * parsed into.
 */
using UnityEngine;

/// <summary>
/// Asks for the worlds of an account (and its account flags) before login.
/// </summary>
public class CommonWorldSelectRequest : ServerWebRequestFunctions
{
	public string account;
	public string secure_id;
	public string check_code;
	public string uuid;
	public int lang;
	public int platform;
	public int store;

	/// <summary>
	/// Only Create calls this constructor; there is no nation_id here, so the form carries seven
	/// fields.
	/// </summary>
	private CommonWorldSelectRequest(string account, string secure_id, string check_code, string uuid, int lang, int platform, int store)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.account = account;
		this.secure_id = secure_id;
		this.check_code = check_code;
		this.uuid = uuid;
		this.lang = lang;
		this.platform = platform;
		this.store = store;
	}

	public static CommonWorldSelectRequest Create(string account, string secure_id, string check_code, string uuid, int lang, int platform, int store)
	{
		return new CommonWorldSelectRequest(account, secure_id, check_code, uuid, lang, platform, store);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// The path is appended to stBaseURL directly, with no separator added.
		string url = stBaseURL + "common/WorldSelect.do";
		WWWForm form = new WWWForm();
		form.AddField("account", account);
		form.AddField("secure_id", secure_id);
		form.AddField("check_code", check_code);
		form.AddField("uuid", uuid);
		// lang, platform and store are posted as decimal text, since form fields carry strings;
		// for example, store 2 goes as "2".
		form.AddField("lang", lang.ToString());
		form.AddField("platform", platform.ToString());
		form.AddField("store", store.ToString());
		// "CommonWorldSelect" matches the __type that CommonWorldSelectResponse sets.
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "CommonWorldSelect", funcs);
		// Sent before login, so no session: the account and device fields identify the player.
		req.sessionExist = false;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.commonURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		// Each call makes a new response, so world_list starts null and the three flags start at 0
		// for each reply.
		return new CommonWorldSelectResponse();
	}
}
