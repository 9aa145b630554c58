/*
 * Holds the server's reply to a tile-remove-to-depot call: resource totals, changed tiles and
 * buildings, commander counts and bonus, quests, skit, news, tile schedule and hourly material
 * rate. The constructor gives every object field a fresh instance and leaves every array null.
 * ParseResponse then fills the fields from the decoded reply dictionary through the shared parse
 * helper.
 */
using System;
using System.Collections.Generic;


public class TileRemoveToDepotResponse : ServerWebResponse
{
    public SSvResourceInfo resource;
    public SSvTownTileInfo[] tiles;
    public SSvTownBuildInfo[] build;
    public SSvBattleShipNum commander_num_info;
    public SSvQuest[] quest;
    public SSvSkit skit;
    public Int32[] quest_client_action;
    public SSvNewsIcon news;
    public SSvTownTileSchedule tile_sche;
    public SSvResourceTimeRate mat_per_hour;
    public SSvBattleShipBonus commander_bonus;

    public TileRemoveToDepotResponse()
        : base()
    {
        resource = new SSvResourceInfo();
        tiles = null;
        build = null;
        commander_num_info = new SSvBattleShipNum();
        quest = null;
        skit = new SSvSkit();
        quest_client_action = null;
        news = new SSvNewsIcon();
        tile_sche = new SSvTownTileSchedule();
        mat_per_hour = new SSvResourceTimeRate();
        commander_bonus = new SSvBattleShipBonus();

        // Tags the reply kind with the same name the request side uses for this call.
        __type = "TileRemoveToDepot";
    }


    /// <summary>
    /// Advances the helper's enumerator one step per yield, so the caller drives parsing. An
    /// exception from a step is stored with SetException and ends the enumeration quietly instead
    /// of propagating.
    /// </summary>
    public override System.Collections.IEnumerator ParseResponse(Dictionary<string, System.Object> dictionary)
    {
        System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_TileRemoveToDepotResponse(dictionary, this);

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
            // The yield sits outside the try because C# forbids yield return inside a try block
            // that has a catch clause.
            yield return en;
        }
    }
}
