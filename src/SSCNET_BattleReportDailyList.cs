/*
 * Requests one page of the daily battle report list. Create stores page and daily_begin_day_id,
 * RequestFactory_Common posts them to BattleReportDailyList.do under the session on the SIM
 * server, and ResponseFactory supplies the matching response. BattleReportDailyListResponse holds
 * the returned name, counts, report array and paging values, which a helper enumerator fills from
 * the decoded dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleReportDailyListRequest : ServerWebRequestFunctions
{
	public int    page;
	public int    daily_begin_day_id;

	private BattleReportDailyListRequest(int page, int daily_begin_day_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.page = page;
		this.daily_begin_day_id = daily_begin_day_id;
	}

	static public BattleReportDailyListRequest Create(int page, int daily_begin_day_id)
	{
		return new BattleReportDailyListRequest(page, daily_begin_day_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string stURL = stBaseURL + "BattleReportDailyList.do";
		WWWForm form = new WWWForm();
		// Both values are posted as decimal strings, for example page 1 and daily_begin_day_id 20
		// become "1" and "20".
		form.AddField("page", page.ToString());
		form.AddField("daily_begin_day_id", daily_begin_day_id.ToString());
		ServerWebRequest request = new ServerWebRequest(stURL,
				form,
				rspDelegate,
				rspErrDelegate,
				errmsgHandler,
				errmsgHandlerFatal,
				"BattleReportDailyList",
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
		return new BattleReportDailyListResponse();
	}
}

public class BattleReportDailyListResponse : ServerWebResponse
{
	public string	name;
	public int	daily_type;
	public int	report_num;
	public SSvBattleDetailReport[]	reports;
	public int	daily_begin_day_id;
	public int	page;
	public int	page_max;

	public BattleReportDailyListResponse()
	{
		name = string.Empty;
		daily_type = 0;
		report_num = 0;
		// reports stays null until parsing fills it, so callers must check for null before
		// iterating, for instance when parsing stops early.
		reports = null;
		daily_begin_day_id = 0;
		page = 0;
		page_max = 0;
		__type = "BattleReportDailyList";
	}


	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator iter = ServerResponseParseHelper.ParseClass_BattleReportDailyListResponse(dictionary, this);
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
				// If the helper throws, the exception is stored through SetException and iteration
				// ends. Fields the helper already wrote keep their values, and the rest keep their
				// constructor defaults.
				SetException(ex);
				break;
			}
			yield return iter;
		}
	}

}
