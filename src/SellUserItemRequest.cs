/**
 * 
 * @file  SellUserItemRequest.cs
 * @brief 支援キャラ売却のBuilder
 * @date  2014/3/26
 * 
 **/

public class SellUserItemRequest : ServerWebRequestFunctions
{
	/* members */
	public int category;
	/// <summary>
	/// id and num are kept as passed and are not copied or checked against each other's length.
	/// </summary>
	public int[] id;
	public int[] num;
	
	/* constructor */
	private SellUserItemRequest(int category, int[] id, int[] num) {
		// Stores the factory methods in the inherited delegates, then keeps category and the two
		// arrays.
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.category = category;
		this.id = id;
		this.num = num;
	}

	/* functions */
	public static SellUserItemRequest Create(int category, int[] id, int[] num)
	{
		// Create is the public entry, because the constructor is private.
		return new SellUserItemRequest (category, id, num);
	}		

	/// <summary>
	/// Builds a POST to SellUserItem.do with category first, then every id entry, then every num
	/// entry.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		//Create url
		string		url			= stBaseURL + "SellUserItem.do";
		
		//Create form
		UnityEngine.WWWForm		form		= new UnityEngine.WWWForm();
		form.AddField("category", category.ToString());
		// Each array is expanded on its own, and a null or empty one adds nothing. id {3, 9} with
		// num {1, 2} gives id=3, id=9, num=1, num=2.
		if (id != null && id.Length > 0) {
			foreach (int v in id) {
				form.AddField("id", v.ToString());
			}
		}
		if (num != null && num.Length > 0) {
			foreach (int v in num) {
				form.AddField("num", v.ToString());
			}
		}

		//Create request
		ServerWebRequest		req			= new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "SellUserItem", funcs);
		// The request needs a session and targets the SIM server type.
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Uses NetworkContext.baseURL through the shared builder.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		// Provides an empty SellUserItemResponse for the reply.
		return new SellUserItemResponse();
	}

}

/* End of File */
