/// <summary>
/// Sends a comment string to the AllianceCommentSet.do endpoint and turns the reply into a response
/// object. Create builds the request, and its constructor binds RequestFactory and the static
/// ResponseFactory to the base-class delegates. When RequestFactory is invoked, it passes
/// NetworkContext.baseURL to RequestFactory_Common, which posts the comment as a form field on a
/// session-bound SIM request. AllianceCommentSetResponse only sets its type name, and
/// ServerResponseParseHelper fills it while ParseResponse advances that helper and records any
/// exception it throws.
/// </summary>
public class AllianceCommentSetRequest : ServerWebRequestFunctions
{
    /// <summary>
    /// Private, so Create is the only way to get an instance; both delegates are bound here, before
    /// the object can be handed to anyone.
    /// </summary>
    private AllianceCommentSetRequest(string comment)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
        this.comment = comment;
    }
    
    static public AllianceCommentSetRequest Create(string comment)
    {
        return new AllianceCommentSetRequest(comment);
    }
    
    public ServerWebRequest RequestFactory_Common(
        ServerResponseDelegate rspDelegate,
        ServerResponseDelegate rspErrDelegate,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
        ServerWebRequestFunctions funcs,
        string stBaseURL)
    {
        // Plain concatenation inserts no separator, so a base of "base/" gives
        // "base/AllianceCommentSet.do"; the base must already end with whatever character the path
        // needs.
        string url = stBaseURL + "AllianceCommentSet.do";
        var wf = new UnityEngine.WWWForm();
        // The public field is read when the request is built, not when Create ran, so a change
        // made in between is what gets sent.
        wf.AddField("comment", this.comment);
        var req = new ServerWebRequest(url, wf, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceCommentSet", funcs);
        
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
        return (ServerWebResponse)new AllianceCommentSetResponse();
    }
    public string comment;
}

public class AllianceCommentSetResponse : ServerWebResponse
{
    public AllianceCommentSetResponse()
    {

        // タイプ名設定
        this.__type = "AllianceCommentSet";
    }

    public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
    {
        var ie = ServerResponseParseHelper.ParseClass_AllianceCommentSetResponse(dictionary, this);
        // A yield return may not sit inside a try block that has a catch, so each step is advanced
        // inside the try and yielded after it.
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
