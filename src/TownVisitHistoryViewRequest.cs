/*
 * Posts tgt and page to the TownVisitHistoryView endpoint and provides the matching
 * TownVisitHistoryViewResponse. The private constructor, reached only through Create, keeps both
 * values and registers RequestFactory and ResponseFactory as the inherited delegates. Later,
 * RequestFactory passes NetworkContext.baseURL into RequestFactory_Common, which encodes the two
 * fields as form text and returns a session-bound request aimed at the SIM server type.
 */
using UnityEngine;

public class TownVisitHistoryViewRequest : ServerWebRequestFunctions
{
	public int tgt;
	public int page;


	/// <summary>
	/// Values are read from the public fields only when the request is built, so changes made
	/// before then are what the server sees.
	/// </summary>
	private TownVisitHistoryViewRequest(int tgt, int page)
	{
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory );
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory );
		this.tgt = tgt;
		this.page = page;
	}


	public static TownVisitHistoryViewRequest Create( int tgt, int page )
	{
		return new TownVisitHistoryViewRequest( tgt, page );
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
		// No separator is added, so the base must already end right before the endpoint name.
		string url = stBaseURL + "TownVisitHistoryView" + ".do";

		WWWForm form = new WWWForm();
		// Both fields are always posted as ToString text; for example tgt = 9 and page = 2 send
		// tgt=9 and page=2, and a page of 0 is sent as is.
		form.AddField( "tgt" , tgt.ToString() );
		form.AddField( "page" , page.ToString() );

		// The endpoint name here matches the URL and the __type set by
		// TownVisitHistoryViewResponse.
		ServerWebRequest req = new ServerWebRequest( url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TownVisitHistoryView", funcs );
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
		return new TownVisitHistoryViewResponse( );
	}
}
