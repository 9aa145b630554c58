/*
 * Fetches the data for the sub-leader menu through an empty-form POST. Create builds the object,
 * and the constructor wires RequestFactory and ResponseFactory. RequestFactory reads
 * NetworkContext.baseURL and delegates to RequestFactory_Common, which produces the session-bound
 * SIM request. The reply is an AllianceSubleaderMenuResponse.
 */
using UnityEngine;

public class AllianceSubleaderMenuRequest : ServerWebRequestFunctions
{
    /// <summary>
    /// The constructor is private so instances come from Create. It only installs the factory
    /// delegates, because the request carries no parameters.
    /// </summary>
    private AllianceSubleaderMenuRequest()
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AllianceSubleaderMenuRequest.ResponseFactory);
    }

    public static AllianceSubleaderMenuRequest Create()
    {
        return new AllianceSubleaderMenuRequest();
    }

    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        // The endpoint is joined with no separator, so the base URL must supply its own.
        string url = stBaseURL + "AllianceSubleaderMenu.do";
        // No fields are added; the POST body is an empty form.
        WWWForm req = new WWWForm();
        // The request needs a session and is routed to SIM. Its name matches the response's
        // __type.
        return new ServerWebRequest(url, req, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceSubleaderMenu", funcs)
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
        return new AllianceSubleaderMenuResponse();
    }
}
