/*
 * Requests a page of quick battle records by posting a single page number to
 * BattleReportQuickBattleList.do on the SIM server with a session. The reply is parsed into
 * BattleReportQuickBattleListResponse, which holds the current and max page and the battle list.
 * The request's factory delegates are wired in its private constructor, so Create is the only way
 * to obtain one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleReportQuickBattleListRequest : ServerWebRequestFunctions
{
	public int    page;

	private BattleReportQuickBattleListRequest(int page)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.page = page;
	}

	static public BattleReportQuickBattleListRequest Create(int page)
	{
		return new BattleReportQuickBattleListRequest(page);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string stURL = stBaseURL + "BattleReportQuickBattleList.do";
		WWWForm form = new WWWForm();
		// The page is sent as its decimal string, for example page 0 posts "0". No range check is
		// made here.
		form.AddField("page", page.ToString());
		ServerWebRequest request = new ServerWebRequest(stURL,
				form,
				rspDelegate,
				rspErrDelegate,
				errmsgHandler,
				errmsgHandlerFatal,
				"BattleReportQuickBattleList",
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
		return new BattleReportQuickBattleListResponse();
	}
}

public class BattleReportQuickBattleListResponse : ServerWebResponse
{
	public int	cur_page;
	public int	max_page;
	public SSvBattleReportBattleList[]	battle_list;

	public BattleReportQuickBattleListResponse()
	{
		cur_page = 0;
		max_page = 0;
		// battle_list defaults to null rather than an empty array, so consumers have to null-check
		// it.
		battle_list = null;
		__type = "BattleReportQuickBattleList";
	}


	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator iter = ServerResponseParseHelper.ParseClass_BattleReportQuickBattleListResponse(dictionary, this);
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
			// The same inner enumerator object is yielded on every step, so the caller sees that
			// progress was made but not the individual values the helper produced.
			yield return iter;
		}
	}

}
