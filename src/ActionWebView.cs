using System;
using UnityEngine;

/// <summary>
/// Base of the web-page panels. On Start it takes m_URL (or, when that is empty, the address
/// WebViewURLDef gives for m_URLKey) and opens it in the device's web view; the close button
/// closes it and calls ButtonCloseDelegate. There is no web view on this build, so opening and
/// closing only say in the log what would be shown.
/// </summary>
public class ActionWebView : MonoBehaviour
{
	/// <summary>
	/// 表示するURL.
	/// </summary>
	[SerializeField]
	protected string m_URL;

	/// <summary>
	/// URLのキー (WebViewURLDef.GetURLForKey).
	/// </summary>
	[SerializeField]
	protected string m_URLKey;

	/// <summary>
	/// Whether the web view follows the screen fade colour.
	/// </summary>
	[SerializeField]
	protected bool m_ApplyFadeColor = true;

	/// <summary>
	/// 閉じるボタン.
	/// </summary>
	[SerializeField]
	protected UIEventListener m_CloseButton;

	/// <summary>
	/// 閉じるボタンが押された.
	/// </summary>
	public Action ButtonCloseDelegate;

	/// <summary>
	/// Called when the page asks for a scene change, with the change to run.
	/// </summary>
	public Action<Action> ChangeSceneDelegate;

	/// <summary>
	/// 表示中か.
	/// </summary>
	private bool m_Opened;

	public UIEventListener EventCloseButton
	{
		get { return m_CloseButton; }
	}

	protected virtual void Start()
	{
		if (string.IsNullOrEmpty(m_URL))
		{
			m_URL = WebViewURLDef.GetURLForKey(m_URLKey);
		}
		if (m_CloseButton != null)
		{
			m_CloseButton.onClick += OnClickClose;
		}
		OpenWebView();
	}

	protected virtual void Update()
	{
	}

	protected virtual void OnDestroy()
	{
		CloseWebView();
	}

	private void OpenWebView()
	{
		m_Opened = true;
		Debug.Log("ActionWebView: no web view on this device; would open " + m_URL);
	}

	private void CloseWebView()
	{
		if (m_Opened)
		{
			m_Opened = false;
			Debug.Log("ActionWebView: would close " + m_URL);
		}
	}

	private void OnClickClose(GameObject go)
	{
		CloseWebView();
		if (ButtonCloseDelegate != null)
		{
			ButtonCloseDelegate();
		}
	}

	/// <summary>
	/// Sent to every UI object before a reboot dialog: closes the web view, which would cover it.
	/// </summary>
	private void SendMessageCloseWebviewObject()
	{
		CloseWebView();
	}
}
