/// <summary>
/// Builds the form post that begins a battle quest. Create stores quest_id, and the private
/// constructor registers RequestFactory and ResponseFactory as the base's delegates. RequestFactory
/// passes NetworkContext.baseURL to RequestFactory_Common, which posts quest_id to
/// BattleQuestBegin.do. ResponseFactory supplies an empty BattleQuestBeginResponse for the reply.
/// </summary>
public class BattleQuestBeginRequest : ServerWebRequestFunctions
{
	public int quest_id;

	private BattleQuestBeginRequest(int quest_id)
	{
		// Instances are built only here, reached through Create, so both delegates are set before
		// the object is returned.
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.quest_id = quest_id;
	}

	static public BattleQuestBeginRequest Create( int quest_id )
	{
		return new BattleQuestBeginRequest(quest_id);
	}

	public ServerWebRequest RequestFactory_Common(
		ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string url = stBaseURL + "BattleQuestBegin.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// The int is sent as its decimal text, so a quest_id of 12 goes as the field value "12".
		form.AddField("quest_id", quest_id.ToString()); // int
		ServerWebRequest requestObject = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleQuestBegin", funcs);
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
		return new BattleQuestBeginResponse();
	}
}
