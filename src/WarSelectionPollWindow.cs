/*
 * Shows a poll confirmation dialog. Create instantiates the prefab, centred on a UI layer, and
 * fills its textures and labels through Set. Awake hooks the window's close, opened and closed
 * callbacks. OK and Cancel get their handlers only after the window reports it has opened.
 * m_Window also serves as a one-shot guard: each button handler nulls it, so any later click does
 * nothing.
 */
using UnityEngine;
using System;

public class WarSelectionPollWindow : MonoBehaviour
{
	[SerializeField] private WindowBase m_Window = null;

	[SerializeField] private UITexture m_TextureArea = null;
	[SerializeField] private UITexture m_TextureNation = null;
	[SerializeField] private UILabel m_LabelTitle = null;
	[SerializeField] private UILabel m_LabelMessage = null;

	[SerializeField] private UIEventListener m_EventOk = null;
	[SerializeField] private UIEventListener m_EventCancel = null;

	// ================================================================

	///////////////////////////////////////////////////////////////////
	#region MonoBehaviour

	private void Awake() {
		// Hooked in Awake so the callbacks exist before Create fills the window.
		m_Window.CloseButtonDelegate = this.OnClickClose;
		m_Window.OpenedDelegate = this.OpenedWindow;
		m_Window.ClosedDelegate = this.ClosedWindow;

	}

	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	private void OnDestroy() {
		// Drops the inspector references when the object is destroyed.
		m_Window = null;
		m_TextureArea = null;
		m_TextureNation = null;
		m_LabelTitle = null;
		m_LabelMessage = null;
		m_EventOk = null;
		m_EventCancel = null;
	}

	#endregion // MonoBehaviour

	///////////////////////////////////////////////////////////////////
	#region Public


	// Create Window
	public static WarSelectionPollWindow Create(int area, int nation, string layer = "ui_fore", int depth = 0)
	{
		string path = "Assets/Resources/Prefabs/WarSelection/Dialogs/poll_window.prefab";
		// Null parent and name arguments, with the caller's layer and depth. The default layer is
		// "ui_fore".
		var go = UIManager.Instantiate(path, layer, UIAnchor.Side.Center, null, null, depth);
		var script = go.GetComponent<WarSelectionPollWindow>();
		script.Set(area, nation);
		return script;
	}

	#endregion // Public

	///////////////////////////////////////////////////////////////////
	#region Private / Protected

	private void Set(int area, int nation)
	{
		TextureLoader.Set(m_TextureArea, TextureUtil.Path.WAR_AREA, "img_area_heliopolis.png");
		TextureLoader.Set(m_TextureNation, TextureUtil.Path.NATION_ICON, "em_ic_900001020.png");
		m_LabelTitle.text = "エリア名";
		// Fills the [NAME_01] and [NAME_02] tokens of the localized message.
		m_LabelMessage.text = Localization.Localize ("WAR_SELECT_POLL_MESSAGE").Replace ("[NAME_01]", "エリア名").Replace ("[NAME_02]", "勢力名");
	}

	/// <summary>
	/// 閉じるボタンが押された
	/// </summary>
	protected virtual void OnClickClose(GameObject go)
	{
		if(m_Window == null)
		{
			return;
		}
		m_Window = null;
		// Unlike OK, Close and Cancel also disable this object's input events. Close clears the
		// guard without calling Close itself.
		SystemFunction.DisableEvents(gameObject);
	}

	/// <summary>
	/// ウィンドウが開いた
	/// </summary>
	protected virtual void OpenedWindow(WindowBase win)
	{
		// Attaching these only after opening keeps OK and Cancel inert during the open transition.
		m_EventOk.onClick = this.OnClickOk;
		m_EventCancel.onClick = this.OnClickCancel;
	}

	/// <summary>
	/// ウィンドウが閉じた
	/// </summary>
	protected virtual void ClosedWindow(WindowBase win)
	{
	}

	/// <summary>
	/// OKボタンが押された
	/// </summary>
	protected virtual void OnClickOk(GameObject go)
	{
		if(m_Window == null)
		{
			return;
		}
		// Closes before clearing the reference, so any further click returns early.
		m_Window.Close();
		m_Window = null;
	}

	/// <summary>
	/// CANCELボタンが押された
	/// </summary>
	protected virtual void OnClickCancel(GameObject go)
	{
		if(m_Window == null)
		{
			return;
		}
		m_Window.Close();
		m_Window = null;
		SystemFunction.DisableEvents(gameObject);
	}

	#endregion // Private / Protected
}
