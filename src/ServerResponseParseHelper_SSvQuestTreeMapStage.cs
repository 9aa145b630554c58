/*
 * Turns a nested tree of Dictionary<string,object> and List<object> values into quest, member,
 * navigation and race records, writing each result through a ref parameter rather than returning
 * it. Every record type follows the same pattern: a private _Core method reads named fields from
 * one dictionary, a single-record method looks up a key and delegates to _Core, and two array
 * methods do the same for each element of a list or list of lists. Records that contain other
 * records call the matching array or struct method, so parsing recurses down the tree. One
 * StringBuilder is threaded through every call and collects a "convert error <key>" line for each
 * missing key, so a whole response can be parsed before the caller checks for failures.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Fills target with one new SSvQuestTreeMapStage per element of the list stored under stName,
	/// filling each through ParseStruct_SSvQuestTreeMapStage_Core. The result keeps the list's
	/// order, so element i of the list becomes target[i].
	/// </summary>
	public static void ParseStructArray_SSvQuestTreeMapStage(Dictionary<string,object> dictionary, string stName, ref SSvQuestTreeMapStage[] target, ref StringBuilder stringBuilder)
	{

		// A missing key is not an exception: target keeps whatever array it already referenced and
		// only an error line is logged.
		if (dictionary.ContainsKey (stName)) {
			// The value must really be a List<object>; any other type makes this cast throw
			// InvalidCastException. A null value passes the cast, and the Count read below then
			// throws NullReferenceException.
			var dicList = (List<object>)dictionary [stName];

			// target is replaced before any element is parsed. An empty list therefore gives a
			// zero-length array and logs nothing. If an element throws midway, the caller's
			// variable already points at this new array, and the slots after the failing one hold
			// their default value.
			target = new SSvQuestTreeMapStage[dicList.Count];
			int count = 0;
			foreach(var dicRecord in dicList) {
				// Each slot gets a fresh instance before parsing, so no field values carry over
				// from an earlier array or from default construction elsewhere.
				target[count]= new SSvQuestTreeMapStage();

				// Each list element must itself be a dictionary of fields; a non-dictionary
				// element throws here and stops the loop.
				var dic = (Dictionary<string,object>) dicRecord;
				// The slot is passed by ref, so _Core writes straight into the array element.
				// count advances in step with foreach, which keeps the indices aligned with list
				// positions.
				ParseStruct_SSvQuestTreeMapStage_Core(dic, ref target[count], ref stringBuilder);
				count++;
			}
		} else {
			// The message holds only the key, not the enclosing record, so the same key missing in
			// several places produces identical lines.
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged two-level version. For a value such as [[{a},{b}],[]], target becomes an array of
	/// length 2 whose rows have lengths 2 and 0. Each innermost dictionary is parsed through the
	/// same _Core method as the flat array form.
	/// </summary>
	public static void ParseStructArrayArray_SSvQuestTreeMapStage(Dictionary<string,object> dictionary, string stName, ref SSvQuestTreeMapStage[][] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			// Only the outer array is allocated here; each row is sized separately inside the
			// loop, because rows may differ in length.
			target = new SSvQuestTreeMapStage[dicList.Count][];
			int count0 = 0;
			// The foreach with an explicit element type casts each outer element to List<object>,
			// so a row that is a bare dictionary instead of a list throws InvalidCastException.
			foreach(List<object> dicRecord0 in dicList) {
				// The row length comes from that row's own list, which makes the result jagged
				// rather than rectangular.
				target[count0]= new SSvQuestTreeMapStage[dicRecord0.Count];
				int count = 0;
				foreach(var dicRecord in dicRecord0) {
					target[count0][count]= new SSvQuestTreeMapStage();

					var dic = (Dictionary<string,object>) dicRecord;
					ParseStruct_SSvQuestTreeMapStage_Core(dic, ref target[count0][count], ref stringBuilder);
					count++;
				}
				// The inner count restarts at 0 for every row, while count0 tracks the row index
				// across the whole outer list.
				count0++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads one record's fields from a dictionary that the caller has already found. There is no
	/// key check of its own; each field helper deals with its own missing key. The nested "list" is
	/// parsed as a full SSvQuestStageDetail array, so this record type depends on the detail
	/// parsers further down.
	/// </summary>
	private static void ParseStruct_SSvQuestStageDetailsByTab_Core(Dictionary<string,object> dictionary, ref SSvQuestStageDetailsByTab target, ref StringBuilder stringBuilder)
	{

		ParseInt(dictionary, "tab" , ref target.tab, ref stringBuilder);
		// If "list" is absent, ParseStructArray_SSvQuestStageDetail logs "convert error list" and
		// leaves target.list as it was on the fresh instance. Parsing still continues with the
		// remaining records.
		ParseStructArray_SSvQuestStageDetail(dictionary, "list", ref target.list, ref stringBuilder);
	}
	/// <summary>
	/// Single-record form: looks up stName in the parent dictionary, replaces target with a new
	/// instance and fills it. On a missing key the caller's target stays untouched.
	/// </summary>
	public static void ParseStruct_SSvQuestStageDetailsByTab(Dictionary<string,object> dictionary, string stName, ref SSvQuestStageDetailsByTab target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			// target is reassigned before the cast below. If the stored value is not a dictionary,
			// the cast throws, and the caller already holds a fresh, unfilled instance instead of
			// its old value.
			target = new SSvQuestStageDetailsByTab();

			var dic = (Dictionary<string,object>) dictionary [stName];
			ParseStruct_SSvQuestStageDetailsByTab_Core(dic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Same flat-list handling as the stage array above, applied to tab-grouped detail records;
	/// each element's nested "list" is parsed recursively.
	/// </summary>
	public static void ParseStructArray_SSvQuestStageDetailsByTab(Dictionary<string,object> dictionary, string stName, ref SSvQuestStageDetailsByTab[] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvQuestStageDetailsByTab[dicList.Count];
			int count = 0;
			foreach(var dicRecord in dicList) {
				target[count]= new SSvQuestStageDetailsByTab();

				var dic = (Dictionary<string,object>) dicRecord;
				ParseStruct_SSvQuestStageDetailsByTab_Core(dic, ref target[count], ref stringBuilder);
				count++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged variant for tab-grouped records. Each inner element goes through the same _Core, so
	/// every one parses its own nested detail list.
	/// </summary>
	public static void ParseStructArrayArray_SSvQuestStageDetailsByTab(Dictionary<string,object> dictionary, string stName, ref SSvQuestStageDetailsByTab[][] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvQuestStageDetailsByTab[dicList.Count][];
			int count0 = 0;
			foreach(List<object> dicRecord0 in dicList) {
				target[count0]= new SSvQuestStageDetailsByTab[dicRecord0.Count];
				int count = 0;
				foreach(var dicRecord in dicRecord0) {
					target[count0][count]= new SSvQuestStageDetailsByTab();

					var dic = (Dictionary<string,object>) dicRecord;
					ParseStruct_SSvQuestStageDetailsByTab_Core(dic, ref target[count0][count], ref stringBuilder);
					count++;
				}
				count0++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads the three fields of one stage detail. Two are text and one is an integer. Each helper
	/// is called independently, so a missing field does not stop the others from being read.
	/// </summary>
	private static void ParseStruct_SSvQuestStageDetail_Core(Dictionary<string,object> dictionary, ref SSvQuestStageDetail target, ref StringBuilder stringBuilder)
	{

		ParseString(dictionary, "title" , ref target.title, ref stringBuilder);
		ParseInt(dictionary, "stage" , ref target.stage, ref stringBuilder);
		ParseString(dictionary, "pic_id" , ref target.pic_id, ref stringBuilder);
	}
	/// <summary>
	/// Looks up one detail record by key and fills a new instance. The missing-key and wrong-type
	/// behaviour matches the other single-record methods.
	/// </summary>
	public static void ParseStruct_SSvQuestStageDetail(Dictionary<string,object> dictionary, string stName, ref SSvQuestStageDetail target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			target = new SSvQuestStageDetail();

			var dic = (Dictionary<string,object>) dictionary [stName];
			ParseStruct_SSvQuestStageDetail_Core(dic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Flat array of detail records. This is the method that
	/// ParseStruct_SSvQuestStageDetailsByTab_Core calls for its "list" field.
	/// </summary>
	public static void ParseStructArray_SSvQuestStageDetail(Dictionary<string,object> dictionary, string stName, ref SSvQuestStageDetail[] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvQuestStageDetail[dicList.Count];
			int count = 0;
			foreach(var dicRecord in dicList) {
				target[count]= new SSvQuestStageDetail();

				var dic = (Dictionary<string,object>) dicRecord;
				ParseStruct_SSvQuestStageDetail_Core(dic, ref target[count], ref stringBuilder);
				count++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged array of detail records. Row lengths follow the source lists exactly, and empty rows
	/// become zero-length arrays.
	/// </summary>
	public static void ParseStructArrayArray_SSvQuestStageDetail(Dictionary<string,object> dictionary, string stName, ref SSvQuestStageDetail[][] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvQuestStageDetail[dicList.Count][];
			int count0 = 0;
			foreach(List<object> dicRecord0 in dicList) {
				target[count0]= new SSvQuestStageDetail[dicRecord0.Count];
				int count = 0;
				foreach(var dicRecord in dicRecord0) {
					target[count0][count]= new SSvQuestStageDetail();

					var dic = (Dictionary<string,object>) dicRecord;
					ParseStruct_SSvQuestStageDetail_Core(dic, ref target[count0][count], ref stringBuilder);
					count++;
				}
				count0++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads three integer fields describing stage progress. There are no nested records, so this
	/// parser does not recurse.
	/// </summary>
	private static void ParseStruct_SSvQuestStageProgressInfo_Core(Dictionary<string,object> dictionary, ref SSvQuestStageProgressInfo target, ref StringBuilder stringBuilder)
	{

		ParseInt(dictionary, "tree_tab" , ref target.tree_tab, ref stringBuilder);
		ParseInt(dictionary, "last_stage" , ref target.last_stage, ref stringBuilder);
		ParseInt(dictionary, "new_stage" , ref target.new_stage, ref stringBuilder);
	}
	/// <summary>
	/// Single progress record under stName. A missing key logs an error and keeps the caller's
	/// value.
	/// </summary>
	public static void ParseStruct_SSvQuestStageProgressInfo(Dictionary<string,object> dictionary, string stName, ref SSvQuestStageProgressInfo target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			target = new SSvQuestStageProgressInfo();

			var dic = (Dictionary<string,object>) dictionary [stName];
			ParseStruct_SSvQuestStageProgressInfo_Core(dic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Flat list of progress records, one new instance per element, in list order.
	/// </summary>
	public static void ParseStructArray_SSvQuestStageProgressInfo(Dictionary<string,object> dictionary, string stName, ref SSvQuestStageProgressInfo[] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvQuestStageProgressInfo[dicList.Count];
			int count = 0;
			foreach(var dicRecord in dicList) {
				target[count]= new SSvQuestStageProgressInfo();

				var dic = (Dictionary<string,object>) dicRecord;
				ParseStruct_SSvQuestStageProgressInfo_Core(dic, ref target[count], ref stringBuilder);
				count++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged list of progress records, built row by row with a fresh inner counter per row.
	/// </summary>
	public static void ParseStructArrayArray_SSvQuestStageProgressInfo(Dictionary<string,object> dictionary, string stName, ref SSvQuestStageProgressInfo[][] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvQuestStageProgressInfo[dicList.Count][];
			int count0 = 0;
			foreach(List<object> dicRecord0 in dicList) {
				target[count0]= new SSvQuestStageProgressInfo[dicRecord0.Count];
				int count = 0;
				foreach(var dicRecord in dicRecord0) {
					target[count0][count]= new SSvQuestStageProgressInfo();

					var dic = (Dictionary<string,object>) dicRecord;
					ParseStruct_SSvQuestStageProgressInfo_Core(dic, ref target[count0][count], ref stringBuilder);
					count++;
				}
				count0++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads one tree-map node: an integer id plus its cells. The cells come from a nested list
	/// under "cell_list", so the node parser recurses into the cell array parser.
	/// </summary>
	private static void ParseStruct_SSvQuestTreeMapNode_Core(Dictionary<string,object> dictionary, ref SSvQuestTreeMapNode target, ref StringBuilder stringBuilder)
	{

		ParseInt(dictionary, "node" , ref target.node, ref stringBuilder);
		// The cell array parser is defined further below; as a static method of the same partial
		// class, its place in the file does not matter. If "cell_list" is missing, an error is
		// logged and the field keeps its initial value.
		ParseStructArray_SSvQuestTreeMapCell(dictionary, "cell_list", ref target.cell_list, ref stringBuilder);
	}
	/// <summary>
	/// Single node under stName, filled through the node _Core after a fresh instance is assigned.
	/// </summary>
	public static void ParseStruct_SSvQuestTreeMapNode(Dictionary<string,object> dictionary, string stName, ref SSvQuestTreeMapNode target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			target = new SSvQuestTreeMapNode();

			var dic = (Dictionary<string,object>) dictionary [stName];
			ParseStruct_SSvQuestTreeMapNode_Core(dic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Flat list of nodes. Each element parses its own cell list, so one call can log errors for
	/// both node keys and cell keys.
	/// </summary>
	public static void ParseStructArray_SSvQuestTreeMapNode(Dictionary<string,object> dictionary, string stName, ref SSvQuestTreeMapNode[] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvQuestTreeMapNode[dicList.Count];
			int count = 0;
			foreach(var dicRecord in dicList) {
				target[count]= new SSvQuestTreeMapNode();

				var dic = (Dictionary<string,object>) dicRecord;
				ParseStruct_SSvQuestTreeMapNode_Core(dic, ref target[count], ref stringBuilder);
				count++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged list of nodes, built row by row with each node parsed through the same _Core.
	/// </summary>
	public static void ParseStructArrayArray_SSvQuestTreeMapNode(Dictionary<string,object> dictionary, string stName, ref SSvQuestTreeMapNode[][] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvQuestTreeMapNode[dicList.Count][];
			int count0 = 0;
			foreach(List<object> dicRecord0 in dicList) {
				target[count0]= new SSvQuestTreeMapNode[dicRecord0.Count];
				int count = 0;
				foreach(var dicRecord in dicRecord0) {
					target[count0][count]= new SSvQuestTreeMapNode();

					var dic = (Dictionary<string,object>) dicRecord;
					ParseStruct_SSvQuestTreeMapNode_Core(dic, ref target[count0][count], ref stringBuilder);
					count++;
				}
				count0++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads four integer fields of a map cell. None are nested records, so cells end the recursion
	/// that starts at nodes.
	/// </summary>
	private static void ParseStruct_SSvQuestTreeMapCell_Core(Dictionary<string,object> dictionary, ref SSvQuestTreeMapCell target, ref StringBuilder stringBuilder)
	{

		ParseInt(dictionary, "group_id" , ref target.group_id, ref stringBuilder);
		ParseInt(dictionary, "pos_x" , ref target.pos_x, ref stringBuilder);
		ParseInt(dictionary, "destination" , ref target.destination, ref stringBuilder);
		ParseInt(dictionary, "quest_category" , ref target.quest_category, ref stringBuilder);
	}
	/// <summary>
	/// Single cell under stName, using the same assign-then-fill order as the other single-record
	/// methods.
	/// </summary>
	public static void ParseStruct_SSvQuestTreeMapCell(Dictionary<string,object> dictionary, string stName, ref SSvQuestTreeMapCell target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			target = new SSvQuestTreeMapCell();

			var dic = (Dictionary<string,object>) dictionary [stName];
			ParseStruct_SSvQuestTreeMapCell_Core(dic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Flat list of cells. This is the method the node _Core calls for "cell_list".
	/// </summary>
	public static void ParseStructArray_SSvQuestTreeMapCell(Dictionary<string,object> dictionary, string stName, ref SSvQuestTreeMapCell[] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvQuestTreeMapCell[dicList.Count];
			int count = 0;
			foreach(var dicRecord in dicList) {
				target[count]= new SSvQuestTreeMapCell();

				var dic = (Dictionary<string,object>) dicRecord;
				ParseStruct_SSvQuestTreeMapCell_Core(dic, ref target[count], ref stringBuilder);
				count++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged list of cells; each row's length comes from its own source list.
	/// </summary>
	public static void ParseStructArrayArray_SSvQuestTreeMapCell(Dictionary<string,object> dictionary, string stName, ref SSvQuestTreeMapCell[][] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvQuestTreeMapCell[dicList.Count][];
			int count0 = 0;
			foreach(List<object> dicRecord0 in dicList) {
				target[count0]= new SSvQuestTreeMapCell[dicRecord0.Count];
				int count = 0;
				foreach(var dicRecord in dicRecord0) {
					target[count0][count]= new SSvQuestTreeMapCell();

					var dic = (Dictionary<string,object>) dicRecord;
					ParseStruct_SSvQuestTreeMapCell_Core(dic, ref target[count0][count], ref stringBuilder);
					count++;
				}
				count0++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads five integer fields of a cell's state. Flags such as "is_battle" and "skit_playable"
	/// are read with ParseInt into integer fields rather than as booleans, so callers compare
	/// numbers.
	/// </summary>
	private static void ParseStruct_SSvQuestTreeMapCellState_Core(Dictionary<string,object> dictionary, ref SSvQuestTreeMapCellState target, ref StringBuilder stringBuilder)
	{

		ParseInt(dictionary, "icon_state" , ref target.icon_state, ref stringBuilder);
		ParseInt(dictionary, "group_id" , ref target.group_id, ref stringBuilder);
		ParseInt(dictionary, "quest_id" , ref target.quest_id, ref stringBuilder);
		ParseInt(dictionary, "is_battle" , ref target.is_battle, ref stringBuilder);
		ParseInt(dictionary, "skit_playable" , ref target.skit_playable, ref stringBuilder);
	}
	/// <summary>
	/// Single cell state under stName. A missing key logs an error and keeps the caller's value.
	/// </summary>
	public static void ParseStruct_SSvQuestTreeMapCellState(Dictionary<string,object> dictionary, string stName, ref SSvQuestTreeMapCellState target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			target = new SSvQuestTreeMapCellState();

			var dic = (Dictionary<string,object>) dictionary [stName];
			ParseStruct_SSvQuestTreeMapCellState_Core(dic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Flat list of cell states, one fresh instance per element, in list order.
	/// </summary>
	public static void ParseStructArray_SSvQuestTreeMapCellState(Dictionary<string,object> dictionary, string stName, ref SSvQuestTreeMapCellState[] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvQuestTreeMapCellState[dicList.Count];
			int count = 0;
			foreach(var dicRecord in dicList) {
				target[count]= new SSvQuestTreeMapCellState();

				var dic = (Dictionary<string,object>) dicRecord;
				ParseStruct_SSvQuestTreeMapCellState_Core(dic, ref target[count], ref stringBuilder);
				count++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged list of cell states, built row by row.
	/// </summary>
	public static void ParseStructArrayArray_SSvQuestTreeMapCellState(Dictionary<string,object> dictionary, string stName, ref SSvQuestTreeMapCellState[][] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvQuestTreeMapCellState[dicList.Count][];
			int count0 = 0;
			foreach(List<object> dicRecord0 in dicList) {
				target[count0]= new SSvQuestTreeMapCellState[dicRecord0.Count];
				int count = 0;
				foreach(var dicRecord in dicRecord0) {
					target[count0][count]= new SSvQuestTreeMapCellState();

					var dic = (Dictionary<string,object>) dicRecord;
					ParseStruct_SSvQuestTreeMapCellState_Core(dic, ref target[count0][count], ref stringBuilder);
					count++;
				}
				count0++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads a quest id and its member list. The members are parsed as a nested SSvMemberInQuest
	/// array, so this record depends on the member parsers below.
	/// </summary>
	private static void ParseStruct_SSvMembersInQuest_Core(Dictionary<string,object> dictionary, ref SSvMembersInQuest target, ref StringBuilder stringBuilder)
	{

		ParseInt(dictionary, "quest_id" , ref target.quest_id, ref stringBuilder);
		// A missing "member_list" logs an error and leaves the field at its initial value, while
		// quest_id is still read.
		ParseStructArray_SSvMemberInQuest(dictionary, "member_list", ref target.member_list, ref stringBuilder);
	}
	/// <summary>
	/// Single group record under stName, filled after a fresh instance is assigned.
	/// </summary>
	public static void ParseStruct_SSvMembersInQuest(Dictionary<string,object> dictionary, string stName, ref SSvMembersInQuest target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			target = new SSvMembersInQuest();

			var dic = (Dictionary<string,object>) dictionary [stName];
			ParseStruct_SSvMembersInQuest_Core(dic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Flat list of group records. Each element parses its own nested member list.
	/// </summary>
	public static void ParseStructArray_SSvMembersInQuest(Dictionary<string,object> dictionary, string stName, ref SSvMembersInQuest[] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvMembersInQuest[dicList.Count];
			int count = 0;
			foreach(var dicRecord in dicList) {
				target[count]= new SSvMembersInQuest();

				var dic = (Dictionary<string,object>) dicRecord;
				ParseStruct_SSvMembersInQuest_Core(dic, ref target[count], ref stringBuilder);
				count++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged list of group records, built row by row.
	/// </summary>
	public static void ParseStructArrayArray_SSvMembersInQuest(Dictionary<string,object> dictionary, string stName, ref SSvMembersInQuest[][] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvMembersInQuest[dicList.Count][];
			int count0 = 0;
			foreach(List<object> dicRecord0 in dicList) {
				target[count0]= new SSvMembersInQuest[dicRecord0.Count];
				int count = 0;
				foreach(var dicRecord in dicRecord0) {
					target[count0][count]= new SSvMembersInQuest();

					var dic = (Dictionary<string,object>) dicRecord;
					ParseStruct_SSvMembersInQuest_Core(dic, ref target[count0][count], ref stringBuilder);
					count++;
				}
				count0++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads one member's four fields: two integers, a text field and a timestamp field.
	/// </summary>
	private static void ParseStruct_SSvMemberInQuest_Core(Dictionary<string,object> dictionary, ref SSvMemberInQuest target, ref StringBuilder stringBuilder)
	{

		ParseInt(dictionary, "user_id" , ref target.user_id, ref stringBuilder);
		ParseString(dictionary, "name" , ref target.name, ref stringBuilder);
		ParseInt(dictionary, "icon_id" , ref target.icon_id, ref stringBuilder);
		// "update_tm" is the only field in this group read with ParseLong, so its target field is
		// a long rather than an int.
		ParseLong(dictionary, "update_tm" , ref target.update_tm, ref stringBuilder);
	}
	/// <summary>
	/// Single member under stName. A missing key logs an error and keeps the caller's value.
	/// </summary>
	public static void ParseStruct_SSvMemberInQuest(Dictionary<string,object> dictionary, string stName, ref SSvMemberInQuest target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			target = new SSvMemberInQuest();

			var dic = (Dictionary<string,object>) dictionary [stName];
			ParseStruct_SSvMemberInQuest_Core(dic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Flat list of members. This is the method the group _Core calls for "member_list".
	/// </summary>
	public static void ParseStructArray_SSvMemberInQuest(Dictionary<string,object> dictionary, string stName, ref SSvMemberInQuest[] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvMemberInQuest[dicList.Count];
			int count = 0;
			foreach(var dicRecord in dicList) {
				target[count]= new SSvMemberInQuest();

				var dic = (Dictionary<string,object>) dicRecord;
				ParseStruct_SSvMemberInQuest_Core(dic, ref target[count], ref stringBuilder);
				count++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged list of members; row lengths follow the source lists.
	/// </summary>
	public static void ParseStructArrayArray_SSvMemberInQuest(Dictionary<string,object> dictionary, string stName, ref SSvMemberInQuest[][] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvMemberInQuest[dicList.Count][];
			int count0 = 0;
			foreach(List<object> dicRecord0 in dicList) {
				target[count0]= new SSvMemberInQuest[dicRecord0.Count];
				int count = 0;
				foreach(var dicRecord in dicRecord0) {
					target[count0][count]= new SSvMemberInQuest();

					var dic = (Dictionary<string,object>) dicRecord;
					ParseStruct_SSvMemberInQuest_Core(dic, ref target[count0][count], ref stringBuilder);
					count++;
				}
				count0++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Navigation info holds a single nested record under "skit". Parsing it is handed entirely to
	/// ParseStruct_SSvSkit, which looks the key up inside this record's own dictionary.
	/// </summary>
	private static void ParseStruct_SSvNaviInfo_Core(Dictionary<string,object> dictionary, ref SSvNaviInfo target, ref StringBuilder stringBuilder)
	{

		ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref stringBuilder);
	}
	/// <summary>
	/// Single navigation record under stName, using the same assign-then-fill order as the other
	/// single-record methods.
	/// </summary>
	public static void ParseStruct_SSvNaviInfo(Dictionary<string,object> dictionary, string stName, ref SSvNaviInfo target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			target = new SSvNaviInfo();

			var dic = (Dictionary<string,object>) dictionary [stName];
			ParseStruct_SSvNaviInfo_Core(dic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Flat list of navigation records. Each element parses its own "skit" record.
	/// </summary>
	public static void ParseStructArray_SSvNaviInfo(Dictionary<string,object> dictionary, string stName, ref SSvNaviInfo[] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvNaviInfo[dicList.Count];
			int count = 0;
			foreach(var dicRecord in dicList) {
				target[count]= new SSvNaviInfo();

				var dic = (Dictionary<string,object>) dicRecord;
				ParseStruct_SSvNaviInfo_Core(dic, ref target[count], ref stringBuilder);
				count++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged list of navigation records, built row by row.
	/// </summary>
	public static void ParseStructArrayArray_SSvNaviInfo(Dictionary<string,object> dictionary, string stName, ref SSvNaviInfo[][] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvNaviInfo[dicList.Count][];
			int count0 = 0;
			foreach(List<object> dicRecord0 in dicList) {
				target[count0]= new SSvNaviInfo[dicRecord0.Count];
				int count = 0;
				foreach(var dicRecord in dicRecord0) {
					target[count0][count]= new SSvNaviInfo();

					var dic = (Dictionary<string,object>) dicRecord;
					ParseStruct_SSvNaviInfo_Core(dic, ref target[count0][count], ref stringBuilder);
					count++;
				}
				count0++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads the integer id and the name of one race entry. There are no nested records here.
	/// </summary>
	private static void ParseStruct_SSvRaceBaseData_Core(Dictionary<string,object> dictionary, ref SSvRaceBaseData target, ref StringBuilder stringBuilder)
	{

		ParseInt(dictionary, "id" , ref target.id, ref stringBuilder);
		ParseString(dictionary, "name" , ref target.name, ref stringBuilder);
	}
	/// <summary>
	/// Single race entry under stName. A missing key logs an error and keeps the caller's value.
	/// </summary>
	public static void ParseStruct_SSvRaceBaseData(Dictionary<string,object> dictionary, string stName, ref SSvRaceBaseData target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			target = new SSvRaceBaseData();

			var dic = (Dictionary<string,object>) dictionary [stName];
			ParseStruct_SSvRaceBaseData_Core(dic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Flat list of race entries, one fresh instance per element, in list order.
	/// </summary>
	public static void ParseStructArray_SSvRaceBaseData(Dictionary<string,object> dictionary, string stName, ref SSvRaceBaseData[] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvRaceBaseData[dicList.Count];
			int count = 0;
			foreach(var dicRecord in dicList) {
				target[count]= new SSvRaceBaseData();

				var dic = (Dictionary<string,object>) dicRecord;
				ParseStruct_SSvRaceBaseData_Core(dic, ref target[count], ref stringBuilder);
				count++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged list of race entries. It follows the same two-level pattern as the other
	/// array-of-array parsers: the outer array is sized from the outer list, each row from its own
	/// list, and every element is filled through the race _Core.
	/// </summary>
	public static void ParseStructArrayArray_SSvRaceBaseData(Dictionary<string,object> dictionary, string stName, ref SSvRaceBaseData[][] target, ref StringBuilder stringBuilder)
	{

		if (dictionary.ContainsKey (stName)) {
			var dicList = (List<object>)dictionary [stName];

			target = new SSvRaceBaseData[dicList.Count][];
			int count0 = 0;
			foreach(List<object> dicRecord0 in dicList) {
				target[count0]= new SSvRaceBaseData[dicRecord0.Count];
				int count = 0;
				foreach(var dicRecord in dicRecord0) {
					target[count0][count]= new SSvRaceBaseData();

					var dic = (Dictionary<string,object>) dicRecord;
					ParseStruct_SSvRaceBaseData_Core(dic, ref target[count0][count], ref stringBuilder);
					count++;
				}
				count0++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
}
