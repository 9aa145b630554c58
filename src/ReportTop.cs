/*
 * Shows a paged list of battle reports in one of five categories picked by checkboxes, with each
 * page fetched from the server through ReportMain.Connector. A Procedure run from Update acts as a
 * small state machine. Init sets it to WaitLoad, which waits for the checked category's list,
 * fills the scroll panel and page label, then moves to the idle Process state. Page buttons and
 * checkbox changes act only in Process: they call Refresh, which nulls every cached list and sends
 * a new request, and the response callback returns the state to WaitLoad. LoadItem is the scroll
 * panel's callback that binds each visible row.
 */
using System;
using UnityEngine;

public class ReportTop : SingletonBase<ReportTop>
{
	/// <summary>
	/// Reaches the slide through Instance, so it is only usable after Create has instantiated the
	/// prefab; before that Instance is null.
	/// </summary>
	static	public	ReportSlideIO	Slide	{	get{	return Instance.m_Slide; }	}

	//----------------------------------------------------
	// SerializeField
	//----------------------------------------------------
	[SerializeField]	UIEventListener		m_Back01;
	[SerializeField]	UIEventListener		m_Back10;
	[SerializeField]	UIEventListener		m_BackFirst;
	[SerializeField]	UIEventListener		m_Next01;
	[SerializeField]	UIEventListener		m_Next10;
	[SerializeField]	UIEventListener		m_NextEnd;
	[SerializeField]	GameObject			m_Nothing;
	[SerializeField]	GameObject			m_RootButton;
	[SerializeField]	GameObject			m_RootCheck;
	[SerializeField]	UICheckbox			m_CkbEntry;
	[SerializeField]	UICheckbox			m_CkbAlliance;
	[SerializeField]	UICheckbox			m_CkbQuick;
	[SerializeField]	UICheckbox			m_CkbWeek;
	[SerializeField]	UICheckbox			m_CkbMission;

	[SerializeField]	NGUIScrollPanel		m_ScrollPanel;
	[SerializeField]	UILabel				m_Page;

	[SerializeField]	ReportSlideIO		m_Slide;

	/// <summary>
	/// Schedule id given to Create. When it is greater than zero, WaitLoad scrolls the
	/// Entry/Alliance list to the first battle with this report_sche_id. It is never reset, so it
	/// applies again on every later Entry/Alliance page load.
	/// </summary>
	private	int		m_ReportScheId;

	//----------------------------------------------------
	// private変数
	//----------------------------------------------------
	private	int			m_MaxPage;
	/// <summary>
	/// Holds the current state function (WaitLoad, Process or null). The input handlers compare
	/// Func against Process to tell whether a list is loaded and no request is pending.
	/// </summary>
	private	Procedure	m_Proc	= new Procedure();
	//----------------------------------------------------
	// メソッド
	//----------------------------------------------------

	// 更新
	void Start()
	{
	}

	// 更新
	void Update()
	{
		// Runs whichever state function Init, Refresh or callback_Response last stored.
		m_Proc.Execute();
	}

	//----------------------------------------------------
	// 初期化処理
	//----------------------------------------------------
	static	public	bool	Create(int idx, bool reverse)
	{
		// A schedule id of zero turns off the scroll-to-schedule step in WaitLoad.
		return	Create(idx, reverse, 0);
	}

	static	public	bool	Create(int idx, bool reverse,int report_sche_id)
	{
		// Only one report screen may exist; a second call returns false and leaves the existing
		// one untouched.
		if(Instance != null)
		{	return false;	}

		// The panel is created inside the WAR_LIST group so that OnSingletonDestroy can clear it
		// with the same group name.
		UIManager.BeginGroup(ReportMain.GetGroupName(ReportMain.Group.WAR_LIST));

		UIManager.InstantiatePanel("Assets/Resources/Prefabs/Report/ui_report.prefab", "ui");

		UIManager.EndGroup();

		BgCommon.ButtonNum(BgCommon.ButtonNumDef.ONE);
		// Slide goes through Instance, so this relies on the instantiated prefab having set
		// Instance during its awake.
		Slide.PlayAnimation(idx, reverse, null);

		// Stored before Init so the id is in place before WaitLoad first runs.
		Instance.m_ReportScheId = report_sche_id;

		Instance.Init();

		BgCommon.title.text = Localization.instance.Get("WAR_REPORT_TITLE");
		return	true;
	}

	protected	override	void	OnSingletonAwake()
	{
	}

	protected	override	void	OnSingletonDestroy()
	{
		UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.WAR_LIST));
	}

	void	Init()
	{
		// All buttons and checkboxes start disabled until a list is shown. Init sends no request
		// itself; WaitLoad only waits for the Connector list that matches the checked box to
		// become non-null.
		SetActiveButton(false);

		// デリゲートの登録
		m_ScrollPanel.ReplaceDelegate	= LoadItem;

		m_BackFirst	.onClick	= OnClickFirst;
		m_Back10	.onClick	= OnClickBack10;
		m_Back01	.onClick	= OnClickBack01;
		m_NextEnd	.onClick	= OnClickEnd;
		m_Next10	.onClick	= OnClickNext10;
		m_Next01	.onClick	= OnClickNext01;

		// The checkbox matching ReportMain's current tab is checked here, before onStateChange is
		// assigned below, so setting isChecked at this point cannot reach OnChangeType.
		m_CkbEntry.isChecked	= ( ReportMain.Instance.Tab == ReportMain.ReportTab.ENTRY			) ? true : false;
		m_CkbAlliance.isChecked	= ( ReportMain.Instance.Tab == ReportMain.ReportTab.ALLIANCE		) ? true : false;
		m_CkbQuick.isChecked	= ( ReportMain.Instance.Tab == ReportMain.ReportTab.QUICK			) ? true : false;
		m_CkbWeek.isChecked		= ( ReportMain.Instance.Tab == ReportMain.ReportTab.DAILY			) ? true : false;
		m_CkbMission.isChecked	= ( ReportMain.Instance.Tab == ReportMain.ReportTab.QUEST			) ? true : false;

		m_CkbEntry		.onStateChange	= OnChangeType;
		m_CkbAlliance	.onStateChange	= OnChangeType;
		m_CkbQuick		.onStateChange	= OnChangeType;
		m_CkbWeek		.onStateChange	= OnChangeType;
		m_CkbMission	.onStateChange	= OnChangeType;

		// The first state waits for the list instead of being ready for input.
		m_Proc.Func	= WaitLoad;
	}

	/// <summary>
	/// Binds row go to data index dst; src is not used. Entry and Alliance read the same list
	/// because they differ only in the view_all flag sent with the request. The daily list has its
	/// own element type. An index past the array end leaves the row untouched.
	/// </summary>
	void	LoadItem(int src, int dst, GameObject go)
	{
		// 戦闘情報
		if( m_CkbEntry.isChecked || m_CkbAlliance.isChecked)
		{
			SSvBattleReportBattleList info = null;
			if( dst < ReportMain.Connector.BattleReportBattleList.battle_list.Length ){		info = ReportMain.Connector.BattleReportBattleList.battle_list[dst];	}
			if( info != null)
			{
				ReportItem item = go.GetComponent<ReportItem>();
				item.Setup(info);
			}
		}
		// ミッション戦闘情報
		else if( m_CkbMission.isChecked)
		{
			SSvBattleReportBattleList info = null;
			if( dst < ReportMain.Connector.BattleReportQuestBattleList.battle_list.Length ){		info = ReportMain.Connector.BattleReportQuestBattleList.battle_list[dst];	}
			if( info != null)
			{
				ReportItem item = go.GetComponent<ReportItem>();
				item.Setup(info);
			}
		}
		// デイリー戦闘情報
		else if( m_CkbWeek.isChecked)
		{
			SSvBattleReportDailyBattle info = null;
			if( dst < ReportMain.Connector.BattleReportDailyBattleList.battle_list.Length ){		info = ReportMain.Connector.BattleReportDailyBattleList.battle_list[dst];	}
			if( info != null)
			{
				ReportItem item = go.GetComponent<ReportItem>();
				item.Setup(info);
			}
		}
		// クイック戦闘情報
		else if( m_CkbQuick.isChecked)
		{
			SSvBattleReportBattleList info = null;
			if( dst < ReportMain.Connector.BattleReportQuickBattleList.battle_list.Length ){		info = ReportMain.Connector.BattleReportQuickBattleList.battle_list[dst];	}
			if( info != null)
			{
				ReportItem item = go.GetComponent<ReportItem>();
				item.Setup(info);
			}
		}
	}

	#region Delegate

	/// <summary>
	/// Runs every frame. While the checked category's list is still null it does nothing and the
	/// state stays WaitLoad.
	/// </summary>
	void	WaitLoad()
	{
		// リストを反映
		if( m_CkbEntry.isChecked || m_CkbAlliance.isChecked)
		{
			if( ReportMain.Connector.BattleReportBattleList != null)
			{
				// IDから action_report サーバー番号を逆算
				int	cur	= 0;
				// BattleReportList holds a previously opened report. Its battle_id is looked up to
				// restore the scroll position, then cleared so the lookup happens only once.
				// Example: ids 7, 9, 12 with battle_id 9 give cur = 1; if there is no match, cur
				// stays 0.
				if( ReportMain.Connector.BattleReportList != null)
				{
					int	idx	= 0;
					foreach(var info in ReportMain.Connector.BattleReportBattleList.battle_list)
					{
						if( info.battle_id == ReportMain.Connector.BattleReportList.battle_id)
						{
							cur	= idx;
							break;
						}
						idx++;
					}
					ReportMain.Connector.BattleReportList	= null;
				}

				// 指定の sche_id が在る場合
				if( m_ReportScheId > 0)
				{
					// A positive schedule id overrides the position found above.
					int n	= 0;
					foreach(var info in ReportMain.Connector.BattleReportBattleList.battle_list)
					{
						if( info.report_sche_id == m_ReportScheId)
						{
							cur	= n;
							break;
						}
						n++;
					}
				}

				// An empty list shows the m_Nothing placeholder. StartLoad gets the row count and
				// the index to start at.
				m_Nothing.SetActive(ReportMain.Connector.BattleReportBattleList.battle_list.Length == 0);
				m_ScrollPanel.StartLoad(ReportMain.Connector.BattleReportBattleList.battle_list.Length, cur);
				// The page number is taken from the server response, not from the page that was
				// requested. The label then reads, for example, "3/12".
				ReportMain.Instance.Page	= ReportMain.Connector.BattleReportBattleList.cur_page;
				m_MaxPage					= ReportMain.Connector.BattleReportBattleList.max_page;
				m_Page.text					= ReportMain.Instance.Page.ToString() + "/" + m_MaxPage.ToString();

				// Enabling all buttons must come before SetPageButtonColor; otherwise the page
				// buttons would stay fully on even at the first or last page.
				SetActiveButton(true);

				// page の色つけ
				SetPageButtonColor();

				// Moving to Process lets the click and checkbox handlers act again.
				m_Proc.Func = Process;
			}
		}
		// ミッションリストを反映
		else if( m_CkbMission.isChecked)
		{
			if( ReportMain.Connector.BattleReportQuestBattleList != null)
			{
				m_Nothing.SetActive(ReportMain.Connector.BattleReportQuestBattleList.battle_list.Length == 0);
				// The other categories always start at the top, with no position restore.
				m_ScrollPanel.StartLoad(ReportMain.Connector.BattleReportQuestBattleList.battle_list.Length);
				ReportMain.Instance.Page	= ReportMain.Connector.BattleReportQuestBattleList.cur_page;
				m_MaxPage					= ReportMain.Connector.BattleReportQuestBattleList.max_page;
				m_Page.text					= ReportMain.Instance.Page.ToString() + "/" + m_MaxPage.ToString();

				SetActiveButton(true);

				// page の色つけ
				SetPageButtonColor();

				m_Proc.Func = Process;
			}
		}
		// デイリーリストを反映
		else if( m_CkbWeek.isChecked)
		{
			if( ReportMain.Connector.BattleReportDailyBattleList != null)
			{
				m_Nothing.SetActive(ReportMain.Connector.BattleReportDailyBattleList.battle_list.Length == 0);
				m_ScrollPanel.StartLoad(ReportMain.Connector.BattleReportDailyBattleList.battle_list.Length);
				ReportMain.Instance.Page	= ReportMain.Connector.BattleReportDailyBattleList.cur_page;
				m_MaxPage					= ReportMain.Connector.BattleReportDailyBattleList.max_page;
				m_Page.text					= ReportMain.Instance.Page.ToString() + "/" + m_MaxPage.ToString();

				SetActiveButton(true);

				// page の色つけ
				SetPageButtonColor();

				m_Proc.Func = Process;
			}
		}
		// クイックリストを反映
		else if( m_CkbQuick.isChecked)
		{
			if( ReportMain.Connector.BattleReportQuickBattleList != null)
			{
				m_Nothing.SetActive(ReportMain.Connector.BattleReportQuickBattleList.battle_list.Length == 0);
				m_ScrollPanel.StartLoad(ReportMain.Connector.BattleReportQuickBattleList.battle_list.Length);
				ReportMain.Instance.Page	= ReportMain.Connector.BattleReportQuickBattleList.cur_page;
				m_MaxPage					= ReportMain.Connector.BattleReportQuickBattleList.max_page;
				m_Page.text					= ReportMain.Instance.Page.ToString() + "/" + m_MaxPage.ToString();

				SetActiveButton(true);

				// page の色つけ
				SetPageButtonColor();

				m_Proc.Func = Process;
			}
		}
	}

	void	SetPageButtonColor()
	{
		// Back buttons look enabled only when Page > 1, and Next buttons only when Page <
		// m_MaxPage; page 1 of 1 greys all six. The click handlers do not read these switches and
		// clamp the page themselves.
		m_BackFirst	.GetComponent<NGUIWidgetSwitch>().SetActive(( ReportMain.Instance.Page > 1)		);
		m_Back10	.GetComponent<NGUIWidgetSwitch>().SetActive(( ReportMain.Instance.Page > 1)		);
		m_Back01	.GetComponent<NGUIWidgetSwitch>().SetActive(( ReportMain.Instance.Page > 1)		);

		m_NextEnd	.GetComponent<NGUIWidgetSwitch>().SetActive(( ReportMain.Instance.Page < m_MaxPage)	);
		m_Next10	.GetComponent<NGUIWidgetSwitch>().SetActive(( ReportMain.Instance.Page < m_MaxPage)	);
		m_Next01	.GetComponent<NGUIWidgetSwitch>().SetActive(( ReportMain.Instance.Page < m_MaxPage)	);
	}

	/// <summary>
	/// Empty idle state. Its identity is the "ready for input" marker the handlers check.
	/// </summary>
	void	Process()
	{
	}

	void	Refresh()
	{
		// A null state makes every handler ignore input until the response arrives.
		m_Proc.Func = null;
		m_ScrollPanel	.ClearItem();
		SetActiveButton(false);
		// All four lists are nulled so that WaitLoad and callback_Response see only the new
		// response, never stale data from another category.
		ReportMain.Connector.BattleReportBattleList			= null;
		ReportMain.Connector.BattleReportQuestBattleList	= null;
		ReportMain.Connector.BattleReportDailyBattleList	= null;
		ReportMain.Connector.BattleReportQuickBattleList	= null;

		// 全表示リストを受信
		if( m_CkbEntry.isChecked)
		{
			ReportMain.Instance.Tab = ReportMain.ReportTab.ENTRY;
			// view_all is 0 for the all-entries list and 1 for the own-alliance list. The current
			// Page, already changed by the click handler, is sent as is.
			ReportMain.Instance.view_all = 0;
			ReportMain.Connector.RequestBattleReportBattleList(ReportMain.Instance.view_all , ReportMain.Instance.Page, callback_Response);
		}
		// 自アライアンスのみ表示リストを受信
		else if( m_CkbAlliance.isChecked)
		{
			ReportMain.Instance.Tab = ReportMain.ReportTab.ALLIANCE;
			ReportMain.Instance.view_all = 1;
			ReportMain.Connector.RequestBattleReportBattleList(ReportMain.Instance.view_all , ReportMain.Instance.Page, callback_Response);
		}
		// ミッションリストを受信
		else if( m_CkbMission.isChecked)
		{
			ReportMain.Instance.Tab = ReportMain.ReportTab.QUEST;
			ReportMain.Connector.RequestBattleReportQuestBattleList(ReportMain.Instance.Page, callback_Response);
		}
		// デイリーリストを受信
		else if( m_CkbWeek.isChecked)
		{
			ReportMain.Instance.Tab = ReportMain.ReportTab.DAILY;
			ReportMain.Connector.RequestBattleReportDailyBattleList(ReportMain.Instance.Page, callback_Response);
		}
		// クイックリストを受信
		else if( m_CkbQuick.isChecked)
		{
			ReportMain.Instance.Tab = ReportMain.ReportTab.QUICK;
			ReportMain.Connector.RequestBattleReportQuickBattleList(ReportMain.Instance.Page, callback_Response);
		}
	}

	void	callback_Response(bool success)
	{
		if(success)
		{
			// On success with any list present, WaitLoad fills the view. On success with no list,
			// or on failure, the state returns to Process and buttons are re-enabled so the user
			// can try again; the rows stay cleared and the page label keeps its old text.
			if( ReportMain.Connector.BattleReportBattleList != null || ReportMain.Connector.BattleReportQuestBattleList != null || ReportMain.Connector.BattleReportDailyBattleList != null || ReportMain.Connector.BattleReportQuickBattleList != null)
			{
				m_Proc.Func = WaitLoad;
			}
			else
			{
				m_Proc.Func = Process;
				SetActiveButton(true);
			}
		}
		else
		{
			m_Proc.Func = Process;
			SetActiveButton(true);
		}
	}

	// 項目の切り替え
	void	OnChangeType(bool state)
	{
		// Ignored while a request is pending. Only a box becoming checked triggers a refresh; a
		// box becoming unchecked does nothing. The current Page carries over to the new category.
		if( m_Proc == null || m_Proc.Func != Process){	return;	}
		if( state == false){	return;	}
		SeManager.PlaySE(AudioCueType.SE_FUNCTION1);
		Refresh();
	}

	// 前のページへ
	void	OnClickBack01(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process){	return;	}
		// On page 1 the page stays at 1, but the list is still requested again.
		if(ReportMain.Instance.Page > 1){		ReportMain.Instance.Page--;		}
		Refresh();
	}

	// 次のページへ
	void	OnClickNext01(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process){	return;	}
		if(ReportMain.Instance.Page < m_MaxPage){	ReportMain.Instance.Page++;	}
		Refresh();
	}

	// 前のページへ(10個)
	void	OnClickBack10(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process){	return;	}
		// Example: page 4 becomes -6, which is clamped to 1.
		ReportMain.Instance.Page -= 10;
		if(ReportMain.Instance.Page < 1){	ReportMain.Instance.Page = 1;	}
		Refresh();
	}

	// 次のページへ(10個)
	void	OnClickNext10(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process){	return;	}
		// Example: page 8 of 12 becomes 18, which is clamped to 12.
		ReportMain.Instance.Page += 10;
		if(ReportMain.Instance.Page > m_MaxPage){	ReportMain.Instance.Page = m_MaxPage;	}
		Refresh();
	}

	// 最初のページへ
	void	OnClickFirst(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process){	return;	}
		ReportMain.Instance.Page = 1;
		Refresh();
	}

	// 最後のページへ
	void	OnClickEnd(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process){	return;	}
		ReportMain.Instance.Page = m_MaxPage;
		Refresh();
	}

	#endregion
	/// <summary>
	/// Switches every widget under the button root and the checkbox root together, page buttons
	/// included. That is why WaitLoad calls SetPageButtonColor afterwards to refine them.
	/// </summary>
	void	SetActiveButton(bool set)
	{
		var switchs = m_RootButton.transform.GetComponentsInChildren<NGUIWidgetSwitch>();
		
		foreach(var s in switchs)
		{
			s.SetActive(set);
		}
		
		switchs = m_RootCheck.transform.GetComponentsInChildren<NGUIWidgetSwitch>();
		
		foreach(var s in switchs)
		{
			s.SetActive(set);
		}
	}
}
