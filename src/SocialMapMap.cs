/*
 * Shows a pannable, pinch-zoomable social map with the player's own colony or alliance and the
 * other colonies or alliances placed on rings around the centre, plus a radar minimap that mirrors
 * those positions and the visible area. Initialize wires the buttons, creates the prize dialog and
 * picks the view mode from the scene arguments. After that, Update(dataModel) applies the starting
 * zoom once and rebuilds the view. FingerGestures drags and taps go through Accelerator, which
 * moves the map centre root, the parallax layers, the 3D camera and the radar cursor together.
 * m_MapScale is read by the pan clamp, the radar mapping and the plate sizes. The buildColony
 * coroutine spreads colony creation over several frames, and m_isCoroutine blocks the filter and
 * refresh buttons until it finishes.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SocialMapMap : MonoBehaviour
{
#region Internal
    /// <summary>
    /// Chooses which dataset and UI variant the map shows. PLAYER has the same value as Colony, so
    /// any check against Colony also matches PLAYER.
    /// </summary>
    public enum SocialMapType
    {
        Colony = 0,
        Alliance = 1,
        PLAYER = Colony,    // プレイヤー(コロニー)のマップ
    }
#endregion

#region Constants
    /// <summary>
    /// Accelerator stores each delta times this factor as the next inertial step, so a stored step
    /// of 10 becomes 8.5, then 7.225, and so on until Update stops at the threshold.
    /// </summary>
    private const float MOVE_INERTIAL_ACCEL = 0.85f;    // 慣性移動加速度
    /// <summary>
    /// Parallax factors for the near, mid and long layers. Accelerator places them at 0.8, 0.5 and
    /// 0.1 of the unclamped map centre offset, so the farther layers move less.
    /// </summary>
    private const float MOVE_NEAR = 0.8f;
    private const float MOVE_MID = 0.5f;
    private const float MOVE_LONG = 0.1f;
    /// <summary>
    /// onPinchMove clamps m_MapScale to the range 0.5 to 1.4.
    /// </summary>
    private const float c_MapScaleMin = 0.5f;
    private const float c_MapScaleMax = 1.4f;
    /// <summary>
    /// Gap between rings in getPositionList, where ring n has radius n*400. MapAreaCheck also uses
    /// it to widen the pan limit as the zoom grows.
    /// </summary>
    private const float c_ColonyDistanceScale = 400f;
    private const int c_ColonyCircleMax = 7;
    /// <summary>
    /// Base pan radius in MapAreaCheck. At scale 1 the limit is 2800 + 400*0.5*2 = 3200; at 0.5 it
    /// is 1400; at 1.4 it is 3920 + 720 = 4640.
    /// </summary>
    private const float c_ColonyMapRadius = 2800f;
    /// <summary>
    /// Radar size and map size give a ratio of 160/5600 = 1/35 between radar and map coordinates. A
    /// colony at (280, 0) shows on the radar at (8, 0).
    /// </summary>
    private const float c_RadarMapSize = 160f;
    private const float c_ColonyMapSize = 5600f;
    /// <summary>
    /// updatePanelProperty sets both PlatePosition axes to -65*(1/scale - 1). That is 0 at scale 1,
    /// -65 at 0.5 and about 18.6 at 1.4.
    /// </summary>
    private const float c_PlatePosition = -65f;
    /// <summary>
    /// updatePanelProperty sets the LineScale x to 96 - 130*(1 - scale), which gives 96 at scale 1,
    /// 31 at 0.5 and 148 at 1.4. The y value stays at 2.
    /// </summary>
    private const float c_LineLengthX = 96f;
    private const float c_LineLengthY = 2f;
#endregion

#region Static
#region Inspector property
#region Button
    /// <summary>
    /// Initialize attaches click handlers to these buttons through their UIEventListener. A button
    /// left null gets no handler and is otherwise ignored.
    /// </summary>
    public GameObject m_FeedButton;
    public GameObject m_FilterButton;
    public GameObject m_UpdateButton;
    public GameObject m_HomeButton;
    public GameObject m_SkitReplay;
#endregion
#region Transform
    /// <summary>
    /// The scale root carries the zoom and the centre root carries the pan offset. The colony root
    /// holds every colony object; onPinchMove moves it under the scale root and back under the
    /// centre root during each zoom.
    /// </summary>
    public Transform m_ColonyMapCenterRootTransform;
    public Transform m_ColonyMapScaleRootTransform;
    public Transform m_ColonyMapColonyRootTransform;
    /// <summary>
    /// Parent of every radar point; the radar corner transforms below set the tappable radar area
    /// in onTap.
    /// </summary>
    public Transform m_RadarMapCenterTransform;
    public Transform m_RadarCursorTransform;
    public Transform m_RadarMapLeftTopTransform;
    public Transform m_RadarMapRightBottomTransform;
    /// <summary>
    /// updateView measures the visible map size from these two markers and keeps the absolute width
    /// and height in m_ScreenSize.
    /// </summary>
    public Transform m_TopLeft;
    public Transform m_BottomRight;
#endregion
    public UISprite m_SprNation;
    public UISprite m_SprHome;

    /// <summary>
    /// playRadarAnimation resets and replays these tweens on every updateView. The colony pair runs
    /// in Colony mode and the alliance pair in Alliance mode.
    /// </summary>
    public TweenAlpha m_RadarAlpha;
    public TweenScale m_RadarScale;

    public TweenAlpha m_RadarAlphaAlliance;
    public TweenScale m_RadarScaleAlliance;

    /// <summary>
    /// Optional parallax layers; Accelerator skips any that are null.
    /// </summary>
    public Transform m_NearTransform;
    public Transform m_MidTransform;
    public Transform m_LongTransform;

    #region Label
    public UILabel m_LblExchange;
    public UILabel m_LblFilterL;
    public UILabel m_LblFilterR;
    #endregion

    /// <summary>
    /// The array order matters: an entry's index is the value saved with SaveUserInt and passed to
    /// the data model's Update. The filter labels are matched back to an index by comparing their
    /// localized text.
    /// </summary>
    public readonly string[] FILTERS_STR_COLONY_L = new string[] {
        "SOCIAL_FILTER_ALL",
        "SOCIAL_FILTER_ALLIANCE"
    };

    public readonly string[] FILTERS_STR_COLONY_R = new string[] {
        "SOCIAL_FILTER_ALL",
        "SOCIAL_FILTER_WAR_HIGH",
        "SOCIAL_FILTER_WAR_LOW"
    };

    public readonly string[] FILTERS_STR_ALLIANCE_L = new string[] {
        "SOCIAL_FILTER_ALL",
        "SOCIAL_FILTER_ONE_ALLIANCE",
        "SOCIAL_FILTER_SOLICITATION",
        "SOCIAL_FILTER_RECRUIT"
    };

    public readonly string[] FILTERS_STR_ALLIANCE_R = new string[] {
        "SOCIAL_FILTER_ALL",
        "SOCIAL_FILTER_ALLIANCE_HIGH",
        "SOCIAL_FILTER_ALLIANCE_LOW"
    };

    /// <summary>
    /// Initialize activates only the radar that matches the final DispType.
    /// </summary>
    public GameObject m_RadarColony;
    public GameObject m_RadarAlliance;

    /// <summary>
    /// Initialize replaces this reference with the prize dialog it creates. updateView only writes
    /// the prize count while this object is active.
    /// </summary>
    public GameObject m_PrizeCountRoot;

    /// <summary>
    /// When false, Accelerator never records an inertial step and Update never applies one, so the
    /// map stops as soon as the finger lifts.
    /// </summary>
    [SerializeField] private bool inertiaEnabled = true;
#endregion

#region External properties
    /// <summary>
    /// updatePanelProperty recomputes LineScale and PlatePosition from m_MapScale, in Initialize
    /// and on every pinch.
    /// </summary>
    public Vector3 LineScale { get; set; }

    public Vector3 PlatePosition { get; set; }
    
    /// <summary>
    /// The setter only changes the field. It does not refresh the labels, the radars or the
    /// colonies.
    /// </summary>
    public SocialMapType DispType
    {
        get { return m_DispType; }
        set { m_DispType = value; }
    }
#endregion
#region Properties
#endregion
#endregion

#region Member
    private SocialMapDataModel m_DataModel = null;
    private Transform m_Object3dTransform = null;
    private Camera m_Object3dCamera = null;
    private SocialMapColony m_MyColony = null;
    private UISprite m_MyRadarPoint = null;
    /// <summary>
    /// These two lists are parallel: index i in both refers to the same entry. buildColony grows
    /// them together and never shrinks them; it deactivates entries beyond the current count
    /// instead.
    /// </summary>
    private List<SocialMapColony> m_OtherColonyList = null;
    private List<UISprite> m_OtherRadarPointList = null;
    /// <summary>
    /// True from updateOtherColony until buildColony ends; onClickFilter and onClickUpdate return
    /// early while it is set.
    /// </summary>
    private bool m_isCoroutine = false;
    /// <summary>
    /// Stays zero until the first updateView, and until then updateRadarCursorScale gives the
    /// cursor a zero size.
    /// </summary>
    private Vector2 m_ScreenSize = default(Vector2);
    private SocialMapType m_DispType = default(SocialMapType);
    private UILabel m_LabelPrizeCount = null;
    
    /// <summary>
    /// Current zoom; it stays 1 until the first pinch or InitMapScale.
    /// </summary>
    private float m_MapScale = 1f;
    /// <summary>
    /// InitMapScale passes this as a pinch delta, giving 1 + (-25*0.01) = 0.75. The flag below
    /// makes Update(dataModel) apply it only on its first call, and the flag is cleared even if
    /// onPinchMove returned early.
    /// </summary>
    private float m_InitScale = -25f;
    private bool m_InitScaleFlg = true;

    /// <summary>
    /// The last movement times MOVE_INERTIAL_ACCEL. Update feeds it back into Accelerator each
    /// frame while no drag is active.
    /// </summary>
    private Vector2 m_inertialDelta = new Vector2(0f, 0f);
    [SerializeField] private float m_inertiaThreshold = 0.5f; // 初速この値を下回ったら減速終了
    /// <summary>
    /// Set in onDragMove only after the raycast check passes, and cleared in onDragEnd. While it is
    /// true, Update applies no inertia.
    /// </summary>
    private bool m_isDrag = false;
    public bool isDrag { get { return m_isDrag; } }
    private bool m_isAccel = false;
    public bool isAccel { get { return m_isAccel; } }
#endregion

#region Unity event functions
    private void Awake()
    {
        
    }

    private void Start()
    {
        
    }

    /// <summary>
    /// Each frame without a drag, a stored step above m_inertiaThreshold goes back into
    /// Accelerator, which moves the map and stores 0.85 of that step again. The motion decays
    /// geometrically: a stored 8.5 falls below 0.5 after about 18 more frames.
    /// </summary>
    private void Update()
    {
        // ドラッグが終わったら自動スクロールさせる
        if (!m_isDrag && m_inertialDelta.magnitude > m_inertiaThreshold && inertiaEnabled)
        {
            Accelerator(m_inertialDelta);
            m_isAccel = true;
        }
        else
        {
            m_isAccel = false;
        }
    }

    /// <summary>
    /// The gesture handlers are subscribed only while this component is enabled, and OnDisable
    /// removes exactly the same five.
    /// </summary>
    private void OnEnable()
    {
        FingerGestures.OnDragBegin += onDragBegin;
        FingerGestures.OnDragEnd += onDragEnd;
        FingerGestures.OnDragMove += onDragMove;
        FingerGestures.OnPinchMove += onPinchMove;
        FingerGestures.OnTap += onTap;
    }

    private void OnDisable()
    {
        FingerGestures.OnDragBegin -= onDragBegin;
        FingerGestures.OnDragEnd -= onDragEnd;
        FingerGestures.OnDragMove -= onDragMove;
        FingerGestures.OnPinchMove -= onPinchMove;
        FingerGestures.OnTap -= onTap;
    }

    /// <summary>
    /// Removes the UI group that Initialize created the prize dialog in.
    /// </summary>
    private void OnDestroy()
    {
        UIManager.ClearGroup("social_map_prize");
    }
#endregion

#region Public methods
    /// <summary>
    /// The order of steps matters. Handlers and references come first, then the lists, then the
    /// prize dialog, because the mode branches below toggle it and updateView reads its label. Each
    /// call adds another click handler to every button present.
    /// </summary>
    public void Initialize(SocialMapDataModel dataModel, Transform object3dTransform, Camera object3dCamera)
    {
        if (m_FeedButton != null)
        {
            UIEventListener feedButtonListener = m_FeedButton.GetComponent<UIEventListener>();
            feedButtonListener.onClick += onClickAllianceChange;
        }

        if (m_FilterButton != null)
        {
            UIEventListener feedButtonListener = m_FilterButton.GetComponent<UIEventListener>();
            feedButtonListener.onClick += onClickFilter;
        }

        if (m_UpdateButton != null)
        {
            UIEventListener feedButtonListener = m_UpdateButton.GetComponent<UIEventListener>();
            feedButtonListener.onClick += onClickUpdate;
        }

        if (m_HomeButton != null)
        {
            UIEventListener feedButtonListener = m_HomeButton.GetComponent<UIEventListener>();
            feedButtonListener.onClick += onClickHome;
        }
        
        if (m_SkitReplay != null)
        {
            UIEventListener feedButtonListener = m_SkitReplay.GetComponent<UIEventListener>();
            feedButtonListener.onClick += onClickSkitReplay;
        }
        
        m_DataModel = dataModel;
        m_Object3dTransform = object3dTransform;
        m_Object3dCamera = object3dCamera;

        // The lists are created only once, so a repeat call keeps the colonies that were already
        // built.
        if (m_OtherColonyList == null)
        {
            m_OtherColonyList = new List<SocialMapColony>();
        }

        if (m_OtherRadarPointList == null)
        {
            m_OtherRadarPointList = new List<UISprite>();
        }

        // BeginGroup and EndGroup place the dialog in the "social_map_prize" group that OnDestroy
        // clears. The prefab must have a child named txt_value carrying a UILabel.
        UIManager.BeginGroup("social_map_prize");
        GameObject prizeDialog = UIManager.InstantiatePanel("Assets/Resources/Prefabs/SocialMap/Map/prize_dialog.prefab", "ui");
        m_PrizeCountRoot = prizeDialog;
        m_LabelPrizeCount = prizeDialog.transform.FindChild("txt_value").GetComponent<UILabel>();
        UIManager.EndGroup();

        updatePanelProperty();

        object newVal;
        // disp_type comes from the scene arguments as an object and is cast to SocialMapType;
        // onClickAllianceChange stores it that way when it reloads the scene. Only the Colony
        // branches redraw here, with sound off. Alliance content is drawn on the next
        // Update(dataModel) call.
        if (SceneManager.CurrentScene.args != null && SceneManager.CurrentScene.args.TryGetValue("disp_type", out newVal))
        {
            if ((SocialMapType)newVal == SocialMapType.Colony)
            {
                m_DispType = SocialMapType.Colony;
                m_PrizeCountRoot.SetActive(true);
                m_LblExchange.text = Localization.instance.Get("SOCIAL_BUTTON_ALLIANCE_EXCHANGE");
                updateView(false);
            }
            else if ((SocialMapType)newVal == SocialMapType.Alliance)
            {
                m_DispType = SocialMapType.Alliance;
                m_PrizeCountRoot.SetActive(false);
                m_LblExchange.text = Localization.instance.Get("SOCIAL_BUTTON_GOVERNOR_EXCHANGE");
            }
            else
            {
                m_DispType = SocialMapType.Colony;
                m_PrizeCountRoot.SetActive(true);
                m_LblExchange.text = Localization.instance.Get("SOCIAL_BUTTON_ALLIANCE_EXCHANGE");
                updateView(false);
            }
            // Lets scene arguments override the saved filter labels. The no-argument branch below
            // uses only the saved indices.
            initializationFilterText();
        }
        else
        {
            // バグ防止で、disp_typeの値がない場合には、
            // とりあえずコロニー画面を表示
            m_DispType = SocialMapType.Colony;
            m_PrizeCountRoot.SetActive(true);
            m_LblExchange.text = Localization.instance.Get("SOCIAL_BUTTON_ALLIANCE_EXCHANGE");
            updateView(false);
            m_LblFilterL.text = getFilterNameLeft();    // コロニーマップ、アライアンスマップでフィルター内容が変わるため更新処理必要
            m_LblFilterR.text = getFilterNameRight();    // コロニーマップ、アライアンスマップでフィルター内容が変わるため更新処理必要
        }

        // The radar and the home button sprite follow DispType once it has its final value.
        if (m_DispType == SocialMapType.Colony)
        {
            m_RadarColony.SetActive(true);
            m_RadarAlliance.SetActive(false);
            m_SprHome.spriteName = "btn_reload";
        }
        else
        {
            m_RadarColony.SetActive(false);
            m_RadarAlliance.SetActive(true);
            m_SprHome.spriteName = "btn_reload_a";
        }
    }

    /// <summary>
    /// Goes through onPinchMove so that the starting zoom updates the panels, the camera, the radar
    /// and the plates in the same way a real pinch does.
    /// </summary>
    public void InitMapScale()
    {
        onPinchMove(Vector2.zero, Vector2.zero, m_InitScale);
    }

    /// <summary>
    /// This overload takes a data model and is separate from Unity's parameterless Update. It
    /// stores the model, applies the starting zoom on its first call, then redraws with sound.
    /// </summary>
    public void Update(SocialMapDataModel dataModel)
    {
        m_DataModel = dataModel;

        if (m_InitScaleFlg)
        {
            InitMapScale();
            m_InitScaleFlg = false;
        }

        updateView();
    }

    /// <summary>
    /// Filter indices from the scene arguments are cast to int and used directly as array indices.
    /// Missing keys fall back to the saved preference. SceneManager.CurrentScene.args must be
    /// non-null; Initialize only calls this inside that check.
    /// </summary>
    public void initializationFilterText()
    {
        object newVal;
        if (m_DispType == SocialMapType.Colony)
        {
            if (SceneManager.CurrentScene.args.TryGetValue("co_filter_l", out newVal))
            {
                m_LblFilterL.text = Localization.instance.Get(FILTERS_STR_COLONY_L[(int)newVal]);
            }
            else
            {
                m_LblFilterL.text = getFilterNameLeft();    // コロニーマップ、アライアンスマップでフィルター内容が変わるため更新処理必要
            }

            if (SceneManager.CurrentScene.args.TryGetValue("co_filter_r", out newVal))
            {
                m_LblFilterR.text = Localization.instance.Get(FILTERS_STR_COLONY_R[(int)newVal]);
            }
            else
            {
                m_LblFilterR.text = getFilterNameRight();    // コロニーマップ、アライアンスマップでフィルター内容が変わるため更新処理必要
            }
        }
        else
        {
            if (SceneManager.CurrentScene.args.TryGetValue("al_filter_l", out newVal))
            {
                m_LblFilterL.text = Localization.instance.Get(FILTERS_STR_ALLIANCE_L[(int)newVal]);
            }
            else
            {
                m_LblFilterL.text = getFilterNameLeft();    // コロニーマップ、アライアンスマップでフィルター内容が変わるため更新処理必要
            }

            if (SceneManager.CurrentScene.args.TryGetValue("al_filter_r", out newVal))
            {
                m_LblFilterR.text = Localization.instance.Get(FILTERS_STR_ALLIANCE_R[(int)newVal]);
            }
            else
            {
                m_LblFilterR.text = getFilterNameRight();    // コロニーマップ、アライアンスマップでフィルター内容が変わるため更新処理必要
            }
        }
    }
#endregion

#region Private methods
    /// <summary>
    /// Keeps a position inside a circle whose radius grows with zoom. A point beyond it is scaled
    /// back onto the edge in the same direction. At scale 1 the radius is 3200, so (4000, 0)
    /// becomes (3200, 0).
    /// </summary>
    private Vector3 MapAreaCheck(Vector3 position)
    {
        float radius = c_ColonyMapRadius * m_MapScale + c_ColonyDistanceScale * (m_MapScale - 0.5f) * 2f;
        if (position.magnitude > radius)
        {
            position.Normalize();
            position *= radius;
        }

        return position;
    }

    #region Events
    /// <summary>
    /// Does nothing beyond the data model check; the drag state is only set once movement arrives.
    /// </summary>
    private void onDragBegin(Vector2 fingerPos, Vector2 startPos)
    {
        if (m_DataModel == null)
        {
            return;
        }
    }

    private void onDragMove(Vector2 fingerPos, Vector2 delta)
    {
        if (m_DataModel == null)
        {
            return;
        }

        // If the finger is over something the raycast hits, the drag continues only when that
        // object has a SocialMapColony. Any other hit cancels this movement step. With no hit at
        // all, the drag goes ahead.
        RaycastHit? hit;
        if (UIManager.TryGetHit(ref fingerPos, out hit))
        {
            if (!(hit.Value.transform.gameObject.GetComponent<SocialMapColony>()))
            {
                return;
            }
        }

        // Marked before moving so Update holds back inertia while the finger is down; Accelerator
        // also records this delta as the next inertial step.
        m_isDrag = true;
        Accelerator(delta);
    }

    private void onDragEnd(Vector2 fingerPos)
    {
        if (m_DataModel == null)
        {
            return;
        }

        m_isDrag = false;
    }

    /// <summary>
    /// 画面の縮小・拡大処理
    /// </summary>
    /// <param name="fingerPos1">親指の場所</param>
    /// <param name="fingerPos2">人差し指の場所</param>
    /// <param name="delta">画面拡大・縮小で使われる</param>
    private void onPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        if (m_DataModel == null)
        {
            return;
        }

        // メインメニューを開いている時は処理しない
        if (SingletonBase<SimMainMenu>.Instance.IsOpen)
        {
            return;
        }

        // ダイアログが出ていてもタッチ出来てしまってたので
        // もうUIを持っていたら処理しないように修正
        UIGroup[] uiGroups = UIManager.GetCamera("ui_fore").GetComponentsInChildren<UIGroup>();
        if (uiGroups.Length > 0)
        {
            return;
        }

        // The pinch delta is scaled by 0.01, so a delta of 20 adds 0.2 to the zoom before
        // clamping.
        float scale = m_MapScale + delta * 0.01f;

        m_MapScale = Mathf.Clamp(scale, c_MapScaleMin, c_MapScaleMax);
        updatePanelProperty();

        // Unity's parent setter keeps the world pose. The colony root, which holds the current
        // pan, is moved under the scale root so the new zoom scales its offset. The centre is then
        // reset and the colony root returned, so its offset passes back to the centre root
        // (clamped) and it sits at zero again.
        m_ColonyMapColonyRootTransform.parent = m_ColonyMapScaleRootTransform;
        m_ColonyMapScaleRootTransform.localScale = new Vector3(m_MapScale, m_MapScale, 1f);
        m_ColonyMapCenterRootTransform.localPosition = Vector3.zero;

        m_ColonyMapColonyRootTransform.parent = m_ColonyMapCenterRootTransform;
        m_ColonyMapCenterRootTransform.localPosition = MapAreaCheck(m_ColonyMapColonyRootTransform.localPosition);
        m_ColonyMapColonyRootTransform.localPosition = Vector3.zero;

        // The camera and radar cursor follow the new clamped centre, and the camera scale and
        // cursor size follow the new zoom.
        updateCameraPosition(m_ColonyMapCenterRootTransform.localPosition);
        updateCameraScale();

        updateRadarCursorPosition(m_ColonyMapCenterRootTransform.localPosition);
        updateRadarCursorScale();

        // Plates get the inverse of the zoom, so they keep the same size on screen. At zoom 0.75
        // that is about 1.333. forceUpdate is set only on the other colonies.
        float invScale = 1f / m_MapScale;
        Vector3 plateScale = new Vector3(invScale, invScale, 1f);
        if (m_MyColony != null)
        {
            m_MyColony.SetPlateScale(plateScale);
        }
        m_OtherColonyList.ForEach(t => { t.SetPlateScale(plateScale); t.forceUpdate = true; });
        
        // Full display turns on at zoom 0.95 or more, so the starting zoom of 0.75 shows the
        // reduced form.
        bool all = 0.95f <= m_MapScale;
        if (m_MyColony != null) m_MyColony.SetDisplay(all);
        m_OtherColonyList.ForEach(t => t.SetDisplay(all));
    }
    
    /// <summary>
    /// A tap first stops any inertia. Only taps inside the radar move the map. The radar corners
    /// are sorted into min and max, projected to screen space, and tested first against a circle
    /// half the radar's screen width across, then against the rectangle.
    /// </summary>
    private void onTap(Vector2 fingerPos)
    {
        if (m_DataModel == null)
        {
            return;
        }

        // メインメニューを開いている時は処理しない
        if (SingletonBase<SimMainMenu>.Instance.IsOpen)
        {
            return;
        }

        // ダイアログが出ていてもタッチ出来てしまってたので
        // もうUIを持っていたら処理しないように修正
        UIGroup[] uiGroups = UIManager.GetCamera("ui_fore").GetComponentsInChildren<UIGroup>();
        if (uiGroups.Length > 0)
        {
            return;
        }

        Accelerator(Vector2.zero);

        Vector3 pos1 = m_RadarMapLeftTopTransform.position;
        Vector3 pos2 = m_RadarMapRightBottomTransform.position;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        if (pos1.x < pos2.x)
        {
            min.x = pos1.x;
            max.x = pos2.x;
        }
        else
        {
            min.x = pos2.x;
            max.x = pos1.x;
        }
        if (pos1.y < pos2.y)
        {
            min.y = pos1.y;
            max.y = pos2.y;
        }
        else
        {
            min.y = pos2.y;
            max.y = pos1.y;
        }

        Camera camera = UIManager.GetCamera("ui");

        Vector3 screenMin = camera.WorldToScreenPoint(min);
        Vector3 screenMax = camera.WorldToScreenPoint(max);

        Vector2 minimapPos = (screenMin + screenMax) / 2f;
        Vector2 minimapSize = screenMax - screenMin;

        // Taps outside the radar circle return here, so UpdateColony at the end only runs for taps
        // that reach the radar.
        if ((minimapPos - fingerPos).magnitude >= minimapSize.x / 2f)
        {
            return;
        }

        if (screenMin.x <= fingerPos.x && fingerPos.x <= screenMax.x && screenMin.y <= fingerPos.y && fingerPos.y <= screenMax.y)
        {
            Vector3 centerPosition = m_RadarMapCenterTransform.position;
            Vector3 screenPos = camera.WorldToScreenPoint(centerPosition);

            // The offset from the radar centre to the finger, in screen pixels, becomes a map
            // position through 1.4 * zoom * 35. A tap 10 px right of centre at zoom 1 gives x =
            // -490.
            Vector3 differencePosition = screenPos - new Vector3(fingerPos.x, fingerPos.y, 0f);

            Vector3 newPosition = c_MapScaleMax * differencePosition * m_MapScale * c_ColonyMapSize / c_RadarMapSize;
            m_ColonyMapCenterRootTransform.localPosition = newPosition;
            newPosition = MapAreaCheck(newPosition);

            // A zero delta clamps and re-applies the centre just set, moving the camera and radar
            // cursor to it.
            Accelerator(Vector2.zero);
        }

        // タップでコロニーの表示が消えていたので
        // やむなく、ここで再表示させています
        UpdateColony();
    }

    private void onClickMyFeed(GameObject go)
    {
        if (!m_MyColony.m_isOpenableSocialWindow) return;

        if (m_DispType == SocialMapType.Colony)
        {
            SystemFunction.DisableEvents(gameObject, true);
            Action onClose = () =>
            {
                SystemFunction.EnableEvents(gameObject, true);
            };
            SocialMapFeedWindow.Create(m_DataModel.MyFeedArray, true, onClose, null);
        }
        else
        {
            SystemFunction.DisableEvents(gameObject, true);
            Action onClose = () =>
            {
                SystemFunction.EnableEvents(gameObject, true);
            };
            SocialMapFeedWindow.Create(m_DataModel.AllianceFeedArray, onClose, null);
        }
    }

    /// <summary>
    /// Stops pending network work, then reloads the social_map scene with the other mode in
    /// disp_type, which the new scene's Initialize reads.
    /// </summary>
    private void onClickAllianceChange(GameObject go)
    {
        ConnectManager.Abort();
        if (m_DataModel != null)
        {
            m_DataModel.Abort();
        }

        if (m_DispType == SocialMapType.Colony)
        {
            SceneManager.ChangeScene("social_map",
                SceneManager.Type.Object,
                true,
                new KeyValuePair<string, object>("disp_type", SocialMapType.Alliance));
        }
        else
        {
            SceneManager.ChangeScene("social_map",
                SceneManager.Type.Object,
                true,
                new KeyValuePair<string, object>("disp_type", SocialMapType.Colony));
        }
    }

    /// <summary>
    /// Does nothing while a request or a colony rebuild is running. Events on this object stay
    /// disabled until the dialog's onClose runs.
    /// </summary>
    private void onClickFilter(GameObject go)
    {
        if (m_DataModel != null && m_DataModel.IsConnecting) return;    // 現在通信中の場合は処理しない

        if (m_isCoroutine)
        {
            return;
        }

        SystemFunction.DisableEvents(gameObject, true);

        int indexLeft = 0;
        int indexRight = 0;
        string guide = string.Empty;

        int count = 0;

        // Finds the current filter indices by comparing each localized key with the label text.
        // indexLeft stays 0 if no left entry matches.
        if (m_DispType == SocialMapType.Colony)
        {
            foreach (var left in FILTERS_STR_COLONY_L)
            {
                if (Localization.instance.Get(left) == m_LblFilterL.text)
                {
                    indexLeft = count;
                    count = 0;
                    break;
                }

                count++;
            }

            foreach (var right in FILTERS_STR_COLONY_R)
            {
                if (Localization.instance.Get(right) == m_LblFilterR.text)
                {
                    indexRight = count;
                    count = 0;
                    break;
                }

                count++;
            }

            guide = Localization.instance.Get("SOCIAL_FILTER_COLONY_INFO");
        }
        else
        {
            foreach (var left in FILTERS_STR_ALLIANCE_L)
            {
                if (Localization.instance.Get(left) == m_LblFilterL.text)
                {
                    indexLeft = count;
                    count = 0;
                    break;
                }

                count++;
            }

            foreach (var right in FILTERS_STR_ALLIANCE_R)
            {
                if (Localization.instance.Get(right) == m_LblFilterR.text)
                {
                    indexRight = count;
                    count = 0;
                    break;
                }

                count++;
            }

            guide = Localization.instance.Get("SOCIAL_FILTER_ALLIANCE_INFO");
        }

        string[] filterSmallList;
        string[] filterBigList;
        if (m_DispType == SocialMapType.Colony)
        {
            // Clamps the recovered indices to valid array indices before they pre-select the
            // dialog's two lists.
            indexLeft = ClipToArray(indexLeft, FILTERS_STR_COLONY_L);
            indexRight = ClipToArray(indexRight, FILTERS_STR_COLONY_R);
            filterSmallList = new string[FILTERS_STR_COLONY_L.Length];
            filterBigList = new string[FILTERS_STR_COLONY_R.Length];
            for (int i = 0; i < FILTERS_STR_COLONY_L.Length; ++i)
            {
                filterSmallList[i] = Localization.instance.Get(FILTERS_STR_COLONY_L[i]);
            }
            for (int i = 0; i < FILTERS_STR_COLONY_R.Length; ++i)
            {
                filterBigList[i] = Localization.instance.Get(FILTERS_STR_COLONY_R[i]);
            }
        }
        else
        {
            indexLeft = ClipToArray(indexLeft, FILTERS_STR_ALLIANCE_L);
            indexRight = ClipToArray(indexRight, FILTERS_STR_ALLIANCE_R);
            filterSmallList = new string[FILTERS_STR_ALLIANCE_L.Length];
            filterBigList = new string[FILTERS_STR_ALLIANCE_R.Length];
            for (int i = 0; i < FILTERS_STR_ALLIANCE_L.Length; ++i)
            {
                filterSmallList[i] = Localization.instance.Get(FILTERS_STR_ALLIANCE_L[i]);
            }
            for (int i = 0; i < FILTERS_STR_ALLIANCE_R.Length; ++i)
            {
                filterBigList[i] = Localization.instance.Get(FILTERS_STR_ALLIANCE_R[i]);
            }
        }

        SortSettingDialog dialog = SortSettingDialog.Open("overlay", filterSmallList, filterBigList, new Tuple<int, int>(indexLeft, indexRight), false, guide);

        Action onClose = () =>
        {
            SystemFunction.EnableEvents(gameObject, true);
        };
        dialog.onClose = onClose;

        dialog.TitleTranslationKey = "SOCIAL_HEADER_FILTER";

        // On OK, the centred item in each list gives the chosen index; a list with nothing centred
        // keeps the earlier index. The indices are saved per mode, the labels are rebuilt from the
        // saved values, and a filtered data request is sent that redraws on success.
        dialog.okEvent.onClick = (gameobj) =>
        {
            if (dialog.itemContainer.centeredObject != null)
            {
                var item = dialog.itemContainer.centeredObject.GetComponent<SortSettingItem>();
                if (item != null)
                {
                    indexLeft = item.index;
                }
            }
            if (dialog.orderContainer.centeredObject != null)
            {
                var item = dialog.orderContainer.centeredObject.GetComponent<SortSettingItem>();
                if (item != null)
                {
                    indexRight = item.index;
                }
            }

            if (m_DispType == SocialMapType.Colony)
            {
                m_LblFilterL.text = Localization.instance.Get(FILTERS_STR_COLONY_L[indexLeft]);
                m_LblFilterR.text = Localization.instance.Get(FILTERS_STR_COLONY_R[indexRight]);

                SystemFunction.SaveUserInt(SocialMapMain.filterConditionSaveKeyColonyLeft, indexLeft);
                SystemFunction.SaveUserInt(SocialMapMain.filterConditionSaveKeyColonyRight, indexRight);
            }
            else
            {
                m_LblFilterL.text = Localization.instance.Get(FILTERS_STR_ALLIANCE_L[indexLeft]);
                m_LblFilterR.text = Localization.instance.Get(FILTERS_STR_ALLIANCE_R[indexRight]);

                SystemFunction.SaveUserInt(SocialMapMain.filterConditionSaveKeyAllianceLeft, indexLeft);
                SystemFunction.SaveUserInt(SocialMapMain.filterConditionSaveKeyAllianceRight, indexRight);
            }

            // ここ下の処理忘れがちかもしれないので、関数化した
            m_LblFilterL.text = getFilterNameLeft();
            m_LblFilterR.text = getFilterNameRight();

            Action failureCallback = () => { };
            m_DataModel.Update(indexLeft, indexRight, () => { updateView(); }, failureCallback, m_DispType);

            dialog.Close();
        };
    }

    /// <summary>
    /// Clamps to a valid index: 5 against a 3-item array gives 2, and -1 gives 0.
    /// </summary>
    private int ClipToArray(int value, System.Array array)
    {
        return Mathf.Clamp(value, 0, array.Length - 1);
    }

    /// <summary>
    /// Requests fresh data with the current filters, only when a model exists and no request or
    /// rebuild is running, and redraws on success.
    /// </summary>
    private void onClickUpdate(GameObject go)
    {
        if (m_DataModel == null)
        {
            return;
        }

        if (m_DataModel != null && m_DataModel.IsConnecting) return;    // 現在通信中の場合は処理しない

        if (m_isCoroutine)
        {
            return;
        }

        Action failureCallback = () => { };
        m_DataModel.Update(() => { updateView(); }, failureCallback, m_DispType);
    }


    /// <summary>
    /// Centres on the player's own entry: the user ID in Colony mode, or the player's alliance ID
    /// in Alliance mode. In Alliance mode it does nothing when the player has no alliance.
    /// </summary>
    private void onClickHome(GameObject go)
    {
        if (m_DispType == SocialMapType.Colony)
        {
            jumpHomeAction(PlayerContext.userID);
        }
        else
        {
            if (m_DataModel.PlayerAlliance == null)
            {
                return;
            }
            jumpHomeAction(m_DataModel.PlayerAlliance.alliance_id);
        }
    }
    /// <summary>
    /// Asks the data model for replay data, and on success plays the first script of
    /// m_DataModel.Skit.
    /// </summary>
    private void onClickSkitReplay(GameObject go)
    {
        Action failureCallback = () => { };
        m_DataModel.RequestSkitReplay(() =>
        {
            PlaySkit(m_DataModel.Skit);
        }, failureCallback, m_DispType);
    }
    #endregion

    /// <summary>
    /// Calls ResetUpdate on each active SocialMapColony under the colony root.
    /// GetComponentsInChildren without the include-inactive flag skips hidden ones.
    /// </summary>
    private void UpdateColony()
    {
        var children = m_ColonyMapColonyRootTransform.GetComponentsInChildren<SocialMapColony>();
        foreach (var child in children)
        {
            child.ResetUpdate();
        }
    }

    /// <summary>
    /// The clicked object is a child of the colony, which is read from its parent. The recent-state
    /// action closes the window and opens the player's own feed. When the feed closes, events are
    /// re-enabled and this method runs again with the same object, so the window reopens.
    /// </summary>
    private void onClickMyColony(GameObject go)
    {
        if (m_DataModel == null)
        {
            return;
        }

        var colony = go.transform.parent.GetComponent<SocialMapColony>();

        if (!colony.m_isOpenableSocialWindow) return;
        

        if (m_DispType == SocialMapType.Colony)
        {
            if (m_DataModel.Player == null)
            {
                return;
            }

            SystemFunction.DisableEvents(gameObject, true);
            GameObject go1 = SceneManager.LoadAdditive("social_map_user_window");
            var window = go1.GetComponent<SocialMapUserWindow>();

            Action onClose = () =>
            {
                SystemFunction.EnableEvents(gameObject, true);
            };
            window.onClickRecentState = () =>
            {
                window.WindowBase.Close();

                SystemFunction.DisableEvents(gameObject, true);
                Action onClose1 = () =>
                {
                    SystemFunction.EnableEvents(gameObject, true);
                    onClickMyColony(go);
                };
                SocialMapFeedWindow.Create(m_DataModel.MyFeedArray, true, onClose1, null);
            };

            window.Initialize(m_DataModel, colony.User, onClose, false);
        }
        else  // アライアンス
        {
            if (m_DataModel.PlayerAlliance == null)
            {
                return;
            }

            SystemFunction.DisableEvents(gameObject, true);
            GameObject go1 = SceneManager.LoadAdditive("social_map_alliance_window");
            var window = go1.GetComponent<SocialMapAllianceWindow>();

            Action onClose = () =>
            {
                SystemFunction.EnableEvents(gameObject, true);
            };
            window.onClickRecentState = () =>
            {
                window.WindowBase.Close();

                SystemFunction.DisableEvents(gameObject, true);
                Action onClose1 = () =>
                {
                    SystemFunction.EnableEvents(gameObject, true);
                    onClickMyColony(go);
                };
                SocialMapFeedWindow.Create(m_DataModel.MyFeedArray, onClose1, null);
            };

            window.Initialize(m_DataModel, colony.Alliance, onClose, true);
        }

    }

    /// <summary>
    /// Opens the user window or the alliance window for another colony. Events on this object stay
    /// disabled until the window's onClose runs; the last Initialize argument differs between the
    /// two modes.
    /// </summary>
    private void onClickColony(GameObject go)
    {
        if (m_DataModel == null)
        {
            return;
        }

        var colony = go.transform.parent.GetComponent<SocialMapColony>();

        if (!colony.m_isOpenableSocialWindow) return;

        if (m_DispType == SocialMapType.Colony)
        {
            if (m_DataModel.Player == null)
            {
                return;
            }

            SystemFunction.DisableEvents(gameObject, true);
            GameObject go1 = SceneManager.LoadAdditive("social_map_user_window");
            var window = go1.GetComponent<SocialMapUserWindow>();

            Action onClose = () =>
            {
                SystemFunction.EnableEvents(gameObject, true);
            };

            window.Initialize(m_DataModel, colony.User, onClose, true);
        }
        else  // アライアンス
        {
            if (m_DataModel.PlayerAlliance == null)
            {
                return;
            }

            SystemFunction.DisableEvents(gameObject, true);
            GameObject go1 = SceneManager.LoadAdditive("social_map_alliance_window");
            var window = go1.GetComponent<SocialMapAllianceWindow>();

            Action onClose = () =>
            {
                SystemFunction.EnableEvents(gameObject, true);
            };

            window.Initialize(m_DataModel, colony.Alliance, onClose, false);
        }
    }

    /// <summary>
    /// Derives the line and plate panel values from the zoom; see c_LineLengthX and c_PlatePosition
    /// for worked values.
    /// </summary>
    private void updatePanelProperty()
    {
        LineScale = new Vector3(c_LineLengthX + (-130f * (1f - m_MapScale)), c_LineLengthY, 1f);

        float scale = (1f / m_MapScale - 1f);
        PlatePosition = new Vector3(c_PlatePosition * scale, c_PlatePosition * scale, 0f);
    }

    /// <summary>
    /// The 3D camera moves opposite to the map centre offset and keeps its own depth. Colony
    /// updates are then reset so they follow the new view.
    /// </summary>
    private void updateCameraPosition(Vector3 position)
    {
        Vector3 cameraPosition = new Vector3(-position.x, -position.y, m_Object3dCamera.transform.localPosition.z);
        m_Object3dCamera.transform.localPosition = cameraPosition;

        UpdateColony();
    }

    private void updateCameraScale()
    {
        m_Object3dTransform.localScale = new Vector3(m_MapScale, m_MapScale, m_MapScale);
    }

    /// <summary>
    /// Maps the map centre back to radar space: a centre of (-700, 0) at zoom 1 puts the cursor at
    /// (20, 0), and at zoom 2 at (10, 0).
    /// </summary>
    private void updateRadarCursorPosition(Vector3 position)
    {
        m_RadarCursorTransform.localPosition = -position * c_RadarMapSize / c_ColonyMapSize / m_MapScale;
    }

    /// <summary>
    /// The cursor size is the visible area converted to radar units. A 1136-wide view at zoom 1
    /// gives about 32.5, and zooming in makes it smaller.
    /// </summary>
    private void updateRadarCursorScale()
    {
        float width = m_ScreenSize.x * c_RadarMapSize / c_ColonyMapSize / m_MapScale;
        float height = m_ScreenSize.y * c_RadarMapSize / c_ColonyMapSize / m_MapScale;
        m_RadarCursorTransform.localScale = new Vector3(width, height, 1f);
    }
    
    private void updateView()
    {
        updateView(true);
    }
    /// <summary>
    /// Redraws in a fixed order: nation sprite, screen size and radar cursor, radar tweens, own
    /// colony, the other colonies through the coroutine, then the colony update reset and the prize
    /// count. The sound plays only when requested.
    /// </summary>
    private void updateView(bool sound)
    {
        m_SprNation.spriteName = getNationSpriteName();
        m_ScreenSize = m_TopLeft.localPosition - m_BottomRight.localPosition;
        m_ScreenSize.x = Mathf.Abs(m_ScreenSize.x);
        m_ScreenSize.y = Mathf.Abs(m_ScreenSize.y);

        updateRadarCursorScale();

        playRadarAnimation();

        updateMyColony();
        updateOtherColony();
        UpdateColony();

        if (m_PrizeCountRoot.activeSelf)
        {
            m_LabelPrizeCount.text = PlayerContext.prizeCount.cur + " / " + PlayerContext.prizeCount.max;
        }
        if (sound == true) SeManager.PlaySE(SeManager.SE_ID.CURSOR);
    }

    /// <summary>
    /// Maps the four known nation IDs to their sprites; any other ID gets spr_all.
    /// </summary>
    private string getNationSpriteName()
    {
        string nationSprite = string.Empty;
        switch (PlayerContext.nationID)
        {
            case 1010:
                nationSprite = "spr_efsf";
                break;
            case 1020:
                nationSprite = "spr_zeon";
                break;
            case 1030:
                nationSprite = "spr_omni";
                break;
            case 1040:
                nationSprite = "spr_zaft";
                break;
            default:
                nationSprite = "spr_all";
                break;
        }

        return nationSprite;
    }

    /// <summary>
    /// Reads the saved left filter index for the current mode, defaulting to 0, and returns the
    /// localized key text; getFilterNameRight does the same for the right filter.
    /// </summary>
    private string getFilterNameLeft()
    {
        string nationSprite = string.Empty;

        if (m_DispType == SocialMapType.Colony)
        {
            nationSprite = FILTERS_STR_COLONY_L[SystemFunction.LoadUserInt(SocialMapMain.filterConditionSaveKeyColonyLeft, 0)];
        }
        else
        {
            nationSprite = FILTERS_STR_ALLIANCE_L[SystemFunction.LoadUserInt(SocialMapMain.filterConditionSaveKeyAllianceLeft, 0)];
        }

        return Localization.instance.Get(nationSprite);
    }

    private string getFilterNameRight()
    {
        string nationSprite = string.Empty;

        if (m_DispType == SocialMapType.Colony)
        {
            nationSprite = FILTERS_STR_COLONY_R[SystemFunction.LoadUserInt(SocialMapMain.filterConditionSaveKeyColonyRight, 0)];
        }
        else
        {
            nationSprite = FILTERS_STR_ALLIANCE_R[SystemFunction.LoadUserInt(SocialMapMain.filterConditionSaveKeyAllianceRight, 0)];
        }

        return Localization.instance.Get(nationSprite);
    }

    /// <summary>
    /// Restarts the current mode's radar tweens from the beginning.
    /// </summary>
    private void playRadarAnimation()
    {
        if (m_DispType == SocialMapType.Colony)
        {
            m_RadarAlpha.Reset();
            m_RadarAlpha.Play(true);

            m_RadarScale.Reset();
            m_RadarScale.Play(true);
        }
        else
        {
            m_RadarAlphaAlliance.Reset();
            m_RadarAlphaAlliance.Play(true);

            m_RadarScaleAlliance.Reset();
            m_RadarScaleAlliance.Play(true);
        }
    }

    /// <summary>
    /// Player is checked before PlayerAlliance whatever DispType is. The method returns without
    /// drawing when the entry that exists has an empty name, or when neither exists. The colony and
    /// radar point are created once and reused afterwards.
    /// </summary>
    private void updateMyColony()
    {
        if (m_DataModel.Player != null)
        {
            if (string.IsNullOrEmpty(m_DataModel.Player.user_name))
            {
                return;
            }
        }
        else if (m_DataModel.PlayerAlliance != null)
        {
            if (string.IsNullOrEmpty(m_DataModel.PlayerAlliance.alliance_name))
            {
                return;
            }
        }
        else
        {
            return;
        }

        if (m_MyColony == null)
        {
            GameObject go = SystemFunction.Instantiate("Assets/Resources/Prefabs/SocialMap/Map/colony", m_ColonyMapColonyRootTransform);
            m_MyColony = go.GetComponent<SocialMapColony>();
        }
        if (m_DispType == SocialMapType.Colony)
        {
            m_MyColony.Initialize(m_DataModel.Player, SocialMapColony.Plate.Myself, onClickMyColony);
        }
        else
        {
            // In Alliance mode the model's appeal value for the player's alliance is set to 0
            // before the plate is built from it.
            m_DataModel.PlayerAlliance.appeal = 0;
            m_MyColony.Initialize(m_DataModel.PlayerAlliance, SocialMapColony.Plate.MyAlliance, onClickMyColony);
        }

        if (m_MyRadarPoint == null)
        {
            GameObject go = SystemFunction.Instantiate("Assets/Resources/Prefabs/SocialMap/Map/radar_point", m_RadarMapCenterTransform);
            m_MyRadarPoint = go.GetComponent<UISprite>();
        }

        m_MyRadarPoint.spriteName = m_MyColony.GetRadarPointSpriteName();
    }


    /// <summary>
    /// The flag is set before the coroutine starts, so the filter and refresh buttons stay blocked
    /// for the whole rebuild.
    /// </summary>
    private void updateOtherColony()
    {
        m_isCoroutine = true;
        StartCoroutine(buildColony());
    }

    /// <summary>
    /// Lays out one entry per frame with yield return null. When the list must grow, every index is
    /// handled and missing colonies and radar points are created. Otherwise extra entries are
    /// hidden and existing ones reused. Each radar point sits at the colony position divided by 35.
    /// </summary>
    private IEnumerator buildColony()
    {
        if (m_DispType == SocialMapType.Colony)
        {
            var userList = getUserList();
            var positionList = getPositionList(userList.Count);

            if (userList.Count > m_OtherColonyList.Count)
            {
                for (int i = 0; i < userList.Count; ++i)
                {
                    SSvSocialMapUser user = userList[i];

                    SocialMapColony colony;
                    UISprite radarPoint;
                    if (i >= m_OtherColonyList.Count)
                    {
                        GameObject ColonyGameObject = SystemFunction.Instantiate("Assets/Resources/Prefabs/SocialMap/Map/colony", m_ColonyMapColonyRootTransform);
                        colony = ColonyGameObject.GetComponent<SocialMapColony>();
                        m_OtherColonyList.Add(colony);

                        GameObject RadarGameObject = SystemFunction.Instantiate("Assets/Resources/Prefabs/SocialMap/Map/radar_point", m_RadarMapCenterTransform);
                        radarPoint = RadarGameObject.GetComponent<UISprite>();
                        m_OtherRadarPointList.Add(radarPoint);
                    }
                    else
                    {
                        colony = m_OtherColonyList[i];
                        radarPoint = m_OtherRadarPointList[i];
                    }

                    colony.gameObject.SetActive(true);
                    colony.Initialize(user, SocialMapColony.GetPlate(m_DataModel.Player, user), onClickColony);
                    colony.transform.localPosition = positionList[i];

                    float invScale = 1f / m_MapScale;
                    Vector3 plateScale = new Vector3(invScale, invScale, 1f);
                    colony.SetPlateScale(plateScale);

                    radarPoint.gameObject.SetActive(true);
                    radarPoint.spriteName = colony.GetRadarPointSpriteName();
                    radarPoint.transform.localPosition = colony.transform.localPosition * c_RadarMapSize / c_ColonyMapSize;

                    yield return null;
                }
            }
            else
            {
                for (int i = userList.Count; i < m_OtherColonyList.Count; ++i)
                {
                    SocialMapColony colony = m_OtherColonyList[i];

                    colony.gameObject.SetActive(false);
                }

                for (int i = userList.Count; i < m_OtherRadarPointList.Count; ++i)
                {
                    UISprite sprite = m_OtherRadarPointList[i];
                    sprite.gameObject.SetActive(false);
                }

                for (int i = 0; i < userList.Count; ++i)
                {
                    SSvSocialMapUser user = userList[i];

                    var colony = m_OtherColonyList[i];
                    var radarPoint = m_OtherRadarPointList[i];

                    colony.gameObject.SetActive(true);
                    colony.Initialize(user, SocialMapColony.GetPlate(m_DataModel.Player, user), onClickColony);
                    colony.transform.localPosition = positionList[i];

                    radarPoint.spriteName = colony.GetRadarPointSpriteName();
                    radarPoint.gameObject.SetActive(true);
                    radarPoint.transform.localPosition = colony.transform.localPosition * c_RadarMapSize / c_ColonyMapSize;

                    float invScale = 1f / m_MapScale;
                    Vector3 plateScale = new Vector3(invScale, invScale, invScale);
                    colony.SetPlateScale(plateScale);

                    yield return null;
                }
            }
        }
        else // アライアンス
        {
            var allianceList = m_DataModel.AllianceArray;
            var positionList = getPositionList(allianceList.Length);

            if (allianceList.Length > m_OtherColonyList.Count)
            {
                for (int i = 0; i < allianceList.Length; ++i)
                {
                    SSvSocialMapAlliance alliance = allianceList[i];

                    SocialMapColony colony;
                    UISprite radarPoint;
                    if (i >= m_OtherColonyList.Count)
                    {
                        GameObject ColonyGameObject = SystemFunction.Instantiate("Assets/Resources/Prefabs/SocialMap/Map/colony", m_ColonyMapColonyRootTransform);
                        colony = ColonyGameObject.GetComponent<SocialMapColony>();
                        m_OtherColonyList.Add(colony);

                        GameObject RadarGameObject = SystemFunction.Instantiate("Assets/Resources/Prefabs/SocialMap/Map/radar_point", m_RadarMapCenterTransform);
                        radarPoint = RadarGameObject.GetComponent<UISprite>();
                        m_OtherRadarPointList.Add(radarPoint);
                    }
                    else
                    {
                        colony = m_OtherColonyList[i];
                        radarPoint = m_OtherRadarPointList[i];
                    }

                    colony.gameObject.SetActive(true);
                    colony.Initialize(alliance, SocialMapColony.GetPlate(m_DataModel.PlayerAlliance, alliance), onClickColony);
                    colony.transform.localPosition = positionList[i];

                    float invScale = 1f / m_MapScale;
                    Vector3 plateScale = new Vector3(invScale, invScale, 1f);
                    colony.SetPlateScale(plateScale);

                    radarPoint.gameObject.SetActive(true);
                    radarPoint.spriteName = colony.GetRadarPointSpriteName();
                    radarPoint.transform.localPosition = colony.transform.localPosition * c_RadarMapSize / c_ColonyMapSize;

                    yield return null;
                }
            }
            else
            {
                for (int i = allianceList.Length; i < m_OtherColonyList.Count; ++i)
                {
                    SocialMapColony colony = m_OtherColonyList[i];

                    colony.gameObject.SetActive(false);
                }

                for (int i = allianceList.Length; i < m_OtherRadarPointList.Count; ++i)
                {
                    UISprite sprite = m_OtherRadarPointList[i];
                    sprite.gameObject.SetActive(false);
                }

                for (int i = 0; i < allianceList.Length; ++i)
                {
                    SSvSocialMapAlliance alliance = allianceList[i];

                    var colony = m_OtherColonyList[i];
                    var radarPoint = m_OtherRadarPointList[i];

                    colony.gameObject.SetActive(true);
                    colony.Initialize(alliance, SocialMapColony.GetPlate(m_DataModel.PlayerAlliance, alliance), onClickColony);
                    colony.transform.localPosition = positionList[i];

                    radarPoint.spriteName = colony.GetRadarPointSpriteName();
                    radarPoint.gameObject.SetActive(true);
                    radarPoint.transform.localPosition = colony.transform.localPosition * c_RadarMapSize / c_ColonyMapSize;

                    float invScale = 1f / m_MapScale;
                    Vector3 plateScale = new Vector3(invScale, invScale, invScale);
                    colony.SetPlateScale(plateScale);

                    yield return null;
                }
            }
        }

        // A final pass sets the plate scale and the detail level for all entries at the current
        // zoom, waits one more frame, then clears m_isCoroutine.
        float scale = (1f / m_MapScale);
        // コロニーマップと同じ
        {
            Vector3 plateScale = new Vector3(scale, scale, 1f);
            if (m_MyColony != null)
            {
                m_MyColony.SetPlateScale(plateScale);
            }
            m_OtherColonyList.ForEach(t => t.SetPlateScale(plateScale));
        }
        yield return null;
        bool all = 0.95f <= m_MapScale;
        if (m_MyColony != null) m_MyColony.SetDisplay(all);
        m_OtherColonyList.ForEach(t => t.SetDisplay(all));
        m_isCoroutine = false;
    }

    /// <summary>
    /// Interleaves the two arrays in batches of five fast users, then one normal user, until both
    /// run out. With 7 fast (F) and 3 normal (N) users the order is F0 to F4, N0, F5, F6, N1, N2.
    /// It returns an empty list if either array is null.
    /// </summary>
    private List<SSvSocialMapUser> getUserList()
    {
        List<SSvSocialMapUser> userList = new List<SSvSocialMapUser>();

        var fastUserArray = m_DataModel.FastUserArray;
        var normalUserArray = m_DataModel.NormalUserArray;

        if (fastUserArray == null || normalUserArray == null)
        {
            return userList;
        }

        int fastCount = 0;
        int normalCount = 0;
        while (fastCount < fastUserArray.Length || normalCount < normalUserArray.Length)
        {
            addList(ref fastCount, userList, fastUserArray, 5);
            addList(ref normalCount, userList, normalUserArray, 1);
        }

        return userList;
    }

    /// <summary>
    /// Appends up to addCount items from rCount onward and moves rCount past them; an array that
    /// has run out adds nothing.
    /// </summary>
    private void addList(ref int rCount, List<SSvSocialMapUser> userList, SSvSocialMapUser[] userArray, int addCount)
    {
        if (rCount < userArray.Length)
        {
            int count = Mathf.Min(rCount + addCount, userArray.Length);
            for (int i = rCount; i < count; ++i)
            {
                userList.Add(userArray[i]);
            }

            rCount = count;
        }
    }

    /// <summary>
    /// Places items on rings: ring n has radius 400n and holds 4n slots, with angles 45 + k*90/n
    /// degrees. Ring 1 puts four items at 45, 135, 225 and 315 degrees, e.g. (282.8, 282.8). Ring 2
    /// holds the next eight at radius 800. 0.017453292 converts degrees to radians.
    /// </summary>
    private List<Vector3> getPositionList(int listCount)
    {
        List<Vector3> positionList = new List<Vector3>(listCount);

        int count = 0;

        int circle = 1;
        int colonyNumber = 0;
        int position = 0;
        while (count < listCount)
        {
            float ang = 0.017453292f * (((position + colonyNumber) * 90f / circle) + 45f);
            float rad = circle * c_ColonyDistanceScale;
            float x = Mathf.Cos(ang) * rad;
            float y = Mathf.Sin(ang) * rad;

            positionList.Add(new Vector3(x, y, 0f));
            colonyNumber++;

            if (colonyNumber >= circle * 4)
            {
                circle++;
                colonyNumber = 0;
            }

            count++;
        }

        return positionList;
    }
    
    private void jumpMapAction(int userId)
    {
        var colony = m_OtherColonyList.Find(t => t.User.user_id == userId);
        if (colony == null)
        {
            colony = m_MyColony;
        }

        if (colony != null)
        {
            Vector3 position = -colony.transform.localPosition * m_MapScale;
            m_ColonyMapCenterRootTransform.localPosition = position;
            updateRadarCursorPosition(position);
            Accelerator(Vector2.zero);
            GameObject go1 = SceneManager.LoadAdditive("social_map_user_window");
            var window = go1.GetComponent<SocialMapUserWindow>();

            Action onClose = () =>
            {

            };

            window.Initialize(m_DataModel, colony.User, onClose, true);
        }
    }
    /// <summary>
    /// Looks for a matching user or alliance ID among the other colonies, skipping entries without
    /// data, and falls back to the player's own colony. It centres the map on that colony scaled by
    /// the zoom: a colony at (400, 0) at zoom 0.75 gives a centre of (-300, 0).
    /// </summary>
    private void jumpHomeAction(int id)
    {
        SocialMapColony colony = null;
        if (m_DispType == SocialMapType.Colony)
        {
            foreach (var col in m_OtherColonyList)
            {
                if (col.User == null)
                {
                    continue;
                }
                if (col.User.user_id == id)
                {
                    colony = col;
                    break;
                }
            }
        }
        else
        {
            foreach (var col in m_OtherColonyList)
            {
                if (col.Alliance == null)
                {
                    continue;
                }
                if (col.Alliance.alliance_id == id)
                {
                    colony = col;
                    break;
                }
            }
        }

        if (colony == null)
        {
            colony = m_MyColony;
        }
       
        if (colony != null)
        {
            Vector3 position = -colony.transform.localPosition * m_MapScale;
            m_ColonyMapCenterRootTransform.localPosition = position;
            updateRadarCursorPosition(position);
            // A zero delta clamps the centre, moves the camera and radar, and clears any inertia.
            Accelerator(Vector2.zero);
        }
    }

    /// <summary>
    /// Central pan step. It adds the delta to the current centre, records 0.85 of it as the
    /// inertial step, places the parallax layers from the unclamped position, then clamps with
    /// MapAreaCheck and applies the result to the centre, camera and radar cursor. A zero delta
    /// clears inertia and re-applies the clamp.
    /// </summary>
    private void Accelerator(Vector2 delta)
    {
        Vector3 newPosition = m_ColonyMapCenterRootTransform.localPosition;

        // 慣性加速度取得
        if (inertiaEnabled)
            m_inertialDelta = delta * MOVE_INERTIAL_ACCEL;

        newPosition.x += delta.x;
        newPosition.y += delta.y;

        if (m_NearTransform != null)
        {
            m_NearTransform.localPosition = newPosition * MOVE_NEAR;
        }

        if (m_MidTransform != null)
        {
            m_MidTransform.localPosition = newPosition * MOVE_MID;
        }

        if (m_LongTransform != null)
        {
            m_LongTransform.localPosition = newPosition * MOVE_LONG;
        }

        newPosition = MapAreaCheck(newPosition);

        m_ColonyMapCenterRootTransform.localPosition = newPosition;
        updateCameraPosition(newPosition * 1f);
        updateRadarCursorPosition(newPosition * 1f);
    }

    /// <summary>
    /// Plays only the first script in the skit's list, and only when the list is non-empty. Events
    /// on this object are disabled while a non-zero ID plays and re-enabled when playback finishes.
    /// </summary>
    private void PlaySkit(SSvSkit skit)
    {
        if (skit != null && skit.skit_list != null && skit.skit_list.Length > 0)
        {
            SSvSkitScript skitScript = skit.skit_list[0];

            Action onFinish = () => { SystemFunction.EnableEvents(gameObject, true); };
            int skitID = PlaySkit(skitScript.id, skit, onFinish);
            if (0 != skitID)
            {
                SystemFunction.DisableEvents(gameObject, true);
            }
        }
    }

    /// <summary>
    /// Opens a skit player on the overlay layer, closes it when the scene finishes and then calls
    /// onFinish if one is given. It returns the ID it was passed.
    /// </summary>
    private int PlaySkit(int skitID, SSvSkit skit, Action onFinish)
    {
        var player = SkitPlayer.Open("overlay", skit);
        player.PlayScene(skitID, () =>
        {
            player.Close();

            if (onFinish != null)
            {
                onFinish();
            }
        });

        return skitID;
    }
#endregion
}
