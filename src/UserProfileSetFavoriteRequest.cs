/// <summary>
/// Builds a request that posts a title id and two character ids, title_id, chara_id_mons and
/// chara_id_char, to UserProfileSetFavorite.do. Create forwards the three ints to the private
/// constructor, which stores them and registers RequestFactory and ResponseFactory with the base.
/// RequestFactory gives RequestFactory_Common the NetworkContext.baseURL, and the reply is an empty
/// UserProfileSetFavoriteResponse.
/// </summary>
public class UserProfileSetFavoriteRequest : ServerWebRequestFunctions
{
	public int title_id;
	public int chara_id_mons;
	public int chara_id_char;

	private UserProfileSetFavoriteRequest(int title_id, int chara_id_mons, int chara_id_char)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.title_id = title_id;
		this.chara_id_mons = chara_id_mons;
		this.chara_id_char = chara_id_char;
	}

	/// <summary>
	/// The argument order is title, then chara_id_mons, then chara_id_char. All three are ints, so
	/// a swap still compiles.
	/// </summary>
	static public UserProfileSetFavoriteRequest Create( int title_id, int chara_id_mons, int chara_id_char )
	{
		return new UserProfileSetFavoriteRequest(title_id, chara_id_mons, chara_id_char);
	}

	public ServerWebRequest RequestFactory_Common(
		ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string url = stBaseURL + "UserProfileSetFavorite.do";

		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		// Each id goes as decimal text, so a title_id of 5 becomes "5", and all three fields are
		// always sent.
		form.AddField("title_id", title_id.ToString()); // int
		form.AddField("chara_id_mons", chara_id_mons.ToString()); // int
		form.AddField("chara_id_char", chara_id_char.ToString()); // int
		ServerWebRequest requestObject = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "UserProfileSetFavorite", funcs);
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
		return new UserProfileSetFavoriteResponse();
	}
}
