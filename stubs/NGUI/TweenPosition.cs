// Stands in for NGUI 2.x TweenPosition: tweens its object's local position.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 position
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		position = from + (to - from) * factor;
	}

	/// <summary>Tweens the local position from where it is now to pos over duration.</summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = tween.position;
		tween.to = pos;
		tween.EndNowIfNoDuration();
		return tween;
	}
}
