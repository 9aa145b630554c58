/*
 * Builds the call that renames the alliance and its empty response type. Create keeps the new name
 * string. RequestFactory_Common posts it to AllianceNameChange.do on the base URL from
 * NetworkContext, as a session-bound SIM request. ResponseFactory yields the
 * AllianceNameChangeResponse that ParseResponse fills through the shared helper.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceNameChangeRequest : ServerWebRequestFunctions {
	/// <summary>
	/// Unlike the other calls here, the one parameter is a string, stored exactly as given.
	/// </summary>
	public string name;

	private AllianceNameChangeRequest(string name)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.name = name;
	}

	public static AllianceNameChangeRequest Create(string name)
	{
		return new AllianceNameChangeRequest(name);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs,
		string stBaseURL)
	{
		string url = stBaseURL + "AllianceNameChange.do";

		WWWForm www = new WWWForm();

		// The name is added as-is with no ToString, trimming or length check; any validation
		// happens elsewhere.
		www.AddField("name", name);


		ServerWebRequest request = new ServerWebRequest(url, www,
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			"AllianceNameChange", funcs);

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
		return new AllianceNameChangeResponse();
	}
}

public class AllianceNameChangeResponse : ServerWebResponse {
	public AllianceNameChangeResponse()
	{

		__type = "AllianceNameChange";
	}

	/// <summary>
	/// Parsing is stepped through the helper's enumerator, and a thrown exception is stored rather
	/// than rethrown.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceNameChangeResponse(dictionary, this);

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
