/**
 * 
 * @file  SellTownTileRequest.cs
 * @brief 施設削除のBuilder
 * @date  2014/3/27
 * 
 **/

public class SellTownTileRequest : ServerWebRequestFunctions
{
	/* members */
	public long uniq_id;
	
	/* constructor */
	private SellTownTileRequest(long uniq_id) {
		// Puts the two factory methods into the inherited delegates, then keeps uniq_id, the only
		// value sent.
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.uniq_id = uniq_id;
	}

	/* functions */
	public static SellTownTileRequest Create(long uniq_id)
	{
		// The only public way to build an instance, since the constructor is private.
		return new SellTownTileRequest (uniq_id);
	}		

	/// <summary>
	/// Builds a POST to SellTownTile.do whose single form field is uniq_id as decimal text. For
	/// example, 77 is sent as "77".
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		//Create url
		string		url			= stBaseURL + "SellTownTile.do";
		
		//Create form
		UnityEngine.WWWForm		form		= new UnityEngine.WWWForm();
		form.AddField("uniq_id", uniq_id.ToString());

		//Create request
		ServerWebRequest		req			= new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "SellTownTile", funcs);
		// The request needs a session and targets the SIM server type.
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// The delegate path always builds against NetworkContext.baseURL.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		// Returns an empty SellTownTileResponse to parse the reply into.
		return new SellTownTileResponse();
	}

}

/* End of File */
