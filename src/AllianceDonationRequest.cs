/// <summary>
/// Builds a donation request that carries coin, iron, oil and alliance_id as form fields for
/// AllianceDonation.do, and maps the reply onto AllianceDonationResponse. The constructor binds
/// RequestFactory and the static ResponseFactory as delegates. RequestFactory supplies
/// NetworkContext.baseURL to RequestFactory_Common, which turns each int into text and marks the
/// request session-bound for the SIM server. The response starts with zeroed numbers and a new
/// SSvResourceInfo, and ServerResponseParseHelper fills it while ParseResponse steps through it.
/// </summary>
public class AllianceDonationRequest : ServerWebRequestFunctions
{
    private AllianceDonationRequest(int coin, int iron, int oil, int alliance_id)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
        this.coin = coin;
        this.iron = iron;
        this.oil = oil;
        this.alliance_id = alliance_id;
    }
    
    static public AllianceDonationRequest Create(int coin, int iron, int oil, int alliance_id)
    {
        return new AllianceDonationRequest(coin, iron, oil, alliance_id);
    }
    
    public ServerWebRequest RequestFactory_Common(
        ServerResponseDelegate rspDelegate,
        ServerResponseDelegate rspErrDelegate,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
        ServerWebRequestFunctions funcs,
        string stBaseURL)
    {
        string url = stBaseURL + "AllianceDonation.do";
        var wf = new UnityEngine.WWWForm();
        // Each amount is sent as decimal text, so a coin value of 1500 becomes the field value
        // "1500". Nothing here checks ranges, so zero or negative amounts are posted unchanged.
        wf.AddField("coin", this.coin.ToString());
        wf.AddField("iron", this.iron.ToString());
        wf.AddField("oil", this.oil.ToString());
        wf.AddField("alliance_id", this.alliance_id.ToString());
        var req = new ServerWebRequest(url, wf, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceDonation", funcs);
        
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
        return (ServerWebResponse)new AllianceDonationResponse();
    }
    public int coin;
    public int iron;
    public int oil;
    public int alliance_id;
}

public class AllianceDonationResponse : ServerWebResponse
{
    public AllianceDonationResponse()
    {
        // These defaults remain for any value the parser does not set. resource is created up
        // front, so it is not null after construction.
        this.alliance_id = 0;
        this.cur_al_level = 0;
        this.new_al_level = 0;
        this.resource = new SSvResourceInfo();

        // タイプ名設定
        this.__type = "AllianceDonation";
    }

    public int alliance_id;
    public int cur_al_level;
    public int new_al_level;
    public SSvResourceInfo resource;
    /// <summary>
    /// Each step yields the helper's enumerator object itself rather than its Current value. An
    /// exception from MoveNext is stored with SetException and ends the loop instead of reaching
    /// the caller.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
    {
        var ie = ServerResponseParseHelper.ParseClass_AllianceDonationResponse(dictionary, this);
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
