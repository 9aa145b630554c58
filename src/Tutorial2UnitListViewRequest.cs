/*
 * Builds the request to Tutorial2UnitListView.do that sends a single type value, and pairs it with
 * a Tutorial2UnitListViewResponse. The private constructor stores type and registers
 * RequestFactory and ResponseFactory with the base class, so Create is the only entry point.
 * RequestFactory supplies NetworkContext.baseURL to RequestFactory_Common.
 */
using UnityEngine;

public class Tutorial2UnitListViewRequest : ServerWebRequestFunctions
{
	public int type;

	private Tutorial2UnitListViewRequest(int type)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.type = type;
	}

	public static Tutorial2UnitListViewRequest Create(int type)
	{
		return new Tutorial2UnitListViewRequest(type);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "Tutorial2UnitListView.do";
		WWWForm wWWForm = new WWWForm();
		// type is sent as decimal text; for example, type 2 becomes the form value "2".
		wWWForm.AddField("type", type.ToString());
		ServerWebRequest result = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2UnitListView", funcs);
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
		return new Tutorial2UnitListViewResponse();
	}
}
