/// <summary>
/// Asks Alliance.do for one alliance's details by alliance_id and receives a large AllianceResponse
/// holding those details. The private constructor stores the id and binds RequestFactory and the
/// static ResponseFactory as delegates. RequestFactory sends NetworkContext.baseURL to
/// RequestFactory_Common, which posts the id on a session-bound SIM request. AllianceResponse sets
/// a default for every field up front; ServerResponseParseHelper then overwrites fields as
/// ParseResponse steps it, and any exception it throws is stored with SetException rather than
/// raised.
/// </summary>
public class AllianceRequest : ServerWebRequestFunctions
{
    private AllianceRequest(int alliance_id)
    {
        this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
        this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
        this.alliance_id = alliance_id;
    }
    
    static public AllianceRequest Create(int alliance_id)
    {
        return new AllianceRequest(alliance_id);
    }
    
    public ServerWebRequest RequestFactory_Common(
        ServerResponseDelegate rspDelegate,
        ServerResponseDelegate rspErrDelegate,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
        ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
        ServerWebRequestFunctions funcs,
        string stBaseURL)
    {
        string url = stBaseURL + "Alliance.do";
        var wf = new UnityEngine.WWWForm();
        // Only the id is sent. Every detail in the reply comes from the server and is not derived
        // here.
        wf.AddField("alliance_id", this.alliance_id.ToString());
        var req = new ServerWebRequest(url, wf, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Alliance", funcs);
        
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
        return (ServerWebResponse)new AllianceResponse();
    }
    public int alliance_id;
}

public class AllianceResponse : ServerWebResponse
{
    public AllianceResponse()
    {
        // Each field gets an explicit default so that nothing is left unset, whichever fields the
        // parser writes.
        this.alliance_id = 0;
        this.alliance_role = 0;
        // String fields start as string.Empty rather than null, so code can read or measure them
        // before parsing or after a partial parse without a null check.
        this.comment = string.Empty;
        this.donation_next = 0;
        this.donation_now = 0;
        this.donation_prev = 0;
        this.dungeon_max = 0;
        this.dungeon_num = 0;
        this.enable_invitereq = 0;
        this.enable_invitereq_msg = string.Empty;
        this.enable_joinreq = 0;
        this.enable_joinreq_msg = string.Empty;
        this.exp_bonus_m100 = 0;
        this.is_my_alliance = 0;
        this.is_recruit = 0;
        this.join_req_alliance_id = 0;
        this.join_req_alliance_name = string.Empty;
        this.leader_name = string.Empty;
        this.leader_user_id = 0;
        this.level = 0;
        this.material_bonus_m100 = 0;
        this.member_max = 0;
        this.member_num = 0;
        this.name = string.Empty;
        this.nation_id = 0;
        this.rank = 0;
        // resource and skit are created here, so they are not null even if the reply omits them.
        this.resource = new SSvAllianceResource();
        this.score = 0;
        this.state = 0;
        this.skit = new SSvSkit();
        this.flg_invite = 0;

        // タイプ名設定
        this.__type = "Alliance";
    }

    public int alliance_id;
    public int alliance_role;
    public string comment;
    /// <summary>
    /// The three donation totals are long while the other counters are int, so they can hold values
    /// above int.MaxValue (2147483647) without overflow.
    /// </summary>
    public long donation_next;
    public long donation_now;
    public long donation_prev;
    public int dungeon_max;
    public int dungeon_num;
    public int enable_invitereq;
    public string enable_invitereq_msg;
    public int enable_joinreq;
    public string enable_joinreq_msg;
    /// <summary>
    /// The _m100 fields are stored as plain ints; this class does no scaling of them.
    /// </summary>
    public int exp_bonus_m100;
    public int is_my_alliance;
    public int is_recruit;
    public int join_req_alliance_id;
    public string join_req_alliance_name;
    public string leader_name;
    public int leader_user_id;
    public int level;
    public int material_bonus_m100;
    public int member_max;
    public int member_num;
    public string name;
    public int nation_id;
    public int rank;
    public SSvAllianceResource resource;
    public int score;
    public int state;
    public SSvSkit skit;
    public int flg_invite;
    /// <summary>
    /// Parsing happens in steps through the returned enumerator. Fields set by early steps may
    /// already be visible while later ones still hold their defaults.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
    {
        var ie = ServerResponseParseHelper.ParseClass_AllianceResponse(dictionary, this);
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
