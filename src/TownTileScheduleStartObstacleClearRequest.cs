/*
 * Builds the TownTileScheduleStartObstacleClear server call from init_id and is_cp and links it to
 * the response class that receives the reply. Create is the only way to get an instance; its
 * constructor registers RequestFactory and ResponseFactory in the inherited delegates for later
 * use through the base type. When invoked, RequestFactory supplies NetworkContext.baseURL to
 * RequestFactory_Common, which posts both values as form text in a session-bound request aimed at
 * the SIM server type.
 */
using UnityEngine;

public class TownTileScheduleStartObstacleClearRequest : ServerWebRequestFunctions
{
	public int init_id;
	public int is_cp;


	/// <summary>
	/// Delegates are registered before the fields are stored; neither delegate reads the fields
	/// until it is invoked, so the order does not matter here.
	/// </summary>
	private TownTileScheduleStartObstacleClearRequest(int init_id, int is_cp)
	{
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory );
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory );
		this.init_id = init_id;
		this.is_cp = is_cp;
	}


	public static TownTileScheduleStartObstacleClearRequest Create( int init_id, int is_cp )
	{
		return new TownTileScheduleStartObstacleClearRequest( init_id, is_cp );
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
		// Plain concatenation: no separator is added between the base and the endpoint name.
		string url = stBaseURL + "TownTileScheduleStartObstacleClear" + ".do";

		WWWForm form = new WWWForm();
		// Both values are always sent as ToString text, even when zero; for example init_id = 40
		// and is_cp = 0 post init_id=40 and is_cp=0.
		form.AddField( "init_id" , init_id.ToString() );
		form.AddField( "is_cp" , is_cp.ToString() );

		// sessionExist is set after construction, so the value the ServerWebRequest constructor
		// leaves there is overwritten for this endpoint.
		ServerWebRequest req = new ServerWebRequest( url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TownTileScheduleStartObstacleClear", funcs );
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
		return new TownTileScheduleStartObstacleClearResponse( );
	}
}
