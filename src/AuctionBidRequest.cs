/*
 * Places a bid on one auction. Create stores the auction id and the price, and the constructor
 * binds RequestFactory and ResponseFactory into the base delegates. RequestFactory reads
 * NetworkContext.baseURL and passes it to RequestFactory_Common, which posts both values as form
 * fields. The reply is an AuctionBidResponse.
 */
using UnityEngine;

public class AuctionBidRequest : ServerWebRequestFunctions
{
    /// <summary>
    /// The id is held as a long, so a value such as 5000000000 (above int.MaxValue) is kept and
    /// sent intact.
    /// </summary>
    public long auction_id;
    public int bid_price;

    /// <summary>
    /// The constructor is private so bids are made through Create. The delegate is bound to this
    /// instance, so the stored fields are read at build time.
    /// </summary>
    private AuctionBidRequest(long auction_id, int bid_price)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AuctionBidRequest.ResponseFactory);
        this.auction_id = auction_id;
        this.bid_price = bid_price;
    }

    public static AuctionBidRequest Create(long auction_id, int bid_price)
    {
        return new AuctionBidRequest(auction_id, bid_price);
    }

    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        // The endpoint name is concatenated directly, so the base URL must end with its separator.
        string url = stBaseURL + "AuctionBid.do";
        WWWForm wwwForm = new WWWForm();
        // Both values go out as decimal text in the order auction_id, then bid_price; for example
        // a bid of 1500 is sent as "1500".
        wwwForm.AddField("auction_id", this.auction_id.ToString());
        wwwForm.AddField("bid_price", this.bid_price.ToString());
        // The request needs a session and targets SIM. The name matches AuctionBidResponse's
        // __type.
        return new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AuctionBid", funcs)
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
        return new AuctionBidResponse();
    }
}
