/*
 * Turns server responses that are already decoded into nested Dictionary<string, object> and
 * List<object> trees into typed ranking and battle-report records. Each record type has a private
 * Core method that copies named keys into the fields of an existing instance. Public wrappers
 * handle a single child object, a list of objects and a list of lists: each looks up its key,
 * builds fresh instances and passes every child dictionary to Core. Core methods for composite
 * records call the single-object wrapper of the inner type, so a battle detail report is filled
 * top-down, through its battle entry, into its attack and defense entries. Every method threads
 * one shared StringBuilder by ref. A missing key leaves the target as it was and appends a
 * "convert error" line naming only that key, while a value of the wrong shape throws from its
 * cast.
 */
using System.Collections.Generic;

public partial class ServerResponseParseHelper {

    #region [SSv]parse SSvRankingPersonal

    /// <summary>
    /// Copies thirteen keys from one ranking entry's dictionary into target, which the caller must
    /// already have created; Core never allocates it. Each key's helper is chosen by field type,
    /// and a ref argument must match its field's type exactly. Changing a field between int and
    /// long therefore also means switching between ParseInt and ParseLong. Keys are read in a fixed
    /// order and every helper gets the same builder, so anything they record lands in that order.
    /// </summary>
    private static void ParseStruct_SSvRankingPersonal_Core(Dictionary<string, object> dictionary, ref SSvRankingPersonal target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "alliance_key", ref target.alliance_key, ref stringBuilder);
        ParseString(dictionary, "alliance_name", ref target.alliance_name, ref stringBuilder);
        ParseLong(dictionary, "attack_score", ref target.attack_score, ref stringBuilder);
        ParseLong(dictionary, "defense_score", ref target.defense_score, ref stringBuilder);
        ParseLong(dictionary, "defeat_score", ref target.defeat_score, ref stringBuilder);
        ParseInt(dictionary, "nation_key", ref target.nation_key, ref stringBuilder);
        ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
        ParseLong(dictionary, "total_score", ref target.total_score, ref stringBuilder);
        ParseInt(dictionary, "user_key", ref target.user_key, ref stringBuilder);
        ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
        // The key string must match the response exactly, spelling included; changing it here
        // alone would make this field look up a different key.
        ParseInt(dictionary, "frield_req_state", ref target.frield_req_state, ref stringBuilder);
        ParseInt(dictionary, "side", ref target.side, ref stringBuilder);
        ParseInt(dictionary, "account_id", ref target.account_id, ref stringBuilder);
    }

    /// <summary>
    /// Reads dictionary[stName] as one nested object. When the key is present, target is replaced
    /// by a new instance before Core runs, so no value from an earlier parse survives. When it is
    /// absent, target is left exactly as passed in and only the error line is appended, for example
    /// "convert error me" for stName "me".
    /// </summary>
    public static void ParseStruct_SSvRankingPersonal(Dictionary<string, object> dictionary, string stName, ref SSvRankingPersonal target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            target = new SSvRankingPersonal ();
            // The cast requires the value to be a Dictionary<string, object>; any other runtime
            // type throws InvalidCastException, and by then target has already been replaced.
            Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary [stName];
            ParseStruct_SSvRankingPersonal_Core(childDictionary, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Reads dictionary[stName] as a list of objects and rebuilds target as an array of the same
    /// length. An empty list yields a zero-length array with no error line, while a missing key
    /// keeps the caller's old array untouched.
    /// </summary>
    public static void ParseStructArray_SSvRankingPersonal(Dictionary<string, object> dictionary, string stName, ref SSvRankingPersonal[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            // The array is assigned to target before any element is parsed. If a later cast
            // throws, the caller is left holding this partly filled array, with the remaining
            // slots at the element type's default value.
            target = new SSvRankingPersonal[arrayList.Count];
            int i = 0;
            foreach(object obj in arrayList) {
                // Each slot gets its own fresh instance, so Core writes into that slot rather than
                // into one shared object. i counts up to exactly arrayList.Count, which keeps
                // every write inside the array.
                target[i] = new SSvRankingPersonal ();
                Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                ParseStruct_SSvRankingPersonal_Core(childDictionary, ref target[i], ref stringBuilder);
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Reads a list whose items are themselves lists and builds a jagged array shaped like it. For
    /// example, [[a, b], [c]] gives an outer array of 2 whose rows have lengths 2 and 1. Rows may
    /// differ in length, and an empty inner list gives an empty row.
    /// </summary>
    public static void ParseStructArrayArray_SSvRankingPersonal(Dictionary<string, object> dictionary, string stName, ref SSvRankingPersonal[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvRankingPersonal[arrayList.Count][];
            int i = 0;
            // The foreach casts every outer item to List<object>, so an outer item of any other
            // type throws InvalidCastException partway through, after the earlier rows are already
            // filled.
            foreach(List<object> list1 in arrayList) {
                target[i] = new SSvRankingPersonal[list1.Count];
                // j restarts at zero for each row, while i advances once per row, after that row's
                // inner loop ends.
                int j = 0;
                foreach(object obj in list1) {
                    target[i][j] = new SSvRankingPersonal ();
                    Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                    ParseStruct_SSvRankingPersonal_Core(childDictionary, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    #endregion

    #region [SSv]parse SSvRankingAlliance

    /// <summary>
    /// Fills an alliance ranking entry from ten keys; unlike the personal entry, the alliance's own
    /// id and name come from the bare keys "key" and "name". The attack, defense, defeat and total
    /// scores go through ParseLong and the rest through ParseInt, matching the field types that the
    /// ref arguments require.
    /// </summary>
    private static void ParseStruct_SSvRankingAlliance_Core(Dictionary<string, object> dictionary, ref SSvRankingAlliance target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "attack_score", ref target.attack_score, ref stringBuilder);
        ParseInt(dictionary, "average", ref target.average, ref stringBuilder);
        ParseLong(dictionary, "defense_score", ref target.defense_score, ref stringBuilder);
        ParseLong(dictionary, "defeat_score", ref target.defeat_score, ref stringBuilder);
        ParseInt(dictionary, "flag_recruit", ref target.flag_recruit, ref stringBuilder);
        ParseInt(dictionary, "nation_key", ref target.nation_key, ref stringBuilder);
        ParseInt(dictionary, "key", ref target.key, ref stringBuilder);
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
        ParseLong(dictionary, "total_score", ref target.total_score, ref stringBuilder);
    }

    /// <summary>
    /// Same contract as the personal single-object wrapper: a present key gives a fresh
    /// SSvRankingAlliance filled by Core, and an absent key leaves target alone and appends
    /// "convert error" followed by stName.
    /// </summary>
    public static void ParseStruct_SSvRankingAlliance(Dictionary<string, object> dictionary, string stName, ref SSvRankingAlliance target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            target = new SSvRankingAlliance ();
            Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary [stName];
            ParseStruct_SSvRankingAlliance_Core(childDictionary, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Alliance lists are rebuilt with one instance per list item, in list order, so target[0]
    /// comes from the first item. A missing key keeps the previous array, and an empty list gives a
    /// zero-length one.
    /// </summary>
    public static void ParseStructArray_SSvRankingAlliance(Dictionary<string, object> dictionary, string stName, ref SSvRankingAlliance[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvRankingAlliance[arrayList.Count];
            int i = 0;
            foreach(object obj in arrayList) {
                target[i] = new SSvRankingAlliance ();
                Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                ParseStruct_SSvRankingAlliance_Core(childDictionary, ref target[i], ref stringBuilder);
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Builds a jagged alliance array that mirrors a list of lists, one row per inner list and one
    /// new instance per inner item.
    /// </summary>
    public static void ParseStructArrayArray_SSvRankingAlliance(Dictionary<string, object> dictionary, string stName, ref SSvRankingAlliance[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvRankingAlliance[arrayList.Count][];
            int i = 0;
            foreach(List<object> list1 in arrayList) {
                target[i] = new SSvRankingAlliance[list1.Count];
                int j = 0;
                foreach(object obj in list1) {
                    // The slot already holds a new, unfilled instance when the cast on the next
                    // line runs; if the item is not a Dictionary<string, object>, the cast throws
                    // and that slot stays unfilled.
                    target[i][j] = new SSvRankingAlliance ();
                    Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                    ParseStruct_SSvRankingAlliance_Core(childDictionary, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    #endregion

    #region [SSv]parse SSvBattleReportBattleList

    /// <summary>
    /// Fills one battle list entry from sixteen keys. begin_date and end_date are read as strings
    /// through ParseString, so no date conversion happens here. nation_list goes through
    /// ParseIntArray, whose ref argument must be an int array field.
    /// </summary>
    private static void ParseStruct_SSvBattleReportBattleList_Core(Dictionary<string, object> dictionary, ref SSvBattleReportBattleList target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseInt(dictionary, "report_sche_id", ref target.report_sche_id, ref stringBuilder);
        ParseInt(dictionary, "battle_id", ref target.battle_id, ref stringBuilder);
        ParseInt(dictionary, "battle_type", ref target.battle_type, ref stringBuilder);
        ParseInt(dictionary, "separate_idx", ref target.separate_idx, ref stringBuilder);
        ParseString(dictionary, "begin_date", ref target.begin_date, ref stringBuilder);
        ParseString(dictionary, "end_date", ref target.end_date, ref stringBuilder);
        ParseInt(dictionary, "flag_join", ref target.flag_join, ref stringBuilder);
        ParseInt(dictionary, "is_battle_fin", ref target.is_battle_fin, ref stringBuilder);
        ParseInt(dictionary, "join_nation_id", ref target.join_nation_id, ref stringBuilder);
        // nation_list is the only list-valued key in this record; converting its items is left to
        // ParseIntArray, which receives the same builder as the scalar helpers.
        ParseIntArray(dictionary, "nation_list", ref target.nation_list, ref stringBuilder);
        ParseInt(dictionary, "rank_max", ref target.rank_max, ref stringBuilder);
        ParseInt(dictionary, "rank_min", ref target.rank_min, ref stringBuilder);
        ParseInt(dictionary, "win_nation_id", ref target.win_nation_id, ref stringBuilder);
        ParseInt(dictionary, "player_side", ref target.player_side, ref stringBuilder);
        ParseInt(dictionary, "flag_fin_result_viewed", ref target.flag_fin_result_viewed, ref stringBuilder);
    }

    /// <summary>
    /// Single battle list entry: a missing key appends one "convert error" line and keeps target,
    /// and a present key makes target a new instance filled from the child dictionary.
    /// </summary>
    public static void ParseStruct_SSvBattleReportBattleList(Dictionary<string, object> dictionary, string stName, ref SSvBattleReportBattleList target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            target = new SSvBattleReportBattleList ();
            Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary [stName];
            ParseStruct_SSvBattleReportBattleList_Core(childDictionary, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Builds the array of battle list entries in list order; when the key is present and no cast
    /// throws, the array length equals the list's Count.
    /// </summary>
    public static void ParseStructArray_SSvBattleReportBattleList(Dictionary<string, object> dictionary, string stName, ref SSvBattleReportBattleList[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleReportBattleList[arrayList.Count];
            int i = 0;
            foreach(object obj in arrayList) {
                target[i] = new SSvBattleReportBattleList ();
                Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                ParseStruct_SSvBattleReportBattleList_Core(childDictionary, ref target[i], ref stringBuilder);
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged variant for battle list entries: the outer index i follows the outer list, and the
    /// inner index j follows the position within each inner list.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleReportBattleList(Dictionary<string, object> dictionary, string stName, ref SSvBattleReportBattleList[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleReportBattleList[arrayList.Count][];
            int i = 0;
            foreach(List<object> list1 in arrayList) {
                target[i] = new SSvBattleReportBattleList[list1.Count];
                int j = 0;
                foreach(object obj in list1) {
                    target[i][j] = new SSvBattleReportBattleList ();
                    Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                    ParseStruct_SSvBattleReportBattleList_Core(childDictionary, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    #endregion

    #region [SSv]parse SSvBattleReportInfo

    /// <summary>
    /// Fills one side's entry of a battle report from ten flat keys. All are ints except
    /// alliance_name, user_name and unit_name, which are strings. The battle record's Core reaches
    /// this Core through the single-object wrapper, once for each side.
    /// </summary>
    private static void ParseStruct_SSvBattleReportInfo_Core(Dictionary<string, object> dictionary, ref SSvBattleReportInfo target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
        ParseInt(dictionary, "alliance_id", ref target.alliance_id, ref stringBuilder);
        ParseString(dictionary, "alliance_name", ref target.alliance_name, ref stringBuilder);
        ParseInt(dictionary, "lx", ref target.lx, ref stringBuilder);
        ParseInt(dictionary, "ly", ref target.ly, ref stringBuilder);
        ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
        ParseInt(dictionary, "user_icon_id", ref target.user_icon_id, ref stringBuilder);
        ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
        ParseInt(dictionary, "point", ref target.point, ref stringBuilder);
        ParseString(dictionary, "unit_name", ref target.unit_name, ref stringBuilder);
    }

    /// <summary>
    /// ParseStruct_SSvBattleDetailReportBattle_Core calls this with the battle's own child
    /// dictionary and the names "attack" and "defense". A missing side is therefore logged as
    /// "convert error attack" or "convert error defense", without naming the enclosing record.
    /// </summary>
    public static void ParseStruct_SSvBattleReportInfo(Dictionary<string, object> dictionary, string stName, ref SSvBattleReportInfo target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            target = new SSvBattleReportInfo ();
            Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary [stName];
            ParseStruct_SSvBattleReportInfo_Core(childDictionary, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// List form of the report info parse; each item becomes its own instance, filled by the same
    /// Core.
    /// </summary>
    public static void ParseStructArray_SSvBattleReportInfo(Dictionary<string, object> dictionary, string stName, ref SSvBattleReportInfo[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleReportInfo[arrayList.Count];
            int i = 0;
            foreach(object obj in arrayList) {
                target[i] = new SSvBattleReportInfo ();
                Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                ParseStruct_SSvBattleReportInfo_Core(childDictionary, ref target[i], ref stringBuilder);
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged form of the report info parse; an outer list with no inner lists yields a zero-length
    /// outer array and no error line.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleReportInfo(Dictionary<string, object> dictionary, string stName, ref SSvBattleReportInfo[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleReportInfo[arrayList.Count][];
            int i = 0;
            foreach(List<object> list1 in arrayList) {
                target[i] = new SSvBattleReportInfo[list1.Count];
                int j = 0;
                foreach(object obj in list1) {
                    target[i][j] = new SSvBattleReportInfo ();
                    Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                    ParseStruct_SSvBattleReportInfo_Core(childDictionary, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    #endregion

    #region [SSv]parse SSvBattleDetailSupporter

    /// <summary>
    /// Reads only supporter_id, level and stamina, all through ParseInt into int fields.
    /// </summary>
    private static void ParseStruct_SSvBattleDetailSupporter_Core(Dictionary<string, object> dictionary, ref SSvBattleDetailSupporter target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "supporter_id", ref target.supporter_id, ref stringBuilder);
        ParseInt(dictionary, "level", ref target.level, ref stringBuilder);
        ParseInt(dictionary, "stamina", ref target.stamina, ref stringBuilder);
    }

    /// <summary>
    /// Replaces target with a fresh supporter when stName exists, so any fields the caller set
    /// beforehand are lost; otherwise only the error line is added.
    /// </summary>
    public static void ParseStruct_SSvBattleDetailSupporter(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailSupporter target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            target = new SSvBattleDetailSupporter ();
            Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary [stName];
            ParseStruct_SSvBattleDetailSupporter_Core(childDictionary, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Supporter list: one new instance per item, with the array length taken from the list before
    /// any item is read.
    /// </summary>
    public static void ParseStructArray_SSvBattleDetailSupporter(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailSupporter[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleDetailSupporter[arrayList.Count];
            int i = 0;
            foreach(object obj in arrayList) {
                target[i] = new SSvBattleDetailSupporter ();
                Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                ParseStruct_SSvBattleDetailSupporter_Core(childDictionary, ref target[i], ref stringBuilder);
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged supporter array: each row is sized from its own inner list, so the rows are
    /// independent of one another.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleDetailSupporter(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailSupporter[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleDetailSupporter[arrayList.Count][];
            int i = 0;
            foreach(List<object> list1 in arrayList) {
                target[i] = new SSvBattleDetailSupporter[list1.Count];
                int j = 0;
                foreach(object obj in list1) {
                    target[i][j] = new SSvBattleDetailSupporter ();
                    Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                    ParseStruct_SSvBattleDetailSupporter_Core(childDictionary, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    #endregion

    #region [SSv]parse SSvBattleDetailReportBattle

    /// <summary>
    /// Fills a battle record: four scalar keys first, then the attack and defense sides. The sides
    /// are nested objects, so each is passed the current dictionary and a key name, and goes
    /// through the single-object wrapper, which does the lookup, cast and logging. Calling the info
    /// Core directly here would skip that lookup step.
    /// </summary>
    private static void ParseStruct_SSvBattleDetailReportBattle_Core(Dictionary<string, object> dictionary, ref SSvBattleDetailReportBattle target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "battle_result", ref target.battle_result, ref stringBuilder);
        ParseInt(dictionary, "battle_type", ref target.battle_type, ref stringBuilder);
        ParseInt(dictionary, "ani_bg_type", ref target.ani_bg_type, ref stringBuilder);
        ParseString(dictionary, "field_name", ref target.field_name, ref stringBuilder);
        // attack and defense are parsed independently. If attack is missing, it is logged and left
        // at whatever the battle instance held, and defense is still parsed.
        ParseStruct_SSvBattleReportInfo(dictionary, "attack", ref target.attack, ref stringBuilder);
        ParseStruct_SSvBattleReportInfo(dictionary, "defense", ref target.defense, ref stringBuilder);
    }

    /// <summary>
    /// Single battle record under stName. When the key is present, the record is rebuilt as a new
    /// instance, so a missing side ends up at whatever a new SSvBattleDetailReportBattle holds, not
    /// at the caller's old value.
    /// </summary>
    public static void ParseStruct_SSvBattleDetailReportBattle(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailReportBattle target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            target = new SSvBattleDetailReportBattle ();
            Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary [stName];
            ParseStruct_SSvBattleDetailReportBattle_Core(childDictionary, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// List of battle records; each item runs the full Core, including its two nested side lookups.
    /// </summary>
    public static void ParseStructArray_SSvBattleDetailReportBattle(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailReportBattle[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleDetailReportBattle[arrayList.Count];
            int i = 0;
            foreach(object obj in arrayList) {
                target[i] = new SSvBattleDetailReportBattle ();
                Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                ParseStruct_SSvBattleDetailReportBattle_Core(childDictionary, ref target[i], ref stringBuilder);
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged list of battle records; every inner item's Core logs its own missing sides into the
    /// one shared builder.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleDetailReportBattle(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailReportBattle[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleDetailReportBattle[arrayList.Count][];
            int i = 0;
            foreach(List<object> list1 in arrayList) {
                target[i] = new SSvBattleDetailReportBattle[list1.Count];
                int j = 0;
                foreach(object obj in list1) {
                    target[i][j] = new SSvBattleDetailReportBattle ();
                    Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                    ParseStruct_SSvBattleDetailReportBattle_Core(childDictionary, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    #endregion

    #region [SSv]parse SSvBattleDetailReport

    /// <summary>
    /// Top of the detail report chain: five scalar keys, then the nested battle object, whose own
    /// Core descends into attack and defense. report_id and report_dt are read as long values
    /// through ParseLong.
    /// </summary>
    private static void ParseStruct_SSvBattleDetailReport_Core(Dictionary<string, object> dictionary, ref SSvBattleDetailReport target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "report_id", ref target.report_id, ref stringBuilder);
        ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
        ParseInt(dictionary, "open_flg", ref target.open_flg, ref stringBuilder);
        ParseInt(dictionary, "protect_flg", ref target.protect_flg, ref stringBuilder);
        ParseLong(dictionary, "report_dt", ref target.report_dt, ref stringBuilder);
        // Passing this record's dictionary together with "battle" gives the chain report → battle
        // → attack/defense, with each level looking up its key inside the level above. A missing
        // battle key skips both sides entirely, because the battle Core never runs and only
        // "convert error battle" is logged.
        ParseStruct_SSvBattleDetailReportBattle(dictionary, "battle", ref target.battle, ref stringBuilder);
    }

    /// <summary>
    /// Single detail report under stName. The report is rebuilt whole, so a missing nested key
    /// leaves that field at whatever a new SSvBattleDetailReport holds, not at the caller's old
    /// value.
    /// </summary>
    public static void ParseStruct_SSvBattleDetailReport(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailReport target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            target = new SSvBattleDetailReport ();
            Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary [stName];
            ParseStruct_SSvBattleDetailReport_Core(childDictionary, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Detail report list: each item yields one report, filled top-down through its battle and both
    /// sides.
    /// </summary>
    public static void ParseStructArray_SSvBattleDetailReport(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailReport[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleDetailReport[arrayList.Count];
            int i = 0;
            foreach(object obj in arrayList) {
                target[i] = new SSvBattleDetailReport ();
                Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                ParseStruct_SSvBattleDetailReport_Core(childDictionary, ref target[i], ref stringBuilder);
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged detail report array shaped like the list of lists; an exception in any nested cast
    /// stops the whole build, with earlier rows already filled.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleDetailReport(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailReport[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleDetailReport[arrayList.Count][];
            int i = 0;
            foreach(List<object> list1 in arrayList) {
                target[i] = new SSvBattleDetailReport[list1.Count];
                int j = 0;
                foreach(object obj in list1) {
                    target[i][j] = new SSvBattleDetailReport ();
                    Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                    ParseStruct_SSvBattleDetailReport_Core(childDictionary, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    #endregion

    #region [SSv]parse SSvBattleDetailPilot

    /// <summary>
    /// Reads pilot_id together with the level values stored under lev_before and lev_after.
    /// </summary>
    private static void ParseStruct_SSvBattleDetailPilot_Core(Dictionary<string, object> dictionary, ref SSvBattleDetailPilot target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "lev_after", ref target.lev_after, ref stringBuilder);
        ParseInt(dictionary, "lev_before", ref target.lev_before, ref stringBuilder);
        ParseInt(dictionary, "pilot_id", ref target.pilot_id, ref stringBuilder);
    }

    /// <summary>
    /// The mobile suit Core calls this with the suit's dictionary and the key "pilot", so a suit
    /// without a pilot entry logs "convert error pilot" and keeps the pilot field of the new suit
    /// instance unchanged.
    /// </summary>
    public static void ParseStruct_SSvBattleDetailPilot(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailPilot target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            target = new SSvBattleDetailPilot ();
            Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary [stName];
            ParseStruct_SSvBattleDetailPilot_Core(childDictionary, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Pilot list: one fresh instance per item, in list order.
    /// </summary>
    public static void ParseStructArray_SSvBattleDetailPilot(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailPilot[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleDetailPilot[arrayList.Count];
            int i = 0;
            foreach(object obj in arrayList) {
                target[i] = new SSvBattleDetailPilot ();
                Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                ParseStruct_SSvBattleDetailPilot_Core(childDictionary, ref target[i], ref stringBuilder);
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged pilot array; inner lists of different lengths give rows of different lengths.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleDetailPilot(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailPilot[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleDetailPilot[arrayList.Count][];
            int i = 0;
            foreach(List<object> list1 in arrayList) {
                target[i] = new SSvBattleDetailPilot[list1.Count];
                int j = 0;
                foreach(object obj in list1) {
                    target[i][j] = new SSvBattleDetailPilot ();
                    Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                    ParseStruct_SSvBattleDetailPilot_Core(childDictionary, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    #endregion

    #region [SSv]parse SSvBattleDetailMobileSuit

    /// <summary>
    /// Fills a mobile suit entry from seven int keys plus one nested pilot object. The pilot is
    /// parsed between monster_id and posmask, so anything the helpers record appears in that order
    /// in the builder.
    /// </summary>
    private static void ParseStruct_SSvBattleDetailMobileSuit_Core(Dictionary<string, object> dictionary, ref SSvBattleDetailMobileSuit target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "hc_after", ref target.hc_after, ref stringBuilder);
        ParseInt(dictionary, "hc_before", ref target.hc_before, ref stringBuilder);
        ParseInt(dictionary, "lev_after", ref target.lev_after, ref stringBuilder);
        ParseInt(dictionary, "lev_before", ref target.lev_before, ref stringBuilder);
        ParseInt(dictionary, "monster_id", ref target.monster_id, ref stringBuilder);
        // The pilot is a nested object, so it goes through the wrapper with this suit's
        // dictionary, which looks up "pilot" and replaces target.pilot only when that key exists.
        ParseStruct_SSvBattleDetailPilot(dictionary, "pilot", ref target.pilot, ref stringBuilder);
        ParseInt(dictionary, "posmask", ref target.posmask, ref stringBuilder);
        ParseInt(dictionary, "stamina", ref target.stamina, ref stringBuilder);
    }

    /// <summary>
    /// Single mobile suit under stName; a present key gives a new suit whose nested pilot is parsed
    /// as part of its Core.
    /// </summary>
    public static void ParseStruct_SSvBattleDetailMobileSuit(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailMobileSuit target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            target = new SSvBattleDetailMobileSuit ();
            Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary [stName];
            ParseStruct_SSvBattleDetailMobileSuit_Core(childDictionary, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Mobile suit list: each item is parsed by the same Core, including its own pilot lookup.
    /// </summary>
    public static void ParseStructArray_SSvBattleDetailMobileSuit(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailMobileSuit[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleDetailMobileSuit[arrayList.Count];
            int i = 0;
            foreach(object obj in arrayList) {
                target[i] = new SSvBattleDetailMobileSuit ();
                Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                ParseStruct_SSvBattleDetailMobileSuit_Core(childDictionary, ref target[i], ref stringBuilder);
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged mobile suit array; a missing pilot in any item adds one "convert error pilot" line
    /// and the build continues.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleDetailMobileSuit(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailMobileSuit[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName)) {
            List<object> arrayList = (System.Collections.Generic.List<object>)dictionary [stName];
            target = new SSvBattleDetailMobileSuit[arrayList.Count][];
            int i = 0;
            foreach(List<object> list1 in arrayList) {
                target[i] = new SSvBattleDetailMobileSuit[list1.Count];
                int j = 0;
                foreach(object obj in list1) {
                    target[i][j] = new SSvBattleDetailMobileSuit ();
                    Dictionary<string, object> childDictionary = (Dictionary<string, object>)obj;
                    ParseStruct_SSvBattleDetailMobileSuit_Core(childDictionary, ref target[i][j], ref stringBuilder);
                    ++j;
                }
                ++i;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    #endregion

    #region [SSv]parse SSvBattleDetailDeadMsg

    /// <summary>
    /// Reads pilot_id and msg into a target that the caller must already have created, since Core
    /// never allocates one. Because it is private, it can be called only from within
    /// ServerResponseParseHelper.
    /// </summary>
    private static void ParseStruct_SSvBattleDetailDeadMsg_Core(Dictionary<string, object> dictionary, ref SSvBattleDetailDeadMsg target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "pilot_id", ref target.pilot_id, ref stringBuilder);
        ParseString(dictionary, "msg", ref target.msg, ref stringBuilder);
    }

    #endregion


}
