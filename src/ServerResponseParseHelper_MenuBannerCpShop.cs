/*
 * Turns decoded server response data, held as nested Dictionary<string, object> and List<object>
 * values, into typed war, menu, banner, epilogue, help link, calling and CP shop records. Each
 * record type has a private _Core method that copies every named key into its matching field
 * through shared field helpers such as ParseInt, ParseString, ParseSbyte and ParseLong. Public
 * wrappers find the record under the key stName and pass its child dictionary to that _Core: once
 * for a single record, once per element for a list, or once per inner element for a list of lists.
 * Some _Core methods call other wrappers for nested records, so a menu fills its banners and an
 * epilogue fills its backgrounds through the same path. When stName is absent, each wrapper
 * appends one "convert error" line naming the key to the shared StringBuilder and leaves target
 * unchanged, so a caller can parse many keys and read every failure afterwards.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Fills a war record field by field from its own dictionary. It does no key check itself, so
	/// each field helper decides what happens on a missing key. The calls run in this order, which
	/// is also the order any error lines reach stringBuilder.
	/// </summary>
	static void ParseStruct_SSvWarInfo_Core(Dictionary<string, object> dictionary, ref SSvWarInfo target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "battle_sche_view_state", ref target.battle_sche_view_state, ref stringBuilder);
		ParseInt(dictionary, "battle_id", ref target.battle_id, ref stringBuilder);
		ParseInt(dictionary, "battle_type", ref target.battle_type, ref stringBuilder);
		// nation_list is the only list in this record; ParseIntArray turns it into an int array
		// rather than a nested record.
		ParseIntArray(dictionary, "nation_list", ref target.nation_list, ref stringBuilder);
		ParseInt(dictionary, "battle_quick_side", ref target.battle_quick_side, ref stringBuilder);
		ParseInt(dictionary, "map_id", ref target.map_id, ref stringBuilder);
		ParseInt(dictionary, "map_type", ref target.map_type, ref stringBuilder);
		ParseInt(dictionary, "ground_type", ref target.ground_type, ref stringBuilder);
		ParseInt(dictionary, "castle_field_id", ref target.castle_field_id, ref stringBuilder);
		// is_space and is_sea are read as sbyte values, not bool, so their values must fit a
		// signed byte.
		ParseSbyte(dictionary, "is_space", ref target.is_space, ref stringBuilder);
		ParseSbyte(dictionary, "is_sea", ref target.is_sea, ref stringBuilder);
		ParseInt(dictionary, "view_id", ref target.view_id, ref stringBuilder);
		ParseInt(dictionary, "battle_quest_id", ref target.battle_quest_id, ref stringBuilder);
		ParseInt(dictionary, "daily_begin_day_id", ref target.daily_begin_day_id, ref stringBuilder);
		ParseString(dictionary, "battle_name", ref target.battle_name, ref stringBuilder);
		// Both battle_begin_dt and battle_fin_dt go through ParseLong, so they hold 64-bit values,
		// unlike the int fields above.
		ParseLong(dictionary, "battle_begin_dt", ref target.battle_begin_dt, ref stringBuilder);
		ParseLong(dictionary, "battle_fin_dt", ref target.battle_fin_dt, ref stringBuilder);
		ParseSbyte(dictionary, "is_quest_get_prize", ref target.is_quest_get_prize, ref stringBuilder);
		// rule is a nested record. Its wrapper receives this war dictionary and looks up "rule"
		// itself, so a missing rule adds one error line but does not stop the fields already
		// parsed.
		ParseStruct_SSvBattleQuickRule(dictionary, "rule", ref target.rule, ref stringBuilder);
	}
	/// <summary>
	/// Reads one war record stored under stName in dictionary into target. This is the entry point
	/// when a response holds a single war object rather than a list.
	/// </summary>
	public static void ParseStruct_SSvWarInfo(Dictionary<string, object> dictionary, string stName, ref SSvWarInfo target, ref StringBuilder stringBuilder)
	{
		// The key check is the only validation. A key that exists but holds another type still
		// reaches the cast below.
		if (dictionary.ContainsKey(stName))
		{
			// Assigning a fresh instance before Core runs means the fill never starts from
			// whatever the caller's target held before.
			target = new SSvWarInfo();
			// The value must be a Dictionary<string, object>. Any other type makes this cast throw
			// InvalidCastException instead of logging an error.
			Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarInfo_Core(childDictionary, ref target, ref stringBuilder);
		}
		else
		{
			// target is left untouched here, so after a missing key the caller still sees its
			// previous value, which may be null or default.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a list of war records under stName into a new array. The whole array is replaced,
	/// never appended to.
	/// </summary>
	public static void ParseStructArray_SSvWarInfo(Dictionary<string, object> dictionary, string stName, ref SSvWarInfo[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// The array is sized from the list count, so a list of 3 maps yields a length-3 array,
			// and an empty list yields an empty array rather than null.
			target = new SSvWarInfo[stArray.Count];
			int index = 0;
			// foreach over a List runs in list order, so index tracks the element's position and
			// ends equal to stArray.Count.
			foreach (object stElement in stArray)
			{
				target[index] = new SSvWarInfo();
				Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
				// Passing ref target[index] lets Core write into the array slot itself, whether
				// SSvWarInfo is a value type or a reference type.
				ParseStruct_SSvWarInfo_Core(childDictionary, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a list of lists of war records into a jagged array. Each inner list becomes its own
	/// row, with its own length.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarInfo(Dictionary<string, object> dictionary, string stName, ref SSvWarInfo[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// Only the outer dimension is known here; each row is allocated inside the loop once
			// its inner list is reached.
			target = new SSvWarInfo[stArray.Count][];
			int index = 0;
			// The typed foreach casts every outer element to List<object>, so a non-list element
			// throws InvalidCastException. For example, [[a,b],[]] gives a row of length 2 and a
			// row of length 0.
			foreach (List<object> stArray2 in stArray)
			{
				// Each row is sized from its own inner list, so rows may differ in length and an
				// empty inner list gives an empty row, not null.
				target[index] = new SSvWarInfo[stArray2.Count];
				int index2 = 0;
				foreach (object stElement in stArray2)
				{
					target[index][index2] = new SSvWarInfo();
					Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
					// The same Core fills every cell, so single, list and nested forms of a war
					// record always read the same keys.
					ParseStruct_SSvWarInfo_Core(childDictionary, ref target[index][index2], ref stringBuilder);
					index2++;
				}
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Fills a menu record. Names and disable messages come in as strings, and feature switches
	/// come in as sbyte values.
	/// </summary>
	static void ParseStruct_SSvMenuInfo_Core(Dictionary<string, object> dictionary, ref SSvMenuInfo target, ref StringBuilder stringBuilder)
	{
		ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
		ParseString(dictionary, "alliance_name", ref target.alliance_name, ref stringBuilder);
		ParseString(dictionary, "account_grade", ref target.account_grade, ref stringBuilder);
		ParseInt(dictionary, "user_defeat_rank", ref target.user_defeat_rank, ref stringBuilder);
		// banner is a list of menu banners, while event_banner below is a single one. Both go
		// through the SSvMenuBanner wrappers later in this file, so each logs its own error if
		// absent.
		ParseStructArray_SSvMenuBanner(dictionary, "banner", ref target.banner, ref stringBuilder);
		ParseStruct_SSvMenuBanner(dictionary, "event_banner", ref target.event_banner, ref stringBuilder);
		// event_menu is read as an sbyte array, one value per entry in the list.
		ParseSbyteArray(dictionary, "event_menu", ref target.event_menu, ref stringBuilder);
		ParseSbyte(dictionary, "is_auction", ref target.is_auction, ref stringBuilder);
		// Each is_ switch is followed by a matching _disable_msg string for auction, arena and
		// quick battle; the two are parsed independently, and nothing here links them.
		ParseString(dictionary, "auction_disable_msg", ref target.auction_disable_msg, ref stringBuilder);
		ParseSbyte(dictionary, "is_harvest_all", ref target.is_harvest_all, ref stringBuilder);
		ParseSbyte(dictionary, "is_arena", ref target.is_arena, ref stringBuilder);
		ParseString(dictionary, "arena_disable_msg", ref target.arena_disable_msg, ref stringBuilder);
		ParseSbyte(dictionary, "is_sub_quest", ref target.is_sub_quest, ref stringBuilder);
		ParseSbyte(dictionary, "is_battle_quick", ref target.is_battle_quick, ref stringBuilder);
		ParseString(dictionary, "battle_quick_disable_msg", ref target.battle_quick_disable_msg, ref stringBuilder);
		ParseSbyte(dictionary, "is_serialcode_enable", ref target.is_serialcode_enable, ref stringBuilder);
	}
	/// <summary>
	/// Reads one menu record under stName, following the same check, cast and fill steps as the
	/// other single-record wrappers.
	/// </summary>
	public static void ParseStruct_SSvMenuInfo(Dictionary<string, object> dictionary, string stName, ref SSvMenuInfo target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// A fresh record replaces target before filling, so nothing from an earlier menu
			// carries over.
			target = new SSvMenuInfo();
			Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvMenuInfo_Core(childDictionary, ref target, ref stringBuilder);
		}
		else
		{
			// A missing menu key logs a single line here; no per-field errors are produced,
			// because Core never runs.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a list of menu records into a new array. Each element must itself be a dictionary.
	/// </summary>
	public static void ParseStructArray_SSvMenuInfo(Dictionary<string, object> dictionary, string stName, ref SSvMenuInfo[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// The length comes from the list before any element is cast, so a bad element part-way
			// through throws after the array has already been assigned to target.
			target = new SSvMenuInfo[stArray.Count];
			int index = 0;
			foreach (object stElement in stArray)
			{
				target[index] = new SSvMenuInfo();
				Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
				ParseStruct_SSvMenuInfo_Core(childDictionary, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a jagged array of menu records, one row per inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvMenuInfo(Dictionary<string, object> dictionary, string stName, ref SSvMenuInfo[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// The outer array is assigned to target before any rows are built, so if a row throws,
			// target is left with unfilled null rows.
			target = new SSvMenuInfo[stArray.Count][];
			int index = 0;
			foreach (List<object> stArray2 in stArray)
			{
				target[index] = new SSvMenuInfo[stArray2.Count];
				int index2 = 0;
				foreach (object stElement in stArray2)
				{
					target[index][index2] = new SSvMenuInfo();
					Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
					// Every nested menu cell still runs its own banner parsing, so a missing
					// banner key is logged once for each cell.
					ParseStruct_SSvMenuInfo_Core(childDictionary, ref target[index][index2], ref stringBuilder);
					index2++;
				}
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Fills a menu banner. Here id and event_id are ints, unlike SSvCommonBanner below, whose id
	/// is a string.
	/// </summary>
	static void ParseStruct_SSvMenuBanner_Core(Dictionary<string, object> dictionary, ref SSvMenuBanner target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseString(dictionary, "url", ref target.url, ref stringBuilder);
		ParseString(dictionary, "field", ref target.field, ref stringBuilder);
		ParseInt(dictionary, "event_id", ref target.event_id, ref stringBuilder);
		// banner_url_type is a plain int stored as sent; nothing here checks its range.
		ParseInt(dictionary, "banner_url_type", ref target.banner_url_type, ref stringBuilder);
	}
	/// <summary>
	/// Reads one menu banner. SSvMenuInfo's Core calls this for event_banner with the menu's own
	/// dictionary.
	/// </summary>
	public static void ParseStruct_SSvMenuBanner(Dictionary<string, object> dictionary, string stName, ref SSvMenuBanner target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// A fresh banner is assigned only when the key exists, so an absent event_banner keeps
			// whatever value the menu record had before.
			target = new SSvMenuBanner();
			Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvMenuBanner_Core(childDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a list of menu banners. SSvMenuInfo's Core calls this for banner, so one menu can hold
	/// any number of banners, including zero.
	/// </summary>
	public static void ParseStructArray_SSvMenuBanner(Dictionary<string, object> dictionary, string stName, ref SSvMenuBanner[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// An empty banner list gives a zero-length array, which callers can tell apart from a
			// missing key that leaves target unchanged.
			target = new SSvMenuBanner[stArray.Count];
			int index = 0;
			foreach (object stElement in stArray)
			{
				target[index] = new SSvMenuBanner();
				Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
				ParseStruct_SSvMenuBanner_Core(childDictionary, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a jagged array of menu banners; each inner list becomes one row.
	/// </summary>
	public static void ParseStructArrayArray_SSvMenuBanner(Dictionary<string, object> dictionary, string stName, ref SSvMenuBanner[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvMenuBanner[stArray.Count][];
			int index = 0;
			foreach (List<object> stArray2 in stArray)
			{
				// Row lengths follow each inner list, so [[b1],[b2,b3]] gives rows of length 1 and
				// 2.
				target[index] = new SSvMenuBanner[stArray2.Count];
				int index2 = 0;
				foreach (object stElement in stArray2)
				{
					target[index][index2] = new SSvMenuBanner();
					Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
					ParseStruct_SSvMenuBanner_Core(childDictionary, ref target[index][index2], ref stringBuilder);
					index2++;
				}
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Fills a common banner. Its id goes through ParseString, so a numeric id in the data depends
	/// on how that helper handles non-string values.
	/// </summary>
	static void ParseStruct_SSvCommonBanner_Core(Dictionary<string, object> dictionary, ref SSvCommonBanner target, ref StringBuilder stringBuilder)
	{
		ParseString(dictionary, "id", ref target.id, ref stringBuilder);
		ParseString(dictionary, "url", ref target.url, ref stringBuilder);
		ParseString(dictionary, "field", ref target.field, ref stringBuilder);
		ParseInt(dictionary, "banner_url_type", ref target.banner_url_type, ref stringBuilder);
	}
	/// <summary>
	/// Reads one common banner under stName; a missing key logs an error and leaves target as it
	/// was.
	/// </summary>
	public static void ParseStruct_SSvCommonBanner(Dictionary<string, object> dictionary, string stName, ref SSvCommonBanner target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// The fresh instance is made before the cast below, so if that cast throws, target has
			// already been replaced.
			target = new SSvCommonBanner();
			Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvCommonBanner_Core(childDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a list of common banners into a new array, filling each slot in place through ref.
	/// </summary>
	public static void ParseStructArray_SSvCommonBanner(Dictionary<string, object> dictionary, string stName, ref SSvCommonBanner[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvCommonBanner[stArray.Count];
			int index = 0;
			foreach (object stElement in stArray)
			{
				target[index] = new SSvCommonBanner();
				Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
				ParseStruct_SSvCommonBanner_Core(childDictionary, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a jagged array of common banners, one row per inner list, in list order.
	/// </summary>
	public static void ParseStructArrayArray_SSvCommonBanner(Dictionary<string, object> dictionary, string stName, ref SSvCommonBanner[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvCommonBanner[stArray.Count][];
			int index = 0;
			foreach (List<object> stArray2 in stArray)
			{
				target[index] = new SSvCommonBanner[stArray2.Count];
				int index2 = 0;
				foreach (object stElement in stArray2)
				{
					target[index][index2] = new SSvCommonBanner();
					Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
					ParseStruct_SSvCommonBanner_Core(childDictionary, ref target[index][index2], ref stringBuilder);
					index2++;
				}
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Fills an epilogue: a message string, then its list of backgrounds through the
	/// SSvEpilogueBackground array wrapper further down this file.
	/// </summary>
	static void ParseStruct_SSvEpilogue_Core(Dictionary<string, object> dictionary, ref SSvEpilogue target, ref StringBuilder stringBuilder)
	{
		ParseString(dictionary, "msg", ref target.msg, ref stringBuilder);
		// The backgrounds are looked up under bg inside the epilogue's own dictionary, so a
		// missing bg logs an error and leaves target.bg unchanged while msg is still set.
		ParseStructArray_SSvEpilogueBackground(dictionary, "bg", ref target.bg, ref stringBuilder);
	}
	/// <summary>
	/// Reads one epilogue record under stName, then fills its message and backgrounds.
	/// </summary>
	public static void ParseStruct_SSvEpilogue(Dictionary<string, object> dictionary, string stName, ref SSvEpilogue target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEpilogue();
			Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEpilogue_Core(childDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a list of epilogues. Each one parses its own bg list, giving a nested array of
	/// backgrounds per element.
	/// </summary>
	public static void ParseStructArray_SSvEpilogue(Dictionary<string, object> dictionary, string stName, ref SSvEpilogue[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// Array length equals the list count, so each epilogue keeps its list position as its
			// array index.
			target = new SSvEpilogue[stArray.Count];
			int index = 0;
			foreach (object stElement in stArray)
			{
				target[index] = new SSvEpilogue();
				Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
				ParseStruct_SSvEpilogue_Core(childDictionary, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a jagged array of epilogues, one row per inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvEpilogue(Dictionary<string, object> dictionary, string stName, ref SSvEpilogue[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvEpilogue[stArray.Count][];
			int index = 0;
			// Each outer element must be a List<object>; a dictionary in that position throws
			// during the foreach cast.
			foreach (List<object> stArray2 in stArray)
			{
				target[index] = new SSvEpilogue[stArray2.Count];
				int index2 = 0;
				foreach (object stElement in stArray2)
				{
					target[index][index2] = new SSvEpilogue();
					Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
					ParseStruct_SSvEpilogue_Core(childDictionary, ref target[index][index2], ref stringBuilder);
					index2++;
				}
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Fills a background with two ints, id and idx. Both are stored as sent, and nothing here
	/// checks that idx matches the element's array position.
	/// </summary>
	static void ParseStruct_SSvEpilogueBackground_Core(Dictionary<string, object> dictionary, ref SSvEpilogueBackground target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseInt(dictionary, "idx", ref target.idx, ref stringBuilder);
	}
	/// <summary>
	/// Reads one background under stName. Epilogue parsing uses the array form instead, but this
	/// single form follows the same steps.
	/// </summary>
	public static void ParseStruct_SSvEpilogueBackground(Dictionary<string, object> dictionary, string stName, ref SSvEpilogueBackground target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEpilogueBackground();
			Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEpilogueBackground_Core(childDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a list of backgrounds. This is the form SSvEpilogue's Core calls for bg.
	/// </summary>
	public static void ParseStructArray_SSvEpilogueBackground(Dictionary<string, object> dictionary, string stName, ref SSvEpilogueBackground[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// An empty bg list yields a zero-length array, so an epilogue can have no backgrounds
			// without logging an error.
			target = new SSvEpilogueBackground[stArray.Count];
			int index = 0;
			foreach (object stElement in stArray)
			{
				target[index] = new SSvEpilogueBackground();
				Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
				ParseStruct_SSvEpilogueBackground_Core(childDictionary, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a jagged array of backgrounds, one row per inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvEpilogueBackground(Dictionary<string, object> dictionary, string stName, ref SSvEpilogueBackground[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvEpilogueBackground[stArray.Count][];
			int index = 0;
			foreach (List<object> stArray2 in stArray)
			{
				target[index] = new SSvEpilogueBackground[stArray2.Count];
				int index2 = 0;
				foreach (object stElement in stArray2)
				{
					target[index][index2] = new SSvEpilogueBackground();
					Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
					ParseStruct_SSvEpilogueBackground_Core(childDictionary, ref target[index][index2], ref stringBuilder);
					index2++;
				}
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Fills a help link with an int type and a string url. The two keys are parsed independently,
	/// so one can be set while the other logs an error.
	/// </summary>
	static void ParseStruct_SSvHelpUrl_Core(Dictionary<string, object> dictionary, ref SSvHelpUrl target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
		ParseString(dictionary, "url", ref target.url, ref stringBuilder);
	}
	/// <summary>
	/// Reads one help link under stName, or logs "convert error" with that key.
	/// </summary>
	public static void ParseStruct_SSvHelpUrl(Dictionary<string, object> dictionary, string stName, ref SSvHelpUrl target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvHelpUrl();
			Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvHelpUrl_Core(childDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a list of help links, one filled record per list element, in list order.
	/// </summary>
	public static void ParseStructArray_SSvHelpUrl(Dictionary<string, object> dictionary, string stName, ref SSvHelpUrl[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvHelpUrl[stArray.Count];
			int index = 0;
			foreach (object stElement in stArray)
			{
				target[index] = new SSvHelpUrl();
				Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
				ParseStruct_SSvHelpUrl_Core(childDictionary, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a jagged array of help links; rows follow the inner lists and may be empty.
	/// </summary>
	public static void ParseStructArrayArray_SSvHelpUrl(Dictionary<string, object> dictionary, string stName, ref SSvHelpUrl[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvHelpUrl[stArray.Count][];
			int index = 0;
			foreach (List<object> stArray2 in stArray)
			{
				target[index] = new SSvHelpUrl[stArray2.Count];
				int index2 = 0;
				foreach (object stElement in stArray2)
				{
					target[index][index2] = new SSvHelpUrl();
					Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
					ParseStruct_SSvHelpUrl_Core(childDictionary, ref target[index][index2], ref stringBuilder);
					index2++;
				}
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Fills a calling record: subject and msg as strings, chara_id and dest_type as ints. Each is
	/// copied as sent, with no lookup of what the ids refer to.
	/// </summary>
	static void ParseStruct_SSvCalling_Core(Dictionary<string, object> dictionary, ref SSvCalling target, ref StringBuilder stringBuilder)
	{
		ParseString(dictionary, "subject", ref target.subject, ref stringBuilder);
		ParseInt(dictionary, "chara_id", ref target.chara_id, ref stringBuilder);
		ParseString(dictionary, "msg", ref target.msg, ref stringBuilder);
		ParseInt(dictionary, "dest_type", ref target.dest_type, ref stringBuilder);
	}
	/// <summary>
	/// Reads one calling record under stName, replacing target only when the key exists.
	/// </summary>
	public static void ParseStruct_SSvCalling(Dictionary<string, object> dictionary, string stName, ref SSvCalling target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvCalling();
			Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvCalling_Core(childDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a list of calling records into a new array, replacing any array target held before.
	/// </summary>
	public static void ParseStructArray_SSvCalling(Dictionary<string, object> dictionary, string stName, ref SSvCalling[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// With 0 elements the loop body never runs, and target becomes an empty array.
			target = new SSvCalling[stArray.Count];
			int index = 0;
			foreach (object stElement in stArray)
			{
				target[index] = new SSvCalling();
				Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
				ParseStruct_SSvCalling_Core(childDictionary, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a jagged array of calling records, one row per inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvCalling(Dictionary<string, object> dictionary, string stName, ref SSvCalling[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvCalling[stArray.Count][];
			int index = 0;
			foreach (List<object> stArray2 in stArray)
			{
				target[index] = new SSvCalling[stArray2.Count];
				int index2 = 0;
				foreach (object stElement in stArray2)
				{
					target[index][index2] = new SSvCalling();
					Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
					ParseStruct_SSvCalling_Core(childDictionary, ref target[index][index2], ref stringBuilder);
					index2++;
				}
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Fills a shop item's base data with just two ints, id and price. Price is stored as sent, so
	/// a negative or zero value passes through unchanged.
	/// </summary>
	static void ParseStruct_SSvCpShopItemBaseData_Core(Dictionary<string, object> dictionary, ref SSvCpShopItemBaseData target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseInt(dictionary, "price", ref target.price, ref stringBuilder);
	}
	/// <summary>
	/// Reads one shop item base record under stName.
	/// </summary>
	public static void ParseStruct_SSvCpShopItemBaseData(Dictionary<string, object> dictionary, string stName, ref SSvCpShopItemBaseData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvCpShopItemBaseData();
			Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvCpShopItemBaseData_Core(childDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a list of shop item base records into a new array, in list order.
	/// </summary>
	public static void ParseStructArray_SSvCpShopItemBaseData(Dictionary<string, object> dictionary, string stName, ref SSvCpShopItemBaseData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvCpShopItemBaseData[stArray.Count];
			int index = 0;
			foreach (object stElement in stArray)
			{
				target[index] = new SSvCpShopItemBaseData();
				Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
				ParseStruct_SSvCpShopItemBaseData_Core(childDictionary, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a jagged array of shop item base records, one row per inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvCpShopItemBaseData(Dictionary<string, object> dictionary, string stName, ref SSvCpShopItemBaseData[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvCpShopItemBaseData[stArray.Count][];
			int index = 0;
			foreach (List<object> stArray2 in stArray)
			{
				target[index] = new SSvCpShopItemBaseData[stArray2.Count];
				int index2 = 0;
				foreach (object stElement in stArray2)
				{
					target[index][index2] = new SSvCpShopItemBaseData();
					Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
					ParseStruct_SSvCpShopItemBaseData_Core(childDictionary, ref target[index][index2], ref stringBuilder);
					index2++;
				}
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Fills a shop catalog. The catalog's item list goes through a separate SSvCpShopItems array
	/// wrapper, and the remaining fields are scalars read in key order.
	/// </summary>
	static void ParseStruct_SSvCpShopCatalog_Core(Dictionary<string, object> dictionary, ref SSvCpShopCatalog target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "catalog_id", ref target.catalog_id, ref stringBuilder);
		ParseInt(dictionary, "category", ref target.category, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
		ParseString(dictionary, "sales_msg", ref target.sales_msg, ref stringBuilder);
		ParseString(dictionary, "msg", ref target.msg, ref stringBuilder);
		// items is parsed from the catalog's own dictionary, so a missing items key logs one error
		// while the other catalog fields are still read.
		ParseStructArray_SSvCpShopItems(dictionary, "items", ref target.items, ref stringBuilder);
		ParseSbyte(dictionary, "is_remain_disp", ref target.is_remain_disp, ref stringBuilder);
		ParseString(dictionary, "status", ref target.status, ref stringBuilder);
		// tm goes through ParseLong, and is_tm_warn right after is a separate sbyte; nothing here
		// computes one from the other.
		ParseLong(dictionary, "tm", ref target.tm, ref stringBuilder);
		ParseSbyte(dictionary, "is_tm_warn", ref target.is_tm_warn, ref stringBuilder);
		// num and remain_msg are both read as sent. The int count and its message string are not
		// checked against each other.
		ParseInt(dictionary, "num", ref target.num, ref stringBuilder);
		ParseString(dictionary, "remain_msg", ref target.remain_msg, ref stringBuilder);
	}
	/// <summary>
	/// Reads one shop catalog under stName, or logs the missing key and leaves target as it was.
	/// </summary>
	public static void ParseStruct_SSvCpShopCatalog(Dictionary<string, object> dictionary, string stName, ref SSvCpShopCatalog target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvCpShopCatalog();
			Dictionary<string, object> childDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvCpShopCatalog_Core(childDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a list of shop catalogs. Each element runs the full catalog Core, including its nested
	/// items list.
	/// </summary>
	public static void ParseStructArray_SSvCpShopCatalog(Dictionary<string, object> dictionary, string stName, ref SSvCpShopCatalog[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// The array length matches the list count, so catalog order in the response is kept in
			// the array.
			target = new SSvCpShopCatalog[stArray.Count];
			int index = 0;
			foreach (object stElement in stArray)
			{
				target[index] = new SSvCpShopCatalog();
				Dictionary<string, object> childDictionary = (Dictionary<string, object>)stElement;
				// Errors from every catalog, including nested item errors, go into the same
				// stringBuilder, so one missing key across 5 catalogs gives 5 lines.
				ParseStruct_SSvCpShopCatalog_Core(childDictionary, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
}
