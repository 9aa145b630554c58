/*
 * Shows one row of a private-room list: channel, title, count, an optional status badge and a lock
 * icon, tinted by one of three skins. ChatPrivateRoomSelectDialog binds each row's click once and
 * then refreshes it through UpdateInfo.
 */
using System;
using UnityEngine;

public class ChatPrivateRoomItemView : MonoBehaviour
{
	public enum Skin
	{
		Purple = 0,
		Blue = 1,
		Green = 2,
		// The room list's names: a room still to be created, and a room to enter. The source
		// names no colour for them, so they take the two skins other than the own-channel purple.
		Yellow = Green,
		Standard = Blue,
	}

	[SerializeField]
	private UILabel dispChannel;

	[SerializeField]
	private UILabel dispTitle;

	[SerializeField]
	private UILabel dispNum;

	[SerializeField]
	private UILabel dispStatus;

	[SerializeField]
	private UISprite statusButton;

	[SerializeField]
	private GameObject statusObject;

	[SerializeField]
	private UISprite lockIcon;

	/// <summary>
	/// Every widget in this array takes the skin colour in SetSkin.
	/// </summary>
	[SerializeField]
	private UIWidget[] skinWidgets;

	public UIEventListener actionEvent;

	public static readonly Color Purple = new Color(0.57f, 0.44f, 0.78f);

	public static readonly Color Green = new Color(0.31f, 0.44f, 0.45f);

	public static readonly Color Blue = new Color(0.33f, 0.46f, 0.71f);

	public static readonly Color statBlue = new Color(0.78f, 0.83f, 0.95f);

	public static readonly Color statGreen = new Color(0.8f, 0.87f, 0.79f);

	public int Index { get; set; }

	private void Awake()
	{
		// -1 marks a row never bound; ChatPrivateRoomSelectDialog attaches the click handler only
		// while Index is negative, then sets it to the item index.
		Index = -1;
	}

	public void UpdateInfo(string channel, string title, string status, string num, bool isLock, Skin skin)
	{
		dispChannel.text = channel;
		dispTitle.text = title;
		if (string.IsNullOrEmpty(status))
		{
			statusObject.SetActive(false);
			dispStatus.text = string.Empty;
		}
		else
		{
			statusObject.SetActive(true);
			dispStatus.text = status;
		}
		dispNum.text = num;
		lockIcon.enabled = isLock;
		switch (skin)
		{
		// Because Yellow and Standard share values with Green and Blue, these cases cover every
		// named skin. Purple leaves dispStatus.color as it was, so a reused row keeps its last
		// Blue or Green status colour.
		case Skin.Purple:
			SetSkin(Purple, "btn_s_purple");
			break;
		case Skin.Blue:
			SetSkin(Blue, statBlue, "btn_s_blue");
			break;
		case Skin.Green:
			SetSkin(Green, statGreen, "btn_s_green");
			break;
		}
	}

	private void SetSkin(Color color, string spriteName)
	{
		for (int i = 0; i < skinWidgets.Length; i++)
		{
			skinWidgets[i].color = color;
		}
		statusButton.spriteName = spriteName;
	}

	private void SetSkin(Color color, Color statColor, string spriteName)
	{
		SetSkin(color, spriteName);
		dispStatus.color = statColor;
	}
}
