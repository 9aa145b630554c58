/*
 * Holds, per team side, the color tags used when battle log text is formatted, in static arrays
 * that every caller shares. Most setters convert a Unity color through ColorString.Make; the icon
 * setter stores a caller-supplied string as given. Each value goes into the slot for one side, and
 * the getters return the stored tag for a side. Parser.Parse fills every slot before it parses a
 * script, so the getters return the initial empty entries only if called before any parse. After
 * that, the values set by the most recent parse apply to all readers.
 */
using UnityEngine;

namespace BattleLogScript
{
    public class DisplaySetting
    {
        /// <summary>
        /// Each array has two slots indexed by (int)teamSide, so only sides that cast to 0 or 1 are
        /// valid; any other value throws IndexOutOfRangeException in both getters and setters.
        /// </summary>
        static string[] s_IconColorStringArray = { string.Empty, string.Empty };

        static string[] s_NameColorStringArray = { string.Empty, string.Empty };

        static string[] s_SkillNameColorStringArray = { string.Empty, string.Empty };

        static string[] s_HpValueDamageColorStringArray = { string.Empty, string.Empty };

        static string[] s_HpValueHealColorStringArray = { string.Empty, string.Empty };

        /// <summary>
        /// The plus and minus arrays are only ever written together, by SetBuffTypeColor, so both
        /// always come from the same call.
        /// </summary>
        static string[] s_BuffTypePlusColorStringArray = { string.Empty, string.Empty };
        static string[] s_BuffTypeMinusColorStringArray = { string.Empty, string.Empty };

        static string[] s_BuffValuePlusColorStringArray = { string.Empty, string.Empty };
        static string[] s_BuffValueMinusColorStringArray = { string.Empty, string.Empty };

        public static string GetIconColorString(TeamSide teamSide)
        {
            return s_IconColorStringArray[(int)teamSide];
        }

        public static string GetNameColorString(TeamSide teamSide)
        {
            return s_NameColorStringArray[(int)teamSide];
        }

        public static string GetSkillNameColorString(TeamSide teamSide)
        {
            return s_SkillNameColorStringArray[(int)teamSide];
        }

        public static string GetHpDamageColorString(TeamSide teamSide)
        {
            return s_HpValueDamageColorStringArray[(int)teamSide];
        }

        public static string GetHpHealColorString(TeamSide teamSide)
        {
            return s_HpValueHealColorStringArray[(int)teamSide];
        }

        /// <summary>
        /// Parameter buffs and the second listed group both resolve to the side's plus color, Stun
        /// and SkillProhibited to the minus color. Any other type falls back to a fixed white tag,
        /// which is written in uppercase, unlike the lowercase tags produced by ColorString.Make.
        /// </summary>
        public static string GetBuffTypeColorString(TeamSide teamSide, BuffType type)
        {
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
                case BuffType.ParamClairsentience:
                    return s_BuffTypePlusColorStringArray[(int)teamSide];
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
                    return s_BuffTypePlusColorStringArray[(int)teamSide];
                case BuffType.Stun:
                case BuffType.SkillProhibited:
                    return s_BuffTypeMinusColorStringArray[(int)teamSide];
                default:
                    return "[FFFFFF]";
            }
        }

        public static string GetSkillBuffTypeColorString(TeamSide teamSide, SkillBuffType type)
        {
            return s_BuffTypePlusColorStringArray[(int)teamSide];

        }

        /// <summary>
        /// add chooses between the plus and minus value tags; for example, after a parse with
        /// report type 1, a gain on the attacking side gives [00ff00] from Color.green and a loss
        /// gives [ff0000] from Color.red.
        /// </summary>
        public static string GetBuffValueColorString(TeamSide teamSide, bool add)
        {
            if (add)
            {
                return s_BuffValuePlusColorStringArray[(int)teamSide];
            }

            return s_BuffValueMinusColorStringArray[(int)teamSide];
        }

        /// <summary>
        /// Unlike the other setters, this stores the string exactly as given rather than building
        /// it with ColorString.Make, so the caller supplies the whole tag, such as [B].
        /// </summary>
        public static void SetIconColorString(TeamSide teamSide, string color)
        {
            s_IconColorStringArray[(int)teamSide] = color;
        }


        public static void SetNameColor(TeamSide teamSide, Color color)
        {
            s_NameColorStringArray[(int)teamSide] = ColorString.Make(color);
        }

        public static void SetSkillNameColor(TeamSide teamSide, Color color)
        {
            s_SkillNameColorStringArray[(int)teamSide] = ColorString.Make(color);
        }

        /// <summary>
        /// The damage and heal tags for a side are always written together, so both reflect the
        /// same call.
        /// </summary>
        public static void SetHpValueColor(TeamSide teamSide, Color damageColor, Color healColor)
        {
            s_HpValueDamageColorStringArray[(int)teamSide] = ColorString.Make(damageColor);
            s_HpValueHealColorStringArray[(int)teamSide] = ColorString.Make(healColor);
        }

        public static void SetBuffTypeColor(TeamSide teamSide, Color plusColor, Color minusColor)
        {
            s_BuffTypePlusColorStringArray[(int)teamSide] = ColorString.Make(plusColor);
            s_BuffTypeMinusColorStringArray[(int)teamSide] = ColorString.Make(minusColor);
        }

        public static void SetBuffValueColor(TeamSide teamSide, Color plusColor, Color minusColor)
        {
            s_BuffValuePlusColorStringArray[(int)teamSide] = ColorString.Make(plusColor);
            s_BuffValueMinusColorStringArray[(int)teamSide] = ColorString.Make(minusColor);
        }
    }
}
