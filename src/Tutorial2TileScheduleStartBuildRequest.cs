/*
 * Posts tx and ty to the Tutorial2TileScheduleStartBuild endpoint and provides
 * Tutorial2TileScheduleStartBuildResponse for the reply. Create calls the private constructor,
 * which stores the pair and registers RequestFactory and ResponseFactory as the inherited
 * delegates. RequestFactory passes NetworkContext.baseURL to RequestFactory_Common, which encodes
 * both values in a form and returns a session-bound request for the SIM server type.
 */
using UnityEngine;

public class Tutorial2TileScheduleStartBuildRequest : ServerWebRequestFunctions
{
	public int tx;
	public int ty;


	/// <summary>
	/// tx and ty are read from the public fields when the form is built, so changes made before
	/// then are what gets sent.
	/// </summary>
	private Tutorial2TileScheduleStartBuildRequest(int tx, int ty)
	{
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory );
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory );
		this.tx = tx;
		this.ty = ty;
	}


	public static Tutorial2TileScheduleStartBuildRequest Create( int tx, int ty )
	{
		return new Tutorial2TileScheduleStartBuildRequest( tx, ty );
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
		// The endpoint name is appended to the base with nothing in between.
		string url = stBaseURL + "Tutorial2TileScheduleStartBuild" + ".do";

		WWWForm form = new WWWForm();
		// Both values are always sent as ToString text; for example tx = 0 and ty = 4 post tx=0
		// and ty=4.
		form.AddField( "tx" , tx.ToString() );
		form.AddField( "ty" , ty.ToString() );

		// The tag passed here equals the URL's endpoint name and the response's __type.
		ServerWebRequest req = new ServerWebRequest( url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2TileScheduleStartBuild", funcs );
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
		return new Tutorial2TileScheduleStartBuildResponse( );
	}
}
