/*
 * Tints a widget to match a checkbox: the enabled or disabled colour, plus the matching effect
 * colour when the widget has a UILabel. Start applies the initial state. Update reapplies only
 * when isChecked differs from the last state applied.
 */
using UnityEngine;	

[RequireComponent(typeof(UICheckbox))]
[AddComponentMenu("Velrenia/Common/Checkbox Color Changer")]
public class UICheckboxColorChanger : MonoBehaviour
{
	[SerializeField]
	protected UIWidget m_Widget;

	[SerializeField]
	protected Color m_EnableColor = Color.gray;

	[SerializeField]
	protected Color m_EnableEffectColor = Color.black;

	[SerializeField]
	protected Color m_DisableColor = Color.gray;

	[SerializeField]
	protected Color m_DisableEffectColor = Color.white;

	protected UICheckbox m_Checkbox;

	/// <summary>
	/// Last state applied, so Update does nothing on frames where the checkbox has not changed.
	/// </summary>
	private bool m_State;

	private void Start()
	{
		m_Checkbox = GetComponent<UICheckbox>();

		m_State = m_Checkbox.isChecked;
		this.Check(m_Checkbox.isChecked);
	}

	private void Update()
	{
		if(m_State != m_Checkbox.isChecked) {
			this.Check(m_Checkbox.isChecked);
		}
	}

	private void Check(bool state)
	{
		if(state) {
			m_Widget.color = m_EnableColor;
			// Only labels have an effect colour; other widgets just take the tint.
			UILabel label = m_Widget.GetComponent<UILabel>();
			if(label != null) {
				label.effectColor = m_EnableEffectColor;
			}
		} else {
			m_Widget.color = m_DisableColor;
			UILabel label = m_Widget.GetComponent<UILabel>();
			if(label != null) {
				label.effectColor = m_DisableEffectColor;
			}
		}
		m_State = state;
	}
}
