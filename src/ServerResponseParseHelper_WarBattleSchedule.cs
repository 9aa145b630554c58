/*
 * Converts an already-decoded response tree into the war selection battle schedule structs; in
 * that tree, objects are Dictionary<string, object> and arrays are List<object>. Each struct type
 * follows one pattern. A private _Core method copies named fields into an instance, and public
 * wrappers look up a key and build one instance, a flat array or a jagged array by calling that
 * _Core once per element. Nesting comes from _Core methods calling the array readers of child
 * types: BeginInfo descends into bases and two kinds of area groups, and Prize descends into
 * ranking bands and then quest prizes. All methods share one StringBuilder that collects a
 * "convert error" line for each missing key instead of stopping the parse.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Reads the list under stName into a new array with one element per entry, so an empty list
	/// gives a zero-length array, not null. If an entry is not a Dictionary&lt;string, object&gt;,
	/// its cast throws InvalidCastException. By then target already holds the new, partly filled
	/// array, and the later entries are not parsed.
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionBattleScheduleBonusList(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBonusList[] target, ref StringBuilder stringBuilder)
	{
		// A missing key leaves target exactly as the caller passed it and only logs a line. There
		// is no return value or exception, so the StringBuilder is the caller's only signal.
		if (dictionary.ContainsKey(stName)) {
			// The value under the key must be a List<object>; any other runtime type makes this
			// cast throw InvalidCastException.
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBonusList[objLst.Count];
			// len is a hand-kept index because foreach gives none. The array is sized from
			// objLst.Count, so len stays within bounds.
			int len = 0;
			foreach (object obj in objLst) {
				// Each slot gets a new instance before _Core writes its fields through ref
				// target[len], so every element is filled independently of the others.
				target[len] = new SSvWarSelectionBattleScheduleBonusList();
				Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleBonusList_Core(co, ref target[len], ref stringBuilder);
				len++;
			}
		}
		else {
			// The message names only the key, not its parent path. The same key text logged from
			// different nesting levels therefore cannot be told apart from this line alone.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Builds a jagged array from a list of lists. The outer length comes from the outer list and
	/// each row is sized by its own inner list. Example: [[a, b], []] gives target.Length 2,
	/// target[0].Length 2 and target[1].Length 0.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionBattleScheduleBonusList(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBonusList[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBonusList[objLst.Count][];
			int len = 0;
			// The typed foreach casts every outer element to List<object>. An object in place of a
			// list throws InvalidCastException here, after earlier rows are already stored.
			foreach (List<object> objL in objLst) {
				target[len] = new SSvWarSelectionBattleScheduleBonusList[objL.Count];
				// len2 restarts at zero for each row, so the inner indices count within that row
				// only.
				int len2 = 0;
				foreach (object obj in objL) {
					target[len][len2] = new SSvWarSelectionBattleScheduleBonusList();
					Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleBonusList_Core(co, ref target[len][len2], ref stringBuilder);
					len2++;
				}
				len++;
			}
		}
		else {
			// As in the flat reader, a missing key logs and leaves target unchanged. A present but
			// empty outer list instead produces a zero-length outer array.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	
	/// <summary>
	/// Fills a Prize from its object: category as an int, then prize_list as an array of PrizeList
	/// bands. The two fields are read independently, so a missing category still lets prize_list be
	/// parsed, with one error line for each absent key.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionBattleSchedulePrize_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionBattleSchedulePrize target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "category", ref target.category, ref stringBuilder);
		// The key prize_list is used again inside PrizeList for its quest prizes, so a logged
		// "convert error prize_list" may come from either level.
		ParseStructArray_SSvWarSelectionBattleSchedulePrizeList(dictionary, "prize_list", ref target.prize_list, ref stringBuilder);
		
	}

	/// <summary>
	/// Single-object reader. Unlike the array readers, the value under stName must itself be a
	/// Dictionary&lt;string, object&gt;.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionBattleSchedulePrize(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleSchedulePrize target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			// target is replaced before the cast below. If that cast throws, the caller's variable
			// already holds the new, unfilled instance.
			target = new SSvWarSelectionBattleSchedulePrize();
			Dictionary<string, object> co = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionBattleSchedulePrize_Core(co, ref target, ref stringBuilder);
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Same flow as the BonusList array reader, but each element runs through the Prize _Core, so
	/// every entry in turn reads its own nested prize_list.
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionBattleSchedulePrize(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleSchedulePrize[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleSchedulePrize[objLst.Count];
			int len = 0;
			foreach (object obj in objLst) {
				target[len] = new SSvWarSelectionBattleSchedulePrize();
				Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleSchedulePrize_Core(co, ref target[len], ref stringBuilder);
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Jagged reader for Prize. Missing keys inside elements are logged once per element, so one
	/// absent field can repeat the same error line many times across rows.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionBattleSchedulePrize(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleSchedulePrize[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleSchedulePrize[objLst.Count][];
			int len = 0;
			foreach (List<object> objL in objLst) {
				target[len] = new SSvWarSelectionBattleSchedulePrize[objL.Count];
				int len2 = 0;
				foreach (object obj in objL) {
					target[len][len2] = new SSvWarSelectionBattleSchedulePrize();
					Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleSchedulePrize_Core(co, ref target[len][len2], ref stringBuilder);
					len2++;
				}
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	
	/// <summary>
	/// Fills one ranking band: rank_min and rank_max as ints, and prize_list as an array of
	/// SSvQuestPrize. The two bounds are copied as given, with no comparison between them here.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionBattleSchedulePrizeList_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionBattleSchedulePrizeList target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "rank_min", ref target.rank_min, ref stringBuilder);
		ParseInt(dictionary, "rank_max", ref target.rank_max, ref stringBuilder);
		// Delegates to the SSvQuestPrize array reader, so that reader's parsing and error logging
		// apply to each band's prizes.
		ParseStructArray_SSvQuestPrize(dictionary, "prize_list", ref target.prize_list, ref stringBuilder);
		
	}

	/// <summary>
	/// Looks up stName and parses one PrizeList, with the same missing-key and cast behaviour as
	/// the other single-object readers.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionBattleSchedulePrizeList(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleSchedulePrizeList target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvWarSelectionBattleSchedulePrizeList();
			Dictionary<string, object> co = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionBattleSchedulePrizeList_Core(co, ref target, ref stringBuilder);
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// This is the reader the Prize _Core calls for its prize_list. Each band becomes one element,
	/// in the order it appears in the list.
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionBattleSchedulePrizeList(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleSchedulePrizeList[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleSchedulePrizeList[objLst.Count];
			int len = 0;
			foreach (object obj in objLst) {
				target[len] = new SSvWarSelectionBattleSchedulePrizeList();
				Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleSchedulePrizeList_Core(co, ref target[len], ref stringBuilder);
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Outer and inner counts are independent. Example: [[b1], [b2, b3, b4]] yields a two-row array
	/// whose rows have lengths 1 and 3.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionBattleSchedulePrizeList(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleSchedulePrizeList[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleSchedulePrizeList[objLst.Count][];
			int len = 0;
			foreach (List<object> objL in objLst) {
				target[len] = new SSvWarSelectionBattleSchedulePrizeList[objL.Count];
				int len2 = 0;
				foreach (object obj in objL) {
					target[len][len2] = new SSvWarSelectionBattleSchedulePrizeList();
					Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleSchedulePrizeList_Core(co, ref target[len][len2], ref stringBuilder);
					len2++;
				}
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	
	/// <summary>
	/// Copies one nation entry: five int fields and the face_name string. It holds no nested
	/// structs, so parsing stops at this level.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionBattleScheduleEntryNation_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionBattleScheduleEntryNation target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
		ParseInt(dictionary, "nation_detail_id", ref target.nation_detail_id, ref stringBuilder);
		ParseInt(dictionary, "entry_num", ref target.entry_num, ref stringBuilder);
		ParseInt(dictionary, "entry_alla_num", ref target.entry_alla_num, ref stringBuilder);
		ParseInt(dictionary, "face_id", ref target.face_id, ref stringBuilder);
		ParseString(dictionary, "face_name", ref target.face_name, ref stringBuilder);
		
	}

	/// <summary>
	/// Reads one EntryNation from the object under stName, replacing target before filling it.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionBattleScheduleEntryNation(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleEntryNation target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvWarSelectionBattleScheduleEntryNation();
			Dictionary<string, object> co = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionBattleScheduleEntryNation_Core(co, ref target, ref stringBuilder);
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Builds a flat EntryNation array, one element per listed object, in list order.
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionBattleScheduleEntryNation(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleEntryNation[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleEntryNation[objLst.Count];
			int len = 0;
			foreach (object obj in objLst) {
				target[len] = new SSvWarSelectionBattleScheduleEntryNation();
				Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleEntryNation_Core(co, ref target[len], ref stringBuilder);
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Jagged EntryNation reader. Each inner list becomes one row, and rows may differ in length or
	/// be empty.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionBattleScheduleEntryNation(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleEntryNation[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleEntryNation[objLst.Count][];
			int len = 0;
			foreach (List<object> objL in objLst) {
				target[len] = new SSvWarSelectionBattleScheduleEntryNation[objL.Count];
				int len2 = 0;
				foreach (object obj in objL) {
					target[len][len2] = new SSvWarSelectionBattleScheduleEntryNation();
					Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleEntryNation_Core(co, ref target[len][len2], ref stringBuilder);
					len2++;
				}
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	
	/// <summary>
	/// Parses the top of the begin-info tree. is_selected and battle_id are read as ints, followed
	/// by three arrays. base_list becomes BattleBase entries; area_list becomes AreaDir groups,
	/// each holding BattleArea items; area_list_other becomes AreaOtherDir groups, each holding
	/// BattleAreaOther items.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionBattleScheduleBeginInfo_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionBattleScheduleBeginInfo target, ref StringBuilder stringBuilder)
	{
		// is_selected is stored as an int, not a bool, so callers compare it numerically.
		ParseInt(dictionary, "is_selected", ref target.is_selected, ref stringBuilder);
		ParseInt(dictionary, "battle_id", ref target.battle_id, ref stringBuilder);
		// Each of the three list reads stands alone. A missing key logs an error and leaves only
		// that field as it was, while the other lists are still parsed.
		ParseStructArray_SSvWarSelectionBattleScheduleBattleBase(dictionary, "base_list", ref target.base_list, ref stringBuilder);
		// Here area_list holds groups, and the same key name is read again inside each group for
		// that group's areas.
		ParseStructArray_SSvWarSelectionBattleScheduleBattleAreaDir(dictionary, "area_list", ref target.area_list, ref stringBuilder);
		ParseStructArray_SSvWarSelectionBattleScheduleBattleAreaOtherDir(dictionary, "area_list_other", ref target.area_list_other, ref stringBuilder);
		
	}

	/// <summary>
	/// A single call here drives the whole nested begin-info parse through the chain of _Core
	/// methods below.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionBattleScheduleBeginInfo(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBeginInfo target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvWarSelectionBattleScheduleBeginInfo();
			Dictionary<string, object> co = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionBattleScheduleBeginInfo_Core(co, ref target, ref stringBuilder);
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Flat BeginInfo array. Every element parses its own three nested lists, so the error log can
	/// grow with the element count.
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionBattleScheduleBeginInfo(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBeginInfo[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBeginInfo[objLst.Count];
			int len = 0;
			foreach (object obj in objLst) {
				target[len] = new SSvWarSelectionBattleScheduleBeginInfo();
				Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleBeginInfo_Core(co, ref target[len], ref stringBuilder);
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Jagged BeginInfo reader, with one row per inner list, built the same way as the other jagged
	/// readers.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionBattleScheduleBeginInfo(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBeginInfo[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBeginInfo[objLst.Count][];
			int len = 0;
			foreach (List<object> objL in objLst) {
				target[len] = new SSvWarSelectionBattleScheduleBeginInfo[objL.Count];
				int len2 = 0;
				foreach (object obj in objL) {
					target[len][len2] = new SSvWarSelectionBattleScheduleBeginInfo();
					Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleBeginInfo_Core(co, ref target[len][len2], ref stringBuilder);
					len2++;
				}
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	
	/// <summary>
	/// Fills one base with pos_x_m1000, pos_y_m1000 and nation_id. The values are copied as raw
	/// ints, with no scaling applied here.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionBattleScheduleBattleBase_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionBattleScheduleBattleBase target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "pos_x_m1000", ref target.pos_x_m1000, ref stringBuilder);
		ParseInt(dictionary, "pos_y_m1000", ref target.pos_y_m1000, ref stringBuilder);
		ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
		
	}

	/// <summary>
	/// Reads one BattleBase from the object under stName.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionBattleScheduleBattleBase(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBattleBase target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvWarSelectionBattleScheduleBattleBase();
			Dictionary<string, object> co = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionBattleScheduleBattleBase_Core(co, ref target, ref stringBuilder);
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// This is the reader the BeginInfo _Core calls for base_list, giving one BattleBase per listed
	/// object.
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionBattleScheduleBattleBase(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBattleBase[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBattleBase[objLst.Count];
			int len = 0;
			foreach (object obj in objLst) {
				target[len] = new SSvWarSelectionBattleScheduleBattleBase();
				Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleBattleBase_Core(co, ref target[len], ref stringBuilder);
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Jagged BattleBase reader, sized row by row from the inner lists.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionBattleScheduleBattleBase(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBattleBase[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBattleBase[objLst.Count][];
			int len = 0;
			foreach (List<object> objL in objLst) {
				target[len] = new SSvWarSelectionBattleScheduleBattleBase[objL.Count];
				int len2 = 0;
				foreach (object obj in objL) {
					target[len][len2] = new SSvWarSelectionBattleScheduleBattleBase();
					Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleBattleBase_Core(co, ref target[len][len2], ref stringBuilder);
					len2++;
				}
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	
	/// <summary>
	/// Fills one group: dir as an int and area_list as BattleArea items. The only difference from
	/// the AreaOtherDir _Core is the item type it parses.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionBattleScheduleBattleAreaDir_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionBattleScheduleBattleAreaDir target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "dir", ref target.dir, ref stringBuilder);
		ParseStructArray_SSvWarSelectionBattleScheduleBattleArea(dictionary, "area_list", ref target.area_list, ref stringBuilder);
		
	}

	/// <summary>
	/// Reads one AreaDir group from the object under stName.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionBattleScheduleBattleAreaDir(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBattleAreaDir target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvWarSelectionBattleScheduleBattleAreaDir();
			Dictionary<string, object> co = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionBattleScheduleBattleAreaDir_Core(co, ref target, ref stringBuilder);
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// This is the reader the BeginInfo _Core calls for area_list. Each group in turn reads its own
	/// inner area_list.
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionBattleScheduleBattleAreaDir(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBattleAreaDir[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBattleAreaDir[objLst.Count];
			int len = 0;
			foreach (object obj in objLst) {
				target[len] = new SSvWarSelectionBattleScheduleBattleAreaDir();
				Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleBattleAreaDir_Core(co, ref target[len], ref stringBuilder);
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Jagged AreaDir reader. A row that is an empty list becomes a zero-length row.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionBattleScheduleBattleAreaDir(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBattleAreaDir[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBattleAreaDir[objLst.Count][];
			int len = 0;
			foreach (List<object> objL in objLst) {
				target[len] = new SSvWarSelectionBattleScheduleBattleAreaDir[objL.Count];
				int len2 = 0;
				foreach (object obj in objL) {
					target[len][len2] = new SSvWarSelectionBattleScheduleBattleAreaDir();
					Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleBattleAreaDir_Core(co, ref target[len][len2], ref stringBuilder);
					len2++;
				}
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	
	/// <summary>
	/// Leaf parse of one area: seven int fields, then the name string. Every field is fetched by
	/// key, so field order in the input does not matter. The order here only sets the order of the
	/// error lines.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionBattleScheduleBattleArea_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionBattleScheduleBattleArea target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "area_id", ref target.area_id, ref stringBuilder);
		ParseInt(dictionary, "dir_x", ref target.dir_x, ref stringBuilder);
		ParseInt(dictionary, "dir_y", ref target.dir_y, ref stringBuilder);
		ParseInt(dictionary, "player_limit", ref target.player_limit, ref stringBuilder);
		ParseInt(dictionary, "total_all", ref target.total_all, ref stringBuilder);
		ParseInt(dictionary, "alliance_entry_num", ref target.alliance_entry_num, ref stringBuilder);
		ParseInt(dictionary, "area_type", ref target.area_type, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
		
	}

	/// <summary>
	/// Reads one BattleArea from the object under stName.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionBattleScheduleBattleArea(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBattleArea target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvWarSelectionBattleScheduleBattleArea();
			Dictionary<string, object> co = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionBattleScheduleBattleArea_Core(co, ref target, ref stringBuilder);
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// This is the reader the AreaDir _Core calls for each group's area_list.
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionBattleScheduleBattleArea(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBattleArea[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBattleArea[objLst.Count];
			int len = 0;
			foreach (object obj in objLst) {
				target[len] = new SSvWarSelectionBattleScheduleBattleArea();
				Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleBattleArea_Core(co, ref target[len], ref stringBuilder);
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Jagged BattleArea reader, with each inner list becoming one row of its own length.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionBattleScheduleBattleArea(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBattleArea[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBattleArea[objLst.Count][];
			int len = 0;
			foreach (List<object> objL in objLst) {
				target[len] = new SSvWarSelectionBattleScheduleBattleArea[objL.Count];
				int len2 = 0;
				foreach (object obj in objL) {
					target[len][len2] = new SSvWarSelectionBattleScheduleBattleArea();
					Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleBattleArea_Core(co, ref target[len][len2], ref stringBuilder);
					len2++;
				}
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	
	/// <summary>
	/// Same shape as the AreaDir _Core, but the items are BattleAreaOther. Those carry nation_id
	/// and lack the limit, count, type and name fields.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionBattleScheduleBattleAreaOtherDir_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionBattleScheduleBattleAreaOtherDir target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "dir", ref target.dir, ref stringBuilder);
		// The key area_list is shared with AreaDir groups although the item types differ. Which
		// type is built depends on which _Core runs, never on anything in the data.
		ParseStructArray_SSvWarSelectionBattleScheduleBattleAreaOther(dictionary, "area_list", ref target.area_list, ref stringBuilder);
		
	}

	/// <summary>
	/// Reads one AreaOtherDir group from the object under stName.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionBattleScheduleBattleAreaOtherDir(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBattleAreaOtherDir target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvWarSelectionBattleScheduleBattleAreaOtherDir();
			Dictionary<string, object> co = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionBattleScheduleBattleAreaOtherDir_Core(co, ref target, ref stringBuilder);
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// This is the reader the BeginInfo _Core calls for area_list_other.
	/// </summary>
	public static void ParseStructArray_SSvWarSelectionBattleScheduleBattleAreaOtherDir(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBattleAreaOtherDir[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBattleAreaOtherDir[objLst.Count];
			int len = 0;
			foreach (object obj in objLst) {
				target[len] = new SSvWarSelectionBattleScheduleBattleAreaOtherDir();
				Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleBattleAreaOtherDir_Core(co, ref target[len], ref stringBuilder);
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	/// <summary>
	/// Jagged AreaOtherDir reader. Each inner list becomes a row, and each element reads its own
	/// area_list.
	/// </summary>
	public static void ParseStructArrayArray_SSvWarSelectionBattleScheduleBattleAreaOtherDir(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBattleAreaOtherDir[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> objLst = (List<object>)dictionary[stName];
			target = new SSvWarSelectionBattleScheduleBattleAreaOtherDir[objLst.Count][];
			int len = 0;
			foreach (List<object> objL in objLst) {
				target[len] = new SSvWarSelectionBattleScheduleBattleAreaOtherDir[objL.Count];
				int len2 = 0;
				foreach (object obj in objL) {
					target[len][len2] = new SSvWarSelectionBattleScheduleBattleAreaOtherDir();
					Dictionary<string, object> co= (Dictionary<string, object>)obj;
					ParseStruct_SSvWarSelectionBattleScheduleBattleAreaOtherDir_Core(co, ref target[len][len2], ref stringBuilder);
					len2++;
				}
				len++;
			}
		}
		else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	
	/// <summary>
	/// Leaf parse of one other-area: area_id, dir_x, dir_y and nation_id, all read as ints.
	/// </summary>
	private static void ParseStruct_SSvWarSelectionBattleScheduleBattleAreaOther_Core(Dictionary<string, object> dictionary, ref SSvWarSelectionBattleScheduleBattleAreaOther target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "area_id", ref target.area_id, ref stringBuilder);
		ParseInt(dictionary, "dir_x", ref target.dir_x, ref stringBuilder);
		ParseInt(dictionary, "dir_y", ref target.dir_y, ref stringBuilder);
		ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);
		
	}

	/// <summary>
	/// Reads one BattleAreaOther from the object under stName, replacing target before parsing.
	/// </summary>
	public static void ParseStruct_SSvWarSelectionBattleScheduleBattleAreaOther(Dictionary<string, object> dictionary, string stName, ref SSvWarSelectionBattleScheduleBattleAreaOther target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvWarSelectionBattleScheduleBattleAreaOther();
			Dictionary<string, object> co = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvWarSelectionBattleScheduleBattleAreaOther_Core(co, ref target, ref stringBuilder);
		}
		else {
			// The builder is passed by ref and only appended to, so errors from every level of one
			// parse land in the same buffer, in the order they were found.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
}
