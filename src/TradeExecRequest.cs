/*
 * Builds the TradeExec call from type, coin, iron and oil, and pairs it with TradeExecResponse for
 * the reply. The private constructor, used through Create, keeps the four values and registers
 * RequestFactory and ResponseFactory in the inherited delegates. RequestFactory supplies
 * NetworkContext.baseURL to RequestFactory_Common, which posts all four as form text in a
 * session-bound request for the SIM server type.
 */
using UnityEngine;

public class TradeExecRequest : ServerWebRequestFunctions
{
	public short type;
	public int coin;
	public int iron;
	public int oil;


	/// <summary>
	/// The fields are read when the form is built, not here, so changes made to them before that
	/// are what gets posted.
	/// </summary>
	private TradeExecRequest(short type, int coin, int iron, int oil)
	{
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory );
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory );
		this.type = type;
		this.coin = coin;
		this.iron = iron;
		this.oil = oil;
	}


	public static TradeExecRequest Create( short type, int coin, int iron, int oil )
	{
		return new TradeExecRequest( type, coin, iron, oil );
	}


	public ServerWebRequest RequestFactory_Common
	(
		ServerResponseDelegate			rspDelegate,
		ServerResponseDelegate			rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler	errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler	errmsgHandlerFatal,
		ServerWebRequestFunctions					funcs,
		string										stBaseURL
	)
	{
		// No separator is inserted between the base and the endpoint name.
		string url = stBaseURL + "TradeExec" + ".do";

		WWWForm form = new WWWForm();
		// All four fields are always sent, zeros included; for example type = 1, coin = 0, iron =
		// 300 and oil = 0 post type=1, coin=0, iron=300 and oil=0, and nothing is checked or
		// clamped here.
		form.AddField( "type" , type.ToString() );
		form.AddField( "coin" , coin.ToString() );
		form.AddField( "iron" , iron.ToString() );
		form.AddField( "oil" , oil.ToString() );

		// sessionExist and ServerType are set after construction, so they replace whatever the
		// ServerWebRequest constructor left in them.
		ServerWebRequest req = new ServerWebRequest( url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TradeExec", funcs );
		req.sessionExist = true;

		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}


	public ServerWebRequest RequestFactory
	(
		ServerResponseDelegate			rspDelegate,
		ServerResponseDelegate			rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler	errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler	errmsgHandlerFatal,
		ServerWebRequestFunctions		funcs
	)
	{
		return RequestFactory_Common(
			rspDelegate,
			rspErrDelegate,
			errmsgHandler,
			errmsgHandlerFatal,
			funcs,
			NetworkContext.baseURL
		);
	}


	public static ServerWebResponse ResponseFactory()
	{
		return new TradeExecResponse( );
	}
}
