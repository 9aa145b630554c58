/*
 * Holds the reply to a commander production call: resources, tiles, buildings, commander counts,
 * news and tile schedule. Object fields start as new instances and arrays as null. ParseResponse
 * fills them via the shared helper.
 */
using System;
using System.Collections.Generic;


public class TownCommanderProductResponse : ServerWebResponse
{
    public SSvResourceInfo resource;
    public SSvTownTileInfo[] tiles;
    public SSvTownBuildInfo[] build;
    public SSvBattleShipNum commander_num_info;
    public SSvNewsIcon news;
    public SSvTownTileSchedule tile_sche;

    public TownCommanderProductResponse() : base()
    {
        resource = new SSvResourceInfo();
        tiles = null;
        build = null;
        commander_num_info = new SSvBattleShipNum();
        news = new SSvNewsIcon();
        tile_sche = new SSvTownTileSchedule();

        __type = "TownCommanderProduct";
    }


    /// <summary>
    /// Advances the helper once per yield; an exception goes to SetException and stops parsing.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
    {
        System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_TownCommanderProductResponse(dictionary, this);

        for (; ; )
        {
            try
            {
                if (!en.MoveNext())
                {
                    break;
                }
            }
            catch (Exception e)
            {
                SetException(e);
                break;
            }
            // Yield is outside the try since C# bans it inside a try that has a catch.
            yield return en;
        }
    }
}
