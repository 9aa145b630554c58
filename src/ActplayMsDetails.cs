/*
 * Requests ActplayMsDetails.do with an empty form, so the call carries no parameters beyond its
 * session flag, and targets the SIM server. The reply type holds an ms_id, a list of suit data,
 * and pilot and user data. ParseResponse fills these through the shared helper.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Collections;
public class ActplayMsDetailsRequest : ServerWebRequestFunctions {
	/// <summary>
	/// Takes no arguments, so every instance builds an identical request; only the factory
	/// delegates are set here.
	/// </summary>
	private ActplayMsDetailsRequest() {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;

	}
	public static ActplayMsDetailsRequest Create() {
		return new ActplayMsDetailsRequest();
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL) {
		string urlStr = stBaseURL + "ActplayMsDetails.do";
		// Passed on with no fields added.
		WWWForm form = new WWWForm();

		ServerWebRequest ret = new ServerWebRequest(urlStr, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ActplayMsDetails", funcs );
		ret.sessionExist = true;
		ret.ServerType = SERVER_TYPE.SIM;
		return ret;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) {
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory() {
		return new ActplayMsDetailsResponse();
	}
}

public class ActplayMsDetailsResponse : ServerWebResponse {
	
	public int ms_id;
	
	public SSvActMsData[] ms_list;
	
	public SSvActPilotData pilot;
	
	public SSvActUserData user;
	/// <summary>
	/// As constructed, ms_id is 0 and ms_list is null, while pilot and user are new empty
	/// instances.
	/// </summary>
	public ActplayMsDetailsResponse() 
	{
		
		
		this.ms_id = default(int);
		
		
		this.ms_list = default(SSvActMsData[]);
		
		this.pilot = new SSvActPilotData();
		
		this.user = new SSvActUserData();

		this.__type = "ActplayMsDetails";
	}
	/// <summary>
	/// A failure ends enumeration early. Fields the helper already set on this object stay in
	/// place, and the exception is kept by SetException.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator x = ServerResponseParseHelper.ParseClass_ActplayMsDetailsResponse(dictionary, this);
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
