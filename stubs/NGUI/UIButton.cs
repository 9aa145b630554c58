// Stands in for NGUI 2.x UIButton: a UIButtonColor that can be disabled. Its enabled state is its
// collider's; a disabled button shows disabledColor.
using UnityEngine;

public class UIButton : UIButtonColor
{
	public Color disabledColor = Color.gray;

	public bool isEnabled
	{
		get
		{
			Collider col = GetComponent<Collider>();
			return col != null && col.enabled;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col == null) return;
			if (col.enabled != value)
			{
				col.enabled = value;
				UpdateColor(value, false);
			}
		}
	}

	/// <summary>Shows the colour of the state: at once when immediate, else over duration.</summary>
	public void UpdateColor(bool shouldBeEnabled, bool immediate)
	{
		Init();
		if (tweenTarget == null) return;
		Color c = shouldBeEnabled ? defaultColor : disabledColor;
		TweenColor.Begin(tweenTarget, immediate ? 0f : duration, c);
	}
}
