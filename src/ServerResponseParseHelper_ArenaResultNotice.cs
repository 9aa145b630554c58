/*
 * Converts response data that has already been decoded into nested Dictionary<string, object> and
 * List<object> values into typed arena, practice, resource, unlock, news-icon and notice records,
 * as part of the partial ServerResponseParseHelper class. Each record type has a private _Core
 * method that reads its fields by fixed key names. Three public entry points per type look up the
 * key stName in a parent dictionary and build a single record, a one-level array or a jagged array
 * from it, running _Core once per element. One StringBuilder is passed by ref through every call,
 * and each key the entry points cannot find adds a "convert error" line to it.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Builds a jagged array from a list of lists found under stName, where each inner element is a
	/// dictionary for one record. For example, [[{…},{…}],[{…}]] gives target.Length 2,
	/// target[0].Length 2 and target[1].Length 1, with each row sized separately.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventArenaLastSortieResultMonster(Dictionary<string, object> dictionary, string stName, ref SSvEventArenaLastSortieResultMonster[][] target, ref StringBuilder stringBuilder)
	{
		// target is assigned only when the key exists, so a missing key leaves the caller's
		// previous value (for example null) in place. The only trace of the missing key is the
		// line written to stringBuilder.
		if( dictionary.ContainsKey(stName) )
		{
			// The value must really be a List<object>. Another type makes the cast throw
			// InvalidCastException, and a null value passes the cast but then throws on .Count.
			List<object> array0 = (List<object>)(dictionary[stName]);
			// The outer array has exactly as many rows as the list has entries, so index0 cannot
			// run past its bounds. An empty list yields a zero-length array rather than null.
			target = new SSvEventArenaLastSortieResultMonster[ array0.Count ][];
			int index0 = 0;
			// The loop variable's declared type makes C# cast each element to List<object>. Any
			// element that is not a list throws InvalidCastException partway through, and rows
			// already built stay in target.
			foreach( List<object> array1 in array0 )
			{
				// Each row gets its own length from its own inner list, so rows may differ in
				// length, and an empty inner list gives an empty row.
				target[ index0 ] = new SSvEventArenaLastSortieResultMonster[ array1.Count ];
				int index1 = 0;
				foreach( object array2 in array1 )
				{
					// A fresh instance goes into the slot before parsing, so _Core always writes
					// into a new record and never into one left from an earlier call.
					target[ index0 ][ index1 ] = new SSvEventArenaLastSortieResultMonster();
					Dictionary<string, object> unitDictionary = (Dictionary<string, object>)array2;
					// Passing the array slot by ref lets _Core fill the element in place. This
					// works whether the record is a value type or a reference type.
					ServerResponseParseHelper.ParseStruct_SSvEventArenaLastSortieResultMonster_Core( unitDictionary, ref target[ index0 ][ index1 ], ref stringBuilder );
					index1++;
				}
				index0++;
			}
		}
		else
		{
			// This message is appended to the shared builder and nothing is thrown, so parsing of
			// the rest of the response can go on. Callers must inspect the builder to notice the
			// gap.
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Fills one ranking record from its own dictionary by reading five keys in turn. Each value
	/// goes to the field of the same name, and the ParseInt or ParseLong helper used is chosen by
	/// that field's width.
	/// </summary>
	private static void ParseStruct_SSvEventArenaRankingItem_Core(Dictionary<string, object> dictionary, ref SSvEventArenaRankingItem target, ref StringBuilder stringBuilder)
	{
		// Each call is given the same dictionary and builder. The fields are handled one after
		// another, with no link between them.
		ServerResponseParseHelper.ParseInt( dictionary, "rank", ref target.rank, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "user_key", ref target.user_key, ref stringBuilder );
		ServerResponseParseHelper.ParseLong( dictionary, "score_1", ref target.score_1, ref stringBuilder );
		ServerResponseParseHelper.ParseLong( dictionary, "score_2", ref target.score_2, ref stringBuilder );
		ServerResponseParseHelper.ParseString( dictionary, "user_name", ref target.user_name, ref stringBuilder );
	}

	/// <summary>
	/// Reads a single ranking record stored as a nested dictionary under stName. The _Core method
	/// does the field-level work, and this wrapper only handles lookup and the missing-key case.
	/// </summary>
	public static void ParseStruct_SSvEventArenaRankingItem(Dictionary<string, object> dictionary, string stName, ref SSvEventArenaRankingItem target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			// Replacing target with a new instance before filling it means fields from any earlier
			// value are dropped, even for keys the nested dictionary lacks.
			target = new SSvEventArenaRankingItem();
			// The nested value must be a Dictionary<string, object>. Any other type throws
			// InvalidCastException here, before _Core runs.
			Dictionary<string, object> unitDictionary = (Dictionary<string, object>)(dictionary[stName]);
			ServerResponseParseHelper.ParseStruct_SSvEventArenaRankingItem_Core( unitDictionary, ref target, ref stringBuilder );
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Turns a flat list under stName into an array of ranking records, one per list entry and in
	/// list order.
	/// </summary>
	public static void ParseStructArray_SSvEventArenaRankingItem(Dictionary<string, object> dictionary, string stName, ref SSvEventArenaRankingItem[] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array = (List<object>)(dictionary[stName]);
			// The array is sized from Count before the loop, and index rises once per element, so
			// the two always stay in step and every slot is filled.
			target = new SSvEventArenaRankingItem[ array.Count ];
			int index = 0;
			foreach( object param in array )
			{
				target[ index ] = new SSvEventArenaRankingItem();
				// Each list element is expected to be a dictionary for one record. A different
				// element type throws and leaves the remaining slots holding default values.
				Dictionary<string, object> unitDictionary = (Dictionary<string, object>)param;
				ServerResponseParseHelper.ParseStruct_SSvEventArenaRankingItem_Core( unitDictionary, ref target[ index ], ref stringBuilder );
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Jagged form of the ranking parser. The outer list holds rows and each row holds record
	/// dictionaries, so [[a],[b,c]] becomes a two-row array with lengths 1 and 2.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventArenaRankingItem(Dictionary<string, object> dictionary, string stName, ref SSvEventArenaRankingItem[][] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array0 = (List<object>)(dictionary[stName]);
			// The outer array is allocated before any row is read, and rows are then filled one at
			// a time in list order.
			target = new SSvEventArenaRankingItem[ array0.Count ][];
			int index0 = 0;
			foreach( List<object> array1 in array0 )
			{
				target[ index0 ] = new SSvEventArenaRankingItem[ array1.Count ];
				int index1 = 0;
				foreach( object array2 in array1 )
				{
					target[ index0 ][ index1 ] = new SSvEventArenaRankingItem();
					Dictionary<string, object> unitDictionary = (Dictionary<string, object>)array2;
					ServerResponseParseHelper.ParseStruct_SSvEventArenaRankingItem_Core( unitDictionary, ref target[ index0 ][ index1 ], ref stringBuilder );
					index1++;
				}
				index0++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Fills one sortie report from three keys: an int index, a long report identifier and an sbyte
	/// win flag.
	/// </summary>
	private static void ParseStruct_SSvEventArenaLastSortieResultReport_Core(Dictionary<string, object> dictionary, ref SSvEventArenaLastSortieResultReport target, ref StringBuilder stringBuilder)
	{
		ServerResponseParseHelper.ParseInt( dictionary, "idx", ref target.idx, ref stringBuilder );
		ServerResponseParseHelper.ParseLong( dictionary, "report_id", ref target.report_id, ref stringBuilder );
		ServerResponseParseHelper.ParseSbyte( dictionary, "flag_win", ref target.flag_win, ref stringBuilder );
	}

	/// <summary>
	/// Single-record entry point for the sortie report. It uses the same missing-key handling as
	/// the other wrappers: a message is added to the builder and target is left untouched.
	/// </summary>
	public static void ParseStruct_SSvEventArenaLastSortieResultReport(Dictionary<string, object> dictionary, string stName, ref SSvEventArenaLastSortieResultReport target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			target = new SSvEventArenaLastSortieResultReport();
			Dictionary<string, object> unitDictionary = (Dictionary<string, object>)(dictionary[stName]);
			ServerResponseParseHelper.ParseStruct_SSvEventArenaLastSortieResultReport_Core( unitDictionary, ref target, ref stringBuilder );
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Builds the sortie report array under stName. Elements are parsed in list order, so target[i]
	/// always matches the i-th list entry.
	/// </summary>
	public static void ParseStructArray_SSvEventArenaLastSortieResultReport(Dictionary<string, object> dictionary, string stName, ref SSvEventArenaLastSortieResultReport[] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array = (List<object>)(dictionary[stName]);
			// With an empty list under the key, this gives a zero-length array, and the loop body
			// never runs.
			target = new SSvEventArenaLastSortieResultReport[ array.Count ];
			int index = 0;
			foreach( object param in array )
			{
				target[ index ] = new SSvEventArenaLastSortieResultReport();
				Dictionary<string, object> unitDictionary = (Dictionary<string, object>)param;
				ServerResponseParseHelper.ParseStruct_SSvEventArenaLastSortieResultReport_Core( unitDictionary, ref target[ index ], ref stringBuilder );
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Jagged sortie report parser. Each inner list becomes one row sized to that list, and records
	/// are filled in place through the ref slot.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventArenaLastSortieResultReport(Dictionary<string, object> dictionary, string stName, ref SSvEventArenaLastSortieResultReport[][] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array0 = (List<object>)(dictionary[stName]);
			// Only the outer dimension is known here. Inner arrays are created lazily inside the
			// loop once each row's length is read.
			target = new SSvEventArenaLastSortieResultReport[ array0.Count ][];
			int index0 = 0;
			foreach( List<object> array1 in array0 )
			{
				target[ index0 ] = new SSvEventArenaLastSortieResultReport[ array1.Count ];
				int index1 = 0;
				foreach( object array2 in array1 )
				{
					target[ index0 ][ index1 ] = new SSvEventArenaLastSortieResultReport();
					Dictionary<string, object> unitDictionary = (Dictionary<string, object>)array2;
					ServerResponseParseHelper.ParseStruct_SSvEventArenaLastSortieResultReport_Core( unitDictionary, ref target[ index0 ][ index1 ], ref stringBuilder );
					index1++;
				}
				index0++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Fills a practice list entry from twelve keys of mixed type: six ints, five strings and one
	/// sbyte flag. The calls run in the order listed, and each writes only its own field.
	/// </summary>
	private static void ParseStruct_SSvEventArenaPracticeListItem_Core(Dictionary<string, object> dictionary, ref SSvEventArenaPracticeListItem target, ref StringBuilder stringBuilder)
	{
		ServerResponseParseHelper.ParseInt( dictionary, "practice_id", ref target.practice_id, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "practice_type", ref target.practice_type, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "groundview_type", ref target.groundview_type, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "need_rank", ref target.need_rank, ref stringBuilder );
		ServerResponseParseHelper.ParseString( dictionary, "name", ref target.name, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "exam_rank", ref target.exam_rank, ref stringBuilder );
		ServerResponseParseHelper.ParseSbyte( dictionary, "flag_win", ref target.flag_win, ref stringBuilder );
		ServerResponseParseHelper.ParseString( dictionary, "info", ref target.info, ref stringBuilder );
		ServerResponseParseHelper.ParseString( dictionary, "window_title", ref target.window_title, ref stringBuilder );
		ServerResponseParseHelper.ParseString( dictionary, "window_info", ref target.window_info, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "chara_id", ref target.chara_id, ref stringBuilder );
		ServerResponseParseHelper.ParseString( dictionary, "pic_id", ref target.pic_id, ref stringBuilder );
	}

	/// <summary>
	/// Reads one practice list entry from the dictionary nested under stName, replacing target with
	/// a freshly filled instance.
	/// </summary>
	public static void ParseStruct_SSvEventArenaPracticeListItem(Dictionary<string, object> dictionary, string stName, ref SSvEventArenaPracticeListItem target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			target = new SSvEventArenaPracticeListItem();
			Dictionary<string, object> unitDictionary = (Dictionary<string, object>)(dictionary[stName]);
			ServerResponseParseHelper.ParseStruct_SSvEventArenaPracticeListItem_Core( unitDictionary, ref target, ref stringBuilder );
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Array form for practice list entries. The output length always equals the source list's
	/// Count, including zero.
	/// </summary>
	public static void ParseStructArray_SSvEventArenaPracticeListItem(Dictionary<string, object> dictionary, string stName, ref SSvEventArenaPracticeListItem[] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array = (List<object>)(dictionary[stName]);
			target = new SSvEventArenaPracticeListItem[ array.Count ];
			int index = 0;
			foreach( object param in array )
			{
				target[ index ] = new SSvEventArenaPracticeListItem();
				Dictionary<string, object> unitDictionary = (Dictionary<string, object>)param;
				// ref target[index] lets _Core write straight into the array element, so no
				// temporary copy is stored back afterwards.
				ServerResponseParseHelper.ParseStruct_SSvEventArenaPracticeListItem_Core( unitDictionary, ref target[ index ], ref stringBuilder );
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Jagged form for practice list entries. For [[x,y,z]], target has one row of length 3, filled
	/// from x, y and z in that order.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventArenaPracticeListItem(Dictionary<string, object> dictionary, string stName, ref SSvEventArenaPracticeListItem[][] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array0 = (List<object>)(dictionary[stName]);
			target = new SSvEventArenaPracticeListItem[ array0.Count ][];
			int index0 = 0;
			foreach( List<object> array1 in array0 )
			{
				target[ index0 ] = new SSvEventArenaPracticeListItem[ array1.Count ];
				int index1 = 0;
				foreach( object array2 in array1 )
				{
					target[ index0 ][ index1 ] = new SSvEventArenaPracticeListItem();
					Dictionary<string, object> unitDictionary = (Dictionary<string, object>)array2;
					ServerResponseParseHelper.ParseStruct_SSvEventArenaPracticeListItem_Core( unitDictionary, ref target[ index0 ][ index1 ], ref stringBuilder );
					index1++;
				}
				index0++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Reads the same three keys as the event sortie report (idx, report_id and flag_win), but into
	/// a separate record type. A change to one does not carry over to the other.
	/// </summary>
	private static void ParseStruct_SSvPracticeArenaLastSortieResultReport_Core(Dictionary<string, object> dictionary, ref SSvPracticeArenaLastSortieResultReport target, ref StringBuilder stringBuilder)
	{
		ServerResponseParseHelper.ParseInt( dictionary, "idx", ref target.idx, ref stringBuilder );
		ServerResponseParseHelper.ParseLong( dictionary, "report_id", ref target.report_id, ref stringBuilder );
		ServerResponseParseHelper.ParseSbyte( dictionary, "flag_win", ref target.flag_win, ref stringBuilder );
	}

	/// <summary>
	/// Single-record wrapper for the practice sortie report. The nested value is cast to a
	/// dictionary and handed to _Core.
	/// </summary>
	public static void ParseStruct_SSvPracticeArenaLastSortieResultReport(Dictionary<string, object> dictionary, string stName, ref SSvPracticeArenaLastSortieResultReport target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			target = new SSvPracticeArenaLastSortieResultReport();
			Dictionary<string, object> unitDictionary = (Dictionary<string, object>)(dictionary[stName]);
			ServerResponseParseHelper.ParseStruct_SSvPracticeArenaLastSortieResultReport_Core( unitDictionary, ref target, ref stringBuilder );
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Array wrapper for the practice sortie report. Slots are created and filled one by one as the
	/// list is walked.
	/// </summary>
	public static void ParseStructArray_SSvPracticeArenaLastSortieResultReport(Dictionary<string, object> dictionary, string stName, ref SSvPracticeArenaLastSortieResultReport[] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array = (List<object>)(dictionary[stName]);
			target = new SSvPracticeArenaLastSortieResultReport[ array.Count ];
			int index = 0;
			foreach( object param in array )
			{
				target[ index ] = new SSvPracticeArenaLastSortieResultReport();
				Dictionary<string, object> unitDictionary = (Dictionary<string, object>)param;
				ServerResponseParseHelper.ParseStruct_SSvPracticeArenaLastSortieResultReport_Core( unitDictionary, ref target[ index ], ref stringBuilder );
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Jagged wrapper for the practice sortie report. Row index0 and column index1 advance together
	/// with the two foreach loops.
	/// </summary>
	public static void ParseStructArrayArray_SSvPracticeArenaLastSortieResultReport(Dictionary<string, object> dictionary, string stName, ref SSvPracticeArenaLastSortieResultReport[][] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array0 = (List<object>)(dictionary[stName]);
			target = new SSvPracticeArenaLastSortieResultReport[ array0.Count ][];
			int index0 = 0;
			foreach( List<object> array1 in array0 )
			{
				// A row whose inner list is empty stays as a zero-length array, not null, so
				// callers can read .Length on every row.
				target[ index0 ] = new SSvPracticeArenaLastSortieResultReport[ array1.Count ];
				int index1 = 0;
				foreach( object array2 in array1 )
				{
					target[ index0 ][ index1 ] = new SSvPracticeArenaLastSortieResultReport();
					Dictionary<string, object> unitDictionary = (Dictionary<string, object>)array2;
					ServerResponseParseHelper.ParseStruct_SSvPracticeArenaLastSortieResultReport_Core( unitDictionary, ref target[ index0 ][ index1 ], ref stringBuilder );
					index1++;
				}
				index0++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Fills a resource snapshot from twenty-one keys: eighteen read as int and the final three as
	/// sbyte flags. The calls are independent, so adding or reordering a key means editing only its
	/// own line here.
	/// </summary>
	private static void ParseStruct_SSvResourceInfo_Core(Dictionary<string, object> dictionary, ref SSvResourceInfo target, ref StringBuilder stringBuilder)
	{
		ServerResponseParseHelper.ParseInt( dictionary, "alliance_id", ref target.alliance_id, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "mat_capa", ref target.mat_capa, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "coin", ref target.coin, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "oil", ref target.oil, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "iron", ref target.iron, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "population", ref target.population, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "dp", ref target.dp, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "cp", ref target.cp, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "reign", ref target.reign, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "reign_max", ref target.reign_max, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "reign_surplus_sec", ref target.reign_surplus_sec, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "reign_recovery_sec", ref target.reign_recovery_sec, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "actplay_free", ref target.actplay_free, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "actplay_cp", ref target.actplay_cp, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "cost_up", ref target.cost_up, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "user_icon_id", ref target.user_icon_id, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "client_wait", ref target.client_wait, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "battle_level", ref target.battle_level, ref stringBuilder );
		// The last three fields are read with ParseSbyte, matching their narrower field type,
		// unlike the int counters above them.
		ServerResponseParseHelper.ParseSbyte( dictionary, "is_cp_bonus_coin", ref target.is_cp_bonus_coin, ref stringBuilder );
		ServerResponseParseHelper.ParseSbyte( dictionary, "is_cp_bonus_oil", ref target.is_cp_bonus_oil, ref stringBuilder );
		ServerResponseParseHelper.ParseSbyte( dictionary, "is_cp_bonus_iron", ref target.is_cp_bonus_iron, ref stringBuilder );
	}

	/// <summary>
	/// Reads one resource snapshot nested under stName. When the key is absent, target keeps
	/// whatever value the caller already held.
	/// </summary>
	public static void ParseStruct_SSvResourceInfo(Dictionary<string, object> dictionary, string stName, ref SSvResourceInfo target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			target = new SSvResourceInfo();
			Dictionary<string, object> unitDictionary = (Dictionary<string, object>)(dictionary[stName]);
			ServerResponseParseHelper.ParseStruct_SSvResourceInfo_Core( unitDictionary, ref target, ref stringBuilder );
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Array of resource snapshots, one per dictionary in the list under stName, kept in list
	/// order.
	/// </summary>
	public static void ParseStructArray_SSvResourceInfo(Dictionary<string, object> dictionary, string stName, ref SSvResourceInfo[] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array = (List<object>)(dictionary[stName]);
			target = new SSvResourceInfo[ array.Count ];
			int index = 0;
			foreach( object param in array )
			{
				target[ index ] = new SSvResourceInfo();
				Dictionary<string, object> unitDictionary = (Dictionary<string, object>)param;
				ServerResponseParseHelper.ParseStruct_SSvResourceInfo_Core( unitDictionary, ref target[ index ], ref stringBuilder );
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Jagged array of resource snapshots. Each inner list is turned into one row of records
	/// through the shared _Core method.
	/// </summary>
	public static void ParseStructArrayArray_SSvResourceInfo(Dictionary<string, object> dictionary, string stName, ref SSvResourceInfo[][] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array0 = (List<object>)(dictionary[stName]);
			target = new SSvResourceInfo[ array0.Count ][];
			int index0 = 0;
			foreach( List<object> array1 in array0 )
			{
				target[ index0 ] = new SSvResourceInfo[ array1.Count ];
				int index1 = 0;
				foreach( object array2 in array1 )
				{
					target[ index0 ][ index1 ] = new SSvResourceInfo();
					Dictionary<string, object> unitDictionary = (Dictionary<string, object>)array2;
					ServerResponseParseHelper.ParseStruct_SSvResourceInfo_Core( unitDictionary, ref target[ index0 ][ index1 ], ref stringBuilder );
					index1++;
				}
				index0++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Fills a time-rate record from six int keys: three base amounts and three matching bonus
	/// amounts.
	/// </summary>
	private static void ParseStruct_SSvResourceTimeRate_Core(Dictionary<string, object> dictionary, ref SSvResourceTimeRate target, ref StringBuilder stringBuilder)
	{
		ServerResponseParseHelper.ParseInt( dictionary, "coin", ref target.coin, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "oil", ref target.oil, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "iron", ref target.iron, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "coin_bonus", ref target.coin_bonus, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "oil_bonus", ref target.oil_bonus, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "iron_bonus", ref target.iron_bonus, ref stringBuilder );
	}

	/// <summary>
	/// Single-record wrapper for the time rate. Only the presence of stName is checked; the keys
	/// inside the nested dictionary are left to the field helpers.
	/// </summary>
	public static void ParseStruct_SSvResourceTimeRate(Dictionary<string, object> dictionary, string stName, ref SSvResourceTimeRate target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			target = new SSvResourceTimeRate();
			Dictionary<string, object> unitDictionary = (Dictionary<string, object>)(dictionary[stName]);
			ServerResponseParseHelper.ParseStruct_SSvResourceTimeRate_Core( unitDictionary, ref target, ref stringBuilder );
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Array wrapper for the time rate, sized from the list before parsing so that each element has
	/// a slot ready.
	/// </summary>
	public static void ParseStructArray_SSvResourceTimeRate(Dictionary<string, object> dictionary, string stName, ref SSvResourceTimeRate[] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array = (List<object>)(dictionary[stName]);
			target = new SSvResourceTimeRate[ array.Count ];
			int index = 0;
			foreach( object param in array )
			{
				target[ index ] = new SSvResourceTimeRate();
				Dictionary<string, object> unitDictionary = (Dictionary<string, object>)param;
				ServerResponseParseHelper.ParseStruct_SSvResourceTimeRate_Core( unitDictionary, ref target[ index ], ref stringBuilder );
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Jagged wrapper for the time rate. Both loops keep their own counters, which reset per row
	/// (index1) or run across the whole result (index0).
	/// </summary>
	public static void ParseStructArrayArray_SSvResourceTimeRate(Dictionary<string, object> dictionary, string stName, ref SSvResourceTimeRate[][] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array0 = (List<object>)(dictionary[stName]);
			target = new SSvResourceTimeRate[ array0.Count ][];
			int index0 = 0;
			foreach( List<object> array1 in array0 )
			{
				target[ index0 ] = new SSvResourceTimeRate[ array1.Count ];
				int index1 = 0;
				foreach( object array2 in array1 )
				{
					target[ index0 ][ index1 ] = new SSvResourceTimeRate();
					Dictionary<string, object> unitDictionary = (Dictionary<string, object>)array2;
					ServerResponseParseHelper.ParseStruct_SSvResourceTimeRate_Core( unitDictionary, ref target[ index0 ][ index1 ], ref stringBuilder );
					index1++;
				}
				index0++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Fills an unlock record from an sbyte level and an int array. The array field is delegated
	/// whole to ParseIntArray, so its element handling lives there.
	/// </summary>
	private static void ParseStruct_SSvSimLevelUnlockBaseData_Core(Dictionary<string, object> dictionary, ref SSvSimLevelUnlockBaseData target, ref StringBuilder stringBuilder)
	{
		ServerResponseParseHelper.ParseSbyte( dictionary, "level", ref target.level, ref stringBuilder );
		ServerResponseParseHelper.ParseIntArray( dictionary, "unlock_list", ref target.unlock_list, ref stringBuilder );
	}

	/// <summary>
	/// Single-record wrapper for the unlock data, casting the nested value to a dictionary before
	/// _Core reads level and unlock_list.
	/// </summary>
	public static void ParseStruct_SSvSimLevelUnlockBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSimLevelUnlockBaseData target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			target = new SSvSimLevelUnlockBaseData();
			Dictionary<string, object> unitDictionary = (Dictionary<string, object>)(dictionary[stName]);
			ServerResponseParseHelper.ParseStruct_SSvSimLevelUnlockBaseData_Core( unitDictionary, ref target, ref stringBuilder );
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Array wrapper for the unlock data. Each element carries its own unlock_list, so the result
	/// is an array of records that each hold an int array.
	/// </summary>
	public static void ParseStructArray_SSvSimLevelUnlockBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSimLevelUnlockBaseData[] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array = (List<object>)(dictionary[stName]);
			target = new SSvSimLevelUnlockBaseData[ array.Count ];
			int index = 0;
			foreach( object param in array )
			{
				target[ index ] = new SSvSimLevelUnlockBaseData();
				Dictionary<string, object> unitDictionary = (Dictionary<string, object>)param;
				ServerResponseParseHelper.ParseStruct_SSvSimLevelUnlockBaseData_Core( unitDictionary, ref target[ index ], ref stringBuilder );
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Jagged wrapper for the unlock data, nesting lists two deep, with each innermost dictionary
	/// producing one record.
	/// </summary>
	public static void ParseStructArrayArray_SSvSimLevelUnlockBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSimLevelUnlockBaseData[][] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array0 = (List<object>)(dictionary[stName]);
			target = new SSvSimLevelUnlockBaseData[ array0.Count ][];
			int index0 = 0;
			foreach( List<object> array1 in array0 )
			{
				target[ index0 ] = new SSvSimLevelUnlockBaseData[ array1.Count ];
				int index1 = 0;
				foreach( object array2 in array1 )
				{
					target[ index0 ][ index1 ] = new SSvSimLevelUnlockBaseData();
					Dictionary<string, object> unitDictionary = (Dictionary<string, object>)array2;
					ServerResponseParseHelper.ParseStruct_SSvSimLevelUnlockBaseData_Core( unitDictionary, ref target[ index0 ][ index1 ], ref stringBuilder );
					index1++;
				}
				index0++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Fills a news-icon record from eight keys. category is an sbyte array, two keys are read as
	/// long, two as sbyte flags and three as int.
	/// </summary>
	private static void ParseStruct_SSvNewsIcon_Core(Dictionary<string, object> dictionary, ref SSvNewsIcon target, ref StringBuilder stringBuilder)
	{
		ServerResponseParseHelper.ParseSbyteArray( dictionary, "category", ref target.category, ref stringBuilder );
		ServerResponseParseHelper.ParseLong( dictionary, "revive_time", ref target.revive_time, ref stringBuilder );
		ServerResponseParseHelper.ParseSbyte( dictionary, "is_playable_npcunit", ref target.is_playable_npcunit, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "bingo_prize_num", ref target.bingo_prize_num, ref stringBuilder );
		ServerResponseParseHelper.ParseLong( dictionary, "event_raid_limit_time", ref target.event_raid_limit_time, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "event_raid_alliance_stack_num", ref target.event_raid_alliance_stack_num, ref stringBuilder );
		ServerResponseParseHelper.ParseSbyte( dictionary, "is_alert", ref target.is_alert, ref stringBuilder );
		ServerResponseParseHelper.ParseInt( dictionary, "quick_battle_id", ref target.quick_battle_id, ref stringBuilder );
	}

	/// <summary>
	/// Single-record wrapper for the news icon. The nested dictionary is handed to _Core unchanged.
	/// </summary>
	public static void ParseStruct_SSvNewsIcon(Dictionary<string, object> dictionary, string stName, ref SSvNewsIcon target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			target = new SSvNewsIcon();
			Dictionary<string, object> unitDictionary = (Dictionary<string, object>)(dictionary[stName]);
			ServerResponseParseHelper.ParseStruct_SSvNewsIcon_Core( unitDictionary, ref target, ref stringBuilder );
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Array wrapper for the news icon. Every element must be a dictionary, or the cast in the loop
	/// throws.
	/// </summary>
	public static void ParseStructArray_SSvNewsIcon(Dictionary<string, object> dictionary, string stName, ref SSvNewsIcon[] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array = (List<object>)(dictionary[stName]);
			target = new SSvNewsIcon[ array.Count ];
			int index = 0;
			foreach( object param in array )
			{
				target[ index ] = new SSvNewsIcon();
				Dictionary<string, object> unitDictionary = (Dictionary<string, object>)param;
				ServerResponseParseHelper.ParseStruct_SSvNewsIcon_Core( unitDictionary, ref target[ index ], ref stringBuilder );
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Jagged wrapper for the news icon. Row lengths follow the inner lists, so [[a,b],[]] gives
	/// rows of length 2 and 0.
	/// </summary>
	public static void ParseStructArrayArray_SSvNewsIcon(Dictionary<string, object> dictionary, string stName, ref SSvNewsIcon[][] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array0 = (List<object>)(dictionary[stName]);
			target = new SSvNewsIcon[ array0.Count ][];
			int index0 = 0;
			foreach( List<object> array1 in array0 )
			{
				target[ index0 ] = new SSvNewsIcon[ array1.Count ];
				int index1 = 0;
				foreach( object array2 in array1 )
				{
					target[ index0 ][ index1 ] = new SSvNewsIcon();
					Dictionary<string, object> unitDictionary = (Dictionary<string, object>)array2;
					ServerResponseParseHelper.ParseStruct_SSvNewsIcon_Core( unitDictionary, ref target[ index0 ][ index1 ], ref stringBuilder );
					index1++;
				}
				index0++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Fills a notice from three string keys: subject, message and linkurl.
	/// </summary>
	private static void ParseStruct_SSvNotice_Core(Dictionary<string, object> dictionary, ref SSvNotice target, ref StringBuilder stringBuilder)
	{
		ServerResponseParseHelper.ParseString( dictionary, "subject", ref target.subject, ref stringBuilder );
		ServerResponseParseHelper.ParseString( dictionary, "message", ref target.message, ref stringBuilder );
		ServerResponseParseHelper.ParseString( dictionary, "linkurl", ref target.linkurl, ref stringBuilder );
	}

	/// <summary>
	/// Single-record wrapper for the notice, which replaces target only after confirming stName
	/// exists in the parent dictionary.
	/// </summary>
	public static void ParseStruct_SSvNotice(Dictionary<string, object> dictionary, string stName, ref SSvNotice target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			target = new SSvNotice();
			Dictionary<string, object> unitDictionary = (Dictionary<string, object>)(dictionary[stName]);
			ServerResponseParseHelper.ParseStruct_SSvNotice_Core( unitDictionary, ref target, ref stringBuilder );
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Array wrapper for notices. The element count and order match the list under stName exactly.
	/// </summary>
	public static void ParseStructArray_SSvNotice(Dictionary<string, object> dictionary, string stName, ref SSvNotice[] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array = (List<object>)(dictionary[stName]);
			target = new SSvNotice[ array.Count ];
			int index = 0;
			foreach( object param in array )
			{
				target[ index ] = new SSvNotice();
				Dictionary<string, object> unitDictionary = (Dictionary<string, object>)param;
				ServerResponseParseHelper.ParseStruct_SSvNotice_Core( unitDictionary, ref target[ index ], ref stringBuilder );
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

	/// <summary>
	/// Jagged wrapper for notices. It is the last of this file's parsers and follows the same
	/// outer-then-inner allocation pattern as the others.
	/// </summary>
	public static void ParseStructArrayArray_SSvNotice(Dictionary<string, object> dictionary, string stName, ref SSvNotice[][] target, ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> array0 = (List<object>)(dictionary[stName]);
			target = new SSvNotice[ array0.Count ][];
			int index0 = 0;
			foreach( List<object> array1 in array0 )
			{
				target[ index0 ] = new SSvNotice[ array1.Count ];
				int index1 = 0;
				foreach( object array2 in array1 )
				{
					target[ index0 ][ index1 ] = new SSvNotice();
					Dictionary<string, object> unitDictionary = (Dictionary<string, object>)array2;
					ServerResponseParseHelper.ParseStruct_SSvNotice_Core( unitDictionary, ref target[ index0 ][ index1 ], ref stringBuilder );
					index1++;
				}
				index0++;
			}
		}
		else
		{
			// A missing notice key records a message on the shared builder and leaves target
			// unchanged, as every other wrapper here does.
			stringBuilder.AppendLine("convert error "+stName);
		}
	}

}
