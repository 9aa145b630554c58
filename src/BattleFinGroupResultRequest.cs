/// <summary>
/// Sends a single group_id to BattleFinGroupResult.do and expects a BattleFinGroupResultResponse
/// back. The private constructor, called only by Create, stores the id and puts RequestFactory and
/// ResponseFactory into the inherited delegates. RequestFactory reads NetworkContext.baseURL at
/// call time, so a base URL changed after Create still takes effect. RequestFactory_Common builds
/// the one-field form and the request, with sessionExist set and the SIM server type.
/// </summary>
public class BattleFinGroupResultRequest : ServerWebRequestFunctions
{
	public int group_id;
	private BattleFinGroupResultRequest(int group_id)
		: base()
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);
		this.group_id = group_id;
	}

	public static BattleFinGroupResultRequest Create(int group_id)
	{
		return new BattleFinGroupResultRequest(group_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleFinGroupResult.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("group_id", group_id.ToString());

		// The "BattleFinGroupResult" name passed here is the same string the response class stores
		// in __type.
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleFinGroupResult", funcs);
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
		return new BattleFinGroupResultResponse();
	}
}
