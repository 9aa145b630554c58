/*
 * Loads the battle detail for the second tutorial, selected by a single type value.
 * RequestFactory_Common posts the value to Tutorial2ReportBattleDetail.do on the SIM server with a
 * session. Tutorial2ReportBattleDetailResponse receives the result and script strings, the current
 * report, the _a and _d unit lists, the dead and supporter message lists and the two nation
 * values. Unlike ReportBattleDetailResponse, it has no supporters, neighbouring reports or paging
 * fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial2ReportBattleDetailRequest : ServerWebRequestFunctions
{
	public int    type;

	private Tutorial2ReportBattleDetailRequest(int type)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.type = type;
	}

	static public Tutorial2ReportBattleDetailRequest Create(int type)
	{
		return new Tutorial2ReportBattleDetailRequest(type);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string stURL = stBaseURL + "Tutorial2ReportBattleDetail.do";
		WWWForm form = new WWWForm();
		// type is the only parameter and is sent as decimal text, for example 2 becomes "2".
		form.AddField("type", type.ToString());
		ServerWebRequest request = new ServerWebRequest(stURL,
				form,
				rspDelegate,
				rspErrDelegate,
				errmsgHandler,
				errmsgHandlerFatal,
				"Tutorial2ReportBattleDetail",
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
		return new Tutorial2ReportBattleDetailResponse();
	}
}

public class Tutorial2ReportBattleDetailResponse : ServerWebResponse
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

	public Tutorial2ReportBattleDetailResponse()
	{
		battle_result = string.Empty;
		battle_script = string.Empty;
		// cur_report is built up front so it is never null. The four arrays start null and need a
		// check if parsing does not reach them.
		cur_report = new SSvBattleDetailReport();
		mons_a_list = null;
		mons_d_list = null;
		dead_msg_list = null;
		supporter_msg_list = null;
		nation_a = 0;
		nation_d = 0;
		__type = "Tutorial2ReportBattleDetail";
	}


	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator iter = ServerResponseParseHelper.ParseClass_Tutorial2ReportBattleDetailResponse(dictionary, this);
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
				// A parse exception is stored with SetException and stepping stops, so the
				// caller's loop ends normally instead of seeing the exception.
				SetException(ex);
				break;
			}
			yield return iter;
		}
	}

}
