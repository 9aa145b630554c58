/*
 * Shows the result screen for a finished battle chosen from the battle report list, and sends the
 * player back to that list. Start builds the background under the "report" UI group and reads the
 * selected battle from the scene arguments. When SendCompleteConnect runs, it stores the server
 * response in the static connector, creates the normal or quick result view, and sets the
 * procedure to Process; only after that does OnClickReportList respond. Leaving rebuilds the list
 * scene's arguments from the current ones, clears stored responses and changes scene. Destruction
 * clears the UI groups and aborts any pending connection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 戦闘終了結果画面。未完了の場合(中断や画面復帰した場合)も、完了扱いで表示。
/// </summary>
public class FinResultMain : SingletonBase<FinResultMain>
{
    /// <summary>
    /// チーム名。
    /// </summary>
    public enum TeamName
    {
        BATTLE_QUICK_TEAM_PLAYER,   // 自チーム名
        BATTLE_QUICK_TEAM_ENEMY,    // 対戦相手チーム名
    }

    /// <summary>
    /// 地表でのテクスチャ名。
    /// </summary>
    public enum TexNameGround : int
    {
        /// <summary>
        /// Numbering starts at zero for unknown, so each area name after it takes the next integer,
        /// 1 through 9; TexNameSpace uses the same layout.
        /// </summary>
        unknown = 0,
        img_area_earth_01,
        img_area_earth_02,
        img_area_earth_03,
        img_area_earth_04,
        img_area_earth_05,
        img_area_earth_06,
        img_area_earth_07,
        img_area_earth_08,
        img_area_earth_09,
    }

    /// <summary>
    /// 宇宙でのテクスチャ名。
    /// </summary>
    public enum TexNameSpace : int
    {
        unknown = 0,
        img_area_solomone,
        img_area_abaoaqoo,
        img_area_side_three,
        img_area_moon,
        img_area_juniu_s_seven,
        img_area_heliopolis,
        img_area_lonetwo,
        img_area_plant,
        img_area_mendel,
    }

	/// <summary>
	/// Update runs this procedure every frame; its Func being Process is the gate OnClickReportList
	/// checks before it acts.
	/// </summary>
	private Procedure			m_Proc = new Procedure();		// プロシージャ

    #region フィールド

    private UILocalize m_Title;

    #endregion フィールド

    private SSvBattleReportBattleList m_SelectBattleReportBattleList;

    /// <summary>
    /// Static, so every instance shares this connector and its stored battle responses, and
    /// Connector still reaches them after the screen is destroyed.
    /// </summary>
    private static ReportConnector m_Connector = new ReportConnector();

    #region プロパティ

    public static ReportConnector Connector { get { return m_Connector; } }

    public SSvBattleReportBattleList SelectBattleReportBattleList
    {
        get { return m_SelectBattleReportBattleList; }
        set { m_SelectBattleReportBattleList = value; }
    }

    /// <summary>
    /// 簡易戦闘かどうか。
    /// </summary>
    public bool isQuick { get; set; }

    #endregion プロパティ

    void Start()
    {
        //初期化
        UIManager.BeginGroup("report");

        BgCommon.Create(BgCommon.ButtonNumDef.TWO, Localization.instance.Get("BATTLE_REPORT_TITLE"));

        UIManager.EndGroup();

        // The scene must be opened with a "SelectBattleReportBattleList" entry, because the
        // dictionary indexer throws on a missing key; OnClickReportList later reads battle_id and
        // battle_type from this value.
        SelectBattleReportBattleList = (SSvBattleReportBattleList)SceneManager.CurrentScene.args["SelectBattleReportBattleList"];
    }

    void Update()
    {
        m_Proc.Execute();
    }

    /// <summary>
    /// 戦闘レポート一覧へ自前でcrossFadeしている
    /// 
    /// それは常用タブや戦闘対象を正しくしたり、フェードインで戻ってきた際には再びリクエストを
    /// 飛ばしているのでそれ無しで戻ると削減出来るリクエストが無駄になってしまうから。
    /// </summary>
    /// <param name="go"></param>
    public void OnClickReportList(GameObject go)
    {
        // Ignored until SendCompleteConnect has set Process, and ignored again after the first
        // accepted click, because Func is cleared right below.
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

        m_Proc.Func = null;

        // 背景のみ戻す
        SingletonBase<BgCommon>.Instance.gameObject.SetActive(true);
        
        // The quick and normal result views are separate singletons; isQuick, set in
        // SendCompleteConnect, picks which one slides out, and each is destroyed only in its
        // animation's completion callback.
        UIManager.ClearGroup("battle_scene_bg");

        // 簡易戦闘か通常戦闘で消す画面が異なる。
        if (this.isQuick)
        {
            if (SingletonBase<QuickFinResultManager>.Instance != null)
            {
                QuickFinResultManager.Slide.PlayAnimation(0, () => { Destroy(SingletonBase<QuickFinResultManager>.Instance.gameObject); });
            }
        }
        else
        {
            if (SingletonBase<FinResultManager>.Instance != null)
            {
                FinResultManager.Slide.PlayAnimation(0, () => { Destroy(SingletonBase<FinResultManager>.Instance.gameObject); });
            }
        }

        List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();
        args.Add(new KeyValuePair<string, object>("SelectBattleReportBattleList", SelectBattleReportBattleList));
        {
            // Copies the report top screen's page, tab and view-all state when present, so the
            // list can reopen in that state.
            Dictionary<string, object> xargs = SceneManager.CurrentScene.args;
            object val;

            if (xargs != null)
            {
                if (xargs.TryGetValue("report_top_page", out val))
                {
                    args.Add(new KeyValuePair<string, object>("report_top_page", val));
                }
                if (xargs.TryGetValue("report_top_tab", out val))
                {
                    args.Add(new KeyValuePair<string, object>("report_top_tab", val));
                }
                if (xargs.TryGetValue("report_top_view_all", out val))
                {
                    args.Add(new KeyValuePair<string, object>("report_top_view_all", val));
                }
            }

            // reportListAnimationIndex is 0 when a detail view was open, which slides out with
            // animation 2; it is 1 when the report top was open or when neither was.
            if (SingletonBase<ReportDetail>.Instance != null)
            {
                ReportDetail.Slide.PlayAnimation(2, () =>
                {
                    Destroy(SingletonBase<ReportDetail>.Instance.gameObject);
                });
                args.Add(new KeyValuePair<string, object>("reportListAnimationIndex", 0));
            }
            else if (SingletonBase<ReportTop>.Instance != null)
            {
                ReportTop.Slide.PlayAnimation(0, () =>
                {
                    Destroy(SingletonBase<ReportTop>.Instance.gameObject);
                });
                args.Add(new KeyValuePair<string, object>("reportListAnimationIndex", 1));
            }
            else
            {
                args.Add(new KeyValuePair<string, object>("reportListAnimationIndex", 1));
            }
        }

        args.Add(new KeyValuePair<string, object>("serverApiName", "BattleReportList"));
        args.Add(new KeyValuePair<string, object>("battle_id", SelectBattleReportBattleList.battle_id));
        args.Add(new KeyValuePair<string, object>("battle_type", SelectBattleReportBattleList.battle_type));
        // The filter comes from the saved user setting "report_filter", with 0 when none is
        // stored.
        args.Add(new KeyValuePair<string, object>("filter", SystemFunction.LoadUserInt("report_filter", 0)));

        {
            Dictionary<string, object> xargs = SceneManager.CurrentScene.args;
            object val;

            // The list type defaults to 0 and the page to 1 when the current scene arguments lack
            // report_list_type or report_list_page.
            if (!xargs.TryGetValue("report_list_type", out val))
            {
                val = 0;
            }
            args.Add(new KeyValuePair<string, object>("type", val));

            if (!xargs.TryGetValue("report_list_page", out val))
            {
                val = 1;
            }
            args.Add(new KeyValuePair<string, object>("page", val));
        }

        // ConnectorのResponseが残っていれば除去しておく。
        this.RemoveConnectorResponse();

        ReportMain.ChangeScene("report_list", args.ToArray());
    }

    protected sealed override void OnSingletonAwake()
    {
    }

    /// <summary>
    /// シングルトンデストロイ．
    /// </summary>
    protected sealed override void OnSingletonDestroy()
    {
		// クリアグループ
		ReportMain.OtherGroupClear(ReportMain.Group.OTHER);
        UIManager.ClearGroup("report");
        UIManager.ClearGroup("battle_scene_bg");

        // 通信中だったら通信中ウインドウを削除。
        if ((Connector != null) && Connector.IsConnecting)
        {
            // Runs only while a request is in flight: hides the connecting indicator and aborts
            // the connector's request.
            SystemFunction.ShowIndicator(false);
            Connector.Abort();
        }
    }

    /// <summary>
    /// RptMessageConnector.Responseオブジェクトを除去。
    /// </summary>
    private void RemoveConnectorResponse()
    {
        // Both slots are cleared whatever isQuick is, so a later result screen cannot read a
        // response left over from this battle.
        Connector.BattleFinResult = null;
        Connector.BattleQuickFinResult = null;
    }

    #region 通知メソッド

    /// <summary>
    /// フェードインとAbの復帰完了通知。
    /// </summary>
    private void SendCompleteFadein()
    {

    }

    /// <summary>
    /// 開始時通信完了通知。
    /// </summary>
    private void SendCompleteConnect()
    {
        object battleType = null;
        // battle_type falls back to 0 when absent; 5 selects the quick result, and any other value
        // selects the normal one.
        if (!SceneManager.CurrentScene.args.TryGetValue("battle_type", out battleType))
        {
            battleType = 0;
        }

        if ((int)battleType == 5)
        {
            this.isQuick = true;

            Connector.BattleQuickFinResult = ConnectManager.Response<BattleQuickFinResultResponse>();
            // The second argument is 0 while a report list instance exists and 1 otherwise; the
            // normal result below uses the same rule.
            QuickFinResultManager.Create(true, (SingletonBase<ReportList>.Instance != null)? 0: 1, true);
        }
        else
        {
            this.isQuick = false;

            Connector.BattleFinResult = ConnectManager.Response<BattleFinResultResponse>();
            FinResultManager.Create(true, (SingletonBase<ReportList>.Instance != null) ? 0 : 1, true);
        }
		
        // Set last, after the result view exists, so OnClickReportList cannot run before there is
        // a view to slide out.
        m_Proc.Func = Process;
    }

    /// <summary>
    /// アセットバンドル完了通知。
    /// </summary>
    private void SendCompleteAssetBundle()
    {

    }

    /// <summary>
    /// フェードアウト完了通知。
    /// </summary>
    private void SendCompleteFadeout()
    {

    }

    /// <summary>
    /// 戻るを押した完了通知。
    /// </summary>
    private void SendMessageBack()
    {
        // Drops stored responses before going back, the same cleanup OnClickReportList does before
        // changing scene.
        this.RemoveConnectorResponse();
        ReportMain.BackScene();
    }

    #endregion 通知メソッド

	/// <summary>
	/// Empty; it only serves as the value of m_Proc.Func that means the screen accepts input.
	/// </summary>
	private void Process()
	{}
}
