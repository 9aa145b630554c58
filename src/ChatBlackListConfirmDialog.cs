/*
 * Opens a modal dialog that asks the user to confirm a blacklist action, showing a user name and a
 * message; the caller wires okEvent and cancelEvent itself.
 */
using UnityEngine;

public class ChatBlackListConfirmDialog : ModalDialog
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

	public static ChatBlackListConfirmDialog Open(string layer, string userName, string message)
	{
		ChatBlackListConfirmDialog chatBlackListConfirmDialog = null;
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);
		chatBlackListConfirmDialog = UIManager.Instantiate("Assets/Resources/Prefabs/View/chat_blacklist_confirm.prefab", layer, UIAnchor.Side.Center).GetComponent<ChatBlackListConfirmDialog>();
		chatBlackListConfirmDialog.Setup(userName, message);
		// Instantiation and opening happen between BeginGroup and EndGroup with the same group
		// name, and cancelEvent is handed to OpenSelf together with it.
		chatBlackListConfirmDialog.OpenSelf(groupName, chatBlackListConfirmDialog.cancelEvent);
		UIManager.EndGroup();
		return chatBlackListConfirmDialog;
	}
}
