/*
 * Builds the request to Tutorial2MonsterUnitActiveSet.do, which sends no parameters, and pairs it
 * with a Tutorial2MonsterUnitActiveSetResponse. The constructor is private and stores
 * RequestFactory and ResponseFactory in the base-class delegates, so callers go through Create.
 * RequestFactory fixes the base URL to NetworkContext.baseURL before delegating to
 * RequestFactory_Common.
 */
using UnityEngine;

public class Tutorial2MonsterUnitActiveSetRequest : ServerWebRequestFunctions
{
	private Tutorial2MonsterUnitActiveSetRequest()
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}

	public static Tutorial2MonsterUnitActiveSetRequest Create()
	{
		return new Tutorial2MonsterUnitActiveSetRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "Tutorial2MonsterUnitActiveSet.do";
		// The form gets no fields; only the URL and the name "Tutorial2MonsterUnitActiveSet" set
		// this request apart from the other tutorial requests.
		WWWForm wWWForm = new WWWForm();
		ServerWebRequest result = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2MonsterUnitActiveSet", funcs);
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
		return new Tutorial2MonsterUnitActiveSetResponse();
	}
}
