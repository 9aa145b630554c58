/*
 * Holds the full town reply. It covers times, nation, war and battle info, tiles and roads, areas,
 * resources, buildings, quests, items, news, notices, popups, shop notices, menu, login stamp,
 * rates, events, epilogues, unlocked tiles and commanders, bonuses and calling info. The
 * constructor zeroes the scalars, gives every object field a new instance and leaves every array
 * null. ParseResponse then fills the fields from the decoded dictionary through the shared parse
 * helper.
 */
using System;
using System.Collections.Generic;


public class TownResponse : ServerWebResponse
{
    public long reload_time;
    public long server_tm;
    public Int32 nation_id;
    public SSvWarInfo battle_sche_info;
    public SSvTownTileInfo[] tiles;
    /// <summary>
    /// Road entries are plain longs, unlike the structured tile entries.
    /// </summary>
    public long[] roads;
    public SSvTownExtensionArea[] areas;
    public SSvResourceInfo resource;
    public SSvTownBuildInfo[] build;
    public Int32[] quest_client_action;
    public SSvQuest[] quest;
    public SSvSkit skit;
    public SSvItem[] possess_items;
    public SSvMobileSuitRepair[] task_create;
    public SSvNewsIcon news;
    public Int32[] unlock_commander;
    public SSvBattleShipNum commander_num_info;
    public SSvTownTileSchedule tile_sche;
    public SSvNotice[] notice_list;
    public SSvTownQuestInfo quest_popup;
    public System.String[] popup_message;
    public SSvNotificationShopItemLimit[] notification_shopitems;
    public SSvMenuInfo menu_info;
    /// <summary>
    /// Kept as an sbyte and compared as a number; it starts at 0.
    /// </summary>
    public sbyte is_login_stamp;
    public SSvResourceTimeRate mat_per_hour;
    public SSvTownAceEventInfo ace_event;
    public SSvTownWarInfo battle_info;
    public SSvNewsDisplay news_disp;
    public SSvTownPassiveEventInfo raid_event;
    public SSvEpilogue[] epilogue;
    public Int32[] unlock_tile;
    public SSvBattleShipBonus commander_bonus;
    public SSvCalling call;

    public TownResponse()
        : base()
    {
        // Scalars start at zero, so until parsing assigns them, a zero is indistinguishable from a
        // sent zero.
        reload_time = 0;
        server_tm = 0;
        nation_id = 0;
        battle_sche_info = new SSvWarInfo();
        // Array fields here stay null unless the parse helper assigns them, so any reader must
        // null-check tiles, roads, areas, build and the other arrays before use.
        tiles = null;
        roads = null;
        areas = null;
        resource = new SSvResourceInfo();
        build = null;
        quest_client_action = null;
        quest = null;
        skit = new SSvSkit();
        possess_items = null;
        task_create = null;
        news = new SSvNewsIcon();
        unlock_commander = null;
        commander_num_info = new SSvBattleShipNum();
        tile_sche = new SSvTownTileSchedule();
        notice_list = null;
        quest_popup = new SSvTownQuestInfo();
        popup_message = null;
        notification_shopitems = null;
        menu_info = new SSvMenuInfo();
        is_login_stamp = 0;
        mat_per_hour = new SSvResourceTimeRate();
        ace_event = new SSvTownAceEventInfo();
        battle_info = new SSvTownWarInfo();
        news_disp = new SSvNewsDisplay();
        raid_event = new SSvTownPassiveEventInfo();
        epilogue = null;
        unlock_tile = null;
        commander_bonus = new SSvBattleShipBonus();
        call = new SSvCalling();

        __type = "Town";
    }


    /// <summary>
    /// Runs the helper one step per yield so the caller controls pacing. An exception from any step
    /// is stored through SetException and ends the enumeration rather than propagating.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
    {
        System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_TownResponse(dictionary, this);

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
            // Outside the try block because C# forbids yield return inside a try that has a catch.
            yield return en;
        }
    }
}
