/*
 * Requests a page of battle reports for one battle, narrowed by type and filter.
 * RequestFactory_Common posts battle_id, type, page and filter to BattleReportList.do with a
 * session on the SIM server. BattleReportListResponse receives the battle_id, filter, type and
 * paging values along with the name, report count and report array. ParseResponse drives a helper
 * enumerator that writes into the response and turns a thrown exception into a SetException call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleReportListRequest : ServerWebRequestFunctions
{
	public int    battle_id;
	public int    type;
	public int    page;
	public int    filter;

	private BattleReportListRequest(int battle_id, int type, int page, int filter)
	{
		// The delegates point at this instance's RequestFactory and the static ResponseFactory.
		// The public battle_id, type, page and filter are therefore read only when the request is
		// actually built, so changing them after Create changes what is posted.
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.battle_id = battle_id;
		this.type = type;
		this.page = page;
		this.filter = filter;
	}

	static public BattleReportListRequest Create(int battle_id, int type, int page, int filter)
	{
		return new BattleReportListRequest(battle_id, type, page, filter);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string stURL = stBaseURL + "BattleReportList.do";
		WWWForm form = new WWWForm();
		// Each int is sent as decimal text under its own name, for example filter 0 is sent as
		// "0".
		form.AddField("battle_id", battle_id.ToString());
		form.AddField("type", type.ToString());
		form.AddField("page", page.ToString());
		form.AddField("filter", filter.ToString());
		ServerWebRequest request = new ServerWebRequest(stURL,
				form,
				rspDelegate,
				rspErrDelegate,
				errmsgHandler,
				errmsgHandlerFatal,
				"BattleReportList",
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
		return new BattleReportListResponse();
	}
}

public class BattleReportListResponse : ServerWebResponse
{
	public int	battle_id;
	public int	filter;
	public string	name;
	public int	page;
	public int	page_max;
	public int	report_num;
	public SSvBattleDetailReport[]	reports;
	public int	type;
	public int	battle_type;

	public BattleReportListResponse()
	{
		battle_id = 0;
		filter = 0;
		name = string.Empty;
		page = 0;
		page_max = 0;
		report_num = 0;
		// reports starts null, while name starts as an empty string, so only the array needs a
		// null check before parsing has set it.
		reports = null;
		type = 0;
		battle_type = 0;
		__type = "BattleReportList";
	}


	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator iter = ServerResponseParseHelper.ParseClass_BattleReportListResponse(dictionary, this);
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
				SetException(ex);
				break;
			}
			yield return iter;
		}
	}

}
