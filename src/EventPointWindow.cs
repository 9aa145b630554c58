/*
 * Shows an event's point standings in a window of up to four tabs, each drawn from one entry of a
 * server response: a point-reward list, the player's current and next ranking prize, the full
 * ranking prize table, or a paged player ranking. Create instantiates the prefab and calls Init,
 * which sends the first request and sets the per-frame procedure to WaitLoad. Update runs that
 * procedure every frame. WaitLoad waits for a response and for every list to be empty, then builds
 * the lists for the selected tab, calls Refresh and switches to Process. OnChangeType and SetPage
 * act only while Process is the procedure; they clear the lists and go back to WaitLoad, and
 * SetPage also drops the response and requests a new ranking page.
 */
using System;
using UnityEngine;

public class EventPointWindow : SingletonBase<EventPointWindow>
{
    private const string REWARD_TAB_NAME = "EVENT_POINT_TAB_REWARD";
    private const string REWARD_LIST_TAB_NAME = "EVENT_POINT_TAB_REWARD_LIST";
    private const string RANKING_TAB_NAME = "EVENT_POINT_TAB_RANKING";
    /// <summary>
    /// Localization key for the ranking heading; its [NAME_01] placeholder is replaced with the
    /// selected tab's prefix_name in WaitLoad and OnChangeType.
    /// </summary>
    private const string RANKING_LABEL = "EVENT_POINT_NOW_RANK";

    /// <summary>
    /// Refresh and Process compare each tab's byte tab_type with these members, whose default
    /// values are PointReward 0, RankingReward 1, RankingRewardList 2 and Ranking 3.
    /// </summary>
    public enum DispType { PointReward, RankingReward, RankingRewardList, Ranking }

    /// <summary>
    /// UI layer name passed to every UIManager.Instantiate call for list rows; set once in Init.
    /// </summary>
    private string m_Layer = string.Empty;

    [SerializeField]
    private UILabel m_TxtCurPoint;

    [SerializeField]
    private UILabel m_TxtCurPointLabel;

    [SerializeField]
    private UILabel m_TxtTotalPoint;

    [SerializeField]
    private UILabel m_TxtTotalPointLabel;

    [SerializeField]
    private UILabel m_TxtCurPointColumn;

    [SerializeField]
    private UILabel m_TxtTab1;

    [SerializeField]
    private UILabel m_TxtTab2;

    [SerializeField]
    private UILabel m_TxtTab3;

    [SerializeField]
    private UILabel m_TxtTab4;

    [SerializeField]
    private UILabel m_TxtRankingLabel;

    /// <summary>
    /// Every label in this array receives the same formatted update time, or an empty string when
    /// the tab has no update_date.
    /// </summary>
    [SerializeField]
    private UILabel[] m_Update;

    [SerializeField]
    private UILabel m_TxtCurRank;

    [SerializeField]
    private UITexture m_TexBanner;

    [SerializeField]
    private UIEventListener m_BtnBanner;

    [SerializeField]
    private GameObject m_RootReward;

    [SerializeField]
    private GameObject m_RootPoint;

    [SerializeField]
    private ClassReward m_Reward;

    [SerializeField]
    private ClassRewardList m_RewardList;

    [SerializeField]
    private ClassRanking m_Ranking;

    [SerializeField]
    private ClassPointReward m_PointReward;

    [SerializeField]
    private WindowBase m_Window;

    [SerializeField]
    private UILocalize m_LocPersonalRank;

    [SerializeField]
    private UILocalize m_LocAllianceRank;

    [SerializeField]
    private UICheckbox m_Ckb1;

    [SerializeField]
    private UICheckbox m_Ckb2;

    [SerializeField]
    private UICheckbox m_Ckb3;

    [SerializeField]
    private UICheckbox m_Ckb4;

    [SerializeField]
    private GameObject m_RootButton;

    [SerializeField]
    private GameObject m_RootCheck;

    [SerializeField]
    private GameObject m_ObjCursorUp;

    [SerializeField]
    private GameObject m_ObjCursorDown;

    [SerializeField]
    private UILabel m_Page;

    /// <summary>
    /// Called from ClosedWindow just before the window's GameObject is destroyed.
    /// </summary>
    private Action m_ClosedDelegate;

    private EventPointConnector m_Connector = new EventPointConnector();

    /// <summary>
    /// Latest parsed server reply. SetPage sets it to null while a new page is requested, and
    /// WaitLoad does nothing until callback_Response stores a reply again.
    /// </summary>
    private EventPointViewResponse m_Response;

    private int m_EventId;

    /// <summary>
    /// Index into m_Response.tab_info for the tab being shown, 0 to 3, set from whichever checkbox
    /// OnChangeType finds checked first.
    /// </summary>
    private int m_DispTabIndex = 0;

    /// <summary>
    /// Holds the function Update runs each frame: WaitLoad while a reply or a list teardown is
    /// pending, Process once the tab is built. Other handlers read Func to tell which phase is
    /// active.
    /// </summary>
    private Procedure m_Proc = new Procedure();

    /// <summary>
    /// Scene references for the current-prize and next-rank view, which RewardLoadItem fills with
    /// prefab rows on a grid.
    /// </summary>
    [Serializable]
    private class ClassReward
    {
        public GameObject root;

        public UIDraggablePanel panel;

        public NGUIGrid grid;

        public GameObject objNothing;

        public GameObject PrfbPlayerLabel;

        public GameObject PrfbPlayer;

        public GameObject PrfbItemCategory;

        public GameObject PrfbItem;
    }

    /// <summary>
    /// Scene references for the full ranking-prize table, which RewardListLoadItem fills with a
    /// category row per rank band and item rows under it.
    /// </summary>
    [Serializable]
    private class ClassRewardList
    {
        public GameObject root;

        public UIDraggablePanel panel;

        public NGUIGrid grid;

        public GameObject PrfbCategory;

        public GameObject PrfbItem;
    }

    /// <summary>
    /// Scene references for the paged ranking view; the six listeners move between pages through
    /// SetPage, each carrying a target page in its parameter.
    /// </summary>
    [Serializable]
    private class ClassRanking
    {
        public GameObject root;

        public GameObject objNothing;

        public NGUIScrollPanel panel;

        public UIEventListener Back01;

        public UIEventListener Back10;

        public UIEventListener BackFirst;

        public UIEventListener Next01;

        public UIEventListener Next10;

        public UIEventListener NextEnd;
    }

    /// <summary>
    /// Point-reward list shown in a recycling scroll panel whose rows are filled by
    /// PointRewardLoadItem.
    /// </summary>
    [Serializable]
    private class ClassPointReward
    {
        public GameObject root;

        public NGUIScrollPanel panel;
    }

    private void Start()
    {
    }

    private void Update()
    {
        // Runs WaitLoad or Process, whichever Init, callback_Response, OnChangeType or SetPage
        // last set.
        this.m_Proc.Execute();
    }

    /// <summary>
    /// Opens the window on the default "ui_fore" layer.
    /// </summary>
    public static bool Create(int eventId, Action closedDelegate)
    {
        return EventPointWindow.Create(eventId, "ui_fore", closedDelegate);
    }

    /// <summary>
    /// Returns false and opens nothing when an instance already exists, so only one window is open
    /// at a time. Otherwise Init is called on Instance right after the prefab is instantiated, so
    /// it relies on Instance being non-null as soon as instantiation returns.
    /// </summary>
    public static bool Create(int eventId, string layer, Action closedDelegate)
    {
        Debug.Log("EventPointView eventId:" + eventId + " layer:" + layer);
        if (EventPointWindow.Instance == null)
        {
            // The group name matches the one cleared in OnSingletonDestroy, which tears down
            // whatever this window created in the group.
            UIManager.BeginGroup("event_point_window");
            UIManager.Instantiate("Assets/Resources/Prefabs/EventPoint/ui_event_point.prefab", layer);
            UIManager.EndGroup();
            EventPointWindow.Instance.Init(eventId, layer, closedDelegate);
            return true;
        }
        return false;
    }

    protected override void OnSingletonAwake()
    {
    }

    protected override void OnSingletonDestroy()
    {
        UIManager.ClearGroup("event_point_window");
        // Cancels a request still in flight so callback_Response does not run after destruction,
        // and hides the loading indicator that would otherwise stay visible.
        if (this.m_Connector != null && this.m_Connector.IsConnecting)
        {
            SystemFunction.ShowIndicator(false);
            this.m_Connector.Abort();
        }
    }

    private void OnClickClose(GameObject go)
    {
        // Only blocks further input on the window; the destroy and the caller's delegate run later
        // in ClosedWindow.
        SystemFunction.DisableEvents(base.gameObject);
    }

    private void OpenedWindow(WindowBase win)
    {
    }

    /// <summary>
    /// Runs the caller's delegate before destroying the window.
    /// </summary>
    private void ClosedWindow(WindowBase win)
    {
        if (this.m_ClosedDelegate != null)
        {
            this.m_ClosedDelegate();
        }
        UnityEngine.Object.Destroy(base.gameObject);
    }

    /// <summary>
    /// Sends the first request before wiring anything else. The reply arrives through
    /// callback_Response, and WaitLoad does nothing until then, so the window stays inert until the
    /// reply arrives.
    /// </summary>
    private void Init(int eventId, string layer, Action closedDelegate)
    {
        this.m_Layer = layer;
        this.m_EventId = eventId;
        // The first request sends -1 as the page; SetPage later sends a page clamped to
        // 1..max_page.
        this.m_Connector.RequestEventPoint(this.m_EventId, -1, new Action<bool>(this.callback_Response));
        this.m_ClosedDelegate = closedDelegate;
        this.m_Window.CloseButtonDelegate = new Action<GameObject>(this.OnClickClose);
        this.m_Window.OpenedDelegate = new Action<WindowBase>(this.OpenedWindow);
        this.m_Window.ClosedDelegate = new Action<WindowBase>(this.ClosedWindow);

        // Recycling panels call these with a data index (dst) and a reused row object, so rows are
        // filled on demand rather than created all at once.
        this.m_Ranking.panel.ReplaceDelegate = new Action<int, int, GameObject>(RankingLoadItem);
        this.m_PointReward.panel.ReplaceDelegate = new Action<int, int, GameObject>(PointRewardLoadItem);
        // BackFirst always targets page 1. The other five page buttons get their targets from the
        // current page in WaitLoad.
        this.m_Ranking.BackFirst.parameter = 1;
        this.m_Ranking.BackFirst.onClick = new UIEventListener.VoidDelegate(this.SetPage);
        this.m_Ranking.Back10.onClick = new UIEventListener.VoidDelegate(this.SetPage);
        this.m_Ranking.Back01.onClick = new UIEventListener.VoidDelegate(this.SetPage);
        this.m_Ranking.NextEnd.onClick = new UIEventListener.VoidDelegate(this.SetPage);
        this.m_Ranking.Next10.onClick = new UIEventListener.VoidDelegate(this.SetPage);
        this.m_Ranking.Next01.onClick = new UIEventListener.VoidDelegate(this.SetPage);
        // All tab checkboxes start unchecked and not clickable. Refresh decides later which ones
        // to show and which one to check.
        this.m_Ckb1.collider.enabled = false;
        this.m_Ckb2.collider.enabled = false;
        this.m_Ckb3.collider.enabled = false;
        this.m_Ckb4.collider.enabled = false;
        this.m_Ckb1.isChecked = false;
        this.m_Ckb2.isChecked = false;
        this.m_Ckb3.isChecked = false;
        this.m_Ckb4.isChecked = false;
        this.m_Ckb1.onStateChange = new UICheckbox.OnStateChange(this.OnChangeType);
        this.m_Ckb2.onStateChange = new UICheckbox.OnStateChange(this.OnChangeType);
        this.m_Ckb3.onStateChange = new UICheckbox.OnStateChange(this.OnChangeType);
        this.m_Ckb4.onStateChange = new UICheckbox.OnStateChange(this.OnChangeType);

        // The procedure is set before any reply exists, and WaitLoad keeps returning until
        // m_Response is filled.
        this.m_Proc.Func = new Action(this.WaitLoad);
    }

    /// <summary>
    /// Builds up to three sections on the reward grid for the selected tab: current prize,
    /// next-ranked user and next prize. Each section appears only when its data is non-null and its
    /// rank is above 0. Row names come from a running counter padded to eight digits (row 9 becomes
    /// "00000009", row 10 "00000010"), so the names sort in creation order.
    /// </summary>
    private void RewardLoadItem()
    {
        string key = string.Empty;
        GameObject prfb = null;
        int num = 0;

        // Rank_min of 0 or less is treated as no current prize, and the section is skipped.
        if (m_Response.tab_info[ m_DispTabIndex ].now_prize.prize != null && m_Response.tab_info[ m_DispTabIndex ].now_prize.prize.rank_min > 0 )
        {
            key = Localization.instance.Get("EVENT_POINT_NOW_PRIZE_LABEL");
            key = key.Replace("[NAME_01]", m_Response.tab_info[ m_DispTabIndex ].prefix_name);
            prfb = UIManager.Instantiate(this.m_Reward.PrfbItemCategory, this.m_Layer, UIAnchor.Side.Center, this.m_Reward.grid.transform, string.Format("{0:D08}", num++));
            prfb.GetComponent<EventPointPrizeItemCategory>().Setup(key);
            foreach (SSvQuestPrize ssvQuestPrize in m_Response.tab_info[ m_DispTabIndex ].now_prize.prize.prize_list)
            {
                prfb = UIManager.Instantiate(this.m_Reward.PrfbItem, this.m_Layer, UIAnchor.Side.Center, this.m_Reward.grid.transform, string.Format("{0:D08}", num++));
                prfb.GetComponent<EventPointPrizeItem>().Setup(ssvQuestPrize);
            }
        }
        // A next user with rank 0 or less is skipped, and both the header and the user row are
        // left out.
        if (m_Response.tab_info[ m_DispTabIndex ].now_prize.next_user != null && m_Response.tab_info[ m_DispTabIndex ].now_prize.next_user.rank > 0 )
        {
            string userNameText = Localization.instance.Get("EVENT_POINT_NEXT_RANK_LABEL");
            userNameText = userNameText.Replace("[NAME_01]", m_Response.tab_info[ m_DispTabIndex ].prefix_name );
            // Column header text is the tab's prefix_name followed by its point_name, the same
            // join used for the point labels in WaitLoad.
            string pointNameText = m_Response.tab_info[ m_DispTabIndex ].prefix_name + m_Response.tab_info[ m_DispTabIndex ].point_name;
            prfb = UIManager.Instantiate(this.m_Reward.PrfbPlayerLabel, this.m_Layer, UIAnchor.Side.Center, this.m_Reward.grid.transform, string.Format("{0:D08}", num++));
            prfb.GetComponent<EventPointUserItemCategory>().Setup(userNameText, pointNameText);
            prfb = UIManager.Instantiate(this.m_Reward.PrfbPlayer, this.m_Layer, UIAnchor.Side.Center, this.m_Reward.grid.transform, string.Format("{0:D08}", num++));
            prfb.GetComponent<EventPointUserItem>().Setup(m_Response.tab_info[ m_DispTabIndex ].now_prize.next_user);
        }
        if (m_Response.tab_info[ m_DispTabIndex ].now_prize.next_prize != null && m_Response.tab_info[ m_DispTabIndex ].now_prize.next_prize.rank_min > 0 )
        {
            key = Localization.instance.Get("EVENT_POINT_NEXT_PRIZE_LABEL");
            key = key.Replace("[NAME_01]", m_Response.tab_info[ m_DispTabIndex ].prefix_name);
            prfb = UIManager.Instantiate(this.m_Reward.PrfbItemCategory, this.m_Layer, UIAnchor.Side.Center, this.m_Reward.grid.transform, string.Format("{0:D08}", num++));
            prfb.GetComponent<EventPointPrizeItemCategory>().Setup(key);
            foreach (SSvQuestPrize ssvQuestPrize in m_Response.tab_info[ m_DispTabIndex ].now_prize.next_prize.prize_list)
            {
                prfb = UIManager.Instantiate(this.m_Reward.PrfbItem, this.m_Layer, UIAnchor.Side.Center, this.m_Reward.grid.transform, string.Format("{0:D08}", num++));
                prfb.GetComponent<EventPointPrizeItem>().Setup(ssvQuestPrize);
            }
        }

        // The "nothing" placeholder shows only when none of the three sections added a row.
        m_Reward.objNothing.SetActive(m_Reward.grid.transform.childCount == 0);

        // The grid is repositioned after all rows are added so they are laid out in one pass.
        m_Reward.grid.repositionNow = true;
        m_Reward.grid.Reposition();
    }

    /// <summary>
    /// Builds the full prize table: for each rank band one category row, then one row per prize in
    /// that band, all numbered in one sequence as in RewardLoadItem.
    /// </summary>
    private void RewardListLoadItem()
    {
        string rankingText = string.Empty;
        GameObject prfb = null;
        int num = 0;

        foreach ( SSvWarSelectionBattleSchedulePrizeList prizeInfo in m_Response.tab_info[ m_DispTabIndex ].prize_list )
        {
            // A band covering one rank uses the single-rank label; otherwise the range label is
            // used. For example, rank_min 4 and rank_max 10 fill [VALUE_01] with "4" and
            // [VALUE_02] with "10".
            if (prizeInfo.rank_min == prizeInfo.rank_max)
            {
                rankingText = Localization.instance.Get("WAR_SELECT_RANKING_LABEL").Replace( "[VALUE_01]", prizeInfo.rank_min.ToString() );
            }else{
                rankingText = Localization.instance.Get("WAR_SELECT_RANKING_FROM_TO").Replace( "[VALUE_01]", prizeInfo.rank_min.ToString() ).Replace( "[VALUE_02]", prizeInfo.rank_max.ToString() );
            }
            
            prfb = UIManager.Instantiate( this.m_RewardList.PrfbCategory, this.m_Layer, UIAnchor.Side.Center, this.m_RewardList.grid.transform, string.Format("{0:D08}", num++) );
            prfb.GetComponent<EventPointPrizeItemCategory>().Setup( rankingText );
            
            foreach ( SSvQuestPrize ssvQuestPrize in prizeInfo.prize_list )
            {
                prfb = UIManager.Instantiate( this.m_RewardList.PrfbItem, this.m_Layer, UIAnchor.Side.Center, this.m_RewardList.grid.transform, string.Format("{0:D08}", num++) );
                prfb.GetComponent<EventPointPrizeItem>().Setup(ssvQuestPrize);
            }
        }

        this.m_RewardList.grid.repositionNow = true;
        this.m_RewardList.grid.Reposition();
    }

    /// <summary>
    /// Fills a recycled ranking row with user_list[dst]. An index past the end of the list leaves
    /// the row as it was.
    /// </summary>
    private void RankingLoadItem(int src, int dst, GameObject go)
    {
        SSvEventPointUser ssvEventPointUser = null;
        if (dst < m_Response.tab_info[ m_DispTabIndex ].ranking.user_list.Length)
        {
            ssvEventPointUser = m_Response.tab_info[ m_DispTabIndex ].ranking.user_list[dst];
        }
        if (ssvEventPointUser != null)
        {
            go.GetComponent<EventPointUserItem>().Setup(ssvEventPointUser);
        }
    }

    /// <summary>
    /// Fills a recycled point-reward row with point_prize_list[dst] and the tab's short_name. An
    /// index past the end leaves the row unchanged.
    /// </summary>
    private void PointRewardLoadItem(int src, int dst, GameObject go)
    {
        SSvEventPointItem ssvEventPointItem = null;
        if (dst < m_Response.tab_info[ m_DispTabIndex ].point_prize_list.Length)
        {
            ssvEventPointItem = m_Response.tab_info[ m_DispTabIndex ].point_prize_list[dst];
        }
        if (ssvEventPointItem != null)
        {
            go.GetComponent<WarSelectionEventListItem>().Setup(ssvEventPointItem, m_Response.tab_info[ m_DispTabIndex ].short_name);
        }
    }

    /// <summary>
    /// Builds the whole view for m_DispTabIndex once a reply exists. It returns early while any
    /// list still has children, because Object.Destroy in OnChangeType and SetPage removes objects
    /// only at the end of the frame; building sooner would mix old and new rows. After one full
    /// build it switches the procedure to Process, so this runs once per reply or tab change.
    /// </summary>
    private void WaitLoad()
    {
        if (m_Response != null)
        {
            if (m_Reward.grid.transform.childCount > 0)
            {
                return;
            }
            if (m_RewardList.grid.transform.childCount > 0)
            {
                return;
            }
            if (m_Ranking.panel.Grid.transform.childCount > 0)
            {
                return;
            }
            if (m_PointReward.panel.Grid.transform.childCount > 0)
            {
                return;
            }

            // Tab captions are set only for entries that exist, up to four. Captions for missing
            // tabs keep their previous text.
            if ( m_Response.tab_info.Length > 0 && m_Response.tab_info[ 0 ] != null )
            {
                m_TxtTab1.text = m_Response.tab_info[ 0 ].tab_name;
            }
            if ( m_Response.tab_info.Length > 1 && m_Response.tab_info[ 1 ] != null )
            {
                m_TxtTab2.text = m_Response.tab_info[ 1 ].tab_name;
            }
            if ( m_Response.tab_info.Length > 2 && m_Response.tab_info[ 2 ] != null )
            {
                m_TxtTab3.text = m_Response.tab_info[ 2 ].tab_name;
            }
            if ( m_Response.tab_info.Length > 3 && m_Response.tab_info[ 3 ] != null )
            {
                m_TxtTab4.text = m_Response.tab_info[ 3 ].tab_name;

            }

            m_TxtRankingLabel.text = Localization.instance.Get(RANKING_LABEL).Replace("[NAME_01]", m_Response.tab_info[ m_DispTabIndex ].prefix_name);

            // Page buttons get targets relative to the current page, and SetPage clamps them
            // later. For example, with cur_page 3 and max_page 10, Back10 carries -7, which
            // becomes page 1, and Next10 carries 13, which becomes 10.
            if ( m_Response.tab_info[ m_DispTabIndex ].ranking != null )
            {
                this.m_Ranking.Back10.parameter = m_Response.tab_info[ m_DispTabIndex ].ranking.cur_page - 10;
                this.m_Ranking.Back01.parameter = m_Response.tab_info[ m_DispTabIndex ].ranking.cur_page - 1;
                this.m_Ranking.NextEnd.parameter = m_Response.tab_info[ m_DispTabIndex ].ranking.max_page;
                this.m_Ranking.Next10.parameter = m_Response.tab_info[ m_DispTabIndex ].ranking.cur_page + 10;
                this.m_Ranking.Next01.parameter = m_Response.tab_info[ m_DispTabIndex ].ranking.cur_page + 1;
                // Backward buttons are switched off on page 1 and forward buttons on the last
                // page. The label shows pages as "cur/max", for example "3/10".
                this.m_Ranking.BackFirst.GetComponent<NGUIWidgetSwitch>().SetActive(m_Response.tab_info[ m_DispTabIndex ].ranking.cur_page > 1);
                this.m_Ranking.Back10.GetComponent<NGUIWidgetSwitch>().SetActive(m_Response.tab_info[ m_DispTabIndex ].ranking.cur_page > 1);
                this.m_Ranking.Back01.GetComponent<NGUIWidgetSwitch>().SetActive(m_Response.tab_info[ m_DispTabIndex ].ranking.cur_page > 1);
                this.m_Ranking.NextEnd.GetComponent<NGUIWidgetSwitch>().SetActive(m_Response.tab_info[ m_DispTabIndex ].ranking.cur_page < m_Response.tab_info[ m_DispTabIndex ].ranking.max_page);
                this.m_Ranking.Next10.GetComponent<NGUIWidgetSwitch>().SetActive(m_Response.tab_info[ m_DispTabIndex ].ranking.cur_page < m_Response.tab_info[ m_DispTabIndex ].ranking.max_page);
                this.m_Ranking.Next01.GetComponent<NGUIWidgetSwitch>().SetActive(m_Response.tab_info[ m_DispTabIndex ].ranking.cur_page < m_Response.tab_info[ m_DispTabIndex ].ranking.max_page);
                this.m_Page.text = m_Response.tab_info[ m_DispTabIndex ].ranking.cur_page + "/" + m_Response.tab_info[ m_DispTabIndex ].ranking.max_page;
            }

            string dateText = string.Empty;
            // An update_date of 0 or less leaves the labels empty. Otherwise each date and time
            // field is zero-padded, so month 3 and minute 5 print as "03" and "05".
            if (m_Response.tab_info[ m_DispTabIndex ].update_date > 0L)
            {
                DateTime dateTime = TimeUtil.GetDateTime(m_Response.tab_info[ m_DispTabIndex ].update_date, true);
                dateText = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}", new object[]
                {
                    dateTime.Year,
                    dateTime.Month,
                    dateTime.Day,
                    dateTime.Hour,
                    dateTime.Minute
                });
            }
            foreach (UILabel update in this.m_Update)
            {
                update.text = dateText;
            }

            // The banner is not clickable by default. It becomes clickable only when it has both
            // an id, which loads "<id>.png", and a non-empty url.
            this.m_BtnBanner.collider.enabled = false;
            if (!string.IsNullOrEmpty(this.m_Response.banner.id))
            {
                TextureLoader.Set(this.m_TexBanner, TextureUtil.Path.MENU, this.m_Response.banner.id + ".png");
                if (this.m_Response.banner.url.Length > 0)
                {
                    this.m_BtnBanner.collider.enabled = true;
                    this.m_BtnBanner.onClick = delegate (GameObject go)
                    {
                        string text = string.Empty;
                        // For banner_url_type 1 the URL is commonURL + url + ".do", with "?" +
                        // field appended when field is set. Any other type appends url to
                        // noticeWebURL.
                        if (this.m_Response.banner.banner_url_type == 1)
                        {
                            text = NetworkContext.commonURL + this.m_Response.banner.url + ".do";
                            if (!string.IsNullOrEmpty(this.m_Response.banner.field))
                            {
                                text = text + "?" + this.m_Response.banner.field;
                            }
                        }
                        else
                        {
                            text = NetworkContext.noticeWebURL + this.m_Response.banner.url;
                        }
                        // The window is hidden while the web view is open and shown again from the
                        // web view's close callback.
                        CommonWebView.Create(text, string.Empty, "overlay", new Action(delegate
                        {
                            base.gameObject.SetActive(true);
                        }));
                        base.gameObject.SetActive(false);
                    };
                }
            }

            this.m_TxtCurPointLabel.text = m_Response.tab_info[ m_DispTabIndex ].point_name;
            this.m_TxtCurPointColumn.text = m_Response.tab_info[ m_DispTabIndex ].prefix_name + m_Response.tab_info[ m_DispTabIndex ].point_name;
            this.m_TxtCurPoint.text = m_Response.tab_info[ m_DispTabIndex ].point.ToString();
            this.m_TxtCurRank.text = m_Response.tab_info[ m_DispTabIndex ].rank.ToString();
            this.m_TxtTotalPoint.text = m_Response.tab_info[ m_DispTabIndex ].total_point.ToString();
            this.m_TxtTotalPointLabel.text = m_Response.tab_info[ m_DispTabIndex ].prefix_name + m_Response.tab_info[ m_DispTabIndex ].point_name;

            // Searches the ranking for the player's own row and starts the panel at that index.
            // When the player is not listed, it starts at index 0.
            if (m_Response.tab_info[ m_DispTabIndex ].ranking != null && m_Response.tab_info[ m_DispTabIndex ].ranking.user_list != null )
            {
                int index = 0;
                if (m_Response.tab_info[ m_DispTabIndex ].ranking != null && m_Response.tab_info[ m_DispTabIndex ].ranking.user_list != null)
                {
                    for (int k = 0; k < m_Response.tab_info[ m_DispTabIndex ].ranking.user_list.Length; k++)
                    {
                        if (m_Response.tab_info[ m_DispTabIndex ].ranking.user_list[ k ].user_id == PlayerContext.userID)
                        {
                            index = k;
                            break;
                        }
                    }
                }
                
                // An empty user list shows the ranking placeholder, and the panel is not started.
                if (m_Response.tab_info[ m_DispTabIndex ].ranking.user_list.Length > 0)
                {
                    this.m_Ranking.objNothing.SetActive(false);
                    this.m_Ranking.panel.StartLoad(m_Response.tab_info[ m_DispTabIndex ].ranking.user_list.Length, index);
                }else{
                    this.m_Ranking.objNothing.SetActive(true);
                }
            }

            // With no now_prize, the placeholder is shown and RewardLoadItem is not called.
            // RewardLoadItem sets the placeholder again based on how many rows it added.
            if (m_Response.tab_info[ m_DispTabIndex ].now_prize != null)
            {
                this.m_Reward.objNothing.SetActive(false);
                this.RewardLoadItem();
            }else{
                this.m_Reward.objNothing.SetActive(true);
            }
            if (m_Response.tab_info[ m_DispTabIndex ].point_prize_list != null)
            {
                this.m_PointReward.panel.StartLoad(m_Response.tab_info[ m_DispTabIndex ].point_prize_list.Length);
            }
            if (m_Response.tab_info[ m_DispTabIndex ].prize_list != null)
            {
                this.RewardListLoadItem();
            }

            // Refresh runs only after every list has been started, and it only switches which
            // roots and checkboxes are visible.
            this.Refresh();

            // From here OnChangeType and SetPage accept input, because both check for Process
            // before acting.
            this.m_Proc.Func = new Action(this.Process);
        }
    }
    /// <summary>
    /// Per-frame work after a build. It only updates the scroll cursors for the two tab types that
    /// use a draggable panel, and does nothing while m_Response is null, for example while SetPage
    /// waits for a new page.
    /// </summary>
    private void Process()
    {
        if ( m_Response == null )
        {
            return;
        }
        if ( m_Response.tab_info[ m_DispTabIndex ].tab_type == (byte)DispType.PointReward )
        {
            UpdateCursor( this.m_Reward.panel.verticalScrollBar );
        }else if( m_Response.tab_info[ m_DispTabIndex ].tab_type == (byte)DispType.RankingRewardList )
        {
            UpdateCursor( this.m_RewardList.panel.verticalScrollBar );
        }
    }
    
    /// <summary>
    /// Shows only the root objects for the selected tab's type. It then sets up the tab checkboxes:
    /// it decides whether the checked state must be reassigned, checks the first checkbox whose
    /// collider is enabled when it must, hides the checkboxes whose colliders are disabled, and
    /// applies the root visibility again for the final selection.
    /// </summary>
    private void Refresh()
    {
        // Every checkbox collider is disabled here, so the collider checks below see the state
        // left by this line together with whatever the NGUIWidgetSwitch calls change.
        this.m_Ckb1.collider.enabled = false;
        this.m_Ckb2.collider.enabled = false;
        this.m_Ckb3.collider.enabled = false;
        this.m_Ckb4.collider.enabled = false;

        if ( m_Response.tab_info[ m_DispTabIndex ].tab_type == (byte)DispType.PointReward )
        {
            m_Reward.root.SetActive(false);
            m_RewardList.root.SetActive(false);
            m_Ranking.panel.gameObject.SetActive(false);
            m_Ranking.root.SetActive(false);
            this.m_PointReward.panel.gameObject.SetActive(true);
            m_PointReward.root.SetActive(true);
        }else if ( m_Response.tab_info[ m_DispTabIndex ].tab_type == (byte)DispType.RankingReward )
        {
            m_Reward.root.SetActive(true);
            m_RewardList.root.SetActive(false);
            m_Ranking.panel.gameObject.SetActive(false);
            m_Ranking.root.SetActive(false);
            this.m_PointReward.panel.gameObject.SetActive(false);
            m_PointReward.root.SetActive(false);
        }else if ( m_Response.tab_info[ m_DispTabIndex ].tab_type == (byte)DispType.RankingRewardList )
        {
            m_Reward.root.SetActive(false);
            m_RewardList.root.SetActive(true);
            m_Ranking.panel.gameObject.SetActive(false);
            m_Ranking.root.SetActive(false);
            this.m_PointReward.panel.gameObject.SetActive(false);
            m_PointReward.root.SetActive(false);
        }else if ( m_Response.tab_info[ m_DispTabIndex ].tab_type == (byte)DispType.Ranking )
        {
            m_Reward.root.SetActive(false);
            m_RewardList.root.SetActive(false);
            m_Ranking.panel.gameObject.SetActive(true);
            m_Ranking.root.SetActive(true);
            this.m_PointReward.panel.gameObject.SetActive(false);
            m_PointReward.root.SetActive(false);
        }

		
        // Turns on the widget switch for each of the first four tab_info entries that is non-null.
        // Entries past index 3 have no checkbox and are ignored.
        for ( int i = 0; i < m_Response.tab_info.Length; i++ )
        {
            if ( m_Response.tab_info[ i ] != null )
            {
                switch( i )
                {
                    case 0:
                        m_Ckb1.GetComponent<NGUIWidgetSwitch>().SetActive(true);
                        break;
                    case 1:
                        m_Ckb2.GetComponent<NGUIWidgetSwitch>().SetActive(true);
                        break;
                    case 2:
                        m_Ckb3.GetComponent<NGUIWidgetSwitch>().SetActive(true);
                        break;
                    case 3:
                        m_Ckb4.GetComponent<NGUIWidgetSwitch>().SetActive(true);
                        break;
                }
            }
        }

        // The checked state must be reassigned when a checked box has its collider disabled, or
        // when no box is checked at all, as on the first build after Init.
        bool changeChkBox = false;
        if ( m_Ckb1.isChecked && m_Ckb1.collider.enabled == false)
        {
            changeChkBox = true;
        }
        if ( m_Ckb2.isChecked && m_Ckb2.collider.enabled == false)
        {
            changeChkBox = true;
        }
        if ( m_Ckb3.isChecked && m_Ckb3.collider.enabled == false)
        {
            changeChkBox = true;
        }
        if ( m_Ckb4.isChecked && m_Ckb4.collider.enabled == false)
        {
            changeChkBox = true;
        }

        if ( m_Ckb1.isChecked == false &&
             m_Ckb2.isChecked == false &&
             m_Ckb3.isChecked == false &&
             m_Ckb4.isChecked == false)
        {
             changeChkBox = true;
        }

        // 存在しないタブへのタブ移動を防止
        if ( changeChkBox == true )
        {
            if ( m_Ckb1.collider.enabled == true )
            {
                m_Ckb1.isChecked = true;
            }else if ( m_Ckb2.collider.enabled == true )
            {
                m_Ckb2.isChecked = true;
            }else if ( m_Ckb3.collider.enabled == true )
            {
                m_Ckb3.isChecked = true;
            }else if ( m_Ckb4.collider.enabled == true )
            {
                m_Ckb4.isChecked = true;
            }

            if ( m_Ckb1.collider.enabled == false )
            {
                m_Ckb1.GetComponent<NGUIWidgetSwitch>().SetActive(false);
            }
            if ( m_Ckb2.collider.enabled == false )
            {
                m_Ckb2.GetComponent<NGUIWidgetSwitch>().SetActive(false);
            }
            if ( m_Ckb3.collider.enabled == false )
            {
                m_Ckb3.GetComponent<NGUIWidgetSwitch>().SetActive(false);
            }
            if ( m_Ckb4.collider.enabled == false )
            {
                m_Ckb4.GetComponent<NGUIWidgetSwitch>().SetActive(false);
            }

            if ( m_Response.tab_info[ m_DispTabIndex ].tab_type == (byte)DispType.PointReward )
            {
                m_Reward.root.SetActive(false);
                m_RewardList.root.SetActive(false);
                m_Ranking.panel.gameObject.SetActive(false);
                m_Ranking.root.SetActive(false);
                this.m_PointReward.panel.gameObject.SetActive(true);
                m_PointReward.root.SetActive(true);
            }else if ( m_Response.tab_info[ m_DispTabIndex ].tab_type == (byte)DispType.RankingReward )
            {
                m_Reward.root.SetActive(true);
                m_RewardList.root.SetActive(false);
                m_Ranking.panel.gameObject.SetActive(false);
                m_Ranking.root.SetActive(false);
                this.m_PointReward.panel.gameObject.SetActive(false);
                m_PointReward.root.SetActive(false);
            }else if ( m_Response.tab_info[ m_DispTabIndex ].tab_type == (byte)DispType.RankingRewardList )
            {
                m_Reward.root.SetActive(false);
                m_RewardList.root.SetActive(true);
                m_Ranking.panel.gameObject.SetActive(false);
                m_Ranking.root.SetActive(false);
                this.m_PointReward.panel.gameObject.SetActive(false);
                m_PointReward.root.SetActive(false);
            }else if ( m_Response.tab_info[ m_DispTabIndex ].tab_type == (byte)DispType.Ranking )
            {
                m_Reward.root.SetActive(false);
                m_RewardList.root.SetActive(false);
                m_Ranking.panel.gameObject.SetActive(true);
                m_Ranking.root.SetActive(true);
                this.m_PointReward.panel.gameObject.SetActive(false);
                m_PointReward.root.SetActive(false);
            }

        }

        // The checked tab's collider is disabled so clicking the active tab does not fire it
        // again.
        if ( m_Ckb1.isChecked )
        {
            m_Ckb1.collider.enabled = false;
        }
        if ( m_Ckb2.isChecked )
        {
            m_Ckb2.collider.enabled = false;
        }
        if ( m_Ckb3.isChecked )
        {
            m_Ckb3.collider.enabled = false;
        }
        if ( m_Ckb4.isChecked )
        {
            m_Ckb4.collider.enabled = false;
        }

        // Point-reward tabs show the point header. Every other tab type shows the reward header.
        if ( m_Response.tab_info[ m_DispTabIndex ].tab_type == (byte)DispType.PointReward )
        {
            m_RootReward.SetActive(false);
            m_RootPoint.SetActive(true);
        }else{
            m_RootReward.SetActive(true);
            m_RootPoint.SetActive(false);
        }
    }

    /// <summary>
    /// Re-enables the page buttons that SetPage disabled. Only a successful reply with a non-null
    /// response goes back to WaitLoad to build the view. A failure or an empty reply goes to
    /// Process, which does nothing while m_Response is null.
    /// </summary>
    private void callback_Response(bool success)
    {
        SystemFunction.EnableEvents(m_RootButton, true);

        if (success)
        {
            this.m_Response = this.m_Connector.m_EventPointViewResponse;
            if (this.m_Response != null)
            {
                this.m_Proc.Func = new Action(this.WaitLoad);
            }else{
                this.m_Proc.Func = new Action(this.Process);
                SystemFunction.EnableEvents(base.gameObject, true);
            }
        }else{
            this.m_Proc.Func = new Action(this.Process);
        }
    }

    /// <summary>
    /// Shows the up and down arrows only when the bar is active and its content overflows (barSize
    /// below 0.99). The up arrow hides within 0.01 of the top and the down arrow within 0.01 of the
    /// bottom; at scrollValue 0.5 both show. A null bar leaves the arrows as they are.
    /// </summary>
    private void UpdateCursor( UIScrollBar bar )
    {
        if( bar != null )
        {
            if( bar.gameObject.activeSelf == true && bar.barSize < 0.99f )
            {
                if( bar.scrollValue < 0.01f )
                {
                    m_ObjCursorUp.SetActive( false );
                }else{
                    m_ObjCursorUp.SetActive( true );
                }

                if( bar.scrollValue > 0.99f )
                {
                    m_ObjCursorDown.SetActive( false );
                }else{
                    m_ObjCursorDown.SetActive( true );
                }
            }else{
                m_ObjCursorUp.SetActive( false );
                m_ObjCursorDown.SetActive( false );
            }
        }
    }

    /// <summary>
    /// Delegate equality compares target and method, so a new Action(this.Process) equals the
    /// stored one only while Process is the procedure. Tab changes are therefore ignored during
    /// WaitLoad.
    /// </summary>
    private void OnChangeType(bool state)
    {
        if (this.m_Proc == null || this.m_Proc.Func != new Action(this.Process))
        {
            return;
        }
        // A checkbox also reports being unchecked, so only the call with state true goes on to
        // pick a tab.
        if (!state)
        {
            return;
        }
        // The first checked box in order 1 to 4 decides the index.
        if (this.m_Ckb1.isChecked)
        {
            m_DispTabIndex = 0;
        }else if (this.m_Ckb2.isChecked)
        {
            m_DispTabIndex = 1;
        }else if (this.m_Ckb3.isChecked)
        {
            m_DispTabIndex = 2;
        }else if (this.m_Ckb4.isChecked)
        {
            m_DispTabIndex = 3;
        }
        m_TxtRankingLabel.text = Localization.instance.Get(RANKING_LABEL).Replace("[NAME_01]", m_Response.tab_info[ m_DispTabIndex ].prefix_name);
        // Clears all four lists so WaitLoad rebuilds them from the m_Response already held; no new
        // request is sent for a tab change.
        m_Ranking.panel.ClearItem();
        m_PointReward.panel.ClearItem();
        foreach (Transform child in this.m_Reward.grid.transform)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }
        foreach (Transform child in this.m_RewardList.grid.transform)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }
        this.m_Proc.Func = new Action(this.WaitLoad);
    }

    /// <summary>
    /// Acts only while Process is the procedure and a reply is held. It reads the target page and
    /// max_page before clearing m_Response, because WaitLoad waits on m_Response being null until
    /// the new page arrives.
    /// </summary>
    private void SetPage(GameObject go)
    {
        if (this.m_Proc == null || this.m_Proc.Func != new Action(this.Process))
        {
            return;
        }
        if (this.m_Response != null && go.GetComponent<UIEventListener>().parameter != null)
        {
            int page = (int)go.GetComponent<UIEventListener>().parameter;
            int max_page = m_Response.tab_info[ m_DispTabIndex ].ranking.max_page;
            this.m_Response = null;
            this.m_Proc.Func = new Action(this.WaitLoad);
            this.m_Ckb1.collider.enabled = false;
            this.m_Ckb2.collider.enabled = false;
            this.m_Ckb3.collider.enabled = false;
            this.m_Ckb4.collider.enabled = false;
            // Page buttons stay disabled until callback_Response re-enables them, which blocks a
            // second page request while one is in flight.
            SystemFunction.DisableEvents(this.m_RootButton, true);
            m_Ranking.panel.ClearItem();
            m_PointReward.panel.ClearItem();
            foreach (UnityEngine.Transform child in this.m_Reward.grid.transform)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
            foreach (UnityEngine.Transform child in this.m_RewardList.grid.transform)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
            
            // Keeps the requested page between 1 and max_page. For example, with max_page 10,
            // Next10 from page 8 carries 18 and requests page 10.
            page = Mathf.Clamp(page, 1, max_page);
            if ( page< 1 )
            {
                page = 1;
            }
            if ( page > max_page )
            {
                page = max_page;
            }
            this.m_Connector.RequestEventPoint( m_EventId, page, new Action<bool>(this.callback_Response));
        }
    }
}
