/*
 * Builds the request to Tutorial2MonsterUnitActiveSelect.do, which sends no parameters, and pairs
 * it with a Tutorial2MonsterUnitActiveSelectResponse. The private constructor registers
 * RequestFactory and ResponseFactory as the base delegates, so Create is the only way to get an
 * instance. RequestFactory supplies NetworkContext.baseURL, and RequestFactory_Common accepts any
 * base URL for the same endpoint.
 */
using UnityEngine;

public class Tutorial2MonsterUnitActiveSelectRequest : ServerWebRequestFunctions
{
	private Tutorial2MonsterUnitActiveSelectRequest()
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}

	public static Tutorial2MonsterUnitActiveSelectRequest Create()
	{
		return new Tutorial2MonsterUnitActiveSelectRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "Tutorial2MonsterUnitActiveSelect.do";
		// No fields are added to the form; the request is still marked with sessionExist and
		// routed to SERVER_TYPE.SIM.
		WWWForm wWWForm = new WWWForm();
		ServerWebRequest result = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2MonsterUnitActiveSelect", funcs);
		result.sessionExist = true;
		result.ServerType = SERVER_TYPE.SIM;
		return result;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new Tutorial2MonsterUnitActiveSelectResponse();
	}
}
