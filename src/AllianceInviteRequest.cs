/// <summary>
/// Sends one integer flag to AllianceInvite.do and reads back invite_flg through
/// AllianceInviteResponse. The private constructor stores the flag and binds RequestFactory and
/// ResponseFactory to the base-class delegates. RequestFactory fills in NetworkContext.baseURL and
/// calls RequestFactory_Common, which builds the form and a session-bound SIM request tagged
/// "AllianceInvite". ServerResponseParseHelper writes into the response while ParseResponse steps
/// it, and any exception from it is stored through SetException.
/// </summary>
public class AllianceInviteRequest : ServerWebRequestFunctions
{
    private AllianceInviteRequest(int flag)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
        this.flag = flag;
    }
    
    static public AllianceInviteRequest Create(int flag)
    {
        return new AllianceInviteRequest(flag);
    }
    
    public ServerWebRequest RequestFactory_Common(
        ServerResponseDelegate rspDelegate,
        ServerResponseDelegate rspErrDelegate,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
        ServerWebRequestFunctions funcs,
        string stBaseURL)
    {
        string url = stBaseURL + "AllianceInvite.do";
        var wf = new UnityEngine.WWWForm();
        // The flag is sent as decimal text, so 1 becomes "1". This class gives no meaning to
        // particular values.
        wf.AddField("flag", this.flag.ToString());
        var req = new ServerWebRequest(url, wf, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceInvite", funcs);
        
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
        return (ServerWebResponse)new AllianceInviteResponse();
    }
    public int flag;
}

public class AllianceInviteResponse : ServerWebResponse
{
    public AllianceInviteResponse()
    {
        // invite_flg starts at 0 and keeps that value if parsing stops early or never sets it.
        this.invite_flg = 0;

        // タイプ名設定
        this.__type = "AllianceInvite";
    }

    public int invite_flg;
    public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
    {
        var ie = ServerResponseParseHelper.ParseClass_AllianceInviteResponse(dictionary, this);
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
            // The inner enumerator is yielded only after a successful MoveNext, so the caller
            // never sees a step that failed.
            yield return ie;
        }
    }
}
