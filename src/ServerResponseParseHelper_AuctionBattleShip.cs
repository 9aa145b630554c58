/*
 * Converts a decoded server response, held as nested Dictionary<string,object> and List<object>
 * values, into typed records for alliance reports, members, auction items, awards, battle ships
 * and quick battle rooms. For each record type a private Core method copies named keys into fields
 * through the shared scalar parsers, and public wrappers find one value by key and pass it to Core
 * as a single record, a flat array or a jagged array. The wrappers take the target by ref and
 * replace it only when the key exists. Otherwise they append a 'convert error' line to the
 * caller's StringBuilder and leave the target untouched. Core methods can call other wrappers, as
 * the quick room does for its rule and prize list, so one builder collects messages from the whole
 * tree.
 */
using UnityEngine;

public partial class ServerResponseParseHelper {
////////////////////////////////////////////////////////////////////////////////////////////////////////////
#region SSvAllianceReport

    public static void ParseStructArray_SSvAllianceReport(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAllianceReport[] target, ref System.Text.StringBuilder stringBuilder ){
        // Reads the list under stName and turns each element dictionary into one
        // SSvAllianceReport, in list order. The record's fields are filled by
        // ParseStruct_SSvAllianceReport_Core, so a new field is added there rather than in this
        // loop.
        if ( dictionary.ContainsKey(stName) ){
            // If the key is present but its value is not a List<object>, the cast throws
            // InvalidCastException. A null value passes the cast and then fails on Count with
            // NullReferenceException. Neither is caught, so only a missing key takes the soft
            // error path.
            System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
            // The array is sized from the list before it is filled, so an empty list gives a
            // zero-length array rather than null. Any earlier array in target is dropped: a
            // 4-element list replaces a previous 10-element array with a new array of length 4.
            target = new SSvAllianceReport[dutyDataList.Count];
            // iLoop advances in step with the foreach, so the k-th list element lands in
            // target[k].
            int iLoop=0;
            foreach ( object temp in dutyDataList ){
                // Each slot gets a freshly constructed record, which Core then fills in place
                // through ref target[iLoop].
                target[iLoop] = new SSvAllianceReport();
                // Every list element must itself be a key/value dictionary. A bare number or
                // string in the list throws InvalidCastException here, after the earlier slots
                // have already been filled.
                System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp;
                ParseStruct_SSvAllianceReport_Core( dictTemp, ref target[iLoop], ref stringBuilder );
                iLoop++;
            }
        } else {
            // A missing key appends one line, 'convert error ' followed by stName, and leaves
            // target exactly as the caller passed it. The line holds only the key and not its
            // parent, so the same key missing in two places gives two identical lines.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
	/// <summary>
	/// Builds a jagged array from a list of lists. The outer list sets the row count and each inner
	/// list sets its own row length: [[a,b],[],[c]] gives rows of length 2, 0 and 1, and the empty
	/// inner list becomes a zero-length row.
	/// </summary>
	public static void ParseStructArrayArray_SSvAllianceReport( System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAllianceReport[][] target, ref System.Text.StringBuilder stringBuilder ){
		if ( dictionary.ContainsKey(stName) ){
			System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
			target = new SSvAllianceReport[dutyDataList.Count][];
			int iLoop=0;
			// Because the foreach variable is typed, C# casts every outer element to List<object>.
			// A dictionary or scalar at row level therefore throws InvalidCastException before its
			// row is allocated.
			foreach ( System.Collections.Generic.List<object> temp in dutyDataList ){
				target[iLoop] = new SSvAllianceReport[temp.Count];
				int iLoop2=0;
				foreach ( object temp2 in temp ){
					// Both indexes name the slot, so Core writes straight into target[row][col].
					target[iLoop][iLoop2] = new SSvAllianceReport();
					System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp2;
					ParseStruct_SSvAllianceReport_Core( dictTemp, ref target[iLoop][iLoop2], ref stringBuilder );
					iLoop2++;
				}
				// The row index advances only after the inner loop has finished, which keeps
				// target[i] paired with the i-th inner list.
				iLoop++;
			}
		} else {
			// Same soft error as the flat form. Nothing is allocated, so a caller reading target
			// afterwards sees its earlier value.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
#endregion

#region SSvAllianceReportDetail

    /// <summary>
    /// Copies eight keys from one report-detail dictionary into target: the four ids go through
    /// ParseInt and the names and str go through ParseString. It does no key check of its own, so a
    /// caller passes the dictionary it has already located. user_id is read separately from
    /// from_user_id, and each goes to its own field.
    /// </summary>
    private static void ParseStruct_SSvAllianceReportDetail_Core( System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvAllianceReportDetail target, ref System.Text.StringBuilder stringBuilder ){
        ParseInt( dictionary, "from_alliance_id", ref target.from_alliance_id, ref stringBuilder );
        ParseString( dictionary, "from_alliance_name", ref target.from_alliance_name, ref stringBuilder );
        ParseInt( dictionary, "from_user_id", ref target.from_user_id, ref stringBuilder );
        ParseString( dictionary, "from_user_name", ref target.from_user_name, ref stringBuilder );
        ParseString( dictionary, "str", ref target.str, ref stringBuilder );
        ParseInt( dictionary, "to_alliance_id", ref target.to_alliance_id, ref stringBuilder );
        ParseString( dictionary, "to_alliance_name", ref target.to_alliance_name, ref stringBuilder );
        ParseInt( dictionary, "user_id", ref target.user_id, ref stringBuilder );
    }

    /// <summary>
    /// Looks up stName, replaces target with a freshly constructed record, then fills it from the
    /// nested dictionary. Building the new record first means fields absent from this response
    /// cannot keep values from a record parsed earlier into the same variable.
    /// </summary>
    public static void ParseStruct_SSvAllianceReportDetail(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAllianceReportDetail target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            target = new SSvAllianceReportDetail();
            // The value under stName must be a single dictionary. A list here, as the array forms
            // expect, throws InvalidCastException.
            System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
            ParseStruct_SSvAllianceReportDetail_Core( dictTemp, ref target, ref stringBuilder );
        } else {
            // On a missing key no new record is built, so target keeps whatever it held before the
            // call.
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat-array form for report details. Three detail dictionaries in the list give a three-slot
    /// array, even if target held a longer array before.
    /// </summary>
    public static void ParseStructArray_SSvAllianceReportDetail(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAllianceReportDetail[] target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
            target = new SSvAllianceReportDetail[dutyDataList.Count];
            int iLoop=0;
            foreach ( object temp in dutyDataList ){
                target[iLoop] = new SSvAllianceReportDetail();
                System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp;
                // Passing the array slot by ref lets Core fill the element held in the array.
                ParseStruct_SSvAllianceReportDetail_Core( dictTemp, ref target[iLoop], ref stringBuilder );
                iLoop++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
	/// <summary>
	/// Jagged form for report details. Each inner list must be a List&lt;object&gt; of
	/// dictionaries, and rows may differ in length.
	/// </summary>
	public static void ParseStructArrayArray_SSvAllianceReportDetail( System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAllianceReportDetail[][] target, ref System.Text.StringBuilder stringBuilder ){
		if ( dictionary.ContainsKey(stName) ){
			System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
			target = new SSvAllianceReportDetail[dutyDataList.Count][];
			int iLoop=0;
			foreach ( System.Collections.Generic.List<object> temp in dutyDataList ){
				// Each row is sized from its own inner list, so one row with five details and the
				// next with none give lengths 5 and 0.
				target[iLoop] = new SSvAllianceReportDetail[temp.Count];
				int iLoop2=0;
				foreach ( object temp2 in temp ){
					target[iLoop][iLoop2] = new SSvAllianceReportDetail();
					System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp2;
					ParseStruct_SSvAllianceReportDetail_Core( dictTemp, ref target[iLoop][iLoop2], ref stringBuilder );
					iLoop2++;
				}
				iLoop++;
			}
		} else {
			// A missing outer key is the only case reported here. An inner list that is empty is
			// valid and simply gives an empty row.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
#endregion

#region SSvAllianceMemberList

    /// <summary>
    /// Fills level, name and user_id for one member from a single dictionary. A list of members is
    /// built by the array wrapper below, which calls this once per element.
    /// </summary>
    private static void ParseStruct_SSvAllianceMemberList_Core( System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvAllianceMemberList target, ref System.Text.StringBuilder stringBuilder ){
        ParseInt( dictionary, "level", ref target.level, ref stringBuilder );
        ParseString( dictionary, "name", ref target.name, ref stringBuilder );
        ParseInt( dictionary, "user_id", ref target.user_id, ref stringBuilder );
    }

    /// <summary>
    /// Single-record wrapper for a member. The nested dictionary under stName is read as one
    /// member.
    /// </summary>
    public static void ParseStruct_SSvAllianceMemberList(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAllianceMemberList target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            target = new SSvAllianceMemberList();
            System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
            ParseStruct_SSvAllianceMemberList_Core( dictTemp, ref target, ref stringBuilder );
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat-array form for members. A list of 20 member dictionaries yields target.Length == 20,
    /// with target[0] taken from the first entry.
    /// </summary>
    public static void ParseStructArray_SSvAllianceMemberList(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAllianceMemberList[] target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
            target = new SSvAllianceMemberList[dutyDataList.Count];
            int iLoop=0;
            foreach ( object temp in dutyDataList ){
                target[iLoop] = new SSvAllianceMemberList();
                // A member entry that is not a dictionary throws here, and the slots before it are
                // already filled in the new array.
                System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp;
                ParseStruct_SSvAllianceMemberList_Core( dictTemp, ref target[iLoop], ref stringBuilder );
                iLoop++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
	/// <summary>
	/// Jagged form for members. The outer list gives the row count, and each row keeps the order of
	/// its inner list.
	/// </summary>
	public static void ParseStructArrayArray_SSvAllianceMemberList( System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAllianceMemberList[][] target, ref System.Text.StringBuilder stringBuilder ){
		if ( dictionary.ContainsKey(stName) ){
			System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
			target = new SSvAllianceMemberList[dutyDataList.Count][];
			int iLoop=0;
			foreach ( System.Collections.Generic.List<object> temp in dutyDataList ){
				target[iLoop] = new SSvAllianceMemberList[temp.Count];
				int iLoop2=0;
				foreach ( object temp2 in temp ){
					target[iLoop][iLoop2] = new SSvAllianceMemberList();
					System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp2;
					ParseStruct_SSvAllianceMemberList_Core( dictTemp, ref target[iLoop][iLoop2], ref stringBuilder );
					iLoop2++;
				}
				iLoop++;
			}
		} else {
			// Only the outer key is checked. Inner rows have no key, so they cannot produce a
			// 'convert error' line.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
#endregion

#region SSvAuctionItem

    /// <summary>
    /// auction_id and data_uniq_id are read with ParseLong, and the other four fields with
    /// ParseInt. The parser chosen must match each field's declared type, because C# accepts a ref
    /// argument only when its type matches exactly.
    /// </summary>
    private static void ParseStruct_SSvAuctionItem_Core( System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvAuctionItem target, ref System.Text.StringBuilder stringBuilder ){
        ParseLong( dictionary, "auction_id", ref target.auction_id, ref stringBuilder );
        ParseInt( dictionary, "type", ref target.type, ref stringBuilder );
        ParseLong( dictionary, "data_uniq_id", ref target.data_uniq_id, ref stringBuilder );
        ParseInt( dictionary, "bid_num", ref target.bid_num, ref stringBuilder );
        ParseInt( dictionary, "deadline_tm", ref target.deadline_tm, ref stringBuilder );
        ParseInt( dictionary, "start_price", ref target.start_price, ref stringBuilder );
    }

    /// <summary>
    /// Single auction item under stName. The record is rebuilt before parsing, so fields from an
    /// earlier item cannot survive in target.
    /// </summary>
    public static void ParseStruct_SSvAuctionItem(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAuctionItem target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            target = new SSvAuctionItem();
            // The auction entry must be a dictionary. Any other value type throws here, and target
            // has already been replaced with the fresh record.
            System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
            ParseStruct_SSvAuctionItem_Core( dictTemp, ref target, ref stringBuilder );
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat-array form for auction items. An empty list under the key gives a zero-length array,
    /// which a caller can tell apart from the untouched target left by a missing key.
    /// </summary>
    public static void ParseStructArray_SSvAuctionItem(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAuctionItem[] target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
            target = new SSvAuctionItem[dutyDataList.Count];
            int iLoop=0;
            foreach ( object temp in dutyDataList ){
                target[iLoop] = new SSvAuctionItem();
                System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp;
                // Each item is parsed independently into its own slot, so items cannot share field
                // values.
                ParseStruct_SSvAuctionItem_Core( dictTemp, ref target[iLoop], ref stringBuilder );
                iLoop++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
	/// <summary>
	/// Jagged form for auction items. Two inner lists of 3 and 1 items give target.Length == 2,
	/// with target[0].Length == 3 and target[1].Length == 1.
	/// </summary>
	public static void ParseStructArrayArray_SSvAuctionItem( System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAuctionItem[][] target, ref System.Text.StringBuilder stringBuilder ){
		if ( dictionary.ContainsKey(stName) ){
			System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
			target = new SSvAuctionItem[dutyDataList.Count][];
			int iLoop=0;
			foreach ( System.Collections.Generic.List<object> temp in dutyDataList ){
				target[iLoop] = new SSvAuctionItem[temp.Count];
				int iLoop2=0;
				foreach ( object temp2 in temp ){
					target[iLoop][iLoop2] = new SSvAuctionItem();
					System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp2;
					ParseStruct_SSvAuctionItem_Core( dictTemp, ref target[iLoop][iLoop2], ref stringBuilder );
					iLoop2++;
				}
				iLoop++;
			}
		} else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
#endregion

#region SSvAwardBaseData

    /// <summary>
    /// send_idstr is read with ParseString, while award_id and completed go through ParseInt. If a
    /// field's type changes, the parser call has to change with it so the ref argument types still
    /// match.
    /// </summary>
    private static void ParseStruct_SSvAwardBaseData_Core( System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvAwardBaseData target, ref System.Text.StringBuilder stringBuilder ){
        ParseInt( dictionary, "award_id", ref target.award_id, ref stringBuilder );
        ParseString( dictionary, "send_idstr", ref target.send_idstr, ref stringBuilder );
        ParseInt( dictionary, "completed", ref target.completed, ref stringBuilder );
    }

    /// <summary>
    /// Single award record. The key must map to a dictionary holding the three award fields.
    /// </summary>
    public static void ParseStruct_SSvAwardBaseData(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAwardBaseData target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            target = new SSvAwardBaseData();
            System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
            ParseStruct_SSvAwardBaseData_Core( dictTemp, ref target, ref stringBuilder );
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat-array form for awards. The output order follows the server list, so target[i] always
    /// matches list index i.
    /// </summary>
    public static void ParseStructArray_SSvAwardBaseData(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAwardBaseData[] target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
            target = new SSvAwardBaseData[dutyDataList.Count];
            int iLoop=0;
            foreach ( object temp in dutyDataList ){
                target[iLoop] = new SSvAwardBaseData();
                System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp;
                ParseStruct_SSvAwardBaseData_Core( dictTemp, ref target[iLoop], ref stringBuilder );
                iLoop++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
	/// <summary>
	/// Jagged form for awards. The rows are independent arrays, so a short row does not pad or
	/// shift the others.
	/// </summary>
	public static void ParseStructArrayArray_SSvAwardBaseData( System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvAwardBaseData[][] target, ref System.Text.StringBuilder stringBuilder ){
		if ( dictionary.ContainsKey(stName) ){
			System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
			target = new SSvAwardBaseData[dutyDataList.Count][];
			int iLoop=0;
			foreach ( System.Collections.Generic.List<object> temp in dutyDataList ){
				target[iLoop] = new SSvAwardBaseData[temp.Count];
				int iLoop2=0;
				foreach ( object temp2 in temp ){
					target[iLoop][iLoop2] = new SSvAwardBaseData();
					System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp2;
					ParseStruct_SSvAwardBaseData_Core( dictTemp, ref target[iLoop][iLoop2], ref stringBuilder );
					iLoop2++;
				}
				iLoop++;
			}
		} else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
#endregion

#region SSvBattleShipBaseData

    /// <summary>
    /// Reads 21 keys in a fixed order. Five go through ParseSbyte (enable_ground, enable_space,
    /// enable_water, category and visible), name and desc are read as strings, and the other 14 go
    /// through ParseInt. The literals must match the response keys exactly, so renaming a server
    /// key means changing the string here as well.
    /// </summary>
    private static void ParseStruct_SSvBattleShipBaseData_Core( System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvBattleShipBaseData target, ref System.Text.StringBuilder stringBuilder ){
        ParseInt( dictionary, "id", ref target.id, ref stringBuilder );
        ParseString( dictionary, "name", ref target.name, ref stringBuilder );
        ParseSbyte( dictionary, "enable_ground", ref target.enable_ground, ref stringBuilder );
        ParseSbyte( dictionary, "enable_space", ref target.enable_space, ref stringBuilder );
        ParseSbyte( dictionary, "enable_water", ref target.enable_water, ref stringBuilder );
        ParseSbyte( dictionary, "category", ref target.category, ref stringBuilder );
        ParseInt( dictionary, "create_need_coin", ref target.create_need_coin, ref stringBuilder );
        ParseInt( dictionary, "create_need_iron", ref target.create_need_iron, ref stringBuilder );
        ParseInt( dictionary, "create_need_oil", ref target.create_need_oil, ref stringBuilder );
        ParseInt( dictionary, "create_need_sec", ref target.create_need_sec, ref stringBuilder );
        ParseInt( dictionary, "unlock_item_id", ref target.unlock_item_id, ref stringBuilder );
        ParseInt( dictionary, "unlock_item_num", ref target.unlock_item_num, ref stringBuilder );
        ParseInt( dictionary, "sell_price", ref target.sell_price, ref stringBuilder );
        ParseInt( dictionary, "spec_type", ref target.spec_type, ref stringBuilder );
        ParseInt( dictionary, "spec_value", ref target.spec_value, ref stringBuilder );
        ParseInt( dictionary, "hp_max", ref target.hp_max, ref stringBuilder );
        ParseInt( dictionary, "move_speed", ref target.move_speed, ref stringBuilder );
        ParseInt( dictionary, "move_limit", ref target.move_limit, ref stringBuilder );
        ParseInt( dictionary, "search_range", ref target.search_range, ref stringBuilder );
        ParseString( dictionary, "desc", ref target.desc, ref stringBuilder );
        ParseSbyte( dictionary, "visible", ref target.visible, ref stringBuilder );
    }

    /// <summary>
    /// Single ship base-data record, rebuilt before its 21 fields are read from the nested
    /// dictionary.
    /// </summary>
    public static void ParseStruct_SSvBattleShipBaseData(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleShipBaseData target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            target = new SSvBattleShipBaseData();
            System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
            ParseStruct_SSvBattleShipBaseData_Core( dictTemp, ref target, ref stringBuilder );
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat-array form for ship base data. Each list element becomes one fully parsed record, so a
    /// list of 30 ships runs the 21-key Core 30 times into one shared builder.
    /// </summary>
    public static void ParseStructArray_SSvBattleShipBaseData(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleShipBaseData[] target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
            target = new SSvBattleShipBaseData[dutyDataList.Count];
            int iLoop=0;
            foreach ( object temp in dutyDataList ){
                target[iLoop] = new SSvBattleShipBaseData();
                System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp;
                ParseStruct_SSvBattleShipBaseData_Core( dictTemp, ref target[iLoop], ref stringBuilder );
                iLoop++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
	/// <summary>
	/// Jagged form for ship base data. Each row is allocated to its inner list's length before its
	/// records are built.
	/// </summary>
	public static void ParseStructArrayArray_SSvBattleShipBaseData( System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleShipBaseData[][] target, ref System.Text.StringBuilder stringBuilder ){
		if ( dictionary.ContainsKey(stName) ){
			System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
			target = new SSvBattleShipBaseData[dutyDataList.Count][];
			int iLoop=0;
			foreach ( System.Collections.Generic.List<object> temp in dutyDataList ){
				target[iLoop] = new SSvBattleShipBaseData[temp.Count];
				int iLoop2=0;
				foreach ( object temp2 in temp ){
					target[iLoop][iLoop2] = new SSvBattleShipBaseData();
					System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp2;
					ParseStruct_SSvBattleShipBaseData_Core( dictTemp, ref target[iLoop][iLoop2], ref stringBuilder );
					iLoop2++;
				}
				iLoop++;
			}
		} else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
#endregion

#region SSvBattleShipNum

    /// <summary>
    /// Three ParseInt reads fill max_num, cur_num and product_num. This method checks no relation
    /// between them, so a cur_num of 12 with a max_num of 10 is stored as given.
    /// </summary>
    private static void ParseStruct_SSvBattleShipNum_Core( System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvBattleShipNum target, ref System.Text.StringBuilder stringBuilder ){
        ParseInt( dictionary, "max_num", ref target.max_num, ref stringBuilder );
        ParseInt( dictionary, "cur_num", ref target.cur_num, ref stringBuilder );
        ParseInt( dictionary, "product_num", ref target.product_num, ref stringBuilder );
    }

    /// <summary>
    /// Single ship-count record under stName.
    /// </summary>
    public static void ParseStruct_SSvBattleShipNum(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleShipNum target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            target = new SSvBattleShipNum();
            System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
            ParseStruct_SSvBattleShipNum_Core( dictTemp, ref target, ref stringBuilder );
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat-array form for ship counts. The array length equals the list count.
    /// </summary>
    public static void ParseStructArray_SSvBattleShipNum(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleShipNum[] target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
            target = new SSvBattleShipNum[dutyDataList.Count];
            int iLoop=0;
            foreach ( object temp in dutyDataList ){
                target[iLoop] = new SSvBattleShipNum();
                System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp;
                ParseStruct_SSvBattleShipNum_Core( dictTemp, ref target[iLoop], ref stringBuilder );
                iLoop++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
	/// <summary>
	/// Jagged form for ship counts. Every element of every inner list must be a dictionary.
	/// </summary>
	public static void ParseStructArrayArray_SSvBattleShipNum( System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleShipNum[][] target, ref System.Text.StringBuilder stringBuilder ){
		if ( dictionary.ContainsKey(stName) ){
			System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
			target = new SSvBattleShipNum[dutyDataList.Count][];
			int iLoop=0;
			foreach ( System.Collections.Generic.List<object> temp in dutyDataList ){
				target[iLoop] = new SSvBattleShipNum[temp.Count];
				int iLoop2=0;
				foreach ( object temp2 in temp ){
					target[iLoop][iLoop2] = new SSvBattleShipNum();
					System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp2;
					ParseStruct_SSvBattleShipNum_Core( dictTemp, ref target[iLoop][iLoop2], ref stringBuilder );
					iLoop2++;
				}
				iLoop++;
			}
		} else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
#endregion

#region SSvBattleShipProduct

    /// <summary>
    /// commander_id uses ParseInt but fin_tm uses ParseLong, whereas deadline_tm in the auction
    /// record goes through ParseInt. Each call must match its own field's declared type.
    /// </summary>
    private static void ParseStruct_SSvBattleShipProduct_Core( System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvBattleShipProduct target, ref System.Text.StringBuilder stringBuilder ){
        ParseInt( dictionary, "commander_id", ref target.commander_id, ref stringBuilder );
        ParseLong( dictionary, "fin_tm", ref target.fin_tm, ref stringBuilder );
    }

    /// <summary>
    /// Single ship-production record. A missing key leaves the previous target, and a present one
    /// replaces it entirely.
    /// </summary>
    public static void ParseStruct_SSvBattleShipProduct(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleShipProduct target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            target = new SSvBattleShipProduct();
            System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
            ParseStruct_SSvBattleShipProduct_Core( dictTemp, ref target, ref stringBuilder );
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat-array form for production entries, one slot per list element in list order.
    /// </summary>
    public static void ParseStructArray_SSvBattleShipProduct(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleShipProduct[] target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
            target = new SSvBattleShipProduct[dutyDataList.Count];
            int iLoop=0;
            foreach ( object temp in dutyDataList ){
                target[iLoop] = new SSvBattleShipProduct();
                System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp;
                ParseStruct_SSvBattleShipProduct_Core( dictTemp, ref target[iLoop], ref stringBuilder );
                iLoop++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
	/// <summary>
	/// Jagged form for production entries. Rows are sized one by one from their inner lists.
	/// </summary>
	public static void ParseStructArrayArray_SSvBattleShipProduct( System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleShipProduct[][] target, ref System.Text.StringBuilder stringBuilder ){
		if ( dictionary.ContainsKey(stName) ){
			System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
			target = new SSvBattleShipProduct[dutyDataList.Count][];
			int iLoop=0;
			foreach ( System.Collections.Generic.List<object> temp in dutyDataList ){
				target[iLoop] = new SSvBattleShipProduct[temp.Count];
				int iLoop2=0;
				foreach ( object temp2 in temp ){
					target[iLoop][iLoop2] = new SSvBattleShipProduct();
					System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp2;
					ParseStruct_SSvBattleShipProduct_Core( dictTemp, ref target[iLoop][iLoop2], ref stringBuilder );
					iLoop2++;
				}
				iLoop++;
			}
		} else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
#endregion

#region SSvBattleShipBonus

    /// <summary>
    /// Reads move_limit, move_speed_m1000 and search_range into an SSvBattleShipBonus. The
    /// base-data record uses some of the same key names, but this parse writes only to the bonus
    /// record passed in.
    /// </summary>
    private static void ParseStruct_SSvBattleShipBonus_Core( System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvBattleShipBonus target, ref System.Text.StringBuilder stringBuilder ){
        ParseInt( dictionary, "move_limit", ref target.move_limit, ref stringBuilder );
        ParseInt( dictionary, "move_speed_m1000", ref target.move_speed_m1000, ref stringBuilder );
        ParseInt( dictionary, "search_range", ref target.search_range, ref stringBuilder );
    }

    /// <summary>
    /// Single bonus record under stName.
    /// </summary>
    public static void ParseStruct_SSvBattleShipBonus(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleShipBonus target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            target = new SSvBattleShipBonus();
            System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
            ParseStruct_SSvBattleShipBonus_Core( dictTemp, ref target, ref stringBuilder );
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat-array form for bonuses. Two bonus dictionaries produce a two-element array.
    /// </summary>
    public static void ParseStructArray_SSvBattleShipBonus(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleShipBonus[] target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
            target = new SSvBattleShipBonus[dutyDataList.Count];
            int iLoop=0;
            foreach ( object temp in dutyDataList ){
                target[iLoop] = new SSvBattleShipBonus();
                System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp;
                ParseStruct_SSvBattleShipBonus_Core( dictTemp, ref target[iLoop], ref stringBuilder );
                iLoop++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
	/// <summary>
	/// Jagged form for bonuses. The outer list and each inner list must both be List&lt;object&gt;.
	/// </summary>
	public static void ParseStructArrayArray_SSvBattleShipBonus( System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleShipBonus[][] target, ref System.Text.StringBuilder stringBuilder ){
		if ( dictionary.ContainsKey(stName) ){
			System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
			target = new SSvBattleShipBonus[dutyDataList.Count][];
			int iLoop=0;
			foreach ( System.Collections.Generic.List<object> temp in dutyDataList ){
				target[iLoop] = new SSvBattleShipBonus[temp.Count];
				int iLoop2=0;
				foreach ( object temp2 in temp ){
					target[iLoop][iLoop2] = new SSvBattleShipBonus();
					System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp2;
					ParseStruct_SSvBattleShipBonus_Core( dictTemp, ref target[iLoop][iLoop2], ref stringBuilder );
					iLoop2++;
				}
				iLoop++;
			}
		} else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
#endregion

#region SSvBattleQuickRoom

    /// <summary>
    /// Mixes scalar parsers with two nested wrappers, so a room arrives as a dictionary that holds
    /// a child dictionary under 'rule' and a child list under 'battle_prize'. limit_time,
    /// player_num and waiting_num are read with ParseString, so these fields hold text rather than
    /// integers.
    /// </summary>
    private static void ParseStruct_SSvBattleQuickRoom_Core( System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvBattleQuickRoom target, ref System.Text.StringBuilder stringBuilder ){
        ParseInt( dictionary, "room_id", ref target.room_id, ref stringBuilder );
        ParseInt( dictionary, "battle_quick_type", ref target.battle_quick_type, ref stringBuilder );
        ParseInt( dictionary, "map_type", ref target.map_type, ref stringBuilder );
        ParseString( dictionary, "limit_time", ref target.limit_time, ref stringBuilder );
        ParseInt( dictionary, "need_en", ref target.need_en, ref stringBuilder );
        ParseString( dictionary, "player_num", ref target.player_num, ref stringBuilder );
        ParseString( dictionary, "waiting_num", ref target.waiting_num, ref stringBuilder );
        // The rule wrapper receives the room's dictionary and the key 'rule', not the rule
        // dictionary itself, so the lookup of 'rule' happens inside that wrapper.
        ParseStruct_SSvBattleQuickRule( dictionary, "rule", ref target.rule, ref stringBuilder );
        // battle_prize is handed to another record type's array wrapper with the same builder, so
        // its messages join those for this room's own fields.
        ParseStructArray_SSvWarSelectionBattleSchedulePrize( dictionary, "battle_prize", ref target.battle_prize, ref stringBuilder );
        // view_state is read after the nested parses. If one of them throws, this line is never
        // reached and view_state keeps the value of the freshly built room.
        ParseInt( dictionary, "view_state", ref target.view_state, ref stringBuilder );
    }

    /// <summary>
    /// Single quick-room record. Its Core also fills the nested rule and prize list from inside the
    /// same dictionary.
    /// </summary>
    public static void ParseStruct_SSvBattleQuickRoom(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleQuickRoom target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            target = new SSvBattleQuickRoom();
            System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
            ParseStruct_SSvBattleQuickRoom_Core( dictTemp, ref target, ref stringBuilder );
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Flat-array form for quick rooms. Each room's nested rule and prize list are parsed as part
    /// of its own slot, so four rooms mean four rule and four prize-list parses.
    /// </summary>
    public static void ParseStructArray_SSvBattleQuickRoom(System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleQuickRoom[] target, ref System.Text.StringBuilder stringBuilder ){
        if ( dictionary.ContainsKey(stName) ){
            System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
            target = new SSvBattleQuickRoom[dutyDataList.Count];
            int iLoop=0;
            foreach ( object temp in dutyDataList ){
                target[iLoop] = new SSvBattleQuickRoom();
                System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp;
                ParseStruct_SSvBattleQuickRoom_Core( dictTemp, ref target[iLoop], ref stringBuilder );
                iLoop++;
            }
        } else {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }
	/// <summary>
	/// Jagged form for quick rooms. Rows follow the inner lists, and every room in them is parsed
	/// together with its nested rule and prizes.
	/// </summary>
	public static void ParseStructArrayArray_SSvBattleQuickRoom( System.Collections.Generic.Dictionary<string,object> dictionary, string stName, ref SSvBattleQuickRoom[][] target, ref System.Text.StringBuilder stringBuilder ){
		if ( dictionary.ContainsKey(stName) ){
			System.Collections.Generic.List<object> dutyDataList = (System.Collections.Generic.List<object>)dictionary[stName];
			target = new SSvBattleQuickRoom[dutyDataList.Count][];
			int iLoop=0;
			foreach ( System.Collections.Generic.List<object> temp in dutyDataList ){
				target[iLoop] = new SSvBattleQuickRoom[temp.Count];
				int iLoop2=0;
				foreach ( object temp2 in temp ){
					target[iLoop][iLoop2] = new SSvBattleQuickRoom();
					System.Collections.Generic.Dictionary<string,object> dictTemp = (System.Collections.Generic.Dictionary<string,object>)temp2;
					ParseStruct_SSvBattleQuickRoom_Core( dictTemp, ref target[iLoop][iLoop2], ref stringBuilder );
					iLoop2++;
				}
				iLoop++;
			}
		} else {
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
#endregion

#region SSvBattleQuickRule

    /// <summary>
    /// Reads rule_title, rule_purpose and rule_condition, all with ParseString. This record has no
    /// numeric fields.
    /// </summary>
    private static void ParseStruct_SSvBattleQuickRule_Core( System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvBattleQuickRule target, ref System.Text.StringBuilder stringBuilder ){
        ParseString( dictionary, "rule_title", ref target.rule_title, ref stringBuilder );
        ParseString( dictionary, "rule_purpose", ref target.rule_purpose, ref stringBuilder );
        ParseString( dictionary, "rule_condition", ref target.rule_condition, ref stringBuilder );
    }
#endregion
}
