/*
 * Turns an already-decoded response, given as nested Dictionary<string, object> and List<object>
 * values, into typed records for the Act mission and room data, such as regulation players and
 * their MS data and skills, treasure boxes, user data, created rooms, missions, rooms and room
 * members. Each of the nine record types has a private _Core method that fills fields by key, and
 * public entry points that look up one named key and build a single record or an array. Every type
 * except the room-member one also has an entry point for an array of arrays. Nested records are
 * filled by calling another type's entry point from inside a _Core method, so one call can walk a
 * whole tree of records. One StringBuilder is passed down every call as a shared log, and each key
 * that is not found adds a "convert error" line to it.
 */
using System.Collections.Generic;
using System.Text;


public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Fills an existing player record from a dictionary that is already the player object, not its
	/// parent. It reads the fields in a fixed order through the shared ParseInt/ParseString
	/// helpers, then nests into the MS record. Callers must create or reset target first, because
	/// this method only writes fields and never builds the record.
	/// </summary>
	private static void ParseStruct_SSvActRegulationPlayerData_Core(Dictionary<string, object> dictionary, ref SSvActRegulationPlayerData target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "player_no", ref target.player_no, ref stringBuilder);
		ParseInt(dictionary, "world_id", ref target.world_id, ref stringBuilder);
		ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
		ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
		ParseInt(dictionary, "play_count", ref target.play_count, ref stringBuilder);
		ParseInt(dictionary, "pilot_level", ref target.pilot_level, ref stringBuilder);
		ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
		// This nests two levels deeper: the MS record's own _Core goes on to parse its
		// "skill_list". If "ms" is missing, the entry point only logs "convert error ms", so
		// target.ms keeps whatever value the record had when the caller reset it.
		ParseStruct_SSvActRegulationPlayerMsData(dictionary, "ms", ref target.ms, ref stringBuilder);
	}


	/// <summary>
	/// Looks up stName in the parent dictionary and parses the value there as one player record. If
	/// the key is found, target is replaced by a fresh instance before filling, so no field from an
	/// earlier value is carried over. If the key is missing, target is left exactly as it was.
	/// </summary>
	public static void ParseStruct_SSvActRegulationPlayerData(Dictionary<string, object> dictionary, string stName, ref SSvActRegulationPlayerData target, ref StringBuilder stringBuilder)
	{
		// Only the presence of the key is checked here. A key that maps to a value of another type
		// passes this test and then fails at the cast below.
		if (dictionary.ContainsKey(stName))
		{
			// The reset happens before the cast and the field parsing. If the cast throws, target
			// has already been replaced by an empty record.
			target = new SSvActRegulationPlayerData();
			// The explicit cast throws InvalidCastException when the value under stName is not a
			// Dictionary<string, object>, for example a list or a number. That exception is not
			// caught here, so it reaches the caller.
			Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActRegulationPlayerData_Core(dict, ref target, ref stringBuilder);
		}
		else
		{
			// Missing keys are logged, not thrown, so parsing continues with the other fields. The
			// caller learns about the gap only by reading the shared builder afterwards.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Parses a list stored under stName into a new array, one player record per element, keeping
	/// the list order. For example, a list of three player dictionaries gives a three-element array
	/// where target[2] comes from the third dictionary. An empty list gives a zero-length array,
	/// not null. A missing key leaves the old array in place and logs the name.
	/// </summary>
	public static void ParseStructArray_SSvActRegulationPlayerData(Dictionary<string, object> dictionary, string stName, ref SSvActRegulationPlayerData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// The cast requires the value to be List<object>. Another collection type, such as an
			// object array, throws InvalidCastException.
			List<object> list = (List<object>)dictionary[stName];
			// The array is sized from list.Count before any element is parsed, so its length
			// always equals the number of list elements, even when some elements log errors.
			target = new SSvActRegulationPlayerData[list.Count];
			int index = 0;
			foreach (object obj in list)
			{
				// Each slot is given a fresh record before _Core runs, because _Core only writes
				// fields into the slot it is given by ref.
				target[index] = new SSvActRegulationPlayerData();
				Dictionary<string, object> dict = (Dictionary<string, object>)obj;
				// Passing target[index] by ref fills the array slot in place. The index counter
				// moves forward in step with foreach, so element i of the list always lands in
				// slot i.
				ParseStruct_SSvActRegulationPlayerData_Core(dict, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Builds a jagged array from a list of lists under stName. Each inner list becomes its own
	/// row, and rows can have different lengths. For example, [[a,b],[c]] gives target.Length 2,
	/// target[0].Length 2 and target[1].Length 1, with c parsed into target[1][0].
	/// </summary>
	public static void ParseStructArrayArray_SSvActRegulationPlayerData(Dictionary<string, object> dictionary, string stName, ref SSvActRegulationPlayerData[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> outerList = (List<object>)dictionary[stName];
			// Only the outer dimension is allocated here. Each row is allocated inside the loop,
			// sized from its own inner list.
			target = new SSvActRegulationPlayerData[outerList.Count][];
			int index1 = 0;
			// The foreach variable is typed List<object>, so each outer element is cast
			// implicitly. An element that is a single dictionary instead of a list throws
			// InvalidCastException.
			foreach (List<object> list in outerList)
			{
				// index1 counts rows and index2 is reset to 0 for each row, so the pair (index1,
				// index2) always matches the element's position in the nested input.
				target[index1] = new SSvActRegulationPlayerData[list.Count];
				int index2 = 0;
				foreach (object obj in list)
				{
					target[index1][index2] = new SSvActRegulationPlayerData();
					Dictionary<string, object> dict = (Dictionary<string, object>)obj;
					ParseStruct_SSvActRegulationPlayerData_Core(dict, ref target[index1][index2], ref stringBuilder);
					index2++;
				}
				index1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills one MS record: level, the HP and SP values, and paired physics/beam attack and defense
	/// stats, all read as ints. The last step is its skill list, which is parsed as an array. The
	/// same shared builder collects any missing-key errors from both the stats and the skills.
	/// </summary>
	private static void ParseStruct_SSvActRegulationPlayerMsData_Core(Dictionary<string, object> dictionary, ref SSvActRegulationPlayerMsData target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseInt(dictionary, "level", ref target.level, ref stringBuilder);
		ParseInt(dictionary, "hp", ref target.hp, ref stringBuilder);
		ParseInt(dictionary, "sp", ref target.sp, ref stringBuilder);
		ParseInt(dictionary, "sp_rcv", ref target.sp_rcv, ref stringBuilder);
		ParseInt(dictionary, "attack_physics", ref target.attack_physics, ref stringBuilder);
		ParseInt(dictionary, "attack_beam", ref target.attack_beam, ref stringBuilder);
		ParseInt(dictionary, "defense_physics", ref target.defense_physics, ref stringBuilder);
		ParseInt(dictionary, "defense_beam", ref target.defense_beam, ref stringBuilder);
		ParseInt(dictionary, "speed", ref target.speed, ref stringBuilder);
		ParseInt(dictionary, "hit", ref target.hit, ref stringBuilder);
		ParseInt(dictionary, "dodge", ref target.dodge, ref stringBuilder);
		ParseInt(dictionary, "critical", ref target.critical, ref stringBuilder);
		ParseInt(dictionary, "endurance", ref target.endurance, ref stringBuilder);
		ParseInt(dictionary, "stagger_attack", ref target.stagger_attack, ref stringBuilder);
		ParseInt(dictionary, "stagger_defense", ref target.stagger_defense, ref stringBuilder);
		// A missing "skill_list" logs the name and leaves target.skill_list as it was after the
		// reset, so it is not replaced by an empty array. Code reading the skills should not
		// assume the array was allocated.
		ParseStructArray_SSvActRegulationPlayerMsSkillData(dictionary, "skill_list", ref target.skill_list, ref stringBuilder);
	}


	/// <summary>
	/// Same lookup, reset and fill pattern as the player entry point, applied to an MS object under
	/// stName. This is the method the player _Core calls for its "ms" key.
	/// </summary>
	public static void ParseStruct_SSvActRegulationPlayerMsData(Dictionary<string, object> dictionary, string stName, ref SSvActRegulationPlayerMsData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvActRegulationPlayerMsData();
			Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActRegulationPlayerMsData_Core(dict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Turns a list of MS dictionaries into an array of the same length and order, resetting each
	/// slot before _Core fills it.
	/// </summary>
	public static void ParseStructArray_SSvActRegulationPlayerMsData(Dictionary<string, object> dictionary, string stName, ref SSvActRegulationPlayerMsData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActRegulationPlayerMsData[list.Count];
			int index = 0;
			foreach (object obj in list)
			{
				target[index] = new SSvActRegulationPlayerMsData();
				Dictionary<string, object> dict = (Dictionary<string, object>)obj;
				ParseStruct_SSvActRegulationPlayerMsData_Core(dict, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Jagged form for MS records: one row per inner list, each row sized from its own list.
	/// </summary>
	public static void ParseStructArrayArray_SSvActRegulationPlayerMsData(Dictionary<string, object> dictionary, string stName, ref SSvActRegulationPlayerMsData[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> outerList = (List<object>)dictionary[stName];
			target = new SSvActRegulationPlayerMsData[outerList.Count][];
			int index1 = 0;
			foreach (List<object> list in outerList)
			{
				target[index1] = new SSvActRegulationPlayerMsData[list.Count];
				int index2 = 0;
				foreach (object obj in list)
				{
					target[index1][index2] = new SSvActRegulationPlayerMsData();
					Dictionary<string, object> dict = (Dictionary<string, object>)obj;
					ParseStruct_SSvActRegulationPlayerMsData_Core(dict, ref target[index1][index2], ref stringBuilder);
					index2++;
				}
				index1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills one skill record from its dictionary. Only "name" is read as a string; the others,
	/// including the "num_type", "effect", "active" and "type" codes and the "range_in"/"range_out"
	/// pair, are read as ints and stored as the server sends them. Nothing here checks ranges or
	/// how the fields relate to each other.
	/// </summary>
	private static void ParseStruct_SSvActRegulationPlayerMsSkillData_Core(Dictionary<string, object> dictionary, ref SSvActRegulationPlayerMsSkillData target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
		ParseInt(dictionary, "level", ref target.level, ref stringBuilder);
		ParseInt(dictionary, "effect_level", ref target.effect_level, ref stringBuilder);
		ParseInt(dictionary, "use_sp", ref target.use_sp, ref stringBuilder);
		ParseInt(dictionary, "count", ref target.count, ref stringBuilder);
		ParseInt(dictionary, "num_type", ref target.num_type, ref stringBuilder);
		ParseInt(dictionary, "effect", ref target.effect, ref stringBuilder);
		ParseInt(dictionary, "range_in", ref target.range_in, ref stringBuilder);
		ParseInt(dictionary, "range_out", ref target.range_out, ref stringBuilder);
		ParseInt(dictionary, "active", ref target.active, ref stringBuilder);
		ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
		ParseInt(dictionary, "attack_power", ref target.attack_power, ref stringBuilder);
	}


	/// <summary>
	/// Single-skill entry point. A skill record is reset only when its key is found. When the key
	/// is missing, the previous record stays and one error line is logged.
	/// </summary>
	public static void ParseStruct_SSvActRegulationPlayerMsSkillData(Dictionary<string, object> dictionary, string stName, ref SSvActRegulationPlayerMsSkillData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvActRegulationPlayerMsSkillData();
			Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActRegulationPlayerMsSkillData_Core(dict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// The MS _Core uses this to fill "skill_list". A list of N skill dictionaries gives an
	/// N-element array, and an empty list gives a zero-length array.
	/// </summary>
	public static void ParseStructArray_SSvActRegulationPlayerMsSkillData(Dictionary<string, object> dictionary, string stName, ref SSvActRegulationPlayerMsSkillData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActRegulationPlayerMsSkillData[list.Count];
			int index = 0;
			foreach (object obj in list)
			{
				target[index] = new SSvActRegulationPlayerMsSkillData();
				Dictionary<string, object> dict = (Dictionary<string, object>)obj;
				ParseStruct_SSvActRegulationPlayerMsSkillData_Core(dict, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Jagged array of skill records, parsed row by row with the same indexing as the other jagged
	/// parsers.
	/// </summary>
	public static void ParseStructArrayArray_SSvActRegulationPlayerMsSkillData(Dictionary<string, object> dictionary, string stName, ref SSvActRegulationPlayerMsSkillData[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> outerList = (List<object>)dictionary[stName];
			target = new SSvActRegulationPlayerMsSkillData[outerList.Count][];
			int index1 = 0;
			foreach (List<object> list in outerList)
			{
				target[index1] = new SSvActRegulationPlayerMsSkillData[list.Count];
				int index2 = 0;
				foreach (object obj in list)
				{
					target[index1][index2] = new SSvActRegulationPlayerMsSkillData();
					Dictionary<string, object> dict = (Dictionary<string, object>)obj;
					ParseStruct_SSvActRegulationPlayerMsSkillData_Core(dict, ref target[index1][index2], ref stringBuilder);
					index2++;
				}
				index1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills a treasure box record from three int keys: "floor", "rank" and "num". The record has
	/// no nested records, so errors logged here come only from these three keys.
	/// </summary>
	private static void ParseStruct_SSvActTreasureBox_Core(Dictionary<string, object> dictionary, ref SSvActTreasureBox target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "floor", ref target.floor, ref stringBuilder);
		ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
		ParseInt(dictionary, "num", ref target.num, ref stringBuilder);
	}


	/// <summary>
	/// Lookup, reset and fill for one treasure box record under stName.
	/// </summary>
	public static void ParseStruct_SSvActTreasureBox(Dictionary<string, object> dictionary, string stName, ref SSvActTreasureBox target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvActTreasureBox();
			Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActTreasureBox_Core(dict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Parses a list of treasure box dictionaries into an array that keeps list order.
	/// </summary>
	public static void ParseStructArray_SSvActTreasureBox(Dictionary<string, object> dictionary, string stName, ref SSvActTreasureBox[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActTreasureBox[list.Count];
			int index = 0;
			foreach (object obj in list)
			{
				target[index] = new SSvActTreasureBox();
				Dictionary<string, object> dict = (Dictionary<string, object>)obj;
				ParseStruct_SSvActTreasureBox_Core(dict, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Jagged treasure box array. An empty inner list gives an empty row at that position, not a
	/// skipped one, so later rows keep their indexes.
	/// </summary>
	public static void ParseStructArrayArray_SSvActTreasureBox(Dictionary<string, object> dictionary, string stName, ref SSvActTreasureBox[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> outerList = (List<object>)dictionary[stName];
			target = new SSvActTreasureBox[outerList.Count][];
			int index1 = 0;
			foreach (List<object> list in outerList)
			{
				target[index1] = new SSvActTreasureBox[list.Count];
				int index2 = 0;
				foreach (object obj in list)
				{
					target[index1][index2] = new SSvActTreasureBox();
					Dictionary<string, object> dict = (Dictionary<string, object>)obj;
					ParseStruct_SSvActTreasureBox_Core(dict, ref target[index1][index2], ref stringBuilder);
					index2++;
				}
				index1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills the user record from flat int keys plus the "user_name" string. These cover world and
	/// user ids, MS and pilot id and level, the "ticket_free", "ticket_cp" and "ticket_max" counts,
	/// action points, the operator id, the current and maximum recover time, and two mission flags.
	/// The flags are read as ints, not bools, so callers compare them as numbers.
	/// </summary>
	private static void ParseStruct_SSvActUserData_Core(Dictionary<string, object> dictionary, ref SSvActUserData target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "world_id", ref target.world_id, ref stringBuilder);
		ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
		ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
		ParseInt(dictionary, "ms_id", ref target.ms_id, ref stringBuilder);
		ParseInt(dictionary, "ms_level", ref target.ms_level, ref stringBuilder);
		ParseInt(dictionary, "pilot_id", ref target.pilot_id, ref stringBuilder);
		ParseInt(dictionary, "pilot_level", ref target.pilot_level, ref stringBuilder);
		ParseInt(dictionary, "ticket_free", ref target.ticket_free, ref stringBuilder);
		ParseInt(dictionary, "ticket_cp", ref target.ticket_cp, ref stringBuilder);
		ParseInt(dictionary, "ticket_max", ref target.ticket_max, ref stringBuilder);
		ParseInt(dictionary, "action_point", ref target.action_point, ref stringBuilder);
		ParseInt(dictionary, "operator_id", ref target.operator_id, ref stringBuilder);
		ParseInt(dictionary, "recover_time_cur", ref target.recover_time_cur, ref stringBuilder);
		ParseInt(dictionary, "recover_time_max", ref target.recover_time_max, ref stringBuilder);
		ParseInt(dictionary, "is_rare_mission", ref target.is_rare_mission, ref stringBuilder);
		ParseInt(dictionary, "is_event_mission", ref target.is_event_mission, ref stringBuilder);
	}


	/// <summary>
	/// Single user record entry point. It resets target only when stName is present.
	/// </summary>
	public static void ParseStruct_SSvActUserData(Dictionary<string, object> dictionary, string stName, ref SSvActUserData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvActUserData();
			Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActUserData_Core(dict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Array of user records, one per list element in order.
	/// </summary>
	public static void ParseStructArray_SSvActUserData(Dictionary<string, object> dictionary, string stName, ref SSvActUserData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActUserData[list.Count];
			int index = 0;
			foreach (object obj in list)
			{
				target[index] = new SSvActUserData();
				Dictionary<string, object> dict = (Dictionary<string, object>)obj;
				ParseStruct_SSvActUserData_Core(dict, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Jagged array of user records, with one row per inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvActUserData(Dictionary<string, object> dictionary, string stName, ref SSvActUserData[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> outerList = (List<object>)dictionary[stName];
			target = new SSvActUserData[outerList.Count][];
			int index1 = 0;
			foreach (List<object> list in outerList)
			{
				target[index1] = new SSvActUserData[list.Count];
				int index2 = 0;
				foreach (object obj in list)
				{
					target[index1][index2] = new SSvActUserData();
					Dictionary<string, object> dict = (Dictionary<string, object>)obj;
					ParseStruct_SSvActUserData_Core(dict, ref target[index1][index2], ref stringBuilder);
					index2++;
				}
				index1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills the record that describes the server for a newly created room: an id, a host string
	/// and a port.
	/// </summary>
	private static void ParseStruct_SSvActCreateRoomData_Core(Dictionary<string, object> dictionary, ref SSvActCreateRoomData target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "spms_id", ref target.spms_id, ref stringBuilder);
		ParseString(dictionary, "spms_host", ref target.spms_host, ref stringBuilder);
		// The port here is read through ParseUshort, while the room record's "spms_port" below
		// uses ParseInt. The two records therefore store the port in different numeric types, so
		// code that copies one into the other needs a conversion.
		ParseUshort(dictionary, "spms_port", ref target.spms_port, ref stringBuilder);
	}


	/// <summary>
	/// Single created-room entry point, with the same missing-key logging as the others.
	/// </summary>
	public static void ParseStruct_SSvActCreateRoomData(Dictionary<string, object> dictionary, string stName, ref SSvActCreateRoomData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvActCreateRoomData();
			Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActCreateRoomData_Core(dict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Array of created-room records, sized from the list count.
	/// </summary>
	public static void ParseStructArray_SSvActCreateRoomData(Dictionary<string, object> dictionary, string stName, ref SSvActCreateRoomData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActCreateRoomData[list.Count];
			int index = 0;
			foreach (object obj in list)
			{
				target[index] = new SSvActCreateRoomData();
				Dictionary<string, object> dict = (Dictionary<string, object>)obj;
				ParseStruct_SSvActCreateRoomData_Core(dict, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Jagged array of created-room records.
	/// </summary>
	public static void ParseStructArrayArray_SSvActCreateRoomData(Dictionary<string, object> dictionary, string stName, ref SSvActCreateRoomData[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> outerList = (List<object>)dictionary[stName];
			target = new SSvActCreateRoomData[outerList.Count][];
			int index1 = 0;
			foreach (List<object> list in outerList)
			{
				target[index1] = new SSvActCreateRoomData[list.Count];
				int index2 = 0;
				foreach (object obj in list)
				{
					target[index1][index2] = new SSvActCreateRoomData();
					Dictionary<string, object> dict = (Dictionary<string, object>)obj;
					ParseStruct_SSvActCreateRoomData_Core(dict, ref target[index1][index2], ref stringBuilder);
					index2++;
				}
				index1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills one mission record: ids for the mission, stage, purpose and conditions, the
	/// level_min/level_max pair, the rare and event flags, the ticket cost, timing values and a
	/// "new" flag. All of these are ints except one string field.
	/// </summary>
	private static void ParseStruct_SSvActMissionData_Core(Dictionary<string, object> dictionary, ref SSvActMissionData target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "mission_id", ref target.mission_id, ref stringBuilder);
		ParseInt(dictionary, "order_rank", ref target.order_rank, ref stringBuilder);
		ParseInt(dictionary, "level_min", ref target.level_min, ref stringBuilder);
		ParseInt(dictionary, "level_max", ref target.level_max, ref stringBuilder);
		ParseInt(dictionary, "is_rare", ref target.is_rare, ref stringBuilder);
		ParseInt(dictionary, "is_event", ref target.is_event, ref stringBuilder);
		ParseInt(dictionary, "stage_type", ref target.stage_type, ref stringBuilder);
		ParseInt(dictionary, "stage_id", ref target.stage_id, ref stringBuilder);
		ParseInt(dictionary, "purpose_id", ref target.purpose_id, ref stringBuilder);
		ParseInt(dictionary, "conditions_id", ref target.conditions_id, ref stringBuilder);
		ParseInt(dictionary, "ticket_num", ref target.ticket_num, ref stringBuilder);
		// "active_ms_id_list" is read as a single string and not as an array, so any splitting
		// into ids is left to the code that uses it.
		ParseString(dictionary, "active_ms_id_list", ref target.active_ms_id_list, ref stringBuilder);
		ParseInt(dictionary, "create_time", ref target.create_time, ref stringBuilder);
		ParseInt(dictionary, "remain_time", ref target.remain_time, ref stringBuilder);
		ParseInt(dictionary, "is_new", ref target.is_new, ref stringBuilder);
	}


	/// <summary>
	/// Single mission entry point. It resets the record, casts the value under stName and fills it.
	/// </summary>
	public static void ParseStruct_SSvActMissionData(Dictionary<string, object> dictionary, string stName, ref SSvActMissionData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvActMissionData();
			Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActMissionData_Core(dict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Array of missions, one per list element in order.
	/// </summary>
	public static void ParseStructArray_SSvActMissionData(Dictionary<string, object> dictionary, string stName, ref SSvActMissionData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActMissionData[list.Count];
			int index = 0;
			foreach (object obj in list)
			{
				target[index] = new SSvActMissionData();
				Dictionary<string, object> dict = (Dictionary<string, object>)obj;
				ParseStruct_SSvActMissionData_Core(dict, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Jagged array of missions.
	/// </summary>
	public static void ParseStructArrayArray_SSvActMissionData(Dictionary<string, object> dictionary, string stName, ref SSvActMissionData[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> outerList = (List<object>)dictionary[stName];
			target = new SSvActMissionData[outerList.Count][];
			int index1 = 0;
			foreach (List<object> list in outerList)
			{
				target[index1] = new SSvActMissionData[list.Count];
				int index2 = 0;
				foreach (object obj in list)
				{
					target[index1][index2] = new SSvActMissionData();
					Dictionary<string, object> dict = (Dictionary<string, object>)obj;
					ParseStruct_SSvActMissionData_Core(dict, ref target[index1][index2], ref stringBuilder);
					index2++;
				}
				index1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills one room record. The three *_spid ids are read as unsigned ints, and the remaining
	/// scalars are ints except "spms_host". The record then nests the list of room members.
	/// "join_num" and "join_max" are stored separately, and nothing here checks join_num against
	/// join_max or against the length of user_list.
	/// </summary>
	private static void ParseStruct_SSvActRoomData_Core(Dictionary<string, object> dictionary, ref SSvActRoomData target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "room_id", ref target.room_id, ref stringBuilder);
		// These three ids go through ParseUint, unlike the other ids in this file, which use
		// ParseInt, so their fields are unsigned.
		ParseUint(dictionary, "distributor_spid", ref target.distributor_spid, ref stringBuilder);
		ParseUint(dictionary, "lobby_spid", ref target.lobby_spid, ref stringBuilder);
		ParseUint(dictionary, "room_spid", ref target.room_spid, ref stringBuilder);
		ParseInt(dictionary, "spms_id", ref target.spms_id, ref stringBuilder);
		ParseString(dictionary, "spms_host", ref target.spms_host, ref stringBuilder);
		ParseInt(dictionary, "spms_port", ref target.spms_port, ref stringBuilder);
		ParseInt(dictionary, "mission_id", ref target.mission_id, ref stringBuilder);
		ParseInt(dictionary, "join_max", ref target.join_max, ref stringBuilder);
		ParseInt(dictionary, "join_num", ref target.join_num, ref stringBuilder);
		ParseInt(dictionary, "state", ref target.state, ref stringBuilder);
		ParseInt(dictionary, "welcome_ms_id", ref target.welcome_ms_id, ref stringBuilder);
		ParseInt(dictionary, "is_password", ref target.is_password, ref stringBuilder);
		ParseInt(dictionary, "room_type", ref target.room_type, ref stringBuilder);
		ParseInt(dictionary, "level_limit", ref target.level_limit, ref stringBuilder);
		// Members are parsed as an array from "user_list". A missing key logs "convert error
		// user_list" and leaves target.user_list as it was after the room record's reset.
		ParseStructArray_SSvActRoomUserData(dictionary, "user_list", ref target.user_list, ref stringBuilder);
	}


	/// <summary>
	/// Single room entry point. It is the top of a two-level tree, because the room's _Core goes on
	/// to parse every member.
	/// </summary>
	public static void ParseStruct_SSvActRoomData(Dictionary<string, object> dictionary, string stName, ref SSvActRoomData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvActRoomData();
			Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActRoomData_Core(dict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Array of rooms. Each room's members are parsed fully before the next room starts, and all
	/// errors go into the same builder in that order.
	/// </summary>
	public static void ParseStructArray_SSvActRoomData(Dictionary<string, object> dictionary, string stName, ref SSvActRoomData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActRoomData[list.Count];
			int index = 0;
			foreach (object obj in list)
			{
				target[index] = new SSvActRoomData();
				Dictionary<string, object> dict = (Dictionary<string, object>)obj;
				ParseStruct_SSvActRoomData_Core(dict, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Jagged array of rooms, each element carrying its own parsed member array.
	/// </summary>
	public static void ParseStructArrayArray_SSvActRoomData(Dictionary<string, object> dictionary, string stName, ref SSvActRoomData[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> outerList = (List<object>)dictionary[stName];
			target = new SSvActRoomData[outerList.Count][];
			int index1 = 0;
			foreach (List<object> list in outerList)
			{
				target[index1] = new SSvActRoomData[list.Count];
				int index2 = 0;
				foreach (object obj in list)
				{
					target[index1][index2] = new SSvActRoomData();
					Dictionary<string, object> dict = (Dictionary<string, object>)obj;
					ParseStruct_SSvActRoomData_Core(dict, ref target[index1][index2], ref stringBuilder);
					index2++;
				}
				index1++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills one room member from the user id, name, MS id and level, and pilot level. It is
	/// reached through the room _Core's "user_list" key and through the two entry points below.
	/// </summary>
	private static void ParseStruct_SSvActRoomUserData_Core(Dictionary<string, object> dictionary, ref SSvActRoomUserData target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
		ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
		ParseInt(dictionary, "ms_id", ref target.ms_id, ref stringBuilder);
		ParseInt(dictionary, "ms_level", ref target.ms_level, ref stringBuilder);
		ParseInt(dictionary, "pilot_level", ref target.pilot_level, ref stringBuilder);
	}


	/// <summary>
	/// Single room-member entry point, with the same reset-on-found, log-on-missing behaviour as
	/// the others.
	/// </summary>
	public static void ParseStruct_SSvActRoomUserData(Dictionary<string, object> dictionary, string stName, ref SSvActRoomUserData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvActRoomUserData();
			Dictionary<string, object> dict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActRoomUserData_Core(dict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}


	/// <summary>
	/// Called by the room _Core for "user_list". It builds a member array in list order, and an
	/// empty list gives a zero-length member array.
	/// </summary>
	public static void ParseStructArray_SSvActRoomUserData(Dictionary<string, object> dictionary, string stName, ref SSvActRoomUserData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActRoomUserData[list.Count];
			int index = 0;
			foreach (object obj in list)
			{
				target[index] = new SSvActRoomUserData();
				Dictionary<string, object> dict = (Dictionary<string, object>)obj;
				ParseStruct_SSvActRoomUserData_Core(dict, ref target[index], ref stringBuilder);
				index++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
}
