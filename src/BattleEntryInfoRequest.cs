/// <summary>
/// Posts schedule_id and day_id to BattleEntryInfo.do and has the reply parsed into a
/// BattleEntryInfoResponse. The private constructor, reached only through Create, stores the two
/// ids and registers RequestFactory and ResponseFactory in the inherited delegate fields.
/// RequestFactory supplies NetworkContext.baseURL to RequestFactory_Common, which builds the URL,
/// the form and the ServerWebRequest.
/// </summary>
public class BattleEntryInfoRequest : ServerWebRequestFunctions
{
	public int schedule_id;
	public int day_id;

	private BattleEntryInfoRequest(int schedule_id, int day_id)
		: base()
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);

		this.schedule_id = schedule_id;
		this.day_id = day_id;
	}

	public static BattleEntryInfoRequest Create(int schedule_id, int day_id)
	{
		return new BattleEntryInfoRequest(schedule_id, day_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleEntryInfo.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// Both ids are sent as decimal text: schedule_id 12 and day_id 3 post as
		// "schedule_id"="12" and "day_id"="3".
		form.AddField("schedule_id", schedule_id.ToString());
		form.AddField("day_id", day_id.ToString());

		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleEntryInfo", funcs);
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
		return new BattleEntryInfoResponse();
	}
}
