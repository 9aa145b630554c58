/*
 * Builds the session-bound, parameterless request that fetches the town state from the SIM server.
 * Create wires RequestFactory and ResponseFactory into the base delegates. RequestFactory_Common
 * posts an empty form to Town.do, and ResponseFactory creates the TownResponse that receives the
 * full reply.
 */
using UnityEngine;

public class TownRequest : ServerWebRequestFunctions
{
    /// <summary>
    /// Private, so Create is the only way to obtain one, with both delegates set.
    /// </summary>
    private TownRequest()
        : base()
    {
        this.ReqFactoryDelegate = RequestFactory;
        this.RespFactoryDelegate = ResponseFactory;

    }
    public static TownRequest Create()
    {
        return new TownRequest();
    }
    /// <summary>
    /// Posts an empty form, because the call takes no parameters. The session flag and SIM server
    /// type are all the request carries beyond the URL.
    /// </summary>
    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        string url = stBaseURL + "Town.do";

        WWWForm form = new WWWForm();

        ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Town", funcs);
        //	session_idが必要
        req.sessionExist = true;
        req.ServerType = SERVER_TYPE.SIM;
        return req;
    }

    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
    {
        // Builds against NetworkContext.baseURL; use RequestFactory_Common for another base.
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new TownResponse();
    }
}
