/*
 * Shows the paged personal ranking for one battle's quick final result. The user can filter it by
 * faction and sort it by one of three criteria. Init builds the filter and sort lists from saved
 * user settings and wires the pop and paging buttons. Update then runs whichever step m_Proc
 * holds: Request sends the query and parks in LoadWait, callback_Response moves on to Reload, and
 * Reload fills the scroll panel and idles in Process. The current page and a search flag live on
 * QuickFinResultManager and are shared with the Faction property and the click handlers. Every
 * input handler only acts while the idle Process step is current.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class QuickFinResultRanking : SingletonBase<QuickFinResultRanking>
{
    // //////////////////////////////////////////////////////////// Parameter(s)

    [SerializeField]
    private UILabel m_Update;

    [SerializeField]
    private UILabel m_Page;

    [SerializeField]
    private UILabel m_ListName;

    [SerializeField]
    private UILabel m_TotalName;

    [SerializeField]
    private UIEventListener m_PopFilter;

    [SerializeField]
    private UIEventListener m_PopSort;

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
    private NGUIScrollPanel m_ScrollPanel;

    private System.Action m_Delegate = null;

    public int Faction
    {
        // The saved value is an index into m_NationList, where 0 means all nations.
        get { return SystemFunction.LoadUserInt("QuickFinResultFaction", 0); }
        set
        {
            // A real change of filter makes the next load start again at page 1 and jump to the
            // player's own row.
            if (SystemFunction.LoadUserInt("QuickFinResultFaction", 0) != value)
            {
                QuickFinResultManager.curPage = 1;
                QuickFinResultManager.isSearch = 1;
            }
            SystemFunction.SaveUserInt("QuickFinResultFaction", value);
        }
    }

    /// <summary>
    /// Filter entries shown in the pop list; a chosen entry's index is what gets saved as the
    /// faction.
    /// </summary>
    private List<string> m_NationList = new List<string>();
    /// <summary>
    /// Sort entries in the form filter/sort, indexed the same way as the saved QuickFinResultSort
    /// value.
    /// </summary>
    private List<string> m_SortList = new List<string>();

    // //////////////////////////////////////////////////////////// MonoBehaviour

    private Procedure m_Proc = new Procedure();

    private void Start()
    { // only : Called on a single frame just before the update method is called the first time.
    }

    private void Update()
    {
        // Runs the current step once per frame; the steps swap m_Proc.Func to move the screen
        // between requesting, waiting, drawing and idling.
        m_Proc.Execute();
    }

    /// <summary>
    /// インスタンス生成
    /// </summary>
    /// <param name="callback">処理後に呼ぶコールバック</param>
    public static bool Create(System.Action callback)
    {
        // Only one ranking screen may exist at a time.
        if (SingletonBase<QuickFinResultRanking>.Instance != null)
        {	// 既に存在する場合は失敗
            return false;
        }
        // GameObject生成
        UIManager.BeginGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));

        UIManager.Instantiate("Assets/Resources/Prefabs/Report/ui_fin_result_ranking_quick.prefab", "ui", UIAnchor.Side.Center, QuickFinResultManager.Center);

        UIManager.EndGroup();

        // Instantiating the prefab is what makes Instance available here, so the callback and Init
        // must come after the Instantiate call.
        SingletonBase<QuickFinResultRanking>.Instance.m_Delegate = callback;

        SingletonBase<QuickFinResultRanking>.Instance.Init();

        return true;
    }

    // //////////////////////////////////////////////////////////// SingletonBase

    protected override void OnSingletonAwake()
    {
    }

    protected override void OnSingletonDestroy()
    {
        m_Proc = null;
        m_Delegate = null;
    }

    // //////////////////////////////////////////////////////////// function(s)

    private void Init()
    {
        // The scroll panel calls LoadItem for each row it needs to fill.
        m_ScrollPanel.ReplaceDelegate = LoadItem;

        // Index 0 is always the All entry, so the nation at list index k is TeamName k-1.
        m_NationList.Add(Localization.instance.Get("RANKING_FILTER_ALL"));

        int index = 0;

        foreach (var item in FinResultMain.Connector.BattleQuickFinResult.nation_result)
        {
            // Only the count of nation_result is used; names come from the TeamName enum in order
            // 0, 1, and so on.
            m_NationList.Add(Localization.instance.Get(Enum.GetName(typeof(FinResultMain.TeamName), index)));

            index++;
        }

        int nationlistIndex = 0;
        int faction = SystemFunction.LoadUserInt("QuickFinResultFaction", 0);
        string swName = String.Empty;
        // With faction 0 swName stays empty, no entry from 1 upward matches it, and the label
        // falls back to All.
        if (faction != 0)
        { //0 : All
            swName = m_NationList.ToArray()[faction];
        }
        for (int i = 1; i < m_NationList.Count; ++i)
        { //0 : All
            if (m_NationList[i] == swName)
            {
                nationlistIndex = i;
                break;
            }
        }
        m_PopFilter.GetComponentInChildren<UILabel>().text = m_NationList[nationlistIndex];
        m_PopFilter.onClick = OnSelectChangeFilter;
        string[] filter = {
			Localization.instance.Get("RANKING_TAB_PERSONAL")
		};
        string[] sort = {
			Localization.instance.Get("RANKING_LABEL_POINT"),
			Localization.instance.Get("RANKING_LABEL_ATTACK"),
			Localization.instance.Get("RANKING_LABEL_DEFENCE")
		};
        // One filter by three sorts gives three entries, for example "personal/point" at index 0,
        // matching sort indexes 0 to 2.
        for (int i = 0; i < 1; ++i)
        {
            for (int j = 0; j < 3; ++j)
            {
                m_SortList.Add(filter[i] + "/" + sort[j]);
            }
        }
        int sortlistIndex = SystemFunction.LoadUserInt("QuickFinResultSort", 0);
        m_PopSort.GetComponentInChildren<UILabel>().text = m_SortList[sortlistIndex];
        m_PopSort.onClick = OnSelectChangeSort;

        // Back buttons carry negative steps and Next buttons positive ones, which OnClickPaging
        // adds to curPage as is; for the SetPage buttons 0 means first page and any other value
        // means last.
        m_Back01.parameter = -1;
        m_Back01.onClick = OnClickPaging;
        m_Back10.parameter = -10;
        m_Back10.onClick = OnClickPaging;
        m_BackFirst.parameter = 0;
        m_BackFirst.onClick = OnClickSetPage;
        m_Next01.parameter = 1;
        m_Next01.onClick = OnClickPaging;
        m_Next10.parameter = 10;
        m_Next10.onClick = OnClickPaging;
        m_NextEnd.parameter = 1;
        m_NextEnd.onClick = OnClickSetPage;

        // load_ranking.
        if (QuickFinResultManager.Connector.BattleQuickRanking != null)
        {
            m_Proc.Func = Reload;
        }
        else
        {
            m_Proc.Func = Request;
        }
    }

    private void Process()
    {

    }

    private void LoadItem(int src, int dst, GameObject go)
    {
        SSvRankingPersonal item = null;
        // Rows whose index is past the received items are left as they are.
        if (dst < QuickFinResultManager.Connector.BattleQuickRanking.ranking_item.Length)
            item = (SSvRankingPersonal)QuickFinResultManager.Connector.BattleQuickRanking.ranking_item[dst];

        if (item != null)
        {
            // The join side is passed along with the row, and the friend option applies only when
            // enable_friend is 1.
            go.GetComponent<RankingList>().Setup(item, FinResultMain.Connector.BattleQuickFinResult.join_side, true, QuickFinResultManager.Connector.BattleQuickRanking.enable_friend == 1);
        }
    }

    private void Reload()
    {
        var i = 0;
        var j = 0;
        if (QuickFinResultManager.Connector.BattleQuickRanking.enable_friend == 1)
            m_TotalName.text = Localization.instance.Get("RANKING_LABEL_APPLY");
        else
            m_TotalName.text = string.Empty;
        m_ScrollPanel.ClearItem();
        var time = DateTime.Now;
        // After a new filter or sort, the list opens at the player's own row; the index of the
        // first matching user_key becomes the start position. Without a match, or on plain paging,
        // it starts at row 0.
        if (QuickFinResultManager.isSearch == 1)
        {
            foreach (var data in QuickFinResultManager.Connector.BattleQuickRanking.ranking_item)
            {
                if (data.user_key == PlayerContext.userID)
                {
                    j = i;
                    break;
                }
                i++;
            }
        }
        m_ScrollPanel.StartLoad(QuickFinResultManager.Connector.BattleQuickRanking.ranking_item.Length, j);
        time = TimeUtil.GetDateTime(QuickFinResultManager.Connector.BattleQuickRanking.update_date, true);
        // The page reported by the server replaces the locally requested one, so the label and
        // buttons follow the server.
        QuickFinResultManager.curPage = QuickFinResultManager.Connector.BattleQuickRanking.cur_page;
        m_Page.text = string.Format("{0}/{1}", QuickFinResultManager.curPage , QuickFinResultManager.Connector.BattleQuickRanking.max_page);
        RefreshButton(QuickFinResultManager.curPage, QuickFinResultManager.Connector.BattleQuickRanking.max_page);
        m_Update.text = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}", time.Year, time.Month, time.Day, time.Hour, time.Minute);
        QuickFinResultManager.isSearch = 0;
        // The creation callback fires only on the first successful draw and is then cleared.
        if (m_Delegate != null)
        {
            m_Delegate();
            m_Delegate = null;
        }
        m_Proc.Func = Process;
    }

    /// <summary>
    /// The back buttons are shown only when cur is above 1 and the next buttons only when cur is
    /// below max; with cur 1 and max 1, all six are hidden.
    /// </summary>
    private void RefreshButton(int cur, int max)
    {
        m_BackFirst.GetComponent<NGUIWidgetSwitch>().SetActive(cur > 1);
        m_Back10.GetComponent<NGUIWidgetSwitch>().SetActive(cur > 1);
        m_Back01.GetComponent<NGUIWidgetSwitch>().SetActive(cur > 1);
        m_NextEnd.GetComponent<NGUIWidgetSwitch>().SetActive(cur < max);
        m_Next10.GetComponent<NGUIWidgetSwitch>().SetActive(cur < max);
        m_Next01.GetComponent<NGUIWidgetSwitch>().SetActive(cur < max);
    }

    private void Request()
    {
        // Switching to LoadWait first means no further input is accepted until the response comes
        // back.
        m_Proc.Func = LoadWait;
        m_ListName.text = Localization.instance.Get("RANKING_LABEL_PERSONAL");
        int side = 0;
        // Faction 1 asks for the player's own side. Faction 2 asks for the other side as 3 minus
        // join_side, so join_side 1 gives 2 and 2 gives 1. Faction 0 sends 0, and any other value
        // also leaves side at 0.
        switch (Faction)
        {
            case 0:
                side = 0;
                break;
            case 1:
                side = FinResultMain.Connector.BattleQuickFinResult.join_side;
                break;
            case 2:
                side = 3 - FinResultMain.Connector.BattleQuickFinResult.join_side;
                break;
        }
        int sort = SystemFunction.LoadUserInt("QuickFinResultSort", 0);
        int type = 4;
        // Sort index 0 maps to request type 4, 1 to 2, and 2 to 3; any other saved value keeps
        // type 4.
        switch (sort)
        {
            case 0:
                type = 4;
                break;
            case 1:
                type = 2;
                break;
            case 2:
                type = 3;
                break;
        }
        QuickFinResultManager.Connector.RequestBattleQuickRanking(SingletonBase<FinResultMain>.Instance.SelectBattleReportBattleList.battle_id, side, type, QuickFinResultManager.curPage, callback_Response);
    }

    private void LoadWait()
    {

    }

    private void callback_Response(bool success)
    {
        // Only a successful response moves on to Reload.
        if (success)
        {
            m_Proc.Func = Reload;
        }
    }

    private void OnSelectChangeSort(GameObject go)
    {
                if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

                // Clearing the step keeps Update idle and blocks other buttons while the selection
                // list is open.
                m_Proc.Func = null;

        var settingSort = SystemFunction.LoadUserInt("QuickFinResultSort", 0);

        ReportListSelect.Create(Localization.instance.Get("RANKING_SORT_LABEL"), m_SortList.ToArray(), settingSort, callback_SelectChangeSort );
    }

    private void callback_SelectChangeSort(string SelectedItem)
    {
        // An empty selection is treated as cancel and returns to idle without reloading.
        if (SelectedItem.Length == 0)
        {
                        m_Proc.Func = Process;
            return;
        }

                m_PopSort.GetComponentInChildren<UILabel>().text = SelectedItem;

                m_Proc.Func = Request;
        // Turns the selected text back into its index in m_SortList so Init can restore the label
        // next time.
        int faction = 0;
        foreach (var f in m_SortList) {
            if (f.Equals(SelectedItem)) {
                break;
            }
            faction += 1;
        }
        SystemFunction.SaveUserInt("QuickFinResultSort", faction);

        // Makes the next Reload jump to the player's own row.
        QuickFinResultManager.isSearch = 1;
    }

    private void OnSelectChangeFilter(GameObject go)
    {
                if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

                m_Proc.Func = null;

        var settingFaction = SystemFunction.LoadUserInt("QuickFinResultFaction", 0);

        ReportListSelect.Create(Localization.instance.Get("RANKING_FILTER_LABEL"), m_NationList.ToArray(), settingFaction, callback_SelectChangeFilter );
    }

    private void callback_SelectChangeFilter(string SelectedItem)
    {
        if (SelectedItem.Length == 0)
        {
            m_Proc.Func = Process;
            return;
        }


        m_PopFilter.GetComponentInChildren<UILabel>().text = SelectedItem;

        // Setting Request before Faction matters little, because the request itself only runs on
        // the next Update after this callback has finished.
        m_Proc.Func = Request;

        int faction = 0;
        foreach (var f in m_NationList) {
            if (f.Equals(SelectedItem)) {
                break;
            }
            faction += 1;
        }
        // The setter resets curPage to 1 and sets isSearch only when the index differs from the
        // saved one.
        Faction = faction;
        SystemFunction.SaveUserInt("QuickFinResultFaction", Faction);

        QuickFinResultManager.isSearch = 1;
    }

    private void OnClickPaging(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

        // The page is adjusted after choosing Request, which is fine because Request reads curPage
        // on the next Update.
        m_Proc.Func = Request;

        int parameter = (int)go.GetComponent<UIEventListener>().parameter;
        QuickFinResultManager.curPage += parameter;
        // Keeps the requested page within 1..max_page, e.g. page 3 of 5 with Next10 gives 13 and
        // is clamped to 5.
        QuickFinResultManager.curPage = Mathf.Clamp(QuickFinResultManager.curPage, 1, QuickFinResultManager.Connector.BattleQuickRanking.max_page);
    }

    private void OnClickSetPage(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

        m_Proc.Func = Request;

        // The parameter was set in Init: 0 for the first-page button, 1 for the last-page button.
        int parameter = (int)go.GetComponent<UIEventListener>().parameter;
        if (parameter == 0)
        {
            QuickFinResultManager.curPage = 1;
        }
        else
        {
            QuickFinResultManager.curPage = QuickFinResultManager.Connector.BattleQuickRanking.max_page;
        }
        
        Mathf.Clamp(QuickFinResultManager.curPage, 1, QuickFinResultManager.Connector.BattleQuickRanking.max_page);
    }
}
