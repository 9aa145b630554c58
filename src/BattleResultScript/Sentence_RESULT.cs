/*
 * Handles the outcome and reward lines of a battle report. BASE computes a damage amount, picks a
 * template from the shared win flag and a result code, and fills in the place name and damage.
 * RESULT picks a win or lose message from its own word rather than from the context. The resource
 * and point handlers put their value into a template, and the two point handlers add a nation name
 * when the second word is non-zero. Number words are read with int.Parse, which throws on
 * non-numeric text, and nothing in these handlers catches that.
 */
using System;
using UnityEngine;

namespace BattleResultScript
{
	/// <summary>
	/// 陣地結果 
	/// 4-防衛 
	/// 5-基地ダメージ 
	/// 6-基地破壊(ダメージ含む) 
	/// 7-戦艦ダメージ 
	/// 8-戦艦破壊(ダメージ含む) 
	/// 9-国境基地ダメージ
	/// 10-国境基地破壊(ダメージ含む) 
	/// 11-敵都市基地(対NPCのみ)
	/// damage : 基地損害
	/// battleshipName : 戦艦名
	/// </summary>
	public class Sentence_BASE : SentenceBase
	{
		public Sentence_BASE()
		{
			
		}
		
		public override string GetCode ()
		{
			return "BASE";
		}
		
		protected override int GetNumArgument ()
		{
			return 5;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			// Damage is the absolute difference of words 1 and 2, so their order does not matter:
			// 1200 and 900, or 900 and 1200, both give 300.
			int damege =
				Math.Abs(int.Parse(arguments[1]) - int.Parse(arguments[2]));
			int baseResult = int.Parse(arguments[3]);
			
			int landType = int.Parse(arguments[4]);
			// Word 5 is a single token with no spaces, because the line was split on spaces.
			string battleshipName = arguments[5];
			
			// Context is assigned when Parser registers the handler; a handler used without that
			// step would find it null.
			bool win = Context.Win;
			
			// The template is chosen first and [LAND_01] and [VALUE_01] are replaced in it
			// afterwards, so a template without either placeholder keeps its text unchanged.
			string message =
				getResultMessage(win, baseResult: baseResult, damage: damege);
			message = message.Replace("[LAND_01]", getFieldName(
				baseResult: baseResult, fieldDetail: landType, battleshipName: battleshipName));
			message = message.Replace("[VALUE_01]", damege.ToString());
			
			return GenerateMessage(message);
		}
		
		private string getResultMessage(
			bool win, int baseResult, int damage)
		{
			string key = string.Empty;
			
			// Codes 1 to 10 map to ATTACK keys on a win and DEFENSE keys on a loss, except code 4,
			// which maps the other way; code 11 gives the same key either way.
			if (win)
			{
				// Codes 1 and 3 share a key, as do 5 and 9, and 6 and 10; a code outside 1 to 11
				// leaves the key empty.
				switch (baseResult)
				{
				case 1:
					key = "RESULT_SCRIPT_ATTACK_LAND_GET";
					break;
				case 2:
					key = "RESULT_SCRIPT_ATTACK_LAND_DAMAGE";
					break;
				case 3:
					key = "RESULT_SCRIPT_ATTACK_LAND_GET";
					break;
				case 4:
					key = "RESULT_SCRIPT_DEFENSE_SUCCESS";
					break;
				case 5:
					key = "RESULT_SCRIPT_ATTACK_BASE_DAMAGE";
					break;
				case 6:
					// For codes 6, 8 and 10, non-zero damage picks the DAMAGE_BREAK key and zero
					// picks the plain BREAK key; with 500 and 500 the damage is 0, so code 6 on a
					// win gives RESULT_SCRIPT_ATTACK_BASE_BREAK.
					key = ( damage != 0 ?
						   "RESULT_SCRIPT_ATTACK_BASE_DAMAGE_BREAK" : "RESULT_SCRIPT_ATTACK_BASE_BREAK");
					break;
				case 7:
					key = "RESULT_SCRIPT_ATTACK_SHIP_DAMAGE";
					break;
				case 8:
					key = ( damage != 0 ? "RESULT_SCRIPT_ATTACK_SHIP_DAMAGE_BREAK" : "RESULT_SCRIPT_ATTACK_SHIP_BREAK");
					break;
				case 9:
					key = "RESULT_SCRIPT_ATTACK_BASE_DAMAGE";
					break;
				case 10:
					key = ( damage != 0 ? "RESULT_SCRIPT_ATTACK_BASE_DAMAGE_BREAK" : "RESULT_SCRIPT_ATTACK_BASE_BREAK");
					break;
				case 11:
					key = "RESULT_SCRIPT_NPC_BREAK";
					break;
				}
			}
			else {
				switch (baseResult)
				{
				case 1:
					key = "RESULT_SCRIPT_DEFENSE_LAND_GET";
					break;
				case 2:
					key = "RESULT_SCRIPT_DEFENSE_LAND_DAMAGE";
					break;
				case 3:
					key = "RESULT_SCRIPT_DEFENSE_LAND_GET";
					break;
				case 4:
					key = "RESULT_SCRIPT_ATTACK_FAILURE";
					break;
				case 5:
					key = "RESULT_SCRIPT_DEFENSE_BASE_DAMAGE";
					break;
				case 6:
					key = ( damage != 0 ?
						   "RESULT_SCRIPT_DEFENSE_BASE_DAMAGE_BREAK" : "RESULT_SCRIPT_DEFENSE_BASE_BREAK");
					break;
				case 7:
					key = "RESULT_SCRIPT_DEFENSE_SHIP_DAMAGE";
					break;
				case 8:
					key = ( damage != 0 ?
						   "RESULT_SCRIPT_DEFENSE_SHIP_DAMAGE_BREAK" : "RESULT_SCRIPT_DEFENSE_SHIP_BREAK");
					break;
				case 9:
					key = "RESULT_SCRIPT_DEFENSE_BASE_DAMAGE";
					break;
				case 10:
					key = ( damage != 0 ?
						   "RESULT_SCRIPT_DEFENSE_BASE_DAMAGE_BREAK" : "RESULT_SCRIPT_DEFENSE_BASE_BREAK");
					break;
				case 11:
					key = "RESULT_SCRIPT_NPC_BREAK";
					break;
				}
			}
			
			return Localization.Localize(key);
		}
		
		private string getFieldName(int baseResult, int fieldDetail,
			string battleshipName)
		{
			string key = string.Empty;
			
			// Code 1 uses the empty word, codes 2 to 4 use the generic land word, and code 11
			// leaves the key empty.
			switch (baseResult)
			{
			case 1:
				key = "RESULT_WORD_EMPTY";
				break;
			case 2:
				key = "RESULT_WORD_LAND";
				break;
			case 3:
				key = "RESULT_WORD_LAND";
				break;
			case 4:
				key = "RESULT_WORD_LAND";
				break;
			case 5:	// 基地
			case 6:
			case 9:
			case 10:
				// For base codes, the place name comes from field detail data keyed by word 4 and
				// is returned as stored, not through Localize; if no record is found, the empty
				// word is used.
				SSvFieldDetailBaseData fieldDetailData =
					DataContext.GetFieldDetailBaseData(fieldDetail);
				if (fieldDetailData != null) {
					return fieldDetailData.name;
				}
				key = "RESULT_WORD_EMPTY";
				break;
			case 7:
			case 8:
				// Battleship codes return the ship name from word 5 as given and fall back to the
				// localized battleship word only when that name is empty.
				if (!string.IsNullOrEmpty(battleshipName)) {
					return battleshipName;
				}
				key = "RESULT_WORD_BATTLESHIP";
				break;
			case 11:
				break;
			}
			
			return Localization.Localize(key);
		}
	}
	
	/// <summary>
	/// 戦闘勝敗 勝敗結果 1-勝利 0-敗北
	/// </summary>
	public class Sentence_RESULT : SentenceBase
	{
		public Sentence_RESULT()
		{
			
		}
		
		public override string GetCode ()
		{
			return "RESULT";
		}
		
		protected override int GetNumArgument ()
		{
			return 1;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			// Zero means a loss and any other number, negatives included, means a win; Context.Win
			// plays no part here.
			int result = int.Parse(arguments[1]);
			
			string key = (result == 0 ?
			              "RESULT_SCRIPT_BATTLE_LOSE" : "RESULT_SCRIPT_BATTLE_WIN");
			string message = Localization.Localize(key);
			
			return GenerateMessage(message);
		}
	}
	
	/// <summary>
	/// コイン獲得数
	/// </summary>
	public class Sentence_COIN : SentenceBase
	{
		public Sentence_COIN()
		{
			
		}
		
		public override string GetCode ()
		{
			return "COIN";
		}
		
		protected override int GetNumArgument ()
		{
			return 1;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message = Localization.Localize("RESULT_SCRIPT_GET_COIN");
			// The value word is inserted as given, without parsing, so any text is accepted.
			message = message.Replace("[VALUE_01]", arguments[1]);
			
			return GenerateMessage(message);
		}
	}
	
	/// <summary>
	/// 石油獲得数
	/// </summary>
	public class Sentence_OIL : SentenceBase
	{
		public Sentence_OIL()
		{
			
		}
		
		public override string GetCode ()
		{
			return "OIL";
		}
		
		protected override int GetNumArgument ()
		{
			return 1;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message = Localization.Localize("RESULT_SCRIPT_GET_OIL");
			message = message.Replace("[VALUE_01]", arguments[1]);
			
			return GenerateMessage(message);
		}
	}
	
	/// <summary>
	/// 鉄鉱獲得数
	/// </summary>
	public class Sentence_IRON : SentenceBase
	{
		public Sentence_IRON()
		{
			
		}
		
		public override string GetCode ()
		{
			return "IRON";
		}
		
		protected override int GetNumArgument ()
		{
			return 1;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message = Localization.Localize("RESULT_SCRIPT_GET_IRON");
			message = message.Replace("[VALUE_01]", arguments[1]);
			
			return GenerateMessage(message);
		}
	}
	
	/// <summary>
	/// 配布ポイント獲得数
	/// </summary>
	public class Sentence_DP : SentenceBase
	{
		public Sentence_DP()
		{
			
		}
		
		public override string GetCode ()
		{
			return "DP";
		}
		
		protected override int GetNumArgument ()
		{
			return 1;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message = Localization.Localize("RESULT_SCRIPT_GET_DP");
			message = message.Replace("[VALUE_01]", arguments[1]);
			
			return GenerateMessage(message);
		}
	}
	
	/// <summary>
	/// 戦争ポイント獲得数
	/// </summary>
	public class Sentence_BATTLE_PT : SentenceBase
	{
		public Sentence_BATTLE_PT()
		{
			
		}
		
		public override string GetCode ()
		{
			return "BATTLE_PT";
		}
		
		protected override int GetNumArgument ()
		{
			return 2;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message = string.Empty;
			
			// Word 2 chooses the template: 0 gives the plain war result, and anything else gives
			// the nation variant with [NATION_01] filled in.
			int number = int.Parse(arguments[2]);
			
			if (number == 0) {
				message = Localization.Localize("RESULT_SCRIPT_GET_WAR_RESULT");
				message = message.Replace("[VALUE_01]", arguments[1]);
			}
			else {
				message = Localization.Localize("RESULT_SCRIPT_GET_WAR_RESULT_NATION");
				message = message.Replace("[VALUE_01]", arguments[1]);
				message = message.Replace("[NATION_01]", getNationName(number));
			}
			
			return GenerateMessage(message);
		}
		
		private string getNationName(int nationId)
		{
			string key = string.Empty;
			
			// Only the four listed ids map to a key; any other id returns an empty string, so
			// [NATION_01] is replaced with nothing.
			switch (nationId)
			{
			case 1010:
				key = "RESULT_WORD_ESFS";
				break;
			case 1020:
				key = "RESULT_WORD_ZEON";
				break;
			case 1030:
				key = "RESULT_WORD_OMNI";
				break;
			case 1040:
				key = "RESULT_WORD_ZAFT";
				break;
			}
			
			if (!string.IsNullOrEmpty(key)) {
				return Localization.Localize(key);
			}
			
			return string.Empty;
		}
	}
	
	/// <summary>
	/// クイック戦ポイント獲得数
	/// </summary>
	public class Sentence_BATTLE_QUICK_PT : SentenceBase
	{
		public Sentence_BATTLE_QUICK_PT()
		{
			
		}
		
		public override string GetCode ()
		{
			return "BATTLE_QUICK_PT";
		}
		
		protected override int GetNumArgument ()
		{
			return 2;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message = string.Empty;
			
			// Zero gives the quick result template; a non-zero nation id reuses the same war
			// result nation template that BATTLE_PT uses.
			int number = int.Parse(arguments[2]);
			
			if (number == 0) {
				message = Localization.Localize("RESULT_SCRIPT_GET_QUICK_RESULT");
				message = message.Replace("[VALUE_01]", arguments[1]);
			}
			else {
				message = Localization.Localize("RESULT_SCRIPT_GET_WAR_RESULT_NATION");
				message = message.Replace("[VALUE_01]", arguments[1]);
				message = message.Replace("[NATION_01]", getNationName(number));
			}
			
			return GenerateMessage(message);
		}
		
		/// <summary>
		/// Holds the same id-to-key table as the copy in Sentence_BATTLE_PT.
		/// </summary>
		private string getNationName(int nationId)
		{
			string key = string.Empty;
			
			switch (nationId)
			{
			case 1010:
				key = "RESULT_WORD_ESFS";
				break;
			case 1020:
				key = "RESULT_WORD_ZEON";
				break;
			case 1030:
				key = "RESULT_WORD_OMNI";
				break;
			case 1040:
				key = "RESULT_WORD_ZAFT";
				break;
			}
			
			if (!string.IsNullOrEmpty(key)) {
				return Localization.Localize(key);
			}
			
			return string.Empty;
		}
	}
	
	/// <summary>
	/// 攻城戦ポイント獲得数
	/// </summary>
	public class Sentence_SIEGE_PT : SentenceBase
	{
		public Sentence_SIEGE_PT()
		{
			
		}
		
		public override string GetCode ()
		{
			return "SIEGE_PT";
		}
		
		protected override int GetNumArgument ()
		{
			return 1;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			// Unlike the other point lines, the siege line takes one word and has no nation
			// variant.
			string message = Localization.Localize("RESULT_SCRIPT_GET_SIEGE");
			message = message.Replace("[VALUE_01]", arguments[1]);
			
			return GenerateMessage(message);
		}
	}

}
