/*
 * Converts generic deserialized response data (string-keyed dictionaries of objects and lists of
 * objects) into the town rebuild, tile build limit, obstacle, extension area, area rectangle and
 * product grade types, and reads one combo bonus rank entry at the end. Each type has a private
 * _Core reader and public wrappers. The _Core reader copies named keys through the scalar parsers
 * ParseInt, ParseShort, ParseSbyte and ParseLong, or through the array reader of a nested type.
 * The wrappers look up a key and call that reader for a single value, a flat array or a jagged
 * array. Nesting runs through the wrappers: a base-data reader calls its child type's array
 * reader, which calls the child's _Core. In the wrappers here, a missing key appends a "convert
 * error" line naming it to the shared StringBuilder and leaves that target unassigned, so one
 * parse can collect several such lines, while a value of the wrong shape makes a cast throw
 * InvalidCastException instead of being logged.
 */
using System.Text;
using System.Collections.Generic;

public partial class ServerResponseParseHelper {
	/// <summary>
	/// Builds a jagged array from a list of lists, filling each cell with
	/// ParseStruct_SSvTownTileLevel_Core. For a value [[a, b], [c]], target gets two rows of
	/// lengths 2 and 1. Rows keep their own inner list lengths, and an empty outer or inner list
	/// gives a zero-length array with nothing logged.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownTileLevel (Dictionary<string, object> dictionary, string stName, ref SSvTownTileLevel [][] target, ref StringBuilder stringBuilder)
	{
		// Only a missing key is reported; in that case target keeps whatever it held before,
		// possibly an array from an earlier parse.
		if (dictionary.ContainsKey (stName)) {
			// The value must be a List<object>; any other type throws InvalidCastException here
			// rather than being logged.
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownTileLevel [objectsList.Count] [];
			// i1 and i2 track positions by hand because foreach gives no index, so cells end up in
			// the same order as the source lists.
			int i1 = 0;
			// The typed foreach casts each element to List<object>, so a row that is not itself a
			// list throws.
			foreach (List<object> objectList1 in objectsList) {
				target[i1] = new SSvTownTileLevel [objectList1.Count];
				int i2 = 0;
				foreach (object obj2 in objectList1) {
					// A fresh instance goes into the slot first because the _Core reader fills the
					// slot through ref and does not return a value.
					target[i1][i2] = new SSvTownTileLevel ();
					Dictionary<string, object> stdic = (Dictionary<string, object>)obj2;
					ParseStruct_SSvTownTileLevel_Core (stdic, ref target[i1][i2], ref stringBuilder);
					i2++;
				}
				i1++;
			}
		} else {
			// The message carries only the key name, not the enclosing object, so the same key
			// missing in different places gives identical lines.
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads tile_id as a short, then the rebuild list through ParseStructArray_SSvTownRebuild. A
	/// missing "rebuild" key logs "convert error rebuild" and leaves target.rebuild unassigned,
	/// while tile_id has already been read.
	/// </summary>
	private static void ParseStruct_SSvTownRebuildBaseData_Core (Dictionary<string, object> dictionary, ref SSvTownRebuildBaseData target, ref StringBuilder stringBuilder)
	{
		ParseShort (dictionary, "tile_id", ref target.tile_id, ref stringBuilder);
		ParseStructArray_SSvTownRebuild (dictionary, "rebuild", ref target.rebuild, ref stringBuilder);
	}

	/// <summary>
	/// Single-object wrapper: target is replaced by a new instance only when the key exists, and
	/// that instance is then filled from the dictionary stored under stName.
	/// </summary>
	public static void ParseStruct_SSvTownRebuildBaseData (Dictionary<string, object> dictionary, string stName, ref SSvTownRebuildBaseData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownRebuildBaseData ();
			// The value under stName must itself be a Dictionary<string, object>; another type
			// makes this cast throw.
			Dictionary<string, object> stdic = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownRebuildBaseData_Core (stdic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Allocates exactly objectsList.Count entries and fills them in list order. A list of three
	/// objects gives a new array of length 3, which replaces any earlier array rather than
	/// extending it.
	/// </summary>
	public static void ParseStructArray_SSvTownRebuildBaseData (Dictionary<string, object> dictionary, string stName, ref SSvTownRebuildBaseData [] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			// target is reassigned before the loop, so if a later element throws, the caller is
			// left holding this partly filled array.
			target = new SSvTownRebuildBaseData [objectsList.Count];
			int i1 = 0;
			foreach (object obj1 in objectsList) {
				target[i1] = new SSvTownRebuildBaseData ();
				// Each element must be a Dictionary<string, object>; an element of another type
				// throws and stops the loop.
				Dictionary<string, object> stdic = (Dictionary<string, object>)obj1;
				ParseStruct_SSvTownRebuildBaseData_Core (stdic, ref target[i1], ref stringBuilder);
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Two-level version of the array reader. Each cell also receives its own rebuild array through
	/// the _Core reader, so rebuild entries sit one array level below the two built here.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownRebuildBaseData (Dictionary<string, object> dictionary, string stName, ref SSvTownRebuildBaseData [][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			// Only the outer dimension is allocated here; each row is created below with the
			// length of its own inner list.
			target = new SSvTownRebuildBaseData [objectsList.Count] [];
			int i1 = 0;
			foreach (List<object> objectList1 in objectsList) {
				target[i1] = new SSvTownRebuildBaseData [objectList1.Count];
				int i2 = 0;
				foreach (object obj2 in objectList1) {
					target[i1][i2] = new SSvTownRebuildBaseData ();
					Dictionary<string, object> stdic = (Dictionary<string, object>)obj2;
					ParseStruct_SSvTownRebuildBaseData_Core (stdic, ref target[i1][i2], ref stringBuilder);
					i2++;
				}
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads eight keys in a fixed order: the five need_ amounts for coin, iron, oil, item id and
	/// item count, then need_simrank, rebuild_tile_id and need_sec. The order only affects the
	/// order of any lines the scalar parsers write to stringBuilder.
	/// </summary>
	private static void ParseStruct_SSvTownRebuild_Core (Dictionary<string, object> dictionary, ref SSvTownRebuild target, ref StringBuilder stringBuilder)
	{
		ParseInt (dictionary, "need_coin", ref target.need_coin, ref stringBuilder);
		ParseInt (dictionary, "need_iron", ref target.need_iron, ref stringBuilder);
		ParseInt (dictionary, "need_oil", ref target.need_oil, ref stringBuilder);
		ParseInt (dictionary, "need_item_id", ref target.need_item_id, ref stringBuilder);
		ParseInt (dictionary, "need_item_num", ref target.need_item_num, ref stringBuilder);
		ParseInt (dictionary, "need_simrank", ref target.need_simrank, ref stringBuilder);
		// rebuild_tile_id goes through ParseShort, like tile_id in SSvTownRebuildBaseData, while
		// every other field of this entry goes through ParseInt.
		ParseShort (dictionary, "rebuild_tile_id", ref target.rebuild_tile_id, ref stringBuilder);
		ParseInt (dictionary, "need_sec", ref target.need_sec, ref stringBuilder);
	}

	/// <summary>
	/// Reads one rebuild entry stored as an object under stName; SSvTownRebuildBaseData instead
	/// uses the array reader below for its rebuild key.
	/// </summary>
	public static void ParseStruct_SSvTownRebuild (Dictionary<string, object> dictionary, string stName, ref SSvTownRebuild target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownRebuild ();
			Dictionary<string, object> stdic = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownRebuild_Core (stdic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Called from ParseStruct_SSvTownRebuildBaseData_Core with the key "rebuild". An empty list
	/// gives a zero-length array and no log line, unlike a missing key, which logs and leaves the
	/// field unassigned.
	/// </summary>
	public static void ParseStructArray_SSvTownRebuild (Dictionary<string, object> dictionary, string stName, ref SSvTownRebuild [] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			// Array length equals the list count, so the indexes below never pass the end as long
			// as the list is not changed during the loop.
			target = new SSvTownRebuild [objectsList.Count];
			int i1 = 0;
			foreach (object obj1 in objectsList) {
				target[i1] = new SSvTownRebuild ();
				Dictionary<string, object> stdic = (Dictionary<string, object>)obj1;
				ParseStruct_SSvTownRebuild_Core (stdic, ref target[i1], ref stringBuilder);
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged reader for rebuild entries; each cell is filled through
	/// ParseStruct_SSvTownRebuild_Core, just as in the flat reader.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownRebuild (Dictionary<string, object> dictionary, string stName, ref SSvTownRebuild [][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownRebuild [objectsList.Count] [];
			int i1 = 0;
			// Each outer element must itself be a list; a dictionary at this level throws instead
			// of being read as a single-row entry.
			foreach (List<object> objectList1 in objectsList) {
				target[i1] = new SSvTownRebuild [objectList1.Count];
				int i2 = 0;
				foreach (object obj2 in objectList1) {
					target[i1][i2] = new SSvTownRebuild ();
					Dictionary<string, object> stdic = (Dictionary<string, object>)obj2;
					ParseStruct_SSvTownRebuild_Core (stdic, ref target[i1][i2], ref stringBuilder);
					i2++;
				}
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads tile_group_id as an int, then the "list" key through
	/// ParseStructArray_SSvTownTileBuildNum, giving one SSvTownTileBuildNum per list element.
	/// </summary>
	private static void ParseStruct_SSvTownTileBuildNumBaseData_Core (Dictionary<string, object> dictionary, ref SSvTownTileBuildNumBaseData target, ref StringBuilder stringBuilder)
	{
		ParseInt (dictionary, "tile_group_id", ref target.tile_group_id, ref stringBuilder);
		// A missing "list" key is logged under the plain name "list", so the log line does not
		// show that it came from this type.
		ParseStructArray_SSvTownTileBuildNum (dictionary, "list", ref target.list, ref stringBuilder);
	}

	/// <summary>
	/// When the key is absent, no instance is created and the log is the only sign of it.
	/// </summary>
	public static void ParseStruct_SSvTownTileBuildNumBaseData (Dictionary<string, object> dictionary, string stName, ref SSvTownTileBuildNumBaseData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownTileBuildNumBaseData ();
			Dictionary<string, object> stdic = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownTileBuildNumBaseData_Core (stdic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Source element k is written to target[k], so a list of n groups gives n entries, each with
	/// its own nested list.
	/// </summary>
	public static void ParseStructArray_SSvTownTileBuildNumBaseData (Dictionary<string, object> dictionary, string stName, ref SSvTownTileBuildNumBaseData [] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownTileBuildNumBaseData [objectsList.Count];
			int i1 = 0;
			foreach (object obj1 in objectsList) {
				target[i1] = new SSvTownTileBuildNumBaseData ();
				Dictionary<string, object> stdic = (Dictionary<string, object>)obj1;
				ParseStruct_SSvTownTileBuildNumBaseData_Core (stdic, ref target[i1], ref stringBuilder);
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged reader for tile build limit groups; both dimensions take their lengths from the
	/// source lists.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownTileBuildNumBaseData (Dictionary<string, object> dictionary, string stName, ref SSvTownTileBuildNumBaseData [][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownTileBuildNumBaseData [objectsList.Count] [];
			int i1 = 0;
			foreach (List<object> objectList1 in objectsList) {
				// Rows are sized independently, so target[0] and target[1] may have different
				// lengths.
				target[i1] = new SSvTownTileBuildNumBaseData [objectList1.Count];
				int i2 = 0;
				foreach (object obj2 in objectList1) {
					target[i1][i2] = new SSvTownTileBuildNumBaseData ();
					Dictionary<string, object> stdic = (Dictionary<string, object>)obj2;
					ParseStruct_SSvTownTileBuildNumBaseData_Core (stdic, ref target[i1][i2], ref stringBuilder);
					i2++;
				}
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads the two int keys sim_rank_max and build_max into one entry.
	/// </summary>
	private static void ParseStruct_SSvTownTileBuildNum_Core (Dictionary<string, object> dictionary, ref SSvTownTileBuildNum target, ref StringBuilder stringBuilder)
	{
		ParseInt (dictionary, "sim_rank_max", ref target.sim_rank_max, ref stringBuilder);
		ParseInt (dictionary, "build_max", ref target.build_max, ref stringBuilder);
	}

	/// <summary>
	/// Fills one SSvTownTileBuildNum from the dictionary under stName, or logs the key when it is
	/// absent.
	/// </summary>
	public static void ParseStruct_SSvTownTileBuildNum (Dictionary<string, object> dictionary, string stName, ref SSvTownTileBuildNum target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownTileBuildNum ();
			Dictionary<string, object> stdic = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownTileBuildNum_Core (stdic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// This is the reader ParseStruct_SSvTownTileBuildNumBaseData_Core uses for its "list" key.
	/// </summary>
	public static void ParseStructArray_SSvTownTileBuildNum (Dictionary<string, object> dictionary, string stName, ref SSvTownTileBuildNum [] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownTileBuildNum [objectsList.Count];
			int i1 = 0;
			foreach (object obj1 in objectsList) {
				target[i1] = new SSvTownTileBuildNum ();
				Dictionary<string, object> stdic = (Dictionary<string, object>)obj1;
				ParseStruct_SSvTownTileBuildNum_Core (stdic, ref target[i1], ref stringBuilder);
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged reader for SSvTownTileBuildNum entries, following the same row-by-row layout as the
	/// other two-level readers.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownTileBuildNum (Dictionary<string, object> dictionary, string stName, ref SSvTownTileBuildNum [][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownTileBuildNum [objectsList.Count] [];
			int i1 = 0;
			foreach (List<object> objectList1 in objectsList) {
				target[i1] = new SSvTownTileBuildNum [objectList1.Count];
				int i2 = 0;
				foreach (object obj2 in objectList1) {
					target[i1][i2] = new SSvTownTileBuildNum ();
					Dictionary<string, object> stdic = (Dictionary<string, object>)obj2;
					ParseStruct_SSvTownTileBuildNum_Core (stdic, ref target[i1][i2], ref stringBuilder);
					i2++;
				}
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Pairs a short tile_id with the array under "level", each element of which is read by
	/// ParseStruct_SSvTownObstacle_Core.
	/// </summary>
	private static void ParseStruct_SSvTownObstacleBaseData_Core (Dictionary<string, object> dictionary, ref SSvTownObstacleBaseData target, ref StringBuilder stringBuilder)
	{
		ParseShort (dictionary, "tile_id", ref target.tile_id, ref stringBuilder);
		// The child array is read after tile_id, so a failing cast inside "level" throws with
		// tile_id already set on target.
		ParseStructArray_SSvTownObstacle (dictionary, "level", ref target.level, ref stringBuilder);
	}

	/// <summary>
	/// Reads one obstacle base record from the nested dictionary under stName.
	/// </summary>
	public static void ParseStruct_SSvTownObstacleBaseData (Dictionary<string, object> dictionary, string stName, ref SSvTownObstacleBaseData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownObstacleBaseData ();
			Dictionary<string, object> stdic = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownObstacleBaseData_Core (stdic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat reader for obstacle base records; every element gets its own level array through the
	/// _Core reader.
	/// </summary>
	public static void ParseStructArray_SSvTownObstacleBaseData (Dictionary<string, object> dictionary, string stName, ref SSvTownObstacleBaseData [] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownObstacleBaseData [objectsList.Count];
			int i1 = 0;
			foreach (object obj1 in objectsList) {
				target[i1] = new SSvTownObstacleBaseData ();
				Dictionary<string, object> stdic = (Dictionary<string, object>)obj1;
				ParseStruct_SSvTownObstacleBaseData_Core (stdic, ref target[i1], ref stringBuilder);
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Two-level reader for obstacle base records, allocating each row to match its inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownObstacleBaseData (Dictionary<string, object> dictionary, string stName, ref SSvTownObstacleBaseData [][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownObstacleBaseData [objectsList.Count] [];
			int i1 = 0;
			foreach (List<object> objectList1 in objectsList) {
				target[i1] = new SSvTownObstacleBaseData [objectList1.Count];
				int i2 = 0;
				foreach (object obj2 in objectList1) {
					target[i1][i2] = new SSvTownObstacleBaseData ();
					Dictionary<string, object> stdic = (Dictionary<string, object>)obj2;
					ParseStruct_SSvTownObstacleBaseData_Core (stdic, ref target[i1][i2], ref stringBuilder);
					i2++;
				}
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads tile_level as an sbyte and need_sec as a long through ParseLong, unlike the int
	/// need_sec of SSvTownRebuild; the three gain_ amounts are ints.
	/// </summary>
	private static void ParseStruct_SSvTownObstacle_Core (Dictionary<string, object> dictionary, ref SSvTownObstacle target, ref StringBuilder stringBuilder)
	{
		ParseSbyte (dictionary, "tile_level", ref target.tile_level, ref stringBuilder);
		ParseLong (dictionary, "need_sec", ref target.need_sec, ref stringBuilder);
		ParseInt (dictionary, "gain_coin", ref target.gain_coin, ref stringBuilder);
		ParseInt (dictionary, "gain_iron", ref target.gain_iron, ref stringBuilder);
		ParseInt (dictionary, "gain_oil", ref target.gain_oil, ref stringBuilder);
	}

	/// <summary>
	/// Reads a single obstacle level entry stored as an object under stName.
	/// </summary>
	public static void ParseStruct_SSvTownObstacle (Dictionary<string, object> dictionary, string stName, ref SSvTownObstacle target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownObstacle ();
			Dictionary<string, object> stdic = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownObstacle_Core (stdic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Used by ParseStruct_SSvTownObstacleBaseData_Core for the "level" key; entries keep the order
	/// of the source list.
	/// </summary>
	public static void ParseStructArray_SSvTownObstacle (Dictionary<string, object> dictionary, string stName, ref SSvTownObstacle [] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownObstacle [objectsList.Count];
			int i1 = 0;
			foreach (object obj1 in objectsList) {
				target[i1] = new SSvTownObstacle ();
				Dictionary<string, object> stdic = (Dictionary<string, object>)obj1;
				ParseStruct_SSvTownObstacle_Core (stdic, ref target[i1], ref stringBuilder);
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged reader for obstacle level entries.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownObstacle (Dictionary<string, object> dictionary, string stName, ref SSvTownObstacle [][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownObstacle [objectsList.Count] [];
			int i1 = 0;
			foreach (List<object> objectList1 in objectsList) {
				target[i1] = new SSvTownObstacle [objectList1.Count];
				int i2 = 0;
				foreach (object obj2 in objectList1) {
					target[i1][i2] = new SSvTownObstacle ();
					Dictionary<string, object> stdic = (Dictionary<string, object>)obj2;
					ParseStruct_SSvTownObstacle_Core (stdic, ref target[i1][i2], ref stringBuilder);
					i2++;
				}
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads id and event_id as ints and the two flags as sbytes, then two nested arrays: "area"
	/// through ParseStructArray_SSvTownAreaRect and "items" through ParseStructArray_SSvItem.
	/// </summary>
	private static void ParseStruct_SSvTownExtensionArea_Core (Dictionary<string, object> dictionary, ref SSvTownExtensionArea target, ref StringBuilder stringBuilder)
	{
		ParseInt (dictionary, "id", ref target.id, ref stringBuilder);
		ParseSbyte (dictionary, "flag_opened", ref target.flag_opened, ref stringBuilder);
		ParseSbyte (dictionary, "flag_side_opened", ref target.flag_side_opened, ref stringBuilder);
		ParseInt (dictionary, "event_id", ref target.event_id, ref stringBuilder);
		// A missing "area" key is only logged by the array reader, so the items read on the next
		// line still runs.
		ParseStructArray_SSvTownAreaRect (dictionary, "area", ref target.area, ref stringBuilder);
		ParseStructArray_SSvItem (dictionary, "items", ref target.items, ref stringBuilder);
	}

	/// <summary>
	/// Reads one extension area from the dictionary under stName; its area and items arrays are
	/// read along with it.
	/// </summary>
	public static void ParseStruct_SSvTownExtensionArea (Dictionary<string, object> dictionary, string stName, ref SSvTownExtensionArea target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownExtensionArea ();
			Dictionary<string, object> stdic = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownExtensionArea_Core (stdic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat reader for extension areas; each element carries its own rectangle and item arrays.
	/// </summary>
	public static void ParseStructArray_SSvTownExtensionArea (Dictionary<string, object> dictionary, string stName, ref SSvTownExtensionArea [] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownExtensionArea [objectsList.Count];
			int i1 = 0;
			foreach (object obj1 in objectsList) {
				target[i1] = new SSvTownExtensionArea ();
				Dictionary<string, object> stdic = (Dictionary<string, object>)obj1;
				ParseStruct_SSvTownExtensionArea_Core (stdic, ref target[i1], ref stringBuilder);
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged reader for extension areas, one row per inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownExtensionArea (Dictionary<string, object> dictionary, string stName, ref SSvTownExtensionArea [][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownExtensionArea [objectsList.Count] [];
			int i1 = 0;
			foreach (List<object> objectList1 in objectsList) {
				target[i1] = new SSvTownExtensionArea [objectList1.Count];
				int i2 = 0;
				foreach (object obj2 in objectList1) {
					target[i1][i2] = new SSvTownExtensionArea ();
					Dictionary<string, object> stdic = (Dictionary<string, object>)obj2;
					ParseStruct_SSvTownExtensionArea_Core (stdic, ref target[i1][i2], ref stringBuilder);
					i2++;
				}
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads x, y, w and h, each through ParseSbyte, into the rectangle's four fields.
	/// </summary>
	private static void ParseStruct_SSvTownAreaRect_Core (Dictionary<string, object> dictionary, ref SSvTownAreaRect target, ref StringBuilder stringBuilder)
	{
		ParseSbyte (dictionary, "x", ref target.x, ref stringBuilder);
		ParseSbyte (dictionary, "y", ref target.y, ref stringBuilder);
		ParseSbyte (dictionary, "w", ref target.w, ref stringBuilder);
		ParseSbyte (dictionary, "h", ref target.h, ref stringBuilder);
	}

	/// <summary>
	/// Reads a single rectangle stored as an object under stName.
	/// </summary>
	public static void ParseStruct_SSvTownAreaRect (Dictionary<string, object> dictionary, string stName, ref SSvTownAreaRect target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvTownAreaRect ();
			Dictionary<string, object> stdic = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvTownAreaRect_Core (stdic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Used by ParseStruct_SSvTownExtensionArea_Core for the "area" key, so one extension area can
	/// hold several rectangles in list order.
	/// </summary>
	public static void ParseStructArray_SSvTownAreaRect (Dictionary<string, object> dictionary, string stName, ref SSvTownAreaRect [] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownAreaRect [objectsList.Count];
			int i1 = 0;
			foreach (object obj1 in objectsList) {
				target[i1] = new SSvTownAreaRect ();
				Dictionary<string, object> stdic = (Dictionary<string, object>)obj1;
				ParseStruct_SSvTownAreaRect_Core (stdic, ref target[i1], ref stringBuilder);
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged reader for rectangles; an empty inner list yields an empty row.
	/// </summary>
	public static void ParseStructArrayArray_SSvTownAreaRect (Dictionary<string, object> dictionary, string stName, ref SSvTownAreaRect [][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvTownAreaRect [objectsList.Count] [];
			int i1 = 0;
			foreach (List<object> objectList1 in objectsList) {
				target[i1] = new SSvTownAreaRect [objectList1.Count];
				int i2 = 0;
				foreach (object obj2 in objectList1) {
					target[i1][i2] = new SSvTownAreaRect ();
					Dictionary<string, object> stdic = (Dictionary<string, object>)obj2;
					ParseStruct_SSvTownAreaRect_Core (stdic, ref target[i1][i2], ref stringBuilder);
					i2++;
				}
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads grade as an sbyte and product_min and product_max as ints; both bounds are stored
	/// exactly as read.
	/// </summary>
	private static void ParseStruct_SSvProductGrade_Core (Dictionary<string, object> dictionary, ref SSvProductGrade target, ref StringBuilder stringBuilder)
	{
		ParseSbyte (dictionary, "grade", ref target.grade, ref stringBuilder);
		ParseInt (dictionary, "product_min", ref target.product_min, ref stringBuilder);
		ParseInt (dictionary, "product_max", ref target.product_max, ref stringBuilder);
	}

	/// <summary>
	/// Reads one grade entry from the dictionary under stName.
	/// </summary>
	public static void ParseStruct_SSvProductGrade (Dictionary<string, object> dictionary, string stName, ref SSvProductGrade target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvProductGrade ();
			Dictionary<string, object> stdic = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvProductGrade_Core (stdic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Used by ParseStruct_SSvProductGradeBaseData_Core for the "grade_list" key; target[k] holds
	/// source element k.
	/// </summary>
	public static void ParseStructArray_SSvProductGrade (Dictionary<string, object> dictionary, string stName, ref SSvProductGrade [] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvProductGrade [objectsList.Count];
			int i1 = 0;
			foreach (object obj1 in objectsList) {
				target[i1] = new SSvProductGrade ();
				Dictionary<string, object> stdic = (Dictionary<string, object>)obj1;
				ParseStruct_SSvProductGrade_Core (stdic, ref target[i1], ref stringBuilder);
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged reader for grade entries.
	/// </summary>
	public static void ParseStructArrayArray_SSvProductGrade (Dictionary<string, object> dictionary, string stName, ref SSvProductGrade [][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvProductGrade [objectsList.Count] [];
			int i1 = 0;
			foreach (List<object> objectList1 in objectsList) {
				target[i1] = new SSvProductGrade [objectList1.Count];
				int i2 = 0;
				foreach (object obj2 in objectList1) {
					target[i1][i2] = new SSvProductGrade ();
					Dictionary<string, object> stdic = (Dictionary<string, object>)obj2;
					ParseStruct_SSvProductGrade_Core (stdic, ref target[i1][i2], ref stringBuilder);
					i2++;
				}
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads product_icon as an sbyte, then the "grade_list" array through
	/// ParseStructArray_SSvProductGrade.
	/// </summary>
	private static void ParseStruct_SSvProductGradeBaseData_Core (Dictionary<string, object> dictionary, ref SSvProductGradeBaseData target, ref StringBuilder stringBuilder)
	{
		ParseSbyte (dictionary, "product_icon", ref target.product_icon, ref stringBuilder);
		ParseStructArray_SSvProductGrade (dictionary, "grade_list", ref target.grade_list, ref stringBuilder);
	}

	/// <summary>
	/// Reads one product grade record, including its grade list, from the dictionary under stName.
	/// </summary>
	public static void ParseStruct_SSvProductGradeBaseData (Dictionary<string, object> dictionary, string stName, ref SSvProductGradeBaseData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			target = new SSvProductGradeBaseData ();
			Dictionary<string, object> stdic = (Dictionary<string, object>)dictionary [stName];
			ParseStruct_SSvProductGradeBaseData_Core (stdic, ref target, ref stringBuilder);
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Flat reader for product grade records; each record gets its own grade_list array.
	/// </summary>
	public static void ParseStructArray_SSvProductGradeBaseData (Dictionary<string, object> dictionary, string stName, ref SSvProductGradeBaseData [] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvProductGradeBaseData [objectsList.Count];
			int i1 = 0;
			foreach (object obj1 in objectsList) {
				target[i1] = new SSvProductGradeBaseData ();
				Dictionary<string, object> stdic = (Dictionary<string, object>)obj1;
				ParseStruct_SSvProductGradeBaseData_Core (stdic, ref target[i1], ref stringBuilder);
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged reader for product grade records, sizing each row from its inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvProductGradeBaseData (Dictionary<string, object> dictionary, string stName, ref SSvProductGradeBaseData [][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey (stName)) {
			List<object> objectsList = (List<object>)dictionary[stName];
			target = new SSvProductGradeBaseData [objectsList.Count] [];
			int i1 = 0;
			foreach (List<object> objectList1 in objectsList) {
				target[i1] = new SSvProductGradeBaseData [objectList1.Count];
				int i2 = 0;
				foreach (object obj2 in objectList1) {
					target[i1][i2] = new SSvProductGradeBaseData ();
					Dictionary<string, object> stdic = (Dictionary<string, object>)obj2;
					ParseStruct_SSvProductGradeBaseData_Core (stdic, ref target[i1][i2], ref stringBuilder);
					i2++;
				}
				i1++;
			}
		} else {
			stringBuilder.AppendLine ("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads combo_level as an sbyte and need_gauge_next and bonus as ints into one rank entry, in
	/// that order.
	/// </summary>
	private static void ParseStruct_SSvComboBonusRankBaseData_Core (Dictionary<string, object> dictionary, ref SSvComboBonusRankBaseData target, ref StringBuilder stringBuilder)
	{
		ParseSbyte (dictionary, "combo_level", ref target.combo_level, ref stringBuilder);
		ParseInt (dictionary, "need_gauge_next", ref target.need_gauge_next, ref stringBuilder);
		ParseInt (dictionary, "bonus", ref target.bonus, ref stringBuilder);
	}
}
