/// <summary>
/// Builds the UserLand request, posting one int id to UserLand.do and expecting a UserLandResponse.
/// Create feeds the private constructor, which stores id and registers RequestFactory and
/// ResponseFactory with the base. RequestFactory supplies NetworkContext.baseURL to
/// RequestFactory_Common.
/// </summary>
public class UserLandRequest : ServerWebRequestFunctions
{
	public int id;

	private UserLandRequest(int id)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.id = id;
	}

	static public UserLandRequest Create( int id )
	{
		return new UserLandRequest(id);
	}

	public ServerWebRequest RequestFactory_Common(
		ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string url = stBaseURL + "UserLand.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// The id goes as decimal text, so 42 is sent as "42".
		form.AddField("id", id.ToString()); // int
		ServerWebRequest requestObject = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "UserLand", funcs);
		// These are assigned after construction, so the values here win over any defaults
		// ServerWebRequest sets itself.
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
		return new UserLandResponse();
	}
}
