/*
 * Turns nested Dictionary<string,object> and List<object> trees into SSv data objects, with one
 * family of methods for each object type. Each family has a public single-value parser, a
 * one-level array parser and a two-level jagged array parser. Each of the three finds its value by
 * key, casts it, creates fresh instances and passes each one to a private _Core method. The _Core
 * method fills the fields through the shared ParseInt, ParseString, ParseSbyte, ParseShort and
 * ParseIntArray helpers. The same StringBuilder is passed through every call, so a missing key
 * anywhere in the tree adds a "convert error" line to one running log. Output arrays keep the
 * order of the source lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{

	/// <summary>
	/// Reads the child dictionary stored under stName into target. A missing key leaves target
	/// exactly as the caller passed it and only logs, so a caller that needs to detect absence must
	/// inspect stringBuilder rather than target.
	/// </summary>
	public static void ParseStruct_SSvExchangeOtherData(Dictionary<string,object> dictionary, string stName, ref SSvExchangeOtherData target, ref StringBuilder stringBuilder)
	{
		// ContainsKey is checked first so that the indexer on the following lines cannot throw
		// KeyNotFoundException.
		if(dictionary.ContainsKey(stName))
		{
			// A new instance replaces whatever target held, so no field values from an earlier
			// parse carry over into this one.
			target = new SSvExchangeOtherData();
			// The value under stName must be a Dictionary<string,object>. Any other type makes
			// this cast throw InvalidCastException, which is not caught here and propagates to the
			// caller.
			var dic = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvExchangeOtherData_Core(dic, ref target, ref stringBuilder);
		}
		else
		{
			// The message names only the key, not the enclosing object. For a dictionary {"a":1}
			// and stName "exchange", the log gains the line "convert error exchange".
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Shared by the single, array and jagged parsers so that this type's key-to-field mapping
	/// exists in one place. It does no presence check of its own and writes straight into the
	/// fields of the referenced target.
	/// </summary>
	private static void ParseStruct_SSvExchangeOtherData_Core(Dictionary<string,object> dictionary, ref SSvExchangeOtherData target, ref StringBuilder stringBuilder)
	{
			// Fields are read in a fixed order and each helper gets the same builder, so any
			// messages they append appear in desc, prize_id, prize_num, prize_type, info order.
			ParseString(dictionary, "desc", ref target.desc, ref stringBuilder);
			ParseInt(dictionary, "prize_id", ref target.prize_id, ref stringBuilder);
			ParseInt(dictionary, "prize_num", ref target.prize_num, ref stringBuilder);
			ParseInt(dictionary, "prize_type", ref target.prize_type, ref stringBuilder);
			ParseString(dictionary, "info", ref target.info, ref stringBuilder);
	}
	/// <summary>
	/// Builds a one-level array from a list of dictionaries. If the key is missing, target is left
	/// as passed, which is null if the caller never assigned it.
	/// </summary>
	public static void ParseStructArray_SSvExchangeOtherData(Dictionary<string,object> dictionary, string stName, ref SSvExchangeOtherData[] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			// The value must be a List<object>. An empty list yields a zero-length array rather
			// than null.
			var list = (List<object>)dictionary[stName];
			// The array is sized from list.Count before the loop, and the foreach walks the same
			// unchanged list, so index never runs past the end.
			target = new SSvExchangeOtherData[list.Count];
			int index = 0;
			foreach(var elem in list)
			{
				// Each slot gets its own new instance before parsing, so Core always writes into a
				// fresh object and no two slots share one.
				target[index] = new SSvExchangeOtherData();
				var dic = (Dictionary<string,object>)elem;
				// Passing ref target[index] lets Core write directly into the array slot rather
				// than into a local copy.
				ParseStruct_SSvExchangeOtherData_Core(dic, ref target[index], ref stringBuilder);
				// index advances in step with the foreach, so list element i lands in slot i. For
				// [{"prize_id":7},{"prize_id":9}], slot 0 is filled from the first dictionary and
				// slot 1 from the second.
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Builds a jagged array from a list of lists of dictionaries. The outer list gives the row
	/// count and each inner list gives the length of its own row.
	/// </summary>
	public static void ParseStructArrayArray_SSvExchangeOtherData(Dictionary<string,object> dictionary, string stName, ref SSvExchangeOtherData[][] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			// Only the outer dimension is allocated here; each row is created inside the loop once
			// its own length is known.
			target = new SSvExchangeOtherData[list.Count][];
			int index = 0;
			// The explicit List<object> type in this foreach casts every outer element. An element
			// that is not a list throws InvalidCastException before any of its entries are parsed.
			foreach(List<object> elem in list)
			{
				// Rows may differ in length. For [[{..},{..}],[{..}]], row 0 gets length 2 and row
				// 1 gets length 1, and an empty inner list gives a zero-length row.
				target[index] = new SSvExchangeOtherData[elem.Count];
				// index2 restarts at zero for every row because it is declared inside the outer
				// loop.
				int index2 = 0;
				foreach(var elem2 in elem)
				{
					target[index][index2] = new SSvExchangeOtherData();
					var dic = (Dictionary<string,object>)elem2;
					ParseStruct_SSvExchangeOtherData_Core(dic, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Same contract as the other single-value parsers: on success target is replaced by a newly
	/// filled instance, and on a missing key one log line is added.
	/// </summary>
	public static void ParseStruct_SSvFavoriteTitleBaseData(Dictionary<string,object> dictionary, string stName, ref SSvFavoriteTitleBaseData target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvFavoriteTitleBaseData();
			var dic = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvFavoriteTitleBaseData_Core(dic, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Maps the three keys id, name and pic_id. pic_id goes through ParseString, not ParseInt, so
	/// its value is read as text.
	/// </summary>
	private static void ParseStruct_SSvFavoriteTitleBaseData_Core(Dictionary<string,object> dictionary, ref SSvFavoriteTitleBaseData target, ref StringBuilder stringBuilder)
	{
			ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
			ParseString(dictionary, "name", ref target.name, ref stringBuilder);
			ParseString(dictionary, "pic_id", ref target.pic_id, ref stringBuilder);
	}
	public static void ParseStructArray_SSvFavoriteTitleBaseData(Dictionary<string,object> dictionary, string stName, ref SSvFavoriteTitleBaseData[] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			// Because this uses the same Core as the single-value parser, a key added to Core is
			// picked up by both array forms as well.
			var list = (List<object>)dictionary[stName];
			target = new SSvFavoriteTitleBaseData[list.Count];
			int index = 0;
			foreach(var elem in list)
			{
				target[index] = new SSvFavoriteTitleBaseData();
				var dic = (Dictionary<string,object>)elem;
				ParseStruct_SSvFavoriteTitleBaseData_Core(dic, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStructArrayArray_SSvFavoriteTitleBaseData(Dictionary<string,object> dictionary, string stName, ref SSvFavoriteTitleBaseData[][] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			// target is assigned through the ref before any rows are parsed. If a cast throws
			// part-way through, the caller is left holding a partly filled jagged array.
			target = new SSvFavoriteTitleBaseData[list.Count][];
			int index = 0;
			foreach(List<object> elem in list)
			{
				target[index] = new SSvFavoriteTitleBaseData[elem.Count];
				int index2 = 0;
				foreach(var elem2 in elem)
				{
					target[index][index2] = new SSvFavoriteTitleBaseData();
					var dic = (Dictionary<string,object>)elem2;
					ParseStruct_SSvFavoriteTitleBaseData_Core(dic, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStruct_SSvFavoriteCharaTitleBaseData(Dictionary<string,object> dictionary, string stName, ref SSvFavoriteCharaTitleBaseData target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvFavoriteCharaTitleBaseData();
			var dic = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvFavoriteCharaTitleBaseData_Core(dic, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads only id and name; any other keys in the dictionary are ignored.
	/// </summary>
	private static void ParseStruct_SSvFavoriteCharaTitleBaseData_Core(Dictionary<string,object> dictionary, ref SSvFavoriteCharaTitleBaseData target, ref StringBuilder stringBuilder)
	{
			ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
			ParseString(dictionary, "name", ref target.name, ref stringBuilder);
	}
	public static void ParseStructArray_SSvFavoriteCharaTitleBaseData(Dictionary<string,object> dictionary, string stName, ref SSvFavoriteCharaTitleBaseData[] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFavoriteCharaTitleBaseData[list.Count];
			int index = 0;
			foreach(var elem in list)
			{
				target[index] = new SSvFavoriteCharaTitleBaseData();
				var dic = (Dictionary<string,object>)elem;
				ParseStruct_SSvFavoriteCharaTitleBaseData_Core(dic, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStructArrayArray_SSvFavoriteCharaTitleBaseData(Dictionary<string,object> dictionary, string stName, ref SSvFavoriteCharaTitleBaseData[][] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFavoriteCharaTitleBaseData[list.Count][];
			int index = 0;
			foreach(List<object> elem in list)
			{
				target[index] = new SSvFavoriteCharaTitleBaseData[elem.Count];
				int index2 = 0;
				foreach(var elem2 in elem)
				{
					target[index][index2] = new SSvFavoriteCharaTitleBaseData();
					var dic = (Dictionary<string,object>)elem2;
					ParseStruct_SSvFavoriteCharaTitleBaseData_Core(dic, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStruct_SSvFavoriteCharaBaseData(Dictionary<string,object> dictionary, string stName, ref SSvFavoriteCharaBaseData target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvFavoriteCharaBaseData();
			var dic = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvFavoriteCharaBaseData_Core(dic, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// chara_title_id is read as a plain int. Nothing here checks that it matches an id produced by
	/// the title parsers above.
	/// </summary>
	private static void ParseStruct_SSvFavoriteCharaBaseData_Core(Dictionary<string,object> dictionary, ref SSvFavoriteCharaBaseData target, ref StringBuilder stringBuilder)
	{
			ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
			ParseInt(dictionary, "chara_title_id", ref target.chara_title_id, ref stringBuilder);
			ParseInt(dictionary, "chara_category", ref target.chara_category, ref stringBuilder);
			ParseString(dictionary, "name", ref target.name, ref stringBuilder);
	}
	public static void ParseStructArray_SSvFavoriteCharaBaseData(Dictionary<string,object> dictionary, string stName, ref SSvFavoriteCharaBaseData[] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFavoriteCharaBaseData[list.Count];
			int index = 0;
			foreach(var elem in list)
			{
				target[index] = new SSvFavoriteCharaBaseData();
				var dic = (Dictionary<string,object>)elem;
				ParseStruct_SSvFavoriteCharaBaseData_Core(dic, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStructArrayArray_SSvFavoriteCharaBaseData(Dictionary<string,object> dictionary, string stName, ref SSvFavoriteCharaBaseData[][] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFavoriteCharaBaseData[list.Count][];
			int index = 0;
			foreach(List<object> elem in list)
			{
				target[index] = new SSvFavoriteCharaBaseData[elem.Count];
				int index2 = 0;
				foreach(var elem2 in elem)
				{
					target[index][index2] = new SSvFavoriteCharaBaseData();
					var dic = (Dictionary<string,object>)elem2;
					ParseStruct_SSvFavoriteCharaBaseData_Core(dic, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStruct_SSvFieldMapInfo(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapInfo target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvFieldMapInfo();
			var dic = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvFieldMapInfo_Core(dic, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads the two ints lx_max and ly_max; this method neither compares nor validates them.
	/// </summary>
	private static void ParseStruct_SSvFieldMapInfo_Core(Dictionary<string,object> dictionary, ref SSvFieldMapInfo target, ref StringBuilder stringBuilder)
	{
			ParseInt(dictionary, "lx_max", ref target.lx_max, ref stringBuilder);
			ParseInt(dictionary, "ly_max", ref target.ly_max, ref stringBuilder);
	}
	public static void ParseStructArray_SSvFieldMapInfo(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapInfo[] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFieldMapInfo[list.Count];
			int index = 0;
			foreach(var elem in list)
			{
				target[index] = new SSvFieldMapInfo();
				var dic = (Dictionary<string,object>)elem;
				ParseStruct_SSvFieldMapInfo_Core(dic, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStructArrayArray_SSvFieldMapInfo(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapInfo[][] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFieldMapInfo[list.Count][];
			int index = 0;
			foreach(List<object> elem in list)
			{
				target[index] = new SSvFieldMapInfo[elem.Count];
				int index2 = 0;
				foreach(var elem2 in elem)
				{
					target[index][index2] = new SSvFieldMapInfo();
					var dic = (Dictionary<string,object>)elem2;
					ParseStruct_SSvFieldMapInfo_Core(dic, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStruct_SSvSupplyCampLevelBaseData(Dictionary<string,object> dictionary, string stName, ref SSvSupplyCampLevelBaseData target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvSupplyCampLevelBaseData();
			var dic = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvSupplyCampLevelBaseData_Core(dic, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads seven integer keys, from level through need_food, in the order listed, each into the
	/// field of the same name.
	/// </summary>
	private static void ParseStruct_SSvSupplyCampLevelBaseData_Core(Dictionary<string,object> dictionary, ref SSvSupplyCampLevelBaseData target, ref StringBuilder stringBuilder)
	{
			ParseInt(dictionary, "level", ref target.level, ref stringBuilder);
			ParseInt(dictionary, "hp_max", ref target.hp_max, ref stringBuilder);
			ParseInt(dictionary, "build_minutes", ref target.build_minutes, ref stringBuilder);
			ParseInt(dictionary, "need_coin", ref target.need_coin, ref stringBuilder);
			ParseInt(dictionary, "need_oil", ref target.need_oil, ref stringBuilder);
			ParseInt(dictionary, "need_iron", ref target.need_iron, ref stringBuilder);
			ParseInt(dictionary, "need_food", ref target.need_food, ref stringBuilder);
	}
	public static void ParseStructArray_SSvSupplyCampLevelBaseData(Dictionary<string,object> dictionary, string stName, ref SSvSupplyCampLevelBaseData[] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvSupplyCampLevelBaseData[list.Count];
			int index = 0;
			foreach(var elem in list)
			{
				target[index] = new SSvSupplyCampLevelBaseData();
				var dic = (Dictionary<string,object>)elem;
				ParseStruct_SSvSupplyCampLevelBaseData_Core(dic, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStructArrayArray_SSvSupplyCampLevelBaseData(Dictionary<string,object> dictionary, string stName, ref SSvSupplyCampLevelBaseData[][] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvSupplyCampLevelBaseData[list.Count][];
			int index = 0;
			foreach(List<object> elem in list)
			{
				target[index] = new SSvSupplyCampLevelBaseData[elem.Count];
				int index2 = 0;
				foreach(var elem2 in elem)
				{
					target[index][index2] = new SSvSupplyCampLevelBaseData();
					var dic = (Dictionary<string,object>)elem2;
					ParseStruct_SSvSupplyCampLevelBaseData_Core(dic, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStruct_SSvFieldMapBaseInfo(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapBaseInfo target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvFieldMapBaseInfo();
			var dic = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvFieldMapBaseInfo_Core(dic, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Uses three numeric widths. type and lev go through ParseSbyte, value goes through ParseShort
	/// and fieldname_type goes through ParseInt.
	/// </summary>
	private static void ParseStruct_SSvFieldMapBaseInfo_Core(Dictionary<string,object> dictionary, ref SSvFieldMapBaseInfo target, ref StringBuilder stringBuilder)
	{
			ParseSbyte(dictionary, "type", ref target.type, ref stringBuilder);
			ParseSbyte(dictionary, "lev", ref target.lev, ref stringBuilder);
			ParseShort(dictionary, "value", ref target.value, ref stringBuilder);
			ParseInt(dictionary, "fieldname_type", ref target.fieldname_type, ref stringBuilder);
	}
	public static void ParseStructArray_SSvFieldMapBaseInfo(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapBaseInfo[] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFieldMapBaseInfo[list.Count];
			int index = 0;
			foreach(var elem in list)
			{
				target[index] = new SSvFieldMapBaseInfo();
				var dic = (Dictionary<string,object>)elem;
				ParseStruct_SSvFieldMapBaseInfo_Core(dic, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Besides being public, this jagged parser is also called from
	/// ParseStruct_SSvFieldMapBaseInfoArray_Core, where it fills each object's field_list.
	/// </summary>
	public static void ParseStructArrayArray_SSvFieldMapBaseInfo(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapBaseInfo[][] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFieldMapBaseInfo[list.Count][];
			int index = 0;
			foreach(List<object> elem in list)
			{
				target[index] = new SSvFieldMapBaseInfo[elem.Count];
				int index2 = 0;
				foreach(var elem2 in elem)
				{
					target[index][index2] = new SSvFieldMapBaseInfo();
					var dic = (Dictionary<string,object>)elem2;
					ParseStruct_SSvFieldMapBaseInfo_Core(dic, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStruct_SSvFieldMapBaseInfoArray(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapBaseInfoArray target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvFieldMapBaseInfoArray();
			var dic = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvFieldMapBaseInfoArray_Core(dic, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// The only Core in this file that nests another struct parser: after the two offsets, it
	/// parses field_list as a jagged array of SSvFieldMapBaseInfo. For
	/// {"offset_x":3,"offset_y":5,"field_list":[[{..},{..}],[{..}]]}, field_list[0] holds two
	/// entries and field_list[1] holds one.
	/// </summary>
	private static void ParseStruct_SSvFieldMapBaseInfoArray_Core(Dictionary<string,object> dictionary, ref SSvFieldMapBaseInfoArray target, ref StringBuilder stringBuilder)
	{
			ParseInt(dictionary, "offset_x", ref target.offset_x, ref stringBuilder);
			ParseInt(dictionary, "offset_y", ref target.offset_y, ref stringBuilder);
			// If field_list is missing, the log line reads "convert error field_list" with no
			// mention of the parent key. target.field_list then keeps whatever the newly created
			// instance held.
			ParseStructArrayArray_SSvFieldMapBaseInfo(dictionary, "field_list", ref target.field_list, ref stringBuilder);
	}
	public static void ParseStructArray_SSvFieldMapBaseInfoArray(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapBaseInfoArray[] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFieldMapBaseInfoArray[list.Count];
			int index = 0;
			foreach(var elem in list)
			{
				target[index] = new SSvFieldMapBaseInfoArray();
				var dic = (Dictionary<string,object>)elem;
				ParseStruct_SSvFieldMapBaseInfoArray_Core(dic, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Each object parsed here carries its own jagged field_list, so one call can walk four list
	/// levels: two for this array and two inside each element.
	/// </summary>
	public static void ParseStructArrayArray_SSvFieldMapBaseInfoArray(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapBaseInfoArray[][] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFieldMapBaseInfoArray[list.Count][];
			int index = 0;
			foreach(List<object> elem in list)
			{
				target[index] = new SSvFieldMapBaseInfoArray[elem.Count];
				int index2 = 0;
				foreach(var elem2 in elem)
				{
					target[index][index2] = new SSvFieldMapBaseInfoArray();
					var dic = (Dictionary<string,object>)elem2;
					ParseStruct_SSvFieldMapBaseInfoArray_Core(dic, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStruct_SSvFieldMapGroupInfo(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapGroupInfo target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvFieldMapGroupInfo();
			var dic = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvFieldMapGroupInfo_Core(dic, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// parent_id is a single int, while child_id_list is handed to ParseIntArray rather than to one
	/// of the struct parsers in this file.
	/// </summary>
	private static void ParseStruct_SSvFieldMapGroupInfo_Core(Dictionary<string,object> dictionary, ref SSvFieldMapGroupInfo target, ref StringBuilder stringBuilder)
	{
			ParseInt(dictionary, "parent_id", ref target.parent_id, ref stringBuilder);
			ParseIntArray(dictionary, "child_id_list", ref target.child_id_list, ref stringBuilder);
	}
	public static void ParseStructArray_SSvFieldMapGroupInfo(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapGroupInfo[] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFieldMapGroupInfo[list.Count];
			int index = 0;
			foreach(var elem in list)
			{
				target[index] = new SSvFieldMapGroupInfo();
				var dic = (Dictionary<string,object>)elem;
				ParseStruct_SSvFieldMapGroupInfo_Core(dic, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStructArrayArray_SSvFieldMapGroupInfo(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapGroupInfo[][] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFieldMapGroupInfo[list.Count][];
			int index = 0;
			foreach(List<object> elem in list)
			{
				target[index] = new SSvFieldMapGroupInfo[elem.Count];
				int index2 = 0;
				foreach(var elem2 in elem)
				{
					target[index][index2] = new SSvFieldMapGroupInfo();
					var dic = (Dictionary<string,object>)elem2;
					ParseStruct_SSvFieldMapGroupInfo_Core(dic, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	public static void ParseStruct_SSvFieldMapOwnFieldInfo(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapOwnFieldInfo target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvFieldMapOwnFieldInfo();
			var dic = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvFieldMapOwnFieldInfo_Core(dic, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads seven keys with three helpers: ints for field_id, commander_id, hp and hp_max, a
	/// string for field_name, and sbytes for type and state. hp and hp_max are read independently
	/// and never compared.
	/// </summary>
	private static void ParseStruct_SSvFieldMapOwnFieldInfo_Core(Dictionary<string,object> dictionary, ref SSvFieldMapOwnFieldInfo target, ref StringBuilder stringBuilder)
	{
			ParseInt(dictionary, "field_id", ref target.field_id, ref stringBuilder);
			ParseString(dictionary, "field_name", ref target.field_name, ref stringBuilder);
			ParseSbyte(dictionary, "type", ref target.type, ref stringBuilder);
			ParseSbyte(dictionary, "state", ref target.state, ref stringBuilder);
			ParseInt(dictionary, "commander_id", ref target.commander_id, ref stringBuilder);
			ParseInt(dictionary, "hp", ref target.hp, ref stringBuilder);
			ParseInt(dictionary, "hp_max", ref target.hp_max, ref stringBuilder);
	}
	public static void ParseStructArray_SSvFieldMapOwnFieldInfo(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapOwnFieldInfo[] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFieldMapOwnFieldInfo[list.Count];
			int index = 0;
			foreach(var elem in list)
			{
				target[index] = new SSvFieldMapOwnFieldInfo();
				var dic = (Dictionary<string,object>)elem;
				ParseStruct_SSvFieldMapOwnFieldInfo_Core(dic, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// As with every parser here, a missing key is reported only through the log and the method
	/// returns normally. The caller decides whether a missing list counts as an error.
	/// </summary>
	public static void ParseStructArrayArray_SSvFieldMapOwnFieldInfo(Dictionary<string,object> dictionary, string stName, ref SSvFieldMapOwnFieldInfo[][] target, ref StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			var list = (List<object>)dictionary[stName];
			target = new SSvFieldMapOwnFieldInfo[list.Count][];
			int index = 0;
			foreach(List<object> elem in list)
			{
				target[index] = new SSvFieldMapOwnFieldInfo[elem.Count];
				int index2 = 0;
				foreach(var elem2 in elem)
				{
					target[index][index2] = new SSvFieldMapOwnFieldInfo();
					var dic = (Dictionary<string,object>)elem2;
					ParseStruct_SSvFieldMapOwnFieldInfo_Core(dic, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
}
