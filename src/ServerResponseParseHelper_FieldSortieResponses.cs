/*
 * Fills server response objects from an already-decoded key/value dictionary, with one iterator
 * method per response type. Each method first passes the target to ParseClass_ServerWebResponse
 * for the shared base part. It then calls one typed Parse helper per key in a fixed order, passing
 * the dictionary, the key string, the destination field by ref, and a StringBuilder created for
 * that call. After every helper the method yields null, so a caller driving it with MoveNext fills
 * the target one key per step and holds a complete object only once MoveNext returns false. The
 * methods share no state with each other.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

//	BattleGetContainer
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Runs lazily: calling it only builds the iterator, and nothing is read from dictionary until
	/// the first MoveNext. That first step parses the base part and stops at the next yield. Each
	/// later step parses one more key, so eleven true MoveNext results fill everything and the
	/// twelfth returns false. The dictionary is read step by step rather than copied up front, so
	/// changes made to it between steps show up in the fields read afterwards.
	/// </summary>
	public static IEnumerator ParseClass_BattleGetContainerResponse(Dictionary<string, object> dictionary, BattleGetContainerResponse target)
	{
		// One builder per invocation, passed by ref to every helper below, so whatever the helpers
		// append accumulates in call order across all steps of this method and is never shared
		// with another response.
		StringBuilder strBld = new StringBuilder();
		// The cast only views the same object as its base type, so the base fields are written
		// into target itself before any response-specific key is read.
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		// Yielding null hands control back between keys; if the caller stops advancing here, only
		// the base part is filled and every field below keeps whatever value it already had.
		yield return null;
		// Passing a member with ref is only legal for fields, not properties, so any new member
		// filled this way must be declared as a field. Here and in every call below, the key
		// string spells the same name as the destination field.
		ParseInt(dictionary, "prize_type", ref target.prize_type, ref strBld);
		yield return null;
		ParseInt(dictionary, "prize_id", ref target.prize_id, ref strBld);
		yield return null;
		ParseInt(dictionary, "prize_num", ref target.prize_num, ref strBld);
		yield return null;
		// Single-object keys go through a ParseStruct_ helper and list keys through a
		// ParseStructArray_ helper; the helper chosen has to match the declared type of the
		// destination field for the ref argument to compile.
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapRuinInfo(dictionary, "ruin", ref target.ruin, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapContainerInfo(dictionary, "container", ref target.container, ref strBld);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref strBld);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref strBld);
		yield return null;
		// The same quest, skit and quest_client_action trio, in that order, also closes
		// BattleUnitSortie, BattleUnitSortieCancel, TutorialBattleUnitSortie and TutorialFieldMap,
		// and appears in the middle of FieldMap.
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref strBld);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref strBld);
		yield return null;
	}
}

//	BattleRuinDetail
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Two steps: the base part, then the ruin_list array; the third MoveNext returns false.
	/// Tutorial2BattleRuinDetail has the same body, and BattleRuinList reads the same key with the
	/// same helper after its four paging integers.
	/// </summary>
	public static IEnumerator ParseClass_BattleRuinDetailResponse(Dictionary<string, object> dictionary, BattleRuinDetailResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvNPCDetail(dictionary, "ruin_list", ref target.ruin_list, ref strBld);
		yield return null;
	}
}

//	BattleRuinList
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Worked trace: the first MoveNext runs the base parse and stops at the first yield, the
	/// second fills filter, the third fills cur_page. A caller that stops after three steps sees
	/// filter and cur_page set while max_page, total_num and ruin_list are still untouched; six
	/// steps complete it.
	/// </summary>
	public static IEnumerator ParseClass_BattleRuinListResponse(Dictionary<string, object> dictionary, BattleRuinListResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseInt(dictionary, "filter", ref target.filter, ref strBld);
		yield return null;
		ParseInt(dictionary, "cur_page", ref target.cur_page, ref strBld);
		yield return null;
		ParseInt(dictionary, "max_page", ref target.max_page, ref strBld);
		yield return null;
		ParseInt(dictionary, "total_num", ref target.total_num, ref strBld);
		yield return null;
		ParseStructArray_SSvNPCDetail(dictionary, "ruin_list", ref target.ruin_list, ref strBld);
		yield return null;
	}
}

//	BattleRuinPublicTypeSet
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// A single step that fills only the base response part; no key specific to this response is
	/// parsed, so the second MoveNext returns false. FriendCancel and FriendDeleteMessage have the
	/// same one-step shape.
	/// </summary>
	public static IEnumerator ParseClass_BattleRuinPublicTypeSetResponse(Dictionary<string, object> dictionary, BattleRuinPublicTypeSetResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
	}
}

//	BattleUnitReinforce
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Twelve steps. The first six keys after the base part, three unit task arrays, reinforce_list
	/// and two commander task arrays, are read in this same order by BattleUnitReinforceFin,
	/// BattleUnitReturnImmediate, BattleUnitSortie and BattleUnitSortieCancel. FieldMap reads them
	/// too, with other keys placed between them.
	/// </summary>
	public static IEnumerator ParseClass_BattleUnitReinforceResponse(Dictionary<string, object> dictionary, BattleUnitReinforceResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		// One helper and one element type serve the own, team and enemy task lists; only the key
		// and the destination differ, so swapping a key string would fill the wrong list without
		// any type error.
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "own_unit_sortie_task", ref target.own_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "team_unit_sortie_task", ref target.team_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "enemy_unit_sortie_task", ref target.enemy_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldReinforceInfo(dictionary, "reinforce_list", ref target.reinforce_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "own_commander_task_list", ref target.own_commander_task_list, ref strBld);
		yield return null;
		// The team key has no _list suffix while the own key does; each key is a literal lookup
		// string, not derived from the field, so it must be spelled exactly as the dictionary
		// holds it.
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "team_commander_task", ref target.team_commander_task, ref strBld);
		yield return null;
		// The msg_ group of four keys (monster id, pilot id, pilot comment, nation id) appears
		// here and in BattleUnitSortie; Tutorial2BattleUnitSortie reads all four, while
		// TutorialBattleUnitSortie reads only the first three.
		ParseInt(dictionary, "msg_monster_id", ref target.msg_monster_id, ref strBld);
		yield return null;
		ParseInt(dictionary, "msg_pilot_id", ref target.msg_pilot_id, ref strBld);
		yield return null;
		// The pilot comment is the only member of the msg_ group read with ParseString; the other
		// three go through ParseInt.
		ParseString(dictionary, "msg_pilot_comment", ref target.msg_pilot_comment, ref strBld);
		yield return null;
		ParseInt(dictionary, "msg_nation_id", ref target.msg_nation_id, ref strBld);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref strBld);
		yield return null;
	}
}

//	BattleUnitReinforceFin
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Eight steps: BattleUnitReinforce's sequence with the four msg_ keys left out, so news
	/// follows the commander task arrays directly.
	/// </summary>
	public static IEnumerator ParseClass_BattleUnitReinforceFinResponse(Dictionary<string, object> dictionary, BattleUnitReinforceFinResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "own_unit_sortie_task", ref target.own_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "team_unit_sortie_task", ref target.team_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "enemy_unit_sortie_task", ref target.enemy_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldReinforceInfo(dictionary, "reinforce_list", ref target.reinforce_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "own_commander_task_list", ref target.own_commander_task_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "team_commander_task", ref target.team_commander_task, ref strBld);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref strBld);
		yield return null;
	}
}

//	BattleUnitReturnImmediate
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Nine steps, following BattleUnitReinforceFin's order and then reading resource after news as
	/// the last key; a caller that stops one step early has news but not resource.
	/// </summary>
	public static IEnumerator ParseClass_BattleUnitReturnImmediateResponse(Dictionary<string, object> dictionary, BattleUnitReturnImmediateResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "own_unit_sortie_task", ref target.own_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "team_unit_sortie_task", ref target.team_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "enemy_unit_sortie_task", ref target.enemy_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldReinforceInfo(dictionary, "reinforce_list", ref target.reinforce_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "own_commander_task_list", ref target.own_commander_task_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "team_commander_task", ref target.team_commander_task, ref strBld);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref strBld);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref strBld);
		yield return null;
	}
}

//	BattleUnitSortie
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Sixteen steps, the longest sequence here after FieldMap. It extends BattleUnitReinforce by
	/// reading hold_commander_list after the commander task arrays and by appending quest, skit and
	/// quest_client_action after news.
	/// </summary>
	public static IEnumerator ParseClass_BattleUnitSortieResponse(Dictionary<string, object> dictionary, BattleUnitSortieResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "own_unit_sortie_task", ref target.own_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "team_unit_sortie_task", ref target.team_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "enemy_unit_sortie_task", ref target.enemy_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldReinforceInfo(dictionary, "reinforce_list", ref target.reinforce_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "own_commander_task_list", ref target.own_commander_task_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "team_commander_task", ref target.team_commander_task, ref strBld);
		yield return null;
		// Sits between the commander task arrays and the msg_ keys; BattleUnitSortieCancel and
		// FieldMap read the same key with the same helper.
		ParseStructArray_SSvHoldCommanderInfo(dictionary, "hold_commander_list", ref target.hold_commander_list, ref strBld);
		yield return null;
		ParseInt(dictionary, "msg_monster_id", ref target.msg_monster_id, ref strBld);
		yield return null;
		ParseInt(dictionary, "msg_pilot_id", ref target.msg_pilot_id, ref strBld);
		yield return null;
		ParseString(dictionary, "msg_pilot_comment", ref target.msg_pilot_comment, ref strBld);
		yield return null;
		ParseInt(dictionary, "msg_nation_id", ref target.msg_nation_id, ref strBld);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref strBld);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref strBld);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref strBld);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref strBld);
		yield return null;
	}
}

//	BattleUnitSortieCancel
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Twelve steps: BattleUnitSortie's sequence without the four msg_ keys, so hold_commander_list
	/// is followed directly by news.
	/// </summary>
	public static IEnumerator ParseClass_BattleUnitSortieCancelResponse(Dictionary<string, object> dictionary, BattleUnitSortieCancelResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "own_unit_sortie_task", ref target.own_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "team_unit_sortie_task", ref target.team_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "enemy_unit_sortie_task", ref target.enemy_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldReinforceInfo(dictionary, "reinforce_list", ref target.reinforce_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "own_commander_task_list", ref target.own_commander_task_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "team_commander_task", ref target.team_commander_task, ref strBld);
		yield return null;
		ParseStructArray_SSvHoldCommanderInfo(dictionary, "hold_commander_list", ref target.hold_commander_list, ref strBld);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref strBld);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref strBld);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref strBld);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref strBld);
		yield return null;
	}
}

//	BattleUnitSortieSelect
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Five steps reading four lists: own units, then monsters, pilots and supporters.
	/// Tutorial2BattleUnitSortieSelect has an identical body, while TutorialBattleUnitSortieSelect
	/// reads only own_unit_list.
	/// </summary>
	public static IEnumerator ParseClass_BattleUnitSortieSelectResponse(Dictionary<string, object> dictionary, BattleUnitSortieSelectResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapOwnUnitInfo(dictionary, "own_unit_list", ref target.own_unit_list, ref strBld);
		yield return null;
		ParseStructArray_SSvMobileSuit(dictionary, "unit_monster_list", ref target.unit_monster_list, ref strBld);
		yield return null;
		ParseStructArray_SSvPilot(dictionary, "unit_pilot_list", ref target.unit_pilot_list, ref strBld);
		yield return null;
		ParseStructArray_SSvSupporter(dictionary, "unit_supporter_list", ref target.unit_supporter_list, ref strBld);
		yield return null;
	}
}

//	FieldBookmarkDelete
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Two steps: the base part, then the bookmarks array. FieldBookmarkRegist has the same body,
	/// and FieldMap reads the same key with the same helper, so all three fill their bookmarks
	/// field the same way.
	/// </summary>
	public static IEnumerator ParseClass_FieldBookmarkDeleteResponse(Dictionary<string, object> dictionary, FieldBookmarkDeleteResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldBookmark(dictionary, "bookmarks", ref target.bookmarks, ref strBld);
		yield return null;
	}
}

//	FieldBookmarkRegist
public partial class ServerResponseParseHelper
{
	public static IEnumerator ParseClass_FieldBookmarkRegistResponse(Dictionary<string, object> dictionary, FieldBookmarkRegistResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldBookmark(dictionary, "bookmarks", ref target.bookmarks, ref strBld);
		yield return null;
	}
}

//	FieldMap
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Thirty-six steps, one per parse call including the base part, so a caller draining it needs
	/// thirty-six true MoveNext results before the object is complete. Between any two steps the
	/// target is partly filled: every key above the current yield has been read and every key below
	/// it is still untouched.
	/// </summary>
	public static IEnumerator ParseClass_FieldMapResponse(Dictionary<string, object> dictionary, FieldMapResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapOccupyInfo(dictionary, "field_data", ref target.field_data, ref strBld);
		yield return null;
		// field_base goes through a ParseStruct_ helper although its type name ends in Array, so
		// the destination is a single value of that type, not an array of it.
		ParseStruct_SSvFieldMapBaseInfoArray(dictionary, "field_base", ref target.field_base, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapGroupInfo(dictionary, "field_group", ref target.field_group, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapRuinInfo(dictionary, "ruin", ref target.ruin, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapContainerInfo(dictionary, "container", ref target.container, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "own_unit_sortie_task", ref target.own_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "team_unit_sortie_task", ref target.team_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "enemy_unit_sortie_task", ref target.enemy_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldReinforceInfo(dictionary, "reinforce_list", ref target.reinforce_list, ref strBld);
		yield return null;
		// unit_assign_info is read only by this method, between reinforce_list and the commander
		// task arrays.
		ParseStructArray_SSvFieldUnitAssignInfo(dictionary, "unit_assign_info", ref target.unit_assign_info, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "own_commander_task_list", ref target.own_commander_task_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "team_commander_task", ref target.team_commander_task, ref strBld);
		yield return null;
		// A third commander task list beside the own and team ones, read with the same helper;
		// FieldMap is the only method here that reads this key.
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "commander_task", ref target.commander_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapOwnFieldInfo(dictionary, "own_field_list", ref target.own_field_list, ref strBld);
		yield return null;
		ParseStructArray_SSvHoldCommanderInfo(dictionary, "hold_commander_list", ref target.hold_commander_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUserInfo(dictionary, "users", ref target.users, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapAllianceInfo(dictionary, "alliances", ref target.alliances, ref strBld);
		yield return null;
		ParseStruct_SSvFieldMapInfo(dictionary, "map_info", ref target.map_info, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldBookmark(dictionary, "bookmarks", ref target.bookmarks, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldTowerImpList(dictionary, "tower_imp_list", ref target.tower_imp_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldAlCastleList(dictionary, "al_castle_list", ref target.al_castle_list, ref strBld);
		yield return null;
		ParseStruct_SSvFieldMapBattleQuickInfo(dictionary, "battle_quick", ref target.battle_quick, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldReportInfo(dictionary, "field_report", ref target.field_report, ref strBld);
		yield return null;
		// The only string-array key in these methods, read with ParseStringArray.
		ParseStringArray(dictionary, "popup_message", ref target.popup_message, ref strBld);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref strBld);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref strBld);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref strBld);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref strBld);
		yield return null;
		// battle_quest_id is an int, and battle_quest is a single quest read with
		// ParseStruct_SSvQuest, unlike the quest key above, which fills an array through
		// ParseStructArray_SSvQuest.
		ParseInt(dictionary, "battle_quest_id", ref target.battle_quest_id, ref strBld);
		yield return null;
		ParseStruct_SSvQuest(dictionary, "battle_quest", ref target.battle_quest, ref strBld);
		yield return null;
		ParseStruct_SSvBattleSkit(dictionary, "battle_skit", ref target.battle_skit, ref strBld);
		yield return null;
		// req_unit_active_set and is_commander_bonus are the only keys in these methods read with
		// ParseSbyte.
		ParseSbyte(dictionary, "req_unit_active_set", ref target.req_unit_active_set, ref strBld);
		yield return null;
		ParseStruct_SSvBattleShipBonus(dictionary, "commander_bonus", ref target.commander_bonus, ref strBld);
		yield return null;
		// The commander_bonus struct is read one step before this flag, and both come last, so
		// they are the final values to appear for a caller that inspects the target between steps.
		ParseSbyte(dictionary, "is_commander_bonus", ref target.is_commander_bonus, ref strBld);
		yield return null;
	}
}

//	FieldNameSet
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Two steps: the base part, then own_field_list, read with the same helper that FieldMap,
	/// Tutorial2FieldMap and TutorialFieldMap use for that key.
	/// </summary>
	public static IEnumerator ParseClass_FieldNameSetResponse(Dictionary<string, object> dictionary, FieldNameSetResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapOwnFieldInfo(dictionary, "own_field_list", ref target.own_field_list, ref strBld);
		yield return null;
	}
}

//	Tutorial2BattleRuinDetail
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// The same two steps as BattleRuinDetail, filling ruin_list on a separate response type.
	/// </summary>
	public static IEnumerator ParseClass_Tutorial2BattleRuinDetailResponse(Dictionary<string, object> dictionary, Tutorial2BattleRuinDetailResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvNPCDetail(dictionary, "ruin_list", ref target.ruin_list, ref strBld);
		yield return null;
	}
}

//	Tutorial2BattleUnitSortie
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Six steps. Only the own unit task list is read, with no team or enemy lists, reinforce_list
	/// or commander arrays, followed by all four msg_ keys.
	/// </summary>
	public static IEnumerator ParseClass_Tutorial2BattleUnitSortieResponse(Dictionary<string, object> dictionary, Tutorial2BattleUnitSortieResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "own_unit_sortie_task", ref target.own_unit_sortie_task, ref strBld);
		yield return null;
		ParseInt(dictionary, "msg_monster_id", ref target.msg_monster_id, ref strBld);
		yield return null;
		ParseInt(dictionary, "msg_pilot_id", ref target.msg_pilot_id, ref strBld);
		yield return null;
		ParseString(dictionary, "msg_pilot_comment", ref target.msg_pilot_comment, ref strBld);
		yield return null;
		ParseInt(dictionary, "msg_nation_id", ref target.msg_nation_id, ref strBld);
		yield return null;
	}
}

//	Tutorial2BattleUnitSortieSelect
public partial class ServerResponseParseHelper
{
	public static IEnumerator ParseClass_Tutorial2BattleUnitSortieSelectResponse(Dictionary<string, object> dictionary, Tutorial2BattleUnitSortieSelectResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapOwnUnitInfo(dictionary, "own_unit_list", ref target.own_unit_list, ref strBld);
		yield return null;
		ParseStructArray_SSvMobileSuit(dictionary, "unit_monster_list", ref target.unit_monster_list, ref strBld);
		yield return null;
		ParseStructArray_SSvPilot(dictionary, "unit_pilot_list", ref target.unit_pilot_list, ref strBld);
		yield return null;
		ParseStructArray_SSvSupporter(dictionary, "unit_supporter_list", ref target.unit_supporter_list, ref strBld);
		yield return null;
	}
}

//	Tutorial2FieldMap
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Thirteen steps. From resource through map_info it reads a subset of FieldMap's keys in the
	/// same relative order, leaving out the team and enemy task lists and the other FieldMap-only
	/// arrays. It then ends with enemy_field_id, which FieldMap does not read.
	/// </summary>
	public static IEnumerator ParseClass_Tutorial2FieldMapResponse(Dictionary<string, object> dictionary, Tutorial2FieldMapResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapOccupyInfo(dictionary, "field_data", ref target.field_data, ref strBld);
		yield return null;
		ParseStruct_SSvFieldMapBaseInfoArray(dictionary, "field_base", ref target.field_base, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapGroupInfo(dictionary, "field_group", ref target.field_group, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapRuinInfo(dictionary, "ruin", ref target.ruin, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapContainerInfo(dictionary, "container", ref target.container, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "own_unit_sortie_task", ref target.own_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapOwnFieldInfo(dictionary, "own_field_list", ref target.own_field_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUserInfo(dictionary, "users", ref target.users, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapAllianceInfo(dictionary, "alliances", ref target.alliances, ref strBld);
		yield return null;
		ParseStruct_SSvFieldMapInfo(dictionary, "map_info", ref target.map_info, ref strBld);
		yield return null;
		// enemy_field_id is read only here and in TutorialFieldMap, in both cases right after
		// map_info.
		ParseInt(dictionary, "enemy_field_id", ref target.enemy_field_id, ref strBld);
		yield return null;
	}
}

//	TutorialBattleUnitSortie
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Eight steps: the own task list, the first three msg_ keys without msg_nation_id, then quest,
	/// skit and quest_client_action.
	/// </summary>
	public static IEnumerator ParseClass_TutorialBattleUnitSortieResponse(Dictionary<string, object> dictionary, TutorialBattleUnitSortieResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "own_unit_sortie_task", ref target.own_unit_sortie_task, ref strBld);
		yield return null;
		ParseInt(dictionary, "msg_monster_id", ref target.msg_monster_id, ref strBld);
		yield return null;
		ParseInt(dictionary, "msg_pilot_id", ref target.msg_pilot_id, ref strBld);
		yield return null;
		ParseString(dictionary, "msg_pilot_comment", ref target.msg_pilot_comment, ref strBld);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref strBld);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref strBld);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref strBld);
		yield return null;
	}
}

//	TutorialBattleUnitSortieSelect
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Two steps reading only own_unit_list; unlike the other two sortie-select methods, it does
	/// not read the monster, pilot or supporter lists.
	/// </summary>
	public static IEnumerator ParseClass_TutorialBattleUnitSortieSelectResponse(Dictionary<string, object> dictionary, TutorialBattleUnitSortieSelectResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapOwnUnitInfo(dictionary, "own_unit_list", ref target.own_unit_list, ref strBld);
		yield return null;
	}
}

//	TutorialFieldMap
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Fourteen steps: Tutorial2FieldMap's sequence without ruin and container, with quest, skit
	/// and quest_client_action appended after enemy_field_id.
	/// </summary>
	public static IEnumerator ParseClass_TutorialFieldMapResponse(Dictionary<string, object> dictionary, TutorialFieldMapResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapOccupyInfo(dictionary, "field_data", ref target.field_data, ref strBld);
		yield return null;
		ParseStruct_SSvFieldMapBaseInfoArray(dictionary, "field_base", ref target.field_base, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapGroupInfo(dictionary, "field_group", ref target.field_group, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUnitTask(dictionary, "own_unit_sortie_task", ref target.own_unit_sortie_task, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapOwnFieldInfo(dictionary, "own_field_list", ref target.own_field_list, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapUserInfo(dictionary, "users", ref target.users, ref strBld);
		yield return null;
		ParseStructArray_SSvFieldMapAllianceInfo(dictionary, "alliances", ref target.alliances, ref strBld);
		yield return null;
		ParseStruct_SSvFieldMapInfo(dictionary, "map_info", ref target.map_info, ref strBld);
		yield return null;
		ParseInt(dictionary, "enemy_field_id", ref target.enemy_field_id, ref strBld);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref strBld);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref strBld);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref strBld);
		yield return null;
	}
}

//	FriendCancel
public partial class ServerResponseParseHelper
{
	public static IEnumerator ParseClass_FriendCancelResponse(Dictionary<string, object> dictionary, FriendCancelResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
	}
}

//	FriendDeleteMessage
public partial class ServerResponseParseHelper
{
	public static IEnumerator ParseClass_FriendDeleteMessageResponse(Dictionary<string, object> dictionary, FriendDeleteMessageResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
	}
}

//	FriendList
public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Nine steps. The four counters are read before friend_list, and world_id before world_list.
	/// skit is the last key, and this is the only method here that reads skit without quest and
	/// quest_client_action.
	/// </summary>
	public static IEnumerator ParseClass_FriendListResponse(Dictionary<string, object> dictionary, FriendListResponse target)
	{
		StringBuilder strBld = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, (ServerWebResponse)target, ref strBld);
		yield return null;
		// Each counter is a separate ParseInt call, so after five steps the base part and all four
		// counters are set while friend_list is not yet read.
		ParseInt(dictionary, "max_friend_num", ref target.max_friend_num, ref strBld);
		yield return null;
		ParseInt(dictionary, "friend_num", ref target.friend_num, ref strBld);
		yield return null;
		ParseInt(dictionary, "notification_num", ref target.notification_num, ref strBld);
		yield return null;
		ParseInt(dictionary, "req_num", ref target.req_num, ref strBld);
		yield return null;
		ParseStructArray_SSvFriendInfo(dictionary, "friend_list", ref target.friend_list, ref strBld);
		yield return null;
		ParseInt(dictionary, "world_id", ref target.world_id, ref strBld);
		yield return null;
		ParseStructArray_SSvFriendWorld(dictionary, "world_list", ref target.world_list, ref strBld);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref strBld);
		yield return null;
	}
}
