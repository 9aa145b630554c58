/*
 * Builds the server call for one page of the world present box. The constructor hooks
 * RequestFactory and ResponseFactory into the base delegates. ServerWebRequestFacade.Request calls
 * RequestFactory to make the ServerWebRequest. Later the access manager calls ResponseFactory
 * through CreateResponse to get the empty response that it parses the reply into.
 */
using UnityEngine;

/// <summary>
/// Request for one page of the world present box, limited by filter_world and viewtype_world.
/// </summary>
public class InventoryPresentBoxWorldViewRequest : ServerWebRequestFunctions
{
	public int filter_world;
	public int viewtype_world;
	public int page;

	private InventoryPresentBoxWorldViewRequest(int filter_world, int viewtype_world, int page)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.filter_world = filter_world;
		this.viewtype_world = viewtype_world;
		this.page = page;
	}

	public static InventoryPresentBoxWorldViewRequest Create(int filter_world, int viewtype_world, int page)
	{
		return new InventoryPresentBoxWorldViewRequest(filter_world, viewtype_world, page);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "InventoryPresentBoxWorldView.do";
		WWWForm form = new WWWForm();
		// Each int is posted as its decimal text, so page 2 is sent as "2".
		form.AddField("filter_world", filter_world.ToString());
		form.AddField("viewtype_world", viewtype_world.ToString());
		form.AddField("page", page.ToString());
		// This type name matches the __type that the response constructor sets, and the access
		// manager logs it with the URL.
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "InventoryPresentBoxWorldView", funcs);
		req.sessionExist = true;
		// ServerWebRequestFacade queues the request on the access manager of this SERVER_TYPE.
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Uses the shared base URL from NetworkContext, while RequestFactory_Common can take any
		// other base.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new InventoryPresentBoxWorldViewResponse();
	}
}
