/*
 * Drives the report list screen. Start reads the selected battle, the daily battle and the slide
 * animation index from the current scene's arguments and builds the list. SendCompleteConnect
 * stores the server response in the static connector, choosing the field by the serverApiName
 * argument. A click is accepted only while m_Proc.Func is Process, and the click clears it, so
 * later taps are ignored while the list slides out. The click then packs the selection and filter
 * state into arguments and opens either the detail scene or the top screen. The connector's list
 * responses are cleared before each scene change and on destroy, so the next screen does not read
 * old results.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReportListMain : SingletonBase<ReportListMain>
{
    private UILocalize m_Title;

    /// <summary>
    /// Handed back to the top screen as flag_view_alliance when the saved tab is ENTRY or ALLIANCE.
    /// </summary>
    private int m_ViewAll;

    public int view_all
    {
        get { return m_ViewAll; }
        set { m_ViewAll = value; }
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

    private SSvBattleDetailReport m_SelectBattleReportList;

    public SSvBattleDetailReport SelectBattleReportList
    {
        get { return m_SelectBattleReportList; }
        set { m_SelectBattleReportList = value; }
    }

    /// <summary>
    /// Its Func acts as the input gate: Process means the screen is idle and takes a click, and
    /// null means a transition has started.
    /// </summary>
    private Procedure m_Proc = new Procedure();

    // 通信プロトコル用データ
    static ReportConnector m_Connector = new ReportConnector();
    /// <summary>
    /// Static, so the list responses stored here outlive any one instance of this screen. The click
    /// handlers, the back handler and OnSingletonDestroy null them before leaving.
    /// </summary>
    public static ReportConnector Connector { get { return m_Connector; } }

    // Use this for initialization
    void Start()
    {
        UIManager.BeginGroup("report");
        BgCommon.Create(BgCommon.ButtonNumDef.TWO);
        BgCommon.title.text = Localization.instance.Get("BATTLE_REPORT_TITLE");
        UIManager.EndGroup();

        // リスト作成
        object obj;

        // If the args dictionary or the key is missing, the selection is left null. Casting null
        // to the class type is allowed, so the list still opens, with no battle selected.
        if (SceneManager.CurrentScene.args == null || !SceneManager.CurrentScene.args.TryGetValue("SelectBattleReportBattleList", out obj))
        {
            obj = null;
        }
        this.SelectBattleReportBattleList = (SSvBattleReportBattleList)obj;

        if (SceneManager.CurrentScene.args == null || !SceneManager.CurrentScene.args.TryGetValue("SelectBattleReportDailyBattle", out obj))
        {
            obj = null;
        }
        this.SelectBattleReportDailyBattle = (SSvBattleReportDailyBattle)obj;

        // The index defaults to 1 when absent. A stored value must be a boxed int, or the unboxing
        // cast below throws.
        if (SceneManager.CurrentScene.args == null || !SceneManager.CurrentScene.args.TryGetValue("reportListAnimationIndex", out obj))
        {
            obj = 1;
        }
        int index = (int)obj;

        // Builds the list with the chosen slide index. Clicks are accepted once
        // SendCompleteConnect sets m_Proc.Func to Process.
        ReportList.Create(index, true);
    }

    // Update is called once per frame
    void Update()
    {
        // Process has an empty body, so the procedure mainly serves as the click gate that the
        // handlers check.
        m_Proc.Execute();
    }

    // 一覧でレポートが押されたら
    public void OnClickReportListItem(GameObject go)
    {
        // Rejects taps while a connection or transition is pending. Clearing Func right after
        // means a double tap starts only one transition.
        if (m_Proc == null || m_Proc.Func != Process)
            return;

        m_Proc.Func = null;

        // 決定ＳＥ再生
        SeManager.PlaySE(87);

        if (SingletonBase<ReportList>.Instance != null)
        {
            // Slides the list out with clip 0. ReportSlideIO's completion delegate destroys the
            // list object once the clip ends.
            ReportList.Slide.PlayAnimation(
                0,
                new System.Action(
                    delegate()
                    {
                        Destroy(SingletonBase<ReportList>.Instance.gameObject);
                    }));
        }

        // 遷移省略
        List<KeyValuePair<string, object>> before_args = new List<KeyValuePair<string, object>>();
        // Start reads the selections back under these same keys when the user returns, so both
        // must be passed on.
        before_args.Add(new KeyValuePair<string, object>("SelectBattleReportBattleList", SelectBattleReportBattleList));
        before_args.Add(new KeyValuePair<string, object>("SelectBattleReportDailyBattle", SelectBattleReportDailyBattle));

        // 選択レポートを取得
        this.SelectBattleReportList = (SSvBattleDetailReport)go.GetComponent<UIEventListener>().parameter;

        // The tapped item's UIEventListener parameter must be an SSvBattleDetailReport for the
        // cast above to succeed. The arguments come from whichever response is present: the battle
        // list supplies type, filter and battle id with daily_begin_day_id 0, while the daily list
        // supplies zeros for those and its own begin day id.
        if (Connector.BattleReportList != null)
        {
            before_args.Add(new KeyValuePair<string, object>("type", Connector.BattleReportList.type));
            before_args.Add(new KeyValuePair<string, object>("filter", Connector.BattleReportList.filter));
            before_args.Add(new KeyValuePair<string, object>("battle_id", Connector.BattleReportList.battle_id));
            before_args.Add(new KeyValuePair<string, object>("id", this.SelectBattleReportList.report_id));
            before_args.Add(new KeyValuePair<string, object>("daily_begin_day_id", 0));
        }
        else if (Connector.BattleReportDailyList != null)
        {
            before_args.Add(new KeyValuePair<string, object>("type", 0));
            before_args.Add(new KeyValuePair<string, object>("filter", 0));
            before_args.Add(new KeyValuePair<string, object>("battle_id", 0));
            before_args.Add(new KeyValuePair<string, object>("id", this.SelectBattleReportList.report_id));
            before_args.Add(new KeyValuePair<string, object>("daily_begin_day_id", Connector.BattleReportDailyList.daily_begin_day_id));
        }
        else
        {
            m_Proc.Func = Process;
        }

        // Runs after the response fields have been copied into before_args, since it nulls them.
        RemoveConnectorResponse();
        ReportMain.ChangeScene("report_detail", true, before_args.ToArray());
    }

    // 一覧に戻るを押したら
    public void OnClickReport(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
            return;

        m_Proc.Func = null;

        // 位置を直す
        if (SingletonBase<FinResultManager>.Instance != null)
        {
            // The fin result panel and the list panel both slide out with clip 1 and are destroyed
            // when their clip finishes. Either panel may be absent.
            FinResultManager.Slide.PlayAnimation(
                1,
                new System.Action(
                    delegate()
                    {
                        Destroy(SingletonBase<FinResultManager>.Instance.gameObject);
                    }));
        }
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

        List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();

        // ReportMain put report_top_* keys into this scene's arguments. They are renamed here to
        // the page and tab keys that the top screen's SendCompleteConnect reads.
        var src_args = SceneManager.CurrentScene.args;
        if (src_args != null)
        {
            object o;

            if (src_args.TryGetValue("report_top_page", out o))
            {
                args.Add(new KeyValuePair<string, object>("page", o));
            }

            if (src_args.TryGetValue("report_top_tab", out o))
            {
                // ReportMain stores this value as a boxed ReportTab. Unboxing a boxed enum to its
                // underlying int is allowed, so ALLIANCE arrives as 1.
                int tab = (int)o;

                if (tab == (int)ReportMain.ReportTab.ENTRY ||
                    tab == (int)ReportMain.ReportTab.ALLIANCE)
                {
                    args.Add(new KeyValuePair<string, object>("flag_view_alliance", view_all));
                }

                args.Add(new KeyValuePair<string, object>("tab", tab));
            }

            if (src_args.TryGetValue("report_top_view_all", out o))
            {
                args.Add(new KeyValuePair<string, object>("report_top_view_all", o));
            }
        }

        // セッションから除く
        RemoveConnectorResponse();
        ReportMain.ChangeScene("report", true, args.ToArray());
    }

    /// <summary>
    /// Nulls only the two list responses this screen reads and leaves the connector's other fields
    /// as they are.
    /// </summary>
    public void RemoveConnectorResponse()
    {
        Connector.BattleReportList = null;
        Connector.BattleReportDailyList = null;
    }

    // シングルトン時に呼び出し(通信後データの取得、生成時)
    protected override void OnSingletonAwake()
    {
    }

    // シングルトン終了時に呼び出し
    protected override void OnSingletonDestroy()
    {
        // OTHER is -1, which matches no index, so all report groups are cleared.
        ReportMain.OtherGroupClear(ReportMain.Group.OTHER);

        UIManager.ClearGroup("report");

        // スタックを終わるごとにここで生成したbg_battle_sceneを削除する。
        UIManager.ClearGroup("battle_scene_bg");

        // An in-flight request is aborted and the indicator hidden when the screen goes away.
        if (Connector != null && Connector.IsConnecting)
        {
            SystemFunction.ShowIndicator(false);
            Connector.Abort();
        }

        Connector.BattleReportList = null;
        Connector.BattleReportDailyList = null;
    }

    void SendCompleteFadein()
    {
    }

    void SendCompleteConnect()
    {
        // 通信後データを取り出し
        var src_args = SceneManager.CurrentScene.args;

        object o;
        // A missing serverApiName reads as an empty string and selects the battle list response,
        // and so does the name BattleReportList. Any other name selects the daily list. For
        // example, ReportMain's daily click passes BattleReportDailyList, so the daily response is
        // taken.
        if (src_args == null || !src_args.TryGetValue("serverApiName", out o))
        {
            o = string.Empty;
        }
        var apiName = (string)o;

        if (apiName == string.Empty || apiName == "BattleReportList")
        {
            Connector.BattleReportList = ConnectManager.Response<BattleReportListResponse>();
        }
        else
        {
            Connector.BattleReportDailyList = ConnectManager.Response<BattleReportDailyListResponse>();
        }

        // The click gate reopens only after a response has been stored.
        m_Proc.Func = Process;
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
        var before_args = SceneManager.PrevScene.args;
        // Before the responses are cleared, the current page is written into the previous scene's
        // args, plus the type when it comes from the battle list, so that screen can restore them.
        // PrevScene.args must be non-null here.
        if (Connector.BattleReportList != null)
        {
            before_args["report_list_page"] = Connector.BattleReportList.page;
            before_args["report_list_type"] = Connector.BattleReportList.type;
        }
        else if (Connector.BattleReportDailyList != null)
        {
            before_args["report_list_page"] = Connector.BattleReportDailyList.page;
        }

        RemoveConnectorResponse();
        ReportMain.BackScene();
    }

    void SetNextSceneArgs(List<KeyValuePair<string, object>> args)
    {
    }

    void Process()
    {
    }
}
