/// <summary>
/// Requests AllianceInviteReqAccept.do with a single id form field and returns an
/// AllianceInviteReqAcceptResponse for the reply. Create runs the private constructor, which binds
/// RequestFactory and ResponseFactory as the base-class delegates. When invoked, RequestFactory
/// passes NetworkContext.baseURL into RequestFactory_Common, which builds a session-bound SIM
/// request tagged "AllianceInviteReqAccept". The response has no fields of its own: it sets its
/// type name, and ServerResponseParseHelper does the parsing, driven step by step from
/// ParseResponse.
/// </summary>
public class AllianceInviteReqAcceptRequest : ServerWebRequestFunctions
{
    private AllianceInviteReqAcceptRequest(int id)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
        this.id = id;
    }
    
    static public AllianceInviteReqAcceptRequest Create(int id)
    {
        return new AllianceInviteReqAcceptRequest(id);
    }
    
    public ServerWebRequest RequestFactory_Common(
        ServerResponseDelegate rspDelegate,
        ServerResponseDelegate rspErrDelegate,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
        ServerWebRequestFunctions funcs,
        string stBaseURL)
    {
        string url = stBaseURL + "AllianceInviteReqAccept.do";
        var wf = new UnityEngine.WWWForm();
        // The id is sent as decimal text, so 42 becomes "42". A value of 0 is also sent as is,
        // because nothing here rejects it.
        wf.AddField("id", this.id.ToString());
        var req = new ServerWebRequest(url, wf, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceInviteReqAccept", funcs);
        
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
        return (ServerWebResponse)new AllianceInviteReqAcceptResponse();
    }
    public int id;
}

public class AllianceInviteReqAcceptResponse : ServerWebResponse
{
    /// <summary>
    /// The __type string is the same name that RequestFactory_Common passes to ServerWebRequest as
    /// the request tag.
    /// </summary>
    public AllianceInviteReqAcceptResponse()
    {

        // タイプ名設定
        this.__type = "AllianceInviteReqAccept";
    }

    public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
    {
        var ie = ServerResponseParseHelper.ParseClass_AllianceInviteReqAcceptResponse(dictionary, this);
        while (true)
        {
            try
            {
                // A failing step is recorded through SetException and stops the iteration, so the
                // failure shows on the response object rather than as a thrown exception.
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
