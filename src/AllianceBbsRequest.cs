/*
 * Builds the request for one page of the alliance board's thread list. Create records the page
 * number, RequestFactory supplies the base URL, and RequestFactory_Common sends page to
 * AllianceBbs.do. ResponseFactory gives the AllianceBbsResponse that the reply is parsed into.
 */
using UnityEngine;

public class AllianceBbsRequest : ServerWebRequestFunctions
{
	/// <summary>
	/// Sent as given with no range check here, so 0 or a negative page goes to the server
	/// unchanged.
	/// </summary>
	public int page;

	private AllianceBbsRequest(int page)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AllianceBbsRequest.ResponseFactory);
		this.page = page;
	}

	public static AllianceBbsRequest Create(int page)
	{
		return new AllianceBbsRequest(page);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "AllianceBbs.do";
		WWWForm wwwform = new WWWForm();
		wwwform.AddField("page", this.page.ToString());
		return new ServerWebRequest(url, wwwform, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceBbs", funcs)
		{
			sessionExist = true,
			ServerType = SERVER_TYPE.SIM
		};
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// NetworkContext.baseURL is read on each call, so a change to it affects requests built
		// afterwards.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new AllianceBbsResponse();
	}
}
