public partial class ServerResponseParseHelper
{
	/// <summary>
	/// Builds a jagged array of SSvSupporterBaseData from a list of lists stored under stName,
	/// handing each inner entry's key/value map to ParseStruct_SSvSupporterBaseData_Core. The outer
	/// and inner lengths copy the list counts. For example, [[{...},{...}],[]] yields target.Length
	/// 2, target[0].Length 2 and target[1] as a zero-length array rather than null.
	/// </summary>
	public static void ParseStructArrayArray_SSvSupporterBaseData( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvSupporterBaseData[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		// A missing key leaves the caller's target exactly as it was and only logs. A present key
		// holding an empty list replaces target with an empty array.
		if( dictionary.ContainsKey( stName ))
		{
			// The cast is explicit, so a value of any other type throws InvalidCastException. A
			// null value passes the cast but then fails on lst.Count with a
			// NullReferenceException.
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			// target is a ref parameter, so the caller's variable points at this new array at
			// once. If a later cast throws, the caller is left holding a partly filled array whose
			// unreached slots keep their default values.
			target = new SSvSupporterBaseData[lst.Count][];
			int iCnt =0;
			// Typing the loop variable as List<object> makes foreach cast each outer element. An
			// outer entry that is a bare map or a scalar therefore throws here instead of being
			// skipped.
			foreach( System.Collections.Generic.List<object> elem in lst)
			{
				// The list is enumerated rather than indexed, so iCnt and iCnt2 track the write
				// position alongside foreach. They reach lst.Count and elem.Count exactly when
				// their loops finish, so no slot is written twice or skipped.
				target[iCnt ] = new SSvSupporterBaseData[elem.Count];
				int iCnt2 = 0;
				foreach( object elem2 in elem)
				{
					// Each slot gets a newly constructed element before the core runs. The core
					// then writes its fields straight into that array slot through the ref
					// argument.
					target[iCnt][iCnt2] = new SSvSupporterBaseData();
					System.Collections.Generic.Dictionary<string, object> dctElem2 = (System.Collections.Generic.Dictionary<string, object>)( elem2 );
					// Every inner element shares the same stringBuilder, so conversion messages
					// from all rows collect in one log in input order.
					ParseStruct_SSvSupporterBaseData_Core( dctElem2, ref target[iCnt][iCnt2], ref stringBuilder);
					++iCnt2;
				}
				++iCnt;
			}
		}
		else
		{
			// The logged line is "convert error " followed by the key, for example "convert error
			// rooms". Nothing is thrown, so a caller must inspect the builder to notice that the
			// key was absent.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads the two integer fields of one skill entry from a map that has already been unwrapped.
	/// It does not look up a key itself, so each public wrapper below first fetches and casts the
	/// inner map and then calls this core.
	/// </summary>
	private static void		ParseStruct_SSvSupporterBaseDataSkill_Core( System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvSupporterBaseDataSkill target, ref System.Text.StringBuilder stringBuilder)
	{
		 ParseInt(dictionary, "id",  ref target.id, ref stringBuilder);
		 ParseInt(dictionary, "unlock_lv",  ref target.unlock_lv, ref stringBuilder);
	}
	/// <summary>
	/// Single-object form: reads the map nested under stName and fills target through the shared
	/// core. Example: with stName "skill" and input { "skill": { "id": 5, "unlock_lv": 10 } },
	/// target is reset and the core reads id and unlock_lv from the inner map.
	/// </summary>
	public static void ParseStruct_SSvSupporterBaseDataSkill( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvSupporterBaseDataSkill target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			// target is replaced before the cast on the next line. If the value under stName is
			// not a map, the cast throws after the caller's variable already holds a fresh,
			// unfilled object.
			target = new SSvSupporterBaseDataSkill();
			System.Collections.Generic.Dictionary<string, object> elem = (System.Collections.Generic.Dictionary<string, object>)( dictionary[ stName ] );
			ParseStruct_SSvSupporterBaseDataSkill_Core( elem, ref target, ref stringBuilder);
		}
		else
		{
			// The same missing-key rule as the other wrappers applies: no reset of target, one log
			// line, no exception.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// One-dimensional form: each list entry becomes one element, in list order, so an input list
	/// of three maps yields a three-element array.
	/// </summary>
	public static void ParseStructArray_SSvSupporterBaseDataSkill( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvSupporterBaseDataSkill[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			// The length is fixed from the count up front, and the loop writes every index from 0
			// to Count-1.
			target = new SSvSupporterBaseDataSkill[lst.Count];
			int iCnt =0;
			// Elements are typed object here and cast to a map inside the loop, unlike the jagged
			// form, where the outer cast happens in the foreach header itself.
			foreach( object elem in lst)
			{
				target[iCnt ] = new SSvSupporterBaseDataSkill();
				System.Collections.Generic.Dictionary<string, object>  dctElem = (System.Collections.Generic.Dictionary<string, object>)( elem );
				ParseStruct_SSvSupporterBaseDataSkill_Core( dctElem, ref target[iCnt], ref stringBuilder);
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged form for skill entries; it follows the same shape, error and partial-fill rules as
	/// the SSvSupporterBaseData jagged parser at the top.
	/// </summary>
	public static void ParseStructArrayArray_SSvSupporterBaseDataSkill( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvSupporterBaseDataSkill[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvSupporterBaseDataSkill[lst.Count][];
			int iCnt =0;
			foreach( System.Collections.Generic.List<object> elem in lst)
			{
				// Each row is sized from its own inner list, so rows may differ in length, for
				// example 3, 0 and 1.
				target[iCnt ] = new SSvSupporterBaseDataSkill[elem.Count];
				int iCnt2 = 0;
				foreach( object elem2 in elem)
				{
					target[iCnt][iCnt2] = new SSvSupporterBaseDataSkill();
					System.Collections.Generic.Dictionary<string, object> dctElem2 = (System.Collections.Generic.Dictionary<string, object>)( elem2 );
					ParseStruct_SSvSupporterBaseDataSkill_Core( dctElem2, ref target[iCnt][iCnt2], ref stringBuilder);
					++iCnt2;
				}
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads lv, now_exp and need_exp as three separate integers. Nothing here checks how now_exp
	/// relates to need_exp, so any such relation is left to whoever uses the result.
	/// </summary>
	private static void		ParseStruct_SSvSupporterExpBase_Core( System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvSupporterExpBase target, ref System.Text.StringBuilder stringBuilder)
	{
		 ParseInt(dictionary, "lv",  ref target.lv, ref stringBuilder);
		 ParseInt(dictionary, "now_exp",  ref target.now_exp, ref stringBuilder);
		 ParseInt(dictionary, "need_exp",  ref target.need_exp, ref stringBuilder);
	}
	/// <summary>
	/// Unwraps the map under stName and fills one SSvSupporterExpBase; on a missing key target
	/// stays as it was.
	/// </summary>
	public static void ParseStruct_SSvSupporterExpBase( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvSupporterExpBase target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			target = new SSvSupporterExpBase();
			System.Collections.Generic.Dictionary<string, object> elem = (System.Collections.Generic.Dictionary<string, object>)( dictionary[ stName ] );
			ParseStruct_SSvSupporterExpBase_Core( elem, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Array form for experience entries; an empty list gives a zero-length array.
	/// </summary>
	public static void ParseStructArray_SSvSupporterExpBase( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvSupporterExpBase[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvSupporterExpBase[lst.Count];
			int iCnt =0;
			foreach( object elem in lst)
			{
				// Each slot is constructed before its map is cast on the next line, so a bad
				// element still leaves a fresh object at that index.
				target[iCnt ] = new SSvSupporterExpBase();
				System.Collections.Generic.Dictionary<string, object>  dctElem = (System.Collections.Generic.Dictionary<string, object>)( elem );
				ParseStruct_SSvSupporterExpBase_Core( dctElem, ref target[iCnt], ref stringBuilder);
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged form for experience entries; each inner list becomes its own row.
	/// </summary>
	public static void ParseStructArrayArray_SSvSupporterExpBase( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvSupporterExpBase[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvSupporterExpBase[lst.Count][];
			int iCnt =0;
			foreach( System.Collections.Generic.List<object> elem in lst)
			{
				target[iCnt ] = new SSvSupporterExpBase[elem.Count];
				int iCnt2 = 0;
				foreach( object elem2 in elem)
				{
					target[iCnt][iCnt2] = new SSvSupporterExpBase();
					System.Collections.Generic.Dictionary<string, object> dctElem2 = (System.Collections.Generic.Dictionary<string, object>)( elem2 );
					ParseStruct_SSvSupporterExpBase_Core( dctElem2, ref target[iCnt][iCnt2], ref stringBuilder);
					++iCnt2;
				}
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Mixes ParseInt for id and type with ParseString for name and desc. Changing a field's type
	/// on SSvSupporterSkillBaseData means switching the helper used for it here as well.
	/// </summary>
	private static void		ParseStruct_SSvSupporterSkillBaseData_Core( System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvSupporterSkillBaseData target, ref System.Text.StringBuilder stringBuilder)
	{
		 ParseInt(dictionary, "id",  ref target.id, ref stringBuilder);
		 ParseString(dictionary, "name",  ref target.name, ref stringBuilder);
		 ParseString(dictionary, "desc",  ref target.desc, ref stringBuilder);
		 ParseInt(dictionary, "type",  ref target.type, ref stringBuilder);
	}
	/// <summary>
	/// Single-object wrapper for skill base data; it resets target only when the key is present.
	/// </summary>
	public static void ParseStruct_SSvSupporterSkillBaseData( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvSupporterSkillBaseData target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			target = new SSvSupporterSkillBaseData();
			System.Collections.Generic.Dictionary<string, object> elem = (System.Collections.Generic.Dictionary<string, object>)( dictionary[ stName ] );
			ParseStruct_SSvSupporterSkillBaseData_Core( elem, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Array form; element i of the result always comes from element i of the source list.
	/// </summary>
	public static void ParseStructArray_SSvSupporterSkillBaseData( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvSupporterSkillBaseData[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvSupporterSkillBaseData[lst.Count];
			int iCnt =0;
			foreach( object elem in lst)
			{
				target[iCnt ] = new SSvSupporterSkillBaseData();
				System.Collections.Generic.Dictionary<string, object>  dctElem = (System.Collections.Generic.Dictionary<string, object>)( elem );
				ParseStruct_SSvSupporterSkillBaseData_Core( dctElem, ref target[iCnt], ref stringBuilder);
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged form for skill base data, with the same row-by-row sizing as the other jagged
	/// parsers.
	/// </summary>
	public static void ParseStructArrayArray_SSvSupporterSkillBaseData( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvSupporterSkillBaseData[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvSupporterSkillBaseData[lst.Count][];
			int iCnt =0;
			foreach( System.Collections.Generic.List<object> elem in lst)
			{
				target[iCnt ] = new SSvSupporterSkillBaseData[elem.Count];
				int iCnt2 = 0;
				foreach( object elem2 in elem)
				{
					target[iCnt][iCnt2] = new SSvSupporterSkillBaseData();
					System.Collections.Generic.Dictionary<string, object> dctElem2 = (System.Collections.Generic.Dictionary<string, object>)( elem2 );
					ParseStruct_SSvSupporterSkillBaseData_Core( dctElem2, ref target[iCnt][iCnt2], ref stringBuilder);
					++iCnt2;
				}
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads chan and say as integers and cat and name as strings from one room map.
	/// </summary>
	private static void		ParseStruct_SSvChatRoom_Core( System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvChatRoom target, ref System.Text.StringBuilder stringBuilder)
	{
		 ParseInt(dictionary, "chan",  ref target.chan, ref stringBuilder);
		 ParseString(dictionary, "cat",  ref target.cat, ref stringBuilder);
		 ParseString(dictionary, "name",  ref target.name, ref stringBuilder);
		 ParseInt(dictionary, "say",  ref target.say, ref stringBuilder);
	}
	/// <summary>
	/// Single-room wrapper: it fetches the room map under stName and hands it to the core.
	/// </summary>
	public static void ParseStruct_SSvChatRoom( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvChatRoom target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			target = new SSvChatRoom();
			System.Collections.Generic.Dictionary<string, object> elem = (System.Collections.Generic.Dictionary<string, object>)( dictionary[ stName ] );
			ParseStruct_SSvChatRoom_Core( elem, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Room list parser; a list holding a non-map entry throws InvalidCastException when the loop
	/// reaches that entry, after the earlier slots are already filled.
	/// </summary>
	public static void ParseStructArray_SSvChatRoom( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvChatRoom[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvChatRoom[lst.Count];
			int iCnt =0;
			foreach( object elem in lst)
			{
				target[iCnt ] = new SSvChatRoom();
				System.Collections.Generic.Dictionary<string, object>  dctElem = (System.Collections.Generic.Dictionary<string, object>)( elem );
				ParseStruct_SSvChatRoom_Core( dctElem, ref target[iCnt], ref stringBuilder);
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged room parser; the outer cast sits in the foreach header, so an outer entry that is not
	/// itself a list fails immediately.
	/// </summary>
	public static void ParseStructArrayArray_SSvChatRoom( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvChatRoom[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvChatRoom[lst.Count][];
			int iCnt =0;
			foreach( System.Collections.Generic.List<object> elem in lst)
			{
				target[iCnt ] = new SSvChatRoom[elem.Count];
				int iCnt2 = 0;
				foreach( object elem2 in elem)
				{
					target[iCnt][iCnt2] = new SSvChatRoom();
					System.Collections.Generic.Dictionary<string, object> dctElem2 = (System.Collections.Generic.Dictionary<string, object>)( elem2 );
					ParseStruct_SSvChatRoom_Core( dctElem2, ref target[iCnt][iCnt2], ref stringBuilder);
					++iCnt2;
				}
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// uid is read with ParseLong into a 64-bit field, while world_id and user_id use ParseInt.
	/// Each helper must match the field type it writes through ref, so changing a field's type on
	/// SSvChatMessage means changing the helper used for it.
	/// </summary>
	private static void		ParseStruct_SSvChatMessage_Core( System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvChatMessage target, ref System.Text.StringBuilder stringBuilder)
	{
		 ParseLong(dictionary, "uid",  ref target.uid, ref stringBuilder);
		 ParseString(dictionary, "cat",  ref target.cat, ref stringBuilder);
		 ParseInt(dictionary, "world_id",  ref target.world_id, ref stringBuilder);
		 ParseInt(dictionary, "user_id",  ref target.user_id, ref stringBuilder);
		 ParseString(dictionary, "user",  ref target.user, ref stringBuilder);
		 ParseString(dictionary, "msg",  ref target.msg, ref stringBuilder);
		 // popup is read with ParseSbyte, a narrower type than the int fields around it.
		 ParseSbyte(dictionary, "popup",  ref target.popup, ref stringBuilder);
	}
	/// <summary>
	/// Single-message wrapper; target is replaced with a fresh message before the core reads any
	/// field.
	/// </summary>
	public static void ParseStruct_SSvChatMessage( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvChatMessage target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			target = new SSvChatMessage();
			System.Collections.Generic.Dictionary<string, object> elem = (System.Collections.Generic.Dictionary<string, object>)( dictionary[ stName ] );
			ParseStruct_SSvChatMessage_Core( elem, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Message list parser; messages keep the server's list order in the resulting array.
	/// </summary>
	public static void ParseStructArray_SSvChatMessage( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvChatMessage[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvChatMessage[lst.Count];
			int iCnt =0;
			foreach( object elem in lst)
			{
				target[iCnt ] = new SSvChatMessage();
				System.Collections.Generic.Dictionary<string, object>  dctElem = (System.Collections.Generic.Dictionary<string, object>)( elem );
				ParseStruct_SSvChatMessage_Core( dctElem, ref target[iCnt], ref stringBuilder);
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged message parser: one row per inner list, each row sized from that list's count.
	/// </summary>
	public static void ParseStructArrayArray_SSvChatMessage( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvChatMessage[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvChatMessage[lst.Count][];
			int iCnt =0;
			foreach( System.Collections.Generic.List<object> elem in lst)
			{
				target[iCnt ] = new SSvChatMessage[elem.Count];
				int iCnt2 = 0;
				foreach( object elem2 in elem)
				{
					target[iCnt][iCnt2] = new SSvChatMessage();
					System.Collections.Generic.Dictionary<string, object> dctElem2 = (System.Collections.Generic.Dictionary<string, object>)( elem2 );
					ParseStruct_SSvChatMessage_Core( dctElem2, ref target[iCnt][iCnt2], ref stringBuilder);
					++iCnt2;
				}
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads the group room's chan, title, user_num and password fields.
	/// </summary>
	private static void		ParseStruct_SSvChatGroupRoom_Core( System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvChatGroupRoom target, ref System.Text.StringBuilder stringBuilder)
	{
		 ParseInt(dictionary, "chan",  ref target.chan, ref stringBuilder);
		 ParseString(dictionary, "title",  ref target.title, ref stringBuilder);
		 ParseInt(dictionary, "user_num",  ref target.user_num, ref stringBuilder);
		 // password is parsed as an sbyte through ParseSbyte, not as a string.
		 ParseSbyte(dictionary, "password",  ref target.password, ref stringBuilder);
	}
	/// <summary>
	/// Single group-room wrapper; with a missing key it logs and leaves target untouched.
	/// </summary>
	public static void ParseStruct_SSvChatGroupRoom( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvChatGroupRoom target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			target = new SSvChatGroupRoom();
			System.Collections.Generic.Dictionary<string, object> elem = (System.Collections.Generic.Dictionary<string, object>)( dictionary[ stName ] );
			ParseStruct_SSvChatGroupRoom_Core( elem, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Group-room list parser; a list of length zero produces an empty array that the caller can
	/// still iterate.
	/// </summary>
	public static void ParseStructArray_SSvChatGroupRoom( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvChatGroupRoom[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvChatGroupRoom[lst.Count];
			int iCnt =0;
			foreach( object elem in lst)
			{
				target[iCnt ] = new SSvChatGroupRoom();
				System.Collections.Generic.Dictionary<string, object>  dctElem = (System.Collections.Generic.Dictionary<string, object>)( elem );
				ParseStruct_SSvChatGroupRoom_Core( dctElem, ref target[iCnt], ref stringBuilder);
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged group-room parser, following the same nested counters as the other jagged forms.
	/// </summary>
	public static void ParseStructArrayArray_SSvChatGroupRoom( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvChatGroupRoom[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvChatGroupRoom[lst.Count][];
			int iCnt =0;
			foreach( System.Collections.Generic.List<object> elem in lst)
			{
				target[iCnt ] = new SSvChatGroupRoom[elem.Count];
				int iCnt2 = 0;
				foreach( object elem2 in elem)
				{
					target[iCnt][iCnt2] = new SSvChatGroupRoom();
					System.Collections.Generic.Dictionary<string, object> dctElem2 = (System.Collections.Generic.Dictionary<string, object>)( elem2 );
					ParseStruct_SSvChatGroupRoom_Core( dctElem2, ref target[iCnt][iCnt2], ref stringBuilder);
					++iCnt2;
				}
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads the five integer energy fields now_cp, now_free, max_free, full_tm and recover_tm. No
	/// arithmetic or range check is done on them here.
	/// </summary>
	private static void		ParseStruct_SSvEventArenaListEnergy_Core( System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvEventArenaListEnergy target, ref System.Text.StringBuilder stringBuilder)
	{
		 ParseInt(dictionary, "now_cp",  ref target.now_cp, ref stringBuilder);
		 ParseInt(dictionary, "now_free",  ref target.now_free, ref stringBuilder);
		 ParseInt(dictionary, "max_free",  ref target.max_free, ref stringBuilder);
		 ParseInt(dictionary, "full_tm",  ref target.full_tm, ref stringBuilder);
		 ParseInt(dictionary, "recover_tm",  ref target.recover_tm, ref stringBuilder);
	}
	/// <summary>
	/// Single energy wrapper; it fetches and casts the energy map before reading its integers.
	/// </summary>
	public static void ParseStruct_SSvEventArenaListEnergy( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvEventArenaListEnergy target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			target = new SSvEventArenaListEnergy();
			System.Collections.Generic.Dictionary<string, object> elem = (System.Collections.Generic.Dictionary<string, object>)( dictionary[ stName ] );
			ParseStruct_SSvEventArenaListEnergy_Core( elem, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Energy array parser; each element is built and filled in list order.
	/// </summary>
	public static void ParseStructArray_SSvEventArenaListEnergy( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvEventArenaListEnergy[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvEventArenaListEnergy[lst.Count];
			int iCnt =0;
			foreach( object elem in lst)
			{
				target[iCnt ] = new SSvEventArenaListEnergy();
				System.Collections.Generic.Dictionary<string, object>  dctElem = (System.Collections.Generic.Dictionary<string, object>)( elem );
				ParseStruct_SSvEventArenaListEnergy_Core( dctElem, ref target[iCnt], ref stringBuilder);
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged energy parser; inner lists that are empty give zero-length rows.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventArenaListEnergy( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvEventArenaListEnergy[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvEventArenaListEnergy[lst.Count][];
			int iCnt =0;
			foreach( System.Collections.Generic.List<object> elem in lst)
			{
				target[iCnt ] = new SSvEventArenaListEnergy[elem.Count];
				int iCnt2 = 0;
				foreach( object elem2 in elem)
				{
					target[iCnt][iCnt2] = new SSvEventArenaListEnergy();
					System.Collections.Generic.Dictionary<string, object> dctElem2 = (System.Collections.Generic.Dictionary<string, object>)( elem2 );
					ParseStruct_SSvEventArenaListEnergy_Core( dctElem2, ref target[iCnt][iCnt2], ref stringBuilder);
					++iCnt2;
				}
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Mixes nested objects with scalars. reward and banner are parsed by
	/// ParseStruct_SSvCommonBanner, which receives this same map plus a key and looks up its own
	/// sub-map. The begin and end times stay strings in str_begin_dt and str_end_dt and are not
	/// converted here.
	/// </summary>
	private static void		ParseStruct_SSvEventArenaListItem_Core( System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvEventArenaListItem target, ref System.Text.StringBuilder stringBuilder)
	{
		// A missing "reward" key is reported through stringBuilder by the banner parser, and the
		// remaining fields below are still read.
		ParseStruct_SSvCommonBanner( dictionary, "reward", ref target.reward, ref stringBuilder);
		 ParseString(dictionary, "event_info",  ref target.event_info, ref stringBuilder);
		 ParseInt(dictionary, "event_id",  ref target.event_id, ref stringBuilder);
		 ParseString(dictionary, "name",  ref target.name, ref stringBuilder);
		 ParseString(dictionary, "str_begin_dt",  ref target.str_begin_dt, ref stringBuilder);
		 ParseString(dictionary, "str_end_dt",  ref target.str_end_dt, ref stringBuilder);
		 ParseInt(dictionary, "total_win",  ref target.total_win, ref stringBuilder);
		 ParseInt(dictionary, "total_lose",  ref target.total_lose, ref stringBuilder);
		 ParseInt(dictionary, "total_num",  ref target.total_num, ref stringBuilder);
		 ParseInt(dictionary, "total_rank",  ref target.total_rank, ref stringBuilder);
		 // total_point uses ParseLong, while the other totals use ParseInt, so it writes a 64-bit
		 // field.
		 ParseLong(dictionary, "total_point",  ref target.total_point, ref stringBuilder);
		ParseStruct_SSvCommonBanner( dictionary, "banner", ref target.banner, ref stringBuilder);
	}
	/// <summary>
	/// Single list-item wrapper. The core it calls also parses the two nested banner objects, so
	/// one call can add several error lines.
	/// </summary>
	public static void ParseStruct_SSvEventArenaListItem( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvEventArenaListItem target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			target = new SSvEventArenaListItem();
			System.Collections.Generic.Dictionary<string, object> elem = (System.Collections.Generic.Dictionary<string, object>)( dictionary[ stName ] );
			ParseStruct_SSvEventArenaListItem_Core( elem, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Item array parser; each item's nested reward and banner are parsed as part of the same loop
	/// step.
	/// </summary>
	public static void ParseStructArray_SSvEventArenaListItem( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvEventArenaListItem[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvEventArenaListItem[lst.Count];
			int iCnt =0;
			foreach( object elem in lst)
			{
				target[iCnt ] = new SSvEventArenaListItem();
				System.Collections.Generic.Dictionary<string, object>  dctElem = (System.Collections.Generic.Dictionary<string, object>)( elem );
				ParseStruct_SSvEventArenaListItem_Core( dctElem, ref target[iCnt], ref stringBuilder);
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged item parser; every inner map runs through the full item core, nested banners
	/// included.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventArenaListItem( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvEventArenaListItem[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvEventArenaListItem[lst.Count][];
			int iCnt =0;
			foreach( System.Collections.Generic.List<object> elem in lst)
			{
				target[iCnt ] = new SSvEventArenaListItem[elem.Count];
				int iCnt2 = 0;
				foreach( object elem2 in elem)
				{
					target[iCnt][iCnt2] = new SSvEventArenaListItem();
					System.Collections.Generic.Dictionary<string, object> dctElem2 = (System.Collections.Generic.Dictionary<string, object>)( elem2 );
					ParseStruct_SSvEventArenaListItem_Core( dctElem2, ref target[iCnt][iCnt2], ref stringBuilder);
					++iCnt2;
				}
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads three integers for the unit, then its nested monster list.
	/// </summary>
	private static void		ParseStruct_SSvEventArenaLastSortieResultUnit_Core( System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvEventArenaLastSortieResultUnit target, ref System.Text.StringBuilder stringBuilder)
	{
		 ParseInt(dictionary, "s_id",  ref target.s_id, ref stringBuilder);
		 ParseInt(dictionary, "s_lv",  ref target.s_lv, ref stringBuilder);
		 ParseInt(dictionary, "s_stamina",  ref target.s_stamina, ref stringBuilder);
		// The monster list is parsed by the array parser defined further down. If the "monster"
		// key is absent, target.monster keeps its prior value and one error line is logged, while
		// the unit's own integers above are still read.
		ParseStructArray_SSvEventArenaLastSortieResultMonster( dictionary, "monster", ref target.monster, ref stringBuilder);
	}
	/// <summary>
	/// Single-unit wrapper. A unit whose map lacks "monster" still succeeds, apart from the logged
	/// line.
	/// </summary>
	public static void ParseStruct_SSvEventArenaLastSortieResultUnit( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvEventArenaLastSortieResultUnit target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			target = new SSvEventArenaLastSortieResultUnit();
			System.Collections.Generic.Dictionary<string, object> elem = (System.Collections.Generic.Dictionary<string, object>)( dictionary[ stName ] );
			ParseStruct_SSvEventArenaLastSortieResultUnit_Core( elem, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Unit array parser; each unit's own monster array is allocated separately inside the core.
	/// </summary>
	public static void ParseStructArray_SSvEventArenaLastSortieResultUnit( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvEventArenaLastSortieResultUnit[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvEventArenaLastSortieResultUnit[lst.Count];
			int iCnt =0;
			foreach( object elem in lst)
			{
				target[iCnt ] = new SSvEventArenaLastSortieResultUnit();
				System.Collections.Generic.Dictionary<string, object>  dctElem = (System.Collections.Generic.Dictionary<string, object>)( elem );
				ParseStruct_SSvEventArenaLastSortieResultUnit_Core( dctElem, ref target[iCnt], ref stringBuilder);
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Jagged unit parser, which gives three levels of nesting overall: rows, units, then each
	/// unit's monster array.
	/// </summary>
	public static void ParseStructArrayArray_SSvEventArenaLastSortieResultUnit( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvEventArenaLastSortieResultUnit[][] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			target = new SSvEventArenaLastSortieResultUnit[lst.Count][];
			int iCnt =0;
			foreach( System.Collections.Generic.List<object> elem in lst)
			{
				target[iCnt ] = new SSvEventArenaLastSortieResultUnit[elem.Count];
				int iCnt2 = 0;
				foreach( object elem2 in elem)
				{
					target[iCnt][iCnt2] = new SSvEventArenaLastSortieResultUnit();
					System.Collections.Generic.Dictionary<string, object> dctElem2 = (System.Collections.Generic.Dictionary<string, object>)( elem2 );
					ParseStruct_SSvEventArenaLastSortieResultUnit_Core( dctElem2, ref target[iCnt][iCnt2], ref stringBuilder);
					++iCnt2;
				}
				++iCnt;
			}
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Reads six integers per monster. posmask is stored as a plain int, and no bit decoding
	/// happens here.
	/// </summary>
	private static void		ParseStruct_SSvEventArenaLastSortieResultMonster_Core( System.Collections.Generic.Dictionary<string, object> dictionary, ref SSvEventArenaLastSortieResultMonster target, ref System.Text.StringBuilder stringBuilder)
	{
		 ParseInt(dictionary, "posmask",  ref target.posmask, ref stringBuilder);
		 ParseInt(dictionary, "m_id",  ref target.m_id, ref stringBuilder);
		 ParseInt(dictionary, "m_lv",  ref target.m_lv, ref stringBuilder);
		 ParseInt(dictionary, "m_hp",  ref target.m_hp, ref stringBuilder);
		 ParseInt(dictionary, "m_stamina",  ref target.m_stamina, ref stringBuilder);
		 ParseInt(dictionary, "p_id",  ref target.p_id, ref stringBuilder);
	}
	/// <summary>
	/// Single-monster wrapper; with a missing key it logs "convert error " plus the key.
	/// </summary>
	public static void ParseStruct_SSvEventArenaLastSortieResultMonster( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvEventArenaLastSortieResultMonster target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			target = new SSvEventArenaLastSortieResultMonster();
			System.Collections.Generic.Dictionary<string, object> elem = (System.Collections.Generic.Dictionary<string, object>)( dictionary[ stName ] );
			ParseStruct_SSvEventArenaLastSortieResultMonster_Core( elem, ref target, ref stringBuilder);
		}
		else
		{
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
	/// <summary>
	/// Array parser that the unit core calls for every unit's "monster" list. It works equally as a
	/// standalone entry point.
	/// </summary>
	public static void ParseStructArray_SSvEventArenaLastSortieResultMonster( System.Collections.Generic.Dictionary<string, object> dictionary, string stName, ref SSvEventArenaLastSortieResultMonster[] target, ref System.Text.StringBuilder stringBuilder)
	{
		if( dictionary.ContainsKey( stName ))
		{
			System.Collections.Generic.List<object>	lst = (System.Collections.Generic.List<object>)( dictionary[ stName ] );
			// The size comes from the source list, so a unit with an empty monster list gets a
			// zero-length array rather than null.
			target = new SSvEventArenaLastSortieResultMonster[lst.Count];
			int iCnt =0;
			foreach( object elem in lst)
			{
				// The slot is constructed first, so the core fills the stored element in place
				// through the ref to target[iCnt].
				target[iCnt ] = new SSvEventArenaLastSortieResultMonster();
				System.Collections.Generic.Dictionary<string, object>  dctElem = (System.Collections.Generic.Dictionary<string, object>)( elem );
				ParseStruct_SSvEventArenaLastSortieResultMonster_Core( dctElem, ref target[iCnt], ref stringBuilder);
				++iCnt;
			}
		}
		else
		{
			// The same non-throwing missing-key rule as every wrapper above: the caller's array is
			// left unchanged.
			stringBuilder.AppendLine("convert error " + stName);
		}
	}
}
