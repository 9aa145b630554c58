/*
 * Shows a one-button message dialog from the dialog_simple prefab. Each Open overload supplies one
 * more default, null delegates, then a null OK text, then Option.None, down to the last. The last
 * overload instantiates the prefab at the layer's current depth, sets the collider depth and calls
 * Set. Set runs the DialogBase setup, wires the OK button and chooses its label. A click then
 * closes the dialog and calls the OK delegate.
 */
using System;
using UnityEngine;

public class SimpleDialog : DialogBase
{
	[SerializeField] private UIEventListener m_EventOk;
	[SerializeField] private UILabel         m_LabelOk;

	protected Action m_OkButtonDelegate;

	/// <summary>
	/// 起動直後に一回だけ呼ばれる
	/// </summary>
	protected override void Awake()
	{
		// The lifecycle overrides only forward to DialogBase and give subclasses such as
		// SimpleTitleDialog a place to extend.
		base.Awake();
	}
	
	/// <summary>
	/// Awake の次に一回だけ呼ばれる
	/// </summary>
	protected override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// 毎フレーム呼ばれる
	/// </summary>
	protected override void Update()
	{
		base.Update();
	}

	/// <summary>
	/// 削除直前、一回だけ呼ばれる
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

	/// <summary>
	/// オーバーロード#0
	/// </summary>
	public static GameObject Open(string message, string layer)
	{
		return Open(message, layer, null);
	}

	/// <summary>
	/// オーバーロード#1
	/// </summary>
	public static GameObject Open(string message, string layer, Action openedDelegate)
	{
		return Open(message, layer, openedDelegate, null);
	}

	/// <summary>
	/// オーバーロード#2
	/// </summary>
	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate)
	{
		return Open(message, layer, openedDelegate, closedDelegate, null);
	}

	/// <summary>
	/// オーバーロード#3
	/// </summary>
	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, null);
	}

	/// <summary>
	/// オーバーロード#4
	/// </summary>
	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, null);
	}

	/// <summary>
	/// オーバーロード#5
	/// </summary>
	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate,Action okButtonDelegate, string okText)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate,okButtonDelegate, okText, Option.None);
	}

	/// <summary>
	/// オーバーロード#6
	/// </summary>
	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate,Action okButtonDelegate, string okText, Option opt)
	{
		int depth = CurrentDepth(layer);
		GameObject obj = UIManager.Instantiate("Assets/Resources/Prefabs/System/dialog_simple.prefab", layer, UIAnchor.Side.Center, null, null, depth);

		// Returns the instantiated object, or null when instantiation fails, in which case no
		// setup runs. The prefab must carry a SimpleDialog component for Set to be reached.
		if (obj != null)
		{
			SetColliderCenterZ(obj,depth);
			obj.GetComponent<SimpleDialog>().Set(message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, okText, opt, layer);
		}
		return obj;
	}

	protected void Set(string message, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, string okText, Option opt, string layer)
	{
		base.Set(message, openedDelegate, closedDelegate, closeButtonDelegate, opt, layer);

		// The listener on the OK button routes clicks to OnClickOk, and the stored delegate is
		// what that handler calls.
		m_EventOk.onClick += OnClickOk;
		m_OkButtonDelegate = okButtonDelegate;

		// ボタンテキスト
		if (okText != null)
		{
			// A null okText falls back to the localized "OTHER_BUTTON_OK" string. An empty string
			// is shown as given.
			m_LabelOk.text = okText;
		}
		else
		{
			m_LabelOk.text = Localization.instance.Get("OTHER_BUTTON_OK");
		}
	}

	protected virtual void OnClickOk(GameObject go)
	{
		// アニメーション中は処理しない
		if (IsPlaying) return;

		// Close runs before the OK delegate, so the delegate is called after the close has been
		// requested.
		Close();
		if (m_OkButtonDelegate != null)
		{
			m_OkButtonDelegate();
		}
	}
}
