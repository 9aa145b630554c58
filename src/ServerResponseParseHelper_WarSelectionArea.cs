/*
 * Turns dictionaries built from server JSON into war-selection data objects, with one family of
 * methods per type. A private Core method copies each named key into a field through ParseInt,
 * ParseString, ParseLong or a nested parse call. The public single, array and array-of-array
 * methods look up a key, allocate the target and hand each element's dictionary to that Core.
 * Nesting runs through calls between families: an AreaSiege holds AreaSiegeList entries, which in
 * turn hold AreaNation and AreaSiegeHistory arrays, and a LevelList holds a schedule array. One
 * StringBuilder is passed by ref through every call, and each public method appends a "convert
 * error" line to it and leaves its target untouched when its key is absent.
 */
using System;
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
    /// <summary>
    /// Server response JSON data unmarshalling helper (for single-level nested structure array)
    /// <summary>
    public static void ParseStructArray_SSvWarSelectionBattleScheduleBattleAreaOther(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionBattleScheduleBattleAreaOther[] target, ref StringBuilder stringBuilder)
    {
        // The key check is the only validation done here. A present key is assumed to hold a
        // List<object> whose elements are dictionaries, and any other non-null shape makes the
        // casts below throw InvalidCastException rather than log an error.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            // The array is sized from the list before it is filled, so an empty JSON array yields
            // a zero-length array rather than an untouched target. A list of three entries gives
            // indices 0 to 2.
            target = new SSvWarSelectionBattleScheduleBattleAreaOther[aList.Count];
            // i is kept by hand beside foreach and advances once per element, so list position k
            // always lands in target[k] and the server's order is kept.
            Int32 i = 0;
            foreach (object element in aList)
            {
                // Each slot gets a fresh instance before Core fills it, so any field whose key is
                // absent from this element keeps the new instance's default.
                target[i] = new SSvWarSelectionBattleScheduleBattleAreaOther();
                Dictionary<string, object> ab = (Dictionary<string, object>)element;
                // The slot is passed by ref so Core writes straight into the array element.
                // Filling a local copy instead would leave a value-type element unfilled.
                ParseStruct_SSvWarSelectionBattleScheduleBattleAreaOther_Core(ab, ref target[i], ref stringBuilder);
                ++i;
            }
        }
        else
        {
            // With the key absent, target keeps whatever the caller passed in and the caller's
            // parsing goes on. The appended line, such as "convert error area" when stName is
            // area, is the only trace.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure array)
    /// <summary>
    public static void ParseStructArrayArray_SSvWarSelectionBattleScheduleBattleAreaOther(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionBattleScheduleBattleAreaOther[][] target, ref StringBuilder stringBuilder)
    {
        // This variant expects a JSON array of arrays of objects. Only the outer key is checked,
        // and the inner lists are assumed to be present.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            // Only the outer dimension is allocated here, and each row is created inside the loop,
            // so rows may differ in length. For example, [[a,b],[c]] gives target[0] of length 2
            // and target[1] of length 1.
            target = new SSvWarSelectionBattleScheduleBattleAreaOther[aList.Count][];
            Int32 i = 0;
            // The declared type of the foreach variable casts each outer element to List<object>,
            // so an outer element that is an object or a scalar throws InvalidCastException.
            foreach (List<object> element in aList)
            {
                // An empty inner list produces a zero-length row, not a null one.
                target[i] = new SSvWarSelectionBattleScheduleBattleAreaOther[element.Count];
                // j is declared inside the outer loop, so it restarts at 0 for every row.
                Int32 j = 0;
                foreach (object element2 in element)
                {
                    target[i][j] = new SSvWarSelectionBattleScheduleBattleAreaOther();
                    Dictionary<string, object> ab = (Dictionary<string, object>)element2;
                    // Both indices go by ref, so Core fills the element in place within its row.
                    ParseStruct_SSvWarSelectionBattleScheduleBattleAreaOther_Core(ab, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                // i moves on only after a whole row is filled, which keeps the outer list order.
                ++i;
            }
        }
        else
        {
            // This is the same fallback as the flat variant: the jagged target stays as passed,
            // and a single line is logged for the whole structure.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure (inner function))
    /// <summary>
    private static void ParseStruct_SSvWarSelectionAreaSiege_Core(Dictionary<string, object> dictionary,
                        ref SSvWarSelectionAreaSiege target, ref StringBuilder stringBuilder)
    {
        // Core takes the object's own dictionary, not its parent, and makes no key check of its
        // own. Each field key is handed to the called helper.
        ParseInt(dictionary, "area_type", ref target.area_type, ref stringBuilder);
        // area is filled through the SSvWarSelectionAreaSiegeList array helper further down, so
        // one siege recursively parses its areas and, through them, their nation lists and
        // histories. A missing area key logs "convert error area" and leaves target.area as the
        // fresh instance had it.
        ParseStructArray_SSvWarSelectionAreaSiegeList(dictionary, "area", ref target.area, ref stringBuilder);
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure)
    /// <summary>
    public static void ParseStruct_SSvWarSelectionAreaSiege(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionAreaSiege target, ref StringBuilder stringBuilder)
    {
        // Unlike Core, this method receives the parent dictionary and looks up the child object
        // under stName.
        if (dictionary.ContainsKey(stName) == true)
        {
            // A fresh instance replaces target before Core runs. Core therefore always has an
            // instance to fill, and no value from an earlier parse survives in a field whose key
            // is missing.
            target = new SSvWarSelectionAreaSiege();
            // The value under stName must be a JSON object. An array or a scalar there throws
            // InvalidCastException.
            Dictionary<string, object> stDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvWarSelectionAreaSiege_Core(stDictionary, ref target, ref stringBuilder);
        }
        else
        {
            // On a missing key the earlier target is kept, so a caller has to check the
            // StringBuilder to know whether target was refreshed.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArray_SSvWarSelectionAreaSiege(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionAreaSiege[] target, ref StringBuilder stringBuilder)
    {
        // For a response with two sieges, the loop below runs with i = 0 and then i = 1, and each
        // element is parsed on its own through the same Core.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            // target is assigned here, before any element is parsed. If a later cast throws, the
            // caller is left with this array holding only the elements filled so far.
            target = new SSvWarSelectionAreaSiege[aList.Count];
            Int32 i = 0;
            foreach (object element in aList)
            {
                target[i] = new SSvWarSelectionAreaSiege();
                // Each list element must be a dictionary, and the cast throws for anything else.
                Dictionary<string, object> ab = (Dictionary<string, object>)element;
                // Errors from every siege, and from the areas nested inside it, go to the one
                // shared StringBuilder, so a single pass collects all messages in parsing order.
                ParseStruct_SSvWarSelectionAreaSiege_Core(ab, ref target[i], ref stringBuilder);
                ++i;
            }
        }
        else
        {
            // A missing siege list logs its key once, and the areas beneath it are not visited at
            // all.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArrayArray_SSvWarSelectionAreaSiege(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionAreaSiege[][] target, ref StringBuilder stringBuilder)
    {
        // This is the jagged form of the siege array, where each row is a separate list of siege
        // objects.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            // The outer array reaches the caller before any row exists. If a row fails its cast,
            // the rows after it stay null.
            target = new SSvWarSelectionAreaSiege[aList.Count][];
            Int32 i = 0;
            foreach (List<object> element in aList)
            {
                // Row length comes from that row's own list, so a row of three sieges gets a
                // target[i] of length 3.
                target[i] = new SSvWarSelectionAreaSiege[element.Count];
                Int32 j = 0;
                foreach (object element2 in element)
                {
                    target[i][j] = new SSvWarSelectionAreaSiege();
                    Dictionary<string, object> ab = (Dictionary<string, object>)element2;
                    // Each element still runs the full siege recursion, so every area, nation
                    // entry and history entry beneath it is parsed.
                    ParseStruct_SSvWarSelectionAreaSiege_Core(ab, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        }
        else
        {
            // The jagged target is left as the caller passed it.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure (inner function))
    /// <summary>
    private static void ParseStruct_SSvWarSelectionAreaSiegeList_Core(Dictionary<string, object> dictionary,
                        ref SSvWarSelectionAreaSiegeList target, ref StringBuilder stringBuilder)
    {
        // The reads below write distinct fields and do not depend on each other, so their order
        // can change without changing the result.
        ParseInt(dictionary, "area_id", ref target.area_id, ref stringBuilder);
        ParseString(dictionary, "area_name", ref target.area_name, ref stringBuilder);
        // nation_id and nation_detail_id also appear in each AreaNation and AreaSiegeHistory
        // entry. Each is read from its own dictionary level, so the area's values and its entries'
        // values never overwrite one another.
        ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
        ParseInt(dictionary, "nation_detail_id", ref target.nation_detail_id, ref stringBuilder);
        // nation_list and history are the two arrays that make this the deepest level of the siege
        // tree: AreaSiege, then area[], then nation_list[] and history[].
        ParseStructArray_SSvWarSelectionAreaNation(dictionary, "nation_list", ref target.nation_list, ref stringBuilder);
        // A missing history key logs "convert error history" and does not affect nation_list,
        // which has already been parsed on the line above.
        ParseStructArray_SSvWarSelectionAreaSiegeHistory(dictionary, "history", ref target.history, ref stringBuilder);
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure)
    /// <summary>
    public static void ParseStruct_SSvWarSelectionAreaSiegeList(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionAreaSiegeList target, ref StringBuilder stringBuilder)
    {
        // This helper parses one area given as a lone object. The siege path itself reaches this
        // type only through the array helper below.
        if (dictionary.ContainsKey(stName) == true)
        {
            // The fresh instance means nation_list and history start from the new instance's state
            // rather than from an earlier area's arrays.
            target = new SSvWarSelectionAreaSiegeList();
            Dictionary<string, object> stDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvWarSelectionAreaSiegeList_Core(stDictionary, ref target, ref stringBuilder);
        }
        else
        {
            // The area object is not created, so target keeps its earlier contents.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArray_SSvWarSelectionAreaSiegeList(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionAreaSiegeList[] target, ref StringBuilder stringBuilder)
    {
        // AreaSiege's Core calls this helper for its area key, so on that path a missing list logs
        // "convert error area".
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            // Four areas in the response give an array of four, filled in server order.
            target = new SSvWarSelectionAreaSiegeList[aList.Count];
            Int32 i = 0;
            foreach (object element in aList)
            {
                target[i] = new SSvWarSelectionAreaSiegeList();
                Dictionary<string, object> ab = (Dictionary<string, object>)element;
                // Each call recurses into that area's own nation_list and history, so the work per
                // element grows with those inner lists.
                ParseStruct_SSvWarSelectionAreaSiegeList_Core(ab, ref target[i], ref stringBuilder);
                ++i;
            }
        }
        else
        {
            // Only the area key is reported here, and no nation or history lines follow for it.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArrayArray_SSvWarSelectionAreaSiegeList(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionAreaSiegeList[][] target, ref StringBuilder stringBuilder)
    {
        // This is the jagged form of the area array, where each row is a list of area objects with
        // their nested lists.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            // Rows are created one at a time below, so each can have its own length.
            target = new SSvWarSelectionAreaSiegeList[aList.Count][];
            Int32 i = 0;
            foreach (List<object> element in aList)
            {
                // An empty inner list gives a zero-length row.
                target[i] = new SSvWarSelectionAreaSiegeList[element.Count];
                Int32 j = 0;
                foreach (object element2 in element)
                {
                    target[i][j] = new SSvWarSelectionAreaSiegeList();
                    Dictionary<string, object> ab = (Dictionary<string, object>)element2;
                    // Each cell runs the full area recursion through the shared Core.
                    ParseStruct_SSvWarSelectionAreaSiegeList_Core(ab, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        }
        else
        {
            // The jagged target stays as passed in.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure (inner function))
    /// <summary>
    private static void ParseStruct_SSvWarSelectionAreaNation_Core(Dictionary<string, object> dictionary,
                        ref SSvWarSelectionAreaNation target, ref StringBuilder stringBuilder)
    {
        // This type has no nested arrays, so its Core ends the recursion that began at AreaSiege
        // on the nation_list branch.
        ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
        ParseInt(dictionary, "nation_detail_id", ref target.nation_detail_id, ref stringBuilder);
        // win_num is read the same way as the ids, as a plain int with no derived value.
        ParseInt(dictionary, "win_num", ref target.win_num, ref stringBuilder);
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure)
    /// <summary>
    public static void ParseStruct_SSvWarSelectionAreaNation(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionAreaNation target, ref StringBuilder stringBuilder)
    {
        // This helper reads one nation entry found under stName in the parent dictionary.
        if (dictionary.ContainsKey(stName) == true)
        {
            // The new instance keeps an earlier entry's values out of this one.
            target = new SSvWarSelectionAreaNation();
            Dictionary<string, object> stDictionary = (Dictionary<string, object>)dictionary[stName];
            // The cast requires the value to be a JSON object.
            ParseStruct_SSvWarSelectionAreaNation_Core(stDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArray_SSvWarSelectionAreaNation(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionAreaNation[] target, ref StringBuilder stringBuilder)
    {
        // AreaSiegeList's Core calls this helper with stName set to nation_list, so a missing list
        // logs "convert error nation_list".
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            // An area listing two nations yields a two-element array. An empty nation_list yields
            // zero elements and no error line.
            target = new SSvWarSelectionAreaNation[aList.Count];
            Int32 i = 0;
            foreach (object element in aList)
            {
                target[i] = new SSvWarSelectionAreaNation();
                Dictionary<string, object> ab = (Dictionary<string, object>)element;
                // Each entry fills the three flat fields of its own slot.
                ParseStruct_SSvWarSelectionAreaNation_Core(ab, ref target[i], ref stringBuilder);
                ++i;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArrayArray_SSvWarSelectionAreaNation(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionAreaNation[][] target, ref StringBuilder stringBuilder)
    {
        // This is the jagged form of the nation list, where each row is a separate list of
        // entries.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            target = new SSvWarSelectionAreaNation[aList.Count][];
            Int32 i = 0;
            foreach (List<object> element in aList)
            {
                // Row length follows that row's own list.
                target[i] = new SSvWarSelectionAreaNation[element.Count];
                Int32 j = 0;
                foreach (object element2 in element)
                {
                    target[i][j] = new SSvWarSelectionAreaNation();
                    Dictionary<string, object> ab = (Dictionary<string, object>)element2;
                    // The element is filled in place through both indices.
                    ParseStruct_SSvWarSelectionAreaNation_Core(ab, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure (inner function))
    /// <summary>
    private static void ParseStruct_SSvWarSelectionAreaSiegeHistory_Core(Dictionary<string, object> dictionary,
                        ref SSvWarSelectionAreaSiegeHistory target, ref StringBuilder stringBuilder)
    {
        // Like AreaNation, this type ends a recursion branch. It is the history counterpart and
        // has no nested arrays.
        ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
        ParseInt(dictionary, "nation_detail_id", ref target.nation_detail_id, ref stringBuilder);
        // view_date is kept as a string exactly as received, and no date parsing happens here. By
        // contrast, battle_end_dt in DailyBattle goes through ParseLong.
        ParseString(dictionary, "view_date", ref target.view_date, ref stringBuilder);
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure)
    /// <summary>
    public static void ParseStruct_SSvWarSelectionAreaSiegeHistory(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionAreaSiegeHistory target, ref StringBuilder stringBuilder)
    {
        // This helper reads one history entry under stName, not the whole history list.
        if (dictionary.ContainsKey(stName) == true)
        {
            // The fresh instance keeps an earlier entry's view_date from carrying over.
            target = new SSvWarSelectionAreaSiegeHistory();
            Dictionary<string, object> stDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvWarSelectionAreaSiegeHistory_Core(stDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArray_SSvWarSelectionAreaSiegeHistory(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionAreaSiegeHistory[] target, ref StringBuilder stringBuilder)
    {
        // AreaSiegeList's Core calls this helper with stName set to history.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            // Three history entries give an array of three in server order. An empty list gives a
            // zero-length array with no error.
            target = new SSvWarSelectionAreaSiegeHistory[aList.Count];
            Int32 i = 0;
            foreach (object element in aList)
            {
                target[i] = new SSvWarSelectionAreaSiegeHistory();
                Dictionary<string, object> ab = (Dictionary<string, object>)element;
                // Each entry is filled in place in its slot.
                ParseStruct_SSvWarSelectionAreaSiegeHistory_Core(ab, ref target[i], ref stringBuilder);
                ++i;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArrayArray_SSvWarSelectionAreaSiegeHistory(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionAreaSiegeHistory[][] target, ref StringBuilder stringBuilder)
    {
        // This is the jagged history form, where each row is its own list of entries.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            target = new SSvWarSelectionAreaSiegeHistory[aList.Count][];
            Int32 i = 0;
            foreach (List<object> element in aList)
            {
                // Rows can differ in length, following each inner list.
                target[i] = new SSvWarSelectionAreaSiegeHistory[element.Count];
                Int32 j = 0;
                foreach (object element2 in element)
                {
                    target[i][j] = new SSvWarSelectionAreaSiegeHistory();
                    Dictionary<string, object> ab = (Dictionary<string, object>)element2;
                    // Both indices go by ref, so the entry is filled where it sits.
                    ParseStruct_SSvWarSelectionAreaSiegeHistory_Core(ab, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure (inner function))
    /// <summary>
    private static void ParseStruct_SSvWarSelectionDailyBattle_Core(Dictionary<string, object> dictionary,
                        ref SSvWarSelectionDailyBattle target, ref StringBuilder stringBuilder)
    {
        // Ints, strings and longs are read with three different helpers. Each helper's ref
        // parameter must match the field type exactly, so changing a field's type means changing
        // its call too.
        ParseInt(dictionary, "battle_id", ref target.battle_id, ref stringBuilder);
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseString(dictionary, "pic_id", ref target.pic_id, ref stringBuilder);
        ParseInt(dictionary, "map_type", ref target.map_type, ref stringBuilder);
        ParseInt(dictionary, "daily_type", ref target.daily_type, ref stringBuilder);
        ParseInt(dictionary, "daily_point", ref target.daily_point, ref stringBuilder);
        ParseInt(dictionary, "daily_point_max", ref target.daily_point_max, ref stringBuilder);
        // daily_point_surplus_sec and battle_end_dt are the only fields here read with ParseLong.
        // Switching either one to ParseInt would also require changing its field type, because a
        // ref argument must match its parameter type exactly.
        ParseLong(dictionary, "daily_point_surplus_sec", ref target.daily_point_surplus_sec, ref stringBuilder);
        ParseLong(dictionary, "battle_end_dt", ref target.battle_end_dt, ref stringBuilder);
        // begin_info is a single nested object, not an array, so it goes through the single-object
        // helper. That helper finds it by key inside this same dictionary.
        ParseStruct_SSvWarSelectionBattleScheduleBeginInfo(dictionary, "begin_info", ref target.begin_info, ref stringBuilder);
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure)
    /// <summary>
    public static void ParseStruct_SSvWarSelectionDailyBattle(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionDailyBattle target, ref StringBuilder stringBuilder)
    {
        // This helper reads one daily battle stored under stName as an object.
        if (dictionary.ContainsKey(stName) == true)
        {
            // The fresh instance gives begin_info and every other field a clean start before Core
            // fills them.
            target = new SSvWarSelectionDailyBattle();
            Dictionary<string, object> stDictionary = (Dictionary<string, object>)dictionary[stName];
            // Core also parses the nested begin_info, so this one call covers the whole battle
            // object.
            ParseStruct_SSvWarSelectionDailyBattle_Core(stDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArray_SSvWarSelectionDailyBattle(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionDailyBattle[] target, ref StringBuilder stringBuilder)
    {
        // This helper reads a list of daily battles, one object per element.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            // Five battles from the server give a five-element array in the same order. An empty
            // list gives a zero-length array.
            target = new SSvWarSelectionDailyBattle[aList.Count];
            Int32 i = 0;
            foreach (object element in aList)
            {
                target[i] = new SSvWarSelectionDailyBattle();
                Dictionary<string, object> ab = (Dictionary<string, object>)element;
                // Each battle's begin_info is parsed inside its own Core call.
                ParseStruct_SSvWarSelectionDailyBattle_Core(ab, ref target[i], ref stringBuilder);
                ++i;
            }
        }
        else
        {
            // A missing list leaves target as passed, and none of the nested begin_info objects
            // are read.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArrayArray_SSvWarSelectionDailyBattle(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionDailyBattle[][] target, ref StringBuilder stringBuilder)
    {
        // This is the jagged form, where each row is a separate list of daily battles.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            target = new SSvWarSelectionDailyBattle[aList.Count][];
            Int32 i = 0;
            foreach (List<object> element in aList)
            {
                // Each row is sized from its own inner list.
                target[i] = new SSvWarSelectionDailyBattle[element.Count];
                Int32 j = 0;
                foreach (object element2 in element)
                {
                    target[i][j] = new SSvWarSelectionDailyBattle();
                    Dictionary<string, object> ab = (Dictionary<string, object>)element2;
                    // Each cell runs the full Core, including begin_info.
                    ParseStruct_SSvWarSelectionDailyBattle_Core(ab, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure (inner function))
    /// <summary>
    private static void ParseStruct_SSvWarSelectionBattleQuick_Core(Dictionary<string, object> dictionary,
                        ref SSvWarSelectionBattleQuick target, ref StringBuilder stringBuilder)
    {
        // This Core reads the same daily_point, daily_point_max and daily_point_surplus_sec keys
        // as DailyBattle, with the same ParseInt and ParseLong split, so both types agree on how
        // those values are typed.
        ParseString(dictionary, "pic_id", ref target.pic_id, ref stringBuilder);
        ParseInt(dictionary, "daily_point", ref target.daily_point, ref stringBuilder);
        ParseInt(dictionary, "daily_point_max", ref target.daily_point_max, ref stringBuilder);
        ParseLong(dictionary, "daily_point_surplus_sec", ref target.daily_point_surplus_sec, ref stringBuilder);
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure)
    /// <summary>
    public static void ParseStruct_SSvWarSelectionBattleQuick(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionBattleQuick target, ref StringBuilder stringBuilder)
    {
        // This helper reads one quick-battle object under stName.
        if (dictionary.ContainsKey(stName) == true)
        {
            // A new instance is created first so Core has a target to fill.
            target = new SSvWarSelectionBattleQuick();
            Dictionary<string, object> stDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvWarSelectionBattleQuick_Core(stDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArray_SSvWarSelectionBattleQuick(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionBattleQuick[] target, ref StringBuilder stringBuilder)
    {
        // This helper reads a list of quick-battle objects, one per element.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            // The array length equals the list count, so an empty list gives an empty array.
            target = new SSvWarSelectionBattleQuick[aList.Count];
            Int32 i = 0;
            foreach (object element in aList)
            {
                target[i] = new SSvWarSelectionBattleQuick();
                Dictionary<string, object> ab = (Dictionary<string, object>)element;
                // The slot is filled in place by ref.
                ParseStruct_SSvWarSelectionBattleQuick_Core(ab, ref target[i], ref stringBuilder);
                ++i;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArrayArray_SSvWarSelectionBattleQuick(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionBattleQuick[][] target, ref StringBuilder stringBuilder)
    {
        // This is the jagged form of the quick-battle array.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            target = new SSvWarSelectionBattleQuick[aList.Count][];
            Int32 i = 0;
            foreach (List<object> element in aList)
            {
                // Each row follows the length of its own inner list.
                target[i] = new SSvWarSelectionBattleQuick[element.Count];
                Int32 j = 0;
                foreach (object element2 in element)
                {
                    target[i][j] = new SSvWarSelectionBattleQuick();
                    Dictionary<string, object> ab = (Dictionary<string, object>)element2;
                    // Each element is filled in place through both indices.
                    ParseStruct_SSvWarSelectionBattleQuick_Core(ab, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure (inner function))
    /// <summary>
    private static void ParseStruct_SSvWarSelectionArena_Core(Dictionary<string, object> dictionary,
                        ref SSvWarSelectionArena target, ref StringBuilder stringBuilder)
    {
        // free_energy and buy_energy are copied as separate ints, and nothing here sums or
        // compares them.
        ParseString(dictionary, "pic_id", ref target.pic_id, ref stringBuilder);
        ParseInt(dictionary, "free_energy", ref target.free_energy, ref stringBuilder);
        ParseInt(dictionary, "buy_energy", ref target.buy_energy, ref stringBuilder);
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure)
    /// <summary>
    public static void ParseStruct_SSvWarSelectionArena(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionArena target, ref StringBuilder stringBuilder)
    {
        // This helper reads one arena object under stName.
        if (dictionary.ContainsKey(stName) == true)
        {
            // The fresh instance means a missing energy key cannot leave an earlier arena's value
            // behind.
            target = new SSvWarSelectionArena();
            Dictionary<string, object> stDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvWarSelectionArena_Core(stDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArray_SSvWarSelectionArena(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionArena[] target, ref StringBuilder stringBuilder)
    {
        // This helper reads a list of arena objects.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            // Two arenas give indices 0 and 1, filled in list order.
            target = new SSvWarSelectionArena[aList.Count];
            Int32 i = 0;
            foreach (object element in aList)
            {
                target[i] = new SSvWarSelectionArena();
                Dictionary<string, object> ab = (Dictionary<string, object>)element;
                // Each slot is written in place through ref.
                ParseStruct_SSvWarSelectionArena_Core(ab, ref target[i], ref stringBuilder);
                ++i;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArrayArray_SSvWarSelectionArena(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionArena[][] target, ref StringBuilder stringBuilder)
    {
        // This is the jagged form, where each row is a separate list of arena objects.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            target = new SSvWarSelectionArena[aList.Count][];
            Int32 i = 0;
            foreach (List<object> element in aList)
            {
                // Each row is sized from its own inner list.
                target[i] = new SSvWarSelectionArena[element.Count];
                Int32 j = 0;
                foreach (object element2 in element)
                {
                    target[i][j] = new SSvWarSelectionArena();
                    Dictionary<string, object> ab = (Dictionary<string, object>)element2;
                    // Both indices go by ref into Core.
                    ParseStruct_SSvWarSelectionArena_Core(ab, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure (inner function))
    /// <summary>
    private static void ParseStruct_SSvWarSelectionEvent_Core(Dictionary<string, object> dictionary,
                        ref SSvWarSelectionEvent target, ref StringBuilder stringBuilder)
    {
        // Event has no nested objects, so filling it takes a single Core pass with no recursion.
        // banner_name, event_url and event_name are kept as strings as received.
        ParseString(dictionary, "banner_name", ref target.banner_name, ref stringBuilder);
        ParseString(dictionary, "event_url", ref target.event_url, ref stringBuilder);
        // flag_banner_active is read as an int rather than a bool, so the server's numeric value
        // is stored unchanged.
        ParseInt(dictionary, "flag_banner_active", ref target.flag_banner_active, ref stringBuilder);
        ParseInt(dictionary, "next_point", ref target.next_point, ref stringBuilder);
        ParseInt(dictionary, "event_id", ref target.event_id, ref stringBuilder);
        ParseString(dictionary, "event_name", ref target.event_name, ref stringBuilder);
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure)
    /// <summary>
    public static void ParseStruct_SSvWarSelectionEvent(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionEvent target, ref StringBuilder stringBuilder)
    {
        // This helper reads one event object under stName.
        if (dictionary.ContainsKey(stName) == true)
        {
            // The new instance ensures the six fields come only from this event's dictionary, or
            // from the defaults.
            target = new SSvWarSelectionEvent();
            Dictionary<string, object> stDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvWarSelectionEvent_Core(stDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArray_SSvWarSelectionEvent(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionEvent[] target, ref StringBuilder stringBuilder)
    {
        // This helper reads a list of event objects, one per element.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            // Three events give an array of three. An empty list gives a zero-length array with no
            // error line.
            target = new SSvWarSelectionEvent[aList.Count];
            Int32 i = 0;
            foreach (object element in aList)
            {
                target[i] = new SSvWarSelectionEvent();
                Dictionary<string, object> ab = (Dictionary<string, object>)element;
                // Each event is filled in place in its slot.
                ParseStruct_SSvWarSelectionEvent_Core(ab, ref target[i], ref stringBuilder);
                ++i;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArrayArray_SSvWarSelectionEvent(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionEvent[][] target, ref StringBuilder stringBuilder)
    {
        // This is the jagged form of the event array.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            target = new SSvWarSelectionEvent[aList.Count][];
            Int32 i = 0;
            foreach (List<object> element in aList)
            {
                // Each row length follows its own inner list.
                target[i] = new SSvWarSelectionEvent[element.Count];
                Int32 j = 0;
                foreach (object element2 in element)
                {
                    target[i][j] = new SSvWarSelectionEvent();
                    Dictionary<string, object> ab = (Dictionary<string, object>)element2;
                    // The element is filled where it sits, through both indices.
                    ParseStruct_SSvWarSelectionEvent_Core(ab, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure (inner function))
    /// <summary>
    private static void ParseStruct_SSvWarSelectionLevelList_Core(Dictionary<string, object> dictionary,
                        ref SSvWarSelectionLevelList target, ref StringBuilder stringBuilder)
    {
        // level_min and level_max are copied without any check that the minimum does not exceed
        // the maximum.
        ParseInt(dictionary, "level_min", ref target.level_min, ref stringBuilder);
        ParseInt(dictionary, "level_max", ref target.level_max, ref stringBuilder);
        // sche_level_idx is stored as a raw int, and nothing here checks it against the length of
        // schedule.
        ParseInt(dictionary, "sche_level_idx", ref target.sche_level_idx, ref stringBuilder);
        // schedule goes through the LevelSelectSchedule array helper, so each level band carries
        // its own schedule array, parsed with the same shared StringBuilder.
        ParseStructArray_SSvWarSelectionLevelSelectSchedule(dictionary, "schedule", ref target.schedule, ref stringBuilder);
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure)
    /// <summary>
    public static void ParseStruct_SSvWarSelectionLevelList(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionLevelList target, ref StringBuilder stringBuilder)
    {
        // This helper reads one level band under stName, including its schedule array.
        if (dictionary.ContainsKey(stName) == true)
        {
            // The fresh instance keeps an earlier band's schedule from being reused.
            target = new SSvWarSelectionLevelList();
            Dictionary<string, object> stDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvWarSelectionLevelList_Core(stDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArray_SSvWarSelectionLevelList(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionLevelList[] target, ref StringBuilder stringBuilder)
    {
        // This helper reads a list of level bands, each with its own schedule.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            // Three bands give an array of three in server order, and each band's schedule is
            // parsed in turn.
            target = new SSvWarSelectionLevelList[aList.Count];
            Int32 i = 0;
            foreach (object element in aList)
            {
                target[i] = new SSvWarSelectionLevelList();
                Dictionary<string, object> ab = (Dictionary<string, object>)element;
                // Each Core call also parses that band's schedule list.
                ParseStruct_SSvWarSelectionLevelList_Core(ab, ref target[i], ref stringBuilder);
                ++i;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Server response JSON data unmarshalling helper (for multi-level nested structure structure array)
    /// <summary>
    public static void ParseStructArrayArray_SSvWarSelectionLevelList(Dictionary<string, object> dictionary,
                            string stName, ref SSvWarSelectionLevelList[][] target, ref StringBuilder stringBuilder)
    {
        // This is the jagged form of the level-band array.
        if (dictionary.ContainsKey(stName) == true)
        {
            List<object> aList = (List<object>)dictionary[stName];
            target = new SSvWarSelectionLevelList[aList.Count][];
            Int32 i = 0;
            foreach (List<object> element in aList)
            {
                // Each row follows the length of its own inner list.
                target[i] = new SSvWarSelectionLevelList[element.Count];
                Int32 j = 0;
                foreach (object element2 in element)
                {
                    target[i][j] = new SSvWarSelectionLevelList();
                    Dictionary<string, object> ab = (Dictionary<string, object>)element2;
                    // Each cell runs the full band parse, schedule included.
                    ParseStruct_SSvWarSelectionLevelList_Core(ab, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        }
        else
        {
            // The jagged target is left as the caller passed it, and one line is logged.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
}
