/*
 * Shows a confirmation dialog with OK and Cancel buttons on top of the simple dialog behaviour.
 * Each shorter Open overload passes null, or Option.None, for its next missing argument. The full
 * overload then takes the layer's current depth, instantiates the prefab centred at that depth,
 * aligns its collider to the same depth and hands every argument to Set. Set lets the base Set
 * configure the message, the OK button and the callbacks, then adds the Cancel handler and label.
 * Clicking Cancel closes the dialog before the cancel callback runs.
 */
using UnityEngine;

public class ConfirmDialog : SimpleDialog
{
	[SerializeField] private UIEventListener m_EventCancel;
	[SerializeField] private UILabel m_LabelCancel;
	/// <summary>
	/// Cancel callback stored by Set; when it is null, Cancel only closes the dialog.
	/// </summary>
	protected System.Action m_CancelButtonDelegate;
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	protected override void Start()
	{
		base.Start();
	}

	protected override void Update()
	{
		base.Update();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

	public static GameObject Open(string message, string layer)
	{
		return Open(message, layer, null);
	}
	
	public static GameObject Open(string message, string layer, System.Action openedDelegate)
	{
		return Open(message, layer, openedDelegate, null);
	}
	
	public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate )
	{
		return Open(message, layer, openedDelegate, closedDelegate, null);
	}
	
	public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, null);
	}
	
	public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, null);
	}
	
	public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, null);
	}
	
	public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate, string okText)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, okText, null);
	}
	
	public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate, string okText, string cancelText)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, okText, cancelText, DialogBase.Option.None);
	}
	
	public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate, string okText, string cancelText, DialogBase.Option opt)
	{
		// The depth is read once and used for both the instance and its collider, so the two stay
		// at the same level.
		int depth = DialogBase.CurrentDepth(layer);
		
		GameObject ret = UIManager.Instantiate("Assets/Resources/Prefabs/System/dialog_confirm.prefab", layer, UIAnchor.Side.Center, null, null, depth);
		
		// A null instance is returned as is, with no Set call, so callers must check the result.
		if( ret != null )
		{
			DialogBase.SetColliderCenterZ( ret, depth );
			ret.GetComponent<ConfirmDialog>().Set(message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, okText, cancelText, opt, layer );
		}
		
		return ret;
	}

	protected void Set(string message, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate, string okText, string cancelText, DialogBase.Option opt, string layer )
	{
		// The base Set has no cancel arguments; the cancel delegate and text are handled below.
		this.Set(message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, okText, opt, layer);
		// The handler is added, not assigned, so each Set call on the same instance attaches one
		// more handler.
		this.m_EventCancel.onClick += this.OnClickCancel;
		this.m_CancelButtonDelegate = cancelButtonDelegate;
		
		// A null cancelText falls back to the localized default label; an empty string is shown as
		// given.
		if(cancelText != null)
		{
			this.m_LabelCancel.text = cancelText;
		}
		else
		{
			this.m_LabelCancel.text = Localization.instance.Get("OTHER_BUTTON_CANCEL");
		}
	}

	protected virtual void OnClickCancel(GameObject go)
	{
		// Clicks are ignored while IsPlaying is true, so neither Close nor the callback runs.
		if( IsPlaying )
			return;
		
		Close();
		
		if( m_CancelButtonDelegate != null )
			m_CancelButtonDelegate();
	}
}
