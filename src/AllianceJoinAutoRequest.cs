/// <summary>
/// Posts an alliance_id and a msg text to AllianceJoinAuto.do and prepares an
/// AllianceJoinAutoResponse for the result. Create calls the private constructor, which saves both
/// values and binds RequestFactory and the static ResponseFactory to the base-class delegates.
/// RequestFactory supplies NetworkContext.baseURL to RequestFactory_Common, which builds the form
/// and returns a session-bound SIM request. The response defines no data fields; ParseResponse runs
/// its parse helper and catches any failure.
/// </summary>
public class AllianceJoinAutoRequest : ServerWebRequestFunctions
{
    private AllianceJoinAutoRequest(int alliance_id, string msg)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
        this.alliance_id = alliance_id;
        this.msg = msg;
    }
    
    static public AllianceJoinAutoRequest Create(int alliance_id, string msg)
    {
        return new AllianceJoinAutoRequest(alliance_id, msg);
    }
    
    public ServerWebRequest RequestFactory_Common(
        ServerResponseDelegate rspDelegate,
        ServerResponseDelegate rspErrDelegate,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
        ServerWebRequestFunctions funcs,
        string stBaseURL)
    {
        string url = stBaseURL + "AllianceJoinAuto.do";
        var wf = new UnityEngine.WWWForm();
        // The field names and endpoint tag differ from AllianceJoinReq, but the form contents are
        // the same: alliance_id as text followed by msg as given.
        wf.AddField("alliance_id", this.alliance_id.ToString());
        wf.AddField("msg", this.msg);
        var req = new ServerWebRequest(url, wf, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceJoinAuto", funcs);
        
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
    /// Static and stateless, so each call returns a new, empty response object, and no instance is
    /// shared between replies.
    /// </summary>
    static public ServerWebResponse ResponseFactory()
    {
        return (ServerWebResponse)new AllianceJoinAutoResponse();
    }
    public int alliance_id;
    public string msg;
}

public class AllianceJoinAutoResponse : ServerWebResponse
{
    public AllianceJoinAutoResponse()
    {

        // タイプ名設定
        this.__type = "AllianceJoinAuto";
    }

    public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
    {
        // ParseResponse does not throw for parse errors. The caller must check the state set by
        // SetException to tell a failed reply from a successful one.
        var ie = ServerResponseParseHelper.ParseClass_AllianceJoinAutoResponse(dictionary, this);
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
