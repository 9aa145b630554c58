/*
 * Turns an already decoded server response, a dictionary from string keys to objects, into typed
 * response objects for town tile scheduling, town visits, trade, the second tutorial, and Monster,
 * Pilot and Supporter unit handling. Every method follows one pattern. It creates a StringBuilder,
 * parses the common ServerWebResponse fields first, then passes each known key to a type-specific
 * helper that assigns the matching field of target through ref, and it yields null after every
 * step. The methods are C# iterators, so nothing is parsed until the caller enumerates them, and a
 * field is set only after enumeration passes its step. Callers must run the enumerator until
 * MoveNext returns false before treating target as complete. Each call creates its own builder and
 * passes it to every helper of that call, so no builder is shared between two responses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// サーバーレスポンス用 パース ヘルパー
/// </summary>
public partial class ServerResponseParseHelper
{
    /// <summary>
    /// 町チップスケジュール 建造中止 レスポンス構造(TownTileScheduleCancelResponse)
    /// </summary>
    public static IEnumerator ParseClass_TownTileScheduleCancelResponse(Dictionary<string, object> dictionary, TownTileScheduleCancelResponse target)
    {
    	// Creates one builder for this call only. It is passed by ref to every helper below and
    	// dropped when the enumerator finishes, so nothing in it carries over to the next
    	// response. Because it goes by ref, a helper could replace the instance, and every later
    	// helper in this method would then receive the replacement.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(TownTileScheduleCancelResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        // The common response fields are parsed before any payload key. After the first MoveNext
        // they are set, while every field below still holds whatever the caller left in it. target
        // is passed by value here, not by ref, so this helper cannot swap the caller's object.
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        // From here on, each step passes one key to one helper and then suspends. This method has
        // ten parse steps, so a driver needs eleven MoveNext calls: ten return true at these
        // yields, and the eleventh reaches yield break and returns false.
        yield return null;

        // 配置チップリスト(SSvTownTileInfo.protocol)
        ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref relationalListBuilder);
        // tiles and build are separate keys, and each helper changes only its own field, so
        // stopping the enumerator between these two steps leaves build untouched.
        yield return null;

        // 施設リスト(SSvTownBuildInfo.protocol)
        ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref relationalListBuilder);
        yield return null;

        // クエスト(SSvQuest.protocol)
        ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref relationalListBuilder);
        // quest is read as an array and skit in the next step as a single struct. The helper
        // prefix (ParseStructArray_ or ParseStruct_) has to match the field's shape, because a ref
        // argument binds only to a parameter of exactly the same type.
        yield return null;

        // ストーリー再生(SSvSkit.protocol)
        ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref relationalListBuilder);
        yield return null;

        // クエスト クライアント側 リスト([ ストーリーNo , クエストNo , ・・・ ])
        ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref relationalListBuilder);
        // quest_client_action goes through the plain int array helper rather than a struct helper.
        // Its elements carry no field names, and nothing here checks their count or meaning.
        yield return null;

        // お知らせ情報(SSvNewsIcon.protocol)
        ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref relationalListBuilder);
        yield return null;

        // 町スケジュール情報(SSvTownTileSchedule.protocol)
        ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref relationalListBuilder);
        // Here tile_sche comes near the end, but in the tutorial tile-touch parser it comes
        // second. Each step reads its own key from the same dictionary, so moving a step changes
        // when that field becomes set during enumeration.
        yield return null;

        // 所持アイテム(SSvItem.protocol)
        ParseStructArray_SSvItem(dictionary, "possess_items", ref target.possess_items, ref relationalListBuilder);
        // possess_items is the last step of the cancel parse. The immediate-completion and
        // build-start parsers below have no possess_items step, so their targets never get a
        // held-item list from this code.
        yield return null;

        // Enumeration ends here. Only at this point have all ten keys been passed to their
        // helpers, so target should not be read as finished before MoveNext returns false.
        yield break;
    }

    /// <summary>
    /// 町チップスケジュール 建造即時完了 レスポンス構造(TownTileScheduleImmediateResponse)
    /// </summary>
    public static IEnumerator ParseClass_TownTileScheduleImmediateResponse(Dictionary<string, object> dictionary, TownTileScheduleImmediateResponse target)
    {
    	// Uses the same builder pattern as the cancel parser, with twelve steps. It keeps the nine
    	// cancel steps other than possess_items and adds the ship-bonus count, hourly material
    	// rate and ship-bonus rate keys at the end.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(TownTileScheduleImmediateResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        // As in every method here, the base response fields come first, so the shared status
        // fields are set after one MoveNext.
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        yield return null;

        // 配置チップリスト(SSvTownTileInfo.protocol)
        ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref relationalListBuilder);
        yield return null;

        // 施設リスト(SSvTownBuildInfo.protocol)
        ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref relationalListBuilder);
        yield return null;

        // クエスト(SSvQuest.protocol)
        ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref relationalListBuilder);
        yield return null;

        // ストーリー再生(SSvSkit.protocol)
        ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref relationalListBuilder);
        yield return null;

        // クエスト クライアント側 リスト([ ストーリーNo , クエストNo , ・・・ ])
        ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref relationalListBuilder);
        yield return null;

        // お知らせ情報(SSvNewsIcon.protocol)
        ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref relationalListBuilder);
        yield return null;

        // 町スケジュール情報(SSvTownTileSchedule.protocol)
        ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref relationalListBuilder);
        // tile_sche is the last key this method shares with the cancel parser. The three steps
        // after it are what this response adds.
        yield return null;

        // 戦艦ボーナス 所持数(SSvBattleShipNum.protocol)
        ParseStruct_SSvBattleShipNum(dictionary, "commander_num_info", ref target.commander_num_info, ref relationalListBuilder);
        // commander_num_info, mat_per_hour and commander_bonus are each read as a single struct,
        // one per step, so the three values can be in different states only while the enumeration
        // is paused between them.
        yield return null;

        // 時間あたりのマテリアル獲得値(SSvResourceTimeRate.protocol)
        ParseStruct_SSvResourceTimeRate(dictionary, "mat_per_hour", ref target.mat_per_hour, ref relationalListBuilder);
        yield return null;

        // 戦艦ボーナス率(SSvBattleShipBonus.protocol)
        ParseStruct_SSvBattleShipBonus(dictionary, "commander_bonus", ref target.commander_bonus, ref relationalListBuilder);
        // This is the twelfth and last suspension point. The thirteenth MoveNext reaches yield
        // break and returns false.
        yield return null;

        yield break;
    }

    /// <summary>
    /// 町チップスケジュール 建造開始 レスポンス構造(TownTileScheduleStartBuildResponse)
    /// </summary>
    public static IEnumerator ParseClass_TownTileScheduleStartBuildResponse(Dictionary<string, object> dictionary, TownTileScheduleStartBuildResponse target)
    {
    	// Reads the same twelve keys in the same order as the immediate-completion parser. Nothing
    	// ties the two methods together, so an edit to one key list is not reflected in the other.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(TownTileScheduleStartBuildResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        // Base fields first. The nine keys after this line are the ones the cancel parser also
        // reads, minus possess_items.
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        yield return null;

        // 配置チップリスト(SSvTownTileInfo.protocol)
        ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref relationalListBuilder);
        yield return null;

        // 施設リスト(SSvTownBuildInfo.protocol)
        ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref relationalListBuilder);
        yield return null;

        // クエスト(SSvQuest.protocol)
        ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref relationalListBuilder);
        yield return null;

        // ストーリー再生(SSvSkit.protocol)
        ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref relationalListBuilder);
        yield return null;

        // クエスト クライアント側 リスト([ ストーリーNo , クエストNo , ・・・ ])
        ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref relationalListBuilder);
        yield return null;

        // お知らせ情報(SSvNewsIcon.protocol)
        ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref relationalListBuilder);
        yield return null;

        // 町スケジュール情報(SSvTownTileSchedule.protocol)
        ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref relationalListBuilder);
        // tile_sche closes the group of keys shared with the cancel and immediate parsers. The
        // ship-bonus group follows.
        yield return null;

        // 戦艦ボーナス 所持数(SSvBattleShipNum.protocol)
        ParseStruct_SSvBattleShipNum(dictionary, "commander_num_info", ref target.commander_num_info, ref relationalListBuilder);
        yield return null;

        // 時間あたりのマテリアル獲得値(SSvResourceTimeRate.protocol)
        ParseStruct_SSvResourceTimeRate(dictionary, "mat_per_hour", ref target.mat_per_hour, ref relationalListBuilder);
        yield return null;

        // 戦艦ボーナス率(SSvBattleShipBonus.protocol)
        ParseStruct_SSvBattleShipBonus(dictionary, "commander_bonus", ref target.commander_bonus, ref relationalListBuilder);
        // Last parse step. The next MoveNext ends the enumeration with twelve fields handled.
        yield return null;

        yield break;
    }

    /// <summary>
    /// 町チップスケジュール 施設強化開始 レスポンス構造(TownTileScheduleStartLevelUpResponse)
    /// </summary>
    public static IEnumerator ParseClass_TownTileScheduleStartLevelUpResponse(Dictionary<string, object> dictionary, TownTileScheduleStartLevelUpResponse target)
    {
    	// Eleven steps. Unlike the build-start parser, possess_items and commander_num_info come
    	// straight after build and before the quest group. There is no mat_per_hour or
    	// commander_bonus step, so those fields, if the target type has them, are not set by this
    	// method.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(TownTileScheduleStartLevelUpResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        yield return null;

        // 配置チップリスト(SSvTownTileInfo.protocol)
        ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref relationalListBuilder);
        yield return null;

        // 施設リスト(SSvTownBuildInfo.protocol)
        ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref relationalListBuilder);
        yield return null;

        // 所持アイテム(SSvItem.protocol)
        ParseStructArray_SSvItem(dictionary, "possess_items", ref target.possess_items, ref relationalListBuilder);
        // possess_items sits in the middle here, while the cancel parser reads it last. The key
        // and helper are the same either way, so only the step at which the field becomes set
        // differs.
        yield return null;

        // 戦艦ボーナス 所持数(SSvBattleShipNum.protocol)
        ParseStruct_SSvBattleShipNum(dictionary, "commander_num_info", ref target.commander_num_info, ref relationalListBuilder);
        // Of the ship-bonus group, only the count struct is read in this method.
        yield return null;

        // クエスト(SSvQuest.protocol)
        ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref relationalListBuilder);
        yield return null;

        // ストーリー再生(SSvSkit.protocol)
        ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref relationalListBuilder);
        yield return null;

        // クエスト クライアント側 リスト([ ストーリーNo , クエストNo , ・・・ ])
        ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref relationalListBuilder);
        yield return null;

        // お知らせ情報(SSvNewsIcon.protocol)
        ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref relationalListBuilder);
        yield return null;

        // 町スケジュール情報(SSvTownTileSchedule.protocol)
        ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref relationalListBuilder);
        // Eleventh and final parse step. The twelfth MoveNext returns false.
        yield return null;

        yield break;
    }

    /// <summary>
    /// 町チップスケジュール 障害物除去開始 レスポンス構造(TownTileScheduleStartObstacleClearResponse)
    /// </summary>
    public static IEnumerator ParseClass_TownTileScheduleStartObstacleClearResponse(Dictionary<string, object> dictionary, TownTileScheduleStartObstacleClearResponse target)
    {
    	// Nine steps, with no item or ship-bonus keys. news is parsed before the quest group here,
    	// while the other schedule parsers read it after quest_client_action.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(TownTileScheduleStartObstacleClearResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        yield return null;

        // 配置チップリスト(SSvTownTileInfo.protocol)
        ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref relationalListBuilder);
        yield return null;

        // 施設リスト(SSvTownBuildInfo.protocol)
        ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref relationalListBuilder);
        yield return null;

        // お知らせ情報(SSvNewsIcon.protocol)
        ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref relationalListBuilder);
        // Placing news before quest changes nothing about which helper runs. The same
        // ParseStruct_SSvNewsIcon call appears in the other schedule parsers.
        yield return null;

        // クエスト(SSvQuest.protocol)
        ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref relationalListBuilder);
        yield return null;

        // ストーリー再生(SSvSkit.protocol)
        ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref relationalListBuilder);
        yield return null;

        // クエスト クライアント側 リスト([ ストーリーNo , クエストNo , ・・・ ])
        ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref relationalListBuilder);
        yield return null;

        // 町スケジュール情報(SSvTownTileSchedule.protocol)
        ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref relationalListBuilder);
        // tile_sche is the last step here, as in the cancel parser. The next MoveNext reaches
        // yield break.
        yield return null;

        yield break;
    }

    /// <summary>
    /// 町チップ解放 レスポンス構造(TownTileUnlockResponse)
    /// </summary>
    public static IEnumerator ParseClass_TownTileUnlockResponse(Dictionary<string, object> dictionary, TownTileUnlockResponse target)
    {
    	// The smallest of the town-tile parsers: base fields plus three keys, for four suspension
    	// points in all.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(TownTileUnlockResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // 所持アイテム(SSvItem.protocol)
        ParseStructArray_SSvItem(dictionary, "possess_items", ref target.possess_items, ref relationalListBuilder);
        // possess_items is parsed before the unlocked tile list, so a caller pausing between steps
        // sees items updated before unlock_tile is set.
        yield return null;

        // 解放チップ リスト
        ParseIntArray(dictionary, "unlock_tile", ref target.unlock_tile, ref relationalListBuilder);
        // unlock_tile uses the plain int array helper, unlike the struct-based tiles key of the
        // other town parsers, so its elements are bare ints with no tile structure.
        yield return null;

        // お知らせ情報(SSvNewsIcon.protocol)
        ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref relationalListBuilder);
        yield return null;

        // After four parse steps the fifth MoveNext returns false here.
        yield break;
    }

    /// <summary>
    /// 町ビジットデータ レスポンス構造(TownVisitResponse)
    /// </summary>
    public static IEnumerator ParseClass_TownVisitResponse(Dictionary<string, object> dictionary, TownVisitResponse target)
    {
    	// The longest parser here, with twenty-two parse steps, so twenty-three MoveNext calls run
    	// it to the end. Run as a Unity coroutine, where yield return null resumes on the next
    	// frame, the parse spreads over about twenty-two frames.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(TownVisitResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // 配置チップリスト(SSvTownTileInfo.protocol)
        ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref relationalListBuilder);
        yield return null;

        // 道路リスト
        ParseLongArray(dictionary, "roads", ref target.roads, ref relationalListBuilder);
        // roads goes through the long array helper, not the int array helper. Its field must be a
        // long array type for the ref argument to compile.
        yield return null;

        // 拡張エリア(SSvTownExtensionArea.protocol)
        ParseStructArray_SSvTownExtensionArea(dictionary, "areas", ref target.areas, ref relationalListBuilder);
        yield return null;

        // 協力相手となる城チップ 固有ID
        ParseLong(dictionary, "support_tile_uniq_id", ref target.support_tile_uniq_id, ref relationalListBuilder);
        // support_tile_uniq_id and is_exist_support_tile, two steps later, are separate keys, and
        // nothing in this method checks one against the other.
        yield return null;

        // 訪問済みフラグ (default=0)
        ParseSbyte(dictionary, "is_already_visit", ref target.is_already_visit, ref relationalListBuilder);
        // Flags here use ParseSbyte, while counts and ids use ParseInt or ParseLong. Because ref
        // needs an exact type match, changing a field's type means changing its helper in the same
        // edit.
        yield return null;

        // 協力相手となる城チップが存在するかフラグ (default=0)
        ParseSbyte(dictionary, "is_exist_support_tile", ref target.is_exist_support_tile, ref relationalListBuilder);
        yield return null;

        // 訪問相手撃破順位 城チップ未確保の場合は-1で送られてくる
        ParseInt(dictionary, "user_defeat_rank", ref target.user_defeat_rank, ref relationalListBuilder);
        // Each remaining profile key takes one step. Their order here only decides when each field
        // becomes set while enumeration is in progress.
        yield return null;

        // 訪問相手国ID
        ParseInt(dictionary, "nation_id", ref target.nation_id, ref relationalListBuilder);
        yield return null;

        // 訪問相手コロニー名
        ParseString(dictionary, "colony_name", ref target.colony_name, ref relationalListBuilder);
        // colony_name, user_name and alliance_name go through ParseString, one string per key.
        yield return null;

        // 訪問相手ユーザーID
        ParseInt(dictionary, "user_id", ref target.user_id, ref relationalListBuilder);
        yield return null;

        // 訪問相手アイコン
        ParseInt(dictionary, "user_icon_id", ref target.user_icon_id, ref relationalListBuilder);
        // The icon key here is user_icon_id, while the visit-history parser reads user_icon, so
        // the two responses use different key strings for the icon.
        yield return null;

        // 訪問相手名
        ParseString(dictionary, "user_name", ref target.user_name, ref relationalListBuilder);
        yield return null;

        // バトルレベル
        ParseInt(dictionary, "battle_level", ref target.battle_level, ref relationalListBuilder);
        // battle_level, battle_exp_cur and battle_exp_next are read as three independent ints, and
        // no relation between current and next experience is checked here.
        yield return null;

        // バトル現在経験値
        ParseInt(dictionary, "battle_exp_cur", ref target.battle_exp_cur, ref relationalListBuilder);
        yield return null;

        // バトル次必要経験値
        ParseInt(dictionary, "battle_exp_next", ref target.battle_exp_next, ref relationalListBuilder);
        yield return null;

        // 所属陣営ID
        ParseInt(dictionary, "alliance_id", ref target.alliance_id, ref relationalListBuilder);
        yield return null;

        // 所属陣営名
        ParseString(dictionary, "alliance_name", ref target.alliance_name, ref relationalListBuilder);
        yield return null;

        // 雑談ログ リスト(SSvSocialMapFeed.protocol)
        ParseStructArray_SSvSocialMapFeed(dictionary, "feed_list", ref target.feed_list, ref relationalListBuilder);
        // feed_list is read as an array of SSvSocialMapFeed structs in a single step.
        yield return null;

        // 町スケジュール情報(SSvTownTileSchedule.protocol)
        ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref relationalListBuilder);
        yield return null;

        // 生成依頼 リスト(SSvMobileSuitRepair.protocol)
        ParseStructArray_SSvMobileSuitRepair(dictionary, "task_create", ref target.task_create, ref relationalListBuilder);
        // The task_create key is read with the SSvMobileSuitRepair array helper, so its field type
        // must be that struct's array.
        yield return null;

        // 受け取った訪問報酬個数(SSvSocialPrizeCount.protocol)
        ParseStruct_SSvSocialPrizeCount(dictionary, "prize_count", ref target.prize_count, ref relationalListBuilder);
        // prize_count is also parsed by the support-tile parser with the same helper and key.
        yield return null;

        // Enumeration ends after twenty-two parse steps.
        yield break;
    }

    /// <summary>
    /// 町ビジット履歴 参照 レスポンス構造(TownVisitHistoryViewResponse)
    /// </summary>
    public static IEnumerator ParseClass_TownVisitHistoryViewResponse(Dictionary<string, object> dictionary, TownVisitHistoryViewResponse target)
    {
    	// Eleven steps: base fields, the visited user's profile, four counters and the visitor
    	// list.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(TownVisitHistoryViewResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // 訪問相手ユーザーID
        ParseInt(dictionary, "user_id", ref target.user_id, ref relationalListBuilder);
        yield return null;

        // 訪問相手ユーザー名
        ParseString(dictionary, "user_name", ref target.user_name, ref relationalListBuilder);
        yield return null;

        // 訪問相手ユーザーアイコン
        ParseInt(dictionary, "user_icon", ref target.user_icon, ref relationalListBuilder);
        yield return null;

        // 所属陣営ID
        ParseInt(dictionary, "alliance_id", ref target.alliance_id, ref relationalListBuilder);
        yield return null;

        // 所属陣営名
        ParseString(dictionary, "alliance_name", ref target.alliance_name, ref relationalListBuilder);
        yield return null;

        // 合計訪問者数
        ParseInt(dictionary, "total_num", ref target.total_num, ref relationalListBuilder);
        yield return null;

        // 本日の訪問者数
        ParseInt(dictionary, "today_num", ref target.today_num, ref relationalListBuilder);
        yield return null;

        // 取得対象ページ
        ParseInt(dictionary, "cur_page", ref target.cur_page, ref relationalListBuilder);
        // cur_page and max_page are parsed as independent ints, and no range check between them
        // happens here, so a cur_page above max_page reaches target as sent.
        yield return null;

        // 最大訪問ページ
        ParseInt(dictionary, "max_page", ref target.max_page, ref relationalListBuilder);
        yield return null;

        // 訪問者リスト(SSvTownVisitor.protocol)
        ParseStructArray_SSvTownVisitor(dictionary, "visitor_list", ref target.visitor_list, ref relationalListBuilder);
        // visitor_list is read as one array of SSvTownVisitor structs in a single step, so the
        // page counters above are already set by the time it is parsed.
        yield return null;

        // The twelfth MoveNext reaches here and returns false.
        yield break;
    }

    /// <summary>
    /// 町協力 実行 レスポンス構造(TownVisitSupportTileResponse)
    /// </summary>
    public static IEnumerator ParseClass_TownVisitSupportTileResponse(Dictionary<string, object> dictionary, TownVisitSupportTileResponse target)
    {
    	// Eleven steps. It starts with the same tiles, roads and areas keys as the visit parser,
    	// then tile_sche and the prize fields, and ends with resource.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(TownVisitSupportTileResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // 配置チップリスト(SSvTownTileInfo.protocol)
        ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref relationalListBuilder);
        yield return null;

        // 道路リスト
        ParseLongArray(dictionary, "roads", ref target.roads, ref relationalListBuilder);
        yield return null;

        // 拡張エリア(SSvTownExtensionArea.protocol)
        ParseStructArray_SSvTownExtensionArea(dictionary, "areas", ref target.areas, ref relationalListBuilder);
        yield return null;

        // 町スケジュール情報(SSvTownTileSchedule.protocol)
        ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref relationalListBuilder);
        yield return null;

        // 報酬タイプ ：差分アイテムタイプ ※0の場合は報酬が存在することを示す ※このパラメータと残りのprize_id.prize_numの値を利用。
        ParseInt(dictionary, "prize_type", ref target.prize_type, ref relationalListBuilder);
        // prize_type, prize_id and prize_num are three separate ints parsed in consecutive steps.
        // If enumeration stops between them, target holds only part of the prize.
        yield return null;

        // 報酬アイテムID
        ParseInt(dictionary, "prize_id", ref target.prize_id, ref relationalListBuilder);
        yield return null;

        // 差分数(ユーザーが所持しているアイテム数として扱う)
        ParseInt(dictionary, "prize_num", ref target.prize_num, ref relationalListBuilder);
        yield return null;

        // 受け取った訪問報酬個数(SSvSocialPrizeCount.protocol)
        ParseStruct_SSvSocialPrizeCount(dictionary, "prize_count", ref target.prize_count, ref relationalListBuilder);
        yield return null;

        // 報酬獲得フラグ (default=0)
        ParseSbyte(dictionary, "is_prize_get", ref target.is_prize_get, ref relationalListBuilder);
        // is_prize_get uses ParseSbyte, like the visit flags, so its field has to be an sbyte.
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        // resource is parsed last here, while the schedule parsers read it right after the base
        // fields.
        yield return null;

        // Enumeration ends after eleven parse steps.
        yield break;
    }

    /// <summary>
    /// 貿易実行 レスポンス構造(TradeExecResponse)
    /// </summary>
    public static IEnumerator ParseClass_TradeExecResponse(Dictionary<string, object> dictionary, TradeExecResponse target)
    {
    	// Six steps: resource plus the quest, skit, quest_client_action and news keys that the
    	// schedule parsers also carry, with no tile or building data.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(TradeExecResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        yield return null;

        // クエスト(SSvQuest.protocol)
        ParseStructArray_SSvQuest(dictionary, "quest", ref target.quest, ref relationalListBuilder);
        yield return null;

        // ストーリー再生(SSvSkit.protocol)
        ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref relationalListBuilder);
        yield return null;

        // クエスト クライアント側 リスト([ ストーリーNo , クエストNo , ・・・ ])
        ParseIntArray(dictionary, "quest_client_action", ref target.quest_client_action, ref relationalListBuilder);
        yield return null;

        // お知らせ情報(SSvNewsIcon.protocol)
        ParseStruct_SSvNewsIcon(dictionary, "news", ref target.news, ref relationalListBuilder);
        yield return null;

        // The seventh MoveNext reaches here and returns false.
        yield break;
    }

    /// <summary>
    /// チュートリアル2クリア レスポンス構造(Tutorial2PlayClearResponse)
    /// </summary>
    public static IEnumerator ParseClass_Tutorial2PlayClearResponse(Dictionary<string, object> dictionary, Tutorial2PlayClearResponse target)
    {
    	// Parses only the base response fields. With a single step, the second MoveNext reaches
    	// yield break.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(Tutorial2PlayClearResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        // This is the only suspension point, so one MoveNext already leaves target fully parsed.
        yield return null;

        yield break;
    }

    /// <summary>
    /// 町チップスケジュール チュートリアル2 建造開始リクエスト レスポンス構造(Tutorial2TileScheduleStartBuildResponse)
    /// </summary>
    public static IEnumerator ParseClass_Tutorial2TileScheduleStartBuildResponse(Dictionary<string, object> dictionary, Tutorial2TileScheduleStartBuildResponse target)
    {
    	// Five steps, a subset of the build-start parser: resource, tiles, build and tile_sche,
    	// without the quest, news or ship-bonus keys.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(Tutorial2TileScheduleStartBuildResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        yield return null;

        // 配置チップリスト(SSvTownTileInfo.protocol)
        ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref relationalListBuilder);
        yield return null;

        // 施設リスト(SSvTownBuildInfo.protocol)
        ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref relationalListBuilder);
        yield return null;

        // 町スケジュール情報(SSvTownTileSchedule.protocol)
        ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref relationalListBuilder);
        yield return null;

        // The sixth MoveNext returns false here.
        yield break;
    }

    /// <summary>
    /// チュートリアル2 街の1つ目のチップをタッチ レスポンス構造(Tutorial2TileTouchResponse)
    /// </summary>
    public static IEnumerator ParseClass_Tutorial2TileTouchResponse(Dictionary<string, object> dictionary, Tutorial2TileTouchResponse target)
    {
    	// Reads the same five keys as the tutorial build-start parser in a different order:
    	// tile_sche first, then tiles, resource and build.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(Tutorial2TileTouchResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // 町スケジュール情報(SSvTownTileSchedule.protocol)
        ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref relationalListBuilder);
        yield return null;

        // 配置チップリスト(SSvTownTileInfo.protocol)
        ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref relationalListBuilder);
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        yield return null;

        // 施設リスト(SSvTownBuildInfo.protocol)
        ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref relationalListBuilder);
        yield return null;

        // Enumeration ends after five parse steps.
        yield break;
    }

    /// <summary>
    /// チュートリアル2 街データ取得 レスポンス構造(Tutorial2TownResponse)
    /// </summary>
    public static IEnumerator ParseClass_Tutorial2TownResponse(Dictionary<string, object> dictionary, Tutorial2TownResponse target)
    {
    	// Nine steps. server_tm is read as a long, and roads again with the long array helper, as
    	// in the visit parsers.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(Tutorial2TownResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // 施設リスト(SSvTownBuildInfo.protocol)
        ParseStructArray_SSvTownBuildInfo(dictionary, "build", ref target.build, ref relationalListBuilder);
        yield return null;

        // 配置チップリスト(SSvTownTileInfo.protocol)
        ParseStructArray_SSvTownTileInfo(dictionary, "tiles", ref target.tiles, ref relationalListBuilder);
        yield return null;

        // 国ID
        ParseInt(dictionary, "nation_id", ref target.nation_id, ref relationalListBuilder);
        yield return null;

        // 町スケジュール情報(SSvTownTileSchedule.protocol)
        ParseStruct_SSvTownTileSchedule(dictionary, "tile_sche", ref target.tile_sche, ref relationalListBuilder);
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        yield return null;

        // サーバー現在時刻
        ParseLong(dictionary, "server_tm", ref target.server_tm, ref relationalListBuilder);
        // server_tm is one long taken as sent. No conversion or adjustment happens in this method.
        yield return null;

        // 拡張エリア(SSvTownExtensionArea.protocol)
        ParseStructArray_SSvTownExtensionArea(dictionary, "areas", ref target.areas, ref relationalListBuilder);
        yield return null;

        // 道路リスト
        ParseLongArray(dictionary, "roads", ref target.roads, ref relationalListBuilder);
        yield return null;

        // The tenth MoveNext reaches here after areas and roads.
        yield break;
    }

    /// <summary>
    /// Monsterユニット 情報削除 レスポンス構造(MonsterDeleteResponse)
    /// </summary>
    public static IEnumerator ParseClass_MonsterDeleteResponse(Dictionary<string, object> dictionary, MonsterDeleteResponse target)
    {
    	// Four steps: base fields, the deleted id, resource and one updated pilot.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(MonsterDeleteResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // 削除対象固有ID
        ParseLong(dictionary, "delete_uniq_id", ref target.delete_uniq_id, ref relationalListBuilder);
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        yield return null;

        // 戦闘力アップ-Monsterの情報更新(SSvPilot.protocol)
        ParseStruct_SSvPilot(dictionary, "update_pilot", ref target.update_pilot, ref relationalListBuilder);
        // update_pilot is a single SSvPilot struct, not an array as in the unit parsers, so it
        // uses ParseStruct_SSvPilot.
        yield return null;

        yield break;
    }

    /// <summary>
    /// Monster Lock レスポンス構造(MonsterLockResponse)
    /// </summary>
    public static IEnumerator ParseClass_MonsterLockResponse(Dictionary<string, object> dictionary, MonsterLockResponse target)
    {
    	// Four steps. The id, the lock flag and the view state each get their own suspension
    	// point.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(MonsterLockResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // ロックしたMonsterの固有ID
        ParseLong(dictionary, "uniq_id", ref target.uniq_id, ref relationalListBuilder);
        yield return null;

        // ロック状態 1:ロック、 0:ロック解除
        ParseInt(dictionary, "lock_flag", ref target.lock_flag, ref relationalListBuilder);
        // lock_flag and view_state are plain ints, and the values listed in the comments above are
        // not checked here, so any int sent is stored.
        yield return null;

        // 反映が期待される表示状態 1=HOME 2=編成 3=ストア
        ParseInt(dictionary, "view_state", ref target.view_state, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Monsterユニット ストア レスポンス構造(MonsterStoreResponse)
    /// </summary>
    public static IEnumerator ParseClass_MonsterStoreResponse(Dictionary<string, object> dictionary, MonsterStoreResponse target)
    {
    	// Two steps: base fields and the single store_uniq_id long.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(MonsterStoreResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // ストアボックスから取得したMonsterの固有ID
        ParseLong(dictionary, "store_uniq_id", ref target.store_uniq_id, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Monster ユニット配置セットアップのみ レスポンス構造(MonsterUnitActiveSelectResponse)
    /// </summary>
    public static IEnumerator ParseClass_MonsterUnitActiveSelectResponse(Dictionary<string, object> dictionary, MonsterUnitActiveSelectResponse target)
    {
    	// Seven steps. The keys here carry a unit_ prefix (unit_monster_list, unit_pilot_list,
    	// unit_supporter_list), unlike the monster_list, pilot_list and supporter_list keys of the
    	// set and clear parsers, so the two groups use different key strings.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(MonsterUnitActiveSelectResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // ユニット編成データ(SSvFieldMapOwnUnitInfo.protocol)
        ParseStructArray_SSvFieldMapOwnUnitInfo(dictionary, "own_unit_list", ref target.own_unit_list, ref relationalListBuilder);
        // own_unit_list is read as an SSvFieldMapOwnUnitInfo array, a struct type no other parser
        // here uses.
        yield return null;

        // MSモンスターリスト(SSvMobileSuit.protocol)
        ParseStructArray_SSvMobileSuit(dictionary, "unit_monster_list", ref target.unit_monster_list, ref relationalListBuilder);
        yield return null;

        // パイロットリスト(SSvPilot.protocol)
        ParseStructArray_SSvPilot(dictionary, "unit_pilot_list", ref target.unit_pilot_list, ref relationalListBuilder);
        yield return null;

        // サポーターリスト(SSvSupporter.protocol)
        ParseStructArray_SSvSupporter(dictionary, "unit_supporter_list", ref target.unit_supporter_list, ref relationalListBuilder);
        yield return null;

        // ユニット編成リスト(SSvUnitField.protocol)
        ParseStructArray_SSvUnitField(dictionary, "unit_field", ref target.unit_field, ref relationalListBuilder);
        // unit_field is read as an SSvUnitField array, separate from the SSvUnit lists of the
        // other unit parsers.
        yield return null;

        // ユニットアクティブ数の上限値
        ParseInt(dictionary, "unit_active_max", ref target.unit_active_max, ref relationalListBuilder);
        // unit_active_max is the last step, so it is set only after all five lists.
        yield return null;

        yield break;
    }

    /// <summary>
    /// Monster ユニット配置セットアップのみ レスポンス構造(MonsterUnitActiveSetResponse)
    /// </summary>
    public static IEnumerator ParseClass_MonsterUnitActiveSetResponse(Dictionary<string, object> dictionary, MonsterUnitActiveSetResponse target)
    {
    	// Five steps with the four list keys monster_list, pilot_list, unit_list and
    	// supporter_list. The unit clear, unit set, pilot monster clear and pilot monster set
    	// parsers read the same keys in the same order.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(MonsterUnitActiveSetResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // MSモンスターリスト(SSvMobileSuit.protocol)
        ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref relationalListBuilder);
        yield return null;

        // パイロットリスト(SSvPilot.protocol)
        ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref relationalListBuilder);
        yield return null;

        // ユニットリスト(SSvUnit.protocol)
        ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref relationalListBuilder);
        yield return null;

        // サポーターリスト(SSvSupporter.protocol)
        ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Monster ユニット配置 初期化のみ レスポンス構造(MonsterUnitClearResponse)
    /// </summary>
    public static IEnumerator ParseClass_MonsterUnitClearResponse(Dictionary<string, object> dictionary, MonsterUnitClearResponse target)
    {
    	// Same key sequence as the active-set parser. Only the target type differs.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(MonsterUnitClearResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // MSモンスターリスト(SSvMobileSuit.protocol)
        ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref relationalListBuilder);
        yield return null;

        // パイロットリスト(SSvPilot.protocol)
        ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref relationalListBuilder);
        yield return null;

        // ユニットリスト(SSvUnit.protocol)
        ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref relationalListBuilder);
        yield return null;

        // サポーターリスト(SSvSupporter.protocol)
        ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Monster ユニット アクティブ状態変更 レスポンス構造(MonsterUnitFieldChangeResponse)
    /// </summary>
    public static IEnumerator ParseClass_MonsterUnitFieldChangeResponse(Dictionary<string, object> dictionary, MonsterUnitFieldChangeResponse target)
    {
    	// Two steps: base fields and unit_list only, the same shape as the name-set parser.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(MonsterUnitFieldChangeResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // ユニットリスト(SSvUnit.protocol)
        ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Monster デフォルトユニット名称変更 レスポンス構造(MonsterUnitNameSetResponse)
    /// </summary>
    public static IEnumerator ParseClass_MonsterUnitNameSetResponse(Dictionary<string, object> dictionary, MonsterUnitNameSetResponse target)
    {
    	// Same two steps as the field-change parser. unit_list is the only payload key.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(MonsterUnitNameSetResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // ユニットリスト(SSvUnit.protocol)
        ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Monster ユニット配置セットアップ レスポンス構造(MonsterUnitSetResponse)
    /// </summary>
    public static IEnumerator ParseClass_MonsterUnitSetResponse(Dictionary<string, object> dictionary, MonsterUnitSetResponse target)
    {
    	// Same four list keys and order as the active-set and clear parsers, for five suspension
    	// points.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(MonsterUnitSetResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // MSモンスターリスト(SSvMobileSuit.protocol)
        ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref relationalListBuilder);
        yield return null;

        // パイロットリスト(SSvPilot.protocol)
        ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref relationalListBuilder);
        yield return null;

        // ユニットリスト(SSvUnit.protocol)
        ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref relationalListBuilder);
        yield return null;

        // サポーターリスト(SSvSupporter.protocol)
        ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Pilot 情報削除 レスポンス構造(PilotDeleteResponse)
    /// </summary>
    public static IEnumerator ParseClass_PilotDeleteResponse(Dictionary<string, object> dictionary, PilotDeleteResponse target)
    {
    	// Three steps. It matches the Monster delete parser minus update_pilot.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(PilotDeleteResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // 削除対象固有ID
        ParseLong(dictionary, "delete_uniq_id", ref target.delete_uniq_id, ref relationalListBuilder);
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Pilot Lock レスポンス構造(PilotLockResponse)
    /// </summary>
    public static IEnumerator ParseClass_PilotLockResponse(Dictionary<string, object> dictionary, PilotLockResponse target)
    {
    	// Same four steps and keys as the Monster lock parser. lock_flag and view_state are again
    	// stored without a range check.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(PilotLockResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // ロックしたPilotの固有ID
        ParseLong(dictionary, "uniq_id", ref target.uniq_id, ref relationalListBuilder);
        yield return null;

        // ロック状態 1:ロック、 0:ロック解除
        ParseInt(dictionary, "lock_flag", ref target.lock_flag, ref relationalListBuilder);
        yield return null;

        // 反映が期待される表示状態 1=HOME 2=編成 3=ストア
        ParseInt(dictionary, "view_state", ref target.view_state, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Pilot Monsterクリア レスポンス構造(PilotMonsterClearResponse)
    /// </summary>
    public static IEnumerator ParseClass_PilotMonsterClearResponse(Dictionary<string, object> dictionary, PilotMonsterClearResponse target)
    {
    	// Same four list keys as the Monster unit set and clear parsers, in the same order.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(PilotMonsterClearResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // MSモンスターリスト(SSvMobileSuit.protocol)
        ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref relationalListBuilder);
        yield return null;

        // パイロットリスト(SSvPilot.protocol)
        ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref relationalListBuilder);
        yield return null;

        // ユニットリスト(SSvUnit.protocol)
        ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref relationalListBuilder);
        yield return null;

        // サポーターリスト(SSvSupporter.protocol)
        ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Pilot Monsterセット レスポンス構造(PilotMonsterSetResponse)
    /// </summary>
    public static IEnumerator ParseClass_PilotMonsterSetResponse(Dictionary<string, object> dictionary, PilotMonsterSetResponse target)
    {
    	// Same key sequence as the pilot monster clear parser.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(PilotMonsterSetResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // MSモンスターリスト(SSvMobileSuit.protocol)
        ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref relationalListBuilder);
        yield return null;

        // パイロットリスト(SSvPilot.protocol)
        ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref relationalListBuilder);
        yield return null;

        // ユニットリスト(SSvUnit.protocol)
        ParseStructArray_SSvUnit(dictionary, "unit_list", ref target.unit_list, ref relationalListBuilder);
        yield return null;

        // サポーターリスト(SSvSupporter.protocol)
        ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Pilot ストア レスポンス構造(PilotStoreResponse)
    /// </summary>
    public static IEnumerator ParseClass_PilotStoreResponse(Dictionary<string, object> dictionary, PilotStoreResponse target)
    {
    	// Two steps: base fields and store_uniq_id, like the Monster and Supporter store parsers.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(PilotStoreResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // ストアボックスから取得したPilotの固有ID
        ParseLong(dictionary, "store_uniq_id", ref target.store_uniq_id, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Monsterユニット 修理 レスポンス構造(RecoveryMonsterResponse)
    /// </summary>
    public static IEnumerator ParseClass_RecoveryMonsterResponse(Dictionary<string, object> dictionary, RecoveryMonsterResponse target)
    {
    	// Three steps. monster is one SSvMobileSuit struct read through ParseStruct_SSvMobileSuit,
    	// whereas the unit parsers above read MobileSuit data as arrays.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(RecoveryMonsterResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // 修理が行われたMonsterの情報(SSvMobileSuit.protocol)
        ParseStruct_SSvMobileSuit(dictionary, "monster", ref target.monster, ref relationalListBuilder);
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Supporter 情報削除 レスポンス構造(SupporterDeleteResponse)
    /// </summary>
    public static IEnumerator ParseClass_SupporterDeleteResponse(Dictionary<string, object> dictionary, SupporterDeleteResponse target)
    {
    	// Three steps, the same keys as the Pilot delete parser.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(SupporterDeleteResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // 削除対象固有ID
        ParseLong(dictionary, "delete_uniq_id", ref target.delete_uniq_id, ref relationalListBuilder);
        yield return null;

        // リソース(SSvResourceInfo.protocol)
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Supporter Lock レスポンス構造(SupporterLockResponse)
    /// </summary>
    public static IEnumerator ParseClass_SupporterLockResponse(Dictionary<string, object> dictionary, SupporterLockResponse target)
    {
    	// Same four steps and keys as the Monster and Pilot lock parsers.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(SupporterLockResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // ロックしたSupporterの固有ID
        ParseLong(dictionary, "uniq_id", ref target.uniq_id, ref relationalListBuilder);
        yield return null;

        // ロック状態 1:ロック、 0:ロック解除
        ParseInt(dictionary, "lock_flag", ref target.lock_flag, ref relationalListBuilder);
        yield return null;

        // 反映が期待される表示状態 1=HOME 2=編成 3=ストア
        ParseInt(dictionary, "view_state", ref target.view_state, ref relationalListBuilder);
        yield return null;

        yield break;
    }

    /// <summary>
    /// Supporter ストア レスポンス構造(SupporterStoreResponse)
    /// </summary>
    public static IEnumerator ParseClass_SupporterStoreResponse(Dictionary<string, object> dictionary, SupporterStoreResponse target)
    {
    	// Two steps: base fields and store_uniq_id.
    	System.Text.StringBuilder relationalListBuilder = new System.Text.StringBuilder();
        //	レスポンスパース処理(SupporterStoreResponse.protocol)
        ParseClass_ServerWebResponse(dictionary, target, ref relationalListBuilder);
        yield return null;

        // ストアボックスから取得したSupporterの固有ID
        ParseLong(dictionary, "store_uniq_id", ref target.store_uniq_id, ref relationalListBuilder);
        yield return null;

        // The third MoveNext reaches here and returns false.
        yield break;
    }
}
