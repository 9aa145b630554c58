/*
 * Builds the pre-login season-change call. Create fills the account, device and nation_id fields,
 * and the constructor hooks RequestFactory and ResponseFactory into the base class delegates.
 * RequestFactory hands NetworkContext.commonURL to RequestFactory_Common, which posts all eight
 * fields to common/SeasonChange.do. ResponseFactory supplies the empty CommonSeasonChangeResponse
 * that the reply is parsed into.
 */
using UnityEngine;

/// <summary>
/// Asks for the skit of a season change of the controlling nation (nation_id).
/// </summary>
public class CommonSeasonChangeRequest : ServerWebRequestFunctions
{
	public string account;
	public string secure_id;
	public string check_code;
	public string uuid;
	public int lang;
	public int platform;
	public int store;
	public int nation_id;

	private CommonSeasonChangeRequest(string account, string secure_id, string check_code, string uuid, int lang, int platform, int store, int nation_id)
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
		this.nation_id = nation_id;
	}

	public static CommonSeasonChangeRequest Create(string account, string secure_id, string check_code, string uuid, int lang, int platform, int store, int nation_id)
	{
		return new CommonSeasonChangeRequest(account, secure_id, check_code, uuid, lang, platform, store, nation_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// stBaseURL is used as given, with no separator added, so it has to end where the path can
		// follow; a base ending in a slash yields .../common/SeasonChange.do.
		string url = stBaseURL + "common/SeasonChange.do";
		WWWForm form = new WWWForm();
		form.AddField("account", account);
		form.AddField("secure_id", secure_id);
		form.AddField("check_code", check_code);
		form.AddField("uuid", uuid);
		// WWWForm fields are strings, so the four ints are sent as their decimal text; for
		// example, nation_id 3 goes as "3".
		form.AddField("lang", lang.ToString());
		form.AddField("platform", platform.ToString());
		form.AddField("store", store.ToString());
		form.AddField("nation_id", nation_id.ToString());
		// The name passed here is the same string that CommonSeasonChangeResponse sets as its
		// __type.
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "CommonSeasonChange", funcs);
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
		// Each call makes a fresh response, so every reply is parsed into its own object with skit
		// starting at null.
		return new CommonSeasonChangeResponse();
	}
}
