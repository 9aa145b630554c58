/*
 * Builds the call that removes the member given by user_id from the alliance, plus its empty
 * response type. Create stores user_id. RequestFactory supplies NetworkContext.baseURL to
 * RequestFactory_Common, which posts the id to AllianceMemberBanishExec.do as a session-bound SIM
 * request. ResponseFactory returns the response that ParseResponse fills via
 * ServerResponseParseHelper.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceMemberBanishExecRequest : ServerWebRequestFunctions {
	public int user_id;

	private AllianceMemberBanishExecRequest(int user_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.user_id = user_id;
	}

	public static AllianceMemberBanishExecRequest Create(int user_id)
	{
		return new AllianceMemberBanishExecRequest(user_id);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs,
		string stBaseURL)
	{
		string url = stBaseURL + "AllianceMemberBanishExec.do";

		WWWForm www = new WWWForm();

		// The id is posted as decimal text under "user_id", the same key the leader change call
		// uses.
		www.AddField("user_id", user_id.ToString());


		ServerWebRequest request = new ServerWebRequest(url, www,
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			"AllianceMemberBanishExec", funcs);

		// sessionExist and ServerType are set on the built request, not passed to its constructor.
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
		return new AllianceMemberBanishExecResponse();
	}
}

public class AllianceMemberBanishExecResponse : ServerWebResponse {
	public AllianceMemberBanishExecResponse()
	{

		__type = "AllianceMemberBanishExec";
	}

	/// <summary>
	/// The helper's enumerator is advanced in a loop; a thrown exception is kept through
	/// SetException and ends the loop.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceMemberBanishExecResponse(dictionary, this);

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
