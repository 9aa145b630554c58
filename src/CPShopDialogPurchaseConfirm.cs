/*
 * Purchase confirmation dialog with two modes. Type chooses the texts: a normal purchase shows the
 * catalog description and the item's term and price, while the CP-buy mode shows only fixed
 * localized messages. Both modes show the current CP. OK goes to ButtonOKCallback, while Cancel
 * and the window's close button go to ButtonCancelCallback. Closing the window goes to
 * ClosedCallback. Type, and for PURCHASE also Catalog and Item, have to be set before Start.
 */
using UnityEngine;
using System;

public class CPShopDialogPurchaseConfirm : MonoBehaviour {
	
	public enum TYPE {
		PURCHASE,	// 通常購入
		CP_BUY,		// CP購入
	}
	
	/// <summary>
	/// Read only in Start. CP_BUY never reads Catalog or Item.
	/// </summary>
	public TYPE Type{get;set;}
	public SSvCpShopCatalog Catalog {get;set;}
	public SSvCpShopItems Item {get;set;}
	public Action ButtonOKCallback {get;set;}
	public Action ButtonCancelCallback {get;set;}
	public Action ClosedCallback {get;set;}
	
	public UIEventListener m_EventListener_BtnOK;
	public UIEventListener m_EventListener_BtnCancel;
	public UIEventListener m_EventListener_BtnClose;
	
	public UILabel m_Text_Description;
	public UILabel m_Text_ConfirmMsg;
	public UILabel m_Text_CurrentCP;
	
	void Start()
	{
		m_EventListener_BtnOK.onClick += OnClickButtonOK;
		m_EventListener_BtnCancel.onClick += OnClickButtonCancel;
		
		var windowBase = GetComponentInChildren<WindowBase>();
		if (windowBase != null) {
			windowBase.ClosedDelegate = OnClosedWindow;
			// The window's close button acts as Cancel. Assigning with = replaces any handlers
			// already on the window.
			windowBase.CloseButtonDelegate = OnClickButtonCancel;
		}
		
		switch (Type) {
		case TYPE.PURCHASE:
			m_Text_Description.text = Catalog.msg;
			// [VALUE_01] becomes the item term and [CP_01] the price.
			m_Text_ConfirmMsg.text = Localization.instance.Get("SHOP_ITEM_BUY").Replace("[VALUE_01]", Item.str_term).Replace("[CP_01]", Item.price.ToString());
			break;
		case TYPE.CP_BUY:
			m_Text_Description.text = Localization.instance.Get("SHOP_BUY_NOT_ENOUGH_CP");
			m_Text_ConfirmMsg.text = Localization.instance.Get("SHOP_CP_BUY");
			break;
		}
		
		// The current CP is shown in both modes.
		m_Text_CurrentCP.text = Localization.instance.Get("SHOP_CP_VALUE").Replace("[CP_01]", PlayerContext.resource.cp.ToString());
	}
	
	void Update() {}
	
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
	
	private void OnClickButtonCancel(GameObject go)
	{
		if (ButtonCancelCallback != null) {
			ButtonCancelCallback();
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
