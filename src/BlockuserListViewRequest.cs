/*
 * Builds the session request for one page of BlockuserListView.do. Create stores the page number
 * and binds RequestFactory and ResponseFactory into the inherited delegates. RequestFactory later
 * posts that page against NetworkContext.baseURL, and ResponseFactory supplies an empty
 * BlockuserListViewResponse for the reply.
 */
using System.Security.Cryptography;
using UnityEngine;

public class BlockuserListViewRequest : ServerWebRequestFunctions
{
	public int	page;
	#region Header

	private BlockuserListViewRequest(
		int	page
	)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.page = page;
	}
	#endregion

	#region Factory
	public static BlockuserListViewRequest Create(
		int	page
	)
	{
		BlockuserListViewRequest ret = new BlockuserListViewRequest(
			page
		);
		return ret;
	}
	#endregion

	#region RequestFactory
	/// <summary>
	/// Takes the base URL as a parameter so the same form can be aimed at another base.
	/// RequestFactory passes NetworkContext.baseURL unchanged.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(
			ServerResponseDelegate rspDelegate
			,ServerResponseDelegate rspErrDelegate
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandler
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal
			,ServerWebRequestFunctions funcs
			,string	stBaseURL )
	{
		string url = stBaseURL + "BlockuserListView.do";
		WWWForm form = new WWWForm();
		// The page is always sent as decimal text, with no range check: 3 posts "3", and 0 or a
		// negative value goes out just the same.
		form.AddField( "page", this.page.ToString());
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BlockuserListView", funcs );
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;

		return req;
	}
	public ServerWebRequest RequestFactory(
			ServerResponseDelegate rspDelegate
			,ServerResponseDelegate rspErrDelegate
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandler
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal
			,ServerWebRequestFunctions funcs )
	{
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL );
	}
	#endregion

	#region ResponseFactory
	public static ServerWebResponse ResponseFactory()
	{
		return new BlockuserListViewResponse();
	}
	#endregion
}
