/*
 * Builds the request to common/SeasonResultView.do, which carries account, secure_id, check_code,
 * uuid, lang, platform and store in its form, and pairs it with a CommonSeasonResultViewResponse.
 * Unlike the requests built on baseURL, RequestFactory passes NetworkContext.commonURL to
 * RequestFactory_Common, and the request is marked sessionExist = false. Create is the only public
 * way to build one; the constructor copies all seven values and registers both factories.
 */
using UnityEngine;

public class CommonSeasonResultViewRequest : ServerWebRequestFunctions
{
	public string account;

	public string secure_id;

	public string check_code;

	public string uuid;

	public int lang;

	public int platform;

	public int store;

	private CommonSeasonResultViewRequest(string account, string secure_id, string check_code, string uuid, int lang, int platform, int store)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.account = account;
		this.secure_id = secure_id;
		this.check_code = check_code;
		this.uuid = uuid;
		this.lang = lang;
		this.platform = platform;
		this.store = store;
	}

	public static CommonSeasonResultViewRequest Create(string account, string secure_id, string check_code, string uuid, int lang, int platform, int store)
	{
		return new CommonSeasonResultViewRequest(account, secure_id, check_code, uuid, lang, platform, store);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "common/SeasonResultView.do";
		WWWForm wWWForm = new WWWForm();
		// The four string fields go into the form as given, with no conversion; only lang,
		// platform and store pass through ToString.
		wWWForm.AddField("account", account);
		wWWForm.AddField("secure_id", secure_id);
		wWWForm.AddField("check_code", check_code);
		wWWForm.AddField("uuid", uuid);
		wWWForm.AddField("lang", lang.ToString());
		wWWForm.AddField("platform", platform.ToString());
		wWWForm.AddField("store", store.ToString());
		ServerWebRequest result = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "CommonSeasonResultView", funcs);
		// sessionExist is false here, while the battle, tutorial, unit-list and profile requests
		// set it true; the identity values travel in the form fields instead.
		result.sessionExist = false;
		result.ServerType = SERVER_TYPE.SIM;
		return result;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.commonURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new CommonSeasonResultViewResponse();
	}
}
