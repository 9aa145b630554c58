/*
 * Shows a list of localization keys one at a time on a label, each fading in, holding and fading
 * out. Setup stores the keys and two callbacks and restarts from the first key. ProcessTextInit
 * advances the index and reports each one; after that, the tweens' onFinished handlers pick the
 * next step while WaitTextTween idles. A tap on the wall skips to the next key. After the last
 * key, setting IsEnd calls EndDelegate with the number of keys shown.
 */
using UnityEngine;
using System;

public class PrologueMessage : MonoBehaviour
{
	public UILabel m_LabelMessage;
	public UIEventListener m_EventListener_Wall;

	/// <summary>
	/// Total time per message, with m_Fade spent at each end; the defaults give a 0.5 fade in, a
	/// 4.0 hold and a 0.5 fade out.
	/// </summary>
	public float m_Duration = 5.0f;
	public float m_Fade = 0.5f;

	public bool IsEnd
	{
		get { return m_IsEnd; }
		// Only setting true calls EndDelegate; Setup and Init set false, which fires nothing.
		set
		{
			m_IsEnd = value;

			if(m_IsEnd)
			{
				if(EndDelegate != null)
                {
					EndDelegate(m_MessageIter);
				}
			}
		}
	}

	public Action<int> ProcessDelegate { get; set; }
	public Action<int> EndDelegate { get; set; }
	private string[] m_MessageKeys;
	private int m_MessageIter;
	private bool m_IsEnd;


	private Procedure m_Proc = new Procedure();
	private TweenAlpha m_TweenText;

	void Start()
	{
		m_Proc.Func = Init;
	}
	
	void Update()
	{
		m_Proc.Execute();
	}

	public void Setup(string[] messageKeys, Action<int> processDelegate, Action<int> endDelegate)
	{
		m_MessageKeys = messageKeys;
		m_MessageIter = 0;
		IsEnd = false;
		ProcessDelegate = processDelegate;
		EndDelegate = endDelegate;

		m_Proc.Func = Init;
	}

	void Init()
	{
		IsEnd = false;

		m_Proc.Func = ProcessTextInit;
	}

	void ProcessTextInit()
	{
		// A null key array is treated as empty and ends at once.
		if(m_MessageKeys != null && m_MessageIter < m_MessageKeys.Length)
		{
			m_LabelMessage.text = Localization.instance.Get(m_MessageKeys[m_MessageIter]);
			m_LabelMessage.alpha = 0.0f;


			if(ProcessDelegate != null)
            {
				// Called with the index before it is incremented, so the first message reports 0.
				ProcessDelegate(m_MessageIter);
			}
			m_MessageIter++;

			// Clearing the running tween's onFinished keeps its completion from switching the step
			// after the skip has already moved on.
			m_EventListener_Wall.onClick = delegate(GameObject go) {
				if(m_TweenText != null)
				{
					m_TweenText.onFinished = null;
				}
				m_Proc.Func = ProcessTextInit;
			};

			m_Proc.Func = ProcessTextFadeIn; 
		}
		else
		{
			// Removing the tap handler stops a late tap from restarting an ended sequence.
			m_EventListener_Wall.onClick = null;
			IsEnd = true;
			m_Proc.Func = null;
		}
	}

	void ProcessTextFadeIn()
	{
		m_TweenText = TweenAlpha.Begin(m_LabelMessage.gameObject, m_Fade, 1.0f);

		m_TweenText.onFinished = delegate(UITweener tween) {
			m_Proc.Func = ProcessTextKeep;
		};
		m_Proc.Func = WaitTextTween;
	}

	void ProcessTextKeep()
	{
		// Tweens alpha to 1 while it is already 1, which serves only as a timed hold of m_Duration
		// minus both fades.
		m_TweenText = TweenAlpha.Begin(m_LabelMessage.gameObject, m_Duration - (m_Fade * 2.0f), 1.0f);
		m_TweenText.onFinished = delegate(UITweener tween) {
			m_Proc.Func = ProcessTextFadeOut;
		};
		m_Proc.Func = WaitTextTween;
	}

	void ProcessTextFadeOut()
	{
		m_TweenText = TweenAlpha.Begin(m_LabelMessage.gameObject, m_Fade, 0.0f);
		m_TweenText.onFinished = delegate(UITweener tween) {
			m_Proc.Func = ProcessTextInit;
		};
		m_Proc.Func = WaitTextTween;
	}

	void WaitTextTween()
	{
	}
}
