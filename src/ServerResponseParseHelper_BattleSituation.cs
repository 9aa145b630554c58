/*
 * Converts a tree of string-keyed dictionaries and object lists into battle-situation records.
 * Each record's fields are filled by key through the shared ParseInt, ParseLong and ParseString
 * helpers. Each record type has a private Core routine that fills an existing instance. Public
 * wrappers look up one key and build a single instance, an array from a list, or a jagged array
 * from a list of lists. Core routines call the wrappers of child types, so a battle-situation
 * record pulls in ranking-summary, nation, ranking and quick-ranking records. A key missing at
 * wrapper level throws nothing: a "convert error" line naming the key goes into the shared
 * StringBuilder and parsing continues.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
    /// <summary>
    /// Builds a new array from the list stored under stName, with one element per list entry in
    /// list order. Each entry must be a string-keyed dictionary, and the record's Core routine
    /// fills the element's fields from it. For example, a list of three dictionaries gives an array
    /// of length three, filled at indices 0, 1 and 2 as icnt advances.
    /// </summary>
    public static void ParseStructArray_SSvBattleReportDailyBattle(Dictionary<string, object> dictionary, string stName, ref SSvBattleReportDailyBattle[] target, ref System.Text.StringBuilder stringBuilder)
    {
        // ContainsKey only checks that the key is present. A key mapped to null passes this test,
        // the cast below then yields null, and reading Count throws NullReferenceException instead
        // of adding a builder line.
        if (dictionary.ContainsKey(stName))
        {
            // This is an explicit cast, so a value of any other type under the key raises
            // InvalidCastException rather than being logged. A single dictionary where a list was
            // expected is one such value.
            List<object> objectList = (List<object>)dictionary[stName];
            // The array is sized from Count before the loop. An empty list therefore gives a
            // zero-length array and adds no builder line. Any array target held before is replaced
            // outright, never merged with the new entries.
            target = new SSvBattleReportDailyBattle[objectList.Count];
            int icnt = 0;
            foreach (var item in objectList)
            {
                // A new array holds only default values, so each slot receives a new instance
                // before Core writes fields into it through the element reference.
                target[icnt] = new SSvBattleReportDailyBattle();
                Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                // Lines that Core adds for missing fields go into the same builder. They name only
                // the inner key, so nothing in the text says which element index they came from.
                ParseStruct_SSvBattleReportDailyBattle_Core(itemdictionary, ref target[icnt], ref stringBuilder);
                icnt++;
            }
        }
        else
        {
            // On a missing key, target keeps whatever it held before, which may be null. This
            // appended line is the only trace of the miss.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Works like the single-level array form, but the value under stName is a list whose entries
    /// are themselves lists, and the result is a jagged array. For example, [[a, b], [], [c]] gives
    /// three rows of lengths 2, 0 and 1.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleReportDailyBattle(Dictionary<string, object> dictionary, string stName, ref SSvBattleReportDailyBattle[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // The outer value goes through the same explicit cast as in the flat form: another
            // type raises InvalidCastException, and null fails at Count.
            List<object> objectList2 = (List<object>)dictionary[stName];
            target = new SSvBattleReportDailyBattle[objectList2.Count][];
            int icnt2 = 0;
            // The foreach type casts each outer entry to List<object>. A non-list entry raises
            // InvalidCastException, and a null entry passes the cast and then fails at the Count
            // read below.
            foreach (List<object> list in objectList2)
            {
                List<object> objectList = list;
                // Each row is sized from its own list, so rows can differ in length, and an empty
                // inner list gives a zero-length row rather than null.
                target[icnt2] = new SSvBattleReportDailyBattle[objectList.Count];
                int icnt = 0;
                foreach (var item in objectList)
                {
                    // As in the flat form, every slot of the new row starts as a default value and
                    // gets a fresh instance before its fields are written.
                    target[icnt2][icnt] = new SSvBattleReportDailyBattle();
                    Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                    ParseStruct_SSvBattleReportDailyBattle_Core(itemdictionary, ref target[icnt2][icnt], ref stringBuilder);
                    icnt++;
                }
                // icnt restarts at zero for every row, while icnt2 advances once per outer entry.
                // This keeps target[icnt2][icnt] matched to the source position; the entry at
                // outer index 2, inner index 0 lands in target[2][0].
                icnt2++;
            }
        }
        else
        {
            // A missing key leaves the whole jagged array unchanged and adds one line naming only
            // the outer key.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills an already-created ranking instance from one dictionary. It neither creates nor resets
    /// target, so every caller creates the instance first. Each key is read on its own, and every
    /// helper gets the same builder, so any lines they add follow the order of these calls.
    /// </summary>
    private static void ParseStruct_SSvBattleSituationRanking_Core(Dictionary<string, object> dictionary, ref SSvBattleSituationRanking target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
        ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
        // score goes through ParseLong while the ids and rank go through ParseInt. Each helper
        // must match the declared type of the field it writes through ref, so changing a field's
        // type also means changing its call.
        ParseLong(dictionary, "score", ref target.score, ref stringBuilder);
    }
    /// <summary>
    /// Reads the single dictionary under stName into target. target is replaced with a new instance
    /// before filling, so fields start from the new instance's values rather than from anything
    /// target held before.
    /// </summary>
    public static void ParseStruct_SSvBattleSituationRanking(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationRanking target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvBattleSituationRanking();
            // A non-dictionary value raises InvalidCastException, while a null value is handed on
            // to Core as a null dictionary.
            Dictionary<string, object> itemdictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvBattleSituationRanking_Core(itemdictionary, ref target, ref stringBuilder);
        }
        else
        {
            // The miss leaves target as it was and only adds this line.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Serves the nation, quick-ranking and battle-situation Core routines: the nation and
    /// battle-situation routines read both personal_rank and alliance_rank, and the quick-ranking
    /// routine reads personal_rank only.
    /// </summary>
    public static void ParseStructArray_SSvBattleSituationRanking(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationRanking[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvBattleSituationRanking[objectList.Count];
            int icnt = 0;
            foreach (var item in objectList)
            {
                target[icnt] = new SSvBattleSituationRanking();
                Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                ParseStruct_SSvBattleSituationRanking_Core(itemdictionary, ref target[icnt], ref stringBuilder);
                icnt++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for ranking records. Row sizing, index handling and error lines match the other
    /// list-of-lists parsers here.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleSituationRanking(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationRanking[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList2 = (List<object>)dictionary[stName];
            target = new SSvBattleSituationRanking[objectList2.Count][];
            int icnt2 = 0;
            foreach (List<object> list in objectList2)
            {
                List<object> objectList = list;
                target[icnt2] = new SSvBattleSituationRanking[objectList.Count];
                int icnt = 0;
                foreach (var item in objectList)
                {
                    target[icnt2][icnt] = new SSvBattleSituationRanking();
                    Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                    ParseStruct_SSvBattleSituationRanking_Core(itemdictionary, ref target[icnt2][icnt], ref stringBuilder);
                    icnt++;
                }
                icnt2++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Besides its own scalar fields, a nation record carries two ranking arrays read from its own
    /// dictionary. A nation entry missing personal_rank therefore adds "convert error
    /// personal_rank", the same text a missing top-level list produces.
    /// </summary>
    private static void ParseStruct_SSvBattleSituationNationData_Core(Dictionary<string, object> dictionary, ref SSvBattleSituationNationData target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
        ParseInt(dictionary, "nation_detail_id", ref target.nation_detail_id, ref stringBuilder);
        ParseInt(dictionary, "nation_face_id", ref target.nation_face_id, ref stringBuilder);
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
        ParseLong(dictionary, "score", ref target.score, ref stringBuilder);
        // Each nation gets its own personal_rank array, separate from the arrays of the same name
        // on the battle-situation and quick-ranking records.
        ParseStructArray_SSvBattleSituationRanking(dictionary, "personal_rank", ref target.personal_rank, ref stringBuilder);
        // If alliance_rank is absent, the field keeps the value of the freshly created nation
        // instance, because the array parser assigns nothing on a miss.
        ParseStructArray_SSvBattleSituationRanking(dictionary, "alliance_rank", ref target.alliance_rank, ref stringBuilder);
    }
    /// <summary>
    /// Parses a single nation record under stName, replacing target first and then filling it, as
    /// the other single-record wrappers do.
    /// </summary>
    public static void ParseStruct_SSvBattleSituationNationData(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationNationData target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvBattleSituationNationData();
            Dictionary<string, object> itemdictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvBattleSituationNationData_Core(itemdictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// The battle-situation Core calls this for nation_data. Every element is a full nation record,
    /// so each one also runs two nested ranking-array parses; three nations mean six ranking-array
    /// parses.
    /// </summary>
    public static void ParseStructArray_SSvBattleSituationNationData(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationNationData[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvBattleSituationNationData[objectList.Count];
            int icnt = 0;
            foreach (var item in objectList)
            {
                target[icnt] = new SSvBattleSituationNationData();
                Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                ParseStruct_SSvBattleSituationNationData_Core(itemdictionary, ref target[icnt], ref stringBuilder);
                icnt++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for nation records. Every inner element still runs both nested ranking-array
    /// parses.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleSituationNationData(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationNationData[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList2 = (List<object>)dictionary[stName];
            target = new SSvBattleSituationNationData[objectList2.Count][];
            int icnt2 = 0;
            foreach (List<object> list in objectList2)
            {
                List<object> objectList = list;
                target[icnt2] = new SSvBattleSituationNationData[objectList.Count];
                int icnt = 0;
                foreach (var item in objectList)
                {
                    target[icnt2][icnt] = new SSvBattleSituationNationData();
                    Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                    ParseStruct_SSvBattleSituationNationData_Core(itemdictionary, ref target[icnt2][icnt], ref stringBuilder);
                    icnt++;
                }
                icnt2++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills one ranking-summary record. Four score fields are read as long, each paired with a
    /// rank read as int, and update_dt is also read as long. The battle-situation Core uses this
    /// type three times, for the alliance, personal and side summaries.
    /// </summary>
    private static void ParseStruct_SSvRankingData_Core(Dictionary<string, object> dictionary, ref SSvRankingData target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "update_dt", ref target.update_dt, ref stringBuilder);
        ParseLong(dictionary, "total_score", ref target.total_score, ref stringBuilder);
        ParseInt(dictionary, "total_rank", ref target.total_rank, ref stringBuilder);
        ParseLong(dictionary, "attack_score", ref target.attack_score, ref stringBuilder);
        ParseInt(dictionary, "attack_rank", ref target.attack_rank, ref stringBuilder);
        ParseLong(dictionary, "defense_score", ref target.defense_score, ref stringBuilder);
        ParseInt(dictionary, "defense_rank", ref target.defense_rank, ref stringBuilder);
        ParseLong(dictionary, "defeat_score", ref target.defeat_score, ref stringBuilder);
        ParseInt(dictionary, "defeat_rank", ref target.defeat_rank, ref stringBuilder);
    }
    /// <summary>
    /// The battle-situation Core calls this with own_rank_alliance, own_rank_personal and
    /// own_rank_side. Each call replaces its field with a new instance only when that key exists in
    /// the dictionary.
    /// </summary>
    public static void ParseStruct_SSvRankingData(Dictionary<string, object> dictionary, string stName, ref SSvRankingData target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvRankingData();
            Dictionary<string, object> itemdictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvRankingData_Core(itemdictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array form for ranking summaries. Each element is created and then filled by the summary
    /// Core, and a missing key leaves target as it was.
    /// </summary>
    public static void ParseStructArray_SSvRankingData(Dictionary<string, object> dictionary, string stName, ref SSvRankingData[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvRankingData[objectList.Count];
            int icnt = 0;
            foreach (var item in objectList)
            {
                target[icnt] = new SSvRankingData();
                Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                ParseStruct_SSvRankingData_Core(itemdictionary, ref target[icnt], ref stringBuilder);
                icnt++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for ranking summaries. It works the same way as the other list-of-lists parsers.
    /// </summary>
    public static void ParseStructArrayArray_SSvRankingData(Dictionary<string, object> dictionary, string stName, ref SSvRankingData[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList2 = (List<object>)dictionary[stName];
            target = new SSvRankingData[objectList2.Count][];
            int icnt2 = 0;
            foreach (List<object> list in objectList2)
            {
                List<object> objectList = list;
                target[icnt2] = new SSvRankingData[objectList.Count];
                int icnt = 0;
                foreach (var item in objectList)
                {
                    target[icnt2][icnt] = new SSvRankingData();
                    Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                    ParseStruct_SSvRankingData_Core(itemdictionary, ref target[icnt2][icnt], ref stringBuilder);
                    icnt++;
                }
                icnt2++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Top of the nesting in this file. It fills one battle-situation record by delegating to the
    /// ranking-summary, nation, ranking and quick-ranking parsers. The calls run in the order
    /// written, so builder lines appear in that order. Nested lines carry only key names, so a
    /// missing personal_rank may be reported from this level, from a nation entry or from a
    /// quick-ranking entry.
    /// </summary>
    private static void ParseStruct_SSvBattleSituationData_Core(Dictionary<string, object> dictionary, ref SSvBattleSituationData target, ref System.Text.StringBuilder stringBuilder)
    {
        // This summary and own_rank_personal below share one parser but write separate fields,
        // each under its own key.
        ParseStruct_SSvRankingData(dictionary, "own_rank_alliance", ref target.own_rank_alliance, ref stringBuilder);
        ParseStruct_SSvRankingData(dictionary, "own_rank_personal", ref target.own_rank_personal, ref stringBuilder);
        ParseLong(dictionary, "total_point", ref target.total_point, ref stringBuilder);
        // Each nation entry brings its own personal_rank and alliance_rank arrays, kept apart from
        // the two top-level ranking arrays read next.
        ParseStructArray_SSvBattleSituationNationData(dictionary, "nation_data", ref target.nation_data, ref stringBuilder);
        ParseStructArray_SSvBattleSituationRanking(dictionary, "personal_rank", ref target.personal_rank, ref stringBuilder);
        ParseStructArray_SSvBattleSituationRanking(dictionary, "alliance_rank", ref target.alliance_rank, ref stringBuilder);
        // player_side is a plain int read. Nothing here links it to own_rank_side or to the side
        // field of the quick-ranking entries.
        ParseInt(dictionary, "player_side", ref target.player_side, ref stringBuilder);
        ParseStruct_SSvRankingData(dictionary, "own_rank_side", ref target.own_rank_side, ref stringBuilder);
        // Each quick_rank entry holds a side, a score and its own personal_rank array, parsed by
        // the quick-ranking Core.
        ParseStructArray_SSvBattleSituationRankingQuick(dictionary, "quick_rank", ref target.quick_rank, ref stringBuilder);
    }
    /// <summary>
    /// Parses one battle-situation record under stName. Like the other wrappers, it replaces target
    /// before filling it, so earlier nested arrays are not carried over into the new instance.
    /// </summary>
    public static void ParseStruct_SSvBattleSituationData(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationData target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvBattleSituationData();
            Dictionary<string, object> itemdictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvBattleSituationData_Core(itemdictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Every element runs the full nested parse. Builder lines from different elements follow
    /// element order, with no index to tell them apart.
    /// </summary>
    public static void ParseStructArray_SSvBattleSituationData(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationData[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvBattleSituationData[objectList.Count];
            int icnt = 0;
            foreach (var item in objectList)
            {
                target[icnt] = new SSvBattleSituationData();
                Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                ParseStruct_SSvBattleSituationData_Core(itemdictionary, ref target[icnt], ref stringBuilder);
                icnt++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for battle-situation records. Each inner element runs the full nested parse
    /// described at the Core routine.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleSituationData(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationData[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList2 = (List<object>)dictionary[stName];
            target = new SSvBattleSituationData[objectList2.Count][];
            int icnt2 = 0;
            foreach (List<object> list in objectList2)
            {
                List<object> objectList = list;
                target[icnt2] = new SSvBattleSituationData[objectList.Count];
                int icnt = 0;
                foreach (var item in objectList)
                {
                    target[icnt2][icnt] = new SSvBattleSituationData();
                    Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                    ParseStruct_SSvBattleSituationData_Core(itemdictionary, ref target[icnt2][icnt], ref stringBuilder);
                    icnt++;
                }
                icnt2++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills a quick-ranking record. It reads side as int and score as long, then a personal_rank
    /// array of ranking records from the same dictionary.
    /// </summary>
    private static void ParseStruct_SSvBattleSituationRankingQuick_Core(Dictionary<string, object> dictionary, ref SSvBattleSituationRankingQuick target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "side", ref target.side, ref stringBuilder);
        ParseLong(dictionary, "score", ref target.score, ref stringBuilder);
        ParseStructArray_SSvBattleSituationRanking(dictionary, "personal_rank", ref target.personal_rank, ref stringBuilder);
    }
    /// <summary>
    /// Parses a single quick-ranking record under stName, with the same replace-then-fill order and
    /// miss handling as the other wrappers.
    /// </summary>
    public static void ParseStruct_SSvBattleSituationRankingQuick(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationRankingQuick target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvBattleSituationRankingQuick();
            Dictionary<string, object> itemdictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvBattleSituationRankingQuick_Core(itemdictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// The battle-situation Core calls this for quick_rank. Each element triggers one nested
    /// ranking-array parse.
    /// </summary>
    public static void ParseStructArray_SSvBattleSituationRankingQuick(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationRankingQuick[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvBattleSituationRankingQuick[objectList.Count];
            int icnt = 0;
            foreach (var item in objectList)
            {
                target[icnt] = new SSvBattleSituationRankingQuick();
                Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                ParseStruct_SSvBattleSituationRankingQuick_Core(itemdictionary, ref target[icnt], ref stringBuilder);
                icnt++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for quick-ranking records. It follows the same pattern as the other
    /// list-of-lists parsers.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleSituationRankingQuick(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationRankingQuick[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList2 = (List<object>)dictionary[stName];
            target = new SSvBattleSituationRankingQuick[objectList2.Count][];
            int icnt2 = 0;
            foreach (List<object> list in objectList2)
            {
                List<object> objectList = list;
                target[icnt2] = new SSvBattleSituationRankingQuick[objectList.Count];
                int icnt = 0;
                foreach (var item in objectList)
                {
                    target[icnt2][icnt] = new SSvBattleSituationRankingQuick();
                    Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                    ParseStruct_SSvBattleSituationRankingQuick_Core(itemdictionary, ref target[icnt2][icnt], ref stringBuilder);
                    icnt++;
                }
                icnt2++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills a tower summary. It reads the tower_imp list, with each entry filled by the
    /// tower-entry Core, and then total_siege_point as int.
    /// </summary>
    private static void ParseStruct_SSvBattleSituationTowerImportant_Core(Dictionary<string, object> dictionary, ref SSvBattleSituationTowerImportant target, ref System.Text.StringBuilder stringBuilder)
    {
        // tower_imp must be a list of dictionaries, so a missing list adds a line and leaves this
        // field as the new instance had it.
        ParseStructArray_SSvBattleSituationTowerImportantList(dictionary, "tower_imp", ref target.tower_imp, ref stringBuilder);
        ParseInt(dictionary, "total_siege_point", ref target.total_siege_point, ref stringBuilder);
    }
    /// <summary>
    /// Parses a single tower summary under stName. target is replaced before filling, and a missing
    /// key leaves it unchanged.
    /// </summary>
    public static void ParseStruct_SSvBattleSituationTowerImportant(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationTowerImportant target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvBattleSituationTowerImportant();
            Dictionary<string, object> itemdictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvBattleSituationTowerImportant_Core(itemdictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array form for tower summaries. Each element runs the nested tower_imp list parse.
    /// </summary>
    public static void ParseStructArray_SSvBattleSituationTowerImportant(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationTowerImportant[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvBattleSituationTowerImportant[objectList.Count];
            int icnt = 0;
            foreach (var item in objectList)
            {
                target[icnt] = new SSvBattleSituationTowerImportant();
                Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                ParseStruct_SSvBattleSituationTowerImportant_Core(itemdictionary, ref target[icnt], ref stringBuilder);
                icnt++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for tower summaries. Indexing and miss handling match the other list-of-lists
    /// parsers.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleSituationTowerImportant(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationTowerImportant[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList2 = (List<object>)dictionary[stName];
            target = new SSvBattleSituationTowerImportant[objectList2.Count][];
            int icnt2 = 0;
            foreach (List<object> list in objectList2)
            {
                List<object> objectList = list;
                target[icnt2] = new SSvBattleSituationTowerImportant[objectList.Count];
                int icnt = 0;
                foreach (var item in objectList)
                {
                    target[icnt2][icnt] = new SSvBattleSituationTowerImportant();
                    Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                    ParseStruct_SSvBattleSituationTowerImportant_Core(itemdictionary, ref target[icnt2][icnt], ref stringBuilder);
                    icnt++;
                }
                icnt2++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills one tower entry from its dictionary. tower_name is read as a string, five fields as
    /// int, and protect_end_tm as long. The tower summary Core calls this for each element of its
    /// tower_imp list.
    /// </summary>
    private static void ParseStruct_SSvBattleSituationTowerImportantList_Core(Dictionary<string, object> dictionary, ref SSvBattleSituationTowerImportantList target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseString(dictionary, "tower_name", ref target.tower_name, ref stringBuilder);
        ParseInt(dictionary, "field_id", ref target.field_id, ref stringBuilder);
        ParseInt(dictionary, "total_sortie_num", ref target.total_sortie_num, ref stringBuilder);
        ParseInt(dictionary, "siege_nation", ref target.siege_nation, ref stringBuilder);
        ParseInt(dictionary, "field_lv", ref target.field_lv, ref stringBuilder);
        ParseInt(dictionary, "need_siege_point", ref target.need_siege_point, ref stringBuilder);
        // protect_end_tm is the only long field in this record. Its ParseLong call must stay in
        // step with the field's declared type, since it is written through ref.
        ParseLong(dictionary, "protect_end_tm", ref target.protect_end_tm, ref stringBuilder);
    }
    /// <summary>
    /// Parses a single tower entry under stName, replacing target and then filling it.
    /// </summary>
    public static void ParseStruct_SSvBattleSituationTowerImportantList(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationTowerImportantList target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvBattleSituationTowerImportantList();
            Dictionary<string, object> itemdictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvBattleSituationTowerImportantList_Core(itemdictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// The tower summary Core uses this for tower_imp. An empty tower_imp list gives a zero-length
    /// array and adds no builder line.
    /// </summary>
    public static void ParseStructArray_SSvBattleSituationTowerImportantList(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationTowerImportantList[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvBattleSituationTowerImportantList[objectList.Count];
            int icnt = 0;
            foreach (var item in objectList)
            {
                target[icnt] = new SSvBattleSituationTowerImportantList();
                Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                ParseStruct_SSvBattleSituationTowerImportantList_Core(itemdictionary, ref target[icnt], ref stringBuilder);
                icnt++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for tower entries. Rows are sized independently, as in the other jagged parsers.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleSituationTowerImportantList(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationTowerImportantList[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList2 = (List<object>)dictionary[stName];
            target = new SSvBattleSituationTowerImportantList[objectList2.Count][];
            int icnt2 = 0;
            foreach (List<object> list in objectList2)
            {
                List<object> objectList = list;
                target[icnt2] = new SSvBattleSituationTowerImportantList[objectList.Count];
                int icnt = 0;
                foreach (var item in objectList)
                {
                    target[icnt2][icnt] = new SSvBattleSituationTowerImportantList();
                    Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                    ParseStruct_SSvBattleSituationTowerImportantList_Core(itemdictionary, ref target[icnt2][icnt], ref stringBuilder);
                    icnt++;
                }
                icnt2++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills a raid record from flat keys with no nested records. It reads ids and names for the
    /// target alliance, field and user, coordinates tgt_x and tgt_y, total_num and tgt_reach_date.
    /// tgt_field_id and tgt_user_id are read as long while tgt_alliance_id is read as int, matching
    /// each field's type.
    /// </summary>
    private static void ParseStruct_SSvBattleSituationRaid_Core(Dictionary<string, object> dictionary, ref SSvBattleSituationRaid target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "tgt_alliance_id", ref target.tgt_alliance_id, ref stringBuilder);
        ParseString(dictionary, "tgt_alliance_name", ref target.tgt_alliance_name, ref stringBuilder);
        ParseLong(dictionary, "tgt_field_id", ref target.tgt_field_id, ref stringBuilder);
        ParseString(dictionary, "tgt_field_name", ref target.tgt_field_name, ref stringBuilder);
        ParseInt(dictionary, "tgt_field_icon_id", ref target.tgt_field_icon_id, ref stringBuilder);
        ParseLong(dictionary, "tgt_user_id", ref target.tgt_user_id, ref stringBuilder);
        ParseString(dictionary, "tgt_user_name", ref target.tgt_user_name, ref stringBuilder);
        ParseInt(dictionary, "tgt_x", ref target.tgt_x, ref stringBuilder);
        ParseInt(dictionary, "tgt_y", ref target.tgt_y, ref stringBuilder);
        ParseInt(dictionary, "total_num", ref target.total_num, ref stringBuilder);
        ParseLong(dictionary, "tgt_reach_date", ref target.tgt_reach_date, ref stringBuilder);
    }
    /// <summary>
    /// Parses a single raid record under stName. A missing key adds a line and keeps target as it
    /// was.
    /// </summary>
    public static void ParseStruct_SSvBattleSituationRaid(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationRaid target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvBattleSituationRaid();
            Dictionary<string, object> itemdictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvBattleSituationRaid_Core(itemdictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array form for raid records. Each list entry must be a dictionary, and the array is sized
    /// from the list count.
    /// </summary>
    public static void ParseStructArray_SSvBattleSituationRaid(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationRaid[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvBattleSituationRaid[objectList.Count];
            int icnt = 0;
            foreach (var item in objectList)
            {
                target[icnt] = new SSvBattleSituationRaid();
                Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                ParseStruct_SSvBattleSituationRaid_Core(itemdictionary, ref target[icnt], ref stringBuilder);
                icnt++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for raid records. It works the same way as the other list-of-lists parsers.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleSituationRaid(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationRaid[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList2 = (List<object>)dictionary[stName];
            target = new SSvBattleSituationRaid[objectList2.Count][];
            int icnt2 = 0;
            foreach (List<object> list in objectList2)
            {
                List<object> objectList = list;
                target[icnt2] = new SSvBattleSituationRaid[objectList.Count];
                int icnt = 0;
                foreach (var item in objectList)
                {
                    target[icnt2][icnt] = new SSvBattleSituationRaid();
                    Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                    ParseStruct_SSvBattleSituationRaid_Core(itemdictionary, ref target[icnt2][icnt], ref stringBuilder);
                    icnt++;
                }
                icnt2++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills a report record from flat keys. uniq_id, field_id, tgt_user_id and date are read as
    /// long; battle_id, map_id and nation_id as int; and msg as a string.
    /// </summary>
    private static void ParseStruct_SSvBattleSituationReport_Core(Dictionary<string, object> dictionary, ref SSvBattleSituationReport target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "uniq_id", ref target.uniq_id, ref stringBuilder);
        ParseInt(dictionary, "battle_id", ref target.battle_id, ref stringBuilder);
        ParseLong(dictionary, "field_id", ref target.field_id, ref stringBuilder);
        ParseInt(dictionary, "map_id", ref target.map_id, ref stringBuilder);
        ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
        ParseLong(dictionary, "tgt_user_id", ref target.tgt_user_id, ref stringBuilder);
        ParseString(dictionary, "msg", ref target.msg, ref stringBuilder);
        ParseLong(dictionary, "date", ref target.date, ref stringBuilder);
    }
    /// <summary>
    /// Parses a single report record under stName, replacing target and then filling it through the
    /// report Core.
    /// </summary>
    public static void ParseStruct_SSvBattleSituationReport(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationReport target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvBattleSituationReport();
            Dictionary<string, object> itemdictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvBattleSituationReport_Core(itemdictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array form for report records. The result replaces target only when stName is present.
    /// </summary>
    public static void ParseStructArray_SSvBattleSituationReport(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationReport[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // A null or non-list value here fails at the cast or the Count read, as in every other
            // array parser in this file.
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvBattleSituationReport[objectList.Count];
            int icnt = 0;
            foreach (var item in objectList)
            {
                // Each report slot is created before its fields are filled, because the new array
                // holds only default values.
                target[icnt] = new SSvBattleSituationReport();
                Dictionary<string, object> itemdictionary = (Dictionary<string, object>)item;
                ParseStruct_SSvBattleSituationReport_Core(itemdictionary, ref target[icnt], ref stringBuilder);
                icnt++;
            }
        }
        else
        {
            // As with every wrapper here, a miss adds one line and the method returns normally,
            // leaving target unchanged.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
}
