/*
 * Turns loosely typed server response data, made of nested Dictionary<string, object> and
 * List<object> values, into SSv* objects, with one region per type. In each region a private Core
 * method fills an instance that already exists, one field at a time, through typed helpers such as
 * ParseInt and ParseString. Three public entry points per region look up a named key and build a
 * single instance, a one-dimensional array or a jagged array, then hand each element to Core.
 * Composite Core methods call the public entry points of other regions, so SSvUnit pulls in
 * SSvUnitCost, SSvMobileSuitRef, SSvSupporterRef and SSvSupporterSkillCost from this file. One
 * StringBuilder is passed by ref through every call, and each entry point appends "convert error "
 * plus the key when that key is absent, leaving its target as it was.
 */
using System.Collections.Generic;

public partial class ServerResponseParseHelper
{
    #region SSvMobileSuit

    /// <summary>
    /// Fills target from the suit's own dictionary, not from the parent's, and each key string
    /// equals the name of the field it writes. uid, ride_puid, repair_time and recovery_time are
    /// read as long, is_esp_skl as sbyte and all the others as int. The calls run in this fixed
    /// order, so any text the helpers add to stringBuilder appears in the same order.
    /// </summary>
    private static void ParseStruct_SSvMobileSuit_Core(Dictionary<string, object> dictionary, ref SSvMobileSuit target, ref System.Text.StringBuilder stringBuilder)
    {
		ParseLong(dictionary, "uid", ref target.uid, ref stringBuilder);
		ParseInt(dictionary, "mid", ref target.mid, ref stringBuilder);
		ParseInt(dictionary, "grp_id", ref target.grp_id, ref stringBuilder);
		ParseInt(dictionary, "lv", ref target.lv, ref stringBuilder);
		ParseInt(dictionary, "exp", ref target.exp, ref stringBuilder);
		ParseInt(dictionary, "exp_max", ref target.exp_max, ref stringBuilder);
		ParseInt(dictionary, "awk_exp", ref target.awk_exp, ref stringBuilder);
		ParseInt(dictionary, "cur_hp", ref target.cur_hp, ref stringBuilder);
		ParseInt(dictionary, "max_hp", ref target.max_hp, ref stringBuilder);
		ParseInt(dictionary, "stamina", ref target.stamina, ref stringBuilder);
		ParseInt(dictionary, "state", ref target.state, ref stringBuilder);
		ParseInt(dictionary, "view_state", ref target.view_state, ref stringBuilder);
		ParseInt(dictionary, "view_uidx", ref target.view_uidx, ref stringBuilder);
		ParseInt(dictionary, "can_auc", ref target.can_auc, ref stringBuilder);
		ParseInt(dictionary, "star", ref target.star, ref stringBuilder);
		ParseInt(dictionary, "star_type", ref target.star_type, ref stringBuilder);
		ParseInt(dictionary, "can_del", ref target.can_del, ref stringBuilder);
		ParseInt(dictionary, "is_lock", ref target.is_lock, ref stringBuilder);
		ParseLong(dictionary, "ride_puid", ref target.ride_puid, ref stringBuilder);
		ParseInt(dictionary, "ride_pid", ref target.ride_pid, ref stringBuilder);
		ParseLong(dictionary, "repair_time", ref target.repair_time, ref stringBuilder);
		ParseLong(dictionary, "recovery_time", ref target.recovery_time, ref stringBuilder);
		ParseInt(dictionary, "atkn_e3", ref target.atkn_e3, ref stringBuilder);
		ParseInt(dictionary, "atkf_e3", ref target.atkf_e3, ref stringBuilder);
		ParseInt(dictionary, "def_e3", ref target.def_e3, ref stringBuilder);
		ParseInt(dictionary, "ini_e3", ref target.ini_e3, ref stringBuilder);
		ParseInt(dictionary, "agi_e3", ref target.agi_e3, ref stringBuilder);
		ParseInt(dictionary, "sie_e3", ref target.sie_e3, ref stringBuilder);
		ParseInt(dictionary, "atkn_b_e3", ref target.atkn_b_e3, ref stringBuilder);
		ParseInt(dictionary, "atkf_b_e3", ref target.atkf_b_e3, ref stringBuilder);
		ParseInt(dictionary, "def_b_e3", ref target.def_b_e3, ref stringBuilder);
		ParseInt(dictionary, "ini_b_e3", ref target.ini_b_e3, ref stringBuilder);
		ParseInt(dictionary, "agi_b_e3", ref target.agi_b_e3, ref stringBuilder);
		ParseInt(dictionary, "sie_b_e3", ref target.sie_b_e3, ref stringBuilder);
		// skl, bonus and recovery are nested values, and their parsers receive this same
		// dictionary together with the key name, so each parser does its own lookup of skl, bonus
		// or recovery.
		ParseStructArray_SSvMobileSuitSkill(dictionary, "skl", ref target.skl, ref stringBuilder);
		ParseStructArray_SSvMobileSuitBonus(dictionary, "bonus", ref target.bonus, ref stringBuilder);
		ParseStruct_SSvMobileSuitRecovery(dictionary, "recovery", ref target.recovery, ref stringBuilder);
		ParseSbyte(dictionary, "is_esp_skl", ref target.is_esp_skl, ref stringBuilder);
    }

    /// <summary>
    /// Public entry for one suit stored under stName. If the key is present, target is replaced
    /// with a new instance before Core fills it, so nothing from its previous value is reused. If
    /// the key is absent, target keeps its old value and one line is appended; for example, a
    /// missing "ms" adds "convert error ms".
    /// </summary>
    public static void ParseStruct_SSvMobileSuit(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuit target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvMobileSuit();
            // The value must be a Dictionary<string, object>. For any other type the as-cast
            // yields null, and that null is passed on to Core unchanged.
            Dictionary<string, object> dic = (dictionary[stName] as Dictionary<string, object>);
            ParseStruct_SSvMobileSuit_Core(dic, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Reads a List&lt;object&gt; under stName in which each item is one suit's dictionary, and
    /// produces an array of the same length in list order. An empty list gives a zero-length array,
    /// not null. A missing key leaves target untouched, so it stays null if the caller never set
    /// it.
    /// </summary>
    public static void ParseStructArray_SSvMobileSuit(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuit[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            // The array is sized from Count before the loop, so the index walk below fills every
            // slot exactly once; a three-item list fills slots 0, 1 and 2.
            target = new SSvMobileSuit[list.Count];
            int index = 0;
            foreach (var innerList in list)
            {
                // The slot gets its new instance first, so that Core can write through ref
                // target[index] directly into the array element.
                target[index] = new SSvMobileSuit();
                Dictionary<string, object> dic = (innerList as Dictionary<string, object>);
                ParseStruct_SSvMobileSuit_Core(dic, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Handles a list of lists. The outer list becomes the first dimension and each inner list
    /// becomes its own row, so rows may differ in length. Example: [[a, b], [c]] gives
    /// target.Length 2, target[0].Length 2 and target[1].Length 1, with c stored at target[1][0].
    /// </summary>
    public static void ParseStructArrayArray_SSvMobileSuit(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuit[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvMobileSuit[list.Count][];
            int outerIndex = 0;
            foreach (var innerList in list)
            {
                // Each outer item must itself be a List<object>. A non-list item gives null here,
                // and reading Count on it throws NullReferenceException.
                var listInnerList = (innerList as List<object>);
                target[outerIndex] = new SSvMobileSuit[listInnerList.Count];
                // innerIndex restarts at zero for every row, while outerIndex advances only after
                // the whole row is filled.
                int innerIndex = 0;
                foreach(var _innerList in listInnerList)
                {
                    target[outerIndex][innerIndex] = new SSvMobileSuit();
                    Dictionary<string, object> dic = (_innerList as Dictionary<string, object>);
                    ParseStruct_SSvMobileSuit_Core(dic, ref target[outerIndex][innerIndex], ref stringBuilder);
                    innerIndex++;
                }
                outerIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    #endregion

    #region SSvUnitCommander

    /// <summary>
    /// Reads field_id and commander_id as int and name as string from the commander's own
    /// dictionary. The key strings match the field names one for one.
    /// </summary>
    private static void ParseStruct_SSvUnitCommander_Core(Dictionary<string, object> dictionary, ref SSvUnitCommander target, ref System.Text.StringBuilder stringBuilder)
    {
		ParseInt(dictionary, "field_id", ref target.field_id, ref stringBuilder);
		ParseInt(dictionary, "commander_id", ref target.commander_id, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
    }

    /// <summary>
    /// Follows the same pattern as the suit entry point: a present key replaces target with a fresh
    /// instance that Core fills, and an absent key appends "convert error " plus stName. stName
    /// must not be null, because Dictionary.ContainsKey throws ArgumentNullException for a null
    /// key.
    /// </summary>
    public static void ParseStruct_SSvUnitCommander(Dictionary<string, object> dictionary, string stName, ref SSvUnitCommander target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvUnitCommander();
            Dictionary<string, object> dic = (dictionary[stName] as Dictionary<string, object>);
            ParseStruct_SSvUnitCommander_Core(dic, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Builds one commander per list item and keeps list order. Identical items in the list are
    /// parsed independently into separate slots, with no merging.
    /// </summary>
    public static void ParseStructArray_SSvUnitCommander(Dictionary<string, object> dictionary, string stName, ref SSvUnitCommander[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            // The length equals the item count, so an empty list yields an empty array and Core is
            // never called.
            target = new SSvUnitCommander[list.Count];
            int index = 0;
            foreach (var innerList in list)
            {
                target[index] = new SSvUnitCommander();
                Dictionary<string, object> dic = (innerList as Dictionary<string, object>);
                ParseStruct_SSvUnitCommander_Core(dic, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged form: each inner list becomes one row sized to its own Count, so an empty inner list
    /// yields an empty row rather than null.
    /// </summary>
    public static void ParseStructArrayArray_SSvUnitCommander(Dictionary<string, object> dictionary, string stName, ref SSvUnitCommander[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvUnitCommander[list.Count][];
            int outerIndex = 0;
            foreach (var innerList in list)
            {
                var listInnerList = (innerList as List<object>);
                // The row is allocated before its elements are created, because the inner loop
                // writes through ref target[outerIndex][innerIndex].
                target[outerIndex] = new SSvUnitCommander[listInnerList.Count];
                int innerIndex = 0;
                foreach(var _innerList in listInnerList)
                {
                    target[outerIndex][innerIndex] = new SSvUnitCommander();
                    Dictionary<string, object> dic = (_innerList as Dictionary<string, object>);
                    ParseStruct_SSvUnitCommander_Core(dic, ref target[outerIndex][innerIndex], ref stringBuilder);
                    innerIndex++;
                }
                outerIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    #endregion

    #region SSvMobileSuitRef

    /// <summary>
    /// Fills only uid as long, plus mid and posmask as int. SSvUnit_Core reads a list of these
    /// under monster_list.
    /// </summary>
    private static void ParseStruct_SSvMobileSuitRef_Core(Dictionary<string, object> dictionary, ref SSvMobileSuitRef target, ref System.Text.StringBuilder stringBuilder)
    {
		ParseLong(dictionary, "uid", ref target.uid, ref stringBuilder);
		ParseInt(dictionary, "mid", ref target.mid, ref stringBuilder);
		ParseInt(dictionary, "posmask", ref target.posmask, ref stringBuilder);
    }

    /// <summary>
    /// Replaces target with a new instance only when stName is present. Otherwise it appends the
    /// error line and keeps the previous value.
    /// </summary>
    public static void ParseStruct_SSvMobileSuitRef(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitRef target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvMobileSuitRef();
            Dictionary<string, object> dic = (dictionary[stName] as Dictionary<string, object>);
            ParseStruct_SSvMobileSuitRef_Core(dic, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// SSvUnit_Core calls this with the key "monster_list". A unit without that key gets one error
    /// line and keeps whatever monster_list the fresh SSvUnit already holds.
    /// </summary>
    public static void ParseStructArray_SSvMobileSuitRef(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitRef[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            // Sized from the list, so [x, y] yields a two-element array filled at index 0 and then
            // index 1.
            target = new SSvMobileSuitRef[list.Count];
            int index = 0;
            foreach (var innerList in list)
            {
                target[index] = new SSvMobileSuitRef();
                Dictionary<string, object> dic = (innerList as Dictionary<string, object>);
                ParseStruct_SSvMobileSuitRef_Core(dic, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged version; row i is sized from the i-th inner list, and each element dictionary goes
    /// through the same Core as the flat array.
    /// </summary>
    public static void ParseStructArrayArray_SSvMobileSuitRef(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitRef[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvMobileSuitRef[list.Count][];
            int outerIndex = 0;
            foreach (var innerList in list)
            {
                var listInnerList = (innerList as List<object>);
                target[outerIndex] = new SSvMobileSuitRef[listInnerList.Count];
                int innerIndex = 0;
                foreach(var _innerList in listInnerList)
                {
                    target[outerIndex][innerIndex] = new SSvMobileSuitRef();
                    Dictionary<string, object> dic = (_innerList as Dictionary<string, object>);
                    ParseStruct_SSvMobileSuitRef_Core(dic, ref target[outerIndex][innerIndex], ref stringBuilder);
                    innerIndex++;
                }
                outerIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    #endregion

    #region SSvSupporterRef

    /// <summary>
    /// Reads uid as long and sid as int from the supporter's own dictionary.
    /// </summary>
    private static void ParseStruct_SSvSupporterRef_Core(Dictionary<string, object> dictionary, ref SSvSupporterRef target, ref System.Text.StringBuilder stringBuilder)
    {
		ParseLong(dictionary, "uid", ref target.uid, ref stringBuilder);
		ParseInt(dictionary, "sid", ref target.sid, ref stringBuilder);
    }

    /// <summary>
    /// SSvUnit_Core calls this with the key "supporter". A missing supporter key adds "convert
    /// error supporter", and the rest of the unit is still parsed.
    /// </summary>
    public static void ParseStruct_SSvSupporterRef(Dictionary<string, object> dictionary, string stName, ref SSvSupporterRef target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvSupporterRef();
            Dictionary<string, object> dic = (dictionary[stName] as Dictionary<string, object>);
            ParseStruct_SSvSupporterRef_Core(dic, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Each list item must be a Dictionary&lt;string, object&gt;. Items are written in order, and
    /// the array length equals the list length.
    /// </summary>
    public static void ParseStructArray_SSvSupporterRef(Dictionary<string, object> dictionary, string stName, ref SSvSupporterRef[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvSupporterRef[list.Count];
            int index = 0;
            foreach (var innerList in list)
            {
                target[index] = new SSvSupporterRef();
                Dictionary<string, object> dic = (innerList as Dictionary<string, object>);
                ParseStruct_SSvSupporterRef_Core(dic, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Two-level version: the outer list gives the rows, and each inner list gives the supporter
    /// references for that row.
    /// </summary>
    public static void ParseStructArrayArray_SSvSupporterRef(Dictionary<string, object> dictionary, string stName, ref SSvSupporterRef[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvSupporterRef[list.Count][];
            int outerIndex = 0;
            foreach (var innerList in list)
            {
                var listInnerList = (innerList as List<object>);
                target[outerIndex] = new SSvSupporterRef[listInnerList.Count];
                int innerIndex = 0;
                foreach(var _innerList in listInnerList)
                {
                    target[outerIndex][innerIndex] = new SSvSupporterRef();
                    Dictionary<string, object> dic = (_innerList as Dictionary<string, object>);
                    ParseStruct_SSvSupporterRef_Core(dic, ref target[outerIndex][innerIndex], ref stringBuilder);
                    innerIndex++;
                }
                outerIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    #endregion

    #region SSvUnit

    /// <summary>
    /// Reads unit fields in a fixed order and mixes primitive helpers with public entry points from
    /// other regions of this file. view_cost_detail uses SSvUnitCost, monster_list uses the
    /// SSvMobileSuitRef array parser, supporter uses SSvSupporterRef, and supporter_cost uses the
    /// SSvSupporterSkillCost array parser. All of those look up their key in this same dictionary,
    /// so each nested value sits under its own key beside the primitive ones.
    /// </summary>
    private static void ParseStruct_SSvUnit_Core(Dictionary<string, object> dictionary, ref SSvUnit target, ref System.Text.StringBuilder stringBuilder)
    {
		ParseInt(dictionary, "unit_fid", ref target.unit_fid, ref stringBuilder);
		ParseInt(dictionary, "unit_idx", ref target.unit_idx, ref stringBuilder);
		ParseInt(dictionary, "priority", ref target.priority, ref stringBuilder);
		ParseInt(dictionary, "commander_id", ref target.commander_id, ref stringBuilder);
		ParseInt(dictionary, "cost", ref target.cost, ref stringBuilder);
		ParseInt(dictionary, "cost_max", ref target.cost_max, ref stringBuilder);
		ParseInt(dictionary, "cost_max_extra", ref target.cost_max_extra, ref stringBuilder);
		// A missing view_cost_detail key does not stop the remaining fields. One error line is
		// appended and parsing continues with view_state.
		ParseStruct_SSvUnitCost(dictionary, "view_cost_detail", ref target.view_cost_detail, ref stringBuilder);
		ParseInt(dictionary, "view_state", ref target.view_state, ref stringBuilder);
		// The nested arrays are built here through the array entry point, so an empty monster_list
		// becomes a zero-length array inside the unit.
		ParseStructArray_SSvMobileSuitRef(dictionary, "monster_list", ref target.monster_list, ref stringBuilder);
		ParseStruct_SSvSupporterRef(dictionary, "supporter", ref target.supporter, ref stringBuilder);
		// is_active and view_flag are read with ParseSbyte rather than ParseInt, unlike the fields
		// around them.
		ParseSbyte(dictionary, "is_active", ref target.is_active, ref stringBuilder);
		ParseString(dictionary, "unit_name", ref target.unit_name, ref stringBuilder);
		// unit_siege_m1000 and unit_agility_m1000 are read as plain ints. No scaling is applied in
		// this method.
		ParseInt(dictionary, "unit_siege_m1000", ref target.unit_siege_m1000, ref stringBuilder);
		ParseInt(dictionary, "unit_agility_m1000", ref target.unit_agility_m1000, ref stringBuilder);
		ParseStructArray_SSvSupporterSkillCost(dictionary, "supporter_cost", ref target.supporter_cost, ref stringBuilder);
		ParseSbyte(dictionary, "view_flag", ref target.view_flag, ref stringBuilder);
    }

    /// <summary>
    /// The entry for a single unit. Filling it recursively runs the four nested entry points called
    /// from SSvUnit_Core, and each can append its own error line to the shared builder.
    /// </summary>
    public static void ParseStruct_SSvUnit(Dictionary<string, object> dictionary, string stName, ref SSvUnit target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvUnit();
            Dictionary<string, object> dic = (dictionary[stName] as Dictionary<string, object>);
            ParseStruct_SSvUnit_Core(dic, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Each item goes through SSvUnit_Core, so every unit in the list repeats the nested lookups.
    /// Error lines from several units land in the builder one after another.
    /// </summary>
    public static void ParseStructArray_SSvUnit(Dictionary<string, object> dictionary, string stName, ref SSvUnit[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvUnit[list.Count];
            int index = 0;
            foreach (var innerList in list)
            {
                target[index] = new SSvUnit();
                Dictionary<string, object> dic = (innerList as Dictionary<string, object>);
                ParseStruct_SSvUnit_Core(dic, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged version; for [[u1], [u2, u3]] it yields rows of length 1 and 2, and u3 lands at
    /// target[1][1].
    /// </summary>
    public static void ParseStructArrayArray_SSvUnit(Dictionary<string, object> dictionary, string stName, ref SSvUnit[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvUnit[list.Count][];
            int outerIndex = 0;
            foreach (var innerList in list)
            {
                var listInnerList = (innerList as List<object>);
                target[outerIndex] = new SSvUnit[listInnerList.Count];
                int innerIndex = 0;
                foreach(var _innerList in listInnerList)
                {
                    target[outerIndex][innerIndex] = new SSvUnit();
                    Dictionary<string, object> dic = (_innerList as Dictionary<string, object>);
                    ParseStruct_SSvUnit_Core(dic, ref target[outerIndex][innerIndex], ref stringBuilder);
                    innerIndex++;
                }
                outerIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    #endregion

    #region SSvUnitField

    /// <summary>
    /// Reads field_id, unit_field_id and commander_id as int and name as string. Apart from
    /// unit_field_id, this is the key set of SSvUnitCommander, but it fills a different type.
    /// </summary>
    private static void ParseStruct_SSvUnitField_Core(Dictionary<string, object> dictionary, ref SSvUnitField target, ref System.Text.StringBuilder stringBuilder)
    {
		ParseInt(dictionary, "field_id", ref target.field_id, ref stringBuilder);
		ParseInt(dictionary, "unit_field_id", ref target.unit_field_id, ref stringBuilder);
		ParseInt(dictionary, "commander_id", ref target.commander_id, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
    }

    /// <summary>
    /// A present key replaces target with a new instance filled by Core. An absent key appends the
    /// error line and leaves target unchanged.
    /// </summary>
    public static void ParseStruct_SSvUnitField(Dictionary<string, object> dictionary, string stName, ref SSvUnitField target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvUnitField();
            Dictionary<string, object> dic = (dictionary[stName] as Dictionary<string, object>);
            ParseStruct_SSvUnitField_Core(dic, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Produces one entry per list item, in list order; an empty list produces an empty array.
    /// </summary>
    public static void ParseStructArray_SSvUnitField(Dictionary<string, object> dictionary, string stName, ref SSvUnitField[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvUnitField[list.Count];
            int index = 0;
            foreach (var innerList in list)
            {
                target[index] = new SSvUnitField();
                Dictionary<string, object> dic = (innerList as Dictionary<string, object>);
                ParseStruct_SSvUnitField_Core(dic, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Rows are built independently, so an empty inner list still produces a zero-length row at its
    /// position.
    /// </summary>
    public static void ParseStructArrayArray_SSvUnitField(Dictionary<string, object> dictionary, string stName, ref SSvUnitField[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvUnitField[list.Count][];
            int outerIndex = 0;
            foreach (var innerList in list)
            {
                var listInnerList = (innerList as List<object>);
                target[outerIndex] = new SSvUnitField[listInnerList.Count];
                int innerIndex = 0;
                foreach(var _innerList in listInnerList)
                {
                    target[outerIndex][innerIndex] = new SSvUnitField();
                    Dictionary<string, object> dic = (_innerList as Dictionary<string, object>);
                    ParseStruct_SSvUnitField_Core(dic, ref target[outerIndex][innerIndex], ref stringBuilder);
                    innerIndex++;
                }
                outerIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    #endregion

    #region SSvUnitCost

    /// <summary>
    /// Reads seven int keys and the int array b_nation_list. No total is computed here: max is
    /// stored as sent and is not derived from basic or the b_ fields.
    /// </summary>
    private static void ParseStruct_SSvUnitCost_Core(Dictionary<string, object> dictionary, ref SSvUnitCost target, ref System.Text.StringBuilder stringBuilder)
    {
		ParseInt(dictionary, "max", ref target.max, ref stringBuilder);
		ParseInt(dictionary, "basic", ref target.basic, ref stringBuilder);
		ParseInt(dictionary, "b_tile", ref target.b_tile, ref stringBuilder);
		ParseInt(dictionary, "b_item", ref target.b_item, ref stringBuilder);
		ParseInt(dictionary, "b_friend", ref target.b_friend, ref stringBuilder);
		ParseInt(dictionary, "b_supporter", ref target.b_supporter, ref stringBuilder);
		ParseInt(dictionary, "b_nation", ref target.b_nation, ref stringBuilder);
		// b_nation_list goes through ParseIntArray, the only array of primitives in this region.
		ParseIntArray(dictionary, "b_nation_list", ref target.b_nation_list, ref stringBuilder);
    }

    /// <summary>
    /// SSvUnit_Core reaches this through the key "view_cost_detail". When that key exists, the
    /// unit's cost object is rebuilt from scratch, not merged into an earlier value.
    /// </summary>
    public static void ParseStruct_SSvUnitCost(Dictionary<string, object> dictionary, string stName, ref SSvUnitCost target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvUnitCost();
            Dictionary<string, object> dic = (dictionary[stName] as Dictionary<string, object>);
            ParseStruct_SSvUnitCost_Core(dic, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Each item must be a cost dictionary. The resulting array keeps list order, and its length
    /// equals the list count.
    /// </summary>
    public static void ParseStructArray_SSvUnitCost(Dictionary<string, object> dictionary, string stName, ref SSvUnitCost[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvUnitCost[list.Count];
            int index = 0;
            foreach (var innerList in list)
            {
                target[index] = new SSvUnitCost();
                Dictionary<string, object> dic = (innerList as Dictionary<string, object>);
                ParseStruct_SSvUnitCost_Core(dic, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged version of the cost parser; both dimensions come straight from the list counts.
    /// </summary>
    public static void ParseStructArrayArray_SSvUnitCost(Dictionary<string, object> dictionary, string stName, ref SSvUnitCost[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvUnitCost[list.Count][];
            int outerIndex = 0;
            foreach (var innerList in list)
            {
                var listInnerList = (innerList as List<object>);
                target[outerIndex] = new SSvUnitCost[listInnerList.Count];
                int innerIndex = 0;
                foreach(var _innerList in listInnerList)
                {
                    target[outerIndex][innerIndex] = new SSvUnitCost();
                    Dictionary<string, object> dic = (_innerList as Dictionary<string, object>);
                    ParseStruct_SSvUnitCost_Core(dic, ref target[outerIndex][innerIndex], ref stringBuilder);
                    innerIndex++;
                }
                outerIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    #endregion

    #region SSvSupporterSkillCost

    /// <summary>
    /// Reads race, need_num and bonus_cost as int. SSvUnit_Core collects these as an array under
    /// the key "supporter_cost".
    /// </summary>
    private static void ParseStruct_SSvSupporterSkillCost_Core(Dictionary<string, object> dictionary, ref SSvSupporterSkillCost target, ref System.Text.StringBuilder stringBuilder)
    {
		ParseInt(dictionary, "race", ref target.race, ref stringBuilder);
		ParseInt(dictionary, "need_num", ref target.need_num, ref stringBuilder);
		ParseInt(dictionary, "bonus_cost", ref target.bonus_cost, ref stringBuilder);
    }

    /// <summary>
    /// Builds one skill-cost entry when stName is present. Otherwise it appends "convert error "
    /// plus stName and keeps target as it was.
    /// </summary>
    public static void ParseStruct_SSvSupporterSkillCost(Dictionary<string, object> dictionary, string stName, ref SSvSupporterSkillCost target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvSupporterSkillCost();
            Dictionary<string, object> dic = (dictionary[stName] as Dictionary<string, object>);
            ParseStruct_SSvSupporterSkillCost_Core(dic, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// SSvUnit_Core calls this with "supporter_cost". A present key with an empty list gives an
    /// empty array and adds no error line.
    /// </summary>
    public static void ParseStructArray_SSvSupporterSkillCost(Dictionary<string, object> dictionary, string stName, ref SSvSupporterSkillCost[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvSupporterSkillCost[list.Count];
            int index = 0;
            foreach (var innerList in list)
            {
                target[index] = new SSvSupporterSkillCost();
                Dictionary<string, object> dic = (innerList as Dictionary<string, object>);
                ParseStruct_SSvSupporterSkillCost_Core(dic, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Two-level version: each inner list becomes its own row of skill-cost entries.
    /// </summary>
    public static void ParseStructArrayArray_SSvSupporterSkillCost(Dictionary<string, object> dictionary, string stName, ref SSvSupporterSkillCost[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvSupporterSkillCost[list.Count][];
            int outerIndex = 0;
            foreach (var innerList in list)
            {
                var listInnerList = (innerList as List<object>);
                target[outerIndex] = new SSvSupporterSkillCost[listInnerList.Count];
                int innerIndex = 0;
                foreach(var _innerList in listInnerList)
                {
                    target[outerIndex][innerIndex] = new SSvSupporterSkillCost();
                    Dictionary<string, object> dic = (_innerList as Dictionary<string, object>);
                    ParseStruct_SSvSupporterSkillCost_Core(dic, ref target[outerIndex][innerIndex], ref stringBuilder);
                    innerIndex++;
                }
                outerIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    #endregion

    #region SSvWarRecord

    /// <summary>
    /// Reads season_name as a string, then the nested nation, user and alliance objects, the arrays
    /// area_siege_info and epilogue, and the int array nation_monuments. The nested parsers receive
    /// this same dictionary and find their own keys.
    /// </summary>
    private static void ParseStruct_SSvWarRecord_Core(Dictionary<string, object> dictionary, ref SSvWarRecord target, ref System.Text.StringBuilder stringBuilder)
    {
		ParseString(dictionary, "season_name", ref target.season_name, ref stringBuilder);
		ParseStruct_SSvWarRecordNation(dictionary, "nation", ref target.nation, ref stringBuilder);
		ParseStruct_SSvWarRecordUser(dictionary, "user", ref target.user, ref stringBuilder);
		ParseStruct_SSvWarRecordAlliance(dictionary, "alliance", ref target.alliance, ref stringBuilder);
		ParseStructArray_SSvWarSelectionAreaSiege(dictionary, "area_siege_info", ref target.area_siege_info, ref stringBuilder);
		ParseStructArray_SSvEpilogue(dictionary, "epilogue", ref target.epilogue, ref stringBuilder);
		ParseIntArray(dictionary, "nation_monuments", ref target.nation_monuments, ref stringBuilder);
    }

    /// <summary>
    /// Entry for one war record. A present key replaces target and fills all nested parts through
    /// Core. An absent key appends one error line and leaves target unchanged.
    /// </summary>
    public static void ParseStruct_SSvWarRecord(Dictionary<string, object> dictionary, string stName, ref SSvWarRecord target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvWarRecord();
            Dictionary<string, object> dic = (dictionary[stName] as Dictionary<string, object>);
            ParseStruct_SSvWarRecord_Core(dic, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Builds the records in list order, and each record runs every nested parser listed in
    /// SSvWarRecord_Core.
    /// </summary>
    public static void ParseStructArray_SSvWarRecord(Dictionary<string, object> dictionary, string stName, ref SSvWarRecord[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvWarRecord[list.Count];
            int index = 0;
            foreach (var innerList in list)
            {
                target[index] = new SSvWarRecord();
                Dictionary<string, object> dic = (innerList as Dictionary<string, object>);
                ParseStruct_SSvWarRecord_Core(dic, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged version; for [[r1, r2], []] it yields a first row of two records and a second row of
    /// length zero.
    /// </summary>
    public static void ParseStructArrayArray_SSvWarRecord(Dictionary<string, object> dictionary, string stName, ref SSvWarRecord[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (dictionary[stName] as List<object>);
            target = new SSvWarRecord[list.Count][];
            int outerIndex = 0;
            foreach (var innerList in list)
            {
                var listInnerList = (innerList as List<object>);
                target[outerIndex] = new SSvWarRecord[listInnerList.Count];
                int innerIndex = 0;
                foreach(var _innerList in listInnerList)
                {
                    target[outerIndex][innerIndex] = new SSvWarRecord();
                    Dictionary<string, object> dic = (_innerList as Dictionary<string, object>);
                    ParseStruct_SSvWarRecord_Core(dic, ref target[outerIndex][innerIndex], ref stringBuilder);
                    innerIndex++;
                }
                outerIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    #endregion

}
