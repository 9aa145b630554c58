/*
 * Turns battle events into indented log lines. Each Push method localizes a template and fills
 * placeholders such as [MOBILESUIT_01] and [VALUE_01] from an Actor or a number. It then appends a
 * line of up to three text columns to the list given to Setup. Indentation is shared state:
 * PushParagraph drops back to level zero, PushIndent goes one level deeper, and every later line
 * gets two spaces per level until the next paragraph. PushSkill and PushSpecialWeapon open a
 * paragraph and then indent, so result lines pushed after them nest beneath. Setup must run before
 * any Push call, and Finish appends the parsed battle-result report.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BattleResultScript;

namespace BattleLogScript
{
	public class SentenceContext
	{
		/// <summary>
		/// Receives every line. It is the caller's list, stored by Setup, so lines appear there as
		/// they are pushed rather than being returned.
		/// </summary>
		private List<ParseResult> m_CurrentList;
		/// <summary>
		/// Indent depth for the next line. Example: PushSkill leaves it at 1, so a following
		/// PushDamage line starts with two spaces; a later PushMiss sets it back to 0.
		/// </summary>
		private int m_IndentNum = 0;

		public SentenceContext()
		{
			return;
		}

		/// <summary>
		/// Stores the caller's list without copying or emptying it, so any entries already in it
		/// stay and new lines are appended after them.
		/// </summary>
		public void Setup(List<ParseResult> resultList)
		{
			m_CurrentList = resultList;
			Clear();
		}

		/// <summary>
		/// Appends the report section: a heading at level zero, then one line per non-null entry
		/// that the parser produces from the response. If the parse returns null, only the heading
		/// is added.
		/// </summary>
		public void Finish(ReportBattleDetailResponse response)
		{
			PushParagraph();
			string message = Localization.Localize("BATTLE_SCRIPT_REPORT");
			this.PushMessage(message);

			BattleResultScript.Parser parser = new BattleResultScript.Parser();
			BattleResultScript.ParseResult[] results = parser.Parse(response);
			parser = null;
			if(results == null) return;

			foreach(BattleResultScript.ParseResult result in results)
			{
				if(result == null) continue;
				// Indent 0 starts a new paragraph. A positive Indent adds that many levels on top
				// of the current depth rather than setting it, so entries with Indent 0, 1, 1 get
				// no spaces, two spaces and four spaces.
				if(result.Indent == 0)
				{
					PushParagraph();
				}
				else
				{
					for(int i = 0, max = result.Indent; i < max; i++)
					{
						PushIndent();
					}
				}
				PushMessage(result.Message);
			}
			Clear();
		}

		public void Clear()
		{
			return;
		}

		public void IncrementCut()
		{
			return;
		}

		public void SetActor(Actor actor)
		{
			IncrementCut();
		}

		public void PushParagraph()
		{
			this.m_IndentNum = 0;
		}

		public void PushIndent()
		{
			this.m_IndentNum++;
		}

		/// <summary>
		/// Only the first column is indented. The shorter overloads fill the missing columns with
		/// empty strings.
		/// </summary>
		public void PushMessage(string message)
		{
			this.pushMessage(message, String.Empty, String.Empty);
		}

		public void PushMessage(string message1, string message2)
		{
			this.pushMessage(message1, message2, String.Empty);
		}

		public void PushMessage(string message1, string message2, string message3)
		{
			this.pushMessage(message1, message2, message3);
		}

		/// <summary>
		/// Builds the prefix by appending two spaces per level, so depth 3 gives six spaces before
		/// message1. message2 and message3 are stored as given.
		/// </summary>
		private void pushMessage(string message1, string message2, string message3)
		{
			string tab = String.Empty;
			for(int i = 0; i < this.m_IndentNum; i++)
			{
				tab += "  ";
			}
			this.m_CurrentList.Add(new ParseResult(tab + message1, message2, message3));
		}

		public void PushBattleStart()
		{
			IncrementCut();
			PushParagraph();
			string message = Localization.Localize("BATTLE_SCRIPT_BATTLE");
			this.PushMessage(message);
		}

		public void PushBattleEnd(Result result)
		{
			IncrementCut();
		}

		public void PushStartup()
		{
			IncrementCut();
			PushParagraph();
			string message = Localization.Localize("BATTLE_SCRIPT_STARTUP");
			this.PushMessage(message);
		}
		
		public void PushTurnStart(int turn)
		{
			IncrementCut();
			PushParagraph();
			// The turn number replaces [VALUE_01]; for example, turn 3 inserts "3" into the
			// template.
			string message = Localization.Localize("BATTLE_SCRIPT_TURN").Replace("[VALUE_01]", turn.ToString());
			this.PushMessage(message);
		}
		
		public void PushTurnEnd()
		{
			IncrementCut();
		}

		/// <summary>
		/// Lists each unit of one team as three columns: name, level before the battle and
		/// hc_before. Null entries and entries with monster_id 0 are skipped. A MobileSuit actor is
		/// built only to resolve the name from id, side and position mask.
		/// </summary>
		public void PushUnit(SSvBattleDetailMobileSuit[] mobileSuitArray, TeamSide teamSide)
		{
			foreach(var mobileSuit in mobileSuitArray)
			{
				if(mobileSuit == null || mobileSuit.monster_id == 0) continue;
				Actor actor = new MobileSuit();
				actor.Id = mobileSuit.monster_id;
				actor.Side = teamSide;
				actor.Posmask = (Posmask)mobileSuit.posmask;
				this.PushMessage(actor.GetName(), mobileSuit.lev_before.ToString(), mobileSuit.hc_before.ToString());
			}
		}

		/// <summary>
		/// An empty string from BuffStringMaker means nothing is logged. The other buff and
		/// weapon-buff methods below use the same check.
		/// </summary>
		public void PushBuff(Actor actor, BuffData data)
		{
			this.SetActor(actor);
			string message = BuffStringMaker.MakeString(actor, data.Type, data.Kind, data.Value);
			if(message.Length > 0) this.PushMessage(message);
		}

		public void PushBarrier(Actor actor, WeaponCategory weaponCategory, WeaponType weaponType)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_BARRIER").Replace("[MOBILESUIT_01]", actor.GetName());
			this.PushMessage(message);
		}
		
		public void PushCounter(Actor actor, WeaponCategory weaponCategory, WeaponType weaponType, int damage)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_COUNTER")
				.Replace("[MOBILESUIT_01]", actor.GetName())
				.Replace("[VALUE_01]", actor.GetHealColorString(damage));
			this.PushMessage(message);
		}
		
		public void PushGuard(Actor actor, WeaponCategory weaponCategory, WeaponType weaponType, int damage)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_GUARD")
				.Replace("[MOBILESUIT_01]", actor.GetName())
				.Replace("[VALUE_01]", actor.GetHealColorString(damage));
			this.PushMessage(message);
		}
		
		public void PushDamage(Actor actor, int damage, int hipPoint, float damageRate, EffectType effectType)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_DAMAGE")
				.Replace("[MOBILESUIT_01]", actor.GetName())
				.Replace("[VALUE_01]", actor.GetDamageColorString(damage));
			// The second column carries the remaining hit points in parentheses; for example,
			// hipPoint 120 gives "(120)".
			string tips = String.Format("({0})", hipPoint);
			this.PushMessage(message, tips);
		}
		
		public void PushDamageBuff(Actor actor, WeaponBuffData data)
		{
			string message = WeaponBuffStringMaker.MakeString(actor, data.Category, data.Range, data.Value);
			if(message.Length > 0) this.PushMessage(message);
		}
		
		public void PushDie(Actor actor)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_KILL")
				.Replace("[MOBILESUIT_01]", actor.GetName());
			this.PushMessage(message);
		}
		
		public void PushDodge(Actor actor)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_DODGE")
				.Replace("[MOBILESUIT_01]", actor.GetName());
			this.PushMessage(message);
		}
		
		public void PushFail(Actor actor)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_FAIL")
				.Replace("[MOBILESUIT_01]", actor.GetName());
			this.PushMessage(message);
		}

		public void PushHeal(Actor actor, int recover)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_HEAL")
				.Replace("[MOBILESUIT_01]", actor.GetName())
				.Replace("[VALUE_01]", actor.GetHealColorString(recover));
			this.PushMessage(message);
		}
		
		public void PushMiss(Actor actor)
		{
			this.SetActor(actor);
			PushParagraph();
			string message = Localization.Localize("BATTLE_SCRIPT_MISS")
				.Replace("[MOBILESUIT_01]", actor.GetName());
			this.PushMessage(message);
		}
		
		public void PushMsSmn(Actor actor)
		{
		}
		
		public void PushReactionDamage(Actor actor, int damage, int hitPoint)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_REVERSE_DAMAGE")
				.Replace("[MOBILESUIT_01]", actor.GetName())
				.Replace("[VALUE_01]", actor.GetDamageColorString(damage));
			this.PushMessage(message);
		}
		
		public void PushRecover(Actor actor, int recover)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_MOBILESUIT_HOSPITAL")
				.Replace("[MOBILESUIT_01]", actor.GetName())
				.Replace("[VALUE_01]", actor.GetHealColorString(recover));
			this.PushMessage(message);
		}

		/// <summary>
		/// Opens a new paragraph for the attack line, then indents by one so the outcome lines that
		/// follow nest under it. A weaponType outside the four handled cases pushes no line but
		/// still indents.
		/// </summary>
		public void PushSkill(Actor actor, int skillId, AttackType attackType, WeaponType weaponType)
		{
			this.SetActor(actor);
			PushParagraph();
			switch(weaponType)
			{
			case WeaponType.ShortRange:	// 近距離通常攻撃
			case WeaponType.LongRange:	// 遠距離通常攻撃
				// For ordinary short- and long-range attacks, skillId 0 selects the normal-attack
				// template and any other id selects the pursuit-attack template.
				string key = skillId == 0 ? "BATTLE_SCRIPT_NORMAL_ATTACK" : "BATTLE_SCRIPT_PURSUIT_ATTACK";
				string normalMessage = Localization.Localize(key).Replace("[MOBILESUIT_01]", actor.GetName());
				this.PushMessage(normalMessage);
				break;
			case WeaponType.Special:	// 特殊攻撃
				string specialMessage = Localization.Localize("BATTLE_SCRIPT_SPECIAL_ATTACK").Replace("[MOBILESUIT_01]", actor.GetName());
				this.PushMessage(specialMessage);
				break;
			case WeaponType.Skill:		// アビリティ発動
				string skillMessage = Localization.Localize("BATTLE_SCRIPT_SKILL")
					.Replace("[MOBILESUIT_01]", actor.GetName())
						.Replace("[SKILL_01]", actor.GetSkillName(skillId))
						;
				this.PushMessage(skillMessage);
				break;
			}
			this.PushIndent();
		}

		/// <summary>
		/// Looks up the attack type before delegating. Ordinary and special attacks use the actor's
		/// Id, abilities use skillId, and any other weapon type keeps AttackType.None.
		/// </summary>
		public void PushSkill(Actor actor, int skillId, WeaponType weaponType)
		{
			AttackType attackType = AttackType.None;
			switch(weaponType)
			{
			case WeaponType.ShortRange:	// 近距離通常攻撃
			case WeaponType.LongRange:	// 遠距離通常攻撃
			case WeaponType.Special:	// 特殊攻撃
				attackType = BaseData.GetAttackType(actor.Id, weaponType);
				break;
			case WeaponType.Skill:		// アビリティ発動
				attackType = BaseData.GetSkillAttackType(skillId, weaponType);
				break;
			}
			PushSkill(actor, skillId, attackType, weaponType);
		}

		public void PushSkillBuff(Actor actor, SkillBuffData data)
		{
			string message = SkillBuffStringMaker.MakeString(actor, data.Type, data.Kind, data.Value);
			if(message.Length > 0) this.PushMessage(message);
		}
		
		public void PushSkillAF(Actor actor)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_SKILL_AF")
				.Replace("[MOBILESUIT_01]", actor.GetName());
			this.PushMessage(message);
		}
		
		public void PushSkillIV(Actor actor)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_SKILL_IV")
				.Replace("[MOBILESUIT_01]", actor.GetName());
			this.PushMessage(message);
		}
		
		public void PushSkillPR(Actor actor)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_SKILL_PR")
				.Replace("[MOBILESUIT_01]", actor.GetName());
			this.PushMessage(message);
		}

		/// <summary>
		/// Follows the same paragraph-then-indent pattern as PushSkill, with the actor's special
		/// weapon name in [WEAPON_01].
		/// </summary>
		public void PushSpecialWeapon(Actor actor)
		{
			this.PushParagraph();
			string message = Localization.Localize("BATTLE_SCRIPT_SPECIAL_WEAPON")
				.Replace("[MOBILESUIT_01]", actor.GetName())
				.Replace("[WEAPON_01]", actor.GetSpecialWeaponName());
			this.PushMessage(message);
			this.PushIndent();
		}
		
		/// <summary>
		/// Stun, wait and miss lines open a paragraph without indenting. They stand at level zero,
		/// and the next line does too unless something indents.
		/// </summary>
		public void PushStun(Actor actor)
		{
			this.SetActor(actor);
			PushParagraph();
			string message = Localization.Localize("BATTLE_SCRIPT_STUN")
				.Replace("[MOBILESUIT_01]", actor.GetName());
			this.PushMessage(message);
		}
		
		public void PushWait(Actor actor)
		{
			this.SetActor(actor);
			PushParagraph();
			string message = Localization.Localize("BATTLE_SCRIPT_WAIT")
				.Replace("[MOBILESUIT_01]", actor.GetName());
			this.PushMessage(message);
		}
		
		public void PushWaitSkillBreak(Actor actor)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_WAIT_SKILL_BREAK")
				.Replace("[MOBILESUIT_01]", actor.GetName());
			this.PushMessage(message);
		}

		public void PushPilotBuff(Actor actor, BuffData data)
		{
			string message = BuffStringMaker.MakeString(actor, data.Type, data.Kind, data.Value);
			if(message.Length > 0) this.PushMessage(message);
		}


		/// <summary>
		/// Unlike PushDamage, the damage is inserted as a plain number, and the actor's name fills
		/// [PILOT_01] instead of [MOBILESUIT_01].
		/// </summary>
		public void PushPilotDamage(Actor actor, int damage, int hipPoint, float damageRate, EffectType effectType)
		{
			string message = Localization.Localize("BATTLE_SCRIPT_PILOT_DAMAGE")
				.Replace("[PILOT_01]", actor.GetName())
				.Replace("[VALUE_01]", damage.ToString());
			string tips = String.Format("({0})", hipPoint);
			this.PushMessage(message, tips);
		}
		
		public void PushPilotDie(Actor actor, int mobileSuitId)
		{
		}

		public void PushSupportTalk(Actor actor, int SuporterId)
		{
		}

		public void PushSupportBuff(Actor actor, BuffData data)
		{
			string message = BuffStringMaker.MakeString(actor, data.Type, data.Kind, data.Value);
			if(message.Length > 0) this.PushMessage(message);
		}
	
		/// <summary>
		/// Builds a GpActor named with the localized ballista word and uses the same word for
		/// [WEAPON_01]. value is inserted as a plain number.
		/// </summary>
		public void PushMapWeapon(int type, int value)
		{
			GpActor actor = new GpActor(Localization.Localize("BATTLE_WORD_BALLISTA"));
			this.SetActor(actor);
			string message = Localization.Localize("BATTLE_SCRIPT_MAP_WEAPON")
				.Replace("[WEAPON_01]", Localization.Localize("BATTLE_WORD_BALLISTA"))
				.Replace("[VALUE_01]", value.ToString());
			this.PushMessage(message);
		}
	}
}
