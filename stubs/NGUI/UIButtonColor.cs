// Stands in for NGUI 2.x UIButtonColor: the colour of a button's target widget, which UIButton
// tweens over duration to show its state.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
	public float duration = 0.2f;

	protected Color m_normalColor;
	protected bool m_ready = false;

	/// <summary>The colour the target shows in its normal state.</summary>
	public Color defaultColor
	{
		get
		{
			Init();
			return m_normalColor;
		}
		set
		{
			Init();
			m_normalColor = value;
		}
	}

	protected void Init()
	{
		if (m_ready) return;
		m_ready = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		UIWidget widget = tweenTarget.GetComponent<UIWidget>();
		m_normalColor = widget != null ? widget.color : Color.white;
	}

	void Start()
	{
		Init();
	}
}
