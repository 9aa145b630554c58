/*
 * Plays a battle scene script: after Initialize stores the scene, Play starts the coPlay
 * coroutine, which walks every cut's actions in order and turns each one into a running ActionBase
 * object or a subtitle call. Running actions are kept in m_CurrentActionList, which the Update
 * loop advances each frame and prunes once they report Done. Only the two wait actions suspend the
 * coroutine, so all actions between waits start in the same frame and then run in parallel.
 * Initialize must be called before Play because coPlay reads the stored scene straight away.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using BattleScene;

public class BattleSceneDirector : MonoBehaviour
{
	/// <summary>
	/// Gives access to the stage for looking up mobile suits and points, to the subtitle, and to
	/// the tutorial setup; every action is handed this in Setup.
	/// </summary>
	public BattleSceneComponent m_Component;
	
	/// <summary>
	/// Set by Initialize; coPlay reads its CutList without a null check.
	/// </summary>
	private BattleSceneScript.Scene m_Scene;
	/// <summary>
	/// Actions started by pushAction and not yet Done; an empty list is what ActionWaitAction waits
	/// for.
	/// </summary>
	private List<ActionBase> m_CurrentActionList = new List<ActionBase>();
	/// <summary>
	/// Rate is copied into each action when it starts, so a later ApplyPlaybackRate affects only
	/// WaitSecond timing and actions pushed afterwards.
	/// </summary>
	private float m_PlaybackRate = 1f;

	void Update()
	{
		// Iterates backwards so removing the current entry does not shift entries that have not
		// been visited yet this frame.
		for (int index = m_CurrentActionList.Count - 1; index >= 0; index--)
		{
			m_CurrentActionList[index].Update();
			if (m_CurrentActionList[index].Done())
			{
				// Stop does not clear this list, so actions already running keep updating here
				// until they finish.
				m_CurrentActionList.Remove(m_CurrentActionList[index]);
			}
		}
	}
	
	public void Initialize(BattleSceneDataModel dataModel)
	{
		m_Scene = dataModel.Scene;
	}
	
	public void Play()
	{
		// Started by name so that Stop can end it with the matching string overload of
		// StopCoroutine.
		StartCoroutine("coPlay");
	}
	
	public void Stop()
	{
		StopCoroutine("coPlay");
	}
	
	public void ApplyPlaybackRate(float rate)
	{
		m_PlaybackRate = rate;
	}
	
	private IEnumerator coPlay()
	{
		m_Component.Subtitle.Begin();
		
		// Cuts and their actions are processed strictly in list order; an action type that matches
		// none of the branches below is skipped without effect.
		for (int iCut = 0; iCut < m_Scene.CutList.Count; iCut++)
		{
			BattleSceneScript.Cut cut = m_Scene.CutList[iCut];
			for (int iAction = 0; iAction < cut.ActionList.Count; iAction++)
			{
				BattleSceneScript.ActionBase action = cut.ActionList[iAction];
				if (action is BattleSceneScript.ActionWaitAction)
				{
					// Coroutines that yield null resume after Update, so this check sees the list
					// after the frame's actions have run and been pruned.
					while (m_CurrentActionList.Count > 0)
					{
						yield return null;
					}
				}
				else if (action is BattleSceneScript.ActionWaitSecond)
				{
					BattleSceneScript.ActionWaitSecond waitSecond = action as BattleSceneScript.ActionWaitSecond;
					// With Second of zero or less the loop body never runs and no frame is spent.
					float elapsedTime = 0.0f;
					while (elapsedTime < waitSecond.Second)
					{
						yield return null;
						// Time is scaled by the current rate, e.g. Second 1.0 at rate 2 ends after
						// about 0.5 real seconds; the rate is re-read each frame, so changing it
						// mid-wait takes effect immediately.
						elapsedTime += Time.deltaTime * m_PlaybackRate;
					}
				}
				else if (action is BattleSceneScript.ActionActorAppear)
				{
					actorAppear(action as BattleSceneScript.ActionActorAppear);
				}
				else if (action is BattleSceneScript.ActionActorFlash)
				{
					actorFlash(action as BattleSceneScript.ActionActorFlash);
				}
				else if (action is BattleSceneScript.ActionActorDarkChange)
				{
					actorDarkChange(action as BattleSceneScript.ActionActorDarkChange);
				}
				else if (action is BattleSceneScript.ActionAllActorDarkChange)
				{
					allActorDarkChange(action as BattleSceneScript.ActionAllActorDarkChange);
				}
				else if (action is BattleSceneScript.ActionAttackBlow)
				{
					attackBlow(action as BattleSceneScript.ActionAttackBlow);
				}
				else if (action is BattleSceneScript.ActionAttackRangeEffect)
				{
					attackRangeEffect(action as BattleSceneScript.ActionAttackRangeEffect);
				}
				else if (action is BattleSceneScript.ActionAttackShoot)
				{
					attackShoot(action as BattleSceneScript.ActionAttackShoot);
				}
				else if (action is BattleSceneScript.ActionBuff)
				{
					buff(action as BattleSceneScript.ActionBuff);
				}
				else if (action is BattleSceneScript.ActionBulletMove)
				{
					bulletMove(action as BattleSceneScript.ActionBulletMove);
				}
				else if (action is BattleSceneScript.ActionCaption)
				{
					caption(action as BattleSceneScript.ActionCaption);
				}
				else if (action is BattleSceneScript.ActionCaptionResult)
				{
					captionResult(action as BattleSceneScript.ActionCaptionResult);
				}
				else if (action is BattleSceneScript.ActionCaptionTurn)
				{
					captionTurn(action as BattleSceneScript.ActionCaptionTurn);
				}
				else if (action is BattleSceneScript.ActionCharge)
				{
					charge(action as BattleSceneScript.ActionCharge);
				}
				else if (action is BattleSceneScript.ActionCutInMobileSuit)
				{
					cutInMobileSuit(action as BattleSceneScript.ActionCutInMobileSuit);
				}
				else if (action is BattleSceneScript.ActionCutInPilot)
				{
					cutInPilot(action as BattleSceneScript.ActionCutInPilot);
				}
				else if (action is BattleSceneScript.ActionDamageHit)
				{
					damageHit(action as BattleSceneScript.ActionDamageHit);
				}
				else if (action is BattleSceneScript.ActionDamageReaction)
				{
					damageReaction(action as BattleSceneScript.ActionDamageReaction);
				}
				else if (action is BattleSceneScript.ActionDie)
				{
					die(action as BattleSceneScript.ActionDie);
				}
				else if (action is BattleSceneScript.ActionDodge)
				{
					dodge(action as BattleSceneScript.ActionDodge);
				}
				else if (action is BattleSceneScript.ActionFail)
				{
					fail(action as BattleSceneScript.ActionFail);
				}
				else if (action is BattleSceneScript.ActionHeal)
				{
					heal(action as BattleSceneScript.ActionHeal);
				}
				else if (action is BattleSceneScript.ActionHospital)
				{
					hospital(action as BattleSceneScript.ActionHospital);
				}
				else if (action is BattleSceneScript.ActionIndent)
				{
					indent(action as BattleSceneScript.ActionIndent);
				}
				else if (action is BattleSceneScript.ActionMapWeapon)
				{
					mapWeapon(action as BattleSceneScript.ActionMapWeapon);
				}
				else if (action is BattleSceneScript.ActionMessage)
				{
					message(action as BattleSceneScript.ActionMessage);
				}
				else if (action is BattleSceneScript.ActionMoveTo)
				{
					moveTo(action as BattleSceneScript.ActionMoveTo);
				}
				else if (action is BattleSceneScript.ActionParagraph)
				{
					paragraph(action as BattleSceneScript.ActionParagraph);
				}
				else if (action is BattleSceneScript.ActionPlaySe)
				{
					playSe(action as BattleSceneScript.ActionPlaySe);
				}
				else if (action is BattleSceneScript.ActionSetActor)
				{
					setActor(action as BattleSceneScript.ActionSetActor);
				}
				else if (action is BattleSceneScript.ActionSkillEffect)
				{
					skillEffect(action as BattleSceneScript.ActionSkillEffect);
				}
				else if (action is BattleSceneScript.ActionWaitSkillBreak)
				{
					waitSkillBreak(action as BattleSceneScript.ActionWaitSkillBreak);
				}
				else if (action is BattleSceneScript.ActionCutInSupporter)
				{
					cutInSupporter(action as BattleSceneScript.ActionCutInSupporter);
				}
				else if (action is BattleSceneScript.ActionCutInSupporterSkill)
				{
					cutInSupporterSkill(action as BattleSceneScript.ActionCutInSupporterSkill);
				}
			}
		}

		// Runs only after every cut has been dispatched and its last wait has passed; actions
		// pushed after the final wait may still be running.
		m_Component.Subtitle.End();

		if (TutorialManager.IsTutorial)
		{
			m_Component.SetupTutorial();
		}
	}
	
	/// <summary>
	/// Most handlers below share this pattern: resolve the actor on the stage, silently skip the
	/// action if it is not found, otherwise push a new running action.
	/// </summary>
	private void actorAppear(BattleSceneScript.ActionActorAppear action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new ActorAppear(mobileSuit, action.Who.Side));
	}
	
	private void actorFlash(BattleSceneScript.ActionActorFlash action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new ActorFlash(mobileSuit));
	}
	
	private void actorDarkChange(BattleSceneScript.ActionActorDarkChange action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new ActorDarkChange(mobileSuit, action.DarkChange));
	}
	
	private void allActorDarkChange(BattleSceneScript.ActionAllActorDarkChange action)
	{
		// Uses the overload that returns every mobile suit on one side; an empty list pushes
		// nothing.
		Action<BattleSceneScript.TeamSide> applyChangeDark = (side) =>
		{
			List<BattleSceneGroupMobileSuit> mobileSuitList = m_Component.Stage.GetMobileSuit(side);
			foreach (BattleSceneGroupMobileSuit mobileSuit in mobileSuitList)
			{
				pushAction(new ActorDarkChange(mobileSuit, action.DarkChange));
			}
		};
		
		// Attack side first, then defense, so their actions start in that order within the same
		// frame.
		applyChangeDark(BattleSceneScript.TeamSide.Attack);
		applyChangeDark(BattleSceneScript.TeamSide.Defense);
	}
	
	private void attackBlow(BattleSceneScript.ActionAttackBlow action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new AttackBlow(mobileSuit, action.Who.Side, action.AttackType));
	}
	
	private void attackRangeEffect(BattleSceneScript.ActionAttackRangeEffect action)
	{
		// Unlike the actor-based handlers, the position lookup has no null check and the effect is
		// always pushed.
		Vector3 position = m_Component.Stage.GetPosition(action.Position);
		pushAction(new AttackRangeEffect(position, action.Position.Side, action.EffectType));
	}
	
	private void attackShoot(BattleSceneScript.ActionAttackShoot action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new AttackShoot(mobileSuit, action.Who.Side, action.AttackType));
	}
	
	private void buff(BattleSceneScript.ActionBuff action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		
		// Buff types that change a parameter become BuffParam and status-style types become
		// BuffState; any type not listed pushes nothing.
		switch (action.Data.Type)
		{
		case BattleSceneScript.BuffType.ParamAttackShortRange:
		case BattleSceneScript.BuffType.ParamAttackLongRange:
		case BattleSceneScript.BuffType.ParamDefense:
		case BattleSceneScript.BuffType.ParamIntelligence:
		case BattleSceneScript.BuffType.ParamAgility:
		case BattleSceneScript.BuffType.ParamSiege:
		case BattleSceneScript.BuffType.ParamDodge:
		case BattleSceneScript.BuffType.ParamCritical:
		case BattleSceneScript.BuffType.ParamWeaponSpRate:
		case BattleSceneScript.BuffType.ParamWeaponSpValue:
		case BattleSceneScript.BuffType.Range:
		case BattleSceneScript.BuffType.ParamGrappleSense:
		case BattleSceneScript.BuffType.ParamShootingSense:
		case BattleSceneScript.BuffType.ParamEndurance:
		case BattleSceneScript.BuffType.ParamAbility:
		case BattleSceneScript.BuffType.ParamReaction:
			pushAction(new BuffParam(mobileSuit, action.Index, action.Data));
			break;
		case BattleSceneScript.BuffType.Guard:
		case BattleSceneScript.BuffType.Barrier:
		case BattleSceneScript.BuffType.Stun:
		case BattleSceneScript.BuffType.FirstStrike:
		case BattleSceneScript.BuffType.Counter:
		case BattleSceneScript.BuffType.SkillAllFires:
		case BattleSceneScript.BuffType.SkillProhibited:
		case BattleSceneScript.BuffType.SkillInvalid:
		case BattleSceneScript.BuffType.GuardIgnore:
		case BattleSceneScript.BuffType.BarrierIgnore:
		case BattleSceneScript.BuffType.Pursuit:
		case BattleSceneScript.BuffType.Provoke:
		case BattleSceneScript.BuffType.ParamClairsentience:
			pushAction(new BuffState(mobileSuit, action.Index, action.Data));
			break;
		}
	}
	
	private void bulletMove(BattleSceneScript.ActionBulletMove action)
	{
		// Both endpoints must resolve to a point object; if either is missing no bullet is shown.
		GameObject from = m_Component.Stage.GetPoint(action.From);
		if (from == null) return;
		GameObject to = m_Component.Stage.GetPoint(action.To);
		if (to == null) return;
		pushAction(new BulletMove(from.transform.position, to.transform.position, 0.0f, action.Rate, action.AttackType, action.AttackLength));
	}
	
	private void caption(BattleSceneScript.ActionCaption action)
	{
		// Only the two listed caption types produce an action; any other value is ignored.
		switch (action.CaptionType)
		{
		case BattleSceneScript.CaptionType.BattleStart:
			pushAction(new ShowCaptionBattleStart());
			break;
		case BattleSceneScript.CaptionType.StartUp:
			pushAction(new ShowCaptionStartUp());
			break;
		}
	}
	
	private void captionResult(BattleSceneScript.ActionCaptionResult action)
	{
		pushAction(new ShowCaptionResult(action.Result));
	}
	
	private void captionTurn(BattleSceneScript.ActionCaptionTurn action)
	{
		pushAction(new ShowCaptionTurn(action.TurnNum));
	}
	
	private void charge(BattleSceneScript.ActionCharge action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		GameObject point = m_Component.Stage.GetPoint(action.To);
		if (point == null) return;
		// Needs both the actor and the target point; if either lookup fails nothing is pushed.
		pushAction(new Charge(mobileSuit, point.transform.position, 100.0f, action.Rate));
	}
	
	private void cutInMobileSuit(BattleSceneScript.ActionCutInMobileSuit action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new CutInMobileSuit(mobileSuit, action.SkillId, action.Who.Side, action.Clairsentience));
	}
	
	private void cutInPilot(BattleSceneScript.ActionCutInPilot action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new CutInPilot(mobileSuit, action.Speech, action.Who.Side));
	}
	
	private void cutInSupporter(BattleSceneScript.ActionCutInSupporter action)
	{
		// Supporter cut-ins take no stage lookup, so they play even when no mobile suit matches.
		pushAction(new CutInSupporter(action.SupporterId, action.Speech, action.Who.Side));
	}
	
	private void cutInSupporterSkill(BattleSceneScript.ActionCutInSupporterSkill action)
	{
		pushAction(new CutInSupporterSkill(action.SupporterId, action.SkillId, action.Who.Side));
	}
	
	private void damageHit(BattleSceneScript.ActionDamageHit action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new DamageHit(mobileSuit, action.Who.Side, action.AttackType, action.Rate, action.IsBarrier, action.IsGuard));
	}
	
	private void damageReaction(BattleSceneScript.ActionDamageReaction action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new DamageReaction(mobileSuit, action.Who.Side, action.AttackType, action.Damage, action.HitPoint, action.IsBarrier, action.IsGuard));
	}
	
	private void die(BattleSceneScript.ActionDie action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new Die(mobileSuit, action.Who.Side));
	}
	
	private void dodge(BattleSceneScript.ActionDodge action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new Dodge(mobileSuit, action.Who.Side));
	}
	
	private void fail(BattleSceneScript.ActionFail action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new Fail(mobileSuit, action.Index));
	}
	
	private void heal(BattleSceneScript.ActionHeal action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new Heal(mobileSuit, action.Index, action.Who.Side, action.Recover));
	}
	
	private void hospital(BattleSceneScript.ActionHospital action)
	{
		pushAction(new CutInHospital());
	}
	
	/// <summary>
	/// Indent, message and paragraph go straight to the subtitle instead of the action list, so
	/// ActionWaitAction does not wait on them.
	/// </summary>
	private void indent(BattleSceneScript.ActionIndent action)
	{
		m_Component.Subtitle.Indent();
	}
	
	private void mapWeapon(BattleSceneScript.ActionMapWeapon action)
	{
		pushAction(new CutInMapWeapon(action.Type));
	}
	
	private void message(BattleSceneScript.ActionMessage action)
	{
		m_Component.Subtitle.PushMessage(action);
	}

	private void moveTo(BattleSceneScript.ActionMoveTo action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		GameObject point = m_Component.Stage.GetPoint(action.To);
		if (point == null) return;
		pushAction(new MoveTo(mobileSuit, point.transform.position));
	}
	
	private void paragraph(BattleSceneScript.ActionParagraph action)
	{
		m_Component.Subtitle.Paragraph();
	}
	
	private void playSe(BattleSceneScript.ActionPlaySe action)
	{
		switch (action.SeId)
		{
		default:
			break;
		}
	}
	
	private void setActor(BattleSceneScript.ActionSetActor action)
	{
		pushAction(new SetActor(action.ActorName));
	}
	
	private void skillEffect(BattleSceneScript.ActionSkillEffect action)
	{
	}
	
	private void waitSkillBreak(BattleSceneScript.ActionWaitSkillBreak action)
	{
		BattleSceneGroupMobileSuit mobileSuit = m_Component.Stage.GetMobileSuit(action.Who);
		if (mobileSuit == null) return;
		pushAction(new WaitSkillBreak(mobileSuit));
	}
	
	/// <summary>
	/// Adds the action before setting it up and starting it; from the next director Update on it is
	/// driven each frame until Done removes it.
	/// </summary>
	private void pushAction(ActionBase action)
	{
		if (action == null) return;
		m_CurrentActionList.Add(action);
		action.Setup(m_Component, m_PlaybackRate);
		action.Start();
	}
}
