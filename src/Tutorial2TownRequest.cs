/*
 * Builds the Tutorial2Town POST from a single int type. Create stores it and puts RequestFactory
 * and ResponseFactory into the inherited delegates. The request targets NetworkContext.baseURL +
 * "Tutorial2Town.do", and the reply is parsed into a Tutorial2TownResponse.
 */
using UnityEngine;

public class Tutorial2TownRequest : ServerWebRequestFunctions
{
	public int type;
	private Tutorial2TownRequest(
		int type)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.type = type;
	}

	public static Tutorial2TownRequest Create(
		int type)
	{
		return new Tutorial2TownRequest(
		type);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
			ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
			ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
			ServerWebRequestFunctions funcs,
			string stBaseURL)
		{
			string url = stBaseURL + "Tutorial2Town.do";

			WWWForm form = new WWWForm();

			// type is sent as decimal text and passed through unchecked, e.g. 2 becomes "2".
			form.AddField("type",type.ToString());

			ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate,errmsgHandler,errmsgHandlerFatal, "Tutorial2Town", funcs);
			// Session required; sent to the SIM server type.
			req.sessionExist = true;
			req.ServerType = SERVER_TYPE.SIM;
			return req;
		}
		
		
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new Tutorial2TownResponse();
	}
}
