/*
 * Holds the immutable records that make up a battle scene script. Each Action class carries only
 * the parameters for one step, such as an actor appearing, a bullet travelling between two
 * positions, damage shown on a target, a caption, a message or a wait. Every property has a
 * private setter and is assigned once in the constructor, so an action cannot change after it is
 * built. The records share no state and impose no order themselves; the sequence comes from the
 * Cut.ActionList they are added to. Only ActionBulletMove computes a value, deriving the length of
 * a shot from the front-row bits of its two positions.
 */
using UnityEngine;

namespace BattleSceneScript
{
    /// <summary>
    /// Base type with only a protected constructor, so it is never created directly. It lets
    /// actions of every kind share one List&lt;ActionBase&gt;. It declares no members, so a reader
    /// of the list has to test the concrete type to get at any field.
    /// </summary>
    public abstract class ActionBase
    {
        protected ActionBase() {}
    }
    
    public class ActionActorAppear : ActionBase
    {
        public ActionActorAppear(StagePosition who)
        {
            Who = who;
        }
        public StagePosition Who { get; private set; }
    }
    
    public class ActionActorFlash : ActionBase
    {
        public ActionActorFlash(StagePosition who)
        {
            Who = who;
        }
        public StagePosition Who { get; private set; }
    }
    
    /// <summary>
    /// Carries the flag for a single StagePosition. ActionAllActorDarkChange carries the same kind
    /// of flag with no position at all.
    /// </summary>
    public class ActionActorDarkChange : ActionBase
    {
        public ActionActorDarkChange(StagePosition who, bool darkChange)
        {
            Who = who;
            DarkChange = darkChange;
        }
        public StagePosition Who { get; private set; }
        public bool DarkChange { get; private set; }
    }
    
    public class ActionAllActorDarkChange : ActionBase
    {
        public ActionAllActorDarkChange(bool darkChange)
        {
            DarkChange = darkChange;
        }
        public bool DarkChange { get; private set; }
    }
    
    public class ActionAttackBlow : ActionBase
    {
        public ActionAttackBlow(StagePosition who, AttackType attackType)
        {
            Who = who;
            AttackType = attackType;
        }
        public StagePosition Who { get; private set; }
        public AttackType AttackType { get; private set; }
    }
    
    public class ActionAttackRangeEffect : ActionBase
    {
        public ActionAttackRangeEffect(StagePosition position, EffectType effectType)
        {
            Position = position;
            EffectType = effectType;
        }
        public StagePosition Position { get; private set; }
        public EffectType EffectType { get; private set; }
    }
    
    public class ActionAttackShoot : ActionBase
    {
        public ActionAttackShoot(StagePosition who, AttackType attackType)
        {
            Who = who;
            AttackType = attackType;
        }
        public StagePosition Who { get; private set; }
        public AttackType AttackType { get; private set; }
    }
    
    /// <summary>
    /// Index, Who and Data are stored exactly as passed. No range check is made on Index here or on
    /// the same-named Index of ActionFail and ActionHeal.
    /// </summary>
    public class ActionBuff : ActionBase
    {
        public ActionBuff(int index, StagePosition who, BuffData data)
        {
            Index = index;
            Who = who;
            Data = data;
        }
        public int Index { get; private set; }
        public StagePosition Who { get; private set; }
        public BuffData Data { get; private set; }
    }
    
    public class ActionBulletMove : ActionBase
    {
        /// <summary>
        /// When hit is true, the Posmask of both positions is read to derive AttackLength. When hit
        /// is false, AttackLength becomes None without either position being examined.
        /// </summary>
        public ActionBulletMove(StagePosition from, StagePosition to, AttackType attackType, bool hit, float rate)
        {
            From = from;
            To = to;
            AttackType = attackType;
            
            // For example, a hit from a front-row shooter on a back-row target gives Middle, while
            // any miss gives None whatever the rows.
            AttackLength = hit ? getAttackLength(from.Posmask, to.Posmask) : AttackLength.None;
            
            Rate = rate;
        }
        
        /// <summary>
        /// Only the m_Front bit of each mask decides the result. Front to front gives Short, front
        /// to non-front or the reverse gives Middle, and non-front to non-front gives Long.
        /// </summary>
        private AttackLength getAttackLength(Posmask from, Posmask to)
        {
            // The bit is tested with a nonzero check, so a mask that combines m_Front with other
            // flags still counts as front, and those other flags never change the result.
            bool fromIsFront = (from & Posmask.m_Front) != 0;
            bool toIsFront = (to & Posmask.m_Front) != 0;
            
            if (fromIsFront)
            {
                if (toIsFront)
                    return AttackLength.Short;
                else
                    return AttackLength.Middle;
            }
            else
            {
                if (toIsFront)
                    return AttackLength.Middle;
                else
                    return AttackLength.Long;
            }
        }
        
        public StagePosition From { get; private set; }
        public StagePosition To { get; private set; }
        public AttackType    AttackType { get; private set; }
        public AttackLength  AttackLength { get; private set; }
        public float         Rate { get; private set; }
    }
    
    public class ActionCaption : ActionBase
    {
        public ActionCaption(CaptionType captionType)
        {
            CaptionType = captionType;
        }
        public CaptionType CaptionType { get; private set; }
    }
    
    public class ActionCaptionResult : ActionBase
    {
        public ActionCaptionResult(Result result)
        {
            Result = result;
        }
        public Result Result { get; private set; }
    }
    
    public class ActionCaptionTurn : ActionBase
    {
        public ActionCaptionTurn(int turnNum)
        {
            TurnNum = turnNum;
        }
        public int TurnNum { get; private set; }
    }
    
    public class ActionCharge : ActionBase
    {
        public ActionCharge(StagePosition who, StagePosition to, float rate)
        {
            Who = who;
            To = to;
            Rate = rate;
        }
        public StagePosition Who { get; private set; }
        public StagePosition To { get; private set; }
        public float Rate { get; private set; }
    }
    
    public class ActionCutInMobileSuit : ActionBase
    {
        public ActionCutInMobileSuit(StagePosition who, int skillId, bool clairsentience)
        {
            Who = who;
            SkillId = skillId;
            Clairsentience = clairsentience;
        }
        public StagePosition Who { get; private set; }
        public int SkillId { get; private set; }
        public bool Clairsentience { get; private set; }
    }
    
    public class ActionCutInPilot : ActionBase
    {
        public ActionCutInPilot(StagePosition who, string speech)
        {
            Who = who;
            Speech = speech;
        }
        public StagePosition Who { get; private set; }
        public string Speech { get; private set; }
    }
    
    public class ActionCutInSupporter : ActionBase
    {
        public ActionCutInSupporter(int id, StagePosition who, string speech)
        {
            SupporterId = id;
            Who = who;
            Speech = speech;
        }
        public int SupporterId { get; private set; }
        public StagePosition Who { get; private set; }
        public string Speech { get; private set; }
    }
    
    public class ActionCutInSupporterSkill : ActionBase
    {
        public ActionCutInSupporterSkill(int id, StagePosition who, int skillId)
        {
            SupporterId = id;
            Who = who;
            SkillId = skillId;
        }
        public int SupporterId { get; private set; }
        public StagePosition Who { get; private set; }
        public int SkillId { get; private set; }
    }
    
    /// <summary>
    /// Carries a float Rate for the hit itself, whereas ActionDamageReaction carries integer Damage
    /// and HitPoint. Both carry the same barrier and guard flags, which the caller must keep
    /// consistent between the two.
    /// </summary>
    public class ActionDamageHit : ActionBase
    {
        public ActionDamageHit(StagePosition who, AttackType attackType, float rate, bool isBarrier, bool isGuard)
        {
            Who = who;
            AttackType = attackType;
            Rate = rate;
            IsBarrier = isBarrier;
            IsGuard = isGuard;
        }
        public StagePosition Who { get; private set; }
        public AttackType AttackType { get; private set; }
        public float Rate { get; private set; }
        public bool IsBarrier { get; private set; }
        public bool IsGuard { get; private set; }
    }

    /// <summary>
    /// All six values are stored as given. No check ties Damage to HitPoint, so negative or
    /// oversized numbers pass through unchanged.
    /// </summary>
    public class ActionDamageReaction : ActionBase
    {
        public ActionDamageReaction(StagePosition who, AttackType attackType, int damage, int hitPoint, bool isBarrier, bool isGuard)
        {
            Who = who;
            AttackType = attackType;
            Damage = damage;
            HitPoint = hitPoint;
            IsBarrier = isBarrier;
            IsGuard = isGuard;
        }
        public StagePosition Who { get; private set; }
        public AttackType AttackType { get; private set; }
        public int Damage { get; private set; }
        public int HitPoint { get; private set; }
        public bool IsBarrier { get; private set; }
        public bool IsGuard { get; private set; }
    }
    
    public class ActionDie : ActionBase
    {
        public ActionDie(StagePosition who)
        {
            Who = who;
        }
        public StagePosition Who { get; private set; }
    }
    
    public class ActionDodge : ActionBase
    {
        public ActionDodge(StagePosition who)
        {
            Who = who;
        }
        public StagePosition Who { get; private set; }
    }
    
    /// <summary>
    /// Has the Index and position of ActionBuff but no BuffData attached.
    /// </summary>
    public class ActionFail : ActionBase
    {
        public ActionFail(int index, StagePosition who)
        {
            Index = index;
            Who = who;
        }
        public int Index { get; private set; }
        public StagePosition Who { get; private set; }
    }
    
    public class ActionHeal : ActionBase
    {
        public ActionHeal(int index, StagePosition who, int recover)
        {
            Index = index;
            Who = who;
            Recover = recover;
        }
        public int Index { get; private set; }
        public StagePosition Who { get; private set; }
        public int Recover { get; private set; }
    }
    
    /// <summary>
    /// Carries no data: its runtime type in the list is the whole instruction. The same holds for
    /// ActionIndent, ActionParagraph, ActionSkillEffect and ActionWaitAction.
    /// </summary>
    public class ActionHospital : ActionBase
    {
        public ActionHospital() {}
    }
    
    public class ActionIndent : ActionBase
    {
        public ActionIndent() {}
    }
    
    /// <summary>
    /// Type is a plain int rather than an enum, so no range is enforced on it, and Value is stored
    /// unscaled.
    /// </summary>
    public class ActionMapWeapon : ActionBase
    {
        public ActionMapWeapon(int type, float value)
        {
            Type = type;
            Value = value;
        }
        public int Type { get; private set; }
        public float Value { get; private set; }
    }
    
    /// <summary>
    /// Neither string is checked, so null or empty values are stored unchanged.
    /// </summary>
    public class ActionMessage : ActionBase
    {
        public ActionMessage(string string1, string string2)
        {
            String1 = string1;
            String2 = string2;
        }
        public string String1 { get; private set; }
        public string String2 { get; private set; }
    }
    
    public class ActionMoveTo : ActionBase
    {
        public ActionMoveTo(StagePosition who, StagePosition to)
        {
            Who = who;
            To = to;
        }
        public StagePosition Who { get; private set; }
        public StagePosition To { get; private set; }
    }
    
    public class ActionParagraph : ActionBase
    {
        public ActionParagraph() {}
    }
    
    public class ActionPlaySe : ActionBase
    {
        public ActionPlaySe(SeId seId)
        {
            SeId = seId;
        }
        public SeId SeId { get; private set; }
    }
    
    /// <summary>
    /// ActorName is kept as given, with no lookup or validation at construction.
    /// </summary>
    public class ActionSetActor : ActionBase
    {
        public ActionSetActor(string actorName)
        {
            ActorName = actorName;
        }
        public string ActorName { get; private set; }
    }
    
    public class ActionSkillEffect : ActionBase
    {
        public ActionSkillEffect() {}
    }
    
    public class ActionWaitSkillBreak : ActionBase
    {
        public ActionWaitSkillBreak(StagePosition who)
        {
            Who = who;
        }
        public StagePosition Who { get; private set; }
    }
    
    public class ActionWaitAction : ActionBase
    {
        public ActionWaitAction() {}
    }
    
    /// <summary>
    /// Second is stored as given; zero or negative durations are not rejected here.
    /// </summary>
    public class ActionWaitSecond : ActionBase
    {
        public ActionWaitSecond(float second)
        {
            Second = second;
        }
        public float Second { get; private set; }
    }
    
}
