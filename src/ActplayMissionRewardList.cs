/*
 * Builds the server call that asks for one mission's reward lists, and the object that receives
 * the reply. Create stores the mission id and points the inherited factory delegates at this
 * class's own methods. When those run, RequestFactory posts mission_id as a form field to
 * ActplayMissionRewardList.do under NetworkContext.baseURL, marked as session-bound and aimed at
 * the SIM server. The reply object starts with null lists and an empty message, and ParseResponse
 * fills it through the shared parse helper.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Collections;
public class ActplayMissionRewardListRequest : ServerWebRequestFunctions {
	public int mission_id;
	/// <summary>
	/// Private, so Create is the only way to get an instance; it wires the inherited request and
	/// response factory delegates before storing the id.
	/// </summary>
	private ActplayMissionRewardListRequest(int mission_id) {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;

		this.mission_id = mission_id;
	}
	public static ActplayMissionRewardListRequest Create(int mission_id) {
		return new ActplayMissionRewardListRequest(mission_id);
	}
	
	/// <summary>
	/// stBaseURL is joined with no separator added, so a base of "x/" gives
	/// "x/ActplayMissionRewardList.do". The id goes as decimal text, e.g. 42 becomes "42".
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL) {
		string urlStr = stBaseURL + "ActplayMissionRewardList.do";
		WWWForm form = new WWWForm();

		form.AddField("mission_id", mission_id.ToString());

		ServerWebRequest ret = new ServerWebRequest(urlStr, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ActplayMissionRewardList", funcs );
		ret.sessionExist = true;
		ret.ServerType = SERVER_TYPE.SIM;
		return ret;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) {
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory() {
		return new ActplayMissionRewardListResponse();
	}
}

public class ActplayMissionRewardListResponse : ServerWebResponse {
	
	
	public SSvMobileSuit[] ms_list;
	
	public SSvPilot[] pilot_list;
	
	public SSvSupporter[] supporter_list;
	
	public string message;
	public ActplayMissionRewardListResponse() 
	{
		
		
		
		this.ms_list = default(SSvMobileSuit[]);
		
		
		
		this.pilot_list = default(SSvPilot[]);
		
		
		
		this.supporter_list = default(SSvSupporter[]);
		
		this.message = string.Empty;

		this.__type = "ActplayMissionRewardList";
	}
	/// <summary>
	/// Steps the helper's enumerator by hand because C# forbids yield return inside a try that has
	/// a catch. An exception thrown while parsing is stored with SetException and ends the loop
	/// instead of propagating. Each step yields the inner enumerator itself, not its Current.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator x = ServerResponseParseHelper.ParseClass_ActplayMissionRewardListResponse(dictionary, this);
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
