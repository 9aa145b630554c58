/*
 * Turns field-map, reinforcement, unit-assignment, commander and NPC-join data from a decoded
 * server response into typed objects. The response arrives as nested Dictionary<string, object>
 * and List<object> values. Each record type has a private core that fills one instance field by
 * field through the shared ParseInt, ParseLong, ParseString and ParseSbyte helpers. Three public
 * wrappers then look up a named key and build a single instance, a flat array or a jagged array
 * from it. A missing key never throws here: its name is appended to the shared StringBuilder, so
 * one builder collects every miss across a whole nested parse.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
    /// <summary>
    /// Builds a jagged array of monster records from a list of lists under stName, with each inner
    /// dictionary filled by ParseStruct_SSvFieldMapUnitMonsterInfo_Core.
    /// ParseStruct_SSvFieldMapUnitInfo_Core uses the flat-array form for its monster_list, and this
    /// is the nested variant. For example, [[a,b,c],[]] gives target.Length 2, target[0].Length 3
    /// and target[1].Length 0.
    /// </summary>
    public static void ParseStructArrayArray_SSvFieldMapUnitMonsterInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitMonsterInfo[][] target, ref StringBuilder stringBuilder)
    {
        // Only the outer key is checked. Inner values are cast without checks, so a value of the
        // wrong shape throws InvalidCastException instead of being logged.
        if (dictionary.ContainsKey(stName))
        {
            // The value under stName must be a List<object>. Any other type throws here, before
            // target is touched.
            List<object> list = (List<object>)dictionary[stName];
            // target is a ref parameter, so the caller sees this new outer array at once. If a
            // later cast throws, the caller is left holding a partly filled array whose unfilled
            // rows are null.
            target = new SSvFieldMapUnitMonsterInfo[list.Count][];
            int index = 0;
            // The foreach casts each element to List<object>. A non-list element throws
            // InvalidCastException. A null element passes the cast but then fails on item.Count.
            foreach (List<object> item in list)
            {
                // Each row is sized to its own inner list, so rows can differ in length and an
                // empty inner list gives a zero-length row.
                target[index] = new SSvFieldMapUnitMonsterInfo[item.Count];
                int index2 = 0;
                foreach (object item2 in item)
                {
                    // The slot gets a fresh instance before the core runs, so the core always
                    // writes into a created object and not an empty slot.
                    target[index][index2] = new SSvFieldMapUnitMonsterInfo();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item2;
                    // Passing target[index][index2] by ref lets the core write straight into the
                    // array element, so no copy has to be stored back afterwards.
                    ParseStruct_SSvFieldMapUnitMonsterInfo_Core(dictionary2, ref target[index][index2], ref stringBuilder);
                    index2++;
                }
                index++;
            }
            // The early return keeps the error line below for the missing-key case only. A present
            // but empty list is a success that yields an empty array.
            return;
        }
        // When the key is absent, target is not assigned at all. The caller keeps whatever it
        // passed in, and the only trace is this line, for example "convert error monster_list".
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Fills one supporter record from its own dictionary, not from the parent. It does no
    /// ContainsKey check of its own, so how absent fields are handled depends entirely on the Parse
    /// helpers, each of which gets the same builder.
    /// </summary>
    private static void ParseStruct_SSvFieldMapUnitSupporterInfo_Core(Dictionary<string, object> dictionary, ref SSvFieldMapUnitSupporterInfo target, ref StringBuilder stringBuilder)
    {
        // uniq_id goes through ParseLong while the other two fields use ParseInt. The width chosen
        // here has to match the type of the target field for the ref argument to compile.
        ParseLong(dictionary, "uniq_id", ref target.uniq_id, ref stringBuilder);
        ParseInt(dictionary, "supporter_id", ref target.supporter_id, ref stringBuilder);
        ParseInt(dictionary, "stamina", ref target.stamina, ref stringBuilder);
    }

    /// <summary>
    /// Single-record wrapper: it looks up stName in the parent dictionary and hands the nested
    /// dictionary to the core.
    /// </summary>
    public static void ParseStruct_SSvFieldMapUnitSupporterInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitSupporterInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // The target is replaced with a new instance before parsing, so values already in the
            // caller's variable are discarded rather than merged with the response.
            target = new SSvFieldMapUnitSupporterInfo();
            // The nested value must itself be a Dictionary<string, object>. A list or a scalar
            // under this key throws InvalidCastException.
            Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvFieldMapUnitSupporterInfo_Core(dictionary2, ref target, ref stringBuilder);
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Flat-array wrapper: one supporter record per element of the list under stName, kept in list
    /// order.
    /// </summary>
    public static void ParseStructArray_SSvFieldMapUnitSupporterInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitSupporterInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            // The array length comes straight from list.Count, so index can never run past the end
            // while walking the same list.
            target = new SSvFieldMapUnitSupporterInfo[list.Count];
            int index = 0;
            // Elements are enumerated as object and cast one at a time below. A null element makes
            // the core receive a null dictionary.
            foreach (object item in list)
            {
                // The slot is filled with a new instance before the core fills its fields, in the
                // same way as the jagged form.
                target[index] = new SSvFieldMapUnitSupporterInfo();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvFieldMapUnitSupporterInfo_Core(dictionary2, ref target[index], ref stringBuilder);
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Jagged supporter array, built exactly like the monster version above: an outer list of inner
    /// lists of dictionaries.
    /// </summary>
    public static void ParseStructArrayArray_SSvFieldMapUnitSupporterInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitSupporterInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvFieldMapUnitSupporterInfo[list.Count][];
            int index = 0;
            // Here the cast to List<object> sits in the foreach header itself, so a flat list of
            // dictionaries under this key throws instead of being treated as one row.
            foreach (List<object> item in list)
            {
                target[index] = new SSvFieldMapUnitSupporterInfo[item.Count];
                int index2 = 0;
                foreach (object item2 in item)
                {
                    target[index][index2] = new SSvFieldMapUnitSupporterInfo();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item2;
                    ParseStruct_SSvFieldMapUnitSupporterInfo_Core(dictionary2, ref target[index][index2], ref stringBuilder);
                    index2++;
                }
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// A unit record combines a scalar idx with a nested monster list. Both are read from this same
    /// dictionary, and each miss is logged on its own.
    /// </summary>
    private static void ParseStruct_SSvFieldMapUnitInfo_Core(Dictionary<string, object> dictionary, ref SSvFieldMapUnitInfo target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "idx", ref target.idx, ref stringBuilder);
        // This nests a further parse. A missing monster_list adds "convert error monster_list" to
        // the same builder and leaves target.monster_list as the fresh instance had it, while idx
        // is still parsed.
        ParseStructArray_SSvFieldMapUnitMonsterInfo(dictionary, "monster_list", ref target.monster_list, ref stringBuilder);
    }

    /// <summary>
    /// Single unit wrapper. Because the core recurses into monsters, one call can append several
    /// error lines: one for the unit key, or one for each missing inner field.
    /// </summary>
    public static void ParseStruct_SSvFieldMapUnitInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvFieldMapUnitInfo();
            Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvFieldMapUnitInfo_Core(dictionary2, ref target, ref stringBuilder);
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Array of unit records, each parsed through the same core, so every element also carries its
    /// own monster array.
    /// </summary>
    public static void ParseStructArray_SSvFieldMapUnitInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvFieldMapUnitInfo[list.Count];
            int index = 0;
            foreach (object item in list)
            {
                target[index] = new SSvFieldMapUnitInfo();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvFieldMapUnitInfo_Core(dictionary2, ref target[index], ref stringBuilder);
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Jagged array of unit records, giving three levels of nesting down to the monster arrays that
    /// each unit parses.
    /// </summary>
    public static void ParseStructArrayArray_SSvFieldMapUnitInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvFieldMapUnitInfo[list.Count][];
            int index = 0;
            foreach (List<object> item in list)
            {
                target[index] = new SSvFieldMapUnitInfo[item.Count];
                int index2 = 0;
                foreach (object item2 in item)
                {
                    target[index][index2] = new SSvFieldMapUnitInfo();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item2;
                    ParseStruct_SSvFieldMapUnitInfo_Core(dictionary2, ref target[index][index2], ref stringBuilder);
                    index2++;
                }
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Fills a unit-task record from thirteen keys in a fixed order. That order sets the order of
    /// any error lines added for missing fields.
    /// </summary>
    private static void ParseStruct_SSvFieldMapUnitTask_Core(Dictionary<string, object> dictionary, ref SSvFieldMapUnitTask target, ref StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "batch_id", ref target.batch_id, ref stringBuilder);
        ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
        ParseInt(dictionary, "cur_field_id", ref target.cur_field_id, ref stringBuilder);
        ParseInt(dictionary, "tgt_field_id", ref target.tgt_field_id, ref stringBuilder);
        ParseInt(dictionary, "tgt_type", ref target.tgt_type, ref stringBuilder);
        ParseInt(dictionary, "tgt_uniq_id", ref target.tgt_uniq_id, ref stringBuilder);
        ParseInt(dictionary, "tgt_user_id", ref target.tgt_user_id, ref stringBuilder);
        // fin_tm and batch_id are read as long, and all the other numeric fields as int. Keep
        // these widths in step with the record's field types.
        ParseLong(dictionary, "fin_tm", ref target.fin_tm, ref stringBuilder);
        ParseInt(dictionary, "commander_id", ref target.commander_id, ref stringBuilder);
        ParseInt(dictionary, "uniq_id_commander", ref target.uniq_id_commander, ref stringBuilder);
        ParseInt(dictionary, "unit_idx", ref target.unit_idx, ref stringBuilder);
        // unit_name is the only text field, and the core reads it through ParseString.
        ParseString(dictionary, "unit_name", ref target.unit_name, ref stringBuilder);
        ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
    }

    /// <summary>
    /// Single unit-task wrapper. ParseStruct_SSvFieldMapUnitTaskMap_Core does not use it, because
    /// it needs the array form.
    /// </summary>
    public static void ParseStruct_SSvFieldMapUnitTask(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitTask target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvFieldMapUnitTask();
            Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvFieldMapUnitTask_Core(dictionary2, ref target, ref stringBuilder);
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Flat array of unit tasks. ParseStruct_SSvFieldMapUnitTaskMap_Core calls it under the key
    /// "task".
    /// </summary>
    public static void ParseStructArray_SSvFieldMapUnitTask(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitTask[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvFieldMapUnitTask[list.Count];
            int index = 0;
            foreach (object item in list)
            {
                target[index] = new SSvFieldMapUnitTask();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvFieldMapUnitTask_Core(dictionary2, ref target[index], ref stringBuilder);
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Jagged array of unit tasks, where each inner list becomes one row of records.
    /// </summary>
    public static void ParseStructArrayArray_SSvFieldMapUnitTask(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitTask[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvFieldMapUnitTask[list.Count][];
            int index = 0;
            foreach (List<object> item in list)
            {
                target[index] = new SSvFieldMapUnitTask[item.Count];
                int index2 = 0;
                foreach (object item2 in item)
                {
                    target[index][index2] = new SSvFieldMapUnitTask();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item2;
                    ParseStruct_SSvFieldMapUnitTask_Core(dictionary2, ref target[index][index2], ref stringBuilder);
                    index2++;
                }
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// A task map holds a field_id and its task array. The task array is parsed by the public array
    /// wrapper shown above.
    /// </summary>
    private static void ParseStruct_SSvFieldMapUnitTaskMap_Core(Dictionary<string, object> dictionary, ref SSvFieldMapUnitTaskMap target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "field_id", ref target.field_id, ref stringBuilder);
        // Because the array wrapper is used, a missing "task" key logs "convert error task" and
        // does not throw, so field_id can still be set while task keeps its initial value.
        ParseStructArray_SSvFieldMapUnitTask(dictionary, "task", ref target.task, ref stringBuilder);
    }

    /// <summary>
    /// Single task-map wrapper. It leads to the core and then on to the task array.
    /// </summary>
    public static void ParseStruct_SSvFieldMapUnitTaskMap(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitTaskMap target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvFieldMapUnitTaskMap();
            Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvFieldMapUnitTaskMap_Core(dictionary2, ref target, ref stringBuilder);
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Array of task maps, each carrying its own task array, so an input of 2 maps with 3 and 0
    /// tasks gives two records with task lengths 3 and 0.
    /// </summary>
    public static void ParseStructArray_SSvFieldMapUnitTaskMap(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitTaskMap[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvFieldMapUnitTaskMap[list.Count];
            int index = 0;
            foreach (object item in list)
            {
                target[index] = new SSvFieldMapUnitTaskMap();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvFieldMapUnitTaskMap_Core(dictionary2, ref target[index], ref stringBuilder);
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Jagged array of task maps, with three list levels in the input: rows, maps, and the tasks
    /// inside each map.
    /// </summary>
    public static void ParseStructArrayArray_SSvFieldMapUnitTaskMap(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitTaskMap[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvFieldMapUnitTaskMap[list.Count][];
            int index = 0;
            foreach (List<object> item in list)
            {
                target[index] = new SSvFieldMapUnitTaskMap[item.Count];
                int index2 = 0;
                foreach (object item2 in item)
                {
                    target[index][index2] = new SSvFieldMapUnitTaskMap();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item2;
                    ParseStruct_SSvFieldMapUnitTaskMap_Core(dictionary2, ref target[index][index2], ref stringBuilder);
                    index2++;
                }
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Fills a reinforcement record from seven keys. The only nesting is the dictionary itself,
    /// since every field here is a scalar or a string.
    /// </summary>
    private static void ParseStruct_SSvFieldReinforceInfo_Core(Dictionary<string, object> dictionary, ref SSvFieldReinforceInfo target, ref StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "unit_uniq_id", ref target.unit_uniq_id, ref stringBuilder);
        ParseInt(dictionary, "unit_field_id", ref target.unit_field_id, ref stringBuilder);
        ParseInt(dictionary, "unit_idx", ref target.unit_idx, ref stringBuilder);
        ParseString(dictionary, "unit_name", ref target.unit_name, ref stringBuilder);
        ParseInt(dictionary, "src_field_id", ref target.src_field_id, ref stringBuilder);
        ParseInt(dictionary, "reinforce_field_id", ref target.reinforce_field_id, ref stringBuilder);
        // reinforce_begin_tm and unit_uniq_id are read as long, and unit_name through ParseString.
        ParseLong(dictionary, "reinforce_begin_tm", ref target.reinforce_begin_tm, ref stringBuilder);
    }

    /// <summary>
    /// Single reinforcement wrapper, which replaces the target with a new instance before parsing.
    /// </summary>
    public static void ParseStruct_SSvFieldReinforceInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldReinforceInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvFieldReinforceInfo();
            Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvFieldReinforceInfo_Core(dictionary2, ref target, ref stringBuilder);
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Array of reinforcement records, where the list order in the response becomes the array
    /// order.
    /// </summary>
    public static void ParseStructArray_SSvFieldReinforceInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldReinforceInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvFieldReinforceInfo[list.Count];
            int index = 0;
            foreach (object item in list)
            {
                target[index] = new SSvFieldReinforceInfo();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvFieldReinforceInfo_Core(dictionary2, ref target[index], ref stringBuilder);
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Jagged array of reinforcement records, built as outer rows of inner lists.
    /// </summary>
    public static void ParseStructArrayArray_SSvFieldReinforceInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldReinforceInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvFieldReinforceInfo[list.Count][];
            int index = 0;
            foreach (List<object> item in list)
            {
                target[index] = new SSvFieldReinforceInfo[item.Count];
                int index2 = 0;
                foreach (object item2 in item)
                {
                    target[index][index2] = new SSvFieldReinforceInfo();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item2;
                    ParseStruct_SSvFieldReinforceInfo_Core(dictionary2, ref target[index][index2], ref stringBuilder);
                    index2++;
                }
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Fills a unit-assignment record with two ints and one sbyte.
    /// </summary>
    private static void ParseStruct_SSvFieldUnitAssignInfo_Core(Dictionary<string, object> dictionary, ref SSvFieldUnitAssignInfo target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "unit_idx", ref target.unit_idx, ref stringBuilder);
        ParseInt(dictionary, "unit_field_id", ref target.unit_field_id, ref stringBuilder);
        // flag_active is the only field in this file read through ParseSbyte, so the target field
        // has to be an sbyte for the ref argument to match.
        ParseSbyte(dictionary, "flag_active", ref target.flag_active, ref stringBuilder);
    }

    /// <summary>
    /// Single unit-assignment wrapper. A missing key leaves the caller's value untouched and logs
    /// its name.
    /// </summary>
    public static void ParseStruct_SSvFieldUnitAssignInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldUnitAssignInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvFieldUnitAssignInfo();
            Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvFieldUnitAssignInfo_Core(dictionary2, ref target, ref stringBuilder);
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Array of unit-assignment records, with one fresh instance per list element.
    /// </summary>
    public static void ParseStructArray_SSvFieldUnitAssignInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldUnitAssignInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvFieldUnitAssignInfo[list.Count];
            int index = 0;
            foreach (object item in list)
            {
                target[index] = new SSvFieldUnitAssignInfo();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvFieldUnitAssignInfo_Core(dictionary2, ref target[index], ref stringBuilder);
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Jagged array of unit-assignment records, where an empty inner list yields a zero-length row
    /// and no error line.
    /// </summary>
    public static void ParseStructArrayArray_SSvFieldUnitAssignInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldUnitAssignInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvFieldUnitAssignInfo[list.Count][];
            int index = 0;
            foreach (List<object> item in list)
            {
                target[index] = new SSvFieldUnitAssignInfo[item.Count];
                int index2 = 0;
                foreach (object item2 in item)
                {
                    target[index][index2] = new SSvFieldUnitAssignInfo();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item2;
                    ParseStruct_SSvFieldUnitAssignInfo_Core(dictionary2, ref target[index][index2], ref stringBuilder);
                    index2++;
                }
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Fills a commander-task record from seven keys, with is_move_cancel read as an int and not
    /// through ParseSbyte.
    /// </summary>
    private static void ParseStruct_SSvFieldCommanderTaskInfo_Core(Dictionary<string, object> dictionary, ref SSvFieldCommanderTaskInfo target, ref StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "batch_id", ref target.batch_id, ref stringBuilder);
        ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
        ParseInt(dictionary, "cur_field_id", ref target.cur_field_id, ref stringBuilder);
        ParseInt(dictionary, "tgt_field_id", ref target.tgt_field_id, ref stringBuilder);
        ParseInt(dictionary, "commander_id", ref target.commander_id, ref stringBuilder);
        ParseInt(dictionary, "is_move_cancel", ref target.is_move_cancel, ref stringBuilder);
        ParseLong(dictionary, "fin_tm", ref target.fin_tm, ref stringBuilder);
    }

    /// <summary>
    /// Single commander-task wrapper. The nested value must be a dictionary, or the cast throws.
    /// </summary>
    public static void ParseStruct_SSvFieldCommanderTaskInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldCommanderTaskInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvFieldCommanderTaskInfo();
            Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvFieldCommanderTaskInfo_Core(dictionary2, ref target, ref stringBuilder);
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Array of commander-task records, sized from list.Count before any element is parsed.
    /// </summary>
    public static void ParseStructArray_SSvFieldCommanderTaskInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldCommanderTaskInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvFieldCommanderTaskInfo[list.Count];
            int index = 0;
            foreach (object item in list)
            {
                target[index] = new SSvFieldCommanderTaskInfo();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvFieldCommanderTaskInfo_Core(dictionary2, ref target[index], ref stringBuilder);
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Jagged array of commander-task records, with each row sized separately from its inner list.
    /// </summary>
    public static void ParseStructArrayArray_SSvFieldCommanderTaskInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldCommanderTaskInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvFieldCommanderTaskInfo[list.Count][];
            int index = 0;
            foreach (List<object> item in list)
            {
                target[index] = new SSvFieldCommanderTaskInfo[item.Count];
                int index2 = 0;
                foreach (object item2 in item)
                {
                    target[index][index2] = new SSvFieldCommanderTaskInfo();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item2;
                    ParseStruct_SSvFieldCommanderTaskInfo_Core(dictionary2, ref target[index][index2], ref stringBuilder);
                    index2++;
                }
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Fills a held-commander record from just two int fields, commander_id and num.
    /// </summary>
    private static void ParseStruct_SSvHoldCommanderInfo_Core(Dictionary<string, object> dictionary, ref SSvHoldCommanderInfo target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "commander_id", ref target.commander_id, ref stringBuilder);
        ParseInt(dictionary, "num", ref target.num, ref stringBuilder);
    }

    /// <summary>
    /// Single held-commander wrapper that follows the same look-up, replace and fill pattern.
    /// </summary>
    public static void ParseStruct_SSvHoldCommanderInfo(Dictionary<string, object> dictionary, string stName, ref SSvHoldCommanderInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvHoldCommanderInfo();
            Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvHoldCommanderInfo_Core(dictionary2, ref target, ref stringBuilder);
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Array of held-commander records. An empty list gives an empty array and does not count as a
    /// convert error.
    /// </summary>
    public static void ParseStructArray_SSvHoldCommanderInfo(Dictionary<string, object> dictionary, string stName, ref SSvHoldCommanderInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvHoldCommanderInfo[list.Count];
            int index = 0;
            foreach (object item in list)
            {
                target[index] = new SSvHoldCommanderInfo();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvHoldCommanderInfo_Core(dictionary2, ref target[index], ref stringBuilder);
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Jagged array of held-commander records. A null inner list throws at item.Count.
    /// </summary>
    public static void ParseStructArrayArray_SSvHoldCommanderInfo(Dictionary<string, object> dictionary, string stName, ref SSvHoldCommanderInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvHoldCommanderInfo[list.Count][];
            int index = 0;
            foreach (List<object> item in list)
            {
                target[index] = new SSvHoldCommanderInfo[item.Count];
                int index2 = 0;
                foreach (object item2 in item)
                {
                    target[index][index2] = new SSvHoldCommanderInfo();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item2;
                    ParseStruct_SSvHoldCommanderInfo_Core(dictionary2, ref target[index][index2], ref stringBuilder);
                    index2++;
                }
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Fills an NPC-join record from five keys: four ints and the player_name string.
    /// </summary>
    private static void ParseStruct_SSvNPCJoinInfo_Core(Dictionary<string, object> dictionary, ref SSvNPCJoinInfo target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
        ParseInt(dictionary, "player_id", ref target.player_id, ref stringBuilder);
        ParseString(dictionary, "player_name", ref target.player_name, ref stringBuilder);
        ParseInt(dictionary, "player_icon", ref target.player_icon, ref stringBuilder);
        ParseInt(dictionary, "total_damage", ref target.total_damage, ref stringBuilder);
    }

    /// <summary>
    /// Single NPC-join wrapper, where only the presence of stName decides between parsing and
    /// logging.
    /// </summary>
    public static void ParseStruct_SSvNPCJoinInfo(Dictionary<string, object> dictionary, string stName, ref SSvNPCJoinInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvNPCJoinInfo();
            Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvNPCJoinInfo_Core(dictionary2, ref target, ref stringBuilder);
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Array of NPC-join records, kept in response order. The code does not sort them by rank.
    /// </summary>
    public static void ParseStructArray_SSvNPCJoinInfo(Dictionary<string, object> dictionary, string stName, ref SSvNPCJoinInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvNPCJoinInfo[list.Count];
            int index = 0;
            foreach (object item in list)
            {
                target[index] = new SSvNPCJoinInfo();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvNPCJoinInfo_Core(dictionary2, ref target[index], ref stringBuilder);
                index++;
            }
            return;
        }
        stringBuilder.AppendLine("convert error " + stName);
    }

    /// <summary>
    /// Jagged array of NPC-join records, built the same way as every other jagged wrapper in the
    /// class.
    /// </summary>
    public static void ParseStructArrayArray_SSvNPCJoinInfo(Dictionary<string, object> dictionary, string stName, ref SSvNPCJoinInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> list = (List<object>)dictionary[stName];
            target = new SSvNPCJoinInfo[list.Count][];
            int index = 0;
            foreach (List<object> item in list)
            {
                target[index] = new SSvNPCJoinInfo[item.Count];
                int index2 = 0;
                foreach (object item2 in item)
                {
                    target[index][index2] = new SSvNPCJoinInfo();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item2;
                    ParseStruct_SSvNPCJoinInfo_Core(dictionary2, ref target[index][index2], ref stringBuilder);
                    index2++;
                }
                index++;
            }
            return;
        }
        // Like every other wrapper, it appends a line rather than throwing, so callers must read
        // the builder to find missing keys.
        stringBuilder.AppendLine("convert error " + stName);
    }
}
