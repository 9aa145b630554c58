/// <summary>
/// Builds the request that sets the colony name, posting name as a single form field to
/// UserProfileColonyNameSet.do. Create passes the name to the private constructor, which also wires
/// RequestFactory and ResponseFactory into the base. RequestFactory supplies
/// NetworkContext.baseURL, and the response class carries no data fields.
/// </summary>
public class UserProfileColonyNameSetRequest : ServerWebRequestFunctions
{
	public string name;

	private UserProfileColonyNameSetRequest(string name)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.name = name;
	}

	static public UserProfileColonyNameSetRequest Create( string name )
	{
		return new UserProfileColonyNameSetRequest(name);
	}

	public ServerWebRequest RequestFactory_Common(
		ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string url = stBaseURL + "UserProfileColonyNameSet.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// The string goes in unchanged, with no trimming or length check in this class, so any
		// limits rest with the caller or the server.
		form.AddField("name", name); // string
		ServerWebRequest requestObject = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "UserProfileColonyNameSet", funcs);
		requestObject.sessionExist = true;
		requestObject.ServerType = SERVER_TYPE.SIM;
		return requestObject;
	}

	public ServerWebRequest RequestFactory(
                ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs )
	{
		return RequestFactory_Common(
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			funcs,
			NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new UserProfileColonyNameSetResponse();
	}
}
