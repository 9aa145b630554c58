/*
 * Holds the reply to a start-construction call: resources, tiles, buildings, quests, skit, news,
 * tile schedule, commander counts and bonus, and hourly material rate. Object fields start as
 * fresh instances and arrays as null. ParseResponse fills them through the shared helper.
 */
using System;
using System.Collections.Generic;


public class TownTileScheduleStartBuildResponse : ServerWebResponse
{
    public SSvResourceInfo resource;
    public SSvTownTileInfo[] tiles;
    public SSvTownBuildInfo[] build;
    public SSvQuest[] quest;
    public SSvSkit skit;
    public Int32[] quest_client_action;
    public SSvNewsIcon news;
    public SSvTownTileSchedule tile_sche;
    public SSvBattleShipNum commander_num_info;
    public SSvResourceTimeRate mat_per_hour;
    public SSvBattleShipBonus commander_bonus;

    public TownTileScheduleStartBuildResponse()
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
        commander_num_info = new SSvBattleShipNum();
        mat_per_hour = new SSvResourceTimeRate();
        commander_bonus = new SSvBattleShipBonus();

        // Matches the request name "TownTileScheduleStartBuild" that the request side passes to
        // ServerWebRequest.
        __type = "TownTileScheduleStartBuild";
    }


    /// <summary>
    /// Steps the helper once per yield. Any exception is stored with SetException and ends the
    /// enumeration instead of propagating to the caller.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
    {
        System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_TownTileScheduleStartBuildResponse(dictionary, this);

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
            // Outside the try since C# forbids yield return in a try block that has a catch.
            yield return en;
        }
    }
}
