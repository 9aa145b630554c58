/*
 * Converts already-decoded server data, held as nested Dictionary<string, object> and List<object>
 * values, into the quick-battle, bingo, board and supporter types. Each type has a private _Core
 * method that reads its named keys through ParseInt, ParseLong, ParseString or a nested struct
 * parser. Public wrappers find a key and build a single value, a flat array or a jagged array of
 * that type, passing each element's dictionary to the core. Composite cores reuse these wrappers,
 * so a team pulls in its players and a bingo sheet pulls in its prizes and masses. One
 * caller-owned StringBuilder is passed through every call and collects a "convert error" line for
 * each absent key.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public partial class ServerResponseParseHelper
{
    //---------------------------------------------
	//---------------------------------------------
	//---------------------------------------------
	// struct SSvBattleQuickRule
	public static void ParseStruct_SSvBattleQuickRule(Dictionary<string, object> dictionary, string stName, ref SSvBattleQuickRule target, ref StringBuilder stringBuilder)
	{
		// The key check comes first, so an absent key only appends a line and leaves target
		// exactly as the caller passed it. A present value must be a Dictionary<string, object>,
		// or the cast two lines down throws InvalidCastException.
		if (dictionary.ContainsKey(stName))
		{
			// A fresh instance is made before the core fills it, so any field the core does not
			// set keeps what the parameterless constructor gives it, not a value left from an
			// earlier parse into the same variable.
			target = new SSvBattleQuickRule();
			Dictionary<string, object> stDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvBattleQuickRule_Core(stDict, ref target, ref stringBuilder);
		}
		else
		{
			// The line is the key name after "convert error ". For example, a missing "rule" key
			// appends "convert error rule", so the builder ends up listing each key that was
			// absent at this level.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArray_SSvBattleQuickRule(Dictionary<string, object> dictionary, string stName, ref SSvBattleQuickRule[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// If the key maps to null, the cast gives null and array.Count on the next line throws
			// NullReferenceException. A value that is not a List<object> throws
			// InvalidCastException instead.
			List<object> array = (List<object>)dictionary[stName];
			// Target is replaced by a new array sized to the list, so any array it held before is
			// dropped, not merged. An empty list gives a zero-length array, not null.
			target = new SSvBattleQuickRule[array.Count];
			
			// i follows the foreach position, and List enumerates in index order, so list element
			// k lands in target[k]. For example, a list of three dictionaries fills target[0],
			// target[1] and target[2].
			int i = 0;
			foreach (object obj in array)
			{
				// Each slot gets its own new instance before the core runs, so the core always
				// writes into a freshly built value at that position.
				target[i] = new SSvBattleQuickRule();
				
				// Every list element must be a Dictionary<string, object>. If one is not, the cast
				// throws partway through, and target is left as the new array with only the
				// earlier slots filled.
				Dictionary<string, object> stDict = (Dictionary<string, object>)obj;
				// Passing target[i] by ref lets the core write straight into the array slot.
				// Anything the field parsers append for each element goes to the same builder, in
				// element order.
				ParseStruct_SSvBattleQuickRule_Core(stDict, ref target[i], ref stringBuilder);
				
				++i;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArrayArray_SSvBattleQuickRule(Dictionary<string, object> dictionary, string stName, ref SSvBattleQuickRule[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array1 = (List<object>)dictionary[stName];
			// The outer array is sized from the outer list and assigned to target before any inner
			// list is read. So if a later element fails, target already holds a partly filled
			// jagged array.
			target = new SSvBattleQuickRule[array1.Count][];
			
			int index1 = 0;
			foreach (object obj1 in array1)
			{
				// Each outer element must itself be a List<object>. A dictionary or a scalar here
				// throws InvalidCastException and stops the whole parse.
				List<object> array = (List<object>)obj1;
				// Each inner array is sized from its own list. For example, [[a,b],[c]] gives
				// target[0] a length of 2 and target[1] a length of 1, and an empty inner list
				// gives a zero-length row.
				target[index1] = new SSvBattleQuickRule[array.Count];

				// index2 restarts at zero for each inner list, while index1 moves up once only
				// after every element of that inner list has been parsed.
				int index2 = 0;
				foreach (object obj2 in array)
				{
					target[index1][index2] = new SSvBattleQuickRule();
					
					Dictionary<string, object> stDict = (Dictionary<string, object>)obj2;
					// Each leaf goes through the same core as the single and flat forms, so all
					// three shapes fill the fields the same way.
					ParseStruct_SSvBattleQuickRule_Core(stDict, ref target[index1][index2], ref stringBuilder);
					
					++index2;
				}
				
				++index1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads the seven scalar fields of one player entry, in the order shown; user_name is the only
	/// one read as a string. The call order sets the order of any lines these parsers add to the
	/// builder.
	/// </summary>
	private static void ParseStruct_SSvBattleQuickPersonal_Core(Dictionary<string, object> dictionary, ref SSvBattleQuickPersonal target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "user_id", ref target.user_id, ref stringBuilder);
		ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
		ParseInt(dictionary, "user_icon", ref target.user_icon, ref stringBuilder);
		ParseInt(dictionary, "rank", ref target.rank, ref stringBuilder);
		ParseInt(dictionary, "win_num", ref target.win_num, ref stringBuilder);
		ParseInt(dictionary, "lose_num", ref target.lose_num, ref stringBuilder);
		ParseInt(dictionary, "draw_num", ref target.draw_num, ref stringBuilder);
	}
	//---------------------------------------------
	// struct SSvBattleQuickPersonal
	public static void ParseStruct_SSvBattleQuickPersonal(Dictionary<string, object> dictionary, string stName, ref SSvBattleQuickPersonal target, ref StringBuilder stringBuilder)
	{
		// Same single-value pattern as the rule wrapper: an absent key appends one error line and
		// leaves target unchanged.
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvBattleQuickPersonal();
			Dictionary<string, object> stDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvBattleQuickPersonal_Core(stDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArray_SSvBattleQuickPersonal(Dictionary<string, object> dictionary, string stName, ref SSvBattleQuickPersonal[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// A null or non-list value under this key throws here, before target is touched, so
			// the caller's earlier array survives that failure.
			List<object> array = (List<object>)dictionary[stName];
			// A new array replaces the old one. A list of four player dictionaries gives a
			// four-element array, filled in list order.
			target = new SSvBattleQuickPersonal[array.Count];
			
			int i = 0;
			foreach (object obj in array)
			{
				target[i] = new SSvBattleQuickPersonal();
				
				Dictionary<string, object> stDict = (Dictionary<string, object>)obj;
				// The same personal core is used for each element, and also by the team core
				// through this very method when it reads player_list.
				ParseStruct_SSvBattleQuickPersonal_Core(stDict, ref target[i], ref stringBuilder);
				
				++i;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArrayArray_SSvBattleQuickPersonal(Dictionary<string, object> dictionary, string stName, ref SSvBattleQuickPersonal[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array1 = (List<object>)dictionary[stName];
			// Jagged form: the outer length comes from the outer list, and each row is sized later
			// from its own list.
			target = new SSvBattleQuickPersonal[array1.Count][];
			
			int index1 = 0;
			foreach (object obj1 in array1)
			{
				// Inner elements must be lists; the cast throws otherwise, and target then holds
				// only the rows built so far.
				List<object> array = (List<object>)obj1;
				target[index1] = new SSvBattleQuickPersonal[array.Count];

				int index2 = 0;
				foreach (object obj2 in array)
				{
					target[index1][index2] = new SSvBattleQuickPersonal();
					
					Dictionary<string, object> stDict = (Dictionary<string, object>)obj2;
					ParseStruct_SSvBattleQuickPersonal_Core(stDict, ref target[index1][index2], ref stringBuilder);
					
					++index2;
				}
				
				++index1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A team pairs a scalar side with a nested player array. player_list goes through
	/// ParseStructArray_SSvBattleQuickPersonal, so it is rebuilt from this team's own dictionary.
	/// If that key is missing, "convert error player_list" is appended and the field stays as the
	/// new team instance had it.
	/// </summary>
	private static void ParseStruct_SSvBattleQuickTeam_Core(Dictionary<string, object> dictionary, ref SSvBattleQuickTeam target, ref StringBuilder stringBuilder)
	{
		// side is read before the player list, so any line about side comes before any line the
		// player parsing adds.
		ParseInt(dictionary, "side", ref target.side, ref stringBuilder);
		ParseStructArray_SSvBattleQuickPersonal(dictionary, "player_list", ref target.player_list, ref stringBuilder);
	}
	//---------------------------------------------
	// struct SSvBattleQuickTeam
	public static void ParseStruct_SSvBattleQuickTeam(Dictionary<string, object> dictionary, string stName, ref SSvBattleQuickTeam target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// A new team instance is made first, so player_list starts from the constructor's
			// value and not from a team parsed earlier.
			target = new SSvBattleQuickTeam();
			Dictionary<string, object> stDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvBattleQuickTeam_Core(stDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArray_SSvBattleQuickTeam(Dictionary<string, object> dictionary, string stName, ref SSvBattleQuickTeam[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array = (List<object>)dictionary[stName];
			target = new SSvBattleQuickTeam[array.Count];
			
			int i = 0;
			foreach (object obj in array)
			{
				target[i] = new SSvBattleQuickTeam();
				
				Dictionary<string, object> stDict = (Dictionary<string, object>)obj;
				// Team parsing recurses into player parsing. For example, two teams with three
				// players each run the team core twice and the personal core six times, all into
				// one builder.
				ParseStruct_SSvBattleQuickTeam_Core(stDict, ref target[i], ref stringBuilder);
				
				++i;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArrayArray_SSvBattleQuickTeam(Dictionary<string, object> dictionary, string stName, ref SSvBattleQuickTeam[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array1 = (List<object>)dictionary[stName];
			// The outer length follows the list of team groups; each row below gets its own
			// length.
			target = new SSvBattleQuickTeam[array1.Count][];
			
			int index1 = 0;
			foreach (object obj1 in array1)
			{
				List<object> array = (List<object>)obj1;
				target[index1] = new SSvBattleQuickTeam[array.Count];

				int index2 = 0;
				foreach (object obj2 in array)
				{
					target[index1][index2] = new SSvBattleQuickTeam();
					
					Dictionary<string, object> stDict = (Dictionary<string, object>)obj2;
					// Each leaf team still builds its own player array, so the jagged form nests
					// three levels deep: rows, teams, then players.
					ParseStruct_SSvBattleQuickTeam_Core(stDict, ref target[index1][index2], ref stringBuilder);
					
					++index2;
				}
				
				++index1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Combines a nested banner, a 64-bit counter and several strings. daily_point, matching_range
	/// and matching_rank are read with ParseString, so callers get them as text, not numbers.
	/// </summary>
	private static void ParseStruct_SSvBattleQuickInfo_Core(Dictionary<string, object> dictionary, ref SSvBattleQuickInfo target, ref StringBuilder stringBuilder)
	{
		// The banner sits under "banner" as one nested object and is parsed by
		// ParseStruct_SSvCommonBanner with this info dictionary as its parent. An absent "banner"
		// key follows that method's own handling.
		ParseStruct_SSvCommonBanner(dictionary, "banner", ref target.banner, ref stringBuilder);
		ParseString(dictionary, "daily_point", ref target.daily_point, ref stringBuilder);
		// daily_point_surplus_sec is the only field here read with ParseLong; the rest are ints or
		// strings.
		ParseLong(dictionary, "daily_point_surplus_sec", ref target.daily_point_surplus_sec, ref stringBuilder);
		ParseString(dictionary, "matching_range", ref target.matching_range, ref stringBuilder);
		ParseString(dictionary, "matching_rank", ref target.matching_rank, ref stringBuilder);
		// is_check and is_reload are read as ints, not bools, so callers compare them against
		// integer values.
		ParseInt(dictionary, "is_check", ref target.is_check, ref stringBuilder);
		ParseInt(dictionary, "is_reload", ref target.is_reload, ref stringBuilder);
		ParseString(dictionary, "caution", ref target.caution, ref stringBuilder);
	}
	//---------------------------------------------
	// struct SSvBattleQuickInfo
	public static void ParseStruct_SSvBattleQuickInfo(Dictionary<string, object> dictionary, string stName, ref SSvBattleQuickInfo target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// A new info instance means the banner and every text field start from constructor
			// values before this dictionary is read.
			target = new SSvBattleQuickInfo();
			Dictionary<string, object> stDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvBattleQuickInfo_Core(stDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArray_SSvBattleQuickInfo(Dictionary<string, object> dictionary, string stName, ref SSvBattleQuickInfo[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array = (List<object>)dictionary[stName];
			// One info entry is made per list element; an empty list gives an empty array.
			target = new SSvBattleQuickInfo[array.Count];
			
			int i = 0;
			foreach (object obj in array)
			{
				target[i] = new SSvBattleQuickInfo();
				
				Dictionary<string, object> stDict = (Dictionary<string, object>)obj;
				ParseStruct_SSvBattleQuickInfo_Core(stDict, ref target[i], ref stringBuilder);
				
				++i;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArrayArray_SSvBattleQuickInfo(Dictionary<string, object> dictionary, string stName, ref SSvBattleQuickInfo[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array1 = (List<object>)dictionary[stName];
			// Jagged info arrays follow the same shape rules: each row's length is taken from its
			// own inner list.
			target = new SSvBattleQuickInfo[array1.Count][];
			
			int index1 = 0;
			foreach (object obj1 in array1)
			{
				List<object> array = (List<object>)obj1;
				target[index1] = new SSvBattleQuickInfo[array.Count];

				int index2 = 0;
				foreach (object obj2 in array)
				{
					target[index1][index2] = new SSvBattleQuickInfo();
					
					Dictionary<string, object> stDict = (Dictionary<string, object>)obj2;
					ParseStruct_SSvBattleQuickInfo_Core(stDict, ref target[index1][index2], ref stringBuilder);
					
					++index2;
				}
				
				++index1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads one prize: five ints followed by prize_name as a string. There is no nesting, so each
	/// prize parse touches only its own dictionary's keys.
	/// </summary>
	private static void ParseStruct_SSvBattleBingoPrize_Core(Dictionary<string, object> dictionary, ref SSvBattleBingoPrize target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "prize_line_type", ref target.prize_line_type, ref stringBuilder);
		ParseInt(dictionary, "prize_id", ref target.prize_id, ref stringBuilder);
		ParseInt(dictionary, "button_type", ref target.button_type, ref stringBuilder);
		ParseInt(dictionary, "prize_type", ref target.prize_type, ref stringBuilder);
		ParseInt(dictionary, "prize_num", ref target.prize_num, ref stringBuilder);
		ParseString(dictionary, "prize_name", ref target.prize_name, ref stringBuilder);
	}
	//---------------------------------------------
	// struct SSvBattleBingoPrize
	public static void ParseStruct_SSvBattleBingoPrize(Dictionary<string, object> dictionary, string stName, ref SSvBattleBingoPrize target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// Fresh prize instance; an absent key leaves the caller's prize untouched and appends
			// one line.
			target = new SSvBattleBingoPrize();
			Dictionary<string, object> stDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvBattleBingoPrize_Core(stDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArray_SSvBattleBingoPrize(Dictionary<string, object> dictionary, string stName, ref SSvBattleBingoPrize[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array = (List<object>)dictionary[stName];
			// The sheet core calls this method with "bingo_sheet_prize_list", so each sheet gets a
			// new prize array sized to its own list.
			target = new SSvBattleBingoPrize[array.Count];
			
			int i = 0;
			foreach (object obj in array)
			{
				target[i] = new SSvBattleBingoPrize();
				
				Dictionary<string, object> stDict = (Dictionary<string, object>)obj;
				// Prizes are stored in list order; nothing here sorts them by prize_line_type or
				// prize_id.
				ParseStruct_SSvBattleBingoPrize_Core(stDict, ref target[i], ref stringBuilder);
				
				++i;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArrayArray_SSvBattleBingoPrize(Dictionary<string, object> dictionary, string stName, ref SSvBattleBingoPrize[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array1 = (List<object>)dictionary[stName];
			// Jagged prize arrays are built row by row; rows may have different lengths.
			target = new SSvBattleBingoPrize[array1.Count][];
			
			int index1 = 0;
			foreach (object obj1 in array1)
			{
				List<object> array = (List<object>)obj1;
				target[index1] = new SSvBattleBingoPrize[array.Count];

				int index2 = 0;
				foreach (object obj2 in array)
				{
					target[index1][index2] = new SSvBattleBingoPrize();
					
					Dictionary<string, object> stDict = (Dictionary<string, object>)obj2;
					ParseStruct_SSvBattleBingoPrize_Core(stDict, ref target[index1][index2], ref stringBuilder);
					
					++index2;
				}
				
				++index1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// A single mass has three fields. quest_id goes through ParseLong, unlike the two int fields
	/// read before it.
	/// </summary>
	private static void ParseStruct_SSvBattleBingoMass_Core(Dictionary<string, object> dictionary, ref SSvBattleBingoMass target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "complete_flg", ref target.complete_flg, ref stringBuilder);
		// bingo_mass_pos is copied as given; nothing here checks its range or that positions are
		// unique.
		ParseInt(dictionary, "bingo_mass_pos", ref target.bingo_mass_pos, ref stringBuilder);
		ParseLong(dictionary, "quest_id", ref target.quest_id, ref stringBuilder);
	}
	//---------------------------------------------
	// struct SSvBattleBingoMass
	public static void ParseStruct_SSvBattleBingoMass(Dictionary<string, object> dictionary, string stName, ref SSvBattleBingoMass target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			target = new SSvBattleBingoMass();
			Dictionary<string, object> stDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvBattleBingoMass_Core(stDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArray_SSvBattleBingoMass(Dictionary<string, object> dictionary, string stName, ref SSvBattleBingoMass[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array = (List<object>)dictionary[stName];
			// The sheet core calls this with "bingo_sheet_mass_list". For example, a sheet whose
			// list holds 9 mass dictionaries gets a 9-element array, in list order, whatever the
			// bingo_mass_pos values are.
			target = new SSvBattleBingoMass[array.Count];
			
			int i = 0;
			foreach (object obj in array)
			{
				target[i] = new SSvBattleBingoMass();
				
				Dictionary<string, object> stDict = (Dictionary<string, object>)obj;
				// Each mass is filled in place through the ref to its slot.
				ParseStruct_SSvBattleBingoMass_Core(stDict, ref target[i], ref stringBuilder);
				
				++i;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArrayArray_SSvBattleBingoMass(Dictionary<string, object> dictionary, string stName, ref SSvBattleBingoMass[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array1 = (List<object>)dictionary[stName];
			// Jagged mass arrays: the outer length follows the outer list, and each row follows
			// its own inner list.
			target = new SSvBattleBingoMass[array1.Count][];
			
			int index1 = 0;
			foreach (object obj1 in array1)
			{
				List<object> array = (List<object>)obj1;
				target[index1] = new SSvBattleBingoMass[array.Count];

				int index2 = 0;
				foreach (object obj2 in array)
				{
					target[index1][index2] = new SSvBattleBingoMass();
					
					Dictionary<string, object> stDict = (Dictionary<string, object>)obj2;
					ParseStruct_SSvBattleBingoMass_Core(stDict, ref target[index1][index2], ref stringBuilder);
					
					++index2;
				}
				
				++index1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Builds a sheet from ints placed before and after two nested arrays: prizes through
	/// ParseStructArray_SSvBattleBingoPrize and masses through ParseStructArray_SSvBattleBingoMass.
	/// Both arrays are rebuilt from this sheet's dictionary, and a missing list key appends its own
	/// "convert error" line without stopping the later fields.
	/// </summary>
	private static void ParseStruct_SSvBattleBingoSheet_Core(Dictionary<string, object> dictionary, ref SSvBattleBingoSheet target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "bingo_sheet_type", ref target.bingo_sheet_type, ref stringBuilder);
		// The prize list is parsed before the mass list, so any prize errors come before mass
		// errors in the builder.
		ParseStructArray_SSvBattleBingoPrize(dictionary, "bingo_sheet_prize_list", ref target.bingo_sheet_prize_list, ref stringBuilder);
		ParseStructArray_SSvBattleBingoMass(dictionary, "bingo_sheet_mass_list", ref target.bingo_sheet_mass_list, ref stringBuilder);
		ParseInt(dictionary, "bingo_sheet_id", ref target.bingo_sheet_id, ref stringBuilder);
		ParseInt(dictionary, "bingo_sheet_lv", ref target.bingo_sheet_lv, ref stringBuilder);
	}
	//---------------------------------------------
	// struct SSvBattleBingoSheet
	public static void ParseStruct_SSvBattleBingoSheet(Dictionary<string, object> dictionary, string stName, ref SSvBattleBingoSheet target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// A new sheet instance is made, so both nested arrays start from constructor values
			// until their keys are found.
			target = new SSvBattleBingoSheet();
			Dictionary<string, object> stDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvBattleBingoSheet_Core(stDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArray_SSvBattleBingoSheet(Dictionary<string, object> dictionary, string stName, ref SSvBattleBingoSheet[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array = (List<object>)dictionary[stName];
			target = new SSvBattleBingoSheet[array.Count];
			
			int i = 0;
			foreach (object obj in array)
			{
				target[i] = new SSvBattleBingoSheet();
				
				Dictionary<string, object> stDict = (Dictionary<string, object>)obj;
				// Each sheet runs the prize and mass array parsers in turn, so one bad nested
				// element throws and stops every later sheet in this list.
				ParseStruct_SSvBattleBingoSheet_Core(stDict, ref target[i], ref stringBuilder);
				
				++i;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArrayArray_SSvBattleBingoSheet(Dictionary<string, object> dictionary, string stName, ref SSvBattleBingoSheet[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array1 = (List<object>)dictionary[stName];
			// Jagged sheet arrays: row lengths come from each inner list, and each sheet nests
			// prize and mass arrays inside.
			target = new SSvBattleBingoSheet[array1.Count][];
			
			int index1 = 0;
			foreach (object obj1 in array1)
			{
				List<object> array = (List<object>)obj1;
				target[index1] = new SSvBattleBingoSheet[array.Count];

				int index2 = 0;
				foreach (object obj2 in array)
				{
					target[index1][index2] = new SSvBattleBingoSheet();
					
					Dictionary<string, object> stDict = (Dictionary<string, object>)obj2;
					ParseStruct_SSvBattleBingoSheet_Core(stDict, ref target[index1][index2], ref stringBuilder);
					
					++index2;
				}
				
				++index1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads one board thread. create_tm and update_tm use ParseLong, while timestamp_update is
	/// read as a string from its own key; none of these values is derived from another here.
	/// </summary>
	private static void ParseStruct_SSvBoardThread_Core(Dictionary<string, object> dictionary, ref SSvBoardThread target, ref StringBuilder stringBuilder)
	{
		ParseLong(dictionary, "create_tm", ref target.create_tm, ref stringBuilder);
		ParseLong(dictionary, "update_tm", ref target.update_tm, ref stringBuilder);
		ParseInt(dictionary, "del_enable_flg", ref target.del_enable_flg, ref stringBuilder);
		ParseString(dictionary, "subject", ref target.subject, ref stringBuilder);
		ParseString(dictionary, "update_user_name", ref target.update_user_name, ref stringBuilder);
		// response_num is copied as sent; this code does not check it against any message list.
		ParseInt(dictionary, "response_num", ref target.response_num, ref stringBuilder);
		ParseString(dictionary, "timestamp_update", ref target.timestamp_update, ref stringBuilder);
		ParseInt(dictionary, "thread_id", ref target.thread_id, ref stringBuilder);
		ParseInt(dictionary, "open_flg", ref target.open_flg, ref stringBuilder);
		ParseString(dictionary, "create_user_name", ref target.create_user_name, ref stringBuilder);
	}
	//---------------------------------------------
	// struct SSvBoardThread
	public static void ParseStruct_SSvBoardThread(Dictionary<string, object> dictionary, string stName, ref SSvBoardThread target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// A new thread instance is made first, so a missing field keeps its constructor value.
			target = new SSvBoardThread();
			Dictionary<string, object> stDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvBoardThread_Core(stDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArray_SSvBoardThread(Dictionary<string, object> dictionary, string stName, ref SSvBoardThread[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array = (List<object>)dictionary[stName];
			// A list of thread dictionaries becomes an array of the same length and order; an
			// empty list gives zero threads, not null.
			target = new SSvBoardThread[array.Count];
			
			int i = 0;
			foreach (object obj in array)
			{
				target[i] = new SSvBoardThread();
				
				Dictionary<string, object> stDict = (Dictionary<string, object>)obj;
				ParseStruct_SSvBoardThread_Core(stDict, ref target[i], ref stringBuilder);
				
				++i;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArrayArray_SSvBoardThread(Dictionary<string, object> dictionary, string stName, ref SSvBoardThread[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array1 = (List<object>)dictionary[stName];
			// Jagged thread arrays are built row by row, with each row's length taken from its own
			// list.
			target = new SSvBoardThread[array1.Count][];
			
			int index1 = 0;
			foreach (object obj1 in array1)
			{
				List<object> array = (List<object>)obj1;
				target[index1] = new SSvBoardThread[array.Count];

				int index2 = 0;
				foreach (object obj2 in array)
				{
					target[index1][index2] = new SSvBoardThread();
					
					Dictionary<string, object> stDict = (Dictionary<string, object>)obj2;
					ParseStruct_SSvBoardThread_Core(stDict, ref target[index1][index2], ref stringBuilder);
					
					++index2;
				}
				
				++index1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads one board message. create_user_id is read as a string here, while the player entry's
	/// user_id is read as an int, so comparing the two needs a conversion.
	/// </summary>
	private static void ParseStruct_SSvBoardMessage_Core(Dictionary<string, object> dictionary, ref SSvBoardMessage target, ref StringBuilder stringBuilder)
	{
		ParseLong(dictionary, "create_tm", ref target.create_tm, ref stringBuilder);
		ParseInt(dictionary, "del_enable_flg", ref target.del_enable_flg, ref stringBuilder);
		ParseString(dictionary, "timestamp_create", ref target.timestamp_create, ref stringBuilder);
		// msg_id, msg_num and msg_no are three separate int keys; each is read from its own key
		// and none is computed from another.
		ParseInt(dictionary, "msg_id", ref target.msg_id, ref stringBuilder);
		ParseInt(dictionary, "msg_num", ref target.msg_num, ref stringBuilder);
		ParseInt(dictionary, "msg_no", ref target.msg_no, ref stringBuilder);
		ParseString(dictionary, "body", ref target.body, ref stringBuilder);
		ParseString(dictionary, "create_user_id", ref target.create_user_id, ref stringBuilder);
		ParseString(dictionary, "create_user_name", ref target.create_user_name, ref stringBuilder);
	}
	//---------------------------------------------
	// struct SSvBoardMessage
	public static void ParseStruct_SSvBoardMessage(Dictionary<string, object> dictionary, string stName, ref SSvBoardMessage target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// A fresh message instance, filled from the nested dictionary under stName.
			target = new SSvBoardMessage();
			Dictionary<string, object> stDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvBoardMessage_Core(stDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArray_SSvBoardMessage(Dictionary<string, object> dictionary, string stName, ref SSvBoardMessage[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array = (List<object>)dictionary[stName];
			// The message array length equals the list count, and the order follows the list.
			target = new SSvBoardMessage[array.Count];
			
			int i = 0;
			foreach (object obj in array)
			{
				target[i] = new SSvBoardMessage();
				
				Dictionary<string, object> stDict = (Dictionary<string, object>)obj;
				ParseStruct_SSvBoardMessage_Core(stDict, ref target[i], ref stringBuilder);
				
				++i;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArrayArray_SSvBoardMessage(Dictionary<string, object> dictionary, string stName, ref SSvBoardMessage[][] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array1 = (List<object>)dictionary[stName];
			// Jagged message arrays: the outer list gives the row count, and each row has its own
			// length.
			target = new SSvBoardMessage[array1.Count][];
			
			int index1 = 0;
			foreach (object obj1 in array1)
			{
				List<object> array = (List<object>)obj1;
				target[index1] = new SSvBoardMessage[array.Count];

				int index2 = 0;
				foreach (object obj2 in array)
				{
					target[index1][index2] = new SSvBoardMessage();
					
					Dictionary<string, object> stDict = (Dictionary<string, object>)obj2;
					ParseStruct_SSvBoardMessage_Core(stDict, ref target[index1][index2], ref stringBuilder);
					
					++index2;
				}
				
				++index1;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}

	/// <summary>
	/// Reads nine supporter fields, including the nested skill array that
	/// ParseStructArray_SSvSupporterBaseDataSkill rebuilds from the "skill" list. sell_price,
	/// sell_ncoin, sell_rcoin and effect_posmask are separate ints read in the order shown.
	/// </summary>
	private static void ParseStruct_SSvSupporterBaseData_Core(Dictionary<string, object> dictionary, ref SSvSupporterBaseData target, ref StringBuilder stringBuilder)
	{
		ParseInt(dictionary, "id", ref target.id, ref stringBuilder);
		ParseString(dictionary, "name", ref target.name, ref stringBuilder);
		ParseInt(dictionary, "rarity", ref target.rarity, ref stringBuilder);
		ParseInt(dictionary, "color", ref target.color, ref stringBuilder);
		ParseInt(dictionary, "sell_price", ref target.sell_price, ref stringBuilder);
		// skill is parsed in the middle of the scalar reads, so its error lines fall between those
		// for sell_price and sell_ncoin.
		ParseStructArray_SSvSupporterBaseDataSkill(dictionary, "skill", ref target.skill, ref stringBuilder);
		ParseInt(dictionary, "sell_ncoin", ref target.sell_ncoin, ref stringBuilder);
		ParseInt(dictionary, "sell_rcoin", ref target.sell_rcoin, ref stringBuilder);
		ParseInt(dictionary, "effect_posmask", ref target.effect_posmask, ref stringBuilder);
	}
	//---------------------------------------------
	// struct SSvSupporterBaseData
	public static void ParseStruct_SSvSupporterBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSupporterBaseData target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			// A new supporter instance is made first, so skill starts from the constructor's value
			// if its key is missing.
			target = new SSvSupporterBaseData();
			Dictionary<string, object> stDict = (Dictionary<string, object>)dictionary[stName];
			ParseStruct_SSvSupporterBaseData_Core(stDict, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	
	public static void ParseStructArray_SSvSupporterBaseData(Dictionary<string, object> dictionary, string stName, ref SSvSupporterBaseData[] target, ref StringBuilder stringBuilder)
	{
		if (dictionary.ContainsKey(stName))
		{
			List<object> array = (List<object>)dictionary[stName];
			// Each list element becomes one supporter, in list order; a null value under the key
			// throws NullReferenceException at array.Count.
			target = new SSvSupporterBaseData[array.Count];
			
			int i = 0;
			foreach (object obj in array)
			{
				target[i] = new SSvSupporterBaseData();
				
				Dictionary<string, object> stDict = (Dictionary<string, object>)obj;
				// Every supporter runs the core, and with it the nested skill array parse, all
				// into the same builder.
				ParseStruct_SSvSupporterBaseData_Core(stDict, ref target[i], ref stringBuilder);
				
				++i;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
}
