/*
 * Requests one page of the alliance's received join requests. Create stores the page number and
 * binds the factory delegates. RequestFactory_Common posts that page to AllianceReceiveReqList.do
 * under the base URL passed in by RequestFactory. ResponseFactory produces an
 * AllianceReceiveReqListResponse for the reply.
 */
using UnityEngine;

public class AllianceReceiveReqListRequest : ServerWebRequestFunctions {
	public int page;

	/// <summary>
	/// The private constructor forces creation through Create, which takes only the page.
	/// </summary>
	private AllianceReceiveReqListRequest(int page)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.page = page;
	}

	public static AllianceReceiveReqListRequest Create(int page)
	{
		return new AllianceReceiveReqListRequest(page);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs,
		string stBaseURL)
	{
		string url = stBaseURL + "AllianceReceiveReqList.do";

		WWWForm www = new WWWForm();

		// page is sent as decimal text; for example, page 3 posts page=3.
		www.AddField("page", page.ToString());


		ServerWebRequest request = new ServerWebRequest(url, www,
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			"AllianceReceiveReqList", funcs);

		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;

		return request;
	}


	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	/// <summary>
	/// Each call returns a fresh response object, so no parsed state is shared between requests.
	/// </summary>
	public static ServerWebResponse ResponseFactory()
	{
		return new AllianceReceiveReqListResponse();
	}
}
