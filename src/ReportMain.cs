/*
 * Runs the battle report top screen and holds helpers the other report screens call. ChangeScene
 * and BackScene wrap SceneManager with a zero fade time, and GetGroupName and OtherGroupClear map
 * Group values to UI group names. SendCompleteConnect reads tab and page from the scene args,
 * stores the matching server response in the static connector, builds ReportTop and opens the
 * click gate. The click handlers close the gate, slide the panels out, save page and tab into the
 * current args, and pass report_top_* keys on so ReportListMain can restore this screen's state on
 * return.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReportMain : SingletonBase<ReportMain>
{
    private UILocalize m_Title;

    /// <summary>
    /// Every value except OTHER is an index into GroupName, so the enum and the array must stay in
    /// the same order.
    /// </summary>
    public enum Group
    {
        OTHER = -1,
        WAR_LIST = 0,
        BATTLE_LIST = 1,
        DETAIL = 2,
        FIN_RESULT = 3,
        FIN_RESULT_DETAIL = 4,
    }

    static private readonly string[] GroupName = new string[]
    {
        "report_war_list",
        "report_battle_list",
        "report_detail",
        "report_fin_result",
        "report_fin_result_detail",
    };

    /// <summary>
    /// Passed on as report_top_view_all whenever this screen opens a report list or fin result.
    /// </summary>
    private int m_ViewAll;

    public int view_all
    {
        get { return m_ViewAll; }
        set { m_ViewAll = value; }
    }

    /// <summary>
    /// Keeps one page number per tab, each starting at 1; Page reads and writes the one chosen by
    /// Tab.
    /// </summary>
    private int m_WarPage = 1;
    private int m_AllPage = 1;
    private int m_QuestPage = 1;
    private int m_DailyPage = 1;
    private int m_QuickPage = 1;

    public int Page
    {
        // A Tab value outside the enum reads as page 1, and the setter ignores it.
        get
        {
            switch (Tab)
            {
                case ReportTab.ENTRY:
                    return m_WarPage;
                case ReportTab.ALLIANCE:
                    return m_AllPage;
                case ReportTab.QUEST:
                    return m_QuestPage;
                case ReportTab.DAILY:
                    return m_DailyPage;
                case ReportTab.QUICK:
                    return m_QuickPage;
                default:
                    return 1;
            }
        }
        set
        {
            switch (Tab)
            {
                case ReportTab.ENTRY:
                    m_WarPage = value;
                    break;
                case ReportTab.ALLIANCE:
                    m_AllPage = value;
                    break;
                case ReportTab.QUEST:
                    m_QuestPage = value;
                    break;
                case ReportTab.DAILY:
                    m_DailyPage = value;
                    break;
                case ReportTab.QUICK:
                    m_QuickPage = value;
                    break;
            }
        }
    }

    /// <summary>
    /// Stored boxed in scene args under tab and report_top_tab. ReportListMain unboxes it as int,
    /// so the underlying type must stay int.
    /// </summary>
    public enum ReportTab
    {
        ENTRY,
        ALLIANCE,
        QUEST,
        DAILY,
        QUICK,
    }

    private ReportTab m_Tab;

    public ReportTab Tab
    {
        get { return m_Tab; }
        set { m_Tab = value; }
    }

    private SSvBattleReportBattleList m_SelectBattleReportBattleList;

    public SSvBattleReportBattleList SelectBattleReportBattleList
    {
        get { return m_SelectBattleReportBattleList; }
        set { m_SelectBattleReportBattleList = value; }
    }

    private SSvBattleReportDailyBattle m_SelectBattleReportDailyBattle;

    public SSvBattleReportDailyBattle SelectBattleReportDailyBattle
    {
        get { return m_SelectBattleReportDailyBattle; }
        set { m_SelectBattleReportDailyBattle = value; }
    }

    /// <summary>
    /// SendCompleteConnect sets Func to Process once a response is stored, and each click handler
    /// clears it.
    /// </summary>
    private Procedure m_Proc = new Procedure();

    // 通信プロトコル用データ
    static ReportConnector m_Connector = new ReportConnector();
    /// <summary>
    /// Static and shared across instances. RemoveConnectorResponse clears three of its list fields
    /// before each transition.
    /// </summary>
    public static ReportConnector Connector { get { return m_Connector; } }

    // Use this for initialization
    void Start()
    {
        UIManager.BeginGroup("report");
        BgCommon.Create(BgCommon.ButtonNumDef.TWO);
        BgCommon.title.text = Localization.instance.Get("BATTLE_REPORT_TITLE");
        UIManager.EndGroup();
    }

    // Update is called once per frame
    void Update()
    {
        m_Proc.Execute();
    }

    public static void ChangeScene(string scene, KeyValuePair<string, object>[] args)
    {
        ChangeScene(scene, true, args);
    }

    public static void ChangeScene(string scene, bool stack, KeyValuePair<string, object>[] args)
    {
        // Every report transition uses the Object scene type and a fade time of 0.0.
        SceneManager.ChangeScene(scene, SceneManager.Type.Object, stack, 0.0f, true, args);
    }

    public static void BackScene()
    {
        SceneManager.BackScene(0.0f, true);
    }

    // グループ取得関数
    static public string GetGroupName(Group group)
    {
        // Passing OTHER (-1) indexes outside the array and throws.
        return GroupName[(int)group];
    }

    // ほかのグループを削除する関数
    static public void OtherGroupClear(Group group)
    {
        // Clears every named group except the given one. For example, DETAIL (2) keeps
        // report_detail and clears the other four, while OTHER matches no index and clears all
        // five.
        for (int i = 0, len = GroupName.Length; i < len; i++)
        {
            if ((int)group != i)
            {
                UIManager.ClearGroup(GroupName[i]);
            }
        }
    }

    // 参戦中の報告を押したら
    public void OnClickReportItem(GameObject go)
    {
        // A tap is accepted only while Func is Process. Func is then cleared, so a second tap
        // before the scene changes is ignored.
        if (m_Proc == null || m_Proc.Func != Process)
            return;

        m_Proc.Func = null;

        // When go is null, the earlier battle selection is kept.
        if (go != null)
        {
            this.SelectBattleReportBattleList = (SSvBattleReportBattleList)go.GetComponent<UIEventListener>().parameter;
        }

        // Clearing the daily selection leaves only the battle selection set.
        this.SelectBattleReportDailyBattle = null;

        // 決定ＳＥ再生
        SeManager.PlaySE(87);

        // The list slides out with clip 1 and the top with clip 0. Each is destroyed when its clip
        // finishes.
        if (SingletonBase<ReportList>.Instance != null)
        {
            ReportList.Slide.PlayAnimation(
                1,
                new System.Action(
                    delegate()
                    {
                        Destroy(SingletonBase<ReportList>.Instance.gameObject);
                    }));
        }
        if (SingletonBase<ReportTop>.Instance != null)
        {
            ReportTop.Slide.PlayAnimation(
                0,
                new System.Action(
                    delegate()
                    {
                        Destroy(SingletonBase<ReportTop>.Instance.gameObject);
                    }));
        }

        // Missing page and tab are added as 1 and ENTRY, and existing values are written back
        // unchanged. SendCompleteConnect reads these keys when this scene's response is handled.
        if (SceneManager.CurrentScene.args != null)
        {
            object page;
            if (!SceneManager.CurrentScene.args.TryGetValue("page", out page))
            {
                page = 1;
                SceneManager.CurrentScene.args.Add("page", page);
            }
            else
            {
                SceneManager.CurrentScene.args["page"] = page;
            }

            object tab;
            if (!SceneManager.CurrentScene.args.TryGetValue("tab", out tab))
            {
                tab = ReportTab.ENTRY;
                SceneManager.CurrentScene.args.Add("tab", tab);
            }
            else
            {
                SceneManager.CurrentScene.args["tab"] = tab;
            }
        }

        // 遷移省略
        List<KeyValuePair<string, object>> before_args = new List<KeyValuePair<string, object>>();
        before_args.Add(new KeyValuePair<string, object>("SelectBattleReportBattleList", this.SelectBattleReportBattleList));
        // ReportListMain.OnClickReport reads these report_top_* keys and turns them back into page
        // and tab for the top screen.
        before_args.Add(new KeyValuePair<string, object>("report_top_page", this.Page));
        before_args.Add(new KeyValuePair<string, object>("report_top_tab", this.Tab));
        before_args.Add(new KeyValuePair<string, object>("report_top_view_all", view_all));

        //レポートリストのゴミが残るため
        RemoveConnectorResponse();

        //  クエストでは無い場合はレポートリストシーンへ遷移
        if (this.SelectBattleReportBattleList.is_battle_fin == 0 ||
            this.SelectBattleReportBattleList.battle_type == 1 ||
            this.SelectBattleReportBattleList.battle_type == 2)
        {

            // This branch runs when the battle is not finished or its battle_type is 1 or 2; any
            // other finished battle goes to fin_result. For example, is_battle_fin 1 with
            // battle_type 3 opens fin_result.
            before_args.Add(new KeyValuePair<string, object>("battle_type", this.SelectBattleReportBattleList.battle_type));
            before_args.Add(new KeyValuePair<string, object>("battle_id", this.SelectBattleReportBattleList.battle_id));
            before_args.Add(new KeyValuePair<string, object>("type", 0));
            // The list opens at page 1 with type 0. The filter is the saved report_filter user
            // setting, which defaults to 0.
            before_args.Add(new KeyValuePair<string, object>("page", 1));
            //空なら全部を0にする
            before_args.Add(new KeyValuePair<string, object>("filter", SystemFunction.LoadUserInt("report_filter", 0)));

            ChangeScene("report_list", before_args.ToArray());
        }
        //  クエストの場合は戦闘結果シーンへ遷移
        else
        {
            // Both stored results are cleared, so fin_result cannot read one left from an earlier
            // battle.
            Connector.BattleFinResult = null;
            Connector.BattleQuickFinResult = null;

            before_args.Add(new KeyValuePair<string, object>("battle_type", this.SelectBattleReportBattleList.battle_type));
            before_args.Add(new KeyValuePair<string, object>("battle_id", this.SelectBattleReportBattleList.battle_id));

            ChangeScene("fin_result", before_args.ToArray());
        }
    }

    // ログが押されたら
    public void OnClickDialyReportItem(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
            return;

        m_Proc.Func = null;

        // The battle selection is cleared so only the daily one is set.
        this.SelectBattleReportBattleList = null;

        if (go != null)
        {
            this.SelectBattleReportDailyBattle = (SSvBattleReportDailyBattle)go.GetComponent<UIEventListener>().parameter;
        }

        // 決定ＳＥ再生
        SeManager.PlaySE(87);

        if (SingletonBase<ReportList>.Instance != null)
        {
            ReportList.Slide.PlayAnimation(
                1,
                new System.Action(
                    delegate()
                    {
                        Destroy(SingletonBase<ReportList>.Instance.gameObject);
                    }));
        }
        if (SingletonBase<ReportTop>.Instance != null)
        {
            ReportTop.Slide.PlayAnimation(
                0,
                new System.Action(
                    delegate()
                    {
                        Destroy(SingletonBase<ReportTop>.Instance.gameObject);
                    }));
        }

        // Unlike OnClickReportItem, this stores the current Page and Tab and overwrites any
        // existing values.
        if (SceneManager.CurrentScene.args != null)
        {
            object page;
            if (!SceneManager.CurrentScene.args.TryGetValue("page", out page))
            {
                page = this.Page;
                SceneManager.CurrentScene.args.Add("page", page);
            }
            else
            {
                SceneManager.CurrentScene.args["page"] = this.Page;
            }

            object tab;
            if (!SceneManager.CurrentScene.args.TryGetValue("tab", out tab))
            {
                tab = this.Tab;
                SceneManager.CurrentScene.args.Add("tab", tab);
            }
            else
            {
                SceneManager.CurrentScene.args["tab"] = this.Tab;
            }
        }

        // 遷移省略
        List<KeyValuePair<string, object>> before_args = new List<KeyValuePair<string, object>>();
        // serverApiName makes ReportListMain.SendCompleteConnect store the daily list response,
        // and the animation index 1 is passed to ReportList.Create.
        before_args.Add(new KeyValuePair<string, object>("SelectBattleReportDailyBattle", this.SelectBattleReportDailyBattle));
        before_args.Add(new KeyValuePair<string, object>("reportListAnimationIndex", 1));
        before_args.Add(new KeyValuePair<string, object>("serverApiName", "BattleReportDailyList"));
        before_args.Add(new KeyValuePair<string, object>("page", 1));
        // Requires a daily selection, taken from go or from an earlier click.
        before_args.Add(new KeyValuePair<string, object>("daily_begin_day_id", this.SelectBattleReportDailyBattle.begin_day_id));
        before_args.Add(new KeyValuePair<string, object>("report_top_page", this.Page));
        before_args.Add(new KeyValuePair<string, object>("report_top_tab", this.Tab));
        before_args.Add(new KeyValuePair<string, object>("report_top_view_all", view_all));

        RemoveConnectorResponse();
        ChangeScene("report_list", before_args.ToArray());
    }

    // シングルトン時に呼び出し(通信後データの取得、生成時)
    protected override void OnSingletonAwake()
    {
    }

    // シングルトン終了時に呼び出し
    protected override void OnSingletonDestroy()
    {
        OtherGroupClear(Group.OTHER);

        UIManager.ClearGroup("report");

        // スタックを終わるごとにここで生成したbg_battle_sceneを削除する。
        UIManager.ClearGroup("battle_scene_bg");

        // An in-flight request is aborted and the indicator hidden when the screen is destroyed.
        if (Connector != null && Connector.IsConnecting)
        {
            SystemFunction.ShowIndicator(false);
            Connector.Abort();
        }
    }

    // 通信結果を削除し通信前に戻す
    private void RemoveConnectorResponse()
    {
        Connector.BattleReportBattleList = null;
        Connector.BattleReportQuestBattleList = null;
        Connector.BattleReportDailyBattleList = null;
    }

    void SendCompleteFadein()
    {
    }

    void SendCompleteConnect()
    {
        // シーン引数によってconnectorが格納する情報を変更する
        if (SceneManager.CurrentScene.args != null)
        {
            object o;
            // Missing tab defaults to ENTRY and missing page to 1. Tab is assigned before Page
            // because the Page setter writes to the field for the current tab. For example, tab
            // DAILY with page 3 sets m_DailyPage to 3.
            if (!SceneManager.CurrentScene.args.TryGetValue("tab", out o))
            {
                o = ReportTab.ENTRY;
            }
            this.Tab = (ReportTab)o;

            if (!SceneManager.CurrentScene.args.TryGetValue("page", out o))
            {
                o = 1;
            }
            this.Page = (int)o;

            // A positive report_sche_id takes the battle list response and passes the id to
            // ReportTop.Create. It then returns without the tab branch below, and a null response
            // leaves the gate closed.
            if (!SceneManager.CurrentScene.args.TryGetValue("report_sche_id", out o))
            {
                o = 0;
            }
            if ((int)o > 0)
            {
                Connector.BattleReportBattleList = ConnectManager.Response<BattleReportBattleListResponse>();
                if (Connector.BattleReportBattleList != null)
                {
                    // 通信後に生成
                    ReportTop.Create(2, false, (int)o);
                    m_Proc.Func = Process;
                }
                return;
            }
        }

        // Stores the response type that matches the current tab. ENTRY, ALLIANCE and any other
        // value use the battle list.
        if (this.Tab == ReportTab.QUEST)
        {
            Connector.BattleReportQuestBattleList = ConnectManager.Response<BattleReportQuestBattleListResponse>();
        }
        else if (this.Tab == ReportTab.DAILY)
        {
            Connector.BattleReportDailyBattleList = ConnectManager.Response<BattleReportDailyBattleListResponse>();
        }
        else if (this.Tab == ReportTab.QUICK)
        {
            Connector.BattleReportQuickBattleList = ConnectManager.Response<BattleReportQuickBattleListResponse>();
        }
        else
        {
            Connector.BattleReportBattleList = ConnectManager.Response<BattleReportBattleListResponse>();
        }

        // 通信が失敗していた場合はここで終わらせる
        if (Connector.BattleReportBattleList != null ||
            Connector.BattleReportQuestBattleList != null ||
            Connector.BattleReportDailyBattleList != null ||
            Connector.BattleReportQuickBattleList != null)
        {
            // 通信後に生成
            ReportTop.Create(2, false);
            // Reached only when at least one of the four responses is non-null. If all four are
            // null, ReportTop is not built and clicks stay blocked.
            m_Proc.Func = Process;
        }
    }

    void SendCompleteAssetBundle()
    {
    }

    void SendCompleteFadeout()
    {
    }

    void SendMessageBack()
    {
        // 遷移戻り時に通信で取った値を戻してから通信を削除する。
        var isPopupBack = false;
        RemoveConnectorResponse();
        // If the current args hold report_top_page, the zero-fade BackScene helper is used.
        // Otherwise SceneManager.BackScene is called with no arguments.
        if (SceneManager.CurrentScene.args != null && SceneManager.CurrentScene.args.ContainsKey("report_top_page"))
        {
            BackScene();
            isPopupBack = true;
        }

        if (! isPopupBack)
        {
            SceneManager.BackScene();
        }
    }

    void Process()
    {
    }
}
