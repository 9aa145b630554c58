/*
 * A confirmation dialog with an operator portrait and both OK and cancel buttons, built on
 * OperatorDialog. Every Open overload funnels into the last one, with null filled in for an
 * omitted cancel delegate, texts or title. That overload instantiates the prefab at the layer's
 * current dialog depth and calls Set, which configures the shared parts through the base class and
 * then the cancel button.
 */
using UnityEngine;
using System;

public class OperatorConfirm : OperatorDialog 
{
	[SerializeField] private UIEventListener m_EventCancel;
	[SerializeField] private UILabel m_LabelCancel;
	
	/// <summary>
	/// Cancel callback that OnClickCancel runs after Close; it may be null.
	/// </summary>
	protected Action m_CancelButtonDelegate 	= null;
	
	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, int id)
	{
		return Open( message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, id, null );
	}

	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, int id, string title)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, id, title, null);
	}

	/// <summary>
	/// This overload gives no cancel delegate, so cancel only closes the dialog.
	/// </summary>
	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, int id, string title, string okText)
	{
		return Open( message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, null, id, title, okText, null, DialogBase.Option.None );
	}

	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, Action cancelButtonDelegate, int id, string title)
	{
		return Open( message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, id, title, null, null, DialogBase.Option.None );
	}

	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, Action cancelButtonDelegate, int id, string title, string okText, string cancelText, DialogBase.Option opt )
	{
		// The layer's current depth is used both to instantiate the dialog and to set its collider
		// z.
		int currentDepth	= DialogBase.CurrentDepth( layer );
		GameObject obj		= UIManager.Instantiate("Assets/Resources/Prefabs/Common/dialog_operator_confirm.prefab", layer, UIAnchor.Side.Center, null, null, currentDepth);

		// If instantiation fails, null is returned and nothing is wired.
		if(obj != null)
		{
			DialogBase.SetColliderCenterZ( obj, currentDepth );
			obj.GetComponent<OperatorConfirm>().Set(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, id, title, okText, cancelText, opt);
		}
		
		return obj;
	}

	protected void Set(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, Action cancelButtonDelegate, int id, string title, string okText, string cancelText, DialogBase.Option opt)
	{
		Set( message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, id, title, okText, opt, layer );
		
		// Subscribed with +=, so it adds to any handlers the listener already has.
		m_EventCancel.onClick		+= OnClickCancel;
		m_CancelButtonDelegate		=  cancelButtonDelegate;
		
		// A null cancel text falls back to the localized OTHER_BUTTON_CANCEL label; an empty
		// string is shown as given.
		if( cancelText != null ) {
			m_LabelCancel.text		= cancelText;
		} else {
			m_LabelCancel.text		= Localization.instance.Get("OTHER_BUTTON_CANCEL");
		}
	}
	protected virtual void OnClickCancel(GameObject go)
	{
		// Clicks are ignored while IsPlaying is true. Otherwise the dialog starts closing before
		// the cancel callback runs.
		if( IsPlaying ) {
			return;
		}
		Close();
		if( m_CancelButtonDelegate != null ) {
			m_CancelButtonDelegate.Invoke();
		}
	}
}
