public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Builds target as an array with one entry per element of the list stored under stName. Each
	/// element is filled by the shared core reader for player icon base data. When the key is
	/// absent, it only appends "convert error " plus the key, and target keeps the value the caller
	/// passed in.
	/// </summary>
	public static void ParseStructArray_SSvPlayerIconBaseData(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvPlayerIconBaseData[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			// This is a direct cast, so a value that is not a List<object> throws
			// InvalidCastException. A null value passes the cast but then throws
			// NullReferenceException on list.Count.
			System.Collections.Generic.List<System.Object> list = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			// The array is sized from the list, so an empty list gives a zero-length array rather
			// than null. Whatever array target held before is replaced.
			target = new SSvPlayerIconBaseData[list.Count];
			int cnt = 0;
			foreach(System.Object obj in list)
			{
				// Each slot gets a newly constructed value before the core reader fills it through
				// ref. Any field the core reader does not set keeps the constructor's default.
				target[cnt] = new SSvPlayerIconBaseData();
				// Each list element must itself be a Dictionary<string,object>; any other element
				// type makes this cast throw.
				System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
				// cnt follows the list position, so the first dictionary fills target[0], the
				// second fills target[1], and so on, keeping the source order.
				ParseStruct_SSvPlayerIconBaseData_Core(dict,ref target[cnt], ref stringBuilder);
				++cnt;
			}
		}
		else
		{
			// A missing key is recorded in the shared builder instead of being thrown, so parsing
			// of the surrounding object continues and every failed key ends up in one log.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Turns a list of lists into a jagged array. For [[a,b],[],[c]], the outer array has length 3
	/// and the rows have lengths 2, 0 and 1. Every element goes through the same core reader as the
	/// flat array version.
	/// </summary>
	public static void ParseStructArrayArray_SSvPlayerIconBaseData(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvPlayerIconBaseData[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list2 = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			// Only the outer dimension is allocated here. Each row is allocated inside the loop
			// with its own length, so rows of different sizes are kept as they are.
			target = new SSvPlayerIconBaseData[list2.Count][];
			int cnt2 = 0;
			// The typed foreach casts each outer element to List<object>, so an outer element that
			// is not a list throws InvalidCastException partway through filling target.
			foreach(System.Collections.Generic.List<System.Object> list in list2)
			{
				target[cnt2] = new SSvPlayerIconBaseData[list.Count];
				// cnt restarts at zero for every row while cnt2 advances once per row, so
				// target[cnt2][cnt] always mirrors the element's position in the nested source
				// lists.
				int cnt = 0;
				foreach(System.Object obj in list)
				{
					target[cnt2][cnt] = new SSvPlayerIconBaseData();
					System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
					ParseStruct_SSvPlayerIconBaseData_Core(dict,ref target[cnt2][cnt], ref stringBuilder);
					++cnt;
				}
				++cnt2;
			}
		}
		else
		{
			// Only the absence of the outer key is reported here. Problems with fields inside the
			// elements are reported by the field helpers that the core reader calls.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Fills one icon item from a dictionary that has already been extracted. Key lookup and type
	/// handling for each field are left to ParseInt and ParseString, which receive the same
	/// builder, so their messages join this parser's log.
	/// </summary>
	private static void ParseStruct_SSvPlayerIconItem_Core(System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvPlayerIconItem target, ref System.Text.StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		// pic_id is the only field of the item read as a string; id and profile_icon_disp both go
		// through ParseInt.
		ParseString(dictionary, "pic_id", ref target.pic_id, ref stringBuilder);
		ParseInt(dictionary, "profile_icon_disp", ref target.profile_icon_disp, ref stringBuilder);
	}

	/// <summary>
	/// Looks up stName and, if it is present, replaces target with a new item filled from the
	/// nested dictionary. The nested value must be a Dictionary&lt;string,object&gt;, or the cast
	/// throws.
	/// </summary>
	public static void ParseStruct_SSvPlayerIconItem(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvPlayerIconItem target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			// The reset happens only on the success branch, so when the key is missing the
			// caller's previous target survives unchanged.
			target = new SSvPlayerIconItem();
			System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvPlayerIconItem_Core(dict,ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Same list-to-array mapping as the base data reader, here for icon items. A three-element
	/// list gives a target of length 3, with target[2] built from the third dictionary.
	/// </summary>
	public static void ParseStructArray_SSvPlayerIconItem(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvPlayerIconItem[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvPlayerIconItem[list.Count];
			int cnt = 0;
			foreach(System.Object obj in list)
			{
				target[cnt] = new SSvPlayerIconItem();
				System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
				ParseStruct_SSvPlayerIconItem_Core(dict,ref target[cnt], ref stringBuilder);
				++cnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Two-level version for icon items. The outer list must hold lists and the inner lists must
	/// hold dictionaries. Any other shape throws at the matching cast.
	/// </summary>
	public static void ParseStructArrayArray_SSvPlayerIconItem(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvPlayerIconItem[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list2 = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvPlayerIconItem[list2.Count][];
			int cnt2 = 0;
			foreach(System.Collections.Generic.List<System.Object> list in list2)
			{
				target[cnt2] = new SSvPlayerIconItem[list.Count];
				int cnt = 0;
				foreach(System.Object obj in list)
				{
					target[cnt2][cnt] = new SSvPlayerIconItem();
					System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
					ParseStruct_SSvPlayerIconItem_Core(dict,ref target[cnt2][cnt], ref stringBuilder);
					++cnt;
				}
				++cnt2;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Fills one land record. Besides the scalar fields, it reads map_chip through the chip array
	/// reader, so each land carries a nested chip array whose length equals the number of entries
	/// in its map_chip list.
	/// </summary>
	private static void ParseStruct_SSvUserLand_Core(System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvUserLand target, ref System.Text.StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
		ParseInt(dictionary, "hp", ref target.hp, ref stringBuilder);
		ParseInt(dictionary, "hp_max", ref target.hp_max, ref stringBuilder);
		ParseInt(dictionary, "is_castle", ref target.is_castle, ref stringBuilder);
		ParseInt(dictionary, "lev", ref target.lev, ref stringBuilder);
		ParseInt(dictionary, "state", ref target.state, ref stringBuilder);
		ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
		ParseInt(dictionary, "vari", ref target.vari, ref stringBuilder);
		ParseInt(dictionary, "x", ref target.x, ref stringBuilder);
		ParseInt(dictionary, "y", ref target.y, ref stringBuilder);
		// If map_chip is absent, the chip reader appends "convert error map_chip" and leaves
		// target.map_chip as the newly constructed land had it. The remaining fields, including
		// commander_id, are still read.
		ParseStructArray_SSvUserLandChip(dictionary, "map_chip", ref target.map_chip, ref stringBuilder);
		// The order of these calls affects only the order in which any error lines are appended.
		// Each field read uses its own key and does not depend on the others.
		ParseInt(dictionary, "commander_id", ref target.commander_id, ref stringBuilder);
	}

	/// <summary>
	/// Reads one land stored under stName. A missing key logs an error and leaves target untouched;
	/// a present key resets target before filling it.
	/// </summary>
	public static void ParseStruct_SSvUserLand(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvUserLand target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvUserLand();
			System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvUserLand_Core(dict,ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads a list of lands. Each element goes through the land core reader, so every land in turn
	/// builds its own map_chip array from its own dictionary.
	/// </summary>
	public static void ParseStructArray_SSvUserLand(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvUserLand[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			// With two land dictionaries in the list, target gets length 2, and each entry's
			// map_chip array is sized independently from that land's list.
			target = new SSvUserLand[list.Count];
			int cnt = 0;
			foreach(System.Object obj in list)
			{
				target[cnt] = new SSvUserLand();
				System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
				ParseStruct_SSvUserLand_Core(dict,ref target[cnt], ref stringBuilder);
				++cnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged version for lands. For [[l1],[l2,l3]] the rows have lengths 1 and 2, and each of the
	/// three lands parses its own chips.
	/// </summary>
	public static void ParseStructArrayArray_SSvUserLand(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvUserLand[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list2 = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvUserLand[list2.Count][];
			int cnt2 = 0;
			foreach(System.Collections.Generic.List<System.Object> list in list2)
			{
				target[cnt2] = new SSvUserLand[list.Count];
				int cnt = 0;
				foreach(System.Object obj in list)
				{
					target[cnt2][cnt] = new SSvUserLand();
					System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
					ParseStruct_SSvUserLand_Core(dict,ref target[cnt2][cnt], ref stringBuilder);
					++cnt;
				}
				++cnt2;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A chip holds two narrow numeric fields. type goes through ParseSbyte and value through
	/// ParseShort, so how out-of-range input is handled depends on those helpers, not on ParseInt.
	/// </summary>
	private static void ParseStruct_SSvUserLandChip_Core(System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvUserLandChip target, ref System.Text.StringBuilder stringBuilder)
	{
		ParseSbyte(dictionary, "type", ref target.type, ref stringBuilder);
		ParseShort(dictionary, "value", ref target.value, ref stringBuilder);
	}

	/// <summary>
	/// Reads a single chip under stName. The land reader does not use this; it goes through the
	/// chip array reader.
	/// </summary>
	public static void ParseStruct_SSvUserLandChip(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvUserLandChip target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvUserLandChip();
			System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvUserLandChip_Core(dict,ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Chip array reader used by the land core reader for map_chip. Each list element must be a
	/// dictionary holding the chip's type and value keys.
	/// </summary>
	public static void ParseStructArray_SSvUserLandChip(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvUserLandChip[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			// The chip count comes straight from the list, so a land with an empty map_chip list
			// gets a zero-length chip array.
			target = new SSvUserLandChip[list.Count];
			int cnt = 0;
			foreach(System.Object obj in list)
			{
				target[cnt] = new SSvUserLandChip();
				System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
				ParseStruct_SSvUserLandChip_Core(dict,ref target[cnt], ref stringBuilder);
				++cnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged version for chips: each row of the source list of lists becomes one row of chips with
	/// its own length.
	/// </summary>
	public static void ParseStructArrayArray_SSvUserLandChip(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvUserLandChip[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list2 = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvUserLandChip[list2.Count][];
			int cnt2 = 0;
			foreach(System.Collections.Generic.List<System.Object> list in list2)
			{
				target[cnt2] = new SSvUserLandChip[list.Count];
				int cnt = 0;
				foreach(System.Object obj in list)
				{
					target[cnt2][cnt] = new SSvUserLandChip();
					System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
					ParseStruct_SSvUserLandChip_Core(dict,ref target[cnt2][cnt], ref stringBuilder);
					++cnt;
				}
				++cnt2;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Fills one quest record from its dictionary. Flags and ids are read as ints, text as strings,
	/// and one timestamp-named field as a long. prize and condition go through their own array
	/// readers, so one quest dictionary produces nested prize and condition arrays.
	/// </summary>
	private static void ParseStruct_SSvQuest_Core(System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvQuest target, ref System.Text.StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "quest_id", ref target.quest_id, ref stringBuilder);
		ParseInt(dictionary, "new_flg", ref target.new_flg, ref stringBuilder);
		ParseInt(dictionary, "complete_flg", ref target.complete_flg, ref stringBuilder);
		ParseInt(dictionary, "arrival_flg", ref target.arrival_flg, ref stringBuilder);
		ParseInt(dictionary, "finished_flg", ref target.finished_flg, ref stringBuilder);
		ParseInt(dictionary, "icon", ref target.icon, ref stringBuilder);
		ParseInt(dictionary, "skit_flag", ref target.skit_flag, ref stringBuilder);
		ParseInt(dictionary, "skit_start_id", ref target.skit_start_id, ref stringBuilder);
		ParseInt(dictionary, "skit_clear_id", ref target.skit_clear_id, ref stringBuilder);
		// title, desc and headline are the string fields; every other scalar field of the quest is
		// numeric.
		ParseString(dictionary, "title", ref target.title, ref stringBuilder);
		ParseString(dictionary, "desc", ref target.desc, ref stringBuilder);
		// prize and condition must each be lists of dictionaries. A missing key logs a convert
		// error for that key, and the fields after it are still read.
		ParseStructArray_SSvQuestPrize(dictionary, "prize", ref target.prize, ref stringBuilder);
		// Conditions are parsed after prizes. With two prize entries and three condition entries,
		// target.prize has length 2 and target.condition has length 3.
		ParseStructArray_SSvQuestCondition(dictionary, "condition", ref target.condition, ref stringBuilder);
		ParseString(dictionary, "headline", ref target.headline, ref stringBuilder);
		ParseInt(dictionary, "group_id", ref target.group_id, ref stringBuilder);
		ParseInt(dictionary, "quest_tree_tab", ref target.quest_tree_tab, ref stringBuilder);
		ParseInt(dictionary, "quest_tree_node", ref target.quest_tree_node, ref stringBuilder);
		ParseInt(dictionary, "destination", ref target.destination, ref stringBuilder);
		ParseInt(dictionary, "view_priority_idx", ref target.view_priority_idx, ref stringBuilder);
		// complete_dt is the only quest field read through ParseLong; all the other numeric fields
		// here use ParseInt.
		ParseLong(dictionary, "complete_dt", ref target.complete_dt, ref stringBuilder);
		ParseInt(dictionary, "prize_flg", ref target.prize_flg, ref stringBuilder);
		ParseInt(dictionary, "visible_menu", ref target.visible_menu, ref stringBuilder);
	}

	/// <summary>
	/// Reads a single quest under stName. When present, the new quest's nested prize and condition
	/// arrays are built as part of the same call.
	/// </summary>
	public static void ParseStruct_SSvQuest(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuest target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvQuest();
			System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvQuest_Core(dict,ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads a list of quests in source order. Each quest triggers its own nested prize and
	/// condition reads, and all of their error lines go into the one shared builder.
	/// </summary>
	public static void ParseStructArray_SSvQuest(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuest[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			// Sizing from list.Count means an empty quest list yields an empty array that callers
			// can loop over without a null check.
			target = new SSvQuest[list.Count];
			int cnt = 0;
			foreach(System.Object obj in list)
			{
				target[cnt] = new SSvQuest();
				System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
				ParseStruct_SSvQuest_Core(dict,ref target[cnt], ref stringBuilder);
				++cnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged version for quests: each inner list becomes one row of fully parsed quests, nested
	/// arrays included.
	/// </summary>
	public static void ParseStructArrayArray_SSvQuest(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuest[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list2 = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvQuest[list2.Count][];
			int cnt2 = 0;
			foreach(System.Collections.Generic.List<System.Object> list in list2)
			{
				target[cnt2] = new SSvQuest[list.Count];
				int cnt = 0;
				foreach(System.Object obj in list)
				{
					target[cnt2][cnt] = new SSvQuest();
					System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
					ParseStruct_SSvQuest_Core(dict,ref target[cnt2][cnt], ref stringBuilder);
					++cnt;
				}
				++cnt2;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Fills one quest condition: msg and prg are read as strings and clear as an int.
	/// </summary>
	private static void ParseStruct_SSvQuestCondition_Core(System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvQuestCondition target, ref System.Text.StringBuilder stringBuilder)
	{
		ParseString(dictionary, "msg", ref target.msg, ref stringBuilder);
		ParseString(dictionary, "prg", ref target.prg, ref stringBuilder);
		ParseInt(dictionary, "clear", ref target.clear, ref stringBuilder);
	}

	/// <summary>
	/// Reads a single condition under stName. The quest reader does not use this; it goes through
	/// the condition array reader.
	/// </summary>
	public static void ParseStruct_SSvQuestCondition(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuestCondition target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvQuestCondition();
			System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvQuestCondition_Core(dict,ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Condition array reader used by the quest core reader for the condition key. Element i of the
	/// source list becomes target[i].
	/// </summary>
	public static void ParseStructArray_SSvQuestCondition(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuestCondition[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvQuestCondition[list.Count];
			int cnt = 0;
			foreach(System.Object obj in list)
			{
				target[cnt] = new SSvQuestCondition();
				System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
				ParseStruct_SSvQuestCondition_Core(dict,ref target[cnt], ref stringBuilder);
				++cnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged version for conditions: rows may differ in length, including empty rows.
	/// </summary>
	public static void ParseStructArrayArray_SSvQuestCondition(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuestCondition[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list2 = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvQuestCondition[list2.Count][];
			int cnt2 = 0;
			foreach(System.Collections.Generic.List<System.Object> list in list2)
			{
				target[cnt2] = new SSvQuestCondition[list.Count];
				int cnt = 0;
				foreach(System.Object obj in list)
				{
					target[cnt2][cnt] = new SSvQuestCondition();
					System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
					ParseStruct_SSvQuestCondition_Core(dict,ref target[cnt2][cnt], ref stringBuilder);
					++cnt;
				}
				++cnt2;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Fills one quest prize. type, id and num are read as ints, then name as a string.
	/// </summary>
	private static void ParseStruct_SSvQuestPrize_Core(System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvQuestPrize target, ref System.Text.StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseInt(dictionary, "num", ref target.num, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
	}

	/// <summary>
	/// Reads a single prize under stName; a missing key leaves the caller's prize as it was and
	/// logs the key.
	/// </summary>
	public static void ParseStruct_SSvQuestPrize(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuestPrize target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvQuestPrize();
			System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvQuestPrize_Core(dict,ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Prize array reader used by the quest core reader for the prize key. Each element must be a
	/// dictionary, or the cast inside the loop throws.
	/// </summary>
	public static void ParseStructArray_SSvQuestPrize(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuestPrize[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvQuestPrize[list.Count];
			int cnt = 0;
			foreach(System.Object obj in list)
			{
				target[cnt] = new SSvQuestPrize();
				System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
				ParseStruct_SSvQuestPrize_Core(dict,ref target[cnt], ref stringBuilder);
				++cnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged version for prizes, following the same row-by-row allocation as the other two-level
	/// readers.
	/// </summary>
	public static void ParseStructArrayArray_SSvQuestPrize(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuestPrize[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list2 = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvQuestPrize[list2.Count][];
			int cnt2 = 0;
			foreach(System.Collections.Generic.List<System.Object> list in list2)
			{
				target[cnt2] = new SSvQuestPrize[list.Count];
				int cnt = 0;
				foreach(System.Object obj in list)
				{
					target[cnt2][cnt] = new SSvQuestPrize();
					System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
					ParseStruct_SSvQuestPrize_Core(dict,ref target[cnt2][cnt], ref stringBuilder);
					++cnt;
				}
				++cnt2;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Fills one navigation character entry: id as an int, and cl_pic and name as strings.
	/// </summary>
	private static void ParseStruct_SSvNavigationCharaBaseData_Core(System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvNavigationCharaBaseData target, ref System.Text.StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseString(dictionary, "cl_pic", ref target.cl_pic, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
	}

	/// <summary>
	/// Reads a single navigation character under stName, resetting target only when the key exists.
	/// </summary>
	public static void ParseStruct_SSvNavigationCharaBaseData(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvNavigationCharaBaseData target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvNavigationCharaBaseData();
			System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvNavigationCharaBaseData_Core(dict,ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Maps a list of navigation character dictionaries to an array of the same length and order.
	/// </summary>
	public static void ParseStructArray_SSvNavigationCharaBaseData(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvNavigationCharaBaseData[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvNavigationCharaBaseData[list.Count];
			int cnt = 0;
			foreach(System.Object obj in list)
			{
				target[cnt] = new SSvNavigationCharaBaseData();
				System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
				ParseStruct_SSvNavigationCharaBaseData_Core(dict,ref target[cnt], ref stringBuilder);
				++cnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged version for navigation characters: the outer count sets the number of rows, and each
	/// inner list sets its row's length.
	/// </summary>
	public static void ParseStructArrayArray_SSvNavigationCharaBaseData(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvNavigationCharaBaseData[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list2 = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvNavigationCharaBaseData[list2.Count][];
			int cnt2 = 0;
			foreach(System.Collections.Generic.List<System.Object> list in list2)
			{
				target[cnt2] = new SSvNavigationCharaBaseData[list.Count];
				int cnt = 0;
				foreach(System.Object obj in list)
				{
					target[cnt2][cnt] = new SSvNavigationCharaBaseData();
					System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
					ParseStruct_SSvNavigationCharaBaseData_Core(dict,ref target[cnt2][cnt], ref stringBuilder);
					++cnt;
				}
				++cnt2;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Fills one connection record with two ints, parent and child. Each dictionary yields exactly
	/// one connection.
	/// </summary>
	private static void ParseStruct_SSvQuestCellConnection_Core(System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvQuestCellConnection target, ref System.Text.StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "parent", ref target.parent, ref stringBuilder);
		ParseInt(dictionary, "child", ref target.child, ref stringBuilder);
	}

	/// <summary>
	/// Reads a single connection under stName; a missing key logs the key and leaves target
	/// unchanged.
	/// </summary>
	public static void ParseStruct_SSvQuestCellConnection(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuestCellConnection target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvQuestCellConnection();
			System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvQuestCellConnection_Core(dict,ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads a list of connections, keeping list order, so the entry at list position i becomes
	/// target[i].
	/// </summary>
	public static void ParseStructArray_SSvQuestCellConnection(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuestCellConnection[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvQuestCellConnection[list.Count];
			int cnt = 0;
			foreach(System.Object obj in list)
			{
				target[cnt] = new SSvQuestCellConnection();
				System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
				ParseStruct_SSvQuestCellConnection_Core(dict,ref target[cnt], ref stringBuilder);
				++cnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged version for connections. An outer list of two lists holding 3 and 1 connections gives
	/// rows of length 3 and 1.
	/// </summary>
	public static void ParseStructArrayArray_SSvQuestCellConnection(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuestCellConnection[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list2 = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvQuestCellConnection[list2.Count][];
			int cnt2 = 0;
			foreach(System.Collections.Generic.List<System.Object> list in list2)
			{
				target[cnt2] = new SSvQuestCellConnection[list.Count];
				int cnt = 0;
				foreach(System.Object obj in list)
				{
					target[cnt2][cnt] = new SSvQuestCellConnection();
					System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
					ParseStruct_SSvQuestCellConnection_Core(dict,ref target[cnt2][cnt], ref stringBuilder);
					++cnt;
				}
				++cnt2;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Fills one tree map tab. It reads the tab number, a stage array and a node_list array. Each
	/// stage is filled by the stage core reader with its own node_list, so the tab holds both
	/// stage-level nodes and its own tab-level nodes.
	/// </summary>
	private static void ParseStruct_SSvQuestTreeMapTab_Core(System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvQuestTreeMapTab target, ref System.Text.StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "tab", ref target.tab, ref stringBuilder);
		// stage is read before node_list, so any errors inside the stages are logged before any
		// errors for the tab's own node list.
		ParseStructArray_SSvQuestTreeMapStage(dictionary, "stage", ref target.stage, ref stringBuilder);
		// The tab's node_list uses the same node array reader that each stage uses for its own
		// node_list.
		ParseStructArray_SSvQuestTreeMapNode(dictionary, "node_list", ref target.node_list, ref stringBuilder);
	}

	/// <summary>
	/// Reads a single tab under stName. When present, the tab's stage array and node list are built
	/// in the same call.
	/// </summary>
	public static void ParseStruct_SSvQuestTreeMapTab(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuestTreeMapTab target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvQuestTreeMapTab();
			System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvQuestTreeMapTab_Core(dict,ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads a list of tabs. Each tab builds its own stages and node list, so one list of tabs can
	/// fill a nested structure several levels deep.
	/// </summary>
	public static void ParseStructArray_SSvQuestTreeMapTab(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuestTreeMapTab[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvQuestTreeMapTab[list.Count];
			int cnt = 0;
			foreach(System.Object obj in list)
			{
				target[cnt] = new SSvQuestTreeMapTab();
				System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
				ParseStruct_SSvQuestTreeMapTab_Core(dict,ref target[cnt], ref stringBuilder);
				++cnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Jagged version for tabs: each row of tabs is allocated with its own length before its tabs
	/// are parsed.
	/// </summary>
	public static void ParseStructArrayArray_SSvQuestTreeMapTab(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuestTreeMapTab[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			System.Collections.Generic.List<System.Object> list2 = (System.Collections.Generic.List<System.Object>)dictionary[stName];
			target = new SSvQuestTreeMapTab[list2.Count][];
			int cnt2 = 0;
			foreach(System.Collections.Generic.List<System.Object> list in list2)
			{
				target[cnt2] = new SSvQuestTreeMapTab[list.Count];
				int cnt = 0;
				foreach(System.Object obj in list)
				{
					target[cnt2][cnt] = new SSvQuestTreeMapTab();
					System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)obj;
					ParseStruct_SSvQuestTreeMapTab_Core(dict,ref target[cnt2][cnt], ref stringBuilder);
					++cnt;
				}
				++cnt2;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Fills one stage: the stage number as an int, then its node_list through the node array
	/// reader. A missing node_list key logs "convert error node_list" and leaves the field as the
	/// new stage had it.
	/// </summary>
	private static void ParseStruct_SSvQuestTreeMapStage_Core(System.Collections.Generic.Dictionary<string,object> dictionary, ref SSvQuestTreeMapStage target, ref System.Text.StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "stage", ref target.stage, ref stringBuilder);
		ParseStructArray_SSvQuestTreeMapNode(dictionary, "node_list", ref target.node_list, ref stringBuilder);
	}

	/// <summary>
	/// Reads a single stage under stName. The tab reader does not use this; it goes through the
	/// stage array reader.
	/// </summary>
	public static void ParseStruct_SSvQuestTreeMapStage(System.Collections.Generic.Dictionary<string,object> dictionary,string stName, ref SSvQuestTreeMapStage target, ref System.Text.StringBuilder stringBuilder)
	{
		if(dictionary.ContainsKey(stName))
		{
			target = new SSvQuestTreeMapStage();
			System.Collections.Generic.Dictionary<string,object> dict = (System.Collections.Generic.Dictionary<string,object>)dictionary[stName];
			ParseStruct_SSvQuestTreeMapStage_Core(dict,ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
};
