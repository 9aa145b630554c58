/*
 * Builds the call that sends a room id to BattleQuickEntry.do. Create stores the id in a public
 * field, and the constructor registers RequestFactory and ResponseFactory with the base class.
 * RequestFactory_Common sends room_id as a form field on a SIM-type request, and the reply is
 * parsed into BattleQuickEntryResponse.
 */
using UnityEngine;

public class BattleQuickEntryRequest : ServerWebRequestFunctions
{
	public int room_id;

	private BattleQuickEntryRequest(int room_id)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(BattleQuickEntryRequest.ResponseFactory);
		this.room_id = room_id;
	}

	public static BattleQuickEntryRequest Create(int room_id)
	{
		return new BattleQuickEntryRequest(room_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleQuickEntry.do";
		WWWForm wwwform = new WWWForm();
		// room_id is read from the field when the request is built, e.g. a request made by
		// Create(7) sends room_id=7 unless the field was changed first.
		wwwform.AddField("room_id", this.room_id.ToString());
		return new ServerWebRequest(url, wwwform, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleQuickEntry", funcs)
		{
			sessionExist = true,
			ServerType = SERVER_TYPE.SIM
		};
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new BattleQuickEntryResponse();
	}
}
