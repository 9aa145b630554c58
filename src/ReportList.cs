/*
 * Shows one page of battle reports taken from ReportListMain.Connector, which holds either a
 * battle list or a daily list; the battle list is checked first wherever both are tested. Create
 * loads the panel, starts the slide animation and calls Init, which wires the buttons and sets the
 * Procedure to WaitLoad. Update runs the Procedure every frame: WaitLoad fills the screen and the
 * scene args, WaitLoadEnd follows one frame later, and then Process idles. Every input handler
 * acts only while Process is the current step. Paging, tab and filter handlers turn input off,
 * change the page, type or filter and call Refresh. Refresh sends a request, and callback_Response
 * returns the Procedure to WaitLoad so the page is rebuilt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 戦闘レポート一覧（メイン）
/// </summary>
public class ReportList : SingletonBase<ReportList>
{

    /// <summary>
    /// Paging buttons for one back, ten back, first, one forward, ten forward and last.
    /// SetPageButtonColor enables each group by comparing m_CurPage with 1 and with m_MaxPage.
    /// </summary>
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
    private UIEventListener m_BtnWarList;
    [SerializeField]
    private UIEventListener m_BtnFinResult;
    /// <summary>
    /// Filter checkboxes. Personal maps to filter 0 and alliance to filter 1. The NGUIWidgetSwitch
    /// on each one is active only while that box is unchecked.
    /// </summary>
    [SerializeField]
    private UICheckbox m_ChkPersonal;
    [SerializeField]
    private UICheckbox m_ChkAlliance;
    /// <summary>
    /// Parent of the filter controls. SetActiveEvent toggles the colliders under it. WaitLoad hides
    /// it for the daily list and for battle_type 2 or 5.
    /// </summary>
    [SerializeField]
    private GameObject m_BtnFilter;
    /// <summary>
    /// Shown when the loaded page has zero reports.
    /// </summary>
    [SerializeField]
    private GameObject m_Nothing;

    /// <summary>
    /// Type tabs that map to type 0, 1 and 2. Attack and defense are hidden for the daily list.
    /// </summary>
    [SerializeField]
    private UICheckbox m_CkbAll;
    [SerializeField]
    private UICheckbox m_CkbAttack;
    [SerializeField]
    private UICheckbox m_CkbDefense;

    [SerializeField]
    private UIGrid m_Grid;
    [SerializeField]
    private UILabel m_Page;
    [SerializeField]
    private UILabel m_WarName;

    /// <summary>
    /// StartLoad gives it the row count, and it calls LoadItem through ReplaceDelegate to fill each
    /// row.
    /// </summary>
    [SerializeField]
    private NGUIScrollPanel m_ScrollPanel;
    [SerializeField]
    private ReportSlideIO m_Slide;

    /// <summary>
    /// Hidden while the slide animation plays and shown again by its completion callback.
    /// </summary>
    [SerializeField]
    private GameObject[] m_AnchorObjects;
    /// <summary>
    /// SetActiveEvent toggles the colliders under this object.
    /// </summary>
    [SerializeField]
    private GameObject m_TabObjects;


    /// <summary>
    /// Step machine driven by Update. Func is the step run each frame: null halts it, and Process
    /// is the idle step in which input is accepted.
    /// </summary>
    private Procedure m_Proc = new Procedure();

    /// <summary>
    /// One-based page index sent with each request. After every load it is overwritten with the
    /// page the server returned.
    /// </summary>
    private int m_CurPage = 1;
    private int m_MaxPage = 1;

    public Procedure Proc { get { return this.m_Proc; } }
    /// <summary>
    /// Reads through Instance, so it can be used only while the singleton exists.
    /// </summary>
    public static ReportSlideIO Slide { get { return Instance.m_Slide; } }
    //--------------------------------------------------------------
    // 初期化
    //--------------------------------------------------------------
    void Start()
    {
    }

    void Update()
    {
        this.m_Proc.Execute();
    }

    /// <summary>
    /// 戦闘レポート一覧を生成して表示アニメーションを開始する
    /// </summary>
    public static bool Create(int idx, bool reverse)
    {
        // すでに存在してるなら処理をかえす
        if(Instance != null)
        {
            // A panel already exists, so nothing is loaded and a second panel is never stacked.
            return false;
        }

        // レポート一覧プレハブをロード
        UIManager.BeginGroup(ReportMain.GetGroupName(ReportMain.Group.BATTLE_LIST));
        // The rest of Create dereferences Instance, so the singleton must be set on the
        // instantiated prefab by the time this returns.
        UIManager.InstantiatePanel("Assets/Resources/Prefabs/Report/ui_report_list.prefab", "ui");
        // Opening and closing the group registers the panel under the BATTLE_LIST group name,
        // which OnSingletonDestroy clears.
        UIManager.EndGroup();

        BgCommon.ButtonNum(BgCommon.ButtonNumDef.TWO);
        Instance.SetAnchorObject(false);
        // PrePlay hides the anchors again whenever the slide starts, so they show only after the
        // animation's completion callback.
        Slide.PrePlay = delegate()
        {
            Instance.SetAnchorObject(false);
        };
        Slide.PlayAnimation(idx, reverse, delegate()
        {
            Instance.SetAnchorObject(true);
        });

        // Init sets the Procedure to WaitLoad, so the list is filled on the next Update and not
        // inside Create.
        Instance.Init();
        BgCommon.title.text = Localization.instance.Get("BATTLE_REPORT_TITLE");
        return true;
    }

    protected override void OnSingletonAwake()
    {
    }

    protected override void OnSingletonDestroy()
    {
        // Removes the panels that Create registered under the same group name.
        UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.BATTLE_LIST));
    }

    /// <summary>
    /// UIのセットアップ
    /// </summary>
    private void Init()
    {
        // The scroll panel calls LoadItem for each row it needs to fill.
        this.m_ScrollPanel.ReplaceDelegate = LoadItem;

        // イベントの登録
        this.m_BtnWarList.onClick = this.OnClickWarList;
        this.m_BackFirst.onClick = this.OnClickFirst;
        this.m_Back10.onClick = this.OnClickBack10;
        this.m_Back01.onClick = this.OnClickBack01;
        this.m_NextEnd.onClick = this.OnClickEnd;
        this.m_Next10.onClick = this.OnClickNext10;
        this.m_Next01.onClick = this.OnClickNext01;
        // When no battle is selected, onClick keeps whatever value it had before Init. Example:
        // is_battle_fin 1 with battle_type 3 enables the button, while battle_type 2 clears the
        // handler.
        if (ReportListMain.Instance.SelectBattleReportBattleList != null)
        {
            if (ReportListMain.Instance.SelectBattleReportBattleList.is_battle_fin == 1
                && (ReportListMain.Instance.SelectBattleReportBattleList.battle_type == 0 || ReportListMain.Instance.SelectBattleReportBattleList.battle_type == 5 || ReportListMain.Instance.SelectBattleReportBattleList.battle_type == 3))
            {
                this.m_BtnFinResult.onClick = this.OnClickFinResult;
            }
            else
            {
                this.m_BtnFinResult.onClick = null;
            }
        }
        // A null handler both hides the switch widget and disables the collider, so the button can
        // be neither seen nor clicked.
        if (this.m_BtnFinResult.onClick == null)
        {
            this.m_BtnFinResult.GetComponent<NGUIWidgetSwitch>().SetActive(false);
            this.m_BtnFinResult.gameObject.collider.enabled = false;
        }

        // Starts the step machine. WaitLoad retries every frame until one of the two lists exists.
        this.m_Proc.Func = this.WaitLoad;

        // The tabs are wired last. OnChangeType ignores events unless Process is current, so
        // setting isChecked in WaitLoad does not send a request.
        this.m_CkbAll.onStateChange = this.OnChangeType;
        this.m_CkbAttack.onStateChange = this.OnChangeType;
        this.m_CkbDefense.onStateChange = this.OnChangeType;
    }

    private void SetAnchorObject(bool dsp)
    {
        foreach (GameObject anchor in this.m_AnchorObjects)
        {
            anchor.SetActive(dsp);
        }
    }

    /// <summary>
    /// dst is the index into the current page's reports. When there is no list or the index is out
    /// of range, the row is left as it was.
    /// </summary>
    private void LoadItem(int src, int dst, GameObject go)
    {
        SSvBattleDetailReport repo = null;
        if (ReportListMain.Connector.BattleReportList != null)
        {
            if (dst < ReportListMain.Connector.BattleReportList.reports.Length)
            {
                repo = ReportListMain.Connector.BattleReportList.reports[dst];
            }
        }
        else if(ReportListMain.Connector.BattleReportDailyList != null)
        {
            if (dst < ReportListMain.Connector.BattleReportDailyList.reports.Length)
            {
                repo = ReportListMain.Connector.BattleReportDailyList.reports[dst];
            }
        }
        if(repo != null)
        {
            go.GetComponent<ReportListItem>().Setup(repo, this.OnClickItem);
        }
    }

    /// <summary>
    /// Rebuilds the whole screen from the list currently held. Both branches finish on WaitLoadEnd,
    /// so this runs once per load.
    /// </summary>
    private void WaitLoad()
    {
        if (ReportListMain.Connector.BattleReportList != null)
        {
            this.m_CkbAttack.gameObject.SetActive(true);
            this.m_CkbDefense.gameObject.SetActive(true);

            if(SceneManager.CurrentScene.args == null)
            {
                SceneManager.CurrentScene.args = new Dictionary<string, object>();
            }
            // Keys are removed before being added because Dictionary.Add throws on a duplicate
            // key.
            if (SceneManager.CurrentScene.args.ContainsKey("battle_id"))
            {
                SceneManager.CurrentScene.args.Remove("battle_id");
            }
            if(SceneManager.CurrentScene.args.ContainsKey("type"))
            {
                SceneManager.CurrentScene.args.Remove("type");
            }
            if(SceneManager.CurrentScene.args.ContainsKey("page"))
            {
                SceneManager.CurrentScene.args.Remove("page");
            }
            if(SceneManager.CurrentScene.args.ContainsKey("filter"))
            {
                SceneManager.CurrentScene.args.Remove("filter");
            }
            SceneManager.CurrentScene.args.Add("battle_id", ReportListMain.Connector.BattleReportList.battle_id);
            SceneManager.CurrentScene.args.Add("type", ReportListMain.Connector.BattleReportList.type);
            // This records m_CurPage before it is replaced below with the page the server
            // returned.
            SceneManager.CurrentScene.args.Add("page", this.m_CurPage);
            SceneManager.CurrentScene.args.Add("filter", ReportListMain.Connector.BattleReportList.filter);
            this.m_WarName.text = ReportListMain.Connector.BattleReportList.name;

            // Checks the tab that matches the type. A type other than 0, 1 or 2 leaves the tabs as
            // they were.
            if (ReportListMain.Connector.BattleReportList.type == 0)
            {
                this.m_CkbAll.isChecked = true;
            }
            else if (ReportListMain.Connector.BattleReportList.type == 1)
            {
                this.m_CkbAttack.isChecked = true;
            }
            else if (ReportListMain.Connector.BattleReportList.type == 2)
            {
                this.m_CkbDefense.isChecked = true;
            }

            // The filter controls are hidden for battle_type 2 or 5 and shown for every other
            // value.
            if (ReportListMain.Connector.BattleReportList.battle_type == 2 || ReportListMain.Connector.BattleReportList.battle_type == 5)
            {
                this.m_BtnFilter.SetActive(false);
            }
            else
            {
                this.m_BtnFilter.SetActive(true);
            }
            // A filter value other than 0 or 1 leaves both checkboxes unchanged.
            if (ReportListMain.Connector.BattleReportList.filter == 0)
            {
                this.m_ChkPersonal.isChecked = true;
                this.m_ChkAlliance.isChecked = false;
            }
            else if (ReportListMain.Connector.BattleReportList.filter == 1)
            {
                this.m_ChkPersonal.isChecked = false;
                this.m_ChkAlliance.isChecked = true;
            }
            // Only the unchecked box keeps its switch widget active.
            this.m_ChkPersonal.GetComponent<NGUIWidgetSwitch>().SetActive(!this.m_ChkPersonal.isChecked);
            this.m_ChkAlliance.GetComponent<NGUIWidgetSwitch>().SetActive(!this.m_ChkAlliance.isChecked);

            // When returning from a report detail, this finds that report's position so the scroll
            // starts there. If no report matches, the index stays 0. The detail is cleared so it
            // applies only once.
            int selectIndex = 0;
            int index = 0;
            if (ReportListMain.Connector.ReportBattleDetail != null)
            {
                foreach (SSvBattleDetailReport repo in ReportListMain.Connector.BattleReportList.reports)
                {
                    if (repo.report_id == ReportListMain.Connector.ReportBattleDetail.cur_report.report_id)
                    {
                        selectIndex = index;
                        break;
                    }
                    ++index;
                }
                ReportListMain.Connector.ReportBattleDetail = null;
            }

            this.m_Nothing.SetActive(ReportListMain.Connector.BattleReportList.reports.Length == 0);
            this.m_ScrollPanel.ClearItem();
            this.m_ScrollPanel.StartLoad(ReportListMain.Connector.BattleReportList.reports.Length, selectIndex);
            // Example: page 3 with page_max 5 shows "3/5", enables both button groups, and each
            // ten-step jump is then clamped to the range.
            this.m_CurPage = ReportListMain.Connector.BattleReportList.page;
            this.m_MaxPage = ReportListMain.Connector.BattleReportList.page_max;
            this.m_Page.text = this.m_CurPage+"/"+this.m_MaxPage;
            this.SetPageButtonColor();

            this.m_Proc.Func = WaitLoadEnd;
        }
        else if (ReportListMain.Connector.BattleReportDailyList != null)
        {
            // The daily list has no attack or defense split, so the view is forced to the All tab.
            this.m_CkbAttack.gameObject.SetActive(false);
            this.m_CkbDefense.gameObject.SetActive(false);
            this.m_CkbAttack.isChecked = false;
            this.m_CkbDefense.isChecked = false;
            this.m_CkbAll.isChecked = true;

            if (SceneManager.CurrentScene.args == null)
            {
                SceneManager.CurrentScene.args = new Dictionary<string, object>();
            }
            if (SceneManager.CurrentScene.args.ContainsKey("daily_id"))
            {
                SceneManager.CurrentScene.args.Remove("daily_id");
            }
            if (SceneManager.CurrentScene.args.ContainsKey("daily_page"))
            {
                SceneManager.CurrentScene.args.Remove("daily_page");
            }
            SceneManager.CurrentScene.args.Add("daily_id", ReportListMain.Connector.BattleReportDailyList.daily_begin_day_id);
            // The daily_page key receives the list's daily_type value.
            SceneManager.CurrentScene.args.Add("daily_page", ReportListMain.Connector.BattleReportDailyList.daily_type);
            this.m_WarName.text = ReportListMain.Connector.BattleReportDailyList.name;

            this.m_BtnFilter.SetActive(false);

            int selectIndex = 0;
            int index = 0;
            if (ReportListMain.Connector.ReportBattleDetail != null)
            {
                foreach (SSvBattleDetailReport repo in ReportListMain.Connector.BattleReportDailyList.reports)
                {
                    if (repo.report_id == ReportListMain.Connector.ReportBattleDetail.cur_report.report_id)
                    {
                        selectIndex = index;
                        break;
                    }
                    ++index;
                }
                ReportListMain.Connector.ReportBattleDetail = null;
            }

            this.m_Nothing.SetActive(ReportListMain.Connector.BattleReportDailyList.reports.Length == 0);
            this.m_ScrollPanel.ClearItem();
            this.m_ScrollPanel.StartLoad(ReportListMain.Connector.BattleReportDailyList.reports.Length, selectIndex);
            this.m_CurPage = ReportListMain.Connector.BattleReportDailyList.page;
            this.m_MaxPage = ReportListMain.Connector.BattleReportDailyList.page_max;
            this.m_Page.text = this.m_CurPage + "/" + this.m_MaxPage;
            this.SetPageButtonColor();

            this.m_Proc.Func = WaitLoadEnd;
        }
    }
    //ページ送りボタンの色
    private void SetPageButtonColor()
    {
        // Input is re-enabled here because every load finishes through this call. Example: page 1
        // of 1 disables all six buttons, and page 1 of 3 disables only the back group.
        this.SetActiveEvent(true);
        this.m_BackFirst.GetComponent<UIButton>().isEnabled = (this.m_CurPage > 1);
        this.m_Back10.GetComponent<UIButton>().isEnabled = (this.m_CurPage > 1);
        this.m_Back01.GetComponent<UIButton>().isEnabled = (this.m_CurPage > 1);
        this.m_NextEnd.GetComponent<UIButton>().isEnabled = (this.m_CurPage < this.m_MaxPage);
        this.m_Next10.GetComponent<UIButton>().isEnabled = (this.m_CurPage < this.m_MaxPage);
        this.m_Next01.GetComponent<UIButton>().isEnabled = (this.m_CurPage < this.m_MaxPage);
    }

    /// <summary>
    /// Waits one frame between building the screen and accepting input in Process.
    /// </summary>
    private void WaitLoadEnd()
    {
        this.m_Proc.Func = Process;
    }

    /// <summary>
    /// 更新
    /// </summary>
    private void Process()
    {
    }

    //------------------------------------
    // 更新
    //------------------------------------
    private void Refresh()
    {
        //----------------------
        // 画面更新を止める
        this.m_Proc.Func = null;

        // The request carries m_CurPage together with the stored type and filter.
        // callback_Response resumes the step machine. If neither list exists, Func stays null and
        // no request is made.
        if(ReportListMain.Connector.BattleReportList != null)
        {
            //---------------------------
            // 演出一旦切って演出リセット
            this.m_ScrollPanel.ClearItem();

            // 通信開始
            ReportListMain.Connector.RequestBattleReportList(ReportListMain.Connector.BattleReportList.battle_id, ReportListMain.Connector.BattleReportList.type, this.m_CurPage, ReportListMain.Connector.BattleReportList.filter, this.callback_Response);
        }
        else if (ReportListMain.Connector.BattleReportDailyList != null)
        {
            //---------------------------
            // 演出一旦切って演出リセット
            this.m_ScrollPanel.ClearItem();

            // 通信開始
            ReportListMain.Connector.RequestBattleReportDailyList(this.m_CurPage, ReportListMain.Connector.BattleReportDailyList.daily_begin_day_id, this.callback_Response);
        }
    }

    /// <summary>
    /// Writes the current page, and for the battle list also the type, into the scene args. The
    /// lookup followed by an assignment or Add leaves a single entry per key. This relies on
    /// WaitLoad having created args.
    /// </summary>
    private void SetSceneArgs()
    {
        object obj = null;
        if (ReportListMain.Connector.BattleReportList != null)
        {
            if (SceneManager.CurrentScene.args.TryGetValue("page", out obj))
            {
                SceneManager.CurrentScene.args["page"] = ReportListMain.Connector.BattleReportList.page;
            }
            else
            {
                SceneManager.CurrentScene.args.Add("page", ReportListMain.Connector.BattleReportList.page);
            }
            if (SceneManager.CurrentScene.args.TryGetValue("type", out obj))
            {
                SceneManager.CurrentScene.args["type"] = ReportListMain.Connector.BattleReportList.type;
            }
            else
            {
                SceneManager.CurrentScene.args.Add("type", ReportListMain.Connector.BattleReportList.type);
            }
        }
        else if (ReportListMain.Connector.BattleReportDailyList != null)
        {
            if (SceneManager.CurrentScene.args.TryGetValue("page", out obj))
            {
                SceneManager.CurrentScene.args["page"] = ReportListMain.Connector.BattleReportDailyList.page;
            }
            else
            {
                SceneManager.CurrentScene.args.Add("page", ReportListMain.Connector.BattleReportDailyList.page);
            }
        }

    }

    /// <summary>
    /// 読込後のコールバック
    /// </summary>
    /// <param name='success'>
    /// 読込成功時 true 読込失敗時 false
    /// </param>
    private void callback_Response(bool success)
    {
        //----------------------
        // 成功ならロード完成たのでの演出再開
        if (success)
        {
            // After a successful load, either list sends the machine back to WaitLoad to rebuild
            // the page.
            if (ReportListMain.Connector.BattleReportList != null)
            {
                this.m_Proc.Func = WaitLoad;
            }
            else if (ReportListMain.Connector.BattleReportDailyList != null)
            {
                this.m_Proc.Func = WaitLoad;
            }
            else
            {
                this.m_Proc.Func = Process;
            }
        }
        else if (ReportListMain.Connector.BattleReportList != null || ReportListMain.Connector.BattleReportDailyList != null)
        {
            // 失敗時は保持している一覧で画面を再構築する
            this.m_Proc.Func = WaitLoad;
        }
        else
        {
            // With no list to rebuild, input is turned back on directly, because
            // SetPageButtonColor will not run.
            this.SetActiveEvent(true);
            this.m_Proc.Func = Process;
        }

        // Restores the switch widgets after OnChangeFilter hid the one on the newly checked box.
        this.m_ChkPersonal.GetComponent<NGUIWidgetSwitch>().SetActive(!this.m_ChkPersonal.isChecked);
        this.m_ChkAlliance.GetComponent<NGUIWidgetSwitch>().SetActive(!this.m_ChkAlliance.isChecked);
    }

    //------------------------------------
    // チェックボックスのイベント
    //------------------------------------
    private void OnChangeType(bool state)
    {
        // Guards against input while a load is running, which also stops WaitLoad's own isChecked
        // writes from reaching this method.
        if (null == this.m_Proc || this.m_Proc.Func != Process)
        {
            return;
        }
        // 非チェックの時には動作しない
        if (!state)
        {
            // Checking one tab also unchecks another, which fires this method with false. Only the
            // newly checked tab is handled.
            return;
        }

        this.SetActiveEvent(false);

        SeManager.PlaySE(89);
        // The new type is written straight into the held battle list and the page resets to 1, so
        // Refresh requests the first page of that type.
        if (this.m_CkbAll.isChecked)
        {
            ReportListMain.Connector.BattleReportList.type = 0;
            ReportListMain.Connector.BattleReportList.page = 1;
        }
        else if (this.m_CkbAttack.isChecked)
        {
            ReportListMain.Connector.BattleReportList.type = 1;
            ReportListMain.Connector.BattleReportList.page = 1;
        }
        else if (this.m_CkbDefense.isChecked)
        {
            ReportListMain.Connector.BattleReportList.type = 2;
            ReportListMain.Connector.BattleReportList.page = 1;
        }
        else
        {
            // With no tab checked, the type stays unchanged and no request is sent.
            return;
        }

        this.m_CurPage = 1;
        this.Refresh();
    }

    //------------------------------------
    // フィルタボタンのイベント
    //------------------------------------
    private void OnChangeFilterSetup(bool check)
    {
        // Points the checkbox whose state matches check at OnChangeFilter by its method name, so
        // that method must keep its current name.
        if(this.m_ChkPersonal.isChecked == check)
        {
            this.m_ChkPersonal.functionName = "OnChangeFilter";
        }
        if (this.m_ChkAlliance.isChecked == check)
        {
            this.m_ChkAlliance.functionName = "OnChangeFilter";
        }
    }
    private void OnChangeFilter(bool check)
    {
        if (null == this.m_Proc || this.m_Proc.Func != Process)
        {
            return;
        }
        // 非チェックの時には動作しない
        if (!check)
        {
            return;
        }

        // Halting the machine here stops any further input until callback_Response runs.
        this.m_Proc.Func = null;

        this.SetActiveEvent(false);

        if (this.m_ChkPersonal.isChecked)
        {
            this.m_ChkPersonal.GetComponent<NGUIWidgetSwitch>().SetActive(false);

            // The chosen filter is saved as a user setting under report_filter and also written
            // into the held list with page 1.
            SystemFunction.SaveUserInt("report_filter", 0);
            ReportListMain.Connector.BattleReportList.filter = 0;
            ReportListMain.Connector.BattleReportList.page = 1;
        }
        else if (this.m_ChkAlliance.isChecked)
        {
            this.m_ChkAlliance.GetComponent<NGUIWidgetSwitch>().SetActive(false);

            SystemFunction.SaveUserInt("report_filter", 1);
            ReportListMain.Connector.BattleReportList.filter = 1;
            ReportListMain.Connector.BattleReportList.page = 1;
        }

        this.m_CurPage = 1;
        this.Refresh();
    }

    private void callback_OnChangeFilter(string ret)
    {

    }
    //------------------------------------
    // アイテムクリックのイベント
    //------------------------------------
    private void OnClickItem(GameObject go)
    {
        // Saves the page and type to the scene args, then hands the clicked row to ReportListMain
        // with input already turned off.
        if (null == this.m_Proc || this.m_Proc.Func != Process)
        {
            return;
        }

        this.m_Proc.Func = null;

        this.SetActiveEvent(false);

        this.SetSceneArgs();
        ReportListMain.Instance.OnClickReportListItem(go);
    }

    //------------------------------------
    // 戦闘報告に戻るボタンのイベント
    //------------------------------------
    private void OnClickFinResult(GameObject go)
    {
        if (null == this.m_Proc || this.m_Proc.Func != Process)
        {
            return;
        }

        this.m_Proc.Func = null;
        this.SetActiveEvent(false);

        this.SetSceneArgs();
        // シーン遷移パラメータ
        List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>();
        // The scene args must already hold an SSvBattleReportBattleList under this key, because
        // the indexer throws KeyNotFoundException if it is missing.
        SSvBattleReportBattleList battlelist = (SSvBattleReportBattleList)SceneManager.CurrentScene.args["SelectBattleReportBattleList"];

        list.Add(new KeyValuePair<string, object>("SelectBattleReportBattleList", battlelist));
        list.Add(new KeyValuePair<string, object>("battle_id", battlelist.battle_id));
        list.Add(new KeyValuePair<string, object>("battle_type", battlelist.battle_type));
        // The list page, and for the battle list also the type, is passed so the scene change
        // receives the list's current state.
        if (ReportListMain.Connector.BattleReportList != null)
        {
            list.Add(new KeyValuePair<string, object>("report_list_page", ReportListMain.Connector.BattleReportList.page));
            list.Add(new KeyValuePair<string, object>("report_list_type", ReportListMain.Connector.BattleReportList.type));
        }
        else if (ReportListMain.Connector.BattleReportDailyList != null)
        {
            list.Add(new KeyValuePair<string, object>("report_list_page", ReportListMain.Connector.BattleReportDailyList.page));
        }

        // Connector responses are detached before the scene changes.
        ReportListMain.Instance.RemoveConnectorResponse();
        ReportMain.ChangeScene("fin_result", list.ToArray());
    }
    //------------------------------------
    // 合戦一覧に戻るボタンのイベント
    //------------------------------------
    private void OnClickWarList(GameObject go)
    {
        if (null == this.m_Proc || this.m_Proc.Func != Process)
        {
            return;
        }

        // Halts the machine and records the page and type before handing control to
        // ReportListMain.
        this.m_Proc.Func = null;

        this.SetSceneArgs();
        ReportListMain.Instance.OnClickReport(go);
    }

    //-------------------------------------------------------
    // イベント
    //-------------------------------------------------------
    private void SetActiveEvent(bool tf)
    {
        // Besides this object's events, the tab and filter colliders are toggled separately.
        if (tf)
        {
            SystemFunction.EnableEvents(this.gameObject, true);
        }
        else
        {
            SystemFunction.DisableEvents(this.gameObject, true);
        }

        Collider[] collider = this.m_TabObjects.GetComponentsInChildren<Collider>();
        foreach(Collider cur in collider)
        {
            cur.enabled = tf;
        }
        collider = this.m_BtnFilter.GetComponentsInChildren<Collider>();
        foreach (Collider cur in collider)
        {
            cur.enabled = tf;
        }
    }

    private void OnClickBack01(GameObject go)
    {
        if (null == this.m_Proc || this.m_Proc.Func != Process)
        {
            return;
        }
        this.SetActiveEvent(false);

        // Stepping back stops at 1. On page 1 the same page is requested again.
        if(this.m_CurPage>1)
        {
            --this.m_CurPage;
        }

        Refresh();
    }
    private void OnClickNext01(GameObject go)
    {
        if (null == this.m_Proc || this.m_Proc.Func != Process)
        {
            return;
        }

        this.SetActiveEvent(false);

        if (this.m_CurPage < this.m_MaxPage)
        {
            ++this.m_CurPage;
        }

        Refresh();
    }

    private void OnClickBack10(GameObject go)
    {
        if (null == this.m_Proc || this.m_Proc.Func != Process)
        {
            return;
        }

        this.SetActiveEvent(false);

        // Example: from page 7, subtracting 10 gives -3, which is clamped to page 1.
        this.m_CurPage -= 10;
        if(this.m_CurPage < 1)
        {
            this.m_CurPage = 1;
        }

        Refresh();
    }
    private void OnClickNext10(GameObject go)
    {
        if (null == this.m_Proc || this.m_Proc.Func != Process)
        {
            return;
        }

        this.SetActiveEvent(false);

        // Example: page 7 of 12 plus 10 gives 17, which is clamped to page 12.
        this.m_CurPage += 10;
        if (this.m_CurPage > this.m_MaxPage)
        {
            this.m_CurPage = this.m_MaxPage;
        }

        Refresh();
    }

    private void OnClickFirst(GameObject go)
    {
        if (null == this.m_Proc || this.m_Proc.Func != Process)
        {
            return;
        }

        this.SetActiveEvent(false);

        // Jumps to page 1 and reloads, even when that is already the current page.
        this.m_CurPage = 1;
        Refresh();
    }
    private void OnClickEnd(GameObject go)
    {
        if (null == this.m_Proc || this.m_Proc.Func != Process)
        {
            return;
        }

        this.SetActiveEvent(false);

        // Jumps to m_MaxPage and reloads the list.
        this.m_CurPage = this.m_MaxPage;

        Refresh();
    }
}
