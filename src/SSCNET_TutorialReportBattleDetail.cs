/*
 * Loads the tutorial battle detail for one phase. RequestFactory_Common posts the phase to
 * TutorialReportBattleDetail.do on the SIM server with a session, and ResponseFactory returns a
 * TutorialReportBattleDetailResponse. That response holds the result and script strings, the
 * current report, the _a and _d unit lists, the dead and supporter message lists and the two
 * nation values, which a helper enumerator fills from the decoded dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialReportBattleDetailRequest : ServerWebRequestFunctions
{
	public int    phase;

	private TutorialReportBattleDetailRequest(int phase)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.phase = phase;
	}

	static public TutorialReportBattleDetailRequest Create(int phase)
	{
		return new TutorialReportBattleDetailRequest(phase);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string stURL = stBaseURL + "TutorialReportBattleDetail.do";
		WWWForm form = new WWWForm();
		// phase is posted as decimal text under the field name "phase", for example phase 1
		// becomes "1".
		form.AddField("phase", phase.ToString());
		ServerWebRequest request = new ServerWebRequest(stURL,
				form,
				rspDelegate,
				rspErrDelegate,
				errmsgHandler,
				errmsgHandlerFatal,
				"TutorialReportBattleDetail",
				funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	static public ServerWebResponse ResponseFactory()
	{
		return new TutorialReportBattleDetailResponse();
	}
}

public class TutorialReportBattleDetailResponse : ServerWebResponse
{
	public string	battle_result;
	public string	battle_script;
	public SSvBattleDetailReport	cur_report;
	public SSvBattleDetailMobileSuit[]	mons_a_list;
	public SSvBattleDetailMobileSuit[]	mons_d_list;
	public SSvBattleDetailDeadMsg[]	dead_msg_list;
	public SSvBattleDetailSupporterTalkMsg[]	supporter_msg_list;
	public int	nation_a;
	public int	nation_d;

	public TutorialReportBattleDetailResponse()
	{
		battle_result = string.Empty;
		battle_script = string.Empty;
		// Only cur_report is allocated here. The unit and message arrays remain null, and the
		// nations remain 0, until the parser writes them.
		cur_report = new SSvBattleDetailReport();
		mons_a_list = null;
		mons_d_list = null;
		dead_msg_list = null;
		supporter_msg_list = null;
		nation_a = 0;
		nation_d = 0;
		__type = "TutorialReportBattleDetail";
	}


	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator iter = ServerResponseParseHelper.ParseClass_TutorialReportBattleDetailResponse(dictionary, this);
		while(true)
		{
			try
			{
				if(!iter.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				// If the helper throws, SetException records it and the loop exits. Fields the
				// helper had not reached keep the defaults set in the constructor.
				SetException(ex);
				break;
			}
			yield return iter;
		}
	}

}
