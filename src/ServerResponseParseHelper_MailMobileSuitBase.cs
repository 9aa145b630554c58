/*
 * Converts decoded server response data, held as nested Dictionary<string, object> and
 * List<object> values, into mail, block-list and mobile-suit record types. Each record type has a
 * private _Core method that copies named keys into the target's fields through ParseInt,
 * ParseString and ParseLong. Each type also has three public entry points that look up a key in a
 * parent dictionary and build a single record, a one-dimensional array or a jagged array by
 * running that _Core on every element. All of them share one StringBuilder, passed by ref, onto
 * which a missing key appends a "convert error" line naming that key, so errors from every level
 * collect in one place. SSvMobileSuitBaseData's _Core calls the skill array parser for its "skl"
 * key, so one call parses two levels of records.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
	//----------------------------------------------------------------

	static private void ParseStruct_SSvMailRecList_Core(Dictionary<string, object> dictionary, ref SSvMailRecList target, ref StringBuilder stringBuilder)
	{
		// Reads each key in a fixed order, so any lines the helpers add to stringBuilder appear in
		// that order. This method checks no key itself and writes straight into the fields of the
		// caller's target through ref.
		ParseInt(dictionary, "protect_flg", ref target.protect_flg, ref stringBuilder);
		ParseString(dictionary, "subject", ref target.subject, ref stringBuilder);
		ParseString(dictionary, "from", ref target.from, ref stringBuilder);
		ParseInt(dictionary, "open_flg", ref target.open_flg, ref stringBuilder);
		ParseString(dictionary, "timestamp_rcv", ref target.timestamp_rcv, ref stringBuilder);
		ParseInt(dictionary, "mail_id", ref target.mail_id, ref stringBuilder);
		ParseInt(dictionary, "is_system", ref target.is_system, ref stringBuilder);
	}
	/// <summary>
	/// Looks up stName in the parent dictionary and fills target from the dictionary stored there.
	/// stringBuilder is passed by ref, but nothing here reassigns it; every method only appends to
	/// the same instance.
	/// </summary>
	static public void ParseStruct_SSvMailRecList(Dictionary<string, object> dictionary, string stName, ref SSvMailRecList target, ref StringBuilder stringBuilder)
	{
		// When stName is absent, target is left exactly as the caller passed it and only an error
		// line is logged, so a value the caller set earlier survives a missing key.
		if (dictionary.ContainsKey(stName))
		{
		    // target is replaced before parsing, so any field the helpers leave unwritten holds
		    // the fresh instance's default rather than the caller's old value.
		    target = new SSvMailRecList();
			// The cast assumes the decoded value is a Dictionary<string, object>; any other type
			// throws InvalidCastException after target has already been replaced.
			Dictionary<string, object> structDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvMailRecList_Core(structDict, ref target, ref stringBuilder);
		}
		else
		{
			// One line is appended per missing key, built from stName alone: with stName "x" the
			// text is "convert error x", with no record type or parent named.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Expects the value under stName to be a List&lt;object&gt; whose items are each a
	/// Dictionary&lt;string, object&gt;, and produces a new array with one record per item in list
	/// order.
	/// </summary>
	static public void ParseStructArray_SSvMailRecList(Dictionary<string, object> dictionary, string stName, ref SSvMailRecList[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// Throws InvalidCastException if the key holds anything but a List<object>; target has
			// not been touched at that point.
			List<object> arrayList = (List<object>)dictionary[stName];
			// The array is sized from the list count, so an empty list gives a zero-length array
			// rather than null and logs nothing. A list of three dictionaries fills indices 0, 1
			// and 2.
			target = new SSvMailRecList[arrayList.Count];
			int index = 0;
			foreach (var list in arrayList)
			{
				// Each slot gets its own new instance before parsing, so no two elements share
				// state, and the ref on target[index] lets _Core write into the slot itself.
				target[index] = new SSvMailRecList();
				Dictionary<string, object> listDict = (Dictionary<string, object>)list;
				ParseStruct_SSvMailRecList_Core(listDict, ref target[index], ref stringBuilder);
				// index advances once per item in step with the foreach, so after the loop it
				// equals arrayList.Count and every slot has been filled.
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Builds a jagged array from a list of lists. The outer value must be a List&lt;object&gt;,
	/// and each of its items a List&lt;object&gt; of dictionaries; rows may differ in length.
	/// </summary>
	static public void ParseStructArrayArray_SSvMailRecList(Dictionary<string, object> dictionary, string stName, ref SSvMailRecList[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			// Only the outer array is allocated here, and each row is allocated below from its own
			// inner count. For [[a, b], []] the result has two rows, of lengths 2 and 0.
			target = new SSvMailRecList[arrayList.Count][];
			int index = 0;
			// The foreach casts each outer item to List<object>, so an item of another type throws
			// InvalidCastException partway through, with target already replaced by the partly
			// filled outer array.
			foreach (List<object> list in arrayList)
			{
				target[index] = new SSvMailRecList[list.Count];
				// index2 restarts at zero for every row, so target[index][index2] addresses an
				// item's position inside its own row rather than across the whole structure.
				int index2 = 0;
				foreach (var stObj in list)
				{
					target[index][index2] = new SSvMailRecList();
					Dictionary<string, object> stDict = (Dictionary<string, object>)stObj;
					ParseStruct_SSvMailRecList_Core(stDict, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			// A missing outer key logs one line for the whole jagged array; rows and items are
			// reached only by position, so they have no key of their own to report.
			stringBuilder.AppendLine("convert error " + stName);
		}	
	}
	
	//----------------------------------------------------------------

	static private void ParseStruct_SSvMailSentList_Core(Dictionary<string, object> dictionary, ref SSvMailSentList target, ref StringBuilder stringBuilder)
	{
		// Key strings must match the incoming names exactly. This set differs from the
		// received-list set, with send_to and timestamp_send in place of from and timestamp_rcv,
		// so copying one _Core into another means changing those keys.
		ParseInt(dictionary, "protect_flg", ref target.protect_flg, ref stringBuilder);
		ParseString(dictionary, "subject", ref target.subject, ref stringBuilder);
		ParseString(dictionary, "send_to", ref target.send_to, ref stringBuilder);
		ParseString(dictionary, "timestamp_send", ref target.timestamp_send, ref stringBuilder);
		ParseInt(dictionary, "mail_id", ref target.mail_id, ref stringBuilder);
	}
	/// <summary>
	/// Same lookup, replace and parse steps as the received-list entry point: a missing key keeps
	/// the caller's value, and a present key replaces target before _Core runs.
	/// </summary>
	static public void ParseStruct_SSvMailSentList(Dictionary<string, object> dictionary, string stName, ref SSvMailSentList target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
		    target = new SSvMailSentList();
			Dictionary<string, object> structDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvMailSentList_Core(structDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Each list item is cast to Dictionary&lt;string, object&gt; one at a time, so a bad item
	/// throws after the earlier slots have been filled and the new array already assigned to
	/// target.
	/// </summary>
	static public void ParseStructArray_SSvMailSentList(Dictionary<string, object> dictionary, string stName, ref SSvMailSentList[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMailSentList[arrayList.Count];
			int index = 0;
			foreach (var list in arrayList)
			{
				target[index] = new SSvMailSentList();
				Dictionary<string, object> listDict = (Dictionary<string, object>)list;
				ParseStruct_SSvMailSentList_Core(listDict, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Rows are filled in list order, and an empty inner list gives a zero-length row rather than a
	/// null one.
	/// </summary>
	static public void ParseStructArrayArray_SSvMailSentList(Dictionary<string, object> dictionary, string stName, ref SSvMailSentList[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMailSentList[arrayList.Count][];
			int index = 0;
			foreach (List<object> list in arrayList)
			{
				target[index] = new SSvMailSentList[list.Count];
				int index2 = 0;
				foreach (var stObj in list)
				{
					target[index][index2] = new SSvMailSentList();
					Dictionary<string, object> stDict = (Dictionary<string, object>)stObj;
					ParseStruct_SSvMailSentList_Core(stDict, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}	
	}
	
	//----------------------------------------------------------------

	static private void ParseStruct_SSvMailSendList_Core(Dictionary<string, object> dictionary, ref SSvMailSendList target, ref StringBuilder stringBuilder)
	{
		// Only two keys: u_name as a string and u_id as an int. Both go through the shared
		// stringBuilder like every other field.
		ParseString(dictionary, "u_name", ref target.u_name, ref stringBuilder);
		ParseInt(dictionary, "u_id", ref target.u_id, ref stringBuilder);
	}
	static public void ParseStruct_SSvMailSendList(Dictionary<string, object> dictionary, string stName, ref SSvMailSendList target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
		    target = new SSvMailSendList();
			Dictionary<string, object> structDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvMailSendList_Core(structDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// An array of these records gets its length from the decoded list, so the number of entries
	/// follows the incoming data exactly, with no cap or de-duplication.
	/// </summary>
	static public void ParseStructArray_SSvMailSendList(Dictionary<string, object> dictionary, string stName, ref SSvMailSendList[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMailSendList[arrayList.Count];
			int index = 0;
			foreach (var list in arrayList)
			{
				target[index] = new SSvMailSendList();
				Dictionary<string, object> listDict = (Dictionary<string, object>)list;
				ParseStruct_SSvMailSendList_Core(listDict, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArrayArray_SSvMailSendList(Dictionary<string, object> dictionary, string stName, ref SSvMailSendList[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMailSendList[arrayList.Count][];
			int index = 0;
			foreach (List<object> list in arrayList)
			{
				target[index] = new SSvMailSendList[list.Count];
				int index2 = 0;
				foreach (var stObj in list)
				{
					target[index][index2] = new SSvMailSendList();
					Dictionary<string, object> stDict = (Dictionary<string, object>)stObj;
					ParseStruct_SSvMailSendList_Core(stDict, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}	
	}
	
	//----------------------------------------------------------------

	static private void ParseStruct_SSvMailProtectList_Core(Dictionary<string, object> dictionary, ref SSvMailProtectList target, ref StringBuilder stringBuilder)
	{
		// Reads both from and send_to plus mail_box_id, which neither the received nor the sent
		// list has, and a single timestamp key instead of timestamp_rcv or timestamp_send.
		ParseString(dictionary, "subject", ref target.subject, ref stringBuilder);
		ParseString(dictionary, "from", ref target.from, ref stringBuilder);
		ParseString(dictionary, "send_to", ref target.send_to, ref stringBuilder);
		ParseInt(dictionary, "open_flg", ref target.open_flg, ref stringBuilder);
		ParseString(dictionary, "timestamp", ref target.timestamp, ref stringBuilder);
		ParseInt(dictionary, "mail_id", ref target.mail_id, ref stringBuilder);
		ParseInt(dictionary, "is_system", ref target.is_system, ref stringBuilder);
		ParseInt(dictionary, "mail_box_id", ref target.mail_box_id, ref stringBuilder);
	}
	static public void ParseStruct_SSvMailProtectList(Dictionary<string, object> dictionary, string stName, ref SSvMailProtectList target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
		    target = new SSvMailProtectList();
			Dictionary<string, object> structDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvMailProtectList_Core(structDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// As with the other array readers, a present but empty list yields an empty array, which is
	/// distinct from the missing-key case where target is not assigned at all.
	/// </summary>
	static public void ParseStructArray_SSvMailProtectList(Dictionary<string, object> dictionary, string stName, ref SSvMailProtectList[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMailProtectList[arrayList.Count];
			int index = 0;
			foreach (var list in arrayList)
			{
				target[index] = new SSvMailProtectList();
				Dictionary<string, object> listDict = (Dictionary<string, object>)list;
				ParseStruct_SSvMailProtectList_Core(listDict, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArrayArray_SSvMailProtectList(Dictionary<string, object> dictionary, string stName, ref SSvMailProtectList[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMailProtectList[arrayList.Count][];
			int index = 0;
			foreach (List<object> list in arrayList)
			{
				target[index] = new SSvMailProtectList[list.Count];
				int index2 = 0;
				foreach (var stObj in list)
				{
					target[index][index2] = new SSvMailProtectList();
					Dictionary<string, object> stDict = (Dictionary<string, object>)stObj;
					ParseStruct_SSvMailProtectList_Core(stDict, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}	
	}
	
	//----------------------------------------------------------------

	static private void ParseStruct_SSvBlockuserList_Core(Dictionary<string, object> dictionary, ref SSvBlockuserList target, ref StringBuilder stringBuilder)
	{
		// create_dt is read as a long, unlike the int user_id beside it; changing it to ParseInt would
		// narrow the value.
		ParseLong(dictionary, "create_dt", ref target.create_dt, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
		ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
		// uniq_id also goes through ParseLong while user_id uses ParseInt, so the two identifiers
		// are read at different widths, and a type change on either field needs the matching
		// helper.
		ParseLong(dictionary, "uniq_id", ref target.uniq_id, ref stringBuilder);
	}
	static public void ParseStruct_SSvBlockuserList(Dictionary<string, object> dictionary, string stName, ref SSvBlockuserList target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
		    target = new SSvBlockuserList();
			Dictionary<string, object> structDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvBlockuserList_Core(structDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Each element is a fresh instance filled by _Core, so create_dt and uniq_id are read as long
	/// for every element, just as in the single-record path.
	/// </summary>
	static public void ParseStructArray_SSvBlockuserList(Dictionary<string, object> dictionary, string stName, ref SSvBlockuserList[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvBlockuserList[arrayList.Count];
			int index = 0;
			foreach (var list in arrayList)
			{
				target[index] = new SSvBlockuserList();
				Dictionary<string, object> listDict = (Dictionary<string, object>)list;
				ParseStruct_SSvBlockuserList_Core(listDict, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArrayArray_SSvBlockuserList(Dictionary<string, object> dictionary, string stName, ref SSvBlockuserList[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvBlockuserList[arrayList.Count][];
			int index = 0;
			foreach (List<object> list in arrayList)
			{
				target[index] = new SSvBlockuserList[list.Count];
				int index2 = 0;
				foreach (var stObj in list)
				{
					target[index][index2] = new SSvBlockuserList();
					Dictionary<string, object> stDict = (Dictionary<string, object>)stObj;
					ParseStruct_SSvBlockuserList_Core(stDict, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}	
	}
	
	//----------------------------------------------------------------

	static private void ParseStruct_SSvMobileSuitBaseData_Core(Dictionary<string, object> dictionary, ref SSvMobileSuitBaseData target, ref StringBuilder stringBuilder)
	{
		// This record has the most keys in the file. Their order affects only the order of error
		// lines, since each key is read independently into its own field.
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
		ParseInt(dictionary, "rarity", ref target.rarity, ref stringBuilder);
		ParseInt(dictionary, "race", ref target.race, ref stringBuilder);
		ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
		ParseInt(dictionary, "cost", ref target.cost, ref stringBuilder);
		ParseInt(dictionary, "range", ref target.range, ref stringBuilder);
		ParseInt(dictionary, "size", ref target.size, ref stringBuilder);
		ParseInt(dictionary, "sell_price", ref target.sell_price, ref stringBuilder);
		ParseString(dictionary, "wpn_n_name", ref target.wpn_n_name, ref stringBuilder);
		ParseInt(dictionary, "wpn_n_category", ref target.wpn_n_category, ref stringBuilder);
		ParseString(dictionary, "wpn_f_name", ref target.wpn_f_name, ref stringBuilder);
		ParseInt(dictionary, "wpn_f_category", ref target.wpn_f_category, ref stringBuilder);
		ParseString(dictionary, "wpn_s_name", ref target.wpn_s_name, ref stringBuilder);
		ParseString(dictionary, "wpn_s_desc", ref target.wpn_s_desc, ref stringBuilder);
		ParseInt(dictionary, "wpn_s_category", ref target.wpn_s_category, ref stringBuilder);
		ParseInt(dictionary, "affi_fld_land", ref target.affi_fld_land, ref stringBuilder);
		ParseInt(dictionary, "affi_fld_desert", ref target.affi_fld_desert, ref stringBuilder);
		ParseInt(dictionary, "affi_fld_snow", ref target.affi_fld_snow, ref stringBuilder);
		ParseInt(dictionary, "affi_fld_sea", ref target.affi_fld_sea, ref stringBuilder);
		ParseInt(dictionary, "affi_fld_space", ref target.affi_fld_space, ref stringBuilder);
		ParseInt(dictionary, "card_dir", ref target.card_dir, ref stringBuilder);
		ParseInt(dictionary, "card_move_ground", ref target.card_move_ground, ref stringBuilder);
		ParseInt(dictionary, "card_move_space", ref target.card_move_space, ref stringBuilder);
		ParseInt(dictionary, "card_vernier_ground", ref target.card_vernier_ground, ref stringBuilder);
		ParseInt(dictionary, "card_vernier_space", ref target.card_vernier_space, ref stringBuilder);
		ParseInt(dictionary, "card_acteff_near", ref target.card_acteff_near, ref stringBuilder);
		ParseInt(dictionary, "card_actmove_near", ref target.card_actmove_near, ref stringBuilder);
		ParseInt(dictionary, "card_acteff_far", ref target.card_acteff_far, ref stringBuilder);
		ParseInt(dictionary, "card_actmove_far", ref target.card_actmove_far, ref stringBuilder);
		ParseInt(dictionary, "card_acteff_sp", ref target.card_acteff_sp, ref stringBuilder);
		ParseInt(dictionary, "card_actmove_sp", ref target.card_actmove_sp, ref stringBuilder);
		ParseInt(dictionary, "flag_material", ref target.flag_material, ref stringBuilder);
		// The nested skill array goes through the public array entry point rather than a _Core. A
		// missing "skl" key therefore logs "convert error skl" and leaves target.skl as it was on
		// the fresh instance, while an empty list makes it a zero-length array.
		ParseStructArray_SSvMobileSuitBaseDataSkill(dictionary, "skl", ref target.skl, ref stringBuilder);
		// The keys after skl are read only once the nested array has finished, so an exception
		// while casting a skill item leaves sell_ncoin and sell_rcoin unread.
		ParseInt(dictionary, "sell_ncoin", ref target.sell_ncoin, ref stringBuilder);
		ParseInt(dictionary, "sell_rcoin", ref target.sell_rcoin, ref stringBuilder);
	}
	static public void ParseStruct_SSvMobileSuitBaseData(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitBaseData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
		    target = new SSvMobileSuitBaseData();
			Dictionary<string, object> structDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvMobileSuitBaseData_Core(structDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Every element runs the full _Core, including its nested skl array, so errors for many
	/// records and their skills all go into the one stringBuilder, with no element index in the
	/// text.
	/// </summary>
	static public void ParseStructArray_SSvMobileSuitBaseData(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitBaseData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMobileSuitBaseData[arrayList.Count];
			int index = 0;
			foreach (var list in arrayList)
			{
				target[index] = new SSvMobileSuitBaseData();
				Dictionary<string, object> listDict = (Dictionary<string, object>)list;
				ParseStruct_SSvMobileSuitBaseData_Core(listDict, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArrayArray_SSvMobileSuitBaseData(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitBaseData[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMobileSuitBaseData[arrayList.Count][];
			int index = 0;
			foreach (List<object> list in arrayList)
			{
				target[index] = new SSvMobileSuitBaseData[list.Count];
				int index2 = 0;
				foreach (var stObj in list)
				{
					target[index][index2] = new SSvMobileSuitBaseData();
					Dictionary<string, object> stDict = (Dictionary<string, object>)stObj;
					ParseStruct_SSvMobileSuitBaseData_Core(stDict, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}	
	}
	
	//----------------------------------------------------------------

	static private void ParseStruct_SSvMobileSuitBaseDataSkill_Core(Dictionary<string, object> dictionary, ref SSvMobileSuitBaseDataSkill target, ref StringBuilder stringBuilder)
	{
		// Each skill record holds only id and lv, both as ints. Arrays of these are built by
		// ParseStructArray_SSvMobileSuitBaseDataSkill, which SSvMobileSuitBaseData's _Core also
		// calls.
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseInt(dictionary, "lv", ref target.lv, ref stringBuilder);
	}
	static public void ParseStruct_SSvMobileSuitBaseDataSkill(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitBaseDataSkill target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
		    target = new SSvMobileSuitBaseDataSkill();
			Dictionary<string, object> structDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvMobileSuitBaseDataSkill_Core(structDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArray_SSvMobileSuitBaseDataSkill(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitBaseDataSkill[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMobileSuitBaseDataSkill[arrayList.Count];
			int index = 0;
			foreach (var list in arrayList)
			{
				target[index] = new SSvMobileSuitBaseDataSkill();
				Dictionary<string, object> listDict = (Dictionary<string, object>)list;
				ParseStruct_SSvMobileSuitBaseDataSkill_Core(listDict, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// The jagged form is parsed the same way as the other types, but it is never called from
	/// SSvMobileSuitBaseData, which uses the one-dimensional skill array.
	/// </summary>
	static public void ParseStructArrayArray_SSvMobileSuitBaseDataSkill(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitBaseDataSkill[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMobileSuitBaseDataSkill[arrayList.Count][];
			int index = 0;
			foreach (List<object> list in arrayList)
			{
				target[index] = new SSvMobileSuitBaseDataSkill[list.Count];
				int index2 = 0;
				foreach (var stObj in list)
				{
					target[index][index2] = new SSvMobileSuitBaseDataSkill();
					Dictionary<string, object> stDict = (Dictionary<string, object>)stObj;
					ParseStruct_SSvMobileSuitBaseDataSkill_Core(stDict, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}	
	}
	
	//----------------------------------------------------------------

	static private void ParseStruct_SSvMobileSuitRepair_Core(Dictionary<string, object> dictionary, ref SSvMobileSuitRepair target, ref StringBuilder stringBuilder)
	{
		// tm is read with ParseLong while mons_id and num use ParseInt, so a change to tm's field
		// type must keep the long parse to avoid narrowing the value.
		ParseLong(dictionary, "tm", ref target.tm, ref stringBuilder);
		ParseInt(dictionary, "mons_id", ref target.mons_id, ref stringBuilder);
		ParseInt(dictionary, "num", ref target.num, ref stringBuilder);
	}
	static public void ParseStruct_SSvMobileSuitRepair(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitRepair target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
		    target = new SSvMobileSuitRepair();
			Dictionary<string, object> structDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvMobileSuitRepair_Core(structDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Each list item must itself be a dictionary holding tm, mons_id and num; the list's order is
	/// kept in the array.
	/// </summary>
	static public void ParseStructArray_SSvMobileSuitRepair(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitRepair[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMobileSuitRepair[arrayList.Count];
			int index = 0;
			foreach (var list in arrayList)
			{
				target[index] = new SSvMobileSuitRepair();
				Dictionary<string, object> listDict = (Dictionary<string, object>)list;
				ParseStruct_SSvMobileSuitRepair_Core(listDict, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArrayArray_SSvMobileSuitRepair(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitRepair[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMobileSuitRepair[arrayList.Count][];
			int index = 0;
			foreach (List<object> list in arrayList)
			{
				target[index] = new SSvMobileSuitRepair[list.Count];
				int index2 = 0;
				foreach (var stObj in list)
				{
					target[index][index2] = new SSvMobileSuitRepair();
					Dictionary<string, object> stDict = (Dictionary<string, object>)stObj;
					ParseStruct_SSvMobileSuitRepair_Core(stDict, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}	
	}
	
	//----------------------------------------------------------------

	static private void ParseStruct_SSvMobileSuitSkillBaseData_Core(Dictionary<string, object> dictionary, ref SSvMobileSuitSkillBaseData target, ref StringBuilder stringBuilder)
	{
		// id and awake_id are separate int keys in the same record. The method only copies each
		// value and does not compare or link them.
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseInt(dictionary, "awake_id", ref target.awake_id, ref stringBuilder);
		ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
		ParseInt(dictionary, "growtype", ref target.growtype, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
		ParseString(dictionary, "desc", ref target.desc, ref stringBuilder);
		ParseInt(dictionary, "card_acteff", ref target.card_acteff, ref stringBuilder);
		ParseInt(dictionary, "card_actmove", ref target.card_actmove, ref stringBuilder);
		ParseInt(dictionary, "enable_learn", ref target.enable_learn, ref stringBuilder);
	}
	static public void ParseStruct_SSvMobileSuitSkillBaseData(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitSkillBaseData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
		    target = new SSvMobileSuitSkillBaseData();
			Dictionary<string, object> structDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvMobileSuitSkillBaseData_Core(structDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// As elsewhere, the array replaces whatever target held before only when the key exists; a
	/// missing key logs a line and keeps the old array reference.
	/// </summary>
	static public void ParseStructArray_SSvMobileSuitSkillBaseData(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitSkillBaseData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMobileSuitSkillBaseData[arrayList.Count];
			int index = 0;
			foreach (var list in arrayList)
			{
				target[index] = new SSvMobileSuitSkillBaseData();
				Dictionary<string, object> listDict = (Dictionary<string, object>)list;
				ParseStruct_SSvMobileSuitSkillBaseData_Core(listDict, ref target[index], ref stringBuilder);
				++index;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	static public void ParseStructArrayArray_SSvMobileSuitSkillBaseData(Dictionary<string, object> dictionary, string stName, ref SSvMobileSuitSkillBaseData[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> arrayList = (List<object>)dictionary[stName];
			target = new SSvMobileSuitSkillBaseData[arrayList.Count][];
			int index = 0;
			foreach (List<object> list in arrayList)
			{
				target[index] = new SSvMobileSuitSkillBaseData[list.Count];
				int index2 = 0;
				foreach (var stObj in list)
				{
					target[index][index2] = new SSvMobileSuitSkillBaseData();
					Dictionary<string, object> stDict = (Dictionary<string, object>)stObj;
					ParseStruct_SSvMobileSuitSkillBaseData_Core(stDict, ref target[index][index2], ref stringBuilder);
					++index2;
				}
				++index;
			}
		}
		else
		{
			// As in every ArrayArray method, a missing key leaves target untouched, so a caller
			// that needs a non-null result must set a default before calling.
			stringBuilder.AppendLine("convert error " + stName);
		}	
	}
}
