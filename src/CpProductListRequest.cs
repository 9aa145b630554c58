/// <summary>
/// Builds the product-list request, posting lang, platform and store as decimal text to
/// CpProductList.do. Create hands the three ints to the private constructor, which also registers
/// RequestFactory and ResponseFactory with the base. RequestFactory then calls
/// RequestFactory_Common with NetworkContext.baseURL, and ResponseFactory gives the empty
/// CpProductListResponse that the reply is parsed into.
/// </summary>
public class CpProductListRequest : ServerWebRequestFunctions
{
	public int lang;
	public int platform;
	public int store;

	private CpProductListRequest(int lang, int platform, int store)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.lang = lang;
		this.platform = platform;
		this.store = store;
	}

	static public CpProductListRequest Create( int lang, int platform, int store )
	{
		return new CpProductListRequest(lang, platform, store);
	}

	public ServerWebRequest RequestFactory_Common(
		ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs, string stBaseURL )
	{
		// This is plain concatenation, so a base of ".../api/" yields ".../api/CpProductList.do",
		// and the base must already end with its separator.
		string url = stBaseURL + "CpProductList.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("lang", lang.ToString()); // int
		form.AddField("platform", platform.ToString()); // int
		form.AddField("store", store.ToString()); // int
		ServerWebRequest requestObject = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "CpProductList", funcs);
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
			NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new CpProductListResponse();
	}
}
