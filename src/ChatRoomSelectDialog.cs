/*
 * Opens a modal drum picker of chat rooms; after OK the caller reads SelectedValue, which comes
 * straight from the DrumSelectView.
 */
using UnityEngine;

public class ChatRoomSelectDialog : ModalDialog
{
	[SerializeField]
	private DrumSelectView selectView;

	public UIEventListener okEvent;

	public UIEventListener cancelEvent;

	public int SelectedValue
	{
		get
		{
			return selectView.SelectedValue;
		}
	}

	private void Setup(DrumSelectView.IData[] itemList, int start)
	{
		// A null list skips DrumSelectView.Setup, leaving the picker as the prefab built it; start
		// is passed through unchecked.
		if (itemList != null)
		{
			selectView.Setup(itemList, start);
		}
	}

	public static ChatRoomSelectDialog Open(string layer, DrumSelectView.IData[] itemList, int start)
	{
		ChatRoomSelectDialog chatRoomSelectDialog = null;
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);
		chatRoomSelectDialog = UIManager.Instantiate("Assets/Resources/Prefabs/View/chat_room_select.prefab", layer, UIAnchor.Side.Center).GetComponent<ChatRoomSelectDialog>();
		chatRoomSelectDialog.Setup(itemList, start);
		chatRoomSelectDialog.OpenSelf(groupName, chatRoomSelectDialog.cancelEvent);
		UIManager.EndGroup();
		return chatRoomSelectDialog;
	}
}
