/*
 * Builds the session-bound request that produces commanders in town on the SIM server. It carries
 * a long uniq_id and an int commander_id. Create stores both values and registers the request and
 * response factories with the base. RequestFactory_Common turns them into two form fields posted
 * to TownCommanderProduct.do, and ResponseFactory yields the TownCommanderProductResponse to parse
 * into.
 */
using UnityEngine;

/**
@brief 拠点 -> 兵員制造
*/
public class TownCommanderProductRequest : ServerWebRequestFunctions
{
    public long uniq_id;
    public int commander_id;
    /// <summary>
    /// Private so that Create is the single entry point and the delegates are always set.
    /// </summary>
    private TownCommanderProductRequest(long uniq_id, int commander_id)
        : base()
    {
        this.ReqFactoryDelegate = RequestFactory;
        this.RespFactoryDelegate = ResponseFactory;

        this.uniq_id = uniq_id;
        this.commander_id = commander_id;
    }
    public static TownCommanderProductRequest Create(long uniq_id, int commander_id)
    {
        return new TownCommanderProductRequest(uniq_id, commander_id);
    }
    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        string url = stBaseURL + "TownCommanderProduct.do";

        WWWForm form = new WWWForm();
        // Both values go out as decimal text in this order; uniq_id keeps its full 64-bit range,
        // e.g. 9000000000 is sent as "9000000000".
        form.AddField("uniq_id", uniq_id.ToString());
        form.AddField("commander_id", commander_id.ToString());

        ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TownCommanderProduct", funcs);
        //	session_idが必要
        req.sessionExist = true;
        req.ServerType = SERVER_TYPE.SIM;
        return req;
    }

    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
    {
        // Binds the request to NetworkContext.baseURL at build time.
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new TownCommanderProductResponse();
    }
}
