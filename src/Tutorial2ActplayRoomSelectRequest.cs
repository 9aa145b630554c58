/// <summary>
/// Calls Tutorial2ActplayRoomSelect.do with an empty form and loads the reply into a
/// Tutorial2ActplayRoomSelectResponse. Create takes no arguments, and the constructor only binds
/// RequestFactory and the static ResponseFactory as delegates. RequestFactory passes
/// NetworkContext.baseURL to RequestFactory_Common, which builds a session-bound SIM request tagged
/// "Tutorial2ActplayRoomSelect". The response starts with nested objects created, lists set to null
/// and numbers set to zero; ServerResponseParseHelper fills it while ParseResponse steps through it
/// and stores any exception.
/// </summary>
public class Tutorial2ActplayRoomSelectRequest : ServerWebRequestFunctions
{
    /// <summary>
    /// There are no request fields, so every instance builds the same request apart from the
    /// delegates and handlers passed in later.
    /// </summary>
    private Tutorial2ActplayRoomSelectRequest()
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
    }
    
    static public Tutorial2ActplayRoomSelectRequest Create()
    {
        return new Tutorial2ActplayRoomSelectRequest();
    }
    
    public ServerWebRequest RequestFactory_Common(
        ServerResponseDelegate rspDelegate,
        ServerResponseDelegate rspErrDelegate,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
        ServerWebRequestFunctions funcs,
        string stBaseURL)
    {
        string url = stBaseURL + "Tutorial2ActplayRoomSelect.do";
        // The WWWForm is still created even though it has no fields, and it is passed to
        // ServerWebRequest like the forms in the other requests.
        var wf = new UnityEngine.WWWForm();
        var req = new ServerWebRequest(url, wf, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2ActplayRoomSelect", funcs);
        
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
        return (ServerWebResponse)new Tutorial2ActplayRoomSelectResponse();
    }
}

public class Tutorial2ActplayRoomSelectResponse : ServerWebResponse
{
    public Tutorial2ActplayRoomSelectResponse()
    {
        this.server_tm = 0;
        // The array fields start as null rather than empty, so any reader that runs before or
        // without a complete parse must test them for null.
        this.notice_list = null;
        this.is_lobby_full = 0;
        this.message = string.Empty;
        // user, ms and skit are created here, so they are not null even before parsing.
        this.user = new SSvActUserData();
        this.ms = new SSvActMsData();
        this.order_rank_limit = 0;
        this.mission_list = null;
        this.room_list = null;
        this.order_list = null;
        this.skit = new SSvSkit();

        // タイプ名設定
        this.__type = "Tutorial2ActplayRoomSelect";
    }

    /// <summary>
    /// server_tm is a long, which keeps values beyond the int range without overflow.
    /// </summary>
    public long server_tm;
    public SSvNotice[] notice_list;
    public int is_lobby_full;
    public string message;
    public SSvActUserData user;
    public SSvActMsData ms;
    public int order_rank_limit;
    public SSvActMissionData[] mission_list;
    public SSvActRoomData[] room_list;
    public SSvActOrderData[] order_list;
    public SSvSkit skit;
    /// <summary>
    /// Each successful step yields the helper's enumerator object. A failing step is stored with
    /// SetException and ends the sequence.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
    {
        var ie = ServerResponseParseHelper.ParseClass_Tutorial2ActplayRoomSelectResponse(dictionary, this);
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
