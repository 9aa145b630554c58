/*
 * Builds the session-bound form POST for the TileTouch endpoint on the SIM server. It carries a
 * list of tile ids, a list of touch times and one request time. Create stores the arguments and
 * hands RequestFactory and ResponseFactory to the base delegates. The first builds the
 * ServerWebRequest against NetworkContext.baseURL; the second creates the empty TileTouchResponse
 * that the reply is parsed into.
 */
using UnityEngine;

public class TileTouchRequest : ServerWebRequestFunctions
{
    public long[] tile_uniq_ids;
    public long[] touch_times;
    public long req_time;
    /// <summary>
    /// Private, so instances come only through Create, which keeps the delegate wiring in one
    /// place.
    /// </summary>
    private TileTouchRequest(long[] tile_uniq_ids, long[] touch_times, long req_time)
        : base()
    {
        this.ReqFactoryDelegate = RequestFactory;
        this.RespFactoryDelegate = ResponseFactory;

        this.tile_uniq_ids = tile_uniq_ids;
        this.touch_times = touch_times;
        this.req_time = req_time;
    }
    public static TileTouchRequest Create(long[] tile_uniq_ids, long[] touch_times, long req_time)
    {
        return new TileTouchRequest(tile_uniq_ids, touch_times, req_time);
    }
    public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
    {
        string url = stBaseURL + "TileTouch.do";

        WWWForm form = new WWWForm();
        // Each id becomes its own repeated tile_uniq_ids field, in array order; for {10, 11} the
        // form gets tile_uniq_ids=10 then tile_uniq_ids=11. A null or empty array adds no field.
        if (tile_uniq_ids != null)
        {
            if (tile_uniq_ids.Length > 0)
            {
                foreach (long tile_uniq_ids_all in tile_uniq_ids)
                {
                    form.AddField("tile_uniq_ids", tile_uniq_ids_all.ToString());
                }
            }
        }
        // Touch times go out the same way as repeated touch_times fields. No count check ties them
        // to tile_uniq_ids, so the two lists pair up only by position.
        if (touch_times != null)
        {
            if (touch_times.Length > 0)
            {
                foreach (long touch_times_all in touch_times)
                {
                    form.AddField("touch_times", touch_times_all.ToString());
                }
            }
        }

        // req_time is always sent, even when both arrays contributed nothing.
        form.AddField("req_time", req_time.ToString());


        ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TileTouch", funcs);
        //	session_idが必要
        req.sessionExist = true;
        req.ServerType = SERVER_TYPE.SIM;
        return req;
    }

    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
    {
        // Fixes the base URL to NetworkContext.baseURL; calling RequestFactory_Common directly
        // lets a caller aim the same form at another base URL.
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new TileTouchResponse();
    }
}
