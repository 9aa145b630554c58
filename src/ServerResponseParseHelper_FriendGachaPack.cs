/*
 * Converts a decoded tree of Dictionary<string, object> objects and List<object> arrays into typed
 * records for NPC units, field reports, battle quick info, friends, friend worlds, friend
 * profiles, point bonuses, gacha info, gacha packs and gacha recommendations. A private Core
 * method per record type reads named keys into fields through the shared ParseInt, ParseString and
 * ParseLong helpers. Public wrappers for a single object, an array or an array of arrays find the
 * value under stName, allocate the result and run Core on every element. A missing stName adds a
 * "convert error" line to the shared StringBuilder instead of throwing, but a value of the wrong
 * shape throws a cast exception. Profiles and packs reuse the array wrappers on their own
 * dictionary to fill nested lists.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
    /// <summary>
    /// Single-object wrapper: when stName is present, target is replaced and filled from the nested
    /// dictionary by ParseStruct_SSvNPCUnitInfo_Core. When it is absent, target is not written, so
    /// the caller keeps whatever value it passed in.
    /// </summary>
    public static void ParseStruct_SSvNPCUnitInfo(Dictionary<string, object> dictionary, string stName
                                               , ref SSvNPCUnitInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // The fresh instance goes in before Core runs, so a field Core leaves untouched holds
            // its new-instance value rather than data from an earlier parse into the same target.
            target = new SSvNPCUnitInfo();
            // The value must be a Dictionary<string, object>; any other runtime type throws
            // InvalidCastException here. A null value passes the cast as null and is handed to
            // Core.
            Dictionary<string, object> subDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvNPCUnitInfo_Core(subDictionary, ref target, ref stringBuilder);
        }
        else
        {
            // A missing key is only recorded, never thrown; for stName "npc" the builder gains the
            // line "convert error npc". Callers must read the builder to find out that target was
            // not filled.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array wrapper: the result length always equals the list's Count, so an empty list yields a
    /// zero-length array rather than null. A list of three objects yields three elements, each
    /// parsed independently by the same Core method.
    /// </summary>
    public static void ParseStructArray_SSvNPCUnitInfo(Dictionary<string, object> dictionary, string stName
                                               , ref SSvNPCUnitInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // A null value here passes the cast, and the Count read on the next line then throws
            // NullReferenceException. A value that is an object rather than a list throws
            // InvalidCastException instead.
            List<object> objectList = (List<object>)dictionary[stName];
            // The old array is discarded and not merged; after this line target holds only
            // elements from this response.
            target = new SSvNPCUnitInfo[objectList.Count];
            // arrayIndex advances exactly once per foreach pass, so it stays equal to the
            // element's position in objectList and never exceeds the length taken from Count.
            int arrayIndex = 0;
            foreach (var tempObject in objectList)
            {
                // Core writes through a reference to this slot; if the element type is a reference
                // type the slot starts null and field access inside Core would fail without this
                // assignment.
                target[arrayIndex] = new SSvNPCUnitInfo();
                Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                // Passing target[arrayIndex] by ref lets Core write straight into the array slot.
                // If the element is a value type, this avoids filling a copy that would then be
                // lost.
                ParseStruct_SSvNPCUnitInfo_Core(subDictionary, ref target[arrayIndex], ref stringBuilder);
                arrayIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Array-of-arrays wrapper builds a jagged array whose rows take their own lengths: an input of
    /// [[a, b], []] gives target.Length 2, target[0].Length 2 and target[1].Length 0.
    /// </summary>
    public static void ParseStructArrayArray_SSvNPCUnitInfo(Dictionary<string, object> dictionary, string stName
                                              , ref SSvNPCUnitInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // Every outer element must itself be a List<object>; the explicit element type in the
            // foreach below performs that cast for each row.
            List<object> objectArrayList = (List<object>)dictionary[stName];
            target = new SSvNPCUnitInfo[objectArrayList.Count][];

            int arrayIndex = 0;
            // A row that is not a List<object> throws InvalidCastException part way through. The
            // outer array is then already allocated, earlier rows are filled and later rows remain
            // null.
            foreach (List<object> tempObjectArray in objectArrayList)
            {
                 // A null row passes the foreach cast and then fails here on Count with
                 // NullReferenceException.
                 target[arrayIndex] = new SSvNPCUnitInfo[tempObjectArray.Count];
                 // The inner index restarts at zero for each row, while arrayIndex continues
                 // across rows.
                 int innerArrayIndex = 0;    
                 foreach (var tempObject in tempObjectArray)
                 {
                    target[arrayIndex][innerArrayIndex] = new SSvNPCUnitInfo();
                    Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                    ParseStruct_SSvNPCUnitInfo_Core(subDictionary, ref target[arrayIndex][innerArrayIndex], ref stringBuilder);
                    innerArrayIndex++;
                 }
                 arrayIndex++;      
            }
        }
        else
        {
            // All three wrapper shapes write the same message, so a "convert error" line names the
            // key but not whether an object, array or nested array was expected.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Copies five integer keys from one field-report object into target. Core does no key check of
    /// its own; how a missing or non-numeric key is handled is left entirely to ParseInt.
    /// </summary>
    private static void ParseStruct_SSvFieldReportInfo_Core(Dictionary<string, object> dictionary
                                               , ref SSvFieldReportInfo target, ref StringBuilder stringBuilder)
    {
        // Each call looks up its own key independently, so the order of these lines only sets the
        // order of any messages they add to stringBuilder.
        ParseInt(dictionary, "report_id", ref target.report_id, ref stringBuilder);
        ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
        ParseInt(dictionary, "num", ref target.num, ref stringBuilder);
        ParseInt(dictionary, "field_id", ref target.field_id, ref stringBuilder);
        ParseInt(dictionary, "filter", ref target.filter, ref stringBuilder);
    }
    /// <summary>
    /// Same single-object pattern as the NPC wrapper; a missing stName leaves target as the caller
    /// passed it.
    /// </summary>
    public static void ParseStruct_SSvFieldReportInfo(Dictionary<string, object> dictionary, string stName
                                               , ref SSvFieldReportInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // A fresh instance replaces target before filling, so no report field carries over
            // from a previous call.
            target = new SSvFieldReportInfo();
            Dictionary<string, object> subDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvFieldReportInfo_Core(subDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// For a list of two reports this returns a two-element array, filled in list order.
    /// </summary>
    public static void ParseStructArray_SSvFieldReportInfo(Dictionary<string, object> dictionary, string stName
                                               , ref SSvFieldReportInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // The value under stName must be a List<object>; a single object here throws
            // InvalidCastException.
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvFieldReportInfo[objectList.Count];
            int arrayIndex = 0;
            foreach (var tempObject in objectList)
            {
                // Allocation precedes the Core call so the ref on the element below always points
                // at an initialised slot.
                target[arrayIndex] = new SSvFieldReportInfo();
                Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                ParseStruct_SSvFieldReportInfo_Core(subDictionary, ref target[arrayIndex], ref stringBuilder);
                arrayIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Produces one row per inner list. Rows may differ in length and each element is parsed by the
    /// same Core method as the flat array form.
    /// </summary>
    public static void ParseStructArrayArray_SSvFieldReportInfo(Dictionary<string, object> dictionary, string stName
                                              , ref SSvFieldReportInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectArrayList = (List<object>)dictionary[stName];
            // Only the outer dimension is sized here; each row is allocated inside the loop once
            // its own Count is known.
            target = new SSvFieldReportInfo[objectArrayList.Count][];

            int arrayIndex = 0;
            foreach (List<object> tempObjectArray in objectArrayList)
            {
                 // Row length comes from that row's list alone, so a row with five reports next to
                 // an empty row gives lengths 5 and 0.
                 target[arrayIndex] = new SSvFieldReportInfo[tempObjectArray.Count];
                 int innerArrayIndex = 0;    
                 foreach (var tempObject in tempObjectArray)
                 {
                    target[arrayIndex][innerArrayIndex] = new SSvFieldReportInfo();
                    Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                    // Each nested element is filled in place through a ref to
                    // target[arrayIndex][innerArrayIndex].
                    ParseStruct_SSvFieldReportInfo_Core(subDictionary, ref target[arrayIndex][innerArrayIndex], ref stringBuilder);
                    innerArrayIndex++;
                 }
                 arrayIndex++;      
            }
        }
        else
        {
            // target is left unassigned on this path, including its outer array.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Reads the single integer key "own_side"; nothing else in the dictionary is consulted.
    /// </summary>
    private static void ParseStruct_SSvFieldMapBattleQuickInfo_Core(Dictionary<string, object> dictionary
                                               , ref SSvFieldMapBattleQuickInfo target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "own_side", ref target.own_side, ref stringBuilder);
    }
    /// <summary>
    /// When stName is present, target becomes a new instance whose only parsed field is own_side.
    /// </summary>
    public static void ParseStruct_SSvFieldMapBattleQuickInfo(Dictionary<string, object> dictionary, string stName
                                               , ref SSvFieldMapBattleQuickInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // Resetting first means a previous own_side is never kept if ParseInt leaves the field
            // unset.
            target = new SSvFieldMapBattleQuickInfo();
            Dictionary<string, object> subDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvFieldMapBattleQuickInfo_Core(subDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// An empty list under stName gives a zero-length array, not null, so callers can iterate
    /// without a null check on this path.
    /// </summary>
    public static void ParseStructArray_SSvFieldMapBattleQuickInfo(Dictionary<string, object> dictionary, string stName
                                               , ref SSvFieldMapBattleQuickInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            // Any previous array referenced by target is replaced, not extended.
            target = new SSvFieldMapBattleQuickInfo[objectList.Count];
            int arrayIndex = 0;
            foreach (var tempObject in objectList)
            {
                target[arrayIndex] = new SSvFieldMapBattleQuickInfo();
                Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                // Core sees only the element's own dictionary, so keys from the enclosing object
                // never leak into an element.
                ParseStruct_SSvFieldMapBattleQuickInfo_Core(subDictionary, ref target[arrayIndex], ref stringBuilder);
                arrayIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for nested lists of battle quick info; each innermost object holds only
    /// own_side.
    /// </summary>
    public static void ParseStructArrayArray_SSvFieldMapBattleQuickInfo(Dictionary<string, object> dictionary, string stName
                                              , ref SSvFieldMapBattleQuickInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectArrayList = (List<object>)dictionary[stName];
            // Rows are filled left to right; an exception mid-way leaves later rows null.
            target = new SSvFieldMapBattleQuickInfo[objectArrayList.Count][];

            int arrayIndex = 0;
            foreach (List<object> tempObjectArray in objectArrayList)
            {
                 target[arrayIndex] = new SSvFieldMapBattleQuickInfo[tempObjectArray.Count];
                 int innerArrayIndex = 0;    
                 foreach (var tempObject in tempObjectArray)
                 {
                    // Each slot gets a new instance before Core writes own_side into it.
                    target[arrayIndex][innerArrayIndex] = new SSvFieldMapBattleQuickInfo();
                    Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                    ParseStruct_SSvFieldMapBattleQuickInfo_Core(subDictionary, ref target[arrayIndex][innerArrayIndex], ref stringBuilder);
                    innerArrayIndex++;
                 }
                 arrayIndex++;      
            }
        }
        else
        {
            // Only the message is produced; no partially built array is assigned on this path.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills a friend record from fifteen keys: integers through ParseInt, text through ParseString
    /// and last_access through ParseLong, so the dictionary value for each key must suit the helper
    /// it is sent to.
    /// </summary>
    private static void ParseStruct_SSvFriendInfo_Core(Dictionary<string, object> dictionary
                                               , ref SSvFriendInfo target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "uniq_id", ref target.uniq_id, ref stringBuilder);
        // account_id is read as a string while user_id below is read as an integer, so the two are
        // stored in different field types.
        ParseString(dictionary, "account_id", ref target.account_id, ref stringBuilder);
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
        ParseInt(dictionary, "icon_id", ref target.icon_id, ref stringBuilder);
        ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
        ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
        ParseString(dictionary, "main_world", ref target.main_world, ref stringBuilder);
        // last_access goes through ParseLong, giving it a 64-bit field where the other numeric
        // keys here use int.
        ParseLong(dictionary, "last_access", ref target.last_access, ref stringBuilder);
        ParseInt(dictionary, "grade_id", ref target.grade_id, ref stringBuilder);
        ParseString(dictionary, "grade", ref target.grade, ref stringBuilder);
        ParseInt(dictionary, "friend_num", ref target.friend_num, ref stringBuilder);
        ParseString(dictionary, "message", ref target.message, ref stringBuilder);
        ParseInt(dictionary, "open_flg", ref target.open_flg, ref stringBuilder);
        // The "type" key is read into target.type, the same key name that field reports use, but
        // it is looked up only in this friend's own dictionary.
        ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
    }
    /// <summary>
    /// Single friend object wrapper; absent stName appends "convert error" plus the key and leaves
    /// target as it was.
    /// </summary>
    public static void ParseStruct_SSvFriendInfo(Dictionary<string, object> dictionary, string stName
                                               , ref SSvFriendInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // A fresh record is assigned before the fifteen field reads so no earlier friend's
            // data survives in untouched fields.
            target = new SSvFriendInfo();
            Dictionary<string, object> subDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvFriendInfo_Core(subDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Builds one friend record per list entry, in list order; a list of 20 entries yields
    /// target.Length 20.
    /// </summary>
    public static void ParseStructArray_SSvFriendInfo(Dictionary<string, object> dictionary, string stName
                                               , ref SSvFriendInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            // Length is fixed from Count before any element is parsed, so a later exception leaves
            // trailing slots in their default state.
            target = new SSvFriendInfo[objectList.Count];
            int arrayIndex = 0;
            foreach (var tempObject in objectList)
            {
                target[arrayIndex] = new SSvFriendInfo();
                Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                // Each friend is parsed into its own slot by reference, so no copy needs to be
                // written back.
                ParseStruct_SSvFriendInfo_Core(subDictionary, ref target[arrayIndex], ref stringBuilder);
                arrayIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Nested-list form for friends; each inner list becomes one row of the jagged result.
    /// </summary>
    public static void ParseStructArrayArray_SSvFriendInfo(Dictionary<string, object> dictionary, string stName
                                              , ref SSvFriendInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectArrayList = (List<object>)dictionary[stName];
            // Only the row count is known here; each row's length is taken from its own list
            // inside the loop.
            target = new SSvFriendInfo[objectArrayList.Count][];

            int arrayIndex = 0;
            foreach (List<object> tempObjectArray in objectArrayList)
            {
                 target[arrayIndex] = new SSvFriendInfo[tempObjectArray.Count];
                 int innerArrayIndex = 0;    
                 foreach (var tempObject in tempObjectArray)
                 {
                    target[arrayIndex][innerArrayIndex] = new SSvFriendInfo();
                    Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                    // Every innermost object must be a Dictionary<string, object>, or the cast on
                    // the line above throws.
                    ParseStruct_SSvFriendInfo_Core(subDictionary, ref target[arrayIndex][innerArrayIndex], ref stringBuilder);
                    innerArrayIndex++;
                 }
                 arrayIndex++;      
            }
        }
        else
        {
            // Message only; target keeps the caller's value.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Reads a world entry's id, name and invite flag; is_invite_enable is stored as an int, not a
    /// bool, by ParseInt.
    /// </summary>
    private static void ParseStruct_SSvFriendWorld_Core(Dictionary<string, object> dictionary
                                               , ref SSvFriendWorld target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "world_id", ref target.world_id, ref stringBuilder);
        ParseString(dictionary, "world_name", ref target.world_name, ref stringBuilder);
        // Any non-integer meaning of this flag is left to callers; here it is copied as a plain
        // integer.
        ParseInt(dictionary, "is_invite_enable", ref target.is_invite_enable, ref stringBuilder);
    }
    /// <summary>
    /// Single world wrapper; the profile parser uses the array form instead, so this path serves
    /// callers holding one world object.
    /// </summary>
    public static void ParseStruct_SSvFriendWorld(Dictionary<string, object> dictionary, string stName
                                               , ref SSvFriendWorld target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // The new instance is what remains in any field Core does not set.
            target = new SSvFriendWorld();
            Dictionary<string, object> subDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvFriendWorld_Core(subDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Called from the profile Core with the profile's own dictionary and the key "world_list".
    /// </summary>
    public static void ParseStructArray_SSvFriendWorld(Dictionary<string, object> dictionary, string stName
                                               , ref SSvFriendWorld[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // If world_list holds null, the following Count read throws NullReferenceException and
            // aborts the whole profile parse.
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvFriendWorld[objectList.Count];
            int arrayIndex = 0;
            foreach (var tempObject in objectList)
            {
                target[arrayIndex] = new SSvFriendWorld();
                Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                // Worlds are filled in list order, so target[0] always matches the first entry the
                // server sent.
                ParseStruct_SSvFriendWorld_Core(subDictionary, ref target[arrayIndex], ref stringBuilder);
                arrayIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for nested lists of worlds; rows keep their own lengths.
    /// </summary>
    public static void ParseStructArrayArray_SSvFriendWorld(Dictionary<string, object> dictionary, string stName
                                              , ref SSvFriendWorld[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectArrayList = (List<object>)dictionary[stName];
            target = new SSvFriendWorld[objectArrayList.Count][];

            int arrayIndex = 0;
            foreach (List<object> tempObjectArray in objectArrayList)
            {
                 // A row built from an empty list is a zero-length array, not null.
                 target[arrayIndex] = new SSvFriendWorld[tempObjectArray.Count];
                 int innerArrayIndex = 0;    
                 foreach (var tempObject in tempObjectArray)
                 {
                    target[arrayIndex][innerArrayIndex] = new SSvFriendWorld();
                    Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                    ParseStruct_SSvFriendWorld_Core(subDictionary, ref target[arrayIndex][innerArrayIndex], ref stringBuilder);
                    innerArrayIndex++;
                 }
                 arrayIndex++;      
            }
        }
        else
        {
            // No rows are allocated on this path.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills a friend profile from scalar keys and then parses its nested world list from the same
    /// dictionary. Scalar fields are set before the nested list, so an exception inside the list
    /// leaves them already written.
    /// </summary>
    private static void ParseStruct_SSvFriendProfile_Core(Dictionary<string, object> dictionary
                                               , ref SSvFriendProfile target, ref StringBuilder stringBuilder)
    {
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseInt(dictionary, "world_id", ref target.world_id, ref stringBuilder);
        ParseString(dictionary, "world_name", ref target.world_name, ref stringBuilder);
        ParseInt(dictionary, "grade_id", ref target.grade_id, ref stringBuilder);
        ParseString(dictionary, "grade", ref target.grade, ref stringBuilder);
        // defeat_score is read as a 64-bit value through ParseLong.
        ParseLong(dictionary, "defeat_score", ref target.defeat_score, ref stringBuilder);
        ParseInt(dictionary, "friend_num", ref target.friend_num, ref stringBuilder);
        ParseInt(dictionary, "friend_maxnum", ref target.friend_maxnum, ref stringBuilder);
        ParseInt(dictionary, "friend_point", ref target.friend_point, ref stringBuilder);
        // friend_code is stored as text while friend_num, friend_maxnum and friend_point are
        // integers.
        ParseString(dictionary, "friend_code", ref target.friend_code, ref stringBuilder);
        ParseInt(dictionary, "icon_id", ref target.icon_id, ref stringBuilder);
        // world_list is looked up inside the profile object itself. If it is absent, "convert
        // error world_list" is appended and world_list keeps the value it had on the fresh
        // instance; a profile with two worlds yields a two-element array.
        ParseStructArray_SSvFriendWorld(dictionary, "world_list", ref target.world_list, ref stringBuilder);
    }
    /// <summary>
    /// Single profile wrapper; the usual entry point when a response holds one profile under
    /// stName.
    /// </summary>
    public static void ParseStruct_SSvFriendProfile(Dictionary<string, object> dictionary, string stName
                                               , ref SSvFriendProfile target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            // Replacing the profile here also discards any earlier world_list before the nested
            // parse runs.
            target = new SSvFriendProfile();
            Dictionary<string, object> subDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvFriendProfile_Core(subDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Each profile in the list runs its own nested world_list parse, so a missing world_list in
    /// one profile adds one error line for that profile only.
    /// </summary>
    public static void ParseStructArray_SSvFriendProfile(Dictionary<string, object> dictionary, string stName
                                               , ref SSvFriendProfile[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvFriendProfile[objectList.Count];
            int arrayIndex = 0;
            foreach (var tempObject in objectList)
            {
                target[arrayIndex] = new SSvFriendProfile();
                Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                // Errors from every profile and its worlds are appended to the same stringBuilder,
                // in list order.
                ParseStruct_SSvFriendProfile_Core(subDictionary, ref target[arrayIndex], ref stringBuilder);
                arrayIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for nested lists of profiles; each innermost profile also parses its own world
    /// list.
    /// </summary>
    public static void ParseStructArrayArray_SSvFriendProfile(Dictionary<string, object> dictionary, string stName
                                              , ref SSvFriendProfile[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectArrayList = (List<object>)dictionary[stName];
            target = new SSvFriendProfile[objectArrayList.Count][];

            int arrayIndex = 0;
            foreach (List<object> tempObjectArray in objectArrayList)
            {
                 target[arrayIndex] = new SSvFriendProfile[tempObjectArray.Count];
                 int innerArrayIndex = 0;    
                 foreach (var tempObject in tempObjectArray)
                 {
                    target[arrayIndex][innerArrayIndex] = new SSvFriendProfile();
                    Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                    // Each nested profile is parsed in place, worlds included.
                    ParseStruct_SSvFriendProfile_Core(subDictionary, ref target[arrayIndex][innerArrayIndex], ref stringBuilder);
                    innerArrayIndex++;
                 }
                 arrayIndex++;      
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Reads a bonus's display name and its need_pt integer; there are no nested lists.
    /// </summary>
    private static void ParseStruct_SSvFriendPointBonus_Core(Dictionary<string, object> dictionary
                                               , ref SSvFriendPointBonus target, ref StringBuilder stringBuilder)
    {
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseInt(dictionary, "need_pt", ref target.need_pt, ref stringBuilder);
    }
    /// <summary>
    /// Single bonus wrapper; target is rebuilt only when stName exists.
    /// </summary>
    public static void ParseStruct_SSvFriendPointBonus(Dictionary<string, object> dictionary, string stName
                                               , ref SSvFriendPointBonus target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvFriendPointBonus();
            Dictionary<string, object> subDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvFriendPointBonus_Core(subDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// One bonus per list entry, in list order; order is kept as received, with no sorting by
    /// need_pt.
    /// </summary>
    public static void ParseStructArray_SSvFriendPointBonus(Dictionary<string, object> dictionary, string stName
                                               , ref SSvFriendPointBonus[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvFriendPointBonus[objectList.Count];
            int arrayIndex = 0;
            foreach (var tempObject in objectList)
            {
                target[arrayIndex] = new SSvFriendPointBonus();
                Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                ParseStruct_SSvFriendPointBonus_Core(subDictionary, ref target[arrayIndex], ref stringBuilder);
                arrayIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for nested lists of bonuses; row lengths come from each inner list.
    /// </summary>
    public static void ParseStructArrayArray_SSvFriendPointBonus(Dictionary<string, object> dictionary, string stName
                                              , ref SSvFriendPointBonus[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectArrayList = (List<object>)dictionary[stName];
            target = new SSvFriendPointBonus[objectArrayList.Count][];

            int arrayIndex = 0;
            foreach (List<object> tempObjectArray in objectArrayList)
            {
                 target[arrayIndex] = new SSvFriendPointBonus[tempObjectArray.Count];
                 int innerArrayIndex = 0;    
                 foreach (var tempObject in tempObjectArray)
                 {
                    target[arrayIndex][innerArrayIndex] = new SSvFriendPointBonus();
                    Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                    ParseStruct_SSvFriendPointBonus_Core(subDictionary, ref target[arrayIndex][innerArrayIndex], ref stringBuilder);
                    innerArrayIndex++;
                 }
                 arrayIndex++;      
            }
        }
        else
        {
            // target is not assigned on this path.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Copies three text fields, msg1, msg2 and msg3, each looked up by its own key.
    /// </summary>
    private static void ParseStruct_SSvGachaInfo_Core(Dictionary<string, object> dictionary
                                               , ref SSvGachaInfo target, ref StringBuilder stringBuilder)
    {
        ParseString(dictionary, "msg1", ref target.msg1, ref stringBuilder);
        ParseString(dictionary, "msg2", ref target.msg2, ref stringBuilder);
        ParseString(dictionary, "msg3", ref target.msg3, ref stringBuilder);
    }
    /// <summary>
    /// Single gacha info wrapper; a missing stName leaves target as the caller passed it.
    /// </summary>
    public static void ParseStruct_SSvGachaInfo(Dictionary<string, object> dictionary, string stName
                                               , ref SSvGachaInfo target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvGachaInfo();
            Dictionary<string, object> subDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvGachaInfo_Core(subDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// An empty list gives a zero-length array, not null.
    /// </summary>
    public static void ParseStructArray_SSvGachaInfo(Dictionary<string, object> dictionary, string stName
                                               , ref SSvGachaInfo[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvGachaInfo[objectList.Count];
            int arrayIndex = 0;
            foreach (var tempObject in objectList)
            {
                target[arrayIndex] = new SSvGachaInfo();
                Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                ParseStruct_SSvGachaInfo_Core(subDictionary, ref target[arrayIndex], ref stringBuilder);
                arrayIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for nested lists of gacha info.
    /// </summary>
    public static void ParseStructArrayArray_SSvGachaInfo(Dictionary<string, object> dictionary, string stName
                                              , ref SSvGachaInfo[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectArrayList = (List<object>)dictionary[stName];
            target = new SSvGachaInfo[objectArrayList.Count][];

            int arrayIndex = 0;
            foreach (List<object> tempObjectArray in objectArrayList)
            {
                 target[arrayIndex] = new SSvGachaInfo[tempObjectArray.Count];
                 int innerArrayIndex = 0;    
                 foreach (var tempObject in tempObjectArray)
                 {
                    target[arrayIndex][innerArrayIndex] = new SSvGachaInfo();
                    Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                    ParseStruct_SSvGachaInfo_Core(subDictionary, ref target[arrayIndex][innerArrayIndex], ref stringBuilder);
                    innerArrayIndex++;
                 }
                 arrayIndex++;      
            }
        }
        else
        {
            // Message only; no partial result is assigned.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills a gacha pack from general keys, a nested recommendation list and two parallel groups
    /// of keys prefixed g1 and g2, then box and miscellaneous keys. The nested list is parsed in
    /// the middle, so a failure there leaves the g1, g2 and box fields unread.
    /// </summary>
    private static void ParseStruct_SSvGachaPack_Core(Dictionary<string, object> dictionary
                                               , ref SSvGachaPack target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
        ParseInt(dictionary, "category", ref target.category, ref stringBuilder);
        ParseString(dictionary, "name", ref target.name, ref stringBuilder);
        ParseString(dictionary, "image", ref target.image, ref stringBuilder);
        ParseInt(dictionary, "level", ref target.level, ref stringBuilder);
        ParseString(dictionary, "message", ref target.message, ref stringBuilder);
        ParseString(dictionary, "term_message", ref target.term_message, ref stringBuilder);
        ParseInt(dictionary, "status", ref target.status, ref stringBuilder);
        ParseInt(dictionary, "ticket_num", ref target.ticket_num, ref stringBuilder);
        ParseInt(dictionary, "is_ticket_only", ref target.is_ticket_only, ref stringBuilder);
        ParseInt(dictionary, "effect_type", ref target.effect_type, ref stringBuilder);
        // recommend_list is read from the pack's own dictionary through
        // ParseStructArray_SSvGachaRecomment. A pack without that key adds "convert error
        // recommend_list" and keeps the fresh-instance value for the field.
        ParseStructArray_SSvGachaRecomment(dictionary, "recommend_list", ref target.recommend_list, ref stringBuilder);
        // The g1 group has seven keys: type, ticket type, ticket name, point base, point, multi
        // count and button name.
        ParseInt(dictionary, "g1_type", ref target.g1_type, ref stringBuilder);
        ParseInt(dictionary, "g1_ticket_type", ref target.g1_ticket_type, ref stringBuilder);
        ParseString(dictionary, "g1_ticket_name", ref target.g1_ticket_name, ref stringBuilder);
        ParseInt(dictionary, "g1_point_base", ref target.g1_point_base, ref stringBuilder);
        ParseInt(dictionary, "g1_point", ref target.g1_point, ref stringBuilder);
        ParseInt(dictionary, "g1_multi_num", ref target.g1_multi_num, ref stringBuilder);
        ParseString(dictionary, "g1_button_name", ref target.g1_button_name, ref stringBuilder);
        // The g2 group mirrors g1 key for key and fills its own fields, so both groups are read
        // independently of each other.
        ParseInt(dictionary, "g2_type", ref target.g2_type, ref stringBuilder);
        ParseInt(dictionary, "g2_ticket_type", ref target.g2_ticket_type, ref stringBuilder);
        ParseString(dictionary, "g2_ticket_name", ref target.g2_ticket_name, ref stringBuilder);
        ParseInt(dictionary, "g2_point_base", ref target.g2_point_base, ref stringBuilder);
        ParseInt(dictionary, "g2_point", ref target.g2_point, ref stringBuilder);
        ParseInt(dictionary, "g2_multi_num", ref target.g2_multi_num, ref stringBuilder);
        ParseString(dictionary, "g2_button_name", ref target.g2_button_name, ref stringBuilder);
        ParseInt(dictionary, "is_time", ref target.is_time, ref stringBuilder);
        ParseInt(dictionary, "is_box", ref target.is_box, ref stringBuilder);
        // box_remain, box_reset_enable and box_reset_need are copied as plain integers; no
        // relation between them is checked here.
        ParseInt(dictionary, "box_remain", ref target.box_remain, ref stringBuilder);
        ParseInt(dictionary, "box_reset_enable", ref target.box_reset_enable, ref stringBuilder);
        ParseInt(dictionary, "box_reset_need", ref target.box_reset_need, ref stringBuilder);
        ParseInt(dictionary, "is_no_auction", ref target.is_no_auction, ref stringBuilder);
        ParseString(dictionary, "url", ref target.url, ref stringBuilder);
    }
    /// <summary>
    /// Single pack wrapper; replacing target also drops any earlier recommend_list before the
    /// nested parse.
    /// </summary>
    public static void ParseStruct_SSvGachaPack(Dictionary<string, object> dictionary, string stName
                                               , ref SSvGachaPack target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvGachaPack();
            Dictionary<string, object> subDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvGachaPack_Core(subDictionary, ref target, ref stringBuilder);
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Each pack in the list parses its own recommendation list, so errors for several packs
    /// accumulate in one builder.
    /// </summary>
    public static void ParseStructArray_SSvGachaPack(Dictionary<string, object> dictionary, string stName
                                               , ref SSvGachaPack[] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectList = (List<object>)dictionary[stName];
            target = new SSvGachaPack[objectList.Count];
            int arrayIndex = 0;
            foreach (var tempObject in objectList)
            {
                target[arrayIndex] = new SSvGachaPack();
                Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                ParseStruct_SSvGachaPack_Core(subDictionary, ref target[arrayIndex], ref stringBuilder);
                arrayIndex++;
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Jagged form for nested lists of packs, each element running the full pack Core including its
    /// recommendations.
    /// </summary>
    public static void ParseStructArrayArray_SSvGachaPack(Dictionary<string, object> dictionary, string stName
                                              , ref SSvGachaPack[][] target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> objectArrayList = (List<object>)dictionary[stName];
            target = new SSvGachaPack[objectArrayList.Count][];

            int arrayIndex = 0;
            foreach (List<object> tempObjectArray in objectArrayList)
            {
                 target[arrayIndex] = new SSvGachaPack[tempObjectArray.Count];
                 int innerArrayIndex = 0;    
                 foreach (var tempObject in tempObjectArray)
                 {
                    target[arrayIndex][innerArrayIndex] = new SSvGachaPack();
                    Dictionary<string, object> subDictionary = (Dictionary<string, object>)tempObject;
                    ParseStruct_SSvGachaPack_Core(subDictionary, ref target[arrayIndex][innerArrayIndex], ref stringBuilder);
                    innerArrayIndex++;
                 }
                 arrayIndex++;      
            }
        }
        else
        {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
    /// <summary>
    /// Fills one recommendation: card id, type and level, two parameter type/value pairs and a
    /// message. param_1 and param_2 are read independently, each as a type plus a value.
    /// </summary>
    private static void ParseStruct_SSvGachaRecomment_Core(Dictionary<string, object> dictionary
                                               , ref SSvGachaRecomment target, ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "card_id", ref target.card_id, ref stringBuilder);
        ParseInt(dictionary, "card_type", ref target.card_type, ref stringBuilder);
        ParseInt(dictionary, "param_1_type", ref target.param_1_type, ref stringBuilder);
        ParseInt(dictionary, "param_1_value", ref target.param_1_value, ref stringBuilder);
        ParseInt(dictionary, "param_2_type", ref target.param_2_type, ref stringBuilder);
        ParseInt(dictionary, "param_2_value", ref target.param_2_value, ref stringBuilder);
        ParseInt(dictionary, "card_level", ref target.card_level, ref stringBuilder);
        ParseString(dictionary, "msg", ref target.msg, ref stringBuilder);
    }
    /// <summary>
    /// Single-object wrapper for a recommendation; the pack parser reads its list of
    /// recommendations through the array form instead.
    /// </summary>
    public static void ParseStruct_SSvGachaRecomment(Dictionary<string, object> dictionary, string stName
                                               , ref SSvGachaRecomment target, ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            target = new SSvGachaRecomment();
            Dictionary<string, object> subDictionary = (Dictionary<string, object>)dictionary[stName];
            ParseStruct_SSvGachaRecomment_Core(subDictionary, ref target, ref stringBuilder);
        }
        else
        {
            // As with every wrapper here, absence is only reported and target keeps the caller's
            // value.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
}
