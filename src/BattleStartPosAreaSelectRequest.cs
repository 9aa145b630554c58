/// <summary>
/// Posts a key and an area number to BattleStartPosAreaSelect.do and parses the reply into a
/// BattleStartPosAreaSelectResponse. Create calls the private constructor, which keeps both ints
/// and registers RequestFactory and ResponseFactory in the inherited delegates. RequestFactory
/// looks up NetworkContext.baseURL when it is called and hands it to RequestFactory_Common.
/// </summary>
public class BattleStartPosAreaSelectRequest : ServerWebRequestFunctions
{
	public int key;
	public int area;

	private BattleStartPosAreaSelectRequest(int key, int area)
		: base()
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);

		this.key = key;
		this.area = area;
	}

	public static BattleStartPosAreaSelectRequest Create(int key, int area)
	{
		return new BattleStartPosAreaSelectRequest(key, area);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// The endpoint name is appended directly, so while baseURL is still at its empty default
		// the request goes to the bare relative name.
		string url = stBaseURL + "BattleStartPosAreaSelect.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("key", key.ToString());
		form.AddField("area", area.ToString());

		// Both form values are sent as decimal text: key 5 and area 14 post as "5" and "14".
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleStartPosAreaSelect", funcs);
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
		return new BattleStartPosAreaSelectResponse();
	}
}
