/*
 * Fills a mobile suit's weapon panel with four kinds of content. Weapon names and categories come
 * from the base data looked up by the suit's mid. The near and far attack values come from the
 * live suit with their corrections, alongside the special weapon's name and description. A
 * breakdown of bonuses by source is shown for the two attacks. Initialize writes the fixed labels
 * first, then routes each bonus entry by param to the near or far bonusDetail group, and SetValue
 * spreads the entry's list over that group's six labels by source id.
 */
using System;
using UnityEngine;

public class MobileSuitWeaponView : MonoBehaviour
{
    public UILabel m_ShortRangeWeaponName;
    public UILabel m_ShortRangeWeaponType;
    public UILabel m_ShortRangeWeaponValue;
    public UILabel m_LongRangeWeaponName;
    public UILabel m_LongRangeWeaponType;
    public UILabel m_LongRangeWeaponVaule;
    public UILabel m_SpecialWeaponName;
    public UILabel m_SpecialWeaponDescription;
    public UILabel m_ShortRangeWeaponValue_Correction;
    public UILabel m_LongRangeWeaponVaule_Correction;

    [Serializable]
    public class bonusDetail
    {
        public UILabel pilot;
        public UILabel skill;
        public UILabel supporter;
        public UILabel item;
        public UILabel tile;
        public UILabel force;
    }

    public bonusDetail m_Attack_near;
    public bonusDetail m_Attack_far;

    public void Initialize(SSvMobileSuit mobileSuit)
	{
        // Static weapon text comes from the base data table, while the numbers come from the live
        // suit.
        SSvMobileSuitBaseData data = DataContext.GetMobileSuitBaseData(mobileSuit.mid);

        m_ShortRangeWeaponName.text = data.wpn_n_name;
        m_ShortRangeWeaponType.text = DetailString.GetShortRangeWeaponCategoryText(data.wpn_n_category);
		m_ShortRangeWeaponValue.text = string.Format("{0}", ParamValue.MakeTextBasePoint(mobileSuit.atkn_e3));
		m_ShortRangeWeaponValue_Correction.text = ParamValue.ToSymbolNum(mobileSuit.atkn_b_e3);

		m_LongRangeWeaponName.text = data.wpn_f_name;
		m_LongRangeWeaponType.text = DetailString.GetLongRangeWeaponCategoryText(data.wpn_f_category);
		m_LongRangeWeaponVaule.text = string.Format("{0}", ParamValue.MakeTextBasePoint(mobileSuit.atkf_e3));
		m_LongRangeWeaponVaule_Correction.text = ParamValue.ToSymbolNum(mobileSuit.atkf_b_e3);

		m_SpecialWeaponName.text = data.wpn_s_name;
		m_SpecialWeaponDescription.text = data.wpn_s_desc;

        // Only params 0 and 1 are used here and other params are skipped; a repeated param
        // overwrites the earlier labels.
        foreach (SSvMobileSuitBonus bonus in mobileSuit.bonus)
        {
            switch (bonus.param)
            {
                case 0: //atkn
                    SetValue(bonus, m_Attack_near);
                    break;
                case 1: //atkf
                    SetValue(bonus, m_Attack_far);
                    break;
            }
        }
	}

    private void SetValue(SSvMobileSuitBonus detail, bonusDetail label)
    {
        foreach (SSvMobileSuitBonusList bonusList in detail.list)
        {
            // Ids above 4 or below 0 all land on the force label.
            switch (bonusList.id)
            {
                case 0: //pilot
                    label.pilot.text = IntToString(bonusList.b_e3);
                    break;
                case 1: //skill
                    label.skill.text = IntToString(bonusList.b_e3);
                    break;
                case 2: //strategy
                    label.supporter.text = IntToString(bonusList.b_e3);
                    break;
                case 3: //mscmsg
                    label.item.text = IntToString(bonusList.b_e3);
                    break;
                case 4: //tileeffect
                    label.tile.text = IntToString(bonusList.b_e3);
                    break;
                default: //pcombo
                    label.force.text = IntToString(bonusList.b_e3);
                    break;
            }
        }
    }

    private string IntToString(int num)
    {
        // Math.Floor rounds negative bonuses down: -500 shows as "-1" and 1999 as "1".
        return (Math.Floor((float)num / 1000)).ToString();
    }
}
