/// <summary>
/// Builds the request that starts an Apple purchase, posting lang, platform, store and product_id
/// to StartPurchaseApple.do. Create passes all four values to the private constructor, which
/// registers RequestFactory and ResponseFactory with the base. Unlike the non-purchase requests
/// here, RequestFactory upgrades the base URL's scheme to https before RequestFactory_Common builds
/// the request.
/// </summary>
public class StartPurchaseAppleRequest : ServerWebRequestFunctions
{
	public int lang;
	public int platform;
	public int store;
	public string product_id;

	/// <summary>
	/// Every instance is made here, so both delegates are set before the object leaves Create.
	/// </summary>
	private StartPurchaseAppleRequest(int lang, int platform, int store, string product_id)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.lang = lang;
		this.platform = platform;
		this.store = store;
		this.product_id = product_id;
	}

	static public StartPurchaseAppleRequest Create( int lang, int platform, int store, string product_id )
	{
		return new StartPurchaseAppleRequest(lang, platform, store, product_id);
	}

	public ServerWebRequest RequestFactory_Common(
		ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string url = stBaseURL + "StartPurchaseApple.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("lang", lang.ToString()); // int
		form.AddField("platform", platform.ToString()); // int
		form.AddField("store", store.ToString()); // int
		form.AddField("product_id", product_id); // string
		ServerWebRequest requestObject = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "StartPurchaseApple", funcs);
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
		return new StartPurchaseAppleResponse();
	}
}
