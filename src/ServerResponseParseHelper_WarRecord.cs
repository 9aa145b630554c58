/*
 * Fills the war-record and war-selection data types from dictionary and list trees that have
 * already been decoded from a server response. Each type has three public entry points: one reads
 * a single object, one reads a list and one reads a list of lists. All three look up a key in the
 * parent dictionary and then hand each sub-dictionary to a private _Core method, which reads that
 * type's fields by name. A _Core method that has a nested type calls that type's public entry
 * point, so a whole tree is filled in one recursive pass. Every call shares one StringBuilder,
 * where a line is appended for each expected key that is absent.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Reads the fields of a Nation record from its own sub-dictionary, not from the parent. The
	/// fields are read in the order written, so missing keys appear in the error log in that same
	/// order. The key lookups happen inside the unshown Parse helpers, so this method adds nothing
	/// for an absent field on its own account.
	/// </summary>
	private static void ParseStruct_SSvWarRecordNation_Core(Dictionary<string, object> dictionary, ref SSvWarRecordNation target, ref StringBuilder stringBuilder)
	{
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
		ParseInt(dictionary, "win", ref target.win, ref stringBuilder);
		ParseInt(dictionary, "lose", ref target.lose, ref stringBuilder);
		ParseInt(dictionary, "ground_area_num", ref target.ground_area_num, ref stringBuilder);
		ParseInt(dictionary, "space_area_num", ref target.space_area_num, ref stringBuilder);
		ParseLong(dictionary, "score", ref target.score, ref stringBuilder);
		// Here "nation_list" holds a list of rank-name objects. In the battle-area and
		// battle-schedule types, the same key holds a plain int list instead, so the meaning of a
		// key depends on its parent type.
		ParseStructArray_SSvWarRecordRankName(dictionary, "nation_list", ref target.nation_list, ref stringBuilder);
	}

	/// <summary>
	/// Reads one Nation stored under stName. When the key is missing, target keeps whatever it held
	/// before the call, and the only sign of the miss is the appended error line.
	/// </summary>
	public static void ParseStruct_SSvWarRecordNation(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordNation target, ref StringBuilder stringBuilder)
	{
		// Only the presence of the key is checked. A key that is present but holds a value of the
		// wrong type gets past this test and fails at the cast below.
		if (dictionary.ContainsKey(stName))
		{
			// target is replaced with a fresh instance before any field is read, so no value from
			// an earlier parse carries over into this result.
			target = new SSvWarRecordNation();
			// An explicit cast: the value must really be a Dictionary<string, object>, or an
			// InvalidCastException is thrown. A null value passes the cast and reaches _Core as
			// null.
			Dictionary<string, object> sub = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarRecordNation_Core(sub, ref target, ref stringBuilder);
		}
		else
		{
			// The message carries only the key, not its path. A missing "rank" is reported as
			// "convert error rank" whichever parent object it came from.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Builds a Nation array with one element per list entry, keeping the list's order. An empty
	/// list gives a zero-length array, not null. A missing key leaves target unchanged, which may
	/// still be null.
	/// </summary>
	public static void ParseStructArray_SSvWarRecordNation(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordNation[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// The value must be a List<object>. If it is null, the cast succeeds, but the next
			// line throws when it reads Count.
			List<object> list = (List<object>)dictionary[stName];
			// The length is fixed from list.Count before the loop starts, so count never goes past
			// the last index while the list is walked once.
			target = new SSvWarRecordNation[list.Count];
			int count = 0;
			// count moves in step with the enumeration: the third entry in the list is written to
			// target[2].
			foreach (object obj in list)
			{
				target[count] = new SSvWarRecordNation();
				// Each entry in the list has to be a dictionary. A number or a nested list here
				// throws InvalidCastException, and the elements already filled stay in the new
				// array.
				Dictionary<string, object> sub = (Dictionary<string, object>)obj;
				// The array slot itself is passed by ref, so _Core writes its fields into the
				// stored element and not into a temporary copy.
				ParseStruct_SSvWarRecordNation_Core(sub, ref target[count], ref stringBuilder);
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Builds a jagged Nation array from a list of lists. The inner lengths follow each sub-list,
	/// so [[a,b],[c]] gives target[0].Length 2 and target[1].Length 1.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarRecordNation(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordNation[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			// Only the outer dimension is allocated here; each row is sized inside the loop.
			target = new SSvWarRecordNation[list.Count][];
			int count = 0;
			// foreach with an explicit element type casts every outer entry to List<object>. An
			// entry of any other type throws InvalidCastException at that step.
			foreach (List<object> list2 in list)
			{
				// The row length comes from its own sub-list, so an empty sub-list gives an empty
				// row and not a null one.
				target[count] = new SSvWarRecordNation[list2.Count];
				int count2 = 0;
				foreach (object obj in list2)
				{
					target[count][count2] = new SSvWarRecordNation();
					Dictionary<string, object> sub = (Dictionary<string, object>)obj;
					ParseStruct_SSvWarRecordNation_Core(sub, ref target[count][count2], ref stringBuilder);
					count2++;
				}
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A User record is made only of four rank-score objects. Each one is filled through the
	/// single-object entry point, so each missing one adds its own error line.
	/// </summary>
	private static void ParseStruct_SSvWarRecordUser_Core(Dictionary<string, object> dictionary, ref SSvWarRecordUser target, ref StringBuilder stringBuilder)
	{
		// When "total" is absent, target.total keeps its earlier value, because the entry point
		// does not replace it in that case.
		ParseStruct_SSvWarRecordRankScore(dictionary, "total", ref target.total, ref stringBuilder);
		ParseStruct_SSvWarRecordRankScore(dictionary, "defeat", ref target.defeat, ref stringBuilder);
		ParseStruct_SSvWarRecordRankScore(dictionary, "attack", ref target.attack, ref stringBuilder);
		ParseStruct_SSvWarRecordRankScore(dictionary, "defense", ref target.defense, ref stringBuilder);
	}

	/// <summary>
	/// Reads one User under stName. It follows the same rule as the Nation entry point: on a miss,
	/// target is left as it was and one line is logged.
	/// </summary>
	public static void ParseStruct_SSvWarRecordUser(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordUser target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// The fresh instance is created before the four sub-objects are read, so a sub-object
			// that is missing keeps whatever the new instance holds by default.
			target = new SSvWarRecordUser();
			Dictionary<string, object> sub = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarRecordUser_Core(sub, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A list of User records. Each element is filled in place through a ref to its array slot.
	/// </summary>
	public static void ParseStructArray_SSvWarRecordUser(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordUser[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarRecordUser[list.Count];
			int count = 0;
			foreach (object obj in list)
			{
				target[count] = new SSvWarRecordUser();
				Dictionary<string, object> sub = (Dictionary<string, object>)obj;
				ParseStruct_SSvWarRecordUser_Core(sub, ref target[count], ref stringBuilder);
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A jagged array of User records. Each inner list becomes one row, sized to that list.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarRecordUser(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordUser[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarRecordUser[list.Count][];
			int count = 0;
			foreach (List<object> list2 in list)
			{
				target[count] = new SSvWarRecordUser[list2.Count];
				int count2 = 0;
				foreach (object obj in list2)
				{
					target[count][count2] = new SSvWarRecordUser();
					Dictionary<string, object> sub = (Dictionary<string, object>)obj;
					ParseStruct_SSvWarRecordUser_Core(sub, ref target[count][count2], ref stringBuilder);
					count2++;
				}
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads an Alliance record. Strings and ints come first, then one rank-score object under
	/// "defeat".
	/// </summary>
	private static void ParseStruct_SSvWarRecordAlliance_Core(Dictionary<string, object> dictionary, ref SSvWarRecordAlliance target, ref StringBuilder stringBuilder)
	{
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
		ParseString(dictionary, "leader_name", ref target.leader_name, ref stringBuilder);
		ParseInt(dictionary, "level", ref target.level, ref stringBuilder);
		ParseInt(dictionary, "member_max", ref target.member_max, ref stringBuilder);
		ParseInt(dictionary, "member_num", ref target.member_num, ref stringBuilder);
		// This reuses the rank-score parser, so the alliance "defeat" object is read with the same
		// "rank" and "score" keys as the User record's sub-objects.
		ParseStruct_SSvWarRecordRankScore(dictionary, "defeat", ref target.defeat, ref stringBuilder);
	}

	/// <summary>
	/// Reads one Alliance under stName. A missing key appends one error line and does not touch
	/// target.
	/// </summary>
	public static void ParseStruct_SSvWarRecordAlliance(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordAlliance target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvWarRecordAlliance();
			Dictionary<string, object> sub = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarRecordAlliance_Core(sub, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// An Alliance array sized to the list. A list of 0 entries gives an empty array and logs
	/// nothing.
	/// </summary>
	public static void ParseStructArray_SSvWarRecordAlliance(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordAlliance[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarRecordAlliance[list.Count];
			int count = 0;
			foreach (object obj in list)
			{
				target[count] = new SSvWarRecordAlliance();
				Dictionary<string, object> sub = (Dictionary<string, object>)obj;
				ParseStruct_SSvWarRecordAlliance_Core(sub, ref target[count], ref stringBuilder);
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A jagged Alliance array. If any outer entry is not a List&lt;object&gt;, the explicit
	/// foreach cast throws.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarRecordAlliance(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordAlliance[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarRecordAlliance[list.Count][];
			int count = 0;
			foreach (List<object> list2 in list)
			{
				target[count] = new SSvWarRecordAlliance[list2.Count];
				int count2 = 0;
				foreach (object obj in list2)
				{
					target[count][count2] = new SSvWarRecordAlliance();
					Dictionary<string, object> sub = (Dictionary<string, object>)obj;
					ParseStruct_SSvWarRecordAlliance_Core(sub, ref target[count][count2], ref stringBuilder);
					count2++;
				}
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A rank-name object has two int keys, "rank" and "nation_id", and no string, despite what its
	/// name suggests.
	/// </summary>
	private static void ParseStruct_SSvWarRecordRankName_Core(Dictionary<string, object> dictionary, ref SSvWarRecordRankName target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
		ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
	}

	/// <summary>
	/// Reads one rank-name object under stName, or logs its absence.
	/// </summary>
	public static void ParseStruct_SSvWarRecordRankName(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordRankName target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvWarRecordRankName();
			Dictionary<string, object> sub = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarRecordRankName_Core(sub, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// This is the array form used for the Nation record's "nation_list". Each list entry has to be
	/// a dictionary holding "rank" and "nation_id".
	/// </summary>
	public static void ParseStructArray_SSvWarRecordRankName(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordRankName[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarRecordRankName[list.Count];
			int count = 0;
			foreach (object obj in list)
			{
				target[count] = new SSvWarRecordRankName();
				Dictionary<string, object> sub = (Dictionary<string, object>)obj;
				ParseStruct_SSvWarRecordRankName_Core(sub, ref target[count], ref stringBuilder);
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A jagged rank-name array, built with the same two-level indexing as the other jagged
	/// readers.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarRecordRankName(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordRankName[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarRecordRankName[list.Count][];
			int count = 0;
			foreach (List<object> list2 in list)
			{
				target[count] = new SSvWarRecordRankName[list2.Count];
				int count2 = 0;
				foreach (object obj in list2)
				{
					target[count][count2] = new SSvWarRecordRankName();
					Dictionary<string, object> sub = (Dictionary<string, object>)obj;
					ParseStruct_SSvWarRecordRankName_Core(sub, ref target[count][count2], ref stringBuilder);
					count2++;
				}
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A rank-score object holds "rank" and "score" as ints. Nation's "score" is read as a long, so
	/// the same key name carries different widths in different types.
	/// </summary>
	private static void ParseStruct_SSvWarRecordRankScore_Core(Dictionary<string, object> dictionary, ref SSvWarRecordRankScore target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
		ParseInt(dictionary, "score", ref target.score, ref stringBuilder);
	}

	/// <summary>
	/// Reads one rank-score object. The User and Alliance parsers call this five times in total
	/// under different keys, and each miss logs a separate line.
	/// </summary>
	public static void ParseStruct_SSvWarRecordRankScore(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordRankScore target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvWarRecordRankScore();
			Dictionary<string, object> sub = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarRecordRankScore_Core(sub, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A rank-score array with one element per list entry.
	/// </summary>
	public static void ParseStructArray_SSvWarRecordRankScore(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordRankScore[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarRecordRankScore[list.Count];
			int count = 0;
			foreach (object obj in list)
			{
				target[count] = new SSvWarRecordRankScore();
				Dictionary<string, object> sub = (Dictionary<string, object>)obj;
				ParseStruct_SSvWarRecordRankScore_Core(sub, ref target[count], ref stringBuilder);
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A jagged rank-score array. Each row keeps the length of its own sub-list.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarRecordRankScore(Dictionary<string, object> dictionary, string stName, ref SSvWarRecordRankScore[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarRecordRankScore[list.Count][];
			int count = 0;
			foreach (List<object> list2 in list)
			{
				target[count] = new SSvWarRecordRankScore[list2.Count];
				int count2 = 0;
				foreach (object obj in list2)
				{
					target[count][count2] = new SSvWarRecordRankScore();
					Dictionary<string, object> sub = (Dictionary<string, object>)obj;
					ParseStruct_SSvWarRecordRankScore_Core(sub, ref target[count][count2], ref stringBuilder);
					count2++;
				}
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads a selection-calendar day: ids and state flags as ints, three string fields, and then a
	/// nested list of battle areas.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionCalender_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionCalender target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "day_id", ref target.day_id, ref stringBuilder);
		ParseString(dictionary, "str_day", ref target.str_day, ref stringBuilder);
		ParseString(dictionary, "force_pic_id", ref target.force_pic_id, ref stringBuilder);
		ParseString(dictionary, "pic_id", ref target.pic_id, ref stringBuilder);
		ParseInt(dictionary, "group_id", ref target.group_id, ref stringBuilder);
		ParseInt(dictionary, "final_flag", ref target.final_flag, ref stringBuilder);
		ParseInt(dictionary, "calender_state", ref target.calender_state, ref stringBuilder);
		ParseInt(dictionary, "view_state", ref target.view_state, ref stringBuilder);
		// The battle areas are filled last, through the array entry point. If "battle_area_list"
		// is missing, the field keeps the value of the freshly created instance.
		ParseStructArray_SSvWarSelectionBattleArea(dictionary, "battle_area_list", ref target.battle_area_list, ref stringBuilder);
	}

	/// <summary>
	/// Reads one calendar entry under stName. On a miss, the earlier target survives.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionCalender(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionCalender target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvWarSelectionCalender();
			Dictionary<string, object> sub = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionCalender_Core(sub, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A calendar array, one element per day dictionary in the list, in list order.
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionCalender(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionCalender[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarSelectionCalender[list.Count];
			int count = 0;
			foreach (object obj in list)
			{
				target[count] = new SSvWarSelectionCalender();
				Dictionary<string, object> sub = (Dictionary<string, object>)obj;
				ParseStruct_SSvWarSelectionCalender_Core(sub, ref target[count], ref stringBuilder);
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A jagged calendar array. Each sub-list becomes its own row.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionCalender(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionCalender[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarSelectionCalender[list.Count][];
			int count = 0;
			foreach (List<object> list2 in list)
			{
				target[count] = new SSvWarSelectionCalender[list2.Count];
				int count2 = 0;
				foreach (object obj in list2)
				{
					target[count][count2] = new SSvWarSelectionCalender();
					Dictionary<string, object> sub = (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionCalender_Core(sub, ref target[count][count2], ref stringBuilder);
					count2++;
				}
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A battle area holds ints, strings and a flat int list. It has no nested object types.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionBattleArea_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionBattleArea target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "area_type", ref target.area_type, ref stringBuilder);
		ParseInt(dictionary, "view_id", ref target.view_id, ref stringBuilder);
		ParseString(dictionary, "area_name", ref target.area_name, ref stringBuilder);
		ParseInt(dictionary, "schedule_id", ref target.schedule_id, ref stringBuilder);
		ParseInt(dictionary, "report_sche_id", ref target.report_sche_id, ref stringBuilder);
		ParseString(dictionary, "pic_id", ref target.pic_id, ref stringBuilder);
		// Here "nation_list" is a plain int list, unlike the rank-name objects stored under the
		// same key in the Nation type.
		ParseIntArray(dictionary, "nation_list", ref target.nation_list, ref stringBuilder);
	}

	/// <summary>
	/// Reads one battle area under stName, or appends an error line for that key.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionBattleArea(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleArea target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvWarSelectionBattleArea();
			Dictionary<string, object> sub = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionBattleArea_Core(sub, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// This array form is the one the calendar parser uses for "battle_area_list".
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionBattleArea(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleArea[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleArea[list.Count];
			int count = 0;
			foreach (object obj in list)
			{
				target[count] = new SSvWarSelectionBattleArea();
				Dictionary<string, object> sub = (Dictionary<string, object>)obj;
				ParseStruct_SSvWarSelectionBattleArea_Core(sub, ref target[count], ref stringBuilder);
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A jagged battle-area array, built row by row from the nested lists.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionBattleArea(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleArea[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleArea[list.Count][];
			int count = 0;
			foreach (List<object> list2 in list)
			{
				target[count] = new SSvWarSelectionBattleArea[list2.Count];
				int count2 = 0;
				foreach (object obj in list2)
				{
					target[count][count2] = new SSvWarSelectionBattleArea();
					Dictionary<string, object> sub = (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleArea_Core(sub, ref target[count][count2], ref stringBuilder);
					count2++;
				}
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A battle schedule repeats the area keys and adds timing, rule and entry fields. Every field
	/// is a scalar or an int list, so the fields can be read in any order without changing the
	/// result, apart from the order of the error lines.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionBattleSchedule_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionBattleSchedule target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "area_type", ref target.area_type, ref stringBuilder);
		ParseInt(dictionary, "view_id", ref target.view_id, ref stringBuilder);
		ParseString(dictionary, "area_name", ref target.area_name, ref stringBuilder);
		ParseInt(dictionary, "schedule_id", ref target.schedule_id, ref stringBuilder);
		ParseString(dictionary, "pic_id", ref target.pic_id, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
		ParseInt(dictionary, "day_id", ref target.day_id, ref stringBuilder);
		ParseInt(dictionary, "is_battle_now", ref target.is_battle_now, ref stringBuilder);
		ParseInt(dictionary, "battle_type", ref target.battle_type, ref stringBuilder);
		ParseInt(dictionary, "battle_rule", ref target.battle_rule, ref stringBuilder);
		ParseInt(dictionary, "start_icon_id", ref target.start_icon_id, ref stringBuilder);
		ParseInt(dictionary, "view_state", ref target.view_state, ref stringBuilder);
		// The begin time is read as a long, the only long in this type.
		ParseLong(dictionary, "battle_begin_dt", ref target.battle_begin_dt, ref stringBuilder);
		// The same int-list form as in the battle area.
		ParseIntArray(dictionary, "nation_list", ref target.nation_list, ref stringBuilder);
		ParseInt(dictionary, "map_type", ref target.map_type, ref stringBuilder);
		ParseInt(dictionary, "is_entried", ref target.is_entried, ref stringBuilder);
	}

	/// <summary>
	/// Reads one battle schedule under stName. A present key causes a full replace, while a missing
	/// key leaves the value untouched.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionBattleSchedule(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleSchedule target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvWarSelectionBattleSchedule();
			Dictionary<string, object> sub = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionBattleSchedule_Core(sub, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A battle-schedule array, with the element count taken from the list.
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionBattleSchedule(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleSchedule[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleSchedule[list.Count];
			int count = 0;
			foreach (object obj in list)
			{
				target[count] = new SSvWarSelectionBattleSchedule();
				Dictionary<string, object> sub = (Dictionary<string, object>)obj;
				ParseStruct_SSvWarSelectionBattleSchedule_Core(sub, ref target[count], ref stringBuilder);
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A jagged battle-schedule array. The outer and inner counts both come from the decoded lists.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionBattleSchedule(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleSchedule[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleSchedule[list.Count][];
			int count = 0;
			foreach (List<object> list2 in list)
			{
				target[count] = new SSvWarSelectionBattleSchedule[list2.Count];
				int count2 = 0;
				foreach (object obj in list2)
				{
					target[count][count2] = new SSvWarSelectionBattleSchedule();
					Dictionary<string, object> sub = (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleSchedule_Core(sub, ref target[count][count2], ref stringBuilder);
					count2++;
				}
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A bonus block pairs one int id with a nested list of bonus entries.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionBattleScheduleBonus_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionBattleScheduleBonus target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "rival_monster_id", ref target.rival_monster_id, ref stringBuilder);
		// The bonus entries are read through the array entry point for the bonus-list type, and
		// each entry goes through the _Core method defined further down.
		ParseStructArray_SSvWarSelectionBattleScheduleBonusList(dictionary, "bonus_list", ref target.bonus_list, ref stringBuilder);
	}

	/// <summary>
	/// Reads one bonus block under stName. A missing key logs the key name and keeps the earlier
	/// target.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionBattleScheduleBonus(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBonus target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvWarSelectionBattleScheduleBonus();
			Dictionary<string, object> sub = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionBattleScheduleBonus_Core(sub, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A bonus-block array, filled element by element through ref slots.
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionBattleScheduleBonus(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBonus[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBonus[list.Count];
			int count = 0;
			foreach (object obj in list)
			{
				target[count] = new SSvWarSelectionBattleScheduleBonus();
				Dictionary<string, object> sub = (Dictionary<string, object>)obj;
				ParseStruct_SSvWarSelectionBattleScheduleBonus_Core(sub, ref target[count], ref stringBuilder);
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A jagged bonus-block array. Rows of different lengths are allowed.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionBattleScheduleBonus(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBonus[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBonus[list.Count][];
			int count = 0;
			foreach (List<object> list2 in list)
			{
				target[count] = new SSvWarSelectionBattleScheduleBonus[list2.Count];
				int count2 = 0;
				foreach (object obj in list2)
				{
					target[count][count2] = new SSvWarSelectionBattleScheduleBonus();
					Dictionary<string, object> sub = (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleBonus_Core(sub, ref target[count][count2], ref stringBuilder);
					count2++;
				}
				count++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A bonus entry has three int keys: "monster_id", "bonus_value" and "bonus_type".
	/// </summary>
	private static void ParseStruct_SSvWarSelectionBattleScheduleBonusList_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionBattleScheduleBonusList target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "monster_id", ref target.monster_id, ref stringBuilder);
		ParseInt(dictionary, "bonus_value", ref target.bonus_value, ref stringBuilder);
		ParseInt(dictionary, "bonus_type", ref target.bonus_type, ref stringBuilder);
	}

	/// <summary>
	/// Reads one bonus entry under stName, following the same present-or-log rule as every other
	/// entry point here.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionBattleScheduleBonusList(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBonusList target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvWarSelectionBattleScheduleBonusList();
			Dictionary<string, object> sub = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionBattleScheduleBonusList_Core(sub, ref target, ref stringBuilder);
		}
		else
		{
			// This appends to the caller's shared builder; it never clears it, so lines from
			// earlier keys in the same pass are kept.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
}
