/*
 * Opens a modal dialog to join a private room, using a prefab with a password field or one
 * without, chosen by needPassword. The same class serves both prefabs, so each use of
 * inputPassword checks it for null.
 */
using UnityEngine;

public class ChatPrivateRoomJoinDialog : ModalDialog
{
	[SerializeField]
	private UILabel dispTitle;

	[SerializeField]
	private UIInput inputPassword;

	[SerializeField]
	private int maxPasswordChars;

	public UIEventListener okEvent;

	public UIEventListener cancelEvent;

	public string Password
	{
		get
		{
			// With the password-free prefab there is no input, and the password reads as an empty
			// string.
			return (!(inputPassword != null)) ? string.Empty : inputPassword.text;
		}
	}

	private new void Awake()
	{
		if (inputPassword != null)
		{
			inputPassword.validator = delegate(string currentText, char nextChar)
			{
				// A character is dropped once the cap is reached or when it is not numeric; a cap
				// of 0 or less means no limit.
				if ((maxPasswordChars > 0 && currentText.Length >= maxPasswordChars) || !char.IsNumber(nextChar))
				{
					nextChar = '\0';
				}
				return nextChar;
			};
		}
	}

	private void Setup(string title)
	{
		dispTitle.text = title;
	}

	public static ChatPrivateRoomJoinDialog Open(string layer, string title, bool needPassword)
	{
		ChatPrivateRoomJoinDialog chatPrivateRoomJoinDialog = null;
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);
		string prefabName = ((!needPassword) ? "chat_private_room_join_free.prefab" : "chat_private_room_join.prefab");
		chatPrivateRoomJoinDialog = UIManager.Instantiate("Assets/Resources/Prefabs/View/" + prefabName, layer, UIAnchor.Side.Center).GetComponent<ChatPrivateRoomJoinDialog>();
		chatPrivateRoomJoinDialog.Setup(title);
		chatPrivateRoomJoinDialog.OpenSelf(groupName, chatPrivateRoomJoinDialog.cancelEvent);
		UIManager.EndGroup();
		return chatPrivateRoomJoinDialog;
	}

	private void OnSubmitPassword()
	{
	}
}
