/*
 * Converts response data that is already held as nested Dictionary<string,object> and List<object>
 * values into typed records: gacha prizes, lineups, orders, remaining counts, history, view types,
 * achievements and inventory items. For each record type, a private _Core method copies named keys
 * into fields through the ParseInt, ParseLong, ParseShort and ParseString helpers. Public wrappers
 * look up a key in a parent dictionary and build one record, a flat array or a jagged array around
 * that core. The lineup and inventory-store cores call another type's array wrapper, so parsing
 * recurses into nested lists. The caller's StringBuilder is passed through every call, and a
 * wrapper that cannot find its key appends a "convert error" line and returns instead of throwing.
 */
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
	//---------- ParseStructArray ----------

	public static void ParseStructArray_SSvGachaRecomment(Dictionary<string,object> dictionary, string stName, ref SSvGachaRecomment[] target, ref StringBuilder stringBuilder)
	{
		// If the key is missing, target keeps whatever the caller passed in, whether null or an
		// earlier array; the only record of the miss is the line appended to the builder.
		if (dictionary.ContainsKey(stName)) {
			// The value must be a List<object>. Any other runtime type, such as a single
			// dictionary, throws InvalidCastException here instead of being logged as a convert
			// error.
			List<object> list = (List<object>)dictionary [stName];
			// The array is sized from the list before any element is parsed. An empty list yields
			// a zero-length array rather than null, and the counter i cannot run past the last
			// slot.
			target = new SSvGachaRecomment[list.Count];

			// foreach supplies no index, so i tracks the slot. With the list [d0, d1], the loop
			// fills target[0] from d0 and then target[1] from d1, keeping the input order.
			int i = 0;
			foreach (object item in list) {
				// Each slot gets a new instance before the Core method fills it, so fields are
				// written into a fresh record.
				target [i] = new SSvGachaRecomment ();
				// Every list element must itself be a dictionary of field names to values. A
				// nested list or a scalar at this position throws InvalidCastException.
				Dictionary<string,object> item2 = (Dictionary<string,object>)item;

				// Passing target[i] by ref lets the Core method write fields directly into the
				// array slot instead of into a local copy.
				ParseStruct_SSvGachaRecomment_Core (item2, ref target [i], ref stringBuilder);
				i++;
			}
		} else {
			// The message contains only stName, not the path of parent keys. The same key missing
			// in two places therefore produces two identical lines.
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Builds a jagged array in which the outer list gives the row count and each inner list gives
	/// its own row length. For example, [[a,b],[c]] yields target.Length 2, target[0].Length 2 and
	/// target[1].Length 1.
	/// </summary>
	public static void ParseStructArrayArray_SSvGachaRecomment(Dictionary<string,object> dictionary, string stName, ref SSvGachaRecomment[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaRecomment[list.Count][];

			int i = 0;
			// The foreach variable is typed List<object>, so each outer element is cast
			// implicitly. A dictionary at this level throws InvalidCastException.
			foreach (List<object> item in list) {
				// Each row is sized independently from its own inner list, so an empty inner list
				// gives a zero-length row, not a null one.
				target [i] = new SSvGachaRecomment[item.Count];

				// j restarts at zero for every row, and i advances only after the whole row has
				// been filled.
				int j = 0;
				foreach (object item2 in item) {
					target [i] [j] = new SSvGachaRecomment ();
					Dictionary<string,object> item3 = (Dictionary<string,object>)item2;

					// Each cell is passed by ref, so the Core method writes straight into
					// target[i][j].
					ParseStruct_SSvGachaRecomment_Core (item3, ref target [i] [j], ref stringBuilder);
					j++;
				}
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	//---------- ParseStructArray ----------

	private static void ParseStruct_SSvGachaPrize_Core(Dictionary<string,object> dictionary, ref SSvGachaPrize target, ref StringBuilder stringBuilder)
	{
		// A ref argument must match the parameter type exactly, so add_u_id has to be declared
		// long and the two prize fields int. Changing a field's type means changing its helper
		// call as well.
		ParseLong (dictionary, "add_u_id", ref target.add_u_id, ref stringBuilder);
		ParseInt (dictionary, "prize_id", ref target.prize_id, ref stringBuilder);
		ParseInt (dictionary, "prize_type", ref target.prize_type, ref stringBuilder);

	}

	/// <summary>
	/// Single-record wrapper: the key must map to one dictionary, not a list.
	/// </summary>
	public static void ParseStruct_SSvGachaPrize(Dictionary<string,object> dictionary, string stName, ref SSvGachaPrize target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			// Target is replaced by a new instance before the Core method runs, so nothing from
			// the previous target object is reused in the result.
			target = new SSvGachaPrize ();
			Dictionary<string,object> item = (Dictionary<string,object>)dictionary [stName];

			ParseStruct_SSvGachaPrize_Core (item, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Prizes are parsed in list order, so target[k] always comes from the k-th element of the
	/// list.
	/// </summary>
	public static void ParseStructArray_SSvGachaPrize(Dictionary<string,object> dictionary, string stName, ref SSvGachaPrize[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaPrize[list.Count];

			int i = 0;
			foreach (object item in list) {
				target [i] = new SSvGachaPrize ();
				Dictionary<string,object> item2 = (Dictionary<string,object>)item;

				ParseStruct_SSvGachaPrize_Core (item2, ref target [i], ref stringBuilder);
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged counterpart of the prize array wrapper; each cell comes from the element at the same
	/// row and column of the nested list.
	/// </summary>
	public static void ParseStructArrayArray_SSvGachaPrize(Dictionary<string,object> dictionary, string stName, ref SSvGachaPrize[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaPrize[list.Count][];

			int i = 0;
			foreach (List<object> item in list) {
				target [i] = new SSvGachaPrize[item.Count];

				int j = 0;
				foreach (object item2 in item) {
					target [i] [j] = new SSvGachaPrize ();
					Dictionary<string,object> item3 = (Dictionary<string,object>)item2;

					ParseStruct_SSvGachaPrize_Core (item3, ref target [i] [j], ref stringBuilder);
					j++;
				}
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	//---------- ParseStructArray ----------

	private static void ParseStruct_SSvGachaLineupPrize_Core(Dictionary<string,object> dictionary, ref SSvGachaLineupPrize target, ref StringBuilder stringBuilder)
	{
		// Reads the same prize_id and prize_type keys as the prize record, but not add_u_id.
		ParseInt (dictionary, "prize_id", ref target.prize_id, ref stringBuilder);
		ParseInt (dictionary, "prize_type", ref target.prize_type, ref stringBuilder);

	}

	/// <summary>
	/// Reads a lineup prize stored directly under stName as one dictionary.
	/// </summary>
	public static void ParseStruct_SSvGachaLineupPrize(Dictionary<string,object> dictionary, string stName, ref SSvGachaLineupPrize target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvGachaLineupPrize ();
			Dictionary<string,object> item = (Dictionary<string,object>)dictionary [stName];

			ParseStruct_SSvGachaLineupPrize_Core (item, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// The lineup Core method also calls this wrapper for every lineup's prize_list. A change here
	/// therefore affects nested parsing as well as direct callers.
	/// </summary>
	public static void ParseStructArray_SSvGachaLineupPrize(Dictionary<string,object> dictionary, string stName, ref SSvGachaLineupPrize[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> list = (List<object>)dictionary [stName];
			// A lineup whose prize_list is an empty list ends up with a zero-length prize array,
			// which is distinct from the missing-key case.
			target = new SSvGachaLineupPrize[list.Count];

			int i = 0;
			foreach (object item in list) {
				target [i] = new SSvGachaLineupPrize ();
				Dictionary<string,object> item2 = (Dictionary<string,object>)item;

				ParseStruct_SSvGachaLineupPrize_Core (item2, ref target [i], ref stringBuilder);
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged form of the lineup prize array, sized row by row from the inner lists.
	/// </summary>
	public static void ParseStructArrayArray_SSvGachaLineupPrize(Dictionary<string,object> dictionary, string stName, ref SSvGachaLineupPrize[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaLineupPrize[list.Count][];

			int i = 0;
			foreach (List<object> item in list) {
				target [i] = new SSvGachaLineupPrize[item.Count];

				int j = 0;
				foreach (object item2 in item) {
					target [i] [j] = new SSvGachaLineupPrize ();
					Dictionary<string,object> item3 = (Dictionary<string,object>)item2;

					ParseStruct_SSvGachaLineupPrize_Core (item3, ref target [i] [j], ref stringBuilder);
					j++;
				}
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	//---------- ParseStructArray ----------

	private static void ParseStruct_SSvGachaOrder_Core(Dictionary<string,object> dictionary, ref SSvGachaOrder target, ref StringBuilder stringBuilder)
	{
		// type, idx and new_get are each read into a separate int field. Reordering these three
		// calls changes no field value.
		ParseInt (dictionary, "type", ref target.type, ref stringBuilder);
		ParseInt (dictionary, "idx", ref target.idx, ref stringBuilder);
		ParseInt (dictionary, "new_get", ref target.new_get, ref stringBuilder);

	}

	/// <summary>
	/// Reads a single order record under stName. A missing key leaves target unchanged and logs the
	/// key.
	/// </summary>
	public static void ParseStruct_SSvGachaOrder(Dictionary<string,object> dictionary, string stName, ref SSvGachaOrder target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvGachaOrder ();
			Dictionary<string,object> item = (Dictionary<string,object>)dictionary [stName];

			ParseStruct_SSvGachaOrder_Core (item, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Orders keep the position they had in the list, which is the only ordering this method
	/// applies.
	/// </summary>
	public static void ParseStructArray_SSvGachaOrder(Dictionary<string,object> dictionary, string stName, ref SSvGachaOrder[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaOrder[list.Count];

			int i = 0;
			foreach (object item in list) {
				target [i] = new SSvGachaOrder ();
				Dictionary<string,object> item2 = (Dictionary<string,object>)item;

				ParseStruct_SSvGachaOrder_Core (item2, ref target [i], ref stringBuilder);
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged order array; rows may differ in length, as in the other jagged wrappers.
	/// </summary>
	public static void ParseStructArrayArray_SSvGachaOrder(Dictionary<string,object> dictionary, string stName, ref SSvGachaOrder[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaOrder[list.Count][];

			int i = 0;
			foreach (List<object> item in list) {
				target [i] = new SSvGachaOrder[item.Count];

				int j = 0;
				foreach (object item2 in item) {
					target [i] [j] = new SSvGachaOrder ();
					Dictionary<string,object> item3 = (Dictionary<string,object>)item2;

					ParseStruct_SSvGachaOrder_Core (item3, ref target [i] [j], ref stringBuilder);
					j++;
				}
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	//---------- ParseStructArray ----------

	private static void ParseStruct_SSvGachaRemain_Core(Dictionary<string,object> dictionary, ref SSvGachaRemain target, ref StringBuilder stringBuilder)
	{
		// Uses the same type and idx keys as the order record.
		ParseInt (dictionary, "type", ref target.type, ref stringBuilder);
		ParseInt (dictionary, "idx", ref target.idx, ref stringBuilder);
		// The first_num and remain_num counts are copied as read and are not compared with each
		// other here.
		ParseInt (dictionary, "first_num", ref target.first_num, ref stringBuilder);
		ParseInt (dictionary, "remain_num", ref target.remain_num, ref stringBuilder);

	}

	/// <summary>
	/// Single remaining-count record under stName; the new instance replaces target before its four
	/// fields are read.
	/// </summary>
	public static void ParseStruct_SSvGachaRemain(Dictionary<string,object> dictionary, string stName, ref SSvGachaRemain target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvGachaRemain ();
			Dictionary<string,object> item = (Dictionary<string,object>)dictionary [stName];

			ParseStruct_SSvGachaRemain_Core (item, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat array of remaining-count records built from a list of dictionaries.
	/// </summary>
	public static void ParseStructArray_SSvGachaRemain(Dictionary<string,object> dictionary, string stName, ref SSvGachaRemain[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaRemain[list.Count];

			int i = 0;
			foreach (object item in list) {
				target [i] = new SSvGachaRemain ();
				Dictionary<string,object> item2 = (Dictionary<string,object>)item;

				ParseStruct_SSvGachaRemain_Core (item2, ref target [i], ref stringBuilder);
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged array of remaining-count records; the cell count equals the total number of
	/// inner-list elements.
	/// </summary>
	public static void ParseStructArrayArray_SSvGachaRemain(Dictionary<string,object> dictionary, string stName, ref SSvGachaRemain[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaRemain[list.Count][];

			int i = 0;
			foreach (List<object> item in list) {
				target [i] = new SSvGachaRemain[item.Count];

				int j = 0;
				foreach (object item2 in item) {
					target [i] [j] = new SSvGachaRemain ();
					Dictionary<string,object> item3 = (Dictionary<string,object>)item2;

					ParseStruct_SSvGachaRemain_Core (item3, ref target [i] [j], ref stringBuilder);
					j++;
				}
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	//---------- ParseStructArray ----------

	private static void ParseStruct_SSvGachaLineup_Core(Dictionary<string,object> dictionary, ref SSvGachaLineup target, ref StringBuilder stringBuilder)
	{
		// category is read from the lineup's own dictionary. prize_list is also looked up in that
		// same item dictionary, not in the parent that held the lineup.
		ParseInt (dictionary, "category", ref target.category, ref stringBuilder);
		// A lineup without prize_list logs "convert error prize_list" with no lineup index. Its
		// prize_list then keeps whatever the new instance's constructor set.
		ParseStructArray_SSvGachaLineupPrize (dictionary, "prize_list", ref target.prize_list, ref stringBuilder);

	}

	/// <summary>
	/// Single lineup under stName. This call also parses the lineup's nested prize_list through the
	/// prize array wrapper.
	/// </summary>
	public static void ParseStruct_SSvGachaLineup(Dictionary<string,object> dictionary, string stName, ref SSvGachaLineup target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvGachaLineup ();
			Dictionary<string,object> item = (Dictionary<string,object>)dictionary [stName];

			ParseStruct_SSvGachaLineup_Core (item, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Each lineup element recurses into ParseStructArray_SSvGachaLineupPrize. For example, 3
	/// lineups with 4 prizes each cause 3 calls to that wrapper and 12 prize Core calls.
	/// </summary>
	public static void ParseStructArray_SSvGachaLineup(Dictionary<string,object> dictionary, string stName, ref SSvGachaLineup[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaLineup[list.Count];

			int i = 0;
			foreach (object item in list) {
				target [i] = new SSvGachaLineup ();
				Dictionary<string,object> item2 = (Dictionary<string,object>)item;

				ParseStruct_SSvGachaLineup_Core (item2, ref target [i], ref stringBuilder);
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// In the jagged form, the nested prize parse runs once per cell. Rows of 2 and 1 lineups
	/// trigger three prize_list parses.
	/// </summary>
	public static void ParseStructArrayArray_SSvGachaLineup(Dictionary<string,object> dictionary, string stName, ref SSvGachaLineup[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaLineup[list.Count][];

			int i = 0;
			foreach (List<object> item in list) {
				target [i] = new SSvGachaLineup[item.Count];

				int j = 0;
				foreach (object item2 in item) {
					target [i] [j] = new SSvGachaLineup ();
					Dictionary<string,object> item3 = (Dictionary<string,object>)item2;

					ParseStruct_SSvGachaLineup_Core (item3, ref target [i] [j], ref stringBuilder);
					j++;
				}
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	//---------- ParseStructArray ----------

	private static void ParseStruct_SSvGachaHistory_Core(Dictionary<string,object> dictionary, ref SSvGachaHistory target, ref StringBuilder stringBuilder)
	{
		// date is read as long, name as string and the prize pair as int. These are the same prize
		// keys used by the prize and lineup prize records.
		ParseLong (dictionary, "date", ref target.date, ref stringBuilder);
		ParseString (dictionary, "name", ref target.name, ref stringBuilder);
		ParseInt (dictionary, "prize_id", ref target.prize_id, ref stringBuilder);
		ParseInt (dictionary, "prize_type", ref target.prize_type, ref stringBuilder);

	}

	/// <summary>
	/// Single history entry under stName, built from one dictionary.
	/// </summary>
	public static void ParseStruct_SSvGachaHistory(Dictionary<string,object> dictionary, string stName, ref SSvGachaHistory target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvGachaHistory ();
			Dictionary<string,object> item = (Dictionary<string,object>)dictionary [stName];

			ParseStruct_SSvGachaHistory_Core (item, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// History entries are stored in list order, and no sorting by date happens here.
	/// </summary>
	public static void ParseStructArray_SSvGachaHistory(Dictionary<string,object> dictionary, string stName, ref SSvGachaHistory[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaHistory[list.Count];

			int i = 0;
			foreach (object item in list) {
				target [i] = new SSvGachaHistory ();
				Dictionary<string,object> item2 = (Dictionary<string,object>)item;

				ParseStruct_SSvGachaHistory_Core (item2, ref target [i], ref stringBuilder);
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged history array; each row is sized from its own inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvGachaHistory(Dictionary<string,object> dictionary, string stName, ref SSvGachaHistory[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaHistory[list.Count][];

			int i = 0;
			foreach (List<object> item in list) {
				target [i] = new SSvGachaHistory[item.Count];

				int j = 0;
				foreach (object item2 in item) {
					target [i] [j] = new SSvGachaHistory ();
					Dictionary<string,object> item3 = (Dictionary<string,object>)item2;

					ParseStruct_SSvGachaHistory_Core (item3, ref target [i] [j], ref stringBuilder);
					j++;
				}
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	//---------- ParseStructArray ----------

	private static void ParseStruct_SSvGachaViewType_Core(Dictionary<string,object> dictionary, ref SSvGachaViewType target, ref StringBuilder stringBuilder)
	{
		// id and view_type are copied as int, with no range check on either value here.
		ParseInt (dictionary, "id", ref target.id, ref stringBuilder);
		ParseInt (dictionary, "view_type", ref target.view_type, ref stringBuilder);

	}

	/// <summary>
	/// Single view-type record under stName.
	/// </summary>
	public static void ParseStruct_SSvGachaViewType(Dictionary<string,object> dictionary, string stName, ref SSvGachaViewType target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvGachaViewType ();
			Dictionary<string,object> item = (Dictionary<string,object>)dictionary [stName];

			ParseStruct_SSvGachaViewType_Core (item, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat array of view-type records in list order.
	/// </summary>
	public static void ParseStructArray_SSvGachaViewType(Dictionary<string,object> dictionary, string stName, ref SSvGachaViewType[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaViewType[list.Count];

			int i = 0;
			foreach (object item in list) {
				target [i] = new SSvGachaViewType ();
				Dictionary<string,object> item2 = (Dictionary<string,object>)item;

				ParseStruct_SSvGachaViewType_Core (item2, ref target [i], ref stringBuilder);
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged array of view-type records built cell by cell.
	/// </summary>
	public static void ParseStructArrayArray_SSvGachaViewType(Dictionary<string,object> dictionary, string stName, ref SSvGachaViewType[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGachaViewType[list.Count][];

			int i = 0;
			foreach (List<object> item in list) {
				target [i] = new SSvGachaViewType[item.Count];

				int j = 0;
				foreach (object item2 in item) {
					target [i] [j] = new SSvGachaViewType ();
					Dictionary<string,object> item3 = (Dictionary<string,object>)item2;

					ParseStruct_SSvGachaViewType_Core (item3, ref target [i] [j], ref stringBuilder);
					j++;
				}
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	//---------- ParseStructArray ----------

	private static void ParseStruct_SSvGameCenterAchievement_Core(Dictionary<string,object> dictionary, ref SSvGameCenterAchievement target, ref StringBuilder stringBuilder)
	{
		// award_id and grade are copied as int. Apart from these two fields, this record is
		// handled exactly like the gacha records.
		ParseInt (dictionary, "award_id", ref target.award_id, ref stringBuilder);
		ParseInt (dictionary, "grade", ref target.grade, ref stringBuilder);

	}

	/// <summary>
	/// Single achievement record under stName. A missing key leaves target unchanged.
	/// </summary>
	public static void ParseStruct_SSvGameCenterAchievement(Dictionary<string,object> dictionary, string stName, ref SSvGameCenterAchievement target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvGameCenterAchievement ();
			Dictionary<string,object> item = (Dictionary<string,object>)dictionary [stName];

			ParseStruct_SSvGameCenterAchievement_Core (item, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat array of achievements, one per list element.
	/// </summary>
	public static void ParseStructArray_SSvGameCenterAchievement(Dictionary<string,object> dictionary, string stName, ref SSvGameCenterAchievement[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGameCenterAchievement[list.Count];

			int i = 0;
			foreach (object item in list) {
				target [i] = new SSvGameCenterAchievement ();
				Dictionary<string,object> item2 = (Dictionary<string,object>)item;

				ParseStruct_SSvGameCenterAchievement_Core (item2, ref target [i], ref stringBuilder);
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged achievement array; an empty inner list gives an empty row.
	/// </summary>
	public static void ParseStructArrayArray_SSvGameCenterAchievement(Dictionary<string,object> dictionary, string stName, ref SSvGameCenterAchievement[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvGameCenterAchievement[list.Count][];

			int i = 0;
			foreach (List<object> item in list) {
				target [i] = new SSvGameCenterAchievement[item.Count];

				int j = 0;
				foreach (object item2 in item) {
					target [i] [j] = new SSvGameCenterAchievement ();
					Dictionary<string,object> item3 = (Dictionary<string,object>)item2;

					ParseStruct_SSvGameCenterAchievement_Core (item3, ref target [i] [j], ref stringBuilder);
					j++;
				}
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	//---------- ParseStructArray ----------

	private static void ParseStruct_SSvInventoryStoreItem_Core(Dictionary<string,object> dictionary, ref SSvInventoryStoreItem target, ref StringBuilder stringBuilder)
	{
		// Reads five int fields. The sell_coin key also appears in the facility item record, but
		// there it fills a different record type.
		ParseInt (dictionary, "id", ref target.id, ref stringBuilder);
		ParseInt (dictionary, "type", ref target.type, ref stringBuilder);
		ParseInt (dictionary, "grade", ref target.grade, ref stringBuilder);
		ParseInt (dictionary, "num", ref target.num, ref stringBuilder);
		ParseInt (dictionary, "sell_coin", ref target.sell_coin, ref stringBuilder);

	}

	/// <summary>
	/// Single store item under stName, read into a new instance.
	/// </summary>
	public static void ParseStruct_SSvInventoryStoreItem(Dictionary<string,object> dictionary, string stName, ref SSvInventoryStoreItem target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvInventoryStoreItem ();
			Dictionary<string,object> item = (Dictionary<string,object>)dictionary [stName];

			ParseStruct_SSvInventoryStoreItem_Core (item, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// The store Core method calls this wrapper for its items key. Store items are therefore parsed
	/// both here directly and through every store record.
	/// </summary>
	public static void ParseStructArray_SSvInventoryStoreItem(Dictionary<string,object> dictionary, string stName, ref SSvInventoryStoreItem[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvInventoryStoreItem[list.Count];

			int i = 0;
			foreach (object item in list) {
				target [i] = new SSvInventoryStoreItem ();
				Dictionary<string,object> item2 = (Dictionary<string,object>)item;

				ParseStruct_SSvInventoryStoreItem_Core (item2, ref target [i], ref stringBuilder);
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged array of store items, sized from the outer list and then from each inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvInventoryStoreItem(Dictionary<string,object> dictionary, string stName, ref SSvInventoryStoreItem[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvInventoryStoreItem[list.Count][];

			int i = 0;
			foreach (List<object> item in list) {
				target [i] = new SSvInventoryStoreItem[item.Count];

				int j = 0;
				foreach (object item2 in item) {
					target [i] [j] = new SSvInventoryStoreItem ();
					Dictionary<string,object> item3 = (Dictionary<string,object>)item2;

					ParseStruct_SSvInventoryStoreItem_Core (item3, ref target [i] [j], ref stringBuilder);
					j++;
				}
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	//---------- ParseStructArray ----------

	private static void ParseStruct_SSvInventoryStore_Core(Dictionary<string,object> dictionary, ref SSvInventoryStore target, ref StringBuilder stringBuilder)
	{
		// The store's only field is its items array, parsed from the store's own dictionary. A
		// store without items logs "convert error items", and items keeps the value the
		// constructor set.
		ParseStructArray_SSvInventoryStoreItem (dictionary, "items", ref target.items, ref stringBuilder);

	}

	/// <summary>
	/// Single store under stName. Parsing it also parses every item in its items list.
	/// </summary>
	public static void ParseStruct_SSvInventoryStore(Dictionary<string,object> dictionary, string stName, ref SSvInventoryStore target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			target = new SSvInventoryStore ();
			Dictionary<string,object> item = (Dictionary<string,object>)dictionary [stName];

			ParseStruct_SSvInventoryStore_Core (item, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// A store array is a list of dictionaries, each holding its own items list. The data is
	/// therefore two list levels deep even though target is one-dimensional.
	/// </summary>
	public static void ParseStructArray_SSvInventoryStore(Dictionary<string,object> dictionary, string stName, ref SSvInventoryStore[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvInventoryStore[list.Count];

			int i = 0;
			foreach (object item in list) {
				target [i] = new SSvInventoryStore ();
				Dictionary<string,object> item2 = (Dictionary<string,object>)item;

				ParseStruct_SSvInventoryStore_Core (item2, ref target [i], ref stringBuilder);
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Here the data is three list levels deep: the outer rows, the stores in each row, and each
	/// store's items.
	/// </summary>
	public static void ParseStructArrayArray_SSvInventoryStore(Dictionary<string,object> dictionary, string stName, ref SSvInventoryStore[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> list = (List<object>)dictionary [stName];
			target = new SSvInventoryStore[list.Count][];

			int i = 0;
			foreach (List<object> item in list) {
				target [i] = new SSvInventoryStore[item.Count];

				int j = 0;
				foreach (object item2 in item) {
					target [i] [j] = new SSvInventoryStore ();
					Dictionary<string,object> item3 = (Dictionary<string,object>)item2;

					ParseStruct_SSvInventoryStore_Core (item3, ref target [i] [j], ref stringBuilder);
					j++;
				}
				i++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	//---------- ParseStructArray ----------

	private static void ParseStruct_SSvInventoryFacilityItem_Core(Dictionary<string,object> dictionary, ref SSvInventoryFacilityItem target, ref StringBuilder stringBuilder)
	{
		// uniq_id is read with ParseLong, tile_id and type with ParseShort, and level and
		// sell_coin with ParseInt. Because ref arguments need an exact type match, each helper
		// must match the field's declared type.
		ParseLong (dictionary, "uniq_id", ref target.uniq_id, ref stringBuilder);
		ParseShort (dictionary, "tile_id", ref target.tile_id, ref stringBuilder);
		// The type key is read as short here but as int in the store item and order records, so
		// equal key names do not imply equal field types.
		ParseShort (dictionary, "type", ref target.type, ref stringBuilder);
		ParseInt (dictionary, "level", ref target.level, ref stringBuilder);
		ParseInt (dictionary, "sell_coin", ref target.sell_coin, ref stringBuilder);

	}
}
