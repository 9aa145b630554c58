/*
 * Sets the plate and icon sprites of the icon that follows the pointer during a skill drag, from
 * the skill's type and id, each sized to its source pixels.
 */
using UnityEngine;

public class ActionMsSkillConfigDragDropIcon : MonoBehaviour {
	public UISprite m_SkillPlateSprite;
	public UISprite m_SkillIconSprite;
	
	public void Initialize( SSvActMsSkillData skill ) {
		m_SkillPlateSprite.spriteName = ActionUtility.GetSkillPlateName( skill.type );
		m_SkillPlateSprite.MakePixelPerfect();

		var type = CActCharaBase.GetActPlayerSkillIconType( skill.id );
		m_SkillIconSprite.spriteName = ActionUtility.GetSkillIconName( type );
		m_SkillIconSprite.MakePixelPerfect();
	}
}
