/// <summary>
/// Builds a request for AllianceInviteReqCancel.do that names one alliance by alliance_id, and
/// supplies an empty AllianceInviteReqCancelResponse for the reply. The private constructor stores
/// the id and binds RequestFactory and the static ResponseFactory as delegates. RequestFactory
/// forwards to RequestFactory_Common with NetworkContext.baseURL, and that method fills the form,
/// creates the ServerWebRequest and sets its session and server type. ParseResponse hands the
/// dictionary to ServerResponseParseHelper and stops at the first exception, storing it on the
/// response.
/// </summary>
public class AllianceInviteReqCancelRequest : ServerWebRequestFunctions
{
    private AllianceInviteReqCancelRequest(int alliance_id)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
        this.alliance_id = alliance_id;
    }
    
    static public AllianceInviteReqCancelRequest Create(int alliance_id)
    {
        return new AllianceInviteReqCancelRequest(alliance_id);
    }
    
    public ServerWebRequest RequestFactory_Common(
        ServerResponseDelegate rspDelegate,
        ServerResponseDelegate rspErrDelegate,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
        ServerWebRequestFunctions funcs,
        string stBaseURL)
    {
        string url = stBaseURL + "AllianceInviteReqCancel.do";
        var wf = new UnityEngine.WWWForm();
        // Unlike the accept and deny requests, which send the field "id", this one sends the key
        // "alliance_id". The server reads the key by name, so it must not be renamed.
        wf.AddField("alliance_id", this.alliance_id.ToString());
        var req = new ServerWebRequest(url, wf, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceInviteReqCancel", funcs);
        
        req.sessionExist = true;
        
        // The session flag and SIM server type are set after construction and before the return,
        // so the caller receives a fully configured request.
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
        return (ServerWebResponse)new AllianceInviteReqCancelResponse();
    }
    public int alliance_id;
}

public class AllianceInviteReqCancelResponse : ServerWebResponse
{
    public AllianceInviteReqCancelResponse()
    {

        // タイプ名設定
        this.__type = "AllianceInviteReqCancel";
    }

    /// <summary>
    /// The response fields, if the helper sets any, are filled only as this enumerator is advanced.
    /// They are not ready until iteration finishes without SetException being called.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
    {
        var ie = ServerResponseParseHelper.ParseClass_AllianceInviteReqCancelResponse(dictionary, this);
        while (true)
        {
            try
            {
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
