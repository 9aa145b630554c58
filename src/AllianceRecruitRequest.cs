/*
 * Builds the AllianceRecruit POST, which carries one flag. Create stores the value, and the
 * constructor puts RequestFactory and ResponseFactory into the base delegates. When RequestFactory
 * is invoked it reads NetworkContext.baseURL and hands off to RequestFactory_Common, which
 * assembles the form and the ServerWebRequest. The reply becomes an AllianceRecruitResponse.
 */
using UnityEngine;

public class AllianceRecruitRequest : ServerWebRequestFunctions
{
    public int flag;

    /// <summary>
    /// The constructor is private, so instances come only from Create. The request delegate is
    /// bound to this instance, so flag is read when the request is built.
    /// </summary>
    private AllianceRecruitRequest(int flag)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AllianceRecruitRequest.ResponseFactory);
        this.flag = flag;
    }

    public static AllianceRecruitRequest Create(int flag)
    {
        return new AllianceRecruitRequest(flag);
    }

    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        // The endpoint is appended with no separator, so stBaseURL must already supply any
        // trailing slash.
        string url = stBaseURL + "AllianceRecruit.do";
        WWWForm wwwForm = new WWWForm();
        // The flag goes out as decimal text; for example 1 becomes "1".
        wwwForm.AddField("flag", this.flag.ToString());
        // The request is marked as needing a session and routed to the SIM server type. The name
        // "AllianceRecruit" matches the __type that AllianceRecruitResponse sets.
        return new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceRecruit", funcs)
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
        return new AllianceRecruitResponse();
    }
}
