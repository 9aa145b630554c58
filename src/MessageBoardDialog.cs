/*
 * Opens a modal dialog showing one message. The dialog is built from a prefab inside a fresh
 * dialog group, so closing it clears everything it created.
 */
using UnityEngine;

public class MessageBoardDialog : ModalDialog {
	[SerializeField]
	private UILabel dispMessage;

	public string Message {
		// Reads and writes reach the label only when it is assigned; otherwise the getter returns
		// null.
		get { return dispMessage != null ? dispMessage.text : null; }
		set {
			if( dispMessage != null ) {
				dispMessage.text = value;
			}
		}
	}

	public static MessageBoardDialog Open( string layer, string message ) {
		MessageBoardDialog dialog = null;
		string group = GetGroupName();

		UIManager.BeginGroup( group );
		{
			GameObject root = UIManager.Instantiate( "Assets/Resources/Prefabs/View/message_board.prefab", layer );
			dialog = root.GetComponent<MessageBoardDialog>();
			dialog.Setup( message );
			dialog.OpenSelf( group );
		}
		UIManager.EndGroup();

		return dialog;
	}

	private void Setup( string message ) {
		Message = message;
	}
}
