/*
 * Builds the call that changes the alliance leader to the user given by user_id, together with its
 * response type. Create stores the target user id. RequestFactory takes the base URL from
 * NetworkContext and delegates to RequestFactory_Common, which posts the id and returns a
 * session-bound SIM request. ResponseFactory yields an empty AllianceLeaderChangeResponse to be
 * filled by the shared parse helper.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceLeaderChangeRequest : ServerWebRequestFunctions {
	public int user_id;

	private AllianceLeaderChangeRequest(int user_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.user_id = user_id;
	}

	public static AllianceLeaderChangeRequest Create(int user_id)
	{
		return new AllianceLeaderChangeRequest(user_id);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs,
		string stBaseURL)
	{
		string url = stBaseURL + "AllianceLeaderChange.do";

		WWWForm www = new WWWForm();

		// user_id goes out as decimal text; for example, 1001 is posted as user_id=1001.
		www.AddField("user_id", user_id.ToString());


		// The name "AllianceLeaderChange" passed here is the same string as the .do endpoint stem
		// and the response's __type.
		ServerWebRequest request = new ServerWebRequest(url, www,
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			"AllianceLeaderChange", funcs);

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
		return new AllianceLeaderChangeResponse();
	}
}

public class AllianceLeaderChangeResponse : ServerWebResponse {
	public AllianceLeaderChangeResponse()
	{

		__type = "AllianceLeaderChange";
	}

	/// <summary>
	/// Parsing goes through the helper step by step, and a failure is stored with SetException
	/// rather than thrown.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceLeaderChangeResponse(dictionary, this);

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
