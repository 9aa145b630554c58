/// <summary>
/// Posts a key and a nation number to BattleSetJoinNation.do and gets back a
/// BattleSetJoinNationResponse. Create is the only public way to build one; the private constructor
/// stores both ints and puts RequestFactory and ResponseFactory into the inherited delegates.
/// RequestFactory passes NetworkContext.baseURL to RequestFactory_Common, which builds the form and
/// the ServerWebRequest.
/// </summary>
public class BattleSetJoinNationRequest : ServerWebRequestFunctions
{
	/// <summary>
	/// This key is an int, unlike the long key of BattleEntryCancelRequest, so passing that key
	/// here needs a cast.
	/// </summary>
	public int key;
	public int nation;

	private BattleSetJoinNationRequest(int key, int nation)
		: base()
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);

		this.key = key;
		this.nation = nation;
	}

	public static BattleSetJoinNationRequest Create(int key, int nation)
	{
		return new BattleSetJoinNationRequest(key, nation);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleSetJoinNation.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("key", key.ToString());
		// A nation value of 2 is posted as the text "2" under the field name "nation".
		form.AddField("nation", nation.ToString());

		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleSetJoinNation", funcs);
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
		return new BattleSetJoinNationResponse();
	}
}
