/*
 * Shows a field-map dialog that pages through unit move predictions, one page per unit, with a
 * supporter pager kept on the same page index. Setup creates the two viewport roots and
 * containers, wires the pager callbacks and restarts both pagers. It must run before Start,
 * because Start's button-state pass reads the predicate delegate, the prediction list and the
 * current page. Page buttons and fast vertical swipes inside the unit area move both pagers. Page
 * fill runs as coroutines that read the data model, and page activation refreshes the header
 * labels, the button states and the MS/pilot display mode. The sortie and reinforce buttons pass
 * the prediction at the current unit page to their callbacks.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

/**
 * フィールドマップ画面 出撃/バッチアサイン時ユニット選択ダイアログ
 */
public class FieldmapDialogUnitDetail : MonoBehaviour
{
    /// <summary>
    /// Start activates the m_ModeUISet entry that matches Mode. MAX is the loop bound there, so
    /// m_ModeUISet needs at least MAX entries.
    /// </summary>
    public enum MODE
    {
        SORTIE = 0,
        BATCH_ASSIGN,

        MAX
    }

    /// <summary>
    /// Indexed by MODE value. Start activates only the entry for the current Mode and deactivates
    /// the rest.
    /// </summary>
    public GameObject[] m_ModeUISet;		// 出撃/バッチアサイン両用なので、UI差し替え用オブジェクト
    /// <summary>
    /// Every listener in this array gets the same click handler in Start, and SetButtonState
    /// enables or disables them all together. The reinforce and cancel arrays below work the same
    /// way.
    /// </summary>
    public UIEventListener[] m_EventListener_BtnSortie;      // 出撃ボタンのイベント
    public UIEventListener[] m_EventListener_BtnReinforce;      // 増援ボタンのイベント
    public UIEventListener[] m_EventListener_BtnCancel;      // 戻るボタンのイベント
    public UIEventListener m_EventListener_BtnClose;      // 閉じるボタンのイベント
    public UIEventListener m_EventListener_BtnDispType;      // ユニット表示種別切り替えボタン
    public UIEventListener m_EventListener_BtnToShop;      // ショップ誘導ボタン
    public UIEventListener m_EventListener_PageUp;      // ページ送りボタン
    public UIEventListener m_EventListener_PageDown;    // ページ戻りボタン
    public UILabel m_TextUnitID;        // ユニットID
    public UILabel m_TextState;         // 状態
    public UILabel m_TextCost;          // cost
    public UILabel m_TextTotalSiege;    // 累計火力
    public UILabel m_TextTotalAgility;  // 累計命中回避
    public UILabel m_TextDispType;      // 表示タイプ
    public UILabel m_TextNextUnit;      // 次のユニットID
    public UILabel m_TextPrevUnit;      // 前のユニットID
    public UISprite m_SprCostUp;        // Cost拡張アイコン
    /// <summary>
    /// DispatchSwipe forwards FingerGestures swipes here, and Setup attaches OnSwipeScreen to it.
    /// </summary>
    public Action<Vector2, FingerGestures.SwipeDirection, float> onSwipeScreen;
    /// <summary>
    /// Receives UnitPredictList at the unit pager's current page. It is not called when that page
    /// is outside the list.
    /// </summary>
    public Action<FieldDef.UnitMovePrediction> SortieButtonCallback;      // 出撃ボタンのコールバック
    public Action<FieldDef.UnitMovePrediction> ReinforceButtonCallback;   // 増援ボタンのコールバック
    public Action ToShopButtonCallback;		                            // ショップ誘導ボタンのコールバック
    public WindowBase m_WindowBase;
    /// <summary>
    /// Minimum swipe velocity. The comparison is strict, so with the default a swipe at exactly 300
    /// is ignored.
    /// </summary>
    [SerializeField]
    protected float m_threshold = 300.0f;

    // ユニット切り替え矢印表示設定リスト
    [SerializeField]
    protected GameObject m_indicatorU;
    /// <summary>
    /// m_indicatorU is shown when a previous page exists and m_indicatorD when a next page exists.
    /// Both are hidden when no unit data can be shown.
    /// </summary>
    [SerializeField]
    protected GameObject m_indicatorD;

    // 胸アップ表示領域
    [SerializeField]
    protected Transform m_unitBrowserTL;
    /// <summary>
    /// Setup makes this TL/BR pair the first aux root's viewport corners and also uses it to
    /// compute mUnitSwipeArea.
    /// </summary>
    [SerializeField]
    protected Transform m_unitBrowserBR;
    /// <summary>
    /// Setup makes this pair the viewport corners of the second aux root, which holds the supporter
    /// browser.
    /// </summary>
    [SerializeField]
    protected Transform m_supportBrowserTL;
    [SerializeField]
    protected Transform m_supportBrowserBR;

    /// <summary>
    /// The leading pager. Its NowPage indexes both UnitPredictList and the data model's units, and
    /// only its activation refreshes the labels and buttons.
    /// </summary>
    [SerializeField]
    private PageView m_UnitPager;
    /// <summary>
    /// Moved in step with m_UnitPager by the page buttons and swipes, and restarted with the same
    /// count and start page in Setup.
    /// </summary>
    [SerializeField]
    private PageView m_UnitSupporterPager;
    [SerializeField]
    private UnitDeckView m_unitDeckPrefab;
    [SerializeField]
    private SupporterDeckView m_supportDeckPrefab;
    /// <summary>
    /// Setup sorts the children of this transform by name and turns them into mPageIndicators, so
    /// entry i marks page i.
    /// </summary>
    [SerializeField]
    private Transform m_pageIndicatorRoot;

    /// <summary>
    /// Both aux roots are created in Setup inside the groupName UI group, and OnDestroy clears that
    /// group.
    /// </summary>
    AuxRoot2d mAuxRoot2d1;                      // 領域指定用
    AuxRoot2d mAuxRoot2d2;                      // 領域指定用
    /// <summary>
    /// Created in Setup from the aux root containers. The pagers build their pages under them, and
    /// OnDestroy destroys them.
    /// </summary>
    GameObject mUnitContainer;                   // カスタマイズ一覧用ボックス
    GameObject mSupportContainer;                // カスタマイズ一覧用ボックス
    /// <summary>
    /// Either MS or PILOT. Setup resets it to MS, and ToggleDispType flips it.
    /// </summary>
    SlotView.Mode mDispMode;                    // 現在の表示タイプ
    /// <summary>
    /// A screen-space rect computed once in Setup. A swipe has to start inside it to turn pages.
    /// </summary>
    Rect mUnitSwipeArea;                        // ユニットのスワイプ領域
    /// <summary>
    /// Stays null until Setup fills it.
    /// </summary>
    UICheckbox[] mPageIndicators = null;        // ページ送りインジケーター

    /// <summary>
    /// Every deck built by SetupUnitPage is added here. SelectSlotMode walks the whole list, not
    /// only the visible page.
    /// </summary>
    private List<UnitDeckView> mUnitDeckList = new List<UnitDeckView>();

    /// <summary>
    /// Passed to UIManager.BeginGroup in Setup and to ClearGroup in OnDestroy.
    /// </summary>
    public static readonly string groupName = "fieldmap_unit_detail";
    public FieldmapDialogUnitDetail.MODE Mode { get; set; }
    public Func<UnitComposeDataModel> DataModelDelegate { get; set; }
    /// <summary>
    /// Calls the delegate on every access, so each read returns whatever the delegate returns at
    /// that moment.
    /// </summary>
    public UnitComposeDataModel DataModel { get { return this.DataModelDelegate(); } }
    public Func<SSvMobileSuit,FieldDef.Grid,bool> IsUnavailableDelegate { get; set; }
    public Func<FieldDef.UnitMovePrediction, bool> UnitSelectableDelegate { get; set; }
    public List<FieldDef.UnitMovePrediction> UnitPredictList { get; set; }
    public Action CloseButtonCallback { get; set; }
    public Action<int> PageUpdatedCallback { get; set; }
    public Action UnitRefreshCallback { get; set; }
    public bool SortieEnabled { get; set; }                     // 出撃ボタンを押せるか
    public bool ReinforceEnabled { get; set; }                  // 増援ボタンを押せるか
    /// <summary>
    /// Reads TutorialManager.IsTutorial on each access.
    /// </summary>
    public bool forTutorial { get { return TutorialManager.IsTutorial; } }  // チュートリアル用

    public PageView UnitPager { get { return this.m_UnitPager; } }
    public PageView UnitSupporterPager { get { return this.m_UnitSupporterPager; } }

    //------------------------------------------------------
    private void Awake()
    {
    }

    //------------------------------------------------------
    private void Start()
    {
        // 出撃ボタンを押した
        foreach( var evSortie in m_EventListener_BtnSortie )
        {
            // The bounds check keeps the list index valid. For example, with an empty
            // UnitPredictList nothing is called.
            evSortie.onClick += ( GameObject go ) =>
            {
                if( this.m_UnitPager.NowPage < UnitPredictList.Count
                     && this.SortieButtonCallback != null )
                {
                    this.SortieButtonCallback( UnitPredictList[m_UnitPager.NowPage] );
                }
            };
        }
        // 増援ボタンを押した
        foreach( var evReinforce in m_EventListener_BtnReinforce )
        {
            evReinforce.onClick += ( GameObject go ) =>
            {
                if( this.m_UnitPager.NowPage < UnitPredictList.Count
                     && this.ReinforceButtonCallback != null )
                {
                    this.ReinforceButtonCallback( UnitPredictList[m_UnitPager.NowPage] );
                }
            };
        }
        // 戻るボタンを押した
        foreach ( var evCancel in this.m_EventListener_BtnCancel )
        {
            evCancel.onClick += ( GameObject go ) =>
            {
                if (this.CloseButtonCallback != null)
                {
                    this.CloseButtonCallback();
                }
            };
        }

        // 閉じるボタンを押した
        this.m_EventListener_BtnClose.onClick += (GameObject go) =>
        {
            if (this.CloseButtonCallback != null)
            {
                this.CloseButtonCallback();
            }
        };

        // 表示切り替えボタンを押した
        m_EventListener_BtnDispType.onClick += (GameObject go) =>
        {
            this.ToggleDispType();
        };

        // ショップ誘導切り替えボタンを押した
        m_EventListener_BtnToShop.onClick += (GameObject go) =>
        {
            if (this.ToShopButtonCallback != null)
            {
                this.ToShopButtonCallback();
            }
        };

        // 次ページボタンを押した
        this.m_EventListener_PageUp.onClick += (GameObject go) =>
        {
            // Taps are ignored while either pager is updating. The supporter pager is moved only
            // when the unit pager is not already moving, so a tap during a move advances only the
            // unit pager.
            if (m_UnitPager.IsUpdating || m_UnitSupporterPager.IsUpdating)
            {
                return;
            }

            if (!m_UnitPager.IsMoving)
            {
                m_UnitSupporterPager.MoveNextPage(false);
            }
            m_UnitPager.MoveNextPage(true);
        };

        // 前ページボタンを押した
        this.m_EventListener_PageDown.onClick += (GameObject go) =>
        {
            if(m_UnitPager.IsUpdating || m_UnitSupporterPager.IsUpdating)
            {
                return;
            }

            if( !m_UnitPager.IsMoving ) { 
                m_UnitSupporterPager.MovePrevPage(false);
            }
            m_UnitPager.MovePrevPage(true);
        };

        // Shows only the UI set for the current Mode.
        for (int i = 0; i < (int)MODE.MAX; i++)
        {
            // 選択中のUIを表示
            this.m_ModeUISet[i].SetActive(i == (int)this.Mode);
        }

        // Reads UnitPredictList at the current page, so Setup must already have supplied a
        // non-empty list and the delegates.
        this.SetButtonState();
    }

    //------------------------------------------------------
    private void Update()
    {
    }

    //------------------------------------------------------
    private void OnDestroy()
    {
        // ユニット編成横スクロールリストのアイコンを削除する
        if( mUnitContainer != null ) {
            // Only mUnitContainer is checked, because Setup creates both containers together.
            GameObject.Destroy( mUnitContainer );
            GameObject.Destroy( mSupportContainer );
        }
        mUnitDeckList.Clear();

        // Removes the aux roots that Setup registered under groupName.
        UIManager.ClearGroup( groupName );
    }

    //------------------------------------------------------
    private void OnEnable()
    {
        // Subscribes while enabled and unsubscribes in OnDisable, so a disabled dialog gets no
        // swipes.
        FingerGestures.OnSwipe += DispatchSwipe;
    }

    //-----------------------------------------------------
    private void OnDisable()
    {
        FingerGestures.OnSwipe -= DispatchSwipe;
    }

    //------------------------------------------------------
    public void Setup(
        Func<UnitComposeDataModel> dataModelDelegate,
        Func<SSvMobileSuit, FieldDef.Grid, bool> isUnavailableDelegate,
        Func<FieldDef.UnitMovePrediction, bool> unitSelectableDelegate,
        List<FieldDef.UnitMovePrediction> unitPredictList,
        int startIndex,
        bool sortieEnabled,
        bool reinforceEnabled
    ) {
        // The Begin/End bracket registers both instantiated roots under groupName, so that
        // OnDestroy can clear them as one group.
        UIManager.BeginGroup( groupName );
        mAuxRoot2d1 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/View/aux0_root_2d.prefab").GetComponent<AuxRoot2d>();
        mAuxRoot2d2 = UIManager.InstantiateRoot("Assets/Resources/Prefabs/View/aux3_root_2d.prefab").GetComponent<AuxRoot2d>();
        UIManager.EndGroup();

        mAuxRoot2d1.viewport.topLeft = m_unitBrowserTL;
        mAuxRoot2d1.viewport.bottomRight = m_unitBrowserBR;

        mAuxRoot2d2.viewport.topLeft = m_supportBrowserTL;
        mAuxRoot2d2.viewport.bottomRight = m_supportBrowserBR;

        // The swipe area is computed here only, from the UI camera and the unit browser corners as
        // they stand at Setup time.
        mUnitSwipeArea = CalcSwipeArea( mAuxRoot2d1.anchor.uiCamera, m_unitBrowserTL, m_unitBrowserBR);

        DataModelDelegate = dataModelDelegate;
        UnitPredictList = unitPredictList;
        IsUnavailableDelegate = isUnavailableDelegate;
        UnitSelectableDelegate = unitSelectableDelegate;
        // Each Setup starts in MS display mode.
        mDispMode = SlotView.Mode.MS;
        // カスタマイズ一覧用ボックスを作る
        mUnitContainer = ObjectUtils.Instantiate(mAuxRoot2d1.container, "_unit_browser");
        mSupportContainer = ObjectUtils.Instantiate(mAuxRoot2d2.container, "_support_browser");

        m_UnitPager.Setup( mUnitContainer.transform);
        m_UnitSupporterPager.Setup(mSupportContainer.transform);

        // Sorting uses the default string comparison, so a child named "Page10" sorts before
        // "Page2". The children need names that sort in page order.
        mPageIndicators = m_pageIndicatorRoot.Cast<Transform>()
            .OrderBy( trans => trans.name).Select(trans => trans.GetComponent<UICheckbox>()).ToArray();

        // These are assigned before the Restart calls below, so the pages Restart builds use these
        // handlers.
        m_UnitPager.onSetupPage = SetupUnitPage;
        m_UnitSupporterPager.onSetupPage = SetupSupporterPage;
        m_UnitPager.onUpdatePageAsync = UpdateUnitPageAsync;
        m_UnitSupporterPager.onUpdatePageAsync = UpdateUnitPageAsyncSupporter;

        // 指定されたページをアクティブ化
        m_UnitPager.onActivatePage = (page, container) =>
        {
            // Only the unit pager gets this handler, so the labels, buttons and display mode
            // follow the unit page, not the supporter page.
            this.UpdateUnitPageInfo();
            this.SetButtonState();

            // スロットのモードを設定
            this.SelectSlotMode(container);
            this.UpdateDispTypeText();
        };

        // Both pagers get the same count and start page, so their page indices line up. The count
        // comes from UnitPredictList, while the page content comes from DataModel by the same
        // index.
        m_UnitPager.Restart( UnitPredictList.Count, startIndex);
        m_UnitSupporterPager.Restart(UnitPredictList.Count, startIndex);

        SortieEnabled = sortieEnabled;
        ReinforceEnabled = reinforceEnabled;

        // Connects the swipe dispatch to the page-turn handler.
        onSwipeScreen += OnSwipeScreen;
    }

    /**
     * 再配置して読み直す
     */
    public void Refresh()
    {
        // Restarts only the unit pager, keeping its current page count and page. The supporter
        // pager is not restarted.
        m_UnitPager.Restart(m_UnitPager.MaxPage, m_UnitPager.NowPage);
    }

    /**
     * スワイプイベントの振り分け
     */
    protected void DispatchSwipe(Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
    {
        // Swipes are dropped when no handler is attached or while ModalDialog reports an open
        // dialog.
        if (onSwipeScreen == null || ModalDialog.IsOpened)
        {
            return;
        }

        onSwipeScreen(startPos, direction, velocity);
    }

    /**
     * スワイプ可能な領域取得
     */
    protected Rect CalcSwipeArea( Camera cam, Transform topLeft, Transform bottomRight)
    {
        // Screen coordinates grow upward in y, so the top-left point has the larger y. For
        // example, p0=(100,500) and p1=(400,200) give Rect(100,200,300,300).
        var p0 = cam.WorldToScreenPoint(topLeft.position);
        var p1 = cam.WorldToScreenPoint(bottomRight.position);
        return new Rect( p0.x, p1.y, p1.x - p0.x, p0.y - p1.y);
    }

    /**
     *  ユニット一覧のページ初期化
     */
    private void SetupUnitPage(int page, Transform container)
    {
        // Each unit page gets its own deck. It is tracked in mUnitDeckList so that display-mode
        // changes reach it.
        var deck = ObjectUtils.Instantiate(m_unitDeckPrefab, container);
        if (deck != null)
        {
            mUnitDeckList.Add(deck);

            deck.CreateSlot();
            deck.onClickCard = OnSelectCard;
        }
    }

    /**
     *  サポーター一覧のページ初期化
     */
    private void SetupSupporterPage(int page, Transform container)
    {
        // Supporter decks are not tracked in a list, because the display mode applies only to unit
        // decks.
        var deck = ObjectUtils.Instantiate(m_supportDeckPrefab, container);
        if (deck != null)
        {
            deck.Create();
            deck.onClickCard = OnSelectCard;
        }
    }

    /**
     * サポーター一覧のページ更新
     */
    private IEnumerator UpdateUnitPageAsyncSupporter(int page, Transform container)
    {
        // Expects the supporter deck to be the container's first child.
        var supporterDeck = container.GetChild(0).GetComponent<SupporterDeckView>();
        if (supporterDeck != null)
        {
            var supporter = supporterDeck.SupporterSlot;
            if (supporter != null)
            {
                // Looks up the supporter by page index. When none is found, the card is cleared
                // with CardId -1 and no frame is yielded.
                var item = this.DataModel.GetSupporter(page);

                if ( item != null )
                {
                    // Yields once, so the card is filled on a later frame.
                    yield return null;

                    // サポーターをセット
                    var supporterPack = CardUtils.SetupCardById(supporter.Supporter, item.uid, this.DataModel);
                    if (supporterPack != null)
                    {
                        supporter.Supporter.StatusMsg = string.Empty;
                        supporter.Supporter.LayoutCondition();
                    }
                }
                else
                {
                    supporter.Supporter.CardId = -1;
                }
            }

            // ステータス
            var slotStatus = supporterDeck.SupporterSlot;
            // Locked and set to OK whether or not a supporter was found.
            slotStatus.Lock(true);
            slotStatus.SetSlotStatus(SupporterSlotView.Status.OK);
        }
    }

    /**
     * ユニット一覧のページ更新
     */
    private IEnumerator UpdateUnitPageAsync(int page, Transform container)
    {
        var deck = container.GetChild(0).GetComponent<UnitDeckView>();
        if (deck != null)
        {
            // When the unit is null the deck is left as it was, and slot statuses are not reset
            // either.
            var unit = this.DataModel.GetUnit(page);
            if (unit != null)
            {
                // スロットのエフェクトを消して、カードを設定する
                for (int index = 0; index < deck.SlotCount; ++index)
                {
                    var slot = deck[index];
                    if (slot != null)
                    {
                        // Each slot that holds an MS yields one frame before it is filled. A deck
                        // with three filled slots therefore takes at least three frames.
                        var msRef = this.DataModel.GetMSRefInUnit(unit, index);
                        if (msRef != null)
                        {
                            yield return null;

                            // MSをセット
                            var msPack = CardUtils.SetupCardById(slot.MS, msRef.uid, this.DataModel);
                            // パイロットをセット
                            if (msPack != null)
                            {
                                // When view_state is 2 the status message is cleared and the
                                // condition layout is redone.
                                if (msPack.Item2.view_state == 2)
                                {
                                    slot.MS.StatusMsg = string.Empty;
                                    slot.MS.LayoutCondition();
                                }

                                // リンクステータス
                                bool unavailable = IsUnavailableDelegate(msPack.Item2, UnitPredictList[page].gridTo);
                                slot.MS.SetUnavailable(unavailable);

                                // The pilot card is looked up by ride_puid. If that fails, the
                                // pilot layer is hidden, a texture is loaded from ride_pid and
                                // mid, and CardId is set to -100, a different value from the -1
                                // used for empty slots.
                                var pilotPack = CardUtils.SetupCardById(slot.Pilot, msPack.Item2.ride_puid, this.DataModel);
                                if (pilotPack != null)
                                {
                                    slot.Pilot.Layer = true;		// 表示する(パイロット画像で非表示にした)

                                    if (pilotPack.Item2.view_state == 2)
                                    {
                                        slot.Pilot.StatusMsg = string.Empty;
                                        slot.Pilot.LayoutCondition();
                                    }
                                }
                                else
                                {
                                    slot.Pilot.Layer = false;
                                    CardUtils.LoadPilotTexture(slot.Pilot, msPack.Item2.ride_pid, msPack.Item2.mid);
                                    slot.Pilot.CardId = -100;
                                }
                            }
                        }
                        else
                        {
                            // カードを消しておく
                            slot.MS.CardId = -1;
                            slot.Pilot.CardId = -1;
                        }
                    }
                }

                // ステータス(カスタマイズ可能状態がマスク対象なのでOKで固定しておく)
                var slotStatus = SlotView.Status.OK;

                // A second pass over every slot, after the cards are set, forces the status to OK
                // and locks the slot.
                for (int index = 0; index < deck.SlotCount; ++index)
                {
                    var slot = deck[index];
                    if (slot != null)
                    {
                        slot.SetSlotStatus(slotStatus);
                        slot.Lock(true);
                    }
                }
            }
        }
    }

    /**
     * 表示切り替え
     */
    private void ToggleDispType()
    {
        // Flips between MS and PILOT. Any other mode is left unchanged, and then nothing is
        // refreshed.
        var oldDispMode = this.mDispMode;
        switch (this.mDispMode)
        {
            case SlotView.Mode.MS:
                this.mDispMode = SlotView.Mode.PILOT;
                break;
            case SlotView.Mode.PILOT:
                this.mDispMode = SlotView.Mode.MS;
                break;
            default:
                break;
        }

        // 表示に変化があれば切り替え実施
        if (oldDispMode != this.mDispMode)
        {
            // The container is only null-checked. All unit decks are switched, including pages
            // that are off screen.
            this.SelectSlotMode(m_UnitPager.NowContainer);
            this.UpdateDispTypeText();
        }
    }

    /**
     * ユニット情報表示更新
     */
    private void UpdateUnitPageInfo()
    {
        bool success = false;
        // With zero pages, success stays false and the placeholder branch below runs.
        if (m_UnitPager.MaxPage > 0)
        {
            var unit = this.DataModel.GetUnit( m_UnitPager.NowPage);
            if( unit != null )
            {
                // unit_idx is shown one-based, so unit_idx 0 puts 1 in place of [VALUE_01].
                this.m_TextUnitID.text = Localization.instance.Get("OTHER_UNIT_INDEX")
                                                .Replace("[VALUE_01]", (unit.unit_idx + 1).ToString());
                this.m_TextState.text = CommonDef.GetUnitStatusMessage(unit.view_state, 0 != unit.is_active);
                // The current cost is shown in yellow, and the maximum includes the extra. For
                // example, cost 12, cost_max 20 and extra 5 give "[FFFF00]12[FFFFFF]/[FF7F00]25",
                // with orange marking that an extra applies.
                this.m_TextCost.text = string.Format("[FFFF00]{0}[FFFFFF]/[{1}]{2}", unit.cost, unit.cost_max_extra > 0 ? "FF7F00" : "FFFF00", unit.cost_max + unit.cost_max_extra);
                // These values are stored times 1000, and integer division truncates, so 12345
                // shows as 12.
                this.m_TextTotalSiege.text = string.Format("{0}", unit.unit_siege_m1000 / 1000);
                this.m_TextTotalAgility.text = string.Format("{0}", unit.unit_agility_m1000 / 1000);
                this.m_SprCostUp.gameObject.SetActive(unit.cost_max_extra > 0);
                success = true;
            }

            // ページ切り替え矢印表示
            bool isPrev = m_UnitPager.NowPage > 0;
            // The up indicator is shown on every page after the first.
            m_indicatorU.SetActive(isPrev);
            if (isPrev)
            {
                var unitPrev = this.DataModel.GetUnit(m_UnitPager.NowPage - 1);
                // If the neighbouring unit is null, the previous label keeps its earlier text.
                if (unitPrev != null)
                {
                    m_TextPrevUnit.text = Localization.instance.Get("OTHER_UNIT_INDEX")
                                                .Replace("[VALUE_01]", (unitPrev.unit_idx + 1).ToString());
                }
            }

            // For example, with MaxPage 3 and NowPage 2 there is no next page, so the down
            // indicator is hidden.
            bool isNext = m_UnitPager.NowPage < m_UnitPager.MaxPage - 1;
            m_indicatorD.SetActive(isNext);
            if (isNext)
            {
                var unitNext = this.DataModel.GetUnit(m_UnitPager.NowPage + 1);
                if (unitNext != null)
                {
                    m_TextNextUnit.text = Localization.instance.Get("OTHER_UNIT_INDEX")
                                                .Replace("[VALUE_01]", (unitNext.unit_idx + 1).ToString());
                }
            }

            // ページインジケータを更新
            if (this.mPageIndicators != null && m_UnitPager.NowPage < this.mPageIndicators.Length)
            {
                // Only the current page's checkbox is set. Pages beyond the indicator count are
                // skipped.
                var indicator = this.mPageIndicators[m_UnitPager.NowPage];
                if (indicator != null)
                {
                    indicator.isChecked = true;
                }
            }
        }

        // Reached when there are no pages or the current unit is null. The arrows are hidden even
        // if they were shown above.
        if (!success)
        {
            this.m_TextUnitID.text = string.Empty;
            this.m_TextState.text = string.Empty;
            this.m_TextCost.text = string.Format("[FFFF00]{0}[FFFFFF]/[FFFF00]{1}", "-", "-");
            this.m_TextTotalSiege.text = string.Format("{0}", "-");
            this.m_TextTotalAgility.text = string.Format("{0}", "-");
            this.m_SprCostUp.gameObject.SetActive(false);

            m_indicatorU.SetActive(false);
            m_indicatorD.SetActive(false);
        }

        if (this.PageUpdatedCallback != null)
        {
            // Reports the page index after every info update, including the placeholder case.
            this.PageUpdatedCallback(this.m_UnitPager.NowPage);
        }
    }

    /**
     * 表示切り替えテキスト更新
     */
    private void UpdateDispTypeText()
    {
        switch (this.mDispMode)
        {
            case SlotView.Mode.MS:
                // The label names the mode the button switches to, so MS mode shows the pilot
                // label.
                this.m_TextDispType.text = Localization.instance.Get("OTHER_PILOT");
                break;
            case SlotView.Mode.PILOT:
                this.m_TextDispType.text = Localization.instance.Get("OTHER_MS");
                break;
        }
    }

    /**
     * カードに選択状態を反映する
     */
    private void SelectSlotMode( Transform container)
    {
        // Null is the only check on the container. The mode is then applied to every tracked deck.
        if (container != null)
        {
            for( int iDeck=0; iDeck<mUnitDeckList.Count; ++iDeck )
            {
                for( int iSlot=0; iSlot<mUnitDeckList[iDeck].SlotCount; ++iSlot )
                {
                    mUnitDeckList[iDeck][iSlot].SelectMode(this.mDispMode);
                }
            }
        }
    }

    /**
    * スワイプ検知
    */
    private void OnSwipeScreen(Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
    {
        // A swipe needs velocity above m_threshold and a start point inside the unit area. UP goes
        // to the next page and DOWN to the previous one, with the same guards as the page buttons.
        if( m_threshold < velocity
            && mUnitSwipeArea.Contains(startPos))
        {
            switch (direction)
            {
                case FingerGestures.SwipeDirection.UP:
                    if(m_UnitPager.IsUpdating || m_UnitSupporterPager.IsUpdating)
                    {
                        return;
                    }

                    if (!m_UnitPager.IsMoving)
                    {
                        m_UnitSupporterPager.MoveNextPage(false);
                    }
                    m_UnitPager.MoveNextPage(true);
                    break;
                case FingerGestures.SwipeDirection.DOWN:
                    if (m_UnitPager.IsUpdating || m_UnitSupporterPager.IsUpdating)
                    {
                        return;
                    }

                    if (!m_UnitPager.IsMoving) { 
                        m_UnitSupporterPager.MovePrevPage(false);
                    }
                    m_UnitPager.MovePrevPage(true);
                    break;
                default:
                    break;
            }
        }
    }

    /**
     * カード選択
     */
    private void OnSelectCard(CardView card)
    {
        // Opens the detail view that matches the card's type. Other card types are ignored.
        if (card is MSCardBaseView)
        {
            CardUtils.ShowMSDetail(card.CardId, DataModel, gameObject, null, false);
        }
        else if (card is PilotCardBaseView)
        {
            CardUtils.ShowPilotDetail(card.CardId, this.DataModel, this.gameObject, null);
        }
        else if( card is SupportCardBaseView )
        {
            CardUtils.ShowSupportDetail(card.CardId, DataModel, gameObject, null);
        }
    }

    /**
     * ボタンの表示状態を変更する
     */
    private void SetButtonState()
    {
        // Whether the current prediction can be selected decides whether sortie and reinforce are
        // enabled.
        var unitValid = this.UnitSelectableDelegate(this.UnitPredictList[this.m_UnitPager.NowPage]);
        var sortieValid = this.SortieEnabled && unitValid;
        // During a tutorial, reinforce, cancel and close are all disabled, while sortie depends
        // only on SortieEnabled and selectability.
        var reinforceValid = this.ReinforceEnabled && unitValid && !forTutorial;
        var cancelValid = !forTutorial;
        var closeValid = !forTutorial;
        if (sortieValid)
        {
            foreach ( var evSortie in m_EventListener_BtnSortie )
            {
                SystemFunction.EnableButton(evSortie.gameObject);
            }
        }
        else
        {
            foreach ( var evSortie in m_EventListener_BtnSortie )
            {
                SystemFunction.DisableButton(evSortie.gameObject);
            }
        }
        if (reinforceValid)
        {
            foreach ( var evReinforce in m_EventListener_BtnReinforce )
            {
                SystemFunction.EnableButton(evReinforce.gameObject);
            }
        }
        else
        {
            foreach ( var evReinforce in m_EventListener_BtnReinforce )
            {
                SystemFunction.DisableButton(evReinforce.gameObject);
            }
        }
        if (cancelValid)
        {
            foreach ( var evCancel in m_EventListener_BtnCancel )
            {
                SystemFunction.EnableButton(evCancel.gameObject);
            }
        }
        else
        {
            foreach ( var evCancel in m_EventListener_BtnCancel )
            {
                SystemFunction.DisableButton(evCancel.gameObject);
            }
        }
        if (closeValid)
        {
            SystemFunction.EnableButton(this.m_EventListener_BtnClose.gameObject);
        }
        else
        {
            SystemFunction.DisableButton(this.m_EventListener_BtnClose.gameObject);
        }
        // The window is locked for as long as the tutorial is active.
        this.m_WindowBase.Locked = this.forTutorial;
    }

    /**
     * 編成画面ボタン状態更新
     */
    private void OnRefreshAll()
    {
        // Forwards to UnitRefreshCallback when one is set.
        if (this.UnitRefreshCallback != null)
        {
            this.UnitRefreshCallback();
        }
    }
}
