/*
 * Asks the player to confirm returning home, with OK, Cancel and Close buttons. Start subscribes
 * each button's click to its own optional callback, and a click with no callback set does nothing.
 * The dialog itself neither closes nor disables any button.
 */
using UnityEngine;

/// <summary>
/// 帰還確認ダイアログ
/// </summary>
public class FieldmapDialogConfirmReturnHome : MonoBehaviour
{
	public UIEventListener m_EventListener_BtnOK = null;
	public UIEventListener m_EventListener_BtnCancel = null;
	public UIEventListener m_EventListener_BtnClose = null;

	public System.Action OKButtonCallback {
		get;
		set;
	}
	public System.Action CancelButtonCallback {
		get;
		set;
	}
	public System.Action CloseButtonCallback {
		get;
		set;
	}

	// Use this for initialization
	private void Start()
	{
		m_EventListener_BtnOK.onClick += (GameObject go) => {
			if(this.OKButtonCallback != null) {
				this.OKButtonCallback();
			}
		};
		
		m_EventListener_BtnCancel.onClick += (GameObject go) => {
			if(this.CancelButtonCallback != null) {
				this.CancelButtonCallback();
			}
		};

		m_EventListener_BtnClose.onClick += (GameObject go) => {
			if(this.CloseButtonCallback != null) {
				this.CloseButtonCallback();
			}
		};
	}
}
