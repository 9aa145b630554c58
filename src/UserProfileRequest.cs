/// <summary>
/// Builds the request that fetches a user profile by id, posting the id to UserProfile.do; the
/// reply parses into UserProfileResponse. Create is the only way in, and its private constructor
/// stores id and sets both factory delegates on the base. RequestFactory passes
/// NetworkContext.baseURL to RequestFactory_Common.
/// </summary>
public class UserProfileRequest : ServerWebRequestFunctions
{
	public int id;

	private UserProfileRequest(int id)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.id = id;
	}

	static public UserProfileRequest Create( int id )
	{
		return new UserProfileRequest(id);
	}

	public ServerWebRequest RequestFactory_Common(
		ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string url = stBaseURL + "UserProfile.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// The int travels as decimal text, so an id of 1024 is posted as "1024".
		form.AddField("id", id.ToString()); // int
		// The label "UserProfile" matches the response's __type value.
		ServerWebRequest requestObject = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "UserProfile", funcs);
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
		return new UserProfileResponse();
	}
}
