/*
 * Builds the session-bound request that unlocks a commander on the SIM server. A single
 * commander_id is the payload. Create stores the id and registers RequestFactory and
 * ResponseFactory with the base. RequestFactory_Common posts the id to TownCommanderUnlock.do, and
 * ResponseFactory creates the TownCommanderUnlockResponse that the reply is parsed into.
 */
using UnityEngine;

/**
@brief 拠点 -> 兵員解禁
*/
public class TownCommanderUnlockRequest : ServerWebRequestFunctions
{
    public int commander_id;
    /// <summary>
    /// Private; construction goes through Create so both factory delegates are wired.
    /// </summary>
    private TownCommanderUnlockRequest(int commander_id)
        : base()
    {
        this.ReqFactoryDelegate = RequestFactory;
        this.RespFactoryDelegate = ResponseFactory;

        this.commander_id = commander_id;
    }
    public static TownCommanderUnlockRequest Create(int commander_id)
    {
        return new TownCommanderUnlockRequest(commander_id);
    }
    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        string url = stBaseURL + "TownCommanderUnlock.do";

        WWWForm form = new WWWForm();
        // The only form field, written as decimal text, e.g. commander 12 becomes commander_id=12.
        form.AddField("commander_id", commander_id.ToString());

        ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TownCommanderUnlock", funcs);
        //	session_idが必要
        req.sessionExist = true;
        req.ServerType = SERVER_TYPE.SIM;
        return req;
    }

    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
    {
        // Supplies the shared NetworkContext.baseURL; RequestFactory_Common can be given any other
        // base.
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new TownCommanderUnlockResponse();
    }
}
