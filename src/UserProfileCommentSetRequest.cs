/// <summary>
/// Builds the request that sets the profile comment, sending comment as one form field to
/// UserProfileCommentSet.do. The private constructor, reached only through Create, stores the text
/// and registers RequestFactory and ResponseFactory with the base. RequestFactory then hands
/// NetworkContext.baseURL to RequestFactory_Common.
/// </summary>
public class UserProfileCommentSetRequest : ServerWebRequestFunctions
{
	public string comment;

	private UserProfileCommentSetRequest(string comment)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.comment = comment;
	}

	static public UserProfileCommentSetRequest Create( string comment )
	{
		return new UserProfileCommentSetRequest(comment);
	}

	public ServerWebRequest RequestFactory_Common(
		ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string url = stBaseURL + "UserProfileCommentSet.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// The text is sent as given; nothing in this class trims, limits or checks it, so callers
		// decide what is acceptable.
		form.AddField("comment", comment); // string
		ServerWebRequest requestObject = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "UserProfileCommentSet", funcs);
		// These are set after construction, so the values take precedence over any set by
		// ServerWebRequest's constructor.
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
		return new UserProfileCommentSetResponse();
	}
}
