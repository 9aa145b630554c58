/*
 * Shows one page of blocked users in a scroll panel, with page buttons and add and delete actions.
 * It reads the list from BlackListMain.Connector.BlockuserList and the page from
 * BlackListMain.Page. Every click handler proceeds only while m_Proc.Func is Process, which serves
 * as a busy lock. Handlers set Func to null while they work, and LoadList or the callbacks set it
 * back to Process.
 */
using System;
using System.Linq;
using UnityEngine;

public class BlackListTop : SingletonBase<BlackListTop>
{
	[SerializeField]
	private UIEventListener m_BtnAdd;

	[SerializeField]
	private UIEventListener m_BtnDelete;

	[SerializeField]
	private UIEventListener m_BtnBack;

	[SerializeField]
	private UIEventListener m_Back01;

	[SerializeField]
	private UIEventListener m_Back10;

	[SerializeField]
	private UIEventListener m_BackFirst;

	[SerializeField]
	private UIEventListener m_Next01;

	[SerializeField]
	private UIEventListener m_Next10;

	[SerializeField]
	private UIEventListener m_NextEnd;

	[SerializeField]
	private UILabel m_Page;

	[SerializeField]
	private NGUIScrollPanel m_ScrollPanel;

	/// <summary>
	/// Only the value of Func matters here, because Process does nothing each frame.
	/// </summary>
	private Procedure m_Proc = new Procedure();

	public bool BtnDelete
	{
		set
		{
			this.m_BtnDelete.GetComponent<NGUIWidgetSwitch>().SetActive(value);
		}
	}

	void Start()
	{
	}

	void Update()
	{
		m_Proc.Execute();
	}

	public static bool Create()
	{
		// 既に出来てるときは作らない
		if(BlackListTop.Instance != null)
		{
			return false;
		}

		UIManager.BeginGroup("black_list");

		var go = UIManager.Instantiate("Assets/Resources/Prefabs/BlackList/ui_black_list.prefab", "ui");
		go.GetComponent<BlackListTop>().Init();

		UIManager.EndGroup();

		return false;
	}

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		m_Proc = null;

		m_ScrollPanel = null;
	}

	// 初期化
	private void Init()
	{
		m_Proc.Func = null;

		m_ScrollPanel.ReplaceDelegate = this.LoadItem;

		m_BackFirst.onClick = this.OnClickFirst;
		m_Back10.onClick = this.OnClickBack10;
		m_Back01.onClick = this.OnClickBack01;

		m_NextEnd.onClick = this.OnClickEnd;
		m_Next10.onClick = this.OnClickNext10;
		m_Next01.onClick = this.OnClickNext01;

		m_BtnBack.onClick = this.OnClickBack;
		m_BtnAdd.onClick = this.OnClickAdd;
		m_BtnDelete.onClick = this.OnClickDelete;

		this.LoadList();
	}

	/// <summary>
	/// Fills row dst from the stored list and leaves rows beyond its length untouched.
	/// </summary>
	private void LoadItem(int src, int dst, GameObject go)
	{
		SSvBlockuserList data = null;

		if(dst < BlackListMain.Connector.BlockuserList.blockuser_list.Length)
		{
			data = BlackListMain.Connector.BlockuserList.blockuser_list[dst];
		}

		if(data != null)
		{
			go.GetComponent<BlackListTopItem>().Setup(data);
		}
	}

	// 処理
	private void Process()
	{
	}

	// リフレッシュ
	private void Refresh()
	{
		// Input is off and the handlers are locked until callback_ConnectorResponse runs.
		SystemFunction.DisableEvents(gameObject, true);

		m_ScrollPanel.ClearItem();

		BlackListMain.Connector.RequestBlockuserList(BlackListMain.Page, this.callback_ConnectorResponse);

		m_Proc.Func = null;
	}

	/// <summary>
	/// On success LoadList re-enables input through ButtonSetting. On failure input is re-enabled
	/// here, and Process is restored in both cases.
	/// </summary>
	private void callback_ConnectorResponse(bool success)
	{
		if(success)
		{
			this.LoadList();
		}
		else
		{
			SystemFunction.EnableEvents(gameObject, true);
		}

		m_Proc.Func = this.Process;
	}

	private void LoadList()
	{
		// The delete button is active only while some ids are selected.
		SingletonBase<BlackListTop>.Instance.BtnDelete = (BlackListMain.Selected.Count > 0) ? true : false;

		m_ScrollPanel.ClearItem();

		if(BlackListMain.Connector.BlockuserList != null)
		{
			int max = BlackListMain.Connector.BlockuserList.max_page;
			// A max_page of 0 is shown as 1, so an empty list reads "1/1".
			if(max == 0)
			{
				max = 1;
			}

			// An empty list shows a dialog but still loads zero rows and updates the page label.
			if(BlackListMain.Connector.BlockuserList.blockuser_list.Length == 0)
			{
				System.Action tapCallback = delegate ()
					{
						return;
					};

				SimpleDialog.Open(Localization.Localize("MAIL_EMPTY_BLACKLIST"), "overlay", null, tapCallback);
			}

			m_ScrollPanel.StartLoad(BlackListMain.Connector.BlockuserList.blockuser_list.Length);
			m_Page.text = BlackListMain.Page + "/" + max;
		}

		m_Proc.Func = this.Process;

		this.ButtonSetting();
	}

	// 戻る
	private void OnClickBack(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != this.Process)
		{
			return;
		}

		m_Proc.Func = null;

		SceneManager.BackScene();
	}

	// ユーザ名追加
	private void OnClickAdd(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != this.Process)
		{
			return;
		}

		m_Proc.Func = null;

		// Reloads whether or not the add succeeded, which also restores Process. BlackListAdd has
		// already copied any new data.
		System.Action<bool> blockuserRegisted = delegate(bool success)
			{
				this.LoadList();
			};

		BlackListAdd.Create(blockuserRegisted);
	}

	// 解除
	private void OnClickDelete(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != this.Process)
		{
			return;
		}

		if(BlackListMain.Selected.Count == 0)
		{
			return;
		}

		m_Proc.Func = null;

		// Yes deletes every selected id, and No only unlocks the handlers.
		System.Action yesCallback = delegate ()
			{
				BlackListMain.Connector.RequestBlockuserDelete(BlackListMain.Selected.ToArray(), this.callback_OnClickDetete);
			};

		System.Action noCallback = delegate ()
			{
				m_Proc.Func = this.Process;
			};

		ConfirmDialog.Open(Localization.instance.Get("MAIL_DELETE_CHECK"), "ui_fore", null, noCallback, null, yesCallback);
	}

	private void callback_OnClickDetete(bool success)
	{
		if(success)
		{
			// On success the list, page and max page come from the delete reply and the selection
			// is cleared. LoadList runs either way.
			BlackListMain.Connector.BlockuserList.blockuser_list = BlackListMain.Connector.BlockuserDelete.blockuser_list;
			BlackListMain.Page = BlackListMain.Connector.BlockuserDelete.cur_page;
			BlackListMain.Connector.BlockuserList.max_page = BlackListMain.Connector.BlockuserDelete.max_page;
			BlackListMain.Selected.Clear();
		}

		this.LoadList();
	}

	// 戻るボタン
	private void OnClickBack01(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != this.Process)
		{
			return;
		}

		// Refresh runs even when the page is already 1 and does not change.
		if(BlackListMain.Page > 1)
		{
			BlackListMain.Page--;
		}

		this.Refresh();
	}

	// 進むボタン
	private void OnClickNext01(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != this.Process)
		{
			return;
		}

		if(BlackListMain.Page < BlackListMain.Connector.BlockuserList.max_page)
		{
			BlackListMain.Page++;
		}

		this.Refresh();
	}

	// 戻るボタン
	private void OnClickBack10(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != this.Process)
		{
			return;
		}

		// Clamped at 1, so page 4 minus 10 gives -6 and then 1.
		BlackListMain.Page -= 10;
		if(BlackListMain.Page < 1)
		{
			BlackListMain.Page = 1;
		}

		this.Refresh();
	}

	// 進むボタン
	private void OnClickNext10(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != this.Process)
		{
			return;
		}

		BlackListMain.Page += 10;
		// Clamped at max_page, so page 3 with max 7 gives 13 and then 7.
		if(BlackListMain.Page > BlackListMain.Connector.BlockuserList.max_page)
		{
			BlackListMain.Page = BlackListMain.Connector.BlockuserList.max_page;
		}

		this.Refresh();
	}

	// 戻るボタン
	private void OnClickFirst(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != this.Process)
		{
			return;
		}

		BlackListMain.Page = 1;

		this.Refresh();
	}

	// 進むボタン
	private void OnClickEnd(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != this.Process)
		{
			return;
		}

		BlackListMain.Page = BlackListMain.Connector.BlockuserList.max_page;

		this.Refresh();
	}

	private void ButtonSetting()
	{
		// Re-enables input, then shows the back buttons when page > 1 and the next buttons when
		// page < max_page.
		SystemFunction.EnableEvents(gameObject, true);

		// ページ2以上あったら「<」を表示
		if(m_Back01 != null)
		{
			m_Back01.GetComponent<NGUIWidgetSwitch>().SetActive(BlackListMain.Page > 1);
		}

		if(m_Back10 != null)
		{
			m_Back10.GetComponent<NGUIWidgetSwitch>().SetActive(BlackListMain.Page > 1);
		}

		if(m_BackFirst != null)
		{
			m_BackFirst.GetComponent<NGUIWidgetSwitch>().SetActive(BlackListMain.Page > 1);
		}

		if(m_Next01 != null)
		{
			m_Next01.GetComponent<NGUIWidgetSwitch>().SetActive(BlackListMain.Page < BlackListMain.Connector.BlockuserList.max_page);
		}

		if(m_Next10 != null)
		{
			m_Next10.GetComponent<NGUIWidgetSwitch>().SetActive(BlackListMain.Page < BlackListMain.Connector.BlockuserList.max_page);
		}

		if(m_NextEnd != null)
		{
			m_NextEnd.GetComponent<NGUIWidgetSwitch>().SetActive(BlackListMain.Page < BlackListMain.Connector.BlockuserList.max_page);
		}
	}
}
