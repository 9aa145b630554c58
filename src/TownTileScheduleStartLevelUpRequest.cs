/*
 * Builds the server call that posts uniq_id, tx, ty, rebuild_tile_id and is_cp to the
 * TownTileScheduleStartLevelUp endpoint, and pairs it with the response type that will hold the
 * reply. Create stores the five values. The constructor registers RequestFactory and
 * ResponseFactory as the inherited delegates, so code holding only the ServerWebRequestFunctions
 * base can later build both the request and an empty response. RequestFactory passes
 * NetworkContext.baseURL to RequestFactory_Common, which turns the stored fields into form text,
 * marks the request as needing a session and targets the SIM server type.
 */
using UnityEngine;

public class TownTileScheduleStartLevelUpRequest : ServerWebRequestFunctions
{
	public long uniq_id;
	public int tx;
	public int ty;
	public short rebuild_tile_id;
	public int is_cp;


	/// <summary>
	/// Private, so instances come only from Create. The form is built from the field values current
	/// when RequestFactory runs, not when Create ran, so changes to these public fields before then
	/// change what is sent.
	/// </summary>
	private TownTileScheduleStartLevelUpRequest(long uniq_id, int tx, int ty, short rebuild_tile_id, int is_cp)
	{
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory );
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory );
		this.uniq_id = uniq_id;
		this.tx = tx;
		this.ty = ty;
		this.rebuild_tile_id = rebuild_tile_id;
		this.is_cp = is_cp;
	}


	public static TownTileScheduleStartLevelUpRequest Create( long uniq_id, int tx, int ty, short rebuild_tile_id, int is_cp )
	{
		return new TownTileScheduleStartLevelUpRequest( uniq_id, tx, ty, rebuild_tile_id, is_cp );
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
		// The base is joined with nothing inserted between it and the endpoint name, so stBaseURL
		// must already end where that name should begin.
		string url = stBaseURL + "TownTileScheduleStartLevelUp" + ".do";

		WWWForm form = new WWWForm();
		// Each value goes as its ToString text and all five are always sent, zeros included; for
		// example tx = 12 and ty = 7 become the fields tx=12 and ty=7.
		form.AddField( "uniq_id" , uniq_id.ToString() );
		form.AddField( "tx" , tx.ToString() );
		form.AddField( "ty" , ty.ToString() );
		form.AddField( "rebuild_tile_id" , rebuild_tile_id.ToString() );
		form.AddField( "is_cp" , is_cp.ToString() );

		// The name passed after the handlers is the same endpoint name used in the URL and in the
		// matching response's __type.
		ServerWebRequest req = new ServerWebRequest( url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TownTileScheduleStartLevelUp", funcs );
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
		return new TownTileScheduleStartLevelUpResponse( );
	}
}
