/*
 * Asks for the detail of one battle report, identified by id together with type, filter,
 * battle_id, daily_begin_day_id and report_disp_type. RequestFactory_Common posts all six values
 * to ReportBattleDetail.do on the SIM server with a session. ReportBattleDetailResponse receives
 * the result and script strings, two supporters, the current, up and down reports, the _a and _d
 * unit lists, message lists, nations, page and view_* values. ParseResponse fills them by stepping
 * a helper enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReportBattleDetailRequest : ServerWebRequestFunctions
{
	public int    type;
	public int    filter;
	public int    battle_id;
	/// <summary>
	/// id is a long, unlike the other parameters, so values above the int range are kept and sent
	/// whole.
	/// </summary>
	public long   id;
	public int    daily_begin_day_id;
	public int    report_disp_type;

	private ReportBattleDetailRequest(int type, int filter, int battle_id, long id, int daily_begin_day_id, int report_disp_type)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.type = type;
		this.filter = filter;
		this.battle_id = battle_id;
		this.id = id;
		this.daily_begin_day_id = daily_begin_day_id;
		this.report_disp_type = report_disp_type;
	}

	static public ReportBattleDetailRequest Create(int type, int filter, int battle_id, long id, int daily_begin_day_id, int report_disp_type)
	{
		return new ReportBattleDetailRequest(type, filter, battle_id, id, daily_begin_day_id, report_disp_type);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string stURL = stBaseURL + "ReportBattleDetail.do";
		WWWForm form = new WWWForm();
		form.AddField("type", type.ToString());
		form.AddField("filter", filter.ToString());
		form.AddField("battle_id", battle_id.ToString());
		// long.ToString gives plain decimal text, for example 5000000000 is posted as
		// "5000000000".
		form.AddField("id", id.ToString());
		form.AddField("daily_begin_day_id", daily_begin_day_id.ToString());
		// The six fields are added in constructor-parameter order, and each one is sent even when
		// it is zero.
		form.AddField("report_disp_type", report_disp_type.ToString());
		ServerWebRequest request = new ServerWebRequest(stURL,
				form,
				rspDelegate,
				rspErrDelegate,
				errmsgHandler,
				errmsgHandlerFatal,
				"ReportBattleDetail",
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
		return new ReportBattleDetailResponse();
	}
}

public class ReportBattleDetailResponse : ServerWebResponse
{
	public string	battle_result;
	public string	battle_script;
	public SSvBattleDetailSupporter	supp_a;
	public SSvBattleDetailSupporter	supp_d;
	public SSvBattleDetailReport	cur_report;
	public SSvBattleDetailMobileSuit[]	mons_a_list;
	public SSvBattleDetailMobileSuit[]	mons_d_list;
	public SSvBattleDetailReport	up_report;
	public SSvBattleDetailReport	down_report;
	public SSvBattleDetailDeadMsg[]	dead_msg_list;
	public SSvBattleDetailSupporterTalkMsg[]	supporter_msg_list;
	public int	nation_a;
	public int	nation_d;
	public int	page;
	public int	view_report_type;
	public int	view_battle_id;
	public int	view_report_filter;
	public int	view_daily_begin_day_id;

	public ReportBattleDetailResponse()
	{
		battle_result = string.Empty;
		battle_script = string.Empty;
		// The supporter and report objects are created up front, so they are not null after
		// construction. The four arrays stay null until parsing sets them.
		supp_a = new SSvBattleDetailSupporter();
		supp_d = new SSvBattleDetailSupporter();
		cur_report = new SSvBattleDetailReport();
		mons_a_list = null;
		mons_d_list = null;
		up_report = new SSvBattleDetailReport();
		down_report = new SSvBattleDetailReport();
		dead_msg_list = null;
		supporter_msg_list = null;
		nation_a = 0;
		nation_d = 0;
		page = 0;
		view_report_type = 0;
		view_battle_id = 0;
		view_report_filter = 0;
		view_daily_begin_day_id = 0;
		__type = "ReportBattleDetail";
	}


	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator iter = ServerResponseParseHelper.ParseClass_ReportBattleDetailResponse(dictionary, this);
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
				// An exception from any parse step ends the loop here after being passed to
				// SetException. As a result, page and the view_* fields may still hold their zero
				// defaults.
				SetException(ex);
				break;
			}
			yield return iter;
		}
	}

}
