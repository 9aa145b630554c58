/*
 * Builds the request that starts a daily battle, sending battle_id and area to
 * BattleDailyBegin.do, and supplies a BattleDailyBeginResponse to hold the reply. The constructor
 * is private, so instances come only from Create, and it stores RequestFactory and ResponseFactory
 * in the base-class delegates. RequestFactory supplies NetworkContext.baseURL and hands off to
 * RequestFactory_Common, which works with any base URL.
 */
using UnityEngine;

public class BattleDailyBeginRequest : ServerWebRequestFunctions
{
	public int battle_id;

	public int area;

	private BattleDailyBeginRequest(int battle_id, int area)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.battle_id = battle_id;
		this.area = area;
	}

	public static BattleDailyBeginRequest Create(int battle_id, int area)
	{
		return new BattleDailyBeginRequest(battle_id, area);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleDailyBegin.do";
		WWWForm wWWForm = new WWWForm();
		// Both ints are sent as decimal text, so battle_id 12 and area 3 become the form values
		// "12" and "3".
		wWWForm.AddField("battle_id", battle_id.ToString());
		wWWForm.AddField("area", area.ToString());
		ServerWebRequest result = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleDailyBegin", funcs);
		result.sessionExist = true;
		result.ServerType = SERVER_TYPE.SIM;
		return result;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new BattleDailyBeginResponse();
	}
}
