/*
 * Turns battle-log events into localized, color-tagged log text. Actor subclasses build each
 * participant's display name from their side, position and BaseData lookups. The three string
 * makers take an Actor and a buff or weapon description and fill placeholders such as
 * [MOBILESUIT_01] and [TYPE_01] in localized templates. Enum values index the key tables after
 * clamping, so an out-of-range value falls onto the first or last entry instead of throwing. The
 * BuffData, SkillBuffData, WeaponBuffData and StagePosition classes hold, with private setters,
 * the same values the makers take as arguments.
 */
using UnityEngine;
using System;

namespace BattleLogScript {
	//============================================================
	// ログのステータス値部分生成補助
	//============================================================
	public class BuffStringMaker {

		/// <summary>
		/// Localization keys for buff type names, indexed by the integer value of BuffType, so the
		/// entry order must line up with that enum's numeric values.
		/// </summary>
		private static readonly string[]
			r_TypeNameArray = new string[] {
			"BATTLE_WORD_BUFF_TYPE_UNKNOWN",
			"BATTLE_WORD_BUFF_TYPE_ATTACK_SHORT_RANGE",
			"BATTLE_WORD_BUFF_TYPE_ATTACK_LONG_RANGE",
			"BATTLE_WORD_BUFF_TYPE_DEFENSE",
			"BATTLE_WORD_BUFF_TYPE_INTELLIGENCE",
			"BATTLE_WORD_BUFF_TYPE_AGILITY",
			"BATTLE_WORD_BUFF_TYPE_SIEGE",
			"BATTLE_WORD_BUFF_TYPE_DODGE",
			"BATTLE_WORD_BUFF_TYPE_CRITICAL",
			"BATTLE_WORD_BUFF_TYPE_WEAPON_SP_RATE",
			"BATTLE_WORD_BUFF_TYPE_WEAPON_SP_VALUE",
			"BATTLE_WORD_BUFF_TYPE_RANGE",
			"BATTLE_WORD_BUFF_TYPE_GUARD",
			"BATTLE_WORD_BUFF_TYPE_BARRIER",
			"BATTLE_WORD_BUFF_TYPE_STUN",
			"BATTLE_WORD_BUFF_TYPE_FIRST_STRIKE",
			"BATTLE_WORD_BUFF_TYPE_COUNTER",
			"BATTLE_WORD_BUFF_TYPE_SKILL_ALL_FIRES",
			"BATTLE_WORD_BUFF_TYPE_SKILL_PROHIBITED",
			"BATTLE_WORD_BUFF_TYPE_SKILL_INVALID",
			"BATTLE_WORD_BUFF_TYPE_GUARD_IGNORE",
			"BATTLE_WORD_BUFF_TYPE_BARRIER_IGNORE",
			"BATTLE_WORD_BUFF_TYPE_PURSUIT",
			"BATTLE_WORD_BUFF_TYPE_PROVOKE",
			"BATTLE_WORD_BUFF_TYPE_DODGE",
			"BATTLE_WORD_BUFF_TYPE_POISON",
			"BATTLE_WORD_BUFF_TYPE_DEADLY_POISON",
			"BATTLE_WORD_BUFF_TYPE_GRAPPLE_SENSE",
			"BATTLE_WORD_BUFF_TYPE_SHOOTING_SENSE",
			"BATTLE_WORD_BUFF_TYPE_ENDURANCE",
			"BATTLE_WORD_BUFF_TYPE_ABILITY",
			"BATTLE_WORD_BUFF_TYPE_REACTION",
			"BATTLE_WORD_BUFF_TYPE_CLAIRSENTIENCE"
		};

		/// <summary>
		/// Template keys for numeric-stat buffs whose kind is neither Add nor Sub, indexed by
		/// BuffKind's integer value; Add and Sub never read this table because they take the
		/// increase/decrease templates.
		/// </summary>
		private static readonly string[]
			r_ValueFormatNameArray = new string[] {
			"BATTLE_SCRIPT_BUFF_NOTAFFECT",
			"BATTLE_SCRIPT_BUFF_NOTAFFECT",
			"BATTLE_SCRIPT_BUFF_CHANGE_BANISH",
			"BATTLE_SCRIPT_BUFF_CHANGE_CANCEL",
			"BATTLE_SCRIPT_BUFF_CHANGE_BREAK",
			"BATTLE_SCRIPT_BUFF_CHANGE_CONTINUE",
			"BATTLE_SCRIPT_BUFF_NOTAFFECT"
		};

		/// <summary>
		/// Template keys for on/off buffs (Barrier and the Guard-to-Provoke group), indexed by
		/// BuffKind; these templates have a name and a type placeholder but no value placeholder.
		/// </summary>
		private static readonly string[]
			r_OnOffFormatNameArray = new string[] {
			"BATTLE_SCRIPT_BUFF_NOTAFFECT",
			"BATTLE_SCRIPT_BUFF_SUCCESS",
			"BATTLE_SCRIPT_BUFF_BANISH",
			"BATTLE_SCRIPT_BUFF_CANCEL",
			"BATTLE_SCRIPT_BUFF_BREAK",
			"BATTLE_SCRIPT_BUFF_CONTINUE",
			"BATTLE_SCRIPT_BUFF_SUCCESS"
		};

		/// <summary>
		/// Builds one log sentence for a stat buff on actor. IconAdd and IconDelete return an empty
		/// string before any lookup. For other kinds the type name is colored for the actor's side,
		/// and the type then selects one of three template families.
		/// </summary>
		public static string MakeString(Actor actor, BuffType type, BuffKind kind, int value) {

			switch (kind) {
			case BuffKind.IconAdd:
			case BuffKind.IconDelete:
				return string.Empty;
			default:
				break;
			}

			var name = actor.GetName();
			// Clamping keeps a bad enum value inside the table: with 33 entries, (int)type 40
			// becomes 32 and a negative value becomes 0.
			var nameIndex = Mathf.Clamp((int)type, 0, r_TypeNameArray.Length - 1);
			var typeName = actor.GetBuffTypeColorString(type, Localization.Localize(r_TypeNameArray[nameIndex]));
			var result = string.Empty;

			// Numeric stats get a value or change template, Barrier gets an on/off template with
			// an optional count, and the flag-like types get a plain on/off template.
			switch (type) {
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
			case BuffType.ParamClairsentience:
				switch (kind) {
				case BuffKind.Add:
				case BuffKind.Sub: // fallthrough
					// 加算/減算
					var floatValue = Mathf.Abs(value) / 1000.0f;
					// The add flag picks the side-specific color for a rise or a fall.
					var valueString = actor.GetBuffValueColorString(floatValue, kind == BuffKind.Add);
					var formatName = kind == BuffKind.Add ? "BATTLE_SCRIPT_BUFF_INCREASE" : "BATTLE_SCRIPT_BUFF_DECREASE";
					result = Localization.Localize(formatName)
						.Replace("[MOBILESUIT_01]", name)
						.Replace("[TYPE_01]", typeName)
						.Replace("[VALUE_01]", valueString);
					break;
				default:
					// それ以外
					var formatIndex = Mathf.Clamp((int)kind, 0, r_ValueFormatNameArray.Length - 1);
					result = Localization.Localize(r_ValueFormatNameArray[formatIndex])
						.Replace("[MOBILESUIT_01]", name)
						.Replace("[TYPE_01]", typeName);
					break;
				}
				break;
			case BuffType.Barrier:
			{
				// Barrier shares the on/off templates but may show a count.
				var onOffFormatIndex = Mathf.Clamp((int)kind, 0, r_OnOffFormatNameArray.Length - 1);
				var barrierValue = Mathf.Abs(value);
				// A magnitude above 1 appends the localized multiplication word and the count to
				// the type name. Example: value -3 shows the type name, that word and 3; a value
				// of 0 or ±1 shows the bare name.
				if (barrierValue > 1) {
					result = Localization.Localize(r_OnOffFormatNameArray[onOffFormatIndex])
						.Replace("[MOBILESUIT_01]", name)
						.Replace("[TYPE_01]", typeName + Localization.Localize("BATTLE_WORD_MULTIPLICATION") + barrierValue.ToString());
				}
				else {
					result = Localization.Localize(r_OnOffFormatNameArray[onOffFormatIndex])
						.Replace("[MOBILESUIT_01]", name)
						.Replace("[TYPE_01]", typeName);
				}
			}
				break;
			case BuffType.Guard:
			case BuffType.Stun:
			case BuffType.FirstStrike:
			case BuffType.Counter:
			case BuffType.SkillAllFires:
			case BuffType.SkillProhibited:
			case BuffType.SkillInvalid:
			case BuffType.GuardIgnore:
			case BuffType.BarrierIgnore:
			case BuffType.Pursuit:
			case BuffType.Provoke:
				// These types ignore value entirely; only kind selects the template.
				var index = Mathf.Clamp((int)kind, 0, r_OnOffFormatNameArray.Length - 1);
				result = Localization.Localize(r_OnOffFormatNameArray[index])
					.Replace("[MOBILESUIT_01]", name)
					.Replace("[TYPE_01]", typeName);
				break;
			// Any type not listed above leaves result empty, so the caller receives an empty
			// string.
			default:
				break;
			}

			return result;
		}
	}

	//============================================================
	// ログのスキル用ステータス値部分生成補助
	//============================================================
	public class SkillBuffStringMaker {

		/// <summary>
		/// Localization keys for skill buff type names, indexed by SkillBuffType's integer value;
		/// indexes above 34 clamp to the last key.
		/// </summary>
		private static readonly string[]
			r_TypeNameArray = new string[] {
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_ALPHA",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_BETA",
			"BATTLE_WORD_SKILL_BUFF_TYPE_ST_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_ST_ALPHA",
			"BATTLE_WORD_SKILL_BUFF_TYPE_ST_BETA",
			"BATTLE_WORD_SKILL_BUFF_TYPE_SF_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_SF_ALPHA",
			"BATTLE_WORD_SKILL_BUFF_TYPE_SF_BETA",
			"BATTLE_WORD_SKILL_BUFF_TYPE_PR_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_PR_ALPHA",
			"BATTLE_WORD_SKILL_BUFF_TYPE_PR_BETA",
			"BATTLE_WORD_SKILL_BUFF_TYPE_SW_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_SW_ALPHA",
			"BATTLE_WORD_SKILL_BUFF_TYPE_SW_BETA",
			"BATTLE_WORD_SKILL_BUFF_TYPE_SKL_DMG",
			"BATTLE_WORD_SKILL_BUFF_TYPE_SKL_WAIT",
			"BATTLE_WORD_SKILL_BUFF_TYPE_SKL_EFCT",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",
			"BATTLE_WORD_SKILL_BUFF_TYPE_ST_BETA"
		};

		/// <summary>
		/// Templates used when value is non-zero and kind is neither Add nor Sub, indexed by
		/// BuffKind.
		/// </summary>
		private static readonly string[]
			r_ValueFormatNameArray = new string[] {
			"BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT",
			"BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT",
			"BATTLE_SCRIPT_SKILL_BUFF_CHANGE_BANISH",
			"BATTLE_SCRIPT_SKILL_BUFF_CHANGE_CANCEL",
			"BATTLE_SCRIPT_SKILL_BUFF_CHANGE_BREAK",
			"BATTLE_SCRIPT_SKILL_BUFF_CHANGE_CONTINUE",
			"BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT",
			"BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT",
			"BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT"
		};

		/// <summary>
		/// Templates used whenever value is zero, for any kind, indexed by BuffKind.
		/// </summary>
		private static readonly string[]
			r_OnOffFormatNameArray = new string[] {
			"BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT",
			"BATTLE_SCRIPT_SKILL_BUFF_SUCCESS",
			"BATTLE_SCRIPT_SKILL_BUFF_BANISH",
			"BATTLE_SCRIPT_SKILL_BUFF_CANCEL",
			"BATTLE_SCRIPT_SKILL_BUFF_BREAK",
			"BATTLE_SCRIPT_SKILL_BUFF_CONTINUE",
			"BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT",
			"BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT",
			"BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT"
		};

		/// <summary>
		/// Builds a log sentence for a skill buff. Unlike BuffStringMaker, the template family
		/// depends on whether value is zero, not on type. Zero takes the on/off table, a non-zero
		/// Add or Sub takes increase/decrease with a percent suffix, and any other non-zero kind
		/// takes the value-change table. Icon kinds return an empty string first.
		/// </summary>
		public static string MakeString(Actor actor, SkillBuffType type, BuffKind kind, int value) {

			switch (kind) {
			case BuffKind.IconAdd:
			case BuffKind.IconDelete:
				return string.Empty;
			default:
				break;
			}

			var name = actor.GetName();
			var nameIndex = Mathf.Clamp((int)type, 0, r_TypeNameArray.Length - 1);
			var typeName = actor.GetSkillBuffTypeColorString(type, Localization.Localize(r_TypeNameArray[nameIndex]));
			var result = string.Empty;

			if (value != 0) {
				switch (kind) {
				case BuffKind.Add:
				case BuffKind.Sub: // fallthrough
				{
					// 加算/減算
					var intValue = Mathf.Abs(value);
					var valueString = string.Empty;
					switch (type) {
					// Turn-count types show the raw integer and every other type is divided by
					// 1000. The localized percent word is appended in either case, so 2 on
					// WaitTurn shows 2 and 1500 on a rate type shows 1.5.
					case SkillBuffType.WaitTurn:
					case SkillBuffType.EffectiveTurn:
						valueString = actor.GetBuffValueColorString(intValue, kind == BuffKind.Add);
						break;
					default:
						valueString = actor.GetBuffValueColorString(intValue / 1000.0f, kind == BuffKind.Add);
						break;
					}
					var formatName = kind == BuffKind.Add ? "BATTLE_SCRIPT_SKILL_BUFF_INCREASE" : "BATTLE_SCRIPT_SKILL_BUFF_DECREASE";
					result = Localization.Localize(formatName)
						.Replace("[MOBILESUIT_01]", name)
						.Replace("[TYPE_01]", typeName)
						.Replace("[VALUE_01]", valueString + Localization.Localize("BATTLE_WORD_PERCENT"));
				}
					break;
				default:
				{
					// それ以外
					var formatIndex = Mathf.Clamp((int)kind, 0, r_ValueFormatNameArray.Length - 1);
					result = Localization.Localize(r_ValueFormatNameArray[formatIndex])
						.Replace("[MOBILESUIT_01]", name)
						.Replace("[TYPE_01]", typeName);
				}
					break;
				}
			}
			else {
				// On/Off
				var onOffFormatIndex = Mathf.Clamp((int)kind, 0, r_OnOffFormatNameArray.Length - 1);
				result = Localization.Localize(r_OnOffFormatNameArray[onOffFormatIndex])
					.Replace("[MOBILESUIT_01]", name)
					.Replace("[TYPE_01]", typeName);
			}

			return result;
		}
	}

	//============================================================
	// ログの武器用ステータス値部分生成補助
	//============================================================
	public class WeaponBuffStringMaker {

		/// <summary>
		/// Keys indexed by WeaponCategory's integer value; anything other than 0 clamps to 0 or 1.
		/// </summary>
		private static readonly string[]
			r_CategoryNameArray = new string[] {
			"BATTLE_WORD_WEAPON_PHYSICAL",
			"BATTLE_WORD_WEAPON_BEAM"
		};

		/// <summary>
		/// Keys indexed by WeaponRange's integer value, clamped the same way.
		/// </summary>
		private static readonly string[]
			r_RangeNameArray = new string[] {
			"BATTLE_WORD_WEAPON_SHORTRANGE",
			"BATTLE_WORD_WEAPON_LONGRANGE"
		};

		/// <summary>
		/// Builds the weapon buff sentence from range, category and a scaled value, all placed in
		/// one fixed template.
		/// </summary>
		public static string MakeString(Actor actor, WeaponCategory category, WeaponRange range, int value) {

			var categoryIndex = Mathf.Clamp((int)category, 0, r_CategoryNameArray.Length - 1);
			var categoryString = Localization.Localize(r_CategoryNameArray[categoryIndex]);
			var rangeIndex = Mathf.Clamp((int)range, 0, r_RangeNameArray.Length - 1);
			var rangeString = Localization.Localize(r_RangeNameArray[rangeIndex]);
			var name = actor.GetName();
			// The value is scaled by 1000 and its sign decides only the color: -500 shows 0.5 in
			// the fall color, and 0 counts as a rise because the test is value >= 0.
			var floatValue = Mathf.Abs(value) / 1000.0f;
			var valueString = actor.GetBuffValueColorString(floatValue, value >= 0);
			var result = Localization.Localize("BATTLE_SCRIPT_WEAPON_BUFF_DECREASE")
				.Replace("[MOBILESUIT_01]", name)
				.Replace("[RANGE_01]", rangeString)
				.Replace("[WEAPON_01]", categoryString)
				.Replace("[VALUE_01]", valueString);

			return result;
		}
	}

	//============================================================
	// マスク情報
	//============================================================
	public class StagePosition {
		// constructor
		public StagePosition(TeamSide side, Posmask posmask) {
			Side = side;
			Posmask = posmask;
		}

		// public
		public TeamSide Side { get; private set; }
		public Posmask Posmask { get; private set; }
	}

	//============================================================
	// バフデータ
	//============================================================
	public class BuffData {
		// constructor
		public BuffData(BuffKind kind, BuffType type, int value) {
			Kind = kind;
			Type = type;
			Value = value;
		}

		// public
		public BuffKind Kind { get; private set; }
		public BuffType Type { get; private set; }
		public int Value { get; private set; }
	}

	//============================================================
	// スキルバフデータ
	//============================================================
	public class SkillBuffData {
		// constructor
		public SkillBuffData(BuffKind kind, SkillBuffType type, int value) {
			Kind = kind;
			Type = type;
			Value = value;
		}

		// public
		public BuffKind Kind { get; private set; }
		public SkillBuffType Type { get; private set; }
		public int Value { get; private set; }
	}

	//============================================================
	// 武器バフデータ
	//============================================================
	public class WeaponBuffData {
		// constructor
		public WeaponBuffData(WeaponCategory category, WeaponRange range, int value) {
			Category = category;
			Range = range;
			Value = value;
		}

		// public
		public WeaponCategory Category { get; private set; }
		public WeaponRange Range { get; private set; }
		public int Value { get; private set; }
	}

	//============================================================
	// ベースデータ
	//============================================================
	public class BaseData {

		//============================================================
		// モビルスーツ名
		//============================================================
		public static string GetMobileSuitName(int id) {

			// Returns a rarity label in a fixed color tag followed by the name. An unknown id
			// falls back to a generic localized word.
			var data = DataContext.GetMobileSuitBaseData(id);
			if (data != null) {
				// The [-] closes the color tag after the rarity label, so the name itself is not
				// colored by this tag.
				return string.Format("[FFD700]{0}[-]{1}",
					getRarityName(data.rarity), data.name);
			}
			else {
				return Localization.Localize("BATTLE_WORD_MOBILESUIT");
			}
		}

		//============================================================
		// スキル名
		//============================================================
		public static string GetSkillName(int id) {

			// The mobile suit skill table is checked first and the supporter skill table second,
			// so an id found in both resolves to the mobile suit skill.
			var data = DataContext.GetMobileSuitSkillBaseData(id);
			if (data != null) {
				return data.name;
			}
			else {
				var supporterData = DataContext.GetSupporterSkillBaseData(id);
				if (supporterData != null) {
					return supporterData.name;
				}
			}

			// Reached only when neither table has the id.
			return Localization.Localize("BATTLE_WORD_SKILL");
		}

		//============================================================
		// パイロット名
		//============================================================
		public static string GetPilotName(int id) {

			var data = DataContext.GetPilotBaseData(id);
			if (data != null) {
				return string.Format("[FFD700]{0}[-]{1}",
					getRarityName(data.rarity), data.name);
			}
			else {
				return Localization.Localize("BATTLE_WORD_PILOT");
			}
		}

		//============================================================
		// サポーター名
		//============================================================
		public static string GetSupporterName(int id) {

			var data = DataContext.GetSupporterBaseData(id);
			if (data != null) {
				return string.Format("[FFD700]{0}[-]{1}",
					getRarityName(data.rarity), data.name);
			}
			else {
				return Localization.Localize("BATTLE_WORD_SUPPORTER");
			}
		}

		//============================================================
		// 必殺技名
		//============================================================
		public static string GetSpecialWeaponName(int id) {

			// The special weapon name is read from mobile suit base data, so id here is a mobile
			// suit id, not a weapon id.
			var data = DataContext.GetMobileSuitBaseData(id);
			if (data != null) {
				return data.wpn_s_name;
			}
			else {
				return Localization.Localize("BATTLE_WORD_SPECIAL_WEAPON");
			}
		}

		//============================================================
		// 攻撃演出タイプ取得
		//============================================================
		public static AttackType GetAttackType(int id, WeaponType weaponType) {

			// Picks one of three effect fields by weapon type. Any other weapon type, or a missing
			// id, yields None; the cast is unchecked, so a stored number is returned as is.
			var data = DataContext.GetMobileSuitBaseData(id);
			if (data != null) {
				switch (weaponType) {
				case WeaponType.ShortRange:
					return (AttackType)data.card_acteff_near;
				case WeaponType.LongRange:
					return (AttackType)data.card_acteff_far;
				case WeaponType.Special:
					return (AttackType)data.card_acteff_sp;
				}
			}

			return AttackType.None;
		}

		//============================================================
		// スキル攻撃演出タイプ取得
		//============================================================
		public static AttackType GetSkillAttackType(int id, WeaponType weaponType) {

			// Only WeaponType.Skill reads the skill effect field; every other weapon type returns
			// None.
			var data = DataContext.GetMobileSuitSkillBaseData(id);
			if (data != null) {
				if (weaponType == WeaponType.Skill) {
					return (AttackType)data.card_acteff;
				}
			}

			return AttackType.None;
		}

		//============================================================
		// レアリティ名
		//============================================================
		private static string getRarityName(int rarity) {

			// Rarities 0 to 4 map to their label keys.
			var result = string.Empty;
			switch (rarity) {
			case 0:
				result = "BATTLE_WORD_RARITY_C";
				break;
			case 1:
				result = "BATTLE_WORD_RARITY_UC";
				break;
			case 2:
				result = "BATTLE_WORD_RARITY_R";
				break;
			case 3:
				result = "BATTLE_WORD_RARITY_HR";
				break;
			case 4:
				result = "BATTLE_WORD_RARITY_SR";
				break;
			}
			return Localization.Localize(result);
		}
	}

	//============================================================
	// 主体ベースクラス
	//============================================================
	public abstract class Actor {

		// private
		private int m_Id;
		/// <summary>
		/// Side and Posmask start at their enum defaults until set through a property or a string
		/// setter.
		/// </summary>
		private TeamSide m_Side;
		private Posmask m_Posmask;

		// constructor
		protected Actor() {
		}

		// abstract
		public abstract string GetName();
		public abstract string GetSpecialWeaponName();
		public abstract string GetSkillName(int skillId);

		// public
		public int Id {
			get { return m_Id; }
			set { m_Id = value; }
		}
		public TeamSide Side {
			get { return m_Side; }
			set { m_Side = value; }
		}
		public Posmask Posmask {
			get { return m_Posmask; }
			set { m_Posmask = value; }
		}

		/// <summary>
		/// TryParse writes 0 on failure, so an unparseable string overwrites any earlier id with 0.
		/// </summary>
		public void SetId(string value) {
			int.TryParse(value, out m_Id);
		}
		/// <summary>
		/// Only Attack and Defense are accepted. An unparseable string or any other number leaves
		/// the current side unchanged.
		/// </summary>
		public void SetSide(string value) {
			int intValue = 0;
			if (int.TryParse(value, out intValue)) {
				switch ((TeamSide)intValue) {
				case TeamSide.Attack:
				case TeamSide.Defense:
					m_Side = (TeamSide)intValue;
					break;
				default:
					break;
				}
			}
		}
		/// <summary>
		/// Only the 13 listed positions are accepted; anything else leaves the current position
		/// unchanged.
		/// </summary>
		public void SetPosmask(string value) {
			int intValue = 0;
			if (int.TryParse(value, out intValue)) {
				switch ((Posmask)intValue) {
				case Posmask.FrontLeft:
				case Posmask.FrontCenter:
				case Posmask.FrontCenterLeft:
				case Posmask.FrontRight:
				case Posmask.FrontCenterRight:
				case Posmask.BackLeft:
				case Posmask.LeftLeft:
				case Posmask.BackCenter:
				case Posmask.CenterCenter:
				case Posmask.BackCenterLeft:
				case Posmask.BackRight:
				case Posmask.RightRight:
				case Posmask.BackCenterRight:
					m_Posmask = (Posmask)intValue;
					break;
				default:
					break;
				}
			}
		}

		// protected
		//============================================================
		// ポジションマスク略称
		//============================================================
		protected string GetPosmaskName() {

			// Maps each of the 13 accepted positions to a bracketed short code; an unmatched value
			// returns an empty string, so the name then has no position code.
			var result = string.Empty;
			switch (m_Posmask) {
			case Posmask.FrontLeft:
				result = "[FL]";
				break;
			case Posmask.FrontCenter:
				result = "[FC]";
				break;
			case Posmask.FrontRight:
				result = "[FR]";
				break;
			case Posmask.BackLeft:
				result = "[BL]";
				break;
			case Posmask.BackCenter:
				result = "[BC]";
				break;
			case Posmask.BackRight:
				result = "[BR]";
				break;
			case Posmask.LeftLeft:
				result = "[LL]";
				break;
			case Posmask.CenterCenter:
				result = "[CC]";
				break;
			case Posmask.RightRight:
				result = "[RR]";
				break;

			case Posmask.FrontCenterLeft:
				result = "[LF]";
				break;
			case Posmask.FrontCenterRight:
				result = "[RF]";
				break;
			case Posmask.BackCenterLeft:
				result = "[LB]";
				break;
			case Posmask.BackCenterRight:
				result = "[RB]";
				break;
			}
			return result;
		}

		/// <summary>
		/// Each color helper wraps its content in a side-specific opening tag from DisplaySetting
		/// and the closing tag [-].
		/// </summary>
		public string GetDamageColorString(int value) {
			return string.Format("{0}{1}[-]",
				DisplaySetting.GetHpDamageColorString(Side),
				value);
		}

		public string GetHealColorString(int value) {
			return string.Format("{0}{1}[-]",
				DisplaySetting.GetHpHealColorString(Side),
				value);
		}

		public string GetBuffTypeColorString(BuffType type, string name) {
			return string.Format("{0}{1}[-]",
				DisplaySetting.GetBuffTypeColorString(Side, type),
				name);
		}

		public string GetSkillBuffTypeColorString(SkillBuffType type, string name) {
			return string.Format("{0}{1}[-]",
				DisplaySetting.GetSkillBuffTypeColorString(Side, type),
				name);
		}

		/// <summary>
		/// The float is formatted with the default formatting, so 2.5 prints as 2.5 and 2.0 prints
		/// as 2.
		/// </summary>
		public string GetBuffValueColorString(float value, bool add) {
			return string.Format("{0}{1}[-]",
				DisplaySetting.GetBuffValueColorString(Side, add),
				value);
		}
	}

	//============================================================
	// 名前指定の主体
	//============================================================
	public class GpActor : Actor {

		// private
		private string m_Name = string.Empty;

		// constructor
		public GpActor( string name ) {
			// The name is used exactly as given, without side markers, colors or base-data lookup.
			m_Name = name;
		}

		// method
		public override string GetName() {
			return m_Name;
		}

		public override string GetSpecialWeaponName() {
			return "none";
		}

		public override string GetSkillName(int skillId) {
			return "none";
		}
	}

	//============================================================
	// モビルスーツ
	//============================================================
	public class MobileSuit : Actor {

		// method
		//============================================================
		// 名前
		//============================================================
		public override string GetName() {

			// Built as side marker, icon color, position code, name color, base-data name, then
			// one closing tag. Example: an attack-side suit at FrontLeft gives [A], the icon
			// color, [FL], the name color, the name and [-].
			return string.Format("{0}{1}{2}{3}{4}[-]",
				(Side == TeamSide.Attack) ? "[A]" : "[D]",
				DisplaySetting.GetIconColorString(Side),
				GetPosmaskName(),
				DisplaySetting.GetNameColorString(Side),
				BaseData.GetMobileSuitName(Id));
		}

		public override string GetSpecialWeaponName() {

			return BaseData.GetSpecialWeaponName(Id);
		}

		public override string GetSkillName(int skillId) {

			// Skill names are looked up by skillId, not by this suit's Id, and colored for the
			// actor's side.
			return string.Format("{0}{1}[-]",
				DisplaySetting.GetSkillNameColorString(Side),
				BaseData.GetSkillName(skillId));
		}
	}

	//============================================================
	// パイロット
	//============================================================
	public class Pilot : Actor {

		// method
		//============================================================
		// 名前
		//============================================================
		public override string GetName() {

			// Same layout as MobileSuit, but the name comes from pilot base data.
			return string.Format("{0}{1}{2}{3}{4}[-]",
				(Side == TeamSide.Attack) ? "[A]" : "[D]",
				DisplaySetting.GetIconColorString(Side),
				GetPosmaskName(),
				DisplaySetting.GetNameColorString(Side),
				BaseData.GetPilotName(Id));
		}

		public override string GetSpecialWeaponName() {

			return "none";
		}

		public override string GetSkillName(int skillId) {

			return "none";
		}
	}

	//============================================================
	// サポーター
	//============================================================
	public class Supporter : Actor {

		// method
		//============================================================
		// 名前
		//============================================================
		public override string GetName() {

			// A fixed [SP] code replaces the position code, so Posmask does not affect supporter
			// names.
			return string.Format("{0}{1}{2}{3}{4}[-]",
				(Side == TeamSide.Attack) ? "[A]" : "[D]",
				DisplaySetting.GetIconColorString(Side),
				"[SP]",
				DisplaySetting.GetNameColorString(Side),
				BaseData.GetSupporterName(Id));
		}

		public override string GetSpecialWeaponName() {

			return "none";
		}

		public override string GetSkillName(int skillId) {

			// Uses the same skill lookup and coloring as MobileSuit.
			return string.Format("{0}{1}[-]",
				DisplaySetting.GetSkillNameColorString(Side),
				BaseData.GetSkillName(skillId));
		}
	}
}
