/*
 * Converts trees of Dictionary<string, object> and List<object> values into typed records: nation,
 * nation detail, nation face, shop item limit, option, product, pilot, pilot ability and player
 * icon data. For each record type, a private _Core method reads named keys into a target it is
 * handed. Public wrappers look up one key and call that _Core method for a single object, a list
 * of objects, or a list of lists. Records that hold other records call the inner type's array
 * wrapper from their _Core method, so parsing goes down level by level. One StringBuilder is
 * passed along every call, and a wrapper appends a "convert error" line naming its key when that
 * key is missing.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;

public partial class ServerResponseParseHelper {

    /// <summary>
    /// Fills the six scalar fields in source order and then the nested detail array. It reads only
    /// from the dictionary passed in, so wrappers must hand it the inner object, not the parent
    /// that holds it.
    /// </summary>
    private static void ParseStruct_SSvNationBaseData_Core(Dictionary<string, object> dictionary, ref SSvNationBaseData target, ref StringBuilder stringBuilder) {

		// 国船(1~99)
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);

		// 国船名
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);

		// 国船名略称
		ParseString(dictionary, "name_short", ref target.name_short, ref stringBuilder);

		// 通常ボイスに使う艦娘のchara_id
		ParseInt(dictionary, "navi_chara_id_gov", ref target.navi_chara_id_gov, ref stringBuilder);

		// 戦闘ボイスに使う艦娘のchara_id
		ParseInt(dictionary, "navi_chara_id_btl", ref target.navi_chara_id_btl, ref stringBuilder);

		// 国のメンバーの使う色(0～7)
		ParseInt(dictionary, "color", ref target.color, ref stringBuilder);


        // Hands off to the array wrapper for SSvNationBaseDetailData. If "detail" is absent, that
        // wrapper logs "convert error detail" and leaves target.detail untouched; an empty list
        // gives a zero-length array and logs nothing.
        ParseStructArray_SSvNationBaseDetailData(dictionary, "detail", ref target.detail, ref stringBuilder);
	}

    /// <summary>
    /// Single-object wrapper: looks up stName, replaces target with a new instance and lets the
    /// _Core method fill it. When the key is missing, target keeps whatever the caller passed in.
    /// </summary>
    public static void ParseStruct_SSvNationBaseData(Dictionary<string, object> dictionary, string stName, ref SSvNationBaseData target, ref StringBuilder stringBuilder) {
	 	// ContainsKey checks only that the key exists. A key present with a null value passes this
	 	// test, the cast below yields null, and the _Core method then receives a null dictionary.
	 	if (dictionary.ContainsKey(stName)) {
	 		// The target is replaced before any field is read. If a later cast throws, the
	 		// caller's variable already holds the new, partly filled instance rather than its old
	 		// value.
	 		target = new SSvNationBaseData();
	 		// This explicit cast throws InvalidCastException when the value under stName is a list
	 		// or a scalar rather than an object map.
	 		Dictionary<string, object> local_dictionary = (Dictionary<string, object>)dictionary[stName];
	 		ParseStruct_SSvNationBaseData_Core(local_dictionary, ref target, ref stringBuilder);
	 	} else {
	 		// The message is the fixed text plus the key, e.g. "convert error nation_base". The
	 		// method returns normally, so callers learn of the problem only by reading the
	 		// builder.
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Array wrapper: expects a List&lt;object&gt; under stName whose elements are each an object
	/// map, and builds one record per element in list order.
	/// </summary>
	public static void ParseStructArray_SSvNationBaseData(Dictionary<string, object> dictionary, string stName, ref SSvNationBaseData[] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		// Like the single-object case, a missing list is logged, but a wrong value type throws
	 		// from this cast instead of being logged.
	 		List<object> list = (List<object>)dictionary[stName];
	 		// The array is sized from list.Count before the loop runs, so its length always
	 		// matches the source. For three entries, i takes 0, 1 and 2.
	 		target = new SSvNationBaseData[list.Count];
	 		int i = 0;
	 		// Because the loop variable is typed as Dictionary<string, object>, foreach casts each
	 		// element. A non-map element throws, leaving earlier slots filled and later ones as
	 		// created by the array allocation.
	 		foreach (Dictionary<string, object> local_dictionary in list) {
				target[i] = new SSvNationBaseData();
	 		 	// Passing ref target[i] lets the _Core method write straight into the array slot,
	 		 	// so no copy needs to be stored back afterwards.
	 		 	ParseStruct_SSvNationBaseData_Core(local_dictionary, ref target[i], ref stringBuilder);
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// List-of-lists wrapper producing a jagged array: each inner list becomes its own row, and
	/// rows may differ in length.
	/// </summary>
	public static void ParseStructArrayArray_SSvNationBaseData(Dictionary<string, object> dictionary, string stName, ref SSvNationBaseData[][] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		// Only the outer dimension is known here; the rows stay unallocated until the loop
	 		// reaches them.
	 		target = new SSvNationBaseData[list.Count][];
	 		int i = 0;
	 		// Each outer element must itself be a List<object>, or the foreach cast throws. For
	 		// [[a,b],[c]], row 0 gets length 2 and row 1 gets length 1.
	 		foreach (List<object> list2 in list) {
				// An empty inner list gives a zero-length row, never a null one, and logs nothing.
				target[i] = new SSvNationBaseData[list2.Count];
	 			int j = 0;
	 			foreach (Dictionary<string, object> local_dictionary in list2) {
					target[i][j] = new SSvNationBaseData();
	 				ParseStruct_SSvNationBaseData_Core(local_dictionary, ref target[i][j], ref stringBuilder);
	 				j++;
	 			}
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}

    /// <summary>
    /// Reads the five fields of a detail entry. All but detail_id are read as strings, including
    /// info, which holds several values in one text field.
    /// </summary>
    private static void ParseStruct_SSvNationBaseDetailData_Core(Dictionary<string, object> dictionary, ref SSvNationBaseDetailData target, ref StringBuilder stringBuilder) {

		// 表示順とID
		ParseInt(dictionary, "detail_id", ref target.detail_id, ref stringBuilder);

		// 名前
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);

		// 名前略称
		ParseString(dictionary, "name_short", ref target.name_short, ref stringBuilder);

		// 説明(~50文字)
		ParseString(dictionary, "desc", ref target.desc, ref stringBuilder);

		// 情報(" "で区切る。~30～文字)
		ParseString(dictionary, "info", ref target.info, ref stringBuilder);

	}

    /// <summary>
    /// Same contract as the nation wrapper: key missing means one log line and an unchanged target;
    /// key present means a fresh record filled from the inner map.
    /// </summary>
    public static void ParseStruct_SSvNationBaseDetailData(Dictionary<string, object> dictionary, string stName, ref SSvNationBaseDetailData target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		target = new SSvNationBaseDetailData();
	 		Dictionary<string, object> local_dictionary = (Dictionary<string, object>)dictionary[stName];
	 		ParseStruct_SSvNationBaseDetailData_Core(local_dictionary, ref target, ref stringBuilder);
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Called from the nation _Core method with the key "detail", and also usable on its own for
	/// any list of detail maps.
	/// </summary>
	public static void ParseStructArray_SSvNationBaseDetailData(Dictionary<string, object> dictionary, string stName, ref SSvNationBaseDetailData[] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvNationBaseDetailData[list.Count];
	 		int i = 0;
	 		foreach (Dictionary<string, object> local_dictionary in list) {
				target[i] = new SSvNationBaseDetailData();
	 		 	ParseStruct_SSvNationBaseDetailData_Core(local_dictionary, ref target[i], ref stringBuilder);
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Builds rows of detail records. Each inner list is walked in order, so target[i][j] matches
	/// element j of the i-th inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvNationBaseDetailData(Dictionary<string, object> dictionary, string stName, ref SSvNationBaseDetailData[][] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvNationBaseDetailData[list.Count][];
	 		int i = 0;
	 		foreach (List<object> list2 in list) {
				target[i] = new SSvNationBaseDetailData[list2.Count];
	 			int j = 0;
	 			foreach (Dictionary<string, object> local_dictionary in list2) {
					target[i][j] = new SSvNationBaseDetailData();
	 				ParseStruct_SSvNationBaseDetailData_Core(local_dictionary, ref target[i][j], ref stringBuilder);
	 				j++;
	 			}
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}

    /// <summary>
    /// Reads id, name and cl_pic_fc. The last is read as a string through ParseString, the same as
    /// name.
    /// </summary>
    private static void ParseStruct_SSvNationFaceBaseData_Core(Dictionary<string, object> dictionary, ref SSvNationFaceBaseData target, ref StringBuilder stringBuilder) {

		// 国船(1~99)
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);

		// 国船名
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);

		// 国会議員アイコン
		ParseString(dictionary, "cl_pic_fc", ref target.cl_pic_fc, ref stringBuilder);

	}

    /// <summary>
    /// Looks up stName in the parent map and fills a fresh face record from the map stored there.
    /// </summary>
    public static void ParseStruct_SSvNationFaceBaseData(Dictionary<string, object> dictionary, string stName, ref SSvNationFaceBaseData target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		target = new SSvNationFaceBaseData();
	 		Dictionary<string, object> local_dictionary = (Dictionary<string, object>)dictionary[stName];
	 		ParseStruct_SSvNationFaceBaseData_Core(local_dictionary, ref target, ref stringBuilder);
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// One face record per element of the list under stName, in the same order. A list of two maps
	/// gives an array of length 2.
	/// </summary>
	public static void ParseStructArray_SSvNationFaceBaseData(Dictionary<string, object> dictionary, string stName, ref SSvNationFaceBaseData[] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvNationFaceBaseData[list.Count];
	 		int i = 0;
	 		foreach (Dictionary<string, object> local_dictionary in list) {
				target[i] = new SSvNationFaceBaseData();
	 		 	ParseStruct_SSvNationFaceBaseData_Core(local_dictionary, ref target[i], ref stringBuilder);
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Jagged variant for face records. Both the outer and the inner lists are sized before their
	/// loops, so lengths match the source.
	/// </summary>
	public static void ParseStructArrayArray_SSvNationFaceBaseData(Dictionary<string, object> dictionary, string stName, ref SSvNationFaceBaseData[][] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvNationFaceBaseData[list.Count][];
	 		int i = 0;
	 		foreach (List<object> list2 in list) {
				target[i] = new SSvNationFaceBaseData[list2.Count];
	 			int j = 0;
	 			foreach (Dictionary<string, object> local_dictionary in list2) {
					target[i][j] = new SSvNationFaceBaseData();
	 				ParseStruct_SSvNationFaceBaseData_Core(local_dictionary, ref target[i][j], ref stringBuilder);
	 				j++;
	 			}
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}

    /// <summary>
    /// Reads catalog_id as int, name as string and end_time through ParseLong, the only 64-bit read
    /// in this file.
    /// </summary>
    private static void ParseStruct_SSvNotificationShopItemLimit_Core(Dictionary<string, object> dictionary, ref SSvNotificationShopItemLimit target, ref StringBuilder stringBuilder) {

		// normal_shopのリミットが近い商品
		ParseInt(dictionary, "catalog_id", ref target.catalog_id, ref stringBuilder);

		// normal_shopのリミットが近い商品
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);

		// normal_shopのリミットが近い商品
		ParseLong(dictionary, "end_time", ref target.end_time, ref stringBuilder);

	}

    /// <summary>
    /// Single-record wrapper for the shop limit entry. Its error line names the key, so a missing
    /// entry shows up as "convert error" followed by that key.
    /// </summary>
    public static void ParseStruct_SSvNotificationShopItemLimit(Dictionary<string, object> dictionary, string stName, ref SSvNotificationShopItemLimit target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		target = new SSvNotificationShopItemLimit();
	 		Dictionary<string, object> local_dictionary = (Dictionary<string, object>)dictionary[stName];
	 		ParseStruct_SSvNotificationShopItemLimit_Core(local_dictionary, ref target, ref stringBuilder);
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Builds an array of limit entries; an empty source list gives an empty array rather than
	/// null.
	/// </summary>
	public static void ParseStructArray_SSvNotificationShopItemLimit(Dictionary<string, object> dictionary, string stName, ref SSvNotificationShopItemLimit[] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvNotificationShopItemLimit[list.Count];
	 		int i = 0;
	 		foreach (Dictionary<string, object> local_dictionary in list) {
				target[i] = new SSvNotificationShopItemLimit();
	 		 	ParseStruct_SSvNotificationShopItemLimit_Core(local_dictionary, ref target[i], ref stringBuilder);
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Jagged variant for limit entries. A wrong element type at either level throws from a foreach
	/// cast and stops the whole parse.
	/// </summary>
	public static void ParseStructArrayArray_SSvNotificationShopItemLimit(Dictionary<string, object> dictionary, string stName, ref SSvNotificationShopItemLimit[][] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvNotificationShopItemLimit[list.Count][];
	 		int i = 0;
	 		foreach (List<object> list2 in list) {
				target[i] = new SSvNotificationShopItemLimit[list2.Count];
	 			int j = 0;
	 			foreach (Dictionary<string, object> local_dictionary in list2) {
					target[i][j] = new SSvNotificationShopItemLimit();
	 				ParseStruct_SSvNotificationShopItemLimit_Core(local_dictionary, ref target[i][j], ref stringBuilder);
	 				j++;
	 			}
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}

    /// <summary>
    /// Reads one key/value pair. Both halves are strings, so no number conversion happens here.
    /// </summary>
    private static void ParseStruct_SSvOptionParam_Core(Dictionary<string, object> dictionary, ref SSvOptionParam target, ref StringBuilder stringBuilder) {

		// オプション設定パラメータ名
		ParseString(dictionary, "key", ref target.key, ref stringBuilder);

		// val is read with ParseString whatever the option's kind, so a numeric setting arrives
		// here as text.
		ParseString(dictionary, "val", ref target.val, ref stringBuilder);

	}

    /// <summary>
    /// Wraps one key/value pair found under stName in the parent map.
    /// </summary>
    public static void ParseStruct_SSvOptionParam(Dictionary<string, object> dictionary, string stName, ref SSvOptionParam target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		target = new SSvOptionParam();
	 		Dictionary<string, object> local_dictionary = (Dictionary<string, object>)dictionary[stName];
	 		ParseStruct_SSvOptionParam_Core(local_dictionary, ref target, ref stringBuilder);
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Typical input is a list of pairs, e.g. [{key:"a",val:"1"},{key:"b",val:"0"}], which becomes
	/// a two-element array in that order.
	/// </summary>
	public static void ParseStructArray_SSvOptionParam(Dictionary<string, object> dictionary, string stName, ref SSvOptionParam[] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvOptionParam[list.Count];
	 		int i = 0;
	 		foreach (Dictionary<string, object> local_dictionary in list) {
				target[i] = new SSvOptionParam();
	 		 	ParseStruct_SSvOptionParam_Core(local_dictionary, ref target[i], ref stringBuilder);
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Jagged variant for option pairs, one row per inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvOptionParam(Dictionary<string, object> dictionary, string stName, ref SSvOptionParam[][] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvOptionParam[list.Count][];
	 		int i = 0;
	 		foreach (List<object> list2 in list) {
				target[i] = new SSvOptionParam[list2.Count];
	 			int j = 0;
	 			foreach (Dictionary<string, object> local_dictionary in list2) {
					target[i][j] = new SSvOptionParam();
	 				ParseStruct_SSvOptionParam_Core(local_dictionary, ref target[i][j], ref stringBuilder);
	 				j++;
	 			}
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}

    /// <summary>
    /// Reads five fields. default_value is read as an int, unlike the string val in SSvOptionParam.
    /// </summary>
    private static void ParseStruct_SSvOptionBaseData_Core(Dictionary<string, object> dictionary, ref SSvOptionBaseData target, ref StringBuilder stringBuilder) {

		// オプションテーブルID
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);

		// オプション設定パラメータ名
		ParseString(dictionary, "param_name", ref target.param_name, ref stringBuilder);

		// オプション名
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);

		// オプションの説明
		ParseString(dictionary, "info", ref target.info, ref stringBuilder);

		// オプションのデフォルト値
		ParseInt(dictionary, "default_value", ref target.default_value, ref stringBuilder);

	}

    /// <summary>
    /// Replaces target with a new option record and fills it from the map under stName.
    /// </summary>
    public static void ParseStruct_SSvOptionBaseData(Dictionary<string, object> dictionary, string stName, ref SSvOptionBaseData target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		target = new SSvOptionBaseData();
	 		Dictionary<string, object> local_dictionary = (Dictionary<string, object>)dictionary[stName];
	 		ParseStruct_SSvOptionBaseData_Core(local_dictionary, ref target, ref stringBuilder);
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// One option record per list element; the index i advances only after the _Core call returns.
	/// </summary>
	public static void ParseStructArray_SSvOptionBaseData(Dictionary<string, object> dictionary, string stName, ref SSvOptionBaseData[] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvOptionBaseData[list.Count];
	 		int i = 0;
	 		foreach (Dictionary<string, object> local_dictionary in list) {
				target[i] = new SSvOptionBaseData();
	 		 	ParseStruct_SSvOptionBaseData_Core(local_dictionary, ref target[i], ref stringBuilder);
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Jagged variant for option records; row i is allocated just before its own entries are
	/// parsed.
	/// </summary>
	public static void ParseStructArrayArray_SSvOptionBaseData(Dictionary<string, object> dictionary, string stName, ref SSvOptionBaseData[][] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvOptionBaseData[list.Count][];
	 		int i = 0;
	 		foreach (List<object> list2 in list) {
				target[i] = new SSvOptionBaseData[list2.Count];
	 			int j = 0;
	 			foreach (Dictionary<string, object> local_dictionary in list2) {
					target[i][j] = new SSvOptionBaseData();
	 				ParseStruct_SSvOptionBaseData_Core(local_dictionary, ref target[i][j], ref stringBuilder);
	 				j++;
	 			}
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}

    /// <summary>
    /// Reads product_id and item_name as strings and add_cp as an int, in that order.
    /// </summary>
    private static void ParseStruct_SSvProductID_Core(Dictionary<string, object> dictionary, ref SSvProductID target, ref StringBuilder stringBuilder) {

		// ディベロッパーから付与された、課金プロダクトIDです。※課金管理Excelで作成
		ParseString(dictionary, "product_id", ref target.product_id, ref stringBuilder);

		// item_name is read the same way as product_id, from its own key in the same map.
		ParseString(dictionary, "item_name", ref target.item_name, ref stringBuilder);

		// GPポイント
		ParseInt(dictionary, "add_cp", ref target.add_cp, ref stringBuilder);

	}

    /// <summary>
    /// Single-product wrapper; the target is rebuilt only when stName is present.
    /// </summary>
    public static void ParseStruct_SSvProductID(Dictionary<string, object> dictionary, string stName, ref SSvProductID target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		target = new SSvProductID();
	 		Dictionary<string, object> local_dictionary = (Dictionary<string, object>)dictionary[stName];
	 		ParseStruct_SSvProductID_Core(local_dictionary, ref target, ref stringBuilder);
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Builds the product array, sized from the source list before any entry is parsed.
	/// </summary>
	public static void ParseStructArray_SSvProductID(Dictionary<string, object> dictionary, string stName, ref SSvProductID[] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvProductID[list.Count];
	 		int i = 0;
	 		foreach (Dictionary<string, object> local_dictionary in list) {
				target[i] = new SSvProductID();
	 		 	ParseStruct_SSvProductID_Core(local_dictionary, ref target[i], ref stringBuilder);
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Jagged variant for products; the outer length comes from the outer list and each row length
	/// from its inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvProductID(Dictionary<string, object> dictionary, string stName, ref SSvProductID[][] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvProductID[list.Count][];
	 		int i = 0;
	 		foreach (List<object> list2 in list) {
				target[i] = new SSvProductID[list2.Count];
	 			int j = 0;
	 			foreach (Dictionary<string, object> local_dictionary in list2) {
					target[i][j] = new SSvProductID();
	 				ParseStruct_SSvProductID_Core(local_dictionary, ref target[i][j], ref stringBuilder);
	 				j++;
	 			}
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}

    /// <summary>
    /// Reads nine entries: eight scalar fields and one nested ability list. rarity and race are
    /// plain ints whose codes the existing comments describe, and no range check is made here.
    /// </summary>
    private static void ParseStruct_SSvPilotBaseData_Core(Dictionary<string, object> dictionary, ref SSvPilotBaseData target, ref StringBuilder stringBuilder) {

		// ID
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);

		// Between these scalar reads, "abi" goes through ParseStructArray_SSvPilotBaseDataAbility,
		// so a pilot with two abilities gets an abi array of length 2.
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);

		// レアリティ1:ノーマル2:レア3:スーパー4:超弩級
		ParseInt(dictionary, "rarity", ref target.rarity, ref stringBuilder);

		// 1:艦娘2:   人間
		ParseInt(dictionary, "race", ref target.race, ref stringBuilder);

		// 売却価格
		ParseInt(dictionary, "sell_price", ref target.sell_price, ref stringBuilder);

		// 進化素材としての素材になるかどうか
		ParseInt(dictionary, "flag_material", ref target.flag_material, ref stringBuilder);

		// 艦娘が持つ能力
		ParseStructArray_SSvPilotBaseDataAbility(dictionary, "abi", ref target.abi, ref stringBuilder);

		// 売却時に手に入るニココイン
		ParseInt(dictionary, "sell_ncoin", ref target.sell_ncoin, ref stringBuilder);

		// 売却時に手に入る徴税Exコイン
		ParseInt(dictionary, "sell_rcoin", ref target.sell_rcoin, ref stringBuilder);

	}

    /// <summary>
    /// Wrapper for one pilot record. A nested ability list that is missing is logged separately
    /// under "abi" by the inner call.
    /// </summary>
    public static void ParseStruct_SSvPilotBaseData(Dictionary<string, object> dictionary, string stName, ref SSvPilotBaseData target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		target = new SSvPilotBaseData();
	 		Dictionary<string, object> local_dictionary = (Dictionary<string, object>)dictionary[stName];
	 		ParseStruct_SSvPilotBaseData_Core(local_dictionary, ref target, ref stringBuilder);
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Each pilot map in the list is parsed fully, including its abilities, before the next pilot
	/// starts.
	/// </summary>
	public static void ParseStructArray_SSvPilotBaseData(Dictionary<string, object> dictionary, string stName, ref SSvPilotBaseData[] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvPilotBaseData[list.Count];
	 		int i = 0;
	 		foreach (Dictionary<string, object> local_dictionary in list) {
				target[i] = new SSvPilotBaseData();
	 		 	ParseStruct_SSvPilotBaseData_Core(local_dictionary, ref target[i], ref stringBuilder);
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Jagged variant for pilots. Rows can differ in length, and each pilot still gets its own
	/// ability array.
	/// </summary>
	public static void ParseStructArrayArray_SSvPilotBaseData(Dictionary<string, object> dictionary, string stName, ref SSvPilotBaseData[][] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvPilotBaseData[list.Count][];
	 		int i = 0;
	 		foreach (List<object> list2 in list) {
				target[i] = new SSvPilotBaseData[list2.Count];
	 			int j = 0;
	 			foreach (Dictionary<string, object> local_dictionary in list2) {
					target[i][j] = new SSvPilotBaseData();
	 				ParseStruct_SSvPilotBaseData_Core(local_dictionary, ref target[i][j], ref stringBuilder);
	 				j++;
	 			}
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}

    /// <summary>
    /// An ability entry reads only two ints, id and lv, from its map.
    /// </summary>
    private static void ParseStruct_SSvPilotBaseDataAbility_Core(Dictionary<string, object> dictionary, ref SSvPilotBaseDataAbility target, ref StringBuilder stringBuilder) {

		// 能力のID
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		// lv is read from the same map right after id, so one entry yields one (id, lv) pair, e.g.
		// {id:5, lv:2}.
		ParseInt(dictionary, "lv", ref target.lv, ref stringBuilder);

	}

    /// <summary>
    /// Wrapper for one ability entry under stName. The pilot _Core method uses the array form
    /// instead.
    /// </summary>
    public static void ParseStruct_SSvPilotBaseDataAbility(Dictionary<string, object> dictionary, string stName, ref SSvPilotBaseDataAbility target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		target = new SSvPilotBaseDataAbility();
	 		Dictionary<string, object> local_dictionary = (Dictionary<string, object>)dictionary[stName];
	 		ParseStruct_SSvPilotBaseDataAbility_Core(local_dictionary, ref target, ref stringBuilder);
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Called from the pilot _Core method with the key "abi". It replaces target.abi with a new
	/// array sized to the list.
	/// </summary>
	public static void ParseStructArray_SSvPilotBaseDataAbility(Dictionary<string, object> dictionary, string stName, ref SSvPilotBaseDataAbility[] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvPilotBaseDataAbility[list.Count];
	 		int i = 0;
	 		foreach (Dictionary<string, object> local_dictionary in list) {
				target[i] = new SSvPilotBaseDataAbility();
	 		 	ParseStruct_SSvPilotBaseDataAbility_Core(local_dictionary, ref target[i], ref stringBuilder);
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Jagged variant for ability entries, one row per inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvPilotBaseDataAbility(Dictionary<string, object> dictionary, string stName, ref SSvPilotBaseDataAbility[][] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvPilotBaseDataAbility[list.Count][];
	 		int i = 0;
	 		foreach (List<object> list2 in list) {
				target[i] = new SSvPilotBaseDataAbility[list2.Count];
	 			int j = 0;
	 			foreach (Dictionary<string, object> local_dictionary in list2) {
					target[i][j] = new SSvPilotBaseDataAbility();
	 				ParseStruct_SSvPilotBaseDataAbility_Core(local_dictionary, ref target[i][j], ref stringBuilder);
	 				j++;
	 			}
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}

    /// <summary>
    /// Reads the ability master fields: id and awake_id as ints, name and desc as strings.
    /// </summary>
    private static void ParseStruct_SSvPilotAbilityBaseData_Core(Dictionary<string, object> dictionary, ref SSvPilotAbilityBaseData target, ref StringBuilder stringBuilder) {

		// 艦娘の特性 ID
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);

		// 艦娘の特性 覚醒状態時のID
		ParseInt(dictionary, "awake_id", ref target.awake_id, ref stringBuilder);

		// 艦娘の特性 名前
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);

		// 艦娘の特性 効果
		ParseString(dictionary, "desc", ref target.desc, ref stringBuilder);

	}

    /// <summary>
    /// Wrapper for one ability master record; a missing key leaves the caller's value unchanged.
    /// </summary>
    public static void ParseStruct_SSvPilotAbilityBaseData(Dictionary<string, object> dictionary, string stName, ref SSvPilotAbilityBaseData target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		target = new SSvPilotAbilityBaseData();
	 		Dictionary<string, object> local_dictionary = (Dictionary<string, object>)dictionary[stName];
	 		ParseStruct_SSvPilotAbilityBaseData_Core(local_dictionary, ref target, ref stringBuilder);
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Builds ability master records in list order; an empty list gives an empty array.
	/// </summary>
	public static void ParseStructArray_SSvPilotAbilityBaseData(Dictionary<string, object> dictionary, string stName, ref SSvPilotAbilityBaseData[] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvPilotAbilityBaseData[list.Count];
	 		int i = 0;
	 		foreach (Dictionary<string, object> local_dictionary in list) {
				target[i] = new SSvPilotAbilityBaseData();
	 		 	ParseStruct_SSvPilotAbilityBaseData_Core(local_dictionary, ref target[i], ref stringBuilder);
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
	/// <summary>
	/// Jagged variant for ability master records.
	/// </summary>
	public static void ParseStructArrayArray_SSvPilotAbilityBaseData(Dictionary<string, object> dictionary, string stName, ref SSvPilotAbilityBaseData[][] target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		List<object> list = (List<object>)dictionary[stName];
	 		target = new SSvPilotAbilityBaseData[list.Count][];
	 		int i = 0;
	 		foreach (List<object> list2 in list) {
				target[i] = new SSvPilotAbilityBaseData[list2.Count];
	 			int j = 0;
	 			foreach (Dictionary<string, object> local_dictionary in list2) {
					target[i][j] = new SSvPilotAbilityBaseData();
	 				ParseStruct_SSvPilotAbilityBaseData_Core(local_dictionary, ref target[i][j], ref stringBuilder);
	 				j++;
	 			}
	 			i++;
	 		}
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}

    /// <summary>
    /// Reads category and then icon_list through ParseStructArray_SSvPlayerIconItem, which follows
    /// the same pattern of key lookup and array build.
    /// </summary>
    private static void ParseStruct_SSvPlayerIconBaseData_Core(Dictionary<string, object> dictionary, ref SSvPlayerIconBaseData target, ref StringBuilder stringBuilder) {

		// アイコンのカテゴリ
		ParseInt(dictionary, "category", ref target.category, ref stringBuilder);

		// アイコンリスト
		ParseStructArray_SSvPlayerIconItem(dictionary, "icon_list", ref target.icon_list, ref stringBuilder);

	}

    /// <summary>
    /// Wrapper for one player icon group. It replaces target with a new instance and fills its
    /// category and icon list from the map under stName.
    /// </summary>
    public static void ParseStruct_SSvPlayerIconBaseData(Dictionary<string, object> dictionary, string stName, ref SSvPlayerIconBaseData target, ref StringBuilder stringBuilder) {
	 	if (dictionary.ContainsKey(stName)) {
	 		target = new SSvPlayerIconBaseData();
	 		Dictionary<string, object> local_dictionary = (Dictionary<string, object>)dictionary[stName];
	 		ParseStruct_SSvPlayerIconBaseData_Core(local_dictionary, ref target, ref stringBuilder);
	 	} else {
	 		stringBuilder.AppendLine("convert error " + stName);
	 	}
	}
}
