/*
 * Opens a modal dialog showing one chat message and its sender, with report, blacklist and friend
 * listeners left for the caller to hook up.
 */
using UnityEngine;

public class ChatMessageDetailDialog : ModalDialog
{
	[SerializeField]
	private UILabel userName;

	[SerializeField]
	private UILabel message;

	public UIEventListener reportEvent;

	public UIEventListener blackListEvent;

	public UIEventListener friendEvent;

	private void Setup(string userName, string message)
	{
		this.userName.text = userName;
		this.message.text = message;
	}

	public static ChatMessageDetailDialog Open(string layer, string userName, string message)
	{
		ChatMessageDetailDialog chatMessageDetailDialog = null;
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);
		chatMessageDetailDialog = UIManager.Instantiate("Assets/Resources/Prefabs/View/chat_message_detail.prefab", layer, UIAnchor.Side.Center).GetComponent<ChatMessageDetailDialog>();
		chatMessageDetailDialog.Setup(userName, message);
		// Unlike the confirm dialogs, no cancel listener is passed to OpenSelf, and the class
		// declares none.
		chatMessageDetailDialog.OpenSelf(groupName, null);
		UIManager.EndGroup();
		return chatMessageDetailDialog;
	}
}
