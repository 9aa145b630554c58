/*
 * Static per-side color prefixes used when log text is built. Each table has two slots indexed by
 * (int)TeamSide, so only side values 0 and 1 are valid. Parser.Parse fills every table through the
 * setters before it reads any line, and the Actor subclasses read them through the getters. Until
 * then the tables hold empty strings. The tables are shared process-wide, so a later Parse call
 * changes the colors of any text built after it.
 */
using UnityEngine;

namespace BattleSceneScript {
	public class DisplaySetting {
		static string[] s_IconColorStringArray = new string[] { string.Empty, string.Empty };
		static string[] s_NameColorStringArray = new string[] { string.Empty, string.Empty };
		static string[] s_SkillNameColorStringArray = new string[] { string.Empty, string.Empty };
		static string[] s_HpValueDamageColorStringArray = new string[] { string.Empty, string.Empty };
		static string[] s_HpValueHealColorStringArray = new string[] { string.Empty, string.Empty };
		static string[] s_BuffTypePlusColorStringArray = new string[] { string.Empty, string.Empty };
		static string[] s_BuffTypeMinusColorStringArray = new string[] { string.Empty, string.Empty };
		static string[] s_BuffValuePlusColorStringArray = new string[] { string.Empty, string.Empty };
		static string[] s_BuffValueMinusColorStringArray = new string[] { string.Empty, string.Empty };

		public static string GetIconColorString(TeamSide teamSide) {
			return s_IconColorStringArray[(int)teamSide];
		}

		public static string GetNameColorString(TeamSide teamSide) {
			return s_NameColorStringArray[(int)teamSide];
		}

		public static string GetSkillNameColorString(TeamSide teamSide) {
			return s_SkillNameColorStringArray[(int)teamSide];
		}

		public static string GetHpDamageColorString(TeamSide teamSide) {
			return s_HpValueDamageColorStringArray[(int)teamSide];
		}

		public static string GetHpHealColorString(TeamSide teamSide) {
			return s_HpValueHealColorStringArray[(int)teamSide];
		}

		/// <summary>
		/// Maps a buff type to the side's plus or minus prefix. The listed stat and effect buffs
		/// take the plus color, Stun and SkillProhibited take the minus color, and any unlisted
		/// type falls through to a fixed white tag.
		/// </summary>
		public static string GetBuffTypeColorString(TeamSide teamSide, BuffType type) {
			switch (type) {
			// 攻撃力ダウン
			// 防御力ダウン
			// 知力ダウン
			// 敏捷ダウン
			// 照準ダウン
			// 回避ダウン
			// クリティカルダウン
			// ウエポンSP確率ダウン
			// ウエポンSP威力ダウン
			// 効果範囲ダウン
			// 格闘照準ダウン
			// 射撃照準ダウン
			// 耐久ダウン
			// 能力ダウン
			// 反応ダウン
			// 攻撃上昇
			// 防御上昇
			// 知力上昇
			// 敏捷上昇
			// 照準上昇
			// 回避上昇
			// クリティカル上昇
			// ウエポンSP確率上昇
			// ウエポンSP威力上昇
			// 効果範囲上昇	
			// ガード上昇
			// バリア上昇
			// 先攻
			// 反撃
			// スキル有効	
			// スキル無効	
			// ガード無視
			// バリア無視	
			// 連続攻撃	
			// 挑発	
			// 格闘照準上昇
			// 射撃照準上昇
			// 耐久上昇
			// 能力上昇
			// 反応上昇
			case BuffType.ParamAttackShortRange:
			case BuffType.ParamAttackLongRange:
			case BuffType.ParamDefense:
			case BuffType.ParamIntelligence:
			case BuffType.ParamAgility:
			case BuffType.ParamSiege:
			case BuffType.ParamDodge:
			case BuffType.ParamCritical:
			case BuffType.ParamWeaponSpRate:
			case BuffType.ParamWeaponSpValue:
			case BuffType.Range:
			case BuffType.ParamGrappleSense:
			case BuffType.ParamShootingSense:
			case BuffType.ParamEndurance:
			case BuffType.ParamAbility:
			case BuffType.ParamReaction:

			case BuffType.Guard:
			case BuffType.Barrier:
			case BuffType.FirstStrike:
			case BuffType.Counter:
			case BuffType.SkillAllFires:
			case BuffType.SkillInvalid:
			case BuffType.GuardIgnore:
			case BuffType.BarrierIgnore:
			case BuffType.Pursuit:
			case BuffType.Provoke:
			case BuffType.ParamClairsentience:
				return s_BuffTypePlusColorStringArray[(int)teamSide];

			// スタン	
			// スキル使用不能	
			case BuffType.Stun:
			case BuffType.SkillProhibited:
				return s_BuffTypeMinusColorStringArray[(int)teamSide];
			}

			// This tag is written in uppercase hex, unlike the lowercase tags that
			// ColorString.Make produces.
			return "[FFFFFF]";
		}

		/// <summary>
		/// The skill buff type is not consulted; every skill buff uses the side's plus buff-type
		/// color.
		/// </summary>
		public static string GetSkillBuffTypeColorString(TeamSide teamSide, SkillBuffType type) {
			return s_BuffTypePlusColorStringArray[(int)teamSide];
		}

		/// <summary>
		/// add selects the plus table, otherwise the minus table is used.
		/// </summary>
		public static string GetBuffValueColorString(TeamSide teamSide, bool add) {
			if (add) {
				return s_BuffValuePlusColorStringArray[(int)teamSide];
			}

			return s_BuffValueMinusColorStringArray[(int)teamSide];
		}

		/// <summary>
		/// Stores the given string as is, with no Color conversion; Parser passes short bracketed
		/// tags here.
		/// </summary>
		public static void SetIconColorString(TeamSide teamSide, string color) {
			s_IconColorStringArray[(int)teamSide] = color;
		}

		public static void SetNameColor(TeamSide teamSide, Color color) {
			s_NameColorStringArray[(int)teamSide] = ColorString.Make(color);
		}

		public static void SetSkillNameColor(TeamSide teamSide, Color color) {
			s_SkillNameColorStringArray[(int)teamSide] = ColorString.Make(color);
		}

		/// <summary>
		/// Sets the damage and heal prefixes for one side together, each converted with
		/// ColorString.Make.
		/// </summary>
		public static void SetHpValueColor(TeamSide teamSide, Color damageColor, Color healColor) {
			s_HpValueDamageColorStringArray[(int)teamSide] = ColorString.Make(damageColor);
			s_HpValueHealColorStringArray[(int)teamSide] = ColorString.Make(healColor);
		}

		/// <summary>
		/// Plus and minus are set together, and Parser passes the two colors swapped between the
		/// viewer's side and the opponent's.
		/// </summary>
		public static void SetBuffTypeColor(TeamSide teamSide, Color plusColor, Color minusColor) {
			s_BuffTypePlusColorStringArray[(int)teamSide] = ColorString.Make(plusColor);
			s_BuffTypeMinusColorStringArray[(int)teamSide] = ColorString.Make(minusColor);
		}

		public static void SetBuffValueColor(TeamSide teamSide, Color plusColor, Color minusColor) {
			s_BuffValuePlusColorStringArray[(int)teamSide] = ColorString.Make(plusColor);
			s_BuffValueMinusColorStringArray[(int)teamSide] = ColorString.Make(minusColor);
		}
	}
}
