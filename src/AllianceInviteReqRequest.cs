/// <summary>
/// Sends an alliance_id and a message text to AllianceInviteReq.do and provides
/// AllianceInviteReqResponse for the reply. The private constructor stores both values and binds
/// RequestFactory and the static ResponseFactory as delegates. RequestFactory passes
/// NetworkContext.baseURL to RequestFactory_Common, which posts both form fields on a session-bound
/// SIM request. The response carries no data fields; ParseResponse runs the matching
/// ServerResponseParseHelper routine and turns any exception it throws into a stored error.
/// </summary>
public class AllianceInviteReqRequest : ServerWebRequestFunctions
{
    private AllianceInviteReqRequest(int alliance_id, string msg)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
        this.alliance_id = alliance_id;
        this.msg = msg;
    }
    
    static public AllianceInviteReqRequest Create(int alliance_id, string msg)
    {
        return new AllianceInviteReqRequest(alliance_id, msg);
    }
    
    public ServerWebRequest RequestFactory_Common(
        ServerResponseDelegate rspDelegate,
        ServerResponseDelegate rspErrDelegate,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
        ServerWebRequestFunctions funcs,
        string stBaseURL)
    {
        string url = stBaseURL + "AllianceInviteReq.do";
        var wf = new UnityEngine.WWWForm();
        // The numeric field is converted to text, while msg is passed to the form unchanged. For
        // example, alliance_id 7 with msg "hi" posts alliance_id=7 and msg=hi.
        wf.AddField("alliance_id", this.alliance_id.ToString());
        wf.AddField("msg", this.msg);
        var req = new ServerWebRequest(url, wf, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceInviteReq", funcs);
        
        // Every request built here is marked as needing a session, so it is meant to be sent only
        // while one exists.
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
        return (ServerWebResponse)new AllianceInviteReqResponse();
    }
    public int alliance_id;
    public string msg;
}

public class AllianceInviteReqResponse : ServerWebResponse
{
    public AllianceInviteReqResponse()
    {

        // タイプ名設定
        this.__type = "AllianceInviteReq";
    }

    public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
    {
        var ie = ServerResponseParseHelper.ParseClass_AllianceInviteReqResponse(dictionary, this);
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
