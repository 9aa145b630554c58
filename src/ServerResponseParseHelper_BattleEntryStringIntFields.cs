using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public partial class ServerResponseParseHelper
{
    /// <summary>
    /// This coroutine yields after every field, so a caller that runs it with StartCoroutine
    /// spreads the parsing over several frames. The target stays partly filled until the coroutine
    /// finishes, so it must not be read before then.
    /// </summary>
    public static IEnumerator ParseClass_SupporterUnitClearResponse(Dictionary<string, object> dictionary, SupporterUnitClearResponse target)
    {
        // This builder collects one "convert error <name>" line for each value that is present but
        // fails to convert. Missing keys add no line.
        StringBuilder stringBuilder = new StringBuilder();
        // The common ServerWebResponse fields are parsed first, in the same frame the coroutine
        // starts, before any field specific to this response.
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref stringBuilder);
        yield return null;
    }
    /// <summary>
    /// This method reads the same four lists under the same keys as the clear response, so a change
    /// to one usually belongs in both.
    /// </summary>
    public static IEnumerator ParseClass_SupporterUnitSetResponse(Dictionary<string, object> dictionary, SupporterUnitSetResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref stringBuilder);
        yield return null;
    }
    /// <summary>
    /// The keys here carry a "unit_" prefix ("unit_monster_list" and so on), unlike the plain
    /// "monster_list" keys read by the other unit responses.
    /// </summary>
    public static IEnumerator ParseClass_Tutorial2MonsterUnitActiveSelectResponse(Dictionary<string, object> dictionary, Tutorial2MonsterUnitActiveSelectResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvFieldMapOwnUnitInfo(dictionary, "own_unit_list", ref target.own_unit_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvMobileSuit(dictionary, "unit_monster_list", ref target.unit_monster_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvPilot(dictionary, "unit_pilot_list", ref target.unit_pilot_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvSupporter(dictionary, "unit_supporter_list", ref target.unit_supporter_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvUnitField(dictionary, "unit_field", ref target.unit_field, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "unit_active_max", ref target.unit_active_max, ref stringBuilder);
        yield return null;
    }
    /// <summary>
    /// Only the common response fields are read, so the coroutine ends after one yield.
    /// </summary>
    public static IEnumerator ParseClass_Tutorial2MonsterUnitActiveSetResponse(Dictionary<string, object> dictionary, Tutorial2MonsterUnitActiveSetResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
    }
    public static IEnumerator ParseClass_Tutorial2MonsterUnitSetResponse(Dictionary<string, object> dictionary, Tutorial2MonsterUnitSetResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref stringBuilder);
        yield return null;
    }
    public static IEnumerator ParseClass_Tutorial2RecoveryMonsterResponse(Dictionary<string, object> dictionary, Tutorial2RecoveryMonsterResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "recovery_tm", ref target.recovery_tm, ref stringBuilder);
        yield return null;
        ParseStruct_SSvMobileSuit(dictionary, "monster", ref target.monster, ref stringBuilder);
        yield return null;
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref stringBuilder);
        yield return null;
    }
    public static IEnumerator ParseClass_Tutorial2UnitListViewResponse(Dictionary<string, object> dictionary, Tutorial2UnitListViewResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "monster_max", ref target.monster_max, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvUnitField(dictionary, "unit_field", ref target.unit_field, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvUnitCommander(dictionary, "commander_list", ref target.commander_list, ref stringBuilder);
        yield return null;
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref stringBuilder);
        yield return null;
    }    
    /// <summary>
    /// This method matches the tutorial list view, plus "ground_type" and "bonus_race" and without
    /// "resource". A missing "bonus_race" leaves the field null, not an empty array.
    /// </summary>
    public static IEnumerator ParseClass_UnitListViewResponse(Dictionary<string, object> dictionary, UnitListViewResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "ground_type", ref target.ground_type, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "monster_max", ref target.monster_max, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvUnitField(dictionary, "unit_field", ref target.unit_field, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvUnitCommander(dictionary, "commander_list", ref target.commander_list, ref stringBuilder);
        yield return null;
        ParseIntArray(dictionary, "bonus_race", ref target.bonus_race, ref stringBuilder);
        yield return null;
    }    
    public static IEnumerator ParseClass_CommonSeasonResultViewResponse(Dictionary<string, object> dictionary, CommonSeasonResultViewResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvWarRecord(dictionary, "war_record_list", ref target.war_record_list, ref stringBuilder);
        yield return null;
    }    
    public static IEnumerator ParseClass_UserProfileSeasonResultResponse(Dictionary<string, object> dictionary, UserProfileSeasonResultResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvWarRecord(dictionary, "war_record_list", ref target.war_record_list, ref stringBuilder);
        yield return null;
    }    
    public static IEnumerator ParseClass_BattleDailyBeginResponse(Dictionary<string, object> dictionary, BattleDailyBeginResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseStruct_SSvWarInfo(dictionary, "battle_sche_info", ref target.battle_sche_info, ref stringBuilder);
        yield return null;
    }    
    public static IEnumerator ParseClass_BattleDailyRetireResponse(Dictionary<string, object> dictionary, BattleDailyRetireResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseStruct_SSvWarInfo(dictionary, "battle_sche_info", ref target.battle_sche_info, ref stringBuilder);
        yield return null;
    }    
    /// <summary>
    /// The entry and entry-cancel responses read the same keys in the same order. Keep them in step
    /// when a field changes.
    /// </summary>
    public static IEnumerator ParseClass_BattleEntryResponse(Dictionary<string, object> dictionary, BattleEntryResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseStruct_SSvWarInfo(dictionary, "battle_sche_info", ref target.battle_sche_info, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvWarSelectionCalender(dictionary, "calender_list", ref target.calender_list, ref stringBuilder);
        yield return null;
        // A missing sortie count reads as 0, the same as a count the server actually sent as 0.
        ParseInt(dictionary, "sortie_fullscale", ref target.sortie_fullscale, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "sortie_limited", ref target.sortie_limited, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "str_fullscale", ref target.str_fullscale, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "str_limited", ref target.str_limited, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "view_date", ref target.view_date, ref stringBuilder);
        yield return null;
        ParseIntArray(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
        yield return null;
        ParseIntArray(dictionary, "nation_detail_id", ref target.nation_detail_id, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvWarSelectionLevelList(dictionary, "level_list", ref target.level_list, ref stringBuilder);
        yield return null;
    }    
    public static IEnumerator ParseClass_BattleEntryCancelResponse(Dictionary<string, object> dictionary, BattleEntryCancelResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseStruct_SSvWarInfo(dictionary, "battle_sche_info", ref target.battle_sche_info, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvWarSelectionCalender(dictionary, "calender_list", ref target.calender_list, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "sortie_fullscale", ref target.sortie_fullscale, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "sortie_limited", ref target.sortie_limited, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "str_fullscale", ref target.str_fullscale, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "str_limited", ref target.str_limited, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "view_date", ref target.view_date, ref stringBuilder);
        yield return null;
        ParseIntArray(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
        yield return null;
        ParseIntArray(dictionary, "nation_detail_id", ref target.nation_detail_id, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvWarSelectionLevelList(dictionary, "level_list", ref target.level_list, ref stringBuilder);
        yield return null;
    }    
    public static IEnumerator ParseClass_BattleEntryInfoResponse(Dictionary<string, object> dictionary, BattleEntryInfoResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "level_banner_id", ref target.level_banner_id, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "rule_banner_id", ref target.rule_banner_id, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "prize_banner_id", ref target.prize_banner_id, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "view_date", ref target.view_date, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "battle_type", ref target.battle_type, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "sortie_fullscale", ref target.sortie_fullscale, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "sortie_limited", ref target.sortie_limited, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "str_fullscale", ref target.str_fullscale, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "str_limited", ref target.str_limited, ref stringBuilder);
        yield return null;
        ParseIntArray(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
        yield return null;
        ParseIntArray(dictionary, "nation_detail_id", ref target.nation_detail_id, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "defense", ref target.defense, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvWarSelectionLevelList(dictionary, "level_list", ref target.level_list, ref stringBuilder);
        yield return null;
    }    
    public static IEnumerator ParseClass_BattleEntryMenuResponse(Dictionary<string, object> dictionary, BattleEntryMenuResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "today_id", ref target.today_id, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvWarSelectionCalender(dictionary, "calender_list", ref target.calender_list, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvWarSelectionBattleSchedule(dictionary, "event_list", ref target.event_list, ref stringBuilder);
        yield return null;
        ParseStruct_SSvWarSelectionBattleQuick(dictionary, "battle_quick", ref target.battle_quick, ref stringBuilder);
        yield return null;
        ParseStruct_SSvWarSelectionDailyBattle(dictionary, "daily_battle", ref target.daily_battle, ref stringBuilder);
        yield return null;
        ParseStruct_SSvWarInfo(dictionary, "battle_sche_info", ref target.battle_sche_info, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvWarSelectionAreaSiege(dictionary, "area_siege_info", ref target.area_siege_info, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "sortie_fullscale", ref target.sortie_fullscale, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "sortie_limited", ref target.sortie_limited, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "str_fullscale", ref target.str_fullscale, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "str_limited", ref target.str_limited, ref stringBuilder);
        yield return null;
        // This value is parsed as a long so it can exceed the int range that ParseInt accepts.
        // Parsing it with ParseInt would turn a large value into 0 and log a convert error.
        ParseLong(dictionary, "fullscale_battle_begin_dt", ref target.fullscale_battle_begin_dt, ref stringBuilder);
        yield return null;
        // This flag is read as an int. A missing key gives 0, so it reads the same as a false
        // flag.
        ParseInt(dictionary, "is_fullscale_battle_begin", ref target.is_fullscale_battle_begin, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "is_beginner", ref target.is_beginner, ref stringBuilder);
        yield return null;
        ParseString(dictionary, "unlock_qname", ref target.unlock_qname, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "unlock_qtab", ref target.unlock_qtab, ref stringBuilder);
        yield return null;
        ParseInt(dictionary, "unlock_qstage", ref target.unlock_qstage, ref stringBuilder);
        yield return null;
        ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref stringBuilder);
        yield return null;
        ParseStruct_SSvWarSelectionEvent(dictionary, "event_info", ref target.event_info, ref stringBuilder);
        yield return null;
        ParseStruct_SSvWarSelectionArena(dictionary, "arena_info", ref target.arena_info, ref stringBuilder);
        yield return null;
    }    
    public static IEnumerator ParseClass_BattleFinGroupResultResponse(Dictionary<string, object> dictionary, BattleFinGroupResultResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvWarFinalNationStatusItem(dictionary, "nation_status", ref target.nation_status, ref stringBuilder);
        yield return null;
        ParseStructArray_SSvWarPreFightInfo(dictionary, "prefight_info", ref target.prefight_info, ref stringBuilder);
        yield return null;
    }    
    public static IEnumerator ParseClass_BattleSetJoinNationResponse(Dictionary<string, object> dictionary, BattleSetJoinNationResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
    }    
    public static IEnumerator ParseClass_BattleStartPosAreaSelectResponse(Dictionary<string, object> dictionary, BattleStartPosAreaSelectResponse target)
    {
        StringBuilder stringBuilder = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
        yield return null;
        ParseStruct_SSvWarInfo(dictionary, "battle_sche_info", ref target.battle_sche_info, ref stringBuilder);
        yield return null;
    }    
	
    /// <summary>
    /// Any value type is accepted here because ToString is used. A number such as 5 becomes "5",
    /// and nothing is ever logged. A null value in the dictionary throws at the ToString call.
    /// </summary>
    private static void ParseString_Core(object item, string stName, ref string fieldString, ref StringBuilder stringBuilder)
    {
        fieldString = item.ToString();
    }

    public static void ParseString(Dictionary<string, object> dictionary, string stName, ref string fieldString, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            ParseString_Core(dictionary[stName], stName, ref fieldString, ref stringBuilder);
        }
        else
        {
            // A missing string key gives an empty string, never null. Missing array keys give null
            // instead.
            fieldString = string.Empty;
        }
    }
    public static void ParseStringArray(Dictionary<string, object> dictionary, string stName, ref string[] fieldStringArray, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // The value must be a List<object>. Any other type throws InvalidCastException, and
            // nothing is appended to the builder.
            List<object> dicArray = (List<object>)dictionary[stName];
            fieldStringArray = new string[dicArray.Count];
            int idx = 0;
            foreach (var item in dicArray)
            {
                // Each element is logged under its index, so a bad third element of "tags" is
                // reported as "tags[2]".
                ParseString_Core(dicArray[idx], stName + "[" + idx + "]", ref fieldStringArray[idx], ref stringBuilder);
                ++idx;
            }
        }
        else
        {
            // A missing key gives null. A key that is present with an empty list gives a
            // zero-length array, so callers can tell the two apart.
            fieldStringArray = null;
        }
    }

    private static void ParseSbyte_Core(object item, string stName, ref sbyte fieldSbyte, ref StringBuilder stringBuilder)
    {
        // TryParse sets the out field to 0 when it fails, so a bad value overwrites any earlier
        // value with 0 and adds an error line. sbyte only holds -128 to 127, so "200" becomes 0
        // and is logged.
        if (!sbyte.TryParse(item.ToString(), out fieldSbyte))
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    public static void ParseSbyte(Dictionary<string, object> dictionary, string stName, ref sbyte fieldSbyte, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            ParseSbyte_Core(dictionary[stName], stName, ref fieldSbyte, ref stringBuilder);
        }
        else
        {
            // A missing key gives 0 with no error line, so absence cannot be told apart from a
            // sent 0.
            fieldSbyte = 0;
        }
    }
    public static void ParseSbyteArray(Dictionary<string, object> dictionary, string stName, ref sbyte[] fieldSbyteArray, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dicArray = (List<object>)dictionary[stName];
            fieldSbyteArray = new sbyte[dicArray.Count];
            int idx = 0;
            foreach (var item in dicArray)
            {
                ParseSbyte_Core(dicArray[idx], stName + "[" + idx + "]", ref fieldSbyteArray[idx], ref stringBuilder);
                ++idx;
            }
        }
        else
        {
            fieldSbyteArray = null;
        }
    }
    /// <summary>
    /// Each inner list becomes its own array with its own length, so the rows may differ in length.
    /// For example, [[1,2],[3]] gives rows of length 2 and 1.
    /// </summary>
    public static void ParseSbyteMultiArray(Dictionary<string, object> dictionary, string stName, ref sbyte[][] fieldSbyteArray, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dicArray = (List<object>)dictionary[stName];
            fieldSbyteArray = new sbyte[dicArray.Count][];
            int idx = 0;
            foreach (var item in dicArray)
            {
                // Every element of the outer list must itself be a List<object>. Otherwise the
                // cast throws and the whole parse stops.
                List<object> subArray = (List<object>)dicArray[idx];
                fieldSbyteArray[idx] = new sbyte[subArray.Count];
                int subIdx = 0;
                foreach (var subItem in subArray)
                {
                    // Errors are named by both indices. A bad value in the second element of the
                    // first row is logged as "name[0][1]".
                    ParseSbyte_Core(subArray[subIdx], stName + "[" + idx + "][" + subIdx + "]", ref fieldSbyteArray[idx][subIdx], ref stringBuilder);
                    ++subIdx;
                }
                ++idx;
            }
        }
        else
        {
            fieldSbyteArray = null;
        }
    }

    private static void ParseShort_Core(object item, string stName, ref short fieldShort, ref StringBuilder stringBuilder)
    {
        // short holds -32768 to 32767. A value outside that range, such as "40000", fails, leaves
        // 0 in the field and is logged.
        if (!short.TryParse(item.ToString(), out fieldShort))
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    public static void ParseShort(Dictionary<string, object> dictionary, string stName, ref short fieldShort, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            ParseShort_Core(dictionary[stName], stName, ref fieldShort, ref stringBuilder);
        }
        else
        {
            fieldShort = 0;
        }
    }
    public static void ParseShortArray(Dictionary<string, object> dictionary, string stName, ref short[] fieldShortArray, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dicArray = (List<object>)dictionary[stName];
            fieldShortArray = new short[dicArray.Count];
            int idx = 0;
            foreach (var item in dicArray)
            {
                ParseShort_Core(dicArray[idx], stName + "[" + idx + "]", ref fieldShortArray[idx], ref stringBuilder);
                ++idx;
            }
        }
        else
        {
            fieldShortArray = null;
        }
    }
    public static void ParseShortMultiArray(Dictionary<string, object> dictionary, string stName, ref short[][] fieldShortArray, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dicArray = (List<object>)dictionary[stName];
            fieldShortArray = new short[dicArray.Count][];
            int idx = 0;
            foreach (var item in dicArray)
            {
                List<object> subArray = (List<object>)dicArray[idx];
                fieldShortArray[idx] = new short[subArray.Count];
                int subIdx = 0;
                foreach (var subItem in subArray)
                {
                    ParseShort_Core(subArray[subIdx], stName + "[" + idx + "][" + subIdx + "]", ref fieldShortArray[idx][subIdx], ref stringBuilder);
                    ++subIdx;
                }
                ++idx;
            }
        }
        else
        {
            fieldShortArray = null;
        }
    }

    private static void ParseInt_Core(object item, string stName, ref int fieldInt, ref StringBuilder stringBuilder)
    {
        // Parsing goes through the value's text, so integer text such as "12" converts. Text with
        // a decimal point, such as "12.5", or a value above 2147483647 fails, leaves 0 in the
        // field and is logged.
        if (!int.TryParse(item.ToString(), out fieldInt))
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    public static void ParseInt(Dictionary<string, object> dictionary, string stName, ref int fieldInt, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            ParseInt_Core(dictionary[stName], stName, ref fieldInt, ref stringBuilder);
        }
        else
        {
            fieldInt = 0;
        }
    }
    /// <summary>
    /// The array is sized from the list count before any element is parsed. An element that fails
    /// stays 0 at its index, so the other indices keep their positions.
    /// </summary>
    public static void ParseIntArray(Dictionary<string, object> dictionary, string stName, ref int[] fieldIntArray, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dicArray = (List<object>)dictionary[stName];
            fieldIntArray = new int[dicArray.Count];
            int idx = 0;
            foreach (var item in dicArray)
            {
                ParseInt_Core(dicArray[idx], stName + "[" + idx + "]", ref fieldIntArray[idx], ref stringBuilder);
                ++idx;
            }
        }
        else
        {
            fieldIntArray = null;
        }
    }
    public static void ParseIntMultiArray(Dictionary<string, object> dictionary, string stName, ref int[][] fieldIntArray, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dicArray = (List<object>)dictionary[stName];
            fieldIntArray = new int[dicArray.Count][];
            int idx = 0;
            foreach (var item in dicArray)
            {
                List<object> subArray = (List<object>)dicArray[idx];
                fieldIntArray[idx] = new int[subArray.Count];
                int subIdx = 0;
                foreach (var subItem in subArray)
                {
                    ParseInt_Core(subArray[subIdx], stName + "[" + idx + "][" + subIdx + "]", ref fieldIntArray[idx][subIdx], ref stringBuilder);
                    ++subIdx;
                }
                ++idx;
            }
        }
        else
        {
            fieldIntArray = null;
        }
    }

    private static void ParseLong_Core(object item, string stName, ref long fieldLong, ref StringBuilder stringBuilder)
    {
        // long covers values of up to 19 digits. Text that holds more digits than that fails the
        // same way, leaves 0 and is logged.
        if (!long.TryParse(item.ToString(), out fieldLong))
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    public static void ParseLong(Dictionary<string, object> dictionary, string stName, ref long fieldLong, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            ParseLong_Core(dictionary[stName], stName, ref fieldLong, ref stringBuilder);
        }
        else
        {
            fieldLong = 0;
        }
    }
    public static void ParseLongArray(Dictionary<string, object> dictionary, string stName, ref long[] fieldLongArray, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dicArray = (List<object>)dictionary[stName];
            fieldLongArray = new long[dicArray.Count];
            int idx = 0;
            foreach (var item in dicArray)
            {
                ParseLong_Core(dicArray[idx], stName + "[" + idx + "]", ref fieldLongArray[idx], ref stringBuilder);
                ++idx;
            }
        }
        else
        {
            fieldLongArray = null;
        }
    }
    public static void ParseLongMultiArray(Dictionary<string, object> dictionary, string stName, ref long[][] fieldLongArray, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dicArray = (List<object>)dictionary[stName];
            fieldLongArray = new long[dicArray.Count][];
            int idx = 0;
            foreach (var item in dicArray)
            {
                List<object> subArray = (List<object>)dicArray[idx];
                fieldLongArray[idx] = new long[subArray.Count];
                int subIdx = 0;
                foreach (var subItem in subArray)
                {
                    ParseLong_Core(subArray[subIdx], stName + "[" + idx + "][" + subIdx + "]", ref fieldLongArray[idx][subIdx], ref stringBuilder);
                    ++subIdx;
                }
                ++idx;
            }
        }
        else
        {
            fieldLongArray = null;
        }
    }

#if PARSEBYTE_CORE_REPEAT
    // Repeat of ParseByte_Core in ServerResponseParseHelper_UnsignedFloatDateFields.cs (same
    // body), where the ParseByte family lives; only that copy is built.
    private static void ParseByte_Core(object item, string stName, ref byte fieldByte, ref StringBuilder stringBuilder)
    {
        // byte holds only 0 to 255, so a negative value such as "-1" fails, leaves 0 in the field
        // and is logged.
        if (!byte.TryParse(item.ToString(), out fieldByte))
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
#endif
}
