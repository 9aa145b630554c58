/*
 * Requests one page of the alliance's sent-request list. Create stores the page, and the
 * constructor wires RequestFactory and ResponseFactory into the inherited delegates.
 * RequestFactory reads NetworkContext.baseURL and delegates to RequestFactory_Common, which builds
 * the POST. The reply type is AllianceSendReqListResponse.
 */
using UnityEngine;

public class AllianceSendReqListRequest : ServerWebRequestFunctions
{
    public int page;

    /// <summary>
    /// The constructor is private so that construction goes through Create. Because the request
    /// delegate is bound to this object, later changes to page before the request is built are
    /// sent.
    /// </summary>
    private AllianceSendReqListRequest(int page)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AllianceSendReqListRequest.ResponseFactory);
        this.page = page;
    }

    public static AllianceSendReqListRequest Create(int page)
    {
        return new AllianceSendReqListRequest(page);
    }

    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        // The endpoint is concatenated straight onto the base URL, so that base must already end
        // with its separator.
        string url = stBaseURL + "AllianceSendReqList.do";
        WWWForm wwwForm = new WWWForm();
        // The page is sent as text, so page 0 goes out as "0".
        wwwForm.AddField("page", this.page.ToString());
        // The request needs a session and is routed to SIM. Its name equals the __type set by
        // AllianceSendReqListResponse.
        return new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceSendReqList", funcs)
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
        return new AllianceSendReqListResponse();
    }
}
