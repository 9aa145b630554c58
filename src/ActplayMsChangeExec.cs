/*
 * Requests ActplayMsChangeExec.do with one ms_id form field, in a session on the SIM server. Its
 * response class declares no fields of its own. After parsing, only state held by the base
 * ServerWebResponse, such as res_code and any recorded exception, can carry the result.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Collections;
public class ActplayMsChangeExecRequest : ServerWebRequestFunctions {
	public int ms_id;
	private ActplayMsChangeExecRequest(int ms_id) {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;

		this.ms_id = ms_id;
	}
	public static ActplayMsChangeExecRequest Create(int ms_id) {
		return new ActplayMsChangeExecRequest(ms_id);
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL) {
		string urlStr = stBaseURL + "ActplayMsChangeExec.do";
		WWWForm form = new WWWForm();

		form.AddField("ms_id", ms_id.ToString());

		ServerWebRequest ret = new ServerWebRequest(urlStr, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ActplayMsChangeExec", funcs );
		ret.sessionExist = true;
		ret.ServerType = SERVER_TYPE.SIM;
		return ret;
	}
	/// <summary>
	/// Reads NetworkContext.baseURL at call time, not when Create ran. RequestFactory_Common can be
	/// called directly with another base to aim the same request elsewhere.
	/// </summary>
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) {
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory() {
		return new ActplayMsChangeExecResponse();
	}
}

public class ActplayMsChangeExecResponse : ServerWebResponse {
	
	/// <summary>
	/// Sets only __type, using the same string that the request passes as its name.
	/// </summary>
	public ActplayMsChangeExecResponse() 
	{
		
		this.__type = "ActplayMsChangeExec";
	}
	/// <summary>
	/// Same stepping loop as the other responses: a throw from the helper's MoveNext is kept with
	/// SetException and ends enumeration.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator x = ServerResponseParseHelper.ParseClass_ActplayMsChangeExecResponse(dictionary, this);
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
