/*
 * Turns response data that is already decoded into nested Dictionary<string, object> and
 * List<object> values into the SSv types: presentbox history items, invite display info, items,
 * consume-item and equipment base data, world info, nation recommendations, prologue skits, login
 * stamps and login bonuses. Each region pairs a _Core routine with public single, array and
 * array-of-arrays entry points. The _Core routine copies named keys into fields through the shared
 * ParseInt, ParseString, ParseSbyte and ParseLong helpers. The entry points find the value by key,
 * allocate the targets and pass each inner dictionary to _Core. A missing key does not throw: it
 * appends "convert error " plus the key to the caller's StringBuilder and leaves the target
 * unchanged, so one builder collects the problems of a whole response. Nested members go back
 * through the same public entry points, so world info pulls in a nation recommendation and a login
 * stamp pulls in its bonus array.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;


public partial class ServerResponseParseHelper
{
	#region SSvInventoryPresentboxHistoryItem

/// <summary>
/// Reads the child object stored under stName and fills target from it. For example, with stName
/// "history" and no such key, the builder gains the line "convert error history" and target keeps
/// its earlier value. The field-by-field reading is done by
/// ParseStruct_SSvInventoryPresentboxHistoryItem_Core.
/// </summary>
public static void ParseStruct_SSvInventoryPresentboxHistoryItem(Dictionary<string, object> dictionary , string stName , ref SSvInventoryPresentboxHistoryItem target , ref StringBuilder stringBuilder)
	{
		// ContainsKey is checked first because the indexer below throws KeyNotFoundException for
		// an absent key. A key that is present but whose value is not a Dictionary<string, object>
		// still throws InvalidCastException at the cast, and nothing here catches it.
		if (dictionary.ContainsKey(stName)) {
			// A fresh instance is assigned before _Core runs. Any field whose key is missing from
			// the child object therefore keeps the value a new instance starts with, not data left
			// over from an earlier parse into the same target.
			target = new SSvInventoryPresentboxHistoryItem();
			Dictionary<string, object> dicTmp = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvInventoryPresentboxHistoryItem_Core(dicTmp, ref target , ref stringBuilder);
		} else {
			// Logging takes the place of throwing, so the caller's remaining fields are still
			// parsed. The caller must inspect the builder to learn that the response was
			// incomplete.
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
/// <summary>
/// Builds one element per entry of the list stored under stName, in list order. An empty list
/// yields a zero-length array, not null. Every entry must itself be a dictionary, or the cast
/// inside the loop throws.
/// </summary>
public static void ParseStructArray_SSvInventoryPresentboxHistoryItem(Dictionary<string, object> dictionary , string stName , ref SSvInventoryPresentboxHistoryItem[] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			// The new array is written to the caller's reference before any element is parsed. If
			// a cast throws partway through, the caller is left holding this array with its later
			// slots never filled by _Core.
			target = new SSvInventoryPresentboxHistoryItem[listObject.Count];
			int idx = 0;
			// idx runs alongside the foreach because List<object> enumerates in index order, which
			// keeps list entry i in array slot i.
			foreach (object objTmp in listObject) {
				target[idx] = new SSvInventoryPresentboxHistoryItem();
				Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
				// Passing ref target[idx] lets _Core write straight into the array slot rather
				// than into a local that would then have to be stored back.
				ParseStruct_SSvInventoryPresentboxHistoryItem_Core(dicTmp, ref target[idx] , ref stringBuilder);
				idx++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
/// <summary>
/// Handles a list of lists. For [[a, b], []] the outer array gets length 2, target[0] gets length 2
/// holding the parsed a and b, and target[1] gets length 0. Inner arrays may differ in length.
/// </summary>
public static void ParseStructArrayArray_SSvInventoryPresentboxHistoryItem(Dictionary<string, object> dictionary , string stName , ref SSvInventoryPresentboxHistoryItem[][] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			// The value under stName must be a List<object> whose own entries are lists, not a
			// flat list of dictionaries.
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvInventoryPresentboxHistoryItem[listObject.Count][];
			int idx1 = 0;
			// The foreach casts each outer entry to List<object>. An outer entry that is a
			// dictionary or a scalar throws InvalidCastException here, after target has already
			// been replaced.
			foreach (List<object> listObject1 in listObject) {
				// Each inner array is sized from its own list's Count, so the result is jagged
				// rather than rectangular.
				target[idx1] = new SSvInventoryPresentboxHistoryItem[listObject1.Count];
				int idx2 = 0;
				foreach (object objTmp in listObject1) {
					target[idx1][idx2] = new SSvInventoryPresentboxHistoryItem();
					// Only the innermost entries are dictionaries; this cast is where a non-object
					// value at the second level fails.
					Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
					ParseStruct_SSvInventoryPresentboxHistoryItem_Core(dicTmp, ref target[idx1][idx2] , ref stringBuilder);
					idx2++;
				}
				idx1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
#endregion SSvInventoryPresentboxHistoryItem

#region SSvInviteDispInfo

	/// <summary>
	/// Copies four keys into the record: enable and num as int, code and url as strings. Because
	/// the fields are passed by ref, each field's declared type must match its helper exactly, so
	/// changing a field's type also means changing the helper call. Each helper also receives the
	/// builder.
	/// </summary>
	private static void ParseStruct_SSvInviteDispInfo_Core ( Dictionary<string, object> dictionary , ref SSvInviteDispInfo target , ref StringBuilder stringBuilder )
	{
		
		ParseInt ( dictionary , "enable" , ref target.enable , ref stringBuilder );
		ParseString ( dictionary , "code" , ref target.code , ref stringBuilder );
		ParseInt ( dictionary , "num" , ref target.num , ref stringBuilder );
		ParseString ( dictionary , "url" , ref target.url , ref stringBuilder );
	}

	/// <summary>
	/// Same key check, fresh allocation and error logging as the other single-object entry points;
	/// only the type and its _Core differ.
	/// </summary>
	public static void ParseStruct_SSvInviteDispInfo(Dictionary<string, object> dictionary , string stName , ref SSvInviteDispInfo target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvInviteDispInfo();
			Dictionary<string, object> dicTmp = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvInviteDispInfo_Core(dicTmp, ref target , ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Array variant for invite display info. Element i comes from list entry i, and an empty list
	/// gives an empty array.
	/// </summary>
	public static void ParseStructArray_SSvInviteDispInfo(Dictionary<string, object> dictionary , string stName , ref SSvInviteDispInfo[] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvInviteDispInfo[listObject.Count];
			int idx = 0;
			foreach (object objTmp in listObject) {
				target[idx] = new SSvInviteDispInfo();
				Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
				ParseStruct_SSvInviteDispInfo_Core(dicTmp, ref target[idx] , ref stringBuilder);
				idx++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Array-of-arrays variant. The outer and inner sizes come from the Count of the corresponding
	/// lists.
	/// </summary>
	public static void ParseStructArrayArray_SSvInviteDispInfo(Dictionary<string, object> dictionary , string stName , ref SSvInviteDispInfo[][] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvInviteDispInfo[listObject.Count][];
			int idx1 = 0;
			foreach (List<object> listObject1 in listObject) {
				target[idx1] = new SSvInviteDispInfo[listObject1.Count];
				int idx2 = 0;
				foreach (object objTmp in listObject1) {
					target[idx1][idx2] = new SSvInviteDispInfo();
					Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
					ParseStruct_SSvInviteDispInfo_Core(dicTmp, ref target[idx1][idx2] , ref stringBuilder);
					idx2++;
				}
				idx1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

#endregion SSvInviteDispInfo

#region SSvItem

	/// <summary>
	/// Reads category through ParseSbyte, and id and num through ParseInt. The category field must
	/// therefore be declared sbyte; widening it requires switching this helper call too, since ref
	/// arguments must match exactly.
	/// </summary>
	private static void ParseStruct_SSvItem_Core ( Dictionary<string, object> dictionary , ref SSvItem target , ref StringBuilder stringBuilder )
	{
		
		ParseSbyte ( dictionary , "category" , ref target.category , ref stringBuilder );
		ParseInt ( dictionary , "id" , ref target.id , ref stringBuilder );
		ParseInt ( dictionary , "num" , ref target.num , ref stringBuilder );
	}

	/// <summary>
	/// Example: if a dictionary's "item" key holds a child object with category, id and num,
	/// calling with stName "item" builds a new item and passes that child object to
	/// ParseStruct_SSvItem_Core.
	/// </summary>
	public static void ParseStruct_SSvItem(Dictionary<string, object> dictionary , string stName , ref SSvItem target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvItem();
			Dictionary<string, object> dicTmp = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvItem_Core(dicTmp, ref target , ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// A list of three item dictionaries produces a three-element array, filled in the same order.
	/// </summary>
	public static void ParseStructArray_SSvItem(Dictionary<string, object> dictionary , string stName , ref SSvItem[] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			// The length is fixed up front from the list, so the array never grows or shrinks
			// during the loop.
			target = new SSvItem[listObject.Count];
			int idx = 0;
			foreach (object objTmp in listObject) {
				target[idx] = new SSvItem();
				Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
				ParseStruct_SSvItem_Core(dicTmp, ref target[idx] , ref stringBuilder);
				idx++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Jagged item arrays. An outer entry that is an empty list yields an empty inner array, not
	/// null.
	/// </summary>
	public static void ParseStructArrayArray_SSvItem(Dictionary<string, object> dictionary , string stName , ref SSvItem[][] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvItem[listObject.Count][];
			int idx1 = 0;
			foreach (List<object> listObject1 in listObject) {
				target[idx1] = new SSvItem[listObject1.Count];
				int idx2 = 0;
				foreach (object objTmp in listObject1) {
					target[idx1][idx2] = new SSvItem();
					Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
					ParseStruct_SSvItem_Core(dicTmp, ref target[idx1][idx2] , ref stringBuilder);
					idx2++;
				}
				idx1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

#endregion SSvItem

#region SSvConsumeItemBaseData

	/// <summary>
	/// Reads three keys: id as int, and name and caption as strings. Any other key in the child
	/// object is ignored.
	/// </summary>
	private static void ParseStruct_SSvConsumeItemBaseData_Core ( Dictionary<string, object> dictionary , ref SSvConsumeItemBaseData target , ref StringBuilder stringBuilder )
	{
		
		ParseInt ( dictionary , "id" , ref target.id , ref stringBuilder );
		ParseString ( dictionary , "name" , ref target.name , ref stringBuilder );
		ParseString ( dictionary , "caption" , ref target.caption , ref stringBuilder );
	}

	/// <summary>
	/// Single-object entry point. A missing stName leaves target untouched and logs one line.
	/// </summary>
	public static void ParseStruct_SSvConsumeItemBaseData(Dictionary<string, object> dictionary , string stName , ref SSvConsumeItemBaseData target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvConsumeItemBaseData();
			Dictionary<string, object> dicTmp = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvConsumeItemBaseData_Core(dicTmp, ref target , ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Array variant. Each entry of the list must be a dictionary holding the keys read by the
	/// _Core routine above.
	/// </summary>
	public static void ParseStructArray_SSvConsumeItemBaseData(Dictionary<string, object> dictionary , string stName , ref SSvConsumeItemBaseData[] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvConsumeItemBaseData[listObject.Count];
			int idx = 0;
			foreach (object objTmp in listObject) {
				target[idx] = new SSvConsumeItemBaseData();
				Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
				ParseStruct_SSvConsumeItemBaseData_Core(dicTmp, ref target[idx] , ref stringBuilder);
				idx++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Array-of-arrays variant, built the same way as the other jagged readers.
	/// </summary>
	public static void ParseStructArrayArray_SSvConsumeItemBaseData(Dictionary<string, object> dictionary , string stName , ref SSvConsumeItemBaseData[][] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvConsumeItemBaseData[listObject.Count][];
			int idx1 = 0;
			foreach (List<object> listObject1 in listObject) {
				target[idx1] = new SSvConsumeItemBaseData[listObject1.Count];
				int idx2 = 0;
				foreach (object objTmp in listObject1) {
					target[idx1][idx2] = new SSvConsumeItemBaseData();
					Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
					ParseStruct_SSvConsumeItemBaseData_Core(dicTmp, ref target[idx1][idx2] , ref stringBuilder);
					idx2++;
				}
				idx1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

#endregion SSvConsumeItemBaseData

#region SSvEquipmentBaseData

	/// <summary>
	/// Reads only id as int and name as a string. Any other key present in the child object is
	/// ignored.
	/// </summary>
	private static void ParseStruct_SSvEquipmentBaseData_Core ( Dictionary<string, object> dictionary , ref SSvEquipmentBaseData target , ref StringBuilder stringBuilder )
	{
		
		ParseInt ( dictionary , "id" , ref target.id , ref stringBuilder );
		ParseString ( dictionary , "name" , ref target.name , ref stringBuilder );
	}

	/// <summary>
	/// Single-object entry point for equipment base data, with the same missing-key logging.
	/// </summary>
	public static void ParseStruct_SSvEquipmentBaseData(Dictionary<string, object> dictionary , string stName , ref SSvEquipmentBaseData target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvEquipmentBaseData();
			Dictionary<string, object> dicTmp = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvEquipmentBaseData_Core(dicTmp, ref target , ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Array variant. The element count equals the list's Count.
	/// </summary>
	public static void ParseStructArray_SSvEquipmentBaseData(Dictionary<string, object> dictionary , string stName , ref SSvEquipmentBaseData[] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvEquipmentBaseData[listObject.Count];
			int idx = 0;
			foreach (object objTmp in listObject) {
				target[idx] = new SSvEquipmentBaseData();
				Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
				ParseStruct_SSvEquipmentBaseData_Core(dicTmp, ref target[idx] , ref stringBuilder);
				idx++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Array-of-arrays variant for equipment base data.
	/// </summary>
	public static void ParseStructArrayArray_SSvEquipmentBaseData(Dictionary<string, object> dictionary , string stName , ref SSvEquipmentBaseData[][] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvEquipmentBaseData[listObject.Count][];
			int idx1 = 0;
			foreach (List<object> listObject1 in listObject) {
				target[idx1] = new SSvEquipmentBaseData[listObject1.Count];
				int idx2 = 0;
				foreach (object objTmp in listObject1) {
					target[idx1][idx2] = new SSvEquipmentBaseData();
					Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
					ParseStruct_SSvEquipmentBaseData_Core(dicTmp, ref target[idx1][idx2] , ref stringBuilder);
					idx2++;
				}
				idx1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

#endregion SSvEquipmentBaseData

#region SSvWorldInfo

	/// <summary>
	/// Reads one world entry: the *_fqdn and *_context_path strings, the online and regist
	/// counters, the flag, season and id fields, and the gcpedia URL strings. Most of these are int
	/// or string; is_change_season and is_tutorial_change go through ParseSbyte. The nested
	/// nation_rcmd object is read last, after every scalar field.
	/// </summary>
	private static void ParseStruct_SSvWorldInfo_Core ( Dictionary<string, object> dictionary , ref SSvWorldInfo target , ref StringBuilder stringBuilder )
	{
		
		ParseInt ( dictionary , "world_id" , ref target.world_id , ref stringBuilder );
		ParseString ( dictionary , "world_name" , ref target.world_name , ref stringBuilder );
		ParseString ( dictionary , "sim_fqdn" , ref target.sim_fqdn , ref stringBuilder );
		ParseString ( dictionary , "auction_fqdn" , ref target.auction_fqdn , ref stringBuilder );
		ParseString ( dictionary , "chat_fqdn" , ref target.chat_fqdn , ref stringBuilder );
		ParseString ( dictionary , "sim_context_path" , ref target.sim_context_path , ref stringBuilder );
		ParseString ( dictionary , "auction_context_path" , ref target.auction_context_path , ref stringBuilder );
		ParseString ( dictionary , "chat_context_path" , ref target.chat_context_path , ref stringBuilder );
		ParseString ( dictionary , "start_tm_str" , ref target.start_tm_str , ref stringBuilder );
		ParseInt ( dictionary , "online" , ref target.online , ref stringBuilder );
		ParseInt ( dictionary , "regist" , ref target.regist , ref stringBuilder );
		ParseString ( dictionary , "version" , ref target.version , ref stringBuilder );
		ParseString ( dictionary , "info" , ref target.info , ref stringBuilder );
		ParseInt ( dictionary , "is_full" , ref target.is_full , ref stringBuilder );
		ParseInt ( dictionary , "is_maintenance" , ref target.is_maintenance , ref stringBuilder );
		ParseInt ( dictionary , "is_regist_user" , ref target.is_regist_user , ref stringBuilder );
		ParseInt ( dictionary , "user_id" , ref target.user_id , ref stringBuilder );
		ParseInt ( dictionary , "nation_id" , ref target.nation_id , ref stringBuilder );
		ParseInt ( dictionary , "is_invite_enable" , ref target.is_invite_enable , ref stringBuilder );
		ParseString ( dictionary , "gcpedia_url_ms" , ref target.gcpedia_url_ms , ref stringBuilder );
		ParseString ( dictionary , "gcpedia_url_pilot" , ref target.gcpedia_url_pilot , ref stringBuilder );
		ParseString ( dictionary , "gcpedia_url_supporter" , ref target.gcpedia_url_supporter , ref stringBuilder );
		ParseInt ( dictionary , "season_id" , ref target.season_id , ref stringBuilder );
		ParseInt ( dictionary , "account_season_id" , ref target.account_season_id , ref stringBuilder );
		ParseSbyte ( dictionary , "is_change_season" , ref target.is_change_season , ref stringBuilder );
		ParseSbyte ( dictionary , "is_tutorial_change" , ref target.is_tutorial_change , ref stringBuilder );
		// Receives this same dictionary plus the key nation_rcmd, so the recommendation must be a
		// child object inside each world entry. If it is absent, the builder gets "convert error
		// nation_rcmd" and the field keeps what the new world instance started with.
		ParseStruct_SSvNationRecommend(dictionary , "nation_rcmd" , ref target.nation_rcmd , ref stringBuilder);
	}

	/// <summary>
	/// Entry point for a single world object under stName. Its nested recommendation is parsed in
	/// the same pass, so the builder can gain lines for both keys.
	/// </summary>
	public static void ParseStruct_SSvWorldInfo(Dictionary<string, object> dictionary , string stName , ref SSvWorldInfo target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvWorldInfo();
			Dictionary<string, object> dicTmp = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWorldInfo_Core(dicTmp, ref target , ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Each list entry triggers its own nation_rcmd lookup. A list of two world entries that both
	/// lack that key therefore appends two "convert error nation_rcmd" lines.
	/// </summary>
	public static void ParseStructArray_SSvWorldInfo(Dictionary<string, object> dictionary , string stName , ref SSvWorldInfo[] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvWorldInfo[listObject.Count];
			int idx = 0;
			foreach (object objTmp in listObject) {
				target[idx] = new SSvWorldInfo();
				Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
				ParseStruct_SSvWorldInfo_Core(dicTmp, ref target[idx] , ref stringBuilder);
				idx++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Array-of-arrays variant. Every innermost world entry also parses its own nested
	/// recommendation.
	/// </summary>
	public static void ParseStructArrayArray_SSvWorldInfo(Dictionary<string, object> dictionary , string stName , ref SSvWorldInfo[][] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvWorldInfo[listObject.Count][];
			int idx1 = 0;
			foreach (List<object> listObject1 in listObject) {
				target[idx1] = new SSvWorldInfo[listObject1.Count];
				int idx2 = 0;
				foreach (object objTmp in listObject1) {
					target[idx1][idx2] = new SSvWorldInfo();
					Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
					ParseStruct_SSvWorldInfo_Core(dicTmp, ref target[idx1][idx2] , ref stringBuilder);
					idx2++;
				}
				idx1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

#endregion SSvWorldInfo

#region SSvNationRecommend

	/// <summary>
	/// Reads nation_id, card_type and card_id as int, and msg_caption and msg_prize as strings.
	/// real_time, st_ts and ed_ts go through ParseLong, so those three fields must be declared
	/// long.
	/// </summary>
	private static void ParseStruct_SSvNationRecommend_Core ( Dictionary<string, object> dictionary , ref SSvNationRecommend target , ref StringBuilder stringBuilder )
	{
		
		ParseInt ( dictionary , "nation_id" , ref target.nation_id , ref stringBuilder );
		ParseInt ( dictionary , "card_type" , ref target.card_type , ref stringBuilder );
		ParseInt ( dictionary , "card_id" , ref target.card_id , ref stringBuilder );
		ParseLong ( dictionary , "real_time" , ref target.real_time , ref stringBuilder );
		ParseString ( dictionary , "msg_caption" , ref target.msg_caption , ref stringBuilder );
		ParseString ( dictionary , "msg_prize" , ref target.msg_prize , ref stringBuilder );
		ParseLong ( dictionary , "st_ts" , ref target.st_ts , ref stringBuilder );
		ParseLong ( dictionary , "ed_ts" , ref target.ed_ts , ref stringBuilder );
	}

	/// <summary>
	/// Called directly and also from ParseStruct_SSvWorldInfo_Core with the key "nation_rcmd". In
	/// the nested case, the dictionary passed in is the world entry itself.
	/// </summary>
	public static void ParseStruct_SSvNationRecommend(Dictionary<string, object> dictionary , string stName , ref SSvNationRecommend target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvNationRecommend();
			Dictionary<string, object> dicTmp = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvNationRecommend_Core(dicTmp, ref target , ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Array variant for recommendations. Element order follows the list.
	/// </summary>
	public static void ParseStructArray_SSvNationRecommend(Dictionary<string, object> dictionary , string stName , ref SSvNationRecommend[] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvNationRecommend[listObject.Count];
			int idx = 0;
			foreach (object objTmp in listObject) {
				target[idx] = new SSvNationRecommend();
				Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
				ParseStruct_SSvNationRecommend_Core(dicTmp, ref target[idx] , ref stringBuilder);
				idx++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Array-of-arrays variant for recommendations.
	/// </summary>
	public static void ParseStructArrayArray_SSvNationRecommend(Dictionary<string, object> dictionary , string stName , ref SSvNationRecommend[][] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvNationRecommend[listObject.Count][];
			int idx1 = 0;
			foreach (List<object> listObject1 in listObject) {
				target[idx1] = new SSvNationRecommend[listObject1.Count];
				int idx2 = 0;
				foreach (object objTmp in listObject1) {
					target[idx1][idx2] = new SSvNationRecommend();
					Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
					ParseStruct_SSvNationRecommend_Core(dicTmp, ref target[idx1][idx2] , ref stringBuilder);
					idx2++;
				}
				idx1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

#endregion SSvNationRecommend

#region SSvPrologueSkit

	/// <summary>
	/// The only member is the nested skit. This routine passes its own dictionary and the key
	/// "skit" to ParseStruct_SSvSkit, which does the rest.
	/// </summary>
	private static void ParseStruct_SSvPrologueSkit_Core ( Dictionary<string, object> dictionary , ref SSvPrologueSkit target , ref StringBuilder stringBuilder )
	{
		
		ParseStruct_SSvSkit(dictionary , "skit" , ref target.skit , ref stringBuilder);
	}

	/// <summary>
	/// Single-object entry point. A present key whose value holds no "skit" still produces a new
	/// prologue instance.
	/// </summary>
	public static void ParseStruct_SSvPrologueSkit(Dictionary<string, object> dictionary , string stName , ref SSvPrologueSkit target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvPrologueSkit();
			Dictionary<string, object> dicTmp = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvPrologueSkit_Core(dicTmp, ref target , ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Array variant. Each prologue entry gets its own nested skit lookup.
	/// </summary>
	public static void ParseStructArray_SSvPrologueSkit(Dictionary<string, object> dictionary , string stName , ref SSvPrologueSkit[] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvPrologueSkit[listObject.Count];
			int idx = 0;
			foreach (object objTmp in listObject) {
				target[idx] = new SSvPrologueSkit();
				Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
				ParseStruct_SSvPrologueSkit_Core(dicTmp, ref target[idx] , ref stringBuilder);
				idx++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Array-of-arrays variant for prologue skits.
	/// </summary>
	public static void ParseStructArrayArray_SSvPrologueSkit(Dictionary<string, object> dictionary , string stName , ref SSvPrologueSkit[][] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvPrologueSkit[listObject.Count][];
			int idx1 = 0;
			foreach (List<object> listObject1 in listObject) {
				target[idx1] = new SSvPrologueSkit[listObject1.Count];
				int idx2 = 0;
				foreach (object objTmp in listObject1) {
					target[idx1][idx2] = new SSvPrologueSkit();
					Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
					ParseStruct_SSvPrologueSkit_Core(dicTmp, ref target[idx1][idx2] , ref stringBuilder);
					idx2++;
				}
				idx1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

#endregion SSvPrologueSkit

#region SSvLoginStamp

	/// <summary>
	/// Reads day as int, x and y through ParseSbyte, then the bonus list through
	/// ParseStructArray_SSvLoginBonus. An empty "bonus" list gives a zero-length array. A missing
	/// "bonus" key leaves target.bonus as the new stamp started and logs "convert error bonus".
	/// </summary>
	private static void ParseStruct_SSvLoginStamp_Core ( Dictionary<string, object> dictionary , ref SSvLoginStamp target , ref StringBuilder stringBuilder )
	{
		
		ParseInt ( dictionary , "day" , ref target.day , ref stringBuilder );
		ParseSbyte ( dictionary , "x" , ref target.x , ref stringBuilder );
		ParseSbyte ( dictionary , "y" , ref target.y , ref stringBuilder );
		ParseStructArray_SSvLoginBonus(dictionary , "bonus" , ref target.bonus , ref stringBuilder);
	}

	/// <summary>
	/// Single-object entry point. The stamp and its bonus array are built in one pass.
	/// </summary>
	public static void ParseStruct_SSvLoginStamp(Dictionary<string, object> dictionary , string stName , ref SSvLoginStamp target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvLoginStamp();
			Dictionary<string, object> dicTmp = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvLoginStamp_Core(dicTmp, ref target , ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Each stamp in the list gets its own bonus array. N stamps without a "bonus" key therefore
	/// add N error lines to the builder.
	/// </summary>
	public static void ParseStructArray_SSvLoginStamp(Dictionary<string, object> dictionary , string stName , ref SSvLoginStamp[] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvLoginStamp[listObject.Count];
			int idx = 0;
			foreach (object objTmp in listObject) {
				target[idx] = new SSvLoginStamp();
				Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
				ParseStruct_SSvLoginStamp_Core(dicTmp, ref target[idx] , ref stringBuilder);
				idx++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Array-of-arrays variant for login stamps, each with its nested bonus array.
	/// </summary>
	public static void ParseStructArrayArray_SSvLoginStamp(Dictionary<string, object> dictionary , string stName , ref SSvLoginStamp[][] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvLoginStamp[listObject.Count][];
			int idx1 = 0;
			foreach (List<object> listObject1 in listObject) {
				target[idx1] = new SSvLoginStamp[listObject1.Count];
				int idx2 = 0;
				foreach (object objTmp in listObject1) {
					target[idx1][idx2] = new SSvLoginStamp();
					Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
					ParseStruct_SSvLoginStamp_Core(dicTmp, ref target[idx1][idx2] , ref stringBuilder);
					idx2++;
				}
				idx1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

#endregion SSvLoginStamp

#region SSvLoginBonus

	/// <summary>
	/// Reads bonus_type, bonus_id and bonus_num as int, and bonus_type_name as a string.
	/// </summary>
	private static void ParseStruct_SSvLoginBonus_Core ( Dictionary<string, object> dictionary , ref SSvLoginBonus target , ref StringBuilder stringBuilder )
	{
		
		ParseInt ( dictionary , "bonus_type" , ref target.bonus_type , ref stringBuilder );
		ParseInt ( dictionary , "bonus_id" , ref target.bonus_id , ref stringBuilder );
		ParseString ( dictionary , "bonus_type_name" , ref target.bonus_type_name , ref stringBuilder );
		ParseInt ( dictionary , "bonus_num" , ref target.bonus_num , ref stringBuilder );
	}

	/// <summary>
	/// Single-object entry point. Stamp parsing uses the array variant below instead.
	/// </summary>
	public static void ParseStruct_SSvLoginBonus(Dictionary<string, object> dictionary , string stName , ref SSvLoginBonus target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvLoginBonus();
			Dictionary<string, object> dicTmp = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvLoginBonus_Core(dicTmp, ref target , ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Called from ParseStruct_SSvLoginStamp_Core with the key "bonus". The new array replaces
	/// target.bonus on each stamp, so bonuses never carry over between stamps.
	/// </summary>
	public static void ParseStructArray_SSvLoginBonus(Dictionary<string, object> dictionary , string stName , ref SSvLoginBonus[] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvLoginBonus[listObject.Count];
			int idx = 0;
			foreach (object objTmp in listObject) {
				target[idx] = new SSvLoginBonus();
				Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
				ParseStruct_SSvLoginBonus_Core(dicTmp, ref target[idx] , ref stringBuilder);
				idx++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Array-of-arrays variant for login bonuses, built the same way as the other jagged readers.
	/// </summary>
	public static void ParseStructArrayArray_SSvLoginBonus(Dictionary<string, object> dictionary , string stName , ref SSvLoginBonus[][] target , ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> listObject = (List<object>)dictionary[stName];
			target = new SSvLoginBonus[listObject.Count][];
			int idx1 = 0;
			foreach (List<object> listObject1 in listObject) {
				target[idx1] = new SSvLoginBonus[listObject1.Count];
				int idx2 = 0;
				foreach (object objTmp in listObject1) {
					target[idx1][idx2] = new SSvLoginBonus();
					Dictionary<string, object> dicTmp = (Dictionary<string, object>)objTmp;
					ParseStruct_SSvLoginBonus_Core(dicTmp, ref target[idx1][idx2] , ref stringBuilder);
					idx2++;
				}
				idx1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

#endregion SSvLoginBonus
}
