/*
 * Lists one owned item for auction. Create stores the item type, its unique id and the price, and
 * the constructor wires RequestFactory and ResponseFactory into the base delegates. RequestFactory
 * reads NetworkContext.baseURL and calls RequestFactory_Common, which posts the three values in a
 * session-bound SIM request. The reply is an AuctionSellResponse.
 */
using UnityEngine;

public class AuctionSellRequest : ServerWebRequestFunctions
{
    public int type;
    /// <summary>
    /// uniq_id is a long, so ids beyond int.MaxValue are carried and sent without loss.
    /// </summary>
    public long uniq_id;
    public int price;

    /// <summary>
    /// The constructor is private so listings are created through Create. The delegate is bound to
    /// this instance, so the three fields are read when the request is built.
    /// </summary>
    private AuctionSellRequest(int type, long uniq_id, int price)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AuctionSellRequest.ResponseFactory);
        this.type = type;
        this.uniq_id = uniq_id;
        this.price = price;
    }

    public static AuctionSellRequest Create(int type, long uniq_id, int price)
    {
        return new AuctionSellRequest(type, uniq_id, price);
    }

    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        // The endpoint is appended with no separator, so stBaseURL must end with one.
        string url = stBaseURL + "AuctionSell.do";
        WWWForm wwwForm = new WWWForm();
        // The fields go out as decimal text in the order type, uniq_id, price; for example a price
        // of 800 is sent as "800". Nothing is validated here.
        wwwForm.AddField("type", this.type.ToString());
        wwwForm.AddField("uniq_id", this.uniq_id.ToString());
        wwwForm.AddField("price", this.price.ToString());
        // The request requires a session and is routed to SIM. The name matches
        // AuctionSellResponse's __type.
        return new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AuctionSell", funcs)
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
        return new AuctionSellResponse();
    }
}
