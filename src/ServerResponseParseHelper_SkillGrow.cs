/*
 * Turns decoded server response data, held as string-keyed dictionaries and List<object> lists,
 * into typed records for skill growth, skill learn rates, grow materials, grow values and rarity
 * bonuses, plus a jagged array of battle reports. Each record type has a private _Core method that
 * reads its fields from one dictionary, and public wrappers that look up a key and build one
 * value, a flat array or a jagged array, calling _Core for every element. Container records nest,
 * so a data record's _Core calls its sheet array parser, and that parser's _Core calls its cell
 * array parser; one call walks the whole tree. Every call shares one StringBuilder and adds a
 * "convert error" line for each missing key, while values of the wrong type still throw from the
 * casts.
 */
using System.Collections.Generic;
using System.Text;
public partial class ServerResponseParseHelper
{
    // SSvBattleSituationReport[][]
    public static void ParseStructArrayArray_SSvBattleSituationReport(Dictionary<string, object> dictionary, string stName, ref SSvBattleSituationReport[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        // If the key is missing, target stays as the caller passed it in and only the name is
        // logged, so after this returns the caller may still hold null or an earlier value.
        if (dictionary.ContainsKey(stName))
        {
            // The value must be a List<object>. Any other type throws InvalidCastException here,
            // and a null value casts to null and then fails with NullReferenceException on Count.
            List<object> resultArray = (List<object>)dictionary[stName];
            // The ref assignment makes the new outer array visible to the caller at once. If a
            // later cast throws, the caller keeps a partly filled array whose remaining rows are
            // null. An empty list gives a zero-length array, not null.
            target = new SSvBattleSituationReport[resultArray.Count][];
            int indexArray = 0;
            // The foreach casts each element to List<object>, so an inner value that is a single
            // object rather than a list throws here. Rows may differ in length: [[a,b],[c]] gives
            // target[0].Length 2 and target[1].Length 1.
            foreach (List<object> subArray in resultArray)
            {
                // indexArray and index advance once per loop pass, so each slot has the same
                // position as its element in the source lists.
                target[indexArray] = new SSvBattleSituationReport[subArray.Count];
                int index = 0;
                foreach (object rowObj in subArray)
                {
                    // A new element is built before _Core fills it, so any field _Core does not
                    // assign keeps its constructed value and carries nothing over from an earlier
                    // parse.
                    target[indexArray][index] = new SSvBattleSituationReport();
                    Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                    // _Core gets the slot by ref and writes straight into it. Errors logged inside
                    // a row use only the inner key name, so the log does not show which row they
                    // came from.
                    ParseStruct_SSvBattleSituationReport_Core(dictionaryValue, ref target[indexArray][index], ref stringBuilder);
                    index++;
                }
                indexArray++;
            }
        }
        else
        {
            // The line holds only this key, not its path in the nested response, so one name can
            // appear several times from different levels.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Reads the two int fields of one grow cell from a row dictionary. Unlike the public wrappers,
    /// it does no key lookup of its own and leaves each field name to ParseInt. Whatever ParseInt
    /// logs for either field goes into the caller's shared builder.
    /// </summary>
    private static void ParseStruct_SSvSkillGrowBaseDataCell_Core(Dictionary<string, object> dictionary, ref SSvSkillGrowBaseDataCell target, ref System.Text.StringBuilder stringBuilder)
    {
        // int
        ParseInt(dictionary, "cur_lv", ref target.cur_lv, ref stringBuilder);

        // int
        ParseInt(dictionary, "need_exp", ref target.need_exp, ref stringBuilder);

    }

    /// <summary>
    /// Parses one cell stored under stName. The value under that key must itself be a field
    /// dictionary, not a list.
    /// </summary>
    public static void ParseStruct_SSvSkillGrowBaseDataCell(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowBaseDataCell target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // target is replaced only after the key is found, so a missing key keeps the caller's
            // earlier value untouched.
            target = new SSvSkillGrowBaseDataCell();
            // A value that is not a Dictionary<string, object> throws InvalidCastException here,
            // after target has already been replaced with a new cell.
            Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvSkillGrowBaseDataCell_Core(dictionaryValue, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Builds a flat cell array from the list under stName. Sheet _Core uses this parser for its
    /// "array" key. A list of three row dictionaries gives an array of Length 3, in list order.
    /// </summary>
    public static void ParseStructArray_SSvSkillGrowBaseDataCell(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowBaseDataCell[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            // The length is fixed from Count before the loop. index goes up once per element, so
            // it never passes Count - 1.
            target = new SSvSkillGrowBaseDataCell[resultArray.Count];
            int index = 0;
            foreach (object rowObj in resultArray)
            {
                target[index] = new SSvSkillGrowBaseDataCell();
                // A row that is not a dictionary throws InvalidCastException here. The earlier
                // slots are already filled and, through the ref array, visible to the caller.
                Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                ParseStruct_SSvSkillGrowBaseDataCell_Core(dictionaryValue, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            // For a nested call from sheet _Core, stName is "array", so this line reads "convert
            // error array" whichever sheet was missing it.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    // SSvSkillGrowBaseDataCell[][]
    public static void ParseStructArrayArray_SSvSkillGrowBaseDataCell(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowBaseDataCell[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        // Jagged form of the cell parser. The result follows the nested lists exactly and is not
        // padded to a common width.
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            // An empty outer list gives a zero-length outer array. An empty inner list gives a
            // zero-length row at that position.
            target = new SSvSkillGrowBaseDataCell[resultArray.Count][];
            int indexArray = 0;
            foreach (List<object> subArray in resultArray)
            {
                target[indexArray] = new SSvSkillGrowBaseDataCell[subArray.Count];
                int index = 0;
                foreach (object rowObj in subArray)
                {
                    target[indexArray][index] = new SSvSkillGrowBaseDataCell();
                    Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                    ParseStruct_SSvSkillGrowBaseDataCell_Core(dictionaryValue, ref target[indexArray][index], ref stringBuilder);
                    index++;
                }
                indexArray++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    /// <summary>
    /// A grow sheet holds a cell array under "array" and an int under "growtype", both read from
    /// the same row dictionary, array first. If "array" is missing, target.array keeps the value
    /// the new sheet was built with, and "convert error array" is logged.
    /// </summary>
    private static void ParseStruct_SSvSkillGrowBaseDataSheet_Core(Dictionary<string, object> dictionary, ref SSvSkillGrowBaseDataSheet target, ref System.Text.StringBuilder stringBuilder)
    {
        // SSvSkillGrowBaseDataCell[]
        ParseStructArray_SSvSkillGrowBaseDataCell(dictionary, "array", ref target.array, ref stringBuilder);

        // int
        ParseInt(dictionary, "growtype", ref target.growtype, ref stringBuilder);

    }

    /// <summary>
    /// Parses a single grow sheet under stName. The nested cells are parsed inside _Core, so one
    /// call fills the sheet and its whole cell array.
    /// </summary>
    public static void ParseStruct_SSvSkillGrowBaseDataSheet(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowBaseDataSheet target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // The sheet is built anew only when the key exists, so a missing key leaves the
            // caller's sheet and its cell array unchanged.
            target = new SSvSkillGrowBaseDataSheet();
            Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvSkillGrowBaseDataSheet_Core(dictionaryValue, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat array of grow sheets. Grow data _Core uses it for its "array" key, and each element in
    /// turn parses its own "array" of cells.
    /// </summary>
    public static void ParseStructArray_SSvSkillGrowBaseDataSheet(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowBaseDataSheet[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            // Example: a list of two sheet dictionaries whose "array" lists hold 4 and 2 cells
            // gives target.Length 2, target[0].array.Length 4 and target[1].array.Length 2.
            target = new SSvSkillGrowBaseDataSheet[resultArray.Count];
            int index = 0;
            foreach (object rowObj in resultArray)
            {
                target[index] = new SSvSkillGrowBaseDataSheet();
                // A null row casts to null, and _Core then fails with NullReferenceException when
                // the nested cell parser calls ContainsKey on it.
                Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                ParseStruct_SSvSkillGrowBaseDataSheet_Core(dictionaryValue, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    // SSvSkillGrowBaseDataSheet[][]
    public static void ParseStructArrayArray_SSvSkillGrowBaseDataSheet(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowBaseDataSheet[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        // Jagged form of the sheet parser. Every element still goes through sheet _Core, so each
        // position gets its own fully parsed cell array.
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            target = new SSvSkillGrowBaseDataSheet[resultArray.Count][];
            int indexArray = 0;
            foreach (List<object> subArray in resultArray)
            {
                // Each row is sized from its own inner list, not from the first row, so rows of
                // different lengths are kept as they are.
                target[indexArray] = new SSvSkillGrowBaseDataSheet[subArray.Count];
                int index = 0;
                foreach (object rowObj in subArray)
                {
                    target[indexArray][index] = new SSvSkillGrowBaseDataSheet();
                    Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                    ParseStruct_SSvSkillGrowBaseDataSheet_Core(dictionaryValue, ref target[indexArray][index], ref stringBuilder);
                    index++;
                }
                indexArray++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    /// <summary>
    /// Top of the grow tree: a data record holds sheets under "array" and an int under "card_type".
    /// Example: one entry with two sheets of three cells each gives target.array.Length 2 and
    /// target.array[i].array.Length 3, all logged into one builder.
    /// </summary>
    private static void ParseStruct_SSvSkillGrowBaseData_Core(Dictionary<string, object> dictionary, ref SSvSkillGrowBaseData target, ref System.Text.StringBuilder stringBuilder)
    {
        // SSvSkillGrowBaseDataSheet[]
        ParseStructArray_SSvSkillGrowBaseDataSheet(dictionary, "array", ref target.array, ref stringBuilder);

        // int
        ParseInt(dictionary, "card_type", ref target.card_type, ref stringBuilder);

    }

    /// <summary>
    /// Parses one grow data record under stName and, through _Core, all the sheets and cells below
    /// it in the same pass.
    /// </summary>
    public static void ParseStruct_SSvSkillGrowBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowBaseData target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // Replacing target only after the lookup means a missing top-level key leaves the
            // caller's earlier record untouched.
            target = new SSvSkillGrowBaseData();
            Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvSkillGrowBaseData_Core(dictionaryValue, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat array of grow data records, one per list element in list order. Each element parses its
    /// own sheets and cells.
    /// </summary>
    public static void ParseStructArray_SSvSkillGrowBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowBaseData[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            // Slots are allocated up front. If a row fails its cast partway through, slots after
            // it stay at the array element default.
            target = new SSvSkillGrowBaseData[resultArray.Count];
            int index = 0;
            foreach (object rowObj in resultArray)
            {
                target[index] = new SSvSkillGrowBaseData();
                Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                ParseStruct_SSvSkillGrowBaseData_Core(dictionaryValue, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    // SSvSkillGrowBaseData[][]
    public static void ParseStructArrayArray_SSvSkillGrowBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowBaseData[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        // Jagged form of the grow data parser. Each inner list becomes one row, and every element
        // parses the full sheet and cell tree under it.
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            target = new SSvSkillGrowBaseData[resultArray.Count][];
            int indexArray = 0;
            foreach (List<object> subArray in resultArray)
            {
                target[indexArray] = new SSvSkillGrowBaseData[subArray.Count];
                int index = 0;
                foreach (object rowObj in subArray)
                {
                    target[indexArray][index] = new SSvSkillGrowBaseData();
                    Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                    ParseStruct_SSvSkillGrowBaseData_Core(dictionaryValue, ref target[indexArray][index], ref stringBuilder);
                    index++;
                }
                indexArray++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    /// <summary>
    /// Reads the three int fields of one learn-rate cell, in the order "add_def_skilllv", "rate",
    /// "cp_rate". Like the other _Core methods, it assumes a non-null row and does no key lookup
    /// itself.
    /// </summary>
    private static void ParseStruct_SSvSkillLearnRateBaseDataCell_Core(Dictionary<string, object> dictionary, ref SSvSkillLearnRateBaseDataCell target, ref System.Text.StringBuilder stringBuilder)
    {
        // int
        ParseInt(dictionary, "add_def_skilllv", ref target.add_def_skilllv, ref stringBuilder);

        // int
        ParseInt(dictionary, "rate", ref target.rate, ref stringBuilder);

        // int
        ParseInt(dictionary, "cp_rate", ref target.cp_rate, ref stringBuilder);

    }

    /// <summary>
    /// Parses one learn-rate cell stored under stName. The value must be a field dictionary.
    /// </summary>
    public static void ParseStruct_SSvSkillLearnRateBaseDataCell(Dictionary<string, object> dictionary, string stName, ref SSvSkillLearnRateBaseDataCell target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // The new cell is assigned before the cast below, so a wrong value type still leaves
            // the caller with a new cell whose fields are unparsed.
            target = new SSvSkillLearnRateBaseDataCell();
            Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvSkillLearnRateBaseDataCell_Core(dictionaryValue, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat array of learn-rate cells. Learn-rate sheet _Core uses it for its "array" key.
    /// </summary>
    public static void ParseStructArray_SSvSkillLearnRateBaseDataCell(Dictionary<string, object> dictionary, string stName, ref SSvSkillLearnRateBaseDataCell[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            // An empty list gives a zero-length array, so callers can loop over the result without
            // a null check whenever the key was present.
            target = new SSvSkillLearnRateBaseDataCell[resultArray.Count];
            int index = 0;
            foreach (object rowObj in resultArray)
            {
                target[index] = new SSvSkillLearnRateBaseDataCell();
                Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                // Each slot is passed by ref, so _Core fills the stored element itself rather than
                // a temporary copy.
                ParseStruct_SSvSkillLearnRateBaseDataCell_Core(dictionaryValue, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    // SSvSkillLearnRateBaseDataCell[][]
    public static void ParseStructArrayArray_SSvSkillLearnRateBaseDataCell(Dictionary<string, object> dictionary, string stName, ref SSvSkillLearnRateBaseDataCell[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        // Jagged form of the learn-rate cell parser. The row lengths follow the inner lists
        // exactly.
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            target = new SSvSkillLearnRateBaseDataCell[resultArray.Count][];
            int indexArray = 0;
            foreach (List<object> subArray in resultArray)
            {
                target[indexArray] = new SSvSkillLearnRateBaseDataCell[subArray.Count];
                int index = 0;
                foreach (object rowObj in subArray)
                {
                    target[indexArray][index] = new SSvSkillLearnRateBaseDataCell();
                    Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                    ParseStruct_SSvSkillLearnRateBaseDataCell_Core(dictionaryValue, ref target[indexArray][index], ref stringBuilder);
                    index++;
                }
                indexArray++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    /// <summary>
    /// A learn-rate sheet holds cells under "array" and an int under "add_rarity". The cell array
    /// is parsed before the int, and both report into the same builder.
    /// </summary>
    private static void ParseStruct_SSvSkillLearnRateBaseDataSheet_Core(Dictionary<string, object> dictionary, ref SSvSkillLearnRateBaseDataSheet target, ref System.Text.StringBuilder stringBuilder)
    {
        // SSvSkillLearnRateBaseDataCell[]
        ParseStructArray_SSvSkillLearnRateBaseDataCell(dictionary, "array", ref target.array, ref stringBuilder);

        // int
        ParseInt(dictionary, "add_rarity", ref target.add_rarity, ref stringBuilder);

    }

    /// <summary>
    /// Parses one learn-rate sheet under stName, including its nested cell array.
    /// </summary>
    public static void ParseStruct_SSvSkillLearnRateBaseDataSheet(Dictionary<string, object> dictionary, string stName, ref SSvSkillLearnRateBaseDataSheet target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvSkillLearnRateBaseDataSheet();
            Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvSkillLearnRateBaseDataSheet_Core(dictionaryValue, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat array of learn-rate sheets. Learn-rate data _Core uses it for its "array" key.
    /// </summary>
    public static void ParseStructArray_SSvSkillLearnRateBaseDataSheet(Dictionary<string, object> dictionary, string stName, ref SSvSkillLearnRateBaseDataSheet[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            target = new SSvSkillLearnRateBaseDataSheet[resultArray.Count];
            int index = 0;
            foreach (object rowObj in resultArray)
            {
                target[index] = new SSvSkillLearnRateBaseDataSheet();
                Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                // A null or non-dictionary row stops the whole parse with an exception. Slots
                // already filled stay in the caller's array.
                ParseStruct_SSvSkillLearnRateBaseDataSheet_Core(dictionaryValue, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    // SSvSkillLearnRateBaseDataSheet[][]
    public static void ParseStructArrayArray_SSvSkillLearnRateBaseDataSheet(Dictionary<string, object> dictionary, string stName, ref SSvSkillLearnRateBaseDataSheet[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        // Jagged form of the learn-rate sheet parser. Every element gets its own parsed cell
        // array.
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            target = new SSvSkillLearnRateBaseDataSheet[resultArray.Count][];
            int indexArray = 0;
            foreach (List<object> subArray in resultArray)
            {
                target[indexArray] = new SSvSkillLearnRateBaseDataSheet[subArray.Count];
                int index = 0;
                foreach (object rowObj in subArray)
                {
                    target[indexArray][index] = new SSvSkillLearnRateBaseDataSheet();
                    Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                    ParseStruct_SSvSkillLearnRateBaseDataSheet_Core(dictionaryValue, ref target[indexArray][index], ref stringBuilder);
                    index++;
                }
                indexArray++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    /// <summary>
    /// Top of the learn-rate tree: sheets under "array" and an int under "growtype". This record
    /// uses the same "growtype" key as grow sheets, not the "card_type" key of the grow data
    /// record.
    /// </summary>
    private static void ParseStruct_SSvSkillLearnRateBaseData_Core(Dictionary<string, object> dictionary, ref SSvSkillLearnRateBaseData target, ref System.Text.StringBuilder stringBuilder)
    {
        // SSvSkillLearnRateBaseDataSheet[]
        ParseStructArray_SSvSkillLearnRateBaseDataSheet(dictionary, "array", ref target.array, ref stringBuilder);

        // int
        ParseInt(dictionary, "growtype", ref target.growtype, ref stringBuilder);

    }

    /// <summary>
    /// Parses one learn-rate data record under stName, with all its sheets and their cells.
    /// </summary>
    public static void ParseStruct_SSvSkillLearnRateBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillLearnRateBaseData target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvSkillLearnRateBaseData();
            Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvSkillLearnRateBaseData_Core(dictionaryValue, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat array of learn-rate data records, kept in list order.
    /// </summary>
    public static void ParseStructArray_SSvSkillLearnRateBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillLearnRateBaseData[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            target = new SSvSkillLearnRateBaseData[resultArray.Count];
            int index = 0;
            foreach (object rowObj in resultArray)
            {
                target[index] = new SSvSkillLearnRateBaseData();
                Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                ParseStruct_SSvSkillLearnRateBaseData_Core(dictionaryValue, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    // SSvSkillLearnRateBaseData[][]
    public static void ParseStructArrayArray_SSvSkillLearnRateBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillLearnRateBaseData[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        // Jagged form of the learn-rate data parser, with one row per inner list.
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            target = new SSvSkillLearnRateBaseData[resultArray.Count][];
            int indexArray = 0;
            foreach (List<object> subArray in resultArray)
            {
                target[indexArray] = new SSvSkillLearnRateBaseData[subArray.Count];
                int index = 0;
                foreach (object rowObj in subArray)
                {
                    target[indexArray][index] = new SSvSkillLearnRateBaseData();
                    Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                    ParseStruct_SSvSkillLearnRateBaseData_Core(dictionaryValue, ref target[indexArray][index], ref stringBuilder);
                    index++;
                }
                indexArray++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    /// <summary>
    /// A grow material sheet has only two int fields, "card_id" and "fix_exp", and no nested array,
    /// so this _Core is the leaf of the material tree.
    /// </summary>
    private static void ParseStruct_SSvSkillGrowMaterialBaseDataSheet_Core(Dictionary<string, object> dictionary, ref SSvSkillGrowMaterialBaseDataSheet target, ref System.Text.StringBuilder stringBuilder)
    {
        // int
        ParseInt(dictionary, "card_id", ref target.card_id, ref stringBuilder);

        // int
        ParseInt(dictionary, "fix_exp", ref target.fix_exp, ref stringBuilder);

    }

    /// <summary>
    /// Parses one material sheet under stName. A missing key logs the name and leaves target
    /// unchanged.
    /// </summary>
    public static void ParseStruct_SSvSkillGrowMaterialBaseDataSheet(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowMaterialBaseDataSheet target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvSkillGrowMaterialBaseDataSheet();
            Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvSkillGrowMaterialBaseDataSheet_Core(dictionaryValue, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat array of material sheets. Material data _Core uses it for its "array" key.
    /// </summary>
    public static void ParseStructArray_SSvSkillGrowMaterialBaseDataSheet(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowMaterialBaseDataSheet[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            target = new SSvSkillGrowMaterialBaseDataSheet[resultArray.Count];
            int index = 0;
            foreach (object rowObj in resultArray)
            {
                target[index] = new SSvSkillGrowMaterialBaseDataSheet();
                Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                // Because each slot is newly built just above, fields not set by _Core keep their
                // constructed values for this row.
                ParseStruct_SSvSkillGrowMaterialBaseDataSheet_Core(dictionaryValue, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    // SSvSkillGrowMaterialBaseDataSheet[][]
    public static void ParseStructArrayArray_SSvSkillGrowMaterialBaseDataSheet(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowMaterialBaseDataSheet[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        // Jagged form of the material sheet parser. The row lengths follow the inner lists.
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            target = new SSvSkillGrowMaterialBaseDataSheet[resultArray.Count][];
            int indexArray = 0;
            foreach (List<object> subArray in resultArray)
            {
                target[indexArray] = new SSvSkillGrowMaterialBaseDataSheet[subArray.Count];
                int index = 0;
                foreach (object rowObj in subArray)
                {
                    target[indexArray][index] = new SSvSkillGrowMaterialBaseDataSheet();
                    Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                    ParseStruct_SSvSkillGrowMaterialBaseDataSheet_Core(dictionaryValue, ref target[indexArray][index], ref stringBuilder);
                    index++;
                }
                indexArray++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    /// <summary>
    /// Top of the material tree: sheets under "array" and an int under "card_type". The array is
    /// parsed first, so its errors come before any the int may log.
    /// </summary>
    private static void ParseStruct_SSvSkillGrowMaterialBaseData_Core(Dictionary<string, object> dictionary, ref SSvSkillGrowMaterialBaseData target, ref System.Text.StringBuilder stringBuilder)
    {
        // SSvSkillGrowMaterialBaseDataSheet[]
        ParseStructArray_SSvSkillGrowMaterialBaseDataSheet(dictionary, "array", ref target.array, ref stringBuilder);

        // int
        ParseInt(dictionary, "card_type", ref target.card_type, ref stringBuilder);

    }

    /// <summary>
    /// Parses one material data record under stName, including its sheet array.
    /// </summary>
    public static void ParseStruct_SSvSkillGrowMaterialBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowMaterialBaseData target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvSkillGrowMaterialBaseData();
            Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvSkillGrowMaterialBaseData_Core(dictionaryValue, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat array of material data records. Each element parses its own sheet array in list order.
    /// </summary>
    public static void ParseStructArray_SSvSkillGrowMaterialBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowMaterialBaseData[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            target = new SSvSkillGrowMaterialBaseData[resultArray.Count];
            int index = 0;
            foreach (object rowObj in resultArray)
            {
                target[index] = new SSvSkillGrowMaterialBaseData();
                Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                ParseStruct_SSvSkillGrowMaterialBaseData_Core(dictionaryValue, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    // SSvSkillGrowMaterialBaseData[][]
    public static void ParseStructArrayArray_SSvSkillGrowMaterialBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowMaterialBaseData[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        // Jagged form of the material data parser, with one row per inner list.
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            target = new SSvSkillGrowMaterialBaseData[resultArray.Count][];
            int indexArray = 0;
            foreach (List<object> subArray in resultArray)
            {
                target[indexArray] = new SSvSkillGrowMaterialBaseData[subArray.Count];
                int index = 0;
                foreach (object rowObj in subArray)
                {
                    target[indexArray][index] = new SSvSkillGrowMaterialBaseData();
                    Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                    ParseStruct_SSvSkillGrowMaterialBaseData_Core(dictionaryValue, ref target[indexArray][index], ref stringBuilder);
                    index++;
                }
                indexArray++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    /// <summary>
    /// Reads "cardtype", with no underscore, unlike the "card_type" key of grow and material data,
    /// and reads it before the array. The "array" items are rarity records parsed by the rarity
    /// array parser further down, which needs no forward declaration inside the class.
    /// </summary>
    private static void ParseStruct_SSvSkillGrowValueBaseData_Core(Dictionary<string, object> dictionary, ref SSvSkillGrowValueBaseData target, ref System.Text.StringBuilder stringBuilder)
    {
        // int
        ParseInt(dictionary, "cardtype", ref target.cardtype, ref stringBuilder);

        // SSvSkillGrowRarityBaseData[]
        ParseStructArray_SSvSkillGrowRarityBaseData(dictionary, "array", ref target.array, ref stringBuilder);

    }

    /// <summary>
    /// Parses one grow value record under stName, together with its rarity array.
    /// </summary>
    public static void ParseStruct_SSvSkillGrowValueBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowValueBaseData target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvSkillGrowValueBaseData();
            Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvSkillGrowValueBaseData_Core(dictionaryValue, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat array of grow value records, kept in list order. Each element parses its own rarity
    /// array.
    /// </summary>
    public static void ParseStructArray_SSvSkillGrowValueBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowValueBaseData[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            target = new SSvSkillGrowValueBaseData[resultArray.Count];
            int index = 0;
            foreach (object rowObj in resultArray)
            {
                target[index] = new SSvSkillGrowValueBaseData();
                Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                ParseStruct_SSvSkillGrowValueBaseData_Core(dictionaryValue, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    // SSvSkillGrowValueBaseData[][]
    public static void ParseStructArrayArray_SSvSkillGrowValueBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowValueBaseData[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        // Jagged form of the grow value parser. Every element carries its own rarity array.
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            target = new SSvSkillGrowValueBaseData[resultArray.Count][];
            int indexArray = 0;
            foreach (List<object> subArray in resultArray)
            {
                target[indexArray] = new SSvSkillGrowValueBaseData[subArray.Count];
                int index = 0;
                foreach (object rowObj in subArray)
                {
                    target[indexArray][index] = new SSvSkillGrowValueBaseData();
                    Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                    ParseStruct_SSvSkillGrowValueBaseData_Core(dictionaryValue, ref target[indexArray][index], ref stringBuilder);
                    index++;
                }
                indexArray++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }


    /// <summary>
    /// A rarity record holds the ints "rarity" and "bonus". It is the leaf under grow value records
    /// and has no nested array.
    /// </summary>
    private static void ParseStruct_SSvSkillGrowRarityBaseData_Core(Dictionary<string, object> dictionary, ref SSvSkillGrowRarityBaseData target, ref System.Text.StringBuilder stringBuilder)
    {
        // int
        ParseInt(dictionary, "rarity", ref target.rarity, ref stringBuilder);

        // int
        ParseInt(dictionary, "bonus", ref target.bonus, ref stringBuilder);

    }

    /// <summary>
    /// Parses one rarity record under stName. A missing key logs the name and leaves target as it
    /// was.
    /// </summary>
    public static void ParseStruct_SSvSkillGrowRarityBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowRarityBaseData target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvSkillGrowRarityBaseData();
            Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvSkillGrowRarityBaseData_Core(dictionaryValue, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat array of rarity records. Grow value _Core uses it for its "array" key, so a missing key
    /// here logs "convert error array".
    /// </summary>
    public static void ParseStructArray_SSvSkillGrowRarityBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowRarityBaseData[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> resultArray = (List<object>)dictionary[stName];
            // The length comes from Count. An empty list gives a zero-length array rather than
            // leaving target null.
            target = new SSvSkillGrowRarityBaseData[resultArray.Count];
            int index = 0;
            foreach (object rowObj in resultArray)
            {
                target[index] = new SSvSkillGrowRarityBaseData();
                Dictionary<string, object> dictionaryValue = (Dictionary<string, object>)rowObj;
                // Each slot is filled in place through ref, in the same order as the source list.
                ParseStruct_SSvSkillGrowRarityBaseData_Core(dictionaryValue, ref target[index], ref stringBuilder);
                index++;
            }
        }
        else
        {
            // This is the last parser in the class with a missing-key branch. It logs the same way
            // as the others, into the builder shared by the whole parse.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
}
