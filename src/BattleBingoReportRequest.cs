/*
 * Builds the parameterless BattleBingoReport.do request. The constructor ties RequestFactory and
 * ResponseFactory to the base class delegates. RequestFactory supplies NetworkContext.baseURL, and
 * RequestFactory_Common wraps an empty form in a ServerWebRequest marked with sessionExist and
 * SIM. The reply is parsed into BattleBingoReportResponse.
 */
using UnityEngine;

public class BattleBingoReportRequest : ServerWebRequestFunctions
{
	private BattleBingoReportRequest()
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(BattleBingoReportRequest.ResponseFactory);
	}

	public static BattleBingoReportRequest Create()
	{
		return new BattleBingoReportRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleBingoReport.do";
		WWWForm wwwform = new WWWForm();
		// The name string "BattleBingoReport" passed here matches the __type that
		// BattleBingoReportResponse sets.
		return new ServerWebRequest(url, wwwform, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleBingoReport", funcs)
		{
			sessionExist = true,
			ServerType = SERVER_TYPE.SIM
		};
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		// Static because it reads no instance state; each call returns a new reply object.
		return new BattleBingoReportResponse();
	}
}
