/// <summary>
/// Requests ArenaSelect.do on the SIM server without sending any form fields. The reply is parsed
/// into an ArenaSelectResponse, which ResponseFactory creates.
/// </summary>
public class ArenaSelectRequest : ServerWebRequestFunctions
{
	private ArenaSelectRequest()
	{
		// Both delegates are set in the private constructor, so an instance from Create is ready
		// to be built with no further setup.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ArenaSelectRequest.ResponseFactory);
	}

	public static ArenaSelectRequest Create()
	{
		return new ArenaSelectRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "ArenaSelect.do";
		// The form is created empty, but it is still passed to ServerWebRequest, so the call
		// carries a form body with no fields.
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ArenaSelect", funcs);
		// The request needs an existing session and goes to the SIM server type.
		serverWebRequest.sessionExist = true;
		serverWebRequest.ServerType = SERVER_TYPE.SIM;
		return serverWebRequest;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// RequestFactory supplies NetworkContext.baseURL; the same common builder could also be
		// given another base URL directly.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new ArenaSelectResponse();
	}
}
