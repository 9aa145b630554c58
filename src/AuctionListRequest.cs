/*
 * Queries the public auction list with filter, sort, page, language and name values. Create stores
 * all eight, and the constructor wires RequestFactory and ResponseFactory into the base delegates.
 * RequestFactory, unlike its neighbours, reads NetworkContext.auctionURL and then calls
 * RequestFactory_Common. That method posts every stored value as a form field without a session.
 * The reply is an AuctionListResponse.
 */
using UnityEngine;

public class AuctionListRequest : ServerWebRequestFunctions
{
    public int type;
    public int color;
    public int rarity;
    public int sort_type;
    public int sort_order;
    public int page;
    public int language;
    public string name;

    /// <summary>
    /// The constructor is private so that queries come from Create. The delegate is bound to this
    /// instance, so all eight fields are read when the request is built.
    /// </summary>
    private AuctionListRequest(int type, int color, int rarity, int sort_type, int sort_order, int page, int language, string name)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AuctionListRequest.ResponseFactory);
        this.type = type;
        this.color = color;
        this.rarity = rarity;
        this.sort_type = sort_type;
        this.sort_order = sort_order;
        this.page = page;
        this.language = language;
        this.name = name;
    }

    public static AuctionListRequest Create(int type, int color, int rarity, int sort_type, int sort_order, int page, int language, string name)
    {
        return new AuctionListRequest(type, color, rarity, sort_type, sort_order, page, language, name);
    }

    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        // The endpoint is appended with no separator, so the auction base URL must end with its
        // own.
        string url = stBaseURL + "AuctionList.do";
        WWWForm wwwForm = new WWWForm();
        // The seven integers are sent as decimal text in a fixed order: type, color, rarity,
        // sort_type, sort_order, page, language. For example page 2 becomes "2". No values are
        // checked or clamped here.
        wwwForm.AddField("type", this.type.ToString());
        wwwForm.AddField("color", this.color.ToString());
        wwwForm.AddField("rarity", this.rarity.ToString());
        wwwForm.AddField("sort_type", this.sort_type.ToString());
        wwwForm.AddField("sort_order", this.sort_order.ToString());
        wwwForm.AddField("page", this.page.ToString());
        wwwForm.AddField("language", this.language.ToString());
        // name is the only field added without ToString, so it goes into the form exactly as it
        // was given to Create.
        wwwForm.AddField("name", this.name);
        // sessionExist is false here, while the sibling request classes set it true. The call
        // still targets the SIM server type, and its name matches AuctionListResponse's __type.
        return new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AuctionList", funcs)
        {
            sessionExist = false,
            ServerType = SERVER_TYPE.SIM
        };
    }

    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
    {
        // This call takes its base from auctionURL, not from the baseURL used by the other request
        // classes beside it.
        string stBaseURL = NetworkContext.auctionURL;
        return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, stBaseURL);
    }

    public static ServerWebResponse ResponseFactory()
    {
        return new AuctionListResponse();
    }
}
