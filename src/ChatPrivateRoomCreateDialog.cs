/*
 * Opens a modal form for creating a private room, prefilled with a title; the caller reads Title
 * and Password back when its OK listener fires. Awake installs validators that cap both fields and
 * allow only numeric password characters.
 */
using UnityEngine;

public class ChatPrivateRoomCreateDialog : ModalDialog
{
	[SerializeField]
	private UIInput inputTitle;

	[SerializeField]
	private int maxTitleChars;

	[SerializeField]
	private UIInput inputPassword;

	[SerializeField]
	private int maxPasswordChars;

	public UIEventListener okEvent;

	public UIEventListener cancelEvent;

	public string Title
	{
		get
		{
			return inputTitle.text;
		}
	}

	public string Password
	{
		get
		{
			return inputPassword.text;
		}
	}

	private new void Awake()
	{
		inputTitle.validator = delegate(string currentText, char nextChar)
		{
			// Returning '\0' makes NGUI drop the typed character; a maxTitleChars of 0 or less
			// means no length cap.
			if (maxTitleChars > 0 && currentText.Length >= maxTitleChars)
			{
				nextChar = '\0';
			}
			return nextChar;
		};
		inputPassword.validator = delegate(string currentText, char nextChar)
		{
			// char.IsNumber accepts any Unicode numeric character, not only 0-9; with a cap of 4,
			// '1234' takes no fifth digit, and 'a' is refused at any length.
			if ((maxPasswordChars > 0 && currentText.Length >= maxPasswordChars) || !char.IsNumber(nextChar))
			{
				nextChar = '\0';
			}
			return nextChar;
		};
	}

	private void Setup(string title)
	{
		inputTitle.text = title;
	}

	public static ChatPrivateRoomCreateDialog Open(string layer, string title)
	{
		ChatPrivateRoomCreateDialog chatPrivateRoomCreateDialog = null;
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);
		chatPrivateRoomCreateDialog = UIManager.Instantiate("Assets/Resources/Prefabs/View/chat_private_room_create.prefab", layer, UIAnchor.Side.Center).GetComponent<ChatPrivateRoomCreateDialog>();
		chatPrivateRoomCreateDialog.Setup(title);
		chatPrivateRoomCreateDialog.OpenSelf(groupName, chatPrivateRoomCreateDialog.cancelEvent);
		UIManager.EndGroup();
		return chatPrivateRoomCreateDialog;
	}

	private void OnSubmitTitle()
	{
	}

	private void OnSubmitPassword()
	{
	}
}
