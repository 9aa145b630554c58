/*
 * Builds the call that cancels a pending alliance join request, keyed by alliance_id rather than
 * by a request id. Create stores the id and points the inherited factory delegates at this
 * instance's methods. The request side posts alliance_id to AllianceJoinReqCancel.do on the base
 * URL. The response side parses the reply into an AllianceJoinReqCancelResponse, which has no data
 * fields of its own.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceJoinReqCancelRequest : ServerWebRequestFunctions {
	public int alliance_id;

	/// <summary>
	/// The constructor is private, so instances come only from Create. Both delegates are bound to
	/// this object's own methods before the id is stored.
	/// </summary>
	private AllianceJoinReqCancelRequest(int alliance_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.alliance_id = alliance_id;
	}

	public static AllianceJoinReqCancelRequest Create(int alliance_id)
	{
		return new AllianceJoinReqCancelRequest(alliance_id);
	}


	/// <summary>
	/// The base URL is a parameter here, so a caller can aim at another host. RequestFactory is the
	/// only caller shown, and it passes NetworkContext.baseURL.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs,
		string stBaseURL)
	{
		string url = stBaseURL + "AllianceJoinReqCancel.do";

		WWWForm www = new WWWForm();

		www.AddField("alliance_id", alliance_id.ToString());


		ServerWebRequest request = new ServerWebRequest(url, www,
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			"AllianceJoinReqCancel", funcs);

		// Both settings are applied after construction, on every request this class builds.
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
		return new AllianceJoinReqCancelResponse();
	}
}

public class AllianceJoinReqCancelResponse : ServerWebResponse {
	public AllianceJoinReqCancelResponse()
	{

		__type = "AllianceJoinReqCancel";
	}

	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceJoinReqCancelResponse(dictionary, this);

		while (true) {
			try {
				if (!en.MoveNext()) {
					break;
				}
			} catch (System.Exception e) {
				SetException(e);
				break;
			}

			// Each successful step yields the inner enumerator object itself, not its Current
			// value.
			yield return en;
		}
	}
}
