/*
 * Builds the call that sends a bingo sheet id and a prize line type to BattleBingoReceive.do.
 * Create stores both values in public fields. The constructor registers this instance's
 * RequestFactory and the static ResponseFactory, and RequestFactory_Common adds the two values as
 * form fields before wrapping them in a ServerWebRequest for the SIM server.
 */
using UnityEngine;

public class BattleBingoReceiveRequest : ServerWebRequestFunctions
{
	public int bingo_sheet_id;

	public int prize_line_type;

	/// <summary>
	/// Both parameters are int, so swapping them at the call site compiles but sends each value
	/// under the other field's name.
	/// </summary>
	private BattleBingoReceiveRequest(int bingo_sheet_id, int prize_line_type)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(BattleBingoReceiveRequest.ResponseFactory);
		this.bingo_sheet_id = bingo_sheet_id;
		this.prize_line_type = prize_line_type;
	}

	public static BattleBingoReceiveRequest Create(int bingo_sheet_id, int prize_line_type)
	{
		return new BattleBingoReceiveRequest(bingo_sheet_id, prize_line_type);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleBingoReceive.do";
		WWWForm wwwform = new WWWForm();
		// Fields are added in this order, e.g. sheet 5 with line type 2 gives bingo_sheet_id=5 and
		// then prize_line_type=2.
		wwwform.AddField("bingo_sheet_id", this.bingo_sheet_id.ToString());
		wwwform.AddField("prize_line_type", this.prize_line_type.ToString());
		return new ServerWebRequest(url, wwwform, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleBingoReceive", funcs)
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
		return new BattleBingoReceiveResponse();
	}
}
