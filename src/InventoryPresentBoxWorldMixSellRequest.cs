/*
 * Sends the mix-sell action for one present-box item. Create stores the present id (a long) and
 * the card type, and the private constructor binds RequestFactory and ResponseFactory to the base
 * delegates. RequestFactory_Common writes both values as text fields to
 * InventoryPresentBoxWorldMixSell.do, and the reply is parsed into an
 * InventoryPresentBoxWorldMixSellResponse.
 */
using UnityEngine;

public class InventoryPresentBoxWorldMixSellRequest : ServerWebRequestFunctions
{
	/// <summary>
	/// Kept as long, so ids above the int range still format correctly through ToString.
	/// </summary>
	public long present_id;
	public int card_type;
	
	private InventoryPresentBoxWorldMixSellRequest(long present_id,int card_type)
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);
		this.present_id = present_id;
		this.card_type = card_type;
	}
	
	public static InventoryPresentBoxWorldMixSellRequest Create(long present_id,int card_type)
	{
		InventoryPresentBoxWorldMixSellRequest request = new InventoryPresentBoxWorldMixSellRequest(present_id,card_type);
		return request;
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "InventoryPresentBoxWorldMixSell.do";
		WWWForm form = new WWWForm();
		// Both values go out as decimal strings in this order: present_id first, then card_type.
		form.AddField("present_id",present_id.ToString());
		form.AddField("card_type",card_type.ToString());
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "InventoryPresentBoxWorldMixSell", funcs);
		// Needs a live session and the SIM server type, as all request classes here do.
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// The only caller of RequestFactory_Common in this class; it supplies
		// NetworkContext.baseURL.
		return RequestFactory_Common(rspDelegate,rspErrDelegate,errmsgHandler,errmsgHandlerFatal,funcs,NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new InventoryPresentBoxWorldMixSellResponse();
	}
}
