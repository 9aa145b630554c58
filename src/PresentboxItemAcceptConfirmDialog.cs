/*
 * Shows a centred confirmation for accepting a present, with its name, description and count. Open
 * instantiates the prefab inside a fresh dialog group, fills the labels and hands cancelEvent to
 * OpenSelf; okEvent is left public for the caller to hook.
 */
using UnityEngine;

public class PresentboxItemAcceptConfirmDialog : ModalDialog
{
	public UIEventListener okEvent;

	public UIEventListener cancelEvent;

	[SerializeField]
	private UILabel dispName;

	[SerializeField]
	private UILabel dispDescription;

	[SerializeField]
	private UILabel dispCount;

	public static PresentboxItemAcceptConfirmDialog Open(string layer, string title, string description, int count)
	{
		PresentboxItemAcceptConfirmDialog presentboxItemAcceptConfirmDialog = null;
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);
		presentboxItemAcceptConfirmDialog = UIManager.Instantiate("Assets/Resources/Prefabs/Inventory/Presentbox/item_accept_confirm.prefab", layer, UIAnchor.Side.Center).GetComponent<PresentboxItemAcceptConfirmDialog>();
		presentboxItemAcceptConfirmDialog.Setup(title, description, count);
		presentboxItemAcceptConfirmDialog.OpenSelf(groupName, presentboxItemAcceptConfirmDialog.cancelEvent);
		UIManager.EndGroup();
		return presentboxItemAcceptConfirmDialog;
	}

	private void Setup(string title, string description, int count)
	{
		dispName.text = title;
		dispDescription.text = description;
		// The count is prefixed with a multiplication sign, so 3 shows as "×3".
		dispCount.text = $"×{count}";
	}
}
