/*
 * Builds the call that leaves an alliance, carrying a single integer state, and its empty response
 * type. Create stores state. RequestFactory_Common posts it to AllianceLeave.do on the base URL
 * given by RequestFactory. The request needs a session and targets the SIM server. ResponseFactory
 * supplies the AllianceLeaveResponse that the shared helper parses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceLeaveRequest : ServerWebRequestFunctions {
	/// <summary>
	/// state is a caller-chosen int sent unchanged. Nothing here gives it a meaning or checks its
	/// range.
	/// </summary>
	public int state;

	private AllianceLeaveRequest(int state)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.state = state;
	}

	public static AllianceLeaveRequest Create(int state)
	{
		return new AllianceLeaveRequest(state);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs,
		string stBaseURL)
	{
		string url = stBaseURL + "AllianceLeave.do";

		WWWForm www = new WWWForm();

		// Sent as decimal text under the key "state"; for example, 0 becomes state=0.
		www.AddField("state", state.ToString());


		ServerWebRequest request = new ServerWebRequest(url, www,
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			"AllianceLeave", funcs);

		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;

		return request;
	}


	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new AllianceLeaveResponse();
	}
}

public class AllianceLeaveResponse : ServerWebResponse {
	public AllianceLeaveResponse()
	{

		__type = "AllianceLeave";
	}

	/// <summary>
	/// Each step the helper completes is yielded out, so the caller drives parsing one step at a
	/// time.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceLeaveResponse(dictionary, this);

		while (true) {
			try {
				if (!en.MoveNext()) {
					break;
				}
			} catch (System.Exception e) {
				SetException(e);
				break;
			}

			yield return en;
		}
	}
}
