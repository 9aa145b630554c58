/*
 * Opens an event web page in a panel whose close button stays unclickable for a set time. Create
 * builds the panel inside a UI group, and closing runs the caller's callback and then clears that
 * group. Update counts the timer down each frame and turns the button's collider back on when it
 * reaches zero.
 */
using System;
using UnityEngine;

public class EventWebView : ActionWebView
{
	private float m_DisableTimer;

	protected override void Update()
	{
		base.Update();
		// The countdown only runs while the collider is off, so the timer is idle once the button
		// is enabled.
		if (!base.EventCloseButton.collider.enabled)
		{
			m_DisableTimer -= Time.deltaTime;
			if (m_DisableTimer <= 0f)
			{
				base.EventCloseButton.collider.enabled = true;
			}
		}
	}

	public static void Create(string url, string layer, float disable_time, Action close_dlgt)
	{
		Create(url, layer, disable_time, apply_fade_color: true, close_dlgt);
	}

	public static void Create(string url, string layer, float disable_time, bool apply_fade_color, Action close_dlgt)
	{
		UIManager.BeginGroup("event_webview");
		EventWebView componentInChildren = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Event/WebView/webview_event.prefab", layer).GetComponentInChildren<EventWebView>();
		componentInChildren.SetUrl(url);
		componentInChildren.SetApplyFadeColor(apply_fade_color);
		componentInChildren.ButtonCloseDelegate += delegate
		{
			if (close_dlgt != null)
			{
				close_dlgt();
			}
			UIManager.ClearGroup("event_webview");
		};
		componentInChildren.DisableCloseButton(disable_time);
		UIManager.EndGroup();
	}

	public void SetUrl(string url)
	{
		m_URL = url;
	}

	public void SetApplyFadeColor(bool apply_fade_color)
	{
		m_ApplyFadeColor = apply_fade_color;
	}

	public void DisableCloseButton(float disable_time)
	{
		m_DisableTimer = disable_time;
	}

	private void SetCloseButtonEvent()
	{
	}
}
