/*
 * Converts already-decoded server response dictionaries into typed response objects for the
 * friend, gacha and inventory endpoints, with one static coroutine per response type. Each
 * coroutine first fills the base fields through ParseClass_ServerWebResponse, then reads its own
 * keys one at a time. Each field is passed by ref to a type-specific helper (ParseInt,
 * ParseString, ParseStruct_*, ParseStructArray_*), along with one StringBuilder created at the
 * start of that coroutine. A yield return null follows every step, so the target is only partly
 * filled until the enumerator has run to its end. Nothing is returned, and results exist only in
 * the target passed in, so callers must drive the enumerator to completion before reading that
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


public partial class ServerResponseParseHelper
{
	
	/// <summary>
	/// パースヘルパーコルーチン(FriendMessageInfoResponse)
	/// </summary>
	public static IEnumerator ParseClass_FriendMessageInfoResponse(Dictionary<string, object> dictionary, FriendMessageInfoResponse target)
	{
        // Every coroutine here starts the same way. One StringBuilder is created per call and
        // passed by ref to every helper in that call, so all field parses of one response share a
        // single buffer instead of one buffer per field.
        StringBuilder error_message = new StringBuilder();
        // The fields common to all server responses are filled before any endpoint-specific key.
        // The target reference is handed over as-is, so the helper writes into the same object the
        // caller holds.
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        // The yield after each step splits the parse into separate iterations. When run through
        // StartCoroutine, each iteration resumes a frame later, so this two-step parse spans at
        // least two frames.
        yield return null;

        // The field itself is passed by ref, so the helper writes straight into the target's
        // storage instead of returning a value. After this step the next MoveNext ends the
        // enumerator.
        ParseStruct_SSvFriendInfo(dictionary, "friend_info", ref target.friend_info, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(FriendNotificationResponse)
	/// </summary>
	public static IEnumerator ParseClass_FriendNotificationResponse(Dictionary<string, object> dictionary, FriendNotificationResponse target)
	{
        // This coroutine has nine steps: the base fields plus eight keys, each followed by a
        // yield. FriendRequestResponse reads the same sequence, differing only in the key of its
        // friend array.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        // Each key is looked up on its own in the dictionary. The order of these calls decides
        // only in which iteration a field becomes available, not what value it gets.
        ParseInt(dictionary, "max_friend_num", ref target.max_friend_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "friend_num", ref target.friend_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "notification_num", ref target.notification_num, ref error_message);
        yield return null;

        // notification_num and req_num are separate integers read from separate keys. Nothing here
        // relates them to the length of the array parsed next.
        ParseInt(dictionary, "req_num", ref target.req_num, ref error_message);
        yield return null;

        // This is the only key that differs from the friend request coroutine. Here the friend
        // array is read from "notification_list" into notification_list.
        ParseStructArray_SSvFriendInfo(dictionary, "notification_list", ref target.notification_list, ref error_message);
        yield return null;

        // world_id is a single integer, while world_list, read two steps later, is an array of
        // world entries. This coroutine does not link or compare the two.
        ParseInt(dictionary, "world_id", ref target.world_id, ref error_message);
        yield return null;

        ParseStructArray_SSvFriendWorld(dictionary, "world_list", ref target.world_list, ref error_message);
        yield return null;

        // skit is the final field to be filled, so it stays unset until the ninth iteration has
        // run.
        ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(FriendPointResponse)
	/// </summary>
	public static IEnumerator ParseClass_FriendPointResponse(Dictionary<string, object> dictionary, FriendPointResponse target)
	{
        // This coroutine has four iterations: the base fields, then three plain integers. No
        // nested objects or arrays are involved.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseInt(dictionary, "friend_num", ref target.friend_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "friend_max_num", ref target.friend_max_num, ref error_message);
        yield return null;

        // friend_point is read last. A caller reading it before the enumerator finishes sees
        // whatever value the field held beforehand.
        ParseInt(dictionary, "friend_point", ref target.friend_point, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(FriendProfileResponse)
	/// </summary>
	public static IEnumerator ParseClass_FriendProfileResponse(Dictionary<string, object> dictionary, FriendProfileResponse target)
	{
        // This coroutine has two steps: the base fields, then one nested profile object read from
        // the "profile" key.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseStruct_SSvFriendProfile(dictionary, "profile", ref target.profile, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(FriendReqAcceptConfirmResponse)
	/// </summary>
	public static IEnumerator ParseClass_FriendReqAcceptConfirmResponse(Dictionary<string, object> dictionary, FriendReqAcceptConfirmResponse target)
	{
        // The response carries only the base fields, so one yield follows and the enumerator
        // completes on its second MoveNext. FriendReqCancel, FriendReqMsgConfirm and
        // FriendSendMessage have this same single-step shape.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(FriendReqCancelResponse)
	/// </summary>
	public static IEnumerator ParseClass_FriendReqCancelResponse(Dictionary<string, object> dictionary, FriendReqCancelResponse target)
	{
        // This has the same single-step shape as the accept-confirm coroutine: base fields, then
        // one yield.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(FriendReqMessageResponse)
	/// </summary>
	public static IEnumerator ParseClass_FriendReqMessageResponse(Dictionary<string, object> dictionary, FriendReqMessageResponse target)
	{
        // This coroutine has three steps: the base fields, a string from "friend_code", then a
        // nested friend record from "friend_info".
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        // ParseString is the only non-integer scalar helper used here. Like the others, it gets
        // the field by ref, so the string on the target is replaced in place.
        ParseString(dictionary, "friend_code", ref target.friend_code, ref error_message);
        yield return null;

        ParseStruct_SSvFriendInfo(dictionary, "friend_info", ref target.friend_info, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(FriendReqMsgConfirmResponse)
	/// </summary>
	public static IEnumerator ParseClass_FriendReqMsgConfirmResponse(Dictionary<string, object> dictionary, FriendReqMsgConfirmResponse target)
	{
        // This response also carries only the base fields and finishes after one yield.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(FriendRequestResponse)
	/// </summary>
	public static IEnumerator ParseClass_FriendRequestResponse(Dictionary<string, object> dictionary, FriendRequestResponse target)
	{
        // This follows the friend notification coroutine key for key, except that the friend array
        // comes from "request_list" into request_list. The two sequences are written out
        // separately, so editing one does not change the other.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseInt(dictionary, "max_friend_num", ref target.max_friend_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "friend_num", ref target.friend_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "notification_num", ref target.notification_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "req_num", ref target.req_num, ref error_message);
        yield return null;

        // The request list uses the same friend-info array helper as notification_list, so both
        // arrays hold elements of the same type.
        ParseStructArray_SSvFriendInfo(dictionary, "request_list", ref target.request_list, ref error_message);
        yield return null;

        ParseInt(dictionary, "world_id", ref target.world_id, ref error_message);
        yield return null;

        ParseStructArray_SSvFriendWorld(dictionary, "world_list", ref target.world_list, ref error_message);
        yield return null;

        ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(FriendSendMessageResponse)
	/// </summary>
	public static IEnumerator ParseClass_FriendSendMessageResponse(Dictionary<string, object> dictionary, FriendSendMessageResponse target)
	{
        // This response carries only the base fields and finishes after one yield.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(GachaResponse)
	/// </summary>
	public static IEnumerator ParseClass_GachaResponse(Dictionary<string, object> dictionary, GachaResponse target)
	{
        // This coroutine has twelve steps: the base fields, six counters, packs, resource and
        // three recommendation arrays. Tutorial2GachaResponse reads exactly the same keys in the
        // same order.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        // The six counters are now/max pairs for monsters, supporters and pilots. Each value is
        // read in its own iteration, so a pair is consistent only after both of its steps have
        // run.
        ParseInt(dictionary, "monster_now", ref target.monster_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "monster_max", ref target.monster_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "supporter_now", ref target.supporter_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "pilot_now", ref target.pilot_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref error_message);
        yield return null;

        // The whole pack array is parsed in one step, however many elements it holds. A longer
        // array therefore makes that one iteration heavier rather than adding yields.
        ParseStructArray_SSvGachaPack(dictionary, "packs", ref target.packs, ref error_message);
        yield return null;

        // resource is a single nested object, parsed between the pack array and the recommendation
        // arrays.
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref error_message);
        yield return null;

        // The recommendation arrays come in the order mobile suit, pilot, supporter. This differs
        // from the monster, supporter, pilot order of the counters above, but only the iteration
        // in which each field is set depends on it.
        ParseStructArray_SSvMobileSuit(dictionary, "recommend_monster_list", ref target.recommend_monster_list, ref error_message);
        yield return null;

        ParseStructArray_SSvPilot(dictionary, "recommend_pilot_list", ref target.recommend_pilot_list, ref error_message);
        yield return null;

        ParseStructArray_SSvSupporter(dictionary, "recommend_supporter_list", ref target.recommend_supporter_list, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(GachaBoxResetResponse)
	/// </summary>
	public static IEnumerator ParseClass_GachaBoxResetResponse(Dictionary<string, object> dictionary, GachaBoxResetResponse target)
	{
        // This coroutine has two steps: the base fields, then a single pack object from the "pack"
        // key.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseStruct_SSvGachaPack(dictionary, "pack", ref target.pack, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(GachaExecResponse)
	/// </summary>
	public static IEnumerator ParseClass_GachaExecResponse(Dictionary<string, object> dictionary, GachaExecResponse target)
	{
        // This coroutine has twelve steps, the same key sequence as Tutorial2GachaExecResponse.
        // They are three integers, resource, one pack, a pack array, three result arrays, the
        // order list and the other-prize list.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        // id, is_use_present_box and next_multi_num are all read with ParseInt, so each lands in
        // an integer field, one iteration apiece.
        ParseInt(dictionary, "id", ref target.id, ref error_message);
        yield return null;

        ParseInt(dictionary, "is_use_present_box", ref target.is_use_present_box, ref error_message);
        yield return null;

        ParseInt(dictionary, "next_multi_num", ref target.next_multi_num, ref error_message);
        yield return null;

        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref error_message);
        yield return null;

        // "pack" (one object) and "packs" (an array) are read with different helpers into separate
        // fields. Neither is derived from the other here.
        ParseStruct_SSvGachaPack(dictionary, "pack", ref target.pack, ref error_message);
        yield return null;

        ParseStructArray_SSvGachaPack(dictionary, "packs", ref target.packs, ref error_message);
        yield return null;

        // The three result arrays are read in the order monster, supporter, pilot, one iteration
        // each.
        ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref error_message);
        yield return null;

        ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref error_message);
        yield return null;

        ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref error_message);
        yield return null;

        // order_list uses the gacha order element helper and other_list the gacha prize helper.
        // GachaListResponse reads its "other_list" key with the lineup prize helper instead, so
        // the element type behind that key depends on which response is being parsed.
        ParseStructArray_SSvGachaOrder(dictionary, "order_list", ref target.order_list, ref error_message);
        yield return null;

        ParseStructArray_SSvGachaPrize(dictionary, "other_list", ref target.other_list, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(GachaHistoryListResponse)
	/// </summary>
	public static IEnumerator ParseClass_GachaHistoryListResponse(Dictionary<string, object> dictionary, GachaHistoryListResponse target)
	{
        // This coroutine has five steps: three paging integers, then the history array.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        // cur_page, max_page and total_num are stored as given. This coroutine does not relate
        // them to each other or to the length of history.
        ParseInt(dictionary, "cur_page", ref target.cur_page, ref error_message);
        yield return null;

        ParseInt(dictionary, "max_page", ref target.max_page, ref error_message);
        yield return null;

        ParseInt(dictionary, "total_num", ref target.total_num, ref error_message);
        yield return null;

        ParseStructArray_SSvGachaHistory(dictionary, "history", ref target.history, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(GachaListResponse)
	/// </summary>
	public static IEnumerator ParseClass_GachaListResponse(Dictionary<string, object> dictionary, GachaListResponse target)
	{
        // This coroutine has six steps: the base fields, then five arrays and no scalar fields.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref error_message);
        yield return null;

        ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref error_message);
        yield return null;

        ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref error_message);
        yield return null;

        // remain_list and other_list use the gacha remain and lineup prize element helpers, which
        // are distinct from the order and prize helpers in the exec responses.
        ParseStructArray_SSvGachaRemain(dictionary, "remain_list", ref target.remain_list, ref error_message);
        yield return null;

        ParseStructArray_SSvGachaLineupPrize(dictionary, "other_list", ref target.other_list, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(Tutorial2GachaResponse)
	/// </summary>
	public static IEnumerator ParseClass_Tutorial2GachaResponse(Dictionary<string, object> dictionary, Tutorial2GachaResponse target)
	{
        // The key sequence is identical to GachaResponse, with twelve steps and the same helpers
        // in the same order. A change to one of the two sequences must be repeated in the other to
        // keep them matching.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseInt(dictionary, "monster_now", ref target.monster_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "monster_max", ref target.monster_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "supporter_now", ref target.supporter_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "pilot_now", ref target.pilot_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref error_message);
        yield return null;

        // As in GachaResponse, packs and resource come after all six counters.
        ParseStructArray_SSvGachaPack(dictionary, "packs", ref target.packs, ref error_message);
        yield return null;

        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref error_message);
        yield return null;

        ParseStructArray_SSvMobileSuit(dictionary, "recommend_monster_list", ref target.recommend_monster_list, ref error_message);
        yield return null;

        ParseStructArray_SSvPilot(dictionary, "recommend_pilot_list", ref target.recommend_pilot_list, ref error_message);
        yield return null;

        ParseStructArray_SSvSupporter(dictionary, "recommend_supporter_list", ref target.recommend_supporter_list, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(Tutorial2GachaExecResponse)
	/// </summary>
	public static IEnumerator ParseClass_Tutorial2GachaExecResponse(Dictionary<string, object> dictionary, Tutorial2GachaExecResponse target)
	{
        // The key sequence is identical to GachaExecResponse, with twelve steps using the same
        // helpers in the same order.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseInt(dictionary, "id", ref target.id, ref error_message);
        yield return null;

        ParseInt(dictionary, "is_use_present_box", ref target.is_use_present_box, ref error_message);
        yield return null;

        ParseInt(dictionary, "next_multi_num", ref target.next_multi_num, ref error_message);
        yield return null;

        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref error_message);
        yield return null;

        // A single pack and a pack array are again read into separate fields, one after the other.
        ParseStruct_SSvGachaPack(dictionary, "pack", ref target.pack, ref error_message);
        yield return null;

        ParseStructArray_SSvGachaPack(dictionary, "packs", ref target.packs, ref error_message);
        yield return null;

        ParseStructArray_SSvMobileSuit(dictionary, "monster_list", ref target.monster_list, ref error_message);
        yield return null;

        ParseStructArray_SSvSupporter(dictionary, "supporter_list", ref target.supporter_list, ref error_message);
        yield return null;

        ParseStructArray_SSvPilot(dictionary, "pilot_list", ref target.pilot_list, ref error_message);
        yield return null;

        // order_list and other_list are the last two steps, parsed with the order and prize
        // element helpers.
        ParseStructArray_SSvGachaOrder(dictionary, "order_list", ref target.order_list, ref error_message);
        yield return null;

        ParseStructArray_SSvGachaPrize(dictionary, "other_list", ref target.other_list, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(InventoryDepotCardReceiveResponse)
	/// </summary>
	public static IEnumerator ParseClass_InventoryDepotCardReceiveResponse(Dictionary<string, object> dictionary, InventoryDepotCardReceiveResponse target)
	{
        // This coroutine has ten steps: the card object first, then eight integers.
        // InventoryDepotCardViewResponse reads identical keys in identical order.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseStruct_SSvInventoryCard(dictionary, "card", ref target.card, ref error_message);
        yield return null;

        // These counters come in the order monster, pilot, supporter, unlike the gacha responses.
        // The dictionary lookups are by key, so only the iteration in which each is set differs.
        ParseInt(dictionary, "monster_now", ref target.monster_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "monster_max", ref target.monster_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "pilot_now", ref target.pilot_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "supporter_now", ref target.supporter_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref error_message);
        yield return null;

        // card_cur_num and card_max_num are the final pair, so both are set only after the last
        // two iterations.
        ParseInt(dictionary, "card_cur_num", ref target.card_cur_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "card_max_num", ref target.card_max_num, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(InventoryDepotCardViewResponse)
	/// </summary>
	public static IEnumerator ParseClass_InventoryDepotCardViewResponse(Dictionary<string, object> dictionary, InventoryDepotCardViewResponse target)
	{
        // This has the same ten-step sequence as the card receive coroutine: card object, three
        // now/max pairs, then the card counts.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseStruct_SSvInventoryCard(dictionary, "card", ref target.card, ref error_message);
        yield return null;

        ParseInt(dictionary, "monster_now", ref target.monster_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "monster_max", ref target.monster_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "pilot_now", ref target.pilot_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "supporter_now", ref target.supporter_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "card_cur_num", ref target.card_cur_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "card_max_num", ref target.card_max_num, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(InventoryDepotTownTileSellResponse)
	/// </summary>
	public static IEnumerator ParseClass_InventoryDepotTownTileSellResponse(Dictionary<string, object> dictionary, InventoryDepotTownTileSellResponse target)
	{
        // This coroutine has five steps: filter and two paging integers, then the facility record
        // from "towntile".
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        // filter is read only here. The town tile view coroutine goes straight to the paging
        // fields.
        ParseInt(dictionary, "filter", ref target.filter, ref error_message);
        yield return null;

        ParseInt(dictionary, "cur_page", ref target.cur_page, ref error_message);
        yield return null;

        ParseInt(dictionary, "max_page", ref target.max_page, ref error_message);
        yield return null;

        ParseStruct_SSvInventoryFacility(dictionary, "towntile", ref target.towntile, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(InventoryDepotTownTileViewResponse)
	/// </summary>
	public static IEnumerator ParseClass_InventoryDepotTownTileViewResponse(Dictionary<string, object> dictionary, InventoryDepotTownTileViewResponse target)
	{
        // This coroutine has six steps: paging integers, the facility record, then the card
        // counts.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseInt(dictionary, "cur_page", ref target.cur_page, ref error_message);
        yield return null;

        ParseInt(dictionary, "max_page", ref target.max_page, ref error_message);
        yield return null;

        ParseStruct_SSvInventoryFacility(dictionary, "towntile", ref target.towntile, ref error_message);
        yield return null;

        // The card counts follow the facility record, as in the user item view coroutine.
        ParseInt(dictionary, "card_cur_num", ref target.card_cur_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "card_max_num", ref target.card_max_num, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(InventoryDepotUserItemViewResponse)
	/// </summary>
	public static IEnumerator ParseClass_InventoryDepotUserItemViewResponse(Dictionary<string, object> dictionary, InventoryDepotUserItemViewResponse target)
	{
        // This coroutine has six steps. It has the same shape as the town tile view, except that
        // the nested record is a store entry read from "consume".
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseInt(dictionary, "cur_page", ref target.cur_page, ref error_message);
        yield return null;

        ParseInt(dictionary, "max_page", ref target.max_page, ref error_message);
        yield return null;

        // The store-entry helper fills consume in one step, between the paging fields and the card
        // counts.
        ParseStruct_SSvInventoryStore(dictionary, "consume", ref target.consume, ref error_message);
        yield return null;

        ParseInt(dictionary, "card_cur_num", ref target.card_cur_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "card_max_num", ref target.card_max_num, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(InventoryPresentBoxAccountHistoryViewResponse)
	/// </summary>
	public static IEnumerator ParseClass_InventoryPresentBoxAccountHistoryViewResponse(Dictionary<string, object> dictionary, InventoryPresentBoxAccountHistoryViewResponse target)
	{
        // This coroutine has six steps. The world history coroutine reads the same five keys, in
        // the same order, with the same helpers.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseInt(dictionary, "total_num", ref target.total_num, ref error_message);
        yield return null;

        // filter_world sits between total_num and the paging pair. Each is its own iteration.
        ParseInt(dictionary, "filter_world", ref target.filter_world, ref error_message);
        yield return null;

        ParseInt(dictionary, "page", ref target.page, ref error_message);
        yield return null;

        ParseInt(dictionary, "page_max", ref target.page_max, ref error_message);
        yield return null;

        // The history array uses the history-item helper rather than the present-box item helper
        // used by the view and receive coroutines.
        ParseStructArray_SSvInventoryPresentboxHistoryItem(dictionary, "presents", ref target.presents, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(InventoryPresentBoxAccountReceiveResponse)
	/// </summary>
	public static IEnumerator ParseClass_InventoryPresentBoxAccountReceiveResponse(Dictionary<string, object> dictionary, InventoryPresentBoxAccountReceiveResponse target)
	{
        // This coroutine has nine steps: paging integers, the presents and navigation arrays, two
        // totals, then resource.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseInt(dictionary, "total_num", ref target.total_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "page", ref target.page, ref error_message);
        yield return null;

        ParseInt(dictionary, "page_max", ref target.page_max, ref error_message);
        yield return null;

        ParseStructArray_SSvInventoryPresentboxItem(dictionary, "presents", ref target.presents, ref error_message);
        yield return null;

        // navi_info is read right after presents, with its own element helper.
        ParseStructArray_SSvInventoryPresentboxItemNaviInfo(dictionary, "navi_info", ref target.navi_info, ref error_message);
        yield return null;

        // acount_total_num and world_total_num are separate totals read from separate keys.
        // Nothing here combines them.
        ParseInt(dictionary, "acount_total_num", ref target.acount_total_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "world_total_num", ref target.world_total_num, ref error_message);
        yield return null;

        // resource is parsed last, so it is the final field filled.
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(InventoryPresentBoxAccountViewResponse)
	/// </summary>
	public static IEnumerator ParseClass_InventoryPresentBoxAccountViewResponse(Dictionary<string, object> dictionary, InventoryPresentBoxAccountViewResponse target)
	{
        // This coroutine has seven steps: four integers, the presents array, then per-world tab
        // totals.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseInt(dictionary, "total_num", ref target.total_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "page", ref target.page, ref error_message);
        yield return null;

        ParseInt(dictionary, "page_max", ref target.page_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "acount_total_num", ref target.acount_total_num, ref error_message);
        yield return null;

        ParseStructArray_SSvInventoryPresentboxItem(dictionary, "presents", ref target.presents, ref error_message);
        yield return null;

        // world_total is an array parsed with the tab-info helper, not a single integer.
        ParseStructArray_SSvInventoryPresentboxTabInfo(dictionary, "world_total", ref target.world_total, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(InventoryPresentBoxWorldHistoryViewResponse)
	/// </summary>
	public static IEnumerator ParseClass_InventoryPresentBoxWorldHistoryViewResponse(Dictionary<string, object> dictionary, InventoryPresentBoxWorldHistoryViewResponse target)
	{
        // This has the same five keys and helpers as the account history coroutine, in the same
        // order.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseInt(dictionary, "total_num", ref target.total_num, ref error_message);
        yield return null;

        ParseInt(dictionary, "filter_world", ref target.filter_world, ref error_message);
        yield return null;

        ParseInt(dictionary, "page", ref target.page, ref error_message);
        yield return null;

        ParseInt(dictionary, "page_max", ref target.page_max, ref error_message);
        yield return null;

        // The history array again uses the history-item helper, so the element type matches the
        // account history response.
        ParseStructArray_SSvInventoryPresentboxHistoryItem(dictionary, "presents", ref target.presents, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(InventoryPresentBoxWorldReceiveResponse)
	/// </summary>
	public static IEnumerator ParseClass_InventoryPresentBoxWorldReceiveResponse(Dictionary<string, object> dictionary, InventoryPresentBoxWorldReceiveResponse target)
	{
        // This is the longest coroutine here, with twenty-one steps. The base fields are followed
        // by twenty keys covering paging, totals, arrays, the fail flag and message, six counters,
        // the view type and resource.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseInt(dictionary, "filter_world", ref target.filter_world, ref error_message);
        yield return null;

        ParseInt(dictionary, "page", ref target.page, ref error_message);
        yield return null;

        ParseInt(dictionary, "page_max", ref target.page_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "acount_total_num", ref target.acount_total_num, ref error_message);
        yield return null;

        // The arrays come in the order navi_info, world_total, presents, then the three info
        // arrays. Each array is parsed whole in one iteration.
        ParseStructArray_SSvInventoryPresentboxItemNaviInfo(dictionary, "navi_info", ref target.navi_info, ref error_message);
        yield return null;

        ParseStructArray_SSvInventoryPresentboxTabInfo(dictionary, "world_total", ref target.world_total, ref error_message);
        yield return null;

        ParseStructArray_SSvInventoryPresentboxItem(dictionary, "presents", ref target.presents, ref error_message);
        yield return null;

        // The monster, pilot and supporter info arrays each have their own element helper.
        ParseStructArray_SSvInventoryPresentboxMsInfo(dictionary, "monster_info", ref target.monster_info, ref error_message);
        yield return null;

        ParseStructArray_SSvInventoryPresentboxPilotInfo(dictionary, "pilot_info", ref target.pilot_info, ref error_message);
        yield return null;

        ParseStructArray_SSvInventoryPresentboxSupporterInfo(dictionary, "supporter_info", ref target.supporter_info, ref error_message);
        yield return null;

        // flag_fail (an integer) and fail_msg (a string) are read in consecutive iterations. A
        // reader between those two steps sees only one of them updated.
        ParseInt(dictionary, "flag_fail", ref target.flag_fail, ref error_message);
        yield return null;

        ParseString(dictionary, "fail_msg", ref target.fail_msg, ref error_message);
        yield return null;

        // The six now/max counters follow in monster, pilot, supporter order.
        ParseInt(dictionary, "monster_now", ref target.monster_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "monster_max", ref target.monster_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "pilot_now", ref target.pilot_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "supporter_now", ref target.supporter_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref error_message);
        yield return null;

        // viewtype_world comes just before resource, as the second-to-last step.
        ParseInt(dictionary, "viewtype_world", ref target.viewtype_world, ref error_message);
        yield return null;

        // resource is read last here. The world sell coroutine has no resource step at all.
        ParseStruct_SSvResourceInfo(dictionary, "resource", ref target.resource, ref error_message);
        yield return null;

	}
	
	/// <summary>
	/// パースヘルパーコルーチン(InventoryPresentBoxWorldSellResponse)
	/// </summary>
	public static IEnumerator ParseClass_InventoryPresentBoxWorldSellResponse(Dictionary<string, object> dictionary, InventoryPresentBoxWorldSellResponse target)
	{
        // This coroutine has seventeen steps. It uses the same keys as the world receive
        // coroutine, minus navi_info, flag_fail, fail_msg and resource.
        StringBuilder error_message = new StringBuilder();
        ParseClass_ServerWebResponse(dictionary, target, ref error_message);
        yield return null;

        ParseInt(dictionary, "filter_world", ref target.filter_world, ref error_message);
        yield return null;

        ParseInt(dictionary, "page", ref target.page, ref error_message);
        yield return null;

        ParseInt(dictionary, "page_max", ref target.page_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "acount_total_num", ref target.acount_total_num, ref error_message);
        yield return null;

        // world_total is read before presents, the same relative order as in the receive
        // coroutine.
        ParseStructArray_SSvInventoryPresentboxTabInfo(dictionary, "world_total", ref target.world_total, ref error_message);
        yield return null;

        ParseStructArray_SSvInventoryPresentboxItem(dictionary, "presents", ref target.presents, ref error_message);
        yield return null;

        // The three info arrays use the same element helpers as in the receive coroutine.
        ParseStructArray_SSvInventoryPresentboxMsInfo(dictionary, "monster_info", ref target.monster_info, ref error_message);
        yield return null;

        ParseStructArray_SSvInventoryPresentboxPilotInfo(dictionary, "pilot_info", ref target.pilot_info, ref error_message);
        yield return null;

        ParseStructArray_SSvInventoryPresentboxSupporterInfo(dictionary, "supporter_info", ref target.supporter_info, ref error_message);
        yield return null;

        // These counters also run in monster, pilot, supporter order, one per iteration.
        ParseInt(dictionary, "monster_now", ref target.monster_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "monster_max", ref target.monster_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "pilot_now", ref target.pilot_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "pilot_max", ref target.pilot_max, ref error_message);
        yield return null;

        ParseInt(dictionary, "supporter_now", ref target.supporter_now, ref error_message);
        yield return null;

        ParseInt(dictionary, "supporter_max", ref target.supporter_max, ref error_message);
        yield return null;

        // viewtype_world is the final step, so the enumerator ends on the next MoveNext.
        ParseInt(dictionary, "viewtype_world", ref target.viewtype_world, ref error_message);
        yield return null;

	}
	
}
