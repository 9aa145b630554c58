/*
 * Requests one page of PracticeArenaReportList.do and parses the reply into a
 * PracticeArenaReportListResponse with paging numbers, a reports array and event_id. Create stores
 * the page number and RequestFactory supplies NetworkContext.baseURL. RequestFactory_Common writes
 * the page into the form when it runs and marks the request sessionExist true and ServerType SIM.
 * ParseResponse steps the matching parse helper and turns a thrown exception into SetException.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PracticeArenaReportListRequest : ServerWebRequestFunctions
{

	public int page;

	private PracticeArenaReportListRequest(int page)
  {
    ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
    RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);

		this.page = page;
	}

  public static PracticeArenaReportListRequest Create( int page)
    {
	  return new PracticeArenaReportListRequest(page);
	}

  public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
  {
    string url = stBaseURL  + "PracticeArenaReportList.do";
    WWWForm wwwForm = new WWWForm();		

	// page is sent as decimal text with no bounds check, so page 3 goes out as "3" and 0 or
	// negative values are sent as given.
	wwwForm.AddField("page",page.ToString());		

    ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "PracticeArenaReportList", funcs);

    request.sessionExist = true;

    request.ServerType = SERVER_TYPE.SIM;


		return request;
  }

  public ServerWebRequest RequestFactory(
    ServerResponseDelegate rspDelegate,
    ServerResponseDelegate rspErrDelegate,
    ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
    ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
    ServerWebRequestFunctions funcs
    )
  {
    return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
  }

  public static ServerWebResponse ResponseFactory()
  {
    return new PracticeArenaReportListResponse();
  }
}


public class PracticeArenaReportListResponse : ServerWebResponse
{

	/// <summary>
	/// page and page_max are separate ints starting at 0, so before parsing a caller comparing them
	/// sees page 0 of 0.
	/// </summary>
	public int page;

	public int page_max;

	public int report_num;

	public SSvBattleDetailReport[] reports;

	public int event_id;



	public PracticeArenaReportListResponse()
	{
		this.page = 0;

		this.page_max = 0;

		this.report_num = 0;

		// Null until assigned, so check before iterating; report_num is a separate int and nothing
		// here keeps it equal to reports.Length.
		this.reports = null;

		this.event_id = 0;



		__type = "PracticeArenaReportList";

	}



	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator routine = ServerResponseParseHelper.ParseClass_PracticeArenaReportListResponse(dictionary, this);

		while( true )
		{
			bool result;
			try
			{
				result = routine.MoveNext();
			}
			catch( Exception e )
			{
				this.SetException(e);
				break;
			}


			if( !result )	break;


			yield return routine;
		}

		yield break;
	}
}
