/*
 * Queries InventoryDepotCardView.do with a filter value. Create stores the filter, and the
 * constructor registers RequestFactory and ResponseFactory as the base delegates. The access layer
 * uses them to build the session-bound post and an InventoryDepotCardViewResponse for the reply.
 */
using UnityEngine;

/// <summary>
/// カードの数取得
/// </summary>
public class InventoryDepotCardViewRequest : ServerWebRequestFunctions
{
	public int filter;

	private InventoryDepotCardViewRequest(
		int		filter
	)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.filter = filter;
	}

	public static InventoryDepotCardViewRequest Create(
		int		filter
	)
	{
		return new InventoryDepotCardViewRequest(filter);
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string	url = stBaseURL + "InventoryDepotCardView.do";

		WWWForm	form = new WWWForm();
		// The filter is the only field and is always sent; for example, 0 becomes "0".
		form.AddField("filter", filter.ToString());

		// "InventoryDepotCardView" equals the __type set by InventoryDepotCardViewResponse.
		ServerWebRequest webreq = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "InventoryDepotCardView", funcs);
		webreq.sessionExist		= true;
		webreq.ServerType = SERVER_TYPE.SIM;

		return webreq;
	}
	
	// サーバアクセス用コールバック
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// The base URL comes from NetworkContext at build time.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	// サーバアクセス用コールバック
	public static ServerWebResponse ResponseFactory()
	{
		return new InventoryDepotCardViewResponse();
	}
	
}
