/// <summary>
/// Builds the request that sets the profile icon, posting icon_id to UserProfileSetIcon.do with the
/// session flag set. Create hands icon_id to the private constructor, which also registers
/// RequestFactory and ResponseFactory with the base. RequestFactory supplies
/// NetworkContext.baseURL, unchanged, to RequestFactory_Common.
/// </summary>
public class UserProfileSetIconRequest : ServerWebRequestFunctions
{
	public int icon_id;

	private UserProfileSetIconRequest(int icon_id)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.icon_id = icon_id;
	}

	static public UserProfileSetIconRequest Create( int icon_id )
	{
		return new UserProfileSetIconRequest(icon_id);
	}

	public ServerWebRequest RequestFactory_Common(
		ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string url = stBaseURL + "UserProfileSetIcon.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// The id is sent as decimal text, so an icon_id of 3 posts as "3", with no range check on
		// this side.
		form.AddField("icon_id", icon_id.ToString()); // int
		ServerWebRequest requestObject = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "UserProfileSetIcon", funcs);
		requestObject.sessionExist = true;
		requestObject.ServerType = SERVER_TYPE.SIM;
		return requestObject;
	}

	public ServerWebRequest RequestFactory(
                ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs )
	{
		// Unlike the purchase requests, the base URL keeps its original scheme here.
		return RequestFactory_Common(
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			funcs,
			NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new UserProfileSetIconResponse();
	}
}
