// Stands in for NGUI 2.x UITweener: the base of the tweens. After delay, each frame moves the tween's
// position along its way (0 to 1 forward, 1 to 0 in reverse) by the frame's share of duration, eases
// it by method and hands it to the tween (OnUpdate). A Once tween that reaches its end calls
// onFinished and sends callWhenFinished to eventReceiver, then stops unless a listener set it off
// again; Loop starts over, PingPong turns back.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
	}

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public delegate void OnFinished(UITweener tween);

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public int tweenGroup = 0;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public OnFinished onFinished;

	float m_along;              // 0..1
	float m_heading = 1f;       // +1 forward, -1 in reverse
	bool m_waiting = true;      // the delay is still to be counted from the next frame
	float m_startAt;

	void Update()
	{
		if (m_waiting)
		{
			m_waiting = false;
			m_startAt = Time.time + delay;
		}
		if (Time.time < m_startAt) return;

		m_along += m_heading * (duration > 0f ? Time.deltaTime / duration : 1f);
		if (style == Style.Loop && m_along > 1f)
		{
			m_along -= Mathf.Floor(m_along);
		}
		else if (style == Style.PingPong && (m_along > 1f || m_along < 0f))
		{
			m_along = m_along > 1f ? 2f - m_along : -m_along;
			m_heading = -m_heading;
		}
		if (style != Style.Once || (m_along >= 0f && m_along <= 1f))
		{
			Sample(m_along, false);
			return;
		}

		m_along = Mathf.Clamp01(m_along);
		Sample(m_along, true);
		if (onFinished != null) onFinished(this);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
		// a listener may have sent the tween off again (Play in reverse, Reset); else it rests at its end
		if (m_along == (m_heading > 0f ? 1f : 0f)) enabled = false;
	}

	/// <summary>Hands the tween the value at position factor of its way, eased by method.</summary>
	public void Sample(float factor, bool isFinished)
	{
		double t = Mathf.Clamp01(factor);
		switch (method)
		{
			case Method.EaseIn: t = 1.0 - Math.Cos(t * Math.PI / 2.0); break;
			case Method.EaseOut: t = Math.Sin(t * Math.PI / 2.0); break;
			case Method.EaseInOut: t = (1.0 - Math.Cos(t * Math.PI)) / 2.0; break;
		}
		OnUpdate((float)t, isFinished);
	}

	/// <summary>Runs on from where the tween stands, forward or in reverse.</summary>
	public void Play(bool forward)
	{
		m_heading = forward ? 1f : -1f;
		enabled = true;
	}

	/// <summary>Back to the start of the way it is heading, with the delay to count again.</summary>
	public void Reset()
	{
		m_waiting = true;
		m_along = m_heading > 0f ? 0f : 1f;
		Sample(m_along, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>The object's tween of type T (added when missing), set to run once forward over
	/// duration, with no listeners.</summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null) tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.style = Style.Once;
		tween.m_along = 0f;
		tween.m_heading = 1f;
		tween.m_waiting = true;
		tween.eventReceiver = null;
		tween.callWhenFinished = null;
		tween.onFinished = null;
		tween.enabled = true;
		return tween;
	}

	/// <summary>A tween begun with no duration is at its end at once.</summary>
	protected void EndNowIfNoDuration()
	{
		if (duration > 0f) return;
		Sample(1f, true);
		enabled = false;
	}
}
