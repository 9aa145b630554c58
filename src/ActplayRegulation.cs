/*
 * Fetches regulation data from the SIM server with no parameters and parses a mission id, player,
 * stage, enemy and time-limit lists, and treasure box data. The request side only fixes the
 * endpoint, the session flag and the server type; all content comes back in
 * ActplayRegulationResponse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActplayRegulationRequest : ServerWebRequestFunctions
{
	private ActplayRegulationRequest()
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}

	public static ActplayRegulationRequest Create()
	{
		return new ActplayRegulationRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs, string stBaseURL)
	{
        // The endpoint name here, the tag passed to ServerWebRequest below and the response's
        // __type all use the same text.
        string query = stBaseURL + "ActplayRegulation.do";
		WWWForm form = new WWWForm();

		var req = new ServerWebRequest(query, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ActplayRegulation", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs)
    {
        // NetworkContext.baseURL is read each time the factory runs, so a base URL changed after
        // Create still applies.
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new ActplayRegulationResponse();
    }
}

public class ActplayRegulationResponse : ServerWebResponse
{
	public int           mission_id;
	public SSvActRegulationPlayerData[] player_list;
	public int[]         stage_list;
	public int[]         enemy_list;
	public int[]         time_limit_list;
	public int           treasure_box_random;
	public SSvActTreasureBox[] treasure_box_list;
	/// <summary>
	/// Every array field, including stage_list, enemy_list and time_limit_list, starts null and
	/// both ints start at 0 until the parse helper assigns them.
	/// </summary>
	public ActplayRegulationResponse()
	{
		mission_id = 0;
		player_list = null;
		stage_list = null;
		enemy_list = null;
		time_limit_list = null;
		treasure_box_random = 0;
		treasure_box_list = null;
		__type = "ActplayRegulation";
	}
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator go = ServerResponseParseHelper.ParseClass_ActplayRegulationResponse(dictionary, this);
		while (true)
		{
			try
			{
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
