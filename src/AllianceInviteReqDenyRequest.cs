/// <summary>
/// Posts one id to AllianceInviteReqDeny.do and supplies AllianceInviteReqDenyResponse as the
/// object that receives the reply. Create calls the private constructor, which keeps the id and
/// wires RequestFactory and ResponseFactory into the base-class delegates. Invoking RequestFactory
/// fixes the base URL to NetworkContext.baseURL and builds, in RequestFactory_Common, a
/// session-bound SIM request tagged "AllianceInviteReqDeny". The response holds only its type name
/// and relies on ServerResponseParseHelper, which ParseResponse advances and guards against
/// exceptions.
/// </summary>
public class AllianceInviteReqDenyRequest : ServerWebRequestFunctions
{
    private AllianceInviteReqDenyRequest(int id)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
        this.id = id;
    }
    
    static public AllianceInviteReqDenyRequest Create(int id)
    {
        return new AllianceInviteReqDenyRequest(id);
    }
    
    public ServerWebRequest RequestFactory_Common(
        ServerResponseDelegate rspDelegate,
        ServerResponseDelegate rspErrDelegate,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
        ServerWebRequestFunctions funcs,
        string stBaseURL)
    {
        string url = stBaseURL + "AllianceInviteReqDeny.do";
        var wf = new UnityEngine.WWWForm();
        // The id field is written from the public field when the request is built, so it must be
        // set before RequestFactory runs.
        wf.AddField("id", this.id.ToString());
        var req = new ServerWebRequest(url, wf, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceInviteReqDeny", funcs);
        
        req.sessionExist = true;
        
        req.ServerType = SERVER_TYPE.SIM;
        return req;
    }

    public ServerWebRequest RequestFactory(
        ServerResponseDelegate rspDelegate,
        ServerResponseDelegate rspErrDelegate,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
        ServerWebRequestFunctions funcs)
    {
        return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    
    static public ServerWebResponse ResponseFactory()
    {
        return (ServerWebResponse)new AllianceInviteReqDenyResponse();
    }
    public int id;
}

public class AllianceInviteReqDenyResponse : ServerWebResponse
{
    public AllianceInviteReqDenyResponse()
    {

        // タイプ名設定
        this.__type = "AllianceInviteReqDeny";
    }

    /// <summary>
    /// The helper is created here, but none of its work runs until the returned enumerator is first
    /// advanced.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
    {
        var ie = ServerResponseParseHelper.ParseClass_AllianceInviteReqDenyResponse(dictionary, this);
        while (true)
        {
            try
            {
                // A false MoveNext ends parsing normally. A thrown exception ends it too, but only
                // after it has been stored with SetException.
                if (!ie.MoveNext())
                {
                    break;
                }
            }
            catch (System.Exception ex)
            {
                this.SetException(ex);
                break;
            }
            yield return ie;
        }
    }
}
