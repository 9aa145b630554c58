/*
 * Posts the purchase call for one ms_id to the SIM server and maps the reply onto a typed
 * response. Create stores ms_id and wires RequestFactory and ResponseFactory into the base-class
 * delegates. The request builder reads ms_id when it runs, and ParseResponse fills the response
 * instance that ResponseFactory creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActplayMsPurchaseExecRequest : ServerWebRequestFunctions
{
	public int ms_id;

	private ActplayMsPurchaseExecRequest(int ms_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.ms_id = ms_id;
	}

	public static ActplayMsPurchaseExecRequest Create(int ms_id)
	{
		return new ActplayMsPurchaseExecRequest(ms_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs, string stBaseURL)
	{
        string query = stBaseURL + "ActplayMsPurchaseExec.do";
		WWWForm form = new WWWForm();
		// Whatever the public ms_id field holds when the factory runs is what gets sent, not
		// necessarily the value given to Create; 42 goes out as the string "42".
		form.AddField("ms_id", ms_id.ToString());

		var req = new ServerWebRequest(query, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ActplayMsPurchaseExec", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs)
    {
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new ActplayMsPurchaseExecResponse();
    }
}

public class ActplayMsPurchaseExecResponse : ServerWebResponse
{
	public ActplayMsPurchaseExecResponse()
	{
		__type = "ActplayMsPurchaseExec";
	}
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator go = ServerResponseParseHelper.ParseClass_ActplayMsPurchaseExecResponse(dictionary, this);
		while (true)
		{
			// MoveNext sits inside the try while yield return stays outside it, because C# does
			// not allow yield return inside a try block that has a catch clause.
			try
			{
				if (!go.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				// A parse failure is recorded on the response and ends the iteration instead of
				// propagating to whatever is driving this enumerator.
				SetException(ex);
				break;
			}
			yield return go;
		}
	}

}
