// Stands in for NGUI 2.x TweenAlpha: tweens the alpha of the first widget on or under its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIWidget m_widget;

	UIWidget Widget
	{
		get
		{
			if (m_widget == null) m_widget = GetComponentInChildren<UIWidget>();
			return m_widget;
		}
	}

	public float alpha
	{
		get { return Widget != null ? Widget.alpha : 0f; }
		set { if (Widget != null) Widget.alpha = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		alpha = from + (to - from) * factor;
	}

	/// <summary>Tweens the alpha from what it is now to alpha over duration.</summary>
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = tween.alpha;
		tween.to = alpha;
		tween.EndNowIfNoDuration();
		return tween;
	}
}
