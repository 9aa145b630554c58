/*
 * Builds the call that denies an alliance join request and the response object it fills. Create
 * captures the request id. RequestFactory_Common posts it as the field "id" to
 * AllianceJoinReqDeny.do under the shared base URL, marked as needing a session. ResponseFactory
 * creates the response that ParseResponse fills through ServerResponseParseHelper, turning any
 * parse exception into stored state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceJoinReqDenyRequest : ServerWebRequestFunctions {
	public int id;

	private AllianceJoinReqDenyRequest(int id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.id = id;
	}

	public static AllianceJoinReqDenyRequest Create(int id)
	{
		return new AllianceJoinReqDenyRequest(id);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs,
		string stBaseURL)
	{
		string url = stBaseURL + "AllianceJoinReqDeny.do";

		WWWForm www = new WWWForm();

		// The key "id" is the same one the accept call uses, with the id sent as decimal text.
		www.AddField("id", id.ToString());


		ServerWebRequest request = new ServerWebRequest(url, www,
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			"AllianceJoinReqDeny", funcs);

		// The request is marked as session-bound and addressed to the SIM server type, the same as
		// the other calls here.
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
		return new AllianceJoinReqDenyResponse();
	}
}

public class AllianceJoinReqDenyResponse : ServerWebResponse {
	public AllianceJoinReqDenyResponse()
	{

		__type = "AllianceJoinReqDeny";
	}

	/// <summary>
	/// Both a normal finish and a caught exception end the loop. After an exception, the error is
	/// available only through what SetException recorded.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceJoinReqDenyResponse(dictionary, this);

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
