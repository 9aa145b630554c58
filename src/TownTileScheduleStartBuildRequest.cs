/*
 * Builds the session-bound request that starts construction on a town tile on the SIM server. It
 * carries the tile coordinates, the tile kind, an item flag, a depot id and an is_cp value. Create
 * stores all six values and registers the factories with the base. RequestFactory_Common writes
 * them as form fields to TownTileScheduleStartBuild.do, and ResponseFactory supplies the
 * TownTileScheduleStartBuildResponse for the reply.
 */
using System;
using UnityEngine;

/**
@brief 拠点 -> 工事開始
*/
public class TownTileScheduleStartBuildRequest : ServerWebRequestFunctions
{
    public int tx;
    public int ty;
    /// <summary>
    /// Declared short to match the Int16 parameter of Create, so a tile id must fit in
    /// -32768..32767.
    /// </summary>
    public short tile_id;
    public int useitem;
    public long uniq_id_depot;
    public int is_cp;
    /// <summary>
    /// Private; Create is the single entry point and always wires both delegates.
    /// </summary>
    private TownTileScheduleStartBuildRequest(int tx, int ty, Int16 tile_id, int useitem, long uniq_id_depot, int is_cp)
        : base()
    {
        this.ReqFactoryDelegate = RequestFactory;
        this.RespFactoryDelegate = ResponseFactory;

        this.tx = tx;
        this.ty = ty;
        this.tile_id = tile_id;
        this.useitem = useitem;
        this.uniq_id_depot = uniq_id_depot;
        this.is_cp = is_cp;
    }
    public static TownTileScheduleStartBuildRequest Create(int tx, int ty, Int16 tile_id, int useitem, long uniq_id_depot, int is_cp)
    {
        return new TownTileScheduleStartBuildRequest(tx, ty, tile_id, useitem, uniq_id_depot, is_cp);
    }
    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        string url = stBaseURL + "TownTileScheduleStartBuild.do";

        WWWForm form = new WWWForm();
        // All six fields are always sent as decimal text, even when zero. For example, tx 4, ty 7
        // and tile_id 12 become tx=4, ty=7 and tile_id=12. The other three values follow in the
        // same way.
        form.AddField("tx", tx.ToString());
        form.AddField("ty", ty.ToString());
        form.AddField("tile_id", tile_id.ToString());
        form.AddField("useitem", useitem.ToString());
        form.AddField("uniq_id_depot", uniq_id_depot.ToString());
        form.AddField("is_cp", is_cp.ToString());

        ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TownTileScheduleStartBuild", funcs);
        //	session_idが必要
        req.sessionExist = true;
        req.ServerType = SERVER_TYPE.SIM;

        return req;
    }

    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
    {
        // Uses NetworkContext.baseURL; RequestFactory_Common can be called with another base URL.
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new TownTileScheduleStartBuildResponse();
    }
}
