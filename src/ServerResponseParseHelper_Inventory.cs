/*
 * Turns an already decoded response tree, made of string-keyed dictionaries and object lists, into
 * inventory and present-box records. Each record type has a private _Core method that copies named
 * fields into a target, plus public wrappers that find a key and run that _Core for one record, a
 * flat list of records, or a list of lists. Container records call other wrappers from their
 * _Core, so parsing recurses down the tree; for example, card data descends into mobile-suit,
 * pilot and supporter lists. In these wrappers a missing key does not throw. It appends "convert
 * error <key>" to one StringBuilder passed through every call and leaves the target as it was,
 * while a value of the wrong shape throws an invalid-cast exception.
 */
using System.Collections.Generic;
using System.Text;


public partial class ServerResponseParseHelper {


	/// <summary>
	/// Reads the record stored under stName in dictionary into target. All the single-record
	/// wrappers below follow this same shape, differing only in the record type and the _Core they
	/// call.
	/// </summary>
	public static void ParseStruct_SSvInventoryFacilityItem( Dictionary<string, object> dictionary, string stName, ref SSvInventoryFacilityItem target, ref StringBuilder stringBuilder ) {
		// The key is checked before indexing, so an absent key can never raise
		// KeyNotFoundException here. In that case target keeps whatever value the caller passed
		// in, untouched.
		if( dictionary.ContainsKey( stName ) ) {
			// Target is replaced with a default-constructed record before filling. Fields that
			// _Core cannot find therefore end up at their constructed defaults, not at values left
			// over from an earlier parse into the same variable.
			target = new SSvInventoryFacilityItem();
			// The value must be a nested dictionary. If the response holds a list or a scalar
			// under this key, the cast throws InvalidCastException and parsing stops there, with
			// no error line added to stringBuilder.
			Dictionary<string, object> childDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvInventoryFacilityItem_Core( childDict, ref target, ref stringBuilder );
		} else {
			// Only the bare key is logged, not the path to it. A missing "items" inside a facility
			// and a missing "items" inside a card produce the identical line "convert error
			// items".
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Reads a list of records under stName into a new array. Each element is built by the same
	/// _Core the single-record wrapper uses, so every element follows the same rules for fields
	/// that are absent.
	/// </summary>
	public static void ParseStructArray_SSvInventoryFacilityItem( Dictionary<string, object> dictionary, string stName, ref SSvInventoryFacilityItem[] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			// A null value under the key casts to null, and the following Count access then throws
			// NullReferenceException, so a present-but-null list is not treated like a missing
			// one.
			List<object> parentList = (List<object>)dictionary[stName];
			// The array length matches the list exactly. An empty response list gives a
			// zero-length array, not null, so callers can loop over it without a null check.
			target = new SSvInventoryFacilityItem[parentList.Count];
			// The index moves in step with foreach, so array order matches response order. A list
			// of three dictionaries fills slots 0, 1 and 2 and leaves index at 3, equal to the
			// length.
			int index = 0;
			foreach( object parentObject in parentList ) {
				// Each slot gets its own fresh record before being filled, so no two elements
				// share state and defaults apply per element.
				target[index] = new SSvInventoryFacilityItem();
				Dictionary<string, object> childDict = (Dictionary<string, object>)parentObject;
				// Passing the slot by ref lets _Core write straight into the array element, with
				// no copy to store back afterwards.
				ParseStruct_SSvInventoryFacilityItem_Core( childDict, ref target[index], ref stringBuilder );
				++index;
			}
		} else {
			// On a missing key no array is allocated, so target keeps its earlier reference, which
			// may be null if the caller never set it.
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Reads a list of lists into a jagged array. The outer and inner lengths come from the
	/// response, so rows may differ in length.
	/// </summary>
	public static void ParseStructArrayArray_SSvInventoryFacilityItem( Dictionary<string, object> dictionary, string stName, ref SSvInventoryFacilityItem[][] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryFacilityItem[parentList.Count][];
			int index = 0;
			// Naming List<object> as the loop type makes foreach cast each outer element. Any row
			// that is not a List<object>, such as a bare dictionary, throws InvalidCastException
			// at that row.
			foreach( List<object> parentChildList in parentList ) {
				// Each row is sized from its own list. For [[a, b], []] the result has two rows,
				// of lengths 2 and 0; the empty row becomes an empty array, not null.
				target[index] = new SSvInventoryFacilityItem[parentChildList.Count];
				// childIndex restarts at zero for every row, so each row is filled from slot 0
				// regardless of how long earlier rows were.
				int childIndex = 0;
				foreach( object parentChildObject in parentChildList ) {
					target[index][childIndex] = new SSvInventoryFacilityItem();
					Dictionary<string, object> parentChildDict = (Dictionary<string, object>)parentChildObject;
					ParseStruct_SSvInventoryFacilityItem_Core( parentChildDict, ref target[index][childIndex], ref stringBuilder );
					++childIndex;
				}
				// The outer index advances only after a whole row is filled, keeping target[index]
				// aligned with the row being read.
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}

	/// <summary>
	/// A facility holds only its "items" list. If that key is absent, one error line is added and
	/// items keeps the default from the constructed record.
	/// </summary>
	static void ParseStruct_SSvInventoryFacility_Core( Dictionary<string, object> dictionary, ref SSvInventoryFacility target, ref StringBuilder stringBuilder ) {
		ParseStructArray_SSvInventoryFacilityItem( dictionary, "items", ref target.items, ref stringBuilder );
	}
	/// <summary>
	/// Same flow as the item wrapper: check the key, reset target, cast to a dictionary, fill via
	/// _Core.
	/// </summary>
	public static void ParseStruct_SSvInventoryFacility( Dictionary<string, object> dictionary, string stName, ref SSvInventoryFacility target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			target = new SSvInventoryFacility();
			Dictionary<string, object> childDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvInventoryFacility_Core( childDict, ref target, ref stringBuilder );
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Builds one facility per response dictionary. Each facility then parses its own nested
	/// "items" list through the item array wrapper.
	/// </summary>
	public static void ParseStructArray_SSvInventoryFacility( Dictionary<string, object> dictionary, string stName, ref SSvInventoryFacility[] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryFacility[parentList.Count];
			int index = 0;
			foreach( object parentObject in parentList ) {
				target[index] = new SSvInventoryFacility();
				Dictionary<string, object> childDict = (Dictionary<string, object>)parentObject;
				ParseStruct_SSvInventoryFacility_Core( childDict, ref target[index], ref stringBuilder );
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Jagged form for facilities. Every inner element recurses down to its own items array, so a
	/// missing "items" in any facility logs a line without stopping the rest.
	/// </summary>
	public static void ParseStructArrayArray_SSvInventoryFacility( Dictionary<string, object> dictionary, string stName, ref SSvInventoryFacility[][] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryFacility[parentList.Count][];
			int index = 0;
			foreach( List<object> parentChildList in parentList ) {
				target[index] = new SSvInventoryFacility[parentChildList.Count];
				int childIndex = 0;
				foreach( object parentChildObject in parentChildList ) {
					target[index][childIndex] = new SSvInventoryFacility();
					Dictionary<string, object> parentChildDict = (Dictionary<string, object>)parentChildObject;
					ParseStruct_SSvInventoryFacility_Core( parentChildDict, ref target[index][childIndex], ref stringBuilder );
					++childIndex;
				}
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}

	/// <summary>
	/// Reads "type" as an int and "uniq_id" as a long, in that order, so any error lines from these
	/// fields appear in that order too.
	/// </summary>
	static void ParseStruct_SSvInventoryCardItem_Core( Dictionary<string, object> dictionary, ref SSvInventoryCardItem target, ref StringBuilder stringBuilder ) {
		ParseInt( dictionary, "type", ref target.type, ref stringBuilder );
		ParseLong( dictionary, "uniq_id", ref target.uniq_id, ref stringBuilder );
	}
	/// <summary>
	/// Single card-item wrapper; target is reset before _Core, as in every other single-record
	/// wrapper here.
	/// </summary>
	public static void ParseStruct_SSvInventoryCardItem( Dictionary<string, object> dictionary, string stName, ref SSvInventoryCardItem target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			target = new SSvInventoryCardItem();
			Dictionary<string, object> childDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvInventoryCardItem_Core( childDict, ref target, ref stringBuilder );
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Array of card items, sized and ordered exactly as the response list.
	/// </summary>
	public static void ParseStructArray_SSvInventoryCardItem( Dictionary<string, object> dictionary, string stName, ref SSvInventoryCardItem[] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryCardItem[parentList.Count];
			int index = 0;
			foreach( object parentObject in parentList ) {
				target[index] = new SSvInventoryCardItem();
				Dictionary<string, object> childDict = (Dictionary<string, object>)parentObject;
				ParseStruct_SSvInventoryCardItem_Core( childDict, ref target[index], ref stringBuilder );
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Jagged array of card items; each row is allocated to its own list length before its elements
	/// are filled.
	/// </summary>
	public static void ParseStructArrayArray_SSvInventoryCardItem( Dictionary<string, object> dictionary, string stName, ref SSvInventoryCardItem[][] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryCardItem[parentList.Count][];
			int index = 0;
			foreach( List<object> parentChildList in parentList ) {
				target[index] = new SSvInventoryCardItem[parentChildList.Count];
				int childIndex = 0;
				foreach( object parentChildObject in parentChildList ) {
					target[index][childIndex] = new SSvInventoryCardItem();
					Dictionary<string, object> parentChildDict = (Dictionary<string, object>)parentChildObject;
					ParseStruct_SSvInventoryCardItem_Core( parentChildDict, ref target[index][childIndex], ref stringBuilder );
					++childIndex;
				}
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}

	/// <summary>
	/// A card record gathers four independent lists. Each call checks its own key, so a missing
	/// "pilot_list" logs one line while items, monster_list and supporter_list are still filled.
	/// The key "monster_list" maps onto SSvMobileSuit records.
	/// </summary>
	static void ParseStruct_SSvInventoryCard_Core( Dictionary<string, object> dictionary, ref SSvInventoryCard target, ref StringBuilder stringBuilder ) {
		ParseStructArray_SSvInventoryCardItem( dictionary, "items", ref target.items, ref stringBuilder );
		ParseStructArray_SSvMobileSuit( dictionary, "monster_list", ref target.monster_list, ref stringBuilder );
		ParseStructArray_SSvPilot( dictionary, "pilot_list", ref target.pilot_list, ref stringBuilder );
		ParseStructArray_SSvSupporter( dictionary, "supporter_list", ref target.supporter_list, ref stringBuilder );
	}
	/// <summary>
	/// Single card wrapper. Since _Core calls four array wrappers, one card can add up to four
	/// error lines when all its lists are absent.
	/// </summary>
	public static void ParseStruct_SSvInventoryCard( Dictionary<string, object> dictionary, string stName, ref SSvInventoryCard target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			target = new SSvInventoryCard();
			Dictionary<string, object> childDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvInventoryCard_Core( childDict, ref target, ref stringBuilder );
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Array of cards; every card recurses into its four lists, so the error log can grow by four
	/// lines per card.
	/// </summary>
	public static void ParseStructArray_SSvInventoryCard( Dictionary<string, object> dictionary, string stName, ref SSvInventoryCard[] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryCard[parentList.Count];
			int index = 0;
			foreach( object parentObject in parentList ) {
				target[index] = new SSvInventoryCard();
				Dictionary<string, object> childDict = (Dictionary<string, object>)parentObject;
				ParseStruct_SSvInventoryCard_Core( childDict, ref target[index], ref stringBuilder );
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Jagged array of cards, filled row by row with the same recursion for each element.
	/// </summary>
	public static void ParseStructArrayArray_SSvInventoryCard( Dictionary<string, object> dictionary, string stName, ref SSvInventoryCard[][] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryCard[parentList.Count][];
			int index = 0;
			foreach( List<object> parentChildList in parentList ) {
				target[index] = new SSvInventoryCard[parentChildList.Count];
				int childIndex = 0;
				foreach( object parentChildObject in parentChildList ) {
					target[index][childIndex] = new SSvInventoryCard();
					Dictionary<string, object> parentChildDict = (Dictionary<string, object>)parentChildObject;
					ParseStruct_SSvInventoryCard_Core( parentChildDict, ref target[index][childIndex], ref stringBuilder );
					++childIndex;
				}
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}

	/// <summary>
	/// Tab info holds two ints, "viewtype_world" and "total_num", read in that order.
	/// </summary>
	static void ParseStruct_SSvInventoryPresentboxTabInfo_Core( Dictionary<string, object> dictionary, ref SSvInventoryPresentboxTabInfo target, ref StringBuilder stringBuilder ) {
		ParseInt( dictionary, "viewtype_world", ref target.viewtype_world, ref stringBuilder );
		ParseInt( dictionary, "total_num", ref target.total_num, ref stringBuilder );
	}
	/// <summary>
	/// Single tab-info wrapper, same check, reset, cast and fill flow.
	/// </summary>
	public static void ParseStruct_SSvInventoryPresentboxTabInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxTabInfo target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			target = new SSvInventoryPresentboxTabInfo();
			Dictionary<string, object> childDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvInventoryPresentboxTabInfo_Core( childDict, ref target, ref stringBuilder );
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Array of tab-info records, one per response dictionary, in response order.
	/// </summary>
	public static void ParseStructArray_SSvInventoryPresentboxTabInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxTabInfo[] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryPresentboxTabInfo[parentList.Count];
			int index = 0;
			foreach( object parentObject in parentList ) {
				target[index] = new SSvInventoryPresentboxTabInfo();
				Dictionary<string, object> childDict = (Dictionary<string, object>)parentObject;
				ParseStruct_SSvInventoryPresentboxTabInfo_Core( childDict, ref target[index], ref stringBuilder );
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Jagged array of tab-info records; each inner list gets its own array.
	/// </summary>
	public static void ParseStructArrayArray_SSvInventoryPresentboxTabInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxTabInfo[][] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryPresentboxTabInfo[parentList.Count][];
			int index = 0;
			foreach( List<object> parentChildList in parentList ) {
				target[index] = new SSvInventoryPresentboxTabInfo[parentChildList.Count];
				int childIndex = 0;
				foreach( object parentChildObject in parentChildList ) {
					target[index][childIndex] = new SSvInventoryPresentboxTabInfo();
					Dictionary<string, object> parentChildDict = (Dictionary<string, object>)parentChildObject;
					ParseStruct_SSvInventoryPresentboxTabInfo_Core( parentChildDict, ref target[index][childIndex], ref stringBuilder );
					++childIndex;
				}
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}

	/// <summary>
	/// Reads nine fields of a present-box entry. The id and the two date fields are longs, flags,
	/// prices and types are ints, and title and desc are strings. A missing field adds its own line
	/// and the remaining fields are still read.
	/// </summary>
	static void ParseStruct_SSvInventoryPresentboxItem_Core( Dictionary<string, object> dictionary, ref SSvInventoryPresentboxItem target, ref StringBuilder stringBuilder ) {
		ParseLong( dictionary, "id", ref target.id, ref stringBuilder );
		ParseInt( dictionary, "type", ref target.type, ref stringBuilder );
		ParseString( dictionary, "title", ref target.title, ref stringBuilder );
		ParseString( dictionary, "desc", ref target.desc, ref stringBuilder );
		ParseLong( dictionary, "present_date", ref target.present_date, ref stringBuilder );
		ParseLong( dictionary, "limit_date", ref target.limit_date, ref stringBuilder );
		ParseInt( dictionary, "sell_flag", ref target.sell_flag, ref stringBuilder );
		ParseInt( dictionary, "sell_price", ref target.sell_price, ref stringBuilder );
		ParseInt( dictionary, "prize_type", ref target.prize_type, ref stringBuilder );
	}
	/// <summary>
	/// Single present-box item wrapper; a record reused across calls is reset each time.
	/// </summary>
	public static void ParseStruct_SSvInventoryPresentboxItem( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxItem target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			target = new SSvInventoryPresentboxItem();
			Dictionary<string, object> childDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvInventoryPresentboxItem_Core( childDict, ref target, ref stringBuilder );
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Array of present-box items, with each element parsed independently so one bad field does not
	/// affect its neighbours.
	/// </summary>
	public static void ParseStructArray_SSvInventoryPresentboxItem( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxItem[] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryPresentboxItem[parentList.Count];
			int index = 0;
			foreach( object parentObject in parentList ) {
				target[index] = new SSvInventoryPresentboxItem();
				Dictionary<string, object> childDict = (Dictionary<string, object>)parentObject;
				ParseStruct_SSvInventoryPresentboxItem_Core( childDict, ref target[index], ref stringBuilder );
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Jagged array of present-box items, with row lengths taken from the response.
	/// </summary>
	public static void ParseStructArrayArray_SSvInventoryPresentboxItem( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxItem[][] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryPresentboxItem[parentList.Count][];
			int index = 0;
			foreach( List<object> parentChildList in parentList ) {
				target[index] = new SSvInventoryPresentboxItem[parentChildList.Count];
				int childIndex = 0;
				foreach( object parentChildObject in parentChildList ) {
					target[index][childIndex] = new SSvInventoryPresentboxItem();
					Dictionary<string, object> parentChildDict = (Dictionary<string, object>)parentChildObject;
					ParseStruct_SSvInventoryPresentboxItem_Core( parentChildDict, ref target[index][childIndex], ref stringBuilder );
					++childIndex;
				}
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}

	/// <summary>
	/// Pairs a "present_uid" long with a nested "info" record read through the mobile-suit single
	/// wrapper. A missing "info" logs "convert error info" and leaves info at the constructed
	/// default.
	/// </summary>
	static void ParseStruct_SSvInventoryPresentboxMsInfo_Core( Dictionary<string, object> dictionary, ref SSvInventoryPresentboxMsInfo target, ref StringBuilder stringBuilder ) {
		ParseLong( dictionary, "present_uid", ref target.present_uid, ref stringBuilder );
		ParseStruct_SSvMobileSuit( dictionary, "info", ref target.info, ref stringBuilder );
	}
	/// <summary>
	/// Single wrapper for the mobile-suit present entry; the nested info record is replaced as part
	/// of filling the fresh target.
	/// </summary>
	public static void ParseStruct_SSvInventoryPresentboxMsInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxMsInfo target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			target = new SSvInventoryPresentboxMsInfo();
			Dictionary<string, object> childDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvInventoryPresentboxMsInfo_Core( childDict, ref target, ref stringBuilder );
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Array of mobile-suit present entries, each with its own nested info record.
	/// </summary>
	public static void ParseStructArray_SSvInventoryPresentboxMsInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxMsInfo[] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryPresentboxMsInfo[parentList.Count];
			int index = 0;
			foreach( object parentObject in parentList ) {
				target[index] = new SSvInventoryPresentboxMsInfo();
				Dictionary<string, object> childDict = (Dictionary<string, object>)parentObject;
				ParseStruct_SSvInventoryPresentboxMsInfo_Core( childDict, ref target[index], ref stringBuilder );
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	public static void ParseStructArrayArray_SSvInventoryPresentboxMsInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxMsInfo[][] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryPresentboxMsInfo[parentList.Count][];
			int index = 0;
			foreach( List<object> parentChildList in parentList ) {
				target[index] = new SSvInventoryPresentboxMsInfo[parentChildList.Count];
				int childIndex = 0;
				foreach( object parentChildObject in parentChildList ) {
					target[index][childIndex] = new SSvInventoryPresentboxMsInfo();
					Dictionary<string, object> parentChildDict = (Dictionary<string, object>)parentChildObject;
					ParseStruct_SSvInventoryPresentboxMsInfo_Core( parentChildDict, ref target[index][childIndex], ref stringBuilder );
					++childIndex;
				}
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}

	/// <summary>
	/// Same layout as the mobile-suit entry, but "info" is read as a pilot record through the pilot
	/// single wrapper.
	/// </summary>
	static void ParseStruct_SSvInventoryPresentboxPilotInfo_Core( Dictionary<string, object> dictionary, ref SSvInventoryPresentboxPilotInfo target, ref StringBuilder stringBuilder ) {
		ParseLong( dictionary, "present_uid", ref target.present_uid, ref stringBuilder );
		ParseStruct_SSvPilot( dictionary, "info", ref target.info, ref stringBuilder );
	}
	public static void ParseStruct_SSvInventoryPresentboxPilotInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxPilotInfo target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			target = new SSvInventoryPresentboxPilotInfo();
			Dictionary<string, object> childDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvInventoryPresentboxPilotInfo_Core( childDict, ref target, ref stringBuilder );
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Array of pilot present entries, each parsed through the _Core above.
	/// </summary>
	public static void ParseStructArray_SSvInventoryPresentboxPilotInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxPilotInfo[] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryPresentboxPilotInfo[parentList.Count];
			int index = 0;
			foreach( object parentObject in parentList ) {
				target[index] = new SSvInventoryPresentboxPilotInfo();
				Dictionary<string, object> childDict = (Dictionary<string, object>)parentObject;
				ParseStruct_SSvInventoryPresentboxPilotInfo_Core( childDict, ref target[index], ref stringBuilder );
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	public static void ParseStructArrayArray_SSvInventoryPresentboxPilotInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxPilotInfo[][] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryPresentboxPilotInfo[parentList.Count][];
			int index = 0;
			foreach( List<object> parentChildList in parentList ) {
				target[index] = new SSvInventoryPresentboxPilotInfo[parentChildList.Count];
				int childIndex = 0;
				foreach( object parentChildObject in parentChildList ) {
					target[index][childIndex] = new SSvInventoryPresentboxPilotInfo();
					Dictionary<string, object> parentChildDict = (Dictionary<string, object>)parentChildObject;
					ParseStruct_SSvInventoryPresentboxPilotInfo_Core( parentChildDict, ref target[index][childIndex], ref stringBuilder );
					++childIndex;
				}
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}

	/// <summary>
	/// Same layout again, with "info" read as a supporter record through the supporter single
	/// wrapper.
	/// </summary>
	static void ParseStruct_SSvInventoryPresentboxSupporterInfo_Core( Dictionary<string, object> dictionary, ref SSvInventoryPresentboxSupporterInfo target, ref StringBuilder stringBuilder ) {
		ParseLong( dictionary, "present_uid", ref target.present_uid, ref stringBuilder );
		ParseStruct_SSvSupporter( dictionary, "info", ref target.info, ref stringBuilder );
	}
	public static void ParseStruct_SSvInventoryPresentboxSupporterInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxSupporterInfo target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			target = new SSvInventoryPresentboxSupporterInfo();
			Dictionary<string, object> childDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvInventoryPresentboxSupporterInfo_Core( childDict, ref target, ref stringBuilder );
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Array of supporter present entries, sized to the response list.
	/// </summary>
	public static void ParseStructArray_SSvInventoryPresentboxSupporterInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxSupporterInfo[] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryPresentboxSupporterInfo[parentList.Count];
			int index = 0;
			foreach( object parentObject in parentList ) {
				target[index] = new SSvInventoryPresentboxSupporterInfo();
				Dictionary<string, object> childDict = (Dictionary<string, object>)parentObject;
				ParseStruct_SSvInventoryPresentboxSupporterInfo_Core( childDict, ref target[index], ref stringBuilder );
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	public static void ParseStructArrayArray_SSvInventoryPresentboxSupporterInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxSupporterInfo[][] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryPresentboxSupporterInfo[parentList.Count][];
			int index = 0;
			foreach( List<object> parentChildList in parentList ) {
				target[index] = new SSvInventoryPresentboxSupporterInfo[parentChildList.Count];
				int childIndex = 0;
				foreach( object parentChildObject in parentChildList ) {
					target[index][childIndex] = new SSvInventoryPresentboxSupporterInfo();
					Dictionary<string, object> parentChildDict = (Dictionary<string, object>)parentChildObject;
					ParseStruct_SSvInventoryPresentboxSupporterInfo_Core( parentChildDict, ref target[index][childIndex], ref stringBuilder );
					++childIndex;
				}
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}

	/// <summary>
	/// Reads a navigation entry made of an int "dest_type", a string "name" and a long
	/// "prize_uniq_id".
	/// </summary>
	static void ParseStruct_SSvInventoryPresentboxItemNaviInfo_Core( Dictionary<string, object> dictionary, ref SSvInventoryPresentboxItemNaviInfo target, ref StringBuilder stringBuilder ) {
		ParseInt( dictionary, "dest_type", ref target.dest_type, ref stringBuilder );
		ParseString( dictionary, "name", ref target.name, ref stringBuilder );
		ParseLong( dictionary, "prize_uniq_id", ref target.prize_uniq_id, ref stringBuilder );
	}
	/// <summary>
	/// Single navigation-info wrapper; logs only the key when it is absent.
	/// </summary>
	public static void ParseStruct_SSvInventoryPresentboxItemNaviInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxItemNaviInfo target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			target = new SSvInventoryPresentboxItemNaviInfo();
			Dictionary<string, object> childDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvInventoryPresentboxItemNaviInfo_Core( childDict, ref target, ref stringBuilder );
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Array of navigation entries, kept in response order.
	/// </summary>
	public static void ParseStructArray_SSvInventoryPresentboxItemNaviInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxItemNaviInfo[] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryPresentboxItemNaviInfo[parentList.Count];
			int index = 0;
			foreach( object parentObject in parentList ) {
				target[index] = new SSvInventoryPresentboxItemNaviInfo();
				Dictionary<string, object> childDict = (Dictionary<string, object>)parentObject;
				ParseStruct_SSvInventoryPresentboxItemNaviInfo_Core( childDict, ref target[index], ref stringBuilder );
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}
	/// <summary>
	/// Jagged array of navigation entries; empty inner lists become zero-length rows.
	/// </summary>
	public static void ParseStructArrayArray_SSvInventoryPresentboxItemNaviInfo( Dictionary<string, object> dictionary, string stName, ref SSvInventoryPresentboxItemNaviInfo[][] target, ref StringBuilder stringBuilder ) {
		if( dictionary.ContainsKey( stName ) ) {
			List<object> parentList = (List<object>)dictionary[stName];
			target = new SSvInventoryPresentboxItemNaviInfo[parentList.Count][];
			int index = 0;
			foreach( List<object> parentChildList in parentList ) {
				target[index] = new SSvInventoryPresentboxItemNaviInfo[parentChildList.Count];
				int childIndex = 0;
				foreach( object parentChildObject in parentChildList ) {
					target[index][childIndex] = new SSvInventoryPresentboxItemNaviInfo();
					Dictionary<string, object> parentChildDict = (Dictionary<string, object>)parentChildObject;
					ParseStruct_SSvInventoryPresentboxItemNaviInfo_Core( parentChildDict, ref target[index][childIndex], ref stringBuilder );
					++childIndex;
				}
				++index;
			}
		} else {
			stringBuilder.AppendLine( "convert error " + stName );
		}
	}

	/// <summary>
	/// A history entry holds the same id, type, title and desc as a present-box item, plus four
	/// long date fields (create, receive, trash, sell) and two ints, "composition_flag" and
	/// "del_cause", read in this order.
	/// </summary>
	static void ParseStruct_SSvInventoryPresentboxHistoryItem_Core( Dictionary<string, object> dictionary, ref SSvInventoryPresentboxHistoryItem target, ref StringBuilder stringBuilder ) {
		ParseLong( dictionary, "id", ref target.id, ref stringBuilder );
		ParseInt( dictionary, "type", ref target.type, ref stringBuilder );
		ParseString( dictionary, "title", ref target.title, ref stringBuilder );
		ParseString( dictionary, "desc", ref target.desc, ref stringBuilder );
		ParseLong( dictionary, "create_date", ref target.create_date, ref stringBuilder );
		ParseLong( dictionary, "receive_date", ref target.receive_date, ref stringBuilder );
		ParseLong( dictionary, "trash_date", ref target.trash_date, ref stringBuilder );
		ParseLong( dictionary, "sell_date", ref target.sell_date, ref stringBuilder );
		ParseInt( dictionary, "composition_flag", ref target.composition_flag, ref stringBuilder );
		ParseInt( dictionary, "del_cause", ref target.del_cause, ref stringBuilder );
	}
}
