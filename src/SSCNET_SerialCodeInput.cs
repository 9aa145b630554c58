/*
 * Submits a serial code. Create stores the string, RequestFactory_Common posts it as the single
 * field "code" to SerialCodeInput.do on the SIM server with a session, and ResponseFactory returns
 * a SerialCodeInputResponse. The response declares no fields of its own; it sets only its type
 * name and delegates parsing to a helper enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SerialCodeInputRequest : ServerWebRequestFunctions
{
	public string code;

	private SerialCodeInputRequest(string code)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.code = code;
	}

	static public SerialCodeInputRequest Create(string code)
	{
		return new SerialCodeInputRequest(code);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string stURL = stBaseURL + "SerialCodeInput.do";
		WWWForm form = new WWWForm();
		// The code string is posted exactly as given; this class does no trimming or validation.
		form.AddField("code", code);
		ServerWebRequest request = new ServerWebRequest(stURL,
				form,
				rspDelegate,
				rspErrDelegate,
				errmsgHandler,
				errmsgHandlerFatal,
				"SerialCodeInput",
				funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	static public ServerWebResponse ResponseFactory()
	{
		return new SerialCodeInputResponse();
	}
}

public class SerialCodeInputResponse : ServerWebResponse
{
	public SerialCodeInputResponse()
	{
		// Because there are no payload fields, a finished parse carries information only through
		// the base class, such as an exception recorded by SetException.
		__type = "SerialCodeInput";
	}


	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator iter = ServerResponseParseHelper.ParseClass_SerialCodeInputResponse(dictionary, this);
		while(true)
		{
			try
			{
				if(!iter.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return iter;
		}
	}

}
