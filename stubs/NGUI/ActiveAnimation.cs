// Stands in for NGUI 2.x ActiveAnimation: plays a clip of an Animation and, once the animation has
// stopped playing, calls onFinished and eventReceiver/callWhenFinished and disables the object when
// asked. The stand-in engine plays no animation, so the finish comes on the next frame.
using AnimationOrTween;
using UnityEngine;

public class ActiveAnimation : MonoBehaviour
{
	public delegate void OnFinished(ActiveAnimation anim);

	public OnFinished onFinished;
	public GameObject eventReceiver;
	public string callWhenFinished;

	Animation mAnim;
	Direction mLastDirection = Direction.Toggle;
	Direction mDisableDirection = Direction.Toggle;
	bool mNotify = false;

	/// <summary>Whether the animation has not finished yet.</summary>
	public bool isPlaying
	{
		get { return mAnim != null && (mNotify || mAnim.isPlaying); }
	}

	void Update()
	{
		if (mAnim == null)
		{
			enabled = false;
			return;
		}
		if (mAnim.isPlaying) return;
		if (!mNotify) return;
		mNotify = false;

		if (onFinished != null) onFinished(this);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
		if (mDisableDirection != Direction.Toggle && mLastDirection == mDisableDirection)
		{
			mAnim.gameObject.SetActive(false);
		}
		enabled = false;
	}

	void Play(string clipName, Direction playDirection)
	{
		if (mAnim == null) return;
		enabled = true;
		if (playDirection == Direction.Toggle)
		{
			playDirection = (mLastDirection != Direction.Forward) ? Direction.Forward : Direction.Reverse;
		}
		if (string.IsNullOrEmpty(clipName))
		{
			if (!mAnim.isPlaying) mAnim.Play();
		}
		else if (!mAnim.IsPlaying(clipName))
		{
			mAnim.Play(clipName);
		}
		mLastDirection = playDirection;
		mNotify = true;
	}

	/// <summary>Plays the clip (the default one when clipName is empty) in the direction.</summary>
	public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection,
		EnableCondition enableBeforePlay, DisableCondition disableCondition)
	{
		if (!anim.gameObject.activeInHierarchy)
		{
			if (enableBeforePlay != EnableCondition.EnableThenPlay) return null;
			anim.gameObject.SetActive(true);
		}
		ActiveAnimation aa = anim.GetComponent<ActiveAnimation>();
		if (aa == null) aa = anim.gameObject.AddComponent<ActiveAnimation>();
		aa.mAnim = anim;
		aa.mDisableDirection = (Direction)(int)disableCondition;
		aa.eventReceiver = null;
		aa.callWhenFinished = null;
		aa.onFinished = null;
		aa.Play(clipName, playDirection);
		return aa;
	}

	public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection)
	{
		return Play(anim, clipName, playDirection, EnableCondition.DoNothing, DisableCondition.DoNotDisable);
	}

	public static ActiveAnimation Play(Animation anim, Direction playDirection)
	{
		return Play(anim, null, playDirection, EnableCondition.DoNothing, DisableCondition.DoNotDisable);
	}
}
