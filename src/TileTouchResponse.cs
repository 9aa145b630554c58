/*
 * Holds the reply to a TileTouch call: resources, tiles, buildings, owned items, commander counts,
 * quests, skit, news and tile schedule. Object fields start as fresh instances and arrays as null.
 * ParseResponse fills them from the decoded dictionary via the shared helper.
 */
using System;
using System.Collections.Generic;


public class TileTouchResponse : ServerWebResponse
{
    public SSvResourceInfo resource;
    public SSvTownTileInfo[] tiles;
    public SSvTownBuildInfo[] build;
    public SSvItem[] possess_items;
    public SSvBattleShipNum commander_num_info;
    public SSvQuest[] quest;
    public SSvSkit skit;
    public Int32[] quest_client_action;
    public SSvNewsIcon news;
    public SSvTownTileSchedule tile_sche;

    public TileTouchResponse()
        : base()
    {
        resource = new SSvResourceInfo();
        tiles = null;
        build = null;
        possess_items = null;
        commander_num_info = new SSvBattleShipNum();
        quest = null;
        skit = new SSvSkit();
        quest_client_action = null;
        news = new SSvNewsIcon();
        tile_sche = new SSvTownTileSchedule();

        // Matches the request name "TileTouch" that TileTouchRequest passes to ServerWebRequest.
        __type = "TileTouch";
    }


    /// <summary>
    /// Steps the helper's enumerator once per yield; a thrown exception is recorded with
    /// SetException and stops the loop instead of escaping.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
    {
        System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_TileTouchResponse(dictionary, this);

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
            // Kept outside the try because C# does not allow yield return in a try block with a
            // catch.
            yield return en;
        }
    }
}
