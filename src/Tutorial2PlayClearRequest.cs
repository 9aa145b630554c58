/*
 * Builds the Tutorial2PlayClear call, which carries no parameters, and pairs it with
 * Tutorial2PlayClearResponse. The private constructor, reached through the argument-free Create,
 * only registers RequestFactory and ResponseFactory as the inherited delegates. RequestFactory
 * supplies NetworkContext.baseURL to RequestFactory_Common, which sends an empty form as a
 * session-bound request for the SIM server type.
 */
using UnityEngine;

public class Tutorial2PlayClearRequest : ServerWebRequestFunctions
{

	/// <summary>
	/// No state is stored, so every instance builds an identical request.
	/// </summary>
	private Tutorial2PlayClearRequest()
	{
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory );
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory );
	}


	public static Tutorial2PlayClearRequest Create(  )
	{
		return new Tutorial2PlayClearRequest(  );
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
		// The base is joined directly to the endpoint name, with no separator added.
		string url = stBaseURL + "Tutorial2PlayClear" + ".do";

		// The form gets no fields, yet it is still passed to ServerWebRequest, so the request
		// differs from the others only in its URL and tag.
		WWWForm form = new WWWForm();

		ServerWebRequest req = new ServerWebRequest( url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2PlayClear", funcs );
		// Even without parameters, the call is marked as needing a session.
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
		return new Tutorial2PlayClearResponse( );
	}
}
