/*
 * Builds the parameterless call to AuctionStart.do. Create returns a new instance whose
 * constructor registers RequestFactory and ResponseFactory with the base class.
 * RequestFactory_Common then creates an empty form and a ServerWebRequest named AuctionStart,
 * flagged with sessionExist and the SIM server type. ResponseFactory provides the
 * AuctionStartResponse to parse into.
 */
using UnityEngine;

public class AuctionStartRequest : ServerWebRequestFunctions
{
	private AuctionStartRequest()
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AuctionStartRequest.ResponseFactory);
	}

	public static AuctionStartRequest Create()
	{
		return new AuctionStartRequest();
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "AuctionStart.do";
		WWWForm wwwform = new WWWForm();
		return new ServerWebRequest(url, wwwform, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AuctionStart", funcs)
		{
			sessionExist = true,
			ServerType = SERVER_TYPE.SIM
		};
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// This is the path from the registered delegate to RequestFactory_Common; because that
		// method is public, it can also be called directly with a different base URL.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new AuctionStartResponse();
	}
}
