public partial class ServerResponseParseHelper
{
    /// <summary>
    /// Fills an already-created target from one child dictionary: "name" goes through ParseString
    /// and "level" through ParseInt. There is no presence check here, so the public wrappers below
    /// call it only after they have found and cast the object. The builder is passed on, so any
    /// messages from the field parsers land in the same log as the wrappers' own "convert error"
    /// lines.
    /// </summary>
    static void ParseStruct_SSvActNewMsSkillData_Core(System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvActNewMsSkillData target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseInt(dictionary, "level", ref target.level, ref stringBuilder);
    }
    /// <summary>
    /// Reads a single nested object stored under key stName in the parent dictionary and parses it
    /// into target. The struct's own keys are read by the core method above.
    /// </summary>
    public static void ParseStruct_SSvActNewMsSkillData(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvActNewMsSkillData target, ref System.Text.StringBuilder stringBuilder)
    {
        // ContainsKey guards the indexer below, which would otherwise throw KeyNotFoundException
        // for an absent key. When the key is absent, target is left exactly as the caller passed
        // it, not reset, and only one log line is written.
        if (dictionary.ContainsKey(stName))
        {
            // The target is replaced by a new value before any field is read, so nothing from the
            // caller's earlier value carries into the parsed result.
            target = new SSvActNewMsSkillData();
            // This is an explicit cast. A value of any other runtime type, such as a list or a
            // number, throws InvalidCastException out of this method. A null value passes the cast
            // and reaches the field parsers as a null dictionary.
            System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvActNewMsSkillData_Core(childDictionary, ref target, ref stringBuilder);
        }
        else
        {
            // AppendLine adds the prefix, the key and a line break; a missing "skill" key, for
            // example, logs "convert error skill". The method still returns normally, so a caller
            // only learns of the failure by inspecting the builder.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Parses a list of objects under stName into a new array, one element per list entry, each
    /// filled by the same core method as the single-object form.
    /// </summary>
    public static void ParseStructArray_SSvActNewMsSkillData(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvActNewMsSkillData[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // The value must be a List<Object>. Any other type, including an array or a
            // dictionary, throws InvalidCastException before target is touched.
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            // The array is sized from Count before the loop, so each index maps to exactly one
            // list entry. An empty list yields a zero-length array, not null. Because target is
            // reassigned here, before any element is parsed, an exception later in the loop leaves
            // the caller holding a partly filled array.
            target = new SSvActNewMsSkillData[parentList.Count];
            int i = 0;
            // The entries are iterated as plain objects and each is cast to a dictionary inside
            // the loop. With three entries where the second is not a dictionary, slot 0 is parsed,
            // slot 1 already holds a fresh value when the cast throws, and slot 2 stays at its
            // default.
            foreach(System.Object anObject in parentList)
            {
                // The slot gets a fresh value before parsing, so the core method writes into a new
                // element rather than whatever the array default holds.
                target[i] = new SSvActNewMsSkillData();
                System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                // Passing target[i] by ref lets the core method write directly into the array
                // slot, so no parsed value has to be copied back afterwards.
                ParseStruct_SSvActNewMsSkillData_Core(childDictionary, ref target[i], ref stringBuilder);
                // foreach supplies no index, so i is advanced by hand after each element. It
                // therefore always equals the number of entries processed so far.
                i++;
            }
        }
        else
        {
            // When the key is missing, the caller's array reference is kept as it was (a null
            // stays null), and one line is logged.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Parses a list of lists into a jagged array. Each inner list becomes its own row of parsed
    /// objects.
    /// </summary>
    public static void ParseStructArrayArray_SSvActNewMsSkillData(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvActNewMsSkillData[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            // Only the outer dimension is allocated here. Each row is allocated inside the loop
            // once its inner list's length is known.
            target = new SSvActNewMsSkillData[parentList.Count][];
            int i = 0;
            // The typed loop variable makes foreach cast every outer entry to List<Object>. An
            // entry that is a dictionary or a scalar throws InvalidCastException, and rows stored
            // before it remain in target.
            foreach(System.Collections.Generic.List<System.Object> aList in parentList)
            {
                // Each row is sized from its own inner list, so rows can differ in length. For
                // example, [[a,b],[],[c]] gives rows of length 2, 0 and 1.
                target[i] = new SSvActNewMsSkillData[aList.Count];
                // j restarts at zero for every row, because it indexes within the current row
                // only.
                int j = 0;
                foreach(System.Object anObject in aList)
                {
                    // Every cell gets a fresh value before its dictionary is cast and parsed, the
                    // same per-element step as in the one-dimensional form.
                    target[i][j] = new SSvActNewMsSkillData();
                    System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                    // The ref to target[i][j] lets the core write straight into the jagged array's
                    // cell.
                    ParseStruct_SSvActNewMsSkillData_Core(childDictionary, ref target[i][j], ref stringBuilder);
                    j++;
                }
                // i moves to the next row only after every entry of the current inner list has
                // been parsed.
                i++;
            }
        }
        else
        {
            // A missing key leaves the caller's jagged array untouched and logs the key name.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills an item record from one dictionary: the "name" string plus four integers, "num", "id",
    /// "type" and "rank". None of these fields is nested, so the keys are flat in the child
    /// dictionary.
    /// </summary>
    static void ParseStruct_SSvActItemData_Core(System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvActItemData target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseInt(dictionary, "num", ref target.num, ref stringBuilder);
        ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
        ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
        ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
    }
    /// <summary>
    /// Performs the same lookup, reset, cast and log steps as the skill-data wrapper, but hands the
    /// child dictionary to the item core.
    /// </summary>
    public static void ParseStruct_SSvActItemData(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvActItemData target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // The new value replaces the caller's target, so every item field comes only from this
            // dictionary.
            target = new SSvActItemData();
            // A non-dictionary value under stName throws InvalidCastException here.
            System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvActItemData_Core(childDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Turns a list of item dictionaries into an array whose length equals the list's Count.
    /// </summary>
    public static void ParseStructArray_SSvActItemData(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvActItemData[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            // target is reassigned before parsing begins, so a failure inside the loop leaves a
            // partly filled array visible to the caller.
            target = new SSvActItemData[parentList.Count];
            int i = 0;
            foreach(System.Object anObject in parentList)
            {
                target[i] = new SSvActItemData();
                // Each entry must itself be a dictionary. The cast fails for any other type after
                // the slot has already been given a fresh value.
                System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                ParseStruct_SSvActItemData_Core(childDictionary, ref target[i], ref stringBuilder);
                // The manual counter keeps array positions aligned with list order.
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Parses nested lists of item dictionaries into a jagged array, one row per inner list.
    /// </summary>
    public static void ParseStructArrayArray_SSvActItemData(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvActItemData[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            target = new SSvActItemData[parentList.Count][];
            int i = 0;
            // Outer entries that are not List<Object> throw at this foreach cast.
            foreach(System.Collections.Generic.List<System.Object> aList in parentList)
            {
                // Row length follows the inner list, so an empty inner list gives an empty row
                // rather than null.
                target[i] = new SSvActItemData[aList.Count];
                int j = 0;
                foreach(System.Object anObject in aList)
                {
                    target[i][j] = new SSvActItemData();
                    System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                    ParseStruct_SSvActItemData_Core(childDictionary, ref target[i][j], ref stringBuilder);
                    j++;
                }
                // The row index advances only after the inner loop finishes.
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Reads three integer point fields, then delegates "prize_list" to the prize array parser
    /// defined further down. That parser does its own ContainsKey check, so a missing "prize_list"
    /// only logs "convert error prize_list" and leaves the field as the new value had it. Prize
    /// parsing is the one nested step in this method, so a malformed prize list can throw from
    /// here.
    /// </summary>
    static void ParseStruct_SSvActEventInfoData_Core(System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvActEventInfoData target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "point_before", ref target.point_before, ref stringBuilder);
        ParseInt(dictionary, "point_after", ref target.point_after, ref stringBuilder);
        ParseInt(dictionary, "point_next", ref target.point_next, ref stringBuilder);
        // This call reaches a second level of dictionaries. The prize entries are a list inside
        // this object's dictionary, not keys of the object itself.
        ParseStructArray_SSvActEventPrizeData(dictionary, "prize_list", ref target.prize_list, ref stringBuilder);
    }
    public static void ParseStruct_SSvActEventInfoData(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvActEventInfoData target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // Resetting the target first means prize_list starts from the new value's initial
            // state. A missing prize key therefore never leaves prizes from an earlier parse.
            target = new SSvActEventInfoData();
            System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)dictionary[stName];
            // Any exception thrown while the nested prize list is parsed propagates out of this
            // wrapper.
            ParseStruct_SSvActEventInfoData_Core(childDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array form for event-info entries. Each element carries its own nested prize list, which is
    /// parsed as part of that element.
    /// </summary>
    public static void ParseStructArray_SSvActEventInfoData(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvActEventInfoData[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            // The array length is fixed by the outer list. An inner prize list's length affects
            // only that element's prize_list.
            target = new SSvActEventInfoData[parentList.Count];
            int i = 0;
            foreach(System.Object anObject in parentList)
            {
                target[i] = new SSvActEventInfoData();
                System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                // Each call here may append several log lines, one for every missing scalar key or
                // prize_list in that entry.
                ParseStruct_SSvActEventInfoData_Core(childDictionary, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form. The data here spans three list levels: outer rows, event-info entries in each
    /// row, and prize lists inside each entry.
    /// </summary>
    public static void ParseStructArrayArray_SSvActEventInfoData(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvActEventInfoData[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            target = new SSvActEventInfoData[parentList.Count][];
            int i = 0;
            foreach(System.Collections.Generic.List<System.Object> aList in parentList)
            {
                // Rows are sized independently, exactly as in the other jagged parsers.
                target[i] = new SSvActEventInfoData[aList.Count];
                int j = 0;
                foreach(System.Object anObject in aList)
                {
                    target[i][j] = new SSvActEventInfoData();
                    System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                    // Nested prize parsing happens for every cell, so a bad prize entry in any
                    // cell aborts the whole jagged parse.
                    ParseStruct_SSvActEventInfoData_Core(childDictionary, ref target[i][j], ref stringBuilder);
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
    /// Fills one prize record with "point" and "num" as integers and "name" as a string. It is used
    /// both directly by the wrappers below and indirectly by the event-info core through the array
    /// parser.
    /// </summary>
    static void ParseStruct_SSvActEventPrizeData_Core(System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvActEventPrizeData target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "point", ref target.point, ref stringBuilder);
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseInt(dictionary, "num", ref target.num, ref stringBuilder);
    }
    /// <summary>
    /// Single-object prize wrapper: look up stName, cast it, parse it, or log the missing key.
    /// </summary>
    public static void ParseStruct_SSvActEventPrizeData(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvActEventPrizeData target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvActEventPrizeData();
            System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvActEventPrizeData_Core(childDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// This is the parser the event-info core uses for "prize_list". It expects a list of
    /// dictionaries, each holding point, name and num; two such entries yield an array of length 2.
    /// </summary>
    public static void ParseStructArray_SSvActEventPrizeData(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvActEventPrizeData[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            // Because target is a ref to the caller's field, when called from the event-info core
            // this assignment writes the new array directly into that record's prize_list.
            target = new SSvActEventPrizeData[parentList.Count];
            int i = 0;
            foreach(System.Object anObject in parentList)
            {
                target[i] = new SSvActEventPrizeData();
                System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                // Each prize entry is cast to a dictionary. A list or scalar in the prize list
                // throws InvalidCastException, which escapes through the event-info parse as well.
                ParseStruct_SSvActEventPrizeData_Core(childDictionary, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged prize parser: one row per inner list, one prize record per entry.
    /// </summary>
    public static void ParseStructArrayArray_SSvActEventPrizeData(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvActEventPrizeData[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            target = new SSvActEventPrizeData[parentList.Count][];
            int i = 0;
            foreach(System.Collections.Generic.List<System.Object> aList in parentList)
            {
                // Row sizes come from each inner list, so prize rows may have different lengths.
                target[i] = new SSvActEventPrizeData[aList.Count];
                int j = 0;
                foreach(System.Object anObject in aList)
                {
                    target[i][j] = new SSvActEventPrizeData();
                    System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                    // Each cell is filled in place through the ref, like the other jagged parsers.
                    ParseStruct_SSvActEventPrizeData_Core(childDictionary, ref target[i][j], ref stringBuilder);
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
    /// Fills an alliance resource record with twenty-nine flat values, every one read through
    /// ParseInt, with no nested objects. Each call reads a different key into a different field, so
    /// reordering them changes nothing but the order of any messages the field parsers append.
    /// </summary>
    static void ParseStruct_SSvAllianceResource_Core(System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvAllianceResource target, ref System.Text.StringBuilder stringBuilder)
    {
        // ref requires the argument to match the parameter type exactly. If one of these fields is
        // changed to long in the record's type, its call must switch to ParseLong or the code will
        // not compile.
        ParseInt(dictionary, "actplay_cp", ref target.actplay_cp, ref stringBuilder);
        ParseInt(dictionary, "actplay_free", ref target.actplay_free, ref stringBuilder);
        ParseInt(dictionary, "alliance_id", ref target.alliance_id, ref stringBuilder);
        ParseInt(dictionary, "client_wait", ref target.client_wait, ref stringBuilder);
        ParseInt(dictionary, "coin", ref target.coin, ref stringBuilder);
        ParseInt(dictionary, "cp", ref target.cp, ref stringBuilder);
        ParseInt(dictionary, "crystal", ref target.crystal, ref stringBuilder);
        ParseInt(dictionary, "dp", ref target.dp, ref stringBuilder);
        ParseInt(dictionary, "energy", ref target.energy, ref stringBuilder);
        ParseInt(dictionary, "energy_max", ref target.energy_max, ref stringBuilder);
        ParseInt(dictionary, "energy_recovery_sec", ref target.energy_recovery_sec, ref stringBuilder);
        ParseInt(dictionary, "energy_surplus_sec", ref target.energy_surplus_sec, ref stringBuilder);
        ParseInt(dictionary, "exp", ref target.exp, ref stringBuilder);
        ParseInt(dictionary, "food", ref target.food, ref stringBuilder);
        ParseInt(dictionary, "fort_max", ref target.fort_max, ref stringBuilder);
        ParseInt(dictionary, "fort_now", ref target.fort_now, ref stringBuilder);
        ParseInt(dictionary, "iron", ref target.iron, ref stringBuilder);
        ParseInt(dictionary, "item_heal_pot", ref target.item_heal_pot, ref stringBuilder);
        ParseInt(dictionary, "item_resurrect_pot", ref target.item_resurrect_pot, ref stringBuilder);
        ParseInt(dictionary, "item_sp_pot", ref target.item_sp_pot, ref stringBuilder);
        ParseInt(dictionary, "item_ticket_battle_return_immediate", ref target.item_ticket_battle_return_immediate, ref stringBuilder);
        ParseInt(dictionary, "item_ticket_status_reset", ref target.item_ticket_status_reset, ref stringBuilder);
        ParseInt(dictionary, "level", ref target.level, ref stringBuilder);
        ParseInt(dictionary, "mat_capa", ref target.mat_capa, ref stringBuilder);
        ParseInt(dictionary, "oil", ref target.oil, ref stringBuilder);
        ParseInt(dictionary, "population", ref target.population, ref stringBuilder);
        ParseInt(dictionary, "reign_max", ref target.reign_max, ref stringBuilder);
        ParseInt(dictionary, "reign_use", ref target.reign_use, ref stringBuilder);
        ParseInt(dictionary, "sim_rank", ref target.sim_rank, ref stringBuilder);
    }
    /// <summary>
    /// Single-object wrapper for the resource record, with the same presence check, reset and cast
    /// as the others.
    /// </summary>
    public static void ParseStruct_SSvAllianceResource(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvAllianceResource target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // The fresh value makes all twenty-nine fields come from this response rather than
            // from the caller's earlier record.
            target = new SSvAllianceResource();
            System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvAllianceResource_Core(childDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array wrapper for resource records: one record per list entry, with length taken from the
    /// list's Count.
    /// </summary>
    public static void ParseStructArray_SSvAllianceResource(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvAllianceResource[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            // The array is assigned before the loop, so a failing cast midway leaves earlier
            // records parsed and later slots at their defaults.
            target = new SSvAllianceResource[parentList.Count];
            int i = 0;
            foreach(System.Object anObject in parentList)
            {
                target[i] = new SSvAllianceResource();
                System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                ParseStruct_SSvAllianceResource_Core(childDictionary, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged wrapper for resource records, with rows sized independently.
    /// </summary>
    public static void ParseStructArrayArray_SSvAllianceResource(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvAllianceResource[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            target = new SSvAllianceResource[parentList.Count][];
            int i = 0;
            // Outer entries must be lists, or the foreach cast throws.
            foreach(System.Collections.Generic.List<System.Object> aList in parentList)
            {
                target[i] = new SSvAllianceResource[aList.Count];
                int j = 0;
                foreach(System.Object anObject in aList)
                {
                    target[i][j] = new SSvAllianceResource();
                    System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                    ParseStruct_SSvAllianceResource_Core(childDictionary, ref target[i][j], ref stringBuilder);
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
    /// Fills an alliance member record and mixes integer and long readers. "last_connect_tm",
    /// "donation", "battle_point" and "score_alliance" go through ParseLong; the remaining ints go
    /// through ParseInt and "user_name" through ParseString. The helper chosen must match each
    /// field's declared type because it is passed by ref.
    /// </summary>
    static void ParseStruct_SSvAllianceMember_Core(System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvAllianceMember target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "is_connect", ref target.is_connect, ref stringBuilder);
        ParseInt(dictionary, "rank_in_alliance", ref target.rank_in_alliance, ref stringBuilder);
        // The timestamp is read as a long, matching the other time fields in this file such as the
        // report's "timestamp" and the requests' "limit".
        ParseLong(dictionary, "last_connect_tm", ref target.last_connect_tm, ref stringBuilder);
        ParseLong(dictionary, "donation", ref target.donation, ref stringBuilder);
        ParseLong(dictionary, "battle_point", ref target.battle_point, ref stringBuilder);
        ParseLong(dictionary, "score_alliance", ref target.score_alliance, ref stringBuilder);
        ParseInt(dictionary, "battle_level", ref target.battle_level, ref stringBuilder);
        ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
        ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
    }
    /// <summary>
    /// Single-member wrapper: returns after logging if stName is missing, otherwise resets the
    /// target and parses.
    /// </summary>
    public static void ParseStruct_SSvAllianceMember(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvAllianceMember target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvAllianceMember();
            System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvAllianceMember_Core(childDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Builds a member array, one entry per dictionary in the list, in list order.
    /// </summary>
    public static void ParseStructArray_SSvAllianceMember(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvAllianceMember[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            // An empty list produces an empty array, so callers can iterate without a null check
            // when the key exists.
            target = new SSvAllianceMember[parentList.Count];
            int i = 0;
            foreach(System.Object anObject in parentList)
            {
                target[i] = new SSvAllianceMember();
                System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                ParseStruct_SSvAllianceMember_Core(childDictionary, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged member parser, where each inner list becomes one row.
    /// </summary>
    public static void ParseStructArrayArray_SSvAllianceMember(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvAllianceMember[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            target = new SSvAllianceMember[parentList.Count][];
            int i = 0;
            foreach(System.Collections.Generic.List<System.Object> aList in parentList)
            {
                // Each row's length equals its own inner list's Count.
                target[i] = new SSvAllianceMember[aList.Count];
                int j = 0;
                foreach(System.Object anObject in aList)
                {
                    target[i][j] = new SSvAllianceMember();
                    System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                    ParseStruct_SSvAllianceMember_Core(childDictionary, ref target[i][j], ref stringBuilder);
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
    /// Fills a received alliance request with twelve fields: string labels, dialog texts and
    /// message via ParseString, requester and alliance ids and levels via ParseInt, and "limit" via
    /// ParseLong. All keys are flat in the same child dictionary.
    /// </summary>
    static void ParseStruct_SSvAllianceRecRequest_Core(System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvAllianceRecRequest target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseString(dictionary, "str_type", ref target.str_type, ref stringBuilder);
        ParseInt(dictionary, "req_type", ref target.req_type, ref stringBuilder);
        ParseInt(dictionary, "from_user_id", ref target.from_user_id, ref stringBuilder);
        ParseString(dictionary, "from_user_name", ref target.from_user_name, ref stringBuilder);
        ParseInt(dictionary, "from_battle_level", ref target.from_battle_level, ref stringBuilder);
        ParseInt(dictionary, "from_alliance_id", ref target.from_alliance_id, ref stringBuilder);
        ParseString(dictionary, "from_alliance_name", ref target.from_alliance_name, ref stringBuilder);
        ParseInt(dictionary, "from_alliance_rank", ref target.from_alliance_rank, ref stringBuilder);
        ParseString(dictionary, "msg", ref target.msg, ref stringBuilder);
        ParseString(dictionary, "str_dialog", ref target.str_dialog, ref stringBuilder);
        ParseString(dictionary, "str_dialog_deny", ref target.str_dialog_deny, ref stringBuilder);
        // "limit" is the only long in this record, so it must stay on ParseLong as long as the
        // field is declared long.
        ParseLong(dictionary, "limit", ref target.limit, ref stringBuilder);
    }
    /// <summary>
    /// Single received-request wrapper. The presence check and reset work exactly as in the other
    /// single-object wrappers.
    /// </summary>
    public static void ParseStruct_SSvAllianceRecRequest(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvAllianceRecRequest target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvAllianceRecRequest();
            System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvAllianceRecRequest_Core(childDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array of received requests, one per list entry.
    /// </summary>
    public static void ParseStructArray_SSvAllianceRecRequest(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvAllianceRecRequest[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            // target is replaced before parsing, so on an exception the caller sees the new
            // partially filled array, not the old one.
            target = new SSvAllianceRecRequest[parentList.Count];
            int i = 0;
            foreach(System.Object anObject in parentList)
            {
                target[i] = new SSvAllianceRecRequest();
                System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                ParseStruct_SSvAllianceRecRequest_Core(childDictionary, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged array of received requests.
    /// </summary>
    public static void ParseStructArrayArray_SSvAllianceRecRequest(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvAllianceRecRequest[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            target = new SSvAllianceRecRequest[parentList.Count][];
            int i = 0;
            foreach(System.Collections.Generic.List<System.Object> aList in parentList)
            {
                // Rows are sized per inner list.
                target[i] = new SSvAllianceRecRequest[aList.Count];
                int j = 0;
                foreach(System.Object anObject in aList)
                {
                    target[i][j] = new SSvAllianceRecRequest();
                    System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                    ParseStruct_SSvAllianceRecRequest_Core(childDictionary, ref target[i][j], ref stringBuilder);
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
    /// Fills a sent alliance request with eleven fields, mirroring the received form but with "to_"
    /// target fields and a single "str_dialog_cancel" text. As there, "limit" is read as a long and
    /// the ids and levels as ints.
    /// </summary>
    static void ParseStruct_SSvAllianceSendRequest_Core(System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvAllianceSendRequest target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseString(dictionary, "str_type", ref target.str_type, ref stringBuilder);
        ParseInt(dictionary, "req_type", ref target.req_type, ref stringBuilder);
        ParseInt(dictionary, "to_leader_id", ref target.to_leader_id, ref stringBuilder);
        ParseString(dictionary, "to_leader_name", ref target.to_leader_name, ref stringBuilder);
        ParseInt(dictionary, "to_leader_battle_level", ref target.to_leader_battle_level, ref stringBuilder);
        ParseInt(dictionary, "to_alliance_id", ref target.to_alliance_id, ref stringBuilder);
        ParseString(dictionary, "to_alliance_name", ref target.to_alliance_name, ref stringBuilder);
        ParseInt(dictionary, "to_alliance_rank", ref target.to_alliance_rank, ref stringBuilder);
        ParseString(dictionary, "msg", ref target.msg, ref stringBuilder);
        ParseString(dictionary, "str_dialog_cancel", ref target.str_dialog_cancel, ref stringBuilder);
        ParseLong(dictionary, "limit", ref target.limit, ref stringBuilder);
    }
    /// <summary>
    /// Single sent-request wrapper, with the same lookup, reset, cast and log flow as the others.
    /// </summary>
    public static void ParseStruct_SSvAllianceSendRequest(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvAllianceSendRequest target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvAllianceSendRequest();
            System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvAllianceSendRequest_Core(childDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array of sent requests, with length taken from the list's Count.
    /// </summary>
    public static void ParseStructArray_SSvAllianceSendRequest(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvAllianceSendRequest[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            // The assignment happens before the loop, so partial results remain visible if an
            // entry fails its cast.
            target = new SSvAllianceSendRequest[parentList.Count];
            int i = 0;
            foreach(System.Object anObject in parentList)
            {
                target[i] = new SSvAllianceSendRequest();
                System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                ParseStruct_SSvAllianceSendRequest_Core(childDictionary, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged array of sent requests.
    /// </summary>
    public static void ParseStructArrayArray_SSvAllianceSendRequest(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvAllianceSendRequest[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            target = new SSvAllianceSendRequest[parentList.Count][];
            int i = 0;
            foreach(System.Collections.Generic.List<System.Object> aList in parentList)
            {
                // Each row's length comes from its own inner list.
                target[i] = new SSvAllianceSendRequest[aList.Count];
                int j = 0;
                foreach(System.Object anObject in aList)
                {
                    target[i][j] = new SSvAllianceSendRequest();
                    System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                    ParseStruct_SSvAllianceSendRequest_Core(childDictionary, ref target[i][j], ref stringBuilder);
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
    /// Fills a button record with two integers, "command_type" and "flag_active". Both are read
    /// through ParseInt, so flag_active is an int field rather than a bool.
    /// </summary>
    static void ParseStruct_SSvButton_Core(System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvButton target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "command_type", ref target.command_type, ref stringBuilder);
        ParseInt(dictionary, "flag_active", ref target.flag_active, ref stringBuilder);
    }
    /// <summary>
    /// Single-button wrapper: a missing key logs and leaves target unchanged.
    /// </summary>
    public static void ParseStruct_SSvButton(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvButton target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvButton();
            System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvButton_Core(childDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Button array, one element per dictionary in the list.
    /// </summary>
    public static void ParseStructArray_SSvButton(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvButton[] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            // An empty list gives a zero-length array.
            target = new SSvButton[parentList.Count];
            int i = 0;
            foreach(System.Object anObject in parentList)
            {
                target[i] = new SSvButton();
                System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                ParseStruct_SSvButton_Core(childDictionary, ref target[i], ref stringBuilder);
                i++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged button array, with rows of independent length.
    /// </summary>
    public static void ParseStructArrayArray_SSvButton(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvButton[][] target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            System.Collections.Generic.List<System.Object> parentList = (System.Collections.Generic.List<System.Object>)dictionary[stName];
            target = new SSvButton[parentList.Count][];
            int i = 0;
            foreach(System.Collections.Generic.List<System.Object> aList in parentList)
            {
                // Each row is sized from its own inner list before its cells are filled.
                target[i] = new SSvButton[aList.Count];
                int j = 0;
                foreach(System.Object anObject in aList)
                {
                    target[i][j] = new SSvButton();
                    System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)anObject;
                    ParseStruct_SSvButton_Core(childDictionary, ref target[i][j], ref stringBuilder);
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
    /// Fills a report entry with a long "timestamp" and a string "msg".
    /// </summary>
    static void ParseStruct_SSvAllianceReport_Core(System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvAllianceReport target, ref System.Text.StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "timestamp", ref target.timestamp, ref stringBuilder);
        ParseString(dictionary, "msg", ref target.msg, ref stringBuilder);
    }
    /// <summary>
    /// Single-object wrapper for a report entry under stName. It works like the others: check,
    /// reset, cast the child dictionary, fill it, or log "convert error " plus the key.
    /// </summary>
    public static void ParseStruct_SSvAllianceReport(System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvAllianceReport target, ref System.Text.StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // The new value replaces the caller's target, so the timestamp and message both come
            // from this dictionary alone.
            target = new SSvAllianceReport();
            System.Collections.Generic.Dictionary<string, object> childDictionary = (System.Collections.Generic.Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvAllianceReport_Core(childDictionary, ref target, ref stringBuilder);
        }
        else
        {
            // On a missing key the report target is left unchanged, and only the log line records
            // the absence.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
}
