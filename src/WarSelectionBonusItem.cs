/*
 * Fills one bonus row: loads the unit's icon, sets a rarity badge and writes the localized attack
 * or defense bonus text.
 */
using System;
using UnityEngine;

public class WarSelectionBonusItem : MonoBehaviour
{
    [SerializeField]
    private UITexture m_TexUnit;

    [SerializeField]
    private UISprite m_Rarity;

    [SerializeField]
    private UILabel m_TxtBonus;

	public void Setup(SSvWarSelectionBattleScheduleBonusList item)
	{
		TextureLoader.Set(m_TexUnit, TextureUtil.Path.PLAYER_ICON, DataContext.GetPlayerIcon(item.monster_id).pic_id + ".png");
		
		// Rarity 0 to 4 maps to the c, uc, r, hr and sr badges; other values keep the current
		// sprite.
		switch (DataContext.GetMobileSuitBaseData(item.monster_id).rarity)
		{
			case 1:
				m_Rarity.spriteName = "spr_icon_rarity_uc";
				break;
			case 0:
				m_Rarity.spriteName = "spr_icon_rarity_c";
				break;
			case 3:
				m_Rarity.spriteName = "spr_icon_rarity_hr";
				break;
			case 2:
				m_Rarity.spriteName = "spr_icon_rarity_r";
				break;
			case 4:
				m_Rarity.spriteName = "spr_icon_rarity_sr";
				break;
			default:
				break;
		}

		// bonus_type 0 is attack and 1 is defense, each with bonus_value placed in [VALUE_01];
		// other types leave the label as it is.
		if(item.bonus_type == 0)
		{
			m_TxtBonus.text = Localization.instance.Get("WAR_SELECT_POWER_BONUS_ATTACK").Replace("[VALUE_01]", item.bonus_value.ToString());

		}
		else if(item.bonus_type == 1)
		{
			m_TxtBonus.text = Localization.instance.Get("WAR_SELECT_POWER_BONUS_DEFENSE").Replace("[VALUE_01]", item.bonus_value.ToString());
		}
	}
}
