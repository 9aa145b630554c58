/// <summary>
/// Requests BattleEntryMenu.do with an empty form, so only the base URL and the handlers passed in
/// vary from call to call. Create wraps the private constructor, which puts RequestFactory and
/// ResponseFactory into the inherited delegates. RequestFactory forwards to RequestFactory_Common
/// with NetworkContext.baseURL, and ResponseFactory supplies a new BattleEntryMenuResponse for the
/// reply.
/// </summary>
public class BattleEntryMenuRequest : ServerWebRequestFunctions
{
	private BattleEntryMenuRequest()
		: base()
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);
	}

	public static BattleEntryMenuRequest Create()
	{
		return new BattleEntryMenuRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleEntryMenu.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();

		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleEntryMenu", funcs);
		// These two settings are the same in every request class here; only the URL, the form
		// fields and the name string differ between them.
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new BattleEntryMenuResponse();
	}
}
