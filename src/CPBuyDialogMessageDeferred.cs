/*
 * Opens the deferred-message variant of the simple dialog. The two shorter Open overloads fill
 * okText with null and opt with Option.None, and the full overload builds and configures the
 * prefab.
 */
using System;

public class CPBuyDialogMessageDeferred : SimpleDialog
{
	public static UnityEngine.GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, null);
	}

	public static UnityEngine.GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, string okText)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, okText, Option.None);
	}

	public static UnityEngine.GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, string okText, Option opt)
	{
		// The layer's current depth goes both to the instantiation and to SetColliderCenterZ, so
		// the dialog and its collider use the same depth.
		int depth = DialogBase.CurrentDepth(layer);
		
		var obj = UIManager.Instantiate(
			"Assets/Resources/Prefabs/CPBuy/cpbuy_dialog_message_deferred.prefab", layer, UIAnchor.Side.Center, null, null, depth);
		
		// When instantiation fails, Set is skipped and null is returned, so callers should check
		// the result.
		if (null != obj)
		{
			SetColliderCenterZ(obj, depth);
			
			var dlg = obj.GetComponent<CPBuyDialogMessageDeferred>();
			dlg.Set(message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, okText, opt:opt, layer:layer);
		}
		
		return obj;
	}

}
