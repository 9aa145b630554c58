/*
 * Fetches tutorial regulation data from the SIM server with no parameters and parses the same
 * mission, player, stage, enemy, time-limit and treasure box fields as ActplayRegulationResponse,
 * plus a reward_card_id. The two response types are separate classes that each derive directly
 * from ServerWebResponse, so a variable of one type cannot hold the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial2ActplayRegulationRequest : ServerWebRequestFunctions
{
	private Tutorial2ActplayRegulationRequest()
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}

	public static Tutorial2ActplayRegulationRequest Create()
	{
		return new Tutorial2ActplayRegulationRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs, string stBaseURL)
	{
        // Only the endpoint and the tag differ from ActplayRegulationRequest; the session flag and
        // the server type are set the same way.
        string query = stBaseURL + "Tutorial2ActplayRegulation.do";
		WWWForm form = new WWWForm();

		var req = new ServerWebRequest(query, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2ActplayRegulation", funcs);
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
        return new Tutorial2ActplayRegulationResponse();
    }
}

public class Tutorial2ActplayRegulationResponse : ServerWebResponse
{
	public int           mission_id;
	/// <summary>
	/// player_list and the three int arrays start null; nothing in this class ties the indexes of
	/// stage_list, enemy_list and time_limit_list together.
	/// </summary>
	public SSvActRegulationPlayerData[] player_list;
	public int[]         stage_list;
	public int[]         enemy_list;
	public int[]         time_limit_list;
	public int           treasure_box_random;
	public SSvActTreasureBox[] treasure_box_list;
	/// <summary>
	/// reward_card_id is the one field not present on ActplayRegulationResponse; it reads 0 until
	/// the parse helper sets it.
	/// </summary>
	public int           reward_card_id;
	public Tutorial2ActplayRegulationResponse()
	{
		mission_id = 0;
		player_list = null;
		stage_list = null;
		enemy_list = null;
		time_limit_list = null;
		treasure_box_random = 0;
		treasure_box_list = null;
		reward_card_id = 0;
		__type = "Tutorial2ActplayRegulation";
	}
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		// A parse helper specific to this type is used rather than the one for
		// ActplayRegulationResponse, since the target object type differs.
		IEnumerator go = ServerResponseParseHelper.ParseClass_Tutorial2ActplayRegulationResponse(dictionary, this);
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
