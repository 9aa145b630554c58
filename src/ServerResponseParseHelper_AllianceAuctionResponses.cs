/*
 * Converts decoded server replies, held as string-keyed dictionaries, into typed response objects
 * for alliance, auction, quick-battle, bingo and alliance board requests. Each method is an
 * iterator. It first fills the common fields through ParseClass_ServerWebResponse, then writes
 * each reply-specific key into a field of the target by reference, one key per step. A yield
 * return null follows every step, so the caller decides how far to advance at a time. Nothing runs
 * until the returned enumerator is advanced, and the target is only fully filled once the
 * enumerator finishes. Each method creates its own StringBuilder and passes it by ref to every
 * parse call it makes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
#region helpers

/// <summary>
/// Reads 31 alliance keys after the base fields. Every parse call is followed by a yield, so a full
/// run takes 32 steps. The first MoveNext parses the base fields, each later one parses one key,
/// and the 33rd MoveNext returns false. Run under Unity's StartCoroutine, each yield return null
/// waits one frame, so this reply is spread over 32 frames. A caller that reads the target before
/// the enumerator ends sees it partly filled.
/// </summary>
public static IEnumerator ParseClass_AllianceResponse( Dictionary<string, object> dictionary, AllianceResponse target )
{
	// One builder per call, local to this iterator. The same variable is handed by ref to every
	// parse call below, so all of them work on one shared instance for this reply and never on
	// another reply's.
	StringBuilder	errmsg = new StringBuilder();
	
	// The base fields are parsed before any reply-specific key, and the first yield comes right
	// after. Even a reply with no extra keys has its base data filled after one MoveNext.
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		// The string must match the dictionary key exactly. The ref argument must match the
		// field's declared type exactly, so the Parse variant chosen on each line (Int, Long,
		// String, Struct, StructArray) follows the type of that field on the target class.
		ParseInt( dictionary, "alliance_id", ref target.alliance_id, ref errmsg );	yield return null;
		ParseInt( dictionary, "alliance_role", ref target.alliance_role, ref errmsg );	yield return null;
		ParseString( dictionary, "comment", ref target.comment, ref errmsg );	yield return null;
		// The three donation values use ParseLong, so these fields are 64-bit. While the fields
		// stay long, swapping in ParseInt would not compile, because a ref argument cannot be
		// converted to another type.
		ParseLong( dictionary, "donation_next", ref target.donation_next, ref errmsg );	yield return null;
		ParseLong( dictionary, "donation_now", ref target.donation_now, ref errmsg );	yield return null;
		ParseLong( dictionary, "donation_prev", ref target.donation_prev, ref errmsg );	yield return null;
		ParseInt( dictionary, "dungeon_max", ref target.dungeon_max, ref errmsg );	yield return null;
		ParseInt( dictionary, "dungeon_num", ref target.dungeon_num, ref errmsg );	yield return null;
		ParseInt( dictionary, "enable_invitereq", ref target.enable_invitereq, ref errmsg );	yield return null;
		ParseString( dictionary, "enable_invitereq_msg", ref target.enable_invitereq_msg, ref errmsg );	yield return null;
		ParseInt( dictionary, "enable_joinreq", ref target.enable_joinreq, ref errmsg );	yield return null;
		ParseString( dictionary, "enable_joinreq_msg", ref target.enable_joinreq_msg, ref errmsg );	yield return null;
		ParseInt( dictionary, "exp_bonus_m100", ref target.exp_bonus_m100, ref errmsg );	yield return null;
		ParseInt( dictionary, "is_my_alliance", ref target.is_my_alliance, ref errmsg );	yield return null;
		ParseInt( dictionary, "is_recruit", ref target.is_recruit, ref errmsg );	yield return null;
		ParseInt( dictionary, "join_req_alliance_id", ref target.join_req_alliance_id, ref errmsg );	yield return null;
		ParseString( dictionary, "join_req_alliance_name", ref target.join_req_alliance_name, ref errmsg );	yield return null;
		ParseString( dictionary, "leader_name", ref target.leader_name, ref errmsg );	yield return null;
		ParseInt( dictionary, "leader_user_id", ref target.leader_user_id, ref errmsg );	yield return null;
		ParseInt( dictionary, "level", ref target.level, ref errmsg );	yield return null;
		ParseInt( dictionary, "material_bonus_m100", ref target.material_bonus_m100, ref errmsg );	yield return null;
		ParseInt( dictionary, "member_max", ref target.member_max, ref errmsg );	yield return null;
		ParseInt( dictionary, "member_num", ref target.member_num, ref errmsg );	yield return null;
		ParseString( dictionary, "name", ref target.name, ref errmsg );	yield return null;
		ParseInt( dictionary, "nation_id", ref target.nation_id, ref errmsg );	yield return null;
		ParseInt( dictionary, "rank", ref target.rank, ref errmsg );	yield return null;
		// A nested object goes to a struct-specific parser with the same key-plus-ref pattern. The
		// whole nested value counts as one step, however many fields it holds.
		ParseStruct_SSvAllianceResource( dictionary, "resource", ref target.resource, ref errmsg );	yield return null;
		ParseInt( dictionary, "score", ref target.score, ref errmsg );	yield return null;
		ParseInt( dictionary, "state", ref target.state, ref errmsg );	yield return null;
		// The skit value is parsed with its own struct parser. The same call appears in
		// ParseClass_BattleQuickRoomListResponse, so changing its type affects both replies.
		ParseStruct_SSvSkit( dictionary, "skit", ref target.skit, ref errmsg );	yield return null;
		ParseInt( dictionary, "flg_invite", ref target.flg_invite, ref errmsg );	yield return null;
	}
}
/// <summary>
/// This reply has no fields beyond the base ones, so the inner braces are empty. The iterator
/// yields once and returns false on its second MoveNext. Several replies below share this shape.
/// </summary>
public static IEnumerator ParseClass_AllianceCommentSetResponse( Dictionary<string, object> dictionary, AllianceCommentSetResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
/// <summary>
/// Both cur_al_level and new_al_level are stored exactly as received; this method does not compare
/// them.
/// </summary>
public static IEnumerator ParseClass_AllianceDonationResponse( Dictionary<string, object> dictionary, AllianceDonationResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseInt( dictionary, "alliance_id", ref target.alliance_id, ref errmsg );	yield return null;
		ParseInt( dictionary, "cur_al_level", ref target.cur_al_level, ref errmsg );	yield return null;
		ParseInt( dictionary, "new_al_level", ref target.new_al_level, ref errmsg );	yield return null;
		// The key "resource" is parsed here as SSvResourceInfo, while ParseClass_AllianceResponse
		// reads the same key as SSvAllianceResource. The same key name maps to different types
		// depending on which reply is being parsed.
		ParseStruct_SSvResourceInfo( dictionary, "resource", ref target.resource, ref errmsg );	yield return null;
	}
}
/// <summary>
/// There is one extra key, so the iterator runs two steps: the base fields, then invite_flg.
/// </summary>
public static IEnumerator ParseClass_AllianceInviteResponse( Dictionary<string, object> dictionary, AllianceInviteResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseInt( dictionary, "invite_flg", ref target.invite_flg, ref errmsg );	yield return null;
	}
}
/// <summary>
/// This reply holds only base fields; it takes one step.
/// </summary>
public static IEnumerator ParseClass_AllianceInviteReqResponse( Dictionary<string, object> dictionary, AllianceInviteReqResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
/// <summary>
/// This reply holds only base fields; it takes one step.
/// </summary>
public static IEnumerator ParseClass_AllianceInviteReqAcceptResponse( Dictionary<string, object> dictionary, AllianceInviteReqAcceptResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
public static IEnumerator ParseClass_AllianceInviteReqCancelResponse( Dictionary<string, object> dictionary, AllianceInviteReqCancelResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
public static IEnumerator ParseClass_AllianceInviteReqDenyResponse( Dictionary<string, object> dictionary, AllianceInviteReqDenyResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
/// <summary>
/// This reply holds only base fields, like the other join and invite request replies around it.
/// </summary>
public static IEnumerator ParseClass_AllianceJoinAutoResponse( Dictionary<string, object> dictionary, AllianceJoinAutoResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
public static IEnumerator ParseClass_AllianceJoinReqResponse( Dictionary<string, object> dictionary, AllianceJoinReqResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
public static IEnumerator ParseClass_AllianceJoinReqAcceptResponse( Dictionary<string, object> dictionary, AllianceJoinReqAcceptResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
public static IEnumerator ParseClass_AllianceJoinReqCancelResponse( Dictionary<string, object> dictionary, AllianceJoinReqCancelResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
public static IEnumerator ParseClass_AllianceJoinReqDenyResponse( Dictionary<string, object> dictionary, AllianceJoinReqDenyResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
public static IEnumerator ParseClass_AllianceLeaderChangeResponse( Dictionary<string, object> dictionary, AllianceLeaderChangeResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
/// <summary>
/// The members are parsed with the SSvAllianceMemberList parser. The banish menu and subleader menu
/// replies use the same parser, while ParseClass_AllianceMemberListResponse uses SSvAllianceMember
/// for its "members" key.
/// </summary>
public static IEnumerator ParseClass_AllianceLeaderMenuResponse( Dictionary<string, object> dictionary, AllianceLeaderMenuResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseStructArray_SSvAllianceMemberList( dictionary, "members", ref target.members, ref errmsg );	yield return null;
	}
}
public static IEnumerator ParseClass_AllianceLeaveResponse( Dictionary<string, object> dictionary, AllianceLeaveResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
/// <summary>
/// This reply takes ten steps: the base fields plus nine keys. The button_list key uses the
/// SSvButton array parser, which is shared with the three request and report list replies below.
/// </summary>
public static IEnumerator ParseClass_AllianceManageResponse( Dictionary<string, object> dictionary, AllianceManageResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseInt( dictionary, "alliance_id", ref target.alliance_id, ref errmsg );	yield return null;
		// An array field is filled by a single call and counts as one step, whatever its length.
		ParseStructArray_SSvButton( dictionary, "button_list", ref target.button_list, ref errmsg );	yield return null;
		ParseInt( dictionary, "flg_recruit", ref target.flg_recruit, ref errmsg );	yield return null;
		ParseInt( dictionary, "flg_invite", ref target.flg_invite, ref errmsg );	yield return null;
		ParseInt( dictionary, "member_num", ref target.member_num, ref errmsg );	yield return null;
		ParseString( dictionary, "name", ref target.name, ref errmsg );	yield return null;
		ParseInt( dictionary, "role", ref target.role, ref errmsg );	yield return null;
		ParseInt( dictionary, "state", ref target.state, ref errmsg );	yield return null;
		ParseInt( dictionary, "is_join", ref target.is_join, ref errmsg );	yield return null;
	}
}
public static IEnumerator ParseClass_AllianceMemberBanishExecResponse( Dictionary<string, object> dictionary, AllianceMemberBanishExecResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
public static IEnumerator ParseClass_AllianceMemberBanishMenuResponse( Dictionary<string, object> dictionary, AllianceMemberBanishMenuResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseStructArray_SSvAllianceMemberList( dictionary, "members", ref target.members, ref errmsg );	yield return null;
	}
}
/// <summary>
/// The list is paged through the cur_page and max_page keys. Its "members" entries are parsed as
/// SSvAllianceMember, not SSvAllianceMemberList as in the menu replies.
/// </summary>
public static IEnumerator ParseClass_AllianceMemberListResponse( Dictionary<string, object> dictionary, AllianceMemberListResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseInt( dictionary, "alliance_id", ref target.alliance_id, ref errmsg );	yield return null;
		ParseInt( dictionary, "leader_user_id", ref target.leader_user_id, ref errmsg );	yield return null;
		ParseStructArray_SSvAllianceMember( dictionary, "members", ref target.members, ref errmsg );	yield return null;
		ParseInt( dictionary, "cur_page", ref target.cur_page, ref errmsg );	yield return null;
		ParseInt( dictionary, "max_page", ref target.max_page, ref errmsg );	yield return null;
		// The subleader id sits next to leader_user_id, but each is read from its own key and
		// written to its own field.
		ParseInt( dictionary, "subleader_user_id", ref target.subleader_user_id, ref errmsg );	yield return null;
	}
}
public static IEnumerator ParseClass_AllianceNameChangeResponse( Dictionary<string, object> dictionary, AllianceNameChangeResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
/// <summary>
/// This reply shares ten keys with the report list and send list replies, in the same order. Only
/// the list key and its element parser differ: req_receive_list here, reports and req_send_list
/// there. A change to a shared key should be made in all three methods.
/// </summary>
public static IEnumerator ParseClass_AllianceReceiveReqListResponse( Dictionary<string, object> dictionary, AllianceReceiveReqListResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseInt( dictionary, "alliance_id", ref target.alliance_id, ref errmsg );	yield return null;
		ParseString( dictionary, "breakaway_msg", ref target.breakaway_msg, ref errmsg );	yield return null;
		ParseStructArray_SSvButton( dictionary, "button_list", ref target.button_list, ref errmsg );	yield return null;
		ParseInt( dictionary, "cur_page", ref target.cur_page, ref errmsg );	yield return null;
		ParseInt( dictionary, "flg_recruit", ref target.flg_recruit, ref errmsg );	yield return null;
		ParseInt( dictionary, "max_page", ref target.max_page, ref errmsg );	yield return null;
		ParseInt( dictionary, "member_num", ref target.member_num, ref errmsg );	yield return null;
		ParseString( dictionary, "name", ref target.name, ref errmsg );	yield return null;
		// This is the one key specific to this reply; it uses the SSvAllianceRecRequest array
		// parser.
		ParseStructArray_SSvAllianceRecRequest( dictionary, "req_receive_list", ref target.req_receive_list, ref errmsg );	yield return null;
		ParseInt( dictionary, "role", ref target.role, ref errmsg );	yield return null;
		ParseInt( dictionary, "state", ref target.state, ref errmsg );	yield return null;
	}
}
public static IEnumerator ParseClass_AllianceRecruitResponse( Dictionary<string, object> dictionary, AllianceRecruitResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		// The single recruit_flg key gives this iterator two steps.
		ParseInt( dictionary, "recruit_flg", ref target.recruit_flg, ref errmsg );	yield return null;
	}
}
public static IEnumerator ParseClass_AllianceReportListResponse( Dictionary<string, object> dictionary, AllianceReportListResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseInt( dictionary, "alliance_id", ref target.alliance_id, ref errmsg );	yield return null;
		ParseString( dictionary, "breakaway_msg", ref target.breakaway_msg, ref errmsg );	yield return null;
		ParseStructArray_SSvButton( dictionary, "button_list", ref target.button_list, ref errmsg );	yield return null;
		ParseInt( dictionary, "cur_page", ref target.cur_page, ref errmsg );	yield return null;
		ParseInt( dictionary, "flg_recruit", ref target.flg_recruit, ref errmsg );	yield return null;
		ParseInt( dictionary, "max_page", ref target.max_page, ref errmsg );	yield return null;
		ParseInt( dictionary, "member_num", ref target.member_num, ref errmsg );	yield return null;
		ParseString( dictionary, "name", ref target.name, ref errmsg );	yield return null;
		// This is the one key specific to this reply among the shared list fields; it uses the
		// SSvAllianceReport array parser.
		ParseStructArray_SSvAllianceReport( dictionary, "reports", ref target.reports, ref errmsg );	yield return null;
		ParseInt( dictionary, "role", ref target.role, ref errmsg );	yield return null;
		ParseInt( dictionary, "state", ref target.state, ref errmsg );	yield return null;
	}
}
public static IEnumerator ParseClass_AllianceSendReqListResponse( Dictionary<string, object> dictionary, AllianceSendReqListResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseInt( dictionary, "alliance_id", ref target.alliance_id, ref errmsg );	yield return null;
		ParseString( dictionary, "breakaway_msg", ref target.breakaway_msg, ref errmsg );	yield return null;
		ParseStructArray_SSvButton( dictionary, "button_list", ref target.button_list, ref errmsg );	yield return null;
		ParseInt( dictionary, "cur_page", ref target.cur_page, ref errmsg );	yield return null;
		ParseInt( dictionary, "flg_recruit", ref target.flg_recruit, ref errmsg );	yield return null;
		ParseInt( dictionary, "max_page", ref target.max_page, ref errmsg );	yield return null;
		ParseInt( dictionary, "member_num", ref target.member_num, ref errmsg );	yield return null;
		ParseString( dictionary, "name", ref target.name, ref errmsg );	yield return null;
		// This is the one key specific to this reply among the shared list fields; it uses the
		// SSvAllianceSendRequest array parser.
		ParseStructArray_SSvAllianceSendRequest( dictionary, "req_send_list", ref target.req_send_list, ref errmsg );	yield return null;
		ParseInt( dictionary, "role", ref target.role, ref errmsg );	yield return null;
		ParseInt( dictionary, "state", ref target.state, ref errmsg );	yield return null;
	}
}
public static IEnumerator ParseClass_AllianceSubleaderClearResponse( Dictionary<string, object> dictionary, AllianceSubleaderClearResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
/// <summary>
/// The members are read with the SSvAllianceMemberList parser, the same one the leader and banish
/// menus use.
/// </summary>
public static IEnumerator ParseClass_AllianceSubleaderMenuResponse( Dictionary<string, object> dictionary, AllianceSubleaderMenuResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseStructArray_SSvAllianceMemberList( dictionary, "members", ref target.members, ref errmsg );	yield return null;
	}
}
public static IEnumerator ParseClass_AllianceSubleaderSetResponse( Dictionary<string, object> dictionary, AllianceSubleaderSetResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
/// <summary>
/// After a bid, only the resource struct is read beyond the base fields, using the SSvResourceInfo
/// parser.
/// </summary>
public static IEnumerator ParseClass_AuctionBidResponse( Dictionary<string, object> dictionary, AuctionBidResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseStruct_SSvResourceInfo( dictionary, "resource", ref target.resource, ref errmsg );	yield return null;
	}
}
/// <summary>
/// Three separate arrays are parsed, one step each. This method does not link monster_list or
/// pilot_list entries to bid_list entries; any such matching happens wherever the target is read.
/// </summary>
public static IEnumerator ParseClass_AuctionBiddingListResponse( Dictionary<string, object> dictionary, AuctionBiddingListResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseStructArray_SSvAuctionItem( dictionary, "bid_list", ref target.bid_list, ref errmsg );	yield return null;
		ParseStructArray_SSvMobileSuit( dictionary, "monster_list", ref target.monster_list, ref errmsg );	yield return null;
		ParseStructArray_SSvPilot( dictionary, "pilot_list", ref target.pilot_list, ref errmsg );	yield return null;
	}
}
/// <summary>
/// The paging keys here are page and page_max. Other list replies in this file use cur_page or
/// page_cur, and each key is matched literally.
/// </summary>
public static IEnumerator ParseClass_AuctionListResponse( Dictionary<string, object> dictionary, AuctionListResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseStructArray_SSvAuctionItem( dictionary, "auction_list", ref target.auction_list, ref errmsg );	yield return null;
		ParseStructArray_SSvMobileSuit( dictionary, "monster_list", ref target.monster_list, ref errmsg );	yield return null;
		ParseStructArray_SSvPilot( dictionary, "pilot_list", ref target.pilot_list, ref errmsg );	yield return null;
		ParseInt( dictionary, "page", ref target.page, ref errmsg );	yield return null;
		ParseInt( dictionary, "page_max", ref target.page_max, ref errmsg );	yield return null;
	}
}
/// <summary>
/// This reply holds only base fields; it takes one step.
/// </summary>
public static IEnumerator ParseClass_AuctionSellResponse( Dictionary<string, object> dictionary, AuctionSellResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
public static IEnumerator ParseClass_AuctionSellCancelResponse( Dictionary<string, object> dictionary, AuctionSellCancelResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
public static IEnumerator ParseClass_AuctionSellListResponse( Dictionary<string, object> dictionary, AuctionSellListResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseStructArray_SSvAuctionItem( dictionary, "auction_list", ref target.auction_list, ref errmsg );	yield return null;
		ParseStructArray_SSvMobileSuit( dictionary, "monster_list", ref target.monster_list, ref errmsg );	yield return null;
		ParseStructArray_SSvPilot( dictionary, "pilot_list", ref target.pilot_list, ref errmsg );	yield return null;
	}
}
/// <summary>
/// Here bid_list and auction_list are parsed with ParseLongArray into 64-bit number arrays. Other
/// auction replies read these same key names as SSvAuctionItem struct arrays, so the field types
/// differ between the response classes.
/// </summary>
public static IEnumerator ParseClass_AuctionStartResponse( Dictionary<string, object> dictionary, AuctionStartResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseInt( dictionary, "dp", ref target.dp, ref errmsg );	yield return null;
		ParseLongArray( dictionary, "bid_list", ref target.bid_list, ref errmsg );	yield return null;
		ParseLongArray( dictionary, "auction_list", ref target.auction_list, ref errmsg );	yield return null;
		ParseInt( dictionary, "sell_max", ref target.sell_max, ref errmsg );	yield return null;
		ParseInt( dictionary, "bid_max", ref target.bid_max, ref errmsg );	yield return null;
	}
}
/// <summary>
/// Despite its name, matching_rank is read with ParseString, so its field is a string and not a
/// number.
/// </summary>
public static IEnumerator ParseClass_BattleQuickBeginResponse( Dictionary<string, object> dictionary, BattleQuickBeginResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseStruct_SSvWarInfo( dictionary, "battle_sche_info", ref target.battle_sche_info, ref errmsg );	yield return null;
		ParseString( dictionary, "matching_rank", ref target.matching_rank, ref errmsg );	yield return null;
		ParseInt( dictionary, "battle_quick_type", ref target.battle_quick_type, ref errmsg );	yield return null;
		ParseInt( dictionary, "map_type", ref target.map_type, ref errmsg );	yield return null;
		ParseStructArray_SSvBattleQuickTeam( dictionary, "team_list", ref target.team_list, ref errmsg );	yield return null;
	}
}
/// <summary>
/// This reply reads room_list, personal and info, the same trio as the cancel and room list
/// replies. It takes four steps in all.
/// </summary>
public static IEnumerator ParseClass_BattleQuickEntryResponse( Dictionary<string, object> dictionary, BattleQuickEntryResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseStructArray_SSvBattleQuickRoom( dictionary, "room_list", ref target.room_list, ref errmsg );	yield return null;
		ParseStruct_SSvBattleQuickPersonal( dictionary, "personal", ref target.personal, ref errmsg );	yield return null;
		ParseStruct_SSvBattleQuickInfo( dictionary, "info", ref target.info, ref errmsg );	yield return null;
	}
}
/// <summary>
/// This reply has the same three keys as the entry reply plus is_begin, so it takes five steps.
/// </summary>
public static IEnumerator ParseClass_BattleQuickEntryCancelResponse( Dictionary<string, object> dictionary, BattleQuickEntryCancelResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseStructArray_SSvBattleQuickRoom( dictionary, "room_list", ref target.room_list, ref errmsg );	yield return null;
		ParseStruct_SSvBattleQuickPersonal( dictionary, "personal", ref target.personal, ref errmsg );	yield return null;
		ParseStruct_SSvBattleQuickInfo( dictionary, "info", ref target.info, ref errmsg );	yield return null;
		ParseInt( dictionary, "is_begin", ref target.is_begin, ref errmsg );	yield return null;
	}
}
/// <summary>
/// This reply has the same three keys as the entry reply plus a skit struct, parsed as in
/// ParseClass_AllianceResponse.
/// </summary>
public static IEnumerator ParseClass_BattleQuickRoomListResponse( Dictionary<string, object> dictionary, BattleQuickRoomListResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseStructArray_SSvBattleQuickRoom( dictionary, "room_list", ref target.room_list, ref errmsg );	yield return null;
		ParseStruct_SSvBattleQuickPersonal( dictionary, "personal", ref target.personal, ref errmsg );	yield return null;
		ParseStruct_SSvBattleQuickInfo( dictionary, "info", ref target.info, ref errmsg );	yield return null;
		ParseStruct_SSvSkit( dictionary, "skit", ref target.skit, ref errmsg );	yield return null;
	}
}
/// <summary>
/// This reply takes six steps: the base fields plus five keys, each parsed with its own struct or
/// array parser.
/// </summary>
public static IEnumerator ParseClass_BattleBingoReceiveResponse( Dictionary<string, object> dictionary, BattleBingoReceiveResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseStructArray_SSvBattleBingoSheet( dictionary, "bingo_sheet_list", ref target.bingo_sheet_list, ref errmsg );	yield return null;
		// Although the key is singular, "quest" goes through the array parser, so the field holds
		// a collection. ParseClass_BattleBingoReportResponse reads it the same way.
		ParseStructArray_SSvQuest( dictionary, "quest", ref target.quest, ref errmsg );	yield return null;
		ParseStruct_SSvResourceInfo( dictionary, "resource", ref target.resource, ref errmsg );	yield return null;
		ParseStructArray_SSvItem( dictionary, "possess_items", ref target.possess_items, ref errmsg );	yield return null;
		ParseStruct_SSvNewsIcon( dictionary, "news", ref target.news, ref errmsg );	yield return null;
	}
}
public static IEnumerator ParseClass_BattleBingoReportResponse( Dictionary<string, object> dictionary, BattleBingoReportResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		// The report reply reads only the first two keys of the receive reply, with the same
		// parsers, so it takes three steps.
		ParseStructArray_SSvBattleBingoSheet( dictionary, "bingo_sheet_list", ref target.bingo_sheet_list, ref errmsg );	yield return null;
		ParseStructArray_SSvQuest( dictionary, "quest", ref target.quest, ref errmsg );	yield return null;
	}
}
/// <summary>
/// The board paging uses page_cur and page_max, while the member and request lists use cur_page and
/// max_page. Since keys are matched literally, the two spellings cannot be swapped.
/// </summary>
public static IEnumerator ParseClass_AllianceBbsResponse( Dictionary<string, object> dictionary, AllianceBbsResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
		ParseInt( dictionary, "total_num", ref target.total_num, ref errmsg );	yield return null;
		// The threads array counts as one step, no matter how many threads the reply carries.
		ParseStructArray_SSvBoardThread( dictionary, "threads", ref target.threads, ref errmsg );	yield return null;
		ParseInt( dictionary, "page_cur", ref target.page_cur, ref errmsg );	yield return null;
		ParseInt( dictionary, "page_max", ref target.page_max, ref errmsg );	yield return null;
	}
}
/// <summary>
/// This reply holds only base fields; it takes one step.
/// </summary>
public static IEnumerator ParseClass_AllianceBbsDeleteMessageResponse( Dictionary<string, object> dictionary, AllianceBbsDeleteMessageResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
public static IEnumerator ParseClass_AllianceBbsDeleteThreadResponse( Dictionary<string, object> dictionary, AllianceBbsDeleteThreadResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
/// <summary>
/// This reply holds only base fields; it takes one step, like the other board action replies.
/// </summary>
public static IEnumerator ParseClass_AllianceBbsNewThreadResponse( Dictionary<string, object> dictionary, AllianceBbsNewThreadResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
/// <summary>
/// This reply holds only base fields. Like every method here, it still returns an iterator, so the
/// base fields are only written once the caller advances it.
/// </summary>
public static IEnumerator ParseClass_AllianceBbsResResponse( Dictionary<string, object> dictionary, AllianceBbsResResponse target )
{
	StringBuilder	errmsg = new StringBuilder();
	
	ParseClass_ServerWebResponse( dictionary, target, ref errmsg );	yield return null;
	{
	}
}
#endregion helpers
}
