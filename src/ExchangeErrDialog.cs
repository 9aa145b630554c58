/*
 * Shows the player's current badge count in an error window and reports when that window closes.
 * Start needs CardItem or OtherItem set beforehand; it wires OK to close the window and the
 * window's close event to ClosedCallback.
 */
using System;
using UnityEngine;

public class ExchangeErrDialog : MonoBehaviour {
	public UIEventListener m_EventListener_BtnOK;
	public UILabel m_Lbl_Possession;
	public WindowBase m_WindowBase;

	public SSvExchangeCardItem CardItem { get; set; }
	public SSvExchangeOtherItem OtherItem { get; set; }
	public Action ButtonOKCallback { get; set; }
	public Action ClosedCallback { get; set; }

	// Use this for initialization
	void Start () {
		m_EventListener_BtnOK.onClick += delegate(GameObject go) {
			// OKで閉じる
			m_WindowBase.Close();
		};

		// 閉じられたときにコールバックがあれば呼ぶ
		m_WindowBase.ClosedDelegate += delegate(WindowBase wb) {
			if (ClosedCallback != null) {
				ClosedCallback();
			}
		};

		
		if (CardItem != null) {
			m_Lbl_Possession.text = CardItem.common.cur_coin_num.ToString();
		} else {

			m_Lbl_Possession.text = OtherItem.common.cur_coin_num.ToString();
		}
	}

	public void Close() {
		WindowBase wb = GetComponentInChildren<WindowBase>();
		if (wb != null) {
			wb.Close();
		} else {
			// With no window, the callback is called directly, so the caller still learns the
			// dialog is gone.
			if (ClosedCallback != null) {
				ClosedCallback();
			}
		}
	}
}
