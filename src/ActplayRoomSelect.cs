/*
 * Requests room selection data from the SIM server for an order rank, with a flag marking entry
 * from the lobby. It parses server time, notices, user and ms data, missions, rooms, orders and a
 * skit. Create stores both ints on public fields, RequestFactory_Common sends them as form fields,
 * and ParseResponse fills the defaults set up in the response constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActplayRoomSelectRequest : ServerWebRequestFunctions
{
	public int order_rank;
	/// <summary>
	/// is_access_from_lobby is an int and is sent as its decimal text, so the server receives
	/// exactly the number the caller passes, such as "1" for 1.
	/// </summary>
	public int is_access_from_lobby;

	private ActplayRoomSelectRequest(int order_rank, int is_access_from_lobby)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.order_rank = order_rank;
		this.is_access_from_lobby = is_access_from_lobby;
	}

	public static ActplayRoomSelectRequest Create(int order_rank, int is_access_from_lobby)
	{
		return new ActplayRoomSelectRequest(order_rank, is_access_from_lobby);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs, string stBaseURL)
	{
        string query = stBaseURL + "ActplayRoomSelect.do";
		WWWForm form = new WWWForm();
		form.AddField("order_rank", order_rank.ToString());
		// With order_rank 3 and is_access_from_lobby 1, the form holds order_rank="3" and
		// is_access_from_lobby="1".
		form.AddField("is_access_from_lobby", is_access_from_lobby.ToString());

		var req = new ServerWebRequest(query, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ActplayRoomSelect", funcs);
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
        return new ActplayRoomSelectResponse();
    }
}

public class ActplayRoomSelectResponse : ServerWebResponse
{
	/// <summary>
	/// server_tm is a long, unlike the int fields, so its value is not limited to the int range.
	/// </summary>
	public long  server_tm;
	public SSvNotice[] notice_list;
	public int           is_lobby_full;
	public string        message;
	public SSvActUserData  user;
	public SSvActMsData  ms;
	public int           order_rank_limit;
	public SSvActMissionData[] mission_list;
	public SSvActRoomData[] room_list;
	public SSvActOrderData[] order_list;
	public SSvSkit       skit;
	/// <summary>
	/// message defaults to an empty string rather than null, and user, ms and skit to new
	/// instances, while the four arrays stay null until parsed.
	/// </summary>
	public ActplayRoomSelectResponse()
	{
		server_tm = 0;
		notice_list = null;
		is_lobby_full = 0;
		message = "";
		user = new SSvActUserData();
		ms = new SSvActMsData();
		order_rank_limit = 0;
		mission_list = null;
		room_list = null;
		order_list = null;
		skit = new SSvSkit();
		__type = "ActplayRoomSelect";
	}
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator go = ServerResponseParseHelper.ParseClass_ActplayRoomSelectResponse(dictionary, this);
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
