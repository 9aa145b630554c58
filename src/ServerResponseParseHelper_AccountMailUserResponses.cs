/*
 * Converts server replies that are already decoded into string-keyed dictionaries into typed
 * response objects for account, login, mail, block list, option, birthdate, purchase, profile and
 * quest calls. Every method follows one pattern. It makes its own StringBuilder and passes it by
 * ref, with the target, to ParseClass_ServerWebResponse, which fills the fields shared by all
 * replies. It then reads each type-specific key with a ParseInt, ParseLong, ParseSbyte,
 * ParseString, ParseIntArray, ParseStruct_ or ParseStructArray_ helper. Each method is an iterator
 * that yields null after every field, so a caller driving it step by step spreads the work over
 * many resumes and can read the target in place as fields arrive.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Fills an inventory present box page reply: paging counts, per-world tab totals, the present
	/// items, and the detail arrays and now/max counters for monsters, pilots and supporters. There
	/// are 18 parse calls, each followed by a yield. MoveNext therefore returns true 18 times, and
	/// the 19th call returns false once viewtype_world has been set. As with every iterator,
	/// nothing here runs until the caller first calls MoveNext.
	/// </summary>
	public static IEnumerator ParseClass_InventoryPresentBoxWorldViewResponse( Dictionary< string, object > dictionary, InventoryPresentBoxWorldViewResponse target )
	{
		// Each call gets a fresh builder, so error text from one parse never mixes with another's.
		// It is passed by ref, so if a helper assigns a different instance, every later step here
		// uses that one.
		StringBuilder errorBuilder = new StringBuilder();
	
		// The shared reply fields are filled before the first yield, so a caller that stops after
		// one step already has them. If the target is null and this call returns normally, the
		// next step throws NullReferenceException when it evaluates ref target.total_num.
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		// Fields are passed by ref, so total_num and every other target member named here must be
		// a field, not a property. The helper writes straight into the object rather than
		// returning a value.
		ParseInt( dictionary, "total_num", ref target.total_num, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "filter_world", ref target.filter_world, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "page", ref target.page, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "page_max", ref target.page_max, ref errorBuilder );
		yield return null;
		// The key is matched literally, so acount_total_num must be spelled here exactly as the
		// reply spells it. Renaming it on one side only would stop this field from being found.
		ParseInt( dictionary, "acount_total_num", ref target.acount_total_num, ref errorBuilder );
		yield return null;
		// Each struct element type has its own array helper, so adding a field of a new struct
		// type needs a matching ParseStructArray_ method as well as a line here.
		ParseStructArray_SSvInventoryPresentboxTabInfo( dictionary, "world_total", ref target.world_total, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvInventoryPresentboxItem( dictionary, "presents", ref target.presents, ref errorBuilder );
		yield return null;
		// The three detail arrays are read under separate keys. Nothing in this method ties their
		// lengths to presents or checks them against each other.
		ParseStructArray_SSvInventoryPresentboxMsInfo( dictionary, "monster_info", ref target.monster_info, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvInventoryPresentboxPilotInfo( dictionary, "pilot_info", ref target.pilot_info, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvInventoryPresentboxSupporterInfo( dictionary, "supporter_info", ref target.supporter_info, ref errorBuilder );
		yield return null;
		// Each now/max pair arrives as two independent ints, and no relation such as now <= max is
		// enforced here. For example, monster_now 12 and monster_max 10 would both be stored
		// unchanged.
		ParseInt( dictionary, "monster_now", ref target.monster_now, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "monster_max", ref target.monster_max, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "pilot_now", ref target.pilot_now, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "pilot_max", ref target.pilot_max, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "supporter_now", ref target.supporter_now, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "supporter_max", ref target.supporter_max, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "viewtype_world", ref target.viewtype_world, ref errorBuilder );
		// Because of this trailing yield, the caller gets one more pause after the last field. It
		// learns the parse is finished only when MoveNext returns false on the following call.
		yield return null;
	}

	/// <summary>
	/// Some replies carry only the shared fields. This one has one parse call and one yield:
	/// MoveNext returns true once and false on the second call.
	/// </summary>
	public static IEnumerator ParseClass_CommonAccountTransferResponse( Dictionary< string, object > dictionary, CommonAccountTransferResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Like the transfer reply above, this reads only the shared fields and pauses once.
	/// </summary>
	public static IEnumerator ParseClass_CommonAccountTransferPasswordRegistResponse( Dictionary< string, object > dictionary, CommonAccountTransferPasswordRegistResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// account_id is read as a string, so it is kept in whatever text form the reply gives rather
	/// than as a number.
	/// </summary>
	public static IEnumerator ParseClass_CommonCbtAccountCheckResponse( Dictionary< string, object > dictionary, CommonCbtAccountCheckResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "account_id", ref target.account_id, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Both flags are read with ParseSbyte, a signed byte in the range -128 to 127. This method
	/// stores them without interpreting their values.
	/// </summary>
	public static IEnumerator ParseClass_CommonCheckAccountTransferResponse( Dictionary< string, object > dictionary, CommonCheckAccountTransferResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseSbyte( dictionary, "flag_other_platform", ref target.flag_other_platform, ref errorBuilder );
		yield return null;
		ParseSbyte( dictionary, "flag_cross_platform_disabled", ref target.flag_cross_platform_disabled, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads the shared fields and then one string account_id, giving two yields in total.
	/// </summary>
	public static IEnumerator ParseClass_CommonRegistAccountResponse( Dictionary< string, object > dictionary, CommonRegistAccountResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "account_id", ref target.account_id, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads one skit struct after the shared fields. The struct helper fills target.skit through a
	/// ref, so skit must be a field.
	/// </summary>
	public static IEnumerator ParseClass_CommonSeasonChangeResponse( Dictionary< string, object > dictionary, CommonSeasonChangeResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStruct_SSvSkit( dictionary, "skit", ref target.skit, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads the world list array and then three sbyte flags. The flags come after the list, so a
	/// caller pausing after the second step sees world_list filled but no flags yet.
	/// </summary>
	public static IEnumerator ParseClass_CommonWorldSelectResponse( Dictionary< string, object > dictionary, CommonWorldSelectResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvWorldInfo( dictionary, "world_list", ref target.world_list, ref errorBuilder );
		yield return null;
		// flag_fail and flag_pass are separate keys. This code does not stop both from being set
		// or both from being clear.
		ParseSbyte( dictionary, "flag_fail", ref target.flag_fail, ref errorBuilder );
		yield return null;
		ParseSbyte( dictionary, "flag_pass", ref target.flag_pass, ref errorBuilder );
		yield return null;
		ParseSbyte( dictionary, "flag_other_platform", ref target.flag_other_platform, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Has the same shape as the account registration reply: shared fields, then a string
	/// account_id.
	/// </summary>
	public static IEnumerator ParseClass_DbgDbgRegistAccountResponse( Dictionary< string, object > dictionary, DbgDbgRegistAccountResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "account_id", ref target.account_id, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads only the shared fields.
	/// </summary>
	public static IEnumerator ParseClass_InviteCodeCheckResponse( Dictionary< string, object > dictionary, InviteCodeCheckResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Fills the login reply: tutorial progress, server time, nation, battle schedule, invite
	/// display, skit data, menu state, reboot time and a login bonus flag. There are 12 parse calls
	/// and 12 yields, so the 13th MoveNext returns false.
	/// </summary>
	public static IEnumerator ParseClass_LoginResponse( Dictionary< string, object > dictionary, LoginResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "tutorial_seq", ref target.tutorial_seq, ref errorBuilder );
		yield return null;
		// server_tm and reboot_tm are the only ParseLong reads in this file. They are held as
		// 64-bit values, while every other number here is an int or sbyte.
		ParseLong( dictionary, "server_tm", ref target.server_tm, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "nation_id", ref target.nation_id, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "nation_detail_id", ref target.nation_detail_id, ref errorBuilder );
		yield return null;
		// battle_sche_info is parsed as a single struct. The same key is also read by the tutorial
		// replay, quest begin and quest retire replies.
		ParseStruct_SSvWarInfo( dictionary, "battle_sche_info", ref target.battle_sche_info, ref errorBuilder );
		yield return null;
		ParseStruct_SSvInviteDispInfo( dictionary, "invite", ref target.invite, ref errorBuilder );
		yield return null;
		ParseStruct_SSvSkit( dictionary, "skit", ref target.skit, ref errorBuilder );
		yield return null;
		// The single skit struct and the tutorial_skit array use different helpers, one for a lone
		// struct and one for an array of tables.
		ParseStructArray_SSvSkitTable( dictionary, "tutorial_skit", ref target.tutorial_skit, ref errorBuilder );
		yield return null;
		ParseStruct_SSvMenuInfo( dictionary, "menu_info", ref target.menu_info, ref errorBuilder );
		yield return null;
		ParseLong( dictionary, "reboot_tm", ref target.reboot_tm, ref errorBuilder );
		yield return null;
		// is_login_bonus is the last field set. Code that waits for this iterator to finish before
		// checking the bonus sees every other login field already filled.
		ParseSbyte( dictionary, "is_login_bonus", ref target.is_login_bonus, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads the current stamp card identity, day counters, bonus flag and message, and then the
	/// cell array. That gives 8 parse calls and 8 yields.
	/// </summary>
	public static IEnumerator ParseClass_LoginStampResponse( Dictionary< string, object > dictionary, LoginStampResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "current_stamp_id", ref target.current_stamp_id, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "current_stamp_name", ref target.current_stamp_name, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "day_of_stamp", ref target.day_of_stamp, ref errorBuilder );
		yield return null;
		// day_of_stamp and total_day are independent ints. Nothing here requires day_of_stamp to
		// be at most total_day.
		ParseInt( dictionary, "total_day", ref target.total_day, ref errorBuilder );
		yield return null;
		ParseSbyte( dictionary, "is_get_bonus", ref target.is_get_bonus, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "bonus_msg", ref target.bonus_msg, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvLoginStamp( dictionary, "cell", ref target.cell, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads the new user_id as an int, then a skit struct, after the shared fields.
	/// </summary>
	public static IEnumerator ParseClass_RegistUserResponse( Dictionary< string, object > dictionary, RegistUserResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "user_id", ref target.user_id, ref errorBuilder );
		yield return null;
		ParseStruct_SSvSkit( dictionary, "skit", ref target.skit, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Fills a tutorial replay reply with the skit, tutorial skit table, battle schedule and
	/// prologue skit. It shares three of these keys with the login reply but adds prologue.
	/// </summary>
	public static IEnumerator ParseClass_UserTutorialReplayResponse( Dictionary< string, object > dictionary, UserTutorialReplayResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStruct_SSvSkit( dictionary, "skit", ref target.skit, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvSkitTable( dictionary, "tutorial_skit", ref target.tutorial_skit, ref errorBuilder );
		yield return null;
		ParseStruct_SSvWarInfo( dictionary, "battle_sche_info", ref target.battle_sche_info, ref errorBuilder );
		yield return null;
		ParseStruct_SSvPrologueSkit( dictionary, "prologue", ref target.prologue, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// The block-user delete, list view and register replies read the same four keys in the same
	/// order. A change to that reply shape has to be made in all three methods.
	/// </summary>
	public static IEnumerator ParseClass_BlockuserDeleteResponse( Dictionary< string, object > dictionary, BlockuserDeleteResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		// The list is read before the paging ints, so a caller pausing between steps can see
		// blockuser_list filled while cur_page is not yet set.
		ParseStructArray_SSvBlockuserList( dictionary, "blockuser_list", ref target.blockuser_list, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "cur_page", ref target.cur_page, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "total_num", ref target.total_num, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "max_page", ref target.max_page, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Has the same key sequence as the delete reply above, with four fields after the shared ones
	/// and five yields in all.
	/// </summary>
	public static IEnumerator ParseClass_BlockuserListViewResponse( Dictionary< string, object > dictionary, BlockuserListViewResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvBlockuserList( dictionary, "blockuser_list", ref target.blockuser_list, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "cur_page", ref target.cur_page, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "total_num", ref target.total_num, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "max_page", ref target.max_page, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Has the same key sequence again, for the register reply.
	/// </summary>
	public static IEnumerator ParseClass_BlockuserRegistResponse( Dictionary< string, object > dictionary, BlockuserRegistResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvBlockuserList( dictionary, "blockuser_list", ref target.blockuser_list, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "cur_page", ref target.cur_page, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "total_num", ref target.total_num, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "max_page", ref target.max_page, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads only the shared fields.
	/// </summary>
	public static IEnumerator ParseClass_MailDelResponse( Dictionary< string, object > dictionary, MailDelResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads alliance_id first, then the received mail list and its page numbers. cur_page and
	/// max_page are plain ints and are not checked against each other.
	/// </summary>
	public static IEnumerator ParseClass_MailInBoxResponse( Dictionary< string, object > dictionary, MailInBoxResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "alliance_id", ref target.alliance_id, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvMailRecList( dictionary, "mail_list", ref target.mail_list, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "cur_page", ref target.cur_page, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "max_page", ref target.max_page, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads only the shared fields.
	/// </summary>
	public static IEnumerator ParseClass_MailProtectResponse( Dictionary< string, object > dictionary, MailProtectResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads protected mail as a list of SSvMailProtectList structs under the key mail_list. The
	/// received and sent boxes use the same key with different element types.
	/// </summary>
	public static IEnumerator ParseClass_MailProtectBoxResponse( Dictionary< string, object > dictionary, MailProtectBoxResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvMailProtectList( dictionary, "mail_list", ref target.mail_list, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "cur_page", ref target.cur_page, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "max_page", ref target.max_page, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads only the shared fields.
	/// </summary>
	public static IEnumerator ParseClass_MailSendResponse( Dictionary< string, object > dictionary, MailSendResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads the sent mail list under the key mail_list using the sent-list helper, then the page
	/// numbers.
	/// </summary>
	public static IEnumerator ParseClass_MailSentBoxResponse( Dictionary< string, object > dictionary, MailSentBoxResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvMailSentList( dictionary, "mail_list", ref target.mail_list, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "cur_page", ref target.cur_page, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "max_page", ref target.max_page, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Fills a single opened mail: ids, text, sender, recipients, box and paging positions, and
	/// neighbouring mail ids. There are 17 parse calls and 17 yields.
	/// </summary>
	public static IEnumerator ParseClass_MailShowMessageResponse( Dictionary< string, object > dictionary, MailShowMessageResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "mail_id", ref target.mail_id, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "subject", ref target.subject, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "body", ref target.body, ref errorBuilder );
		yield return null;
		// The reply key is the literal "from", and the field of the same name is written through a
		// ref.
		ParseString( dictionary, "from", ref target.from, ref errorBuilder );
		yield return null;
		// send_to_list is an array of structs, while from is a single string and from_user_id and
		// to_user_id are single ints.
		ParseStructArray_SSvMailSendList( dictionary, "send_to_list", ref target.send_to_list, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "from_user_id", ref target.from_user_id, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "to_user_id", ref target.to_user_id, ref errorBuilder );
		yield return null;
		// protect_flg, is_system and able_protect are read as ints, not sbytes as the flags in the
		// account replies are. Whatever integer the reply holds is stored.
		ParseInt( dictionary, "protect_flg", ref target.protect_flg, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "mail_box_id", ref target.mail_box_id, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "page", ref target.page, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "is_system", ref target.is_system, ref errorBuilder );
		yield return null;
		// The new_ and old_ mail and box ids are four separate ints. This method does not relate
		// them to mail_id or mail_box_id.
		ParseInt( dictionary, "new_mail_id", ref target.new_mail_id, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "new_mail_box_id", ref target.new_mail_box_id, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "old_mail_id", ref target.old_mail_id, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "old_mail_box_id", ref target.old_mail_box_id, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "able_protect", ref target.able_protect, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads the option parameters as one struct array under param_array.
	/// </summary>
	public static IEnumerator ParseClass_OptionGetResponse( Dictionary< string, object > dictionary, OptionGetResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvOptionParam( dictionary, "param_array", ref target.param_array, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads only the shared fields.
	/// </summary>
	public static IEnumerator ParseClass_OptionSetResponse( Dictionary< string, object > dictionary, OptionSetResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads a registered int, birthdate as a string and age as an int. The birthdate text is not
	/// parsed into a date here, and age is not derived from it.
	/// </summary>
	public static IEnumerator ParseClass_BirthdateCheckRegistResponse( Dictionary< string, object > dictionary, BirthdateCheckRegistResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "registered", ref target.registered, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "birthdate", ref target.birthdate, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "age", ref target.age, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads the same three keys in the same order as the check reply above, so both reply classes
	/// need fields with matching names.
	/// </summary>
	public static IEnumerator ParseClass_BirthdateRegistResponse( Dictionary< string, object > dictionary, BirthdateRegistResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "registered", ref target.registered, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "birthdate", ref target.birthdate, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "age", ref target.age, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// item_id and uniq_id are both read as strings.
	/// </summary>
	public static IEnumerator ParseClass_ConfirmPurchaseUnderAgeResponse( Dictionary< string, object > dictionary, ConfirmPurchaseUnderAgeResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "item_id", ref target.item_id, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "uniq_id", ref target.uniq_id, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads a resource struct and then an int cp_destination. The Google variant below reads the
	/// same keys in the same order.
	/// </summary>
	public static IEnumerator ParseClass_CpBuyAppleResponse( Dictionary< string, object > dictionary, CpBuyAppleResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStruct_SSvResourceInfo( dictionary, "resource", ref target.resource, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "cp_destination", ref target.cp_destination, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Matches the Apple purchase reply field for field.
	/// </summary>
	public static IEnumerator ParseClass_CpBuyGoogleResponse( Dictionary< string, object > dictionary, CpBuyGoogleResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStruct_SSvResourceInfo( dictionary, "resource", ref target.resource, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "cp_destination", ref target.cp_destination, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads the product list as an array of SSvProductID structs.
	/// </summary>
	public static IEnumerator ParseClass_CpProductListResponse( Dictionary< string, object > dictionary, CpProductListResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvProductID( dictionary, "product_list", ref target.product_list, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// need_parental_confirm is read as an int before the two string ids. The Google variant below
	/// uses the same order.
	/// </summary>
	public static IEnumerator ParseClass_StartPurchaseAppleResponse( Dictionary< string, object > dictionary, StartPurchaseAppleResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "need_parental_confirm", ref target.need_parental_confirm, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "item_id", ref target.item_id, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "uniq_id", ref target.uniq_id, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Matches the Apple start-purchase reply field for field.
	/// </summary>
	public static IEnumerator ParseClass_StartPurchaseGoogleResponse( Dictionary< string, object > dictionary, StartPurchaseGoogleResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "need_parental_confirm", ref target.need_parental_confirm, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "item_id", ref target.item_id, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "uniq_id", ref target.uniq_id, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads the land entries as an array of SSvUserLand structs under the key fields.
	/// </summary>
	public static IEnumerator ParseClass_UserLandResponse( Dictionary< string, object > dictionary, UserLandResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStructArray_SSvUserLand( dictionary, "fields", ref target.fields, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Fills a user profile with battle state, nation and alliance, names and comment, rank and
	/// score, icons, battle level and experience, title and character ids, friend request state and
	/// season display lists. This is the longest method here: 28 parse calls and 28 yields, so the
	/// 29th MoveNext returns false.
	/// </summary>
	public static IEnumerator ParseClass_UserProfileResponse( Dictionary< string, object > dictionary, UserProfileResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "isin_battle", ref target.isin_battle, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "nation_id", ref target.nation_id, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "alliance_id", ref target.alliance_id, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "alliance_name", ref target.alliance_name, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "alliance_role", ref target.alliance_role, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "user_id", ref target.user_id, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "user_name", ref target.user_name, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "comment", ref target.comment, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "defeat_rank", ref target.defeat_rank, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "level", ref target.level, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "defeat_score", ref target.defeat_score, ref errorBuilder );
		yield return null;
		ParseString( dictionary, "colony_name", ref target.colony_name, ref errorBuilder );
		yield return null;
		// The three ParseIntArray calls in this method are the only int-array reads in this file.
		// Each fills its array field through a ref.
		ParseIntArray( dictionary, "unlock_icon_list", ref target.unlock_icon_list, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "user_char_icon", ref target.user_char_icon, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "battle_level", ref target.battle_level, ref errorBuilder );
		yield return null;
		// The three battle experience values are read as separate ints. No ordering such as prev
		// <= cur <= next is checked here.
		ParseInt( dictionary, "battle_exp_prev", ref target.battle_exp_prev, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "battle_exp_cur", ref target.battle_exp_cur, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "battle_exp_next", ref target.battle_exp_next, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "title_id", ref target.title_id, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "chara_id_mons", ref target.chara_id_mons, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "chara_id_char", ref target.chara_id_char, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "battle_id", ref target.battle_id, ref errorBuilder );
		yield return null;
		// The key string is matched literally, so frield_req_state must match the reply's key
		// exactly as written.
		ParseInt( dictionary, "frield_req_state", ref target.frield_req_state, ref errorBuilder );
		yield return null;
		ParseInt( dictionary, "open_season_result", ref target.open_season_result, ref errorBuilder );
		yield return null;
		// account_id is read as a string here too, as in the account replies.
		ParseString( dictionary, "account_id", ref target.account_id, ref errorBuilder );
		yield return null;
		ParseIntArray( dictionary, "disp_season", ref target.disp_season, ref errorBuilder );
		yield return null;
		ParseIntArray( dictionary, "disp_list", ref target.disp_list, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// This and the three profile setters that follow read only the shared fields, with one yield
	/// each.
	/// </summary>
	public static IEnumerator ParseClass_UserProfileColonyNameSetResponse( Dictionary< string, object > dictionary, UserProfileColonyNameSetResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
	}

	public static IEnumerator ParseClass_UserProfileCommentSetResponse( Dictionary< string, object > dictionary, UserProfileCommentSetResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
	}

	public static IEnumerator ParseClass_UserProfileSetFavoriteResponse( Dictionary< string, object > dictionary, UserProfileSetFavoriteResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
	}

	public static IEnumerator ParseClass_UserProfileSetIconResponse( Dictionary< string, object > dictionary, UserProfileSetIconResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads the battle schedule struct under the same key the login and tutorial replay replies
	/// use.
	/// </summary>
	public static IEnumerator ParseClass_BattleQuestBeginResponse( Dictionary< string, object > dictionary, BattleQuestBeginResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStruct_SSvWarInfo( dictionary, "battle_sche_info", ref target.battle_sche_info, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Has the same shape as the quest begin reply: shared fields, then battle_sche_info.
	/// </summary>
	public static IEnumerator ParseClass_BattleQuestRetireResponse( Dictionary< string, object > dictionary, BattleQuestRetireResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
		ParseStruct_SSvWarInfo( dictionary, "battle_sche_info", ref target.battle_sche_info, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Reads only the shared fields, with a single yield.
	/// </summary>
	public static IEnumerator ParseClass_NewQuestLookResponse( Dictionary< string, object > dictionary, NewQuestLookResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
	}

	/// <summary>
	/// Also reads only the shared fields. MoveNext returns true once, then false.
	/// </summary>
	public static IEnumerator ParseClass_NewSkitLookResponse( Dictionary< string, object > dictionary, NewSkitLookResponse target )
	{
		StringBuilder errorBuilder = new StringBuilder();
	
		ParseClass_ServerWebResponse( dictionary, target, ref errorBuilder );
		yield return null;
	}
}
