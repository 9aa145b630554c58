/*
 * Turns response data that has already been decoded into nested Dictionary<string, object> and
 * List<object> values into battle-detail and battle/war report records. Private _Core routines
 * copy named keys into a record's fields through the shared ParseInt, ParseLong, ParseString and
 * ParseIntArray helpers. Public entry points look up one key and build a single record, a
 * one-dimensional array or a jagged array, and pass each element to the matching _Core routine.
 * Records that hold other records call the nested type's entry point from their _Core, so a report
 * is filled top-down in one pass. One StringBuilder is passed by reference through every call and
 * collects a "convert error" line for each key a struct entry point cannot find.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
    /// <summary>
    /// Builds one record from the sub-dictionary stored under stName and fills it through the
    /// matching _Core routine. The other single-record entry points in this class follow the same
    /// steps.
    /// </summary>
    public static void ParseStruct_SSvBattleDetailDeadMsg(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailDeadMsg target, ref StringBuilder stringBuilder)
    {
        // ContainsKey throws ArgumentNullException when stName is null, so callers must always
        // pass a real key name.
        if(dictionary.ContainsKey(stName)) {
            // The record is replaced only when the key exists. On a missing key, the caller's
            // previous value is left untouched rather than reset.
            target = new SSvBattleDetailDeadMsg();
            // This direct cast throws InvalidCastException when the value under stName is not
            // exactly a Dictionary<string, object>, for example when the key holds a list or a
            // number.
            Dictionary<string, object> temp = (Dictionary<string, object>)dictionary[stName]; 
            ParseStruct_SSvBattleDetailDeadMsg_Core(temp, ref target, ref stringBuilder);
        } else {
            // Logs the failure and carries on instead of throwing. For stName "player_list" the
            // appended line reads "convert error player_list", and the caller has to scan the
            // builder to notice it.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Builds an array from the list under stName, one record per list entry, in list order. The
    /// other one-dimensional array entry points in this class repeat these steps unchanged.
    /// </summary>
    public static void ParseStructArray_SSvBattleDetailDeadMsg(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailDeadMsg[] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            // The value must be a List<object>, or the cast throws. An empty list is valid and
            // yields a zero-length array rather than null.
            List<object> l1 = (List<object>)dictionary[stName];
            // The caller's variable points at the new array before any element is filled. If a
            // later cast throws, the caller keeps this half-filled array, and slots not yet
            // reached hold the element type's default value.
            target = new SSvBattleDetailDeadMsg[l1.Count];
            // A manual counter pairs each foreach item with its array slot. Three dictionaries in
            // the list fill indices 0, 1 and 2, and the array was sized from Count, so the counter
            // cannot run past the end.
            int kai = 0;
            // Each entry is cast to Dictionary<string, object> below. Any other kind of entry,
            // such as a nested list, throws InvalidCastException and stops the whole array.
            foreach(object o1 in l1) {
                target[kai] = new SSvBattleDetailDeadMsg();
                Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                // Passing the array slot by ref lets the _Core routine write fields straight into
                // the stored element rather than into a separate local.
                ParseStruct_SSvBattleDetailDeadMsg_Core(temp, ref target[kai], ref stringBuilder);
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Builds a jagged array from a list of lists under stName. The outer index follows the outer
    /// list and the inner index follows each inner list. The other ArrayArray entry points in this
    /// class repeat these steps.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleDetailDeadMsg(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailDeadMsg[][] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            // Only the outer dimension is allocated here, and each row is created inside the loop
            // at its own length. Rows therefore need not match: inner lists of 3 and 0 entries
            // produce rows of length 3 and 0.
            target = new SSvBattleDetailDeadMsg[l1.Count][];
            int kai = 0;
            // The foreach variable's type performs an explicit cast on each outer entry. An entry
            // that is not a List<object> throws InvalidCastException, and a null entry fails on
            // l2.Count.
            foreach(List<object> l2 in l1) {
                // An empty inner list gives a zero-length row, not a null row.
                target[kai] = new SSvBattleDetailDeadMsg[l2.Count];
                // The inner counter restarts at zero for every row, while the outer counter
                // advances once per inner list.
                int kai2 = 0;
                foreach(object o1 in l2) {
                    target[kai][kai2] = new SSvBattleDetailDeadMsg();
                    Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                    ParseStruct_SSvBattleDetailDeadMsg_Core(temp, ref target[kai][kai2], ref stringBuilder);
                    kai2 ++;
                }
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Copies the category, msg and supporter_id keys into the record. Each helper is given the
    /// same dictionary, so the keys are looked up side by side at one level.
    /// </summary>
    private static void ParseStruct_SSvBattleDetailSupporterTalkMsg_Core(Dictionary<string, object> dictionary, ref SSvBattleDetailSupporterTalkMsg target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "category", ref target.category, ref stringBuilder);
        ParseString(dictionary, "msg", ref target.msg, ref stringBuilder);
        ParseInt(dictionary, "supporter_id", ref target.supporter_id, ref stringBuilder);
    }

    /// <summary>
    /// Single-record entry point for supporter talk messages. It has the same missing-key and cast
    /// behaviour as the other single-record entry points.
    /// </summary>
    public static void ParseStruct_SSvBattleDetailSupporterTalkMsg(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailSupporterTalkMsg target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            target = new SSvBattleDetailSupporterTalkMsg();
            Dictionary<string, object> temp = (Dictionary<string, object>)dictionary[stName]; 
            ParseStruct_SSvBattleDetailSupporterTalkMsg_Core(temp, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// One-dimensional array entry point for supporter talk messages. Elements are filled in list
    /// order by the _Core routine above.
    /// </summary>
    public static void ParseStructArray_SSvBattleDetailSupporterTalkMsg(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailSupporterTalkMsg[] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvBattleDetailSupporterTalkMsg[l1.Count];
            int kai = 0;
            foreach(object o1 in l1) {
                target[kai] = new SSvBattleDetailSupporterTalkMsg();
                Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                ParseStruct_SSvBattleDetailSupporterTalkMsg_Core(temp, ref target[kai], ref stringBuilder);
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged array entry point for supporter talk messages, where each inner list becomes one row.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleDetailSupporterTalkMsg(Dictionary<string, object> dictionary, string stName, ref SSvBattleDetailSupporterTalkMsg[][] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvBattleDetailSupporterTalkMsg[l1.Count][];
            int kai = 0;
            foreach(List<object> l2 in l1) {
                target[kai] = new SSvBattleDetailSupporterTalkMsg[l2.Count];
                int kai2 = 0;
                foreach(object o1 in l2) {
                    target[kai][kai2] = new SSvBattleDetailSupporterTalkMsg();
                    Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                    ParseStruct_SSvBattleDetailSupporterTalkMsg_Core(temp, ref target[kai][kai2], ref stringBuilder);
                    kai2 ++;
                }
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Fills a final-result record from a flat dictionary. The ints, the two longs and the comment
    /// string are all read from the same level, with no nested records.
    /// </summary>
    private static void ParseStruct_SSvReportFinResult_Core(Dictionary<string, object> dictionary, ref SSvReportFinResult target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "key", ref target.key, ref stringBuilder);
        ParseInt(dictionary, "nation_detail_id", ref target.nation_detail_id, ref stringBuilder);
        ParseInt(dictionary, "face_id", ref target.face_id, ref stringBuilder);
        // score and total_defeat_score go through ParseLong while the counters go through
        // ParseInt. A ref argument must match the parameter type exactly, so changing a field's
        // type means changing the helper used here too.
        ParseLong(dictionary, "score", ref target.score, ref stringBuilder);
        ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
        ParseInt(dictionary, "total_win", ref target.total_win, ref stringBuilder);
        ParseInt(dictionary, "total_lose", ref target.total_lose, ref stringBuilder);
        ParseInt(dictionary, "total_even", ref target.total_even, ref stringBuilder);
        ParseLong(dictionary, "total_defeat_score", ref target.total_defeat_score, ref stringBuilder);
        ParseInt(dictionary, "total_ranking", ref target.total_ranking, ref stringBuilder);
        ParseString(dictionary, "comment", ref target.comment, ref stringBuilder);
    }

    /// <summary>
    /// Single-record entry point for final results. The record is only replaced when stName is
    /// present.
    /// </summary>
    public static void ParseStruct_SSvReportFinResult(Dictionary<string, object> dictionary, string stName, ref SSvReportFinResult target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            target = new SSvReportFinResult();
            Dictionary<string, object> temp = (Dictionary<string, object>)dictionary[stName]; 
            ParseStruct_SSvReportFinResult_Core(temp, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// One-dimensional array entry point for final results, one record per list entry.
    /// </summary>
    public static void ParseStructArray_SSvReportFinResult(Dictionary<string, object> dictionary, string stName, ref SSvReportFinResult[] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportFinResult[l1.Count];
            int kai = 0;
            foreach(object o1 in l1) {
                target[kai] = new SSvReportFinResult();
                Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                ParseStruct_SSvReportFinResult_Core(temp, ref target[kai], ref stringBuilder);
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged array entry point for final results.
    /// </summary>
    public static void ParseStructArrayArray_SSvReportFinResult(Dictionary<string, object> dictionary, string stName, ref SSvReportFinResult[][] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportFinResult[l1.Count][];
            int kai = 0;
            foreach(List<object> l2 in l1) {
                target[kai] = new SSvReportFinResult[l2.Count];
                int kai2 = 0;
                foreach(object o1 in l2) {
                    target[kai][kai2] = new SSvReportFinResult();
                    Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                    ParseStruct_SSvReportFinResult_Core(temp, ref target[kai][kai2], ref stringBuilder);
                    kai2 ++;
                }
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Reads side and point at this level. It then hands the same dictionary to the personal-result
    /// array entry point, which looks up "player_list" itself.
    /// </summary>
    private static void ParseStruct_SSvReportQuickFinResult_Core(Dictionary<string, object> dictionary, ref SSvReportQuickFinResult target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "side", ref target.side, ref stringBuilder);
        ParseLong(dictionary, "point", ref target.point, ref stringBuilder);
        // When "player_list" is absent, the nested entry point logs "convert error player_list"
        // and leaves target.player_list as it was, while side and point are still set.
        ParseStructArray_SSvReportQuickFinResultPersonal(dictionary, "player_list", ref target.player_list, ref stringBuilder);
    }

    /// <summary>
    /// Single-record entry point for quick-match results. Through its _Core routine it also builds
    /// the nested player list.
    /// </summary>
    public static void ParseStruct_SSvReportQuickFinResult(Dictionary<string, object> dictionary, string stName, ref SSvReportQuickFinResult target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            target = new SSvReportQuickFinResult();
            Dictionary<string, object> temp = (Dictionary<string, object>)dictionary[stName]; 
            ParseStruct_SSvReportQuickFinResult_Core(temp, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// One-dimensional array entry point for quick-match results. Every element gets its own nested
    /// player list parsed from its own dictionary.
    /// </summary>
    public static void ParseStructArray_SSvReportQuickFinResult(Dictionary<string, object> dictionary, string stName, ref SSvReportQuickFinResult[] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportQuickFinResult[l1.Count];
            int kai = 0;
            foreach(object o1 in l1) {
                target[kai] = new SSvReportQuickFinResult();
                Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                ParseStruct_SSvReportQuickFinResult_Core(temp, ref target[kai], ref stringBuilder);
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged array entry point for quick-match results.
    /// </summary>
    public static void ParseStructArrayArray_SSvReportQuickFinResult(Dictionary<string, object> dictionary, string stName, ref SSvReportQuickFinResult[][] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportQuickFinResult[l1.Count][];
            int kai = 0;
            foreach(List<object> l2 in l1) {
                target[kai] = new SSvReportQuickFinResult[l2.Count];
                int kai2 = 0;
                foreach(object o1 in l2) {
                    target[kai][kai2] = new SSvReportQuickFinResult();
                    Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                    ParseStruct_SSvReportQuickFinResult_Core(temp, ref target[kai][kai2], ref stringBuilder);
                    kai2 ++;
                }
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Fills one player's quick-match row: rank, nation, user id and name, point as a long,
    /// win/lose/even counts, and the before and after ranks.
    /// </summary>
    private static void ParseStruct_SSvReportQuickFinResultPersonal_Core(Dictionary<string, object> dictionary, ref SSvReportQuickFinResultPersonal target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
        ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
        ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
        ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
        ParseLong(dictionary, "point", ref target.point, ref stringBuilder);
        ParseInt(dictionary, "total_win", ref target.total_win, ref stringBuilder);
        ParseInt(dictionary, "total_lose", ref target.total_lose, ref stringBuilder);
        ParseInt(dictionary, "total_even", ref target.total_even, ref stringBuilder);
        ParseInt(dictionary, "rank_before", ref target.rank_before, ref stringBuilder);
        ParseInt(dictionary, "rank_after", ref target.rank_after, ref stringBuilder);
    }

    /// <summary>
    /// Single-record entry point for a player's quick-match row.
    /// </summary>
    public static void ParseStruct_SSvReportQuickFinResultPersonal(Dictionary<string, object> dictionary, string stName, ref SSvReportQuickFinResultPersonal target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            target = new SSvReportQuickFinResultPersonal();
            Dictionary<string, object> temp = (Dictionary<string, object>)dictionary[stName]; 
            ParseStruct_SSvReportQuickFinResultPersonal_Core(temp, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Array entry point called from the quick-match _Core routine for "player_list". The array
    /// length equals the number of entries in that list.
    /// </summary>
    public static void ParseStructArray_SSvReportQuickFinResultPersonal(Dictionary<string, object> dictionary, string stName, ref SSvReportQuickFinResultPersonal[] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportQuickFinResultPersonal[l1.Count];
            int kai = 0;
            foreach(object o1 in l1) {
                target[kai] = new SSvReportQuickFinResultPersonal();
                Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                ParseStruct_SSvReportQuickFinResultPersonal_Core(temp, ref target[kai], ref stringBuilder);
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged array entry point for players' quick-match rows.
    /// </summary>
    public static void ParseStructArrayArray_SSvReportQuickFinResultPersonal(Dictionary<string, object> dictionary, string stName, ref SSvReportQuickFinResultPersonal[][] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportQuickFinResultPersonal[l1.Count][];
            int kai = 0;
            foreach(List<object> l2 in l1) {
                target[kai] = new SSvReportQuickFinResultPersonal[l2.Count];
                int kai2 = 0;
                foreach(object o1 in l2) {
                    target[kai][kai2] = new SSvReportQuickFinResultPersonal();
                    Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                    ParseStruct_SSvReportQuickFinResultPersonal_Core(temp, ref target[kai][kai2], ref stringBuilder);
                    kai2 ++;
                }
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Fills a war catalog entry. Here "key" is read with ParseLong, unlike the final-result
    /// record, which reads its "key" with ParseInt.
    /// </summary>
    private static void ParseStruct_SSvReportWarCatalog_Core(Dictionary<string, object> dictionary, ref SSvReportWarCatalog target, ref StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "key", ref target.key, ref stringBuilder);
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseString(dictionary, "time", ref target.time, ref stringBuilder);
        // entry is an int array read through ParseIntArray, not a record array, so no _Core
        // routine is involved for its elements.
        ParseIntArray(dictionary, "entry", ref target.entry, ref stringBuilder);
        ParseInt(dictionary, "rank_max", ref target.rank_max, ref stringBuilder);
        ParseInt(dictionary, "rank_min", ref target.rank_min, ref stringBuilder);
        ParseInt(dictionary, "read_flag", ref target.read_flag, ref stringBuilder);
        ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
    }

    /// <summary>
    /// Single-record entry point for war catalog entries.
    /// </summary>
    public static void ParseStruct_SSvReportWarCatalog(Dictionary<string, object> dictionary, string stName, ref SSvReportWarCatalog target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            target = new SSvReportWarCatalog();
            Dictionary<string, object> temp = (Dictionary<string, object>)dictionary[stName]; 
            ParseStruct_SSvReportWarCatalog_Core(temp, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// One-dimensional array entry point for war catalog entries.
    /// </summary>
    public static void ParseStructArray_SSvReportWarCatalog(Dictionary<string, object> dictionary, string stName, ref SSvReportWarCatalog[] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportWarCatalog[l1.Count];
            int kai = 0;
            foreach(object o1 in l1) {
                target[kai] = new SSvReportWarCatalog();
                Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                ParseStruct_SSvReportWarCatalog_Core(temp, ref target[kai], ref stringBuilder);
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged array entry point for war catalog entries.
    /// </summary>
    public static void ParseStructArrayArray_SSvReportWarCatalog(Dictionary<string, object> dictionary, string stName, ref SSvReportWarCatalog[][] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportWarCatalog[l1.Count][];
            int kai = 0;
            foreach(List<object> l2 in l1) {
                target[kai] = new SSvReportWarCatalog[l2.Count];
                int kai2 = 0;
                foreach(object o1 in l2) {
                    target[kai][kai2] = new SSvReportWarCatalog();
                    Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                    ParseStruct_SSvReportWarCatalog_Core(temp, ref target[kai][kai2], ref stringBuilder);
                    kai2 ++;
                }
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Fills the war-end reward record. Each ranking is paired with its score: ranks go through
    /// ParseInt and scores through ParseLong. The record then builds four nested bonus resources
    /// from the same dictionary.
    /// </summary>
    private static void ParseStruct_SSvReportWarEndReward_Core(Dictionary<string, object> dictionary, ref SSvReportWarEndReward target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "defeat_rank", ref target.defeat_rank, ref stringBuilder);
        ParseLong(dictionary, "defeat_score", ref target.defeat_score, ref stringBuilder);
        ParseInt(dictionary, "total_rank", ref target.total_rank, ref stringBuilder);
        ParseLong(dictionary, "total_score", ref target.total_score, ref stringBuilder);
        ParseInt(dictionary, "atk_rank", ref target.atk_rank, ref stringBuilder);
        ParseLong(dictionary, "atk_score", ref target.atk_score, ref stringBuilder);
        ParseInt(dictionary, "def_rank", ref target.def_rank, ref stringBuilder);
        ParseLong(dictionary, "def_score", ref target.def_score, ref stringBuilder);
        ParseInt(dictionary, "alliance_total_rank", ref target.alliance_total_rank, ref stringBuilder);
        ParseLong(dictionary, "alliance_total_score", ref target.alliance_total_score, ref stringBuilder);
        ParseInt(dictionary, "alliance_defeat_rank", ref target.alliance_defeat_rank, ref stringBuilder);
        ParseLong(dictionary, "alliance_defeat_score", ref target.alliance_defeat_score, ref stringBuilder);
        // The four bonus keys are independent. Each missing key adds its own "convert error" line,
        // and the others are still parsed, so a reply without bonus_alliance_defeat still gets the
        // other three bonuses.
        ParseStruct_SSvReportWarEndRewardResource(dictionary, "bonus_entry", ref target.bonus_entry, ref stringBuilder);
        ParseStruct_SSvReportWarEndRewardResource(dictionary, "bonus_personal", ref target.bonus_personal, ref stringBuilder);
        ParseStruct_SSvReportWarEndRewardResource(dictionary, "bonus_alliance_total", ref target.bonus_alliance_total, ref stringBuilder);
        ParseStruct_SSvReportWarEndRewardResource(dictionary, "bonus_alliance_defeat", ref target.bonus_alliance_defeat, ref stringBuilder);
    }

    /// <summary>
    /// Single-record entry point for war-end rewards. It fills the record and, through the _Core
    /// routine, its four bonus resources and their prize lists.
    /// </summary>
    public static void ParseStruct_SSvReportWarEndReward(Dictionary<string, object> dictionary, string stName, ref SSvReportWarEndReward target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            target = new SSvReportWarEndReward();
            Dictionary<string, object> temp = (Dictionary<string, object>)dictionary[stName]; 
            ParseStruct_SSvReportWarEndReward_Core(temp, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// One-dimensional array entry point for war-end rewards.
    /// </summary>
    public static void ParseStructArray_SSvReportWarEndReward(Dictionary<string, object> dictionary, string stName, ref SSvReportWarEndReward[] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportWarEndReward[l1.Count];
            int kai = 0;
            foreach(object o1 in l1) {
                target[kai] = new SSvReportWarEndReward();
                Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                ParseStruct_SSvReportWarEndReward_Core(temp, ref target[kai], ref stringBuilder);
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged array entry point for war-end rewards.
    /// </summary>
    public static void ParseStructArrayArray_SSvReportWarEndReward(Dictionary<string, object> dictionary, string stName, ref SSvReportWarEndReward[][] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportWarEndReward[l1.Count][];
            int kai = 0;
            foreach(List<object> l2 in l1) {
                target[kai] = new SSvReportWarEndReward[l2.Count];
                int kai2 = 0;
                foreach(object o1 in l2) {
                    target[kai][kai2] = new SSvReportWarEndReward();
                    Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                    ParseStruct_SSvReportWarEndReward_Core(temp, ref target[kai][kai2], ref stringBuilder);
                    kai2 ++;
                }
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Fills a bonus resource with an experience amount and its list of prize items. It is the
    /// middle level between the reward record and its items.
    /// </summary>
    private static void ParseStruct_SSvReportWarEndRewardResource_Core(Dictionary<string, object> dictionary, ref SSvReportWarEndRewardResource target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "add_exp", ref target.add_exp, ref stringBuilder);
        // "prizes" is looked up in this resource's own sub-dictionary, not in the outer reward
        // dictionary, because the single-record entry point passed the extracted sub-dictionary
        // in.
        ParseStructArray_SSvReportWarEndRewardItem(dictionary, "prizes", ref target.prizes, ref stringBuilder);
    }

    /// <summary>
    /// Single-record entry point used four times by the war-end reward _Core routine, once per
    /// bonus key.
    /// </summary>
    public static void ParseStruct_SSvReportWarEndRewardResource(Dictionary<string, object> dictionary, string stName, ref SSvReportWarEndRewardResource target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            target = new SSvReportWarEndRewardResource();
            Dictionary<string, object> temp = (Dictionary<string, object>)dictionary[stName]; 
            ParseStruct_SSvReportWarEndRewardResource_Core(temp, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// One-dimensional array entry point for bonus resources.
    /// </summary>
    public static void ParseStructArray_SSvReportWarEndRewardResource(Dictionary<string, object> dictionary, string stName, ref SSvReportWarEndRewardResource[] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportWarEndRewardResource[l1.Count];
            int kai = 0;
            foreach(object o1 in l1) {
                target[kai] = new SSvReportWarEndRewardResource();
                Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                ParseStruct_SSvReportWarEndRewardResource_Core(temp, ref target[kai], ref stringBuilder);
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged array entry point for bonus resources.
    /// </summary>
    public static void ParseStructArrayArray_SSvReportWarEndRewardResource(Dictionary<string, object> dictionary, string stName, ref SSvReportWarEndRewardResource[][] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportWarEndRewardResource[l1.Count][];
            int kai = 0;
            foreach(List<object> l2 in l1) {
                target[kai] = new SSvReportWarEndRewardResource[l2.Count];
                int kai2 = 0;
                foreach(object o1 in l2) {
                    target[kai][kai2] = new SSvReportWarEndRewardResource();
                    Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                    ParseStruct_SSvReportWarEndRewardResource_Core(temp, ref target[kai][kai2], ref stringBuilder);
                    kai2 ++;
                }
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Fills a single prize item with its type, id, name and count. It is the innermost record on
    /// the war-end reward path.
    /// </summary>
    private static void ParseStruct_SSvReportWarEndRewardItem_Core(Dictionary<string, object> dictionary, ref SSvReportWarEndRewardItem target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
        ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseInt(dictionary, "num", ref target.num, ref stringBuilder);
    }

    /// <summary>
    /// Single-record entry point for prize items.
    /// </summary>
    public static void ParseStruct_SSvReportWarEndRewardItem(Dictionary<string, object> dictionary, string stName, ref SSvReportWarEndRewardItem target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            target = new SSvReportWarEndRewardItem();
            Dictionary<string, object> temp = (Dictionary<string, object>)dictionary[stName]; 
            ParseStruct_SSvReportWarEndRewardItem_Core(temp, ref target, ref stringBuilder);
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Array entry point that the bonus resource _Core routine calls for "prizes". A resource with
    /// an empty prize list gets a zero-length array.
    /// </summary>
    public static void ParseStructArray_SSvReportWarEndRewardItem(Dictionary<string, object> dictionary, string stName, ref SSvReportWarEndRewardItem[] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportWarEndRewardItem[l1.Count];
            int kai = 0;
            foreach(object o1 in l1) {
                target[kai] = new SSvReportWarEndRewardItem();
                Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                ParseStruct_SSvReportWarEndRewardItem_Core(temp, ref target[kai], ref stringBuilder);
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Jagged array entry point for prize items.
    /// </summary>
    public static void ParseStructArrayArray_SSvReportWarEndRewardItem(Dictionary<string, object> dictionary, string stName, ref SSvReportWarEndRewardItem[][] target, ref StringBuilder stringBuilder)
    {
        if(dictionary.ContainsKey(stName)) {
            List<object> l1 = (List<object>)dictionary[stName];
            target = new SSvReportWarEndRewardItem[l1.Count][];
            int kai = 0;
            foreach(List<object> l2 in l1) {
                target[kai] = new SSvReportWarEndRewardItem[l2.Count];
                int kai2 = 0;
                foreach(object o1 in l2) {
                    target[kai][kai2] = new SSvReportWarEndRewardItem();
                    Dictionary<string, object> temp = (Dictionary<string, object>)o1;
                    ParseStruct_SSvReportWarEndRewardItem_Core(temp, ref target[kai][kai2], ref stringBuilder);
                    kai2 ++;
                }
                kai ++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

	/// <summary>
	/// Fills a daily battle record: its day id, nation, type and name, plus begin_dt and end_dt,
	/// which are both read with ParseLong.
	/// </summary>
	private static void ParseStruct_SSvBattleReportDailyBattle_Core(Dictionary<string, object> dictionary, ref SSvBattleReportDailyBattle target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "begin_day_id", ref target.begin_day_id, ref stringBuilder);
		ParseInt(dictionary, "join_nation_id", ref target.join_nation_id, ref stringBuilder);
		ParseInt(dictionary, "daily_type", ref target.daily_type, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
		ParseLong(dictionary, "begin_dt", ref target.begin_dt, ref stringBuilder);
		ParseLong(dictionary, "end_dt", ref target.end_dt, ref stringBuilder);
	}

	/// <summary>
	/// Single-record entry point for daily battle records. It has the same missing-key logging and
	/// cast behaviour as the other single-record entry points.
	/// </summary>
	public static void ParseStruct_SSvBattleReportDailyBattle(Dictionary<string, object> dictionary, string stName, ref SSvBattleReportDailyBattle target, ref StringBuilder stringBuilder)
	{
		// Unlike the other record types here, this one has only a single-record entry point, so
		// arrays of daily battles cannot be parsed through this class as it stands.
		if(dictionary.ContainsKey(stName)) {
			target = new SSvBattleReportDailyBattle();
			Dictionary<string, object> temp = (Dictionary<string, object>)dictionary[stName]; 
			ParseStruct_SSvBattleReportDailyBattle_Core(temp, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
}
