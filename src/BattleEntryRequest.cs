/*
 * Builds the request to BattleEntry.do that sends key, idx and battle_id, and pairs it with a
 * BattleEntryResponse. Create is the only entry point. The constructor stores the three values and
 * registers RequestFactory and ResponseFactory with the base class. RequestFactory passes
 * NetworkContext.baseURL to RequestFactory_Common, which assembles the form in the order key, idx,
 * battle_id.
 */
using UnityEngine;

public class BattleEntryRequest : ServerWebRequestFunctions
{
	public long key;

	public int idx;

	public int battle_id;

	private BattleEntryRequest(long key, int idx, int battle_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.key = key;
		this.idx = idx;
		this.battle_id = battle_id;
	}

	public static BattleEntryRequest Create(long key, int idx, int battle_id)
	{
		return new BattleEntryRequest(key, idx, battle_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleEntry.do";
		WWWForm wWWForm = new WWWForm();
		// key is a long, and ToString writes it in full decimal. A value beyond the int range,
		// such as 5000000000, is sent whole as "5000000000".
		wWWForm.AddField("key", key.ToString());
		wWWForm.AddField("idx", idx.ToString());
		wWWForm.AddField("battle_id", battle_id.ToString());
		ServerWebRequest result = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleEntry", funcs);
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
		return new BattleEntryResponse();
	}
}
