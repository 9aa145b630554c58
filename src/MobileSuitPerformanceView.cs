/*
 * Fills a mobile suit's stat panel from server data: four base values with their correction
 * amounts, then a breakdown of bonuses by source for each stat. Initialize writes the header
 * labels through ParamValue, which divides the raw values by 1000. It then routes each bonus entry
 * by its param code to one of four bonusDetail groups. SetValue spreads that entry's list over the
 * group's six labels by source id. All labels are public fields bound in the scene, so they must
 * be assigned before Initialize runs.
 */
using System;
using UnityEngine;

public class MobileSuitPerformanceView : MonoBehaviour
{
    public UILabel m_ArmorPoint;
    public UILabel m_SpeedPoint;
    public UILabel m_SiegePoint;
    public UILabel m_InteliPoint;
    public UILabel m_ArmorPoint_Correction;
    public UILabel m_SpeedPoint_Correction;
    public UILabel m_SiegePoint_Correction;
    public UILabel m_InteliPoint_Correction;

    /// <summary>
    /// Groups the six source labels for one stat; being Serializable lets each group's labels be
    /// assigned as a nested block in the inspector.
    /// </summary>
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

    public bonusDetail m_Defense;
    public bonusDetail m_Agility;
    public bonusDetail m_Siege;
    public bonusDetail m_Intelli;

	public void Initialize(SSvMobileSuit mobileSuit)
	{
		m_ArmorPoint.text = string.Format("{0}", ParamValue.MakeTextBasePoint(mobileSuit.def_e3));
		m_ArmorPoint_Correction.text = ParamValue.ToSymbolNum(mobileSuit.def_b_e3);

		m_SpeedPoint.text = string.Format("{0}", ParamValue.MakeTextBasePoint(mobileSuit.agi_e3));
		m_SpeedPoint_Correction.text = ParamValue.ToSymbolNum(mobileSuit.agi_b_e3);

		m_SiegePoint.text = string.Format("{0}", ParamValue.MakeTextBasePoint(mobileSuit.sie_e3));
		m_SiegePoint_Correction.text = ParamValue.ToSymbolNum(mobileSuit.sie_b_e3);

		m_InteliPoint.text = string.Format("{0}", ParamValue.MakeTextBasePoint(mobileSuit.ini_e3));
		m_InteliPoint_Correction.text = ParamValue.ToSymbolNum(mobileSuit.ini_b_e3);

		// Bonus entries whose param is not one of the four codes below are skipped, and if two
		// entries share a code, the later one overwrites the same labels.
		foreach (SSvMobileSuitBonus bonus in mobileSuit.bonus)
		{
            switch (bonus.param)
            {
                case 2: //def = Defense
                    SetValue(bonus, m_Defense);
                    break;
                case 4: //agi = Agility
                    SetValue(bonus, m_Agility);
                    break;
                case 5: //sie = Siege
                    SetValue(bonus, m_Siege);
                    break;
                case 3: //ini = Intelli
                    SetValue(bonus, m_Intelli);
                    break;
            }
		}
	}

	private void SetValue(SSvMobileSuitBonus detail, bonusDetail label)
	{
        foreach(SSvMobileSuitBonusList bonusList in detail.list)
        {
			// Ids 0 to 4 each map to their own label, and every other id, negative or larger,
			// falls to the force label; only the last value written to a label stays.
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
        // Floors rather than truncates, so negative values round down: 2500 gives "2" and -1500
        // gives "-2", while ParamValue.MakeTextBasePoint(-1500) gives -1.
        return (Math.Floor((float)num / 1000)).ToString();
    }
}
