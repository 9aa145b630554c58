/*
 * Holds the reply to an area-open call: resources, tiles, buildings, the extension areas, owned
 * items, quests, skit, news, tile schedule and hourly material rate. The constructor presets
 * object fields to new instances and arrays to null. ParseResponse fills them through the shared
 * parse helper.
 */
using System;
using System.Collections.Generic;


public class TownAreaOpenResponse : ServerWebResponse
{
    public SSvResourceInfo resource;
    public SSvTownTileInfo[] tiles;
    public SSvTownBuildInfo[] build;
    public SSvTownExtensionArea[] areas;
    public SSvItem[] possess_items;
    public SSvQuest[] quest;
    public SSvSkit skit;
    public Int32[] quest_client_action;
    public SSvNewsIcon news;
    public SSvTownTileSchedule tile_sche;
    public SSvResourceTimeRate mat_per_hour;

    public TownAreaOpenResponse() : base()
    {
        resource = new SSvResourceInfo();
        tiles = null;
        build = null;
        // Stays null unless the parse helper assigns it, like every array field here, so readers
        // must check before indexing.
        areas = null;
        possess_items = null;
        quest = null;
        skit = new SSvSkit();
        quest_client_action = null;
        news = new SSvNewsIcon();
        tile_sche = new SSvTownTileSchedule();
        mat_per_hour = new SSvResourceTimeRate();

        __type = "TownAreaOpen";
    }


    /// <summary>
    /// Runs the helper one step per yield; an exception is saved with SetException and ends the
    /// enumeration.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
    {
        System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_TownAreaOpenResponse(dictionary, this);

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
            // Outside the try because C# forbids yield return inside a try with a catch clause.
            yield return en;
        }
    }
}
