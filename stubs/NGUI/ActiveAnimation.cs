// Stands in for NGUI 2.x ActiveAnimation: plays a clip of an Animation and, once the animation no
// longer plays, reports to onFinished and, as the message callWhenFinished, to eventReceiver. The
// stand-in engine's animations end after their clip's length.
using AnimationOrTween;
using UnityEngine;

public class ActiveAnimation : MonoBehaviour
{
	public delegate void OnFinished(ActiveAnimation anim);

	public OnFinished onFinished;
	public GameObject eventReceiver;
	public string callWhenFinished;

	Animation m_animation;
	Direction m_lastWay = Direction.Toggle;
	bool m_toReport;

	/// <summary>Whether the play has not been reported finished yet.</summary>
	public bool isPlaying
	{
		get { return m_animation != null && (m_toReport || m_animation.isPlaying); }
	}

	void Update()
	{
		if (m_animation == null)
		{
			enabled = false;
			return;
		}
		if (!m_toReport || m_animation.isPlaying) return;
		m_toReport = false;
		enabled = false;
		if (onFinished != null) onFinished(this);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	// Toggle plays the other way than last time (forward the first time); the stand-in's animation
	// has no speed to turn, so the direction is only remembered.
	void Play(string clipName, Direction way)
	{
		if (m_animation == null) return;
		if (way == Direction.Toggle) way = m_lastWay == Direction.Forward ? Direction.Reverse : Direction.Forward;
		m_lastWay = way;
		if (string.IsNullOrEmpty(clipName))
		{
			if (!m_animation.isPlaying) m_animation.Play();
		}
		else if (!m_animation.IsPlaying(clipName))
		{
			m_animation.Play(clipName);
		}
		m_toReport = true;
		enabled = true;
	}

	/// <summary>Plays the clip (the animation's own one when clipName is empty). An inactive object
	/// is set active first with EnableThenPlay, else nothing plays (null). The game passes
	/// DoNotDisable only, so the object is never disabled at the end.</summary>
	public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection,
		EnableCondition enableBeforePlay, DisableCondition disableCondition)
	{
		GameObject go = anim.gameObject;
		if (!go.activeInHierarchy)
		{
			if (enableBeforePlay != EnableCondition.EnableThenPlay) return null;
			go.SetActive(true);
		}
		ActiveAnimation player = go.GetComponent<ActiveAnimation>();
		if (player == null) player = go.AddComponent<ActiveAnimation>();
		player.m_animation = anim;
		player.onFinished = null;
		player.eventReceiver = null;
		player.callWhenFinished = null;
		player.Play(clipName, playDirection);
		return player;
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
