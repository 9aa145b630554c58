/*
 * Requests PracticeArenaReportDetail.do for one id and parses the reply into a
 * PracticeArenaReportDetailResponse with nation values for two sides, result and script strings,
 * unit and message arrays, two supporter objects and three report objects. The request's
 * constructor binds its factory delegates. RequestFactory forwards NetworkContext.baseURL to
 * RequestFactory_Common, which formats id into the form at that time and sets sessionExist true
 * and ServerType SIM. ParseResponse drives the parse helper one step at a time, recording any
 * exception on the response.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PracticeArenaReportDetailRequest : ServerWebRequestFunctions
{

	public long id;

	private PracticeArenaReportDetailRequest(long id)
  {
    ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
    RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);

		this.id = id;
	}

  public static PracticeArenaReportDetailRequest Create( long id)
    {
	  return new PracticeArenaReportDetailRequest(id);
	}

  public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
  {
    string url = stBaseURL  + "PracticeArenaReportDetail.do";
    WWWForm wwwForm = new WWWForm();		

	// The id is a long and is sent as full decimal text, so values beyond the int range pass
	// through unchanged, e.g. 5000000000 becomes "5000000000".
	wwwForm.AddField("id",id.ToString());		

    ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "PracticeArenaReportDetail", funcs);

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
    return new PracticeArenaReportDetailResponse();
  }
}


public class PracticeArenaReportDetailResponse : ServerWebResponse
{

	public int nation_a;

	public int nation_d;

	public string battle_result;

	public string battle_script;

	public SSvBattleDetailMobileSuit[] mons_a_list;

	public SSvBattleDetailMobileSuit[] mons_d_list;

	public SSvBattleDetailSupporter supp_a;

	public SSvBattleDetailSupporter supp_d;

	public SSvBattleDetailDeadMsg[] dead_msg_list;

	public SSvBattleDetailSupporterTalkMsg[] supporter_msg_list;

	public SSvBattleDetailReport cur_report;

	public SSvBattleDetailReport up_report;

	public SSvBattleDetailReport down_report;



	public PracticeArenaReportDetailResponse()
	{
		this.nation_a = 0;

		this.nation_d = 0;

		this.battle_result = string.Empty;

		this.battle_script = string.Empty;

		// Arrays start as null while supp_a, supp_d and the three reports start as new instances,
		// so among the reference fields only the arrays need null checks before parsing has run.
		this.mons_a_list = null;

		this.mons_d_list = null;

		this.supp_a = new SSvBattleDetailSupporter();

		this.supp_d = new SSvBattleDetailSupporter();

		this.dead_msg_list = null;

		this.supporter_msg_list = null;

		this.cur_report = new SSvBattleDetailReport();

		this.up_report = new SSvBattleDetailReport();

		this.down_report = new SSvBattleDetailReport();



		// Same string as the name passed to ServerWebRequest by the request class.
		__type = "PracticeArenaReportDetail";

	}



	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator routine = ServerResponseParseHelper.ParseClass_PracticeArenaReportDetailResponse(dictionary, this);

		while( true )
		{
			bool result;
			try
			{
				// Guarded alone because C# does not allow yield return in a try that has a catch;
				// a thrown exception goes to SetException and the loop stops.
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
