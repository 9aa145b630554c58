/// <summary>
/// Sends a long key and an int idx as form fields to BattleEntryCancel.do and pairs the call with a
/// BattleEntryCancelResponse. Create is the only way to build one because the constructor is
/// private. The constructor stores both values and puts RequestFactory and ResponseFactory into the
/// inherited delegate fields. RequestFactory reads NetworkContext.baseURL when it runs and hands it
/// to RequestFactory_Common, which builds the ServerWebRequest.
/// </summary>
public class BattleEntryCancelRequest : ServerWebRequestFunctions
{
	public long key;
	public int idx;

	private BattleEntryCancelRequest(long key, int idx)
		: base()
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);

		this.key = key;
		this.idx = idx;
	}

	public static BattleEntryCancelRequest Create(long key, int idx)
	{
		return new BattleEntryCancelRequest(key, idx);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// The base and the endpoint name are joined with no separator, so stBaseURL must already
		// end with one; with an empty base the URL is just the endpoint name.
		string url = stBaseURL + "BattleEntryCancel.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("key", key.ToString());
		form.AddField("idx", idx.ToString());

		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleEntryCancel", funcs);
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
		return new BattleEntryCancelResponse();
	}
}
