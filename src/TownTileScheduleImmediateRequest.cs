/*
 * Builds the session-bound, parameterless request that finishes town construction at once on the
 * SIM server. Create wires the request and response factories into the base. RequestFactory_Common
 * posts an empty form to TownTileScheduleImmediate.do, and ResponseFactory creates the
 * TownTileScheduleImmediateResponse that the reply is parsed into.
 */
using UnityEngine;

/**
 * @brief 拠点 -> 即時工事
 */
public class TownTileScheduleImmediateRequest : ServerWebRequestFunctions
{
    /// <summary>
    /// Private, so instances come only from Create with both delegates in place.
    /// </summary>
    private TownTileScheduleImmediateRequest()
        : base()
    {
        this.ReqFactoryDelegate = RequestFactory;
        this.RespFactoryDelegate = ResponseFactory;


    }
    public static TownTileScheduleImmediateRequest Create()
    {
        return new TownTileScheduleImmediateRequest();
    }
    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        string url = stBaseURL + "TownTileScheduleImmediate.do";

        // No fields are added; only the URL and the session flag set below identify what to
        // complete.
        WWWForm form = new WWWForm();

        ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TownTileScheduleImmediate", funcs);
        //	session_idが必要
        req.sessionExist = true;
        req.ServerType = SERVER_TYPE.SIM;
        return req;
    }

    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
    {
        // Builds against NetworkContext.baseURL; RequestFactory_Common allows another base.
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new TownTileScheduleImmediateResponse();
    }
}
