/*
 * Popup that lists the prizes of today's stamp with a server message, then moves on to the colony
 * scene. Create builds it inside the login_bonus_window UI group and hands it the stamp.
 * Initialize hooks the window's open, close and OK callbacks, and the labels are filled only once
 * the window reports it has opened. Either button disables input on the popup and changes scene,
 * and the group is cleared both when the window closes and when the object is destroyed.
 */
using UnityEngine;
using System;

public class LoginBonusWindowMessage : MonoBehaviour
{
	private const int PANEL_DEPTH = 1;

	[SerializeField]
	private WindowBase m_Window;

	[SerializeField]
	private UILabel[] m_LabelItem;
	[SerializeField]
	private UILabel m_LabelMessage;
	
	private SSvLoginStamp m_Stamp;
	private string m_Message;

	void OnDestroy()
	{
		m_Window = null;
		m_LabelItem = null;
		m_LabelMessage = null;
		m_Stamp = null;
		m_Message = null;
		
		UIManager.ClearGroup("login_bonus_window");
	}
	
	public static LoginBonusWindowMessage Create(SSvLoginStamp stamp, string message)
	{
		LoginBonusWindowMessage obj = null;

		UIManager.BeginGroup("login_bonus_window");
		obj = UIManager.Instantiate(
				"Assets/Resources/Prefabs/LoginBonus/message_window.prefab", "ui",
				UIAnchor.Side.Center, null, null, PANEL_DEPTH).GetComponent<LoginBonusWindowMessage>();
		UIManager.EndGroup();
		
		obj.Initialize(stamp, message);

		return obj;
	}
	
	public void Initialize(SSvLoginStamp stamp, string message)
	{
		m_Stamp = stamp;
		m_Message = message;

		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;

		// The OK button is found by path under this object, so the prefab must keep window/btn_ok.
		transform.FindChild("window/btn_ok").GetComponent<UIEventListener>().onClick = OnClickOk;
	}
	
	private void OpenedWindow(WindowBase win)
	{
		if (m_Stamp == null ||
			m_Stamp.bonus == null)
		{
			return;
		}

		// Each bonus gets one label. Bonuses beyond the label count are not shown, and a type that
		// matches no case leaves its label text as it was.
		for (int i = 0; i < m_Stamp.bonus.Length && i < m_LabelItem.Length; i++)
		{
			SSvLoginBonus bonus = m_Stamp.bonus[i];
			UILabel label = m_LabelItem[i];

			// Each group of item types picks a localized template and replaces its placeholders.
			// For example, an item with bonus_num 3 gets [VALUE_01] replaced by 3 and [ITEM_01] by
			// its type name.
			switch (bonus.bonus_type)
			{
			case (int)TableCommon.ITEM_TYPE.CHARACTER:
			case (int)TableCommon.ITEM_TYPE.ENHANCEMENT_PIECE:
			case (int)TableCommon.ITEM_TYPE.SP_SKILL_PIECE:
			case (int)TableCommon.ITEM_TYPE.TACTICS_SKILL_PIECE:
			case (int)TableCommon.ITEM_TYPE.PASSIVE_SKILL_PIECE:
			case (int)TableCommon.ITEM_TYPE.LEADER_SKILL_PIECE:
			case (int)TableCommon.ITEM_TYPE.ASSIST_UP_PIECE:
			case (int)TableCommon.ITEM_TYPE.SP_GAUGE_UP_PIECE:
				label.text = Localization.instance.Get("LOGIN_BONUS_GET_CARD").Replace("[CARD_01]", bonus.bonus_type_name);
				break;
			case (int)TableCommon.ITEM_TYPE.ITEM:
			case (int)TableCommon.ITEM_TYPE.MATERIAL:
			case (int)TableCommon.ITEM_TYPE.FOOD:
			case (int)TableCommon.ITEM_TYPE.FOOD_DROP_UP:
			case (int)TableCommon.ITEM_TYPE.MATERIAL_SET:
			case (int)TableCommon.ITEM_TYPE.FOOD_SET:
			case (int)TableCommon.ITEM_TYPE.GASHA_POINT_2:
			case (int)TableCommon.ITEM_TYPE.QUEST_COUNT_UP_ONCE:
			case (int)TableCommon.ITEM_TYPE.GASHA_POINT_1:
			case (int)TableCommon.ITEM_TYPE.HOME_POINT_UP:
			case (int)TableCommon.ITEM_TYPE.BATTLE_ITEM_SET:
				label.text = Localization.instance.Get("LOGIN_BONUS_GET_ITEM").Replace("[ITEM_01]", bonus.bonus_type_name)
					.Replace("[VALUE_01]", bonus.bonus_num.ToString());
				break;
			case (int)TableCommon.ITEM_TYPE.FRIEND_POINT:
			case (int)TableCommon.ITEM_TYPE.FRIEND_POINT_SET:
			case (int)TableCommon.ITEM_TYPE.COIN:
			case (int)TableCommon.ITEM_TYPE.COIN_SET:
				label.text = Localization.instance.Get("LOGIN_BONUS_GET_POINT").Replace("[VALUE_01]", bonus.bonus_num.ToString())
					.Replace("[ITEM_01]", bonus.bonus_type_name);
				break;
			case (int)TableCommon.ITEM_TYPE.RESOURCE:
				label.text = Localization.instance.Get("LOGIN_BONUS_GET_RESOURCE").Replace("[ITEM_01]", bonus.bonus_type_name)
					.Replace("[VALUE_01]", bonus.bonus_num.ToString());
				break;
			}
		}
		
		// Reached only when the stamp and its bonus array exist; otherwise the message label is
		// left unset.
		m_LabelMessage.text = m_Message;
	}

	private void ClosedWindow(WindowBase win)
	{
		UIManager.ClearGroup("login_bonus_window");
	}
	
	void OnClickClose(GameObject go)
	{
		// Unlike OnClickOk, this does not call Close on the window before the scene change.
		SystemFunction.DisableEvents(gameObject);
		m_Window = null;

		SceneManager.ChangeScene("colony", SceneManager.Type.Object, true, 0.5f, true, true);
	}

	void OnClickOk(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject, true);
		// The window is closed before the reference is dropped and the scene changes, so
		// ClosedWindow can clear the group.
		m_Window.Close();
		m_Window = null;
		
		SceneManager.ChangeScene("colony", SceneManager.Type.Object, true, 0.5f, true, true);
	}
}
