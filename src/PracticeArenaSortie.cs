/*
 * Sends PracticeArenaSortie.do with id and idx and parses the reply into a
 * PracticeArenaSortieResponse whose fields, types and defaults match
 * PracticeArenaReportDetailResponse. Create stores the two ints, and RequestFactory hands
 * NetworkContext.baseURL to RequestFactory_Common. That method writes the ints into the form when
 * called and sets sessionExist true and ServerType SIM. ResponseFactory supplies a blank response;
 * its ParseResponse advances ServerResponseParseHelper.ParseClass_PracticeArenaSortieResponse step
 * by step and stores any exception on the response.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PracticeArenaSortieRequest : ServerWebRequestFunctions
{

	public int id;

	public int idx;

	private PracticeArenaSortieRequest(int id, int idx)
  {
    ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
    RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);

		this.id = id;

		this.idx = idx;
	}

  public static PracticeArenaSortieRequest Create( int id, int idx)
    {
	  return new PracticeArenaSortieRequest(id, idx);
	}

  public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
  {
    string url = stBaseURL  + "PracticeArenaSortie.do";
    WWWForm wwwForm = new WWWForm();		

	// Both values are read from the fields at this point, so id 12 and idx 0 become the form
	// fields "12" and "0".
	wwwForm.AddField("id",id.ToString());		

	wwwForm.AddField("idx",idx.ToString());		

    ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "PracticeArenaSortie", funcs);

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
    return new PracticeArenaSortieResponse();
  }
}

/// <summary>
/// It has the same layout as PracticeArenaReportDetailResponse but is a separate class with no
/// shared base beyond ServerWebResponse, so one cannot be passed where the other is expected.
/// </summary>
public class PracticeArenaSortieResponse : ServerWebResponse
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



	public PracticeArenaSortieResponse()
	{
		this.nation_a = 0;

		this.nation_d = 0;

		this.battle_result = string.Empty;

		this.battle_script = string.Empty;

		// The four arrays start null; supp_a, supp_d and the three reports are created empty so
		// they can be read without null checks.
		this.mons_a_list = null;

		this.mons_d_list = null;

		this.supp_a = new SSvBattleDetailSupporter();

		this.supp_d = new SSvBattleDetailSupporter();

		this.dead_msg_list = null;

		this.supporter_msg_list = null;

		this.cur_report = new SSvBattleDetailReport();

		this.up_report = new SSvBattleDetailReport();

		this.down_report = new SSvBattleDetailReport();



		__type = "PracticeArenaSortie";

	}



	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator routine = ServerResponseParseHelper.ParseClass_PracticeArenaSortieResponse(dictionary, this);

		while( true )
		{
			bool result;
			try
			{
				// Kept alone in the try since C# forbids yield return inside a try with a catch;
				// on a throw SetException records it and the loop ends.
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
