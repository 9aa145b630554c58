/*
 * Drives the war-selection screen. Initialize takes a data model and a callback, wires the
 * buttons, fills the event panel, nation names and area-siege gauge, then calls ViewUpdate.
 * ViewUpdate fills the countdown and sortie counts and rebuilds the calendar and mission lists.
 * The two scroll panels fill their rows through LoadItem and LoadCalenderItem; when a calendar day
 * is centered, SelectCalender rebuilds the war grid and picks a banner through TextureSet, which
 * remembers the last file loaded. Click handlers share one gate: m_Proc.Func must equal Process
 * and the fade must be done; EnableEvents or the retire callbacks reopen it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// 戦争選択画面UI
/// </summary>
public class WarSelectionUi : SingletonBase<WarSelectionUi>
{
    /// <summary>メッセージウィンドウで返す値</summary>
    public enum RetStatus
    {
        /// <summary>何もしていない。</summary>
        NONE = 0,
        /// <summary>エントリー実行。</summary>
        ENTRY,
        /// <summary>エントリーキャンセルを実行。</summary>
        ENTRY_CANCEL,
        /// <summary>エリアセレクトを実行。</summary>
        AREA_SELECT,
        /// <summary>出撃を実行。</summary>
        MOVE_FIELD,
        /// <summary>出撃不可。</summary>
        NOT_SORTIE,
    }

    /// <summary>
    /// Title label; the static title property below reaches it through the singleton Instance, so
    /// it can only be read while an instance exists.
    /// </summary>
    [SerializeField]
    private UILabel m_TxtTitle;
    public static UILabel title
    {
        get { return SingletonBase<WarSelectionUi>.Instance.m_TxtTitle; }
    }

    /// <summary>
    /// Event panel; whether it is active when ViewUpdate runs decides whether the mission list is
    /// shrunk and shifted to make room for it.
    /// </summary>
    [SerializeField]
    private GameObject m_EventPanel;
    /// <summary>
    /// The y distance between this marker and m_EventPanelBottom is the height taken out of the
    /// mission list's clip area when the event panel is shown.
    /// </summary>
    [SerializeField]
    private Transform m_EventPanelTop;
    /// <summary>
    /// Its y position is also the offset added to the mission list panel's original y position when
    /// the event panel is shown.
    /// </summary>
    [SerializeField]
    private Transform m_EventPanelBottom;

    /// <summary>
    /// Mission list; its rows are filled by LoadItem from m_Mission, in the same index order.
    /// </summary>
    [SerializeField]
    private NGUIScrollPanel m_ScrollMissionPanel;
    /// <summary>
    /// Calendar strip; its rows are filled by LoadCalenderItem, and its SpringPanel is what
    /// onScrolling checks.
    /// </summary>
    [SerializeField]
    private NGUIScrollPanel m_ScrollCalenderPanel;
    /// <summary>
    /// Grid that SelectCalender empties and refills with up to three war items for the focused day.
    /// </summary>
    [SerializeField]
    private UIGrid m_WarGrid;
    /// <summary>
    /// Prefab instantiated into m_WarGrid for each battle area and for the empty filler slot.
    /// </summary>
    [SerializeField]
    private GameObject m_WarItem;
    /// <summary>
    /// Banner shown when the focused day has exactly one battle area; it becomes clickable only for
    /// final days.
    /// </summary>
    [SerializeField]
    private UITexture m_2LineBanner;
    /// <summary>
    /// Banner used for a forced picture and for the no-data and no-area defaults.
    /// </summary>
    [SerializeField]
    private UITexture m_3LineBanner;
    /// <summary>
    /// File name last passed to TextureSet. It is shared by both banners so the same file is not
    /// loaded twice; an empty value means both banners were last hidden.
    /// </summary>
    private string m_TextureName = string.Empty;
    [SerializeField]
    private GameObject m_CalenderPanel;
    /// <summary>
    /// Together with m_TrsLeftPoint it sets the calendar width in UpdateCalender; this point is
    /// measured through its parent's position.
    /// </summary>
    [SerializeField]
    private Transform m_TrsRightPoint;
    [SerializeField]
    private Transform m_TrsLeftPoint;
    /// <summary>
    /// UpdateCalender moves this cursor to minus half the calendar width on every call.
    /// </summary>
    [SerializeField]
    private Transform m_TrsCenterCursol;
    /// <summary>
    /// The label reads either the localized sortie label or the raw str_fullscale message,
    /// depending on whether that message is empty.
    /// </summary>
    [SerializeField]
    private UILabel m_TxtFullLabel;
    [SerializeField]
    private UILabel m_TxtLimitLabel;
    /// <summary>
    /// Objects shown only while str_fullscale is empty; m_ObjCountLimit plays the same part for
    /// str_limited.
    /// </summary>
    [SerializeField]
    private GameObject[] m_ObjCountFull;
    [SerializeField]
    private GameObject[] m_ObjCountLimit;

    [SerializeField]
    private GameObject m_ToOtherFieldButton;
    [SerializeField]
    private GameObject m_BtnViewArea;

    /// <summary>
    /// Initialize returns the difference between this marker and m_BottomLeft as the screen size.
    /// </summary>
    [SerializeField]
    private Transform m_TopRight;
    [SerializeField]
    private Transform m_BottomLeft;

    /// <summary>国戦情報</summary>
    [Serializable]
    private class WarInfo
    {
        /// <summary>
        /// Only one of the two plates is active after ViewUpdate, or neither when no full-scale
        /// battle is scheduled.
        /// </summary>
        public GameObject CountdownPlate;
        public GameObject IsBattlePlate;
        public UILabel DayCount;
        public UILabel TimeCount;
        public UILabel EntryCountFull;
        public UILabel EntryCountLimit;
    }
    [SerializeField]
    private WarInfo m_WarInfo;

    /// <summary>イベント情報</summary>
    [Serializable]
    private class EventInfo
    {
        /// <summary>ポイント数</summary>
        public UILabel NextPoint;
        /// <summary>banner</summary>
        public UITexture TexBanner;
        /// <summary>banner_button</summary>
        public UIEventListener BtnBanner;
        /// <summary>img_next_point_</summary>
        public GameObject ObjNextPoint;
        /// <summary>img_complete_</summary>
        public GameObject ObjComplete;
        /// <summary>reward_btn</summary>
        public UIEventListener BtnReward;
    }
    /// <summary>
    /// Event panel widgets; Initialize fills them only when the event banner name is non-null.
    /// </summary>
    [SerializeField]
    private EventInfo m_EventInfo;

    /// <summary>エリア制圧</summary>
    [Serializable]
    private class AreaSiege
    {
        /// <summary>block_base</summary>
        public Transform BlockBase;
        /// <summary>
        /// One gauge sprite per nation, in the same order as the nation id array in Initialize.
        /// Initialize reorders this array in place along with Point, so afterwards index i no
        /// longer means a fixed nation.
        /// </summary>
        public UISprite[] SprGauge;
        /// <summary>線</summary>
        public UISprite SprLine;

        /// <summary>
        /// Number of areas held by each nation; Initialize rebuilds it on every call and then sorts
        /// it into descending order.
        /// </summary>
        private int[] m_Point;
        public int[] Point { get { return m_Point; } set { m_Point = value; } }
    }
    [SerializeField]
    private AreaSiege m_AreaSiege;

    /// <summary>
    /// Four labels indexed like the nation id array in Initialize; a label is left unchanged when
    /// that nation's base data is missing.
    /// </summary>
    [SerializeField]
    private UILabel[] m_TxtColorName;

    /// <summary>
    /// Runs Process every frame. Its Func also acts as the input gate: handlers go ahead only while
    /// Func equals Process, and a null Func blocks them until it is reset.
    /// </summary>
    private Procedure m_Proc;

    /// <summary>
    /// Callback stored by Initialize and called by OnClickToOtherField; it is cleared when the
    /// singleton is destroyed.
    /// </summary>
    private System.Action m_ToOtherField;

    /// <summary>
    /// Mixed list of schedule objects, in mission-row order: battle schedules first, then arena,
    /// quick battle and daily battle. LoadItem picks a Setup overload from each entry's runtime
    /// type.
    /// </summary>
    private List<object> m_Mission = new List<object>();

    private WarSelectionDataModel m_DataModel;
    public WarSelectionDataModel DataModel { get { return m_DataModel; } }

    public GameObject BtnViewArea { get { return m_BtnViewArea; } }

    public GameObject CalenderPanel { get { return m_CalenderPanel; } }

    public GameObject ToOtherFieldButton { get { return m_ToOtherFieldButton; } }

    public UISprite SprOtherField { get { return m_ToOtherFieldButton.GetComponentInChildren<UISprite>(); } }

    public UILocalize TxtOtherField { get { return m_ToOtherFieldButton.GetComponentInChildren<UILocalize>(); } }

    /// <summary>
    /// day_id of the calendar day whose grid and banner are shown. Initialize sets it to today_id
    /// and OnChangeCalender updates it; UpdateCalender uses today_id instead when it is zero.
    /// </summary>
    private int m_FocusDayId;

    /// <summary>
    /// Connector for the retire requests. It is aborted and dropped on destroy only while a request
    /// is running; the retire handlers create a new one when it is null.
    /// </summary>
    private WarCommonConnector m_WarConnector = new WarCommonConnector();

    /// <summary>
    /// Set from outside through Press; while it is true, onScrolling reports true without looking
    /// at the spring.
    /// </summary>
    private bool m_Press = false;
    public bool Press
    {
        get { return this.m_Press; }
        set { this.m_Press = value; }
    }

    /// <summary>
    /// True while the calendar is pressed or while its SpringPanel is still moving toward its
    /// target.
    /// </summary>
    public bool onScrolling
    {
        get
        {
            if (this.Press)
                return true;

            SpringPanel springPanel = m_ScrollCalenderPanel.GetComponent<SpringPanel>();

            if (springPanel != null)
            {
                // A spring within 0.01 units of its target (squared distance 0.0001) is switched
                // off here, so a panel that has effectively arrived stops counting as scrolling.
                if ((m_ScrollCalenderPanel.transform.localPosition - springPanel.target).sqrMagnitude < 0.0001f)
                {
                    springPanel.enabled = false;
                }
            }

            if (springPanel != null && springPanel.enabled)
                return true;

            return false;
        }
    }

    /// <summary>
    /// Clip center, clip size and position of the mission list, recorded in Start. ViewUpdate works
    /// from these values so that repeated event-panel shifts do not add up.
    /// </summary>
    private Vector2 m_ListCenterOrg;
    private Vector2 m_ListSizeOrg;
    private Vector3 m_ListPanelPosOrg;

    /// <summary>
    /// Original calendar clip range and position; UpdateCalender builds each new clip area from
    /// them.
    /// </summary>
    private Vector4 m_PanelClipOrg;
    private Vector3 m_PanelPosOrg;

    /// <summary>
    /// 開始
    /// </summary>
    private void Start()
    {
        // Process is empty. The Procedure matters because OnClickWarJoin and the other handlers
        // compare m_Proc.Func against Process.
        m_Proc = new Procedure(Process);

        // The x and y of the clip range are stored as the center and z and w as the size, matching
        // how StartLoad receives them in ViewUpdate.
        m_ListCenterOrg = new Vector2(m_ScrollMissionPanel.ScrollPanel.clipRange.x, m_ScrollMissionPanel.ScrollPanel.clipRange.y);
        m_ListSizeOrg = new Vector2(m_ScrollMissionPanel.ScrollPanel.clipRange.z, m_ScrollMissionPanel.ScrollPanel.clipRange.w);
        m_ListPanelPosOrg = m_ScrollMissionPanel.transform.localPosition;

        // Captured before any ViewUpdate reshapes the calendar, so that UpdateCalender always
        // starts from the original clip and position.
        m_PanelClipOrg = m_ScrollCalenderPanel.GetComponent<UIPanel>().clipRange;
        m_PanelPosOrg = m_ScrollCalenderPanel.transform.localPosition;
    }

    /// <summary>
    /// 更新
    /// </summary>
    private void Update()
    {
        // Runs whatever Func currently holds, every frame.
        m_Proc.Execute();
    }

    /// <summary>
    /// シングルトン管理下でオブジェクトがAwake時に呼ばれる
    /// </summary>
    protected override void OnSingletonAwake()
    {
    }

    /// <summary>
    /// シングルトン管理下でオブジェクトがDestroy時に呼ばれる
    /// </summary>
    protected override void OnSingletonDestroy()
    {
        // Dropping the callback and the model stops later handlers from reaching the old screen's
        // data.
        m_ToOtherField = null;

        m_DataModel = null;

        // Only a running request is aborted. An idle connector is kept, while an aborted one is
        // set to null, so the retire handlers rebuild it if needed.
        if (m_WarConnector != null && m_WarConnector.IsConnecting)
        {
            m_WarConnector.Abort();
            m_WarConnector = null;
        }
    }

    /// <summary>
    /// Default banner file names without extension; callers add ".png".
    /// </summary>
    private const string c_IMG_IRREGULAR_DEF = "img_irregular_default";
    private const string c_IMG_RESULT_DEF = "img_result_default";
    private const string c_IMG_NOW_DEF = "img_now_default";
    private const string c_IMG_NEXT_DEF = "img_next_default";

    //画像名
    public enum SprNameSpace
    {
        /// <summary>空目</summary>
        unknown = 0,
        /// <summary>惑星ソロモーネ</summary>
        img_area_solomone,
        /// <summary>惑星アバオアクー</summary>
        img_area_abaoaqoo,
        /// <summary>サイド3</summary>
        img_area_side_three,
        /// <summary>グラナダ</summary>
        img_area_moon,
        img_area_juniu_s_seven,
        /// <summary>デラーズフリート極秘基地</summary>
        img_area_heliopolis,
        /// <summary>ルナツー</summary>
        img_area_lonetwo,
        /// <summary>工業プラント</summary>
        img_area_plant,
        img_area_mendel,
    }
    //画像名
    public enum SprNameGround
    {
        /// <summary>空目</summary>
        unknown = 0,
        /// <summary>カラハ会戦</summary>
        img_area_earth_01,
        /// <summary>砂漠</summary>
        img_area_earth_02,
        /// <summary>浮遊空母ペールイェン</summary>
        img_area_earth_03,
        /// <summary>カイラスギリー</summary>
        img_area_earth_04,
        /// <summary>ベースジャバロー</summary>
        img_area_earth_05,
        /// <summary>キリマンジャロドック1AB</summary>
        img_area_earth_06,
        /// <summary>ジャブローK</summary>
        img_area_earth_07,
        /// <summary>雪原</summary>
        img_area_earth_08,
        /// <summary>ハードワイック市街</summary>
        img_area_earth_09,
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="toOtherField">別マップへ移動</param>
    /// <param name="dataModel">戦争情報</param>
    public Vector2 Initialize(System.Action toOtherField, WarSelectionDataModel dataModel)
    {
        // Stores the callback and the model, then wires the handlers. Only the ToOtherField
        // listener lookup is guarded by a null check.
        m_ToOtherField = toOtherField;

        m_DataModel = dataModel;

        if (m_ToOtherFieldButton != null)
        {
            UIEventListener listener = m_ToOtherFieldButton.GetComponent<UIEventListener>();
            listener.onClick = OnClickToOtherField;
        }

        m_BtnViewArea.GetComponent<UIEventListener>().onClick = OnClickViewArea;

        // 別画面ボタンを非表示
        m_ToOtherFieldButton.SetActive(false);

        // イベント情報
        if (m_DataModel.EventInfo.banner_name != null)
        {
            // The event panel's active state is read again by ViewUpdate to lay out the mission
            // list.
            m_EventPanel.SetActive(true);

            //次ポイント
            if (m_DataModel.EventInfo.next_point == 0)
            {
                // A next_point of zero shows the complete marker instead of a point count.
                m_EventInfo.ObjNextPoint.SetActive(false);
                m_EventInfo.ObjComplete.SetActive(true);
            }
            else
            {
                m_EventInfo.ObjNextPoint.SetActive(true);
                m_EventInfo.ObjComplete.SetActive(false);
                m_EventInfo.NextPoint.text = m_DataModel.EventInfo.next_point.ToString();
            }

            //バナー
            TextureLoader.Set(m_EventInfo.TexBanner, TextureUtil.Path.REWARD_BANNER, m_DataModel.EventInfo.banner_name + ".png");

            //報酬ボタン
            m_EventInfo.BtnReward.onClick = (go) =>
                {
                    // 画面の遷移を不可能にさせる
                    SystemFunction.DisableEvents(this.gameObject, true);

                    // Input on this object is switched off just before the window opens.
                    // EnableEvents is the window's callback and restores both input and the m_Proc
                    // gate.
                    EventPointWindow.Create(
                        SingletonBase<WarSelectionMain>.Instance.Response.event_info.event_id,
                        EnableEvents
                    );
                };

            //イベントバナーがアクティブ
            if (SingletonBase<WarSelectionMain>.Instance.Response.event_info.flag_banner_active == 1)
            {
                //更新バナーボタン
                m_EventInfo.BtnBanner.onClick = (go) =>
                    {
                        //ウィンドウ開く
                        UIManager.BeginGroup("banner_webview");
                        // The webview panel is created between BeginGroup and EndGroup under
                        // "banner_webview", the same name the close delegate passes to ClearGroup.
                        WarSelectionEventWevView webView = UIManager.InstantiatePanel("Assets/Resources/Prefabs/WarSelection/Event/event_banner_webview.prefab", "overlay").GetComponent<WarSelectionEventWevView>();
                        webView.AddUrl = SingletonBase<WarSelectionMain>.Instance.Response.event_info.event_url;
                        webView.m_TxtTitle.text = SingletonBase<WarSelectionMain>.Instance.Response.event_info.event_name;
                        webView.ButtonCloseDelegate += () =>
                        {
                            UIManager.ClearGroup("banner_webview");
                        };
                        UIManager.EndGroup();
                    };
            }
        }
        else
        {
            m_EventPanel.SetActive(false);
        }

        // Both row delegates must be set before ViewUpdate calls StartLoad, or the rows would not
        // be filled.
        m_ScrollMissionPanel.ReplaceDelegate = LoadItem;
        m_ScrollCalenderPanel.ReplaceDelegate = LoadCalenderItem;

        // 初期表示箇所を設定
        m_FocusDayId = dataModel.today_id;
        // When the calendar finishes centering on a child, OnChangeCalender updates the focused
        // day.
        m_ScrollCalenderPanel.Grid.GetComponent<UICenterOnChild>().onFinished = OnChangeCalender;

        // 国カラー名称を設定
        int[] nations = new int[4] { 1010, 1020, 1030, 1040 };
        // Index i links the nation id, its name label, its Point slot and, until the sort below,
        // its gauge sprite.
        for (int i = 0; i < 4; i++)
        {
            SSvNationBaseData nationBaseData = DataContext.GetNationBaseData(nations[i]);
            if (nationBaseData != null)
            {
                m_TxtColorName[i].text = nationBaseData.name_short;
            }
        }

        // エリア制圧表示
        m_AreaSiege.Point = new int[4] { 0, 0, 0, 0 };
        // 0:宇宙, 1:地球
        for (int idx = 0; idx < 2; idx++)
        {
            // Index 0 and 1 are the two area groups named in the comment above; a null or empty
            // group adds nothing.
            SSvWarSelectionAreaSiegeList[] areaDat = m_DataModel.GetAreaInfo(idx);
            // エリア情報があるなら
            if (areaDat != null && areaDat.Length > 0)
            {
                // 各エリア
                foreach (SSvWarSelectionAreaSiegeList area in areaDat)
                {
                    // Any nation_id outside the four listed ids is not counted.
                    switch (area.nation_id)
                    {
                        // 公国兵の数加算
                        case 1010: m_AreaSiege.Point[0]++; break;
                        // 帝国兵の数加算
                        case 1020: m_AreaSiege.Point[1]++; break;
                        // 同盟兵の数加算
                        case 1030: m_AreaSiege.Point[2]++; break;
                        // 連邦兵の数加算
                        case 1040: m_AreaSiege.Point[3]++; break;
                    }
                }
            }
        }

        // 同一数の場合は変更しないから昇順に
        System.Array.Sort(m_AreaSiege.Point, m_AreaSiege.SprGauge);
        // 張り付いていた元の値を降順に
        System.Array.Reverse(m_AreaSiege.Point);
        // The sort reorders the gauges along with their counts, so each sprite keeps its own
        // count. For example, counts {2,0,3,1} sort to {0,1,2,3} with gauges [1,3,0,2], then
        // reverse to {3,2,1,0} with gauges [2,0,3,1].
        System.Array.Reverse(m_AreaSiege.SprGauge);

        // Each gauge is as wide as BlockBase's x scale times its count and starts where the
        // previous one ends. With scale 10 and counts {3,2,1,0}, the widths are 30, 20 and 10, at
        // base x, base+30 and base+50, and the last gauge is hidden.
        Vector3 scale, pos;
        int count = 0;
        for (int i = 0, iMax = m_AreaSiege.Point.Length; i < iMax; i++)
        {
            // count ends as the total number of counted areas and sets the width of the outline.
            count += m_AreaSiege.Point[i];
            if (m_AreaSiege.Point[i] > 0)
            {
                scale = m_AreaSiege.BlockBase.localScale;
                scale.x *= m_AreaSiege.Point[i];
                m_AreaSiege.SprGauge[i].gameObject.SetActive(true);
                m_AreaSiege.SprGauge[i].transform.localScale = scale;
                pos = m_AreaSiege.BlockBase.localPosition;

                // Because the counts are in descending order, a non-zero count at i means the
                // gauge at i-1 is also non-zero and was placed in this same loop.
                if (i > 0)
                {
                    pos.x = m_AreaSiege.SprGauge[i - 1].transform.localPosition.x + (m_AreaSiege.SprGauge[i - 1].transform.localScale.x);
                }
                m_AreaSiege.SprGauge[i].transform.localPosition = pos;
            }
            else
            {
                m_AreaSiege.SprGauge[i].gameObject.SetActive(false);
            }
        }

        // The outline spans all gauges together; its y scale is set to 1 rather than taken from
        // BlockBase.
        if (count > 0)
        {
            m_AreaSiege.SprLine.gameObject.SetActive(true);
            scale = m_AreaSiege.BlockBase.localScale;
            scale.x *= count;
            scale.y = 1.0f;
            m_AreaSiege.SprLine.transform.localScale = scale;
        }
        else
        {
            m_AreaSiege.SprLine.gameObject.SetActive(false);
        }

        // 再描画
        ViewUpdate(true);

        // Size of the UI area, measured from the bottom-left marker to the top-right marker.
        return new Vector2(m_TopRight.localPosition.x - m_BottomLeft.localPosition.x,
                             m_TopRight.localPosition.y - m_BottomLeft.localPosition.y);
    }

    /// <summary>
    /// With isList false, only the battle plates and sortie counts are refreshed. With true, the
    /// calendar and mission list are also cleared and reloaded, which relies on the originals
    /// recorded in Start.
    /// </summary>
    public void ViewUpdate(bool isList)
    {
        // 国戦
        m_WarInfo.CountdownPlate.SetActive(false);
        // Both plates are hidden first so that the branches below show at most one.
        m_WarInfo.IsBattlePlate.SetActive(false);

        // An ongoing battle takes priority over a scheduled start time.
        if (m_DataModel.is_fullscale_battle_begin > 0)
        {
            // 国戦中
            m_WarInfo.IsBattlePlate.SetActive(true);
        }
        else if (m_DataModel.fullscale_battle_begin_dt > 0)
        {
            // 国戦まで
            m_WarInfo.CountdownPlate.SetActive(true);

            // 開始日時まで
            TimeSpan span = TimeUtil.GetDateTime(m_DataModel.fullscale_battle_begin_dt, true) - TimeUtil.ServerTime2DateTime(StaticManager.CurrentTime);
            // The truncated day count decides which unit is shown, and the shown value is rounded.
            // A span of 1.6 days truncates to 1, so days are shown and the label reads 2. A span
            // of 0.9 days shows rounded hours instead.
            if ((int)span.TotalDays > 0)
            {
                m_WarInfo.DayCount.transform.parent.gameObject.SetActive(true);
                m_WarInfo.TimeCount.transform.parent.gameObject.SetActive(false);
                // 日数
                m_WarInfo.DayCount.text = Mathf.RoundToInt((float)span.TotalDays).ToString();
            }
            else
            {
                m_WarInfo.DayCount.transform.parent.gameObject.SetActive(false);
                m_WarInfo.TimeCount.transform.parent.gameObject.SetActive(true);
                // 時間
                int intTime = Mathf.RoundToInt((float)span.TotalHours);
                // A start time already in the past gives negative hours, which are clamped to 0.
                if (intTime < 0)
                {
                    intTime = 0;
                }
                m_WarInfo.TimeCount.text = intTime.ToString();
            }

        }
        else
        {
            m_WarInfo.CountdownPlate.SetActive(false);
        }

        // 機体保有数
        if (m_DataModel.str_fullscale.Equals(string.Empty))
        {
            // An empty str_fullscale shows the count objects and a number; any other text replaces
            // the label and hides the count.
            foreach (GameObject o in m_ObjCountFull)
            {
                o.SetActive(true);
            }
            m_TxtFullLabel.text = Localization.instance.Get("WAR_SELECT_SORTIE_LABEL");
            m_WarInfo.EntryCountFull.text = m_DataModel.sortie_fullscale.ToString();
        }
        else
        {
            foreach (GameObject o in m_ObjCountFull)
            {
                o.SetActive(false);
            }
            m_TxtFullLabel.text = m_DataModel.str_fullscale;
        }
        // 機体保有数 (制限戦)
        if (m_DataModel.str_limited.Equals(string.Empty))
        {
            foreach (GameObject o in m_ObjCountLimit)
            {
                o.SetActive(true);
            }
            m_TxtLimitLabel.text = Localization.instance.Get("WAR_SELECT_SORTIE_LABEL");
            m_WarInfo.EntryCountLimit.text = m_DataModel.sortie_limited.ToString();
        }
        else
        {
            foreach (GameObject o in m_ObjCountLimit)
            {
                o.SetActive(false);
            }
            m_TxtLimitLabel.text = m_DataModel.str_limited;
        }

        // Row order is fixed by insertion: battle schedules from WarSelectionMain's model come
        // first, then arena, quick and daily entries. Each of the last three is added only when
        // its pic_id is non-null.
        if (isList)
        {
            UpdateCalender();

            m_Mission.Clear();
            if (SingletonBase<WarSelectionMain>.Instance.DataModel.MissionArray != null)
            {
                foreach (SSvWarSelectionBattleSchedule mission in SingletonBase<WarSelectionMain>.Instance.DataModel.MissionArray)
                {
                    m_Mission.Add(mission);
                }
            }
            if (m_DataModel.BattleEntryMenu.arena_info.pic_id != null)
            {
                m_Mission.Add(m_DataModel.BattleEntryMenu.arena_info);
            }
            if (m_DataModel.BattleEntryMenu.battle_quick.pic_id != null)
            {
                m_Mission.Add(m_DataModel.BattleEntryMenu.battle_quick);
            }
            if (m_DataModel.BattleEntryMenu.daily_battle.pic_id != null)
            {
                m_Mission.Add(m_DataModel.BattleEntryMenu.daily_battle);
            }

            // Old rows are cleared before StartLoad so that the new count and rows replace them.
            m_ScrollMissionPanel.ClearItem();

            // イベント考慮のイベント情報分ずらす
            if (m_EventPanel.activeSelf)
            {
                // Example: an original clip height of 600, with the top marker at 100 and the
                // bottom at -50, gives 600 - 150 = 450. The panel is then moved by -50 from its
                // original y.
                Vector2 clipSize = m_ListSizeOrg;
                clipSize.y -= m_EventPanelTop.localPosition.y - m_EventPanelBottom.localPosition.y;

                Vector3 localPos = m_ListPanelPosOrg;
                localPos.y += m_EventPanelBottom.localPosition.y;
                m_ScrollMissionPanel.transform.localPosition = localPos;

                m_ScrollMissionPanel.Initialize();
                m_ScrollMissionPanel.StartLoad(m_Mission.Count, 0, m_ListCenterOrg, clipSize);
            }
            else
            {
                // Without the event panel, the short overload is used and no center or size is
                // passed.
                m_ScrollMissionPanel.StartLoad(m_Mission.Count);
            }
        }
    }

    /// <summary>
    /// Turns a level schedule into a RetStatus and passes it to statDelegate, in some cases only
    /// after a retire dialog succeeds.
    /// </summary>
    public void OnClickWarJoin(SSvWarSelectionLevelSelectSchedule sche, System.Action<RetStatus> statDelegate)
    {
        // The same gate as the other handlers: nothing happens while another action holds
        // m_Proc.Func or a fade is running.
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }

        if (Fade.IsDone == false)
        {
            return;
        }

        // A null schedule answers NONE straight away.
        if (sche == null && statDelegate != null)
        {
            statDelegate(RetStatus.NONE);
            statDelegate = null;
            return;
        }


        RetStatus ret = RetStatus.NONE;
        // Beginners are sent to the quest confirmation instead, and the caller receives NONE.
        if (m_DataModel.isBeginner)
        {
            ChangeSceneQuest();
            if (statDelegate != null)
            {
                statDelegate(RetStatus.NONE);
                statDelegate = null;
            }
            return;
        }
        // btn_state 3 gives NOT_SORTIE whatever the view_state. Otherwise view_state 2 to 5 map to
        // ENTRY, ENTRY_CANCEL, AREA_SELECT and MOVE_FIELD, and any other value leaves NONE.
        if (sche.btn_state == 3)
        {
            ret = RetStatus.NOT_SORTIE;
        }
        else
        {
            switch (sche.view_state)
            {
                case 2: ret = RetStatus.ENTRY; break;
                case 3: ret = RetStatus.ENTRY_CANCEL; break;
                case 4: ret = RetStatus.AREA_SELECT; break;
                case 5: ret = RetStatus.MOVE_FIELD; break;
            }
        }

        // Both closures capture the same statDelegate variable and set it to null after use, so
        // the caller is answered at most once, whichever one runs first.
        System.Action _warJoin = () =>
        {
            if (statDelegate != null)
            {
                statDelegate(ret);
                statDelegate = null;
            }
        };

        System.Action cancel = () =>
        {
            if (statDelegate != null)
            {
                statDelegate(RetStatus.NONE);
                statDelegate = null;
            }
        };

        // Entry and entry-cancel go out at once. Otherwise, when a battle of type 1 or 2 is under
        // way and the result is not NOT_SORTIE, a mission or quest retire dialog opens. Its OK
        // button retires first and answers only if the retire succeeds, and its cancel callbacks
        // answer NONE.
        if (sche.view_state == 2 || sche.view_state == 3)
        {
            //Entry or entryCancel
            _warJoin();
        }
        else if (ret != RetStatus.NOT_SORTIE
            && PlayerContext.warInfo.battle_id != 0
            && PlayerContext.warInfo.battle_type == 1)
        {
            // ミッション実施中
            EscapeMission.Open(
                Localization.instance.Get("WAR_SELECT_BUTTON_SORTIE"),
                "overlay",
                null,
                null,
                cancel,
                () => { onClickEscapeMisionOk(_warJoin); },
                cancel);
        }
        else if (ret != RetStatus.NOT_SORTIE
            && PlayerContext.warInfo.battle_id != 0
            && PlayerContext.warInfo.battle_type == 2)
        {
            // クエスト実施中
            EscapeQuest.Open(
                Localization.instance.Get("WAR_SELECT_BUTTON_SORTIE"),
                "overlay",
                "system",
                null,
                null,
                cancel,
                () => { onClickEscapeQuestOk(_warJoin); },
                cancel);
        }
        else
        {
            // NOT_SORTIE and the cases with no battle under way are answered directly.
            _warJoin();
        }
    }

    /// <summary>
    /// Maps btn_state 0 to 3 to localization keys. Any other state looks up an empty key.
    /// </summary>
    public string GetButtonName(SSvWarSelectionLevelSelectSchedule schedule)
    {
        string ret = string.Empty;

        switch (schedule.btn_state)
        {
            case 2:
                ret = "WAR_SELECT_BUTTON_ENTRY_CANCEL";
                break;

            case 3:
                ret = "WAR_SELECT_BUTTON_NOT_SORTIE";
                break;

            case 1:
                ret = "WAR_SELECT_BUTTON_JOIN";
                break;

            case 0:
                ret = "WAR_SELECT_BUTTON_SORTIE";
                break;
        }

        return Localization.instance.Get(ret);
    }

    /// <summary>
    /// Opens the level-select window for the schedule stored in the button's listener parameter.
    /// </summary>
    public void OnClickWarJoinButton(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }
        if (Fade.IsDone == false)
        {
            return;
        }
        // Taking the gate blocks other handlers until EnableEvents runs from the window's
        // callback.
        m_Proc.Func = null;

        SSvWarSelectionBattleSchedule sche = (SSvWarSelectionBattleSchedule)go.GetComponent<UIEventListener>().parameter;

        // With no schedule, the gate is handed back so the screen stays usable.
        if (sche == null)
        {
            m_Proc.Func = Process;
            return;
        }

        SystemFunction.DisableEvents(this.gameObject, true);

        WarSelectionLevelSelectWindow.Create(sche.schedule_id, sche.day_id, EnableEvents);
    }

    public void OnClickBattleQuick(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }
        if (Fade.IsDone == false)
        {
            return;
        }
        // Quick and daily battle also wait until no retire request is running.
        if (m_WarConnector != null && m_WarConnector.IsConnecting)
        {
            return;
        }
        // The gate and input are not restored in this handler; both of its branches end in a scene
        // change.
        m_Proc.Func = null;

        SystemFunction.DisableEvents(this.gameObject, true);

        // A quick battle of type 5 already under way is resumed on the field map; otherwise the
        // quick-battle scene opens.
        if (PlayerContext.warInfo.battle_id != 0 && PlayerContext.warInfo.battle_type == 5)  //クイック戦中
        {
            SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
        }
        else
        {
            SceneManager.ChangeScene("battle_quick", SceneManager.Type.Object, true);
        }
    }

    public void OnClickDailyBattle(GameObject go)
    {
        if (m_Proc == null || m_Proc.Func != Process)
        {
            return;
        }
        if (Fade.IsDone == false)
        {
            return;
        }
        if (m_WarConnector != null && m_WarConnector.IsConnecting)
        {
            return;
        }

        // The gate stays closed until EnableEvents runs from a dialog, or until the scene changes.
        m_Proc.Func = null;

        SystemFunction.DisableEvents(this.gameObject, true);

        // Opens the area-selector window for the daily map; EnableEvents is passed on so the
        // window can reopen input.
        System.Action _joinDialyMission = () =>
        {
            // エリアセレクターダイアログ
            GameObject objDialog = SceneManager.LoadAdditive("war_selection_area_selector_window");
            WarSelectionAreaSelectorWindow dialog = objDialog.GetComponent<WarSelectionAreaSelectorWindow>();
            dialog.Initialize(null, m_DataModel, EnableEvents);
        };

        // A type 1 mission under way goes straight back to the field map.
        if (PlayerContext.warInfo.battle_id != 0 && PlayerContext.warInfo.battle_type == 1)       // ミッション実施中
        {
            SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
        }
        else if (PlayerContext.warInfo.battle_id != 0
            && (PlayerContext.warInfo.battle_type == 3 || PlayerContext.warInfo.battle_type == 0 || PlayerContext.warInfo.battle_type == 4))
        {
            // ミッション挑戦中
            SimpleTitleDialog.Open(
                Localization.instance.Get("WAR_SELECT_ON_WAR_TITLE"),
                Localization.instance.Get("WAR_SELECT_ON_WAR_BODY").Replace("[TIME_01]", TimeUtil.Date2String(TimeUtil.GetDateTime(PlayerContext.warInfo.battle_fin_dt, true), TimeUtil.DATE_TYPE.DATETIME)).Replace("[NAME_01]", Localization.instance.Get("WAR_SELECT_DAILY_MAP")),
                "ui_fore",
                EnableEvents,
                null,
                null,
                null);
        }
        else
        {
            // Time left until the daily battle ends, clamped at zero once it has passed. For
            // example, 90 minutes left gives 5400 seconds, which is then formatted as hours,
            // minutes and seconds.
            TimeSpan diffAdd = TimeUtil.GetDateTime(m_DataModel.BattleEntryMenu.daily_battle.battle_end_dt, true) - TimeUtil.ServerTime2DateTime(StaticManager.CurrentTime);
            long timeAdd = 0;
            if (TimeUtil.GetDateTime(m_DataModel.BattleEntryMenu.daily_battle.battle_end_dt, true) > TimeUtil.ServerTime2DateTime(StaticManager.CurrentTime))
            {
                timeAdd = (long)diffAdd.TotalSeconds;
            }

            string time = TimeUtil.Time2String(timeAdd, TimeUtil.TIME_TYPE.HHMMSS);

            // The message key ends with the player's nation; the map name and time left are put
            // into its placeholders.
            OperatorConfirm.Open(
               Localization.instance.Get("WAR_SELECT_MISSION_MESSAGE_" + SingletonBase<WarSelectionMain>.Instance.GetNation(PlayerContext.nationID))
                   .Replace("[TYPE_01]", GetMapName(m_DataModel.BattleEntryMenu.daily_battle.map_type))
                   .Replace("[TIME_01]", time),
               "ui_fore",
               null,
               null,
               EnableEvents,
               () =>
               {
                   // When a quest is under way, it is retired first, and the area selector opens
                   // only if the retire succeeds.
                   if (PlayerContext.warInfo.battle_id != 0 && PlayerContext.warInfo.battle_type == 2)       // クエスト実施中
                   {
                       // クエスト挑戦中
                       EscapeQuest.Open(
                           Localization.instance.Get("WAR_SELECT_BUTTON_SORTIE"),
                           "ui_fore",
                           "overlay",
                           null,
                           null,
                           EnableEvents,
                           () =>
                           {
                               // The gate is closed again before the request; the retire callback
                               // sets it back to Process.
                               m_Proc.Func = null;
                               onClickEscapeQuestOk(_joinDialyMission);
                           },
                           EnableEvents);
                   }
                   else
                   {
                       // With no quest under way, the selector opens directly.
                       _joinDialyMission();
                   }
               },
               EnableEvents,
               DataContext.GetNationBaseData(PlayerContext.nationID).navi_chara_id_btl,
               Localization.instance.Get("WAR_SELECT_DAILY_MAP_TITLE"));
        }

    }

    /// <summary>
    /// An empty step: while m_Proc.Func holds it, the screen counts as idle and the handlers will
    /// run.
    /// </summary>
    private void Process()
    {
    }
    /// <summary>
    /// dst indexes m_Mission. An index past the end, or a type that none of the checks match,
    /// leaves the row unchanged.
    /// </summary>
    private void LoadItem(int src, int dst, GameObject go)
    {
        object sche = null;
        if (dst < m_Mission.Count)
        {
            sche = m_Mission[dst];
        }

        if (sche != null)
        {
            if (sche is SSvWarSelectionBattleSchedule)
            {
                go.GetComponentInChildren<WarSelectionUiItemManager>().Setup((SSvWarSelectionBattleSchedule)sche);
            }
            if (sche is SSvWarSelectionDailyBattle)
            {
                go.GetComponentInChildren<WarSelectionUiItemManager>().Setup((SSvWarSelectionDailyBattle)sche);
            }
            if (sche is SSvWarSelectionArena)
            {
                go.GetComponentInChildren<WarSelectionUiItemManager>().Setup((SSvWarSelectionArena)sche);
            }
            if (sche is SSvWarSelectionBattleQuick)
            {
                go.GetComponentInChildren<WarSelectionUiItemManager>().Setup((SSvWarSelectionBattleQuick)sche);
            }
        }
    }

    /// <summary>
    /// dst indexes CalenderArray; a row past the end is left unchanged.
    /// </summary>
    private void LoadCalenderItem(int src, int dst, GameObject go)
    {
        SSvWarSelectionCalender cal = null;
        if (dst < m_DataModel.CalenderArray.Length)
        {
            cal = m_DataModel.CalenderArray[dst];
        }

        if (cal != null)
        {
            go.GetComponent<WarSelectionCalenderItem>().Setup(cal);
        }
    }

    /// <summary>
    /// カレンダーを表示する.
    /// </summary>
    private void UpdateCalender()
    {

        // Width from the left point to the right point, with the right point placed through its
        // parent. For example, a parent at x 100, a right point at 200 and a left point at 0 give
        // a width of 300.
        float WIDTH = (m_TrsRightPoint.parent.localPosition + m_TrsRightPoint.localPosition - m_TrsLeftPoint.localPosition).x;

        Vector4 ListClipValue = m_PanelClipOrg;
        // The clip center sits half a width from the panel's original x, and the clip is one width
        // wide. The y values and height come from the original clip.
        ListClipValue.x = WIDTH / 2 - m_PanelPosOrg.x;
        ListClipValue.z = WIDTH;
        Vector2 baseCenter = new Vector2(ListClipValue.x, ListClipValue.y);
        Vector2 baseSize = new Vector2(ListClipValue.z, ListClipValue.w);

        // カレンダーのセンター位置を中央に移動
        Vector3 localPos = m_TrsCenterCursol.localPosition;
        // Keeps the centering cursor in the middle of the new clip area.
        localPos.x = -WIDTH / 2;
        m_TrsCenterCursol.localPosition = localPos;


        // UIモジュールによる表示
        m_ScrollCalenderPanel.ClearItem();

        int idx = 0;
        int index = 0;
        // The start index is today when m_FocusDayId is 0, or the focused day when it is positive.
        // If nothing matches, idx stays 0 and the first day is used.
        if (m_DataModel.CalenderArray != null && m_DataModel.CalenderArray.Length > 0)
        {
            foreach (SSvWarSelectionCalender dat in m_DataModel.CalenderArray)
            {
                if ((dat.day_id == m_DataModel.today_id && m_FocusDayId == 0) || (dat.day_id == m_FocusDayId && m_FocusDayId > 0))
                {
                    idx = index;
                    break;
                }

                index++;
            }

            // Loads the rows starting at the chosen day and recenters on it, then builds that
            // day's grid and banner directly.
            m_ScrollCalenderPanel.StartLoad(m_DataModel.CalenderArray.Length, idx, baseCenter, baseSize);
            m_ScrollCalenderPanel.Grid.GetComponent<UICenterOnChild>().Recenter();

            // 表示箇所のimgを取得させる
            StartCoroutine(SelectCalender(m_DataModel.CalenderArray[idx]));
        }
        // カレンダーのデータが無いとき
        else
        {
            // With no calendar data, the irregular default banner is shown.
            TextureSet(m_3LineBanner, TextureUtil.Path.WAR_AREA_RESULT, c_IMG_IRREGULAR_DEF + ".png");
        }

    }

    /// <summary>
    /// カレンダーが変更されたとき.
    /// </summary>
    private void OnChangeCalender()
    {
        // Runs when centering ends. It does nothing if no item is centered, the item has no
        // calendar, or the day is already focused, which avoids rebuilding the same grid.
        if (m_ScrollCalenderPanel.Grid.GetComponent<UICenterOnChild>().centeredObject == null)
        {
            return;
        }

        WarSelectionCalenderItem item = m_ScrollCalenderPanel.Grid.GetComponent<UICenterOnChild>().centeredObject.GetComponent<WarSelectionCalenderItem>();

        if (item == null)
        {
            return;
        }

        if (item.calender == null)
        {
            return;
        }

        // 既に表示されている物と同じなら更新しない
        if (m_FocusDayId == item.day_id)
        {
            return;
        }

        m_FocusDayId = item.day_id;
        // 表示箇所のimgを取得させる
        StartCoroutine(SelectCalender(item.calender));
    }

    /// <summary>
    /// 表示箇所のimg表示を取得する
    /// </summary>
    /// <param name="cal">日付情報</param>
    /// <returns></returns>
    private IEnumerator SelectCalender(SSvWarSelectionCalender cal)
    {

        // Destroy takes effect only at the end of the frame, so the children are still counted
        // right afterwards and the routine waits one frame.
        foreach (Transform t in m_WarGrid.transform)
        {
            GameObject.Destroy(t.gameObject);
        }

        if (m_WarGrid.transform.childCount > 0)
        {
            yield return null;
        }

        // Asks the grid to reposition and then always waits one more frame before adding items.
        m_WarGrid.repositionNow = true;

        if (m_WarGrid.repositionNow)
        {
            yield return null;
        }

        int day_id = 0;

        // force_pic_id and pic_id are read through Length, so they must be non-null. A forced
        // picture uses the wide banner and leaves the grid empty.
        if (cal.force_pic_id.Length > 0)
        {
            //強制差し替え用の画像があるなら.
            TextureSet(m_3LineBanner, TextureUtil.Path.WAR_AREA_RESULT, cal.force_pic_id + ".png");
        }
        else
        {
            day_id = cal.day_id;
            // 表示できるときは
            if (day_id != 0)
            {
                // The calendar is looked up again by day_id, and its battle_area_list and
                // view_state are used for the items.
                SSvWarSelectionCalender calenders = m_DataModel.GetCalenderByDayId(day_id);

                int count = 0;
                foreach (SSvWarSelectionBattleArea sche in calenders.battle_area_list)
                {
                    GameObject go = UIManager.Instantiate(m_WarItem, "ui", UIAnchor.Side.Bottom, m_WarGrid.transform);
                    WarSelectionWarItem item = go.GetComponent<WarSelectionWarItem>();
                    item.Setup(sche, day_id, calenders.view_state);

                    // count goes up before the check, so the loop stops after the third item. Five
                    // areas give three items and a count of 3.
                    ++count;

                    // 最大カウント以上はリストに表示しない
                    if (count > 2)
                    {
                        // Leaving with count 3 hides both banners below, because an empty file
                        // name hides them.
                        break;
                    }
                }

                // 2行表示or1行表示
                if (count > 2)
                {
                    // 2行だから上部バナーを消す（表示されないから使いまわしムリ。ので消す）
                    TextureSet(m_2LineBanner, TextureUtil.Path.WAR_AREA_RESULT, string.Empty);
                }
                else if (count == 2)
                {
                    // 右側にからっぽのリストを追加
                    GameObject go = UIManager.Instantiate(m_WarItem, "ui", UIAnchor.Side.Bottom, m_WarGrid.transform);
                    // With two areas, an empty item is added as a third slot so the layout matches
                    // the three-item case.
                    WarSelectionWarItem item = go.GetComponent<WarSelectionWarItem>();
                    item.Setup(null, 0, 0);

                    // 2行だから上部バナーを消す（表示されないから使いまわしムリ。ので消す）
                    TextureSet(m_2LineBanner, TextureUtil.Path.WAR_AREA_RESULT, string.Empty);
                }
                else if (count == 1)
                {
                    // 専用画像を使用するものがあるか.
                    string filename = string.Empty;
                    // pic_id takes priority. Otherwise calendar_state 3 gives the result default,
                    // 0 or 1 the now default and 2 the next default.
                    if (cal.pic_id.Length > 0)
                    {
                        filename = cal.pic_id;
                    }
                    else
                    {
                        switch (cal.calender_state)
                        {
                            case 3: filename = c_IMG_RESULT_DEF; break;
                            case 0:
                            case 1: filename = c_IMG_NOW_DEF; break;
                            case 2: filename = c_IMG_NEXT_DEF; break;
                            default: break;
                        }
                    }

                    //1行なので横長UITextureを使う.
                    TextureSet(m_2LineBanner, TextureUtil.Path.WAR_AREA_RESULT, filename + ".png");

                    // 決勝バナー
                    if (cal.final_flag == 1)
                    {
                        // Final days store group_id in the listener parameter for
                        // onClickFinalBanner and turn on the collider; other days clear the
                        // handler and turn it off.
                        m_2LineBanner.GetComponent<UIEventListener>().parameter = cal.group_id;
                        m_2LineBanner.GetComponent<UIEventListener>().onClick = onClickFinalBanner;
                        m_2LineBanner.collider.enabled = true;
                    }
                    else
                    {
                        m_2LineBanner.GetComponent<UIEventListener>().onClick = null;
                        m_2LineBanner.collider.enabled = false;
                    }
                }
                else if (count == 0)
                {
                    // A day with no areas shows the irregular default banner.
                    TextureSet(m_3LineBanner, TextureUtil.Path.WAR_AREA_RESULT, c_IMG_IRREGULAR_DEF + ".png");
                }

                // リストがあるときは並び替える
                if (count > 0)
                {
                    // The grid is laid out again only when items were added.
                    m_WarGrid.repositionNow = true;
                }

            }
        }
    }

    private void onClickFinalBanner(GameObject go)
    {
        // The parameter is the group_id stored in SelectCalender when final_flag is 1.
        WarSelectionFinalInfo.Create((int)go.GetComponent<UIEventListener>().parameter);
    }

    /// <summary>
    /// Shows a confirmation dialog with the unlock quest's name; its OK callback moves to the quest
    /// scene on unlockQuestTab.
    /// </summary>
    private void ChangeSceneQuest()
    {
        int navi_id = DataContext.GetNationBaseData(PlayerContext.nationID).navi_chara_id_btl;

        OperatorConfirm.Open(
            Localization.instance.Get("WAR_SELECT_FOR_BEGINNER_" + SingletonBase<WarSelectionMain>.Instance.GetNation(PlayerContext.nationID)).Replace("[NAME_01]", m_DataModel.unlockQuestName),
            "overlay",
            EnableEvents,
            null,
            null,
            () =>
            {
                // クエストへ
                if (m_DataModel != null)
                {
                    // The null check covers a dialog that is confirmed after the model was cleared
                    // on destroy.
                    SceneManager.ChangeScene(
                        "quest",
                        SceneManager.Type.Object,
                        true,
                        0.1f,
                        new KeyValuePair<string, object>("genre_type", m_DataModel.unlockQuestTab));
                }
            },
            null,
            navi_id,
            Localization.instance.Get("OTHER_CONFIRMATION")
        );
    }

    /// <summary>
    /// クエストエスケープ決定.
    /// </summary>
    private void onClickEscapeQuestOk(System.Action successDlgt)
    {
        // Creates a new connector if destroy has dropped it.
        if (m_WarConnector == null)
        {
            m_WarConnector = new WarCommonConnector();
        }

        m_WarConnector.RequestQuestRetire(
            (success) =>
            {
                // The success delegate runs only on success. The gate and input are restored
                // either way, so a failed retire leaves the screen usable.
                if (success && successDlgt != null)
                {
                    successDlgt();
                }
                m_Proc.Func = Process;
                EnableEvents();
            }
        );
    }
    private void onClickEscapeMisionOk(System.Action successDlgt)
    {
        if (m_WarConnector == null)
        {
            m_WarConnector = new WarCommonConnector();
        }

        // This callback only forwards success; it does not itself restore the gate or input.
        m_WarConnector.RequestMissionRetire(
            (success) =>
            {
                if (success && successDlgt != null)
                {
                    successDlgt();
                }
            }
        );
    }

    private void EnableEvents()
    {
        // Unity's null check on this is false once the object is destroyed, so a late dialog
        // callback does nothing.
        if (this != null)
        {
            // Reopens input on this object and hands the gate back to Process.
            SystemFunction.EnableEvents(this.gameObject, true);

            m_Proc.Func = Process;
        }
    }

    // 別マップへ移動.
    private void OnClickToOtherField(GameObject go)
    {
        if (Fade.IsDone == false)
        {
            return;
        }

        // Runs the callback from Initialize, if one was given, once no fade is running.
        if (m_ToOtherField != null)
        {
            m_ToOtherField();
        }
    }

    // エリア戦況がクリック.
    private void OnClickViewArea(GameObject go)
    {
        if (Fade.IsDone == false)
        {
            return;
        }

        SeManager.PlaySE(87);

        // While the calendar is shown, the map change is requested. Otherwise the screen fades to
        // the calendar and GALAXY or EARTH is pushed, according to isSpace.
        if (m_CalenderPanel.activeSelf)
        {
            SingletonBase<WarSelectionMain>.Instance.fadeMapChange();
        }
        else
        {
            SingletonBase<WarSelectionMain>.Instance.fadeOutMapToCalender();

            if (SingletonBase<WarSelectionMain>.Instance.isSpace)
            {
                // スタックに積む
                WarSelectionMain.ObjStacker.Push(WarSelectionMain.ScreenStack.GALAXY);
            }
            else
            {
                // スタックに積む
                WarSelectionMain.ObjStacker.Push(WarSelectionMain.ScreenStack.EARTH);
            }
        }
    }

    /// <summary>
    /// マップ名取得
    /// </summary>
    /// <param name="map_type"></param>
    private string GetMapName(int map_type)
    {
        // map_type 0 to 6 map to keys; any other value looks up an empty key.
        string _mapName = string.Empty;
        switch (map_type)
        {
            case 0:
                _mapName = "OTHER_MAP_TYPE_EARTH";        //地球
                break;
            case 1:
                _mapName = "OTHER_MAP_TYPE_SPACE";        //宇宙
                break;
            case 2:
                _mapName = "OTHER_MAP_TYPE_WOODS";        //森林
                break;
            case 3:
                _mapName = "OTHER_MAP_TYPE_DESERT";       //砂漠
                break;
            case 4:
                _mapName = "OTHER_MAP_TYPE_SNOWFIELD";    //雪原
                break;
            case 5:
                _mapName = "OTHER_MAP_TYPE_WILDERNESS";   //荒野
                break;
            case 6:
                _mapName = "OTHER_MAP_TYPE_CITY";         //市街
                break;
        }

        return Localization.instance.Get(_mapName);

    }

    /// <summary>
    /// テクスチャ設定.
    /// </summary>
    private void TextureSet(UITexture tex, TextureUtil.Path path, string filename)
    {
        // m_TextureName is shared by both banners. An empty name hides both and resets it, so the
        // next non-empty name always loads.
        if (filename.Length == 0)
        {
            m_TextureName = filename;
            m_2LineBanner.gameObject.SetActive(false);
            m_3LineBanner.gameObject.SetActive(false);
        }
        else if (!m_TextureName.Equals(filename))
        {
            // A new name hides both banners, loads the file into tex and shows only tex.
            m_2LineBanner.gameObject.SetActive(false);
            m_3LineBanner.gameObject.SetActive(false);

            m_TextureName = filename;
            TextureLoader.Set(tex, path, m_TextureName);
            tex.gameObject.SetActive(true);
        }
        else
        {
            // The same name as last time skips loading and only hides the other banner; tex's own
            // active state is left as it is.
            if (m_2LineBanner.Equals(tex))
            {
                m_3LineBanner.gameObject.SetActive(false);
            }
            if (m_3LineBanner.Equals(tex))
            {
                m_2LineBanner.gameObject.SetActive(false);
            }
        }
    }
}
