/*
 * Builds the parameterless request for the auction sell list. Its form is empty, so
 * RequestFactory_Common differs from other requests only in the endpoint AuctionSellList.do and
 * the name string. The constructor wires RequestFactory and ResponseFactory into the base class,
 * and the reply is parsed into AuctionSellListResponse.
 */
using UnityEngine;

public class AuctionSellListRequest : ServerWebRequestFunctions
{
	private AuctionSellListRequest()
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AuctionSellListRequest.ResponseFactory);
	}

	public static AuctionSellListRequest Create()
	{
		// Create is the only way to get an instance, since the constructor is private.
		return new AuctionSellListRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "AuctionSellList.do";
		WWWForm wwwform = new WWWForm();
		// sessionExist and ServerType are set by the object initializer, after the
		// ServerWebRequest constructor has run.
		return new ServerWebRequest(url, wwwform, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AuctionSellList", funcs)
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
		return new AuctionSellListResponse();
	}
}
