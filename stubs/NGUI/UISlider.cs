// Stands in for NGUI 2.x UISlider: a value from 0 to 1. A new value is shown on the foreground (the
// fill of a UIFilledSprite, else the foreground's width as a share of its width at the first change)
// and reported to onValueChange and, as the message functionName, to eventReceiver.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public delegate void OnValueChange(float val);

	public Transform foreground;
	public Transform thumb;
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	public OnValueChange onValueChange;

	float m_value = 1f;
	bool m_measured;
	float m_fullWidth;

	public float sliderValue
	{
		get { return m_value; }
		set { Apply(value, false); }
	}

	/// <summary>Shows and reports the value again, changed or not.</summary>
	public void ForceUpdate()
	{
		Apply(m_value, true);
	}

	void Apply(float value, bool always)
	{
		if (!m_measured)
		{
			m_measured = true;
			if (foreground != null) m_fullWidth = foreground.localScale.x;
		}
		value = Mathf.Clamp01(value);
		if (value == m_value && !always) return;
		m_value = value;

		if (foreground != null)
		{
			UIFilledSprite fill = foreground.GetComponent<UIFilledSprite>();
			if (fill != null)
			{
				fill.fillAmount = value;
			}
			else
			{
				Vector3 s = foreground.localScale;
				foreground.localScale = new Vector3(m_fullWidth * value, s.y, s.z);
			}
		}
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
		{
			eventReceiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
		}
		if (onValueChange != null) onValueChange(value);
	}
}
