/*
 * Asks the SIM server for the tutorial act result and parses an SSvResourceInfo and an
 * SSvActResult. It mirrors ActplayResult with a different endpoint, tag and parse helper. The
 * response declares resource before result, and both start as new instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial2ActplayResultRequest : ServerWebRequestFunctions
{
	private Tutorial2ActplayResultRequest()
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}

	public static Tutorial2ActplayResultRequest Create()
	{
		return new Tutorial2ActplayResultRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs, string stBaseURL)
	{
        // The endpoint name is appended to the base URL with no separator added, so the base needs
        // its own trailing separator.
        string query = stBaseURL + "Tutorial2ActplayResult.do";
		WWWForm form = new WWWForm();

		var req = new ServerWebRequest(query, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2ActplayResult", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs)
    {
        // Routing through RequestFactory_Common keeps the form built in one place, and a caller
        // that needs another base URL can call that method directly.
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new Tutorial2ActplayResultResponse();
    }
}

public class Tutorial2ActplayResultResponse : ServerWebResponse
{
	public SSvResourceInfo  resource;
	public SSvActResult  result;
	public Tutorial2ActplayResultResponse()
	{
		resource = new SSvResourceInfo();
		result = new SSvActResult();
		__type = "Tutorial2ActplayResult";
	}
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		// The helper enumerator advances one step per iteration of this enumerator, so parsing
		// proceeds only as fast as the caller drives it.
		IEnumerator go = ServerResponseParseHelper.ParseClass_Tutorial2ActplayResultResponse(dictionary, this);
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
				SetException(ex);
				break;
			}
			yield return go;
		}
	}

}
