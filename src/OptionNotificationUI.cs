/*
 * Notification settings panel. Two radio groups edit OptionContext.notificationCPItem and
 * OptionContext.pushEnabled. Two detail buttons open OptionNotificationDetailDialog for
 * "cp_notify" and "push_enable". A list holds one OptionPushNoticeDialogItem for each push
 * category. Start wires the handlers, checks the boxes that match the stored values and sets the
 * labels from DataContext; the list itself is built by Init on the first Update. The back button
 * does not leave the scene itself but invokes BackButtonDelegate, which its owner sets.
 */
using System;
using UnityEngine;

/// <summary>
/// Option用のUIです
/// </summary>
public class OptionNotificationUI : MonoBehaviour
{
	public	UIEventListener[]		m_EventListener_CkbNotify;			//!< notification
	public	UIEventListener[]		m_EventListener_CkbPushEnable;		//!< pushの有効無効
	public	UIEventListener			m_EventListener_BtnDetailShop;		//!< shopの詳細
	public	UIEventListener			m_EventListener_BtnDetailPush;		//!< pushの詳細
	public	UIEventListener			m_EventListener_BtnBack;			//!< 戻る

	public	UICheckbox[]			m_CheckboxNotify;
	public	UICheckbox[]			m_CheckboxPushEnable;

	public	UILabel					m_LabelNofity;				//!< LabelNotify
	public	UILabel					m_LabelPushEnable;			//!< LabelPushEnable

	public GameObject m_ItemPrefab;				//!< Itemのプレハブ
	public UIDraggablePanel m_ListPanel;		//!< リストのパネル
	public UIGrid m_ListGrid;					//!< リストのグリッド

	private Procedure m_Proc = new Procedure();

	public Action BackButtonDelegate { get; set; }

	private void Awake()
	{
	}


	private void Start()
	{
		for( int i = 0 ; i < m_EventListener_CkbNotify.Length ; ++i )
		{
			m_EventListener_CkbNotify[i].onClick		+= OnClickRadioNotify;
		}
		for( int i = 0 ; i < m_EventListener_CkbPushEnable.Length ; ++i )
		{
			m_EventListener_CkbPushEnable[i].onClick	+= OnClickRadioEnable;
		}

		m_EventListener_BtnDetailShop.onClick		+= OnClickDetailShop;
		m_EventListener_BtnDetailPush.onClick		+= OnClickDetailPush;
		m_EventListener_BtnBack.onClick				+= OnClickButtonBack;

		for( int i = 0 ; i < m_CheckboxNotify.Length ; ++i )
		{
			var opt		= m_CheckboxNotify[i].GetComponent<OptionOnOffValue>();
			m_CheckboxNotify[i].isChecked = (OptionContext.notificationCPItem == opt.isOn);
		}
		for( int i = 0 ; i < m_CheckboxPushEnable.Length ; ++i )
		{
			var opt		= m_CheckboxPushEnable[i].GetComponent<OptionOnOffValue>();
			m_CheckboxPushEnable[i].isChecked = (OptionContext.pushEnabled == opt.isOn);
		}

		// A label keeps its prefab text when DataContext has no entry for its key.
		var optNotify = DataContext.GetOptionBaseData("cp_notify");
		if( optNotify != null ) {
			m_LabelNofity.text		= optNotify.name;
		}
		
		var optPushEnable = DataContext.GetOptionBaseData("push_enable");
		if (optPushEnable != null)
		{
			m_LabelPushEnable.text = optPushEnable.name;
		}

		// Building the list is deferred to the first Update through m_Proc. Init then sets Func to
		// null, so it runs only once.
		m_Proc.Func = this.Init;
	}

	private void Update()
	{
		m_Proc.Execute();
	}

	private void OnDestroy()
	{
	}

	//--------------------------------------------------------
	// プライベート
	//--------------------------------------------------------

	private void Init()
	{
		UpdateListItems();
		// This must follow UpdateListItems, because it tints the rows that call has just created,
		// and their original colors are saved in Setup.
		UpdatePushDetails();

		m_Proc.Func = null;
	}

	private void UpdateListItems()
	{
		// Listにセット
		foreach(SSvOptionBaseData opt in DataContext.OptionBaseData)
		{
			// Only entries whose param_name starts with "pushcat_" become rows. The grid is not
			// cleared first, so a second call would add a second set.
			if (opt.param_name.StartsWith("pushcat_"))
			{
				GameObject item = GameObject.Instantiate(m_ItemPrefab) as GameObject;
				item.transform.parent = m_ListGrid.transform;
				// Setting transform.parent keeps the world scale, so localScale is reset to one to
				// match the grid.
				item.transform.localScale = Vector3.one;

				var comp = item.GetComponent<OptionPushNoticeDialogItem>();
				comp.Setup(opt.param_name);
			}
		}
		
		// Reposition lays out the new children, then ResetPosition moves the scroll panel back to
		// its start.
		m_ListGrid.Reposition();
		m_ListPanel.ResetPosition();
	}

	private void UpdatePushDetails()
	{
		for (int i = 0; i < m_ListGrid.transform.childCount; i++)
		{
			var trans = m_ListGrid.transform.GetChild(i);
			var comp = trans.GetComponent<OptionPushNoticeDialogItem>();
			// Children without an OptionPushNoticeDialogItem are skipped.
			if (comp != null)
			{
				comp.UpdateByPushEnable(OptionContext.pushEnabled);
			}
		}
	}

	//!< ラジオボタンを押したときのハンドラ群
	private void OnClickRadioNotify( GameObject go )
	{
		var checkbox	= go.GetComponent<UICheckbox>();
		if (checkbox.isChecked)
		{
			var val		= go.GetComponent<OptionOnOffValue>();
			OptionContext.notificationCPItem	= val.isOn;
		}
	}
	
	private void OnClickRadioEnable( GameObject go )
	{
		var checkbox		= go.GetComponent<UICheckbox>();
		if (checkbox.isChecked)
		{
			var val			= go.GetComponent<OptionOnOffValue>();
			OptionContext.pushEnabled		= val.isOn;

			// The category rows are re-tinted at once when push is switched on or off.
			UpdatePushDetails();
		}
	}

	// 詳細ボタン
	private void OnClickDetailShop(GameObject go)
	{
		OptionNotificationDetailDialog.Open("cp_notify");
	}

	private void OnClickDetailPush(GameObject go)
	{
		OptionNotificationDetailDialog.Open("push_enable");
	}

	//!< Backボタンを押したときのハンドラ群
	private void OnClickButtonBack( GameObject go )
	{
		if (BackButtonDelegate != null)
		{
			BackButtonDelegate.Invoke();
		}
	}
}
