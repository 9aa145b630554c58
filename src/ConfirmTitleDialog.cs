/*
 * Adds a title line to the confirmation dialog by subclassing it and loading the
 * dialog_title_confirm prefab. Its Open overloads take the title before the message and fill
 * missing arguments one at a time with null or Option.None. The full overload gets the layer
 * depth, instantiates the prefab centred at that depth, matches the collider depth and calls the
 * title-aware Set. That Set first runs the parent's Set for the message, buttons, labels and
 * callbacks, then fills the title label.
 */
using UnityEngine;

public class ConfirmTitleDialog : ConfirmDialog
{
	/// <summary>
	/// Title label written by Set on every open, so the prefab has to assign it.
	/// </summary>
	[SerializeField] private UILabel m_LabelTitle;	
	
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

	public static GameObject Open(string title, string message, string layer)
	{
		// The null passed here is the openedDelegate; later overloads supply the remaining
		// defaults the same way.
		return Open(title, message, layer, null);
	}
	
	public static GameObject Open(string title, string message, string layer, System.Action openedDelegate)
	{
		return Open(title, message, layer, openedDelegate, null);
	}
	
	public static GameObject Open(string title, string message, string layer, System.Action openedDelegate, System.Action closedDelegate )
	{
		return Open(title, message, layer, openedDelegate, closedDelegate, null);
	}
	
	public static GameObject Open(string title, string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate)
	{
		return Open(title, message, layer, openedDelegate, closedDelegate, closeButtonDelegate, null);
	}
	
	public static GameObject Open(string title, string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate)
	{
		return Open(title, message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, null);
	}
	
	public static GameObject Open(string title, string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate)
	{
		return Open(title, message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, null);
	}
	
	public static GameObject Open(string title, string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate, string okText)
	{
		return Open(title, message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, okText, null);
	}
	
	public static GameObject Open(string title, string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate, string okText, string cancelText)
	{
		return Open(title, message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, okText, cancelText, DialogBase.Option.None);
	}
	
	public static GameObject Open(string title, string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate, string okText, string cancelText, DialogBase.Option opt)
	{
		// The depth is taken from the layer before instantiation and reused for the collider.
		int depth = DialogBase.CurrentDepth(layer);

		GameObject ret = UIManager.Instantiate("Assets/Resources/Prefabs/System/dialog_title_confirm.prefab", layer, UIAnchor.Side.Center, null, null, depth);
		
		// On a null instance the dialog is not configured and null is returned.
		if( ret != null )
		{
			DialogBase.SetColliderCenterZ( ret, depth );
			// GetComponent looks up ConfirmTitleDialog, so the prefab must carry this component
			// and not only a plain ConfirmDialog.
			ret.GetComponent<ConfirmTitleDialog>().Set(title, message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, okText, cancelText, opt, layer );
		}
		
		return ret;
	}
	
	protected void Set(string title, string message, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate, string okText, string cancelText, DialogBase.Option opt, string layer )
	{
		// The parent Set configures the message, OK, Cancel and all callbacks before the title is
		// filled.
		this.Set(message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, okText, cancelText, opt, layer);
		
		// A null title selects the localized default; other values, including an empty string, are
		// shown directly.
		if(title != null)
		{
			this.m_LabelTitle.text = title;
		}
		else
		{
			this.m_LabelTitle.text = Localization.instance.Get("OTHER_BUTTON_CONFIRMATION");
		}
	}
}
