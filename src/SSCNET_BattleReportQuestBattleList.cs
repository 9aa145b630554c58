/*
 * Requests a page of quest battle records. Create takes only the page number, and
 * RequestFactory_Common posts it to BattleReportQuestBattleList.do on the SIM server with a
 * session. ResponseFactory creates a BattleReportQuestBattleListResponse to hold the battle array,
 * the current and max page and the total count, which ParseResponse fills through a helper
 * enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleReportQuestBattleListRequest : ServerWebRequestFunctions
{
	public int    page;

	private BattleReportQuestBattleListRequest(int page)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.page = page;
	}

	static public BattleReportQuestBattleListRequest Create(int page)
	{
		return new BattleReportQuestBattleListRequest(page);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string stURL = stBaseURL + "BattleReportQuestBattleList.do";
		WWWForm form = new WWWForm();
		form.AddField("page", page.ToString());
		ServerWebRequest request = new ServerWebRequest(stURL,
				form,
				rspDelegate,
				rspErrDelegate,
				errmsgHandler,
				errmsgHandlerFatal,
				"BattleReportQuestBattleList",
				funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// RequestFactory fixes the base URL to NetworkContext.baseURL. Calling
		// RequestFactory_Common directly lets a caller supply a different base.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	static public ServerWebResponse ResponseFactory()
	{
		return new BattleReportQuestBattleListResponse();
	}
}

public class BattleReportQuestBattleListResponse : ServerWebResponse
{
	public SSvBattleReportBattleList[]	battle_list;
	public int	cur_page;
	public int	max_page;
	public int	total_num;

	public BattleReportQuestBattleListResponse()
	{
		// battle_list starts null and the counters start at zero. A caller also sees these values
		// if parsing stops on an exception before setting them.
		battle_list = null;
		cur_page = 0;
		max_page = 0;
		total_num = 0;
		__type = "BattleReportQuestBattleList";
	}


	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator iter = ServerResponseParseHelper.ParseClass_BattleReportQuestBattleListResponse(dictionary, this);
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
				// After SetException the loop breaks, so no further helper steps run and the
				// caller's iteration ends.
				break;
			}
			yield return iter;
		}
	}

}
