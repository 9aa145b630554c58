/*
 * Turns parsed battle-script sentences into a Scene made of Cuts, each holding an ordered
 * ActionList. Setup must run first to attach the output scene and the death and supporter-talk
 * message tables. Every later push writes into m_CurrentCut, which IncrementCut replaces with a
 * new Cut appended to the scene. Compound events go through a pending builder held in
 * m_CutBuilder, which is built and dropped whenever a new cut starts and on Begin or Finish, so at
 * most one builder is pending at a time. SetActor always opens a new cut, so every actor change
 * starts a fresh cut.
 */
using System;
using System.Collections.Generic;

namespace BattleSceneScript
{
    /// <summary>
    /// パースした台詞テーブルから情報を作る為の、コンテキスト。
    /// </summary>
    public class SentenceContext
    {
        /// <summary>
        /// Maps pilot id to death message and is filled by Setup. The same dictionary instance is
        /// handed to each builder that takes it.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, string> m_PilotDeadMessageDictionary = new System.Collections.Generic.Dictionary<int, string>();
        /// <summary>
        /// Maps supporter id to talk message. It is filled the same way as the pilot table and
        /// shared with the builders.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, string> m_SupporterTalkMessageDictionary = new System.Collections.Generic.Dictionary<int, string>();
        /// <summary>
        /// Set by Setup. IncrementCut appends every new cut to this scene's CutList, so no cut can
        /// be opened before Setup has run.
        /// </summary>
        private Scene m_OutputScene;
        /// <summary>
        /// Cut that the direct pushes append to. It stays null until the first IncrementCut, so any
        /// push that adds an action needs a cut opened first.
        /// </summary>
        private Cut m_CurrentCut;
        /// <summary>
        /// Set by SetActor and passed to builders created afterwards. Clear and PushTurnEnd reset
        /// it to null.
        /// </summary>
        private Actor m_CurrentActor;
        /// <summary>
        /// Builder still collecting events for the current cut. Its Build runs when the next cut is
        /// opened or on Begin or Finish, while Clear drops it without building.
        /// </summary>
        private CutBuilderBase m_CutBuilder;

        // ---------------------------------------------------------------------
        // method

        /// <summary>
        /// 下準備とパイロットの死亡メッセージをセットアップ
        /// </summary>
        /// <param name="deadMsgArray">Dead message array.</param>
        public void Setup(SSvBattleDetailDeadMsg[] deadMsgArray, Scene scene, SSvBattleDetailSupporterTalkMsg[] talkMsgArray)
        {
            m_OutputScene = scene;

            // A null array adds nothing.
            if (deadMsgArray != null)
            {
                foreach (SSvBattleDetailDeadMsg deadMsg in deadMsgArray)
                {
                    // A repeated pilot id keeps the message seen first; for example, two entries
                    // for pilot 5 leave only the first msg.
                    if (!m_PilotDeadMessageDictionary.ContainsKey(deadMsg.pilot_id))
                    {
                        m_PilotDeadMessageDictionary.Add(deadMsg.pilot_id, deadMsg.msg);
                    }
                }
            }

            if (talkMsgArray != null)
            {
                foreach (SSvBattleDetailSupporterTalkMsg talkMsg in talkMsgArray)
                {
                    if (!m_SupporterTalkMessageDictionary.ContainsKey(talkMsg.supporter_id))
                    {
                        m_SupporterTalkMessageDictionary.Add(talkMsg.supporter_id, talkMsg.msg);
                    }
                }
            }

            // Clear only resets the actor and the builder. The message tables filled above, and
            // any entries from an earlier Setup, are kept.
            Clear();
        }

        /// <summary>
        /// 使用後の後始末
        /// </summary>
        public void Finish()
        {
            // Flushes a builder that is still pending, so its events reach the last cut before the
            // state is reset.
            if (m_CutBuilder != null)
            {
                m_CutBuilder.Build();
                m_CutBuilder = null;
            }

            Clear();
        }

        /// <summary>
        /// 戦闘開始シーン用のセンテンス作成と、通常のセンテンスの切り分けを行います。
        /// </summary>
        public void Begin(ReportBattleDetailResponse response)
        {
            // With a builder pending, it is built and the battle-begin content goes into that same
            // current cut. With none pending, a new cut is opened for it.
            if (m_CutBuilder != null)
            {
                m_CutBuilder.Build();
                m_CutBuilder = null;
            }
            else
            {
                IncrementCut();
            }

            // The battle-begin builder is built at once and not kept pending, so later pushes
            // start with an empty builder slot.
            m_CutBuilder = new CutBuilderBattleBegin(response, m_CurrentCut);
            m_CutBuilder.Build();
            m_CutBuilder = null;
            Clear();
        }

        /// <summary>
        /// 戦闘終了シーン用のセンテンス作成と、通常のセンテンスの切り分けを行います。
        /// </summary>
        public void Finish(ReportBattleDetailResponse response)
        {
            // Same flow as Begin, using the battle-end builder.
            if (m_CutBuilder != null)
            {
                m_CutBuilder.Build();
                m_CutBuilder = null;
            }
            else
            {
                IncrementCut();
            }

            m_CutBuilder = new CutBuilderBattleEnd(response, m_CurrentCut);
            m_CutBuilder.Build();
            m_CutBuilder = null;
            Clear();
        }

        /// <summary>
        /// 後始末<br>
        /// データ反映後は必ず呼んでください！
        /// </summary>
        public void Clear()
        {
            // Resets without calling Build, so a pending builder's unbuilt events are dropped. Use
            // Finish or IncrementCut to keep them.
            m_CurrentActor = null;
            m_CutBuilder = null;
        }

        public void IncrementCut()
        {
            // The pending builder is built before the cut changes, so it finishes in the cut it
            // was created for.
            if (m_CutBuilder != null)
            {
                m_CutBuilder.Build();
                m_CutBuilder = null;
            }

            // The scene's cut order equals the order in which cuts are opened.
            m_CurrentCut = new Cut();
            m_OutputScene.CutList.Add(m_CurrentCut);
        }

        /// <summary>
        /// Every call opens a new cut whose first action names the actor, and flushes any pending
        /// builder through IncrementCut.
        /// </summary>
        public void SetActor(Actor actor)
        {
            m_CurrentActor = actor;
            IncrementCut();
            m_CurrentCut.ActionList.Add(new ActionSetActor(actor.GetActorName()));
        }

        /// <summary>
        /// Starts a default CutBuilderMsmn on a fresh cut headed by this actor. The builder-based
        /// pushes below use it when no builder is pending.
        /// </summary>
        private void newBuilder(Actor actor)
        {
            SetActor(actor);
            m_CutBuilder = new CutBuilderMsmn(m_CurrentCut, m_CurrentActor, m_PilotDeadMessageDictionary, m_SupporterTalkMessageDictionary);
        }

        /// <summary>
        /// The direct pushes from here to PushPlaySe append one action to the current cut and leave
        /// any pending builder alone.
        /// </summary>
        public void PushWait()
        {
            m_CurrentCut.ActionList.Add(new ActionWaitAction());
        }

        public void PushWaitSecond(float second)
        {
            m_CurrentCut.ActionList.Add(new ActionWaitSecond(second));
        }

        public void PushCaption(CaptionType type)
        {
            m_CurrentCut.ActionList.Add(new ActionCaption(type));
        }

        public void PushCaptionResult(Result result)
        {
            m_CurrentCut.ActionList.Add(new ActionCaptionResult(result));
        }
		public void PushCaptionTurn(int turnNum)
		{
			m_CurrentCut.ActionList.Add(new ActionCaptionTurn(turnNum));
		}

        public void PushParagraph()
        {
            m_CurrentCut.ActionList.Add(new ActionParagraph());
        }

        public void PushMessage(string message)
        {
            // A single message is stored with an empty second line.
            PushMessage(message, string.Empty);
        }

        public void PushMessage(string message1, string message2)
        {
            m_CurrentCut.ActionList.Add(new ActionMessage(message1, message2));
        }

        public void PushPlaySe(SeId id)
        {
            m_CurrentCut.ActionList.Add(new ActionPlaySe(id));
        }

        /// <summary>
        /// Opens its own cut holding a paragraph break, the localized battle text, the battle-start
        /// caption and then a wait action.
        /// </summary>
        public void PushBattleStart()
        {
            IncrementCut();
            PushParagraph();
            string battle = Localization.Localize("BATTLE_SCRIPT_BATTLE");
            PushMessage(battle);
            PushCaption(CaptionType.BattleStart);
            PushWait();
        }

        /// <summary>
        /// Opens a cut that holds only the result caption and a wait.
        /// </summary>
        public void PushBattleEnd(Result result)
        {
            IncrementCut();
            PushCaptionResult(result);
            PushWait();
        }

        public void PushStartup()
        {
            IncrementCut();
            PushParagraph();
            string init = Localization.Localize("BATTLE_SCRIPT_STARTUP");
            PushMessage(init);
            PushCaption(CaptionType.StartUp);
            PushWait();
        }

		public void PushTurnStart(int turn)
		{
			IncrementCut();
			PushParagraph();
			// The [VALUE_01] placeholder gets the turn number; for example, turn 3 puts "3" in its
			// place.
			string battle = Localization.Localize("BATTLE_SCRIPT_TURN").Replace("[VALUE_01]", turn.ToString());
			PushMessage(battle);
			PushCaptionTurn(turn);
			PushWait();
		}
        /// <summary>
        /// Drops the current actor and opens a new cut, which also builds any pending builder.
        /// </summary>
        public void PushTurnEnd()
		{
			m_CurrentActor = null;
			IncrementCut();
        }

        ///////////////////////////////////////////////////////////////////////
        //Cut作成に関するコマンド
        ///////////////////////////////////////////////////////////////////////

        /// <summary>
        /// バフ処理をする台詞をCutBuilderに流し込んでいく<br>
        /// ここで捌ける処理を書いてはいけない
        /// </summary>
        /// <param name="actor">Actor.</param>
        /// <param name="data">Data.</param>
        public void PushBuff(Actor actor, BuffData data)
        {
            // Pattern shared by the builder-based pushes: reuse the pending builder, which may be
            // one created by PushSkill, or else start a default Msmn builder in a new cut headed
            // by this actor.
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushBuff(actor, data);
        }

        public void PushBarrier(Actor actor, WeaponCategory weaponCategory, WeaponType weaponType)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushBarrier(actor, weaponCategory, weaponType);
        }

        public void PushCounter(Actor actor, WeaponCategory weaponCategory, WeaponType weaponType, int damage)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushCounter(actor, weaponCategory, weaponType, damage);
        }

        public void PushGuard(Actor actor, WeaponCategory weaponCategory, WeaponType weaponType, int damage)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushGuard(actor, weaponCategory, weaponType, damage);
        }

        public void PushDamage(Actor actor, int damage, int hipPoint, float damageRate, EffectType effectType)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushDamage(actor, damage, hipPoint, damageRate,effectType);
        }

        public void PushDamageBuff(Actor actor, WeaponBuffData data)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushDamageBuff(actor, data);
        }

        public void PushDie(Actor actor)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushDie(actor);
        }

        public void PushDodge(Actor actor)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushDodge(actor);
        }

        public void PushFail(Actor actor)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushFail(actor);
        }

        public void PushHeal(Actor actor, int recover)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushHeal(actor, recover);
        }

        /// <summary>
        /// Bypasses the builder: opens a new cut headed by the actor, adds the localized miss line
        /// with [MOBILESUIT_01] set to the actor's name, then a 0.75 second wait.
        /// </summary>
        public void PushMiss(Actor actor)
        {
            SetActor(actor);
            PushParagraph();
            string command = Localization.Localize("BATTLE_SCRIPT_MISS").Replace("[MOBILESUIT_01]", actor.GetName());
            PushMessage(command);
            PushWaitSecond(0.75f);
        }

        /// <summary>
        /// Only makes sure a builder exists; no event is passed to it.
        /// </summary>
        public void PushMsSmn(Actor actor)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }
        }

        public void PushReactionDamage(Actor actor, int damage, int hitPoint)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            // Reaction damage is always forwarded with a damage rate of 1.0.
            m_CutBuilder.PushReactionDamage(actor, damage, hitPoint, 1.0f);
        }

        public void PushRecover(Actor actor, int recover)
        {
            // Consecutive recoveries share one CutBuilderRecover and its cut. Any other pending
            // builder is built by IncrementCut and replaced. For example, attack, recover, recover
            // gives one attack cut and one recover cut holding both heals.
            if (m_CutBuilder == null || !(m_CutBuilder is CutBuilderRecover))
            {
                IncrementCut();
                m_CutBuilder = new CutBuilderRecover(m_CurrentCut);
            }

            if (m_CutBuilder == null)
            {
                return;
            }

            m_CutBuilder.PushHeal(actor, recover);
        }

        /// <summary>
        /// 攻撃とか、回復とかの処理をするセンテンスをCutBuilderに流し込んでいく<br>
        /// ここで捌ける処理を書いてはいけない
        /// </summary>
        public void PushSkill(Actor actor, int skillId, AttackType attackType, WeaponType weaponType, bool clairsentience)
        {
            // SetActor builds any pending builder and opens the cut that the new builder writes
            // into.
            SetActor(actor);
            switch (weaponType)
            {
                // Short and long range both use CutBuilderAttack. Special and Skill have their own
                // builders, and only Skill takes the clairsentience flag.
                case WeaponType.ShortRange:
                    m_CutBuilder = new CutBuilderAttack(skillId, attackType, m_CurrentCut, m_CurrentActor, m_PilotDeadMessageDictionary, m_SupporterTalkMessageDictionary);
                    break;
                case WeaponType.LongRange:
                    m_CutBuilder = new CutBuilderAttack(skillId, attackType, m_CurrentCut, m_CurrentActor, m_PilotDeadMessageDictionary, m_SupporterTalkMessageDictionary);
                    break;
                case WeaponType.Special:
                    m_CutBuilder = new CutBuilderSpecial(skillId, attackType, m_CurrentCut, m_CurrentActor, m_PilotDeadMessageDictionary, m_SupporterTalkMessageDictionary);
                    break;
                case WeaponType.Skill:
                    m_CutBuilder = new CutBuilderSkill(skillId, attackType, m_CurrentCut, m_CurrentActor, m_PilotDeadMessageDictionary, clairsentience, m_SupporterTalkMessageDictionary);
                    break;
                // Any other weapon type leaves the slot null, since SetActor cleared it, so the
                // next builder-based push opens another cut through newBuilder.
                default:
                    break;
            }
        }

        /// <summary>
        /// うざいから短縮コマンド
        /// </summary>
        public void PushSkill(Actor actor, int skillId, WeaponType weaponType)
        {
            // Weapon attacks look up the attack type by actor id, and skills look it up by skill
            // id; other types pass AttackType.None. This overload always passes clairsentience as
            // false.
            AttackType attackType = AttackType.None;
            switch (weaponType)
            {
                case WeaponType.ShortRange:
                case WeaponType.LongRange:
                case WeaponType.Special:
                    attackType = BaseData.GetAttackType(actor.Id, weaponType);
                    break;
                case WeaponType.Skill:
                    attackType = BaseData.GetSkillAttackType(skillId, weaponType);
                    break;
                default:
                    break;
            }

            PushSkill(actor, skillId, attackType, weaponType, false);
        }

        public void PushSkill(Actor actor, int skillId, WeaponType weaponType, bool clairsentience)
        {
            // Same lookup as the overload above, but the caller's clairsentience flag is passed
            // through.
            AttackType attackType = AttackType.None;
            switch (weaponType)
            {
                case WeaponType.ShortRange:
                case WeaponType.LongRange:
                case WeaponType.Special:
                    attackType = BaseData.GetAttackType(actor.Id, weaponType);
                    break;
                case WeaponType.Skill:
                    attackType = BaseData.GetSkillAttackType(skillId, weaponType);
                    break;
                default:
                    break;
            }

            PushSkill(actor, skillId, attackType, weaponType, clairsentience);
        }

        public void PushSkillBuff(Actor actor, SkillBuffData data)
        {
            // An empty string from SkillBuffStringMaker adds nothing. Otherwise the line goes into
            // the current cut without opening a new one.
            string message = SkillBuffStringMaker.MakeString(actor, data.Type, data.Kind, data.Value);
            if (message.Length > 0)
            {
                //Cutをきらずにすむ時はきらない

                PushMessage(message);
            }
        }
        /// <summary>
        /// These skill lines, like the special-weapon line below, go into the current cut with
        /// [MOBILESUIT_01] set to the actor name. They change neither the cut nor the actor.
        /// </summary>
        public void PushSkillAF(Actor actor)
        {
            string command = Localization.Localize("BATTLE_SCRIPT_SKILL_AF").Replace("[MOBILESUIT_01]", actor.GetName());
            PushMessage(command);
        }

        public void PushSkillIV(Actor actor)
        {
            string command = Localization.Localize("BATTLE_SCRIPT_SKILL_IV").Replace("[MOBILESUIT_01]", actor.GetName());
            PushMessage(command);
        }

        public void PushSkillPR(Actor actor)
        {
            string command = Localization.Localize("BATTLE_SCRIPT_SKILL_PR").Replace("[MOBILESUIT_01]", actor.GetName());
            PushMessage(command);
        }

        public void PushSpecialWeapon(Actor actor)
        {
            // Both placeholders are replaced: one with the actor name and the other with its
            // special weapon name.
            string command = Localization.Localize("BATTLE_SCRIPT_SPECIAL_WEAPON")
                .Replace("[MOBILESUIT_01]", actor.GetName())
                .Replace("[WEAPON_01]", actor.GetSpecialWeaponName());

            PushMessage(command);
        }

        /// <summary>
        /// Same as PushMiss but uses the stun line, and plays the stun sound effect before the 0.75
        /// second wait.
        /// </summary>
        public void PushStun(Actor actor)
        {
            SetActor(actor);
            PushParagraph();
            string command = Localization.Localize("BATTLE_SCRIPT_STUN").Replace("[MOBILESUIT_01]", actor.GetName());
            PushMessage(command);
            PushPlaySe(SeId.Stun);
            PushWaitSecond(0.75f);
        }

        /// <summary>
        /// Opens a new cut headed by the waiting actor, adds the localized wait line, then a 0.75
        /// second pause. This differs from the parameterless PushWait, which only appends a wait
        /// action.
        /// </summary>
        public void PushWait(Actor actor)
        {
            SetActor (actor);
            PushParagraph ();
            string command = Localization.Localize("BATTLE_SCRIPT_WAIT").Replace("[MOBILESUIT_01]", actor.GetName());
            PushMessage(command);
            PushWaitSecond(0.75f);
        }

        public void PushWaitSkillBreak(Actor actor)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushWaitSkillBreak(actor);
        }

        /// <summary>
        /// バフ処理をする台詞をCutBuilderに流し込んでいく<br>
        /// ここで捌ける処理を書いてはいけない
        /// </summary>
        /// <param name="actor">Actor.</param>
        /// <param name="data">Data.</param>
        public void PushPilotBuff(Actor actor, BuffData data)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushPilotBuff(actor, data);
        }

        public void PushPilotDamage(Actor actor, int damage, int hipPoint, float damageRate, EffectType effectType)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

			m_CutBuilder.PushPilotDamage(actor, damage, hipPoint, damageRate);
        }

        public void PushPilotDie(Actor actor, int mobileSuitId)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushPilotDie(actor);
        }

        public void PushSupportTalk(Actor actor, int supportId)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushSupportTalk(actor);
        }

        public void PushSupportBuff(Actor actor, BuffData data)
        {
            if (m_CutBuilder == null)
            {
                this.newBuilder(actor);
            }

            m_CutBuilder.PushSupportBuff(actor, data);
        }

        // ---------------------------------------------------------------------
        // オブジェクトに依存する台詞を捌いていく

        /// <summary>
        /// マップウェポンを捌いている
        /// システムメッセージとして、メガビームバリスタ攻撃を表示していたが、<br>
        /// UIを弄らなくて良くするための暫定処理
        /// </summary>
        public void PushMapWeapon(int type, int value)
        {
            // A GpActor named by the localized ballista word heads the cut. SetActor opens that
            // cut, and the map-weapon builder fills the emptied slot using the raw type and value.
            Actor actor = new GpActor(Localization.Localize("BATTLE_WORD_BALLISTA"));
            SetActor(actor);
            m_CutBuilder = new CutBuilderMapWeapon(type, value, m_CurrentCut, m_CurrentActor, m_PilotDeadMessageDictionary, m_SupporterTalkMessageDictionary);
        }
    }
}
