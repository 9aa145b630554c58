/*
 * Requests the purchase menu data from the SIM server with an empty form and parses the reply into
 * action points, the current ms, the pilot level and two lists. Create takes no arguments, so
 * every request built here is identical apart from the base URL read when RequestFactory runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActplayMsPurchaseMenuRequest : ServerWebRequestFunctions
{
	private ActplayMsPurchaseMenuRequest()
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}

	public static ActplayMsPurchaseMenuRequest Create()
	{
		return new ActplayMsPurchaseMenuRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs, string stBaseURL)
	{
        string query = stBaseURL + "ActplayMsPurchaseMenu.do";
		WWWForm form = new WWWForm();

		var req = new ServerWebRequest(query, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ActplayMsPurchaseMenu", funcs);
		// Both flags are set on the built request before it is returned, so the caller receives it
		// already marked for a session and for the SIM server.
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs)
    {
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new ActplayMsPurchaseMenuResponse();
    }
}

public class ActplayMsPurchaseMenuResponse : ServerWebResponse
{
	public int           action_point;
	public SSvActMsData  ms;
	public int           pilot_level;
	public SSvActMsData[] ms_list;
	public SSvActMsPointData[] point_list;
	/// <summary>
	/// ms starts as an empty instance while ms_list and point_list start null, so before parsing,
	/// code can read ms without a null check but must check the two arrays.
	/// </summary>
	public ActplayMsPurchaseMenuResponse()
	{
		action_point = 0;
		ms = new SSvActMsData();
		pilot_level = 0;
		ms_list = null;
		point_list = null;
		__type = "ActplayMsPurchaseMenu";
	}
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator go = ServerResponseParseHelper.ParseClass_ActplayMsPurchaseMenuResponse(dictionary, this);
		while (true)
		{
			try
			{
				// Each successful step yields the helper enumerator object itself, not its Current
				// value, to the code driving this enumerator.
				if (!go.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return go;
		}
	}

}
