/*
 * Builds the call to ActplayMissionSelect.do, which sends a single is_access_from_lobby integer.
 * It also defines the response type that holds the server time, notices, lobby-full flag, user,
 * suit, mission, room and skit data returned. The request can only be made through Create and is
 * posted with the session on the SIM server. ResponseFactory creates its reply, and ParseResponse
 * then fills it through the parse helper.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Collections;
public class ActplayMissionSelectRequest : ServerWebRequestFunctions {
	/// <summary>
	/// Sent as its decimal text with no range check, so whatever int is passed goes out unchanged,
	/// e.g. 1 becomes "1".
	/// </summary>
	public int is_access_from_lobby;
	private ActplayMissionSelectRequest(int is_access_from_lobby) {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;

		this.is_access_from_lobby = is_access_from_lobby;
	}
	public static ActplayMissionSelectRequest Create(int is_access_from_lobby) {
		return new ActplayMissionSelectRequest(is_access_from_lobby);
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL) {
		string urlStr = stBaseURL + "ActplayMissionSelect.do";
		WWWForm form = new WWWForm();

		form.AddField("is_access_from_lobby", is_access_from_lobby.ToString());

		ServerWebRequest ret = new ServerWebRequest(urlStr, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ActplayMissionSelect", funcs );
		ret.sessionExist = true;
		ret.ServerType = SERVER_TYPE.SIM;
		return ret;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) {
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory() {
		return new ActplayMissionSelectResponse();
	}
}

public class ActplayMissionSelectResponse : ServerWebResponse {
	
	public long server_tm;
	
	public SSvNotice[] notice_list;
	
	public int is_lobby_full;
	
	public string message;
	
	public SSvActUserData user;
	
	public SSvActMsData ms;
	
	public SSvActMissionData[] mission_list;
	
	public SSvActMissionData lost_mission;
	
	public SSvActCreateRoomData create_room;
	
	public SSvSkit skit;
	/// <summary>
	/// As constructed, the two arrays are null while message is empty and user, ms, lost_mission,
	/// create_room and skit are new empty instances. Code that reads a fresh object can reach those
	/// members without a null check, but it must check notice_list and mission_list first.
	/// </summary>
	public ActplayMissionSelectResponse() 
	{
		
		
		this.server_tm = default(long);
		
		
		this.notice_list = default(SSvNotice[]);
		
		
		this.is_lobby_full = default(int);
		
		this.message = string.Empty;
		
		this.user = new SSvActUserData();
		
		this.ms = new SSvActMsData();
		
		
		this.mission_list = default(SSvActMissionData[]);
		
		this.lost_mission = new SSvActMissionData();
		
		this.create_room = new SSvActCreateRoomData();
		
		this.skit = new SSvSkit();

		this.__type = "ActplayMissionSelect";
	}
	/// <summary>
	/// An exception from a parse step is recorded on this response with SetException and stops the
	/// loop. Callers therefore learn of a bad reply from that state, not from a throw out of
	/// enumeration.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator x = ServerResponseParseHelper.ParseClass_ActplayMissionSelectResponse(dictionary, this);
		while (true) {
			try {
				if (!x.MoveNext()) {
					break;
				}
			} catch (Exception ex) {
				this.SetException(ex);
				break;
			}
			yield return x;
		}
	}
}
