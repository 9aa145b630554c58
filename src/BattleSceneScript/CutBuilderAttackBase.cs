/*
 * Builds the action script for one attack cut: the attacker's lead-in, the messages and stage
 * actions for each hit, dodge, buff, fail, heal and death, and the return to idle. The constructor
 * picks four delegates that split attacks into a short (melee) flow and a long (ranged) flow.
 * Build drives a fixed two-phase sequence. The first phase records every damaged or dodging actor
 * in m_ActorDictionary. The idle delegates then play the attack motion toward those actors, and
 * the second phase emits the hit, reaction and dodge results. A running index shared by the buff,
 * fail and heal steps numbers the actions those builders add.
 */
using System;
using System.Collections.Generic;

namespace BattleSceneScript
{
    /// <summary>
    /// Subclasses share Build and differ only through the protected helpers they call and the
    /// attack type given to the base class.
    /// </summary>
    public abstract class CutBuilderAttackBase : CutBuilderBase
    {
        /// <summary>
        /// The attacker whose position is the source of every shoot, charge, bullet and move-back
        /// action built here.
        /// </summary>
        private Actor m_CurrentActor;
        //ダメージを受けている対象
        private Dictionary<Actor, float> m_ActorDictionary = new Dictionary<Actor, float>();
        /// <summary>
        /// These four delegates are bound once in the constructor and called by Build: pre before
        /// any result, idle once per recorded target, idle-post once after all targets, and post
        /// after fails and heals.
        /// </summary>
        private IdleDelegate m_AttackWhenIdleAction;
        private System.Action m_AttackWhenIdlePostAction;
        private System.Action m_BuildDamagePreAction;
        private System.Action m_BuildDamagePostAction;
        /// <summary>
        /// Both message maps are keyed by actor Id. A missing key yields an empty message, but the
        /// maps themselves must be non-null when a pilot death or supporter talk is built.
        /// </summary>
        private Dictionary<int, string> m_PilotDeadMessageDictionary;
        private Dictionary<int, string> m_SupporterTalkMessageDictionary;

        public CutBuilderAttackBase(AttackType attackType, Cut cut, Actor actor, Dictionary<int, string> pilotDeadMessageDictionary, Dictionary<int, string> supporterTalkMessageDictionary)
            : base(attackType, cut)
        {
            m_CurrentActor = actor;
            m_PilotDeadMessageDictionary = pilotDeadMessageDictionary;
            m_SupporterTalkMessageDictionary = supporterTalkMessageDictionary;
            // Every short-range type, including None, gets the melee flow. Any type not listed in
            // the first group falls through to default and gets the ranged flow.
            switch (attackType)
            {
                case AttackType.ShortSlashLargePink:
                case AttackType.ShortSlashLargeYellow:
                case AttackType.ShortSlashLargeGreen:
                case AttackType.ShortSlashLargeBlue:
                case AttackType.ShortSlashMiddlePink:
                case AttackType.ShortSlashMiddleYellow:
                case AttackType.ShortSlashMiddleGreen:
                case AttackType.ShortSlashMiddleBlue:
                case AttackType.ShortSlashSmallPink:
                case AttackType.ShortSlashSmallYellow:
                case AttackType.ShortSlashSmallGreen:
                case AttackType.ShortSlashSmallBlue:
                case AttackType.ShortThrustPink:
                case AttackType.ShortThrustYellow:
                case AttackType.ShortThrustGreen:
                case AttackType.ShortThrustBlue:
                case AttackType.ShortBlowLarge:
                case AttackType.ShortBlowShining:
                case AttackType.ShortBlowMaster:
                case AttackType.None:
                case AttackType.ShortBeamSlashZ:
                case AttackType.ShortBlowSmall:
                case AttackType.ShortBlowMultipleSmall:
                    // In the short flow, the pre and idle-post steps add nothing, and the post
                    // step sends the attacker back to its own position.
                    m_BuildDamagePreAction = BuildDamagePreShort;
                    m_BuildDamagePostAction = BuildDamagePostShort;
                    m_AttackWhenIdleAction = AttackWhenIdleShort;
                    m_AttackWhenIdlePostAction = AttackWhenIdlePostShort;
                    break;
                case AttackType.LongBeamPink:
                case AttackType.LongBeamYellow:
                case AttackType.LongBeamGreen:
                case AttackType.LongBeamBlue:
                case AttackType.LongBeamSpecial:
                case AttackType.LongMegaBeamYellow:
                case AttackType.LongMegaBeamPink:
                case AttackType.LongMegaBeamBlue:
                case AttackType.LongFunnelNewGundam:
                case AttackType.LongFunnelElmeth:
                case AttackType.LongFunnelZeong:
                case AttackType.LongFunnelQubeley:
                case AttackType.LongFunnelSazabi:
                case AttackType.LongFunnelStrikeFreedom:
                case AttackType.LongFunnelProvidence:
                case AttackType.LongFunnelLegend:
                case AttackType.LongFunnelGeymalk:
                case AttackType.LongPsycoMega:
                case AttackType.LongMeteorFullBurst:
                case AttackType.LongBazookaLarge:
                case AttackType.LongBazookaSmall:
                case AttackType.LongCannonLarge:
                case AttackType.LongCannonSmall:
                case AttackType.LongMissileL:
                case AttackType.LongMissileM:
                case AttackType.LongMissileS:
                case AttackType.LongBulletSingle:
                case AttackType.LongBulletMultiple:
                case AttackType.LongRailGun:
                case AttackType.LongBeamMagnum:
                case AttackType.LongSpecialFullBurstOne:
                case AttackType.LongSpecialFullBurstAll:
                case AttackType.LongDestroyBeam:
                case AttackType.LongDestroyScylla:
                case AttackType.LongEnergyBullet:
                default:
                    m_BuildDamagePreAction = BuildDamagePreLong;
                    m_BuildDamagePostAction = BuildDamagePostLong;
                    m_AttackWhenIdleAction = AttackWhenIdleLong;
                    m_AttackWhenIdlePostAction = AttackWhenIdlePostLong;
                    break;
            }
        }

        protected Actor CurrentActor
        {
            get { return m_CurrentActor; }
        }

        public override void Build()
        {
            // Sorting by the integer value of each actor's Posmask makes fails, heals and weapon
            // buffs play in stage-slot order. The subtraction comparer gives ascending order.
            FailList.Sort(delegate(Action e0, Action e1) { return (int)e0.Actor.Posmask - (int)e1.Actor.Posmask; });
            HealList.Sort(delegate(Heal e0, Heal e1) { return (int)e0.Actor.Posmask - (int)e1.Actor.Posmask; });
            WeaponList.Sort(delegate(Weapon e0, Weapon e1) { return (int)e0.Actor.Posmask - (int)e1.Actor.Posmask; });

            // Darkens every actor, then lightens the attacker and then the active actors, so this
            // order decides what stays lit. Everything is lightened again at the end of Build.
            BuildAllActorDarkChange(true);
            BuildActorDarkChange(new StagePosition(m_CurrentActor.Side, m_CurrentActor.Posmask), false);
            BuildActiveActorDarkChange(false);

            m_BuildDamagePreAction();
            // This one counter numbers the actions for weapon buffs, pilot buffs, buffs, fails and
            // heals across the whole cut. It advances once for every list entry visited, even
            // where nothing is built for that entry.
            int buildIndex = 0;

            SupporterTalkList.ForEach(delegate(Action t) { BuildSupporterTalk(t.Actor); });

            // BuildWeaponBuff ignores its index and adds only a message, but the counter still
            // moves on for each weapon.
            WeaponList.ForEach(delegate(Weapon t) { BuildWeaponBuff(buildIndex++, t); });

            // The first phase only records targets and their rates; no hit actions are added yet.
            // For a dodging actor, BuildDodge_1 stores a rate of 1.0.
            DamageList.ForEach(delegate(Damage t) { BuildDamage_1(t, true); });
            ReactionDamageList.ForEach(delegate(Damage t) { BuildDamage_1(t, false); });
            DodgeList.ForEach(delegate(Action t) { BuildDodge_1(t.Actor); });

            // The 0.4 second wait is added for every pilot buff. BuildPilotBuff_2 then shows only
            // kinds other than In, and the next pass shows the In kinds. With two buffs of kinds
            // Out and In, this gives two waits and the Out buff, then the In buff in the second
            // pass, using indices 0 to 3 when no weapons came before.
            PilotBuffList.ForEach(
                delegate(Buff t)
                {
                    BuildWaitSecond(0.4f);
                    BuildPilotBuff_2(buildIndex++, t);
                });
            PilotBuffList.ForEach(delegate(Buff t) { BuildPilotBuff_1(buildIndex++, t); });

            // Uses the same two-pass split as pilot buffs: each entry adds a 0.4 second wait,
            // non-In kinds are shown first and In kinds second.
            BuffList.ForEach(
                delegate(Buff t)
                {
                    BuildWaitSecond(0.4f);
                    BuildBuff_2(buildIndex++, t);
                });
            BuffList.ForEach(delegate(Buff t) { BuildBuff_1(buildIndex++, t); });

            // If no actor was damaged or dodged, the attack motion and the whole result phase are
            // skipped. Fails, heals and deaths are still built.
            if (m_ActorDictionary.Count > 0)
            {
                // This flag is shared by reference across the loop, so an idle delegate can set it
                // to stop every later target from adding its own motion.
                bool init0 = false;
                foreach (var t in m_ActorDictionary)
                {
                    m_AttackWhenIdleAction(ref init0, t.Key, t.Value);
                }
                m_AttackWhenIdlePostAction();

                // Second phase: each hit is built at the position BuildDamage_2 returns. A
                // pilot-damage message follows only when GetPilotDamage finds an entry for that
                // same position.
                Action<Damage, bool> damageAction2 = delegate(Damage damage, bool normal)
                {
                    StagePosition p = BuildDamage_2(damage, normal);
                    Damage d = GetPilotDamage(p);
                    if(d != null)
                    {
                        BuildMessagePilotDamage(d);
                    }
                };

                Action<Damage> damageAction = delegate(Damage damage) { damageAction2(damage, true); };
                Action<Damage> reAction = delegate(Damage damage) { damageAction2(damage, false); };

                DamageList.ForEach(damageAction);
                ReactionDamageList.ForEach(reAction);
                DodgeList.ForEach(delegate(Action t) { BuildDodge_2(t.Actor); });
            }

            // Fails and heals keep drawing from the same running index after the buffs.
            FailList.ForEach(delegate(Action t) { BuildFail(buildIndex++, t.Actor); });
            HealList.ForEach(delegate(Heal t) { BuildHeal(buildIndex++, t.Actor, t.Recover); });

            // Runs after fails and heals, so a melee attacker moves back only after those
            // messages. Deaths are built after that.
            m_BuildDamagePostAction();
            WaitSkillBreakList.ForEach(delegate(Action t) { BuildWaitSkillBreak(t.Actor); });
            DieList.ForEach(delegate(Action t) { BuildDie(t.Actor); });
            PilotDieList.ForEach(delegate(Action t) { BuildPilotDie(t.Actor); });
            BuildWait();
            BuildAllActorDarkChange(false);
        }

        protected void BuildAttackRangeEffect()
        {
            // With an empty DamageList, the effect targets side Attack with mask 0. Otherwise the
            // side comes from the last damaged actor.
            TeamSide side = TeamSide.Attack;
            int posmask = 0;
            foreach (Damage t in DamageList)
            {
                side = t.Actor.Side;
                // ORs all target masks into one position. For example, targets with masks 1 and 4
                // give a combined mask of 5.
                posmask |= (int)t.Actor.Posmask;
            }

            CurrentCut.ActionList.Add(new ActionAttackRangeEffect(new StagePosition(side, (Posmask)posmask), EffectType));
        }

        protected void BuildDamage_1(Damage damage, bool normal)
        {
            // The normal flag is not used here. Normal and reaction damage are recorded the same
            // way, by actor and damage rate.
            attackWhenIdle(damage.Actor, damage.DamageRate);
        }

        protected StagePosition BuildDamage_2(Damage damage, bool normal)
        {
            StagePosition pos = new StagePosition(damage.Actor.Side, damage.Actor.Posmask);
            // Barrier, guard and counter are all looked up by the damaged actor's stage position,
            // so they only apply when they were recorded for that exact position.
            Action barrier = GetBarrier(pos);
            Guard guard = GetGuard(pos);
            Guard counter = GetCounter(pos);

            bool b2 = barrier != null;
            bool b3 = guard != null;
            bool b4 = counter != null;

            // The hit action carries the barrier and guard flags but not the counter flag. The
            // counter only appears as a message below.
            CurrentCut.ActionList.Add(new ActionDamageHit(pos, AttackType, damage.DamageRate, b2, b3));
            // A barrier replaces all text for this hit: the guard, counter and damage messages are
            // only built when no barrier was found.
            if (b2)
            {
                string message_1 = Localization.Localize("BATTLE_SCRIPT_BARRIER").Replace("[MOBILESUIT_01]", barrier.Actor.GetName());
                BuildMessage(message_1);
            }
            else
            {
                if (b3)
                {
                    string message_2 = Localization.Localize("BATTLE_SCRIPT_GUARD").Replace("[MOBILESUIT_01]", guard.Actor.GetName()).Replace("[VALUE_01]", guard.Actor.GetHealColorString(guard.Value));
                    BuildMessage(message_2);
                }
                if (b4)
                {
                    string message_3 = Localization.Localize("BATTLE_SCRIPT_COUNTER").Replace("[MOBILESUIT_01]", counter.Actor.GetName()).Replace("[VALUE_01]", counter.Actor.GetHealColorString(counter.Value));
                    BuildMessage(message_3);
                }

                // The normal flag only chooses the localization key between direct damage and
                // reaction damage.
                string key = normal ? "BATTLE_SCRIPT_DAMAGE" : "BATTLE_SCRIPT_REVERSE_DAMAGE";
                string message = Localization.Localize(key).Replace("[MOBILESUIT_01]", damage.Actor.GetName()).Replace("[VALUE_01]", damage.Actor.GetDamageColorString(damage.Value));
                // The hit point is shown in parentheses as a second message part, for example
                // "(120)" for a HitPoint of 120.
                string Addmessage = string.Format("({0})", damage.HitPoint);
                BuildMessage(message, Addmessage);
            }

            // The reaction action is added whether or not a barrier stopped the message text, and
            // it gets the same barrier and guard flags as the hit.
            CurrentCut.ActionList.Add(new ActionDamageReaction(pos, AttackType, damage.Value, damage.HitPoint, b2, b3));
            return pos;
        }

        protected void BuildDodge_1(Actor actor)
        {
            // A dodging actor is still a target of the attack motion. It is stored at full rate,
            // so the bullet or charge aims at it like at a hit.
            attackWhenIdle(actor, 1.0f);
        }

        protected void BuildDodge_2(Actor actor)
        {
            BuildDodge(actor);
        }

        protected void BuildDodge(Actor actor)
        {
            string message = Localization.Localize("BATTLE_SCRIPT_DODGE").Replace("[MOBILESUIT_01]", actor.GetName());
            BuildMessage(message);

            CurrentCut.ActionList.Add(new ActionDodge(new StagePosition(actor.Side, actor.Posmask)));
        }

        protected void BuildBuff_1(int index, Buff buff)
        {
            // Passes only In buffs; BuildBuff_2 passes every other kind. The two together cover
            // each buff exactly once.
            if (buff.Data.Kind == BuffKind.In)
            {
                BuildBuff(index, buff);
            }
        }

        protected void BuildBuff_2(int index, Buff buff)
        {
            if (buff.Data.Kind != BuffKind.In)
            {
                BuildBuff(index, buff);
            }
        }

        protected void BuildBuff(int index, Buff buff)
        {
            string message = BuffStringMaker.MakeString(buff.Actor, buff.Data.Type, buff.Data.Kind, buff.Data.Value);
            BuildMessage(message);

            CurrentCut.ActionList.Add(new ActionBuff(index, new StagePosition(buff.Actor.Side, buff.Actor.Posmask), buff.Data));
        }

        protected void BuildPilotBuff_1(int index, Buff buff)
        {
            if (buff.Data.Kind == BuffKind.In)
            {
                BuildPilotBuff(index, buff);
            }
        }

        protected void BuildPilotBuff_2(int index, Buff buff)
        {
            if (buff.Data.Kind != BuffKind.In)
            {
                BuildPilotBuff(index, buff);
            }
        }

        protected void BuildPilotBuff(int index, Buff buff)
        {
            // Builds the same message and ActionBuff as BuildBuff; pilot buffs differ only in
            // which list and which point in Build they come from.
            string message = BuffStringMaker.MakeString(buff.Actor, buff.Data.Type, buff.Data.Kind, buff.Data.Value);
            BuildMessage(message);

            CurrentCut.ActionList.Add(new ActionBuff(index, new StagePosition(buff.Actor.Side, buff.Actor.Posmask), buff.Data));
        }

        protected void BuildWeaponBuff(int index, Weapon weapon)
        {
            // Only a message is built for a weapon buff; no stage action is added, and the index
            // is not used.
            string message = WeaponBuffStringMaker.MakeString(weapon.Actor, weapon.Data.Category, weapon.Data.Range, weapon.Data.Value);
            BuildMessage(message);
        }

        protected void BuildFail(int index, Actor actor)
        {
            string message = Localization.Localize("BATTLE_SCRIPT_FAIL").Replace("[MOBILESUIT_01]", actor.GetName());
            BuildMessage(message);

            CurrentCut.ActionList.Add(new ActionFail(index, new StagePosition(actor.Side, actor.Posmask)));
        }

        protected void BuildHeal(int index, Actor actor, int recover)
        {
            string message = Localization.Localize("BATTLE_SCRIPT_HEAL").Replace("[MOBILESUIT_01]", actor.GetName()).Replace("[VALUE_01]", actor.GetHealColorString(recover));
            BuildMessage(message);

            CurrentCut.ActionList.Add(new ActionHeal(index, new StagePosition(actor.Side, actor.Posmask), recover));
        }

        protected void BuildDie(Actor actor)
        {
            string message = Localization.Localize("BATTLE_SCRIPT_KILL").Replace("[MOBILESUIT_01]", actor.GetName());
            BuildMessage(message);

            CurrentCut.ActionList.Add(new ActionDie(new StagePosition(actor.Side, actor.Posmask)));
        }

        protected void BuildPilotDie(Actor actor)
        {
            StagePosition stagePosition = new StagePosition(actor.Side, actor.Posmask);

            // Flashes the actor and waits before the pilot cut-in, then waits again so the next
            // step starts after the cut-in.
            CurrentCut.ActionList.Add(new ActionActorFlash(stagePosition));
            BuildWait();
            string message = string.Empty;
            // Actors without an entry get a cut-in with an empty message rather than no cut-in.
            if(m_PilotDeadMessageDictionary.ContainsKey(actor.Id))
            {
                message = m_PilotDeadMessageDictionary[actor.Id];
            }

            CurrentCut.ActionList.Add(new ActionCutInPilot(stagePosition, message));
            BuildWait();
        }

        protected void BuildSupporterTalk(Actor actor) {
            var pos = new StagePosition(actor.Side, actor.Posmask);
            // The waits around the cut-in keep it apart from the steps before and after it. A
            // supporter with no entry still gets a cut-in, with an empty message.
            BuildWait();
            var message = string.Empty;
            if (m_SupporterTalkMessageDictionary.ContainsKey(actor.Id)) {
                message = m_SupporterTalkMessageDictionary[actor.Id];
            }
            CurrentCut.ActionList.Add(new ActionCutInSupporter(actor.Id, pos, message));
            BuildWait();
        }

        protected void BuildWaitSkillBreak(Actor actor)
        {
            string message = Localization.Localize("BATTLE_SCRIPT_WAIT_SKILL_BREAK").Replace("[MOBILESUIT_01]", actor.GetName());
            BuildMessage(message);

            CurrentCut.ActionList.Add(new ActionWaitSkillBreak(new StagePosition(actor.Side, actor.Posmask)));
        }

        protected void BuildMessagePilotDamage(Damage damage)
        {
            // The pilot value is written with plain ToString, unlike the hit message, which uses
            // the actor's damage color string.
            string message = Localization.Localize("BATTLE_SCRIPT_PILOT_DAMAGE").Replace("[PILOT_01]", damage.Actor.GetName()).Replace("[VALUE_01]", damage.Value.ToString());
            string Addmessage = string.Format("({0})", damage.HitPoint);
            BuildMessage(message, Addmessage);
        }

        protected void BuildMoveTo(Actor who, TeamSide side, Posmask posmask)
        {
            // The move starts at the mover's current stage position and ends at the given side and
            // mask.
            CurrentCut.ActionList.Add(new ActionMoveTo(new StagePosition(who.Side, who.Posmask), new StagePosition(side, posmask)));
        }

        private void attackWhenIdle(Actor actor, float rate)
        {
            // One entry per actor: a later record overwrites the earlier rate. For example, an
            // actor first stored from DamageList at 0.5 and then from DodgeList ends up at 1.0.
            if (m_ActorDictionary.ContainsKey(actor))
            {
                m_ActorDictionary[actor] = rate;
            }
            else
            {
                m_ActorDictionary.Add(actor, rate);
            }
        }

        private void AttackWhenIdleLong(ref bool init, Actor actor, float rate)
        {
            // Once the flag is set, every later target in the loop adds nothing.
            if (init)
            {
                return;
            }

            // For these three types, the first target's bullet stands for the whole attack, so
            // only one ActionBulletMove is built. For every other ranged type, each target gets
            // its own bullet.
            switch (AttackType)
            {
                case AttackType.LongBeamYellow:
                case AttackType.LongMeteorFullBurst:
                case AttackType.LongSpecialFullBurstAll:
                    init = true;
                    break;
            }

            StagePosition target = new StagePosition(actor.Side, actor.Posmask);
            // The bullet is marked as hitting only when a damage entry exists at the target
            // position, so dodging targets get a missing bullet.
            Damage damage = GetDamage(target);
            CurrentCut.ActionList.Add(new ActionBulletMove(
                new StagePosition(m_CurrentActor.Side, m_CurrentActor.Posmask),
                target,
                AttackType,
                damage != null,
                rate));
        }

        private void AttackWhenIdlePostLong()
        {
            // Adds one wait after all bullets, based on the weapon type: 0.5 seconds for missiles,
            // 0.3 for bazookas and 0.2 for most others. Funnel types and any type not listed add
            // no wait here.
            switch (AttackType)
            {
                case AttackType.LongBeamPink:
                case AttackType.LongBeamYellow:
                case AttackType.LongBeamGreen:
                case AttackType.LongBeamBlue:
                case AttackType.LongBeamSpecial:
                case AttackType.LongMegaBeamYellow:
                case AttackType.LongMegaBeamPink:
                case AttackType.LongMegaBeamBlue:
                    BuildWaitSecond(0.2f);
                    break;
                case AttackType.LongMissileL:
                case AttackType.LongMissileM:
                case AttackType.LongMissileS:
                    BuildWaitSecond(0.5f);
                    break;
                case AttackType.LongBulletSingle:
                case AttackType.LongBulletMultiple:
                    BuildWaitSecond(0.2f);
                    break;
                case AttackType.LongFunnelNewGundam:
                case AttackType.LongFunnelElmeth:
                case AttackType.LongFunnelQubeley:
                case AttackType.LongFunnelSazabi:
                case AttackType.LongFunnelStrikeFreedom:
                case AttackType.LongFunnelProvidence:
                case AttackType.LongFunnelLegend:
                case AttackType.LongFunnelGeymalk:
                            break;
                case AttackType.LongFunnelZeong:
                            break;
                case AttackType.LongBazookaLarge:
                case AttackType.LongBazookaSmall:
                    BuildWaitSecond(0.3f);
                    break;
                case AttackType.LongCannonLarge:
                case AttackType.LongCannonSmall:
                    BuildWaitSecond(0.2f);
                    break;
                case AttackType.LongRailGun:
                    BuildWaitSecond(0.2f);
                    break;
                case AttackType.LongBeamMagnum:
                    BuildWaitSecond(0.2f);
                    break;
                case AttackType.LongSpecialFullBurstOne:
                case AttackType.LongSpecialFullBurstAll:
                    BuildWaitSecond(0.2f);
                    break;
                case AttackType.LongPsycoMega:
                case AttackType.LongMeteorFullBurst:
                case AttackType.LongDestroyBeam:
                case AttackType.LongDestroyScylla:
                    BuildWaitSecond(0.2f);
                    break;
                case AttackType.LongEnergyBullet:
                    BuildWaitSecond(0.2f);
                    break;
            }
        }

        private void BuildDamagePreLong()
        {
            CurrentCut.ActionList.Add(new ActionAttackShoot(new StagePosition(m_CurrentActor.Side, m_CurrentActor.Posmask), AttackType));
            // After the shoot action, funnels wait 1.0 seconds, energy bullets 0.9, and every
            // other ranged type 0.1 before the bullets are built.
            switch (AttackType)
            {
                case AttackType.LongFunnelNewGundam:
                case AttackType.LongFunnelElmeth:
                case AttackType.LongFunnelZeong:
                case AttackType.LongFunnelQubeley:
                case AttackType.LongFunnelSazabi:
                case AttackType.LongFunnelStrikeFreedom:
                case AttackType.LongFunnelProvidence:
                case AttackType.LongFunnelLegend:
                case AttackType.LongFunnelGeymalk:
                    BuildWaitSecond(1.0f);
                    break;
                case AttackType.LongEnergyBullet:
                    BuildWaitSecond(0.9f);
                    break;
                default:
                    BuildWaitSecond(0.1f);
                    break;
            }
        }
        
        private void BuildDamagePostLong()
        {
            // Funnels get a 1.0 second closing wait and every other ranged type 0.1.
            switch (AttackType)
            {
                case AttackType.LongFunnelNewGundam:
                case AttackType.LongFunnelElmeth:
                case AttackType.LongFunnelZeong:
                case AttackType.LongFunnelQubeley:
                case AttackType.LongFunnelSazabi:
                case AttackType.LongFunnelStrikeFreedom:
                case AttackType.LongFunnelProvidence:
                case AttackType.LongFunnelLegend:
                case AttackType.LongFunnelGeymalk:
                    BuildWaitSecond(1.0f);
                    break;
                default:
                    BuildWaitSecond(0.1f);
                    break;
            }
        }
        
        private void AttackWhenIdleShort(ref bool init, Actor actor, float rate)
        {
            if (init)
            {
                return;
            }
            // A melee attack charges only once, at the first target the loop visits. Other targets
            // get no motion of their own, and their results still come from the second phase.
            init = true;

            StagePosition who = new StagePosition(m_CurrentActor.Side, m_CurrentActor.Posmask);
            // The charge uses that first target's rate. The wait lets the charge finish before the
            // blow action is added.
            CurrentCut.ActionList.Add(new ActionCharge(who, new StagePosition(actor.Side, actor.Posmask), rate));
            BuildWait();
            CurrentCut.ActionList.Add(new ActionAttackBlow(who, AttackType));
        }

        private void AttackWhenIdlePostShort()
        {
        }

        private void BuildDamagePreShort()
        {
        }

        private void BuildDamagePostShort()
        {
            // The source and destination are both the attacker's own stage position.
            BuildMoveTo(m_CurrentActor, m_CurrentActor.Side, m_CurrentActor.Posmask);
        }

        /// <summary>
        /// The flag is passed by ref so that one call can end the motion for all later targets in
        /// the same loop in Build.
        /// </summary>
        private delegate void IdleDelegate(ref bool init, Actor actor, float rate);
    }
}
