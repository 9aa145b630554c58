/*
 * Builds the form request that registers a device and gets back a new account id. Create runs the
 * private constructor, which stores uuid, platform and bank_platform_user_id and wires the two
 * factory delegates. RequestFactory uses NetworkContext.commonURL as given, with no change to
 * https, and RequestFactory_Common posts the three fields to common/RegistAccount.do on the SIM
 * server. The id arrives in CommonRegistAccountResponse.account_id, which stays string.Empty
 * unless the parse sets it.
 */
using UnityEngine;

/// <summary>
/// Registers a new device and gets an account id for it.
/// </summary>
public class CommonRegistAccountRequest : ServerWebRequestFunctions
{
	public string uuid;
	public int platform;
	public string bank_platform_user_id;

	/// <summary>
	/// Reached only through Create. The delegates are wired here, so the returned object is ready
	/// to build its request.
	/// </summary>
	private CommonRegistAccountRequest(string uuid, int platform, string bank_platform_user_id)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.uuid = uuid;
		this.platform = platform;
		this.bank_platform_user_id = bank_platform_user_id;
	}

	public static CommonRegistAccountRequest Create(string uuid, int platform, string bank_platform_user_id)
	{
		return new CommonRegistAccountRequest(uuid, platform, bank_platform_user_id);
	}

	/// <summary>
	/// platform is posted as decimal text through ToString, so a platform of 1 goes out as "1".
	/// uuid and bank_platform_user_id go out unchanged. All fields are read when this runs.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "common/RegistAccount.do";
		WWWForm form = new WWWForm();
		form.AddField("uuid", uuid);
		form.AddField("platform", platform.ToString());
		form.AddField("bank_platform_user_id", bank_platform_user_id);
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "CommonRegistAccount", funcs);
		// Sent before any account exists, so no session.
		req.sessionExist = false;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Unlike the takeover requests, the base URL is passed on unchanged, so the scheme is
		// whatever commonURL holds.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.commonURL);
	}

	/// <summary>
	/// Returns a new response whose account_id starts as string.Empty.
	/// </summary>
	public static ServerWebResponse ResponseFactory()
	{
		return new CommonRegistAccountResponse();
	}
}
