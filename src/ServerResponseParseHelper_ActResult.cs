/*
 * Converts already-decoded server data, held as nested Dictionary<string, object> and List<object>
 * values, into the act-result records and their parts. For each record type a private _Core method
 * copies named keys into fields through the shared ParseInt, ParseString, ParseIntArray and nested
 * array parsers. Public wrappers look up one key in a parent dictionary and pass that _Core method
 * a single dictionary, a list of dictionaries, or a list of lists of dictionaries. The same
 * StringBuilder is handed down through every level, so error text from every depth of one parse
 * lands in one place. A missing key only appends a line and leaves the caller's target as it was,
 * while a value of the wrong shape fails at a cast instead.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Builds a jagged array from a list of lists. The outer length comes from the outer list, and
	/// each row is sized from its own inner list, so rows may differ in length. For a value [[u1,
	/// u2], [u3]] the result has two rows of lengths 2 and 1: ni steps once per row, and nj
	/// restarts at zero for each row. Filling each cell is left to
	/// ParseStruct_SSvActRoomUserData_Core.
	/// </summary>
	public static void ParseStructArrayArray_SSvActRoomUserData( Dictionary<string, object> dictionary,  string  stName, ref SSvActRoomUserData[][] target,  ref StringBuilder stringBuilder)
	{
		// The key check is the only guard in this method. When stName is absent, the target
		// reference is left untouched, so a caller that held null still holds null afterwards.
		if( dictionary.ContainsKey(stName))
		{
			// The value must be a List<object>. Any other type makes this cast throw
			// InvalidCastException rather than being logged.
			List<object> list = (List<object>)dictionary[stName];
			// target is a ref parameter, so the caller sees this new outer array at once. If a
			// later row or cell throws, the caller is left holding this partly filled array
			// instead of its previous value.
			target = new SSvActRoomUserData[list.Count][];
			int ni = 0;
			// foreach casts each outer element to List<object>, so a row that is not a list throws
			// at this point.
			foreach (List<object> l in list)
			{
				target[ni] = new SSvActRoomUserData[l.Count];
				int nj = 0;
				foreach (object o in l)
				{
					// The cell gets a fresh instance in its default state before Core assigns
					// fields into it through ref. Anything Core does not set stays at that
					// default.
					target[ni][nj] = new SSvActRoomUserData();
					// Each cell must itself be a dictionary of field keys.
					Dictionary<string, object> dicO = (Dictionary<string, object>)o;
					ParseStruct_SSvActRoomUserData_Core(dicO, ref target[ni][nj], ref stringBuilder);
					++nj;
				}
				++ni;
			}
		}
		else
		{
			// Missing-key example: with stName "skill_list" absent, the line "convert error
			// skill_list" is appended and the method returns without allocating anything.
			stringBuilder.AppendLine("convert error " + stName );
		}
	}




	/// <summary>
	/// Reads the three integer keys order_rank, level_min and level_max into the matching fields.
	/// How an absent key is reported is up to ParseInt, which receives the same StringBuilder.
	/// </summary>
	private static void ParseStruct_SSvActOrderData_Core( Dictionary<string, object> dictionary, ref SSvActOrderData target,  ref StringBuilder stringBuilder)
	{
		ParseInt( dictionary, "order_rank", ref target.order_rank, ref stringBuilder );
		ParseInt( dictionary, "level_min", ref target.level_min, ref stringBuilder );
		ParseInt( dictionary, "level_max", ref target.level_max, ref stringBuilder );
	}
	/// <summary>
	/// Single-object wrapper. It replaces target with a new instance only when stName is present,
	/// then fills it from the nested dictionary at that key. Because the replacement happens before
	/// Core runs, fields whose keys the nested dictionary lacks hold the new instance's defaults,
	/// not values carried over from the previous target.
	/// </summary>
	public static void ParseStruct_SSvActOrderData( Dictionary<string, object> dictionary,  string  stName, ref SSvActOrderData target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			target = new SSvActOrderData();
			// The nested value must be a Dictionary<string, object>; a list or scalar here throws
			// InvalidCastException.
			Dictionary<string, object> dicO = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActOrderData_Core(dicO, ref target, ref stringBuilder);
		}
		else
		{
			// On a missing key nothing is allocated, the previous target survives, and only the
			// log line records the gap.
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Flat-array wrapper. The array length equals the list count, so an empty list yields a
	/// zero-length array rather than null. For a list of three dictionaries, ni runs 0, 1, 2 and
	/// each index gets its own instance filled by Core.
	/// </summary>
	public static void ParseStructArray_SSvActOrderData( Dictionary<string, object> dictionary,  string  stName, ref SSvActOrderData[] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			// Reassigned before the loop. As with the jagged form, the caller holds this array
			// even if a later element cast fails.
			target = new SSvActOrderData[list.Count];
			int ni = 0;
			foreach (object o in list)
			{
				// Slots are filled in list order, so array index and list position always match.
				target[ni] = new SSvActOrderData();
				Dictionary<string, object> dicO = (Dictionary<string, object>)o;
				ParseStruct_SSvActOrderData_Core(dicO, ref target[ni], ref stringBuilder);
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Same jagged layout as the room-user version, with the order-data Core filling every cell. An
	/// empty inner list gives a zero-length row.
	/// </summary>
	public static void ParseStructArrayArray_SSvActOrderData( Dictionary<string, object> dictionary,  string  stName, ref SSvActOrderData[][] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActOrderData[list.Count][];
			int ni = 0;
			foreach (List<object> l in list)
			{
				target[ni] = new SSvActOrderData[l.Count];
				int nj = 0;
				foreach (object o in l)
				{
					target[ni][nj] = new SSvActOrderData();
					Dictionary<string, object> dicO = (Dictionary<string, object>)o;
					ParseStruct_SSvActOrderData_Core(dicO, ref target[ni][nj], ref stringBuilder);
					++nj;
				}
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}




	/// <summary>
	/// Fills sixteen scalar fields, with name as the only string and the rest integers, plus one
	/// nested array. skill_list goes through ParseStructArray_SSvActMsSkillData, so each skill
	/// dictionary is read by the skill Core below.
	/// </summary>
	private static void ParseStruct_SSvActMsData_Core( Dictionary<string, object> dictionary, ref SSvActMsData target,  ref StringBuilder stringBuilder)
	{
		ParseInt( dictionary, "id", ref target.id, ref stringBuilder );
		ParseString( dictionary, "name", ref target.name, ref stringBuilder );
		ParseInt( dictionary, "type", ref target.type, ref stringBuilder );
		ParseInt( dictionary, "cost", ref target.cost, ref stringBuilder );
		ParseInt( dictionary, "level", ref target.level, ref stringBuilder );
		ParseInt( dictionary, "exp", ref target.exp, ref stringBuilder );
		ParseInt( dictionary, "hp", ref target.hp, ref stringBuilder );
		ParseInt( dictionary, "thruster", ref target.thruster, ref stringBuilder );
		ParseInt( dictionary, "attack", ref target.attack, ref stringBuilder );
		ParseInt( dictionary, "defense", ref target.defense, ref stringBuilder );
		ParseInt( dictionary, "sp_weapon", ref target.sp_weapon, ref stringBuilder );
		ParseInt( dictionary, "use_stage_flags", ref target.use_stage_flags, ref stringBuilder );
		// The calls run in sequence with no early exit. A missing skill_list adds its own convert
		// error line but does not stop the conv_ fields after it from being read.
		ParseStructArray_SSvActMsSkillData( dictionary, "skill_list", ref target.skill_list, ref stringBuilder );
		ParseInt( dictionary, "conv_exp", ref target.conv_exp, ref stringBuilder );
		ParseInt( dictionary, "conv_rate_m1000", ref target.conv_rate_m1000, ref stringBuilder );
		ParseInt( dictionary, "conv_max_level", ref target.conv_max_level, ref stringBuilder );
		ParseInt( dictionary, "conv_lock_flag", ref target.conv_lock_flag, ref stringBuilder );
	}
	/// <summary>
	/// Allocates a new instance only when stName is found. If the new data lacks skill_list, that
	/// field is left at the new instance's default rather than keeping an older array.
	/// </summary>
	public static void ParseStruct_SSvActMsData( Dictionary<string, object> dictionary,  string  stName, ref SSvActMsData target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			target = new SSvActMsData();
			Dictionary<string, object> dicO = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActMsData_Core(dicO, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Each list entry becomes one element whose skill_list is parsed in turn. For example, a list
	/// of two entries with three skills each yields two elements, each holding a three-element
	/// skill array.
	/// </summary>
	public static void ParseStructArray_SSvActMsData( Dictionary<string, object> dictionary,  string  stName, ref SSvActMsData[] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActMsData[list.Count];
			int ni = 0;
			foreach (object o in list)
			{
				// Allocating before Core matters here too, because Core writes the nested skill
				// array into this element through ref.
				target[ni] = new SSvActMsData();
				Dictionary<string, object> dicO = (Dictionary<string, object>)o;
				ParseStruct_SSvActMsData_Core(dicO, ref target[ni], ref stringBuilder);
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Nesting goes three levels deep here: rows of elements, each element with its own skill
	/// array. All levels write to the same StringBuilder.
	/// </summary>
	public static void ParseStructArrayArray_SSvActMsData( Dictionary<string, object> dictionary,  string  stName, ref SSvActMsData[][] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActMsData[list.Count][];
			int ni = 0;
			foreach (List<object> l in list)
			{
				target[ni] = new SSvActMsData[l.Count];
				int nj = 0;
				foreach (object o in l)
				{
					target[ni][nj] = new SSvActMsData();
					Dictionary<string, object> dicO = (Dictionary<string, object>)o;
					ParseStruct_SSvActMsData_Core(dicO, ref target[ni][nj], ref stringBuilder);
					++nj;
				}
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}




	/// <summary>
	/// Reads five integer keys with no nested lists, so all of its error reporting comes from
	/// ParseInt.
	/// </summary>
	private static void ParseStruct_SSvActPilotData_Core( Dictionary<string, object> dictionary, ref SSvActPilotData target,  ref StringBuilder stringBuilder)
	{
		ParseInt( dictionary, "level", ref target.level, ref stringBuilder );
		ParseInt( dictionary, "exp", ref target.exp, ref stringBuilder );
		ParseInt( dictionary, "endurance", ref target.endurance, ref stringBuilder );
		ParseInt( dictionary, "shooting", ref target.shooting, ref stringBuilder );
		ParseInt( dictionary, "fight", ref target.fight, ref stringBuilder );
	}
	/// <summary>
	/// Same wrapper shape as the others: look up the key, allocate, cast, then fill. Nothing is
	/// allocated when stName is missing.
	/// </summary>
	public static void ParseStruct_SSvActPilotData( Dictionary<string, object> dictionary,  string  stName, ref SSvActPilotData target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			target = new SSvActPilotData();
			Dictionary<string, object> dicO = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActPilotData_Core(dicO, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Produces one pilot record per list entry in list order. An empty list gives an empty array,
	/// not null.
	/// </summary>
	public static void ParseStructArray_SSvActPilotData( Dictionary<string, object> dictionary,  string  stName, ref SSvActPilotData[] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActPilotData[list.Count];
			int ni = 0;
			foreach (object o in list)
			{
				target[ni] = new SSvActPilotData();
				Dictionary<string, object> dicO = (Dictionary<string, object>)o;
				ParseStruct_SSvActPilotData_Core(dicO, ref target[ni], ref stringBuilder);
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Jagged form for pilot records. A row that is not a list, or a cell that is not a dictionary,
	/// throws at its cast.
	/// </summary>
	public static void ParseStructArrayArray_SSvActPilotData( Dictionary<string, object> dictionary,  string  stName, ref SSvActPilotData[][] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActPilotData[list.Count][];
			int ni = 0;
			foreach (List<object> l in list)
			{
				target[ni] = new SSvActPilotData[l.Count];
				int nj = 0;
				foreach (object o in l)
				{
					target[ni][nj] = new SSvActPilotData();
					Dictionary<string, object> dicO = (Dictionary<string, object>)o;
					ParseStruct_SSvActPilotData_Core(dicO, ref target[ni][nj], ref stringBuilder);
					++nj;
				}
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}




	/// <summary>
	/// Reads two string fields, name and desc, and five integers. This is the per-skill reader
	/// behind ParseStructArray_SSvActMsSkillData, and through it behind the skill_list field of the
	/// suit record.
	/// </summary>
	private static void ParseStruct_SSvActMsSkillData_Core( Dictionary<string, object> dictionary, ref SSvActMsSkillData target,  ref StringBuilder stringBuilder)
	{
		ParseInt( dictionary, "id", ref target.id, ref stringBuilder );
		ParseString( dictionary, "name", ref target.name, ref stringBuilder );
		ParseString( dictionary, "desc", ref target.desc, ref stringBuilder );
		ParseInt( dictionary, "level", ref target.level, ref stringBuilder );
		ParseInt( dictionary, "type", ref target.type, ref stringBuilder );
		ParseInt( dictionary, "use_sp", ref target.use_sp, ref stringBuilder );
		ParseInt( dictionary, "use_stage_flags", ref target.use_stage_flags, ref stringBuilder );
	}
	/// <summary>
	/// Single-skill wrapper. It leaves target untouched when stName is absent and otherwise
	/// replaces it with a freshly filled instance.
	/// </summary>
	public static void ParseStruct_SSvActMsSkillData( Dictionary<string, object> dictionary,  string  stName, ref SSvActMsSkillData target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			target = new SSvActMsSkillData();
			Dictionary<string, object> dicO = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActMsSkillData_Core(dicO, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// The suit Core uses this array form for skill_list. Its length follows the list, so a
	/// skill_list of [] gives zero skills.
	/// </summary>
	public static void ParseStructArray_SSvActMsSkillData( Dictionary<string, object> dictionary,  string  stName, ref SSvActMsSkillData[] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActMsSkillData[list.Count];
			int ni = 0;
			foreach (object o in list)
			{
				target[ni] = new SSvActMsSkillData();
				Dictionary<string, object> dicO = (Dictionary<string, object>)o;
				ParseStruct_SSvActMsSkillData_Core(dicO, ref target[ni], ref stringBuilder);
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Jagged form for skill records; row lengths follow each inner list independently.
	/// </summary>
	public static void ParseStructArrayArray_SSvActMsSkillData( Dictionary<string, object> dictionary,  string  stName, ref SSvActMsSkillData[][] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActMsSkillData[list.Count][];
			int ni = 0;
			foreach (List<object> l in list)
			{
				target[ni] = new SSvActMsSkillData[l.Count];
				int nj = 0;
				foreach (object o in l)
				{
					target[ni][nj] = new SSvActMsSkillData();
					Dictionary<string, object> dicO = (Dictionary<string, object>)o;
					ParseStruct_SSvActMsSkillData_Core(dicO, ref target[ni][nj], ref stringBuilder);
					++nj;
				}
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}




	/// <summary>
	/// Reads the smallest record in this part: an integer id and an integer point value.
	/// </summary>
	private static void ParseStruct_SSvActMsPointData_Core( Dictionary<string, object> dictionary, ref SSvActMsPointData target,  ref StringBuilder stringBuilder)
	{
		ParseInt( dictionary, "id", ref target.id, ref stringBuilder );
		ParseInt( dictionary, "point", ref target.point, ref stringBuilder );
	}
	public static void ParseStruct_SSvActMsPointData( Dictionary<string, object> dictionary,  string  stName, ref SSvActMsPointData target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			target = new SSvActMsPointData();
			Dictionary<string, object> dicO = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActMsPointData_Core(dicO, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// One point record per list entry. For [{id 1, point 10}, {id 2, point 0}] this yields two
	/// elements with those values.
	/// </summary>
	public static void ParseStructArray_SSvActMsPointData( Dictionary<string, object> dictionary,  string  stName, ref SSvActMsPointData[] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActMsPointData[list.Count];
			int ni = 0;
			foreach (object o in list)
			{
				target[ni] = new SSvActMsPointData();
				Dictionary<string, object> dicO = (Dictionary<string, object>)o;
				ParseStruct_SSvActMsPointData_Core(dicO, ref target[ni], ref stringBuilder);
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Jagged form for point records; the rows are independent and may be empty.
	/// </summary>
	public static void ParseStructArrayArray_SSvActMsPointData( Dictionary<string, object> dictionary,  string  stName, ref SSvActMsPointData[][] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActMsPointData[list.Count][];
			int ni = 0;
			foreach (List<object> l in list)
			{
				target[ni] = new SSvActMsPointData[l.Count];
				int nj = 0;
				foreach (object o in l)
				{
					target[ni][nj] = new SSvActMsPointData();
					Dictionary<string, object> dicO = (Dictionary<string, object>)o;
					ParseStruct_SSvActMsPointData_Core(dicO, ref target[ni][nj], ref stringBuilder);
					++nj;
				}
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}




	/// <summary>
	/// Assembles the largest record from integers, integer arrays, nested single objects and nested
	/// object arrays. The ms and pilot sections mirror each other: level and exp before and after,
	/// then an exp list, a level-up skill list and a new-skill list. Every call is independent, so
	/// a missing nested key logs and leaves that field at the default of the instance the caller
	/// created, while later keys are still read.
	/// </summary>
	private static void ParseStruct_SSvActResult_Core( Dictionary<string, object> dictionary, ref SSvActResult target,  ref StringBuilder stringBuilder)
	{
		ParseInt( dictionary, "action_point_before", ref target.action_point_before, ref stringBuilder );
		ParseInt( dictionary, "action_point_after", ref target.action_point_after, ref stringBuilder );
		ParseInt( dictionary, "base_point", ref target.base_point, ref stringBuilder );
		ParseInt( dictionary, "time_point", ref target.time_point, ref stringBuilder );
		ParseInt( dictionary, "kill_point", ref target.kill_point, ref stringBuilder );
		ParseInt( dictionary, "kill_num", ref target.kill_num, ref stringBuilder );
		ParseInt( dictionary, "combo_point", ref target.combo_point, ref stringBuilder );
		ParseInt( dictionary, "cost_point", ref target.cost_point, ref stringBuilder );
		ParseInt( dictionary, "ticket_free", ref target.ticket_free, ref stringBuilder );
		ParseInt( dictionary, "ticket_cp", ref target.ticket_cp, ref stringBuilder );
		ParseInt( dictionary, "operator_id", ref target.operator_id, ref stringBuilder );
		ParseInt( dictionary, "ms_id", ref target.ms_id, ref stringBuilder );
		ParseInt( dictionary, "ms_level_before", ref target.ms_level_before, ref stringBuilder );
		ParseInt( dictionary, "ms_level_after", ref target.ms_level_after, ref stringBuilder );
		ParseInt( dictionary, "ms_exp_before", ref target.ms_exp_before, ref stringBuilder );
		ParseInt( dictionary, "ms_exp_after", ref target.ms_exp_after, ref stringBuilder );
		// ms_exp_list entries are read by the exp Core below. For example, an entry {level 5,
		// exp_from 100, exp_to 250} becomes one element holding those three values.
		ParseStructArray_SSvActExpData( dictionary, "ms_exp_list", ref target.ms_exp_list, ref stringBuilder );
		// Level-up entries carry a name and a before/after level pair, read by the Lvup Core at
		// the end of this part.
		ParseStructArray_SSvActLvupMsSkillData( dictionary, "ms_level_up_skill_list", ref target.ms_level_up_skill_list, ref stringBuilder );
		ParseStructArray_SSvActNewMsSkillData( dictionary, "ms_new_skill_list", ref target.ms_new_skill_list, ref stringBuilder );
		ParseInt( dictionary, "pilot_level_before", ref target.pilot_level_before, ref stringBuilder );
		ParseInt( dictionary, "pilot_level_after", ref target.pilot_level_after, ref stringBuilder );
		ParseInt( dictionary, "pilot_exp_before", ref target.pilot_exp_before, ref stringBuilder );
		ParseInt( dictionary, "pilot_exp_after", ref target.pilot_exp_after, ref stringBuilder );
		// The pilot section reuses the same element parsers as the ms section, so a change to
		// either parser affects both sections.
		ParseStructArray_SSvActExpData( dictionary, "pilot_exp_list", ref target.pilot_exp_list, ref stringBuilder );
		ParseStructArray_SSvActLvupMsSkillData( dictionary, "pilot_level_up_skill_list", ref target.pilot_level_up_skill_list, ref stringBuilder );
		ParseStructArray_SSvActNewMsSkillData( dictionary, "pilot_new_skill_list", ref target.pilot_new_skill_list, ref stringBuilder );
		// mission and event_info are single nested objects, read through single-object parsers
		// rather than array parsers.
		ParseStruct_SSvActMissionData( dictionary, "mission", ref target.mission, ref stringBuilder );
		// These two are plain integer lists, read by ParseIntArray rather than a struct parser.
		ParseIntArray( dictionary, "mission_rank_point_list", ref target.mission_rank_point_list, ref stringBuilder );
		ParseIntArray( dictionary, "mission_rank_card_num_list", ref target.mission_rank_card_num_list, ref stringBuilder );
		ParseStruct_SSvActEventInfoData( dictionary, "event_info", ref target.event_info, ref stringBuilder );
		ParseStructArray_SSvActItemData( dictionary, "item_list", ref target.item_list, ref stringBuilder );
		ParseStructArray_SSvMobileSuit( dictionary, "ms_list", ref target.ms_list, ref stringBuilder );
		ParseStructArray_SSvPilot( dictionary, "pilot_list", ref target.pilot_list, ref stringBuilder );
		ParseStructArray_SSvSupporter( dictionary, "supporter_list", ref target.supporter_list, ref stringBuilder );
		// mission_result is read last, but because no call depends on another, the order only
		// affects the sequence of any logged lines.
		ParseInt( dictionary, "mission_result", ref target.mission_result, ref stringBuilder );
	}
	/// <summary>
	/// Wrapper for one act result stored under stName. Because it allocates the result before Core
	/// runs, every nested list starts at its default and is set only when its key is present in the
	/// new data.
	/// </summary>
	public static void ParseStruct_SSvActResult( Dictionary<string, object> dictionary,  string  stName, ref SSvActResult target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			target = new SSvActResult();
			Dictionary<string, object> dicO = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActResult_Core(dicO, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// One result per list entry. Each element's nested lists are parsed independently, so one
	/// element missing pilot_exp_list does not affect the others.
	/// </summary>
	public static void ParseStructArray_SSvActResult( Dictionary<string, object> dictionary,  string  stName, ref SSvActResult[] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActResult[list.Count];
			int ni = 0;
			foreach (object o in list)
			{
				// A fresh instance per slot keeps nested arrays from different entries apart.
				target[ni] = new SSvActResult();
				Dictionary<string, object> dicO = (Dictionary<string, object>)o;
				ParseStruct_SSvActResult_Core(dicO, ref target[ni], ref stringBuilder);
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Jagged form for act results. Every cell runs the full result Core, including all of its
	/// nested list parsing.
	/// </summary>
	public static void ParseStructArrayArray_SSvActResult( Dictionary<string, object> dictionary,  string  stName, ref SSvActResult[][] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActResult[list.Count][];
			int ni = 0;
			foreach (List<object> l in list)
			{
				target[ni] = new SSvActResult[l.Count];
				int nj = 0;
				foreach (object o in l)
				{
					target[ni][nj] = new SSvActResult();
					Dictionary<string, object> dicO = (Dictionary<string, object>)o;
					ParseStruct_SSvActResult_Core(dicO, ref target[ni][nj], ref stringBuilder);
					++nj;
				}
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}




	/// <summary>
	/// Pairs one ms_id with its own list of exp entries, reusing the same exp parser as the ms and
	/// pilot sections of the result.
	/// </summary>
	private static void ParseStruct_SSvActMsExpData_Core( Dictionary<string, object> dictionary, ref SSvActMsExpData target,  ref StringBuilder stringBuilder)
	{
		ParseInt( dictionary, "ms_id", ref target.ms_id, ref stringBuilder );
		ParseStructArray_SSvActExpData( dictionary, "ms_exp_list", ref target.ms_exp_list, ref stringBuilder );
	}
	public static void ParseStruct_SSvActMsExpData( Dictionary<string, object> dictionary,  string  stName, ref SSvActMsExpData target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			target = new SSvActMsExpData();
			Dictionary<string, object> dicO = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActMsExpData_Core(dicO, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Gives one element per entry, each with an independent exp list. For example, two entries
	/// with 2 and 0 exp records yield inner arrays of lengths 2 and 0.
	/// </summary>
	public static void ParseStructArray_SSvActMsExpData( Dictionary<string, object> dictionary,  string  stName, ref SSvActMsExpData[] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActMsExpData[list.Count];
			int ni = 0;
			foreach (object o in list)
			{
				target[ni] = new SSvActMsExpData();
				Dictionary<string, object> dicO = (Dictionary<string, object>)o;
				ParseStruct_SSvActMsExpData_Core(dicO, ref target[ni], ref stringBuilder);
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Jagged form for per-suit exp records; each cell's ms_exp_list is parsed separately.
	/// </summary>
	public static void ParseStructArrayArray_SSvActMsExpData( Dictionary<string, object> dictionary,  string  stName, ref SSvActMsExpData[][] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActMsExpData[list.Count][];
			int ni = 0;
			foreach (List<object> l in list)
			{
				target[ni] = new SSvActMsExpData[l.Count];
				int nj = 0;
				foreach (object o in l)
				{
					target[ni][nj] = new SSvActMsExpData();
					Dictionary<string, object> dicO = (Dictionary<string, object>)o;
					ParseStruct_SSvActMsExpData_Core(dicO, ref target[ni][nj], ref stringBuilder);
					++nj;
				}
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}




	/// <summary>
	/// Reads level, exp_from and exp_to as integers, the three values that make up one exp entry.
	/// </summary>
	private static void ParseStruct_SSvActExpData_Core( Dictionary<string, object> dictionary, ref SSvActExpData target,  ref StringBuilder stringBuilder)
	{
		ParseInt( dictionary, "level", ref target.level, ref stringBuilder );
		ParseInt( dictionary, "exp_from", ref target.exp_from, ref stringBuilder );
		ParseInt( dictionary, "exp_to", ref target.exp_to, ref stringBuilder );
	}
	/// <summary>
	/// Single exp-entry wrapper. It allocates only on a hit and logs "convert error " plus the key
	/// otherwise.
	/// </summary>
	public static void ParseStruct_SSvActExpData( Dictionary<string, object> dictionary,  string  stName, ref SSvActExpData target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			target = new SSvActExpData();
			Dictionary<string, object> dicO = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActExpData_Core(dicO, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Called from the result Core for both ms_exp_list and pilot_exp_list, and from the per-suit
	/// exp Core. A change to its shape therefore affects all three callers.
	/// </summary>
	public static void ParseStructArray_SSvActExpData( Dictionary<string, object> dictionary,  string  stName, ref SSvActExpData[] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActExpData[list.Count];
			int ni = 0;
			foreach (object o in list)
			{
				target[ni] = new SSvActExpData();
				Dictionary<string, object> dicO = (Dictionary<string, object>)o;
				ParseStruct_SSvActExpData_Core(dicO, ref target[ni], ref stringBuilder);
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Jagged form for exp entries; each row is sized from its own inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvActExpData( Dictionary<string, object> dictionary,  string  stName, ref SSvActExpData[][] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActExpData[list.Count][];
			int ni = 0;
			foreach (List<object> l in list)
			{
				target[ni] = new SSvActExpData[l.Count];
				int nj = 0;
				foreach (object o in l)
				{
					target[ni][nj] = new SSvActExpData();
					Dictionary<string, object> dicO = (Dictionary<string, object>)o;
					ParseStruct_SSvActExpData_Core(dicO, ref target[ni][nj], ref stringBuilder);
					++nj;
				}
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}




	/// <summary>
	/// Reads name as a string and the two levels as integers. Nothing ties level_after to
	/// level_before here.
	/// </summary>
	private static void ParseStruct_SSvActLvupMsSkillData_Core( Dictionary<string, object> dictionary, ref SSvActLvupMsSkillData target,  ref StringBuilder stringBuilder)
	{
		ParseString( dictionary, "name", ref target.name, ref stringBuilder );
		ParseInt( dictionary, "level_before", ref target.level_before, ref stringBuilder );
		ParseInt( dictionary, "level_after", ref target.level_after, ref stringBuilder );
	}
	/// <summary>
	/// Single level-up entry wrapper. The previous target is kept when stName is missing.
	/// </summary>
	public static void ParseStruct_SSvActLvupMsSkillData( Dictionary<string, object> dictionary,  string  stName, ref SSvActLvupMsSkillData target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			target = new SSvActLvupMsSkillData();
			Dictionary<string, object> dicO = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvActLvupMsSkillData_Core(dicO, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// The result Core uses this for both ms_level_up_skill_list and pilot_level_up_skill_list. An
	/// empty list gives a zero-length array.
	/// </summary>
	public static void ParseStructArray_SSvActLvupMsSkillData( Dictionary<string, object> dictionary,  string  stName, ref SSvActLvupMsSkillData[] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActLvupMsSkillData[list.Count];
			int ni = 0;
			foreach (object o in list)
			{
				target[ni] = new SSvActLvupMsSkillData();
				Dictionary<string, object> dicO = (Dictionary<string, object>)o;
				ParseStruct_SSvActLvupMsSkillData_Core(dicO, ref target[ni], ref stringBuilder);
				++ni;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
	/// <summary>
	/// Jagged form for level-up entries. It follows the same per-row sizing and cast rules as the
	/// other jagged parsers in this part.
	/// </summary>
	public static void ParseStructArrayArray_SSvActLvupMsSkillData( Dictionary<string, object> dictionary,  string  stName, ref SSvActLvupMsSkillData[][] target,  ref StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey(stName))
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvActLvupMsSkillData[list.Count][];
			int ni = 0;
			foreach (List<object> l in list)
			{
				target[ni] = new SSvActLvupMsSkillData[l.Count];
				int nj = 0;
				foreach (object o in l)
				{
					target[ni][nj] = new SSvActLvupMsSkillData();
					Dictionary<string, object> dicO = (Dictionary<string, object>)o;
					ParseStruct_SSvActLvupMsSkillData_Core(dicO, ref target[ni][nj], ref stringBuilder);
					++nj;
				}
				++ni;
			}
		}
		else
		{
			// As in every wrapper here, a missing key is only logged, and the method returns with
			// target exactly as the caller passed it.
			stringBuilder.AppendLine("convert error " + stName );
		}
	}
}
