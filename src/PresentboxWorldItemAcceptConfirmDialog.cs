/*
 * Opens the world item accept confirmation by reusing the sell confirm dialog base with the given
 * message and a count of 1, and makes OK call DisableEvents(true).
 */
using UnityEngine;

public class PresentboxWorldItemAcceptConfirmDialog : WarehouseItemSellConfirmDialog
{
	public static PresentboxWorldItemAcceptConfirmDialog Open(string layer, string message)
	{
		PresentboxWorldItemAcceptConfirmDialog result = null;
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);
		result = (UIManager.Instantiate("Assets/Resources/Prefabs/Inventory/Presentbox/world_item_accept_confirm.prefab", layer).GetComponent<PresentboxWorldItemAcceptConfirmDialog>() as PresentboxWorldItemAcceptConfirmDialog);
		result.Setup(message, 1);
		result.OpenSelf(groupName, result.cancelEvent);
		// Assigning rather than adding replaces any click handler already on okEvent.
		result.okEvent.onClick = delegate
		{
			result.DisableEvents(tf: true);
		};
		UIManager.EndGroup();
		return result;
	}
}
