/*
 * Turns server data that has already been decoded into nested Dictionary<string, object> and
 * List<object> values into field-map records: occupancy, build tasks, users, alliances, own units,
 * ruins, containers, NPC pilots and unit monsters. Each record type has a private core routine
 * that hands named keys and target fields to shared scalar helpers. Public wrappers find a key in
 * a parent dictionary and build a single record, a one-dimensional array or a jagged array by
 * calling that core for each element. A key absent at wrapper level does not throw; the wrapper
 * appends a "convert error" line to a StringBuilder threaded through every call, so the caller
 * reads one accumulated log afterwards. Own-unit parsing nests, calling the unit-monster array
 * parser and other record parsers on the unit's dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
	// SSvFieldMapOccupyInfo 占領情報
	static private void ParseStruct_SSvFieldMapOccupyInfo_Core(Dictionary<string, object> dictionary, ref SSvFieldMapOccupyInfo target, ref StringBuilder stringBuilder)
	{
		// Each call passes one key and the matching field of target by reference to a scalar
		// helper. The trailing notes record the server-side type, but the helper chosen decides
		// how the value is read. Every helper gets the same builder, so any lines they add appear
		// in the order of these calls.
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder); // uint32
		ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder); // uint32
		ParseInt(dictionary, "alliance_id", ref target.alliance_id, ref stringBuilder); // uint32
		ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder); // uint32
		ParseInt(dictionary, "tower_siege_user", ref target.tower_siege_user, ref stringBuilder); // uint32
		// input_name is the only text key in the occupancy record and goes through ParseString;
		// every other key here uses ParseInt. A new key needs the helper that matches its field's
		// type.
		ParseString(dictionary, "input_name", ref target.input_name, ref stringBuilder); // string
		ParseInt(dictionary, "state", ref target.state, ref stringBuilder); // uint32
		ParseInt(dictionary, "hp", ref target.hp, ref stringBuilder); // uint32
		ParseInt(dictionary, "hp_max", ref target.hp_max, ref stringBuilder); // uint32
		ParseInt(dictionary, "fort_lev", ref target.fort_lev, ref stringBuilder); // uint32
		ParseInt(dictionary, "commander_id", ref target.commander_id, ref stringBuilder); // uint32
		ParseInt(dictionary, "flag_destroy", ref target.flag_destroy, ref stringBuilder); // uint32
	}
	/// <summary>
	/// stName is the key in the parent dictionary, not a key inside the record. The result is
	/// written back through ref target, so the caller's variable is replaced only on the found
	/// branch.
	/// </summary>
	static public void ParseStruct_SSvFieldMapOccupyInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapOccupyInfo target, ref StringBuilder stringBuilder)
	{
		// ContainsKey only tests presence. A key whose value is not a Dictionary<string, object>
		// passes this check and then fails at the cast below with InvalidCastException.
		if ( dictionary.ContainsKey(stName) )
		{
			// Assigning a fresh instance before parsing means nothing from the value target held
			// before the call survives into the result. On the absent-key branch target is not
			// touched at all.
			target = new SSvFieldMapOccupyInfo();
			Dictionary<string, object> stDic = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvFieldMapOccupyInfo_Core(stDic, ref target, ref stringBuilder);
		}
		else{
			// The absent key is recorded, not thrown. For stName "occupy" the builder gains the
			// line "convert error occupy", and the caller's target keeps its previous value.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// The value under stName must be a list of record dictionaries. They are parsed one per
	/// element, in list order, into a new array that replaces target.
	/// </summary>
	static public void ParseStructArray_SSvFieldMapOccupyInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapOccupyInfo[] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// The array is sized from the list count before any element is parsed. An empty list
			// yields a zero-length array, not null; a list of three fills indexes 0, 1 and 2.
			target = new SSvFieldMapOccupyInfo[stArray.Count];
			// foreach gives no index, so iCount tracks the slot. It advances only after an element
			// is parsed, keeping target[iCount] aligned with the current list element.
			int iCount = 0;
			foreach( object stObj in stArray )
			{
				target[iCount] = new SSvFieldMapOccupyInfo();
				// Every element must itself be a Dictionary<string, object>. If one is not, the
				// cast throws after target has already been replaced by the partly filled array,
				// so earlier slots hold parsed records and later ones do not.
				Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
				// Passing ref target[iCount] lets the core fill the array slot in place, through
				// the same routine the single-record wrapper uses.
				ParseStruct_SSvFieldMapOccupyInfo_Core(stDic, ref target[iCount], ref stringBuilder);
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// The value under stName is a list of lists, and each inner list becomes its own row array, so
	/// rows may differ in length.
	/// </summary>
	static public void ParseStructArrayArray_SSvFieldMapOccupyInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapOccupyInfo[][] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			List<object> stArrayArray = (List<object>)dictionary[stName];
			// Only the outer dimension is allocated here; each row is created in the loop once its
			// inner list's count is known. Example: [[a, b], [], [c]] gives rows of length 2, 0
			// and 1, with no null rows.
			target = new SSvFieldMapOccupyInfo[stArrayArray.Count][];
			int iCount = 0;
			// The typed foreach variable casts each outer element to List<object>. An element of
			// any other type throws InvalidCastException here, leaving target with the rows built
			// so far.
			foreach( List<object> stArray in stArrayArray )
			{
			    target[iCount] = new SSvFieldMapOccupyInfo[stArray.Count];
				// iCountInternal restarts at zero for every row, while iCount counts rows across
				// the whole outer list.
				int iCountInternal = 0;
				foreach( object stObj in stArray )
				{
					target[iCount][iCountInternal] = new SSvFieldMapOccupyInfo();
					Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
					// Each nested slot is filled in place by the same core as the single and array
					// wrappers, so all three shapes parse a record identically.
					ParseStruct_SSvFieldMapOccupyInfo_Core(stDic, ref target[iCount][iCountInternal], ref stringBuilder);
					iCountInternal++;
				}
				iCount++;
			}
		}
		else{
			// The line written for an absent key is the same for all three shapes, so the log
			// alone does not show which shape was requested.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	// SSvFieldMapBuildTask ビルドタスク
	static private void ParseStruct_SSvFieldMapBuildTask_Core(Dictionary<string, object> dictionary, ref SSvFieldMapBuildTask target, ref StringBuilder stringBuilder)
	{
		// A build task carries three keys. fin_tm is its only 64-bit value and is read with
		// ParseLong, while field_id and state use ParseInt.
		ParseInt(dictionary, "field_id", ref target.field_id, ref stringBuilder); // uint32
		ParseInt(dictionary, "state", ref target.state, ref stringBuilder); // uint32
		ParseLong(dictionary, "fin_tm", ref target.fin_tm, ref stringBuilder); // int64
	}
	/// <summary>
	/// This follows the occupancy wrapper's pattern: when stName exists, target is replaced with a
	/// fresh instance and filled; otherwise one line is logged and target is left alone.
	/// </summary>
	static public void ParseStruct_SSvFieldMapBuildTask(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapBuildTask target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			target = new SSvFieldMapBuildTask();
			Dictionary<string, object> stDic = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvFieldMapBuildTask_Core(stDic, ref target, ref stringBuilder);
		}
		else{
			// This wrapper reports nothing on success. Any other lines for this record could only
			// come from the helpers the core calls.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArray_SSvFieldMapBuildTask(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapBuildTask[] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// Example: a list of two task objects produces a new array of length 2 with slots 0
			// and 1 filled, whatever array target referred to before.
			target = new SSvFieldMapBuildTask[stArray.Count];
			int iCount = 0;
			foreach( object stObj in stArray )
			{
				target[iCount] = new SSvFieldMapBuildTask();
				Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
				ParseStruct_SSvFieldMapBuildTask_Core(stDic, ref target[iCount], ref stringBuilder);
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArrayArray_SSvFieldMapBuildTask(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapBuildTask[][] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			List<object> stArrayArray = (List<object>)dictionary[stName];
			// An empty outer list gives a zero-length outer array, and an empty inner list gives a
			// zero-length row.
			target = new SSvFieldMapBuildTask[stArrayArray.Count][];
			int iCount = 0;
			foreach( List<object> stArray in stArrayArray )
			{
			    target[iCount] = new SSvFieldMapBuildTask[stArray.Count];
				int iCountInternal = 0;
				foreach( object stObj in stArray )
				{
					target[iCount][iCountInternal] = new SSvFieldMapBuildTask();
					Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
					ParseStruct_SSvFieldMapBuildTask_Core(stDic, ref target[iCount][iCountInternal], ref stringBuilder);
					iCountInternal++;
				}
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	// SSvFieldMapUserInfo ユーザー情報
	static private void ParseStruct_SSvFieldMapUserInfo_Core(Dictionary<string, object> dictionary, ref SSvFieldMapUserInfo target, ref StringBuilder stringBuilder)
	{
		// Every user key except name goes through ParseInt. Each key is looked up in the user's
		// own dictionary, not in the parent that held stName.
		ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder); // uint32
		ParseString(dictionary, "name", ref target.name, ref stringBuilder); // string
		ParseInt(dictionary, "alliance_id", ref target.alliance_id, ref stringBuilder); // uint32
		ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder); // uint32
		ParseInt(dictionary, "flg_beginner", ref target.flg_beginner, ref stringBuilder); // uint32
		ParseInt(dictionary, "quick_side", ref target.quick_side, ref stringBuilder); // uint32
	}
	static public void ParseStruct_SSvFieldMapUserInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUserInfo target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			// The fresh instance is created only after the key is confirmed, so an absent key
			// costs no allocation.
			target = new SSvFieldMapUserInfo();
			Dictionary<string, object> stDic = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvFieldMapUserInfo_Core(stDic, ref target, ref stringBuilder);
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArray_SSvFieldMapUserInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUserInfo[] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			// The stored value must be a List<object>. Other collection types, such as an object
			// array, fail this cast even if their elements are dictionaries.
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvFieldMapUserInfo[stArray.Count];
			int iCount = 0;
			foreach( object stObj in stArray )
			{
				target[iCount] = new SSvFieldMapUserInfo();
				Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
				ParseStruct_SSvFieldMapUserInfo_Core(stDic, ref target[iCount], ref stringBuilder);
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArrayArray_SSvFieldMapUserInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUserInfo[][] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			// Both levels must be List<object>: the outer value is cast here and each inner list
			// by the foreach below.
			List<object> stArrayArray = (List<object>)dictionary[stName];
			target = new SSvFieldMapUserInfo[stArrayArray.Count][];
			int iCount = 0;
			foreach( List<object> stArray in stArrayArray )
			{
			    target[iCount] = new SSvFieldMapUserInfo[stArray.Count];
				int iCountInternal = 0;
				foreach( object stObj in stArray )
				{
					target[iCount][iCountInternal] = new SSvFieldMapUserInfo();
					Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
					ParseStruct_SSvFieldMapUserInfo_Core(stDic, ref target[iCount][iCountInternal], ref stringBuilder);
					iCountInternal++;
				}
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	// SSvFieldMapAllianceInfo アライアンス情報
	static private void ParseStruct_SSvFieldMapAllianceInfo_Core(Dictionary<string, object> dictionary, ref SSvFieldMapAllianceInfo target, ref StringBuilder stringBuilder)
	{
		// The alliance record is the smallest here, with just an id read by ParseInt and a name
		// read by ParseString.
		ParseInt(dictionary, "alliance_id", ref target.alliance_id, ref stringBuilder); // uint32
		ParseString(dictionary, "name", ref target.name, ref stringBuilder); // string
	}
	static public void ParseStruct_SSvFieldMapAllianceInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapAllianceInfo target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			// The core fills only alliance_id and name; anything else on the fresh instance keeps
			// its default.
			target = new SSvFieldMapAllianceInfo();
			Dictionary<string, object> stDic = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvFieldMapAllianceInfo_Core(stDic, ref target, ref stringBuilder);
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArray_SSvFieldMapAllianceInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapAllianceInfo[] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			// The elements' order in the server list is kept, since slot iCount always receives
			// the iCount-th element.
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvFieldMapAllianceInfo[stArray.Count];
			int iCount = 0;
			foreach( object stObj in stArray )
			{
				target[iCount] = new SSvFieldMapAllianceInfo();
				Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
				ParseStruct_SSvFieldMapAllianceInfo_Core(stDic, ref target[iCount], ref stringBuilder);
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArrayArray_SSvFieldMapAllianceInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapAllianceInfo[][] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			List<object> stArrayArray = (List<object>)dictionary[stName];
			// Rows are allocated lazily inside the loop, so target briefly holds an outer array
			// whose later entries are still null until each row is built.
			target = new SSvFieldMapAllianceInfo[stArrayArray.Count][];
			int iCount = 0;
			foreach( List<object> stArray in stArrayArray )
			{
			    target[iCount] = new SSvFieldMapAllianceInfo[stArray.Count];
				int iCountInternal = 0;
				foreach( object stObj in stArray )
				{
					target[iCount][iCountInternal] = new SSvFieldMapAllianceInfo();
					Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
					ParseStruct_SSvFieldMapAllianceInfo_Core(stDic, ref target[iCount][iCountInternal], ref stringBuilder);
					iCountInternal++;
				}
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	// SSvFieldMapOwnUnitInfo 自部隊情報
	static private void ParseStruct_SSvFieldMapOwnUnitInfo_Core(Dictionary<string, object> dictionary, ref SSvFieldMapOwnUnitInfo target, ref StringBuilder stringBuilder)
	{
		// Unlike the other cores, this one mixes scalar keys with nested records. Every key,
		// nested ones included, is looked up in this unit's own dictionary.
		ParseInt(dictionary, "unit_field_id", ref target.unit_field_id, ref stringBuilder); // uint32
		ParseInt(dictionary, "unit_idx", ref target.unit_idx, ref stringBuilder); // uint32
		ParseInt(dictionary, "cur_field_id", ref target.cur_field_id, ref stringBuilder); // uint32
		ParseInt(dictionary, "priority", ref target.priority, ref stringBuilder); // uint32
		ParseInt(dictionary, "tgt_field_id", ref target.tgt_field_id, ref stringBuilder); // uint32
		ParseInt(dictionary, "sortie_sec", ref target.sortie_sec, ref stringBuilder); // uint32
		ParseInt(dictionary, "battle_penalty_rate", ref target.battle_penalty_rate, ref stringBuilder); // uint32
		ParseString(dictionary, "unit_name", ref target.unit_name, ref stringBuilder); // string
		// monster_list goes through the array wrapper defined later in this file. A unit without
		// that key therefore adds "convert error monster_list" to the shared builder, and its
		// monster_list field keeps what the fresh unit instance held.
		ParseStructArray_SSvFieldMapUnitMonsterInfo(dictionary, "monster_list", ref target.monster_list, ref stringBuilder); // SSvFieldMapUnitMonsterInfo
		// supporter and view_cost_detail are single nested records and supporter_cost is a nested
		// array. Each is handed to its own parser with this same builder, so their log lines
		// interleave with this unit's in call order.
		ParseStruct_SSvFieldMapUnitSupporterInfo(dictionary, "supporter", ref target.supporter, ref stringBuilder); // SSvFieldMapUnitSupporterInfo
		ParseInt(dictionary, "cost", ref target.cost, ref stringBuilder); // uint32
		ParseInt(dictionary, "cost_max", ref target.cost_max, ref stringBuilder); // uint32
		ParseInt(dictionary, "cost_max_extra", ref target.cost_max_extra, ref stringBuilder); // uint32
		ParseStruct_SSvUnitCost(dictionary, "view_cost_detail", ref target.view_cost_detail, ref stringBuilder); // SSvUnitCost
		ParseInt(dictionary, "view_state", ref target.view_state, ref stringBuilder); // uint32
		ParseInt(dictionary, "leader_monster_id", ref target.leader_monster_id, ref stringBuilder); // uint32
		ParseInt(dictionary, "leader_pilot_id", ref target.leader_pilot_id, ref stringBuilder); // uint32
		// active_flg is read with ParseSbyte, the only signed-byte key in the unit record.
		ParseSbyte(dictionary, "active_flg", ref target.active_flg, ref stringBuilder); // int8
		ParseInt(dictionary, "unit_siege_m1000", ref target.unit_siege_m1000, ref stringBuilder); // uint32
		ParseInt(dictionary, "unit_agility_m1000", ref target.unit_agility_m1000, ref stringBuilder); // uint32
		ParseStructArray_SSvSupporterSkillCost(dictionary, "supporter_cost", ref target.supporter_cost, ref stringBuilder); // SSvSupporterSkillCost
	}
	static public void ParseStruct_SSvFieldMapOwnUnitInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapOwnUnitInfo target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			// Replacing target first matters here because the record holds nested arrays and
			// records; none of the previous value's nested data is carried into the new unit.
			target = new SSvFieldMapOwnUnitInfo();
			Dictionary<string, object> stDic = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvFieldMapOwnUnitInfo_Core(stDic, ref target, ref stringBuilder);
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArray_SSvFieldMapOwnUnitInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapOwnUnitInfo[] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			// Each unit element goes through the full core, including its nested monster and
			// supporter parsing, so one list element may add several lines to the builder.
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvFieldMapOwnUnitInfo[stArray.Count];
			int iCount = 0;
			foreach( object stObj in stArray )
			{
				target[iCount] = new SSvFieldMapOwnUnitInfo();
				Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
				ParseStruct_SSvFieldMapOwnUnitInfo_Core(stDic, ref target[iCount], ref stringBuilder);
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArrayArray_SSvFieldMapOwnUnitInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapOwnUnitInfo[][] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			List<object> stArrayArray = (List<object>)dictionary[stName];
			// Parsing a jagged array of units runs the nested parsers once for every unit in every
			// row, all logging into the one builder.
			target = new SSvFieldMapOwnUnitInfo[stArrayArray.Count][];
			int iCount = 0;
			foreach( List<object> stArray in stArrayArray )
			{
			    target[iCount] = new SSvFieldMapOwnUnitInfo[stArray.Count];
				int iCountInternal = 0;
				foreach( object stObj in stArray )
				{
					target[iCount][iCountInternal] = new SSvFieldMapOwnUnitInfo();
					Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
					ParseStruct_SSvFieldMapOwnUnitInfo_Core(stDic, ref target[iCount][iCountInternal], ref stringBuilder);
					iCountInternal++;
				}
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	// SSvFieldMapRuinInfo アイテム情報
	static private void ParseStruct_SSvFieldMapRuinInfo_Core(Dictionary<string, object> dictionary, ref SSvFieldMapRuinInfo target, ref StringBuilder stringBuilder)
	{
		// Ruin records mix widths: flag_hint uses ParseSbyte, uniq_id and limit_tm use ParseLong,
		// and field_id and ace_pilot_id use ParseInt.
		ParseInt(dictionary, "field_id", ref target.field_id, ref stringBuilder); // uint32
		ParseSbyte(dictionary, "flag_hint", ref target.flag_hint, ref stringBuilder); // int8
		ParseLong(dictionary, "uniq_id", ref target.uniq_id, ref stringBuilder); // uint64
		ParseLong(dictionary, "limit_tm", ref target.limit_tm, ref stringBuilder); // int64
		ParseInt(dictionary, "ace_pilot_id", ref target.ace_pilot_id, ref stringBuilder); // int32
	}
	static public void ParseStruct_SSvFieldMapRuinInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapRuinInfo target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			// The ruin's fields are read from the dictionary under stName, while the absent-key
			// check uses the parent dictionary.
			target = new SSvFieldMapRuinInfo();
			Dictionary<string, object> stDic = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvFieldMapRuinInfo_Core(stDic, ref target, ref stringBuilder);
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArray_SSvFieldMapRuinInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapRuinInfo[] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// A zero-count list still replaces target with an empty array.
			target = new SSvFieldMapRuinInfo[stArray.Count];
			int iCount = 0;
			foreach( object stObj in stArray )
			{
				target[iCount] = new SSvFieldMapRuinInfo();
				Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
				ParseStruct_SSvFieldMapRuinInfo_Core(stDic, ref target[iCount], ref stringBuilder);
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArrayArray_SSvFieldMapRuinInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapRuinInfo[][] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			List<object> stArrayArray = (List<object>)dictionary[stName];
			target = new SSvFieldMapRuinInfo[stArrayArray.Count][];
			int iCount = 0;
			foreach( List<object> stArray in stArrayArray )
			{
			    target[iCount] = new SSvFieldMapRuinInfo[stArray.Count];
				int iCountInternal = 0;
				foreach( object stObj in stArray )
				{
					target[iCount][iCountInternal] = new SSvFieldMapRuinInfo();
					Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
					ParseStruct_SSvFieldMapRuinInfo_Core(stDic, ref target[iCount][iCountInternal], ref stringBuilder);
					iCountInternal++;
				}
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	// SSvFieldMapContainerInfo
	static private void ParseStruct_SSvFieldMapContainerInfo_Core(Dictionary<string, object> dictionary, ref SSvFieldMapContainerInfo target, ref StringBuilder stringBuilder)
	{
		// Container records share the field_id, uniq_id and limit_tm keys with ruin records but
		// have their own core, so a change to one does not affect the other.
		ParseInt(dictionary, "field_id", ref target.field_id, ref stringBuilder); // uint32
		ParseLong(dictionary, "uniq_id", ref target.uniq_id, ref stringBuilder); // uint64
		ParseInt(dictionary, "container_type", ref target.container_type, ref stringBuilder); // uint32
		ParseLong(dictionary, "limit_tm", ref target.limit_tm, ref stringBuilder); // int64
	}
	static public void ParseStruct_SSvFieldMapContainerInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapContainerInfo target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			target = new SSvFieldMapContainerInfo();
			Dictionary<string, object> stDic = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvFieldMapContainerInfo_Core(stDic, ref target, ref stringBuilder);
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArray_SSvFieldMapContainerInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapContainerInfo[] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// Example: for a list with one container object, target becomes a one-slot array whose
			// slot 0 is a fresh container filled by the core.
			target = new SSvFieldMapContainerInfo[stArray.Count];
			int iCount = 0;
			foreach( object stObj in stArray )
			{
				target[iCount] = new SSvFieldMapContainerInfo();
				Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
				ParseStruct_SSvFieldMapContainerInfo_Core(stDic, ref target[iCount], ref stringBuilder);
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArrayArray_SSvFieldMapContainerInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapContainerInfo[][] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			List<object> stArrayArray = (List<object>)dictionary[stName];
			target = new SSvFieldMapContainerInfo[stArrayArray.Count][];
			int iCount = 0;
			foreach( List<object> stArray in stArrayArray )
			{
			    target[iCount] = new SSvFieldMapContainerInfo[stArray.Count];
				int iCountInternal = 0;
				foreach( object stObj in stArray )
				{
					target[iCount][iCountInternal] = new SSvFieldMapContainerInfo();
					Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
					ParseStruct_SSvFieldMapContainerInfo_Core(stDic, ref target[iCount][iCountInternal], ref stringBuilder);
					iCountInternal++;
				}
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	// SSvFieldMapNPCPilotInfo NPCパイロット情報
	static private void ParseStruct_SSvFieldMapNPCPilotInfo_Core(Dictionary<string, object> dictionary, ref SSvFieldMapNPCPilotInfo target, ref StringBuilder stringBuilder)
	{
		// NPC pilot records hold one text key, pilot_msg, read with ParseString; pilot_id and
		// event_id use ParseInt.
		ParseInt(dictionary, "pilot_id", ref target.pilot_id, ref stringBuilder); // uint32
		ParseString(dictionary, "pilot_msg", ref target.pilot_msg, ref stringBuilder); // string
		ParseInt(dictionary, "event_id", ref target.event_id, ref stringBuilder); // uint32
	}
	static public void ParseStruct_SSvFieldMapNPCPilotInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapNPCPilotInfo target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			target = new SSvFieldMapNPCPilotInfo();
			Dictionary<string, object> stDic = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvFieldMapNPCPilotInfo_Core(stDic, ref target, ref stringBuilder);
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArray_SSvFieldMapNPCPilotInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapNPCPilotInfo[] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			List<object> stArray = (List<object>)dictionary[stName];
			target = new SSvFieldMapNPCPilotInfo[stArray.Count];
			int iCount = 0;
			foreach( object stObj in stArray )
			{
				target[iCount] = new SSvFieldMapNPCPilotInfo();
				Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
				ParseStruct_SSvFieldMapNPCPilotInfo_Core(stDic, ref target[iCount], ref stringBuilder);
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArrayArray_SSvFieldMapNPCPilotInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapNPCPilotInfo[][] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			List<object> stArrayArray = (List<object>)dictionary[stName];
			// The outer array length equals the outer list count, and each row's length equals its
			// own inner list count.
			target = new SSvFieldMapNPCPilotInfo[stArrayArray.Count][];
			int iCount = 0;
			foreach( List<object> stArray in stArrayArray )
			{
			    target[iCount] = new SSvFieldMapNPCPilotInfo[stArray.Count];
				int iCountInternal = 0;
				foreach( object stObj in stArray )
				{
					target[iCount][iCountInternal] = new SSvFieldMapNPCPilotInfo();
					Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
					ParseStruct_SSvFieldMapNPCPilotInfo_Core(stDic, ref target[iCount][iCountInternal], ref stringBuilder);
					iCountInternal++;
				}
				iCount++;
			}
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	// SSvFieldMapUnitMonsterInfo 部隊に所属するモンスター情報
	static private void ParseStruct_SSvFieldMapUnitMonsterInfo_Core(Dictionary<string, object> dictionary, ref SSvFieldMapUnitMonsterInfo target, ref StringBuilder stringBuilder)
	{
		// Monster entries hold monster and pilot data side by side. Each stamina is stored as
		// three keys: a value read with ParseInt, an update time read with ParseLong and an up_sec
		// value read with ParseFloat. This is the only core that uses ParseFloat.
		ParseInt(dictionary, "posmask", ref target.posmask, ref stringBuilder); // uint32
		// monster_uid is the only 64-bit key in the monster entry apart from the two update times.
		ParseLong(dictionary, "monster_uid", ref target.monster_uid, ref stringBuilder); // uint64
		ParseInt(dictionary, "monster_id", ref target.monster_id, ref stringBuilder); // uint32
		ParseInt(dictionary, "hp", ref target.hp, ref stringBuilder); // uint32
		ParseInt(dictionary, "lv", ref target.lv, ref stringBuilder); // uint32
		ParseInt(dictionary, "monster_view_state", ref target.monster_view_state, ref stringBuilder); // uint32
		ParseInt(dictionary, "monster_stamina", ref target.monster_stamina, ref stringBuilder); // uint32
		ParseLong(dictionary, "monster_stamina_update_tm", ref target.monster_stamina_update_tm, ref stringBuilder); // int64
		ParseFloat(dictionary, "monster_stamina_up_sec", ref target.monster_stamina_up_sec, ref stringBuilder); // float
		ParseInt(dictionary, "pilot_id", ref target.pilot_id, ref stringBuilder); // uint32
		ParseInt(dictionary, "pilot_stamina", ref target.pilot_stamina, ref stringBuilder); // uint32
		ParseLong(dictionary, "pilot_stamina_update_tm", ref target.pilot_stamina_update_tm, ref stringBuilder); // int64
		ParseFloat(dictionary, "pilot_stamina_up_sec", ref target.pilot_stamina_up_sec, ref stringBuilder); // float
	}
	static public void ParseStruct_SSvFieldMapUnitMonsterInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitMonsterInfo target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			// A standalone monster entry is parsed by the same core that fills each monster_list
			// element of a unit.
			target = new SSvFieldMapUnitMonsterInfo();
			Dictionary<string, object> stDic = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvFieldMapUnitMonsterInfo_Core(stDic, ref target, ref stringBuilder);
		}
		else{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// The own-unit core calls this array wrapper for monster_list, so the line logged here is what
	/// a unit without monsters leaves in the log.
	/// </summary>
	static public void ParseStructArray_SSvFieldMapUnitMonsterInfo(Dictionary<string, object> dictionary, string stName, ref SSvFieldMapUnitMonsterInfo[] target, ref StringBuilder stringBuilder)
	{
		if ( dictionary.ContainsKey(stName) )
		{
			List<object> stArray = (List<object>)dictionary[stName];
			// The unit's monster_list gets one slot per list element. An empty list gives a unit a
			// zero-length monster array rather than leaving the field as it was.
			target = new SSvFieldMapUnitMonsterInfo[stArray.Count];
			int iCount = 0;
			foreach( object stObj in stArray )
			{
				target[iCount] = new SSvFieldMapUnitMonsterInfo();
				Dictionary<string, object> stDic = (Dictionary<string, object>)stObj;
				ParseStruct_SSvFieldMapUnitMonsterInfo_Core(stDic, ref target[iCount], ref stringBuilder);
				iCount++;
			}
		}
		else{
			// For stName "monster_list" the builder gains "convert error monster_list", and target
			// is not reassigned.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
}
