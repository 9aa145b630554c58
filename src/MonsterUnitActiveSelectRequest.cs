/*
 * Builds the parameterless MonsterUnitActiveSelect POST. Create takes no arguments and only wires
 * the factories into the inherited delegates. The request targets NetworkContext.baseURL +
 * "MonsterUnitActiveSelect.do", and the reply is parsed into a MonsterUnitActiveSelectResponse.
 */
using UnityEngine;

public class MonsterUnitActiveSelectRequest : ServerWebRequestFunctions
{
	private MonsterUnitActiveSelectRequest(
)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}

	public static MonsterUnitActiveSelectRequest Create(
)
	{
		return new MonsterUnitActiveSelectRequest(
);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
			ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
			ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
			ServerWebRequestFunctions funcs,
			string stBaseURL)
		{
			string url = stBaseURL + "MonsterUnitActiveSelect.do";

			// The form stays empty because nothing is sent but the session marked below.
			WWWForm form = new WWWForm();
			ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate,errmsgHandler,errmsgHandlerFatal, "MonsterUnitActiveSelect", funcs);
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
		return new MonsterUnitActiveSelectResponse();
	}
}
