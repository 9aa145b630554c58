// Stands in for NGUI 2.x TweenColor: tweens the colour of the first widget on or under its object.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	UIWidget m_widget;

	UIWidget Widget
	{
		get
		{
			if (m_widget == null) m_widget = GetComponentInChildren<UIWidget>();
			return m_widget;
		}
	}

	public Color color
	{
		get { return Widget != null ? Widget.color : Color.black; }
		set { if (Widget != null) Widget.color = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		color = from + (to - from) * factor;
	}

	/// <summary>Tweens the colour from what it is now to color over duration.</summary>
	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = Begin<TweenColor>(go, duration);
		tween.from = tween.color;
		tween.to = color;
		tween.EndNowIfNoDuration();
		return tween;
	}
}
