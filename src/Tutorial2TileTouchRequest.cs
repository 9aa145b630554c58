/*
 * Builds the parameterless Tutorial2TileTouch call and links it to Tutorial2TileTouchResponse for
 * the reply. Create calls the private constructor, which stores nothing and only registers
 * RequestFactory and ResponseFactory in the inherited delegates. RequestFactory supplies
 * NetworkContext.baseURL to RequestFactory_Common, which sends an empty form as a session-bound
 * request for the SIM server type.
 */
using UnityEngine;

public class Tutorial2TileTouchRequest : ServerWebRequestFunctions
{

	/// <summary>
	/// Since no fields exist, every instance builds the same request.
	/// </summary>
	private Tutorial2TileTouchRequest()
	{
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory );
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory );
	}


	public static Tutorial2TileTouchRequest Create(  )
	{
		return new Tutorial2TileTouchRequest(  );
	}


	public ServerWebRequest RequestFactory_Common
	(
		ServerResponseDelegate			rspDelegate,
		ServerResponseDelegate			rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler	errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler	errmsgHandlerFatal,
		ServerWebRequestFunctions					funcs,
		string										stBaseURL
	)
	{
		// Plain concatenation, with no separator added between the base URL and the endpoint name.
		string url = stBaseURL + "Tutorial2TileTouch" + ".do";

		// The form stays empty but is still passed on, so only the URL and tag identify this call.
		WWWForm form = new WWWForm();

		ServerWebRequest req = new ServerWebRequest( url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2TileTouch", funcs );
		// A session is required even though nothing is posted.
		req.sessionExist = true;

		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}


	public ServerWebRequest RequestFactory
	(
		ServerResponseDelegate			rspDelegate,
		ServerResponseDelegate			rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler	errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler	errmsgHandlerFatal,
		ServerWebRequestFunctions		funcs
	)
	{
		return RequestFactory_Common(
			rspDelegate,
			rspErrDelegate,
			errmsgHandler,
			errmsgHandlerFatal,
			funcs,
			NetworkContext.baseURL
		);
	}


	public static ServerWebResponse ResponseFactory()
	{
		return new Tutorial2TileTouchResponse( );
	}
}
