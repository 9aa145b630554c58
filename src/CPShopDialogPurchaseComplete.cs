/*
 * Purchase-complete dialog showing the bought item's name and the player's current CP. Both the OK
 * button and the window's close button go to ButtonOKCallback, and closing the window goes to
 * ClosedCallback. Item has to be set before Start.
 */
using UnityEngine;
using System;

public class CPShopDialogPurchaseComplete : MonoBehaviour {
	
	public SSvCpShopItems Item {get;set;}
	public Action ButtonOKCallback {get;set;}
	public Action ClosedCallback {get;set;}
	
	public UIEventListener m_EventListener_BtnOK;
	public UIEventListener m_EventListener_BtnClose;
	
	public UILabel m_Text_ResultMsg;
	public UILabel m_Text_CurrentCP;
	
	void Start()
	{
		m_EventListener_BtnOK.onClick += OnClickButtonOK;
		
		var windowBase = GetComponentInChildren<WindowBase>();
		if (windowBase != null) {
			// Assigning with = replaces any handlers already on the window, and the close button
			// is routed to the same handler as OK.
			windowBase.ClosedDelegate = OnClosedWindow;
			windowBase.CloseButtonDelegate = OnClickButtonOK;
		}

		// The item name is put into the localized template in place of [ITEM_01].
		m_Text_ResultMsg.text = Localization.instance.Get("SHOP_RESULT_ITEM_BUY").Replace("[ITEM_01]", Item.str_name);
		m_Text_CurrentCP.text = Localization.instance.Get("SHOP_CP_VALUE").Replace("[CP_01]", PlayerContext.resource.cp.ToString());
	}
	
	void Update()
	{
	}

	void OnDestroy()
	{
	}
	
	#region Public Methods
	/// <summary>
	/// Closes through the WindowBase when one exists among the children; otherwise it invokes
	/// ClosedCallback directly.
	/// </summary>
	public void Close()
	{
		var windowBase = GetComponentInChildren<WindowBase>();
		if (windowBase != null) {
			windowBase.Close();
		}
		else if (ClosedCallback != null) {
			ClosedCallback();
		}
	}
	#endregion
	
	#region Private Methods
	private void OnClickButtonOK(GameObject go)
	{
		if (ButtonOKCallback != null) {
			ButtonOKCallback();
		}
	}
	
	private void OnClosedWindow(WindowBase wbase)
	{
		if (ClosedCallback != null) {
			ClosedCallback();
		}
	}
	#endregion
}
