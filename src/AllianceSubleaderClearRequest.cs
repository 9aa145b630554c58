/*
 * Sends AllianceSubleaderClear, a call with an empty form. Create makes the object, and the
 * constructor binds RequestFactory and ResponseFactory to the base delegates. RequestFactory
 * supplies NetworkContext.baseURL to RequestFactory_Common, which builds the session-bound SIM
 * request. Replies parse into AllianceSubleaderClearResponse.
 */
using UnityEngine;

public class AllianceSubleaderClearRequest : ServerWebRequestFunctions
{
    /// <summary>
    /// The constructor is private, so Create is the only way in. It only installs the two factory
    /// delegates, because this call carries no data.
    /// </summary>
    private AllianceSubleaderClearRequest()
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AllianceSubleaderClearRequest.ResponseFactory);
    }

    public static AllianceSubleaderClearRequest Create()
    {
        return new AllianceSubleaderClearRequest();
    }

    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        // The endpoint name is appended without a separator, so stBaseURL must end with one.
        string url = stBaseURL + "AllianceSubleaderClear.do";
        // The form stays empty; the call sends no fields of its own.
        WWWForm req = new WWWForm();
        // The request requires a session and targets SIM. The name matches
        // AllianceSubleaderClearResponse's __type.
        return new ServerWebRequest(url, req, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceSubleaderClear", funcs)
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
        return new AllianceSubleaderClearResponse();
    }
}
