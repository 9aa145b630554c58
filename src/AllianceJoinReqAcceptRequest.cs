/*
 * Builds the server call that accepts an alliance join request and the object its reply is parsed
 * into. Create stores the id and wires this instance's request and response factory delegates.
 * RequestFactory supplies the global base URL and RequestFactory_Common posts the id as a form
 * field. ResponseFactory hands back an empty AllianceJoinReqAcceptResponse, and its ParseResponse
 * passes the reply dictionary to ServerResponseParseHelper.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceJoinReqAcceptRequest : ServerWebRequestFunctions {
	public int id;

	private AllianceJoinReqAcceptRequest(int id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.id = id;
	}

	public static AllianceJoinReqAcceptRequest Create(int id)
	{
		return new AllianceJoinReqAcceptRequest(id);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs,
		string stBaseURL)
	{
		// The endpoint name is appended with no separator, so stBaseURL must already end with the
		// path delimiter.
		string url = stBaseURL + "AllianceJoinReqAccept.do";

		WWWForm www = new WWWForm();

		// The int is sent as its decimal text; for example, id 42 becomes the form field id=42.
		www.AddField("id", id.ToString());


		ServerWebRequest request = new ServerWebRequest(url, www,
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			"AllianceJoinReqAccept", funcs);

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
		return new AllianceJoinReqAcceptResponse();
	}
}

public class AllianceJoinReqAcceptResponse : ServerWebResponse {
	public AllianceJoinReqAcceptResponse()
	{

		__type = "AllianceJoinReqAccept";
	}

	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceJoinReqAcceptResponse(dictionary, this);

		while (true) {
			// MoveNext is called inside the try because C# forbids yield return in a try block
			// that has a catch. A thrown exception is stored with SetException and ends the loop
			// instead of escaping the coroutine.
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
