/// <summary>
/// Builds the request that starts a Google purchase, posting lang, platform, store and product_id
/// to StartPurchaseGoogle.do; the reply is parsed into the StartPurchaseGoogleResponse from
/// ResponseFactory. Create is the only entry point, and the constructor registers both factories
/// with the base. RequestFactory forces https on the base URL before RequestFactory_Common builds
/// the request.
/// </summary>
public class StartPurchaseGoogleRequest : ServerWebRequestFunctions
{
	public int lang;
	public int platform;
	public int store;
	public string product_id;

	private StartPurchaseGoogleRequest(int lang, int platform, int store, string product_id)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.lang = lang;
		this.platform = platform;
		this.store = store;
		this.product_id = product_id;
	}

	static public StartPurchaseGoogleRequest Create( int lang, int platform, int store, string product_id )
	{
		return new StartPurchaseGoogleRequest(lang, platform, store, product_id);
	}

	public ServerWebRequest RequestFactory_Common(
		ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string url = stBaseURL + "StartPurchaseGoogle.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("lang", lang.ToString()); // int
		form.AddField("platform", platform.ToString()); // int
		form.AddField("store", store.ToString()); // int
		form.AddField("product_id", product_id); // string
		// The label "StartPurchaseGoogle" matches the __type set in the response class.
		ServerWebRequest requestObject = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "StartPurchaseGoogle", funcs);
		requestObject.sessionExist = true;
		requestObject.ServerType = SERVER_TYPE.SIM;
		return requestObject;
	}

	public ServerWebRequest RequestFactory(
                ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs )
	{
		return RequestFactory_Common(
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			funcs,
			NetworkContext.baseURL.Replace("http:", "https:"));
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new StartPurchaseGoogleResponse();
	}
}
