// Stands in for NGUI 2.x UIButtonPlayAnimation: a click plays its target animation through
// ActiveAnimation, and the finish is passed on to eventReceiver/callWhenFinished.
using AnimationOrTween;
using UnityEngine;

public class UIButtonPlayAnimation : MonoBehaviour
{
	public Animation target;
	public string clipName;
	public Direction playDirection = Direction.Forward;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
	public GameObject eventReceiver;
	public string callWhenFinished;

	void Start()
	{
		if (target == null) target = GetComponentInChildren<Animation>();
	}

	void OnClick()
	{
		if (!enabled || target == null) return;
		ActiveAnimation anim = ActiveAnimation.Play(target, clipName, playDirection, ifDisabledOnPlay, disableWhenFinished);
		if (anim == null) return;
		anim.eventReceiver = eventReceiver;
		anim.callWhenFinished = callWhenFinished;
	}
}
