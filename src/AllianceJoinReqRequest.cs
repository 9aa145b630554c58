/// <summary>
/// Builds a request for AllianceJoinReq.do from an alliance_id and a msg, and supplies
/// AllianceJoinReqResponse as the target for the reply. The private constructor keeps both values
/// and binds RequestFactory and ResponseFactory as the delegates the base class invokes.
/// RequestFactory passes NetworkContext.baseURL on to RequestFactory_Common, which posts the two
/// fields on a session-bound SIM request tagged "AllianceJoinReq". ParseResponse steps
/// ServerResponseParseHelper and turns any exception into a stored error.
/// </summary>
public class AllianceJoinReqRequest : ServerWebRequestFunctions
{
    private AllianceJoinReqRequest(int alliance_id, string msg)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
        this.alliance_id = alliance_id;
        this.msg = msg;
    }
    
    static public AllianceJoinReqRequest Create(int alliance_id, string msg)
    {
        return new AllianceJoinReqRequest(alliance_id, msg);
    }
    
    public ServerWebRequest RequestFactory_Common(
        ServerResponseDelegate rspDelegate,
        ServerResponseDelegate rspErrDelegate,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
        ServerWebRequestFunctions funcs,
        string stBaseURL)
    {
        string url = stBaseURL + "AllianceJoinReq.do";
        var wf = new UnityEngine.WWWForm();
        // alliance_id is formatted with ToString, so 12 is sent as "12", and msg goes into the
        // form as the same string object.
        wf.AddField("alliance_id", this.alliance_id.ToString());
        wf.AddField("msg", this.msg);
        var req = new ServerWebRequest(url, wf, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceJoinReq", funcs);
        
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
    
    /// <summary>
    /// This static method is bound through RespFactoryDelegate in the constructor, so each reply
    /// receives a new response instance.
    /// </summary>
    static public ServerWebResponse ResponseFactory()
    {
        return (ServerWebResponse)new AllianceJoinReqResponse();
    }
    public int alliance_id;
    public string msg;
}

public class AllianceJoinReqResponse : ServerWebResponse
{
    public AllianceJoinReqResponse()
    {

        // タイプ名設定
        this.__type = "AllianceJoinReq";
    }

    public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
    {
        // The helper receives this instance and writes into it directly. Nothing is copied back
        // after the loop ends.
        var ie = ServerResponseParseHelper.ParseClass_AllianceJoinReqResponse(dictionary, this);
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
