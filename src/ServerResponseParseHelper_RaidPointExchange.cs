/*
 * Turns a deserialized response, held as nested string-keyed dictionaries and object lists, into
 * typed record fields for raid ranking, event point, prize and exchange data. Every record type
 * has a private _Core reader and three public entry points: one for a single record, one for an
 * array and one for an array of arrays. The entry points look up stName in the parent dictionary,
 * cast the value, create fresh targets and hand each sub-dictionary to _Core. _Core fills fields
 * through ParseInt, ParseLong, ParseString or other struct parsers from elsewhere in the partial
 * class. One StringBuilder collects every "convert error" line across the whole nested walk.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
#region Struct
	/// <summary>
	/// Reads a list of raid point records stored under stName. The result is a new array sized to
	/// the list, with one record per element in list order. For example, a list of three
	/// dictionaries gives target.Length == 3, and entries 0, 1 and 2 are filled from elements 0, 1
	/// and 2.
	/// </summary>
	public static void ParseStructArray_SSvEventPassiveRaidPointInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveRaidPointInfo[] target, ref System.Text.StringBuilder stringBuilder)
	{
		// A missing key is the only case handled softly. The else branch logs it and leaves target
		// as the caller passed it, which may still be null.
		if (dictionary.ContainsKey(stName))
		{
			// This direct cast assumes the value is a List<object>. Any other shape, including a
			// null value stored under the key, throws here instead of being logged.
			var subDictionaryList = (List<object>)dictionary[stName];
			// An empty list gives a zero-length array, not null, so callers can loop over it
			// without a null check.
			target = new SSvEventPassiveRaidPointInfo[subDictionaryList.Count];

			// listIndex runs in step with the foreach so each parsed record lands in the slot
			// matching its list position.
			int listIndex = 0;
			foreach (object objeSubDictionary in subDictionaryList)
			{
				// A fresh instance is stored before parsing so the slot starts from the type's
				// initial values rather than from anything left in it earlier.
				target[listIndex] = new SSvEventPassiveRaidPointInfo();
				var subDictionary = (Dictionary<string, object>)objeSubDictionary;
				// Passing the slot by ref lets _Core write straight into the stored element
				// instead of into a local copy that would then be lost.
				ParseStruct_SSvEventPassiveRaidPointInfo_Core(subDictionary, ref target[listIndex], ref stringBuilder);
				++listIndex;
			}
		}
		else
		{
			// The message is the fixed prefix plus the key, so a missing "ranking" key logs
			// "convert error ranking". The same builder is shared by all nested calls, so one
			// parse can build up many lines.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a list of lists under stName into a jagged array. Each inner list keeps its own
	/// length; for example, [[a,b],[c]] gives target[0].Length == 2 and target[1].Length == 1.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventPassiveRaidPointInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveRaidPointInfo[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			// Only the outer dimension is allocated here. Each row is created inside the loop once
			// its inner list length is known.
			target = new SSvEventPassiveRaidPointInfo[subDictionaryList.Count][];

			int listIndex1 = 0;
			// The foreach casts every outer element to List<object>. An element that is a
			// dictionary or a scalar throws InvalidCastException.
			foreach (List<object> objeSubDictionaryList2 in subDictionaryList)
			{
				// An empty inner list produces an empty row rather than a null one.
				target[listIndex1] = new SSvEventPassiveRaidPointInfo[objeSubDictionaryList2.Count];
				int listIndex2 = 0;
				foreach (object objeSubDictionary in objeSubDictionaryList2)
				{
					target[listIndex1][listIndex2] = new SSvEventPassiveRaidPointInfo();
					var subDictionary = (Dictionary<string, object>)objeSubDictionary;
					// Reaching the element through both indices by ref makes _Core fill the stored
					// record in place.
					ParseStruct_SSvEventPassiveRaidPointInfo_Core(subDictionary, ref target[listIndex1][listIndex2], ref stringBuilder);
					++listIndex2;
				}
				++listIndex1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Fills the two combo fields from a sub-dictionary the caller has already picked out. This
	/// method does no key check of its own, so the public wrappers must run first to select and
	/// cast the dictionary.
	/// </summary>
	private static void ParseStruct_SSvEventPassiveRaidComboInfo_Core(Dictionary<string, object> dictionary, ref SSvEventPassiveRaidComboInfo target, ref System.Text.StringBuilder stringBuilder)
	{
		// The fields are read one after another and do not depend on each other, so a problem with
		// one key does not stop the next from being read.
		ParseInt(dictionary, "num", ref target.num, ref stringBuilder);
		// limit_tm goes through ParseLong, which keeps it apart from the int fields in this
		// record.
		ParseLong(dictionary, "limit_tm", ref target.limit_tm, ref stringBuilder);
	}
	/// <summary>
	/// Reads one combo record nested under stName. It is the single-record form of the array
	/// readers below and calls the same _Core.
	/// </summary>
	public static void ParseStruct_SSvEventPassiveRaidComboInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveRaidComboInfo target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// The target is replaced before parsing, so a record passed in with old contents is
			// not merged with the new data.
			target = new SSvEventPassiveRaidComboInfo();
			// The nested value must be a Dictionary<string, object>. A list or scalar stored under
			// the key throws here.
			var subDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPassiveRaidComboInfo_Core(subDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Array form for combo records. Its shape and error handling match the raid point array reader
	/// above.
	/// </summary>
	public static void ParseStructArray_SSvEventPassiveRaidComboInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveRaidComboInfo[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			// The array length always matches the source list count, so no slots remain unfilled
			// after the loop.
			target = new SSvEventPassiveRaidComboInfo[subDictionaryList.Count];

			int listIndex = 0;
			foreach (object objeSubDictionary in subDictionaryList)
			{
				target[listIndex] = new SSvEventPassiveRaidComboInfo();
				var subDictionary = (Dictionary<string, object>)objeSubDictionary;
				ParseStruct_SSvEventPassiveRaidComboInfo_Core(subDictionary, ref target[listIndex], ref stringBuilder);
				++listIndex;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged form for combo records. It needs a list whose elements are themselves lists of
	/// dictionaries.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventPassiveRaidComboInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveRaidComboInfo[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvEventPassiveRaidComboInfo[subDictionaryList.Count][];

			int listIndex1 = 0;
			// Like the other jagged readers, this one relies on every outer element being a list.
			foreach (List<object> objeSubDictionaryList2 in subDictionaryList)
			{
				target[listIndex1] = new SSvEventPassiveRaidComboInfo[objeSubDictionaryList2.Count];
				int listIndex2 = 0;
				foreach (object objeSubDictionary in objeSubDictionaryList2)
				{
					target[listIndex1][listIndex2] = new SSvEventPassiveRaidComboInfo();
					var subDictionary = (Dictionary<string, object>)objeSubDictionary;
					ParseStruct_SSvEventPassiveRaidComboInfo_Core(subDictionary, ref target[listIndex1][listIndex2], ref stringBuilder);
					++listIndex2;
				}
				++listIndex1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Fills a ranking row with five fields: user_id, user_name, rank, sortie_num and total_damage.
	/// Key order has no effect because each read is separate.
	/// </summary>
	private static void ParseStruct_SSvEventPassiveRaidRanking_Core(Dictionary<string, object> dictionary, ref SSvEventPassiveRaidRanking target, ref System.Text.StringBuilder stringBuilder)
	{
		// The keys are the exact strings in the response. Renaming a field in the data needs a
		// matching change to the literal here.
		ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
		ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
		ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
		ParseInt(dictionary, "sortie_num", ref target.sortie_num, ref stringBuilder);
		ParseInt(dictionary, "total_damage", ref target.total_damage, ref stringBuilder);
	}
	/// <summary>
	/// Reads a single ranking row under stName through the same _Core that the list forms use.
	/// </summary>
	public static void ParseStruct_SSvEventPassiveRaidRanking(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveRaidRanking target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEventPassiveRaidRanking();
			var subDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPassiveRaidRanking_Core(subDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a list of ranking rows. The array keeps the server's list order, so any order in the
	/// response is preserved as is.
	/// </summary>
	public static void ParseStructArray_SSvEventPassiveRaidRanking(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveRaidRanking[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvEventPassiveRaidRanking[subDictionaryList.Count];

			int listIndex = 0;
			foreach (object objeSubDictionary in subDictionaryList)
			{
				target[listIndex] = new SSvEventPassiveRaidRanking();
				var subDictionary = (Dictionary<string, object>)objeSubDictionary;
				ParseStruct_SSvEventPassiveRaidRanking_Core(subDictionary, ref target[listIndex], ref stringBuilder);
				++listIndex;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged form for ranking rows. Every inner list becomes one row of records.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventPassiveRaidRanking(Dictionary<string, object> dictionary, string stName, ref SSvEventPassiveRaidRanking[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvEventPassiveRaidRanking[subDictionaryList.Count][];

			int listIndex1 = 0;
			// An outer element that is not a List<object> throws here before any record in its row
			// is created.
			foreach (List<object> objeSubDictionaryList2 in subDictionaryList)
			{
				target[listIndex1] = new SSvEventPassiveRaidRanking[objeSubDictionaryList2.Count];
				int listIndex2 = 0;
				foreach (object objeSubDictionary in objeSubDictionaryList2)
				{
					target[listIndex1][listIndex2] = new SSvEventPassiveRaidRanking();
					var subDictionary = (Dictionary<string, object>)objeSubDictionary;
					ParseStruct_SSvEventPassiveRaidRanking_Core(subDictionary, ref target[listIndex1][listIndex2], ref stringBuilder);
					++listIndex2;
				}
				++listIndex1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// A prize snapshot holds two prize-list records and one point-user record. All three are read
	/// from the same dictionary under different keys.
	/// </summary>
	private static void ParseStruct_SSvEventPointNowPrize_Core(Dictionary<string, object> dictionary, ref SSvEventPointNowPrize target, ref System.Text.StringBuilder stringBuilder)
	{
		// The prize-list parser takes this record's own dictionary plus a key, so "prize" and
		// "next_prize" are looked up one level below the record.
		ParseStruct_SSvWarSelectionBattleSchedulePrizeList(dictionary, "prize", ref target.prize, ref stringBuilder);
		ParseStruct_SSvWarSelectionBattleSchedulePrizeList(dictionary, "next_prize", ref target.next_prize, ref stringBuilder);
		// next_user reuses the point-user single-record reader in this file. If the key is
		// missing, that reader logs "convert error next_user" and leaves the field unchanged.
		ParseStruct_SSvEventPointUser(dictionary, "next_user", ref target.next_user, ref stringBuilder);
	}
	/// <summary>
	/// Reads one prize snapshot under stName. Because its _Core calls further struct parsers, one
	/// call can add several error lines, one for each missing nested key.
	/// </summary>
	public static void ParseStruct_SSvEventPointNowPrize(Dictionary<string, object> dictionary, string stName, ref SSvEventPointNowPrize target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEventPointNowPrize();
			var subDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPointNowPrize_Core(subDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Array form for prize snapshots. Every element goes through the same nested readers.
	/// </summary>
	public static void ParseStructArray_SSvEventPointNowPrize(Dictionary<string, object> dictionary, string stName, ref SSvEventPointNowPrize[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvEventPointNowPrize[subDictionaryList.Count];

			int listIndex = 0;
			foreach (object objeSubDictionary in subDictionaryList)
			{
				target[listIndex] = new SSvEventPointNowPrize();
				var subDictionary = (Dictionary<string, object>)objeSubDictionary;
				ParseStruct_SSvEventPointNowPrize_Core(subDictionary, ref target[listIndex], ref stringBuilder);
				++listIndex;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged form for prize snapshots.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventPointNowPrize(Dictionary<string, object> dictionary, string stName, ref SSvEventPointNowPrize[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvEventPointNowPrize[subDictionaryList.Count][];

			int listIndex1 = 0;
			foreach (List<object> objeSubDictionaryList2 in subDictionaryList)
			{
				target[listIndex1] = new SSvEventPointNowPrize[objeSubDictionaryList2.Count];
				int listIndex2 = 0;
				foreach (object objeSubDictionary in objeSubDictionaryList2)
				{
					target[listIndex1][listIndex2] = new SSvEventPointNowPrize();
					var subDictionary = (Dictionary<string, object>)objeSubDictionary;
					ParseStruct_SSvEventPointNowPrize_Core(subDictionary, ref target[listIndex1][listIndex2], ref stringBuilder);
					++listIndex2;
				}
				++listIndex1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// A ranking page holds two page counters and the list of point users shown on that page.
	/// </summary>
	private static void ParseStruct_SSvEventPointRanking_Core(Dictionary<string, object> dictionary, ref SSvEventPointRanking target, ref System.Text.StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "cur_page", ref target.cur_page, ref stringBuilder);
		ParseInt(dictionary, "max_page", ref target.max_page, ref stringBuilder);
		// user_list is read with the array form, so an empty list in the response gives an empty
		// array. A missing key leaves the field unchanged and logs "convert error user_list".
		ParseStructArray_SSvEventPointUser(dictionary, "user_list", ref target.user_list, ref stringBuilder);
	}
	/// <summary>
	/// Reads one ranking page under stName. The tab info reader below uses this for its "ranking"
	/// key.
	/// </summary>
	public static void ParseStruct_SSvEventPointRanking(Dictionary<string, object> dictionary, string stName, ref SSvEventPointRanking target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEventPointRanking();
			var subDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPointRanking_Core(subDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Array form for ranking pages. Each page gets its own user array.
	/// </summary>
	public static void ParseStructArray_SSvEventPointRanking(Dictionary<string, object> dictionary, string stName, ref SSvEventPointRanking[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvEventPointRanking[subDictionaryList.Count];

			int listIndex = 0;
			foreach (object objeSubDictionary in subDictionaryList)
			{
				target[listIndex] = new SSvEventPointRanking();
				var subDictionary = (Dictionary<string, object>)objeSubDictionary;
				ParseStruct_SSvEventPointRanking_Core(subDictionary, ref target[listIndex], ref stringBuilder);
				++listIndex;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged form for ranking pages.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventPointRanking(Dictionary<string, object> dictionary, string stName, ref SSvEventPointRanking[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvEventPointRanking[subDictionaryList.Count][];

			int listIndex1 = 0;
			foreach (List<object> objeSubDictionaryList2 in subDictionaryList)
			{
				target[listIndex1] = new SSvEventPointRanking[objeSubDictionaryList2.Count];
				int listIndex2 = 0;
				foreach (object objeSubDictionary in objeSubDictionaryList2)
				{
					target[listIndex1][listIndex2] = new SSvEventPointRanking();
					var subDictionary = (Dictionary<string, object>)objeSubDictionary;
					ParseStruct_SSvEventPointRanking_Core(subDictionary, ref target[listIndex1][listIndex2], ref stringBuilder);
					++listIndex2;
				}
				++listIndex1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Fills one point-user row: rank, user_name, user_id, nation_id and point. The same _Core
	/// serves next_user in prize snapshots and the entries of user_list in ranking pages.
	/// </summary>
	private static void ParseStruct_SSvEventPointUser_Core(Dictionary<string, object> dictionary, ref SSvEventPointUser target, ref System.Text.StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
		ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
		ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
		ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
		ParseInt(dictionary, "point", ref target.point, ref stringBuilder);
	}
	/// <summary>
	/// Reads one point user under stName. The prize snapshot reader calls it for next_user.
	/// </summary>
	public static void ParseStruct_SSvEventPointUser(Dictionary<string, object> dictionary, string stName, ref SSvEventPointUser target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEventPointUser();
			var subDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPointUser_Core(subDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Array form for point users. The ranking page reader calls it for user_list.
	/// </summary>
	public static void ParseStructArray_SSvEventPointUser(Dictionary<string, object> dictionary, string stName, ref SSvEventPointUser[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvEventPointUser[subDictionaryList.Count];

			int listIndex = 0;
			// Every element must be a Dictionary<string, object>. The cast a few lines down throws
			// on any other shape.
			foreach (object objeSubDictionary in subDictionaryList)
			{
				target[listIndex] = new SSvEventPointUser();
				var subDictionary = (Dictionary<string, object>)objeSubDictionary;
				ParseStruct_SSvEventPointUser_Core(subDictionary, ref target[listIndex], ref stringBuilder);
				++listIndex;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged form for point users.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventPointUser(Dictionary<string, object> dictionary, string stName, ref SSvEventPointUser[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvEventPointUser[subDictionaryList.Count][];

			int listIndex1 = 0;
			foreach (List<object> objeSubDictionaryList2 in subDictionaryList)
			{
				target[listIndex1] = new SSvEventPointUser[objeSubDictionaryList2.Count];
				int listIndex2 = 0;
				foreach (object objeSubDictionary in objeSubDictionaryList2)
				{
					target[listIndex1][listIndex2] = new SSvEventPointUser();
					var subDictionary = (Dictionary<string, object>)objeSubDictionary;
					ParseStruct_SSvEventPointUser_Core(subDictionary, ref target[listIndex1][listIndex2], ref stringBuilder);
					++listIndex2;
				}
				++listIndex1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// The tab info record is the deepest tree in this file. Its first two nested readers go
	/// through prize snapshot, ranking page and point user, and then the flat fields follow.
	/// </summary>
	private static void ParseStruct_SSvEventPointTabInfo_Core(Dictionary<string, object> dictionary, ref SSvEventPointTabInfo target, ref System.Text.StringBuilder stringBuilder)
	{
		// A missing now_prize key gives a single "convert error now_prize" line. Its inner keys
		// are not visited, so they add no lines of their own.
		ParseStruct_SSvEventPointNowPrize(dictionary, "now_prize", ref target.now_prize, ref stringBuilder);
		// The prize list for the tab is an array of the same prize-list type that a prize snapshot
		// holds singly.
		ParseStructArray_SSvWarSelectionBattleSchedulePrizeList(dictionary, "prize_list", ref target.prize_list, ref stringBuilder);
		// The ranking page under "ranking" carries its own user array, so this one call can
		// allocate a whole user list.
		ParseStruct_SSvEventPointRanking(dictionary, "ranking", ref target.ranking, ref stringBuilder);
		// point_prize_list is read by an array parser kept elsewhere in the partial class.
		ParseStructArray_SSvEventPointItem(dictionary, "point_prize_list", ref target.point_prize_list, ref stringBuilder);
		ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
		ParseInt(dictionary, "point", ref target.point, ref stringBuilder);
		ParseInt(dictionary, "total_point", ref target.total_point, ref stringBuilder);
		ParseString(dictionary, "point_name", ref target.point_name, ref stringBuilder);
		ParseString(dictionary, "short_name", ref target.short_name, ref stringBuilder);
		ParseString(dictionary, "prefix_name", ref target.prefix_name, ref stringBuilder);
		ParseString(dictionary, "tab_name", ref target.tab_name, ref stringBuilder);
		ParseInt(dictionary, "tab_type", ref target.tab_type, ref stringBuilder);
		// update_date is read as a long, like limit_tm in the combo record.
		ParseLong(dictionary, "update_date", ref target.update_date, ref stringBuilder);
	}
	/// <summary>
	/// Reads one tab info record under stName. It is the top of the event point tree in this file.
	/// </summary>
	public static void ParseStruct_SSvEventPointTabInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPointTabInfo target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvEventPointTabInfo();
			var subDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEventPointTabInfo_Core(subDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Array form for tab info records. Each element runs the full nested parse, so a long list can
	/// produce many error lines when inner keys are missing.
	/// </summary>
	public static void ParseStructArray_SSvEventPointTabInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPointTabInfo[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvEventPointTabInfo[subDictionaryList.Count];

			int listIndex = 0;
			foreach (object objeSubDictionary in subDictionaryList)
			{
				target[listIndex] = new SSvEventPointTabInfo();
				var subDictionary = (Dictionary<string, object>)objeSubDictionary;
				ParseStruct_SSvEventPointTabInfo_Core(subDictionary, ref target[listIndex], ref stringBuilder);
				++listIndex;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged form for tab info records.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventPointTabInfo(Dictionary<string, object> dictionary, string stName, ref SSvEventPointTabInfo[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvEventPointTabInfo[subDictionaryList.Count][];

			int listIndex1 = 0;
			foreach (List<object> objeSubDictionaryList2 in subDictionaryList)
			{
				target[listIndex1] = new SSvEventPointTabInfo[objeSubDictionaryList2.Count];
				int listIndex2 = 0;
				foreach (object objeSubDictionary in objeSubDictionaryList2)
				{
					target[listIndex1][listIndex2] = new SSvEventPointTabInfo();
					var subDictionary = (Dictionary<string, object>)objeSubDictionary;
					ParseStruct_SSvEventPointTabInfo_Core(subDictionary, ref target[listIndex1][listIndex2], ref stringBuilder);
					++listIndex2;
				}
				++listIndex1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Fills the common exchange fields: ids, message text, current and limit counts, card type,
	/// coin counts and a limit string. The card item and other item readers both reuse it for their
	/// "common" key.
	/// </summary>
	private static void ParseStruct_SSvExchangeCommon_Core(Dictionary<string, object> dictionary, ref SSvExchangeCommon target, ref System.Text.StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseInt(dictionary, "need_coin_id", ref target.need_coin_id, ref stringBuilder);
		ParseString(dictionary, "msg_info", ref target.msg_info, ref stringBuilder);
		ParseInt(dictionary, "cur_get_num", ref target.cur_get_num, ref stringBuilder);
		ParseInt(dictionary, "limit_get_num", ref target.limit_get_num, ref stringBuilder);
		ParseInt(dictionary, "card_type", ref target.card_type, ref stringBuilder);
		ParseInt(dictionary, "cur_coin_num", ref target.cur_coin_num, ref stringBuilder);
		ParseInt(dictionary, "need_coin_num", ref target.need_coin_num, ref stringBuilder);
		// str_limit_dt is kept as the string it arrives as. No date parsing happens here.
		ParseString(dictionary, "str_limit_dt", ref target.str_limit_dt, ref stringBuilder);
	}
	/// <summary>
	/// Reads one common exchange record under stName. The two exchange item readers below call it.
	/// </summary>
	public static void ParseStruct_SSvExchangeCommon(Dictionary<string, object> dictionary, string stName, ref SSvExchangeCommon target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvExchangeCommon();
			var subDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvExchangeCommon_Core(subDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Array form for common exchange records.
	/// </summary>
	public static void ParseStructArray_SSvExchangeCommon(Dictionary<string, object> dictionary, string stName, ref SSvExchangeCommon[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvExchangeCommon[subDictionaryList.Count];

			int listIndex = 0;
			foreach (object objeSubDictionary in subDictionaryList)
			{
				target[listIndex] = new SSvExchangeCommon();
				var subDictionary = (Dictionary<string, object>)objeSubDictionary;
				ParseStruct_SSvExchangeCommon_Core(subDictionary, ref target[listIndex], ref stringBuilder);
				++listIndex;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged form for common exchange records.
	/// </summary>
	public static void ParseStructArrayArray_SSvExchangeCommon(Dictionary<string, object> dictionary, string stName, ref SSvExchangeCommon[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvExchangeCommon[subDictionaryList.Count][];

			int listIndex1 = 0;
			foreach (List<object> objeSubDictionaryList2 in subDictionaryList)
			{
				target[listIndex1] = new SSvExchangeCommon[objeSubDictionaryList2.Count];
				int listIndex2 = 0;
				foreach (object objeSubDictionary in objeSubDictionaryList2)
				{
					target[listIndex1][listIndex2] = new SSvExchangeCommon();
					var subDictionary = (Dictionary<string, object>)objeSubDictionary;
					ParseStruct_SSvExchangeCommon_Core(subDictionary, ref target[listIndex1][listIndex2], ref stringBuilder);
					++listIndex2;
				}
				++listIndex1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// A card exchange item holds three pairs of card records plus the common exchange data. Every
	/// member is read under its own key from the same item dictionary.
	/// </summary>
	private static void ParseStruct_SSvExchangeCardItem_Core(Dictionary<string, object> dictionary, ref SSvExchangeCardItem target, ref System.Text.StringBuilder stringBuilder)
	{
		// The plain and _lvmax variants use the same parser with different keys, so each pair
		// fills two separate records.
		ParseStruct_SSvMobileSuit(dictionary, "monster", ref target.monster, ref stringBuilder);
		ParseStruct_SSvMobileSuit(dictionary, "monster_lvmax", ref target.monster_lvmax, ref stringBuilder);
		ParseStruct_SSvSupporter(dictionary, "supporter", ref target.supporter, ref stringBuilder);
		ParseStruct_SSvSupporter(dictionary, "supporter_lvmax", ref target.supporter_lvmax, ref stringBuilder);
		ParseStruct_SSvPilot(dictionary, "pilot", ref target.pilot, ref stringBuilder);
		ParseStruct_SSvPilot(dictionary, "pilot_lvmax", ref target.pilot_lvmax, ref stringBuilder);
		// The common part comes last. Any missing key above it still lets this read go ahead,
		// because each nested reader logs its own error and returns.
		ParseStruct_SSvExchangeCommon(dictionary, "common", ref target.common, ref stringBuilder);
	}
	/// <summary>
	/// Reads one card exchange item under stName.
	/// </summary>
	public static void ParseStruct_SSvExchangeCardItem(Dictionary<string, object> dictionary, string stName, ref SSvExchangeCardItem target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvExchangeCardItem();
			var subDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvExchangeCardItem_Core(subDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Array form for card exchange items. Every element runs the seven nested reads in _Core.
	/// </summary>
	public static void ParseStructArray_SSvExchangeCardItem(Dictionary<string, object> dictionary, string stName, ref SSvExchangeCardItem[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvExchangeCardItem[subDictionaryList.Count];

			int listIndex = 0;
			foreach (object objeSubDictionary in subDictionaryList)
			{
				target[listIndex] = new SSvExchangeCardItem();
				var subDictionary = (Dictionary<string, object>)objeSubDictionary;
				ParseStruct_SSvExchangeCardItem_Core(subDictionary, ref target[listIndex], ref stringBuilder);
				++listIndex;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged form for card exchange items.
	/// </summary>
	public static void ParseStructArrayArray_SSvExchangeCardItem(Dictionary<string, object> dictionary, string stName, ref SSvExchangeCardItem[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvExchangeCardItem[subDictionaryList.Count][];

			int listIndex1 = 0;
			foreach (List<object> objeSubDictionaryList2 in subDictionaryList)
			{
				target[listIndex1] = new SSvExchangeCardItem[objeSubDictionaryList2.Count];
				int listIndex2 = 0;
				foreach (object objeSubDictionary in objeSubDictionaryList2)
				{
					target[listIndex1][listIndex2] = new SSvExchangeCardItem();
					var subDictionary = (Dictionary<string, object>)objeSubDictionary;
					ParseStruct_SSvExchangeCardItem_Core(subDictionary, ref target[listIndex1][listIndex2], ref stringBuilder);
					++listIndex2;
				}
				++listIndex1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// A non-card exchange item joins the shared common exchange data with an "other" record from a
	/// parser elsewhere in the partial class.
	/// </summary>
	private static void ParseStruct_SSvExchangeOtherItem_Core(Dictionary<string, object> dictionary, ref SSvExchangeOtherItem target, ref System.Text.StringBuilder stringBuilder)
	{
		// The common data is read through the same reader the card item uses, so both item kinds
		// share one error message format for a missing "common".
		ParseStruct_SSvExchangeCommon(dictionary, "common", ref target.common, ref stringBuilder);
		ParseStruct_SSvExchangeOtherData(dictionary, "other", ref target.other, ref stringBuilder);
	}
	/// <summary>
	/// Reads one non-card exchange item under stName.
	/// </summary>
	public static void ParseStruct_SSvExchangeOtherItem(Dictionary<string, object> dictionary, string stName, ref SSvExchangeOtherItem target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvExchangeOtherItem();
			var subDictionary = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvExchangeOtherItem_Core(subDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Array form for non-card exchange items.
	/// </summary>
	public static void ParseStructArray_SSvExchangeOtherItem(Dictionary<string, object> dictionary, string stName, ref SSvExchangeOtherItem[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvExchangeOtherItem[subDictionaryList.Count];

			int listIndex = 0;
			foreach (object objeSubDictionary in subDictionaryList)
			{
				target[listIndex] = new SSvExchangeOtherItem();
				var subDictionary = (Dictionary<string, object>)objeSubDictionary;
				ParseStruct_SSvExchangeOtherItem_Core(subDictionary, ref target[listIndex], ref stringBuilder);
				++listIndex;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged form for non-card exchange items. Like the other jagged readers, it needs every outer
	/// element to be a list of dictionaries.
	/// </summary>
	public static void ParseStructArrayArray_SSvExchangeOtherItem(Dictionary<string, object> dictionary, string stName, ref SSvExchangeOtherItem[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			var subDictionaryList = (List<object>)dictionary[stName];
			target = new SSvExchangeOtherItem[subDictionaryList.Count][];

			int listIndex1 = 0;
			foreach (List<object> objeSubDictionaryList2 in subDictionaryList)
			{
				// Each row is sized to its own inner list, so rows can differ in length.
				target[listIndex1] = new SSvExchangeOtherItem[objeSubDictionaryList2.Count];
				int listIndex2 = 0;
				foreach (object objeSubDictionary in objeSubDictionaryList2)
				{
					target[listIndex1][listIndex2] = new SSvExchangeOtherItem();
					var subDictionary = (Dictionary<string, object>)objeSubDictionary;
					ParseStruct_SSvExchangeOtherItem_Core(subDictionary, ref target[listIndex1][listIndex2], ref stringBuilder);
					++listIndex2;
				}
				++listIndex1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
#endregion
}
