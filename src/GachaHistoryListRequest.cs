/*
 * Requests one page of gacha history from GachaHistoryList.do. Create stores the page number, and
 * the constructor hooks RequestFactory and ResponseFactory into the base delegates. The access
 * layer later calls them to build the session-bound form post and a GachaHistoryListResponse for
 * the reply.
 */
using UnityEngine;

/// <summary>
/// ガチャ履歴
/// </summary>
public class GachaHistoryListRequest : ServerWebRequestFunctions
{
	public int page;

	private GachaHistoryListRequest(
		int page
		)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.page = page;
	}

	// ガチャリクエスト
	public static GachaHistoryListRequest Create(
		int page
	)
	{
		return new GachaHistoryListRequest(page);
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string	url = stBaseURL + "GachaHistoryList.do";

		WWWForm	form = new WWWForm();
		// The page number is sent as text with no range check here: page 2 becomes "2", and 0 or
		// negative values pass through unchanged.
		form.AddField("page", page.ToString());

		ServerWebRequest webreq = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "GachaHistoryList", funcs);
		webreq.sessionExist		= true;
		webreq.ServerType = SERVER_TYPE.SIM;

		return webreq;
	}
	
	// サーバアクセス用コールバック
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// The base URL is taken from NetworkContext when the request is built, not when Create
		// runs.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	// サーバアクセス用コールバック
	public static ServerWebResponse ResponseFactory()
	{
		return new GachaHistoryListResponse();
	}
	
}
