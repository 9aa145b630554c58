/*
 * Builds a parameterless call that fetches a members array for the alliance leader menu. Create
 * takes no arguments and only wires the factory delegates. RequestFactory_Common posts an empty
 * form to AllianceLeaderMenu.do. ResponseFactory produces an AllianceLeaderMenuResponse whose
 * members array is filled by ServerResponseParseHelper during ParseResponse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceLeaderMenuRequest : ServerWebRequestFunctions {

	private AllianceLeaderMenuRequest()
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

	}

	public static AllianceLeaderMenuRequest Create()
	{
		return new AllianceLeaderMenuRequest();
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs,
		string stBaseURL)
	{
		string url = stBaseURL + "AllianceLeaderMenu.do";

		// No fields are added, but a WWWForm is still passed, so the call is built as a form post
		// with an empty body.
		WWWForm www = new WWWForm();



		ServerWebRequest request = new ServerWebRequest(url, www,
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			"AllianceLeaderMenu", funcs);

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
		return new AllianceLeaderMenuResponse();
	}
}

public class AllianceLeaderMenuResponse : ServerWebResponse {
	public SSvAllianceMemberList[] members;

	public AllianceLeaderMenuResponse()
	{
		// members stays null unless the parse helper assigns it, so readers should check for null
		// before indexing.
		members = null;

		__type = "AllianceLeaderMenu";
	}

	/// <summary>
	/// A caught exception is stored and ends the coroutine, leaving members as the helper last set
	/// it.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceLeaderMenuResponse(dictionary, this);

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
