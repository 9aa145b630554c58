/*
 * Opens a modal dialog confirming a report of a chat message, showing sender and text; the caller
 * wires okEvent and cancelEvent.
 */
using UnityEngine;

public class ChatReportConfirmDialog : ModalDialog
{
	[SerializeField]
	private UILabel userName;

	[SerializeField]
	private UILabel message;

	public UIEventListener okEvent;

	public UIEventListener cancelEvent;

	private void Setup(string userName, string message)
	{
		this.userName.text = userName;
		this.message.text = message;
	}

	public static ChatReportConfirmDialog Open(string layer, string userName, string message)
	{
		ChatReportConfirmDialog chatReportConfirmDialog = null;
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);
		chatReportConfirmDialog = UIManager.Instantiate("Assets/Resources/Prefabs/View/chat_report_confirm.prefab", layer, UIAnchor.Side.Center).GetComponent<ChatReportConfirmDialog>();
		chatReportConfirmDialog.Setup(userName, message);
		// cancelEvent goes to OpenSelf with the group name, inside the BeginGroup/EndGroup pair
		// that also wraps the instantiation.
		chatReportConfirmDialog.OpenSelf(groupName, chatReportConfirmDialog.cancelEvent);
		UIManager.EndGroup();
		return chatReportConfirmDialog;
	}
}
