/*
 * Opens a season-change notice. Open instantiates the prefab and fills the localized message's
 * [VALUE_01] and [VALUE_02] placeholders with the previous and new season numbers, then Set wires
 * the buttons. OK closes the window, which runs the caller's close action and removes the dialog,
 * while the records button only runs its action and leaves the dialog open.
 */
using UnityEngine;

public class NationInfoDialog : MonoBehaviour {
	public UIEventListener m_EventListener_BtnOK;
	public UIEventListener m_EventListener_BtnRecords;
	public UILabel m_Text_Message;
	
	public WindowBase m_WindowBase;
	
	/// <summary>
	/// ダイアログを生成します。
	/// </summary>
	public static GameObject Open(string layer, int prevSeason, int newSeason, System.Action closedDelegate, System.Action warRecordDelegate) {
		GameObject ret = UIManager.Instantiate("Assets/Resources/Prefabs/Prologue/ui_nation_dialog_season_check.prefab", layer);
		if (ret != null) {
			string message = Localization.instance.Get("NATION_SELECT_INFO_SEASON_CHANGE_NEW");
			message = message.Replace("[VALUE_01]", prevSeason.ToString());
			message = message.Replace("[VALUE_02]", newSeason.ToString());
			ret.GetComponent<NationInfoDialog>().Set(message, closedDelegate, warRecordDelegate);
		}
		return ret;
	}
	
	private void Set(string message, System.Action closedDelegate, System.Action warRecordDelegate) {
		
		// Assigned with =, replacing any earlier click handler on the listener.
		m_EventListener_BtnOK.onClick = delegate(GameObject go) {
			m_WindowBase.Close();
		};
		
		m_EventListener_BtnRecords.onClick = delegate(GameObject go) {
			if (warRecordDelegate != null) {
				warRecordDelegate();
			}
		};
		
		m_Text_Message.text = message;
		
		m_WindowBase.ClosedDelegate = delegate(WindowBase window) {
			if (closedDelegate != null) {
				closedDelegate();
			}
			UIManager.RemoveUIObject(gameObject);
		};
	}
	
	private void SendMessageBack() {
	}
}
