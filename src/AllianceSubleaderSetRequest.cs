/*
 * Asks the server to make one user a sub-leader. Create stores user_id, and the constructor binds
 * RequestFactory and ResponseFactory into the base delegates. RequestFactory reads
 * NetworkContext.baseURL and hands off to RequestFactory_Common, which builds the form and the
 * ServerWebRequest. The reply parses into AllianceSubleaderSetResponse.
 */
using UnityEngine;

public class AllianceSubleaderSetRequest : ServerWebRequestFunctions
{
    public int user_id;

    /// <summary>
    /// The constructor is private so Create is the only way to build one. The request delegate is
    /// bound to this instance, so user_id is read when the request is built.
    /// </summary>
    private AllianceSubleaderSetRequest(int user_id)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AllianceSubleaderSetRequest.ResponseFactory);
        this.user_id = user_id;
    }

    public static AllianceSubleaderSetRequest Create(int user_id)
    {
        return new AllianceSubleaderSetRequest(user_id);
    }

    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        // The endpoint is appended directly, so stBaseURL must already end with its separator.
        string url = stBaseURL + "AllianceSubleaderSet.do";
        WWWForm wwwForm = new WWWForm();
        // The id is sent as decimal text; for example user 42 becomes "42".
        wwwForm.AddField("user_id", this.user_id.ToString());
        // The request needs a session and goes to the SIM server type. Its name matches
        // AllianceSubleaderSetResponse's __type.
        return new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceSubleaderSet", funcs)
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
        return new AllianceSubleaderSetResponse();
    }
}
