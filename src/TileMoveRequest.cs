/**
 * 
 * @file  TileMoveRequest.cs
 * @brief タウンのタイル移動のBuilder
 * @date  2014/3/25
 * 
 **/

public class TileMoveRequest : ServerWebRequestFunctions
{
	/* members */
	public int tx0;
	/// <summary>
	/// tx0/ty0 and tx1/ty1 are two coordinate pairs, and none of the four is range-checked here.
	/// </summary>
	public int ty0;
	public int tx1;
	public int ty1;
	
	/* constructor */
	private TileMoveRequest(int tx0, int ty0, int tx1, int ty1) {
		// Puts the factories into the inherited delegates and keeps the four coordinates.
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.tx0 = tx0;
		this.ty0 = ty0;
		this.tx1 = tx1;
		this.ty1 = ty1;
	}

	/* functions */
	public static TileMoveRequest Create(int tx0, int ty0, int tx1, int ty1)
	{
		// The only public way to build an instance, since the constructor is private.
		return new TileMoveRequest (tx0, ty0, tx1, ty1);
	}		

	/// <summary>
	/// Builds a POST to TileMove.do with four fields in the order tx0, ty0, tx1, ty1. Create(1, 2,
	/// 3, 4) sends "1", "2", "3", "4" in that order.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		//Create url
		string		url			= stBaseURL + "TileMove.do";
		
		//Create form
		UnityEngine.WWWForm		form		= new UnityEngine.WWWForm();
		form.AddField("tx0", tx0.ToString());
		form.AddField("ty0", ty0.ToString());
		form.AddField("tx1", tx1.ToString());
		form.AddField("ty1", ty1.ToString());

		//Create request
		ServerWebRequest		req			= new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TileMove", funcs);
		// The request needs a session and is sent to the SIM server type.
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// The delegate entry point always uses NetworkContext.baseURL.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		// Returns an empty TileMoveResponse for the reply to fill.
		return new TileMoveResponse();
	}

}

/* End of File */
