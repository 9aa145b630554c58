/*
 * Runs the battle result screen. Create instantiates the result panel once, under the FIN_RESULT
 * group, and points the per-frame procedure at WaitLoad. Update keeps running WaitLoad until
 * FinResultMain's connector holds a BattleFinResult. Init then orders the nation entries, fills
 * the header labels, wires the tab checkboxes and opens the total view. Each tab change clears the
 * FIN_RESULT_DETAIL group and builds one detail view, hiding the tab and button switches until
 * that view calls back. Destroying the singleton aborts any running ranking connection and clears
 * both groups.
 */
using UnityEngine;

/// <summary>
/// 決戦結果の管理クラス
/// </summary>
public class FinResultManager : SingletonBase<FinResultManager>
{
    #region インスペクタ
    [SerializeField]
    private Transform m_Center;
    [SerializeField]
    private GameObject m_RootButton;
    [SerializeField]
    private GameObject m_RootCheck;
    public UICheckbox m_CkbResult;
    public UICheckbox m_CkbPrize;
    public UICheckbox m_CkbRanking;
    public UICheckbox m_CkbTotal;
    public UIEventListener m_BtnReportList;
    public UILabel m_WarName;
    public UILabel m_FinTime;
    public GameObject m_EndTime;
    public GameObject m_NonJoin;
    public ReportSlideIO m_Slide;
    [SerializeField]
    private GameObject[] m_AnchorObjects;
    #endregion

    #region 定数&enum
    /// <summary>
    /// 表示種別
    /// </summary>
    public enum SelectTab
    {
        Total = 0,      // 全体
        Result,          // 結果
        Prize,          // 報酬
        Ranking, // ランキング
    }
    #endregion

    #region メンバ変数
    /// <summary>
    /// Compared in OnChangeTab so the sound plays only when the tab actually changes, not when the
    /// same tab is reselected.
    /// </summary>
    private SelectTab m_Tab = SelectTab.Total;      // 表示種別
    private static UIEventListener.VoidDelegate dgo;

    private int m_CurPage = 1;
    private int m_IsSearch = 1;
    /// <summary>
    /// Display order of nation_result entries, filled by Init. With four nations the setter-free
    /// path replaces it with a four-element array; otherwise only the first two slots are written.
    /// </summary>
    private int[] m_Idx = new int[2];

    private Procedure m_Proc = new Procedure();
    private RankingConnector m_Connector = new RankingConnector();

    /// <summary>
    /// Kept static so later Create calls can toggle the existing panel instead of instantiating it
    /// again.
    /// </summary>
    private static GameObject m_Go = null;
    #endregion

    #region プロパティ
    /// <summary>
    /// These static accessors go through Instance, so they need the singleton to exist when called.
    /// </summary>
    public static int curPage
    {
        get { return Instance.m_CurPage; }
        set { Instance.m_CurPage = value; }
    }

    public static int isSearch
    {
        get { return Instance.m_IsSearch; }
        set { Instance.m_IsSearch = value; }
    }

    public static int[] idx
    {
        get { return Instance.m_Idx; }
        // Assigning replaces the whole array, so a caller can change its length.
        set { Instance.m_Idx = value; }
    }

    public static ReportSlideIO Slide
    {
        get { return Instance.m_Slide; }
    }

    public static Transform Center
    {
        get { return Instance.m_Center; }
    }

    public static RankingConnector Connector
    {
        get { return Instance.m_Connector; }
    }
    #endregion
    #region メソッド
    void Start()
    {
    }

    void Update()
    {
        // Func starts as WaitLoad and is switched to Process once data arrives, so this per-frame
        // call is what polls for the loaded result.
        m_Proc.Execute();
    }
    /// <summary>
    /// 作成
    /// </summary>
    public static bool Create(bool view, int idx, bool reverse)
    {
        if (Instance == null)
        {
            // The panel is created inside the FIN_RESULT group so OnSingletonDestroy can remove it
            // by clearing that group.
            UIManager.BeginGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT));
            m_Go = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Report/ui_fin_result.prefab", "ui");
            m_Go.SetActive(view);
            UIManager.EndGroup();
            BgCommon.ButtonNum(BgCommon.ButtonNumDef.ONE);
            BgCommon.title.text = Localization.instance.Get("WAR_RESULT_TITLE");
            // Instance is used right after instantiation, so the prefab must bring the singleton
            // into existence during InstantiatePanel.
            Instance.m_Proc.Func = Instance.WaitLoad;
        }
        else
        {
            // Later calls never rebuild the panel; they only set its visibility from view.
            m_Go.SetActive(view);
        }
        return true;
    }

    /// <summary>
    /// 唯一の実体が生成された際に呼ばれます。
    /// </summary>
    protected override void OnSingletonAwake()
    {
    }

    /// <summary>
    /// 唯一の実体が破棄される際に呼ばれます。
    /// </summary>
    protected override void OnSingletonDestroy()
    {
        if (m_Connector != null)
        {
            // An in-flight ranking request is aborted before its UI groups are cleared underneath
            // it.
            if (m_Connector.IsConnecting)
            {
                m_Connector.Abort();
            }
        }
        // Detail views live in their own group, cleared here together with the main panel group.
        UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));
        UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT));
    }

    /// <summary>
    /// データ待ち
    /// </summary>
    private void WaitLoad()
    {
        // Polled every frame; nothing happens until the result object is non-null, after which
        // Init runs exactly once.
        if (FinResultMain.Connector.BattleFinResult != null)
        {
            Init();
            m_Proc.Func = Process;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Init()
    {
        // Four entries keep their server order. Otherwise with no winner (win_nation_id 0) the
        // player's nation goes first, and with a winner the winning nation goes first.
        if (FinResultMain.Connector.BattleFinResult.nation_result.Length == 4)
	    {
            m_Idx = new int[] { 0, 1, 2, 3 };
	    }
        else if (FinResultMain.Connector.BattleFinResult.win_nation_id == 0)
        {
            // For example, if entry 1 is the player's nation, m_Idx becomes {1, 0}, so that entry
            // is shown first.
            if (FinResultMain.Connector.BattleFinResult.nation_result[1].key == PlayerContext.nationID)
            {
                m_Idx[0] = 1;
                m_Idx[1] = 0;
            }
            else
            {
                m_Idx[0] = 0;
                m_Idx[1] = 1;
            }
        }
        else
        {
            // For example, if entry 1 holds the winning id, m_Idx becomes {1, 0}; otherwise entry
            // 0 is the winner and the order stays {0, 1}.
            if (FinResultMain.Connector.BattleFinResult.nation_result[1].key == FinResultMain.Connector.BattleFinResult.win_nation_id)
            {
                m_Idx[0] = 1;
                m_Idx[1] = 0;
            }
            else
            {
                m_Idx[0] = 0;
                m_Idx[1] = 1;
            }
        }

        // レポート一覧へ移動
        m_BtnReportList.onClick = ((go) => { FinResultMain.Instance.OnClickReportList(go); });

        // Every hyphen in the time string becomes a slash.
        m_FinTime.text = FinResultMain.Connector.BattleFinResult.time.Replace("-", "/");
        m_WarName.text = FinResultMain.Instance.SelectBattleReportBattleList.name;

        // The total tab is always wired; the other three respond only when entry_flag is 1.
        m_CkbTotal.onStateChange = OnChangeTab;

        if (FinResultMain.Connector.BattleFinResult.entry_flag == 1)
        {
            m_CkbResult.onStateChange = OnChangeTab;
            m_CkbPrize.onStateChange = OnChangeTab;
            m_CkbRanking.onStateChange = OnChangeTab;
        }
        else
        {
            // A non-participant sees the non-join marker, and only the total tab remains.
            m_NonJoin.gameObject.SetActive(true);
            m_CkbResult.gameObject.SetActive(false);
            m_CkbPrize.gameObject.SetActive(false);
            m_CkbRanking.gameObject.SetActive(false);
        }



        // The total view opens first; its callback re-enables the switches.
        FinResultTotal.Create(callback_Create);
    }

    /// <summary>
    /// 処理更新
    /// </summary>
    void Process()
    {
    }

    /// <summary>コールバック　切替</summary>
    private void OnChangeTab(bool chk)
    {
        // Checkbox changes fire for both the newly checked and the unchecked box; only the checked
        // call acts, so each switch builds one view.
        if (!chk)
        {
            return;
        }

        // Switches stay hidden until the new view's callback_Create, or the final else branch,
        // turns them back on.
        SetActiveButton(false);

        if (m_CkbTotal.isChecked)
        {
            if (m_Tab != SelectTab.Total)
            {
                SeManager.PlaySE(SEObject.Info);
            }
            m_Tab = SelectTab.Total;
            m_EndTime.SetActive(true);
            // Clearing the detail group destroys the previous view. This is needed because a
            // detail Create returns false while its singleton still exists.
            UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));
            FinResultTotal.Create(callback_Create);
        }
        else if (m_CkbResult.isChecked)
        {
            if (m_Tab != SelectTab.Result)
            {
                SeManager.StopSE();
                SeManager.PlaySE(SEObject.Info);
            }
            m_Tab = SelectTab.Result;
            m_EndTime.SetActive(true);
            UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));
            FinResultTop.Create(callback_Create);
        }
        else if (m_CkbPrize.isChecked)
        {
            if (m_Tab != SelectTab.Prize)
            {
                SeManager.StopSE();
                SeManager.PlaySE(SEObject.Info);
            }
            m_Tab = SelectTab.Prize;
            m_EndTime.SetActive(true);
            UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));
            FinResultPrize.Create(callback_Create);
        }
        else if (m_CkbRanking.isChecked)
        {
            if (m_Tab != SelectTab.Ranking)
            {
                SeManager.StopSE();
                SeManager.PlaySE(SEObject.Info);
            }
            m_Tab = SelectTab.Ranking;
            // The ranking view is the only one that hides the end-time object.
            m_EndTime.SetActive(false);
            UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));
            FinResultRanking.Create(callback_Create);
        }
        else
        {
            // With no box checked nothing is built, so the switches are restored here directly.
            SetActiveButton(true);
        }
    }

    /// <summary>コールバック　生成後処理</summary>
    private void callback_Create()
    {
        // Passed to each detail view's Create and invoked at the end of its Init.
        SetActiveButton(true);
    }

    /// <summary>ボードアンカー表示設定</summary>
    /// <param name="dsp"></param>
    private void SetAnchorObject(bool dsp)
    {
        // サイドに表示しているメニューの表示/非表示設定
        foreach (var obj in m_AnchorObjects)
        {
            // Sets every object in m_AnchorObjects to the same visibility.
            obj.SetActive(dsp);
        }
    }

    /// <summary>ボタン表示設定</summary>
    /// <param name="set">表示フラグ</param>
    private void SetActiveButton(bool set)
    {
        // GetComponentsInChildren finds switches at any depth under both roots, not just direct
        // children.
        foreach (var switch_ in m_RootButton.transform.GetComponentsInChildren<NGUIWidgetSwitch>())
        {
            switch_.SetActive(set);
        }
        foreach (var switch_ in m_RootCheck.transform.GetComponentsInChildren<NGUIWidgetSwitch>())
        {
            switch_.SetActive(set);
        }
    }
    #endregion
}
