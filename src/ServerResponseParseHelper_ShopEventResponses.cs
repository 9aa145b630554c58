/*
 * Fills server response objects from a dictionary of already-decoded keys and values, with one
 * static iterator method per response type in this partial ServerResponseParseHelper class. Each
 * method creates a StringBuilder and calls ParseClass_ServerWebResponse for the shared base
 * fields. It then calls one typed helper per field (ParseInt, ParseString, ParseStruct_…,
 * ParseStructArray_…), passing the dictionary key and the target field by ref. A yield return null
 * follows every helper call, so the parse advances one field per MoveNext, which is one field per
 * frame when run as a Unity coroutine. Nothing runs until the enumerator is first advanced, and
 * the target is complete only once MoveNext returns false.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Fills a GetBaseDataResponse with the base fields, two version strings and 42 struct arrays,
	/// one key per field. It yields 45 times: once after the base call and once after each of the
	/// 44 field calls. A caller therefore needs 46 MoveNext calls, the last returning false, before
	/// every field is set. Reading target between steps shows only the fields parsed so far.
	/// </summary>
	public static IEnumerator ParseClass_GetBaseDataResponse(Dictionary<string, object> dictionary, GetBaseDataResponse target)
	{
		// Each call of this method gets its own builder, and it is handed by ref to every helper
		// below, so all of them share that one instance.
		StringBuilder builder = new StringBuilder();
		// The base fields are parsed before any field of the derived type, so they are already set
		// when the first yield hands control back.
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		// Pauses after each step; under a Unity coroutine the next step runs on a later frame, so
		// a large response is parsed across many frames rather than in one.
		yield return null;
		// The two version strings come before the tables; reordering these calls changes which
		// fields are already filled at each pause.
		ParseString(dictionary, "sv_data_ver", ref target.sv_data_ver, ref builder);
		yield return null;
		ParseString(dictionary, "cl_data_ver", ref target.cl_data_ver, ref builder);
		yield return null;
		// From here each call fills one array field from the key given as its second argument.
		// Several keys differ from their element type's name (for example "monster" fills
		// target.monster with SSvMobileSuitBaseData entries), so the key string, not the type,
		// links a field to the response.
		ParseStructArray_SSvSimLevelUnlockBaseData(dictionary, "unlock_info", ref target.unlock_info, ref builder);
		yield return null;
		ParseStructArray_SSvBattleShipBaseData(dictionary, "commander", ref target.commander, ref builder);
		yield return null;
		ParseStructArray_SSvSupporterBaseData(dictionary, "supporter", ref target.supporter, ref builder);
		yield return null;
		ParseStructArray_SSvSupporterExpBase(dictionary, "supporter_exp", ref target.supporter_exp, ref builder);
		yield return null;
		ParseStructArray_SSvSupporterSkillBaseData(dictionary, "supporter_skill", ref target.supporter_skill, ref builder);
		yield return null;
		ParseStructArray_SSvMobileSuitBaseData(dictionary, "monster", ref target.monster, ref builder);
		yield return null;
		ParseStructArray_SSvMobileSuitSkillBaseData(dictionary, "monster_skill", ref target.monster_skill, ref builder);
		yield return null;
		ParseStructArray_SSvPilotBaseData(dictionary, "pilot", ref target.pilot, ref builder);
		yield return null;
		ParseStructArray_SSvPilotAbilityBaseData(dictionary, "pilot_ability", ref target.pilot_ability, ref builder);
		yield return null;
		ParseStructArray_SSvNationBaseData(dictionary, "nation", ref target.nation, ref builder);
		yield return null;
		ParseStructArray_SSvNationFaceBaseData(dictionary, "nation_face", ref target.nation_face, ref builder);
		yield return null;
		ParseStructArray_SSvRaceBaseData(dictionary, "race", ref target.race, ref builder);
		yield return null;
		ParseStructArray_SSvTownTileBaseData(dictionary, "town_tile", ref target.town_tile, ref builder);
		yield return null;
		ParseStructArray_SSvTownObstacleBaseData(dictionary, "town_obstacle", ref target.town_obstacle, ref builder);
		yield return null;
		ParseStructArray_SSvTownRebuildBaseData(dictionary, "town_rebuild", ref target.town_rebuild, ref builder);
		yield return null;
		ParseStructArray_SSvTownTileBuildNumBaseData(dictionary, "town_tile_build_max", ref target.town_tile_build_max, ref builder);
		yield return null;
		ParseStructArray_SSvProductGradeBaseData(dictionary, "product_grade", ref target.product_grade, ref builder);
		yield return null;
		ParseStructArray_SSvComboBonusRankBaseData(dictionary, "product_combo_level", ref target.product_combo_level, ref builder);
		yield return null;
		ParseStructArray_SSvConsumeItemBaseData(dictionary, "consume_item", ref target.consume_item, ref builder);
		yield return null;
		ParseStructArray_SSvSkillGrowBaseData(dictionary, "skill_mixgrow_needexp", ref target.skill_mixgrow_needexp, ref builder);
		yield return null;
		ParseStructArray_SSvSkillGrowMaterialBaseData(dictionary, "skill_mixgrow_material", ref target.skill_mixgrow_material, ref builder);
		yield return null;
		ParseStructArray_SSvSkillGrowValueBaseData(dictionary, "skill_mixgrow_rarity_bonus", ref target.skill_mixgrow_rarity_bonus, ref builder);
		yield return null;
		ParseStructArray_SSvSkillLearnRateBaseData(dictionary, "skill_mixlearn_rate", ref target.skill_mixlearn_rate, ref builder);
		yield return null;
		ParseStructArray_SSvSupplyCampLevelBaseData(dictionary, "supplycamp_level", ref target.supplycamp_level, ref builder);
		yield return null;
		ParseStructArray_SSvPlayerIconBaseData(dictionary, "player_icon", ref target.player_icon, ref builder);
		yield return null;
		ParseStructArray_SSvFavoriteTitleBaseData(dictionary, "favorite_title", ref target.favorite_title, ref builder);
		yield return null;
		ParseStructArray_SSvFavoriteCharaTitleBaseData(dictionary, "favorite_chara_title", ref target.favorite_chara_title, ref builder);
		yield return null;
		ParseStructArray_SSvFavoriteCharaBaseData(dictionary, "favorite_chara", ref target.favorite_chara, ref builder);
		yield return null;
		ParseStructArray_SSvNavigationCharaBaseData(dictionary, "navigation_chara", ref target.navigation_chara, ref builder);
		yield return null;
		ParseStructArray_SSvFieldDetailBaseData(dictionary, "field_detail_info", ref target.field_detail_info, ref builder);
		yield return null;
		ParseStructArray_SSvGroundViewBaseData(dictionary, "ground_info", ref target.ground_info, ref builder);
		yield return null;
		ParseStructArray_SSvNPCUnitBaseData(dictionary, "monster_npc_unit_info", ref target.monster_npc_unit_info, ref builder);
		yield return null;
		ParseStructArray_SSvCpShopItemBaseData(dictionary, "shopitem", ref target.shopitem, ref builder);
		yield return null;
		// "quest_tree_arrow" and "quest_tree_cell" fill arrays of SSvQuestCellConnection and
		// SSvQuestTreeMapTab, so key, field and parser have to be kept matched together if any of
		// them is renamed.
		ParseStructArray_SSvQuestCellConnection(dictionary, "quest_tree_arrow", ref target.quest_tree_arrow, ref builder);
		yield return null;
		ParseStructArray_SSvQuestTreeMapTab(dictionary, "quest_tree_cell", ref target.quest_tree_cell, ref builder);
		yield return null;
		ParseStructArray_SSvQuestStageDetailsByTab(dictionary, "quest_map_stage", ref target.quest_map_stage, ref builder);
		yield return null;
		ParseStructArray_SSvAwardBaseData(dictionary, "award_base", ref target.award_base, ref builder);
		yield return null;
		ParseStructArray_SSvFriendPointBonus(dictionary, "friend_point_bonus", ref target.friend_point_bonus, ref builder);
		yield return null;
		ParseStructArray_SSvOptionBaseData(dictionary, "option_setting", ref target.option_setting, ref builder);
		yield return null;
		ParseStructArray_SSvActMsExpData(dictionary, "act_ms_exp", ref target.act_ms_exp, ref builder);
		yield return null;
		ParseStructArray_SSvGachaViewType(dictionary, "ticket_info", ref target.ticket_info, ref builder);
		yield return null;
		// Last table; after this yield the next MoveNext returns false and the enumerator ends.
		ParseStructArray_SSvHelpUrl(dictionary, "help_button_info", ref target.help_button_info, ref builder);
		yield return null;
	}

	/// <summary>
	/// Reads only the base fields and a single SSvSkit struct under "skit"; there are two yields,
	/// so three MoveNext calls finish it.
	/// </summary>
	public static IEnumerator ParseClass_UserDispinfoSkitReplayResponse(Dictionary<string, object> dictionary, UserDispinfoSkitReplayResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref builder);
		yield return null;
	}

	/// <summary>
	/// Base fields plus one SSvShopCampaignInfo under the key "campain_info"; the lookup uses that
	/// string exactly as written, and the target field carries the same spelling.
	/// </summary>
	public static IEnumerator ParseClass_CpShopViewResponse(Dictionary<string, object> dictionary, CpShopViewResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseStruct_SSvShopCampaignInfo(dictionary, "campain_info", ref target.campain_info, ref builder);
		yield return null;
	}

	/// <summary>
	/// Runs the same resource and catalogs steps as ParseClass_ShopSelectResponse, then three
	/// integers: shopitem_id, cp_use and cp_remain.
	/// </summary>
	public static IEnumerator ParseClass_ShopPurchaseResponse(Dictionary<string, object> dictionary, ShopPurchaseResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		// Resource info is parsed before the catalog array, in the same order as
		// ParseClass_ShopSelectResponse.
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref builder);
		yield return null;
		ParseStructArray_SSvCpShopCatalog(dictionary, "catalogs", ref target.catalogs, ref builder);
		yield return null;
		ParseInt(dictionary, "shopitem_id", ref target.shopitem_id, ref builder);
		yield return null;
		ParseInt(dictionary, "cp_use", ref target.cp_use, ref builder);
		yield return null;
		ParseInt(dictionary, "cp_remain", ref target.cp_remain, ref builder);
		yield return null;
	}

	/// <summary>
	/// Shares its first two field steps with ParseClass_ShopPurchaseResponse but stops after the
	/// catalog array, so it yields three times.
	/// </summary>
	public static IEnumerator ParseClass_ShopSelectResponse(Dictionary<string, object> dictionary, ShopSelectResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref builder);
		yield return null;
		ParseStructArray_SSvCpShopCatalog(dictionary, "catalogs", ref target.catalogs, ref builder);
		yield return null;
	}

	/// <summary>
	/// Reads only the shared base fields; with its single yield the enumerator must still be
	/// advanced twice before it reports completion.
	/// </summary>
	public static IEnumerator ParseClass_CommonRecordClientErrorLogResponse(Dictionary<string, object> dictionary, CommonRecordClientErrorLogResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
	}

	/// <summary>
	/// Alliance raid menu: an event id, then four single structs (energy, npc, point, combo) and a
	/// signed-byte flag, each helper writing one field of target by ref.
	/// </summary>
	public static IEnumerator ParseClass_EventAllianceRaidNpcMenuResponse(Dictionary<string, object> dictionary, EventAllianceRaidNpcMenuResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseInt(dictionary, "event_id", ref target.event_id, ref builder);
		yield return null;
		ParseStruct_SSvEventPassiveEnergy(dictionary, "energy", ref target.energy, ref builder);
		yield return null;
		ParseStruct_SSvEventPassiveRaidNpcInfo(dictionary, "npc", ref target.npc, ref builder);
		yield return null;
		ParseStruct_SSvEventPassiveRaidPointInfo(dictionary, "point", ref target.point, ref builder);
		yield return null;
		ParseStruct_SSvEventPassiveRaidComboInfo(dictionary, "combo", ref target.combo, ref builder);
		yield return null;
		// is_al_alone goes through ParseSbyte, so the target field holds a signed byte rather than
		// an int; ParseClass_EventRaidNpcMenuResponse reads the same key the same way.
		ParseSbyte(dictionary, "is_al_alone", ref target.is_al_alone, ref builder);
		yield return null;
	}

	/// <summary>
	/// Alliance raid battle result: two strings, attacker and defender unit arrays, two message
	/// arrays, two nation ids and three reports, for 12 yields in all.
	/// </summary>
	public static IEnumerator ParseClass_EventAllianceRaidNpcSortieResponse(Dictionary<string, object> dictionary, EventAllianceRaidNpcSortieResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseString(dictionary, "battle_result", ref target.battle_result, ref builder);
		yield return null;
		ParseString(dictionary, "battle_script", ref target.battle_script, ref builder);
		yield return null;
		// The same SSvBattleDetailMobileSuit parser serves both sides; only the key ("mons_a_list"
		// or "mons_d_list") and the target field differ.
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_a_list", ref target.mons_a_list, ref builder);
		yield return null;
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_d_list", ref target.mons_d_list, ref builder);
		yield return null;
		ParseStructArray_SSvBattleDetailDeadMsg(dictionary, "dead_msg_list", ref target.dead_msg_list, ref builder);
		yield return null;
		ParseStructArray_SSvBattleDetailSupporterTalkMsg(dictionary, "supporter_msg_list", ref target.supporter_msg_list, ref builder);
		yield return null;
		ParseInt(dictionary, "nation_a", ref target.nation_a, ref builder);
		yield return null;
		ParseInt(dictionary, "nation_d", ref target.nation_d, ref builder);
		yield return null;
		// cur_report, up_report and down_report all use ParseStruct_SSvBattleDetailReport under
		// different keys, filling three separate fields.
		ParseStruct_SSvBattleDetailReport(dictionary, "cur_report", ref target.cur_report, ref builder);
		yield return null;
		ParseStruct_SSvBattleDetailReport(dictionary, "up_report", ref target.up_report, ref builder);
		yield return null;
		ParseStruct_SSvBattleDetailReport(dictionary, "down_report", ref target.down_report, ref builder);
		yield return null;
	}

	/// <summary>
	/// own is a single SSvEventPassiveRaidRanking while ranking is an array of the same type, so
	/// one element layout is read through two different helpers.
	/// </summary>
	public static IEnumerator ParseClass_EventAllianceRaidRankingResponse(Dictionary<string, object> dictionary, EventAllianceRaidRankingResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseStruct_SSvEventPassiveRaidRanking(dictionary, "own", ref target.own, ref builder);
		yield return null;
		ParseStructArray_SSvEventPassiveRaidRanking(dictionary, "ranking", ref target.ranking, ref builder);
		yield return null;
		// update_tm is read with ParseLong, giving a 64-bit field, while the other numeric fields
		// in these methods are int or sbyte.
		ParseLong(dictionary, "update_tm", ref target.update_tm, ref builder);
		yield return null;
	}

	/// <summary>
	/// Close to ParseClass_EventAllianceRaidNpcSortieResponse, but it adds page and view_event_id
	/// at the start, reads the nation ids before the battle strings, and ends with the supp_a and
	/// supp_d supporter structs, for 16 yields in all.
	/// </summary>
	public static IEnumerator ParseClass_EventAllianceRaidReportDetailResponse(Dictionary<string, object> dictionary, EventAllianceRaidReportDetailResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseInt(dictionary, "page", ref target.page, ref builder);
		yield return null;
		ParseInt(dictionary, "view_event_id", ref target.view_event_id, ref builder);
		yield return null;
		ParseInt(dictionary, "nation_a", ref target.nation_a, ref builder);
		yield return null;
		ParseInt(dictionary, "nation_d", ref target.nation_d, ref builder);
		yield return null;
		ParseString(dictionary, "battle_result", ref target.battle_result, ref builder);
		yield return null;
		ParseString(dictionary, "battle_script", ref target.battle_script, ref builder);
		yield return null;
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_a_list", ref target.mons_a_list, ref builder);
		yield return null;
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_d_list", ref target.mons_d_list, ref builder);
		yield return null;
		ParseStructArray_SSvBattleDetailDeadMsg(dictionary, "dead_msg_list", ref target.dead_msg_list, ref builder);
		yield return null;
		ParseStructArray_SSvBattleDetailSupporterTalkMsg(dictionary, "supporter_msg_list", ref target.supporter_msg_list, ref builder);
		yield return null;
		ParseStruct_SSvBattleDetailReport(dictionary, "cur_report", ref target.cur_report, ref builder);
		yield return null;
		ParseStruct_SSvBattleDetailReport(dictionary, "up_report", ref target.up_report, ref builder);
		yield return null;
		ParseStruct_SSvBattleDetailReport(dictionary, "down_report", ref target.down_report, ref builder);
		yield return null;
		// The attacker and defender supporter details share ParseStruct_SSvBattleDetailSupporter
		// and differ only by key and field.
		ParseStruct_SSvBattleDetailSupporter(dictionary, "supp_a", ref target.supp_a, ref builder);
		yield return null;
		ParseStruct_SSvBattleDetailSupporter(dictionary, "supp_d", ref target.supp_d, ref builder);
		yield return null;
	}

	/// <summary>
	/// Paged report list: page and page_max integers, then a reports array of the same
	/// SSvBattleDetailReport type that the detail and sortie methods read as single reports.
	/// </summary>
	public static IEnumerator ParseClass_EventAllianceRaidReportListResponse(Dictionary<string, object> dictionary, EventAllianceRaidReportListResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseInt(dictionary, "page", ref target.page, ref builder);
		yield return null;
		ParseInt(dictionary, "page_max", ref target.page_max, ref builder);
		yield return null;
		ParseStructArray_SSvBattleDetailReport(dictionary, "reports", ref target.reports, ref builder);
		yield return null;
	}

	/// <summary>
	/// Non-alliance raid menu. It shares event_id, energy and is_al_alone with
	/// ParseClass_EventAllianceRaidNpcMenuResponse but uses different struct types for npc and
	/// point. It also adds banner, next_al_raid and event_al_raid_active.
	/// </summary>
	public static IEnumerator ParseClass_EventRaidNpcMenuResponse(Dictionary<string, object> dictionary, EventRaidNpcMenuResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseInt(dictionary, "event_id", ref target.event_id, ref builder);
		yield return null;
		ParseStruct_SSvEventPassiveEnergy(dictionary, "energy", ref target.energy, ref builder);
		yield return null;
		ParseStruct_SSvEventPassiveNpcInfo(dictionary, "npc", ref target.npc, ref builder);
		yield return null;
		ParseStruct_SSvEventPassiveBanner(dictionary, "banner", ref target.banner, ref builder);
		yield return null;
		ParseStruct_SSvEventPassivePointInfo(dictionary, "point", ref target.point, ref builder);
		yield return null;
		ParseStruct_SSvEventPassiveNextRaidInfo(dictionary, "next_al_raid", ref target.next_al_raid, ref builder);
		yield return null;
		// event_al_raid_active is a second signed-byte flag read through ParseSbyte.
		ParseSbyte(dictionary, "event_al_raid_active", ref target.event_al_raid_active, ref builder);
		yield return null;
		ParseSbyte(dictionary, "is_al_alone", ref target.is_al_alone, ref builder);
		yield return null;
	}

	/// <summary>
	/// Raid sortie result. Unlike the alliance version it parses cur_report right after the two
	/// strings, has no up_report or down_report, and ends with the two supporter structs.
	/// </summary>
	public static IEnumerator ParseClass_EventRaidNpcSortieResponse(Dictionary<string, object> dictionary, EventRaidNpcSortieResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseString(dictionary, "battle_result", ref target.battle_result, ref builder);
		yield return null;
		ParseString(dictionary, "battle_script", ref target.battle_script, ref builder);
		yield return null;
		ParseStruct_SSvBattleDetailReport(dictionary, "cur_report", ref target.cur_report, ref builder);
		yield return null;
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_a_list", ref target.mons_a_list, ref builder);
		yield return null;
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_d_list", ref target.mons_d_list, ref builder);
		yield return null;
		ParseStructArray_SSvBattleDetailDeadMsg(dictionary, "dead_msg_list", ref target.dead_msg_list, ref builder);
		yield return null;
		ParseStructArray_SSvBattleDetailSupporterTalkMsg(dictionary, "supporter_msg_list", ref target.supporter_msg_list, ref builder);
		yield return null;
		ParseInt(dictionary, "nation_a", ref target.nation_a, ref builder);
		yield return null;
		ParseInt(dictionary, "nation_d", ref target.nation_d, ref builder);
		yield return null;
		ParseStruct_SSvBattleDetailSupporter(dictionary, "supp_a", ref target.supp_a, ref builder);
		yield return null;
		ParseStruct_SSvBattleDetailSupporter(dictionary, "supp_d", ref target.supp_d, ref builder);
		yield return null;
	}

	/// <summary>
	/// Event point screen: a name string, a tab array, then an SSvCommonBanner under "banner", a
	/// different struct type from the SSvEventPassiveBanner that
	/// ParseClass_EventRaidNpcMenuResponse reads under the same key.
	/// </summary>
	public static IEnumerator ParseClass_EventPointViewResponse(Dictionary<string, object> dictionary, EventPointViewResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseString(dictionary, "event_name", ref target.event_name, ref builder);
		yield return null;
		ParseStructArray_SSvEventPointTabInfo(dictionary, "tab_info", ref target.tab_info, ref builder);
		yield return null;
		ParseStruct_SSvCommonBanner(dictionary, "banner", ref target.banner, ref builder);
		yield return null;
	}

	/// <summary>
	/// Exchange result: name, type and use come first, then the same card, other-item, capacity and
	/// resource steps, in the same order, as ParseClass_ExchangeListResponse.
	/// </summary>
	public static IEnumerator ParseClass_ExchangeExecResponse(Dictionary<string, object> dictionary, ExchangeExecResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseString(dictionary, "name", ref target.name, ref builder);
		yield return null;
		ParseInt(dictionary, "type", ref target.type, ref builder);
		yield return null;
		ParseInt(dictionary, "use", ref target.use, ref builder);
		yield return null;
		ParseStructArray_SSvExchangeCardItem(dictionary, "exchange_card_list", ref target.exchange_card_list, ref builder);
		yield return null;
		ParseStructArray_SSvExchangeOtherItem(dictionary, "exchange_other_list", ref target.exchange_other_list, ref builder);
		yield return null;
		// Three now/max integer pairs, for monster, pilot and supporter, each read under its own
		// key; nothing here compares the two values of a pair.
		ParseInt(dictionary, "monster_now", ref target.monster_now, ref builder);
		yield return null;
		ParseInt(dictionary, "monster_max", ref target.monster_max, ref builder);
		yield return null;
		ParseInt(dictionary, "pilot_now", ref target.pilot_now, ref builder);
		yield return null;
		ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref builder);
		yield return null;
		ParseInt(dictionary, "supporter_now", ref target.supporter_now, ref builder);
		yield return null;
		ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref builder);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref builder);
		yield return null;
	}

	/// <summary>
	/// Exchange list without the leading name, type and use fields, giving 10 yields: one for the
	/// base and nine for the fields.
	/// </summary>
	public static IEnumerator ParseClass_ExchangeListResponse(Dictionary<string, object> dictionary, ExchangeListResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseStructArray_SSvExchangeCardItem(dictionary, "exchange_card_list", ref target.exchange_card_list, ref builder);
		yield return null;
		ParseStructArray_SSvExchangeOtherItem(dictionary, "exchange_other_list", ref target.exchange_other_list, ref builder);
		yield return null;
		ParseInt(dictionary, "monster_now", ref target.monster_now, ref builder);
		yield return null;
		ParseInt(dictionary, "monster_max", ref target.monster_max, ref builder);
		yield return null;
		ParseInt(dictionary, "pilot_now", ref target.pilot_now, ref builder);
		yield return null;
		ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref builder);
		yield return null;
		ParseInt(dictionary, "supporter_now", ref target.supporter_now, ref builder);
		yield return null;
		ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref builder);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref builder);
		yield return null;
	}

	/// <summary>
	/// Market result. It reads card and other-item arrays with the same element parsers as the
	/// exchange methods, but under the keys "market_card" and "market_other". The counts, two coin
	/// integers and is_use_present_box follow.
	/// </summary>
	public static IEnumerator ParseClass_MarketExecResponse(Dictionary<string, object> dictionary, MarketExecResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseStructArray_SSvExchangeCardItem(dictionary, "market_card", ref target.market_card, ref builder);
		yield return null;
		ParseStructArray_SSvExchangeOtherItem(dictionary, "market_other", ref target.market_other, ref builder);
		yield return null;
		ParseInt(dictionary, "monster_now", ref target.monster_now, ref builder);
		yield return null;
		ParseInt(dictionary, "monster_max", ref target.monster_max, ref builder);
		yield return null;
		ParseInt(dictionary, "pilot_now", ref target.pilot_now, ref builder);
		yield return null;
		ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref builder);
		yield return null;
		ParseInt(dictionary, "supporter_now", ref target.supporter_now, ref builder);
		yield return null;
		ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref builder);
		yield return null;
		ParseInt(dictionary, "normal_coin", ref target.normal_coin, ref builder);
		yield return null;
		ParseInt(dictionary, "rare_coin", ref target.rare_coin, ref builder);
		yield return null;
		// is_use_present_box is parsed as an int, not through ParseSbyte, and it is the only step
		// ParseClass_MarketListViewResponse lacks.
		ParseInt(dictionary, "is_use_present_box", ref target.is_use_present_box, ref builder);
		yield return null;
	}

	/// <summary>
	/// Same steps and order as ParseClass_MarketExecResponse, without the final is_use_present_box.
	/// </summary>
	public static IEnumerator ParseClass_MarketListViewResponse(Dictionary<string, object> dictionary, MarketListViewResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseStructArray_SSvExchangeCardItem(dictionary, "market_card", ref target.market_card, ref builder);
		yield return null;
		ParseStructArray_SSvExchangeOtherItem(dictionary, "market_other", ref target.market_other, ref builder);
		yield return null;
		ParseInt(dictionary, "monster_now", ref target.monster_now, ref builder);
		yield return null;
		ParseInt(dictionary, "monster_max", ref target.monster_max, ref builder);
		yield return null;
		ParseInt(dictionary, "pilot_now", ref target.pilot_now, ref builder);
		yield return null;
		ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref builder);
		yield return null;
		ParseInt(dictionary, "supporter_now", ref target.supporter_now, ref builder);
		yield return null;
		ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref builder);
		yield return null;
		ParseInt(dictionary, "normal_coin", ref target.normal_coin, ref builder);
		yield return null;
		ParseInt(dictionary, "rare_coin", ref target.rare_coin, ref builder);
		yield return null;
	}


	/// <summary>
	/// Reads the base fields plus a single SSvNewsIcon under "news".
	/// </summary>
	public static IEnumerator ParseClass_BattleCastleRecoveryResponse(Dictionary<string, object> dictionary, BattleCastleRecoveryResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref builder);
		yield return null;
	}

	/// <summary>
	/// Discovery result: three field-map arrays, news, quests, a skit and an int array;
	/// quest_client_action is read with ParseIntArray, the only such call among these methods.
	/// </summary>
	public static IEnumerator ParseClass_BattleCommanderDiscoveryResponse(Dictionary<string, object> dictionary, BattleCommanderDiscoveryResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseStructArray_SSvFieldMapRuinInfo(dictionary, "ruin", ref target.ruin, ref builder);
		yield return null;
		ParseStructArray_SSvFieldMapContainerInfo(dictionary, "container", ref target.container, ref builder);
		yield return null;
		ParseStructArray_SSvFieldMapNPCPilotInfo(dictionary, "find_ace_pilot_list", ref target.find_ace_pilot_list, ref builder);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref builder);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref builder);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref builder);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref builder);
		yield return null;
	}

	/// <summary>
	/// Move result: own and team task arrays that share the SSvFieldCommanderTaskInfo parser, then
	/// the hold list and news.
	/// </summary>
	public static IEnumerator ParseClass_BattleCommanderMoveResponse(Dictionary<string, object> dictionary, BattleCommanderMoveResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "own_commander_task_list", ref target.own_commander_task_list, ref builder);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "team_commander_task", ref target.team_commander_task, ref builder);
		yield return null;
		// hold_commander_list is the one step that ParseClass_BattleCommanderMoveCancelResponse
		// does not have.
		ParseStructArray_SSvHoldCommanderInfo(dictionary, "hold_commander_list", ref target.hold_commander_list, ref builder);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref builder);
		yield return null;
	}

	/// <summary>
	/// Cancel result: the same task arrays and news as ParseClass_BattleCommanderMoveResponse
	/// without the hold list, so it yields one time fewer.
	/// </summary>
	public static IEnumerator ParseClass_BattleCommanderMoveCancelResponse(Dictionary<string, object> dictionary, BattleCommanderMoveCancelResponse target)
	{
		StringBuilder builder = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref builder);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "own_commander_task_list", ref target.own_commander_task_list, ref builder);
		yield return null;
		ParseStructArray_SSvFieldCommanderTaskInfo(dictionary, "team_commander_task", ref target.team_commander_task, ref builder);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref builder);
		yield return null;
	}
}
