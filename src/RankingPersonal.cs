/*
 * Drives the ranking list panel for either the personal or the alliance tab, chosen by which
 * RankingManager checkbox is ticked. Create builds the panel once and otherwise only resets it.
 * Reset starts the procedure at WaitLoad, which waits for the matching connector response, calls
 * Reload, then waits for the fade before reaching Process. Each input handler acts only while the
 * procedure is at Process, so filter, sort, search and page changes are ignored during loading or
 * an outstanding request. Those handlers update the tab's entry in RankingManager.View and call
 * Request, whose response callback clamps the page numbers and calls Reload again.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;

/// <summary>
/// ランキング順位画面制御クラス
/// </summary>
public class RankingPersonal : SingletonBase<RankingPersonal>
{

    [SerializeField]
    private Transform m_Grid;       // 表示グリッド
    [SerializeField]
    private UILabel m_Update;       // ランキング更新日
    [SerializeField]
    private UILabel m_Page;         // ページ数
    [SerializeField]
    private UIEventListener m_PopFaction;    // 所属選択
    [SerializeField]
    private UIEventListener m_PopSort;       // ソート切り替え
    [SerializeField]
    private UIEventListener m_Back01;        // 1ページ戻る
    [SerializeField]
    private UIEventListener m_Back10;        // 10ページ戻る
    [SerializeField]
    private UIEventListener m_BackFirst;     // 最初のページに戻る
    [SerializeField]
    private UIEventListener m_Next01;        // 1ページ進む
    [SerializeField]
    private UIEventListener m_Next10;        // 10ページ進む
    [SerializeField]
    private UIEventListener m_NextEnd;       // 最後のページに進む
    [SerializeField]
    private UIInput m_SearchWord;       // 検索ワード
    [SerializeField]
    private UILabel m_TabLabel;         //「个人」或「同盟」

    [SerializeField]
    private NGUIScrollPanel m_ScrollPanel;  // スクロール制御
    /// <summary>
    /// Index into RankingManager.View, set in Reset from the ticked checkbox: 0 for personal and 1
    /// for alliance, in SelectTab order.
    /// </summary>
    private int m_Tab = -1;     		    // タブ
    /// <summary>
    /// Slot 0 holds the localized "all" label and slots 1 to 4 hold the names of the nation entries
    /// at data indexes 0 to 3, filled in Init; a chosen label maps back to a nation id through this
    /// order.
    /// </summary>
    private string[] FACTION_LIST = new string[5];

    // ランキングソート項目
    private static readonly string[] SORT_LIST = new string[]{"RANKING_LABEL_DEFEAT",
															  "RANKING_LABEL_TOTAL",
															  "RANKING_LABEL_ATTACK",
                                                              "RANKING_LABEL_DEFENCE"};

    /// <summary>
    /// Recreated in Reset with WaitLoad as its first step, so each Create restarts the load
    /// sequence.
    /// </summary>
    private Procedure m_Proc; 	//進展

    private enum SelectTab
    {
        PERSONAL,
        ALLIANCE,
    }

    void Start()
    {
    }

    void Update()
    {
        m_Proc.Execute();
    }

    /// <summary>
    /// 作成
    /// </summary>
    public static void Create()
    {
        // インスタンスが存在したら中身をクリアする
        if (SingletonBase<RankingPersonal>.Instance == null)
        {
            // Only the first call builds the panel; Init is called on the singleton right after
            // instantiation, so the instance must exist once InstantiatePanel returns.
            UIManager.BeginGroup("ranking_child");
            UIManager.InstantiatePanel("Assets/Resources/Prefabs/Ranking/ui_ranking_personal.prefab", "ui");
            SingletonBase<RankingPersonal>.Instance.Init();
            UIManager.EndGroup();
        }
        else
        {
            // An existing panel keeps its button callbacks and only re-reads the tab, search word
            // and filters, then restarts the load procedure.
            SingletonBase<RankingPersonal>.Instance.Reset();
        }

        // タブ切り変え
        if (RankingManager.CkbPersonal.isChecked)
        {
            // When neither checkbox is ticked the tab label keeps its previous text.
            SingletonBase<RankingPersonal>.Instance.m_TabLabel.text = Localization.instance.Get("RANKING_LABEL_PERSONAL");
        }
        else if (RankingManager.CkbAlliance.isChecked)
        {
            SingletonBase<RankingPersonal>.Instance.m_TabLabel.text = Localization.instance.Get("RANKING_LABEL_ALLIANCE");
        }
    }

    protected sealed override void OnSingletonAwake()
    {
    }

    protected sealed override void OnSingletonDestroy()
    {
    }

    /// <summary>
    /// メニュー初期化
    /// </summary>
    private void Init()
    {
        FACTION_LIST[0] = Localization.instance.Get("RANKING_FILTER_ALL");
        // Uses i - 1 because slot 0 is the "all" entry, so nation index 0 lands in slot 1.
        for (int i=1; i<=4; ++i)
        {
            FACTION_LIST[i] = DataContext.GetNationBaseDataIndex(i-1).name;
        }

        // スクロールパネルの生成時に呼ばれるパラメータを指定
        m_ScrollPanel.ReplaceDelegate = LoadItem;

        // Runs before the button callbacks are registered; Reset registers the faction and sort
        // popup handlers itself, since it runs again on every later Create.
        Reset();

        // コールバックの登録
        m_Back01.onClick = OnClickBack01;
        m_Back10.onClick = OnClickBack10;
        m_BackFirst.onClick = OnClickFirst;
        m_Next01.onClick = OnClickNext01;
        m_Next10.onClick = OnClickNext10;
        m_NextEnd.onClick = OnClickEnd;
        m_SearchWord.onSubmit = OnSearch;
    }

    /// <summary>
    /// メニュー再生成
    /// </summary>
    private void Reset()
    {
        // A fresh procedure drops whatever step was pending and makes the screen wait for data
        // again.
        m_Proc = new Procedure(WaitLoad);

        if (RankingManager.CkbPersonal.isChecked)
        {
            m_Tab = (int)SelectTab.PERSONAL;
        }
        else if (RankingManager.CkbAlliance.isChecked)
        {
            m_Tab = (int)SelectTab.ALLIANCE;
        }

        m_SearchWord.text = (RankingManager.Instance).View[m_Tab].SerchWord;

        // ff becomes the FACTION_LIST slot of the saved faction: the first nation whose id matches
        // gives i + 1, and no match leaves 0, the "all" entry. For example, a faction equal to the
        // id of nation index 2 shows FACTION_LIST[3].
        int ff = 0;
        for (int i = 0; i < 4; i++)
        {
            if (DataContext.GetNationBaseDataIndex(i).id == (RankingManager.Instance).View[m_Tab].Faction)
            {
                ff = i + 1;
                break;
            }
        }

        m_PopFaction.GetComponentInChildren<UILabel>().text = Localization.instance.Get(FACTION_LIST[ff]);
        m_PopFaction.onClick = OnClickFaction;
        // Sort values set by this screen run 1 to 4, and % 4 maps them onto SORT_LIST: 4 becomes
        // 0, the defeat label, while 1 to 3 stay as total, attack and defence.
        m_PopSort.GetComponentInChildren<UILabel>().text = Localization.instance.Get(SORT_LIST[(RankingManager.Instance).View[m_Tab].Sort % 4]);
        m_PopSort.onClick = OnSelectChangeSort;
    }

    /// <summary>
    /// 読み込み完了待ち
    /// </summary>
    private void WaitLoad()
    {
        // Waits until the connector holds data for the ticked tab; Request nulls that slot before
        // sending.
        if (RankingManager.CkbAlliance.isChecked && RankingMain.Connector.rankingAlliance != null ||
            RankingManager.CkbPersonal.isChecked && RankingMain.Connector.rankingPersonal != null)
        {
            // Reload sets Func to Process and the next line then overrides it, so after a load
            // from Reset the screen still waits for the fade before it accepts input.
            Reload();
            m_Proc.Func = WaitFadeIn;
        }
    }

    /// <summary>
    /// フェードイン完了待ち
    /// </summary>
    private void WaitFadeIn()
    {
        if (Fade.IsDone == false)
        {
            return;
        }
        m_Proc.Func = Process;
    }

    /// <summary>
    /// 通常処理
    /// </summary>
    private void Process()
    {
    }

    /// <summary>
    /// リロード
    /// </summary>
    private void Reload()
    {
        // iTarget stays 0, the first row, unless the search below finds a match.
        int iIndex = 0;
        int iTarget = 0;
        DateTime date_time = DateTime.Now;

        // スクロールリセット
        m_ScrollPanel.ClearItem();

        // 個人ランキング
        if (RankingManager.CkbPersonal.isChecked == true && RankingMain.Connector.rankingPersonal != null)
        {
            // 順位検索
            if ((RankingManager.Instance).View[m_Tab].IsSearch == 1)
            {
                // The search runs only when IsSearch is 1, which a sort, faction or search-word
                // change sets. With a word it matches user_name exactly; with an empty box it
                // looks for the player's own user key. iIndex counts the rows passed before the
                // match, so a match on the fourth item gives iTarget 3, and no match leaves 0.
                foreach (SSvRankingPersonal item in RankingMain.Connector.rankingPersonal.ranking_item)
                {
                    if (m_SearchWord.text.Length > 0)
                    {
                        if (item.user_name == m_SearchWord.text)
                        {
                            iTarget = iIndex;
                            break;
                        }
                    }
                    else
                    {
                        if (item.user_key == PlayerContext.userID)
                        {
                            iTarget = iIndex;
                            break;
                        }
                    }
                    ++iIndex;
                }
            }

            // 更新日
            if (RankingMain.Connector.rankingPersonal.update_date > 0)
            {
                // Skipped when update_date is 0 or less, which leaves the label's previous text.
                // The format gives a four-digit year, two-digit month and day separated by
                // slashes, then two-digit hour and minute after a space.
                date_time = TimeUtil.GetDateTime(RankingMain.Connector.rankingPersonal.update_date, true);
                m_Update.text = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}", date_time.Year, date_time.Month, date_time.Day, date_time.Hour, date_time.Minute);
            }

            // スクロールパネルの生成
            m_ScrollPanel.StartLoad(RankingMain.Connector.rankingPersonal.ranking_item.Length, iTarget);

            // Shows the page as current/max, for example "3/12", from View values that the
            // response callback has already clamped to at least 1.
            m_Page.text = (RankingManager.Instance).View[m_Tab].CurPage.ToString() + "/" + (RankingManager.Instance).View[m_Tab].MaxPage.ToString();
        }
        // 同盟ランキング
        else if (RankingManager.CkbAlliance.isChecked == true && RankingMain.Connector.rankingAlliance != null)
        {
            // 順位検索
            if ((RankingManager.Instance).View[m_Tab].IsSearch == 1)
            {
                // Same search as the personal tab, matching the alliance name or, with an empty
                // box, the player's alliance id.
                foreach (SSvRankingAlliance item in RankingMain.Connector.rankingAlliance.ranking_item)
                {
                    if (m_SearchWord.text.Length > 0)
                    {
                        if (item.name == m_SearchWord.text)
                        {
                            iTarget = iIndex;
                            break;
                        }
                    }
                    else
                    {
                        if (item.key == PlayerContext.resource.alliance_id)
                        {
                            iTarget = iIndex;
                            break;
                        }
                    }
                    ++iIndex;
                }
            }

            // 更新日
            if (RankingMain.Connector.rankingAlliance.update_date > 0)
            {
                date_time = TimeUtil.GetDateTime(RankingMain.Connector.rankingAlliance.update_date, true);
                m_Update.text = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}", date_time.Year, date_time.Month, date_time.Day, date_time.Hour, date_time.Minute);
            }

            // スクロールパネルの生成
            m_ScrollPanel.StartLoad(RankingMain.Connector.rankingAlliance.ranking_item.Length, iTarget);

            m_Page.text = (RankingManager.Instance).View[m_Tab].CurPage.ToString() + "/" + (RankingManager.Instance).View[m_Tab].MaxPage.ToString();
        }

        // イベント有効
        EnableEvents();

        // ページ送りボタンのON/OFF
        PageBtnCheck();

        (RankingManager.Instance).View[m_Tab].IsSearch = 0;

        // IsSearch has just been reset to 0, so later page turns do not repeat the jump to the
        // search target; Process then reopens input.
        m_Proc.Func = Process;
    }

    /// <summary>
    /// リストデータセット
    /// </summary>
    private void LoadItem(int src, int dst, GameObject go)
    {
        // 個人
        if (RankingManager.CkbPersonal.isChecked)
        {
            // Init assigns this method as the scroll panel's ReplaceDelegate. dst indexes the
            // ticked tab's response array, and an index past its end leaves the row object
            // unchanged.
            SSvRankingPersonal item = null;
            // データ取得
            if (dst < RankingMain.Connector.rankingPersonal.ranking_item.Length)
            {
                item = RankingMain.Connector.rankingPersonal.ranking_item[dst];
            }
            // データ設定
            if (item != null)
            {
                go.GetComponent<RankingList>().Setup(item);
            }
        }
        // 同盟
        else if (RankingManager.CkbAlliance.isChecked)
        {
            SSvRankingAlliance item = null;
            // データ取得
            if (dst < RankingMain.Connector.rankingAlliance.ranking_item.Length)
            {
                item = RankingMain.Connector.rankingAlliance.ranking_item[dst];
            }
            // データ設定
            if (item != null)
            {
                go.GetComponent<RankingList>().Setup(item);
            }
        }
    }

    /// <summary>
    /// サーバリクエスト
    /// </summary>
    private void Request()
    {
        // Blocks all input handlers until the response callback reloads the screen or, on
        // failure, gives the input back.
        m_Proc.Func = null;

        // Removes the rows now in the grid before the new page is requested.
        foreach (Transform child in m_Grid.transform)
        {
            Destroy(child.gameObject);
        }

        // 個人ランキング
        if (RankingManager.CkbPersonal.isChecked)
        {
            // コールバックのセット
            RankingMain.Connector.rankingPersonal = null;
            // Nulling the response slot first clears the old page until the callback delivers the
            // new one; only the personal request sends Focus.
            RankingMain.Connector.RequestRankingViewPersonal ((RankingManager.Instance).View[m_Tab].WarPlanetKey,
                                                              (RankingManager.Instance).View[m_Tab].Faction,
                                                              (RankingManager.Instance).View[m_Tab].Focus,
                                                              (RankingManager.Instance).View[m_Tab].Sort,
                                                              (RankingManager.Instance).View[m_Tab].CurPage,
                                                              (RankingManager.Instance).View[m_Tab].IsSearch,
                                                              m_SearchWord.text,
                                                              callback_PersonalResponse);
        }
        // 同盟ランキング
        else if (RankingManager.CkbAlliance.isChecked)
        {
            // コールバックのセット
            RankingMain.Connector.rankingAlliance = null;
            RankingMain.Connector.RequestRankingViewAlliance ((RankingManager.Instance).View[m_Tab].WarPlanetKey,
                                                              (RankingManager.Instance).View[m_Tab].Faction,
                                                              (RankingManager.Instance).View[m_Tab].Sort,
                                                              (RankingManager.Instance).View[m_Tab].CurPage,
                                                              (RankingManager.Instance).View[m_Tab].IsSearch,
                                                              m_SearchWord.text,
                                                              callback_AllianceResponse);
        }
        else
        {
            // With neither tab ticked no request is sent, so Process is restored here instead of
            // by a callback.
            m_Proc.Func = Process;
        }

        (RankingManager.Instance).View[m_Tab].pos = 0;
    }

    /// <summary>
    /// リクエストコールバック
    /// </summary>
    private void callback_PersonalResponse (bool success)
    {
        // On failure the buttons and input are re-enabled so the user can try again.
        if (success)
        {
            // ページ数の更新
            (RankingManager.Instance).View[0].CurPage = RankingMain.Connector.rankingPersonal.cur_page;

            // View[0] is the personal entry, at the SelectTab.PERSONAL index. Page numbers below 1
            // become 1, so a response with cur_page 0 and max_page 0 shows "1/1" and disables
            // every page button.
            if ((RankingManager.Instance).View[0].CurPage < 1)
            {
                (RankingManager.Instance).View[0].CurPage = 1;
            }

            (RankingManager.Instance).View[0].MaxPage = RankingMain.Connector.rankingPersonal.max_page;

            if ((RankingManager.Instance).View[0].MaxPage < 1)
            {
                (RankingManager.Instance).View[0].MaxPage = 1;
            }

            // リロード
            Reload();
        }
        else
        {
            EnableEvents();
            PageBtnCheck();
            m_Proc.Func = Process;
        }
    }
    /// <summary>
    /// Alliance counterpart of the personal callback: it writes View[1], the SelectTab.ALLIANCE
    /// entry, with the same clamping and the same failure handling.
    /// </summary>
    private void callback_AllianceResponse (bool success)
    {
        if (success)
        {
            // ページ数の更新
            (RankingManager.Instance).View[1].CurPage = RankingMain.Connector.rankingAlliance.cur_page;

            if ((RankingManager.Instance).View[1].CurPage < 1)
            {
                (RankingManager.Instance).View[1].CurPage = 1;
            }

            (RankingManager.Instance).View[1].MaxPage = RankingMain.Connector.rankingAlliance.max_page;

            if ((RankingManager.Instance).View[1].MaxPage < 1)
            {
                (RankingManager.Instance).View[1].MaxPage = 1;
            }

            // リロード
			Reload();
        }
        else
        {
            EnableEvents();
            PageBtnCheck();
            m_Proc.Func = Process;
        }
    }

    /// <summary>
    /// ソートの切り替え
    /// </summary>
    private void OnSelectChangeSort(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

        // Clearing Func locks every other handler while the popup is open;
        // callback_SelectChangeSort either restores it on cancel or sends a request.
        m_Proc.Func = null;

        int index = 0;
        List<string> items = new List<string>();
        for (int i=0, max=SORT_LIST.Length; i<max; ++i)
        {
            items.Add(Localization.instance.Get(SORT_LIST[i]));

            // Preselects the entry that matches the saved sort, using the same % 4 mapping as
            // Reset.
            if (RankingManager.Instance.View[m_Tab].Sort % 4 == i)
            {
                index = i;
            }
        }

        ReportListSelect.Create(Localization.instance.Get("RANKING_SORT_LABEL"),
                                items.ToArray(),
                                index,
                                callback_SelectChangeSort,
                                delegate
                                {
                                    // At low shader quality this panel is hidden while the popup
                                    // is in use; both selection callbacks reactivate it first.
                                    if (OptionContext.shaderQuality == OptionContext.SHADER_QUALITY.LOW)
                                    {
                                        SingletonBase<RankingPersonal>.Instance.gameObject.SetActive(false);
                                    }
                                });
    }
    private void callback_SelectChangeSort(string SelectedItem)
    {
        SingletonBase<RankingPersonal>.Instance.gameObject.SetActive(true);
        // キャンセル
        if (SelectedItem.Length == 0)
        {
            // An empty string means the popup was cancelled, so only input is restored and nothing
            // is requested.
            m_Proc.Func = Process;
            return;
        }

        m_PopSort.GetComponentInChildren<UILabel>().text = SelectedItem;

        // Finds the picked label's position by comparing localized text. A label that matches none
        // leaves select_index at 4, which no case handles, so the old sort stays.
        int select_index = 0;
        for (int i = 0; i < SORT_LIST.Length; i++)
        {
            if (Localization.instance.Get(SORT_LIST[i]).Equals(SelectedItem))
            {
                break;
            }
            select_index++;
        }

        switch (select_index)
        {
            // Position 0, the defeat label, stores 4 rather than 0; the others store their own
            // position, so values set here range from 1 to 4.
            case 0: // 敗北ポイント
                RankingManager.Instance.View[m_Tab].Sort = 4;
                break;
            case 1: // 総合ポイント
                RankingManager.Instance.View[m_Tab].Sort = 1;
                break;
            case 2: // 攻撃ポイント
                RankingManager.Instance.View[m_Tab].Sort = 2;
                break;
            case 3: // 防御ポイント
                RankingManager.Instance.View[m_Tab].Sort = 3;
                break;
        }

        // Persisted under "RankingSort", and IsSearch is set so the reloaded list jumps to the
        // search target.
        SystemFunction.SaveUserInt("RankingSort", RankingManager.Instance.View[m_Tab].Sort);

        RankingManager.Instance.View[m_Tab].IsSearch = 1;

        Request();
    }

    /// <summary>
    /// 所属の切り替え
    /// </summary>
    private void OnClickFaction(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

        m_Proc.Func = null;

        // Preselects the entry whose text equals the current faction label, or 0, the "all" entry,
        // if none does.
        int select_index = 0;

        for (int i = 0, max = FACTION_LIST.Length; i < max; ++i)
        {
            if (FACTION_LIST[i].Equals(m_PopFaction.GetComponentInChildren<UILabel>().text))
            {
                select_index = i;
                break;
            }
        }

        ReportListSelect.Create(Localization.instance.Get("RANKING_FILTER_LABEL"),
                                FACTION_LIST,
                                select_index,
                                callback_SelectChangeFaction,
                                delegate
                                {
                                    if (OptionContext.shaderQuality == OptionContext.SHADER_QUALITY.LOW)
                                    {
                                        SingletonBase<RankingPersonal>.Instance.gameObject.SetActive(false);
                                    }
                                });

    }
    private void callback_SelectChangeFaction(string SelectedItem)
    {
        SingletonBase<RankingPersonal>.Instance.gameObject.SetActive(true);
        // キャンセル
        if (SelectedItem.Length == 0)
        {
            m_Proc.Func = Process;
            return;
        }

        m_PopFaction.GetComponentInChildren<UILabel>().text = SelectedItem;

        int ff = 0;
        int faction = 0;
        for (int i = 0; i < FACTION_LIST.Length; i++)
        {
            if (FACTION_LIST[i].Equals(SelectedItem))
            {
                ff = i;
                break;
            }
        }

        // Slot 0 sends faction 0; any other slot n sends the id of the nation at data index n - 1,
        // so slot 1 sends the first nation's id.
        if (ff > 0)
        {
            faction = DataContext.GetNationBaseDataIndex(ff - 1).id;
        }
        
        (RankingManager.Instance).View[m_Tab].Faction = faction;

        // Persisted as "RankingFaction" before the request is sent.
        SystemFunction.SaveUserInt("RankingFaction", faction);

        (RankingManager.Instance).View[m_Tab].IsSearch = 1;

        Request();
    }


    /// <summary>
    /// 検索ワード決定時処理
    /// </summary>
    private void OnSearch(string word)
    {
        // Unlike the popup handlers, this one leaves Func as it is; Request clears it.
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

        (RankingManager.Instance).View[m_Tab].IsSearch = 1;
        (RankingManager.Instance).View[m_Tab].SerchWord = word;

        Request();
    }

    /// <summary>
    /// １ページ戻る
    /// </summary>
    private void OnClickBack01(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

        // Buttons are re-enabled by EnableEvents in Reload, or by the response callback if the
        // request fails.
        DisableEvents();
        // On page 1 the page stays 1, but the request is still sent and reloads the same page.
        if ((RankingManager.Instance).View[m_Tab].CurPage > 1)
        {
            (RankingManager.Instance).View[m_Tab].CurPage--;
        }
        Request();
    }

    /// <summary>
    /// １ページ進む
    /// </summary>
    private void OnClickNext01(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

        DisableEvents();
        // Advances only below MaxPage; on the last page the same page is requested again.
        if ((RankingManager.Instance).View[m_Tab].CurPage < (RankingManager.Instance).View[m_Tab].MaxPage)
        {
            (RankingManager.Instance).View[m_Tab].CurPage++;
        }
        Request();
    }

    /// <summary>
    /// １０ページ戻る
    /// </summary>
    private void OnClickBack10(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

        DisableEvents();
        (RankingManager.Instance).View[m_Tab].CurPage -= 10;

        // Clamped to 1: from page 7 the result -3 becomes 1.
        if ((RankingManager.Instance).View[m_Tab].CurPage < 1)
        {
            (RankingManager.Instance).View[m_Tab].CurPage = 1;
        }
        Request();
    }

    /// <summary>
    /// １０ページ進む
    /// </summary>
    private void OnClickNext10(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

        DisableEvents();
        (RankingManager.Instance).View[m_Tab].CurPage += 10;

        // Clamped to MaxPage: from page 95 of 100 the result 105 becomes 100.
        if ((RankingManager.Instance).View[m_Tab].CurPage > (RankingManager.Instance).View[m_Tab].MaxPage)
        {
            (RankingManager.Instance).View[m_Tab].CurPage = (RankingManager.Instance).View[m_Tab].MaxPage;
        }
        Request();
    }

    /// <summary>
    /// 最初のページに戻る
    /// </summary>
    private void OnClickFirst(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

        DisableEvents();
        (RankingManager.Instance).View[m_Tab].CurPage = 1;
        Request();
    }

    /// <summary>
    /// 最後のページに進む
    /// </summary>
    private void OnClickEnd(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

        // MaxPage is the value from the last successful response, at least 1 after clamping.
        DisableEvents();
        (RankingManager.Instance).View[m_Tab].CurPage = (RankingManager.Instance).View[m_Tab].MaxPage;
        Request();
    }

    /// <summary>
    /// ボタン類のイベント有効化
    /// </summary>
    private void EnableEvents()
    {
        // ボタン類
        SystemFunction.EnableEvents(m_Back01.gameObject, true);
        SystemFunction.EnableEvents(m_Back10.gameObject, true);
        SystemFunction.EnableEvents(m_BackFirst.gameObject, true);
        SystemFunction.EnableEvents(m_Next01.gameObject, true);
        SystemFunction.EnableEvents(m_Next10.gameObject, true);
        SystemFunction.EnableEvents(m_NextEnd.gameObject, true);
    }

    /// <summary>
    /// ボタン類のイベント無効化
    /// </summary>
    private void DisableEvents()
    {
        // 画面全体から押せないように
        SystemFunction.DisableEvents(m_Back01.gameObject, true);
        SystemFunction.DisableEvents(m_Back10.gameObject, true);
        SystemFunction.DisableEvents(m_BackFirst.gameObject, true);
        SystemFunction.DisableEvents(m_Next01.gameObject, true);
        SystemFunction.DisableEvents(m_Next10.gameObject, true);
        SystemFunction.DisableEvents(m_NextEnd.gameObject, true);
    }

    /// <summary>
    /// The single-page check comes first, so with MaxPage 1 and CurPage 1 all six buttons are
    /// disabled, not just the back ones. With page 1 of 5 only the forward buttons work, with 5 of
    /// 5 only the back buttons, and any page in between enables all six.
    /// </summary>
    private void PageBtnCheck()
    {
        // 最大ページが1だったら全部のボタンを押せなくする
        if ((RankingManager.Instance).View[m_Tab].MaxPage == 1)
        {
            m_Back01.GetComponent<UIButton>().isEnabled = false;
            m_Back10.GetComponent<UIButton>().isEnabled = false;
            m_BackFirst.GetComponent<UIButton>().isEnabled = false;
            m_Next01.GetComponent<UIButton>().isEnabled = false;
            m_Next10.GetComponent<UIButton>().isEnabled = false;
            m_NextEnd.GetComponent<UIButton>().isEnabled = false;
        }
        // 今が1ページ目なら戻るボタンを押せなくする
        else if ((RankingManager.Instance).View[m_Tab].CurPage == 1)
        {
            m_Back01.GetComponent<UIButton>().isEnabled = false;
            m_Back10.GetComponent<UIButton>().isEnabled = false;
            m_BackFirst.GetComponent<UIButton>().isEnabled = false;
            m_Next01.GetComponent<UIButton>().isEnabled = true;
            m_Next10.GetComponent<UIButton>().isEnabled = true;
            m_NextEnd.GetComponent<UIButton>().isEnabled = true;
        }
        // 今が最大ページなら進むボタンを押せなくする
        else if ((RankingManager.Instance).View[m_Tab].CurPage == (RankingManager.Instance).View[m_Tab].MaxPage)
        {
            m_Back01.GetComponent<UIButton>().isEnabled = true;
            m_Back10.GetComponent<UIButton>().isEnabled = true;
            m_BackFirst.GetComponent<UIButton>().isEnabled = true;
            m_Next01.GetComponent<UIButton>().isEnabled = false;
            m_Next10.GetComponent<UIButton>().isEnabled = false;
            m_NextEnd.GetComponent<UIButton>().isEnabled = false;
        }
        // その他のボタン状態
        else
        {
            m_Back01.GetComponent<UIButton>().isEnabled = true;
            m_Back10.GetComponent<UIButton>().isEnabled = true;
            m_BackFirst.GetComponent<UIButton>().isEnabled = true;
            m_Next01.GetComponent<UIButton>().isEnabled = true;
            m_Next10.GetComponent<UIButton>().isEnabled = true;
            m_NextEnd.GetComponent<UIButton>().isEnabled = true;
        }
    }
}
