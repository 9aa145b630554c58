/*
 * Adds a second effect row to the level-up window. It is filled like the first row but from the
 * val_b values and effect number 2, and only when the building has a second effect name.
 */
using UnityEngine;

public class ColonyWindowBldgLevelupGeneral : ColonyWindowBldgLevelup
{
	[SerializeField] protected SliderView		m_GrowExt			= null;

	// Awake is called when the script instance is being loaded.
	protected override void Awake()
	{
		base.Awake();
		
		// 追加効果が一定以上の場合だけ
		if (!string.IsNullOrEmpty(BldgControl.Bldg.eff_2))
		{
			// This relies on base.Awake having set m_NextLevel and m_MaxLevel. For example, 2 now,
			// 3 next and 6 max give sliders of 0.33 and 0.5.
			int base_val = BldgControl.Level.val_b_m1000 / ColonyDef.kColonyEffectMillUnit;
			int next_val = m_NextLevel.val_b_m1000 / ColonyDef.kColonyEffectMillUnit;
			int max_val = m_MaxLevel.val_b_m1000 / ColonyDef.kColonyEffectMillUnit;
			m_GrowExt.labelIndex.text = BldgControl.Bldg.eff_2;
			m_GrowExt.labelValue.text = ColonyDef.GetEffectString(base_val, BldgControl.Bldg.id, 2) + " " + 
				Localization.Localize("COLONY_EFFECT_UP_ARROW") + " " + 
				ColonyDef.GetEffectString(next_val, BldgControl.Bldg.id, 2);
			
			m_GrowExt.sliderBase.sliderValue = (float)base_val / (float)max_val;
			m_GrowExt.sliderPlus.sliderValue = (float)next_val / (float)max_val;
		}
	}

	// This function is called when the MonoBehaviour will be destroyed.
	protected override void OnDestroy()
	{
		base.OnDestroy();

		m_GrowExt			= null;
	}
}
