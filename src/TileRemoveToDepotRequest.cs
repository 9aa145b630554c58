/**
 * 
 * @file  TileRemoveToDepotRequest.cs
 * @brief 施設削除のBuilder
 * @date  2014/3/25
 * 
 **/

public class TileRemoveToDepotRequest : ServerWebRequestFunctions
{
	/* members */
	public int tx;
	/// <summary>
	/// tx and ty are sent as given, with no bounds check on either.
	/// </summary>
	public int ty;
	
	/* constructor */
	private TileRemoveToDepotRequest(int tx, int ty) {
		// Puts this instance's factories into the inherited delegates, then keeps the two
		// coordinates.
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.tx = tx;
		this.ty = ty;
	}

	/* functions */
	public static TileRemoveToDepotRequest Create(int tx, int ty)
	{
		// Create is the public entry point, because the constructor is private.
		return new TileRemoveToDepotRequest (tx, ty);
	}		

	/// <summary>
	/// Builds a POST to TileRemoveToDepot.do with tx then ty, each as decimal text. For example, tx
	/// 4 and ty 0 send "4" and "0".
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		//Create url
		string		url			= stBaseURL + "TileRemoveToDepot.do";
		
		//Create form
		UnityEngine.WWWForm		form		= new UnityEngine.WWWForm();
		form.AddField("tx", tx.ToString());
		form.AddField("ty", ty.ToString());

		//Create request
		ServerWebRequest		req			= new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TileRemoveToDepot", funcs);
		// The request is marked as needing a session and set to the SIM server type.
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
		// Returns an empty TileRemoveToDepotResponse to parse the reply into.
		return new TileRemoveToDepotResponse();
	}

}

/* End of File */
