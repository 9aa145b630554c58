/*
 * Builds the session-bound request that opens a town area on the SIM server. The area number is
 * its only payload. Create stores the number and wires the factories into the base delegates.
 * RequestFactory_Common posts it to TownAreaOpen.do under the given base URL, and ResponseFactory
 * supplies the TownAreaOpenResponse that receives the reply.
 */
using UnityEngine;

/**
@brief 拠点 -> 地域拡張
*/
public class TownAreaOpenRequest : ServerWebRequestFunctions
{
    public int area;
    /// <summary>
    /// Private constructor; Create is the only way in, and it always sets both factory delegates.
    /// </summary>
    private TownAreaOpenRequest(int area)
        : base()
    {
        this.ReqFactoryDelegate = RequestFactory;
        this.RespFactoryDelegate = ResponseFactory;

        this.area = area;
    }
    public static TownAreaOpenRequest Create(int area)
    {
        return new TownAreaOpenRequest(area);
    }
    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        string url = stBaseURL + "TownAreaOpen.do";

        WWWForm form = new WWWForm();
        // Sent as decimal text, so area 3 becomes the field area=3; no range check is made here.
        form.AddField("area", area.ToString());

        ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TownAreaOpen", funcs);
        //	session_idが必要
        req.sessionExist = true;
        req.ServerType = SERVER_TYPE.SIM;
        return req;
    }

    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
    {
        // Uses the global NetworkContext.baseURL; RequestFactory_Common takes any other base URL.
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new TownAreaOpenResponse();
    }
}
