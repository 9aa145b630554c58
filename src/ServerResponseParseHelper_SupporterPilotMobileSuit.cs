/*
 * Turns nested data made of `Dictionary<string, object>` objects and `List<object>` arrays into
 * typed records for nine record types. Each type gets a private Core method that reads its fields
 * by key, plus three public wrappers: one for a single object, one for a list, and one for a list
 * of lists. Every wrapper looks up stName, casts the value, creates fresh instances and hands each
 * dictionary to the Core method. One StringBuilder is passed by ref through every call, including
 * to the ParseInt, ParseLong and nested-record helpers, and gathers the "convert error" lines for
 * missing keys. A pilot nests one ability record, and a mobile-suit bonus nests a list of
 * bonus-list records; both are parsed by the wrappers in this same file.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
    /// <summary>
    /// Reads one supporter-bonus record from a dictionary the caller has already looked up. It
    /// makes no key check of its own, so it relies on the public wrappers to have resolved stName.
    /// Each helper receives the same builder, so whatever they append joins the caller's log.
    /// </summary>
    private static void ParseStruct_SSvSupporterBonus_Core(Dictionary<string, object> dictionary, ref SSvSupporterBonus target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
        // The key is matched exactly as spelled here. The nested array is built by the element
        // parser for SSvSupporterBonusEffect, which shares this builder.
        ParseStructArray_SSvSupporterBonusEffect(dictionary, "efect_list", ref target.efect_list, ref stringBuilder);
    }
    /// <summary>
    /// The value under stName must be a `Dictionary&lt;string, object&gt;`; any other non-null type
    /// makes the cast throw InvalidCastException. If the key is absent, target stays exactly as the
    /// caller passed it, and one line naming the key is added to the builder.
    /// </summary>
    public static void ParseStruct_SSvSupporterBonus(Dictionary<string, object> dictionary, string stName, ref SSvSupporterBonus target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // A new instance is assigned before the Core step runs. Any field the Core step does
            // not set therefore holds a new-instance default, not a value left over from whatever
            // target held before.
            target = new SSvSupporterBonus();
            Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];

            ParseStruct_SSvSupporterBonus_Core(dict, ref target, ref stringBuilder);
        }
        else
        {
            // A missing key is reported, not thrown. For example, a missing key "bonus" appends
            // "convert error bonus", so the caller has to inspect the builder to notice the gap.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// The value under stName must be a `List&lt;object&gt;` whose elements are all
    /// `Dictionary&lt;string, object&gt;`. The result length equals the list count, so an empty
    /// list yields a zero-length array rather than null.
    /// </summary>
    public static void ParseStructArray_SSvSupporterBonus(Dictionary<string, object> dictionary, string stName, ref SSvSupporterBonus[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            // target is reassigned before any element is read. Because target is a ref parameter,
            // if a later element's cast throws, the caller's variable already refers to this
            // partly filled array.
            target = new SSvSupporterBonus[list.Count];
            
            // i gives the slot for the current element. The array was sized from list.Count and
            // foreach visits each element once, so i ends at list.Count and never overruns.
            int i = 0;
            
            foreach(object obj in list)
            {
                target[i] = new SSvSupporterBonus();
                Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                
                // Passing `ref target[i]` makes the Core step write straight into the array slot
                // that was just given a fresh instance.
                ParseStruct_SSvSupporterBonus_Core(dict, ref target[i], ref stringBuilder);
                
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    
    /// <summary>
    /// Each inner list becomes its own row, sized by that inner list, so rows can differ in length.
    /// For example, [[a, b], [c]] gives target.Length 2, target[0].Length 2 and target[1].Length 1.
    /// </summary>
    public static void ParseStructArrayArray_SSvSupporterBonus(Dictionary<string, object> dictionary, string stName, ref SSvSupporterBonus[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            // Only the outer dimension is allocated here. Each row stays null until the loop
            // reaches its inner list.
            target = new SSvSupporterBonus[list.Count][];
            
            int i = 0;
            
            // The typed foreach casts each outer element to `List<object>`. An element that is a
            // dictionary or a scalar throws InvalidCastException here instead of being skipped.
            foreach(List<object> list2 in list)
            {
                target[i] = new SSvSupporterBonus[list2.Count];
                // j restarts at zero for every row, because each inner array is indexed on its
                // own.
                int j = 0;
                foreach(object obj in list2)
                {
                    target[i][j] = new SSvSupporterBonus();
                    Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                    
                    ParseStruct_SSvSupporterBonus_Core(dict, ref target[i][j], ref stringBuilder);
                    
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
    /// Reads a supporter record. uid and recovery_time go through ParseLong, while every other
    /// scalar key goes through ParseInt. Each call reads its own key from the same dictionary, so
    /// the order of the calls sets only the order of any builder lines.
    /// </summary>
    private static void ParseStruct_SSvSupporter_Core(Dictionary<string, object> dictionary, ref SSvSupporter target, ref StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "uid", ref target.uid, ref stringBuilder);
        ParseInt(dictionary, "sid", ref target.sid, ref stringBuilder);
        ParseInt(dictionary, "lv", ref target.lv, ref stringBuilder);
        ParseInt(dictionary, "lv_max", ref target.lv_max, ref stringBuilder);
        ParseInt(dictionary, "exp", ref target.exp, ref stringBuilder);
        ParseInt(dictionary, "exp_max", ref target.exp_max, ref stringBuilder);
        ParseInt(dictionary, "exp_total", ref target.exp_total, ref stringBuilder);
        ParseInt(dictionary, "stamina", ref target.stamina, ref stringBuilder);
        ParseInt(dictionary, "is_lock", ref target.is_lock, ref stringBuilder);
        ParseInt(dictionary, "state", ref target.state, ref stringBuilder);
        ParseInt(dictionary, "view_state", ref target.view_state, ref stringBuilder);
        ParseInt(dictionary, "view_uidx", ref target.view_uidx, ref stringBuilder);
        ParseInt(dictionary, "can_del", ref target.can_del, ref stringBuilder);
        ParseInt(dictionary, "star", ref target.star, ref stringBuilder);
        ParseInt(dictionary, "awk_exp", ref target.awk_exp, ref stringBuilder);
        ParseLong(dictionary, "recovery_time", ref target.recovery_time, ref stringBuilder);
        // skl is the only nested field in this record. Its elements are built by the array parser
        // for SSvSupporterSkill, which receives this same builder.
        ParseStructArray_SSvSupporterSkill(dictionary, "skl", ref target.skl, ref stringBuilder);
    }
    /// <summary>
    /// A present key replaces target entirely. Earlier values such as stamina or the skl array are
    /// dropped, and the Core step then fills the new instance.
    /// </summary>
    public static void ParseStruct_SSvSupporter(Dictionary<string, object> dictionary, string stName, ref SSvSupporter target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvSupporter();
            Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];

            ParseStruct_SSvSupporter_Core(dict, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// A list of three dictionaries gives a three-slot array, with each slot filled in list order.
    /// target[0] always matches the first dictionary in the list.
    /// </summary>
    public static void ParseStructArray_SSvSupporter(Dictionary<string, object> dictionary, string stName, ref SSvSupporter[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvSupporter[list.Count];
            
            int i = 0;
            
            foreach(object obj in list)
            {
                // The slot receives its new instance before parsing, so a supporter dictionary
                // with missing keys still leaves a non-default record in the slot.
                target[i] = new SSvSupporter();
                Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                
                ParseStruct_SSvSupporter_Core(dict, ref target[i], ref stringBuilder);
                
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    
    /// <summary>
    /// Rows and columns follow the outer and inner list counts. An empty inner list gives an empty
    /// row, and an empty outer list gives a zero-row array.
    /// </summary>
    public static void ParseStructArrayArray_SSvSupporter(Dictionary<string, object> dictionary, string stName, ref SSvSupporter[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvSupporter[list.Count][];
            
            int i = 0;
            
            foreach(List<object> list2 in list)
            {
                target[i] = new SSvSupporter[list2.Count];
                int j = 0;
                foreach(object obj in list2)
                {
                    target[i][j] = new SSvSupporter();
                    Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                    
                    // Every element in every row shares the one builder, so messages from all rows
                    // pile up in visiting order: row by row, then element by element.
                    ParseStruct_SSvSupporter_Core(dict, ref target[i][j], ref stringBuilder);
                    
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
    /// Reads only two keys: uniq_id as a long and commander_id as an int. There are no nested
    /// fields, so the only builder output comes from those two helpers.
    /// </summary>
    private static void ParseStruct_SSvBattleShipRef_Core(Dictionary<string, object> dictionary, ref SSvBattleShipRef target, ref StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "uniq_id", ref target.uniq_id, ref stringBuilder);
        ParseInt(dictionary, "commander_id", ref target.commander_id, ref stringBuilder);
    }
    /// <summary>
    /// A present key yields a new reference record filled from the nested dictionary. An absent key
    /// leaves target unchanged and adds "convert error " followed by stName.
    /// </summary>
    public static void ParseStruct_SSvBattleShipRef(Dictionary<string, object> dictionary, string stName, ref SSvBattleShipRef target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvBattleShipRef();
            Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];

            ParseStruct_SSvBattleShipRef_Core(dict, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Each list element must itself be a dictionary holding the two reference keys. A list of two
    /// such dictionaries yields an array of two records.
    /// </summary>
    public static void ParseStructArray_SSvBattleShipRef(Dictionary<string, object> dictionary, string stName, ref SSvBattleShipRef[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvBattleShipRef[list.Count];
            
            int i = 0;
            
            foreach(object obj in list)
            {
                target[i] = new SSvBattleShipRef();
                Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                
                // The Core step writes into the slot by reference, so the values stay in the array
                // rather than in a local copy.
                ParseStruct_SSvBattleShipRef_Core(dict, ref target[i], ref stringBuilder);
                
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    
    /// <summary>
    /// Built from a list of lists. For example, [[x], [], [y, z]] produces rows of length 1, 0 and
    /// 2.
    /// </summary>
    public static void ParseStructArrayArray_SSvBattleShipRef(Dictionary<string, object> dictionary, string stName, ref SSvBattleShipRef[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvBattleShipRef[list.Count][];
            
            int i = 0;
            
            // Each outer element must be a `List<object>`; otherwise the foreach cast throws.
            foreach(List<object> list2 in list)
            {
                target[i] = new SSvBattleShipRef[list2.Count];
                int j = 0;
                foreach(object obj in list2)
                {
                    target[i][j] = new SSvBattleShipRef();
                    Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                    
                    ParseStruct_SSvBattleShipRef_Core(dict, ref target[i][j], ref stringBuilder);
                    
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
    /// Reads six int keys for one ability record. The pilot Core step reaches this method through
    /// the single-object wrapper under the key "abi".
    /// </summary>
    private static void ParseStruct_SSvPilotAbility_Core(Dictionary<string, object> dictionary, ref SSvPilotAbility target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
        ParseInt(dictionary, "lv", ref target.lv, ref stringBuilder);
        ParseInt(dictionary, "lv_max", ref target.lv_max, ref stringBuilder);
        ParseInt(dictionary, "exp", ref target.exp, ref stringBuilder);
        ParseInt(dictionary, "exp_max", ref target.exp_max, ref stringBuilder);
        ParseInt(dictionary, "exp_total", ref target.exp_total, ref stringBuilder);
    }
    /// <summary>
    /// The pilot Core step calls this with stName "abi". For a pilot without "abi", the builder
    /// receives "convert error abi", and the pilot's abi field keeps the default of the fresh pilot
    /// instance.
    /// </summary>
    public static void ParseStruct_SSvPilotAbility(Dictionary<string, object> dictionary, string stName, ref SSvPilotAbility target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // Replacing target before parsing means a pilot's abi never mixes fields from two
            // responses.
            target = new SSvPilotAbility();
            Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];

            ParseStruct_SSvPilotAbility_Core(dict, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// An array of ability records; an empty list under the key gives a zero-length array.
    /// </summary>
    public static void ParseStructArray_SSvPilotAbility(Dictionary<string, object> dictionary, string stName, ref SSvPilotAbility[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvPilotAbility[list.Count];
            
            int i = 0;
            
            foreach(object obj in list)
            {
                target[i] = new SSvPilotAbility();
                Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                
                ParseStruct_SSvPilotAbility_Core(dict, ref target[i], ref stringBuilder);
                
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    
    /// <summary>
    /// Jagged ability records, with one row per inner list and each row sized by its own list.
    /// </summary>
    public static void ParseStructArrayArray_SSvPilotAbility(Dictionary<string, object> dictionary, string stName, ref SSvPilotAbility[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvPilotAbility[list.Count][];
            
            int i = 0;
            
            foreach(List<object> list2 in list)
            {
                target[i] = new SSvPilotAbility[list2.Count];
                int j = 0;
                foreach(object obj in list2)
                {
                    target[i][j] = new SSvPilotAbility();
                    Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                    
                    ParseStruct_SSvPilotAbility_Core(dict, ref target[i][j], ref stringBuilder);
                    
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
    /// The largest record. uid and recovery_time are read as longs, is_esp_abi through ParseSbyte,
    /// abi as a nested object, and every other key as an int. The keys ending in _e3 come in two
    /// parallel sets, each pairing a plain name with a _b_ variant: atkn, atkf, def, ini, agi, dod
    /// and cri. They are stored as read, with no scaling or combining here.
    /// </summary>
    private static void ParseStruct_SSvPilot_Core(Dictionary<string, object> dictionary, ref SSvPilot target, ref StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "uid", ref target.uid, ref stringBuilder);
        ParseInt(dictionary, "pid", ref target.pid, ref stringBuilder);
        ParseInt(dictionary, "lv", ref target.lv, ref stringBuilder);
        ParseInt(dictionary, "exp", ref target.exp, ref stringBuilder);
        ParseInt(dictionary, "exp_max", ref target.exp_max, ref stringBuilder);
        ParseInt(dictionary, "awk_exp", ref target.awk_exp, ref stringBuilder);
        ParseInt(dictionary, "cur_hp", ref target.cur_hp, ref stringBuilder);
        ParseInt(dictionary, "max_hp", ref target.max_hp, ref stringBuilder);
        ParseInt(dictionary, "state", ref target.state, ref stringBuilder);
        ParseInt(dictionary, "view_state", ref target.view_state, ref stringBuilder);
        ParseInt(dictionary, "view_uidx", ref target.view_uidx, ref stringBuilder);
        ParseInt(dictionary, "can_auc", ref target.can_auc, ref stringBuilder);
        ParseInt(dictionary, "star", ref target.star, ref stringBuilder);
        ParseInt(dictionary, "can_del", ref target.can_del, ref stringBuilder);
        ParseInt(dictionary, "is_lock", ref target.is_lock, ref stringBuilder);
        ParseInt(dictionary, "ride_mid", ref target.ride_mid, ref stringBuilder);
        ParseLong(dictionary, "recovery_time", ref target.recovery_time, ref stringBuilder);
        // The seven plain _e3 keys are read one after another; each is independent of the others.
        ParseInt(dictionary, "atkn_e3", ref target.atkn_e3, ref stringBuilder);
        ParseInt(dictionary, "atkf_e3", ref target.atkf_e3, ref stringBuilder);
        ParseInt(dictionary, "def_e3", ref target.def_e3, ref stringBuilder);
        ParseInt(dictionary, "ini_e3", ref target.ini_e3, ref stringBuilder);
        ParseInt(dictionary, "agi_e3", ref target.agi_e3, ref stringBuilder);
        ParseInt(dictionary, "dod_e3", ref target.dod_e3, ref stringBuilder);
        ParseInt(dictionary, "cri_e3", ref target.cri_e3, ref stringBuilder);
        // The _b_ counterparts follow in the same order as the seven plain keys above.
        ParseInt(dictionary, "atkn_b_e3", ref target.atkn_b_e3, ref stringBuilder);
        ParseInt(dictionary, "atkf_b_e3", ref target.atkf_b_e3, ref stringBuilder);
        ParseInt(dictionary, "def_b_e3", ref target.def_b_e3, ref stringBuilder);
        ParseInt(dictionary, "ini_b_e3", ref target.ini_b_e3, ref stringBuilder);
        ParseInt(dictionary, "agi_b_e3", ref target.agi_b_e3, ref stringBuilder);
        ParseInt(dictionary, "dod_b_e3", ref target.dod_b_e3, ref stringBuilder);
        ParseInt(dictionary, "cri_b_e3", ref target.cri_b_e3, ref stringBuilder);
        // abi is a single nested object, not a list, so it goes through the single-object wrapper.
        // That wrapper gives target.abi a new instance whenever the key exists.
        ParseStruct_SSvPilotAbility(dictionary, "abi", ref target.abi, ref stringBuilder);
        // is_esp_abi is the only key in this file read with ParseSbyte.
        ParseSbyte(dictionary, "is_esp_abi", ref target.is_esp_abi, ref stringBuilder);
    }
    /// <summary>
    /// A present key gives target a new pilot filled from the nested dictionary, including its
    /// nested abi record. An absent key adds one builder line and leaves target as it was.
    /// </summary>
    public static void ParseStruct_SSvPilot(Dictionary<string, object> dictionary, string stName, ref SSvPilot target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvPilot();
            Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];

            ParseStruct_SSvPilot_Core(dict, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Each element becomes a new pilot, and each pilot's abi is parsed in turn, so a list of n
    /// pilots makes n nested ability lookups against the same builder.
    /// </summary>
    public static void ParseStructArray_SSvPilot(Dictionary<string, object> dictionary, string stName, ref SSvPilot[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvPilot[list.Count];
            
            int i = 0;
            
            foreach(object obj in list)
            {
                target[i] = new SSvPilot();
                Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                
                ParseStruct_SSvPilot_Core(dict, ref target[i], ref stringBuilder);
                
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    
    /// <summary>
    /// A jagged array of pilots. For example, [[p1, p2], [p3]] gives two rows of lengths 2 and 1,
    /// and each pilot is filled by the same Core step.
    /// </summary>
    public static void ParseStructArrayArray_SSvPilot(Dictionary<string, object> dictionary, string stName, ref SSvPilot[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvPilot[list.Count][];
            
            int i = 0;
            
            foreach(List<object> list2 in list)
            {
                target[i] = new SSvPilot[list2.Count];
                int j = 0;
                foreach(object obj in list2)
                {
                    target[i][j] = new SSvPilot();
                    Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                    
                    ParseStruct_SSvPilot_Core(dict, ref target[i][j], ref stringBuilder);
                    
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
    /// Reads eight int keys. The first six use the same names as the ability record's keys; rate
    /// and range are added. There are no long or nested fields.
    /// </summary>
    private static void ParseStruct_SSvMobileSuitSkill_Core(Dictionary<string, object> dictionary, ref SSvMobileSuitSkill target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
        ParseInt(dictionary, "lv", ref target.lv, ref stringBuilder);
        ParseInt(dictionary, "lv_max", ref target.lv_max, ref stringBuilder);
        ParseInt(dictionary, "exp", ref target.exp, ref stringBuilder);
        ParseInt(dictionary, "exp_max", ref target.exp_max, ref stringBuilder);
        ParseInt(dictionary, "exp_total", ref target.exp_total, ref stringBuilder);
        ParseInt(dictionary, "rate", ref target.rate, ref stringBuilder);
        ParseInt(dictionary, "range", ref target.range, ref stringBuilder);
    }
    /// <summary>
    /// This record's value must be a dictionary. A missing key adds "convert error " plus stName
    /// and leaves target untouched.
    /// </summary>
    public static void ParseStruct_SSvMobileSuitSkill(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitSkill target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvMobileSuitSkill();
            Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];

            ParseStruct_SSvMobileSuitSkill_Core(dict, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// The list count fixes the array length, and each slot is filled in list order.
    /// </summary>
    public static void ParseStructArray_SSvMobileSuitSkill(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitSkill[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvMobileSuitSkill[list.Count];
            
            int i = 0;
            
            foreach(object obj in list)
            {
                target[i] = new SSvMobileSuitSkill();
                Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                
                ParseStruct_SSvMobileSuitSkill_Core(dict, ref target[i], ref stringBuilder);
                
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    
    /// <summary>
    /// Nested skill lists become a jagged array whose row lengths copy the inner list counts.
    /// </summary>
    public static void ParseStructArrayArray_SSvMobileSuitSkill(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitSkill[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvMobileSuitSkill[list.Count][];
            
            int i = 0;
            
            foreach(List<object> list2 in list)
            {
                target[i] = new SSvMobileSuitSkill[list2.Count];
                int j = 0;
                foreach(object obj in list2)
                {
                    target[i][j] = new SSvMobileSuitSkill();
                    Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                    
                    ParseStruct_SSvMobileSuitSkill_Core(dict, ref target[i][j], ref stringBuilder);
                    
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
    /// Reads four int keys: coin, oil, iron and sec_e3. Each is read independently of the others.
    /// </summary>
    private static void ParseStruct_SSvMobileSuitRecovery_Core(Dictionary<string, object> dictionary, ref SSvMobileSuitRecovery target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "coin", ref target.coin, ref stringBuilder);
        ParseInt(dictionary, "oil", ref target.oil, ref stringBuilder);
        ParseInt(dictionary, "iron", ref target.iron, ref stringBuilder);
        ParseInt(dictionary, "sec_e3", ref target.sec_e3, ref stringBuilder);
    }
    /// <summary>
    /// A present key yields a new recovery record. An absent key leaves target unchanged and logs
    /// the key name.
    /// </summary>
    public static void ParseStruct_SSvMobileSuitRecovery(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitRecovery target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvMobileSuitRecovery();
            Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];

            ParseStruct_SSvMobileSuitRecovery_Core(dict, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// For example, a list of two recovery dictionaries gives a two-slot array, with target[1]
    /// taken from the second dictionary.
    /// </summary>
    public static void ParseStructArray_SSvMobileSuitRecovery(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitRecovery[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvMobileSuitRecovery[list.Count];
            
            int i = 0;
            
            foreach(object obj in list)
            {
                target[i] = new SSvMobileSuitRecovery();
                Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                
                ParseStruct_SSvMobileSuitRecovery_Core(dict, ref target[i], ref stringBuilder);
                
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    
    /// <summary>
    /// Rows follow the inner lists, so a row built from an empty inner list is a zero-length array,
    /// not null.
    /// </summary>
    public static void ParseStructArrayArray_SSvMobileSuitRecovery(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitRecovery[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvMobileSuitRecovery[list.Count][];
            
            int i = 0;
            
            foreach(List<object> list2 in list)
            {
                target[i] = new SSvMobileSuitRecovery[list2.Count];
                int j = 0;
                foreach(object obj in list2)
                {
                    target[i][j] = new SSvMobileSuitRecovery();
                    Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                    
                    ParseStruct_SSvMobileSuitRecovery_Core(dict, ref target[i][j], ref stringBuilder);
                    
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
    /// Reads param as an int and list as an array of bonus-list records. If "list" is missing, the
    /// builder gets "convert error list" and target.list keeps its value from the fresh instance.
    /// If "list" is an empty list, target.list becomes a zero-length array.
    /// </summary>
    private static void ParseStruct_SSvMobileSuitBonus_Core(Dictionary<string, object> dictionary, ref SSvMobileSuitBonus target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "param", ref target.param, ref stringBuilder);
        // The nested array wrapper below creates a fresh record for each element and fills it
        // through the bonus-list Core step, using this same builder.
        ParseStructArray_SSvMobileSuitBonusList(dictionary, "list", ref target.list, ref stringBuilder);
    }
    /// <summary>
    /// This layer and the nested list layer share one builder, so a missing "param" and a missing
    /// "list" both add to the same log.
    /// </summary>
    public static void ParseStruct_SSvMobileSuitBonus(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitBonus target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvMobileSuitBonus();
            Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];

            ParseStruct_SSvMobileSuitBonus_Core(dict, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Each element is a full bonus record whose own "list" key is parsed in turn. A list of two
    /// bonuses therefore makes two nested list parses.
    /// </summary>
    public static void ParseStructArray_SSvMobileSuitBonus(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitBonus[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvMobileSuitBonus[list.Count];
            
            int i = 0;
            
            foreach(object obj in list)
            {
                target[i] = new SSvMobileSuitBonus();
                Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                
                ParseStruct_SSvMobileSuitBonus_Core(dict, ref target[i], ref stringBuilder);
                
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    
    /// <summary>
    /// Jagged bonus records, with each row sized by its own inner list.
    /// </summary>
    public static void ParseStructArrayArray_SSvMobileSuitBonus(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitBonus[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvMobileSuitBonus[list.Count][];
            
            int i = 0;
            
            foreach(List<object> list2 in list)
            {
                target[i] = new SSvMobileSuitBonus[list2.Count];
                int j = 0;
                foreach(object obj in list2)
                {
                    target[i][j] = new SSvMobileSuitBonus();
                    Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                    
                    ParseStruct_SSvMobileSuitBonus_Core(dict, ref target[i][j], ref stringBuilder);
                    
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
    /// Reads two int keys: id and b_e3. Besides the three wrappers below, the bonus Core step
    /// reaches this method through the array wrapper under the key "list".
    /// </summary>
    private static void ParseStruct_SSvMobileSuitBonusList_Core(Dictionary<string, object> dictionary, ref SSvMobileSuitBonusList target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
        ParseInt(dictionary, "b_e3", ref target.b_e3, ref stringBuilder);
    }
    /// <summary>
    /// A present key yields a new bonus-list record. An absent key leaves target unchanged and logs
    /// "convert error " with the key name.
    /// </summary>
    public static void ParseStruct_SSvMobileSuitBonusList(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitBonusList target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvMobileSuitBonusList();
            Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];

            ParseStruct_SSvMobileSuitBonusList_Core(dict, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// This is the wrapper the bonus Core step calls with stName "list". Each list element must be
    /// a dictionary holding id and b_e3.
    /// </summary>
    public static void ParseStructArray_SSvMobileSuitBonusList(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitBonusList[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvMobileSuitBonusList[list.Count];
            
            int i = 0;
            
            foreach(object obj in list)
            {
                target[i] = new SSvMobileSuitBonusList();
                Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                
                ParseStruct_SSvMobileSuitBonusList_Core(dict, ref target[i], ref stringBuilder);
                
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    
    /// <summary>
    /// A list of lists becomes a jagged array. For example, [[a], [b, c]] produces rows of length 1
    /// and 2, each filled in order.
    /// </summary>
    public static void ParseStructArrayArray_SSvMobileSuitBonusList(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitBonusList[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvMobileSuitBonusList[list.Count][];
            
            int i = 0;
            
            // A non-list outer element throws InvalidCastException here. Rows already built stay
            // in target, because target was reassigned before the loop began.
            foreach(List<object> list2 in list)
            {
                target[i] = new SSvMobileSuitBonusList[list2.Count];
                int j = 0;
                foreach(object obj in list2)
                {
                    target[i][j] = new SSvMobileSuitBonusList();
                    Dictionary<string, object> dict = (Dictionary<string, object>)obj;
                    
                    ParseStruct_SSvMobileSuitBonusList_Core(dict, ref target[i][j], ref stringBuilder);
                    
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
