/*
 * Posts a single tile_id to the TownTileUnlock endpoint and supplies a TownTileUnlockResponse to
 * hold the reply. Create wraps the private constructor, which stores the id and registers this
 * class's request and response factories as the inherited delegates. RequestFactory fills in
 * NetworkContext.baseURL and defers to RequestFactory_Common, which builds the form, flags the
 * request as session-bound and targets the SIM server type.
 */
using UnityEngine;

public class TownTileUnlockRequest : ServerWebRequestFunctions
{
	public int tile_id;


	/// <summary>
	/// The id is read from the field when RequestFactory runs, so a later change to tile_id is what
	/// gets posted.
	/// </summary>
	private TownTileUnlockRequest(int tile_id)
	{
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory );
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory );
		this.tile_id = tile_id;
	}


	public static TownTileUnlockRequest Create( int tile_id )
	{
		return new TownTileUnlockRequest( tile_id );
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
		// The base URL and endpoint name are joined directly, with nothing inserted between them.
		string url = stBaseURL + "TownTileUnlock" + ".do";

		WWWForm form = new WWWForm();
		// Sent as decimal text, for example tile_id = 305 posts tile_id=305; zero and negative ids
		// are passed through unchanged.
		form.AddField( "tile_id" , tile_id.ToString() );

		ServerWebRequest req = new ServerWebRequest( url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TownTileUnlock", funcs );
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
		return new TownTileUnlockResponse( );
	}
}
