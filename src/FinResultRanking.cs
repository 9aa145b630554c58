/*
 * Shows a paged battle-result ranking list, either per player or per alliance, and lets the user
 * filter it by nation, change the sort, jump between pages and search by name. A Procedure state
 * machine, advanced every frame from Update, runs one step at a time: Request sends a server query
 * and parks in LoadWait, callback_Response switches to Reload, and Reload fills the list and
 * settles in the idle Process state. Every button and popup handler acts only while the state is
 * Process, so a click during loading or while a selection dialog is open is ignored. Tab, sort and
 * faction are kept as saved user ints, and FinResultManager.curPage and isSearch carry the page
 * and the "jump to match" flag between requests.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 戦果ランキング.
/// </summary>
public class FinResultRanking : SingletonBase<FinResultRanking>
{
	/// <summary>
	/// Which ranking is shown; the value times 4 gives the first row of that tab's block in
	/// m_SortList.
	/// </summary>
	public enum SelectTab
	{
		PERSONAL,	// 個人該当リストタブ
		ALLIANCE,	// 連合該当リストタブ
	}


	[SerializeField]
	private UILabel					m_Update;
	[SerializeField]
	private UILabel					m_Page = null;
	[SerializeField]
	private UILabel					m_ListName = null;
	[SerializeField]
	private UIEventListener			m_PopFilter = null;
	[SerializeField]
	private UIEventListener			m_PopSort = null;
	[SerializeField]
	private UIEventListener			m_Back01 = null;
	[SerializeField]
	private UIEventListener			m_Back10 = null;
	[SerializeField]
	private UIEventListener			m_BackFirst = null;
	[SerializeField]
	private UIEventListener			m_Next01 = null;
	[SerializeField]
	private UIEventListener			m_Next10 = null;
	[SerializeField]
	private UIEventListener			m_NextEnd = null;
	[SerializeField]
	private UIInput					m_SearchWord = null;
	[SerializeField]
	private NGUIScrollPanel 		m_ScrollPanel;

	/// <summary>
	/// Set in Init and callback_SelectChangeSort, normally through the Tab property so a change
	/// also resets the page.
	/// </summary>
	private SelectTab				m_Tab;
	/// <summary>
	/// Callback from Create, called once after the first successful Reload and then cleared.
	/// </summary>
	private System.Action			m_Delegate;
	/// <summary>
	/// The current step is whichever method Func points to; Execute runs it once per frame.
	/// </summary>
	private Procedure				m_Proc = new Procedure();

	/// <summary>
	/// Index 0 is the "all" entry and index i (i ≥ 1) stands for nation_result[i - 1], a mapping
	/// callback_SelectChangeFilter relies on.
	/// </summary>
	List<string>					m_NationList = new List<string>();
	/// <summary>
	/// Eight "tab/mode" labels: indices 0-3 are personal and 4-7 are alliance, in the same mode
	/// order.
	/// </summary>
	List<string>					m_SortList = new List<string>();


	void Start()
	{
	}

	void Update()
	{
		m_Proc.Execute();
	}


	/// <summary>
	/// Returns false without doing anything if a ranking screen already exists. Instance is read
	/// right after Instantiate, so the prefab's component must already be the singleton instance by
	/// then.
	/// </summary>
	public static bool Create(System.Action callback)
	{
		if (SingletonBase<FinResultRanking>.Instance != null)
			return(false);
		UIManager.BeginGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));
		UIManager.Instantiate("Assets/Resources/Prefabs/Report/ui_fin_result_ranking.prefab", "ui", UIAnchor.Side.Center, FinResultManager.Center);
		UIManager.EndGroup();
		SingletonBase<FinResultRanking>.Instance.m_Delegate = callback;
		SingletonBase<FinResultRanking>.Instance.Init();
		return(true);
	}

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		m_Proc = null;
		m_Delegate = null;
	}


	void Init()
	{
		// The scroll panel calls LoadItem with a row index for each item it lays out.
		m_ScrollPanel.ReplaceDelegate = LoadItem;

		// リストの設定
		m_NationList.Add(Localization.instance.Get("RANKING_FILTER_ALL"));
		foreach (var nation in FinResultMain.Connector.BattleFinResult.nation_result)
		{
			// Adds names in nation_result order, so the list index minus one gives the
			// nation_result index.
			m_NationList.Add(DataContext.GetNationBaseData(nation.key).name);
		}

		// 地域
		int nationIndex = 0;
		// A saved faction of 0 means no filter, which keeps the "all" entry at index 0.
		var key = SystemFunction.LoadUserInt("FinResultFaction", 0);
		string name = string.Empty;
		if (key != 0)
		{
			name = DataContext.GetNationBaseData(key).name;
		}
		// The search starts at 1 because index 0 is the "all" entry, which no nation name should
		// match.
		for (int i = 1; i < m_NationList.Count; i++)
		{
			if (m_NationList[i] == name)
			{
				nationIndex = i;
				break;
			}
		}

		m_PopFilter.GetComponentInChildren<UILabel>().text = m_NationList[nationIndex];
		m_PopFilter.onClick = OnSelectChangeFilter;

		// 表示順
		var type = new string[] {Localization.instance.Get("RANKING_TAB_PERSONAL"),Localization.instance.Get("RANKING_TAB_ALLIANCE")};
		var mode = new string[] {Localization.instance.Get("RANKING_LABEL_DEFEAT"),Localization.instance.Get("RANKING_LABEL_TOTAL"),Localization.instance.Get("RANKING_LABEL_ATTACK"),Localization.instance.Get("RANKING_LABEL_DEFENCE")};
		for (int j = 0; j < 2; j++)
		{
			for (int i = 0; i < 4; i++)
			{
				m_SortList.Add(type[j] + "/" + mode[i]);
			}
		}

		// デフォルトでは個人戦果順
		Tab = (SelectTab)SystemFunction.LoadUserInt("FinResultTab", 0);
		// The modulo binds tighter than the addition, and the saved sort codes 4,1,2,3 become
		// columns 0-3; for example, alliance tab with sort 1 gives 1*4 + 1 = 5. The default 4 maps
		// to column 0.
		int sortIndex = (int)Tab * 4 + SystemFunction.LoadUserInt("FinResultSort", 4) % 4;
		m_PopSort.GetComponentInChildren<UILabel>().text = m_SortList[sortIndex];
		m_PopSort.onClick = OnSelectChangeSort;

		m_Back01.onClick = OnClickBack01;
		m_Back10.onClick = OnClickBack10;
		m_BackFirst.onClick = OnClickFirst;
		m_Next01.onClick = OnClickNext01;
		m_Next10.onClick = OnClickNext10;
		m_NextEnd.onClick = OnClickEnd;

		m_SearchWord.onSubmit = OnSearch;
		m_SearchWord.text = searchWord;

		// If this tab's ranking is already cached on the connector, it is redrawn without a server
		// call; otherwise a fresh request is sent.
		if(m_Tab == SelectTab.PERSONAL && FinResultManager.Connector.rankingPersonal != null ||
		   m_Tab == SelectTab.ALLIANCE && FinResultManager.Connector.rankingAlliance != null)
		{
			m_Proc.Func = Reload;
		}
		else
		{
			m_Proc.Func = Request;
		}
	}

	void Process()
	{
	}


	/// <summary>
	/// dst is the row index into the cached ranking_item array. A row past the end of the array, or
	/// a null entry, leaves the GameObject as it was.
	/// </summary>
	void LoadItem(int src, int dst, GameObject go)
	{
		// 個人
		if(m_Tab == SelectTab.PERSONAL && FinResultManager.Connector.rankingPersonal != null)
		{
			SSvRankingPersonal item = null;
			if(dst < FinResultManager.Connector.rankingPersonal.ranking_item.Length)
			{
				item = FinResultManager.Connector.rankingPersonal.ranking_item[dst];
			}
			if (item != null)
			{
				go.GetComponent<RankingList>().Setup(item);
			}
		}
		// 連合
		else if(m_Tab == SelectTab.ALLIANCE && FinResultManager.Connector.rankingAlliance != null)
		{
			SSvRankingAlliance item = null;
			if(dst < FinResultManager.Connector.rankingAlliance.ranking_item.Length)
			{
				item = FinResultManager.Connector.rankingAlliance.ranking_item[dst];
			}
			if (item != null)
			{
				go.GetComponent<RankingList>().Setup(item);
			}
		}
	}


	/// <summary>
	/// Rebuilds the list from the cached response for the current tab, then updates the update
	/// time, page label and arrow buttons, and finally goes idle in Process.
	/// </summary>
	void Reload()
	{
		int index = 0;
		int scrollPos = 0;

		// リストのクリア
		m_ScrollPanel.ClearItem();

		// 更新日設定
		DateTime upTime = DateTime.Now;

		// 個人戦果
		if(m_Tab == SelectTab.PERSONAL && FinResultManager.Connector.rankingPersonal != null)
		{
			// Only after a tab, sort, faction or search change does it look for a row to scroll
			// to. With search text it matches the exact user name; without, it finds the player's
			// own row. If nothing matches, scrollPos stays 0 and the list opens at the top.
			if(FinResultManager.isSearch == 1)
			{
				foreach(SSvRankingPersonal item in FinResultManager.Connector.rankingPersonal.ranking_item)
				{
					// 検索文字
					if(m_SearchWord.text.Length > 0)
					{
						if(item.user_name == m_SearchWord.text)
						{
							scrollPos = index;
							break;
						}
					}
					// 検索文字未記入
					else
					{
						if(item.user_key == PlayerContext.userID)
						{
							scrollPos = index;
							break;
						}
					}
					index++;
				}
			}
			m_ScrollPanel.StartLoad(FinResultManager.Connector.rankingPersonal.ranking_item.Length, scrollPos);

			// Replaces the default of DateTime.Now, which is shown only when no cached ranking
			// exists for the current tab.
			upTime = TimeUtil.GetDateTime(FinResultManager.Connector.rankingPersonal.update_date, true);

			// The server's cur_page overwrites the shared page, so a page request past the last
			// page ends up on the page the server returned.
			FinResultManager.curPage = FinResultManager.Connector.rankingPersonal.cur_page;
			m_Page.text = FinResultManager.curPage + "/" + FinResultManager.Connector.rankingPersonal.max_page;

			RefreshButton(FinResultManager.curPage, FinResultManager.Connector.rankingPersonal.max_page);
		}
		// 連合戦果
		else if(m_Tab == SelectTab.ALLIANCE && FinResultManager.Connector.rankingAlliance != null)
		{
			if(FinResultManager.isSearch == 1)
			{
				foreach(SSvRankingAlliance item in FinResultManager.Connector.rankingAlliance.ranking_item)
				{
					// 検索文字
					if(m_SearchWord.text.Length > 0)
					{
						if(item.name == m_SearchWord.text)
						{
							scrollPos = index;
							break;
						}
					}
					// 検索文字未記入
					else
					{
						// Without search text, the alliance list scrolls to the player's own
						// alliance.
						if(item.key == PlayerContext.resource.alliance_id)
						{
							scrollPos = index;
							break;
						}
					}
					index++;
				}
			}
			m_ScrollPanel.StartLoad(FinResultManager.Connector.rankingAlliance.ranking_item.Length, scrollPos);

			upTime = TimeUtil.GetDateTime(FinResultManager.Connector.rankingAlliance.update_date, true);

			FinResultManager.curPage = FinResultManager.Connector.rankingAlliance.cur_page;
			m_Page.text = FinResultManager.curPage + "/" + FinResultManager.Connector.rankingAlliance.max_page;

			RefreshButton(FinResultManager.curPage, FinResultManager.Connector.rankingAlliance.max_page);
		}


		// 更新日
		m_Update.text = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}",
		                              upTime.Year,
		                              upTime.Month,
		                              upTime.Day,
		                              upTime.Hour,
		                              upTime.Minute);

		// Cleared so that later redraws keep the scroll position instead of jumping to a match
		// again.
		FinResultManager.isSearch = 0;

		// The creation callback runs only once, after the first completed load.
		if(m_Delegate != null)
		{
			m_Delegate();
			m_Delegate = null;
		}

		m_Proc.Func = Process;
	}

	/// <summary>
	/// Back buttons are enabled only above page 1 and next buttons only below max, so with cur=1
	/// and max=1 all six are disabled.
	/// </summary>
	void RefreshButton(int cur, int max)
	{
		// 前へ
		m_BackFirst.GetComponent<NGUIWidgetSwitch>().SetActive(cur > 1);
		m_Back10.GetComponent<NGUIWidgetSwitch>().SetActive(cur > 1);
		m_Back01.GetComponent<NGUIWidgetSwitch>().SetActive(cur > 1);

		// 次へ
		m_NextEnd.GetComponent<NGUIWidgetSwitch>().SetActive(cur < max);
		m_Next10.GetComponent<NGUIWidgetSwitch>().SetActive(cur < max);
		m_Next01.GetComponent<NGUIWidgetSwitch>().SetActive(cur < max);
	}


	/// <summary>
	/// Sets LoadWait before sending, so the screen stays blocked until callback_Response moves it
	/// on. The sort code and page are read from the saved user int and FinResultManager.curPage, so
	/// handlers must update them before this runs.
	/// </summary>
	void Request()
	{
		// 戦果ロード待ちへ移行
		m_Proc.Func = LoadWait;

		// 個人
		if(m_Tab == SelectTab.PERSONAL)
		{
			m_ListName.text = Localization.instance.Get("RANKING_LABEL_PERSONAL");

			FinResultManager.Connector.RequestRankingViewPersonal(SingletonBase<FinResultMain>.Instance.SelectBattleReportBattleList.battle_id,
			                                                      Faction,
			                                                      0,		// 0:個人,1:連合 パネル不要
			                                                      SystemFunction.LoadUserInt("FinResultSort", 4),
			                                                      FinResultManager.curPage,
			                                                      FinResultManager.isSearch,
			                                                      m_SearchWord.text,
			                                                      callback_Response);
		}
		// 連合
		else if(m_Tab == SelectTab.ALLIANCE)
		{
			m_ListName.text = Localization.instance.Get("RANKING_LABEL_ALLIANCE");

			FinResultManager.Connector.RequestRankingViewAlliance(SingletonBase<FinResultMain>.Instance.SelectBattleReportBattleList.battle_id,
			                                                      Faction,
			                                                      SystemFunction.LoadUserInt("FinResultSort", 4),
			                                                      FinResultManager.curPage,
			                                                      FinResultManager.isSearch,
			                                                      m_SearchWord.text,
			                                                      callback_Response);
		}
		else
		{
			m_Proc.Func = Process;
		}
	}

	void LoadWait()
	{
	}

	/// <summary>
	/// Only success moves the state on, to Reload; on failure the state is left unchanged.
	/// </summary>
	void callback_Response(bool success)
	{
		if(success)
		{
			// 戦果ロード完了へ移行
			m_Proc.Func = Reload;
		}
	}


	/// <summary>
	/// Func is set to null while the dialog is open, so Update does nothing and all other handlers
	/// are blocked until a callback restores a state.
	/// </summary>
	void OnSelectChangeSort(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
			return;
		m_Proc.Func = null;

		// Uses the same tab*4 + sort%4 mapping as Init, so the dialog opens on the current row.
		int selectedIndex = SystemFunction.LoadUserInt("FinResultTab", 0) * 4 + SystemFunction.LoadUserInt("FinResultSort", 4) % 4;
		ReportListSelect.Create(Localization.instance.Get("RANKING_SORT_LABEL"), m_SortList.ToArray(), selectedIndex, callback_SelectChangeSort);
	}

	void callback_SelectChangeSort(string SelectedItem)
	{
		// An empty string means the dialog was closed without a choice, so the screen just goes
		// back to idle.
		if (SelectedItem.Length == 0)
		{
			m_Proc.Func = Process;
			return;
		}
		m_PopSort.GetComponentInChildren<UILabel>().text = SelectedItem;
		m_Proc.Func = Request;

		int i = 0;
		foreach (string item in m_SortList)
		{
			if (item.Equals(SelectedItem))
				break;
			i++;
		}

		// Rows 0-3 set the personal tab and rows 4-7 the alliance tab. Column 0 is saved as sort
		// code 4 and columns 1-3 as codes 1-3. Setting Tab through the property resets the page
		// only when the tab really changes. A label that matches no row leaves tab and sort as
		// they were.
		switch(i)
		{
		case 0:
			Tab = SelectTab.PERSONAL;
			SystemFunction.SaveUserInt("FinResultSort", 4);
			break;
		case 1:
			Tab = SelectTab.PERSONAL;
			SystemFunction.SaveUserInt("FinResultSort", 1);
			break;
		case 2:
			Tab = SelectTab.PERSONAL;
			SystemFunction.SaveUserInt("FinResultSort", 2);
			break;
		case 3:
			Tab = SelectTab.PERSONAL;
			SystemFunction.SaveUserInt("FinResultSort", 3);
			break;
		case 4:
			Tab = SelectTab.ALLIANCE;
			SystemFunction.SaveUserInt("FinResultSort", 4);
			break;
		case 5:
			Tab = SelectTab.ALLIANCE;
			SystemFunction.SaveUserInt("FinResultSort", 1);
			break;
		case 6:
			Tab = SelectTab.ALLIANCE;
			SystemFunction.SaveUserInt("FinResultSort", 2);
			break;
		case 7:
			Tab = SelectTab.ALLIANCE;
			SystemFunction.SaveUserInt("FinResultSort", 3);
			break;
		}

		SystemFunction.SaveUserInt("FinResultTab", (int)m_Tab);
		FinResultManager.isSearch = 1;
	}


	/// <summary>
	/// Finds the list row of the saved faction so the dialog opens on it. Faction 0 gives an empty
	/// name and keeps the "all" row.
	/// </summary>
	void OnSelectChangeFilter(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
			return;
		m_Proc.Func = null;
		
		int selectedIndex = 0;
		var key = SystemFunction.LoadUserInt("FinResultFaction", 0);
		string name = string.Empty;
		if (key != 0)
		{
			name = DataContext.GetNationBaseData(key).name;
		}
		for (int i = 0, cnt = m_NationList.Count; i < cnt; i++)
		{
			if (m_NationList[i] == name)
			{
				selectedIndex = i;
				break;
			}
		}
		ReportListSelect.Create(Localization.instance.Get("RANKING_FILTER_LABEL"), m_NationList.ToArray(), selectedIndex, callback_SelectChangeFilter);
	}

	void callback_SelectChangeFilter(string SelectedItem)
	{
		if (SelectedItem.Length == 0)
		{
			m_Proc.Func = Process;
			return;
		}
		m_PopFilter.GetComponentInChildren<UILabel>().text = SelectedItem;
		m_Proc.Func = Request;

		int index = 0;
		foreach (string item in m_NationList)
		{
			if (item.Equals(SelectedItem))
				break;
			index++;
		}

		// Row 0 ("all") and rows outside nation_result give faction 0; row i gives nation_result[i
		// - 1].key. Setting it through Faction resets the page to 1 when the value changes.
		Faction = 0;
		if (index > 0 && FinResultMain.Connector.BattleFinResult.nation_result.Length >= index)
		{
			Faction = FinResultMain.Connector.BattleFinResult.nation_result[index - 1].key;
		}
		SystemFunction.SaveUserInt("FinResultFaction", Faction);
		FinResultManager.isSearch = 1;
	}


	/// <summary>
	/// Bound to the input's submit event; the next Request sends the text, and Reload scrolls to
	/// the matching name.
	/// </summary>
	void OnSearch(string word)
	{
		if (m_Proc == null || m_Proc.Func != Process)
			return;
		m_Proc.Func = Request;
		
		searchWord = word;
		FinResultManager.isSearch = 1;
	}


	void OnClickBack01(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
			return;
		m_Proc.Func = Request;

		// The page is clamped at 1, but a request is sent even when the page does not change.
		if(FinResultManager.curPage > 1)
		{
			FinResultManager.curPage -= 1;
		}
	}

	void OnClickNext01(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
			return;
		m_Proc.Func = Request;

		// The upper bound comes from the cached response for the current tab.
		if(m_Tab == SelectTab.PERSONAL)
		{
			if(FinResultManager.curPage < FinResultManager.Connector.rankingPersonal.max_page)
			{
				FinResultManager.curPage += 1;
			}
		}
		else if(m_Tab == SelectTab.ALLIANCE)
		{
			if(FinResultManager.curPage < FinResultManager.Connector.rankingAlliance.max_page)
			{
				FinResultManager.curPage += 1;
			}
		}
	}
	
	void OnClickBack10(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
			return;
		m_Proc.Func = Request;
		
		// Moves back ten pages and clamps at 1; for example, page 7 gives -3 and then 1.
		FinResultManager.curPage -= 10;
		// デクリメントの限度
		if(FinResultManager.curPage < 1)
		{
			FinResultManager.curPage = 1;
		}
	}
	
	void OnClickNext10(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
			return;
		m_Proc.Func = Request;
		
		// If ten pages forward would go past max_page, the page falls back to the cached cur_page.
		// For example, from page 5 of 12, 15 is over the limit, so page 5 is requested again.
		FinResultManager.curPage += 10;
		// インクリメントの限度
		if(m_Tab == SelectTab.PERSONAL)
		{
			if(FinResultManager.curPage > FinResultManager.Connector.rankingPersonal.max_page)
			{
				FinResultManager.curPage = FinResultManager.Connector.rankingPersonal.cur_page;
			}
		}
		else if(m_Tab == SelectTab.ALLIANCE)
		{
			if(FinResultManager.curPage > FinResultManager.Connector.rankingAlliance.max_page)
			{
				FinResultManager.curPage = FinResultManager.Connector.rankingAlliance.cur_page;
			}
		}
	}

	void OnClickFirst(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
			return;
		m_Proc.Func = Request;
		
		FinResultManager.curPage = 1;
	}
	
	void OnClickEnd(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
			return;
		m_Proc.Func = Request;
		
		if(m_Tab == SelectTab.PERSONAL)
		{
			FinResultManager.curPage = FinResultManager.Connector.rankingPersonal.max_page;
		}
		else if(m_Tab == SelectTab.ALLIANCE)
		{
			FinResultManager.curPage = FinResultManager.Connector.rankingAlliance.max_page;
		}
	}

	/// <summary>
	/// 検索Text取得、更新
	/// </summary>
	public string searchWord
	{
		get
		{
			return m_SearchWord.text;
		}
		set
		{
			m_SearchWord.text = value;
		}
	}

	/// <summary>
	/// タブ設定、同じタブ押下なら1ページ目に移動
	/// </summary>
	public SelectTab Tab
	{
		get
		{
			return m_Tab;
		}
		set
		{
			if(m_Tab != value)
			{
				FinResultManager.curPage = 1;
				FinResultManager.isSearch = 1;
			}
			m_Tab = value;
		}
	}


	/// <summary>
	/// Backed directly by the saved user int, so the filter persists between screen openings. A new
	/// value resets the page to 1 and sets the search flag.
	/// </summary>
	public int Faction
	{
		get
		{
			return SystemFunction.LoadUserInt("FinResultFaction", 0);
		}
		set
		{
			if (SystemFunction.LoadUserInt("FinResultFaction", 0) != value)
			{
				FinResultManager.curPage = 1;
				FinResultManager.isSearch = 1;
			}
			SystemFunction.SaveUserInt("FinResultFaction", value);
		}
	}
}
