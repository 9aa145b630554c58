/*
 * Turns nested Dictionary<string,object> and List<object> data, keyed by field name, into typed
 * response objects. Each struct type has a private _Core method that copies its fields key by key.
 * Three public wrappers apply that _Core to a single object, a list or a list of lists stored
 * under a named key. When the key is missing, a wrapper appends a "convert error" line to a
 * caller-supplied StringBuilder and leaves its target alone. The ParseClass_ iterators fill a
 * response object's shared base fields first and then its own keys, yielding after each step so
 * the caller can spread the work over several resumptions.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;

//============================================================================
// 概要：
// レスポンスクラス内容を辞書から取り出し、オブジェクトに詰め込む
//============================================================================
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Fills every field of an already-created schedule from one sub-dictionary, in the order the
	/// keys are listed. It does not look up a key of its own, so callers pass in the value they
	/// found under their key. Scalars go through ParseInt, ParseLong and ParseString. The last four
	/// keys are handed to per-type struct and list parsers.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionLevelSelectSchedule_Core( Dictionary<string,object> dictionary, ref SSvWarSelectionLevelSelectSchedule target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "is_battle_now", ref target.is_battle_now, ref stringBuilder );
		ParseInt(dictionary, "battle_type", ref target.battle_type, ref stringBuilder );
		ParseInt(dictionary, "battle_rule", ref target.battle_rule, ref stringBuilder );
		ParseInt(dictionary, "sche_uniq_id", ref target.sche_uniq_id, ref stringBuilder );
		ParseString(dictionary, "name", ref target.name, ref stringBuilder );
		ParseInt(dictionary, "map_id", ref target.map_id, ref stringBuilder );
		ParseInt(dictionary, "map_type", ref target.map_type, ref stringBuilder );
		// The four *_dt values are read with ParseLong, while the truce bounds below are read with
		// ParseString, so the two kinds of time field arrive through different parsers.
		ParseLong(dictionary, "entry_begin_dt", ref target.entry_begin_dt, ref stringBuilder );
		ParseLong(dictionary, "entry_end_dt", ref target.entry_end_dt, ref stringBuilder );
		ParseLong(dictionary, "battle_begin_dt", ref target.battle_begin_dt, ref stringBuilder );
		ParseLong(dictionary, "battle_end_dt", ref target.battle_end_dt, ref stringBuilder );
		ParseString(dictionary, "str_truce_begin", ref target.str_truce_begin, ref stringBuilder );
		ParseString(dictionary, "str_truce_end", ref target.str_truce_end, ref stringBuilder );
		ParseString(dictionary, "rule_title", ref target.rule_title, ref stringBuilder );
		ParseString(dictionary, "rule_body", ref target.rule_body, ref stringBuilder );
		ParseString(dictionary, "rule_img_id", ref target.rule_img_id, ref stringBuilder );
		ParseInt(dictionary, "entry_max", ref target.entry_max, ref stringBuilder );
		ParseInt(dictionary, "entry_num", ref target.entry_num, ref stringBuilder );
		ParseInt(dictionary, "is_entried", ref target.is_entried, ref stringBuilder );
		ParseInt(dictionary, "view_state", ref target.view_state, ref stringBuilder );
		ParseString(dictionary, "busy_state", ref target.busy_state, ref stringBuilder );
		ParseInt(dictionary, "defense_nation_id", ref target.defense_nation_id, ref stringBuilder );
		ParseInt(dictionary, "btn_state", ref target.btn_state, ref stringBuilder );
		ParseString(dictionary, "btn_mes", ref target.btn_mes, ref stringBuilder );
		// entry_nation_list and battle_prize are lists of objects, while begin_info and
		// battle_bonus are single objects. Each one gets its own typed parser and its own key, and
		// the schedule's sub-dictionary is passed down unchanged.
		ParseStructArray_SSvWarSelectionBattleScheduleEntryNation(dictionary, "entry_nation_list", ref target.entry_nation_list, ref stringBuilder );
		ParseStruct_SSvWarSelectionBattleScheduleBeginInfo(dictionary, "begin_info", ref target.begin_info, ref stringBuilder );
		ParseStruct_SSvWarSelectionBattleScheduleBonus(dictionary, "battle_bonus", ref target.battle_bonus, ref stringBuilder );
		ParseStructArray_SSvWarSelectionBattleSchedulePrize(dictionary, "battle_prize", ref target.battle_prize, ref stringBuilder );
		return;
	}

	/// <summary>
	/// Reads one schedule stored under stName. On a hit, the caller's target is replaced by a fresh
	/// instance before filling, so no value from an earlier parse survives. On a miss, target is
	/// left as passed and only a "convert error &lt;stName&gt;" line is added, so callers should
	/// not read a missing key as an empty object.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionLevelSelectSchedule( Dictionary<string,object> dictionary, string stName, ref SSvWarSelectionLevelSelectSchedule target, ref StringBuilder stringBuilder )
	{
		if( dictionary.ContainsKey(stName) )
		{
			// The new instance is created only inside the hit branch, so a missing key never
			// replaces the caller's existing value.
			target = new SSvWarSelectionLevelSelectSchedule();
			// The explicit cast throws InvalidCastException if the value under stName is a list,
			// string or number rather than an object.
			Dictionary<string,object> subDictionary = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvWarSelectionLevelSelectSchedule_Core(subDictionary, ref target, ref stringBuilder);
		}
		else
		{
			// A missing key is recorded only as this line; nothing is thrown, and the caller
			// learns of it only through the builder's contents.
			stringBuilder.AppendLine("convert error " + stName);
		}
		return;
	}

	/// <summary>
	/// Reads a list of schedules under stName into a new array sized to the list. Each element gets
	/// a fresh instance filled by the shared _Core method. A missing key leaves target untouched
	/// and logs the same error line as the single-object form.
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionLevelSelectSchedule( Dictionary<string,object> dictionary, string stName, ref SSvWarSelectionLevelSelectSchedule[] target, ref StringBuilder stringBuilder )
	{
		if( dictionary.ContainsKey(stName) )
		{
			// The value must be a List<object>; any other kind fails the cast and throws instead
			// of being logged.
			List<object> list = (List<object>)dictionary[stName];
			// An empty list gives a zero-length array rather than null, so when the key exists the
			// result can be looped over directly.
			target = new SSvWarSelectionLevelSelectSchedule[list.Count];
			// iLoop tracks the array slot because foreach gives no index, and it ends equal to
			// list.Count. Example: a three-item list fills slots 0, 1 and 2 in list order.
			int iLoop = 0;
			foreach( object obj in list )
			{
				target[iLoop] = new SSvWarSelectionLevelSelectSchedule();
				Dictionary<string,object> subDictionary = (Dictionary<string,object>)obj;
				// Passing ref target[iLoop] writes through to the array slot itself, so the filled
				// values land in the array whether the element type is a class or a struct.
				ParseStruct_SSvWarSelectionLevelSelectSchedule_Core(subDictionary, ref target[iLoop], ref stringBuilder);
				iLoop++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
		return;
	}

	/// <summary>
	/// Reads a list of lists into a jagged array. The outer length comes from the outer list, and
	/// each row takes its length from its own inner list, so rows may differ. Example: [[a, b],
	/// [c]] gives target.Length 2, target[0].Length 2 and target[1].Length 1, with c filled at
	/// [1][0].
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionLevelSelectSchedule( Dictionary<string,object> dictionary, string stName, ref SSvWarSelectionLevelSelectSchedule[][] target, ref StringBuilder stringBuilder )
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> list0 = (List<object>)dictionary[stName];
			// Only the outer array is sized here; each row stays null until its inner list is read
			// below.
			target = new SSvWarSelectionLevelSelectSchedule[list0.Count][];
			int iLoop = 0;
			foreach( object obj0 in list0 )
			{
				// Every outer item must itself be a List<object>. An object fails this cast, and a
				// null item makes list1.Count throw NullReferenceException.
				List<object> list1 = (List<object>)obj0;
				target[iLoop] = new SSvWarSelectionLevelSelectSchedule[list1.Count];
				// jLoop restarts at 0 for each row, while iLoop advances only after the whole row
				// has been filled.
				int jLoop = 0;
				foreach( object obj1 in list1 )
				{
					// Each cell gets a fresh instance before _Core fills it through a ref to that
					// cell.
					target[iLoop][jLoop] = new SSvWarSelectionLevelSelectSchedule();
					Dictionary<string,object> subDictionary = (Dictionary<string,object>)obj1;
					ParseStruct_SSvWarSelectionLevelSelectSchedule_Core(subDictionary, ref target[iLoop][jLoop], ref stringBuilder);
					jLoop++;
				}
				iLoop++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
		return;
	}

	/// <summary>
	/// Fills a nation status item from three keys. cur_point is read with ParseLong, while
	/// nation_id and win_num are read with ParseInt.
	/// </summary>
	private static void ParseStruct_SSvWarFinalNationStatusItem_Core( Dictionary<string,object> dictionary, ref SSvWarFinalNationStatusItem target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder );
		ParseInt(dictionary, "win_num", ref target.win_num, ref stringBuilder );
		ParseLong(dictionary, "cur_point", ref target.cur_point, ref stringBuilder );
		return;
	}

	/// <summary>
	/// Same single-object pattern as the schedule wrapper: a new instance on a hit, and an
	/// untouched target plus an error line on a miss.
	/// </summary>
	public static void ParseStruct_SSvWarFinalNationStatusItem( Dictionary<string,object> dictionary, string stName, ref SSvWarFinalNationStatusItem target, ref StringBuilder stringBuilder )
	{
		if( dictionary.ContainsKey(stName) )
		{
			target = new SSvWarFinalNationStatusItem();
			Dictionary<string,object> subDictionary = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvWarFinalNationStatusItem_Core(subDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
		return;
	}

	/// <summary>
	/// List form: one element per list entry and a zero-length array for an empty list, each
	/// element filled by the status item _Core.
	/// </summary>
	public static void ParseStructArray_SSvWarFinalNationStatusItem( Dictionary<string,object> dictionary, string stName, ref SSvWarFinalNationStatusItem[] target, ref StringBuilder stringBuilder )
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarFinalNationStatusItem[list.Count];
			int iLoop = 0;
			foreach( object obj in list )
			{
				target[iLoop] = new SSvWarFinalNationStatusItem();
				Dictionary<string,object> subDictionary = (Dictionary<string,object>)obj;
				ParseStruct_SSvWarFinalNationStatusItem_Core(subDictionary, ref target[iLoop], ref stringBuilder);
				iLoop++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
		return;
	}

	/// <summary>
	/// Jagged form with independent row lengths, following the schedule version step for step.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarFinalNationStatusItem( Dictionary<string,object> dictionary, string stName, ref SSvWarFinalNationStatusItem[][] target, ref StringBuilder stringBuilder )
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> list0 = (List<object>)dictionary[stName];
			target = new SSvWarFinalNationStatusItem[list0.Count][];
			int iLoop = 0;
			foreach( object obj0 in list0 )
			{
				List<object> list1 = (List<object>)obj0;
				target[iLoop] = new SSvWarFinalNationStatusItem[list1.Count];
				int jLoop = 0;
				foreach( object obj1 in list1 )
				{
					target[iLoop][jLoop] = new SSvWarFinalNationStatusItem();
					Dictionary<string,object> subDictionary = (Dictionary<string,object>)obj1;
					ParseStruct_SSvWarFinalNationStatusItem_Core(subDictionary, ref target[iLoop][jLoop], ref stringBuilder);
					jLoop++;
				}
				iLoop++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
		return;
	}

	/// <summary>
	/// A ranking entry holds only rank and nation_id, both ints. The PreFightInfo _Core reaches
	/// this method through its ranking list.
	/// </summary>
	private static void ParseStruct_SSvWarPreFightRanking_Core( Dictionary<string,object> dictionary, ref SSvWarPreFightRanking target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder );
		ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder );
		return;
	}

	/// <summary>
	/// Single ranking under stName: replaced by a new filled instance on a hit, left as is with an
	/// error line on a miss.
	/// </summary>
	public static void ParseStruct_SSvWarPreFightRanking( Dictionary<string,object> dictionary, string stName, ref SSvWarPreFightRanking target, ref StringBuilder stringBuilder )
	{
		if( dictionary.ContainsKey(stName) )
		{
			target = new SSvWarPreFightRanking();
			Dictionary<string,object> subDictionary = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvWarPreFightRanking_Core(subDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
		return;
	}

	/// <summary>
	/// Each list entry becomes one ranking element in list order. This is the parser that
	/// SSvWarPreFightInfo uses for its ranking key.
	/// </summary>
	public static void ParseStructArray_SSvWarPreFightRanking( Dictionary<string,object> dictionary, string stName, ref SSvWarPreFightRanking[] target, ref StringBuilder stringBuilder )
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarPreFightRanking[list.Count];
			int iLoop = 0;
			foreach( object obj in list )
			{
				target[iLoop] = new SSvWarPreFightRanking();
				Dictionary<string,object> subDictionary = (Dictionary<string,object>)obj;
				ParseStruct_SSvWarPreFightRanking_Core(subDictionary, ref target[iLoop], ref stringBuilder);
				iLoop++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
		return;
	}

	/// <summary>
	/// Jagged rankings, with each row sized from its own inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarPreFightRanking( Dictionary<string,object> dictionary, string stName, ref SSvWarPreFightRanking[][] target, ref StringBuilder stringBuilder )
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> list0 = (List<object>)dictionary[stName];
			target = new SSvWarPreFightRanking[list0.Count][];
			int iLoop = 0;
			foreach( object obj0 in list0 )
			{
				List<object> list1 = (List<object>)obj0;
				target[iLoop] = new SSvWarPreFightRanking[list1.Count];
				int jLoop = 0;
				foreach( object obj1 in list1 )
				{
					target[iLoop][jLoop] = new SSvWarPreFightRanking();
					Dictionary<string,object> subDictionary = (Dictionary<string,object>)obj1;
					ParseStruct_SSvWarPreFightRanking_Core(subDictionary, ref target[iLoop][jLoop], ref stringBuilder);
					jLoop++;
				}
				iLoop++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
		return;
	}

	/// <summary>
	/// Fills the info object's int type and two date values read with ParseString, then descends
	/// one level into its ranking list.
	/// </summary>
	private static void ParseStruct_SSvWarPreFightInfo_Core( Dictionary<string,object> dictionary, ref SSvWarPreFightInfo target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "war_type", ref target.war_type, ref stringBuilder );
		ParseString(dictionary, "begin_date", ref target.begin_date, ref stringBuilder );
		ParseString(dictionary, "end_date", ref target.end_date, ref stringBuilder );
		// ranking is looked up inside this sub-dictionary, not the outer one. If it is absent,
		// target.ranking keeps whatever the freshly created info held, and a "convert error
		// ranking" line is added.
		ParseStructArray_SSvWarPreFightRanking(dictionary, "ranking", ref target.ranking, ref stringBuilder );
		return;
	}

	/// <summary>
	/// Single info object: a fresh instance on a hit, so its ranking starts from the new instance's
	/// value before the nested parse.
	/// </summary>
	public static void ParseStruct_SSvWarPreFightInfo( Dictionary<string,object> dictionary, string stName, ref SSvWarPreFightInfo target, ref StringBuilder stringBuilder )
	{
		if( dictionary.ContainsKey(stName) )
		{
			target = new SSvWarPreFightInfo();
			Dictionary<string,object> subDictionary = (Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvWarPreFightInfo_Core(subDictionary, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
		return;
	}

	/// <summary>
	/// One info element per list entry; each element runs its own nested ranking parse through
	/// _Core.
	/// </summary>
	public static void ParseStructArray_SSvWarPreFightInfo( Dictionary<string,object> dictionary, string stName, ref SSvWarPreFightInfo[] target, ref StringBuilder stringBuilder )
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> list = (List<object>)dictionary[stName];
			target = new SSvWarPreFightInfo[list.Count];
			int iLoop = 0;
			foreach( object obj in list )
			{
				target[iLoop] = new SSvWarPreFightInfo();
				Dictionary<string,object> subDictionary = (Dictionary<string,object>)obj;
				ParseStruct_SSvWarPreFightInfo_Core(subDictionary, ref target[iLoop], ref stringBuilder);
				iLoop++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
		return;
	}

	/// <summary>
	/// Jagged info array; every cell gets a fresh instance and its own nested ranking list.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarPreFightInfo( Dictionary<string,object> dictionary, string stName, ref SSvWarPreFightInfo[][] target, ref StringBuilder stringBuilder )
	{
		if( dictionary.ContainsKey(stName) )
		{
			List<object> list0 = (List<object>)dictionary[stName];
			target = new SSvWarPreFightInfo[list0.Count][];
			int iLoop = 0;
			foreach( object obj0 in list0 )
			{
				List<object> list1 = (List<object>)obj0;
				target[iLoop] = new SSvWarPreFightInfo[list1.Count];
				int jLoop = 0;
				foreach( object obj1 in list1 )
				{
					target[iLoop][jLoop] = new SSvWarPreFightInfo();
					Dictionary<string,object> subDictionary = (Dictionary<string,object>)obj1;
					ParseStruct_SSvWarPreFightInfo_Core(subDictionary, ref target[iLoop][jLoop], ref stringBuilder);
					jLoop++;
				}
				iLoop++;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
		return;
	}

	/// <summary>
	/// Each ParseClass_ method is an iterator: calling it runs nothing until the caller advances
	/// it, and each MoveNext performs one parse step and stops at the next yield. Here five steps
	/// give five yields, so the response is complete only after the sixth MoveNext returns false;
	/// stopping earlier leaves later fields unset. Iterators cannot take ref parameters, so target
	/// is passed without ref and its fields are set through it.
	/// </summary>
	public static IEnumerator ParseClass_ActplayMissionRewardListResponse(Dictionary<string,object> dictionary, ActplayMissionRewardListResponse target)
	{
		// A fresh builder per call collects every convert error line from this response's parsers,
		// so messages from different responses never share a buffer.
		StringBuilder stringBuilder = new StringBuilder();

		// The fields shared by all responses are parsed first, before any response-specific key.
		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		// Each yield return null hands control back after one step; when this runs as a Unity
		// coroutine, that is one step per frame.
		yield return null;
		ParseStructArray_SSvMobileSuit(dictionary, "ms_list", ref target.ms_list, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref stringBuilder );
		yield return null;
		ParseString(dictionary, "message", ref target.message, ref stringBuilder );
		yield return null;
		// yield break after the last yield only ends the sequence; it adds no extra step.
		yield break;
	}

	/// <summary>
	/// Ten response-specific steps follow the base step, each with its own yield. The first six
	/// keys, server_tm through ms, match the room-select parsers in name and order. lost_mission
	/// uses the single-object mission parser, while mission_list uses the list form of the same
	/// struct type.
	/// </summary>
	public static IEnumerator ParseClass_ActplayMissionSelectResponse(Dictionary<string,object> dictionary, ActplayMissionSelectResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		ParseLong(dictionary, "server_tm", ref target.server_tm, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvNotice(dictionary, "notice_list", ref target.notice_list, ref stringBuilder );
		yield return null;
		ParseInt(dictionary, "is_lobby_full", ref target.is_lobby_full, ref stringBuilder );
		yield return null;
		ParseString(dictionary, "message", ref target.message, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActUserData(dictionary, "user", ref target.user, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActMsData(dictionary, "ms", ref target.ms, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActMissionData(dictionary, "mission_list", ref target.mission_list, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActMissionData(dictionary, "lost_mission", ref target.lost_mission, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActCreateRoomData(dictionary, "create_room", ref target.create_room, ref stringBuilder );
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref stringBuilder );
		yield return null;
		yield break;
	}

	/// <summary>
	/// Only the shared base fields are read, so the iterator finishes after a single yield.
	/// </summary>
	public static IEnumerator ParseClass_ActplayMsChangeExecResponse(Dictionary<string,object> dictionary, ActplayMsChangeExecResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		yield break;
	}

	/// <summary>
	/// ms_id is read as one int and ms_list as a list under a separate key; nothing in this method
	/// ties the id to a list entry.
	/// </summary>
	public static IEnumerator ParseClass_ActplayMsDetailsResponse(Dictionary<string,object> dictionary, ActplayMsDetailsResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		ParseInt(dictionary, "ms_id", ref target.ms_id, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActMsData(dictionary, "ms_list", ref target.ms_list, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActPilotData(dictionary, "pilot", ref target.pilot, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActUserData(dictionary, "user", ref target.user, ref stringBuilder );
		yield return null;
		yield break;
	}

	/// <summary>
	/// Like the change response above, this reads only the base fields and yields once.
	/// </summary>
	public static IEnumerator ParseClass_ActplayMsPurchaseExecResponse(Dictionary<string,object> dictionary, ActplayMsPurchaseExecResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		yield break;
	}

	/// <summary>
	/// The single ms object and the ms_list list use the single and list parsers of the same struct
	/// type. point_list uses its own struct type, and the two ints are read between them.
	/// </summary>
	public static IEnumerator ParseClass_ActplayMsPurchaseMenuResponse(Dictionary<string,object> dictionary, ActplayMsPurchaseMenuResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		ParseInt(dictionary, "action_point", ref target.action_point, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActMsData(dictionary, "ms", ref target.ms, ref stringBuilder );
		yield return null;
		ParseInt(dictionary, "pilot_level", ref target.pilot_level, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActMsData(dictionary, "ms_list", ref target.ms_list, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActMsPointData(dictionary, "point_list", ref target.point_list, ref stringBuilder );
		yield return null;
		yield break;
	}

	/// <summary>
	/// ms_level_before and ms_level_after are read as two separate ints in that order. The two
	/// skill lists and the ms and user objects follow, one yield each.
	/// </summary>
	public static IEnumerator ParseClass_ActplayPointExpConvertResponse(Dictionary<string,object> dictionary, ActplayPointExpConvertResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		ParseInt(dictionary, "ms_level_before", ref target.ms_level_before, ref stringBuilder );
		yield return null;
		ParseInt(dictionary, "ms_level_after", ref target.ms_level_after, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActLvupMsSkillData(dictionary, "ms_level_up_skill_list", ref target.ms_level_up_skill_list, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActNewMsSkillData(dictionary, "ms_new_skill_list", ref target.ms_new_skill_list, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActMsData(dictionary, "ms", ref target.ms, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActUserData(dictionary, "user", ref target.user, ref stringBuilder );
		yield return null;
		yield break;
	}

	/// <summary>
	/// Seven response-specific steps follow the base step. stage_list, enemy_list and
	/// time_limit_list go through ParseIntArray as flat int arrays, while player_list and
	/// treasure_box_list use struct list parsers.
	/// </summary>
	public static IEnumerator ParseClass_ActplayRegulationResponse(Dictionary<string,object> dictionary, ActplayRegulationResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		ParseInt(dictionary, "mission_id", ref target.mission_id, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActRegulationPlayerData(dictionary, "player_list", ref target.player_list, ref stringBuilder );
		yield return null;
		ParseIntArray(dictionary, "stage_list", ref target.stage_list, ref stringBuilder );
		yield return null;
		ParseIntArray(dictionary, "enemy_list", ref target.enemy_list, ref stringBuilder );
		yield return null;
		ParseIntArray(dictionary, "time_limit_list", ref target.time_limit_list, ref stringBuilder );
		yield return null;
		ParseInt(dictionary, "treasure_box_random", ref target.treasure_box_random, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActTreasureBox(dictionary, "treasure_box_list", ref target.treasure_box_list, ref stringBuilder );
		yield return null;
		yield break;
	}

	/// <summary>
	/// Reads result, then resource. The Tutorial2 version reads the same two keys in the opposite
	/// order, which only changes which field is set first.
	/// </summary>
	public static IEnumerator ParseClass_ActplayResultResponse(Dictionary<string,object> dictionary, ActplayResultResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		ParseStruct_SSvActResult(dictionary, "result", ref target.result, ref stringBuilder );
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref stringBuilder );
		yield return null;
		yield break;
	}

	/// <summary>
	/// Reads the six keys shared with mission select, then order_rank_limit, the mission, room and
	/// order lists, and finally skit. That gives twelve yields including the base step.
	/// </summary>
	public static IEnumerator ParseClass_ActplayRoomSelectResponse(Dictionary<string,object> dictionary, ActplayRoomSelectResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		ParseLong(dictionary, "server_tm", ref target.server_tm, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvNotice(dictionary, "notice_list", ref target.notice_list, ref stringBuilder );
		yield return null;
		ParseInt(dictionary, "is_lobby_full", ref target.is_lobby_full, ref stringBuilder );
		yield return null;
		ParseString(dictionary, "message", ref target.message, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActUserData(dictionary, "user", ref target.user, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActMsData(dictionary, "ms", ref target.ms, ref stringBuilder );
		yield return null;
		ParseInt(dictionary, "order_rank_limit", ref target.order_rank_limit, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActMissionData(dictionary, "mission_list", ref target.mission_list, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActRoomData(dictionary, "room_list", ref target.room_list, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActOrderData(dictionary, "order_list", ref target.order_list, ref stringBuilder );
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref stringBuilder );
		yield return null;
		yield break;
	}

	/// <summary>
	/// After the base fields, only the equipped skill list is read; the same key and parser appear
	/// in the skill-set menu response.
	/// </summary>
	public static IEnumerator ParseClass_ActplaySkillSetExecResponse(Dictionary<string,object> dictionary, ActplaySkillSetExecResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		ParseStructArray_SSvActMsSkillData(dictionary, "equipped_skill_list", ref target.equipped_skill_list, ref stringBuilder );
		yield return null;
		yield break;
	}

	/// <summary>
	/// equipped_skill_list, ms_skill_list and pilot_skill_list all use the same skill-data list
	/// parser and differ only in key.
	/// </summary>
	public static IEnumerator ParseClass_ActplaySkillSetMenuResponse(Dictionary<string,object> dictionary, ActplaySkillSetMenuResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		ParseInt(dictionary, "ms_id", ref target.ms_id, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActMsSkillData(dictionary, "equipped_skill_list", ref target.equipped_skill_list, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActMsSkillData(dictionary, "ms_skill_list", ref target.ms_skill_list, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActMsSkillData(dictionary, "pilot_skill_list", ref target.pilot_skill_list, ref stringBuilder );
		yield return null;
		yield break;
	}

	/// <summary>
	/// Reads the same keys in the same order as ActplayRegulationResponse, then one extra int as
	/// the last step.
	/// </summary>
	public static IEnumerator ParseClass_Tutorial2ActplayRegulationResponse(Dictionary<string,object> dictionary, Tutorial2ActplayRegulationResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		ParseInt(dictionary, "mission_id", ref target.mission_id, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActRegulationPlayerData(dictionary, "player_list", ref target.player_list, ref stringBuilder );
		yield return null;
		ParseIntArray(dictionary, "stage_list", ref target.stage_list, ref stringBuilder );
		yield return null;
		ParseIntArray(dictionary, "enemy_list", ref target.enemy_list, ref stringBuilder );
		yield return null;
		ParseIntArray(dictionary, "time_limit_list", ref target.time_limit_list, ref stringBuilder );
		yield return null;
		ParseInt(dictionary, "treasure_box_random", ref target.treasure_box_random, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActTreasureBox(dictionary, "treasure_box_list", ref target.treasure_box_list, ref stringBuilder );
		yield return null;
		// reward_card_id is the only key beyond the regular regulation response, and it is read
		// after the treasure-box list.
		ParseInt(dictionary, "reward_card_id", ref target.reward_card_id, ref stringBuilder );
		yield return null;
		yield break;
	}

	/// <summary>
	/// resource comes before result here, the reverse of ActplayResultResponse; both fields are set
	/// once the iterator finishes.
	/// </summary>
	public static IEnumerator ParseClass_Tutorial2ActplayResultResponse(Dictionary<string,object> dictionary, Tutorial2ActplayResultResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActResult(dictionary, "result", ref target.result, ref stringBuilder );
		yield return null;
		yield break;
	}

	/// <summary>
	/// Key for key, the same sequence as ActplayRoomSelectResponse, filled into the Tutorial2
	/// response type.
	/// </summary>
	public static IEnumerator ParseClass_Tutorial2ActplayRoomSelectResponse(Dictionary<string,object> dictionary, Tutorial2ActplayRoomSelectResponse target)
	{
		StringBuilder stringBuilder = new StringBuilder();

		ParseClass_ServerWebResponse(dictionary, target, ref stringBuilder);
		yield return null;
		ParseLong(dictionary, "server_tm", ref target.server_tm, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvNotice(dictionary, "notice_list", ref target.notice_list, ref stringBuilder );
		yield return null;
		ParseInt(dictionary, "is_lobby_full", ref target.is_lobby_full, ref stringBuilder );
		yield return null;
		ParseString(dictionary, "message", ref target.message, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActUserData(dictionary, "user", ref target.user, ref stringBuilder );
		yield return null;
		ParseStruct_SSvActMsData(dictionary, "ms", ref target.ms, ref stringBuilder );
		yield return null;
		ParseInt(dictionary, "order_rank_limit", ref target.order_rank_limit, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActMissionData(dictionary, "mission_list", ref target.mission_list, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActRoomData(dictionary, "room_list", ref target.room_list, ref stringBuilder );
		yield return null;
		ParseStructArray_SSvActOrderData(dictionary, "order_list", ref target.order_list, ref stringBuilder );
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref stringBuilder );
		yield return null;
		yield break;
	}

}
