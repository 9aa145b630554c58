/*
 * Withdraws one auction listing by its id. Create stores auction_id, and the constructor binds
 * RequestFactory and ResponseFactory into the base delegates. RequestFactory reads
 * NetworkContext.baseURL and hands off to RequestFactory_Common, which posts the id in a
 * session-bound SIM request. The reply is an AuctionSellCancelResponse.
 */
using UnityEngine;

public class AuctionSellCancelRequest : ServerWebRequestFunctions
{
    /// <summary>
    /// The id is held as a long, so ids above the int range are sent intact.
    /// </summary>
    public long auction_id;

    /// <summary>
    /// The constructor is private so Create is the only way in. The delegate is bound to this
    /// instance, so auction_id is read at build time.
    /// </summary>
    private AuctionSellCancelRequest(long auction_id)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AuctionSellCancelRequest.ResponseFactory);
        this.auction_id = auction_id;
    }

    public static AuctionSellCancelRequest Create(long auction_id)
    {
        return new AuctionSellCancelRequest(auction_id);
    }

    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        // The endpoint is concatenated directly, so the base URL must end with its separator.
        string url = stBaseURL + "AuctionSellCancel.do";
        WWWForm wwwForm = new WWWForm();
        // The id is sent as decimal text, so 7 becomes "7".
        wwwForm.AddField("auction_id", this.auction_id.ToString());
        // The request needs a session and targets SIM. Its name matches
        // AuctionSellCancelResponse's __type.
        return new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AuctionSellCancel", funcs)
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
        return new AuctionSellCancelResponse();
    }
}
