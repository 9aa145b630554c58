/*
 * Holds the reply to a schedule cancel: resources, tiles, buildings, quests, skit, news, tile
 * schedule and owned items. Object fields start as new instances and arrays as null. ParseResponse
 * fills them via the shared helper.
 */
using System;
using System.Collections.Generic;


public class TownTileScheduleCancelResponse : ServerWebResponse
{
    public SSvResourceInfo resource;
    public SSvTownTileInfo[] tiles;
    public SSvTownBuildInfo[] build;
    public SSvQuest[] quest;
    public SSvSkit skit;
    public Int32[] quest_client_action;
    public SSvNewsIcon news;
    public SSvTownTileSchedule tile_sche;
    public SSvItem[] possess_items;

    public TownTileScheduleCancelResponse()
        : base()
    {
        resource = new SSvResourceInfo();
        tiles = null;
        build = null;
        quest = null;
        skit = new SSvSkit();
        quest_client_action = null;
        news = new SSvNewsIcon();
        tile_sche = new SSvTownTileSchedule();
        possess_items = null;

        __type = "TownTileScheduleCancel";
    }


    /// <summary>
    /// Steps the helper once per yield; an exception is recorded with SetException and stops the
    /// loop instead of escaping.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
    {
        System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_TownTileScheduleCancelResponse(dictionary, this);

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
            // Left outside the try since C# bans yield return in a try block with a catch.
            yield return en;
        }
    }
}
