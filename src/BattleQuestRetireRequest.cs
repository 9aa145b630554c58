/// <summary>
/// Builds the request that retires from a battle quest. It takes no arguments, so the form it posts
/// to BattleQuestRetire.do carries no fields. Create is the only way to get an instance, and the
/// constructor wires RequestFactory and ResponseFactory into the base. RequestFactory passes
/// NetworkContext.baseURL on to RequestFactory_Common.
/// </summary>
public class BattleQuestRetireRequest : ServerWebRequestFunctions
{
	private BattleQuestRetireRequest()
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
	}

	static public BattleQuestRetireRequest Create(  )
	{
		return new BattleQuestRetireRequest();
	}

	public ServerWebRequest RequestFactory_Common(
		ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string url = stBaseURL + "BattleQuestRetire.do";

		// An empty form is still passed, matching how every other request in these files is
		// constructed.
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		ServerWebRequest requestObject = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleQuestRetire", funcs);
		// Marked as needing a session, like every request in these files.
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
		return new BattleQuestRetireResponse();
	}
}
