/*
 * Turns buff changes into localized sentences and starts building an attack cut. Each of the three
 * string makers clamps an enum to an index into static tables of localization keys and localizes
 * the chosen key. It then fills the placeholders [MOBILESUIT_01], [TYPE_01], [VALUE_01] and others
 * with the actor's name, a type string and a value string obtained through the Actor. Cut is the
 * ordered container of ActionBase records. CutBuilderAttack receives one and, in its constructor,
 * runs its base builder steps in the order paragraph, message, indent. None of the makers keep
 * state between calls.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSceneScript
{
    public class BuffStringMaker
    {
        /// <summary>
        /// Keys indexed by (int)BuffType, 33 entries from 0 to 0x20. MakeString clamps the index
        /// into that range, so an index of 40 uses the last key and a negative one the first.
        /// </summary>
        private static readonly string[] r_TypeNameArray =
        {
            "BATTLE_WORD_BUFF_TYPE_UNKNOWN",             // 0
            "BATTLE_WORD_BUFF_TYPE_ATTACK_SHORT_RANGE",  // 1
            "BATTLE_WORD_BUFF_TYPE_ATTACK_LONG_RANGE",   // 2
            "BATTLE_WORD_BUFF_TYPE_DEFENSE",             // 3
            "BATTLE_WORD_BUFF_TYPE_INTELLIGENCE",        // 4
            "BATTLE_WORD_BUFF_TYPE_AGILITY",             // 5
            "BATTLE_WORD_BUFF_TYPE_SIEGE",               // 6
            "BATTLE_WORD_BUFF_TYPE_DODGE",               // 7
            "BATTLE_WORD_BUFF_TYPE_CRITICAL",            // 8
            "BATTLE_WORD_BUFF_TYPE_WEAPON_SP_RATE",      // 9
            "BATTLE_WORD_BUFF_TYPE_WEAPON_SP_VALUE",     // A
            "BATTLE_WORD_BUFF_TYPE_RANGE",               // B
            "BATTLE_WORD_BUFF_TYPE_GUARD",               // C
            "BATTLE_WORD_BUFF_TYPE_BARRIER",             // D
            "BATTLE_WORD_BUFF_TYPE_STUN",                // E
            "BATTLE_WORD_BUFF_TYPE_FIRST_STRIKE",        // F
            "BATTLE_WORD_BUFF_TYPE_COUNTER",             // 10
            "BATTLE_WORD_BUFF_TYPE_SKILL_ALL_FIRES",     // 11
            "BATTLE_WORD_BUFF_TYPE_SKILL_PROHIBITED",    // 12
            "BATTLE_WORD_BUFF_TYPE_SKILL_INVALID",       // 13
            "BATTLE_WORD_BUFF_TYPE_GUARD_IGNORE",        // 14
            "BATTLE_WORD_BUFF_TYPE_BARRIER_IGNORE",      // 15
            "BATTLE_WORD_BUFF_TYPE_PURSUIT",             // 16
            "BATTLE_WORD_BUFF_TYPE_PROVOKE",             // 17
            "BATTLE_WORD_BUFF_TYPE_DODGE",               // 18
            "BATTLE_WORD_BUFF_TYPE_POISON",              // 19
            "BATTLE_WORD_BUFF_TYPE_DEADLY_POISON",       // 1A
            "BATTLE_WORD_BUFF_TYPE_GRAPPLE_SENSE",       // 1B
            "BATTLE_WORD_BUFF_TYPE_SHOOTING_SENSE",      // 1C
            "BATTLE_WORD_BUFF_TYPE_ENDURANCE",           // 1D
            "BATTLE_WORD_BUFF_TYPE_ABILITY",             // 1E
            "BATTLE_WORD_BUFF_TYPE_REACTION",            // 1F
            "BATTLE_WORD_BUFF_TYPE_CLAIRSENTIENCE",      // 20
        };
        
        /// <summary>
        /// Keys indexed by (int)BuffKind for value buffs whose kind is neither Add nor Sub. There
        /// are seven entries, so any kind above 6 is clamped to the last one.
        /// </summary>
        private static readonly string[] r_ValueFormatNameArray =
        {
            "BATTLE_SCRIPT_BUFF_NOTAFFECT", // Unknown,
            "BATTLE_SCRIPT_BUFF_NOTAFFECT", // Add,
            "BATTLE_SCRIPT_BUFF_CHANGE_BANISH", // Remove,
            "BATTLE_SCRIPT_BUFF_CHANGE_CANCEL", // Refuse,
            "BATTLE_SCRIPT_BUFF_CHANGE_BREAK", // Destroy,
            "BATTLE_SCRIPT_BUFF_CHANGE_CONTINUE", // Surpass,
            "BATTLE_SCRIPT_BUFF_NOTAFFECT", // IconAdd,
        };
        
        /// <summary>
        /// Keys indexed by (int)BuffKind for Barrier and the on/off buff types. It is the same size
        /// as the value table and clamped the same way.
        /// </summary>
        private static readonly string[] r_OnOffFormatNameArray =
        {
            "BATTLE_SCRIPT_BUFF_NOTAFFECT", // Unknown,
            "BATTLE_SCRIPT_BUFF_SUCCESS", // Add,
            "BATTLE_SCRIPT_BUFF_BANISH", // Remove,
            "BATTLE_SCRIPT_BUFF_CANCEL", // Refuse,
            "BATTLE_SCRIPT_BUFF_BREAK", // Destroy,
            "BATTLE_SCRIPT_BUFF_CONTINUE", // Surpass,
            "BATTLE_SCRIPT_BUFF_SUCCESS", // IconAdd,
        };
        
        /// <summary>
        /// IconAdd and IconDelete return an empty string before actor is touched. For every other
        /// kind, actor is dereferenced and must not be null. The type then picks one of three
        /// sentence shapes: an amount for value buffs, an optional count for Barrier, or a bare
        /// sentence for on/off buffs. Unlisted types yield an empty string.
        /// </summary>
        public static string MakeString(Actor actor, BuffType type, BuffKind kind, int value)
        {
            switch (kind)
            {
            case BuffKind.IconAdd:
            case BuffKind.IconDelete:
                { return string.Empty; }
            }
            
            string name = actor.GetName();
            
            // The type string is built once, before the switch, and reused by every branch below.
            int typeIndex = Mathf.Clamp((int)type, 0, r_TypeNameArray.Length - 1);
            string typeString = actor.GetBuffTypeColorString(type, Localization.Localize(r_TypeNameArray[typeIndex]));
            
            string buffDescription = string.Empty;
            
            switch (type)
            {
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
                switch (kind)
                {
                case BuffKind.Add:
                case BuffKind.Sub:
                    {
                        // The stored integer is divided by 1000, so 150 and -150 both become
                        // 0.15f. The direction comes from kind instead: it sets the bool passed to
                        // GetBuffValueColorString and selects the INCREASE or DECREASE key.
                        float valuePercent = Mathf.Abs(value) / 1000.0f;
                        string valueString = actor.GetBuffValueColorString(valuePercent, kind == BuffKind.Add);
                        string formatName = (kind == BuffKind.Add) ? "BATTLE_SCRIPT_BUFF_INCREASE" : "BATTLE_SCRIPT_BUFF_DECREASE";
                        // Replace substitutes every occurrence of each placeholder. A placeholder
                        // absent from the localized text leaves it unchanged.
                        buffDescription = Localization.Localize(formatName)
                            .Replace("[MOBILESUIT_01]", name)
                            .Replace("[TYPE_01]", typeString)
                            .Replace("[VALUE_01]", valueString);
                    }
                    break;
                    
                default:
                    {
                        // Kinds such as Remove or Destroy give a sentence without any value. The
                        // kind is clamped into the seven-entry value table first.
                        int formatIndex = Mathf.Clamp((int)kind, 0, r_ValueFormatNameArray.Length - 1);
                        buffDescription = Localization.Localize(r_ValueFormatNameArray[formatIndex])
                            .Replace("[MOBILESUIT_01]", name)
                            .Replace("[TYPE_01]", typeString);
                    }
                    break;
                }
                break;
                
            case BuffType.Barrier:
                {
                    int formatIndex = Mathf.Clamp((int)kind, 0, r_OnOffFormatNameArray.Length - 1);
                    // The count is taken as an absolute value and appended only when it exceeds 1.
                    // For example, value -3 appends the localized multiplication word and "3" to
                    // the type string, while 0, 1 and -1 show the type string alone.
                    int barrierValue = Mathf.Abs(value);
                    if (barrierValue > 1) {
                        buffDescription = Localization.Localize(r_OnOffFormatNameArray[formatIndex])
                            .Replace("[MOBILESUIT_01]", name)
                            .Replace("[TYPE_01]", typeString + Localization.Localize("BATTLE_WORD_MULTIPLICATION") + barrierValue.ToString());
                    } else {
                        buffDescription = Localization.Localize(r_OnOffFormatNameArray[formatIndex])
                            .Replace("[MOBILESUIT_01]", name)
                            .Replace("[TYPE_01]", typeString);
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
            case BuffType.ParamClairsentience:
                {
                    // These types carry no amount, so value is ignored and only kind selects the
                    // sentence.
                    int formatIndex = Mathf.Clamp((int)kind, 0, r_OnOffFormatNameArray.Length - 1);
                    buffDescription = Localization.Localize(r_OnOffFormatNameArray[formatIndex])
                        .Replace("[MOBILESUIT_01]", name)
                        .Replace("[TYPE_01]", typeString);
                }
                break;
                
            // Any type not listed above leaves buffDescription empty, so the caller receives an
            // empty string.
            default:
                break;
            }
            
            return buffDescription;
        }
    }
    
    public class SkillBuffStringMaker
    {
        /// <summary>
        /// Keys indexed by (int)SkillBuffType, 34 entries. The index is clamped to 0..33, so
        /// out-of-range types reuse the last key.
        /// </summary>
        private static readonly string[] r_TypeNameArray =
        {
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // ATTACK_SHORT_RANGE_RATE
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_ALPHA",      // ATTACK_SHORT_RANGE_ALPHA
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_BETA",       // ATTACK_SHORT_RANGE_BETA
            "BATTLE_WORD_SKILL_BUFF_TYPE_ST_RATE",       // ATTACK_LONG_RANGE_RATE
            "BATTLE_WORD_SKILL_BUFF_TYPE_ST_ALPHA",      // ATTACK_LONG_RANGE_ALPHA
            "BATTLE_WORD_SKILL_BUFF_TYPE_ST_BETA",       // ATTACK_LONG_RANGE_BETA
            "BATTLE_WORD_SKILL_BUFF_TYPE_SF_RATE",       // DEFENSE_RATE
            "BATTLE_WORD_SKILL_BUFF_TYPE_SF_ALPHA",      // DEFENSE_ALPHA
            "BATTLE_WORD_SKILL_BUFF_TYPE_SF_BETA",       // DEFENSE_BETA
            "BATTLE_WORD_SKILL_BUFF_TYPE_PR_RATE",       // INTELLIGENCE_RATE
            "BATTLE_WORD_SKILL_BUFF_TYPE_PR_ALPHA",      // INTELLIGENCE_ALPHA
            "BATTLE_WORD_SKILL_BUFF_TYPE_PR_BETA",       // INTELLIGENCE_BETA
            "BATTLE_WORD_SKILL_BUFF_TYPE_SW_RATE",       // AGILITY_RATE
            "BATTLE_WORD_SKILL_BUFF_TYPE_SW_ALPHA",      // AGILITY_ALPHA
            "BATTLE_WORD_SKILL_BUFF_TYPE_SW_BETA",       // AGILITY_BETA
            "BATTLE_WORD_SKILL_BUFF_TYPE_SKL_DMG",       // DAMAGE_MAGNIFY_RATE
            "BATTLE_WORD_SKILL_BUFF_TYPE_SKL_WAIT",      // EFFECTIVE_FREQUENCY_RATE
            "BATTLE_WORD_SKILL_BUFF_TYPE_SKL_EFCT",      // TEMPORARY_TURN_ADD
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // GP
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // TECHNIQUE
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // ACCURACY
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // DODGE
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // UPPER
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // SHOOTINGCORRECTION
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // MAGAZINE_RATE
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // MAGAZINE_ALPHA
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // RANGE_ALPHA
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // CRITICAL
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // BARRIER
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // ENDURE
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // CLAIRVOYANCE
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // HP_RECOVERY
            "BATTLE_WORD_SKILL_BUFF_TYPE_AS_RATE",       // TP_RECOVERY
            "BATTLE_WORD_SKILL_BUFF_TYPE_ST_BETA",       // RESURRECTION
        };
        
        /// <summary>
        /// Nine entries indexed by (int)BuffKind, used when value is nonzero and kind is neither
        /// Add nor Sub. Higher kinds are clamped to the last entry.
        /// </summary>
        private static readonly string[] r_ValueFormatNameArray =
        {
            "BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT", // Unknown,
            "BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT", // Add,
            "BATTLE_SCRIPT_SKILL_BUFF_CHANGE_BANISH", // Remove,
            "BATTLE_SCRIPT_SKILL_BUFF_CHANGE_CANCEL", // Refuse,
            "BATTLE_SCRIPT_SKILL_BUFF_CHANGE_BREAK", // Destroy,
            "BATTLE_SCRIPT_SKILL_BUFF_CHANGE_CONTINUE", // Surpass,
            "BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT",       // GroupAdd,
            "BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT",       // GroupRemove,
            "BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT"        // IconAdd,
        };
        
        /// <summary>
        /// Nine entries indexed by (int)BuffKind, used for every type whenever value is zero.
        /// </summary>
        private static readonly string[] r_OnOffFormatNameArray =
        {
            "BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT", // Unknown,
            "BATTLE_SCRIPT_SKILL_BUFF_SUCCESS", // Add,
            "BATTLE_SCRIPT_SKILL_BUFF_BANISH", // Remove,
            "BATTLE_SCRIPT_SKILL_BUFF_CANCEL", // Refuse,
            "BATTLE_SCRIPT_SKILL_BUFF_BREAK", // Destroy,
            "BATTLE_SCRIPT_SKILL_BUFF_CONTINUE", // Surpass,
            "BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT", // GroupAdd,
            "BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT", // GroupRemove,
            "BATTLE_SCRIPT_SKILL_BUFF_NOTAFFECT"  // IconAdd,
        };
        
        /// <summary>
        /// Unlike BuffStringMaker, the sentence shape is chosen by value rather than by type. A
        /// nonzero value leads to the value sentences, and zero leads to the on/off table for any
        /// type. IconAdd and IconDelete still return an empty string before actor is read.
        /// </summary>
        public static string MakeString(Actor actor, SkillBuffType type, BuffKind kind, int value)
        {
            switch (kind)
            {
            case BuffKind.IconAdd:
            case BuffKind.IconDelete:
                { return string.Empty; }
            }
            
            string name = actor.GetName();
            
            int typeIndex = Mathf.Clamp((int)type, 0, r_TypeNameArray.Length - 1);
            string typeString = actor.GetSkillBuffTypeColorString(type, Localization.Localize(r_TypeNameArray[typeIndex]));
            
            string buffDescription = string.Empty;
            
            if (value != 0)
            {
                switch (kind)
                {
                case BuffKind.Add:
                case BuffKind.Sub:
                    {
                        // WaitTurn and EffectiveTurn pass the absolute value unscaled, so 2 stays
                        // 2. Every other type divides by 1000, so 250 becomes 0.25f.
                        int value2 = Mathf.Abs(value);
                        string valueString;
                        switch (type) {
                        case SkillBuffType.WaitTurn:
                        case SkillBuffType.EffectiveTurn:
                            valueString = actor.GetBuffValueColorString(value2, kind == BuffKind.Add);
                            break;
                        default:
                            valueString = actor.GetBuffValueColorString(value2 / 1000f, kind == BuffKind.Add);
                            break;
                        }
                        // The localized percent word is appended after the value string for every
                        // type that reaches this branch.
                        string formatName = (kind == BuffKind.Add) ? "BATTLE_SCRIPT_SKILL_BUFF_INCREASE" : "BATTLE_SCRIPT_SKILL_BUFF_DECREASE";
                        buffDescription = Localization.Localize(formatName)
                            .Replace("[MOBILESUIT_01]", name)
                            .Replace("[TYPE_01]", typeString)
                            .Replace("[VALUE_01]", valueString + Localization.Localize("BATTLE_WORD_PERCENT"));
                    }
                    break;
                    
                default:
                    {
                        int formatIndex = Mathf.Clamp((int)kind, 0, r_ValueFormatNameArray.Length - 1);
                        buffDescription = Localization.Localize(r_ValueFormatNameArray[formatIndex])
                            .Replace("[MOBILESUIT_01]", name)
                            .Replace("[TYPE_01]", typeString);
                    }
                    break;
                }
            }
            else
            {
                // A zero value with kind Add selects the SUCCESS key here, not an increase
                // sentence.
                int formatIndex = Mathf.Clamp((int)kind, 0, r_OnOffFormatNameArray.Length - 1);
                
                buffDescription = Localization.Localize(r_OnOffFormatNameArray[formatIndex])
                    .Replace("[MOBILESUIT_01]", name)
                    .Replace("[TYPE_01]", typeString);
            }
            
            return buffDescription;
        }
    }
    
    public class WeaponBuffStringMaker
    {
        /// <summary>
        /// Two-entry tables indexed by (int)WeaponCategory and (int)WeaponRange. Any index above 1
        /// clamps to 1, and any index below 0 clamps to 0.
        /// </summary>
        private static readonly string[] r_CategoryNameArray =
        {
            "BATTLE_WORD_WEAPON_PHYSICAL",
            "BATTLE_WORD_WEAPON_BEAM"
        };
        
        private static readonly string[] r_RangeNameArray =
        {
            "BATTLE_WORD_WEAPON_SHORTRANGE",
            "BATTLE_WORD_WEAPON_LONGRANGE"
        };
        
        /// <summary>
        /// Unlike the other makers, this one has no icon early return and always fills the same
        /// localized key with four placeholders. The sign of value alone sets the bool passed to
        /// GetBuffValueColorString, with zero counted as non-negative. For example, -200 gives 0.2f
        /// with false.
        /// </summary>
        public static string MakeString(Actor actor, WeaponCategory category, WeaponRange range, int value)
        {
            int categoryIndex = Mathf.Clamp((int)category, 0, r_CategoryNameArray.Length - 1);
            string categoryName = Localization.Localize(r_CategoryNameArray[categoryIndex]);
            
            int rangeIndex = Mathf.Clamp((int)range, 0, r_RangeNameArray.Length - 1);
            string rangeName = Localization.Localize(r_RangeNameArray[rangeIndex]);
            
            string actorName = actor.GetName();
            
            float valuePercent = Mathf.Abs(value) / 1000.0f;
            string valueString = actor.GetBuffValueColorString(valuePercent, value >= 0);
            
            string buffDescription = Localization.Localize("BATTLE_SCRIPT_WEAPON_BUFF_DECREASE")
                .Replace("[MOBILESUIT_01]", actorName)
                .Replace("[RANGE_01]", rangeName)
                .Replace("[WEAPON_01]", categoryName)
                .Replace("[VALUE_01]", valueString);
            
            return buffDescription;
        }
    }
    
    /// <summary>
    /// The constructor starts an empty action list. The setter is public, though, so the list can
    /// be swapped for another one, including null.
    /// </summary>
    public class Cut
    {
        public Cut()
        {
            ActionList = new List<ActionBase>();
        }
        
        public List<ActionBase> ActionList { get; set; }
    }
    
    public class CutBuilderAttack : CutBuilderAttackBase
    {
        /// <summary>
        /// All arguments except skillId go to CutBuilderAttackBase, and the three build steps then
        /// run inside the constructor. The work therefore happens at construction, with no separate
        /// build call.
        /// </summary>
        public CutBuilderAttack(int skillId, AttackType attackType, Cut cut, Actor actor, Dictionary<int, string> pilotDeadMessageDictionary, Dictionary<int, string> supporterTalkMessageDictionary)
            : base(attackType, cut, actor, pilotDeadMessageDictionary, supporterTalkMessageDictionary)
        {
            BuildParagraph();
            
            // skillId 0 selects the normal-attack key; any other id, negative ones included,
            // selects the pursuit-attack key.
            string formatName = skillId == 0 ? "BATTLE_SCRIPT_NORMAL_ATTACK" : "BATTLE_SCRIPT_PURSUIT_ATTACK";
            string message = Localization.Localize(formatName).Replace("[MOBILESUIT_01]", actor.GetName());
            BuildMessage(message);
            
            BuildIndent();
        }
    }
}
