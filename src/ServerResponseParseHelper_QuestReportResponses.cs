/*
 * Turns an already-decoded key/value dictionary from a server reply into typed response objects
 * for quest, tutorial, ranking, battle report, serial code and battle situation screens. Every
 * method follows one pattern. It creates a fresh StringBuilder, fills the shared response fields
 * through ParseClass_ServerWebResponse, then fills each response-specific field from its own
 * string key with a typed helper, yielding null after every step. Because the methods are
 * iterators, no work happens until the caller first calls MoveNext. The target is only complete
 * once the enumerator reports false. The caller owns the dictionary and the target; each call owns
 * its builder.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;


public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Fills target in five steps: the base fields, then quest, skit, quest_client_action and news.
	/// A driver sees MoveNext return true five times and false on the sixth call. The tutorial
	/// variant further down reads the same keys except news, in the same order.
	/// </summary>
	public static IEnumerator ParseClass_QuestClientActionClearResponse(Dictionary<string, object> dictionary, QuestClientActionClearResponse target)
	{
		// The builder is created per call and passed by ref to each helper. All steps of this one
		// parse share it, and any helper may swap it for another instance. It is not handed back
		// to the caller.
		StringBuilder sb = new StringBuilder();
		// This runs before the first yield, so the base fields are already set when MoveNext first
		// returns true. Nothing at all runs before that first MoveNext, because an iterator body
		// is deferred.
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		// Each yield return null hands control back to whatever drives the enumerator, so the
		// parse is spread across separate MoveNext calls. If the driver stops early, target keeps
		// only the fields parsed so far.
		yield return null;
		// Passing ref target.quest requires quest to be a field, since a property here would not
		// compile. Its type must also match the helper's parameter type exactly.
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;
		// The string key, not the field name, decides which dictionary entry is read. Renaming the
		// field alone leaves the key being looked up unchanged.
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref sb);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// This is one of the two longest sequences here: the base fields plus seventeen keys. Eighteen
	/// MoveNext calls return true before the one that returns false. Struct and array data are read
	/// first, then the sbyte and string values.
	/// </summary>
	public static IEnumerator ParseClass_QuestGetPrizeResponse(Dictionary<string, object> dictionary, QuestGetPrizeResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		// prize uses the SSvQuestPrize array helper, the same one the tutorial prize response
		// uses.
		ParseStructArray_SSvQuestPrize(dictionary, "prize", ref target.prize, ref sb);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStructArray_SSvItem(dictionary, "possess_items", ref target.possess_items, ref sb);
		yield return null;
		// quest_tree_stage uses the same key and helper as in ParseClass_QuestTreeMapResponse, so
		// both responses read stage progress the same way.
		ParseStructArray_SSvQuestStageProgressInfo(dictionary, "quest_tree_stage", ref target.quest_tree_stage, ref sb);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref sb);
		yield return null;
		ParseStruct_SSvWarInfo(dictionary, "battle_sche_info", ref target.battle_sche_info, ref sb);
		yield return null;
		// The is_ keys go through ParseSbyte, so their fields must be sbyte. Each of the three
		// message keys sits beside a flag, but the code reads every key on its own and does not
		// tie a message to its flag.
		ParseSbyte(dictionary, "is_auction", ref target.is_auction, ref sb);
		yield return null;
		ParseString(dictionary, "auction_disable_msg", ref target.auction_disable_msg, ref sb);
		yield return null;
		ParseSbyte(dictionary, "is_harvest_all", ref target.is_harvest_all, ref sb);
		yield return null;
		ParseSbyte(dictionary, "is_arena", ref target.is_arena, ref sb);
		yield return null;
		ParseString(dictionary, "arena_disable_msg", ref target.arena_disable_msg, ref sb);
		yield return null;
		ParseSbyte(dictionary, "is_sub_quest", ref target.is_sub_quest, ref sb);
		yield return null;
		ParseSbyte(dictionary, "is_battle_quick", ref target.is_battle_quick, ref sb);
		yield return null;
		ParseString(dictionary, "battle_quick_disable_msg", ref target.battle_quick_disable_msg, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Two steps: MoveNext returns true after the base fields and again after skit, then false.
	/// </summary>
	public static IEnumerator ParseClass_QuestSkitViewResponse(Dictionary<string, object> dictionary, QuestSkitViewResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// After the base fields, only alliance_list is read, as an SSvSocialMapUser array.
	/// </summary>
	public static IEnumerator ParseClass_QuestTreeAllianceMemberListResponse(Dictionary<string, object> dictionary, QuestTreeAllianceMemberListResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStructArray_SSvSocialMapUser(dictionary, "alliance_list", ref target.alliance_list, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Ten parse steps. The quest array here is keyed quest_tree_detail rather than quest, so the
	/// same SSvQuest helper reads a different entry than in the clear and prize responses.
	/// </summary>
	public static IEnumerator ParseClass_QuestTreeMapResponse(Dictionary<string, object> dictionary, QuestTreeMapResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		// battle_sche_info is the first field read here, while the prize and tutorial tree map
		// responses read it later in their sequences.
		ParseStruct_SSvWarInfo(dictionary, "battle_sche_info", ref target.battle_sche_info, ref sb);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest_tree_detail", ref target.quest_tree_detail, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;
		ParseStructArray_SSvQuestStageProgressInfo(dictionary, "quest_tree_stage", ref target.quest_tree_stage, ref sb);
		yield return null;
		ParseStructArray_SSvQuestTreeMapCellState(dictionary, "quest_tree_cell", ref target.quest_tree_cell, ref sb);
		yield return null;
		ParseStructArray_SSvMembersInQuest(dictionary, "quest_tree_al_member", ref target.quest_tree_al_member, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		// is_tutorial_replay_yet goes through ParseInt, unlike the is_ flags of the prize response
		// that use ParseSbyte, so this field must be an int.
		ParseInt(dictionary, "is_tutorial_replay_yet", ref target.is_tutorial_replay_yet, ref sb);
		yield return null;
		ParseStruct_SSvNaviInfo(dictionary, "navi_info", ref target.navi_info, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Reads a subset of the tree map response: the same keys and helpers for quest_tree_detail and
	/// quest_tree_al_member, and nothing else beyond the base fields.
	/// </summary>
	public static IEnumerator ParseClass_QuestTreeMapDetailResponse(Dictionary<string, object> dictionary, QuestTreeMapDetailResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest_tree_detail", ref target.quest_tree_detail, ref sb);
		yield return null;
		ParseStructArray_SSvMembersInQuest(dictionary, "quest_tree_al_member", ref target.quest_tree_al_member, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Only the shared base fields are parsed. One MoveNext returns true and the next returns
	/// false.
	/// </summary>
	public static IEnumerator ParseClass_TutorialNewQuestLookResponse(Dictionary<string, object> dictionary, TutorialNewQuestLookResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Like the quest look parse above, this fills only the base fields in a single step.
	/// </summary>
	public static IEnumerator ParseClass_TutorialNewSkitLookResponse(Dictionary<string, object> dictionary, TutorialNewSkitLookResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Uses the same keys, helpers and order as ParseClass_QuestClientActionClearResponse, except
	/// that news is not read.
	/// </summary>
	public static IEnumerator ParseClass_TutorialQuestClientActionClearResponse(Dictionary<string, object> dictionary, TutorialQuestClientActionClearResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Shares prize, quest, resource, skit, quest_client_action and possess_items with the full
	/// prize response, but reads resource before skit. It adds tutorial_seq as an int and reads
	/// none of the flag or message keys.
	/// </summary>
	public static IEnumerator ParseClass_TutorialQuestGetPrizeResponse(Dictionary<string, object> dictionary, TutorialQuestGetPrizeResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStructArray_SSvQuestPrize(dictionary, "prize", ref target.prize, ref sb);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref sb);
		yield return null;
		ParseStructArray_SSvItem(dictionary, "possess_items", ref target.possess_items, ref sb);
		yield return null;
		ParseInt(dictionary, "tutorial_seq", ref target.tutorial_seq, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Seven steps. Unlike the non-tutorial tree map, this reads quest_client_action. It skips the
	/// stage, member, tutorial-replay and navi keys.
	/// </summary>
	public static IEnumerator ParseClass_TutorialQuestTreeMapResponse(Dictionary<string, object> dictionary, TutorialQuestTreeMapResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest_tree_detail", ref target.quest_tree_detail, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;
		ParseStructArray_SSvQuestTreeMapCellState(dictionary, "quest_tree_cell", ref target.quest_tree_cell, ref sb);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref sb);
		yield return null;
		ParseStruct_SSvWarInfo(dictionary, "battle_sche_info", ref target.battle_sche_info, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Uses the paging ranking layout shared with the two ranking views below: cur_page, max_page,
	/// rank, total_num, a ranking_item array and update_date. This one reads enable_friend where
	/// they read search_index, and it uses the personal ranking item type.
	/// </summary>
	public static IEnumerator ParseClass_BattleQuickRankingResponse(Dictionary<string, object> dictionary, BattleQuickRankingResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "cur_page", ref target.cur_page, ref sb);
		yield return null;
		ParseInt(dictionary, "max_page", ref target.max_page, ref sb);
		yield return null;
		ParseInt(dictionary, "rank", ref target.rank, ref sb);
		yield return null;
		ParseInt(dictionary, "total_num", ref target.total_num, ref sb);
		yield return null;
		ParseInt(dictionary, "enable_friend", ref target.enable_friend, ref sb);
		yield return null;
		ParseStructArray_SSvRankingPersonal(dictionary, "ranking_item", ref target.ranking_item, ref sb);
		yield return null;
		// update_date goes through ParseLong, so its field must be a long. Changing the field to
		// int would also require ParseInt, because a ref argument has to match the parameter type
		// exactly.
		ParseLong(dictionary, "update_date", ref target.update_date, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Matches the personal view step for step, except that ranking_item is read with the
	/// SSvRankingAlliance helper.
	/// </summary>
	public static IEnumerator ParseClass_RankingViewAllianceResponse(Dictionary<string, object> dictionary, RankingViewAllianceResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "cur_page", ref target.cur_page, ref sb);
		yield return null;
		ParseInt(dictionary, "max_page", ref target.max_page, ref sb);
		yield return null;
		ParseInt(dictionary, "rank", ref target.rank, ref sb);
		yield return null;
		ParseInt(dictionary, "total_num", ref target.total_num, ref sb);
		yield return null;
		ParseInt(dictionary, "search_index", ref target.search_index, ref sb);
		yield return null;
		ParseStructArray_SSvRankingAlliance(dictionary, "ranking_item", ref target.ranking_item, ref sb);
		yield return null;
		ParseLong(dictionary, "update_date", ref target.update_date, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Same key order as the alliance view. ranking_item uses the same SSvRankingPersonal helper as
	/// the quick ranking response.
	/// </summary>
	public static IEnumerator ParseClass_RankingViewPersonalResponse(Dictionary<string, object> dictionary, RankingViewPersonalResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "cur_page", ref target.cur_page, ref sb);
		yield return null;
		ParseInt(dictionary, "max_page", ref target.max_page, ref sb);
		yield return null;
		ParseInt(dictionary, "rank", ref target.rank, ref sb);
		yield return null;
		ParseInt(dictionary, "total_num", ref target.total_num, ref sb);
		yield return null;
		ParseInt(dictionary, "search_index", ref target.search_index, ref sb);
		yield return null;
		ParseStructArray_SSvRankingPersonal(dictionary, "ranking_item", ref target.ranking_item, ref sb);
		yield return null;
		ParseLong(dictionary, "update_date", ref target.update_date, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Eleven steps: the base fields, a time string, seven int keys, a nation_result array and a
	/// single reward struct.
	/// </summary>
	public static IEnumerator ParseClass_BattleFinResultResponse(Dictionary<string, object> dictionary, BattleFinResultResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		// time is read as a string here, whereas date-like values such as update_date and
		// battle_fin_dt elsewhere in this file go through ParseLong.
		ParseString(dictionary, "time", ref target.time, ref sb);
		yield return null;
		ParseInt(dictionary, "read_flag", ref target.read_flag, ref sb);
		yield return null;
		ParseInt(dictionary, "entry_flag", ref target.entry_flag, ref sb);
		yield return null;
		ParseInt(dictionary, "win_nation_id", ref target.win_nation_id, ref sb);
		yield return null;
		ParseInt(dictionary, "total_win_nation_id", ref target.total_win_nation_id, ref sb);
		yield return null;
		ParseInt(dictionary, "separate_idx", ref target.separate_idx, ref sb);
		yield return null;
		ParseInt(dictionary, "battle_area_type", ref target.battle_area_type, ref sb);
		yield return null;
		ParseInt(dictionary, "battle_area", ref target.battle_area, ref sb);
		yield return null;
		ParseStructArray_SSvReportFinResult(dictionary, "nation_result", ref target.nation_result, ref sb);
		yield return null;
		// reward uses the same SSvReportWarEndReward helper as the quick result response, so both
		// result parses fill a reward of the same type.
		ParseStruct_SSvReportWarEndReward(dictionary, "reward", ref target.reward, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Reads a list of SSvReportWarCatalog entries and then total_num. Since list is parsed before
	/// the count, a paused parse can hold the entries without the total.
	/// </summary>
	public static IEnumerator ParseClass_BattleFinResultMenuResponse(Dictionary<string, object> dictionary, BattleFinResultMenuResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStructArray_SSvReportWarCatalog(dictionary, "list", ref target.list, ref sb);
		yield return null;
		ParseInt(dictionary, "total_num", ref target.total_num, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Counterpart of the fin result parse with a smaller key set: time, win_side, join_side,
	/// battle_name, a quick-specific nation_result array and the shared reward struct.
	/// </summary>
	public static IEnumerator ParseClass_BattleQuickFinResultResponse(Dictionary<string, object> dictionary, BattleQuickFinResultResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseString(dictionary, "time", ref target.time, ref sb);
		yield return null;
		ParseInt(dictionary, "win_side", ref target.win_side, ref sb);
		yield return null;
		ParseInt(dictionary, "join_side", ref target.join_side, ref sb);
		yield return null;
		ParseString(dictionary, "battle_name", ref target.battle_name, ref sb);
		yield return null;
		ParseStructArray_SSvReportQuickFinResult(dictionary, "nation_result", ref target.nation_result, ref sb);
		yield return null;
		ParseStruct_SSvReportWarEndReward(dictionary, "reward", ref target.reward, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// battle_list is read first, before cur_page, flag_view_all and max_page. The quest and quick
	/// list responses below use the same SSvBattleReportBattleList helper, each in its own order.
	/// </summary>
	public static IEnumerator ParseClass_BattleReportBattleListResponse(Dictionary<string, object> dictionary, BattleReportBattleListResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStructArray_SSvBattleReportBattleList(dictionary, "battle_list", ref target.battle_list, ref sb);
		yield return null;
		ParseInt(dictionary, "cur_page", ref target.cur_page, ref sb);
		yield return null;
		ParseInt(dictionary, "flag_view_all", ref target.flag_view_all, ref sb);
		yield return null;
		ParseInt(dictionary, "max_page", ref target.max_page, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Reads the page numbers first, then battle_list. Here battle_list uses the daily-specific
	/// helper instead of SSvBattleReportBattleList.
	/// </summary>
	public static IEnumerator ParseClass_BattleReportDailyBattleListResponse(Dictionary<string, object> dictionary, BattleReportDailyBattleListResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "cur_page", ref target.cur_page, ref sb);
		yield return null;
		ParseInt(dictionary, "max_page", ref target.max_page, ref sb);
		yield return null;
		ParseStructArray_SSvBattleReportDailyBattle(dictionary, "battle_list", ref target.battle_list, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Shares name, report_num, reports, page and page_max with
	/// ParseClass_BattleReportListResponse, both using the SSvBattleDetailReport array helper. This
	/// parse also reads daily_type and daily_begin_day_id.
	/// </summary>
	public static IEnumerator ParseClass_BattleReportDailyListResponse(Dictionary<string, object> dictionary, BattleReportDailyListResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseString(dictionary, "name", ref target.name, ref sb);
		yield return null;
		ParseInt(dictionary, "daily_type", ref target.daily_type, ref sb);
		yield return null;
		ParseInt(dictionary, "report_num", ref target.report_num, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailReport(dictionary, "reports", ref target.reports, ref sb);
		yield return null;
		ParseInt(dictionary, "daily_begin_day_id", ref target.daily_begin_day_id, ref sb);
		yield return null;
		ParseInt(dictionary, "page", ref target.page, ref sb);
		yield return null;
		ParseInt(dictionary, "page_max", ref target.page_max, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Nine keys after the base fields. battle_id, filter, type and battle_type are separate int
	/// keys, so each helper call must name its exact key or it will fill the field from the wrong
	/// entry.
	/// </summary>
	public static IEnumerator ParseClass_BattleReportListResponse(Dictionary<string, object> dictionary, BattleReportListResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "battle_id", ref target.battle_id, ref sb);
		yield return null;
		ParseInt(dictionary, "filter", ref target.filter, ref sb);
		yield return null;
		ParseString(dictionary, "name", ref target.name, ref sb);
		yield return null;
		ParseInt(dictionary, "page", ref target.page, ref sb);
		yield return null;
		ParseInt(dictionary, "page_max", ref target.page_max, ref sb);
		yield return null;
		ParseInt(dictionary, "report_num", ref target.report_num, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailReport(dictionary, "reports", ref target.reports, ref sb);
		yield return null;
		ParseInt(dictionary, "type", ref target.type, ref sb);
		yield return null;
		ParseInt(dictionary, "battle_type", ref target.battle_type, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Like the battle list response, but with total_num in place of flag_view_all. cur_page is
	/// read after battle_list.
	/// </summary>
	public static IEnumerator ParseClass_BattleReportQuestBattleListResponse(Dictionary<string, object> dictionary, BattleReportQuestBattleListResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStructArray_SSvBattleReportBattleList(dictionary, "battle_list", ref target.battle_list, ref sb);
		yield return null;
		ParseInt(dictionary, "cur_page", ref target.cur_page, ref sb);
		yield return null;
		ParseInt(dictionary, "max_page", ref target.max_page, ref sb);
		yield return null;
		ParseInt(dictionary, "total_num", ref target.total_num, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// The smallest of the battle list parses: cur_page and max_page first, then battle_list.
	/// </summary>
	public static IEnumerator ParseClass_BattleReportQuickBattleListResponse(Dictionary<string, object> dictionary, BattleReportQuickBattleListResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "cur_page", ref target.cur_page, ref sb);
		yield return null;
		ParseInt(dictionary, "max_page", ref target.max_page, ref sb);
		yield return null;
		ParseStructArray_SSvBattleReportBattleList(dictionary, "battle_list", ref target.battle_list, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// The largest parse in this group, at nineteen steps. Several keys share a helper, and only
	/// the key tells them apart. supp_a and supp_d both use SSvBattleDetailSupporter, and
	/// mons_a_list and mons_d_list both use the mobile suit array helper. cur_report, up_report and
	/// down_report all use the single SSvBattleDetailReport helper.
	/// </summary>
	public static IEnumerator ParseClass_ReportBattleDetailResponse(Dictionary<string, object> dictionary, ReportBattleDetailResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		// battle_result and battle_script are both stored as strings, with no further parsing of
		// them in this method.
		ParseString(dictionary, "battle_result", ref target.battle_result, ref sb);
		yield return null;
		ParseString(dictionary, "battle_script", ref target.battle_script, ref sb);
		yield return null;
		ParseStruct_SSvBattleDetailSupporter(dictionary, "supp_a", ref target.supp_a, ref sb);
		yield return null;
		ParseStruct_SSvBattleDetailSupporter(dictionary, "supp_d", ref target.supp_d, ref sb);
		yield return null;
		ParseStruct_SSvBattleDetailReport(dictionary, "cur_report", ref target.cur_report, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_a_list", ref target.mons_a_list, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_d_list", ref target.mons_d_list, ref sb);
		yield return null;
		// up_report and down_report are read after the mobile suit lists, even though they share
		// cur_report's helper. Since each call looks up its own key, the order only decides which
		// fields are already set while the enumerator is paused.
		ParseStruct_SSvBattleDetailReport(dictionary, "up_report", ref target.up_report, ref sb);
		yield return null;
		ParseStruct_SSvBattleDetailReport(dictionary, "down_report", ref target.down_report, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailDeadMsg(dictionary, "dead_msg_list", ref target.dead_msg_list, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailSupporterTalkMsg(dictionary, "supporter_msg_list", ref target.supporter_msg_list, ref sb);
		yield return null;
		// nation_a and nation_d are read as plain ints, in the same order as in both tutorial
		// detail parses below.
		ParseInt(dictionary, "nation_a", ref target.nation_a, ref sb);
		yield return null;
		ParseInt(dictionary, "nation_d", ref target.nation_d, ref sb);
		yield return null;
		ParseInt(dictionary, "page", ref target.page, ref sb);
		yield return null;
		ParseInt(dictionary, "view_report_type", ref target.view_report_type, ref sb);
		yield return null;
		ParseInt(dictionary, "view_battle_id", ref target.view_battle_id, ref sb);
		yield return null;
		ParseInt(dictionary, "view_report_filter", ref target.view_report_filter, ref sb);
		yield return null;
		ParseInt(dictionary, "view_daily_begin_day_id", ref target.view_daily_begin_day_id, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Uses the same keys and order as ParseClass_ReportBattleDetailResponse minus supp_a, supp_d,
	/// up_report, down_report, page and the four view_ keys, which leaves ten steps.
	/// </summary>
	public static IEnumerator ParseClass_Tutorial2ReportBattleDetailResponse(Dictionary<string, object> dictionary, Tutorial2ReportBattleDetailResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseString(dictionary, "battle_result", ref target.battle_result, ref sb);
		yield return null;
		ParseString(dictionary, "battle_script", ref target.battle_script, ref sb);
		yield return null;
		ParseStruct_SSvBattleDetailReport(dictionary, "cur_report", ref target.cur_report, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_a_list", ref target.mons_a_list, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_d_list", ref target.mons_d_list, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailDeadMsg(dictionary, "dead_msg_list", ref target.dead_msg_list, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailSupporterTalkMsg(dictionary, "supporter_msg_list", ref target.supporter_msg_list, ref sb);
		yield return null;
		ParseInt(dictionary, "nation_a", ref target.nation_a, ref sb);
		yield return null;
		ParseInt(dictionary, "nation_d", ref target.nation_d, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Matches the Tutorial2 parse above step for step; the two differ only in the target type they
	/// fill.
	/// </summary>
	public static IEnumerator ParseClass_TutorialReportBattleDetailResponse(Dictionary<string, object> dictionary, TutorialReportBattleDetailResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseString(dictionary, "battle_result", ref target.battle_result, ref sb);
		yield return null;
		ParseString(dictionary, "battle_script", ref target.battle_script, ref sb);
		yield return null;
		ParseStruct_SSvBattleDetailReport(dictionary, "cur_report", ref target.cur_report, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_a_list", ref target.mons_a_list, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_d_list", ref target.mons_d_list, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailDeadMsg(dictionary, "dead_msg_list", ref target.dead_msg_list, ref sb);
		yield return null;
		ParseStructArray_SSvBattleDetailSupporterTalkMsg(dictionary, "supporter_msg_list", ref target.supporter_msg_list, ref sb);
		yield return null;
		ParseInt(dictionary, "nation_a", ref target.nation_a, ref sb);
		yield return null;
		ParseInt(dictionary, "nation_d", ref target.nation_d, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Like the tutorial look responses, this fills only the base fields, in a single step.
	/// </summary>
	public static IEnumerator ParseClass_SerialCodeInputResponse(Dictionary<string, object> dictionary, SerialCodeInputResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Six steps: the base fields, battle_fin_dt as a long, battle_name, then three single structs
	/// for situation data, tower info and rule.
	/// </summary>
	public static IEnumerator ParseClass_BattleQuickSituationViewResponse(Dictionary<string, object> dictionary, BattleQuickSituationViewResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseLong(dictionary, "battle_fin_dt", ref target.battle_fin_dt, ref sb);
		yield return null;
		ParseString(dictionary, "battle_name", ref target.battle_name, ref sb);
		yield return null;
		ParseStruct_SSvBattleSituationData(dictionary, "situation_data", ref target.situation_data, ref sb);
		yield return null;
		ParseStruct_SSvBattleSituationTowerImportant(dictionary, "tower_info", ref target.tower_info, ref sb);
		yield return null;
		ParseStruct_SSvBattleQuickRule(dictionary, "rule", ref target.rule, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Reads the cur_page and max_page pair, followed by lines as an SSvBattleSituationRaid array.
	/// </summary>
	public static IEnumerator ParseClass_BattleSituationAttackedListViewResponse(Dictionary<string, object> dictionary, BattleSituationAttackedListViewResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "cur_page", ref target.cur_page, ref sb);
		yield return null;
		ParseInt(dictionary, "max_page", ref target.max_page, ref sb);
		yield return null;
		ParseStructArray_SSvBattleSituationRaid(dictionary, "lines", ref target.lines, ref sb);
		yield return null;
		yield break;
	}

	/// <summary>
	/// Same layout and key names as the attacked list, but lines uses the SSvBattleSituationReport
	/// helper. The two targets therefore hold different element types under the same key.
	/// </summary>
	public static IEnumerator ParseClass_BattleSituationEventListViewResponse(Dictionary<string, object> dictionary, BattleSituationEventListViewResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "cur_page", ref target.cur_page, ref sb);
		yield return null;
		ParseInt(dictionary, "max_page", ref target.max_page, ref sb);
		yield return null;
		ParseStructArray_SSvBattleSituationReport(dictionary, "lines", ref target.lines, ref sb);
		yield return null;
		yield break;
	}
}
