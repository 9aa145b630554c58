/*
 * Holds the reply to an immediate construction call: resources, tiles, buildings, quests, skit,
 * news, tile schedule, commander counts and bonus, and hourly material rate. The constructor gives
 * object fields fresh instances and leaves arrays null. ParseResponse fills them through the
 * shared helper.
 */
using System;
using System.Collections.Generic;


public class TownTileScheduleImmediateResponse : ServerWebResponse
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

    public TownTileScheduleImmediateResponse()
        : base()
    {
        resource = new SSvResourceInfo();
        // Like every array field here, stays null unless parsing assigns it; readers must check
        // before use.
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

        __type = "TownTileScheduleImmediate";
    }


    /// <summary>
    /// Advances the helper's enumerator per yield; an exception is saved with SetException and ends
    /// parsing without a throw.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
    {
        System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_TownTileScheduleImmediateResponse(dictionary, this);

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
            // Outside the try because C# does not permit yield return inside a try with a catch
            // clause.
            yield return en;
        }
    }
}
