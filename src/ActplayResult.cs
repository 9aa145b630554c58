/*
 * Asks the SIM server for the act result and parses it into an SSvActResult and an
 * SSvResourceInfo. Create takes no arguments and the form is empty, so every request built here is
 * identical apart from the base URL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActplayResultRequest : ServerWebRequestFunctions
{
	private ActplayResultRequest()
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}

	public static ActplayResultRequest Create()
	{
		return new ActplayResultRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs, string stBaseURL)
	{
        string query = stBaseURL + "ActplayResult.do";
		WWWForm form = new WWWForm();

		var req = new ServerWebRequest(query, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ActplayResult", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs)
    {
        // This is the method stored in ReqFactoryDelegate; it differs from RequestFactory_Common
        // only in taking the base URL from NetworkContext.
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new ActplayResultResponse();
    }
}

public class ActplayResultResponse : ServerWebResponse
{
	public SSvActResult  result;
	public SSvResourceInfo  resource;
	public ActplayResultResponse()
	{
		// Both fields start as fresh instances, so result and resource are non-null before any
		// parsing happens.
		result = new SSvActResult();
		resource = new SSvResourceInfo();
		__type = "ActplayResult";
	}
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator go = ServerResponseParseHelper.ParseClass_ActplayResultResponse(dictionary, this);
		while (true)
		{
			try
			{
				if (!go.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				// The exception is kept on the response rather than rethrown, and the break ends
				// the enumeration at that point.
				SetException(ex);
				break;
			}
			yield return go;
		}
	}

}
