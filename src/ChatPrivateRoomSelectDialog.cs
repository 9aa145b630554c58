/*
 * Opens a modal list of private rooms backed by an NGUIScrollPanel, which the caller fills through
 * Restart. The panel hands back ChatPrivateRoomItemView rows as it binds them, and clicking one
 * raises onSelect with that row.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(NGUIScrollPanel))]
public class ChatPrivateRoomSelectDialog : ModalDialog
{
	private NGUIScrollPanel scrollPanel;

	public Action<ChatPrivateRoomItemView> onSelect;

	private new void Awake()
	{
		scrollPanel = GetComponent<NGUIScrollPanel>();
	}

	public static ChatPrivateRoomSelectDialog Open(string layer)
	{
		ChatPrivateRoomSelectDialog chatPrivateRoomSelectDialog = null;
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);
		chatPrivateRoomSelectDialog = UIManager.Instantiate("Assets/Resources/Prefabs/View/chat_private_room_select.prefab", layer, UIAnchor.Side.Center).GetComponent<ChatPrivateRoomSelectDialog>();
		chatPrivateRoomSelectDialog.Setup();
		chatPrivateRoomSelectDialog.OpenSelf(groupName, null);
		UIManager.EndGroup();
		return chatPrivateRoomSelectDialog;
	}

	public void Restart(int count, Action<ChatPrivateRoomItemView> replaceDelegate)
	{
		// A null replaceDelegate keeps whatever bind callback the panel already had.
		if (replaceDelegate != null)
		{
			scrollPanel.ReplaceDelegate = delegate(int prev, int next, GameObject obj)
			{
				ChatPrivateRoomItemView itemView = obj.GetComponent<ChatPrivateRoomItemView>();
				if (itemView != null)
				{
					// The click is bound once per row, so a row handed back again does not stack
					// handlers; onSelect is read at click time.
					if (itemView.Index < 0)
					{
						itemView.actionEvent.onClick = delegate
						{
							if (onSelect != null)
							{
								onSelect(itemView);
							}
						};
					}
					// Index is set before replaceDelegate runs, so the caller can read which item
					// the row now shows.
					itemView.Index = next;
					replaceDelegate(itemView);
				}
			};
		}
		scrollPanel.ClearItem();
		scrollPanel.StartLoad(count);
	}

	private void Setup()
	{
	}
}
