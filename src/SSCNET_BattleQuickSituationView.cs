/*
 * Fetches the quick-battle situation view. The request side posts an empty form to
 * BattleQuickSituationView.do on the SIM server with a session. The response side holds the finish
 * time, name, situation, tower and rule data. ParseResponse steps a helper enumerator that fills
 * these fields from a decoded dictionary and reports any exception through SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleQuickSituationViewRequest : ServerWebRequestFunctions
{
	private BattleQuickSituationViewRequest()
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}

	static public BattleQuickSituationViewRequest Create()
	{
		return new BattleQuickSituationViewRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string stURL = stBaseURL + "BattleQuickSituationView.do";
		// No fields are added, so the endpoint is called with an empty form.
		WWWForm form = new WWWForm();
		ServerWebRequest request = new ServerWebRequest(stURL,
				form,
				rspDelegate,
				rspErrDelegate,
				errmsgHandler,
				errmsgHandlerFatal,
				"BattleQuickSituationView",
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
		return new BattleQuickSituationViewResponse();
	}
}

public class BattleQuickSituationViewResponse : ServerWebResponse
{
	public long 	battle_fin_dt;
	public string	battle_name;
	public SSvBattleSituationData	situation_data;
	public SSvBattleSituationTowerImportant	tower_info;
	public SSvBattleQuickRule	rule;

	public BattleQuickSituationViewResponse()
	{
		battle_fin_dt = 0;
		battle_name = string.Empty;
		// The three nested objects start allocated rather than null, so readers get default-valued
		// objects if the parser leaves them unset.
		situation_data = new SSvBattleSituationData();
		tower_info = new SSvBattleSituationTowerImportant();
		rule = new SSvBattleQuickRule();
		__type = "BattleQuickSituationView";
	}


	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator iter = ServerResponseParseHelper.ParseClass_BattleQuickSituationViewResponse(dictionary, this);
		while(true)
		{
			// MoveNext sits alone in the try because C# forbids yield return inside a try that has
			// a catch. Each step yields the inner enumerator object itself to the caller.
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
