/*
 * Rule details dialog. Create instantiates the prefab, and Setup copies the rule's title, purpose
 * and condition into three labels, or blanks all three when the rule is null. Start, run later by
 * Unity, makes the OK button close the window.
 */
using UnityEngine;

public class BattleQuickDetailDialog : MonoBehaviour {

	public WindowBase m_WindowBase;
	public UILabel m_LabelTitle;
	public UILabel m_LabelPurpose;
	public UILabel m_LabelCondition;
	public UIEventListener m_EventListner_BtnOK;

	private void Start()
	{
		m_EventListner_BtnOK.onClick += delegate(GameObject go){
			m_WindowBase.Close();
		};
	}

	public static GameObject Create(string layer, SSvBattleQuickRule rule)
	{
		GameObject parent = UIManager.Instantiate("Assets/Resources/Prefabs/BattleQuick/battle_quick_detail.prefab", layer);
		BattleQuickDetailDialog dialog = parent.GetComponentInChildren<BattleQuickDetailDialog>();
		dialog.Setup(rule);
		return parent;
	}

	private void Setup(SSvBattleQuickRule rule)
	{
		if (rule != null) {
			m_LabelTitle.text = rule.rule_title;
			m_LabelPurpose.text = rule.rule_purpose;
			m_LabelCondition.text = rule.rule_condition;
		} else {
			m_LabelTitle.text = string.Empty;
			m_LabelPurpose.text = string.Empty;
			m_LabelCondition.text = string.Empty;
		}
	}
}
