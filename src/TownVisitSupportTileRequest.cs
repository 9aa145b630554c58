/*
 * Posts tgt_user and tgt_tile_uid to the TownVisitSupportTile endpoint and supplies a
 * TownVisitSupportTileResponse for the reply. The private constructor, used through Create, stores
 * both values and registers RequestFactory and ResponseFactory as the inherited delegates.
 * RequestFactory passes NetworkContext.baseURL to RequestFactory_Common, which builds a
 * session-bound form request for the SIM server type.
 */
using UnityEngine;

public class TownVisitSupportTileRequest : ServerWebRequestFunctions
{
	public int tgt_user;
	public long tgt_tile_uid;


	/// <summary>
	/// The user is an int but the tile id is a long; both are held here and read only when the form
	/// is built.
	/// </summary>
	private TownVisitSupportTileRequest(int tgt_user, long tgt_tile_uid)
	{
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory );
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory );
		this.tgt_user = tgt_user;
		this.tgt_tile_uid = tgt_tile_uid;
	}


	public static TownVisitSupportTileRequest Create( int tgt_user, long tgt_tile_uid )
	{
		return new TownVisitSupportTileRequest( tgt_user, tgt_tile_uid );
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
		// The base URL gets the endpoint name appended directly, with no separator added.
		string url = stBaseURL + "TownVisitSupportTile" + ".do";

		WWWForm form = new WWWForm();
		// Both are posted as ToString text, so a long tgt_tile_uid keeps its full value; for
		// example 5000000000 is sent as tgt_tile_uid=5000000000, which would not fit in an int.
		form.AddField( "tgt_user" , tgt_user.ToString() );
		form.AddField( "tgt_tile_uid" , tgt_tile_uid.ToString() );

		// The tag passed here equals the endpoint name in the URL and the response's __type.
		ServerWebRequest req = new ServerWebRequest( url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TownVisitSupportTile", funcs );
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
		return new TownVisitSupportTileResponse( );
	}
}
