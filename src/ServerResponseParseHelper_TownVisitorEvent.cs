/*
 * Turns trees of string-keyed dictionaries and object lists into typed records, for visitors,
 * product bonuses, town event info, news display and supporter effects. Each record type has one
 * private Core method that copies named keys into its fields through shared helpers, and three
 * public entry points that look up a key in a parent dictionary and build a single record, a
 * one-dimensional array or a jagged array. A missing key does not throw: it appends a "convert
 * error" line naming that key to one StringBuilder, which every nested call shares, so a caller
 * can gather all missing keys from a single pass. A value of the wrong shape throws
 * InvalidCastException from the explicit casts.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
    /// <summary>
    /// Builds one record from the dictionary stored under stName. When the key is present, target
    /// is replaced and then filled by the shared Core routine; when it is absent, target keeps
    /// whatever the caller passed in and only the error line is recorded.
    /// </summary>
    public static void ParseStruct_SSvComboBonusRankBaseData(Dictionary<string, object> dictionary, string stName, ref SSvComboBonusRankBaseData target, ref StringBuilder stringBuilder)
    {
        // ContainsKey checks only that the key exists, not its value; a null value passes this
        // test and reaches the cast and Core with a null dictionary.
        if (dictionary.ContainsKey(stName))
        {
            // A fresh instance is assigned before Core runs, so the caller never gets back a mix
            // of old contents and newly parsed values.
            target = new SSvComboBonusRankBaseData();
            Dictionary<string, object> dictionary_p = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvComboBonusRankBaseData_Core(dictionary_p, ref target, ref stringBuilder);
        }
        else
        {
            // This builder is the only failure signal; the method returns normally, so callers
            // must inspect the builder to learn that stName was absent.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Builds an array with one record for each element of the list under stName, keeping list
    /// order. An empty list yields a zero-length array with no error line, which differs from a
    /// missing key, where target is left untouched.
    /// </summary>
    public static void ParseStructArray_SSvComboBonusRankBaseData(Dictionary<string, object> dictionary, string stName, ref SSvComboBonusRankBaseData[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // Throws InvalidCastException if the value is not a List<object>, for example a single
            // dictionary sent where a list is expected.
            var data = (List<object>)dictionary[stName];
            // Because target is passed by ref, this new array is visible to the caller at once; if
            // a later element throws, the caller holds a partly filled array whose remaining slots
            // were never initialised.
            target = new SSvComboBonusRankBaseData[data.Count];
            // foreach supplies no index, so i tracks the slot by hand; it starts at 0 and ends
            // equal to data.Count, so the loop never writes past the array.
            int i = 0;
            foreach (var item in data)
            {
                target[i] = new SSvComboBonusRankBaseData();
                Dictionary<string, object> dictionary_p = (Dictionary<string, object>)item;
                // ref target[i] lets Core write straight into the array slot, which also works if
                // the element type is a value type.
                ParseStruct_SSvComboBonusRankBaseData_Core(dictionary_p, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Builds a jagged array from a list of lists, sizing each inner array to its own list. For
    /// example [[a, b], [c]] gives target[0] of length 2 and target[1] of length 1.
    /// </summary>
    public static void ParseStructArrayArray_SSvComboBonusRankBaseData(Dictionary<string, object> dictionary, string stName, ref SSvComboBonusRankBaseData[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            // Only the outer dimension is allocated here; each inner array is created in the loop
            // once its own list length is known.
            target = new SSvComboBonusRankBaseData[data.Count][];
            int i = 0;
            // Typing the loop variable as List<object> adds a cast on each element, so any outer
            // element that is not a list throws InvalidCastException.
            foreach (List<object> dataChild in data)
            {
                target[i] = new SSvComboBonusRankBaseData[dataChild.Count];
                // j restarts at 0 for each inner list, while i moves on once per outer element.
                int j = 0;
                foreach (var itemChild in dataChild)
                {
                    target[i][j] = new SSvComboBonusRankBaseData();
                    Dictionary<string, object> dictionary_p = (Dictionary<string, object>)itemChild;
                    ParseStruct_SSvComboBonusRankBaseData_Core(dictionary_p, ref target[i][j], ref stringBuilder);
                    j++;
                }
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Reads "fin_tm" as a long and "dif_value" as an int into an SSvProductBonusEvent. Any missing
    /// key is reported by those helpers through the shared builder.
    /// </summary>
    private static void ParseStruct_SSvProductBonusEvent_Core(Dictionary<string, object> dictionary, ref SSvProductBonusEvent target, ref StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "fin_tm", ref target.fin_tm, ref stringBuilder);
        ParseInt(dictionary, "dif_value", ref target.dif_value, ref stringBuilder);
    }
    /// <summary>
    /// Single-record entry for SSvProductBonusEvent; it follows the same lookup, reset and error
    /// pattern as the other single-record entries and adds no checks of its own.
    /// </summary>
    public static void ParseStruct_SSvProductBonusEvent(Dictionary<string, object> dictionary, string stName, ref SSvProductBonusEvent target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvProductBonusEvent();
            Dictionary<string, object> dictionary_p = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvProductBonusEvent_Core(dictionary_p, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array entry for SSvProductBonusEvent. SSvProductBonus's Core calls it for the "bonus_event"
    /// key, so its error line can show up while parsing an enclosing bonus.
    /// </summary>
    public static void ParseStructArray_SSvProductBonusEvent(Dictionary<string, object> dictionary, string stName, ref SSvProductBonusEvent[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // A null value under the key casts to a null list, and the Count read on the next line
            // then throws NullReferenceException.
            var data = (List<object>)dictionary[stName];
            target = new SSvProductBonusEvent[data.Count];
            int i = 0;
            foreach (var item in data)
            {
                target[i] = new SSvProductBonusEvent();
                Dictionary<string, object> dictionary_p = (Dictionary<string, object>)item;
                ParseStruct_SSvProductBonusEvent_Core(dictionary_p, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for SSvProductBonusEvent; every inner element goes through the same Core as the
    /// single and array forms, so all three yield the same fields.
    /// </summary>
    public static void ParseStructArrayArray_SSvProductBonusEvent(Dictionary<string, object> dictionary, string stName, ref SSvProductBonusEvent[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvProductBonusEvent[data.Count][];
            int i = 0;
            // An empty outer list leaves a zero-length outer array, and an empty inner list leaves
            // a zero-length row; neither writes an error line.
            foreach (List<object> dataChild in data)
            {
                target[i] = new SSvProductBonusEvent[dataChild.Count];
                int j = 0;
                foreach (var itemChild in dataChild)
                {
                    target[i][j] = new SSvProductBonusEvent();
                    Dictionary<string, object> dictionary_p = (Dictionary<string, object>)itemChild;
                    ParseStruct_SSvProductBonusEvent_Core(dictionary_p, ref target[i][j], ref stringBuilder);
                    j++;
                }
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills an SSvProductBonus in this order: "mat_type" as a short, "bonus_rate" as an int, then
    /// the nested "bonus_event" list. A bonus with no "bonus_event" key logs "convert error
    /// bonus_event" and keeps whatever bonus_event value it held before.
    /// </summary>
    private static void ParseStruct_SSvProductBonus_Core(Dictionary<string, object> dictionary, ref SSvProductBonus target, ref StringBuilder stringBuilder)
    {
        ParseShort(dictionary, "mat_type", ref target.mat_type, ref stringBuilder);
        ParseInt(dictionary, "bonus_rate", ref target.bonus_rate, ref stringBuilder);
        // Recurses into the array parser with the bonus's own dictionary as the parent, so
        // "bonus_event" is looked up inside each bonus, not at the top level.
        ParseStructArray_SSvProductBonusEvent(dictionary, "bonus_event", ref target.bonus_event, ref stringBuilder);
    }
    /// <summary>
    /// Single-record entry for SSvProductBonus; the new instance made below is what the nested
    /// bonus_event parse writes into.
    /// </summary>
    public static void ParseStruct_SSvProductBonus(Dictionary<string, object> dictionary, string stName, ref SSvProductBonus target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvProductBonus();
            Dictionary<string, object> dictionary_p = (Dictionary<string, object>)dictionary[stName];
            // Any error lines written while the nested events are parsed go into this same
            // builder, after any lines already there.
            ParseStruct_SSvProductBonus_Core(dictionary_p, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array entry for SSvProductBonus; each element runs its own nested bonus_event parse, so an
    /// array of n bonuses can add up to n "convert error bonus_event" lines.
    /// </summary>
    public static void ParseStructArray_SSvProductBonus(Dictionary<string, object> dictionary, string stName, ref SSvProductBonus[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvProductBonus[data.Count];
            int i = 0;
            foreach (var item in data)
            {
                // The slot gets a fresh instance before Core, so an element with no "bonus_event"
                // keeps the default value from this new instance, not one from another element.
                target[i] = new SSvProductBonus();
                Dictionary<string, object> dictionary_p = (Dictionary<string, object>)item;
                ParseStruct_SSvProductBonus_Core(dictionary_p, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for SSvProductBonus, with two levels of lists here and a third level inside each
    /// record for its events.
    /// </summary>
    public static void ParseStructArrayArray_SSvProductBonus(Dictionary<string, object> dictionary, string stName, ref SSvProductBonus[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvProductBonus[data.Count][];
            int i = 0;
            // Each outer element must itself be a list; a dictionary at this level throws
            // InvalidCastException before any inner records are made.
            foreach (List<object> dataChild in data)
            {
                target[i] = new SSvProductBonus[dataChild.Count];
                int j = 0;
                foreach (var itemChild in dataChild)
                {
                    target[i][j] = new SSvProductBonus();
                    Dictionary<string, object> dictionary_p = (Dictionary<string, object>)itemChild;
                    ParseStruct_SSvProductBonus_Core(dictionary_p, ref target[i][j], ref stringBuilder);
                    j++;
                }
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills an SSvTownVisitor from eight keys in this order: user id, name and icon, alliance id
    /// and name, "visit_dt" as a long, "msg" as a string, and "is_already_visit" as an int. One
    /// missing key does not stop the later keys from being read.
    /// </summary>
    private static void ParseStruct_SSvTownVisitor_Core(Dictionary<string, object> dictionary, ref SSvTownVisitor target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
        ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
        ParseInt(dictionary, "user_icon", ref target.user_icon, ref stringBuilder);
        ParseInt(dictionary, "alliance_id", ref target.alliance_id, ref stringBuilder);
        ParseString(dictionary, "alliance_name", ref target.alliance_name, ref stringBuilder);
        // visit_dt is the only field here read as a long; every other numeric field uses ParseInt.
        ParseLong(dictionary, "visit_dt", ref target.visit_dt, ref stringBuilder);
        ParseString(dictionary, "msg", ref target.msg, ref stringBuilder);
        // is_already_visit is stored as an int, not a bool, so callers see whatever integer the
        // helper produces.
        ParseInt(dictionary, "is_already_visit", ref target.is_already_visit, ref stringBuilder);
    }
    /// <summary>
    /// Single-record entry for SSvTownVisitor; an absent stName leaves the caller's visitor as it
    /// was, apart from the logged line.
    /// </summary>
    public static void ParseStruct_SSvTownVisitor(Dictionary<string, object> dictionary, string stName, ref SSvTownVisitor target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvTownVisitor();
            Dictionary<string, object> dictionary_p = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvTownVisitor_Core(dictionary_p, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array entry for SSvTownVisitor; the array's order matches the list's order, and duplicate
    /// entries in the list become separate records.
    /// </summary>
    public static void ParseStructArray_SSvTownVisitor(Dictionary<string, object> dictionary, string stName, ref SSvTownVisitor[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvTownVisitor[data.Count];
            int i = 0;
            foreach (var item in data)
            {
                // The slot is reset before Core so that fields the Core leaves alone hold the new
                // instance's defaults.
                target[i] = new SSvTownVisitor();
                Dictionary<string, object> dictionary_p = (Dictionary<string, object>)item;
                ParseStruct_SSvTownVisitor_Core(dictionary_p, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for SSvTownVisitor; rows may differ in length, and no padding is added.
    /// </summary>
    public static void ParseStructArrayArray_SSvTownVisitor(Dictionary<string, object> dictionary, string stName, ref SSvTownVisitor[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvTownVisitor[data.Count][];
            int i = 0;
            foreach (List<object> dataChild in data)
            {
                // Each row is sized from its own list, so rows can be empty.
                target[i] = new SSvTownVisitor[dataChild.Count];
                int j = 0;
                foreach (var itemChild in dataChild)
                {
                    target[i][j] = new SSvTownVisitor();
                    Dictionary<string, object> dictionary_p = (Dictionary<string, object>)itemChild;
                    ParseStruct_SSvTownVisitor_Core(dictionary_p, ref target[i][j], ref stringBuilder);
                    j++;
                }
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Copies only the nested "skit" object into SSvTownQuestInfo through ParseStruct_SSvSkit,
    /// which takes the same dictionary, key and builder arguments as these entry points.
    /// </summary>
    private static void ParseStruct_SSvTownQuestInfo_Core(Dictionary<string, object> dictionary, ref SSvTownQuestInfo target, ref StringBuilder stringBuilder)
    {
        // The lookup of "skit" happens inside the quest info's own dictionary, one level below
        // stName.
        ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref stringBuilder);
    }
    /// <summary>
    /// Single-record entry for SSvTownQuestInfo; both the outer stName check and the inner "skit"
    /// lookup can add their own error line.
    /// </summary>
    public static void ParseStruct_SSvTownQuestInfo(Dictionary<string, object> dictionary, string stName, ref SSvTownQuestInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvTownQuestInfo();
            Dictionary<string, object> dictionary_p = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvTownQuestInfo_Core(dictionary_p, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array entry for SSvTownQuestInfo; each list element must be a dictionary, and any other type
    /// throws while casting.
    /// </summary>
    public static void ParseStructArray_SSvTownQuestInfo(Dictionary<string, object> dictionary, string stName, ref SSvTownQuestInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvTownQuestInfo[data.Count];
            int i = 0;
            foreach (var item in data)
            {
                target[i] = new SSvTownQuestInfo();
                Dictionary<string, object> dictionary_p = (Dictionary<string, object>)item;
                ParseStruct_SSvTownQuestInfo_Core(dictionary_p, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for SSvTownQuestInfo, running the same skit-only Core for each inner element.
    /// </summary>
    public static void ParseStructArrayArray_SSvTownQuestInfo(Dictionary<string, object> dictionary, string stName, ref SSvTownQuestInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvTownQuestInfo[data.Count][];
            int i = 0;
            foreach (List<object> dataChild in data)
            {
                target[i] = new SSvTownQuestInfo[dataChild.Count];
                int j = 0;
                foreach (var itemChild in dataChild)
                {
                    target[i][j] = new SSvTownQuestInfo();
                    Dictionary<string, object> dictionary_p = (Dictionary<string, object>)itemChild;
                    ParseStruct_SSvTownQuestInfo_Core(dictionary_p, ref target[i][j], ref stringBuilder);
                    j++;
                }
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Like the quest info Core, it reads only "skit"; SSvTownAceEventInfo has no other parsed
    /// field here.
    /// </summary>
    private static void ParseStruct_SSvTownAceEventInfo_Core(Dictionary<string, object> dictionary, ref SSvTownAceEventInfo target, ref StringBuilder stringBuilder)
    {
        ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref stringBuilder);
    }
    /// <summary>
    /// Single-record entry for SSvTownAceEventInfo; an absent key logs stName itself, while an
    /// absent nested skit is logged by ParseStruct_SSvSkit under its own key.
    /// </summary>
    public static void ParseStruct_SSvTownAceEventInfo(Dictionary<string, object> dictionary, string stName, ref SSvTownAceEventInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvTownAceEventInfo();
            Dictionary<string, object> dictionary_p = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvTownAceEventInfo_Core(dictionary_p, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array entry for SSvTownAceEventInfo; one builder collects the errors of every element, with
    /// no index saying which element failed.
    /// </summary>
    public static void ParseStructArray_SSvTownAceEventInfo(Dictionary<string, object> dictionary, string stName, ref SSvTownAceEventInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvTownAceEventInfo[data.Count];
            int i = 0;
            foreach (var item in data)
            {
                target[i] = new SSvTownAceEventInfo();
                Dictionary<string, object> dictionary_p = (Dictionary<string, object>)item;
                ParseStruct_SSvTownAceEventInfo_Core(dictionary_p, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for SSvTownAceEventInfo; i and j together give the slot that Core writes.
    /// </summary>
    public static void ParseStructArrayArray_SSvTownAceEventInfo(Dictionary<string, object> dictionary, string stName, ref SSvTownAceEventInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvTownAceEventInfo[data.Count][];
            int i = 0;
            foreach (List<object> dataChild in data)
            {
                target[i] = new SSvTownAceEventInfo[dataChild.Count];
                int j = 0;
                foreach (var itemChild in dataChild)
                {
                    target[i][j] = new SSvTownAceEventInfo();
                    Dictionary<string, object> dictionary_p = (Dictionary<string, object>)itemChild;
                    ParseStruct_SSvTownAceEventInfo_Core(dictionary_p, ref target[i][j], ref stringBuilder);
                    j++;
                }
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Reads only the nested "skit" into SSvTownWarInfo, so the war, ace and quest info types end
    /// up holding the same kind of data.
    /// </summary>
    private static void ParseStruct_SSvTownWarInfo_Core(Dictionary<string, object> dictionary, ref SSvTownWarInfo target, ref StringBuilder stringBuilder)
    {
        ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref stringBuilder);
    }
    /// <summary>
    /// Single-record entry for SSvTownWarInfo; the cast below throws if stName maps to a list or
    /// scalar instead of a dictionary.
    /// </summary>
    public static void ParseStruct_SSvTownWarInfo(Dictionary<string, object> dictionary, string stName, ref SSvTownWarInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvTownWarInfo();
            Dictionary<string, object> dictionary_p = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvTownWarInfo_Core(dictionary_p, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array entry for SSvTownWarInfo; an empty list gives an empty array and no skit lookups at
    /// all.
    /// </summary>
    public static void ParseStructArray_SSvTownWarInfo(Dictionary<string, object> dictionary, string stName, ref SSvTownWarInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvTownWarInfo[data.Count];
            int i = 0;
            foreach (var item in data)
            {
                target[i] = new SSvTownWarInfo();
                Dictionary<string, object> dictionary_p = (Dictionary<string, object>)item;
                ParseStruct_SSvTownWarInfo_Core(dictionary_p, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for SSvTownWarInfo; the inner loop runs once for each element of each row.
    /// </summary>
    public static void ParseStructArrayArray_SSvTownWarInfo(Dictionary<string, object> dictionary, string stName, ref SSvTownWarInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvTownWarInfo[data.Count][];
            int i = 0;
            foreach (List<object> dataChild in data)
            {
                target[i] = new SSvTownWarInfo[dataChild.Count];
                int j = 0;
                foreach (var itemChild in dataChild)
                {
                    target[i][j] = new SSvTownWarInfo();
                    Dictionary<string, object> dictionary_p = (Dictionary<string, object>)itemChild;
                    ParseStruct_SSvTownWarInfo_Core(dictionary_p, ref target[i][j], ref stringBuilder);
                    j++;
                }
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills an SSvNewsDisplay: "url" and "field" as strings, then "banner_url_type" and
    /// "disable_msec" as ints.
    /// </summary>
    private static void ParseStruct_SSvNewsDisplay_Core(Dictionary<string, object> dictionary, ref SSvNewsDisplay target, ref StringBuilder stringBuilder)
    {
        ParseString(dictionary, "url", ref target.url, ref stringBuilder);
        ParseString(dictionary, "field", ref target.field, ref stringBuilder);
        ParseInt(dictionary, "banner_url_type", ref target.banner_url_type, ref stringBuilder);
        // disable_msec is an int, so the helper's conversion decides what happens to values beyond
        // int range.
        ParseInt(dictionary, "disable_msec", ref target.disable_msec, ref stringBuilder);
    }
    /// <summary>
    /// Single-record entry for SSvNewsDisplay; like the others it does not check that the url or
    /// other fields are non-empty.
    /// </summary>
    public static void ParseStruct_SSvNewsDisplay(Dictionary<string, object> dictionary, string stName, ref SSvNewsDisplay target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvNewsDisplay();
            Dictionary<string, object> dictionary_p = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvNewsDisplay_Core(dictionary_p, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array entry for SSvNewsDisplay; records keep the list's order, so caller code that relies on
    /// display order gets it unchanged.
    /// </summary>
    public static void ParseStructArray_SSvNewsDisplay(Dictionary<string, object> dictionary, string stName, ref SSvNewsDisplay[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvNewsDisplay[data.Count];
            int i = 0;
            foreach (var item in data)
            {
                target[i] = new SSvNewsDisplay();
                Dictionary<string, object> dictionary_p = (Dictionary<string, object>)item;
                ParseStruct_SSvNewsDisplay_Core(dictionary_p, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for SSvNewsDisplay, one inner array for each nested list.
    /// </summary>
    public static void ParseStructArrayArray_SSvNewsDisplay(Dictionary<string, object> dictionary, string stName, ref SSvNewsDisplay[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvNewsDisplay[data.Count][];
            int i = 0;
            foreach (List<object> dataChild in data)
            {
                target[i] = new SSvNewsDisplay[dataChild.Count];
                int j = 0;
                foreach (var itemChild in dataChild)
                {
                    target[i][j] = new SSvNewsDisplay();
                    Dictionary<string, object> dictionary_p = (Dictionary<string, object>)itemChild;
                    ParseStruct_SSvNewsDisplay_Core(dictionary_p, ref target[i][j], ref stringBuilder);
                    j++;
                }
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Reads the "is_raid_event" flag as an sbyte, then the nested "skit"; the flag is read first,
    /// so a missing flag's error line comes before any skit error.
    /// </summary>
    private static void ParseStruct_SSvTownPassiveEventInfo_Core(Dictionary<string, object> dictionary, ref SSvTownPassiveEventInfo target, ref StringBuilder stringBuilder)
    {
        // Stored as an sbyte, not a bool, so callers compare against numbers, not true or false.
        ParseSbyte(dictionary, "is_raid_event", ref target.is_raid_event, ref stringBuilder);
        ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref stringBuilder);
    }
    /// <summary>
    /// Single-record entry for SSvTownPassiveEventInfo; of the event info types here, it alone
    /// carries a field besides skit.
    /// </summary>
    public static void ParseStruct_SSvTownPassiveEventInfo(Dictionary<string, object> dictionary, string stName, ref SSvTownPassiveEventInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvTownPassiveEventInfo();
            Dictionary<string, object> dictionary_p = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvTownPassiveEventInfo_Core(dictionary_p, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array entry for SSvTownPassiveEventInfo; each element runs both the flag and skit lookups
    /// inside its own dictionary.
    /// </summary>
    public static void ParseStructArray_SSvTownPassiveEventInfo(Dictionary<string, object> dictionary, string stName, ref SSvTownPassiveEventInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvTownPassiveEventInfo[data.Count];
            int i = 0;
            foreach (var item in data)
            {
                target[i] = new SSvTownPassiveEventInfo();
                Dictionary<string, object> dictionary_p = (Dictionary<string, object>)item;
                ParseStruct_SSvTownPassiveEventInfo_Core(dictionary_p, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for SSvTownPassiveEventInfo; a row that is not a list throws before its records
    /// are built.
    /// </summary>
    public static void ParseStructArrayArray_SSvTownPassiveEventInfo(Dictionary<string, object> dictionary, string stName, ref SSvTownPassiveEventInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvTownPassiveEventInfo[data.Count][];
            int i = 0;
            foreach (List<object> dataChild in data)
            {
                target[i] = new SSvTownPassiveEventInfo[dataChild.Count];
                int j = 0;
                foreach (var itemChild in dataChild)
                {
                    target[i][j] = new SSvTownPassiveEventInfo();
                    Dictionary<string, object> dictionary_p = (Dictionary<string, object>)itemChild;
                    ParseStruct_SSvTownPassiveEventInfo_Core(dictionary_p, ref target[i][j], ref stringBuilder);
                    j++;
                }
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills an SSvSupporterSkill from two int keys, "id" and "rate", in that order.
    /// </summary>
    private static void ParseStruct_SSvSupporterSkill_Core(Dictionary<string, object> dictionary, ref SSvSupporterSkill target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
        ParseInt(dictionary, "rate", ref target.rate, ref stringBuilder);
    }
    /// <summary>
    /// Single-record entry for SSvSupporterSkill; it does no range check on rate, and the value is
    /// stored as the helper gives it.
    /// </summary>
    public static void ParseStruct_SSvSupporterSkill(Dictionary<string, object> dictionary, string stName, ref SSvSupporterSkill target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvSupporterSkill();
            Dictionary<string, object> dictionary_p = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvSupporterSkill_Core(dictionary_p, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array entry for SSvSupporterSkill; repeated ids in the list are kept as separate entries,
    /// with no merging.
    /// </summary>
    public static void ParseStructArray_SSvSupporterSkill(Dictionary<string, object> dictionary, string stName, ref SSvSupporterSkill[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvSupporterSkill[data.Count];
            int i = 0;
            foreach (var item in data)
            {
                target[i] = new SSvSupporterSkill();
                Dictionary<string, object> dictionary_p = (Dictionary<string, object>)item;
                ParseStruct_SSvSupporterSkill_Core(dictionary_p, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for SSvSupporterSkill; each row's length matches its own list exactly.
    /// </summary>
    public static void ParseStructArrayArray_SSvSupporterSkill(Dictionary<string, object> dictionary, string stName, ref SSvSupporterSkill[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvSupporterSkill[data.Count][];
            int i = 0;
            foreach (List<object> dataChild in data)
            {
                target[i] = new SSvSupporterSkill[dataChild.Count];
                int j = 0;
                foreach (var itemChild in dataChild)
                {
                    target[i][j] = new SSvSupporterSkill();
                    Dictionary<string, object> dictionary_p = (Dictionary<string, object>)itemChild;
                    ParseStruct_SSvSupporterSkill_Core(dictionary_p, ref target[i][j], ref stringBuilder);
                    j++;
                }
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills an SSvSupporterBonusEffect from the int keys "type" and "value"; the code here does
    /// not check either value against any range.
    /// </summary>
    private static void ParseStruct_SSvSupporterBonusEffect_Core(Dictionary<string, object> dictionary, ref SSvSupporterBonusEffect target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
        ParseInt(dictionary, "value", ref target.value, ref stringBuilder);
    }
    /// <summary>
    /// Single-record entry for SSvSupporterBonusEffect; absent stName leaves the effect untouched
    /// and logs one line.
    /// </summary>
    public static void ParseStruct_SSvSupporterBonusEffect(Dictionary<string, object> dictionary, string stName, ref SSvSupporterBonusEffect target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvSupporterBonusEffect();
            Dictionary<string, object> dictionary_p = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvSupporterBonusEffect_Core(dictionary_p, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array entry for SSvSupporterBonusEffect; the array's length equals the list's Count even
    /// when an element's keys are all missing, because Core still runs and leaves defaults.
    /// </summary>
    public static void ParseStructArray_SSvSupporterBonusEffect(Dictionary<string, object> dictionary, string stName, ref SSvSupporterBonusEffect[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvSupporterBonusEffect[data.Count];
            int i = 0;
            foreach (var item in data)
            {
                target[i] = new SSvSupporterBonusEffect();
                Dictionary<string, object> dictionary_p = (Dictionary<string, object>)item;
                ParseStruct_SSvSupporterBonusEffect_Core(dictionary_p, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for SSvSupporterBonusEffect; as everywhere in this class, the outer array is
    /// already assigned to target before any row is parsed.
    /// </summary>
    public static void ParseStructArrayArray_SSvSupporterBonusEffect(Dictionary<string, object> dictionary, string stName, ref SSvSupporterBonusEffect[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            var data = (List<object>)dictionary[stName];
            target = new SSvSupporterBonusEffect[data.Count][];
            int i = 0;
            foreach (List<object> dataChild in data)
            {
                target[i] = new SSvSupporterBonusEffect[dataChild.Count];
                int j = 0;
                foreach (var itemChild in dataChild)
                {
                    target[i][j] = new SSvSupporterBonusEffect();
                    Dictionary<string, object> dictionary_p = (Dictionary<string, object>)itemChild;
                    ParseStruct_SSvSupporterBonusEffect_Core(dictionary_p, ref target[i][j], ref stringBuilder);
                    j++;
                }
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
}
