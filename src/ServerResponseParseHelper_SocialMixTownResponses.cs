/*
 * Fills server response objects from an already decoded string-keyed dictionary, with one static
 * method per response type. Each method creates a StringBuilder, fills the shared base fields
 * through ParseClass_ServerWebResponse, and then reads its own fields key by key with typed
 * helpers such as ParseInt, ParseString and the ParseStruct_ and ParseStructArray_ families,
 * passing that same builder to each call. A yield return null follows every step, so the code
 * driving the IEnumerator sets the pace; run as a Unity coroutine, each step falls on a later
 * frame. The target is written in place and is complete only once enumeration ends.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;

public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Fills a BattleSituationViewResponse in five steps: the shared base fields, then
	/// battle_fin_dt as a long, battle_name, situation_data and tower_info. It yields five times,
	/// so an enumerator driven by hand returns true from MoveNext five times and false on the sixth
	/// call, after which every field has been read.
	/// </summary>
	public static IEnumerator ParseClass_BattleSituationViewResponse(Dictionary<string, object> dictionary, BattleSituationViewResponse target)
	{
		// Because this is an iterator, nothing here runs when the method is called. The builder is
		// created and the first parse happens on the first MoveNext, so a caller that never
		// iterates the result leaves target unchanged.
		StringBuilder sb = new StringBuilder();
		// The shared ServerWebResponse fields go first, so they are filled before the first pause
		// even if enumeration is abandoned after one step.
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		// Each helper receives the field by ref and writes straight into target, so the field's
		// declared type must match the helper's parameter type exactly for this to compile. A
		// caller looking at target between steps sees the earlier fields filled and the later ones
		// still holding their previous values.
		ParseLong(dictionary, "battle_fin_dt", ref target.battle_fin_dt, ref sb);
		yield return null;
		ParseString(dictionary, "battle_name", ref target.battle_name, ref sb);
		yield return null;
		// The key strings here are the only link between a dictionary entry and its field, so each
		// must match the server's name exactly.
		ParseStruct_SSvBattleSituationData(dictionary, "situation_data", ref target.situation_data, ref sb);
		yield return null;
		ParseStruct_SSvBattleSituationTowerImportant(dictionary, "tower_info", ref target.tower_info, ref sb);
		yield return null;

	}
	/// <summary>
	/// Follows the same sequence as ParseClass_BattleSituationViewResponse without tower_info, for
	/// four yields in all. It reads the same keys, so a change to one of those keys has to be made
	/// in both methods.
	/// </summary>
	public static IEnumerator ParseClass_TutorialBattleSituationViewResponse(Dictionary<string, object> dictionary, TutorialBattleSituationViewResponse target)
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

	}
	/// <summary>
	/// The shortest method here reads the base fields and then the resource struct, for two yields
	/// in total.
	/// </summary>
	public static IEnumerator ParseClass_FeedLikeThisResponse(Dictionary<string, object> dictionary, FeedLikeThisResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;

	}
	/// <summary>
	/// Fills a SocialMapResponse over fourteen steps: the base fields, the two int filter values,
	/// the player entry, the alliance and user lists, the two feed lists, resource, prize_count,
	/// the three push fields and skit.
	/// </summary>
	public static IEnumerator ParseClass_SocialMapResponse(Dictionary<string, object> dictionary, SocialMapResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "filter", ref target.filter, ref sb);
		yield return null;
		ParseInt(dictionary, "filter_level", ref target.filter_level, ref sb);
		yield return null;
		ParseStruct_SSvSocialMapUser(dictionary, "player", ref target.player, ref sb);
		yield return null;
		// Both lists use SSvSocialMapUser, the same element type as the single player entry read
		// just before, so one array helper serves both keys.
		ParseStructArray_SSvSocialMapUser(dictionary, "alliance_list", ref target.alliance_list, ref sb);
		yield return null;
		ParseStructArray_SSvSocialMapUser(dictionary, "user_list", ref target.user_list, ref sb);
		yield return null;
		// own_feeds and alliance_feeds go through the same feed helper into separate arrays; only
		// the key string decides which array receives which data.
		ParseStructArray_SSvSocialMapFeed(dictionary, "own_feeds", ref target.own_feeds, ref sb);
		yield return null;
		ParseStructArray_SSvSocialMapFeed(dictionary, "alliance_feeds", ref target.alliance_feeds, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStruct_SSvSocialPrizeCount(dictionary, "prize_count", ref target.prize_count, ref sb);
		yield return null;
		// disp_push, push_title and push_message are three independent reads. disp_push is an int,
		// and no link between it and the two strings is enforced in this method.
		ParseInt(dictionary, "disp_push", ref target.disp_push, ref sb);
		yield return null;
		ParseString(dictionary, "push_title", ref target.push_title, ref sb);
		yield return null;
		ParseString(dictionary, "push_message", ref target.push_message, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;

	}

	/// <summary>
	/// Mirrors ParseClass_SocialMapResponse, but it uses SSvSocialMapAlliance entries for
	/// player_alliance and alliance_list, reads only own_feeds, and has no resource or prize_count.
	/// It yields ten times.
	/// </summary>
	public static IEnumerator ParseClass_SocialMapAllianceResponse(Dictionary<string, object> dictionary, SocialMapAllianceResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "filter", ref target.filter, ref sb);
		yield return null;
		ParseInt(dictionary, "filter_level", ref target.filter_level, ref sb);
		yield return null;
		ParseStruct_SSvSocialMapAlliance(dictionary, "player_alliance", ref target.player_alliance, ref sb);
		yield return null;
		ParseStructArray_SSvSocialMapAlliance(dictionary, "alliance_list", ref target.alliance_list, ref sb);
		yield return null;
		ParseStructArray_SSvSocialMapFeed(dictionary, "own_feeds", ref target.own_feeds, ref sb);
		yield return null;
		ParseInt(dictionary, "disp_push", ref target.disp_push, ref sb);
		yield return null;
		ParseString(dictionary, "push_title", ref target.push_title, ref sb);
		yield return null;
		ParseString(dictionary, "push_message", ref target.push_message, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;

	}

	/// <summary>
	/// Fills the sell result with the resource struct, the three unit lists and delete_present_id
	/// as a single long, for six yields in all.
	/// </summary>
	public static IEnumerator ParseClass_InventoryPresentBoxWorldMixSellResponse(Dictionary<string, object> dictionary, InventoryPresentBoxWorldMixSellResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		// monster_list is parsed as SSvMobileSuit elements. The key and the element type name
		// differ, and it is the key string that must match the dictionary.
		ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref sb);
		yield return null;
		ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref sb);
		yield return null;
		ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref sb);
		yield return null;
		ParseLong(dictionary, "delete_present_id", ref target.delete_present_id, ref sb);
		yield return null;

	}
	/// <summary>
	/// Reads three int caps and then the monster, pilot and supporter lists.
	/// ParseClass_MixListViewResponse reads the same six keys in the same order before adding its
	/// own, so the two methods can be compared line by line.
	/// </summary>
	public static IEnumerator ParseClass_MixListPresentViewResponse(Dictionary<string, object> dictionary, MixListPresentViewResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "monster_max", ref target.monster_max, ref sb);
		yield return null;
		ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref sb);
		yield return null;
		ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref sb);
		yield return null;
		ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref sb);
		yield return null;
		ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref sb);
		yield return null;
		ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref sb);
		yield return null;

	}
	/// <summary>
	/// Runs in nine steps: the base fields, monster_max, supporter_max and pilot_max, the monster,
	/// pilot, supporter and unit lists, and then resource.
	/// </summary>
	public static IEnumerator ParseClass_MixListViewResponse(Dictionary<string, object> dictionary, MixListViewResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "monster_max", ref target.monster_max, ref sb);
		yield return null;
		ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref sb);
		yield return null;
		ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref sb);
		yield return null;
		ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref sb);
		yield return null;
		ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref sb);
		yield return null;
		ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref sb);
		yield return null;
		ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;

	}
	/// <summary>
	/// The three grow methods below share one head: add_exp, mix_awake_num and is_awaken as ints,
	/// then old_lv_info and new_lv_info as SSvSkillLevelInfo. Here the grown entry is an
	/// SSvMobileSuit under the key monster, followed by add_uniqid, resource, unit_list and
	/// monster_list, for eleven yields in all.
	/// </summary>
	public static IEnumerator ParseClass_MixMonsterSkillGrowResponse(Dictionary<string, object> dictionary, MixMonsterSkillGrowResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "add_exp", ref target.add_exp, ref sb);
		yield return null;
		ParseInt(dictionary, "mix_awake_num", ref target.mix_awake_num, ref sb);
		yield return null;
		// is_awaken is read with ParseInt rather than a boolean helper, so the field holds
		// whatever integer the dictionary supplies.
		ParseInt(dictionary, "is_awaken", ref target.is_awaken, ref sb);
		yield return null;
		// old_lv_info and new_lv_info use the same helper but go to separate fields, so their
		// relative order affects only what a caller sees mid-enumeration.
		ParseStruct_SSvSkillLevelInfo(dictionary, "old_lv_info", ref target.old_lv_info, ref sb);
		yield return null;
		ParseStruct_SSvSkillLevelInfo(dictionary, "new_lv_info", ref target.new_lv_info, ref sb);
		yield return null;
		ParseStruct_SSvMobileSuit(dictionary, "monster", ref target.monster, ref sb);
		yield return null;
		// add_uniqid is read as an array of longs. How an absent or empty array ends up in the
		// field is decided inside ParseLongArray, not in this method.
		ParseLongArray(dictionary, "add_uniqid", ref target.add_uniqid, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref sb);
		yield return null;
		ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref sb);
		yield return null;

	}
	/// <summary>
	/// Takes seven yields: the base fields, add_uniq_id as a single long, learn_skill_id as an int,
	/// the monster, resource, unit_list and monster_list.
	/// </summary>
	public static IEnumerator ParseClass_MixMonsterSkillLearnResponse(Dictionary<string, object> dictionary, MixMonsterSkillLearnResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		// This key is add_uniq_id, with an underscore, and holds one long, while the grow method
		// reads add_uniqid as an array. Each string must stay exactly as the server sends it.
		ParseLong(dictionary, "add_uniq_id", ref target.add_uniq_id, ref sb);
		yield return null;
		ParseInt(dictionary, "learn_skill_id", ref target.learn_skill_id, ref sb);
		yield return null;
		ParseStruct_SSvMobileSuit(dictionary, "monster", ref target.monster, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref sb);
		yield return null;
		ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref sb);
		yield return null;

	}
	/// <summary>
	/// The smallest of the monster skill methods reads the base fields, the monster and unit_list,
	/// for three yields.
	/// </summary>
	public static IEnumerator ParseClass_MixMonsterSkillRemoveResponse(Dictionary<string, object> dictionary, MixMonsterSkillRemoveResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStruct_SSvMobileSuit(dictionary, "monster", ref target.monster, ref sb);
		yield return null;
		ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref sb);
		yield return null;

	}
	/// <summary>
	/// Uses the same head as the monster grow method, then reads the pilot, the
	/// add_supporter_uniqid and add_pilot_uniqid long arrays, resource, and the unit, pilot and
	/// supporter lists, for thirteen yields.
	/// </summary>
	public static IEnumerator ParseClass_MixPilotAbilityGrowResponse(Dictionary<string, object> dictionary, MixPilotAbilityGrowResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "add_exp", ref target.add_exp, ref sb);
		yield return null;
		ParseInt(dictionary, "mix_awake_num", ref target.mix_awake_num, ref sb);
		yield return null;
		ParseInt(dictionary, "is_awaken", ref target.is_awaken, ref sb);
		yield return null;
		ParseStruct_SSvSkillLevelInfo(dictionary, "old_lv_info", ref target.old_lv_info, ref sb);
		yield return null;
		ParseStruct_SSvSkillLevelInfo(dictionary, "new_lv_info", ref target.new_lv_info, ref sb);
		yield return null;
		ParseStruct_SSvPilot(dictionary, "pilot", ref target.pilot, ref sb);
		yield return null;
		ParseLongArray(dictionary, "add_supporter_uniqid", ref target.add_supporter_uniqid, ref sb);
		yield return null;
		ParseLongArray(dictionary, "add_pilot_uniqid", ref target.add_pilot_uniqid, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref sb);
		yield return null;
		ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref sb);
		yield return null;
		ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref sb);
		yield return null;

	}
	/// <summary>
	/// Uses the same head again, then reads the supporter, the same two long arrays as the pilot
	/// method, resource, awaken_message as a string, and the pilot and supporter lists. Unlike the
	/// pilot method it reads no unit_list, and it also totals thirteen yields.
	/// </summary>
	public static IEnumerator ParseClass_MixSupporterLevelGrowResponse(Dictionary<string, object> dictionary, MixSupporterLevelGrowResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseInt(dictionary, "add_exp", ref target.add_exp, ref sb);
		yield return null;
		ParseInt(dictionary, "mix_awake_num", ref target.mix_awake_num, ref sb);
		yield return null;
		ParseInt(dictionary, "is_awaken", ref target.is_awaken, ref sb);
		yield return null;
		ParseStruct_SSvSkillLevelInfo(dictionary, "old_lv_info", ref target.old_lv_info, ref sb);
		yield return null;
		ParseStruct_SSvSkillLevelInfo(dictionary, "new_lv_info", ref target.new_lv_info, ref sb);
		yield return null;
		ParseStruct_SSvSupporter(dictionary, "supporter", ref target.supporter, ref sb);
		yield return null;
		ParseLongArray(dictionary, "add_supporter_uniqid", ref target.add_supporter_uniqid, ref sb);
		yield return null;
		ParseLongArray(dictionary, "add_pilot_uniqid", ref target.add_pilot_uniqid, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseString(dictionary, "awaken_message", ref target.awaken_message, ref sb);
		yield return null;
		ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref sb);
		yield return null;
		ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref sb);
		yield return null;

	}
	/// <summary>
	/// The sell, move, remove-to-depot, touch and area-open tile methods share a core of resource,
	/// tiles, quest, skit, quest_client_action, news and tile_sche, and all but the touch method
	/// add mat_per_hour. This one also reads build, commander_num_info and commander_bonus, for
	/// twelve yields.
	/// </summary>
	public static IEnumerator ParseClass_SellTownTileResponse(Dictionary<string, object> dictionary, SellTownTileResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref sb);
		yield return null;
		ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref sb);
		yield return null;
		ParseStruct_SSvBattleShipNum(dictionary, "commander_num_info", ref target.commander_num_info, ref sb);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;
		// quest_client_action is an int array read after quest and skit here.
		// ParseClass_TownResponse reads it before quest, which changes only what a caller sees
		// mid-enumeration.
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref sb);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref sb);
		yield return null;
		ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref sb);
		yield return null;
		ParseStruct_SSvResourceTimeRate(dictionary, "mat_per_hour", ref target.mat_per_hour, ref sb);
		yield return null;
		ParseStruct_SSvBattleShipBonus(dictionary, "commander_bonus", ref target.commander_bonus, ref sb);
		yield return null;

	}
	/// <summary>
	/// Fills the item sale result with resource, possess_items as SSvItem elements,
	/// commander_num_info and news, for five yields.
	/// </summary>
	public static IEnumerator ParseClass_SellUserItemResponse(Dictionary<string, object> dictionary, SellUserItemResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStructArray_SSvItem(dictionary, "possess_items", ref target.possess_items, ref sb);
		yield return null;
		ParseStruct_SSvBattleShipNum(dictionary, "commander_num_info", ref target.commander_num_info, ref sb);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref sb);
		yield return null;

	}
	/// <summary>
	/// The lightest of the tile methods reads the shared core plus mat_per_hour, with no build,
	/// commander_num_info or commander_bonus, for nine yields.
	/// </summary>
	public static IEnumerator ParseClass_TileMoveResponse(Dictionary<string, object> dictionary, TileMoveResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref sb);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref sb);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref sb);
		yield return null;
		ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref sb);
		yield return null;
		ParseStruct_SSvResourceTimeRate(dictionary, "mat_per_hour", ref target.mat_per_hour, ref sb);
		yield return null;

	}
	/// <summary>
	/// Reads the same keys in the same order as ParseClass_SellTownTileResponse, for twelve yields.
	/// A field added to one of the two methods is not picked up by the other.
	/// </summary>
	public static IEnumerator ParseClass_TileRemoveToDepotResponse(Dictionary<string, object> dictionary, TileRemoveToDepotResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref sb);
		yield return null;
		ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref sb);
		yield return null;
		ParseStruct_SSvBattleShipNum(dictionary, "commander_num_info", ref target.commander_num_info, ref sb);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref sb);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref sb);
		yield return null;
		ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref sb);
		yield return null;
		ParseStruct_SSvResourceTimeRate(dictionary, "mat_per_hour", ref target.mat_per_hour, ref sb);
		yield return null;
		ParseStruct_SSvBattleShipBonus(dictionary, "commander_bonus", ref target.commander_bonus, ref sb);
		yield return null;

	}
	/// <summary>
	/// Adds possess_items to the shared core and keeps build and commander_num_info. It reads
	/// neither mat_per_hour nor commander_bonus, so those fields keep their earlier values after
	/// this method.
	/// </summary>
	public static IEnumerator ParseClass_TileTouchResponse(Dictionary<string, object> dictionary, TileTouchResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref sb);
		yield return null;
		ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref sb);
		yield return null;
		ParseStructArray_SSvItem(dictionary, "possess_items", ref target.possess_items, ref sb);
		yield return null;
		ParseStruct_SSvBattleShipNum(dictionary, "commander_num_info", ref target.commander_num_info, ref sb);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref sb);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref sb);
		yield return null;
		ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref sb);
		yield return null;

	}
	/// <summary>
	/// The largest method reads the base fields and 33 more keys, for 34 yields, so as a Unity
	/// coroutine it needs 34 resumptions and the town state is complete only after the last one. It
	/// covers scalars (reload_time and server_tm as longs, nation_id as an int, is_login_stamp as
	/// an sbyte), string and number arrays, and many struct fields shared with the tile methods.
	/// </summary>
	public static IEnumerator ParseClass_TownResponse(Dictionary<string, object> dictionary, TownResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseLong(dictionary, "reload_time", ref target.reload_time, ref sb);
		yield return null;
		ParseLong(dictionary, "server_tm", ref target.server_tm, ref sb);
		yield return null;
		ParseInt(dictionary, "nation_id", ref target.nation_id, ref sb);
		yield return null;
		ParseStruct_SSvWarInfo(dictionary, "battle_sche_info", ref target.battle_sche_info, ref sb);
		yield return null;
		ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref sb);
		yield return null;
		// roads holds plain longs, not struct entries, so it is filled by ParseLongArray while
		// tiles goes through the struct array helper.
		ParseLongArray(dictionary, "roads", ref target.roads, ref sb);
		yield return null;
		ParseStructArray_SSvTownExtensionArea(dictionary, "areas", ref target.areas, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref sb);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref sb);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;
		ParseStructArray_SSvItem(dictionary, "possess_items", ref target.possess_items, ref sb);
		yield return null;
		ParseStructArray_SSvMobileSuitRepair(dictionary, "task_create", ref target.task_create, ref sb);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref sb);
		yield return null;
		// unlock_commander and unlock_tile are separate int arrays read far apart in the sequence,
		// and each is written only by its own call.
		ParseIntArray(dictionary, "unlock_commander", ref target.unlock_commander, ref sb);
		yield return null;
		ParseStruct_SSvBattleShipNum(dictionary, "commander_num_info", ref target.commander_num_info, ref sb);
		yield return null;
		ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref sb);
		yield return null;
		ParseStructArray_SSvNotice(dictionary, "notice_list", ref target.notice_list, ref sb);
		yield return null;
		ParseStruct_SSvTownQuestInfo(dictionary, "quest_popup", ref target.quest_popup, ref sb);
		yield return null;
		// popup_message is the only string array read in these methods and goes through
		// ParseStringArray.
		ParseStringArray(dictionary, "popup_message", ref target.popup_message, ref sb);
		yield return null;
		ParseStructArray_SSvNotificationShopItemLimit(dictionary, "notification_shopitems", ref target.notification_shopitems, ref sb);
		yield return null;
		ParseStruct_SSvMenuInfo(dictionary, "menu_info", ref target.menu_info, ref sb);
		yield return null;
		// is_login_stamp goes through ParseSbyte, so the field must stay declared as sbyte for the
		// ref argument to compile.
		ParseSbyte(dictionary, "is_login_stamp", ref target.is_login_stamp, ref sb);
		yield return null;
		ParseStruct_SSvResourceTimeRate(dictionary, "mat_per_hour", ref target.mat_per_hour, ref sb);
		yield return null;
		ParseStruct_SSvTownAceEventInfo(dictionary, "ace_event", ref target.ace_event, ref sb);
		yield return null;
		ParseStruct_SSvTownWarInfo(dictionary, "battle_info", ref target.battle_info, ref sb);
		yield return null;
		ParseStruct_SSvNewsDisplay(dictionary, "news_disp", ref target.news_disp, ref sb);
		yield return null;
		ParseStruct_SSvTownPassiveEventInfo(dictionary, "raid_event", ref target.raid_event, ref sb);
		yield return null;
		ParseStructArray_SSvEpilogue(dictionary, "epilogue", ref target.epilogue, ref sb);
		yield return null;
		ParseIntArray(dictionary, "unlock_tile", ref target.unlock_tile, ref sb);
		yield return null;
		ParseStruct_SSvBattleShipBonus(dictionary, "commander_bonus", ref target.commander_bonus, ref sb);
		yield return null;
		ParseStruct_SSvCalling(dictionary, "call", ref target.call, ref sb);
		yield return null;

	}
	/// <summary>
	/// Reads the shared tile core plus build, areas, possess_items and mat_per_hour, for twelve
	/// yields. areas uses the same SSvTownExtensionArea array helper as the areas key of the town
	/// response.
	/// </summary>
	public static IEnumerator ParseClass_TownAreaOpenResponse(Dictionary<string, object> dictionary, TownAreaOpenResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref sb);
		yield return null;
		ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref sb);
		yield return null;
		ParseStructArray_SSvTownExtensionArea(dictionary, "areas", ref target.areas, ref sb);
		yield return null;
		ParseStructArray_SSvItem(dictionary, "possess_items", ref target.possess_items, ref sb);
		yield return null;
		ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref sb);
		yield return null;
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb);
		yield return null;
		ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref sb);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref sb);
		yield return null;
		ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref sb);
		yield return null;
		ParseStruct_SSvResourceTimeRate(dictionary, "mat_per_hour", ref target.mat_per_hour, ref sb);
		yield return null;

	}
	/// <summary>
	/// Reads resource, tiles, build, commander_num_info, news and tile_sche, for seven yields, with
	/// none of the quest or skit keys.
	/// </summary>
	public static IEnumerator ParseClass_TownCommanderProductResponse(Dictionary<string, object> dictionary, TownCommanderProductResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref sb);
		yield return null;
		ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref sb);
		yield return null;
		ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref sb);
		yield return null;
		ParseStruct_SSvBattleShipNum(dictionary, "commander_num_info", ref target.commander_num_info, ref sb);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref sb);
		yield return null;
		ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref sb);
		yield return null;

	}
	/// <summary>
	/// Reads possess_items, unlock_commander and news after the base fields, for four yields.
	/// unlock_commander goes through ParseIntArray under the same key the town response uses.
	/// </summary>
	public static IEnumerator ParseClass_TownCommanderUnlockResponse(Dictionary<string, object> dictionary, TownCommanderUnlockResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb);
		yield return null;
		ParseStructArray_SSvItem(dictionary, "possess_items", ref target.possess_items, ref sb);
		yield return null;
		ParseIntArray(dictionary, "unlock_commander", ref target.unlock_commander, ref sb);
		yield return null;
		ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref sb);
		yield return null;

	}

}
