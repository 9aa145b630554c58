/*
 * Shows one skill in the skill list. Initialize stores the skill, shows its plate, icon, name and
 * level, sets the equipped and selected markers, and hands both press callbacks to the long-press
 * listener. Awake hides both markers, so an item shows neither until Initialize runs.
 */
using UnityEngine;

public class ActionMsSkillConfigListItem : MonoBehaviour {
	public GameObject m_SelectedGameObject;
	public GameObject m_SettingGameObject;
	public UISprite m_SkillPlateSprite;
	public UISprite m_SkillIconSprite;
	public UILabel m_NameLabel;
	public UILabel m_LevelLabel;
	public LongPressListener m_LongPressListener;

	//== メンバ変数
	private SSvActMsSkillData m_SkillData;
	
	//== メンバ関数
	public SSvActMsSkillData SkillData {
		// Returns the skill from the last Initialize; the drag icon and the drop handler read it
		// from the dragged item.
		get { return m_SkillData; }
	}
	
	//-- MonoBehaviour関連
	private void Awake() {
		Refresh(false);
		Selected(false);
	}
	
	
	public void Initialize( SSvActMsSkillData skill, bool equipped, bool selected, LongPressListener.ShortPressDelegate onShortPress, LongPressListener.LongPressDelegate onLongPress ) {
		m_SkillData = skill;
		Refresh(equipped);
		Selected(selected);
		m_SkillPlateSprite.spriteName = ActionUtility.GetSkillPlateName( skill.type );
		m_SkillPlateSprite.MakePixelPerfect();

		var type = CActCharaBase.GetActPlayerSkillIconType( skill.id );
		m_SkillIconSprite.spriteName = ActionUtility.GetSkillIconName( type );
		m_SkillIconSprite.MakePixelPerfect();
	
		m_NameLabel.text = skill.name;
		m_LevelLabel.text = skill.level.ToString();
		
		m_LongPressListener.onLongPress = onLongPress;
		m_LongPressListener.onShortPress = onShortPress;
	}
	
	public void Refresh( bool equipped )
	{
		m_SettingGameObject.SetActive(equipped);
	}
	
	public void Selected( bool selected ) {
		m_SelectedGameObject.SetActive(selected);
	}
}
