/*
 * Drives the chat panel: a one-line or a full view of messages, the input box, the side menu of
 * filter toggles, context menus and system popups. SwitchMode and Hide move between views by
 * opening and closing GameObjects through OpenObject and CloseObject, which animate them and push
 * or pop the panel on StaticManager when the full view changes. The view in front becomes
 * currentTextList, and only it forwards presses to onPressChat. User actions leave through the
 * public Action fields, null-checked before each call, and popupWindow allows one popup at a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChatView : MonoBehaviour
{
	public enum Mode
	{
		Single = 0,
		All = 1
	}

	public enum SIDE_MENU_TYPE
	{
		NONE = 0,
		WAR = 1,
		QUICK = 2
	}

	[SerializeField]
	private NGUIWidgetSwitch chatButton;

	[SerializeField]
	private UILabel dispChannel;

	[SerializeField]
	private UILabel dispRoom;

	[SerializeField]
	private UIInput inputMessage;

	[SerializeField]
	private GameObject input;

	[SerializeField]
	private TextList singleLine;

	[SerializeField]
	private TextList threeLines;

	[SerializeField]
	private TextList allLines;

	[SerializeField]
	private GameObject selectEffect;

	[SerializeField]
	private GameObject sideOn;

	[SerializeField]
	private GameObject sideOnQuick;

	[SerializeField]
	private GameObject sideOff;

	[SerializeField]
	private UILabel labelWorld;

	[SerializeField]
	private ToggleSwitchView filterWorld;

	[SerializeField]
	private UILabel labelAlliance;

	[SerializeField]
	private ToggleSwitchView filterAlliance;

	[SerializeField]
	private UILabel labelRace;

	[SerializeField]
	private ToggleSwitchView filterRace;

	[SerializeField]
	private UILabel labelBeginner;

	[SerializeField]
	private ToggleSwitchView filterBeginner;

	[SerializeField]
	private UILabel labelWarAlliance;

	[SerializeField]
	private ToggleSwitchView filterWarAlliance;

	[SerializeField]
	private UILabel labelWarRace;

	[SerializeField]
	private ToggleSwitchView filterWarRace;

	[SerializeField]
	private UILabel labelWarFront;

	[SerializeField]
	private ToggleSwitchView filterWarFront;

	[SerializeField]
	private UILabel labelWarBack;

	[SerializeField]
	private ToggleSwitchView filterWarBack;

	[SerializeField]
	private UILabel labelWarAll;

	[SerializeField]
	private ToggleSwitchView filterWarAll;

	[SerializeField]
	private UILabel labelWarSide;

	[SerializeField]
	private ToggleSwitchView filterWarSide;

	[SerializeField]
	private UIDraggablePanel draggablePanel;

	[SerializeField]
	private SimpleContextMenu chatMenu;

	[SerializeField]
	private SimpleContextMenu selectRoomMenu;

	/// <summary>
	/// Starts true: no text list is shown until SwitchMode succeeds.
	/// </summary>
	private bool isHide = true;

	/// <summary>
	/// The list whose onPress is hooked; null while hidden.
	/// </summary>
	private TextList currentTextList;

	/// <summary>
	/// The open popup; while it compares unequal to null, new popups are refused.
	/// </summary>
	private GameObject popupWindow;

	public Action<string> onSubmit;

	public Action<bool> onToggleInput;

	public Action onChangeFilter;

	public Action onPrivateRoom;

	public Action onClose;

	public Action<TextItem, bool> onPressChat;

	public Action onPopupOk;

	public Action onPopupCancel;

	public Action onPopupClose;

	public Action onPopupClosed;

	public Action onPopupOpened;

	public bool IsHide
	{
		get
		{
			return isHide;
		}
	}

	public TextList CurrentTextList
	{
		get
		{
			return currentTextList;
		}
	}

	public NGUIWidgetSwitch ChatButton
	{
		get
		{
			return chatButton;
		}
	}

	public string ChannelName
	{
		get
		{
			return dispChannel.text;
		}
		set
		{
			dispChannel.text = value;
		}
	}

	public string RoomName
	{
		get
		{
			return dispRoom.text;
		}
		set
		{
			dispRoom.text = value;
		}
	}

	public SIDE_MENU_TYPE SideMenuType
	{
		get
		{
			// sideOn is checked first, so if both on objects were active the type reads as WAR.
			if (sideOn.activeSelf)
			{
				return SIDE_MENU_TYPE.WAR;
			}
			if (sideOnQuick.activeSelf)
			{
				return SIDE_MENU_TYPE.QUICK;
			}
			return SIDE_MENU_TYPE.NONE;
		}
		set
		{
			ShowSideMenu(value);
		}
	}

	public bool SideMenu
	{
		get
		{
			return SideMenuType == SIDE_MENU_TYPE.WAR;
		}
	}

	public bool SideMenuQuick
	{
		get
		{
			return SideMenuType == SIDE_MENU_TYPE.QUICK;
		}
	}

	public string LabelWorld
	{
		get
		{
			return labelWorld.text;
		}
		set
		{
			labelWorld.text = value;
		}
	}

	public bool FilterWorld
	{
		get
		{
			return filterWorld.State;
		}
		set
		{
			filterWorld.State = value;
		}
	}

	public string LabelAlliance
	{
		get
		{
			return labelAlliance.text;
		}
		set
		{
			labelAlliance.text = value;
		}
	}

	public bool FilterAlliance
	{
		get
		{
			return filterAlliance.State;
		}
		set
		{
			filterAlliance.State = value;
		}
	}

	public string LabelRace
	{
		get
		{
			return labelRace.text;
		}
		set
		{
			labelRace.text = value;
		}
	}

	public bool FilterRace
	{
		get
		{
			return filterRace.State;
		}
		set
		{
			filterRace.State = value;
		}
	}

	public string LabelBeginner
	{
		get
		{
			return labelBeginner.text;
		}
		set
		{
			labelBeginner.text = value;
		}
	}

	public bool FilterBeginner
	{
		get
		{
			return filterBeginner.State;
		}
		set
		{
			filterBeginner.State = value;
		}
	}

	public string LabelWarAlliance
	{
		get
		{
			return labelWarAlliance.text;
		}
		set
		{
			labelWarAlliance.text = value;
		}
	}

	public bool FilterWarAlliance
	{
		get
		{
			return filterWarAlliance.State;
		}
		set
		{
			filterWarAlliance.State = value;
		}
	}

	public string LabelWarRace
	{
		get
		{
			return labelWarRace.text;
		}
		set
		{
			labelWarRace.text = value;
		}
	}

	public bool FilterWarRace
	{
		get
		{
			return filterWarRace.State;
		}
		set
		{
			filterWarRace.State = value;
		}
	}

	public string LabelWarFront
	{
		get
		{
			return labelWarFront.text;
		}
		set
		{
			labelWarFront.text = value;
		}
	}

	public bool FilterWarFront
	{
		get
		{
			return filterWarFront.State;
		}
		set
		{
			filterWarFront.State = value;
		}
	}

	public string LabelWarBack
	{
		get
		{
			return labelWarBack.text;
		}
		set
		{
			labelWarBack.text = value;
		}
	}

	public bool FilterWarBack
	{
		get
		{
			return filterWarBack.State;
		}
		set
		{
			filterWarBack.State = value;
		}
	}

	public string LabelWarAll
	{
		get
		{
			return labelWarAll.text;
		}
		set
		{
			labelWarAll.text = value;
		}
	}

	public bool FilterWarAll
	{
		get
		{
			return filterWarAll.State;
		}
		set
		{
			filterWarAll.State = value;
		}
	}

	public string LabelWarSide
	{
		get
		{
			return labelWarSide.text;
		}
		set
		{
			labelWarSide.text = value;
		}
	}

	public bool FilterWarSide
	{
		get
		{
			return filterWarSide.State;
		}
		set
		{
			filterWarSide.State = value;
		}
	}

	public SimpleContextMenu ChatMenu
	{
		get
		{
			return chatMenu;
		}
	}

	public SimpleContextMenu SelectRoomMenu
	{
		get
		{
			return selectRoomMenu;
		}
	}

	private void Awake()
	{
		selectEffect.SetActive(false);
		inputMessage.validator = delegate(string currentText, char nextChar)
		{
			// Rejects Enter so a message stays one line, and stops at inputMessage.maxChars when
			// that is positive; '\0' drops the character.
			if ((inputMessage.maxChars > 0 && currentText.Length >= inputMessage.maxChars) || nextChar == '\n')
			{
				nextChar = '\0';
			}
			return nextChar;
		};
		// One delegate serves all ten toggles, so any filter change raises onChangeFilter with no
		// hint of which toggle or state changed.
		filterWorld.onChangeState = (filterAlliance.onChangeState = (filterRace.onChangeState = (filterBeginner.onChangeState = (filterWarAlliance.onChangeState = (filterWarRace.onChangeState = (filterWarFront.onChangeState = (filterWarBack.onChangeState = (filterWarAll.onChangeState = (filterWarSide.onChangeState = delegate(bool state)
		{
			if (onChangeFilter != null)
			{
				onChangeFilter();
			}
		})))))))));
	}

	public bool SwitchMode(Mode mode)
	{
		bool result = false;
		switch (mode)
		{
		case Mode.Single:
			// OpenObject returns false when singleLine is already active, so switching to the mode
			// already shown changes nothing and returns false.
			result = OpenObject(singleLine.gameObject);
			if (result)
			{
				isHide = false;
				CloseObject(threeLines.gameObject);
				CloseObject(allLines.gameObject);
				// onToggleInput(false) fires only if the input was actually open.
				if (CloseObject(input))
				{
					OnToggleInput(false);
				}
				SetCurrentTextList(singleLine);
			}
			break;
		case Mode.All:
			result = OpenObject(allLines.gameObject);
			if (result)
			{
				isHide = false;
				CloseObject(singleLine.gameObject);
				CloseObject(threeLines.gameObject);
				// In full mode the input box opens too, and onToggleInput(true) fires only when it
				// was closed before.
				if (OpenObject(input))
				{
					OnToggleInput(true);
				}
				SetCurrentTextList(allLines);
			}
			break;
		}
		return result;
	}

	public void Hide()
	{
		// Runs every step even when already hidden, so onClose fires on each call.
		isHide = true;
		CloseObject(singleLine.gameObject);
		CloseObject(threeLines.gameObject);
		CloseObject(allLines.gameObject);
		if (CloseObject(input))
		{
			OnToggleInput(false);
		}
		// Unhooks the press handler from the list that was showing.
		SetCurrentTextList(null);
		if (onClose != null)
		{
			onClose();
		}
	}

	public void ActivateInput()
	{
		inputMessage.selected = true;
	}

	public void ShowSideMenu(SIDE_MENU_TYPE type)
	{
		// Each known type leaves exactly one of the three side objects active; any other value
		// changes nothing.
		switch (type)
		{
		case SIDE_MENU_TYPE.NONE:
			sideOn.SetActive(false);
			sideOnQuick.SetActive(false);
			sideOff.SetActive(true);
			break;
		case SIDE_MENU_TYPE.WAR:
			sideOn.SetActive(true);
			sideOnQuick.SetActive(false);
			sideOff.SetActive(false);
			break;
		case SIDE_MENU_TYPE.QUICK:
			sideOn.SetActive(false);
			sideOnQuick.SetActive(true);
			sideOff.SetActive(false);
			break;
		}
	}

	public void SetRoomName(string roomName, Color color)
	{
		// Unlike the RoomName setter, this also sets the colour and a shadow effect.
		dispRoom.text = roomName;
		dispRoom.color = color;
		dispRoom.effectStyle = UILabel.Effect.Shadow;
	}

	public void OpenChatMenu()
	{
		ChatMenu.Open();
		// Dragging is turned off while the menu is open and back on in CloseChatMenu, so the list
		// does not scroll under it.
		draggablePanel.enabled = false;
	}

	public void CloseChatMenu()
	{
		ChatMenu.Close();
		draggablePanel.enabled = true;
	}

	public void OpenSelectRoomMenu(IEnumerable<Tuple<string, Color, bool, object, bool>> menuList)
	{
		SelectRoomMenu.Open(menuList);
	}

	public void CloseSelectRoomMenu()
	{
		SelectRoomMenu.Close();
	}

	public bool CreatePopupWindow(SSvChatMessage message, Action<SSvChatMessage> closeDelegate)
	{
		// Only one popup at a time; when one is open this message is not shown and false is
		// returned.
		if (IsPopupWindowBusy())
		{
			return false;
		}
		// onPopupOpened, onPopupClose and onPopupOk are read now, so later changes to those fields
		// miss this popup; onPopupClosed is read at close time, after closeDelegate gets the same
		// message.
		popupWindow = SimpleDialogL.Open(message.msg, "system", onPopupOpened, delegate
		{
			if (closeDelegate != null)
			{
				closeDelegate(message);
			}
			if (onPopupClosed != null)
			{
				onPopupClosed();
			}
		}, onPopupClose, onPopupOk);
		// True when Open produced a window.
		return IsPopupWindowBusy();
	}

	public bool IsPopupWindowBusy()
	{
		return popupWindow != null;
	}

	public bool CreateInfoDialog(string message)
	{
		if (IsPopupWindowBusy())
		{
			return false;
		}
		// Same one-popup rule, with no callbacks.
		popupWindow = SimpleDialogL.Open(message, "system");
		return IsPopupWindowBusy();
	}

	private void SetCurrentTextList(TextList newTextList)
	{
		if (currentTextList != null)
		{
			currentTextList.onPress = null;
		}
		// Only Text-style lists get the press hook; another style becomes current but raises no
		// presses.
		if (newTextList != null && newTextList.style == TextList.Style.Text)
		{
			newTextList.onPress = OnPressChat;
		}
		currentTextList = newTextList;
	}

	private bool OpenObject(GameObject obj)
	{
		// Returns true only on an actual inactive-to-active change, which callers use to fire
		// onToggleInput once.
		if (!obj.activeSelf)
		{
			obj.SetActive(true);
			Animation component = obj.GetComponent<Animation>();
			if (component != null)
			{
				ActiveAnimation activeAnimation = ActiveAnimation.Play(component, AnimationOrTween.Direction.Forward);
				if (activeAnimation != null)
				{
					activeAnimation.onFinished = delegate
					{
					};
				}
			}
			// Pushing only here and popping only in CloseObject, each on a real change, keeps
			// StaticManager calls paired for allLines.
			if (obj == allLines.gameObject)
			{
				StaticManager.Push(base.gameObject);
			}
			return true;
		}
		return false;
	}

	private bool CloseObject(GameObject obj)
	{
		if (obj.activeSelf)
		{
			Animation component = obj.GetComponent<Animation>();
			if (component != null)
			{
				ActiveAnimation activeAnimation = ActiveAnimation.Play(component, AnimationOrTween.Direction.Reverse);
				if (activeAnimation != null)
				{
					// The object stays active until the reverse animation ends, so in that time
					// OpenObject sees it as open and returns false.
					activeAnimation.onFinished = delegate
					{
						obj.SetActive(false);
					};
				}
			}
			else
			{
				// Without an Animation the object is hidden at once.
				obj.SetActive(false);
			}
			if (obj == allLines.gameObject)
			{
				StaticManager.Pop(base.gameObject);
			}
			return true;
		}
		return false;
	}

	private void OnDecide()
	{
	}

	private void OnSubmit()
	{
		if (onSubmit != null)
		{
			onSubmit(inputMessage.text);
		}
		// The box is cleared after the listener gets the text, and also when nobody listens.
		inputMessage.text = string.Empty;
	}

	private void OnToggleInput(bool isShow)
	{
		if (onToggleInput != null)
		{
			onToggleInput(isShow);
		}
	}

	private void OnPrivateRoom()
	{
		if (onPrivateRoom != null)
		{
			onPrivateRoom();
		}
	}

	/// <summary>
	/// Both this and SendMessageBack route to Hide, so onClose runs too.
	/// </summary>
	private void OnClose()
	{
		Hide();
	}

	private void SendMessageBack()
	{
		Hide();
	}

	private void OnPressChat(TextItem item, bool status)
	{
		// Non-selectable items are ignored entirely, including the highlight.
		if (item.IsSelectable)
		{
			if (status)
			{
				// The highlight follows the pressed item's world position and hides on release.
				selectEffect.SetActive(true);
				selectEffect.transform.position = item.transform.position;
			}
			else
			{
				selectEffect.SetActive(false);
			}
			if (onPressChat != null)
			{
				onPressChat(item, status);
			}
		}
	}
}
