/*
 * Keeps a close callback. When Close is called, it blocks input, fades this object to transparent
 * over one second, and runs the callback once NGUI reports the fade finished.
 */
using UnityEngine;
using System;

public class ActionEarnEffectBg : MonoBehaviour
{
	public UIEventListener m_EventListener;
	private Action m_ClosedAction;

	public UIEventListener EventListener {
		get{ return m_EventListener; }
		set{ m_EventListener = value; }
	}

	void OnDestroy(){
		m_EventListener = null;
	}

	public void Initialize(Action closedAction)
	{
		m_ClosedAction = closedAction;
	}

	public void Close()
	{
		SystemFunction.DisableEvents(gameObject);
		TweenAlpha alpha = TweenAlpha.Begin(gameObject, 1f, 0f);
		alpha.eventReceiver = gameObject;
		alpha.callWhenFinished = "closed";
	}

	void closed()
	{
		if (m_ClosedAction != null) {
			m_ClosedAction();
		}
	}
}
