/*
 * Turns recorded battle events into cuts, which are ordered lists of presentation actions.
 * CutBuilderBase holds a target Cut and sixteen per-kind event lists. Callers record outcomes
 * through the Push methods and then call Build, which each subclass overrides to append actions to
 * CurrentCut.ActionList in playback order. Shared helpers look up recorded events by stage
 * position and append common actions such as messages, paragraphs, indents and waits. Several
 * subclasses already append actions in their constructors, so those actions come before anything
 * Build adds. The remaining classes are small read-only value holders, plus BaseData, which turns
 * master-data ids into display names and attack types with localized fallbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleSceneScript {
    /// <summary>
    /// Each builder writes into the one Cut given at construction. The event lists only collect
    /// data; nothing reaches the cut until a Build helper reads them.
    /// </summary>
    public abstract class CutBuilderBase {
        // protected description
        protected AttackType AttackType {
            get { return m_AttackType; }
            set { m_AttackType = value; }
        }

        /// <summary>
        /// Starts as Normal and is overwritten by every PushDamage call, so it always holds the
        /// effect type of the most recent damage pushed.
        /// </summary>
        protected EffectType EffectType {
            get { return m_EffectType; }
            set { m_EffectType = value; }
        }

        /// <summary>
        /// Every Build helper appends to this cut, so assigning a new one sends later actions there
        /// while earlier actions stay in the old cut.
        /// </summary>
        protected Cut CurrentCut {
            get { return m_CurrentCut; }
            set { m_CurrentCut = value; }
        }

        /// <summary>
        /// The list properties return the live lists, not copies. They have no setter, but
        /// subclasses can still add or remove entries through them.
        /// </summary>
        protected List<Action> BarrierList {
            get { return m_BarrierList; }
        }

        protected List<Buff> BuffList {
            get { return m_BuffList; }
        }

        protected List<Guard> CounterList {
            get { return m_CounterList; }
        }

        protected List<Damage> DamageList {
            get { return m_DamageList; }
        }

        protected List<Action> DieList {
            get { return m_DieList; }
        }

        protected List<Action> DodgeList {
            get { return m_DodgeList; }
        }

        protected List<Action> FailList {
            get { return m_FailList; }
        }

        protected List<Guard> GuardList {
            get { return m_GuardList; }
        }

        protected List<Heal> HealList {
            get { return m_HealList; }
        }

        protected List<Buff> PilotBuffList {
            get { return m_PilotBuffList; }
        }

        protected List<Damage> PilotDamageList {
            get { return m_PilotDamageList; }
        }

        protected List<Action> PilotDieList {
            get { return m_PilotDieList; }
        }

        protected List<Action> SupporterTalkList {
            get { return m_SupportTalkList; }
        }

        protected List<Damage> ReactionDamageList {
            get { return m_ReactionDamageList; }
        }

        protected List<Action> WaitSkillBreakList {
            get { return m_WaitSkillBreakList; }
        }

        protected List<Weapon> WeaponList {
            get { return m_WeaponList; }
        }

        // private description
        private AttackType m_AttackType;
        private EffectType m_EffectType;
        private Cut m_CurrentCut;
        private List<Action> m_BarrierList = new List<Action>();
        private List<Buff> m_BuffList = new List<Buff>();
        private List<Guard> m_CounterList = new List<Guard>();
        private List<Damage> m_DamageList = new List<Damage>();
        private List<Action> m_DieList = new List<Action>();
        private List<Action> m_DodgeList = new List<Action>();
        private List<Action> m_FailList = new List<Action>();
        private List<Guard> m_GuardList = new List<Guard>();
        private List<Heal> m_HealList = new List<Heal>();
        private List<Buff> m_PilotBuffList = new List<Buff>();
        private List<Damage> m_PilotDamageList = new List<Damage>();
        private List<Action> m_PilotDieList = new List<Action>();
        private List<Action> m_SupportTalkList = new List<Action>();
        private List<Damage> m_ReactionDamageList = new List<Damage>();
        private List<Action> m_WaitSkillBreakList = new List<Action>();
        private List<Weapon> m_WeaponList = new List<Weapon>();
        
        /// <summary>
        /// EffectType always starts as Normal, whatever the attack type; only PushDamage changes it
        /// afterwards.
        /// </summary>
        public CutBuilderBase( AttackType attackType, Cut cut ) {
            m_AttackType = attackType;
            m_EffectType = EffectType.Normal;
            m_CurrentCut = cut;
        }
        
        public abstract void Build();
        
        /// <summary>
        /// The effect type argument replaces the builder's current EffectType, and the stored
        /// Damage takes the builder's AttackType rather than one passed in. For example, two calls
        /// with effects A then B leave EffectType at B.
        /// </summary>
        public void PushDamage( Actor actor, int damage, int hitPoint, float damageRate, EffectType effectType ) {
            m_EffectType = effectType;
            m_DamageList.Add( new Damage(actor, damage, hitPoint, m_AttackType, damageRate) );
        }
        
        /// <summary>
        /// Unlike PushDamage, this and PushPilotDamage leave EffectType untouched.
        /// </summary>
        public void PushReactionDamage( Actor actor, int damage, int hitPoint, float damageRate ) {
            m_ReactionDamageList.Add( new Damage(actor, damage, hitPoint, m_AttackType, damageRate) );
        }
        
        public void PushPilotDamage( Actor actor, int damage, int hitPoint, float damageRate ) {
            m_PilotDamageList.Add( new Damage(actor, damage, hitPoint, m_AttackType, damageRate) );
        }
        
        /// <summary>
        /// The barrier actor is also added to DamageList with zero damage, zero hit point and zero
        /// rate. The current EffectType is passed back in, so the effect type does not change.
        /// GetDamage can therefore return this zero entry for a barrier position if it was pushed
        /// before any real hit on that position.
        /// </summary>
        public void PushBarrier( Actor actor, WeaponCategory weaponCategory, WeaponType weaponType ) {
            m_BarrierList.Add( new Action(actor) );
            // 必ずダメージエフェクトを表示させたいため付与している
            PushDamage( actor, 0, 0, 0, m_EffectType );
        }
        
        /// <summary>
        /// Counter and guard share the Guard record; only the list an entry lands in tells them
        /// apart.
        /// </summary>
        public void PushCounter( Actor actor, WeaponCategory weaponCategory, WeaponType weaponType, int damage ) {
            m_CounterList.Add( new Guard(actor, damage) );
        }
        
        public void PushGuard( Actor actor, WeaponCategory weaponCategory, WeaponType weaponType, int damage ) {
            m_GuardList.Add( new Guard(actor, damage) );
        }

        /// <summary>
        /// Each Push call appends without checking for duplicates, so pushing the same actor twice
        /// gives two entries, and each produces its own dark-change action.
        /// </summary>
        public void PushDie( Actor actor ) {
            m_DieList.Add( new Action(actor) );
        }

        public void PushPilotDie( Actor actor ) {
            m_PilotDieList.Add( new Action(actor) );
        }

        public void PushBuff( Actor actor, BuffData data ) {
            m_BuffList.Add( new Buff(actor, data) );
        }

        /// <summary>
        /// Stores a Weapon record in WeaponList, not a Buff in BuffList.
        /// </summary>
        public void PushDamageBuff( Actor actor, WeaponBuffData data ) {
            m_WeaponList.Add( new Weapon(actor, data) );
        }

        public void PushPilotBuff( Actor actor, BuffData data ) {
            m_PilotBuffList.Add( new Buff(actor, data) );
        }

        public void PushDodge( Actor actor ) {
            m_DodgeList.Add( new Action(actor) );
        }
        
        public void PushFail( Actor actor ) {
            m_FailList.Add( new Action(actor) );
        }

        public void PushHeal( Actor actor, int recover ) {
            m_HealList.Add( new Heal(actor, recover) );
        }

        public void PushWaitSkillBreak( Actor actor ) {
            m_WaitSkillBreakList.Add( new Action(actor) );
        }

        public void PushSupportTalk( Actor actor ) {
            m_SupportTalkList.Add( new Action(actor) );
        }
        
        /// <summary>
        /// Appends to the same list as PushPilotBuff, so support buffs and pilot buffs cannot be
        /// told apart afterwards.
        /// </summary>
        public void PushSupportBuff( Actor actor, BuffData data ) {
            m_PilotBuffList.Add( new Buff(actor, data) );
        }
                
        // protected member function
        protected bool ExistAction() {
            if ( m_BarrierList.Count > 0 ||
                 m_BuffList.Count > 0 ||
                 m_CounterList.Count > 0 ||
                 m_DamageList.Count > 0 ||
                 m_DieList.Count > 0 ||
                 m_DodgeList.Count > 0 ||
                 m_FailList.Count > 0 ||
                 m_GuardList.Count > 0 ||
                 m_HealList.Count > 0 ||
                 m_PilotBuffList.Count > 0 ||
                 m_PilotDamageList.Count > 0 ||
                 m_PilotDieList.Count > 0 ||
                 m_SupportTalkList.Count > 0 ||
                 m_ReactionDamageList.Count > 0 ||
                 m_WaitSkillBreakList.Count > 0 ||
                 m_WeaponList.Count > 0
                 ) {
                 return true;
            }
            return false;
        }
        
        /// <summary>
        /// Each lookup matches on the actor's Side and Posmask together and returns the first match
        /// in push order, or null if none matches. For example, if two guards were pushed for the
        /// same slot, GetGuard returns the earlier one.
        /// </summary>
        protected Action GetBarrier( StagePosition position ) {
            return m_BarrierList.Find( t => t.Actor.Side == position.Side && t.Actor.Posmask == position.Posmask );
        }

        protected Guard GetCounter( StagePosition position ) {
            return m_CounterList.Find( t => t.Actor.Side == position.Side && t.Actor.Posmask == position.Posmask );   
        }
     
        protected Damage GetDamage( StagePosition position ) {
            return m_DamageList.Find( t => t.Actor.Side == position.Side && t.Actor.Posmask == position.Posmask );
        }
        
        protected Damage GetPilotDamage( StagePosition position ) {
            return m_PilotDamageList.Find( t => t.Actor.Side == position.Side && t.Actor.Posmask == position.Posmask );
        }
        
        protected Guard GetGuard( StagePosition position ) {
            return m_GuardList.Find( t => t.Actor.Side == position.Side && t.Actor.Posmask == position.Posmask );
        }

        /// <summary>
        /// Appends one dark-change action for every entry in every list, in the order the lists are
        /// written here. An actor that appears in several lists, such as a barrier actor that is
        /// also in DamageList, gets several identical actions.
        /// </summary>
        protected void BuildActiveActorDarkChange( bool darkChange ) {
            m_BarrierList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_BuffList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_CounterList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_DamageList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_DieList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_DodgeList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_FailList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_GuardList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_HealList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_PilotBuffList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_PilotDamageList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_PilotDieList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_SupportTalkList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_ReactionDamageList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_WaitSkillBreakList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
            m_WeaponList.ForEach( t => BuildActorDarkChange(new StagePosition(t.Actor.Side, t.Actor.Posmask), darkChange) );
        }
        
        /// <summary>
        /// These helpers each append exactly one action to the end of CurrentCut.ActionList, so the
        /// order of calls is the playback order.
        /// </summary>
        protected void BuildActorAppear( StagePosition position ) {
            m_CurrentCut.ActionList.Add( new ActionActorAppear(position) );
        }

        protected void BuildActorDarkChange( StagePosition position, bool darkChange ) {
            m_CurrentCut.ActionList.Add( new ActionActorDarkChange(position, darkChange) );
        }
        
        protected void BuildAllActorDarkChange( bool darkChange ) {
            m_CurrentCut.ActionList.Add( new ActionAllActorDarkChange(darkChange) );
        }

        protected void BuildIndent() {
            m_CurrentCut.ActionList.Add( new ActionIndent() );
        }
        
        /// <summary>
        /// Delegates to the two-line form with string.Empty as the second line.
        /// </summary>
        protected void BuildMessage( string message ) {
            BuildMessage( message, string.Empty );
        }
        
        protected void BuildMessage( string message1, string message2 ) {
            m_CurrentCut.ActionList.Add( new ActionMessage(message1, message2) );
        }
        
        protected void BuildParagraph() {
            m_CurrentCut.ActionList.Add( new ActionParagraph() );
        }
        
        protected void BuildWait() {
            m_CurrentCut.ActionList.Add( new ActionWaitAction() );
        }
        
        /// <summary>
        /// Unlike BuildWait, this passes a fixed duration in seconds to the wait action.
        /// </summary>
        protected void BuildWaitSecond( float second ) {
            m_CurrentCut.ActionList.Add( new ActionWaitSecond(second) );
        }
        
        // internal class
        public class Action {
            public Actor Actor;

            public Action( Actor actor ) {
                this.Actor = actor;
            }
        }

        public class Buff {
            public Actor Actor { get; private set; }
            public BuffData Data { get; private set; }

            public Buff( Actor actor, BuffData data ) {
                this.Actor = actor;
                this.Data = data;
            }
        }
        
        /// <summary>
        /// Value, HitPoint and DamageRate are stored exactly as pushed. AttackType is the builder's
        /// value at push time.
        /// </summary>
        public class Damage {
            public Actor Actor { get; private set; }
            public int Value { get; private set; }
            public int HitPoint { get; private set; }
            public AttackType AttackType { get; private set; }
            public float DamageRate { get; private set; }

            public Damage( Actor actor, int value, int hitPoint, AttackType attackType, float damageRate ) {
                this.Actor = actor;
                this.Value = value;
                this.HitPoint = hitPoint;
                this.AttackType = attackType;
                this.DamageRate = damageRate;
            }
        }

        public class Guard {
            public Actor Actor { get; private set; }
            public int Value { get; private set; }

            public Guard( Actor actor, int value ) {
                this.Actor = actor;
                this.Value = value;
            }
        }

        /// <summary>
        /// Unlike the other records, Heal exposes writable public fields rather than private-set
        /// properties.
        /// </summary>
        public class Heal {
            public Actor Actor;
            public int Recover;

            public Heal( Actor actor, int recover ) {
                this.Actor = actor;
                this.Recover = recover;
            }
        }

        public class Weapon {
            public Actor Actor { get; private set; }
            public WeaponBuffData Data { get; private set; }

            public Weapon( Actor actor, WeaponBuffData data ) {
                this.Actor = actor;
                this.Data = data;
            }
        }
    }

    /// <summary>
    /// Shows every monster from the battle report on stage before any combat cut.
    /// </summary>
    public class CutBuilderBattleBegin : CutBuilderBase {
        // public description
        public CutBuilderBattleBegin( ReportBattleDetailResponse response, Cut cut ) : base( AttackType.None, cut ) {
            m_Response = response;
        }
        
        /// <summary>
        /// Attack-side monsters appear first, then defense-side ones; a null list is skipped. A
        /// single wait follows, so playback pauses once after all appearances, not after each one.
        /// </summary>
        public override void Build() {
            if ( m_Response.mons_a_list != null ) {
                Array.ForEach( m_Response.mons_a_list,
                               t => BuildActorAppear(new StagePosition(TeamSide.Attack, ( Posmask )t.posmask))
                             );
            }
            if ( m_Response.mons_d_list != null ) {
                Array.ForEach( m_Response.mons_d_list,
                               t => BuildActorAppear(new StagePosition(TeamSide.Defense, ( Posmask )t.posmask))
                             );
            }
            BuildWait();
        }

        // private description
        private ReportBattleDetailResponse m_Response;
    }

    /// <summary>
    /// Writes the closing report: a paragraph, a localized report header, then one line for each
    /// parsed result.
    /// </summary>
    public class CutBuilderBattleEnd : CutBuilderBase {
        public CutBuilderBattleEnd( ReportBattleDetailResponse response, Cut cut ) : base( AttackType.None, cut ) {
            m_Response = response;
        }
        
        public override void Build() {
            BuildParagraph();
            string message = Localization.Localize("BATTLE_SCRIPT_REPORT");
            BuildMessage(message);
            
            BattleResultScript.Parser parser = new BattleResultScript.Parser();
            BattleResultScript.ParseResult[] parseResultList = parser.Parse(m_Response);
            parser = null;
            // With no parse results, the cut ends after the header.
            if ( parseResultList == null ) {
                return;
            }
            foreach( var parseResult in parseResultList ) {
                // Null entries in the result array are skipped without adding anything.
                if ( parseResult == null ) {
                    continue;
                }
                // An indent of 0 starts a new paragraph. An indent of n above 0 appends n indent
                // actions before the message; for example, Indent 2 gives two indent actions and
                // then the message. A negative indent appends neither.
                if ( parseResult.Indent == 0 ) {
                    BuildParagraph();
                } else {
                    for ( int i = 0, length = parseResult.Indent; i < length; ++i ) {
                        BuildIndent();
                    }
                }
                BuildMessage(parseResult.Message);
            }
        }

        private ReportBattleDetailResponse m_Response;
    }

    /// <summary>
    /// Builds the whole cut in the constructor: a paragraph, an announcement message, an indent,
    /// the map-weapon action and a wait, in that order.
    /// </summary>
    public class CutBuilderMapWeapon : CutBuilderAttackBase {
        public CutBuilderMapWeapon( int type, int value, Cut cut, Actor actor,
                                    Dictionary<int, string> pilotDeadMessageDictionary,
                                    Dictionary<int, string> supporterTalkMessageDictionary )
                                    : base( AttackType.None, cut, actor,
                                            pilotDeadMessageDictionary, supporterTalkMessageDictionary ) {
            BuildParagraph();
            // The localized template has its weapon placeholder replaced by the localized ballista
            // word and its value placeholder by the numeric value. string.Replace substitutes
            // every occurrence of each placeholder.
            string message = Localization.Localize("BATTLE_SCRIPT_MAP_WEAPON").Replace("[WEAPON_01]", Localization.Localize("BATTLE_WORD_BALLISTA")).Replace("[VALUE_01]", value.ToString());
            BuildMessage(message);
            BuildIndent();
            
            CurrentCut.ActionList.Add( new ActionMapWeapon( type, value ) );
            BuildWait();
        }
    }

    /// <summary>
    /// The constructor resets EffectType to Normal and opens a paragraph before any events are
    /// pushed.
    /// </summary>
    public class CutBuilderMsmn : CutBuilderAttackBase {
        public CutBuilderMsmn( Cut cut, Actor actor,
                               Dictionary<int, string> pilotDeadMessageDictionary,
                               Dictionary<int, string> supporterTalkMessageDictionary )
                               : base( AttackType.None, cut, actor,
                                       pilotDeadMessageDictionary, supporterTalkMessageDictionary ) {
            EffectType = EffectType.Normal;
            BuildParagraph();
        }
        
        /// <summary>
        /// When nothing was pushed, no further actions are added, so the cut keeps only the
        /// paragraph from the constructor.
        /// </summary>
        public override void Build() {
            if ( !ExistAction() ) {
                return;
            }
            base.Build();
        }
    }
    
    /// <summary>
    /// The hospital action and a wait are appended in the constructor, so they always come before
    /// the heal lines that Build adds.
    /// </summary>
    public class CutBuilderRecover : CutBuilderBase {
        // public description
        public CutBuilderRecover( Cut cut ) : base( AttackType.None, cut ) {
            CurrentCut.ActionList.Add( new ActionHospital() );
            BuildWait();
        }
        
        /// <summary>
        /// The captured index rises by one for each heal, so the heals are numbered 0, 1, 2 in push
        /// order. With no heals, Build adds only the final wait.
        /// </summary>
        public override void Build() {
            int index = 0;
            HealList.ForEach( t =>
                              BuildRecover( index++, t.Actor, t.Recover )
                            );
            BuildWait();
        }
        
        // protected description
        protected void BuildRecover( int index, Actor actor, int recover ) {
            BuildParagraph();
            string message = Localization.Localize("BATTLE_SCRIPT_MOBILESUIT_HOSPITAL").Replace("[MOBILESUIT_01]", actor.GetName()).Replace("[VALUE_01]", recover.ToString());
            BuildMessage(message);
            CurrentCut.ActionList.Add( new ActionHeal(index, new StagePosition(actor.Side, actor.Posmask), recover) );
        }
    }

    /// <summary>
    /// The constructor appends, in order: a flash on the actor, a wait, a paragraph, the skill
    /// message, an indent, a cut-in and a final wait.
    /// </summary>
    public class CutBuilderSkill : CutBuilderAttackBase {
        public CutBuilderSkill( int skillId, AttackType attackType, Cut cut, Actor actor,
                                Dictionary<int, string> pilotDeadMessageDictionary,
                                bool clairsentience,
                                Dictionary<int, string> supporterTalkMessageDictionary )
                                : base( attackType, cut, actor,
                                        pilotDeadMessageDictionary, supporterTalkMessageDictionary ) {
            StagePosition stagePosition = new StagePosition(actor.Side, actor.Posmask);
            CurrentCut.ActionList.Add( new ActionActorFlash(stagePosition) );
            BuildWait();
            BuildParagraph();
            string message = Localization.Localize("BATTLE_SCRIPT_SKILL").Replace("[MOBILESUIT_01]", actor.GetName()).Replace("[SKILL_01]", actor.GetSkillName( skillId ));
            BuildMessage(message);
            BuildIndent();
            // This is an exact type comparison, so only an actor whose runtime type is Support
            // takes the supporter cut-in; any other type, including a subclass of Support, takes
            // the mobile-suit cut-in.
            if ( actor.GetType() == typeof( Support ) ) {
                CurrentCut.ActionList.Add( new ActionCutInSupporterSkill(actor.Id, stagePosition, skillId) );
            }
            else {
                CurrentCut.ActionList.Add( new ActionCutInMobileSuit(stagePosition, skillId, clairsentience) );
            }
            BuildWait();
        }
    }
    
    /// <summary>
    /// Like CutBuilderSkill, but it stops after the announcement and indent, with no cut-in and no
    /// trailing wait.
    /// </summary>
    public class CutBuilderSpecial : CutBuilderAttackBase {
        public CutBuilderSpecial( int skillId, AttackType attackType, Cut cut, Actor actor,
                                  Dictionary<int, string> pilotDeadMessageDictionary,
                                  Dictionary<int, string> supporterTalkMessageDictionary )
                                  : base( attackType, cut, actor,
                                          pilotDeadMessageDictionary, supporterTalkMessageDictionary ) {
            StagePosition stagePosition = new StagePosition(actor.Side, actor.Posmask);
            CurrentCut.ActionList.Add( new ActionActorFlash(stagePosition) );
            BuildWait();
            BuildParagraph();
            string message = Localization.Localize("BATTLE_SCRIPT_SPECIAL_ATTACK").Replace("[MOBILESUIT_01]", actor.GetName());
            BuildMessage(message);
            BuildIndent();
        }
    }

    // ビルダー用クラス

    public class StagePosition {
        /// <summary>
        /// Side and Posmask together identify one stage slot; the lookups compare these two values
        /// directly rather than comparing StagePosition instances.
        /// </summary>
        public TeamSide Side { get; private set; }
        public Posmask Posmask { get; private set; }
        
        public StagePosition( TeamSide side, Posmask posmask ) {
            this.Side = side;
            this.Posmask = posmask;
        }
    }
    
    /// <summary>
    /// BuffData, SkillBuffData and WeaponBuffData have private setters, so their values are fixed
    /// once constructed.
    /// </summary>
    public class BuffData {
        public BuffKind Kind { get; private set; }
        public BuffType Type { get; private set; }
        public int Value { get; private set;}
        
        public BuffData( BuffKind kind, BuffType type, int value ) {
            this.Kind = kind;
            this.Type = type;
            this.Value = value;
        }
    }

    public class SkillBuffData {
        public BuffKind Kind { get; private set; }
        public SkillBuffType Type { get; private set; }
        public int Value { get; private set; }

        public SkillBuffData( BuffKind kind, SkillBuffType type, int value ) {
            this.Kind = kind;
            this.Type = type;
            this.Value = value;
        }
    }
    
    public class WeaponBuffData {
        public WeaponCategory Category { get; private set; }
        public WeaponRange Range { get; private set; }
        public int Value { get; private set;}
        
        public WeaponBuffData( WeaponCategory category, WeaponRange range, int value ) {
            this.Category = category;
            this.Range = range;
            this.Value = value;
        }
    }
    
    /// <summary>
    /// Every method here is static, so instances carry no state.
    /// </summary>
    public class BaseData {
        public BaseData() {
        }
    
        /// <summary>
        /// When base data is found, the result is the localized rarity label inside the bracket
        /// tags of the format, followed by the name. An unknown id gives the localized generic
        /// mobile-suit word instead.
        /// </summary>
        public static string GetMobileSuitName( int id ) {
            SSvMobileSuitBaseData baseData = DataContext.GetMobileSuitBaseData(id);
            if ( baseData != null )
            {
                return string.Format( "[FFD700]{0}[-]{1}", getRarityName(baseData.rarity), baseData.name );
            }
            else
            {
                return Localization.Localize("BATTLE_WORD_MOBILESUIT");
            }
        }
        
        /// <summary>
        /// The mobile-suit skill table is checked before the supporter skill table, so an id
        /// present in both resolves to the mobile-suit skill name. An id in neither falls back to
        /// the localized generic skill word.
        /// </summary>
        public static string GetSkillName( int id ) {
            SSvMobileSuitSkillBaseData mobileSuitSkillBaseData = DataContext.GetMobileSuitSkillBaseData(id);
            if ( mobileSuitSkillBaseData != null )
            {
                return mobileSuitSkillBaseData.name;
            }
    
            SSvSupporterSkillBaseData supporterSkillBaseData = DataContext.GetSupporterSkillBaseData(id);
            if ( supporterSkillBaseData != null )
            {
                return supporterSkillBaseData.name;
            }
    
            return Localization.Localize("BATTLE_WORD_SKILL");
        }
        
        /// <summary>
        /// GetPilotName and GetSupporterName follow the same pattern as GetMobileSuitName, each
        /// reading its own base data and falling back to its own localized word.
        /// </summary>
        public static string GetPilotName( int id ) {
            SSvPilotBaseData baseData = DataContext.GetPilotBaseData(id);
            if ( baseData != null )
            {
                return string.Format( "[FFD700]{0}[-]{1}", getRarityName(baseData.rarity), baseData.name );
            }
            else
            {
                return Localization.Localize("BATTLE_WORD_PILOT");
            }
        }
        
        public static string GetSupporterName( int id ) {
            SSvSupporterBaseData baseData = DataContext.GetSupporterBaseData(id);
            if ( baseData != null )
            {
                return string.Format( "[FFD700]{0}[-]{1}", getRarityName(baseData.rarity), baseData.name );
            }
            else
            {
                return Localization.Localize("BATTLE_WORD_SUPPORTER");
            }
        }
        
        /// <summary>
        /// Reads the special-weapon name from the mobile-suit base data, so the id is a mobile-suit
        /// id, not a weapon id.
        /// </summary>
        public static string GetSpecialWeaponName( int id ) {
            SSvMobileSuitBaseData baseData = DataContext.GetMobileSuitBaseData(id);
            if ( baseData != null )
            {
                return baseData.wpn_s_name;
            }
            else
            {
                return Localization.Localize("BATTLE_WORD_SPECIAL_WEAPON");
            }
        }

        /// <summary>
        /// Picks the near, far or special attack-effect field by weapon type and casts the stored
        /// integer to AttackType. A missing record, or any weapon type other than these three,
        /// gives AttackType.None.
        /// </summary>
        public static AttackType GetAttackType( int id, WeaponType weaponType) {
            SSvMobileSuitBaseData baseData = DataContext.GetMobileSuitBaseData(id);
            if ( baseData != null )
            {
                switch ( weaponType )
                {
                case WeaponType.ShortRange:
                    return (AttackType)baseData.card_acteff_near;
                case WeaponType.LongRange:
                    return (AttackType)baseData.card_acteff_far;
                case WeaponType.Special:
                    return (AttackType)baseData.card_acteff_sp;
                }
            }
            return AttackType.None;
        }
    
        /// <summary>
        /// Only WeaponType.Skill reads the skill's attack effect. Every other weapon type, or a
        /// missing skill record, gives AttackType.None.
        /// </summary>
        public static AttackType GetSkillAttackType( int id, WeaponType weaponType) {
            SSvMobileSuitSkillBaseData baseData = DataContext.GetMobileSuitSkillBaseData(id);
            if ( baseData != null )
            {
                switch ( weaponType )
                {
                case WeaponType.Skill:
                    return (AttackType)baseData.card_acteff;
                }
            } 
             
            return AttackType.None;
        }
        
        /// <summary>
        /// Rarities 0 through 4 map to five localization keys. Any other value leaves the key empty
        /// before it is passed to Localize.
        /// </summary>
        private static string getRarityName( int rarity ) {
            string message = string.Empty;
            switch ( rarity ) {
            case 0:
                message = "BATTLE_WORD_RARITY_C";
                break;
            case 1:
                message = "BATTLE_WORD_RARITY_UC";
                break;
            case 2:
                message = "BATTLE_WORD_RARITY_R";
                break;
            case 3:
                message = "BATTLE_WORD_RARITY_HR";
                break;
            case 4:
                message = "BATTLE_WORD_RARITY_SR";
                break;
            }
            return Localization.Localize(message);
        }
    }
}
