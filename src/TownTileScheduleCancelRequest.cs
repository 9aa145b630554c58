/*
 * Builds the session-bound request that cancels a town construction schedule on the SIM server. It
 * carries the schedule id, the tile id and an obstacle index. Create stores the three values and
 * registers the factories with the base. RequestFactory_Common posts them to
 * TownTileScheduleCancel.do, and ResponseFactory supplies the TownTileScheduleCancelResponse for
 * the reply.
 */
using UnityEngine;

/**
@brief 拠点 -> 工事のキャンセル
*/
public class TownTileScheduleCancelRequest : ServerWebRequestFunctions
{
    public long sche_uniq_id;
    public long tile_uniq_id;
    public int obstacle_idx;
    /// <summary>
    /// Private; Create is the only entry point and always sets both delegates.
    /// </summary>
    private TownTileScheduleCancelRequest(long sche_uniq_id, long tile_uniq_id, int obstacle_idx)
        : base()
    {
        this.ReqFactoryDelegate = RequestFactory;
        this.RespFactoryDelegate = ResponseFactory;

        this.sche_uniq_id = sche_uniq_id;
        this.tile_uniq_id = tile_uniq_id;
        this.obstacle_idx = obstacle_idx;
    }
    public static TownTileScheduleCancelRequest Create(long sche_uniq_id, long tile_uniq_id, int obstacle_idx)
    {
        return new TownTileScheduleCancelRequest(sche_uniq_id, tile_uniq_id, obstacle_idx);
    }
    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        string url = stBaseURL + "TownTileScheduleCancel.do";

        WWWForm form = new WWWForm();
        // All three values are always sent as decimal text, in this order. For example, schedule
        // 501, tile 77 and index 0 become sche_uniq_id=501, tile_uniq_id=77 and obstacle_idx=0. No
        // field is skipped for zero values.
        form.AddField("sche_uniq_id", sche_uniq_id.ToString());
        form.AddField("tile_uniq_id", tile_uniq_id.ToString());
        form.AddField("obstacle_idx", obstacle_idx.ToString());

        ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TownTileScheduleCancel", funcs);
        //	session_idが必要
        req.sessionExist = true;
        req.ServerType = SERVER_TYPE.SIM;
        return req;
    }

    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
    {
        // Targets NetworkContext.baseURL; RequestFactory_Common accepts another base URL.
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new TownTileScheduleCancelResponse();
    }
}
