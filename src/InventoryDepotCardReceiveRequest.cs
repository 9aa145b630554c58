/*
 * Posts a card receive call to InventoryDepotCardReceive.do with a filter value plus optional
 * lists of type numbers and unique ids. Create stores the arguments as given, and the constructor
 * binds RequestFactory and ResponseFactory to the base delegates. The access layer later builds
 * the session-bound form and an InventoryDepotCardReceiveResponse from them.
 */
using UnityEngine;

/// <summary>
/// カード受け取り
/// </summary>
public class InventoryDepotCardReceiveRequest : ServerWebRequestFunctions
{
	public int filter;
	public int[]	type;
	public long[]	uniq_id_array;

	private InventoryDepotCardReceiveRequest(
		int		filter,
		int[]	type,
		long[]	uniq_id_array
	)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.filter = filter;
		// The arrays are kept by reference, so changing them after Create but before the request
		// is built changes what gets sent.
		this.type = type;
		this.uniq_id_array = uniq_id_array;
	}

	public static InventoryDepotCardReceiveRequest Create(
		int		filter,
		int[]	type,
		long[]	uniq_id_array
	)
	{
		return new InventoryDepotCardReceiveRequest(filter,type,uniq_id_array);
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string	url = stBaseURL + "InventoryDepotCardReceive.do";

		WWWForm	form = new WWWForm();
		form.AddField("filter", filter.ToString());
		if(type != null && type.Length > 0) {	// 裏コレは send あり、なしがある
			foreach (int p1 in type) {
				// Each element becomes its own field under the same name: type {1, 3} adds
				// "type"="1" and then "type"="3".
				form.AddField("type", p1.ToString());
			}
		}
		// A null or empty uniq_id_array sends no uniq_id_array field at all, unlike filter, which
		// is always present.
		if(uniq_id_array != null && uniq_id_array.Length > 0) {
			foreach (long p2 in uniq_id_array) {
				form.AddField("uniq_id_array", p2.ToString());
			}
		}

		ServerWebRequest webreq = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "InventoryDepotCardReceive", funcs);
		webreq.sessionExist		= true;
		webreq.ServerType = SERVER_TYPE.SIM;

		return webreq;
	}
	
	// サーバアクセス用コールバック
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	// サーバアクセス用コールバック
	public static ServerWebResponse ResponseFactory()
	{
		return new InventoryDepotCardReceiveResponse();
	}
	
}
