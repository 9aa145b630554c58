/*
 * Converts already-decoded server payloads, held as nested Dictionary<string, object> and
 * List<object> trees, into town tile, floor, build, production, schedule, base data and level
 * records. Each record type has a private _Core routine that copies its fields key by key, plus
 * public wrappers that look up a named entry and produce one record, a flat array or a jagged
 * array from it. Nested records are filled by calling another type's wrapper from inside a _Core
 * routine, so parsing a floor descends into its tiles and each tile into its production data. All
 * routines share one StringBuilder, and each wrapper here appends a "convert error" line when its
 * key is absent. A present entry of the wrong shape is not logged; its cast throws instead.
 */
using System;
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Builds a jagged array from a list of lists. The outer List&lt;object&gt; sets the row count
	/// and each inner list sets that row's own length, so rows may differ in size. For [[a, b],
	/// [c]] the result has two rows, of length 2 and 1, and each cell is a new record filled by
	/// ParseStruct_SSvSocialPrizeCount_Core from the matching dictionary.
	/// </summary>
	public static void ParseStructArrayArray_SSvSocialPrizeCount (Dictionary<string, object> dictionary, string stName, ref SSvSocialPrizeCount[][] target, ref StringBuilder stringBuilder)
	{
		// ContainsKey guards the indexer below, so a missing key never throws. It only logs and
		// leaves target holding whatever the caller passed in, which may be an older array.
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			// target is replaced before any element is read. If a later cast throws, the caller's
			// reference already points to this new, partly filled array, with the unreached slots
			// left at their defaults.
			target = new SSvSocialPrizeCount[listObject.Count][];
			UInt32 cntRow1 = 0;
			// The foreach casts each outer element to List<object>. An element of any other type
			// throws InvalidCastException. A null element passes the cast as null and then throws
			// NullReferenceException at the Count call below.
			foreach (List<object> _listObject in listObject) {
				target [cntRow1] = new SSvSocialPrizeCount[_listObject.Count];
				// foreach gives no index, so cntRow1 and cntRow2 count positions by hand. cntRow2
				// restarts at zero for every row, so indexes run from 0 to Count minus 1 in list
				// order.
				UInt32 cntRow2 = 0;
				foreach (object _object in _listObject) {
					// The new record is stored in the slot before parsing, so the _Core call
					// writes into that array element through ref rather than into a separate
					// value.
					target [cntRow1] [cntRow2] = new SSvSocialPrizeCount ();
					Dictionary<string, object> __dictionary = (Dictionary<string, object>)_object;
					// The same stringBuilder is passed down, so log lines from every cell collect
					// in one log.
					ParseStruct_SSvSocialPrizeCount_Core (__dictionary, ref target [cntRow1] [cntRow2], ref stringBuilder);
					cntRow2++;
				}
				cntRow1++;
			}
		} else {
			// The log line names only the key, not the path to it. The same key missing at two
			// nesting levels therefore produces identical lines.
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills one tile record from its dictionary, one key per field. Each call reads its own key,
	/// so the fields do not depend on each other. Every key string must match the payload's name
	/// exactly, or that field's lookup misses.
	/// </summary>
	static void ParseStruct_SSvTownTileInfo_Core (Dictionary<string, object> dictionary, ref SSvTownTileInfo target, ref StringBuilder stringBuilder)
	{
		ParseLong (dictionary, "uniq_id", ref target.uniq_id, ref stringBuilder);
		ParseSbyte (dictionary, "x", ref target.x, ref stringBuilder);
		ParseSbyte (dictionary, "y", ref target.y, ref stringBuilder);
		ParseStringArray (dictionary, "lvup_msg", ref target.lvup_msg, ref stringBuilder);
		ParseInt (dictionary, "support_num", ref target.support_num, ref stringBuilder);
		ParseSbyte (dictionary, "support_button_state", ref target.support_button_state, ref stringBuilder);
		ParseSbyte (dictionary, "is_active", ref target.is_active, ref stringBuilder);
		ParseSbyte (dictionary, "cur_level", ref target.cur_level, ref stringBuilder);
		ParseShort (dictionary, "cur_tile_id", ref target.cur_tile_id, ref stringBuilder);
		ParseSbyte (dictionary, "fin_level", ref target.fin_level, ref stringBuilder);
		ParseShort (dictionary, "fin_tile_id", ref target.fin_tile_id, ref stringBuilder);
		ParseSbyte (dictionary, "product_type", ref target.product_type, ref stringBuilder);
		// product_mat is a nested record. ParseStruct_SSvTownTileProduct looks up this key in the
		// tile's dictionary and fills a new record through its own _Core routine. If the key is
		// absent, it logs product_mat and leaves the field as it was.
		ParseStruct_SSvTownTileProduct (dictionary, "product_mat", ref target.product_mat, ref stringBuilder);
		// product_commander is also a nested record, read through its own type's wrapper under
		// this key from the same tile dictionary.
		ParseStruct_SSvBattleShipProduct (dictionary, "product_commander", ref target.product_commander, ref stringBuilder);
		ParseInt (dictionary, "init_type", ref target.init_type, ref stringBuilder);
		ParseInt (dictionary, "init_id", ref target.init_id, ref stringBuilder);
	}

	/// <summary>
	/// Reads one tile record stored under stName. A new record replaces target before the nested
	/// value is cast. If that entry has the wrong type, the cast throws after target has already
	/// been reset to a blank record.
	/// </summary>
	public static void ParseStruct_SSvTownTileInfo (Dictionary<string, object> dictionary, string stName, ref SSvTownTileInfo target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownTileInfo ();
			// The value under stName must itself be a Dictionary<string, object>. The record's
			// fields are read from this inner dictionary, not from the outer one passed in.
			Dictionary<string, object> retDictionary = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownTileInfo_Core (retDictionary, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads a flat array. A list of three dictionaries yields an array of length 3, with slots 0,
	/// 1 and 2 in list order. An empty list yields a zero-length array rather than null and logs
	/// nothing.
	/// </summary>
	public static void ParseStructArray_SSvTownTileInfo (Dictionary<string, object> dictionary, string stName, ref SSvTownTileInfo[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			// The array is sized from Count before the loop, so every slot the loop visits exists
			// and nothing is resized.
			target = new SSvTownTileInfo[listObject.Count];
			UInt32 cntRow = 0;
			foreach (object _object in listObject) {
				target [cntRow] = new SSvTownTileInfo ();
				// Every list element must be a dictionary. A nested list or a scalar here throws
				// InvalidCastException, and the earlier slots stay parsed.
				Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
				// Passing ref target [cntRow] lets the _Core routine fill the element in place
				// inside the array.
				ParseStruct_SSvTownTileInfo_Core (retDictionary, ref target [cntRow], ref stringBuilder);
				cntRow++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged reader for tile records. An entry holding [[], [t]] gives two rows: the first is an
	/// empty array, and the second holds one parsed tile.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownTileInfo (Dictionary<string, object> dictionary, string stName, ref SSvTownTileInfo[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownTileInfo[listObject.Count][];
			UInt32 cntRow1 = 0;
			// Outer elements must be lists themselves. A dictionary placed directly in the outer
			// list fails this cast.
			foreach (List<object> _listObject in listObject) {
				target [cntRow1] = new SSvTownTileInfo[_listObject.Count];
				UInt32 cntRow2 = 0;
				foreach (object _object in _listObject) {
					target [cntRow1] [cntRow2] = new SSvTownTileInfo ();
					Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
					ParseStruct_SSvTownTileInfo_Core (retDictionary, ref target [cntRow1] [cntRow2], ref stringBuilder);
					cntRow2++;
				}
				cntRow1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	/// <summary>
	/// A floor record holds its tiles as a nested array plus two begin values. Reading tiles goes
	/// through ParseStructArray_SSvTownTileInfo, which runs the tile _Core for each element, and
	/// each tile in turn reads its product_mat record. One floor call therefore walks the whole
	/// tile tree under it.
	/// </summary>
	static void ParseStruct_SSvTownFloorInfo_Core (Dictionary<string, object> dictionary, ref SSvTownFloorInfo target, ref StringBuilder stringBuilder)
	{
		// If tiles is absent, the array wrapper only logs tiles and returns. tx_begin and ty_begin
		// are still read afterwards, and the tiles field keeps its previous value.
		ParseStructArray_SSvTownTileInfo (dictionary, "tiles", ref target.tiles, ref stringBuilder);
		ParseSbyte (dictionary, "tx_begin", ref target.tx_begin, ref stringBuilder);
		ParseSbyte (dictionary, "ty_begin", ref target.ty_begin, ref stringBuilder);
	}

	/// <summary>
	/// Entry point for a single floor under stName. The floor's _Core then descends into the tile
	/// list inside that entry.
	/// </summary>
	public static void ParseStruct_SSvTownFloorInfo (Dictionary<string, object> dictionary, string stName, ref SSvTownFloorInfo target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownFloorInfo ();
			Dictionary<string, object> retDictionary = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownFloorInfo_Core (retDictionary, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Each element is a full floor dictionary, so work multiplies with nesting. For example, 2
	/// floors of 10 tiles each run the tile _Core 20 times and the production _Core up to 20 times.
	/// </summary>
	public static void ParseStructArray_SSvTownFloorInfo (Dictionary<string, object> dictionary, string stName, ref SSvTownFloorInfo[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownFloorInfo[listObject.Count];
			UInt32 cntRow = 0;
			foreach (object _object in listObject) {
				target [cntRow] = new SSvTownFloorInfo ();
				Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
				ParseStruct_SSvTownFloorInfo_Core (retDictionary, ref target [cntRow], ref stringBuilder);
				cntRow++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged floor reader. Rows keep their own lengths, and every cell parses its entire tile list
	/// through the floor _Core.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownFloorInfo (Dictionary<string, object> dictionary, string stName, ref SSvTownFloorInfo[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownFloorInfo[listObject.Count][];
			UInt32 cntRow1 = 0;
			foreach (List<object> _listObject in listObject) {
				target [cntRow1] = new SSvTownFloorInfo[_listObject.Count];
				UInt32 cntRow2 = 0;
				foreach (object _object in _listObject) {
					target [cntRow1] [cntRow2] = new SSvTownFloorInfo ();
					Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
					ParseStruct_SSvTownFloorInfo_Core (retDictionary, ref target [cntRow1] [cntRow2], ref stringBuilder);
					cntRow2++;
				}
				cntRow1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills a build record from the keys id, num and limit. The three wrappers below differ only
	/// in how many of these records they produce from one entry.
	/// </summary>
	static void ParseStruct_SSvTownBuildInfo_Core (Dictionary<string, object> dictionary, ref SSvTownBuildInfo target, ref StringBuilder stringBuilder)
	{
		ParseShort (dictionary, "id", ref target.id, ref stringBuilder);
		ParseSbyte (dictionary, "num", ref target.num, ref stringBuilder);
		ParseSbyte (dictionary, "limit", ref target.limit, ref stringBuilder);
	}

	/// <summary>
	/// Single build record under stName. A missing key logs and keeps target; a present key resets
	/// target first and then fills it.
	/// </summary>
	public static void ParseStruct_SSvTownBuildInfo (Dictionary<string, object> dictionary, string stName, ref SSvTownBuildInfo target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownBuildInfo ();
			Dictionary<string, object> retDictionary = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownBuildInfo_Core (retDictionary, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// One build record per list element, in payload order. An empty list gives an empty array.
	/// </summary>
	public static void ParseStructArray_SSvTownBuildInfo (Dictionary<string, object> dictionary, string stName, ref SSvTownBuildInfo[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownBuildInfo[listObject.Count];
			UInt32 cntRow = 0;
			foreach (object _object in listObject) {
				target [cntRow] = new SSvTownBuildInfo ();
				Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
				ParseStruct_SSvTownBuildInfo_Core (retDictionary, ref target [cntRow], ref stringBuilder);
				cntRow++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged build records. Each inner list becomes a row of its own length, filled left to right.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownBuildInfo (Dictionary<string, object> dictionary, string stName, ref SSvTownBuildInfo[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownBuildInfo[listObject.Count][];
			UInt32 cntRow1 = 0;
			foreach (List<object> _listObject in listObject) {
				target [cntRow1] = new SSvTownBuildInfo[_listObject.Count];
				UInt32 cntRow2 = 0;
				foreach (object _object in _listObject) {
					target [cntRow1] [cntRow2] = new SSvTownBuildInfo ();
					Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
					ParseStruct_SSvTownBuildInfo_Core (retDictionary, ref target [cntRow1] [cntRow2], ref stringBuilder);
					cntRow2++;
				}
				cntRow1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills a production record. This routine is reached directly through the wrappers below and
	/// also as the product_mat field of every tile. Editing its keys therefore changes what each
	/// tile reads.
	/// </summary>
	static void ParseStruct_SSvTownTileProduct_Core (Dictionary<string, object> dictionary, ref SSvTownTileProduct target, ref StringBuilder stringBuilder)
	{
		ParseLong (dictionary, "base_tm", ref target.base_tm, ref stringBuilder);
		ParseFloat (dictionary, "base_value", ref target.base_value, ref stringBuilder);
		ParseLong (dictionary, "begin_tm", ref target.begin_tm, ref stringBuilder);
		ParseSbyte (dictionary, "mat_type", ref target.mat_type, ref stringBuilder);
		ParseInt (dictionary, "product_value", ref target.product_value, ref stringBuilder);
	}

	/// <summary>
	/// Called from the tile _Core with the key product_mat. A tile dictionary without that key logs
	/// product_mat and keeps the tile's previous production record.
	/// </summary>
	public static void ParseStruct_SSvTownTileProduct (Dictionary<string, object> dictionary, string stName, ref SSvTownTileProduct target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownTileProduct ();
			Dictionary<string, object> retDictionary = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownTileProduct_Core (retDictionary, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat array of production records, sized from the list count and filled in list order.
	/// </summary>
	public static void ParseStructArray_SSvTownTileProduct (Dictionary<string, object> dictionary, string stName, ref SSvTownTileProduct[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownTileProduct[listObject.Count];
			UInt32 cntRow = 0;
			foreach (object _object in listObject) {
				target [cntRow] = new SSvTownTileProduct ();
				Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
				ParseStruct_SSvTownTileProduct_Core (retDictionary, ref target [cntRow], ref stringBuilder);
				cntRow++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged production records. Rows may have different lengths, including zero.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownTileProduct (Dictionary<string, object> dictionary, string stName, ref SSvTownTileProduct[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownTileProduct[listObject.Count][];
			UInt32 cntRow1 = 0;
			foreach (List<object> _listObject in listObject) {
				target [cntRow1] = new SSvTownTileProduct[_listObject.Count];
				UInt32 cntRow2 = 0;
				foreach (object _object in _listObject) {
					target [cntRow1] [cntRow2] = new SSvTownTileProduct ();
					Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
					ParseStruct_SSvTownTileProduct_Core (retDictionary, ref target [cntRow1] [cntRow2], ref stringBuilder);
					cntRow2++;
				}
				cntRow1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills an event record from only two keys, fin_tm and product_value. None of the tile or
	/// floor readers here call it, so it is parsed only through its own wrappers.
	/// </summary>
	static void ParseStruct_SSvTownTileProductEvent_Core (Dictionary<string, object> dictionary, ref SSvTownTileProductEvent target, ref StringBuilder stringBuilder)
	{
		ParseLong (dictionary, "fin_tm", ref target.fin_tm, ref stringBuilder);
		ParseInt (dictionary, "product_value", ref target.product_value, ref stringBuilder);
	}

	/// <summary>
	/// Single event record under stName. The record is reset before the nested dictionary cast.
	/// </summary>
	public static void ParseStruct_SSvTownTileProductEvent (Dictionary<string, object> dictionary, string stName, ref SSvTownTileProductEvent target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownTileProductEvent ();
			Dictionary<string, object> retDictionary = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownTileProductEvent_Core (retDictionary, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Event records in list order. A list of two dictionaries gives slots 0 and 1.
	/// </summary>
	public static void ParseStructArray_SSvTownTileProductEvent (Dictionary<string, object> dictionary, string stName, ref SSvTownTileProductEvent[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownTileProductEvent[listObject.Count];
			UInt32 cntRow = 0;
			foreach (object _object in listObject) {
				target [cntRow] = new SSvTownTileProductEvent ();
				Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
				ParseStruct_SSvTownTileProductEvent_Core (retDictionary, ref target [cntRow], ref stringBuilder);
				cntRow++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged event records. An element of the outer list that is not a list throws at the foreach
	/// cast.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownTileProductEvent (Dictionary<string, object> dictionary, string stName, ref SSvTownTileProductEvent[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownTileProductEvent[listObject.Count][];
			UInt32 cntRow1 = 0;
			foreach (List<object> _listObject in listObject) {
				target [cntRow1] = new SSvTownTileProductEvent[_listObject.Count];
				UInt32 cntRow2 = 0;
				foreach (object _object in _listObject) {
					target [cntRow1] [cntRow2] = new SSvTownTileProductEvent ();
					Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
					ParseStruct_SSvTownTileProductEvent_Core (retDictionary, ref target [cntRow1] [cntRow2], ref stringBuilder);
					cntRow2++;
				}
				cntRow1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	/// <summary>
	/// A schedule holds a list of entries plus two limits. The entries are read through
	/// ParseStructArray_SSvTownTileScheduleData under the key list, so the payload's array must sit
	/// under exactly that key.
	/// </summary>
	static void ParseStruct_SSvTownTileSchedule_Core (Dictionary<string, object> dictionary, ref SSvTownTileSchedule target, ref StringBuilder stringBuilder)
	{
		ParseStructArray_SSvTownTileScheduleData (dictionary, "list", ref target.list, ref stringBuilder);
		// active_max and reserve_max are copied as given. Nothing here compares them with the
		// number of entries read into list.
		ParseSbyte (dictionary, "active_max", ref target.active_max, ref stringBuilder);
		ParseSbyte (dictionary, "reserve_max", ref target.reserve_max, ref stringBuilder);
	}

	/// <summary>
	/// Single schedule under stName. Its entry list is parsed inside the schedule _Core, not here.
	/// </summary>
	public static void ParseStruct_SSvTownTileSchedule (Dictionary<string, object> dictionary, string stName, ref SSvTownTileSchedule target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownTileSchedule ();
			Dictionary<string, object> retDictionary = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownTileSchedule_Core (retDictionary, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Schedules in list order. Each one carries its own nested entry array.
	/// </summary>
	public static void ParseStructArray_SSvTownTileSchedule (Dictionary<string, object> dictionary, string stName, ref SSvTownTileSchedule[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownTileSchedule[listObject.Count];
			UInt32 cntRow = 0;
			foreach (object _object in listObject) {
				target [cntRow] = new SSvTownTileSchedule ();
				Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
				ParseStruct_SSvTownTileSchedule_Core (retDictionary, ref target [cntRow], ref stringBuilder);
				cntRow++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged schedules. Each cell parses its full entry list, so the cost grows with rows times
	/// entries.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownTileSchedule (Dictionary<string, object> dictionary, string stName, ref SSvTownTileSchedule[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownTileSchedule[listObject.Count][];
			UInt32 cntRow1 = 0;
			foreach (List<object> _listObject in listObject) {
				target [cntRow1] = new SSvTownTileSchedule[_listObject.Count];
				UInt32 cntRow2 = 0;
				foreach (object _object in _listObject) {
					target [cntRow1] [cntRow2] = new SSvTownTileSchedule ();
					Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
					ParseStruct_SSvTownTileSchedule_Core (retDictionary, ref target [cntRow1] [cntRow2], ref stringBuilder);
					cntRow2++;
				}
				cntRow1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills one schedule entry. Nothing here checks that sche_begin_tm precedes sche_end_tm, or
	/// that tile_uid matches any parsed tile's uniq_id; such rules rest with the code that uses the
	/// record.
	/// </summary>
	static void ParseStruct_SSvTownTileScheduleData_Core (Dictionary<string, object> dictionary, ref SSvTownTileScheduleData target, ref StringBuilder stringBuilder)
	{
		ParseSbyte (dictionary, "is_enable_cancel", ref target.is_enable_cancel, ref stringBuilder);
		ParseLong (dictionary, "sche_begin_tm", ref target.sche_begin_tm, ref stringBuilder);
		ParseLong (dictionary, "sche_end_tm", ref target.sche_end_tm, ref stringBuilder);
		ParseSbyte (dictionary, "sche_type", ref target.sche_type, ref stringBuilder);
		ParseLong (dictionary, "tile_uid", ref target.tile_uid, ref stringBuilder);
		ParseLong (dictionary, "uid", ref target.uid, ref stringBuilder);
		ParseShort (dictionary, "view_tile_id", ref target.view_tile_id, ref stringBuilder);
		ParseSbyte (dictionary, "view_tile_lv", ref target.view_tile_lv, ref stringBuilder);
		ParseInt (dictionary, "obstacle_idx", ref target.obstacle_idx, ref stringBuilder);
	}

	/// <summary>
	/// Single schedule entry under stName. The schedule _Core does not use this; it reads entries
	/// through the array wrapper.
	/// </summary>
	public static void ParseStruct_SSvTownTileScheduleData (Dictionary<string, object> dictionary, string stName, ref SSvTownTileScheduleData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownTileScheduleData ();
			Dictionary<string, object> retDictionary = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownTileScheduleData_Core (retDictionary, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// This is the reader the schedule _Core uses for its list key. An empty payload list yields a
	/// zero-length entries array.
	/// </summary>
	public static void ParseStructArray_SSvTownTileScheduleData (Dictionary<string, object> dictionary, string stName, ref SSvTownTileScheduleData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownTileScheduleData[listObject.Count];
			UInt32 cntRow = 0;
			foreach (object _object in listObject) {
				target [cntRow] = new SSvTownTileScheduleData ();
				Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
				ParseStruct_SSvTownTileScheduleData_Core (retDictionary, ref target [cntRow], ref stringBuilder);
				cntRow++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged schedule entries. Rows are sized independently from their inner lists.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownTileScheduleData (Dictionary<string, object> dictionary, string stName, ref SSvTownTileScheduleData[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownTileScheduleData[listObject.Count][];
			UInt32 cntRow1 = 0;
			foreach (List<object> _listObject in listObject) {
				target [cntRow1] = new SSvTownTileScheduleData[_listObject.Count];
				UInt32 cntRow2 = 0;
				foreach (object _object in _listObject) {
					target [cntRow1] [cntRow2] = new SSvTownTileScheduleData ();
					Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
					ParseStruct_SSvTownTileScheduleData_Core (retDictionary, ref target [cntRow1] [cntRow2], ref stringBuilder);
					cntRow2++;
				}
				cntRow1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills a base data record, the largest field set in this class. level is a nested array of
	/// level records read through ParseStructArray_SSvTownTileLevel; every other key maps to a
	/// number or a string.
	/// </summary>
	static void ParseStruct_SSvTownTileBaseData_Core (Dictionary<string, object> dictionary, ref SSvTownTileBaseData target, ref StringBuilder stringBuilder)
	{
		ParseShort (dictionary, "id", ref target.id, ref stringBuilder);
		ParseString (dictionary, "name", ref target.name, ref stringBuilder);
		ParseShort (dictionary, "type", ref target.type, ref stringBuilder);
		ParseSbyte (dictionary, "vari", ref target.vari, ref stringBuilder);
		ParseSbyte (dictionary, "category", ref target.category, ref stringBuilder);
		ParseSbyte (dictionary, "size_w", ref target.size_w, ref stringBuilder);
		ParseSbyte (dictionary, "size_h", ref target.size_h, ref stringBuilder);
		ParseInt (dictionary, "mat_coin", ref target.mat_coin, ref stringBuilder);
		ParseInt (dictionary, "mat_oil", ref target.mat_oil, ref stringBuilder);
		ParseInt (dictionary, "mat_iron", ref target.mat_iron, ref stringBuilder);
		ParseSbyte (dictionary, "unlock_level", ref target.unlock_level, ref stringBuilder);
		ParseSbyte (dictionary, "is_build", ref target.is_build, ref stringBuilder);
		ParseSbyte (dictionary, "is_sell", ref target.is_sell, ref stringBuilder);
		ParseSbyte (dictionary, "is_move", ref target.is_move, ref stringBuilder);
		ParseSbyte (dictionary, "is_touch", ref target.is_touch, ref stringBuilder);
		ParseSbyte (dictionary, "is_onboard", ref target.is_onboard, ref stringBuilder);
		ParseString (dictionary, "detail", ref target.detail, ref stringBuilder);
		// A missing level key logs level and leaves the previous level array in place. The fields
		// after it are still read.
		ParseStructArray_SSvTownTileLevel (dictionary, "level", ref target.level, ref stringBuilder);
		ParseLong (dictionary, "need_sec", ref target.need_sec, ref stringBuilder);
		ParseInt (dictionary, "group", ref target.group, ref stringBuilder);
		ParseString (dictionary, "eff_1", ref target.eff_1, ref stringBuilder);
		ParseString (dictionary, "eff_2", ref target.eff_2, ref stringBuilder);
		ParseSbyte (dictionary, "effval_type_1", ref target.effval_type_1, ref stringBuilder);
		ParseSbyte (dictionary, "effval_type_2", ref target.effval_type_2, ref stringBuilder);
		ParseInt (dictionary, "unlock_item_id", ref target.unlock_item_id, ref stringBuilder);
		ParseInt (dictionary, "unlock_item_num", ref target.unlock_item_num, ref stringBuilder);
	}

	/// <summary>
	/// Single base data record under stName. It is reset before the inner dictionary cast, so a
	/// wrong entry type leaves a blank record.
	/// </summary>
	public static void ParseStruct_SSvTownTileBaseData (Dictionary<string, object> dictionary, string stName, ref SSvTownTileBaseData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownTileBaseData ();
			Dictionary<string, object> retDictionary = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownTileBaseData_Core (retDictionary, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// One base data record per list element. Each element also parses its own level list, so 5
	/// records with 10 levels each run the level _Core 50 times.
	/// </summary>
	public static void ParseStructArray_SSvTownTileBaseData (Dictionary<string, object> dictionary, string stName, ref SSvTownTileBaseData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownTileBaseData[listObject.Count];
			UInt32 cntRow = 0;
			foreach (object _object in listObject) {
				target [cntRow] = new SSvTownTileBaseData ();
				Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
				ParseStruct_SSvTownTileBaseData_Core (retDictionary, ref target [cntRow], ref stringBuilder);
				cntRow++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged base data records. Each row's length comes from its own inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownTileBaseData (Dictionary<string, object> dictionary, string stName, ref SSvTownTileBaseData[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownTileBaseData[listObject.Count][];
			UInt32 cntRow1 = 0;
			foreach (List<object> _listObject in listObject) {
				target [cntRow1] = new SSvTownTileBaseData[_listObject.Count];
				UInt32 cntRow2 = 0;
				foreach (object _object in _listObject) {
					target [cntRow1] [cntRow2] = new SSvTownTileBaseData ();
					Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
					ParseStruct_SSvTownTileBaseData_Core (retDictionary, ref target [cntRow1] [cntRow2], ref stringBuilder);
					cntRow2++;
				}
				cntRow1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}


	/// <summary>
	/// Fills a level record from one element of a base data level list. Values are copied as given,
	/// including val_a_m1000 and val_b_m1000; no scaling is applied here.
	/// </summary>
	static void ParseStruct_SSvTownTileLevel_Core (Dictionary<string, object> dictionary, ref SSvTownTileLevel target, ref StringBuilder stringBuilder)
	{
		ParseSbyte (dictionary, "is_level_max", ref target.is_level_max, ref stringBuilder);
		ParseSbyte (dictionary, "level", ref target.level, ref stringBuilder);
		ParseInt (dictionary, "lvup_coin", ref target.lvup_coin, ref stringBuilder);
		ParseInt (dictionary, "lvup_iron", ref target.lvup_iron, ref stringBuilder);
		ParseInt (dictionary, "lvup_oil", ref target.lvup_oil, ref stringBuilder);
		ParseInt (dictionary, "lvup_simrank", ref target.lvup_simrank, ref stringBuilder);
		ParseInt (dictionary, "lvup_sec", ref target.lvup_sec, ref stringBuilder);
		ParseInt (dictionary, "sell_coin", ref target.sell_coin, ref stringBuilder);
		ParseInt (dictionary, "val_a_m1000", ref target.val_a_m1000, ref stringBuilder);
		ParseInt (dictionary, "val_b_m1000", ref target.val_b_m1000, ref stringBuilder);
		ParseSbyte (dictionary, "valid_range", ref target.valid_range, ref stringBuilder);
	}

	/// <summary>
	/// Single level record under stName. The base data _Core uses the array reader below instead.
	/// </summary>
	public static void ParseStruct_SSvTownTileLevel (Dictionary<string, object> dictionary, string stName, ref SSvTownTileLevel target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownTileLevel ();
			Dictionary<string, object> retDictionary = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownTileLevel_Core (retDictionary, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat array of level records, one per list element in payload order. The array index is the
	/// list position, not the value of the level key.
	/// </summary>
	public static void ParseStructArray_SSvTownTileLevel (Dictionary<string, object> dictionary, string stName, ref SSvTownTileLevel[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> listObject = (List<object>)dictionary [stName];
			target = new SSvTownTileLevel[listObject.Count];
			UInt32 cntRow = 0;
			// Each element must be a dictionary. A bad element throws partway through, and the
			// levels before it remain filled in the new array.
			foreach (object _object in listObject) {
				target [cntRow] = new SSvTownTileLevel ();
				Dictionary<string, object> retDictionary = (Dictionary<string, object>)_object;
				ParseStruct_SSvTownTileLevel_Core (retDictionary, ref target [cntRow], ref stringBuilder);
				cntRow++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}
}
