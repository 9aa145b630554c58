/*
 * Extends a chat text line with a sender label and a set of colliders, keeping the sender label in
 * step with the message for colour, outline and copying.
 */
using UnityEngine;

public class ChatTextItem : TextItem
{
	[SerializeField]
	private UILabel userName;

	[SerializeField]
	private Collider[] colliders;

	public string UserName
	{
		get
		{
			return userName.text;
		}
		set
		{
			userName.text = value;
		}
	}

	public bool Outline
	{
		get
		{
			// Only the user-name label is read, so an outline set on the message label alone does
			// not count.
			return userName.effectStyle == UILabel.Effect.Outline;
		}
		set
		{
			if (value)
			{
				userName.effectStyle = UILabel.Effect.Outline;
				userName.effectColor = Color.white;
				message.effectStyle = UILabel.Effect.Outline;
				message.effectColor = Color.white;
			}
			else
			{
				// Turning outline off changes only the style; effectColor stays white.
				userName.effectStyle = UILabel.Effect.None;
				message.effectStyle = UILabel.Effect.None;
			}
		}
	}

	public bool IsEnableCollider
	{
		get
		{
			// Reports the first collider alone; false when there are none.
			return colliders != null && colliders.Length > 0 && colliders[0].enabled;
		}
		set
		{
			if (colliders != null)
			{
				for (int i = 0; i < colliders.Length; i++)
				{
					colliders[i].enabled = value;
				}
			}
		}
	}

	public override Color TextColor
	{
		get
		{
			return base.TextColor;
		}
		set
		{
			base.TextColor = value;
			userName.color = value;
		}
	}

	public override void Duplicate(TextItem srcItem)
	{
		base.Duplicate(srcItem);
		ChatTextItem chatTextItem = srcItem as ChatTextItem;
		// A source that is a plain TextItem copies only the base fields; user name and outline
		// stay as they were.
		if (chatTextItem != null)
		{
			DuplicateSelf(chatTextItem);
		}
	}

	public void Duplicate(ChatTextItem srcItem)
	{
		base.Duplicate(srcItem);
		DuplicateSelf(srcItem);
	}

	private void DuplicateSelf(ChatTextItem srcItem)
	{
		UserName = srcItem.UserName;
		Outline = srcItem.Outline;
	}
}
