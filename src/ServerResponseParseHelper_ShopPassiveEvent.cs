/*
 * Turns server API responses that are already decoded into nested Dictionary<string, object> and
 * List<object> values into the shop and passive-event data types. Each type has a private _Core
 * method that reads its own keys through the shared ParseInt, ParseLong, ParseString and
 * ParseSbyte helpers. It also has public entry points for a single value, a flat array and an
 * array of arrays. Each entry point looks up stName in the parent dictionary, casts the value and
 * hands each element dictionary to _Core. Some cores call other parsers, so point info reaches
 * point items and then their prize. One StringBuilder is passed by ref through every call, and
 * these entry points add a "convert error" line to it whenever the key is absent.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System;
using Object = System.Object;


/// <summary>
/// サーバから返却されたAPIレスポンスから構造体用の変数を生成するヘルパークラス.
/// Dictionaryを再帰してObject型になっているメンバ変数をキャストしている.
/// </summary>
public partial class ServerResponseParseHelper
{
    /// <summary>
    /// Builds a jagged array from a list of lists. For {"k": [[a, b], []]}, target gets length 2:
    /// target[0] holds two parsed catalogs and target[1] is a zero-length array. Each leaf
    /// dictionary goes to the catalog core parser. Every ArrayArray method below has this same
    /// shape.
    /// </summary>
    public static void ParseStructArrayArray_SSvCpShopCatalog(Dictionary<string, object> dictionary, string stName, ref SSvCpShopCatalog[][] target,ref StringBuilder stringBuilder)
    {
        // Only a missing key is checked up front. A key whose value is present but not a list
        // still throws at the cast below.
        if (dictionary.ContainsKey(stName))
        {
            // The value must already be a List<object>. A null value casts to null, so the Count
            // read on the next line throws.
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            // The outer array is created and assigned through ref before any element is read. If
            // the loop throws, the caller is left with this partly filled array instead of its
            // previous value.
            target = new SSvCpShopCatalog[dictionaryArray.Count][];

            int i = 0;
            // Typing the loop variable as List<object> makes foreach cast every outer element. An
            // element that is a dictionary or a scalar throws InvalidCastException here.
            foreach (List<object> dictionary_array_core in dictionaryArray)
            {
                // Each row is sized from its own inner list, so rows can differ in length and an
                // empty inner list gives an empty row.
                target[i] = new SSvCpShopCatalog[dictionary_array_core.Count];
                int j = 0;
                foreach (var item in dictionary_array_core)
                {
                    // A fresh instance is stored in the slot first, and the core then writes into
                    // that slot directly through ref target[i][j].
                    target[i][j] = new SSvCpShopCatalog();
                    // Each leaf must be a decoded JSON object. A list or a scalar at this depth
                    // throws InvalidCastException.
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;

                    // foreach provides no index, so i and j are advanced by hand. They follow the
                    // order in which the lists are enumerated.
                    ParseStruct_SSvCpShopCatalog_Core(dictionary2, ref target[i][j],ref stringBuilder);
                    j++;
                }
                i++;
            }
        }
        else
        {
            // A missing key does not throw. target keeps whatever the caller passed in, and only
            // this line records the miss, so callers must read the StringBuilder to find out.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

	/// <summary>
	/// Reads five item keys in a fixed order, three ints and then two strings, into target's
	/// fields. Any other keys in the dictionary are not read.
	/// </summary>
	private static void ParseStruct_SSvCpShopItems_Core(Dictionary<string, object> dictionary, ref SSvCpShopItems target,ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "id", ref target.id,ref stringBuilder);
		ParseInt(dictionary, "price", ref target.price,ref stringBuilder);
		ParseInt(dictionary, "effect_tm", ref target.effect_tm,ref stringBuilder);
		ParseString(dictionary, "str_name", ref target.str_name,ref stringBuilder);
		ParseString(dictionary, "str_term", ref target.str_term,ref stringBuilder);
	}
			
	/// <summary>
	/// Parses one nested object. With {"items": {"id": 1, ...}} and stName "items", the core
	/// receives the inner dictionary, not the parent.
	/// </summary>
	public static void ParseStruct_SSvCpShopItems(Dictionary<string, object> dictionary, string stName, ref SSvCpShopItems target,ref StringBuilder stringBuilder) 
	{
		if (dictionary.ContainsKey(stName))
		{
			// Replacing target before parsing discards any field values the caller's instance
			// held.
			target = new SSvCpShopItems();
			// The value must be a JSON object decoded as Dictionary<string, object>. An array or
			// scalar under this key throws InvalidCastException.
			Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvCpShopItems_Core(dictionary2, ref target,ref stringBuilder);
		}
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat-array variant. A list of three objects gives a three-element array with indexes 0, 1
	/// and 2 in list order. An empty list gives a zero-length array, not null.
	/// </summary>
	public static void ParseStructArray_SSvCpShopItems(Dictionary<string, object> dictionary, string stName, ref SSvCpShopItems[] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            // The array length comes from the list's Count, so i can never run past the end while
            // the loop walks that same list.
            target = new SSvCpShopItems[dictionaryArray.Count];

            int i = 0;
            // Elements are cast one at a time inside the loop. A non-object entry therefore throws
            // after the earlier slots have already been filled.
            foreach (var item in dictionaryArray)
            {
                target[i] = new SSvCpShopItems();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvCpShopItems_Core(dictionary2, ref target[i],ref stringBuilder);
                i++;
            }
        }
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
        }
	}

    /// <summary>
    /// Same jagged layout as the catalog version, with every leaf parsed by the item core.
    /// </summary>
    public static void ParseStructArrayArray_SSvCpShopItems(Dictionary<string, object> dictionary, string stName, ref SSvCpShopItems[][] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvCpShopItems[dictionaryArray.Count][];

            int i = 0;
            // An outer entry that is not itself a list throws InvalidCastException at this
            // foreach.
            foreach (List<object> dictionary_array_core in dictionaryArray)
            {
                target[i] = new SSvCpShopItems[dictionary_array_core.Count];
                int j = 0;
                foreach (var item in dictionary_array_core)
                {
                    target[i][j] = new SSvCpShopItems();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;

                    ParseStruct_SSvCpShopItems_Core(dictionary2, ref target[i][j],ref stringBuilder);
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
	/// Campaign info core reads one int, id, followed by three string keys: pic_id, pic_url and
	/// info_msg.
	/// </summary>
	private static void ParseStruct_SSvShopCampaignInfo_Core(Dictionary<string, object> dictionary, ref SSvShopCampaignInfo target,ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "id", ref target.id,ref stringBuilder);
		ParseString(dictionary, "pic_id", ref target.pic_id,ref stringBuilder);
		ParseString(dictionary, "pic_url", ref target.pic_url,ref stringBuilder);
		ParseString(dictionary, "info_msg", ref target.info_msg,ref stringBuilder);
	}
			
	/// <summary>
	/// Single-object entry for campaign info. It looks up stName, resets target and then fills it
	/// from the inner dictionary.
	/// </summary>
	public static void ParseStruct_SSvShopCampaignInfo(Dictionary<string, object> dictionary, string stName, ref SSvShopCampaignInfo target,ref StringBuilder stringBuilder) 
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvShopCampaignInfo();
			Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvShopCampaignInfo_Core(dictionary2, ref target,ref stringBuilder);
		}
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat list of campaign info objects. The output array matches the list in length and order.
	/// </summary>
	public static void ParseStructArray_SSvShopCampaignInfo(Dictionary<string, object> dictionary, string stName, ref SSvShopCampaignInfo[] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvShopCampaignInfo[dictionaryArray.Count];

            int i = 0;
            foreach (var item in dictionaryArray)
            {
                target[i] = new SSvShopCampaignInfo();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvShopCampaignInfo_Core(dictionary2, ref target[i],ref stringBuilder);
                i++;
            }
        }
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
        }
	}

    /// <summary>
    /// Jagged campaign info arrays. Inner lists of different lengths become rows of different
    /// lengths.
    /// </summary>
    public static void ParseStructArrayArray_SSvShopCampaignInfo(Dictionary<string, object> dictionary, string stName, ref SSvShopCampaignInfo[][] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvShopCampaignInfo[dictionaryArray.Count][];

            int i = 0;
            foreach (List<object> dictionary_array_core in dictionaryArray)
            {
                target[i] = new SSvShopCampaignInfo[dictionary_array_core.Count];
                int j = 0;
                foreach (var item in dictionary_array_core)
                {
                    target[i][j] = new SSvShopCampaignInfo();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;

                    ParseStruct_SSvShopCampaignInfo_Core(dictionary2, ref target[i][j],ref stringBuilder);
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
	/// Point item core. Three int keys are read directly, and prize is itself an object, so it is
	/// delegated to another struct parser.
	/// </summary>
	private static void ParseStruct_SSvEventPointItem_Core(Dictionary<string, object> dictionary, ref SSvEventPointItem target,ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "is_get", ref target.is_get,ref stringBuilder);
		ParseInt(dictionary, "is_special", ref target.is_special,ref stringBuilder);
		ParseInt(dictionary, "need_point", ref target.need_point,ref stringBuilder);
		// The prize parser receives this item's dictionary plus the key name, the same convention
		// as the public entry points. Nesting therefore works by looking the key up one level
		// down.
		ParseStruct_SSvQuestPrize(dictionary, "prize", ref target.prize,ref stringBuilder);
	}
			
	/// <summary>
	/// Single point item under stName. It is reset and then filled, including its nested prize.
	/// </summary>
	public static void ParseStruct_SSvEventPointItem(Dictionary<string, object> dictionary, string stName, ref SSvEventPointItem target,ref StringBuilder stringBuilder) 
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEventPointItem();
			Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPointItem_Core(dictionary2, ref target,ref stringBuilder);
		}
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat point item list. The point info core below uses this for its "item" key, which is how
	/// this parser is reached recursively.
	/// </summary>
	public static void ParseStructArray_SSvEventPointItem(Dictionary<string, object> dictionary, string stName, ref SSvEventPointItem[] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPointItem[dictionaryArray.Count];

            int i = 0;
            foreach (var item in dictionaryArray)
            {
                target[i] = new SSvEventPointItem();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvEventPointItem_Core(dictionary2, ref target[i],ref stringBuilder);
                i++;
            }
        }
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
        }
	}

    /// <summary>
    /// Jagged point item arrays. Every leaf also parses its own nested prize.
    /// </summary>
    public static void ParseStructArrayArray_SSvEventPointItem(Dictionary<string, object> dictionary, string stName, ref SSvEventPointItem[][] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPointItem[dictionaryArray.Count][];

            int i = 0;
            foreach (List<object> dictionary_array_core in dictionaryArray)
            {
                target[i] = new SSvEventPointItem[dictionary_array_core.Count];
                int j = 0;
                foreach (var item in dictionary_array_core)
                {
                    target[i][j] = new SSvEventPointItem();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;

                    ParseStruct_SSvEventPointItem_Core(dictionary2, ref target[i][j],ref stringBuilder);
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
	/// Energy core reads now and max as ints. full_tm and recover_tm go through ParseLong into
	/// wider long fields.
	/// </summary>
	private static void ParseStruct_SSvEventPassiveEnergy_Core(Dictionary<string, object> dictionary, ref SSvEventPassiveEnergy target,ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "now", ref target.now,ref stringBuilder);
		ParseInt(dictionary, "max", ref target.max,ref stringBuilder);
		ParseLong(dictionary, "full_tm", ref target.full_tm,ref stringBuilder);
		ParseLong(dictionary, "recover_tm", ref target.recover_tm,ref stringBuilder);
	}
			
	/// <summary>
	/// Single energy object under stName. target is replaced before its four fields are read.
	/// </summary>
	public static void ParseStruct_SSvEventPassiveEnergy(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveEnergy target,ref StringBuilder stringBuilder) 
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEventPassiveEnergy();
			Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPassiveEnergy_Core(dictionary2, ref target,ref stringBuilder);
		}
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat energy list. An empty list gives a zero-length array.
	/// </summary>
	public static void ParseStructArray_SSvEventPassiveEnergy(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveEnergy[] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPassiveEnergy[dictionaryArray.Count];

            int i = 0;
            foreach (var item in dictionaryArray)
            {
                target[i] = new SSvEventPassiveEnergy();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvEventPassiveEnergy_Core(dictionary2, ref target[i],ref stringBuilder);
                i++;
            }
        }
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
        }
	}

    /// <summary>
    /// Jagged energy arrays. A non-list outer entry or a non-object leaf throws
    /// InvalidCastException partway through.
    /// </summary>
    public static void ParseStructArrayArray_SSvEventPassiveEnergy(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveEnergy[][] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPassiveEnergy[dictionaryArray.Count][];

            int i = 0;
            foreach (List<object> dictionary_array_core in dictionaryArray)
            {
                target[i] = new SSvEventPassiveEnergy[dictionary_array_core.Count];
                int j = 0;
                foreach (var item in dictionary_array_core)
                {
                    target[i][j] = new SSvEventPassiveEnergy();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;

                    ParseStruct_SSvEventPassiveEnergy_Core(dictionary2, ref target[i][j],ref stringBuilder);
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
	/// Banner core reads two strings, name and url, and an is_active flag through ParseSbyte into
	/// an sbyte field rather than a bool.
	/// </summary>
	private static void ParseStruct_SSvEventPassiveBanner_Core(Dictionary<string, object> dictionary, ref SSvEventPassiveBanner target,ref StringBuilder stringBuilder)
    {
        ParseString(dictionary, "name", ref target.name,ref stringBuilder);
		ParseString(dictionary, "url", ref target.url,ref stringBuilder);
		ParseSbyte(dictionary, "is_active", ref target.is_active,ref stringBuilder);
	}
			
	/// <summary>
	/// Single banner under stName, following the lookup, reset and core steps.
	/// </summary>
	public static void ParseStruct_SSvEventPassiveBanner(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveBanner target,ref StringBuilder stringBuilder) 
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEventPassiveBanner();
			Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPassiveBanner_Core(dictionary2, ref target,ref stringBuilder);
		}
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat banner list, kept in list order.
	/// </summary>
	public static void ParseStructArray_SSvEventPassiveBanner(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveBanner[] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPassiveBanner[dictionaryArray.Count];

            int i = 0;
            foreach (var item in dictionaryArray)
            {
                target[i] = new SSvEventPassiveBanner();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvEventPassiveBanner_Core(dictionary2, ref target[i],ref stringBuilder);
                i++;
            }
        }
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
        }
	}

    /// <summary>
    /// Jagged banner arrays, one row per inner list.
    /// </summary>
    public static void ParseStructArrayArray_SSvEventPassiveBanner(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveBanner[][] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPassiveBanner[dictionaryArray.Count][];

            int i = 0;
            foreach (List<object> dictionary_array_core in dictionaryArray)
            {
                target[i] = new SSvEventPassiveBanner[dictionary_array_core.Count];
                int j = 0;
                foreach (var item in dictionary_array_core)
                {
                    target[i][j] = new SSvEventPassiveBanner();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;

                    ParseStruct_SSvEventPassiveBanner_Core(dictionary2, ref target[i][j],ref stringBuilder);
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
	/// Point info is the deepest nesting here. Its "item" key is a list parsed as point items, and
	/// each item then parses its "prize" object.
	/// </summary>
	private static void ParseStruct_SSvEventPassivePointInfo_Core(Dictionary<string, object> dictionary, ref SSvEventPassivePointInfo target,ref StringBuilder stringBuilder)
    {
        ParseString(dictionary, "event_name", ref target.event_name,ref stringBuilder);
		ParseInt(dictionary, "cur_point", ref target.cur_point,ref stringBuilder);
		ParseInt(dictionary, "next_index", ref target.next_index,ref stringBuilder);
		// The array parser gets this object's dictionary and the key "item". If "item" is absent,
		// a convert error line is added and target.item is left unchanged, while the three scalar
		// fields above have already been read.
		ParseStructArray_SSvEventPointItem(dictionary, "item", ref target.item,ref stringBuilder);
	}
			
	/// <summary>
	/// Single point info under stName. One call here can run the point item and prize parsers as
	/// well.
	/// </summary>
	public static void ParseStruct_SSvEventPassivePointInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassivePointInfo target,ref StringBuilder stringBuilder) 
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEventPassivePointInfo();
			Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPassivePointInfo_Core(dictionary2, ref target,ref stringBuilder);
		}
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat point info list. Each element runs the full nested chain before the next element
	/// starts.
	/// </summary>
	public static void ParseStructArray_SSvEventPassivePointInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassivePointInfo[] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPassivePointInfo[dictionaryArray.Count];

            int i = 0;
            foreach (var item in dictionaryArray)
            {
                target[i] = new SSvEventPassivePointInfo();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvEventPassivePointInfo_Core(dictionary2, ref target[i],ref stringBuilder);
                i++;
            }
        }
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
        }
	}

    /// <summary>
    /// Jagged point info arrays. The cost grows with rows times columns times each entry's item
    /// count.
    /// </summary>
    public static void ParseStructArrayArray_SSvEventPassivePointInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassivePointInfo[][] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPassivePointInfo[dictionaryArray.Count][];

            int i = 0;
            foreach (List<object> dictionary_array_core in dictionaryArray)
            {
                target[i] = new SSvEventPassivePointInfo[dictionary_array_core.Count];
                int j = 0;
                foreach (var item in dictionary_array_core)
                {
                    target[i][j] = new SSvEventPassivePointInfo();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;

                    ParseStruct_SSvEventPassivePointInfo_Core(dictionary2, ref target[i][j],ref stringBuilder);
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
	/// NPC info core reads three long keys (uniq_id, find_tm, limit_tm) and then six int keys for
	/// level, hit points, grade and two ids.
	/// </summary>
	private static void ParseStruct_SSvEventPassiveNpcInfo_Core(Dictionary<string, object> dictionary, ref SSvEventPassiveNpcInfo target,ref StringBuilder stringBuilder)
    {
        // uniq_id is read as a long here and in the raid NPC core.
        ParseLong(dictionary, "uniq_id", ref target.uniq_id,ref stringBuilder);
		ParseLong(dictionary, "find_tm", ref target.find_tm,ref stringBuilder);
		ParseLong(dictionary, "limit_tm", ref target.limit_tm,ref stringBuilder);
		ParseInt(dictionary, "ace_pilot_lv", ref target.ace_pilot_lv,ref stringBuilder);
		ParseInt(dictionary, "unit_hp_now", ref target.unit_hp_now,ref stringBuilder);
		ParseInt(dictionary, "unit_hp_max", ref target.unit_hp_max,ref stringBuilder);
		ParseInt(dictionary, "grade", ref target.grade,ref stringBuilder);
		ParseInt(dictionary, "ace_pilot_id", ref target.ace_pilot_id,ref stringBuilder);
		ParseInt(dictionary, "ace_ride_monster_id", ref target.ace_ride_monster_id,ref stringBuilder);
	}
			
	/// <summary>
	/// Single NPC info under stName.
	/// </summary>
	public static void ParseStruct_SSvEventPassiveNpcInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveNpcInfo target,ref StringBuilder stringBuilder) 
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEventPassiveNpcInfo();
			Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPassiveNpcInfo_Core(dictionary2, ref target,ref stringBuilder);
		}
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat NPC info list, one entry per list element.
	/// </summary>
	public static void ParseStructArray_SSvEventPassiveNpcInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveNpcInfo[] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPassiveNpcInfo[dictionaryArray.Count];

            int i = 0;
            foreach (var item in dictionaryArray)
            {
                target[i] = new SSvEventPassiveNpcInfo();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvEventPassiveNpcInfo_Core(dictionary2, ref target[i],ref stringBuilder);
                i++;
            }
        }
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
        }
	}

    /// <summary>
    /// Jagged NPC info arrays.
    /// </summary>
    public static void ParseStructArrayArray_SSvEventPassiveNpcInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveNpcInfo[][] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPassiveNpcInfo[dictionaryArray.Count][];

            int i = 0;
            foreach (List<object> dictionary_array_core in dictionaryArray)
            {
                target[i] = new SSvEventPassiveNpcInfo[dictionary_array_core.Count];
                int j = 0;
                foreach (var item in dictionary_array_core)
                {
                    target[i][j] = new SSvEventPassiveNpcInfo();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;

                    ParseStruct_SSvEventPassiveNpcInfo_Core(dictionary2, ref target[i][j],ref stringBuilder);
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
	/// Next-raid core reads only two keys: an sbyte flag, is_raid, and an int, next_point.
	/// </summary>
	private static void ParseStruct_SSvEventPassiveNextRaidInfo_Core(Dictionary<string, object> dictionary, ref SSvEventPassiveNextRaidInfo target,ref StringBuilder stringBuilder)
    {
        ParseSbyte(dictionary, "is_raid", ref target.is_raid,ref stringBuilder);
		ParseInt(dictionary, "next_point", ref target.next_point,ref stringBuilder);
	}
			
	/// <summary>
	/// Single next-raid object under stName. target is reset before both fields are read.
	/// </summary>
	public static void ParseStruct_SSvEventPassiveNextRaidInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveNextRaidInfo target,ref StringBuilder stringBuilder) 
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEventPassiveNextRaidInfo();
			Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPassiveNextRaidInfo_Core(dictionary2, ref target,ref stringBuilder);
		}
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat next-raid list.
	/// </summary>
	public static void ParseStructArray_SSvEventPassiveNextRaidInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveNextRaidInfo[] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPassiveNextRaidInfo[dictionaryArray.Count];

            int i = 0;
            foreach (var item in dictionaryArray)
            {
                target[i] = new SSvEventPassiveNextRaidInfo();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvEventPassiveNextRaidInfo_Core(dictionary2, ref target[i],ref stringBuilder);
                i++;
            }
        }
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
        }
	}

    /// <summary>
    /// Jagged next-raid arrays.
    /// </summary>
    public static void ParseStructArrayArray_SSvEventPassiveNextRaidInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveNextRaidInfo[][] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPassiveNextRaidInfo[dictionaryArray.Count][];

            int i = 0;
            foreach (List<object> dictionary_array_core in dictionaryArray)
            {
                target[i] = new SSvEventPassiveNextRaidInfo[dictionary_array_core.Count];
                int j = 0;
                foreach (var item in dictionary_array_core)
                {
                    target[i][j] = new SSvEventPassiveNextRaidInfo();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;

                    ParseStruct_SSvEventPassiveNextRaidInfo_Core(dictionary2, ref target[i][j],ref stringBuilder);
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
	/// Raid NPC core shares seven keys with the NPC info core, leaves out find_tm and limit_tm, and
	/// adds unit_num and unit_max.
	/// </summary>
	private static void ParseStruct_SSvEventPassiveRaidNpcInfo_Core(Dictionary<string, object> dictionary, ref SSvEventPassiveRaidNpcInfo target,ref StringBuilder stringBuilder)
    {
        ParseLong(dictionary, "uniq_id", ref target.uniq_id,ref stringBuilder);
		ParseInt(dictionary, "ace_pilot_lv", ref target.ace_pilot_lv,ref stringBuilder);
		ParseInt(dictionary, "unit_hp_now", ref target.unit_hp_now,ref stringBuilder);
		ParseInt(dictionary, "unit_hp_max", ref target.unit_hp_max,ref stringBuilder);
		ParseInt(dictionary, "grade", ref target.grade,ref stringBuilder);
		ParseInt(dictionary, "ace_pilot_id", ref target.ace_pilot_id,ref stringBuilder);
		ParseInt(dictionary, "ace_ride_monster_id", ref target.ace_ride_monster_id,ref stringBuilder);
		ParseInt(dictionary, "unit_num", ref target.unit_num,ref stringBuilder);
		ParseInt(dictionary, "unit_max", ref target.unit_max,ref stringBuilder);
	}
			
	/// <summary>
	/// Single raid NPC object under stName.
	/// </summary>
	public static void ParseStruct_SSvEventPassiveRaidNpcInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveRaidNpcInfo target,ref StringBuilder stringBuilder) 
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEventPassiveRaidNpcInfo();
			Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPassiveRaidNpcInfo_Core(dictionary2, ref target,ref stringBuilder);
		}
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat raid NPC list. The array is assigned before elements are parsed.
	/// </summary>
	public static void ParseStructArray_SSvEventPassiveRaidNpcInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveRaidNpcInfo[] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPassiveRaidNpcInfo[dictionaryArray.Count];

            int i = 0;
            foreach (var item in dictionaryArray)
            {
                target[i] = new SSvEventPassiveRaidNpcInfo();
                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;
                ParseStruct_SSvEventPassiveRaidNpcInfo_Core(dictionary2, ref target[i],ref stringBuilder);
                i++;
            }
        }
		else
		{
            stringBuilder.AppendLine("convert error " + stName);
        }
	}

    /// <summary>
    /// Jagged raid NPC arrays.
    /// </summary>
    public static void ParseStructArrayArray_SSvEventPassiveRaidNpcInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveRaidNpcInfo[][] target,ref StringBuilder stringBuilder)
    {
        if (dictionary.ContainsKey(stName))
        {
            List<object> dictionaryArray = (List<object>)dictionary[stName];
            target = new SSvEventPassiveRaidNpcInfo[dictionaryArray.Count][];

            int i = 0;
            foreach (List<object> dictionary_array_core in dictionaryArray)
            {
                target[i] = new SSvEventPassiveRaidNpcInfo[dictionary_array_core.Count];
                int j = 0;
                foreach (var item in dictionary_array_core)
                {
                    target[i][j] = new SSvEventPassiveRaidNpcInfo();
                    Dictionary<string, object> dictionary2 = (Dictionary<string, object>)item;

                    ParseStruct_SSvEventPassiveRaidNpcInfo_Core(dictionary2, ref target[i][j],ref stringBuilder);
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
	/// Raid point core reads five ints: cur_point, next_point, total_point, cur_raid and max_raid.
	/// </summary>
	private static void ParseStruct_SSvEventPassiveRaidPointInfo_Core(Dictionary<string, object> dictionary, ref SSvEventPassiveRaidPointInfo target,ref StringBuilder stringBuilder)
    {
        ParseInt(dictionary, "cur_point", ref target.cur_point,ref stringBuilder);
		ParseInt(dictionary, "next_point", ref target.next_point,ref stringBuilder);
		ParseInt(dictionary, "total_point", ref target.total_point,ref stringBuilder);
		ParseInt(dictionary, "cur_raid", ref target.cur_raid,ref stringBuilder);
		ParseInt(dictionary, "max_raid", ref target.max_raid,ref stringBuilder);
	}
			
	/// <summary>
	/// Single-object entry for raid point info. It follows the same lookup, reset and core-call
	/// steps as the other single-object parsers.
	/// </summary>
	public static void ParseStruct_SSvEventPassiveRaidPointInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveRaidPointInfo target,ref StringBuilder stringBuilder) 
	{
		if (dictionary.ContainsKey(stName))
		{
			// A new instance is created even when the inner dictionary later turns out to lack
			// some of the five keys.
			target = new SSvEventPassiveRaidPointInfo();
			Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPassiveRaidPointInfo_Core(dictionary2, ref target,ref stringBuilder);
		}
		else
		{
            // The message holds only the key name, not the type being parsed. The same key missing
            // under different parents therefore produces identical lines.
            stringBuilder.AppendLine("convert error " + stName);
		}
	}

}
