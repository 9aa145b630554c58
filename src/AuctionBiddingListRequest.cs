/*
 * Fetches the list of auctions the player is bidding on, using an empty-form POST. Create builds
 * the object, and the constructor installs RequestFactory and ResponseFactory. RequestFactory
 * supplies NetworkContext.baseURL to RequestFactory_Common, which produces a session-bound SIM
 * request. The reply parses into AuctionBiddingListResponse.
 */
using UnityEngine;

public class AuctionBiddingListRequest : ServerWebRequestFunctions
{
    /// <summary>
    /// The constructor is private so that Create is the entry point. It only wires the two factory
    /// delegates, since the call has no parameters.
    /// </summary>
    private AuctionBiddingListRequest()
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AuctionBiddingListRequest.ResponseFactory);
    }

    public static AuctionBiddingListRequest Create()
    {
        return new AuctionBiddingListRequest();
    }

    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        // The endpoint is appended without a separator, so stBaseURL must end with one.
        string url = stBaseURL + "AuctionBiddingList.do";
        // No fields are added; the body is an empty form.
        WWWForm req = new WWWForm();
        // The request needs a session and targets SIM. Its name matches the response's __type.
        return new ServerWebRequest(url, req, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AuctionBiddingList", funcs)
        {
            sessionExist = true,
            ServerType = SERVER_TYPE.SIM
        };
    }

    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
    {
        string stBaseURL = NetworkContext.baseURL;
        return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, stBaseURL);
    }

    public static ServerWebResponse ResponseFactory()
    {
        return new AuctionBiddingListResponse();
    }
}
