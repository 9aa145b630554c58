/*
 * Same one-button message dialog as SimpleDialog, but built on DialogBaseL and the dialog_simple_l
 * prefab. The overloads pass null delegates, a null OK text and Option.None forward one step at a
 * time. The last Open instantiates the prefab at the layer's current depth, places the collider
 * and calls Set. Set applies the DialogBaseL setup, hooks the OK button to OnClickOk and picks its
 * label. OnClickOk closes the dialog before calling the stored OK delegate.
 */
using System;
using UnityEngine;

public class SimpleDialogL : DialogBaseL
{
	[SerializeField] private UIEventListener m_EventOk;
	[SerializeField] private UILabel         m_LabelOk;


	protected Action m_OkButtonDelegate;

	/// <summary>
	/// 起動直後に一回だけ呼ばれる
	/// </summary>
	protected override void Awake()
	{
		// The lifecycle overrides do nothing beyond calling the DialogBaseL versions.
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
		GameObject obj = UIManager.Instantiate("Assets/Resources/Prefabs/System/dialog_simple_l.prefab", layer, UIAnchor.Side.Center, null, null, depth);

		// A null result from UIManager.Instantiate skips setup and is returned as is. Otherwise
		// the SimpleDialogL component on the prefab receives all the arguments.
		if (obj != null)
		{
			SetColliderCenterZ(obj,depth);
			obj.GetComponent<SimpleDialogL>().Set(message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, okText, opt, layer);
		}
		return obj;
	}

	protected void Set(string message, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, string okText, Option opt, string layer)
	{
		base.Set(message, openedDelegate, closedDelegate, closeButtonDelegate, opt, layer);

		// Adds OnClickOk to the OK listener's onClick and stores the delegate it will call.
		m_EventOk.onClick += OnClickOk;
		m_OkButtonDelegate = okButtonDelegate;

		// ボタンテキスト
		if (okText != null)
		{
			// Any non-null okText, including an empty one, replaces the default. A null okText
			// uses the localized "OTHER_BUTTON_OK" entry.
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

		// The dialog is closed first and only then does the delegate run. Clicks while IsPlaying
		// is true stop at the check above.
		Close();
		if (m_OkButtonDelegate != null)
		{
			m_OkButtonDelegate();
		}
	}
}
