/*
 * Builds the variant of the confirmation dialog that loads the dialog_confirm_l prefab and derives
 * from SimpleDialogL instead of SimpleDialog. Each shorter Open overload appends one default, null
 * or Option.None, and calls the next. The chain ends in the overload that reads the layer's
 * current depth, instantiates the centred prefab there, sets the collider depth to match and
 * passes everything to Set. Set delegates the message, OK button and callbacks to the inherited
 * Set and adds the Cancel button. Cancel closes the dialog before its callback runs.
 */
using UnityEngine;

public class ConfirmDialogL : SimpleDialogL
{
	[SerializeField] private UIEventListener m_EventCancel;
	[SerializeField] private UILabel m_LabelCancel;
	/// <summary>
	/// Callback run after Cancel closes the dialog; it stays null when no cancel delegate is given.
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
		// The same depth feeds both instantiation and SetColliderCenterZ, keeping the collider at
		// the panel's level.
		int depth = DialogBase.CurrentDepth(layer);

		GameObject ret = UIManager.Instantiate("Assets/Resources/Prefabs/System/dialog_confirm_l.prefab", layer, UIAnchor.Side.Center, null, null, depth);
		
		// When instantiation gives null, Set is skipped and null reaches the caller.
		if( ret != null )
		{
			DialogBase.SetColliderCenterZ( ret, depth );
			ret.GetComponent<ConfirmDialogL>().Set(message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, okText, cancelText, opt, layer );
		}
		
		return ret;
	}

	protected void Set(string message, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate, string okText, string cancelText, DialogBase.Option opt, string layer )
	{
		// The inherited Set receives everything except the cancel delegate and text.
		this.Set(message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, okText, opt, layer);
		// Registered with +=, so repeated Set calls on one instance stack Cancel handlers.
		this.m_EventCancel.onClick += this.OnClickCancel;
		this.m_CancelButtonDelegate = cancelButtonDelegate;
		
		// Only null selects the localized default; any other string, empty included, is used as
		// is.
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
		// Nothing happens while IsPlaying is true: the dialog stays open and the callback is not
		// called.
		if( IsPlaying )
			return;
		
		// Close is requested before the cancel callback runs.
		Close();
		
		if( m_CancelButtonDelegate != null )
			m_CancelButtonDelegate();
	}
}
