/*
 * Requests one page of the alliance report list. Create stores the page number, and the
 * constructor binds the instance RequestFactory and the static ResponseFactory into the base
 * delegates. RequestFactory takes NetworkContext.baseURL and passes it to RequestFactory_Common,
 * which builds the form and the ServerWebRequest. Replies are parsed into
 * AllianceReportListResponse.
 */
using UnityEngine;

public class AllianceReportListRequest : ServerWebRequestFunctions
{
    public int page;

    /// <summary>
    /// The constructor is private so that Create is the only entry point. Because the delegate
    /// targets this instance, page is read when the request is built, not when the object is
    /// created.
    /// </summary>
    private AllianceReportListRequest(int page)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AllianceReportListRequest.ResponseFactory);
        this.page = page;
    }

    public static AllianceReportListRequest Create(int page)
    {
        return new AllianceReportListRequest(page);
    }

    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        // The endpoint name is joined directly to stBaseURL, so the base must end with its own
        // separator.
        string url = stBaseURL + "AllianceReportList.do";
        WWWForm wwwForm = new WWWForm();
        // The page is sent as decimal text, so page 3 becomes "3". No range check happens here.
        wwwForm.AddField("page", this.page.ToString());
        // The request needs a session and targets the SIM server. Its name matches the __type of
        // AllianceReportListResponse.
        return new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceReportList", funcs)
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
        return new AllianceReportListResponse();
    }
}
