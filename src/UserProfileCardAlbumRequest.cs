/// <summary>
/// Requests a user's card album for one card_type from UserProfileCardAlbum.do on the SIM server.
/// The reply, parsed into UserProfileCardAlbumResponse, carries counts, id lists and per-kind
/// parameter arrays.
/// </summary>
public class UserProfileCardAlbumRequest : ServerWebRequestFunctions
{
	public int card_type;

	private UserProfileCardAlbumRequest(int card_type)
	{
		// The private constructor wires both delegates, and Create is the only way to get an
		// instance.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(UserProfileCardAlbumRequest.ResponseFactory);
		this.card_type = card_type;
	}

	public static UserProfileCardAlbumRequest Create(int card_type)
	{
		return new UserProfileCardAlbumRequest(card_type);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "UserProfileCardAlbum.do";
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// card_type is sent as decimal text, for example 2 becomes "2".
		form.AddField("card_type", this.card_type.ToString());
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "UserProfileCardAlbum", funcs);
		// The request needs an existing session and goes to SERVER_TYPE.SIM.
		serverWebRequest.sessionExist = true;
		serverWebRequest.ServerType = SERVER_TYPE.SIM;
		return serverWebRequest;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// The host is NetworkContext.baseURL, read when the request is built.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new UserProfileCardAlbumResponse();
	}
}
