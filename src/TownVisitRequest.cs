/*
 * Builds the TownVisit call, which posts only tgt, and pairs it with TownVisitResponse for the
 * reply. Create is the only public way in; the private constructor stores tgt and registers
 * RequestFactory and ResponseFactory in the inherited delegates. RequestFactory supplies
 * NetworkContext.baseURL to RequestFactory_Common, which makes the form, requires a session and
 * targets the SIM server type.
 */
using UnityEngine;

public class TownVisitRequest : ServerWebRequestFunctions
{
	public int tgt;


	/// <summary>
	/// tgt is read when the request is built, not here, so edits to the public field before that
	/// are sent.
	/// </summary>
	private TownVisitRequest(int tgt)
	{
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory );
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory );
		this.tgt = tgt;
	}


	public static TownVisitRequest Create( int tgt )
	{
		return new TownVisitRequest( tgt );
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
		// Concatenation adds no separator between the base and the endpoint name.
		string url = stBaseURL + "TownVisit" + ".do";

		WWWForm form = new WWWForm();
		// Sent as decimal text, for example tgt = 1024 posts tgt=1024.
		form.AddField( "tgt" , tgt.ToString() );

		ServerWebRequest req = new ServerWebRequest( url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TownVisit", funcs );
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
		return new TownVisitResponse( );
	}
}
