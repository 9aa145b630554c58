/*
 * Extends the one-button dialog with a title label and loads from the dialog_title prefab. Its
 * Open overloads fill in defaults the same way as SimpleDialog's. They end in an Open that
 * instantiates the prefab and calls this Set. Set first runs SimpleDialog's Set for the message,
 * delegates and OK button, then fills the title.
 */
using System;
using UnityEngine;

public class SimpleTitleDialog : SimpleDialog
{
	[SerializeField]
	private UILabel m_LabelTitle;

	/// <summary>
	/// 起動直後に一回だけ呼ばれる
	/// </summary>
	protected override void Awake()
	{
		// These overrides only pass through to SimpleDialog.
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
	public static GameObject Open(string title, string message, string layer)
	{
		// Every overload takes the title before the message. Both are strings, so swapped
		// arguments still compile.
		return Open(title, message, layer, null);
	}

	/// <summary>
	/// オーバーロード#1
	/// </summary>
	public static GameObject Open(string title, string message, string layer, Action openedDelegate)
	{
		return Open(title, message, layer, openedDelegate, null);
	}

	/// <summary>
	/// オーバーロード#2
	/// </summary>
	public static GameObject Open(string title, string message, string layer, Action openedDelegate, Action closedDelegate)
	{
		return Open(title, message, layer, openedDelegate, closedDelegate, null);
	}

	/// <summary>
	/// オーバーロード#3
	/// </summary>
	public static GameObject Open(string title, string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate)
	{
		return Open(title, message, layer, openedDelegate, closedDelegate, closeButtonDelegate, null);
	}

	/// <summary>
	/// オーバーロード#4
	/// </summary>
	public static GameObject Open(string title, string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate,Action okButtonDelegate)
	{
		return Open(title, message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, null);
	}

	/// <summary>
	/// オーバーロード#5
	/// </summary>
	public static GameObject Open(string title, string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate,Action okButtonDelegate, string okText)
	{
		// Option.None is the default when no option is given.
		return Open(title, message, layer, openedDelegate, closedDelegate, closeButtonDelegate,okButtonDelegate, okText,Option.None);
	}

	/// <summary>
	/// オーバーロード#6
	/// </summary>
	public static GameObject Open(string title, string message, string layer, Action openedDelegate,Action closedDelegate, Action closeButtonDelegate,Action okButtonDelegate, string okText, Option opt)
	{
		int depth = CurrentDepth(layer);
		GameObject obj = UIManager.Instantiate("Assets/Resources/Prefabs/System/dialog_title.prefab", layer, UIAnchor.Side.Center, null, null, depth);

		// On a null result from instantiation nothing is set and null is returned. GetComponent
		// must find SimpleTitleDialog on the prefab.
		if (obj != null)
		{
			SetColliderCenterZ(obj,depth);
			obj.GetComponent<SimpleTitleDialog>().Set(title,message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, okText, opt, layer);
		}
		return obj;
	}

	protected void Set(string title,  string message, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, string okText, Option opt, string layer)
	{
		// The base Set wires the OK click to SimpleDialog.OnClickOk, so OK behaviour is inherited
		// unchanged.
		base.Set(message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, okText, opt, layer);

		if (title != null)
		{
			// A null title shows the localized "OTHER_BUTTON_CONFIRMATION" text instead.
			m_LabelTitle.text = title;
		}
		else
		{
			m_LabelTitle.text = Localization.instance.Get("OTHER_BUTTON_CONFIRMATION");
		}
	}
}
