/*
 * Converts server responses, already decoded into string-keyed dictionaries, into typed response
 * objects for the alliance board, chat, card album, arena and URL endpoints. Each method is an
 * iterator. It first fills the fields every response shares through ParseClass_ServerWebResponse,
 * then reads one key per step into a field of target, yielding null after every step so a
 * coroutine driver can spread the work over several frames. Every step passes one method-local
 * StringBuilder by ref to the class's shared Parse helpers. Nothing runs until the caller
 * enumerates the result, and target is complete only once MoveNext returns false.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// サーバレスポンスをパースしてハッシュテーブル型からオブジェクトにコンバートするヘルパ
/// </summary>
public partial class ServerResponseParseHelper
{
	//名前.AllianceBbsThreadResponse
	public static IEnumerator ParseClass_AllianceBbsThreadResponse(Dictionary<string,object> dictionary, AllianceBbsThreadResponse target)
	{
		// Because the whole body is deferred by the iterator, this builder is created on the first
		// MoveNext, not when the method is called. Each call gets its own builder, so two parses
		// running side by side never share one.
		StringBuilder sb = new StringBuilder();
		// The base fields are read first, so by the first yield target already holds the common
		// ServerWebResponse data while the page and message fields are still unset. This call
		// compiles only while AllianceBbsThreadResponse is accepted where the parent type is
		// expected.
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		// Passing ref target.page_current compiles only while page_current is a field. Turning it,
		// or any other target member below, into a property would break this and every similar
		// call.
		ParseInt(dictionary, "page_current", ref target.page_current, ref sb); yield return null;	// int.現在のページ数
		ParseInt(dictionary, "page_max", ref target.page_max, ref sb); yield return null;	// int.最大のページ数
		// Each key string is what gets looked up in dictionary. Renaming the C# field alone does
		// not change which value is read.
		ParseInt(dictionary, "thread_id", ref target.thread_id, ref sb); yield return null;	// int.スレッドID
		ParseString(dictionary, "subject", ref target.subject, ref sb); yield return null;	// 文字列.スレッド名
		// mes_lengs and the messages array come from separate keys. Nothing here compares the
		// count with the array length.
		ParseInt(dictionary, "mes_lengs", ref target.mes_lengs, ref sb); yield return null;	// int.メッセージの実数
		// The array goes by ref so the helper can assign a new array to the field. With seven
		// parse calls, this iterator yields seven times and its eighth MoveNext returns false.
		ParseStructArray_SSvBoardMessage(dictionary, "messages", ref target.messages, ref sb); yield return null;	// SSv.掲示板メッセージ.掲示板メッセージの配列
	}
	//名前.ChatResponse
	public static IEnumerator ParseClass_ChatResponse(Dictionary<string,object> dictionary, ChatResponse target)
	{
		StringBuilder sb = new StringBuilder();
		// ChatResponse's base fields are done after the first step. The chat list and interval
		// follow, for three yields in all.
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		ParseStructArray_SSvChatMessage(dictionary, "chat", ref target.chat, ref sb); yield return null;	// SSv.チャットメッセージ.チャットメッセージの配列
		// interval is filled last. A caller that reads it before enumeration ends sees whatever
		// the field held before parsing began.
		ParseInt(dictionary, "interval", ref target.interval, ref sb); yield return null;	// int.ポーリングの再検索インターバル
	}
	//名前.ChatEntryResponse
	public static IEnumerator ParseClass_ChatEntryResponse(Dictionary<string,object> dictionary, ChatEntryResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		// key is a single string, while room_list just below is the only string array in this file
		// and goes through ParseStringArray.
		ParseString(dictionary, "key", ref target.key, ref sb); yield return null;	// 文字列.ルームキー
		ParseStringArray(dictionary, "room_list", ref target.room_list, ref sb); yield return null;	// 文字列.room_list
	}
	//名前.ChatGroupRoomCreateResponse
	public static IEnumerator ParseClass_ChatGroupRoomCreateResponse(Dictionary<string,object> dictionary, ChatGroupRoomCreateResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		// The SSvChatGroupRoom array parser is shared with ChatGroupRoomListResponse, so a change
		// to that helper affects both responses.
		ParseStructArray_SSvChatGroupRoom(dictionary, "group_room_array", ref target.group_room_array, ref sb); yield return null;	// SSv.チャットグループルーム情報
		// message is read on its own step after the room array, so it is the last field set here.
		ParseString(dictionary, "message", ref target.message, ref sb); yield return null;	// 文字列.メッセージ
	}
	//名前.ChatGroupRoomJoinResponse
	public static IEnumerator ParseClass_ChatGroupRoomJoinResponse(Dictionary<string,object> dictionary, ChatGroupRoomJoinResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		// sbyte flags such as is_already_free go through ParseSbyte rather than ParseInt. The
		// helper must change together with the field's declared type, because ref needs the exact
		// type.
		ParseSbyte(dictionary, "is_already_free", ref target.is_already_free, ref sb); yield return null;	// sbyte.すでに無所属だった
		// join_room is read as a plain int on the step after the flag. The method does not compare
		// the two values.
		ParseInt(dictionary, "join_room", ref target.join_room, ref sb); yield return null;	// int.新たに参加したグループルームのID(0なら参加してない)
		ParseString(dictionary, "message", ref target.message, ref sb); yield return null;	// 文字列.メッセージ
	}
	//名前.ChatGroupRoomListResponse
	public static IEnumerator ParseClass_ChatGroupRoomListResponse(Dictionary<string,object> dictionary, ChatGroupRoomListResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		// There are only two steps here, the base fields and the room array, so this iterator
		// finishes on its third MoveNext.
		ParseStructArray_SSvChatGroupRoom(dictionary, "group_room_array", ref target.group_room_array, ref sb); yield return null;	// SSv.チャットグループルーム情報
	}
	//名前.ChatStartResponse
	public static IEnumerator ParseClass_ChatStartResponse(Dictionary<string,object> dictionary, ChatStartResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		// room is filled by the SSvChatRoom array parser, assigning the whole array to the field
		// through ref.
		ParseStructArray_SSvChatRoom(dictionary, "room", ref target.room, ref sb); yield return null;	// SSv.チャットルーム情報配列
		// black_list is read as an int array through ParseIntArray, the same helper the card album
		// uses for its ID lists.
		ParseIntArray(dictionary, "black_list", ref target.black_list, ref sb); yield return null;	// int
	}
	//名前.ChatUnfairReportResponse
	public static IEnumerator ParseClass_ChatUnfairReportResponse(Dictionary<string,object> dictionary, ChatUnfairReportResponse target)
	{
		StringBuilder sb = new StringBuilder();
		// The only step is the base parse, so the iterator yields once and finishes on its second
		// MoveNext.
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
	}
	//名前.UserProfileCardAlbumResponse
	public static IEnumerator ParseClass_UserProfileCardAlbumResponse(Dictionary<string,object> dictionary, UserProfileCardAlbumResponse target)
	{
		StringBuilder sb = new StringBuilder();
		// Ten steps follow the base fields: three counts, two ID lists, three parameter arrays,
		// one skit and the display order.
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		ParseInt(dictionary, "card_type", ref target.card_type, ref sb); yield return null;	// int.card_type
		ParseInt(dictionary, "all_card", ref target.all_card, ref sb); yield return null;	// int.all_card
		// all_card and get_card are read as independent ints. The method derives neither from the
		// other, nor from the lists.
		ParseInt(dictionary, "get_card", ref target.get_card, ref sb); yield return null;	// int.get_card
		// unlock_list and new_list are separate int arrays from separate keys, each assigned whole
		// by ParseIntArray.
		ParseIntArray(dictionary, "unlock_list", ref target.unlock_list, ref sb); yield return null;	// int.ロック解除のカードIDリスト
		ParseIntArray(dictionary, "new_list", ref target.new_list, ref sb); yield return null;	// int.今回未閲覧のカードIDリスト
		// The three parameter lists use separate struct parsers, SSvMobileSuit, SSvPilot and
		// SSvSupporter, each assigning only its own array field.
		ParseStructArray_SSvMobileSuit(dictionary, "ms_param_list", ref target.ms_param_list, ref sb); yield return null;	// SSv.ms_param_list
		ParseStructArray_SSvPilot(dictionary, "pl_param_list", ref target.pl_param_list, ref sb); yield return null;	// SSv.pl_param_list
		ParseStructArray_SSvSupporter(dictionary, "sp_param_list", ref target.sp_param_list, ref sb); yield return null;	// SSv.sp_param_list
		// skit is a single value rather than an array. PracticeArenaListResponse fills its skit
		// field with the same ParseStruct_SSvSkit helper.
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb); yield return null;	// skit
		// disp_list is parsed last, after all the card parameter lists. Code that orders cards by
		// it must wait until enumeration has ended.
		ParseIntArray(dictionary, "disp_list", ref target.disp_list, ref sb); yield return null;	// int.カードアルバムに表示するカードの順番
	}
	//名前.ArenaSelectResponse
	public static IEnumerator ParseClass_ArenaSelectResponse(Dictionary<string,object> dictionary, ArenaSelectResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		// Four plain strings come first. Their content is stored as read, and this method parses
		// nothing inside them.
		ParseString(dictionary, "event_info", ref target.event_info, ref sb); yield return null;	// 文字列.event_info
		ParseString(dictionary, "practice_info", ref target.practice_info, ref sb); yield return null;	// 文字列.practice_info
		ParseString(dictionary, "event_unlock", ref target.event_unlock, ref sb); yield return null;	// 文字列.event_unlock
		ParseString(dictionary, "practice_unlock", ref target.practice_unlock, ref sb); yield return null;	// 文字列.practice_unlock
		// energy uses the SSvEventArenaListEnergy parser shared with the event and practice arena
		// list and last-result responses, so all five responses fill energy the same way.
		ParseStruct_SSvEventArenaListEnergy(dictionary, "energy", ref target.energy, ref sb); yield return null;	// SSv.energy
		ParseInt(dictionary, "rank", ref target.rank, ref sb); yield return null;	// int.rank
		// The two lock flags are sbyte values read on their own steps, apart from the unlock
		// strings above. The method does not relate them.
		ParseSbyte(dictionary, "is_lock_event", ref target.is_lock_event, ref sb); yield return null;	// sbyte.ロックフラグ
		ParseSbyte(dictionary, "is_lock_practice", ref target.is_lock_practice, ref sb); yield return null;	// sbyte.ロックフラグ
	}
	//名前.EventArenaLastSortieResultResponse
	public static IEnumerator ParseClass_EventArenaLastSortieResultResponse(Dictionary<string,object> dictionary, EventArenaLastSortieResultResponse target)
	{
		StringBuilder sb = new StringBuilder();
		// With nineteen parse calls this is the longest iterator here. It yields nineteen times
		// and is done on the twentieth MoveNext.
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		ParseInt(dictionary, "event_id", ref target.event_id, ref sb); yield return null;	// int.event_id
		ParseString(dictionary, "event_info", ref target.event_info, ref sb); yield return null;	// 文字列.event_info
		ParseString(dictionary, "name", ref target.name, ref sb); yield return null;	// 文字列.name
		ParseInt(dictionary, "ground_type", ref target.ground_type, ref sb); yield return null;	// int.ground_type
		// The current and total win, lose and count values are each read from their own key. None
		// is computed from the others here.
		ParseInt(dictionary, "cur_win", ref target.cur_win, ref sb); yield return null;	// int.cur_win
		ParseInt(dictionary, "cur_lose", ref target.cur_lose, ref sb); yield return null;	// int.cur_lose
		ParseInt(dictionary, "cur_num", ref target.cur_num, ref sb); yield return null;	// int.cur_num
		ParseInt(dictionary, "total_win", ref target.total_win, ref sb); yield return null;	// int.total_win
		ParseInt(dictionary, "total_lose", ref target.total_lose, ref sb); yield return null;	// int.total_lose
		ParseInt(dictionary, "total_num", ref target.total_num, ref sb); yield return null;	// int.total_num
		ParseInt(dictionary, "cur_win_chain", ref target.cur_win_chain, ref sb); yield return null;	// int.cur_win_chain
		ParseInt(dictionary, "max_win_chain", ref target.max_win_chain, ref sb); yield return null;	// int.max_win_chain
		ParseInt(dictionary, "cur_event_pt", ref target.cur_event_pt, ref sb); yield return null;	// int.cur_event_pt
		ParseInt(dictionary, "add_event_pt", ref target.add_event_pt, ref sb); yield return null;	// int.add_event_pt
		// report is an array of SSvEventArenaLastSortieResultReport, a different element type from
		// the SSvPracticeArenaLastSortieResultReport array in the practice result response.
		ParseStructArray_SSvEventArenaLastSortieResultReport(dictionary, "report", ref target.report, ref sb); yield return null;	// SSv.report
		ParseStruct_SSvEventArenaListEnergy(dictionary, "energy", ref target.energy, ref sb); yield return null;	// SSv.energy
		// flag_chain_update is also parsed, again as sbyte, by EventArenaStatsViewResponse.
		ParseSbyte(dictionary, "flag_chain_update", ref target.flag_chain_update, ref sb); yield return null;	// sbyte
		// unit is a single struct and the final step, so it is the last member of target to be
		// set.
		ParseStruct_SSvEventArenaLastSortieResultUnit(dictionary, "unit", ref target.unit, ref sb); yield return null;	// unit
	}
	//名前.EventArenaListResponse
	public static IEnumerator ParseClass_EventArenaListResponse(Dictionary<string,object> dictionary, EventArenaListResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		ParseStruct_SSvEventArenaListEnergy(dictionary, "energy", ref target.energy, ref sb); yield return null;	// SSv.energy
		// Both this response and PracticeArenaListResponse have an arena_list field, but this one
		// holds SSvEventArenaListItem while the practice one holds SSvEventArenaPracticeListItem,
		// each with its own parser.
		ParseStructArray_SSvEventArenaListItem(dictionary, "arena_list", ref target.arena_list, ref sb); yield return null;	// SSv.arena_list
		// rank is read after the list here, whereas PracticeArenaListResponse reads rank before
		// its list. Each is still taken from its own key.
		ParseInt(dictionary, "rank", ref target.rank, ref sb); yield return null;	// int.rank
	}
	//名前.EventArenaRankingViewResponse
	public static IEnumerator ParseClass_EventArenaRankingViewResponse(Dictionary<string,object> dictionary, EventArenaRankingViewResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		ParseInt(dictionary, "event_id", ref target.event_id, ref sb); yield return null;	// int.event_id
		// event_id and prev_event_id are two separate ints. The method does not compare them.
		ParseInt(dictionary, "prev_event_id", ref target.prev_event_id, ref sb); yield return null;	// int.prev_event_id
		ParseString(dictionary, "str_begin_dt", ref target.str_begin_dt, ref sb); yield return null;	// 文字列.str_begin_dt
		ParseString(dictionary, "str_end_dt", ref target.str_end_dt, ref sb); yield return null;	// 文字列.str_end_dt
		ParseInt(dictionary, "rank", ref target.rank, ref sb); yield return null;	// int.rank
		ParseInt(dictionary, "total_num", ref target.total_num, ref sb); yield return null;	// int.total_num
		// cur_page, max_page, offset_idx and search_index are stored as read. They are not used
		// here to select or slice ranking_item.
		ParseInt(dictionary, "cur_page", ref target.cur_page, ref sb); yield return null;	// int.cur_page
		ParseInt(dictionary, "max_page", ref target.max_page, ref sb); yield return null;	// int.max_page
		ParseInt(dictionary, "offset_idx", ref target.offset_idx, ref sb); yield return null;	// int.offset_idx
		ParseInt(dictionary, "search_index", ref target.search_index, ref sb); yield return null;	// int.search_index
		// update_date is the one 64-bit value in this response, read with ParseLong. Declaring the
		// field as int would break this ref call.
		ParseLong(dictionary, "update_date", ref target.update_date, ref sb); yield return null;	// 64.update_date
		// ranking_item is the twelfth and final step, filled by the SSvEventArenaRankingItem array
		// parser.
		ParseStructArray_SSvEventArenaRankingItem(dictionary, "ranking_item", ref target.ranking_item, ref sb); yield return null;	// SSv.ranking_item
	}
	//名前.EventArenaReportDetailResponse
	public static IEnumerator ParseClass_EventArenaReportDetailResponse(Dictionary<string,object> dictionary, EventArenaReportDetailResponse target)
	{
		StringBuilder sb = new StringBuilder();
		// There are sixteen steps: paging and nation ids, two battle strings, both sides' mobile
		// suit lists, two message lists, three reports and both supporters.
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		ParseInt(dictionary, "page", ref target.page, ref sb); yield return null;	// int.page
		ParseInt(dictionary, "view_event_id", ref target.view_event_id, ref sb); yield return null;	// int.view_event_id
		ParseInt(dictionary, "nation_a", ref target.nation_a, ref sb); yield return null;	// int.nation_a
		ParseInt(dictionary, "nation_d", ref target.nation_d, ref sb); yield return null;	// int.nation_d
		ParseString(dictionary, "battle_result", ref target.battle_result, ref sb); yield return null;	// 文字列.battle_result
		ParseString(dictionary, "battle_script", ref target.battle_script, ref sb); yield return null;	// 文字列.battle_script
		// The a and d lists share the SSvBattleDetailMobileSuit parser and differ only in key and
		// target field.
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_a_list", ref target.mons_a_list, ref sb); yield return null;	// SSv.mons_a_list
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_d_list", ref target.mons_d_list, ref sb); yield return null;	// SSv.mons_d_list
		ParseStructArray_SSvBattleDetailDeadMsg(dictionary, "dead_msg_list", ref target.dead_msg_list, ref sb); yield return null;	// SSv.dead_msg_list
		ParseStructArray_SSvBattleDetailSupporterTalkMsg(dictionary, "supporter_msg_list", ref target.supporter_msg_list, ref sb); yield return null;	// SSv.supporter_msg_list
		// cur_report, up_report and down_report are single SSvBattleDetailReport values. The
		// report list responses use the same element type for their reports arrays.
		ParseStruct_SSvBattleDetailReport(dictionary, "cur_report", ref target.cur_report, ref sb); yield return null;	// SSv.cur_report
		ParseStruct_SSvBattleDetailReport(dictionary, "up_report", ref target.up_report, ref sb); yield return null;	// SSv.up_report
		ParseStruct_SSvBattleDetailReport(dictionary, "down_report", ref target.down_report, ref sb); yield return null;	// SSv.down_report
		// supp_a and supp_d are the last two steps here. EventArenaSortieResponse has no such
		// fields and stops after the reports.
		ParseStruct_SSvBattleDetailSupporter(dictionary, "supp_a", ref target.supp_a, ref sb); yield return null;	// SSv.supp_a
		ParseStruct_SSvBattleDetailSupporter(dictionary, "supp_d", ref target.supp_d, ref sb); yield return null;	// SSv.supp_d
	}
	//名前.EventArenaReportListResponse
	public static IEnumerator ParseClass_EventArenaReportListResponse(Dictionary<string,object> dictionary, EventArenaReportListResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		// name is read before event_id here. PracticeArenaReportListResponse has no name and reads
		// event_id last.
		ParseString(dictionary, "name", ref target.name, ref sb); yield return null;	// 文字列.name
		ParseInt(dictionary, "event_id", ref target.event_id, ref sb); yield return null;	// int.event_id
		ParseInt(dictionary, "page", ref target.page, ref sb); yield return null;	// int.page
		ParseInt(dictionary, "page_max", ref target.page_max, ref sb); yield return null;	// int.page_max
		ParseInt(dictionary, "report_num", ref target.report_num, ref sb); yield return null;	// int.report_num
		// Each element of reports is parsed with SSvBattleDetailReport, the parser the detail and
		// sortie responses use for their cur, up and down reports.
		ParseStructArray_SSvBattleDetailReport(dictionary, "reports", ref target.reports, ref sb); yield return null;	// SSv.reports
	}
	//名前.EventArenaSortieResponse
	public static IEnumerator ParseClass_EventArenaSortieResponse(Dictionary<string,object> dictionary, EventArenaSortieResponse target)
	{
		StringBuilder sb = new StringBuilder();
		// This reads the same keys, in the same order, as the first fourteen steps of
		// ParseClass_EventArenaReportDetailResponse, but without supp_a and supp_d.
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		ParseInt(dictionary, "page", ref target.page, ref sb); yield return null;	// int.page
		ParseInt(dictionary, "view_event_id", ref target.view_event_id, ref sb); yield return null;	// int.view_event_id
		ParseInt(dictionary, "nation_a", ref target.nation_a, ref sb); yield return null;	// int.nation_a
		ParseInt(dictionary, "nation_d", ref target.nation_d, ref sb); yield return null;	// int.nation_d
		// battle_result and battle_script stay raw strings. This method does not parse their
		// contents.
		ParseString(dictionary, "battle_result", ref target.battle_result, ref sb); yield return null;	// 文字列.battle_result
		ParseString(dictionary, "battle_script", ref target.battle_script, ref sb); yield return null;	// 文字列.battle_script
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_a_list", ref target.mons_a_list, ref sb); yield return null;	// SSv.mons_a_list
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_d_list", ref target.mons_d_list, ref sb); yield return null;	// SSv.mons_d_list
		ParseStructArray_SSvBattleDetailDeadMsg(dictionary, "dead_msg_list", ref target.dead_msg_list, ref sb); yield return null;	// SSv.dead_msg_list
		ParseStructArray_SSvBattleDetailSupporterTalkMsg(dictionary, "supporter_msg_list", ref target.supporter_msg_list, ref sb); yield return null;	// SSv.supporter_msg_list
		ParseStruct_SSvBattleDetailReport(dictionary, "cur_report", ref target.cur_report, ref sb); yield return null;	// SSv.cur_report
		ParseStruct_SSvBattleDetailReport(dictionary, "up_report", ref target.up_report, ref sb); yield return null;	// SSv.up_report
		ParseStruct_SSvBattleDetailReport(dictionary, "down_report", ref target.down_report, ref sb); yield return null;	// SSv.down_report
	}
	//名前.EventArenaStatsViewResponse
	public static IEnumerator ParseClass_EventArenaStatsViewResponse(Dictionary<string,object> dictionary, EventArenaStatsViewResponse target)
	{
		StringBuilder sb = new StringBuilder();
		// Eleven values follow the base fields. Today's and total counts are read from separate
		// keys and never summed here.
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		ParseInt(dictionary, "today_win", ref target.today_win, ref sb); yield return null;	// int.today_win
		ParseInt(dictionary, "today_lose", ref target.today_lose, ref sb); yield return null;	// int.today_lose
		ParseInt(dictionary, "today_num", ref target.today_num, ref sb); yield return null;	// int.today_num
		ParseInt(dictionary, "total_win", ref target.total_win, ref sb); yield return null;	// int.total_win
		ParseInt(dictionary, "total_lose", ref target.total_lose, ref sb); yield return null;	// int.total_lose
		ParseInt(dictionary, "total_num", ref target.total_num, ref sb); yield return null;	// int.total_num
		ParseInt(dictionary, "cur_win_chain", ref target.cur_win_chain, ref sb); yield return null;	// int.cur_win_chain
		ParseInt(dictionary, "max_win_chain", ref target.max_win_chain, ref sb); yield return null;	// int.max_win_chain
		ParseInt(dictionary, "total_rank", ref target.total_rank, ref sb); yield return null;	// int.total_rank
		// total_point is read as long through ParseLong while total_rank beside it is an int, so
		// the two need different helpers.
		ParseLong(dictionary, "total_point", ref target.total_point, ref sb); yield return null;	// 64.total_point
		ParseSbyte(dictionary, "flag_chain_update", ref target.flag_chain_update, ref sb); yield return null;	// sbyte
	}
	//名前.PracticeArenaLastSortieResultResponse
	public static IEnumerator ParseClass_PracticeArenaLastSortieResultResponse(Dictionary<string,object> dictionary, PracticeArenaLastSortieResultResponse target)
	{
		StringBuilder sb = new StringBuilder();
		// Unlike the event result, this response carries a result title and message, a chara_id
		// and a name, then energy and the report array. It has no win, lose or chain counters.
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		ParseInt(dictionary, "practice_id", ref target.practice_id, ref sb); yield return null;	// int.practice_id
		ParseString(dictionary, "result_msg", ref target.result_msg, ref sb); yield return null;	// 文字列.result_msg
		ParseString(dictionary, "result_title", ref target.result_title, ref sb); yield return null;	// 文字列.result_title
		ParseInt(dictionary, "chara_id", ref target.chara_id, ref sb); yield return null;	// int.chara_id
		ParseString(dictionary, "name", ref target.name, ref sb); yield return null;	// 文字列.name
		ParseStruct_SSvEventArenaListEnergy(dictionary, "energy", ref target.energy, ref sb); yield return null;	// SSv.energy
		// The report array uses the practice-specific report parser and is the last of eight
		// steps.
		ParseStructArray_SSvPracticeArenaLastSortieResultReport(dictionary, "report", ref target.report, ref sb); yield return null;	// SSv.report
	}
	//名前.PracticeArenaListResponse
	public static IEnumerator ParseClass_PracticeArenaListResponse(Dictionary<string,object> dictionary, PracticeArenaListResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		// energy is read before rank and the list, with the same energy parser as the event list
		// response.
		ParseStruct_SSvEventArenaListEnergy(dictionary, "energy", ref target.energy, ref sb); yield return null;	// SSv.energy
		ParseInt(dictionary, "rank", ref target.rank, ref sb); yield return null;	// int.rank
		ParseStructArray_SSvEventArenaPracticeListItem(dictionary, "arena_list", ref target.arena_list, ref sb); yield return null;	// SSv.arena_list
		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref sb); yield return null;	// skit
	}
	//名前.PracticeArenaReportDetailResponse
	public static IEnumerator ParseClass_PracticeArenaReportDetailResponse(Dictionary<string,object> dictionary, PracticeArenaReportDetailResponse target)
	{
		StringBuilder sb = new StringBuilder();
		// There are fourteen steps. The supporters are read right after the mobile suit lists,
		// earlier than in the event report detail, and there are no page or view_event_id fields.
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		ParseInt(dictionary, "nation_a", ref target.nation_a, ref sb); yield return null;	// int.nation_a
		ParseInt(dictionary, "nation_d", ref target.nation_d, ref sb); yield return null;	// int.nation_d
		ParseString(dictionary, "battle_result", ref target.battle_result, ref sb); yield return null;	// 文字列.battle_result
		ParseString(dictionary, "battle_script", ref target.battle_script, ref sb); yield return null;	// 文字列.battle_script
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_a_list", ref target.mons_a_list, ref sb); yield return null;	// SSv.mons_a_list
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_d_list", ref target.mons_d_list, ref sb); yield return null;	// SSv.mons_d_list
		ParseStruct_SSvBattleDetailSupporter(dictionary, "supp_a", ref target.supp_a, ref sb); yield return null;	// SSv.supp_a
		ParseStruct_SSvBattleDetailSupporter(dictionary, "supp_d", ref target.supp_d, ref sb); yield return null;	// SSv.supp_d
		ParseStructArray_SSvBattleDetailDeadMsg(dictionary, "dead_msg_list", ref target.dead_msg_list, ref sb); yield return null;	// SSv.dead_msg_list
		ParseStructArray_SSvBattleDetailSupporterTalkMsg(dictionary, "supporter_msg_list", ref target.supporter_msg_list, ref sb); yield return null;	// SSv.supporter_msg_list
		ParseStruct_SSvBattleDetailReport(dictionary, "cur_report", ref target.cur_report, ref sb); yield return null;	// SSv.cur_report
		ParseStruct_SSvBattleDetailReport(dictionary, "up_report", ref target.up_report, ref sb); yield return null;	// SSv.up_report
		ParseStruct_SSvBattleDetailReport(dictionary, "down_report", ref target.down_report, ref sb); yield return null;	// SSv.down_report
	}
	//名前.PracticeArenaReportListResponse
	public static IEnumerator ParseClass_PracticeArenaReportListResponse(Dictionary<string,object> dictionary, PracticeArenaReportListResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		// page, page_max and report_num are stored as read. None of them is checked against the
		// length of reports.
		ParseInt(dictionary, "page", ref target.page, ref sb); yield return null;	// int.page
		ParseInt(dictionary, "page_max", ref target.page_max, ref sb); yield return null;	// int.page_max
		ParseInt(dictionary, "report_num", ref target.report_num, ref sb); yield return null;	// int.report_num
		ParseStructArray_SSvBattleDetailReport(dictionary, "reports", ref target.reports, ref sb); yield return null;	// SSv.reports
		// event_id is read last here, although the event report list reads it near the start. The
		// value still comes from its own key.
		ParseInt(dictionary, "event_id", ref target.event_id, ref sb); yield return null;	// int.event_id
	}
	//名前.PracticeArenaSortieResponse
	public static IEnumerator ParseClass_PracticeArenaSortieResponse(Dictionary<string,object> dictionary, PracticeArenaSortieResponse target)
	{
		StringBuilder sb = new StringBuilder();
		// This reads the same keys, in the same order, as
		// ParseClass_PracticeArenaReportDetailResponse: fourteen steps, including both supporters.
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		ParseInt(dictionary, "nation_a", ref target.nation_a, ref sb); yield return null;	// int.nation_a
		ParseInt(dictionary, "nation_d", ref target.nation_d, ref sb); yield return null;	// int.nation_d
		ParseString(dictionary, "battle_result", ref target.battle_result, ref sb); yield return null;	// 文字列.battle_result
		ParseString(dictionary, "battle_script", ref target.battle_script, ref sb); yield return null;	// 文字列.battle_script
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_a_list", ref target.mons_a_list, ref sb); yield return null;	// SSv.mons_a_list
		ParseStructArray_SSvBattleDetailMobileSuit(dictionary, "mons_d_list", ref target.mons_d_list, ref sb); yield return null;	// SSv.mons_d_list
		ParseStruct_SSvBattleDetailSupporter(dictionary, "supp_a", ref target.supp_a, ref sb); yield return null;	// SSv.supp_a
		ParseStruct_SSvBattleDetailSupporter(dictionary, "supp_d", ref target.supp_d, ref sb); yield return null;	// SSv.supp_d
		ParseStructArray_SSvBattleDetailDeadMsg(dictionary, "dead_msg_list", ref target.dead_msg_list, ref sb); yield return null;	// SSv.dead_msg_list
		ParseStructArray_SSvBattleDetailSupporterTalkMsg(dictionary, "supporter_msg_list", ref target.supporter_msg_list, ref sb); yield return null;	// SSv.supporter_msg_list
		ParseStruct_SSvBattleDetailReport(dictionary, "cur_report", ref target.cur_report, ref sb); yield return null;	// SSv.cur_report
		ParseStruct_SSvBattleDetailReport(dictionary, "up_report", ref target.up_report, ref sb); yield return null;	// SSv.up_report
		ParseStruct_SSvBattleDetailReport(dictionary, "down_report", ref target.down_report, ref sb); yield return null;	// SSv.down_report
	}
	//名前.CommonGetUrlResponse
	public static IEnumerator ParseClass_CommonGetUrlResponse(Dictionary<string,object> dictionary, CommonGetUrlResponse target)
	{
		StringBuilder sb = new StringBuilder();
		ParseClass_ServerWebResponse(dictionary, target, ref sb); yield return null; // 親クラス.ServerWebResponse
		// The five URLs are stored exactly as read. This method does not validate them or join
		// them with any base.
		ParseString(dictionary, "asset_bundle_url", ref target.asset_bundle_url, ref sb); yield return null;	// 文字列.asset_bundle_url
		ParseString(dictionary, "base_data_url", ref target.base_data_url, ref sb); yield return null;	// 文字列.base_data_url
		ParseString(dictionary, "notice_url", ref target.notice_url, ref sb); yield return null;	// 文字列.notice_url
		ParseString(dictionary, "help_url", ref target.help_url, ref sb); yield return null;	// 文字列.help_url
		ParseString(dictionary, "enquete_url", ref target.enquete_url, ref sb); yield return null;	// 文字列.enquete_url
		// flag_dbrec_cl_err is read as sbyte with ParseSbyte, the last of seven steps, so the
		// iterator ends on its eighth MoveNext.
		ParseSbyte(dictionary, "flag_dbrec_cl_err", ref target.flag_dbrec_cl_err, ref sb); yield return null;	// sbyte:DbRevisionクライアント不一致フラグ
	}
}
