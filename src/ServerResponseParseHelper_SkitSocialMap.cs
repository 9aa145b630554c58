/*
 * Turns a decoded response, held as nested Dictionary<string, object> and List<object> values,
 * into typed skill-level, skit and social-map records. Each record type gets a private Core method
 * that reads its fields by key through ParseInt, ParseLong, ParseString or a nested Parse call.
 * Public wrappers look up a named key and produce one record, an array of records or a jagged
 * array of records, and send each element through that same Core. All wrappers share one rule:
 * when the key is absent they append "convert error " plus the key to the caller's StringBuilder
 * and leave target untouched, so the builder gathers a report of missing keys across a whole
 * parse. Records nest, so the SSvSkit and the social-map user and alliance parsers pass the same
 * dictionary and builder down to the wrappers for their parts.
 */
using System.Collections.Generic;
using System.Text;


public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Fills a jagged array from a list of lists stored under stName. The outer array gets one slot
	/// per inner list and each inner array one slot per element, and every element is a dictionary
	/// handed to ParseStruct_SSvSkillGrowRarityBaseData_Core. For [[a, b], [], [c]] the result has
	/// rows of length 2, 0 and 1. An empty outer list yields a zero-length array rather than
	/// leaving target as it was.
	/// </summary>
	public static void ParseStructArrayArray_SSvSkillGrowRarityBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSkillGrowRarityBaseData[][] target, ref StringBuilder stringBuilder)
	{
		// ContainsKey is the only guard. A present key whose value is not a List<object> throws
		// InvalidCastException at the cast below, and a null value throws when Count is read.
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List1 = (List<object>)dictionary[stName];
			// The whole jagged array is replaced before any row is built. If parsing throws
			// partway, target already points at the new array, and rows not yet reached are still
			// null.
			target = new SSvSkillGrowRarityBaseData[_List1.Count][];
			int _ArrayIndex1 = 0;
			// The foreach declares List<object>, so each outer element is cast as it is read, and
			// an element of any other type throws InvalidCastException.
			foreach (List<object> _List2 in _List1)
			{
				// _ArrayIndex1 advances once per inner list, empty ones included, so row i of
				// target matches position i of the source list.
				target[_ArrayIndex1] = new SSvSkillGrowRarityBaseData[_List2.Count];
				int _ArrayIndex2 = 0;
				foreach (object _Object in _List2)
				{
					// A fresh instance is stored before the Core call fills it through a ref to
					// the array slot. Fields the Core step does not set keep the values a new
					// instance starts with.
					target[_ArrayIndex1][_ArrayIndex2] = new SSvSkillGrowRarityBaseData();
					Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
					ParseStruct_SSvSkillGrowRarityBaseData_Core(_Dictionary, ref target[_ArrayIndex1][_ArrayIndex2], ref stringBuilder);
					_ArrayIndex2++;
				}
				_ArrayIndex1++;
			}
		}
		else
		{
			// Missing key: target keeps whatever it held before the call, null included, and the
			// only trace is this line in the shared log; nothing is thrown.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads the four SSvSkillLevelInfo fields from one element dictionary, each under its own key
	/// through ParseInt. It takes the element dictionary itself rather than a parent and a key, so
	/// it has no missing-key check of its own. It is shared by the single, array and jagged
	/// wrappers below, so a change to the keys here applies to all three.
	/// </summary>
	private static void ParseStruct_SSvSkillLevelInfo_Core(Dictionary<string, object> dictionary, ref SSvSkillLevelInfo target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseInt(dictionary, "lv", ref target.lv, ref stringBuilder);
		ParseInt(dictionary, "exp_min", ref target.exp_min, ref stringBuilder);
		ParseInt(dictionary, "exp_max", ref target.exp_max, ref stringBuilder);
	}

	/// <summary>
	/// Looks up stName in the parent dictionary and, when it is found, parses the nested dictionary
	/// under it as one SSvSkillLevelInfo.
	/// </summary>
	public static void ParseStruct_SSvSkillLevelInfo(Dictionary<string, object> dictionary, string stName, ref SSvSkillLevelInfo target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// target is reassigned before parsing, so whatever it held is discarded once the key
			// is present, even if fields inside the nested dictionary turn out to be missing.
			target = new SSvSkillLevelInfo();
			// The value under stName must itself be a Dictionary<string, object>; any other type
			// throws InvalidCastException here.
			Dictionary<string, object> _Dictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvSkillLevelInfo_Core(_Dictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Array form: one SSvSkillLevelInfo per element of the List&lt;object&gt; under stName, kept
	/// in list order. A list of three dictionaries gives a three-slot array filled at indexes 0, 1
	/// and 2.
	/// </summary>
	public static void ParseStructArray_SSvSkillLevelInfo(Dictionary<string, object> dictionary, string stName, ref SSvSkillLevelInfo[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List = (List<object>)dictionary[stName];
			// Sizing the array from Count up front lets the loop fill slots by a running index. An
			// empty list gives a zero-length array, and target is still replaced.
			target = new SSvSkillLevelInfo[_List.Count];
			int _ArrayIndex = 0;
			foreach (object _Object in _List)
			{
				target[_ArrayIndex] = new SSvSkillLevelInfo();
				// Each list element must be a dictionary. A non-dictionary element throws
				// InvalidCastException, and a null element casts to null and is passed on to the
				// Core step as null.
				Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
				ParseStruct_SSvSkillLevelInfo_Core(_Dictionary, ref target[_ArrayIndex], ref stringBuilder);
				_ArrayIndex++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged form of the SSvSkillLevelInfo wrapper, with one row per inner list, laid out the same
	/// way as the rarity parser at the top of the file.
	/// </summary>
	public static void ParseStructArrayArray_SSvSkillLevelInfo(Dictionary<string, object> dictionary, string stName, ref SSvSkillLevelInfo[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List1 = (List<object>)dictionary[stName];
			target = new SSvSkillLevelInfo[_List1.Count][];
			int _ArrayIndex1 = 0;
			// Each outer element is cast to List<object> by the foreach, so mixing lists and
			// dictionaries at this level throws.
			foreach (List<object> _List2 in _List1)
			{
				target[_ArrayIndex1] = new SSvSkillLevelInfo[_List2.Count];
				int _ArrayIndex2 = 0;
				foreach (object _Object in _List2)
				{
					target[_ArrayIndex1][_ArrayIndex2] = new SSvSkillLevelInfo();
					Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
					ParseStruct_SSvSkillLevelInfo_Core(_Dictionary, ref target[_ArrayIndex1][_ArrayIndex2], ref stringBuilder);
					_ArrayIndex2++;
				}
				_ArrayIndex1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads id through ParseLong, while the SSvSkitActor and SSvSkitScript Core methods read
	/// theirs through ParseInt. Because ref arguments must match the field type exactly, these id
	/// calls cannot be swapped between the methods.
	/// </summary>
	private static void ParseStruct_SSvSkitMessage_Core(Dictionary<string, object> dictionary, ref SSvSkitMessage target, ref StringBuilder stringBuilder)
	{
		ParseLong(dictionary, "id", ref target.id, ref stringBuilder);
		ParseString(dictionary, "body", ref target.body, ref stringBuilder);
	}

	/// <summary>
	/// Single-record wrapper for SSvSkitMessage. A missing stName leaves target unchanged and logs
	/// one line.
	/// </summary>
	public static void ParseStruct_SSvSkitMessage(Dictionary<string, object> dictionary, string stName, ref SSvSkitMessage target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvSkitMessage();
			Dictionary<string, object> _Dictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvSkitMessage_Core(_Dictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Array wrapper for SSvSkitMessage; each element of the list becomes one record at the same
	/// index.
	/// </summary>
	public static void ParseStructArray_SSvSkitMessage(Dictionary<string, object> dictionary, string stName, ref SSvSkitMessage[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List = (List<object>)dictionary[stName];
			target = new SSvSkitMessage[_List.Count];
			int _ArrayIndex = 0;
			foreach (object _Object in _List)
			{
				target[_ArrayIndex] = new SSvSkitMessage();
				Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
				ParseStruct_SSvSkitMessage_Core(_Dictionary, ref target[_ArrayIndex], ref stringBuilder);
				_ArrayIndex++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged wrapper for SSvSkitMessage; row and column positions mirror the nested source lists.
	/// </summary>
	public static void ParseStructArrayArray_SSvSkitMessage(Dictionary<string, object> dictionary, string stName, ref SSvSkitMessage[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List1 = (List<object>)dictionary[stName];
			target = new SSvSkitMessage[_List1.Count][];
			int _ArrayIndex1 = 0;
			foreach (List<object> _List2 in _List1)
			{
				target[_ArrayIndex1] = new SSvSkitMessage[_List2.Count];
				int _ArrayIndex2 = 0;
				foreach (object _Object in _List2)
				{
					target[_ArrayIndex1][_ArrayIndex2] = new SSvSkitMessage();
					Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
					ParseStruct_SSvSkitMessage_Core(_Dictionary, ref target[_ArrayIndex1][_ArrayIndex2], ref stringBuilder);
					_ArrayIndex2++;
				}
				_ArrayIndex1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Uses the same keys as SSvSkitMessage, id and body, but reads id as an int.
	/// </summary>
	private static void ParseStruct_SSvSkitActor_Core(Dictionary<string, object> dictionary, ref SSvSkitActor target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseString(dictionary, "body", ref target.body, ref stringBuilder);
	}

	/// <summary>
	/// Single-record wrapper for SSvSkitActor, with the same missing-key handling as the other
	/// wrappers.
	/// </summary>
	public static void ParseStruct_SSvSkitActor(Dictionary<string, object> dictionary, string stName, ref SSvSkitActor target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvSkitActor();
			Dictionary<string, object> _Dictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvSkitActor_Core(_Dictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	public static void ParseStructArray_SSvSkitActor(Dictionary<string, object> dictionary, string stName, ref SSvSkitActor[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List = (List<object>)dictionary[stName];
			target = new SSvSkitActor[_List.Count];
			int _ArrayIndex = 0;
			foreach (object _Object in _List)
			{
				target[_ArrayIndex] = new SSvSkitActor();
				Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
				ParseStruct_SSvSkitActor_Core(_Dictionary, ref target[_ArrayIndex], ref stringBuilder);
				_ArrayIndex++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	public static void ParseStructArrayArray_SSvSkitActor(Dictionary<string, object> dictionary, string stName, ref SSvSkitActor[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List1 = (List<object>)dictionary[stName];
			target = new SSvSkitActor[_List1.Count][];
			int _ArrayIndex1 = 0;
			foreach (List<object> _List2 in _List1)
			{
				target[_ArrayIndex1] = new SSvSkitActor[_List2.Count];
				int _ArrayIndex2 = 0;
				foreach (object _Object in _List2)
				{
					target[_ArrayIndex1][_ArrayIndex2] = new SSvSkitActor();
					Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
					ParseStruct_SSvSkitActor_Core(_Dictionary, ref target[_ArrayIndex1][_ArrayIndex2], ref stringBuilder);
					_ArrayIndex2++;
				}
				_ArrayIndex1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads id, body and title, in that order, from one element dictionary.
	/// </summary>
	private static void ParseStruct_SSvSkitScript_Core(Dictionary<string, object> dictionary, ref SSvSkitScript target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseString(dictionary, "body", ref target.body, ref stringBuilder);
		ParseString(dictionary, "title", ref target.title, ref stringBuilder);
	}

	public static void ParseStruct_SSvSkitScript(Dictionary<string, object> dictionary, string stName, ref SSvSkitScript target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvSkitScript();
			Dictionary<string, object> _Dictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvSkitScript_Core(_Dictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Array wrapper for SSvSkitScript. SSvSkit's Core calls it with the key "skit_list".
	/// </summary>
	public static void ParseStructArray_SSvSkitScript(Dictionary<string, object> dictionary, string stName, ref SSvSkitScript[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List = (List<object>)dictionary[stName];
			target = new SSvSkitScript[_List.Count];
			int _ArrayIndex = 0;
			foreach (object _Object in _List)
			{
				target[_ArrayIndex] = new SSvSkitScript();
				Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
				ParseStruct_SSvSkitScript_Core(_Dictionary, ref target[_ArrayIndex], ref stringBuilder);
				_ArrayIndex++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	public static void ParseStructArrayArray_SSvSkitScript(Dictionary<string, object> dictionary, string stName, ref SSvSkitScript[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List1 = (List<object>)dictionary[stName];
			target = new SSvSkitScript[_List1.Count][];
			int _ArrayIndex1 = 0;
			foreach (List<object> _List2 in _List1)
			{
				target[_ArrayIndex1] = new SSvSkitScript[_List2.Count];
				int _ArrayIndex2 = 0;
				foreach (object _Object in _List2)
				{
					target[_ArrayIndex1][_ArrayIndex2] = new SSvSkitScript();
					Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
					ParseStruct_SSvSkitScript_Core(_Dictionary, ref target[_ArrayIndex1][_ArrayIndex2], ref stringBuilder);
					_ArrayIndex2++;
				}
				_ArrayIndex1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// An SSvSkit is built entirely from three lists found in its own dictionary, each parsed by
	/// the array wrappers above. Each wrapper checks its own key, so a skit dictionary lacking all
	/// three adds three "convert error" lines and leaves all three array fields as the new instance
	/// had them.
	/// </summary>
	private static void ParseStruct_SSvSkit_Core(Dictionary<string, object> dictionary, ref SSvSkit target, ref StringBuilder stringBuilder)
	{
		// These calls take the skit dictionary as the parent and a key, not an element dictionary,
		// which is why they go through the public array wrappers rather than the Core methods.
		ParseStructArray_SSvSkitMessage(dictionary, "message_list", ref target.message_list, ref stringBuilder);
		ParseStructArray_SSvSkitActor(dictionary, "name_list", ref target.name_list, ref stringBuilder);
		ParseStructArray_SSvSkitScript(dictionary, "skit_list", ref target.skit_list, ref stringBuilder);
	}

	/// <summary>
	/// Entry point for one SSvSkit. target is replaced with a new instance first, and the nested
	/// array parsers then write into its fields through refs.
	/// </summary>
	public static void ParseStruct_SSvSkit(Dictionary<string, object> dictionary, string stName, ref SSvSkit target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvSkit();
			Dictionary<string, object> _Dictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvSkit_Core(_Dictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Array of SSvSkit records. Each element triggers three nested array parses, so one missing
	/// list inside an element logs a line without stopping the others.
	/// </summary>
	public static void ParseStructArray_SSvSkit(Dictionary<string, object> dictionary, string stName, ref SSvSkit[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List = (List<object>)dictionary[stName];
			target = new SSvSkit[_List.Count];
			int _ArrayIndex = 0;
			foreach (object _Object in _List)
			{
				target[_ArrayIndex] = new SSvSkit();
				Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
				ParseStruct_SSvSkit_Core(_Dictionary, ref target[_ArrayIndex], ref stringBuilder);
				_ArrayIndex++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Each SSvSkit in the jagged result runs three array parses of its own. The log can therefore
	/// gain up to three lines per element, on top of any line for stName itself.
	/// </summary>
	public static void ParseStructArrayArray_SSvSkit(Dictionary<string, object> dictionary, string stName, ref SSvSkit[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List1 = (List<object>)dictionary[stName];
			target = new SSvSkit[_List1.Count][];
			int _ArrayIndex1 = 0;
			foreach (List<object> _List2 in _List1)
			{
				target[_ArrayIndex1] = new SSvSkit[_List2.Count];
				int _ArrayIndex2 = 0;
				foreach (object _Object in _List2)
				{
					target[_ArrayIndex1][_ArrayIndex2] = new SSvSkit();
					Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
					ParseStruct_SSvSkit_Core(_Dictionary, ref target[_ArrayIndex1][_ArrayIndex2], ref stringBuilder);
					_ArrayIndex2++;
				}
				_ArrayIndex1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// SSvSkitTable holds two ints, skit_phase and skit_id, read in that order through ParseInt.
	/// </summary>
	private static void ParseStruct_SSvSkitTable_Core(Dictionary<string, object> dictionary, ref SSvSkitTable target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "skit_phase", ref target.skit_phase, ref stringBuilder);
		ParseInt(dictionary, "skit_id", ref target.skit_id, ref stringBuilder);
	}

	public static void ParseStruct_SSvSkitTable(Dictionary<string, object> dictionary, string stName, ref SSvSkitTable target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvSkitTable();
			Dictionary<string, object> _Dictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvSkitTable_Core(_Dictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Array wrapper for SSvSkitTable, built the same way as the other array wrappers.
	/// </summary>
	public static void ParseStructArray_SSvSkitTable(Dictionary<string, object> dictionary, string stName, ref SSvSkitTable[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List = (List<object>)dictionary[stName];
			target = new SSvSkitTable[_List.Count];
			int _ArrayIndex = 0;
			foreach (object _Object in _List)
			{
				target[_ArrayIndex] = new SSvSkitTable();
				Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
				ParseStruct_SSvSkitTable_Core(_Dictionary, ref target[_ArrayIndex], ref stringBuilder);
				_ArrayIndex++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	public static void ParseStructArrayArray_SSvSkitTable(Dictionary<string, object> dictionary, string stName, ref SSvSkitTable[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List1 = (List<object>)dictionary[stName];
			target = new SSvSkitTable[_List1.Count][];
			int _ArrayIndex1 = 0;
			foreach (List<object> _List2 in _List1)
			{
				target[_ArrayIndex1] = new SSvSkitTable[_List2.Count];
				int _ArrayIndex2 = 0;
				foreach (object _Object in _List2)
				{
					target[_ArrayIndex1][_ArrayIndex2] = new SSvSkitTable();
					Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
					ParseStruct_SSvSkitTable_Core(_Dictionary, ref target[_ArrayIndex1][_ArrayIndex2], ref stringBuilder);
					_ArrayIndex2++;
				}
				_ArrayIndex1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads fourteen scalar fields and one nested SSvSocialMapFeed from one user dictionary,
	/// sending each scalar to ParseInt or ParseString by field type. The feed goes through the
	/// public single-record wrapper rather than the Core, because it sits under its own key inside
	/// this dictionary.
	/// </summary>
	private static void ParseStruct_SSvSocialMapUser_Core(Dictionary<string, object> dictionary, ref SSvSocialMapUser target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
		ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
		ParseString(dictionary, "base_name", ref target.base_name, ref stringBuilder);
		ParseInt(dictionary, "user_icon_id", ref target.user_icon_id, ref stringBuilder);
		ParseInt(dictionary, "battle_level", ref target.battle_level, ref stringBuilder);
		ParseInt(dictionary, "faction_id", ref target.faction_id, ref stringBuilder);
		ParseInt(dictionary, "alliance_id", ref target.alliance_id, ref stringBuilder);
		ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
		ParseString(dictionary, "alliance_name", ref target.alliance_name, ref stringBuilder);
		ParseInt(dictionary, "country_id", ref target.country_id, ref stringBuilder);
		ParseInt(dictionary, "familiarity", ref target.familiarity, ref stringBuilder);
		ParseInt(dictionary, "flag_active", ref target.flag_active, ref stringBuilder);
		ParseInt(dictionary, "flag_recruit", ref target.flag_recruit, ref stringBuilder);
		ParseInt(dictionary, "is_already_visit", ref target.is_already_visit, ref stringBuilder);
		// If the user dictionary has no feed key, this logs "convert error feed" and keeps the
		// feed value the fresh user instance started with. If the key is present, the feed field
		// is replaced by a new SSvSocialMapFeed.
		ParseStruct_SSvSocialMapFeed(dictionary, "feed", ref target.feed, ref stringBuilder);
	}

	public static void ParseStruct_SSvSocialMapUser(Dictionary<string, object> dictionary, string stName, ref SSvSocialMapUser target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvSocialMapUser();
			Dictionary<string, object> _Dictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvSocialMapUser_Core(_Dictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Array of SSvSocialMapUser records; each element runs the full fifteen-field Core, including
	/// its own feed lookup.
	/// </summary>
	public static void ParseStructArray_SSvSocialMapUser(Dictionary<string, object> dictionary, string stName, ref SSvSocialMapUser[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List = (List<object>)dictionary[stName];
			target = new SSvSocialMapUser[_List.Count];
			int _ArrayIndex = 0;
			foreach (object _Object in _List)
			{
				target[_ArrayIndex] = new SSvSocialMapUser();
				Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
				ParseStruct_SSvSocialMapUser_Core(_Dictionary, ref target[_ArrayIndex], ref stringBuilder);
				_ArrayIndex++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged wrapper for SSvSocialMapUser; empty inner lists give zero-length rows.
	/// </summary>
	public static void ParseStructArrayArray_SSvSocialMapUser(Dictionary<string, object> dictionary, string stName, ref SSvSocialMapUser[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List1 = (List<object>)dictionary[stName];
			target = new SSvSocialMapUser[_List1.Count][];
			int _ArrayIndex1 = 0;
			foreach (List<object> _List2 in _List1)
			{
				target[_ArrayIndex1] = new SSvSocialMapUser[_List2.Count];
				int _ArrayIndex2 = 0;
				foreach (object _Object in _List2)
				{
					target[_ArrayIndex1][_ArrayIndex2] = new SSvSocialMapUser();
					Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
					ParseStruct_SSvSocialMapUser_Core(_Dictionary, ref target[_ArrayIndex1][_ArrayIndex2], ref stringBuilder);
					_ArrayIndex2++;
				}
				_ArrayIndex1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads nine scalar alliance fields plus a nested feed. The alliance name is read here as well
	/// as in the user record, but the two are parsed independently from whatever each dictionary
	/// holds.
	/// </summary>
	private static void ParseStruct_SSvSocialMapAlliance_Core(Dictionary<string, object> dictionary, ref SSvSocialMapAlliance target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
		ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
		ParseInt(dictionary, "alliance_id", ref target.alliance_id, ref stringBuilder);
		ParseString(dictionary, "alliance_name", ref target.alliance_name, ref stringBuilder);
		ParseString(dictionary, "alliance_comment", ref target.alliance_comment, ref stringBuilder);
		ParseInt(dictionary, "alliance_level", ref target.alliance_level, ref stringBuilder);
		ParseInt(dictionary, "alliance_member", ref target.alliance_member, ref stringBuilder);
		ParseInt(dictionary, "alliance_member_max", ref target.alliance_member_max, ref stringBuilder);
		// This is the same wrapper the user parser calls, so a missing feed logs the same "convert
		// error feed" text. The log alone does not show whether a user or an alliance record
		// lacked it.
		ParseStruct_SSvSocialMapFeed(dictionary, "feed", ref target.feed, ref stringBuilder);
		ParseInt(dictionary, "appeal", ref target.appeal, ref stringBuilder);
	}

	public static void ParseStruct_SSvSocialMapAlliance(Dictionary<string, object> dictionary, string stName, ref SSvSocialMapAlliance target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvSocialMapAlliance();
			Dictionary<string, object> _Dictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvSocialMapAlliance_Core(_Dictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Array wrapper for SSvSocialMapAlliance; one record per list element, in list order.
	/// </summary>
	public static void ParseStructArray_SSvSocialMapAlliance(Dictionary<string, object> dictionary, string stName, ref SSvSocialMapAlliance[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List = (List<object>)dictionary[stName];
			target = new SSvSocialMapAlliance[_List.Count];
			int _ArrayIndex = 0;
			foreach (object _Object in _List)
			{
				target[_ArrayIndex] = new SSvSocialMapAlliance();
				Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
				ParseStruct_SSvSocialMapAlliance_Core(_Dictionary, ref target[_ArrayIndex], ref stringBuilder);
				_ArrayIndex++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	public static void ParseStructArrayArray_SSvSocialMapAlliance(Dictionary<string, object> dictionary, string stName, ref SSvSocialMapAlliance[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List1 = (List<object>)dictionary[stName];
			target = new SSvSocialMapAlliance[_List1.Count][];
			int _ArrayIndex1 = 0;
			foreach (List<object> _List2 in _List1)
			{
				target[_ArrayIndex1] = new SSvSocialMapAlliance[_List2.Count];
				int _ArrayIndex2 = 0;
				foreach (object _Object in _List2)
				{
					target[_ArrayIndex1][_ArrayIndex2] = new SSvSocialMapAlliance();
					Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
					ParseStruct_SSvSocialMapAlliance_Core(_Dictionary, ref target[_ArrayIndex1][_ArrayIndex2], ref stringBuilder);
					_ArrayIndex2++;
				}
				_ArrayIndex1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads nine feed fields. tm goes through ParseLong, making it the only 64-bit field here,
	/// while the other integers go through ParseInt.
	/// </summary>
	private static void ParseStruct_SSvSocialMapFeed_Core(Dictionary<string, object> dictionary, ref SSvSocialMapFeed target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
		ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
		ParseInt(dictionary, "user_icon", ref target.user_icon, ref stringBuilder);
		ParseInt(dictionary, "category", ref target.category, ref stringBuilder);
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseString(dictionary, "msg", ref target.msg, ref stringBuilder);
		ParseInt(dictionary, "like_num", ref target.like_num, ref stringBuilder);
		// ParseLong is required because tm is passed by ref, and a ref argument must match the
		// field's type exactly.
		ParseLong(dictionary, "tm", ref target.tm, ref stringBuilder);
		ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
	}

	/// <summary>
	/// Called by both the user and alliance Core methods with the key "feed", and it can be called
	/// directly with any other key.
	/// </summary>
	public static void ParseStruct_SSvSocialMapFeed(Dictionary<string, object> dictionary, string stName, ref SSvSocialMapFeed target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvSocialMapFeed();
			Dictionary<string, object> _Dictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvSocialMapFeed_Core(_Dictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Array wrapper for SSvSocialMapFeed, for a list of feed dictionaries under stName.
	/// </summary>
	public static void ParseStructArray_SSvSocialMapFeed(Dictionary<string, object> dictionary, string stName, ref SSvSocialMapFeed[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List = (List<object>)dictionary[stName];
			target = new SSvSocialMapFeed[_List.Count];
			int _ArrayIndex = 0;
			foreach (object _Object in _List)
			{
				target[_ArrayIndex] = new SSvSocialMapFeed();
				Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
				ParseStruct_SSvSocialMapFeed_Core(_Dictionary, ref target[_ArrayIndex], ref stringBuilder);
				_ArrayIndex++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged wrapper for SSvSocialMapFeed; row i of target corresponds to inner list i of the
	/// source.
	/// </summary>
	public static void ParseStructArrayArray_SSvSocialMapFeed(Dictionary<string, object> dictionary, string stName, ref SSvSocialMapFeed[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List1 = (List<object>)dictionary[stName];
			target = new SSvSocialMapFeed[_List1.Count][];
			int _ArrayIndex1 = 0;
			foreach (List<object> _List2 in _List1)
			{
				target[_ArrayIndex1] = new SSvSocialMapFeed[_List2.Count];
				int _ArrayIndex2 = 0;
				foreach (object _Object in _List2)
				{
					target[_ArrayIndex1][_ArrayIndex2] = new SSvSocialMapFeed();
					Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
					ParseStruct_SSvSocialMapFeed_Core(_Dictionary, ref target[_ArrayIndex1][_ArrayIndex2], ref stringBuilder);
					_ArrayIndex2++;
				}
				_ArrayIndex1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A two-int record read from cur and max. Nothing here compares the two, so the values pass
	/// through as given.
	/// </summary>
	private static void ParseStruct_SSvSocialPrizeCount_Core(Dictionary<string, object> dictionary, ref SSvSocialPrizeCount target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "cur", ref target.cur, ref stringBuilder);
		ParseInt(dictionary, "max", ref target.max, ref stringBuilder);
	}

	/// <summary>
	/// Single-record wrapper for SSvSocialPrizeCount; a missing stName logs one line and keeps
	/// target as it was.
	/// </summary>
	public static void ParseStruct_SSvSocialPrizeCount(Dictionary<string, object> dictionary, string stName, ref SSvSocialPrizeCount target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvSocialPrizeCount();
			Dictionary<string, object> _Dictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvSocialPrizeCount_Core(_Dictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Array form for SSvSocialPrizeCount: the slot count comes from the list, each element gets a
	/// fresh instance, and then the Core call fills it.
	/// </summary>
	public static void ParseStructArray_SSvSocialPrizeCount(Dictionary<string, object> dictionary, string stName, ref SSvSocialPrizeCount[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> _List = (List<object>)dictionary[stName];
			target = new SSvSocialPrizeCount[_List.Count];
			int _ArrayIndex = 0;
			foreach (object _Object in _List)
			{
				// The Core call below writes through a ref to target[_ArrayIndex], so it fills the
				// array element in place.
				target[_ArrayIndex] = new SSvSocialPrizeCount();
				Dictionary<string, object> _Dictionary = (Dictionary<string, object>)_Object;
				ParseStruct_SSvSocialPrizeCount_Core(_Dictionary, ref target[_ArrayIndex], ref stringBuilder);
				_ArrayIndex++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
}
