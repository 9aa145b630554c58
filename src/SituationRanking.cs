/*
 * Shows a paged ranking list on the situation screen, with a faction filter, a sort choice, page
 * buttons and name search. The list is either personal or alliance, or a single personal list in
 * quick mode. Tab, faction, sort, page, search word and the isSearch flag all live on the
 * SituationMain singleton, as does the connector holding the last response. Control runs through
 * m_Proc, whose Func runs every frame: Request sends a query and parks on LoadWait,
 * callback_Response switches to Reload on success, and Reload draws the list and parks on Process.
 * Each input handler acts only while Func is Process, then updates that state and schedules
 * Request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SituationRanking : SingletonBase<SituationRanking>
{
	[SerializeField] private UILabel m_Update = null;
	[SerializeField] private UILabel m_Page = null;
	[SerializeField] private UILabel m_ListName = null;
	[SerializeField] private UILabel m_PointName = null;
	[SerializeField] private UILabel m_TotalName = null;
	[SerializeField] private UIEventListener m_PopFilter = null;
	[SerializeField] private UIEventListener m_PopSort = null;
	[SerializeField] private UIEventListener m_Back01 = null;
	[SerializeField] private UIEventListener m_Back10 = null;
	[SerializeField] private UIEventListener m_BackFirst = null;
	[SerializeField] private UIEventListener m_Next01 = null;
	[SerializeField] private UIEventListener m_Next10 = null;
	[SerializeField] private UIEventListener m_NextEnd = null;
	[SerializeField] private UIInput m_SearchWord = null;

	/// <summary>
	/// Set only by the first Create; callback_Response runs it after the first response and then
	/// clears it, so it fires at most once.
	/// </summary>
	private Action m_Delegate = null;
	/// <summary>
	/// Found in Init, which points its ReplaceDelegate at LoadItem so each visible row is filled
	/// from the current response.
	/// </summary>
	private NGUIScrollPanel m_ScrollPanel = null;
	/// <summary>
	/// Step machine run by Update; the click, popup and search handlers treat Func == Process as
	/// "idle" and ignore input otherwise.
	/// </summary>
	private Procedure m_Proc = new Procedure();
	/// <summary>
	/// Filter labels: index 0 is the all entry and the rest are factions; the popup's current text
	/// is matched back to an index here.
	/// </summary>
	private List<String> m_NationList = new List<String>();
	/// <summary>
	/// Sort labels built as tab/type pairs; in normal mode the index is tab * 4 + type, e.g. index
	/// 5 is alliance with the second type.
	/// </summary>
	private List<String> m_SortList = new List<String>();

	/// <summary>
	/// The connector and all paging state belong to SituationMain; this class only reads and writes
	/// them.
	/// </summary>
	public RankingConnector Connector		{ get { return SingletonBase<SituationMain>.Instance.Connector; } }
	public SituationMain.SelectTab Tab {
		get { return SingletonBase<SituationMain>.Instance.Tab; }
		set
		{
			// A real change restarts at page 1 and raises isSearch so the next Reload searches
			// again; assigning the same tab leaves both alone.
			if (SingletonBase<SituationMain>.Instance.Tab != value) {
				SingletonBase<SituationMain>.Instance.curPage = 1;
				SingletonBase<SituationMain>.Instance.isSearch = 1;
			}
			SingletonBase<SituationMain>.Instance.Tab = value;
		}
	}
	public int Faction {
		get { return SingletonBase<SituationMain>.Instance.faction; }
		set
		{
			// Same rule as Tab: a changed faction resets the page to 1 and raises isSearch.
			if (SingletonBase<SituationMain>.Instance.faction != value) {
				SingletonBase<SituationMain>.Instance.curPage = 1;
				SingletonBase<SituationMain>.Instance.isSearch = 1;
			}
			SingletonBase<SituationMain>.Instance.faction = value;
		}
	}

	void Start()
	{
	}

	void Update()
	{
		// Runs whichever step Func holds; Request, Reload and the handlers move the screen along
		// by replacing Func.
		m_Proc.Execute();
	}

	// Static Method

	public static bool Create(Action dlgt)
	{
		// The first call clears the situation_child group, builds the prefab and stores dlgt;
		// later calls only re-run Init, so a dlgt passed then is dropped.
		if (SingletonBase<SituationRanking>.Instance == null) {
			UIManager.ClearGroup("situation_child");
			UIManager.BeginGroup("situation_child");
			UIManager.Instantiate("Assets/Resources/Prefabs/Situation/ui_situation_ranking.prefab", "ui");
			UIManager.EndGroup();

			SingletonBase<SituationRanking>.Instance.m_Delegate = dlgt;
			SingletonBase<SituationRanking>.Instance.Init();

		} else {
			SingletonBase<SituationRanking>.Instance.Init();
		}

		return true;
	}

	//-----------------------------
	// Singleton
	//-----------------------------
	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		m_Delegate = null;

		// An in-flight ranking request is aborted and its indicator hidden when this view is
		// destroyed.
		if (SingletonBase<SituationMain>.Instance != null && SingletonBase<SituationMain>.Instance.Connector != null && SingletonBase<SituationMain>.Instance.Connector.IsConnecting) {
			SystemFunction.ShowIndicator(false);
			SingletonBase<SituationMain>.Instance.Connector.Abort();
		}
		// The handlers check m_Proc for null first, so they ignore input from here on.
		m_Proc = null;
	}

	// Private Method

	//=============================================
	// Private Method
	//=============================================
	private void Init()
	{
		m_ScrollPanel = GetComponent<NGUIScrollPanel>();
		m_ScrollPanel.ReplaceDelegate = LoadItem;

		// Init re-runs on every Create, so both lists are emptied before being rebuilt to avoid
		// duplicate entries.
		m_NationList.Clear();
		m_SortList.Clear();

		//陣営プルダウン作成
		m_NationList.Add(Localization.instance.Get("RANKING_FILTER_ALL"));
		// Starts with the all label; it is overwritten below when the saved faction matches an
		// entry.
		m_PopFilter.GetComponentInChildren<UILabel>().text = m_NationList[0];

		// In quick mode the faction is an index into this three-entry list (0 all, 1 and 2 the
		// team names), so it selects the label directly.
		if (SituationMain.isQuick) {
			m_NationList.Add(BattleQuickStatic.GetTeamName(1));
			m_NationList.Add(BattleQuickStatic.GetTeamName(2));
			m_PopFilter.GetComponentInChildren<UILabel>().text = m_NationList.ToArray()[this.Faction];
		} else {
			// In normal mode the faction holds a nation id rather than an index, so the label is
			// found by comparing ids; with no match the all label stays.
			foreach (var nation in SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data) {
				m_NationList.Add(DataContext.GetNationBaseData(nation.id).name);
				if (nation.id == this.Faction) {
					m_PopFilter.GetComponentInChildren<UILabel>().text = DataContext.GetNationBaseData(nation.id).name;
				}
			}
		}
		m_PopFilter.onClick = OnSelectChangeFilter;

		//ソートID
		if (SituationMain.isQuick) {
			string[] tabs = { Localization.instance.Get("RANKING_TAB_PERSONAL") };
			string[] types = { Localization.instance.Get("RANKING_LABEL_POINT"),
							   Localization.instance.Get("RANKING_LABEL_ATTACK"),
							   Localization.instance.Get("RANKING_LABEL_DEFENCE")};
			// Quick mode gives three entries, and sort indexes them directly.
			for (int i = 0; i < 1; i++) {
				for (int j = 0; j < 3; j++) {
					m_SortList.Add(tabs[i] + "/" + types[j]);
				}
			}
			m_PopSort.GetComponentInChildren<UILabel>().text = m_SortList[SingletonBase<SituationMain>.Instance.sort];
		} else {
			string[] tabs = { Localization.instance.Get("RANKING_TAB_PERSONAL"),
							  Localization.instance.Get("RANKING_TAB_ALLIANCE") };
			string[] types = { Localization.instance.Get("RANKING_LABEL_DEFEAT"),
							   Localization.instance.Get("RANKING_LABEL_TOTAL"),
							   Localization.instance.Get("RANKING_LABEL_ATTACK"),
							   Localization.instance.Get("RANKING_LABEL_DEFENCE")};
			for (int i = 0; i < 2; i++) {
				for (int j = 0; j < 4; j++) {
					m_SortList.Add(tabs[i] + "/" + types[j]);
				}
			}
			// Restores the saved pair: alliance adds 4 and sort % 4 gives the type, so a stored
			// sort of 4 maps back to type 0. For example, alliance with sort 4 shows index 4, and
			// personal with sort 2 shows index 2.
			m_PopSort.GetComponentInChildren<UILabel>().text = m_SortList[(Tab.Equals(SituationMain.SelectTab.ALLIANCE) ? 4 : 0) + SingletonBase<SituationMain>.Instance.sort % 4];
		}
		m_PopSort.onClick = OnSelectChangeSort;
		
		//ページ送りボタンイベント
		m_Back01.onClick = OnClickBack01;
		m_Back10.onClick = OnClickBack10;
		m_BackFirst.onClick = OnClickFirst;
		m_Next01.onClick = OnClickNext01;
		m_Next10.onClick = OnClickNext10;
		m_NextEnd.onClick = OnClickEnd;

		m_SearchWord.onSubmit = OnSearch;
		// The search box is refilled from SituationMain so the word survives the view being
		// rebuilt.
		m_SearchWord.text = SingletonBase<SituationMain>.Instance.searchWord;

		// Init ends by sending the first request; Func stays LoadWait until the response arrives.
		Request();
	}

	private void Process()
	{
	}

	// Inspector Call

	void LoadItem(int src, int dst, GameObject go)
	{
		// The scroll panel calls this for each row. dst indexes the current response's
		// ranking_item, and rows past its end are left as they are. A quick ranking takes priority
		// on the personal tab and uses the Setup overload that also receives the player side and
		// whether enable_friend is 1.
		if (Tab == SituationMain.SelectTab.PERSONAL && Connector.BattleQuickRanking != null) {
			SSvRankingPersonal data = null;
			if (dst < Connector.BattleQuickRanking.ranking_item.Length)
				data = Connector.BattleQuickRanking.ranking_item[dst];

			if (data != null) {
				go.GetComponent<RankingList>().Setup(data, SingletonBase<SituationMain>.Instance.Response.situation_data.player_side, true, (Connector.BattleQuickRanking.enable_friend == 1));
			}

		} else if (Tab == SituationMain.SelectTab.PERSONAL && Connector.rankingPersonal != null) {
			SSvRankingPersonal data = null;
			if (dst < Connector.rankingPersonal.ranking_item.Length)
				data = Connector.rankingPersonal.ranking_item[dst];

			if (data != null) {
				go.GetComponent<RankingList>().Setup(data);
			}

		} else if (Tab == SituationMain.SelectTab.ALLIANCE && Connector.rankingAlliance != null) {
			SSvRankingAlliance data = null;
			if (dst < Connector.rankingAlliance.ranking_item.Length)
				data = Connector.rankingAlliance.ranking_item[dst];

			if (data != null) {
				go.GetComponent<RankingList>().Setup(data);
			}
		}
	}

	void Reload()
	{
		// cnt counts the entries passed. scroll becomes the index of the first match and stays 0
		// when nothing matches, so the list then opens at the top.
		int cnt = 0;
		int scroll = 0;

		// Headers depend on mode. Quick mode hides the search box and fills the apply column only
		// when enable_friend is 1.
		if (SituationMain.isQuick) {
			m_PointName.text = Localization.instance.Get("RANKING_LABEL_POINT");//ポイント
			if (Connector.BattleQuickRanking.enable_friend == 1) {
				m_TotalName.text = Localization.instance.Get("RANKING_LABEL_APPLY");//協力申請
			} else {
				m_TotalName.text = string.Empty;
			}
			m_SearchWord.gameObject.SetActive(false);
		} else {
			m_PointName.text = Localization.instance.Get("RANKING_LABEL_DEFEAT");
			m_TotalName.text = Localization.instance.Get("RANKING_LABEL_TOTAL");
			m_SearchWord.gameObject.SetActive(true);
		}

		m_ScrollPanel.ClearItem();

		// 更新時間
		DateTime dt = DateTime.Now;
		// Stays a dash unless the response carries a positive update_date.
		m_Update.text = "-";

		if (Tab == SituationMain.SelectTab.PERSONAL && Connector.BattleQuickRanking != null) {
			// Quick rankings always scroll to the player's own row, whatever isSearch holds.
			foreach (var data in Connector.BattleQuickRanking.ranking_item) {
				if (data.user_key == PlayerContext.userID) {
					scroll = cnt;
					break;
				}
				cnt++;
			}
			m_ScrollPanel.StartLoad(Connector.BattleQuickRanking.ranking_item.Length, scroll);
			if (Connector.BattleQuickRanking.update_date > 0) {
				dt = TimeUtil.GetDateTime(Connector.BattleQuickRanking.update_date, true);
				m_Update.text = String.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);
			}

			// The page is read back from the response rather than kept from the request, so the
			// label and buttons match what was returned.
			SingletonBase<SituationMain>.Instance.curPage = Connector.BattleQuickRanking.cur_page;
			m_Page.text = SingletonBase<SituationMain>.Instance.curPage + "/" + Connector.BattleQuickRanking.max_page;
			RefreshButton(SingletonBase<SituationMain>.Instance.curPage, Connector.BattleQuickRanking.max_page);

		} else if (Tab == SituationMain.SelectTab.PERSONAL && Connector.rankingPersonal != null) {
			// Only right after a change or search: a non-empty search word must equal a user name
			// exactly, otherwise the player's own user key is sought. For example, with an empty
			// word and the player third in the list, scroll is 2.
			if (SingletonBase<SituationMain>.Instance.isSearch == 1) {
				foreach (var data in Connector.rankingPersonal.ranking_item) {
					if (m_SearchWord.text.Length > 0) {
						if (data.user_name == m_SearchWord.text) {
							scroll = cnt;
							break;
						}
					} else {
						if (data.user_key == PlayerContext.userID) {
							scroll = cnt;
							break;
						}
					}
					cnt++;
				}
			}
			m_ScrollPanel.StartLoad(Connector.rankingPersonal.ranking_item.Length, scroll);
			if (Connector.rankingPersonal.update_date > 0) {
				dt = TimeUtil.GetDateTime(Connector.rankingPersonal.update_date, true);
				m_Update.text = String.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);
			}

			SingletonBase<SituationMain>.Instance.curPage = Connector.rankingPersonal.cur_page;
			m_Page.text = SingletonBase<SituationMain>.Instance.curPage + "/" + Connector.rankingPersonal.max_page;
			RefreshButton(SingletonBase<SituationMain>.Instance.curPage, Connector.rankingPersonal.max_page);

		} else if (Tab == SituationMain.SelectTab.ALLIANCE && Connector.rankingAlliance != null) {
			// Same as the personal case, but it matches alliance names or the player's alliance
			// id.
			if (SingletonBase<SituationMain>.Instance.isSearch == 1) {
				foreach (var data in Connector.rankingAlliance.ranking_item) {
					if (m_SearchWord.text.Length > 0) {
						if (data.name == m_SearchWord.text) {
							scroll = cnt;
							break;
						}
					} else {
						if (data.key == PlayerContext.resource.alliance_id) {
							scroll = cnt;
							break;
						}
					}
					cnt++;
				}
			}
			m_ScrollPanel.StartLoad(Connector.rankingAlliance.ranking_item.Length, scroll);
			if (Connector.rankingAlliance.update_date > 0) {
				dt = TimeUtil.GetDateTime(Connector.rankingAlliance.update_date, true);
				m_Update.text = String.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);
			}

			SingletonBase<SituationMain>.Instance.curPage = Connector.rankingAlliance.cur_page;
			m_Page.text = SingletonBase<SituationMain>.Instance.curPage + "/" + Connector.rankingAlliance.max_page;
			RefreshButton(SingletonBase<SituationMain>.Instance.curPage, Connector.rankingAlliance.max_page);
		}

		// isSearch is cleared so later reloads keep their scroll position. Events are re-enabled
		// after the paging and search handlers disabled them, and Process reopens input.
		SingletonBase<SituationMain>.Instance.isSearch = 0;
		SystemFunction.EnableEvents(this.gameObject, true);

		m_Proc.Func = Process;
	}

	/// <summary>
	/// Back buttons need a page before cur and forward buttons a page after it. For example, page 1
	/// of 5 disables back and enables forward, and page 1 of 1 disables all six.
	/// </summary>
	private void RefreshButton(int cur, int max)
	{
		m_BackFirst.GetComponent<UIButton>().isEnabled = (cur > 1);
		m_Back10.GetComponent<UIButton>().isEnabled = (cur > 1);
		m_Back01.GetComponent<UIButton>().isEnabled = (cur > 1);
		m_NextEnd.GetComponent<UIButton>().isEnabled = (cur < max);
		m_Next10.GetComponent<UIButton>().isEnabled = (cur < max);
		m_Next01.GetComponent<UIButton>().isEnabled = (cur < max);
	}


	void Request()
	{
		// Set first so the handlers stay blocked while the request is out; the final else puts
		// Process back when no request is sent.
		m_Proc.Func = LoadWait;

		if (SituationMain.isQuick) {	// クイックモード
			int nation;
			// Maps the quick filter index to a nation: 0 stays 0, 1 is the player's side, and 2 is
			// 3 minus it, so with player_side 1 the other side is 2.
			if (this.Faction == 0) {
				nation = 0;
			} else if (this.Faction == 1) {
				nation = SingletonBase<SituationMain>.Instance.Response.situation_data.player_side;
			} else {
				nation = 3 - SingletonBase<SituationMain>.Instance.Response.situation_data.player_side;
			}
			int type = 4;
			// Quick sort index to request type: 0 gives 4, 1 gives 2, 2 gives 3, and any other
			// value keeps the default 4.
			switch (SingletonBase<SituationMain>.Instance.sort) {
			case 0:	type = 4;	break;
			case 1:	type = 2;	break;
			case 2:	type = 3;	break;
			}

			m_ListName.text = Localization.instance.Get("RANKING_LABEL_PERSONAL");
			Connector.RequestBattleQuickRanking(PlayerContext.warInfo.battle_id, nation, type, SingletonBase<SituationMain>.Instance.curPage, callback_Response);
		} else if (Tab == SituationMain.SelectTab.PERSONAL) {

			m_ListName.text = Localization.instance.Get("RANKING_LABEL_PERSONAL");
			// Normal requests send the faction id, sort, page, isSearch and the search box text as
			// typed.
			Connector.RequestRankingViewPersonal(PlayerContext.warInfo.battle_id,
													Faction, 0, SingletonBase<SituationMain>.Instance.sort,
													SingletonBase<SituationMain>.Instance.curPage, SingletonBase<SituationMain>.Instance.isSearch, m_SearchWord.text,
													callback_Response);

		} else if (Tab == SituationMain.SelectTab.ALLIANCE) {

			m_ListName.text = Localization.instance.Get("RANKING_LABEL_ALLIANCE");
			Connector.RequestRankingViewAlliance(PlayerContext.warInfo.battle_id,
													Faction, SingletonBase<SituationMain>.Instance.sort,
													SingletonBase<SituationMain>.Instance.curPage, SingletonBase<SituationMain>.Instance.isSearch, m_SearchWord.text,
													callback_Response);
		} else {
			m_Proc.Func = Process;
		}
	}

	private void LoadWait()
	{
	}

	private void callback_Response(bool success)
	{
		// On failure Func is left unchanged; either way the stored Create delegate runs here and
		// is cleared.
		if (success) {
			m_Proc.Func = Reload;
		}

		if (m_Delegate != null) {
			m_Delegate();
			m_Delegate = null;
		}
	}

	private void OnSelectChangeSort(GameObject go)
	{
		// Ignored while a request or reload is pending; the index of the current label preselects
		// the dialog and falls back to 0 if none matches.
		if (m_Proc == null || m_Proc.Func != Process) {
			return;
		}

		int sel = 0;
		for (int i = 0, max = m_SortList.Count; i < max; ++i) {
			if (m_SortList[i].Equals(m_PopSort.GetComponentInChildren<UILabel>().text)) {
				sel = i;
				break;
			}
		}

		ReportListSelect.Create(Localization.instance.Get("RANKING_SORT_LABEL"), m_SortList.ToArray(), sel, callback_SelectChangeSort);
	}

	private void callback_SelectChangeSort(String SelectedItem)
	{
		// An empty selection means the dialog closed without a choice, so nothing changes.
		if (SelectedItem.Length == 0) {
			return;
		}
		m_PopSort.GetComponentInChildren<UILabel>().text = SelectedItem;
		// Request runs on a later frame, so the tab and sort set below are what it sends.
		m_Proc.Func = Request;

		int sel = 0;
		foreach (var setitem in m_SortList) {
			if (setitem.Equals(SelectedItem)) {
				break;
			}
			sel++;
		}

		if (SituationMain.isQuick) {
			SingletonBase<SituationMain>.Instance.sort = sel;
			SystemFunction.SaveUserInt("QuickSituationSort", SingletonBase<SituationMain>.Instance.sort);
		} else {
			// Normal mode splits sel into a tab (0 to 3 personal, 4 to 7 alliance) and a sort.
			// Type 0 is stored as 4 and types 1 to 3 as themselves, e.g. sel 6 gives alliance with
			// sort 2. Setting Tab also resets the page when the tab changes.
			switch (sel) {
			case 0:	Tab = SituationMain.SelectTab.PERSONAL;	SingletonBase<SituationMain>.Instance.sort = 4;	break;
			case 1:	Tab = SituationMain.SelectTab.PERSONAL;	SingletonBase<SituationMain>.Instance.sort = 1;	break;
			case 2:	Tab = SituationMain.SelectTab.PERSONAL;	SingletonBase<SituationMain>.Instance.sort = 2;	break;
			case 3:	Tab = SituationMain.SelectTab.PERSONAL;	SingletonBase<SituationMain>.Instance.sort = 3;	break;
			case 4:	Tab = SituationMain.SelectTab.ALLIANCE;	SingletonBase<SituationMain>.Instance.sort = 4;	break;
			case 5:	Tab = SituationMain.SelectTab.ALLIANCE;	SingletonBase<SituationMain>.Instance.sort = 1;	break;
			case 6:	Tab = SituationMain.SelectTab.ALLIANCE;	SingletonBase<SituationMain>.Instance.sort = 2;	break;
			case 7:	Tab = SituationMain.SelectTab.ALLIANCE;	SingletonBase<SituationMain>.Instance.sort = 3;	break;
			}

			// Quick and normal mode save their choices under separate keys.
			SystemFunction.SaveUserInt("SituationTab", (int)Tab);
			SystemFunction.SaveUserInt("SituationSort", SingletonBase<SituationMain>.Instance.sort);
		}
		// Makes the next Reload scroll to the search match or to the player's own row.
		SingletonBase<SituationMain>.Instance.isSearch = 1;
	}

	private void OnSelectChangeFilter(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process) {
			return;
		}

		int sel = 0;
		for (int i = 0, max = m_NationList.Count; i < max; ++i) {
			if (m_NationList[i].Equals(m_PopFilter.GetComponentInChildren<UILabel>().text)) {
				sel = i;
				break;
			}
		}

		// The current filter label's index preselects the dialog, with 0 as the fallback.
		ReportListSelect.Create(Localization.instance.Get("RANKING_FILTER_LABEL"), m_NationList.ToArray(), sel, callback_SelectChangeFilter);
	}

	private void callback_SelectChangeFilter(String SelectedItem)
	{
		if (SelectedItem.Length == 0) {
			return;
		}
		m_PopFilter.GetComponentInChildren<UILabel>().text = SelectedItem;
		m_Proc.Func = Request;

		int sel = 0;
		foreach (var setitem in m_NationList) {
			if (setitem.Equals(SelectedItem)) {
				break;
			}
			sel++;
		}

		// Faction first resets to 0 (all), which index 0 keeps. Quick mode stores the list index
		// itself; normal mode stores the nation id at nation_data[sel - 1], because list entry 0
		// is the all label.
		this.Faction = 0;
		if (sel > 0) {
			if (SituationMain.isQuick) {
				this.Faction = sel;
				SystemFunction.SaveUserInt("QuickSituationFaction", this.Faction);

			} else {
				// Guards the sel - 1 lookup. When no label matched, sel equals the list count, one
				// past nation_data, so the faction stays 0.
				if (SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data.Length >= sel) {
					this.Faction = SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data[sel - 1].id;
				}
				SystemFunction.SaveUserInt("SituationFaction", this.Faction);
			}
		}
		SingletonBase<SituationMain>.Instance.isSearch = 1;
	}

	void OnSearch(String word)
	{
		if (m_Proc == null || m_Proc.Func != Process) {
			return;
		}
		
		// Input stays off until Reload turns it back on; Request sends the search box text and
		// isSearch.
		SystemFunction.DisableEvents(this.gameObject, true);
		m_Proc.Func = Request;

		SingletonBase<SituationMain>.Instance.searchWord = word;
		SingletonBase<SituationMain>.Instance.isSearch = 1;
	}

	// ページ送りボタン
	void OnClickBack01(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process) {
			return;
		}

		SystemFunction.DisableEvents(this.gameObject, true);
		m_Proc.Func = Request;
		
		// Stays at 1 on the first page.
		if (SingletonBase<SituationMain>.Instance.curPage > 1) {
			SingletonBase<SituationMain>.Instance.curPage--;
		}
	}
	void OnClickNext01(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process) {
			return;
		}
		
		SystemFunction.DisableEvents(this.gameObject, true);
		m_Proc.Func = Request;

		// The upper bound is max_page from the response last shown for the current tab.
		if (Tab == SituationMain.SelectTab.PERSONAL && Connector.BattleQuickRanking != null) {
			if (SingletonBase<SituationMain>.Instance.curPage < Connector.BattleQuickRanking.max_page) {
				SingletonBase<SituationMain>.Instance.curPage += 1;
			}
		} else if (Tab == SituationMain.SelectTab.PERSONAL && SingletonBase<SituationMain>.Instance.curPage < Connector.rankingPersonal.max_page) {
			SingletonBase<SituationMain>.Instance.curPage += 1;
		} else if (Tab == SituationMain.SelectTab.ALLIANCE && SingletonBase<SituationMain>.Instance.curPage < Connector.rankingAlliance.max_page) {
			SingletonBase<SituationMain>.Instance.curPage += 1;
		}
	}
	void OnClickBack10(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process) {
			return;
		}
		
		SystemFunction.DisableEvents(this.gameObject, true);
		m_Proc.Func = Request;
		
		// For example, page 7 minus 10 is -3, which is clamped to 1.
		SingletonBase<SituationMain>.Instance.curPage -= 10;
		if (SingletonBase<SituationMain>.Instance.curPage < 1) {
			SingletonBase<SituationMain>.Instance.curPage = 1;
		}
	}
	void OnClickNext10(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process) {
			return;
		}
		
		SystemFunction.DisableEvents(this.gameObject, true);
		m_Proc.Func = Request;
		
		SingletonBase<SituationMain>.Instance.curPage += 10;

		// If the jump passes max_page, the page is set back to cur_page from the last response.
		if (Tab == SituationMain.SelectTab.PERSONAL && Connector.BattleQuickRanking != null) {
			if (SingletonBase<SituationMain>.Instance.curPage > Connector.BattleQuickRanking.max_page) {
				SingletonBase<SituationMain>.Instance.curPage = Connector.BattleQuickRanking.cur_page;
			}
		} else if (Tab == SituationMain.SelectTab.PERSONAL && SingletonBase<SituationMain>.Instance.curPage > Connector.rankingPersonal.max_page) {
			SingletonBase<SituationMain>.Instance.curPage = Connector.rankingPersonal.cur_page;
		} else if (Tab == SituationMain.SelectTab.ALLIANCE && SingletonBase<SituationMain>.Instance.curPage > Connector.rankingAlliance.max_page) {
			SingletonBase<SituationMain>.Instance.curPage = Connector.rankingAlliance.cur_page;
		}

	}
	void OnClickFirst(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process) {
			return;
		}
		
		SystemFunction.DisableEvents(this.gameObject, true);
		m_Proc.Func = Request;

		SingletonBase<SituationMain>.Instance.curPage = 1;
	}
	
	void OnClickEnd(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process) {
			return;
		}
		
		SystemFunction.DisableEvents(this.gameObject, true);
		m_Proc.Func = Request;

		// Jumps to max_page from the last response for the current tab.
		if (Tab == SituationMain.SelectTab.PERSONAL && Connector.BattleQuickRanking != null) {
			SingletonBase<SituationMain>.Instance.curPage = Connector.BattleQuickRanking.max_page;
		} else if (Tab == SituationMain.SelectTab.PERSONAL) {
			SingletonBase<SituationMain>.Instance.curPage = Connector.rankingPersonal.max_page;
		} else if (Tab == SituationMain.SelectTab.ALLIANCE) {
			SingletonBase<SituationMain>.Instance.curPage = Connector.rankingAlliance.max_page;
		}
	}
}
