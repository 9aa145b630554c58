using System;
using UnityEngine;

/// <summary>
/// 部隊編成画面. The card browser (machines, pilots, supporters, one pager each, in aux0), the
/// unit list (aux4) and, once a unit is opened for editing, the unit browser: one page per unit
/// (aux1) with its supporter page beside it (aux3). Cards are dragged from the browser onto the
/// unit's slots and dragged out of the slots back onto the browser. The controller fills the
/// pages and reacts to the events; the view only lays out and reports.
/// </summary>
public class UnitComposeView : CardBrowserView
{
	#region delegate
	public Action<CardView>								onSelectSlot;			// スロットのカード選択.
	public UnitDeckView.DropSlotDelegate				onDropSlot;				// スロットへドロップ.
	public Action<CardView>								onSelectSupporterSlot;	// サポータースロットのカード選択.
	public SupporterDeckView.DropSlotDelegate			onDropSupporterSlot;	// サポータースロットへドロップ.
	public Action<SlotView, CardView>					onRemoveCard;			// スロットから外す.
	public Action<SupporterSlotView, CardView>			onRemoveSupporterCard;	// サポータースロットから外す.
	public Action										onUnitNameSet;			// 部隊名変更.
	public Action<int>									onCostInfo;				// コスト詳細 (unit page).
	public Action										onSortie;				// 出撃.
	public Action										onSortieError;			// 部隊未選択で出撃.
	public Action										onSynthesis;			// 合成へ.
	public Action										onUnitAssign;			// 部隊配置.
	public Action										onBack;					// 戻る.
	public Action<int>									onChecked;				// タブ選択 (0 MS, 1 pilot, 2 supporter).
	public Action<int>									onChangeUnitListDispType;	// 部隊一覧の表示切替.
	public Action<int>									onSlideInUnitBrowser;	// 部隊編集を開いた (unit page).
	public Action<int, int, GameObject>					onUpdateUnitList;		// 部隊一覧の行更新.
	public Action<Vector2, FingerGestures.SwipeDirection, float>	onSwipeScreen;	// 画面スワイプ.

	/// <summary>
	/// Whether the unit of a page may be changed now (the flag asks for the cost check too).
	/// Cards are dragged out of a unit only when it answers true.
	/// </summary>
	public Func<int, bool, bool>						CheckUnitStatus;
	#endregion

	#region SerializeField
	[SerializeField] CardDeckView			msDeckPrefab;
	[SerializeField] CardDeckView			pilotDeckPrefab;
	[SerializeField] CardDeckView			supportDeckPrefab;
	[SerializeField] UnitDeckView			unitDeckPrefab;
	[SerializeField] SupporterDeckView		supporterDeckPrefab;

	[SerializeField] UICheckbox				msTab;
	[SerializeField] UICheckbox				pilotTab;
	[SerializeField] UICheckbox				supportTab;

	[SerializeField] PageView				unitPager;
	[SerializeField] PageView				unitSupporterPager;

	// 部隊編集表示領域.
	[SerializeField] Transform				unitBrowserTL;
	[SerializeField] Transform				unitBrowserBR;
	[SerializeField] Transform				supportBrowserTL;
	[SerializeField] Transform				supportBrowserBR;
	[SerializeField] DragEvent				unitDragController;
	[SerializeField] float					swipeThreshold = 300.0f;

	[SerializeField] GameObject				unitEditRoot;		// 部隊編集時のみ表示.
	[SerializeField] GameObject				unitListRoot;		// 部隊一覧時のみ表示.
	[SerializeField] UILabel				dispUnitName;
	[SerializeField] GameObject				unitNameRoot;
	[SerializeField] UILabel				dispUnitStatus;
	[SerializeField] UILabel				dispCost;
	[SerializeField] UILabel				dispCostMax;
	[SerializeField] GameObject				eventInfoRoot;
	[SerializeField] UILabel				dispEventInfo;
	[SerializeField] UILabel				dispEventLabel;
	[SerializeField] GameObject				eventModeRoot;		// イベント時のボタン.
	[SerializeField] GameObject				normalModeRoot;		// 通常時のボタン.
	[SerializeField] UILabel				dispExtraCost;

	[SerializeField] UIEventListener		unitNameEvent;
	[SerializeField] UIEventListener		costInfoEvent;
	[SerializeField] UIEventListener		sortieEvent;
	[SerializeField] UIEventListener		synthesisEvent;
	[SerializeField] UIEventListener		unitAssignEvent;
	[SerializeField] UIEventListener		backEvent;
	[SerializeField] UIEventListener		dispTypeEvent;		// 部隊一覧の表示切替.
	#endregion

	/// <summary>
	/// 部隊配置の通信.
	/// </summary>
	public UnitAssignCommData unitAssignComm;

	//ページャ.
	Pager				msPager;
	Pager				pilotPager;
	Pager				supportPager;

	// カードデッキ.
	ObjectPool<CardDeckView> msDeckPool;
	ObjectPool<CardDeckView> pilotDeckPool;
	ObjectPool<CardDeckView> supportDeckPool;

	AuxRoot2d			auxCard;			// カード一覧.
	AuxRoot2d			auxUnit;			// 部隊.
	AuxRoot2d			auxSupporter;		// サポーター.
	AuxRoot2d			auxUnitList;		// 部隊一覧.
	GameObject			unitContainer;
	GameObject			supporterContainer;
	GameObject			bonusEffect;
	Camera				unitAuxCam;
	Rect				unitSwipeArea;
	NGUIScrollCamera	unitList;
	int					unitListDispType;
	bool				isUnitEdit;

	#region property
	public UICheckbox MSTab			{ get { return this.msTab; } }		//機体.
	public UICheckbox PilotTab		{ get { return this.pilotTab; } }	//パイロット.
	public UICheckbox SupportTab	{ get { return this.supportTab; } }	//サポート.

	public Pager MSPager			{ get { return this.msPager; } }
	public Pager PilotPager			{ get { return this.pilotPager; } }
	public Pager SupportPager		{ get { return this.supportPager; } }

	public PageView UnitPager			{ get { return this.unitPager; } }
	public PageView UnitSupporterPager	{ get { return this.unitSupporterPager; } }

	public CardDeckView MSDeckPrefab		{ get { return this.msDeckPrefab; } }
	public CardDeckView PilotDeckPrefab		{ get { return this.pilotDeckPrefab; } }
	public CardDeckView SupportDeckPrefab	{ get { return this.supportDeckPrefab; } }

	public NGUIScrollCamera UnitList	{ get { return this.unitList; } }

	public Camera UnitCam			{ get { return this.unitAuxCam; } }

	/// <summary>
	/// 部隊一覧の表示種別 (0 machines, 1 pilots). A change is reported to onChangeUnitListDispType.
	/// </summary>
	public int UnitListDispType
	{
		get { return this.unitListDispType; }
		set
		{
			if (this.unitListDispType == value) {
				return;
			}
			this.unitListDispType = value;
			if (this.onChangeUnitListDispType != null) {
				this.onChangeUnitListDispType(value);
			}
		}
	}

	public string UnitName
	{
		get { return this.dispUnitName.text; }
		set { this.dispUnitName.text = value; }
	}

	public bool ShowUnitName
	{
		set { this.unitNameRoot.SetActive(value); }
	}

	public bool ShowEventInfo
	{
		set { this.eventInfoRoot.SetActive(value); }
	}

	public string EventInfo
	{
		set { this.dispEventInfo.text = value; }
	}

	public string EventLabel
	{
		set { this.dispEventLabel.text = value; }
	}

	/// <summary>
	/// イベント出撃の画面か: the sortie button replaces the synthesis and assignment buttons.
	/// </summary>
	public bool IsEventMode
	{
		set
		{
			this.eventModeRoot.SetActive(value);
			this.normalModeRoot.SetActive(!value);
		}
	}

	/// <summary>
	/// Hides the whole screen, aux roots included, while another screen is over it.
	/// </summary>
	public bool Activate
	{
		set
		{
			this.gameObject.SetActive(value);
			foreach (AuxRoot2d aux in new AuxRoot2d[] { auxCard, auxUnit, auxSupporter, auxUnitList }) {
				if (aux != null) {
					aux.gameObject.SetActive(value);
				}
			}
		}
	}
	#endregion

	#region MonoBehaviour function
	void Awake()
	{
		var tr = this.transform;
		// Every pooled deck gets slots that also work with the scroll panel and the same click
		// handler.
		Action<CardDeckView> _onInitPage = (deck) =>
		{
			deck.CreateSlot((cardView) => cardView.gameObject.AddComponent<UIDragPanelContents>());	// スクロールカードと併用.
			deck.onClickCard = OnSelectCard;
		};
		this.msDeckPool			= new ObjectPool<CardDeckView>(this.msDeckPrefab,		tr, _onInitPage, false);
		this.pilotDeckPool		= new ObjectPool<CardDeckView>(this.pilotDeckPrefab,	tr, _onInitPage, false);
		this.supportDeckPool	= new ObjectPool<CardDeckView>(this.supportDeckPrefab,	tr, _onInitPage, false);

		if (this.unitAssignComm == null) {
			this.unitAssignComm = this.gameObject.AddComponent<UnitAssignCommData>();
		}
	}

	void OnDestroy()
	{
		this.msDeckPool.Dispose();		this.msDeckPool		= null;
		this.pilotDeckPool.Dispose();	this.pilotDeckPool	= null;
		this.supportDeckPool.Dispose();	this.supportDeckPool= null;
		if (this.unitContainer != null) {
			Destroy(this.unitContainer);
			Destroy(this.supporterContainer);
		}
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		FingerGestures.OnSwipe += DispatchSwipe;
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		FingerGestures.OnSwipe -= DispatchSwipe;
	}
	#endregion

	#region Setup
	/// <summary>
	/// セットアップ. aux0 holds the card pagers, aux1 the unit pages, aux3 the supporter pages and
	/// aux4 the unit list; aux2 (the arrows) may be null, as may the arrows and the bonus effect.
	/// </summary>
	public void Setup(AuxRoot2d aux0, AuxRoot2d aux1, AuxRoot2d aux2, AuxRoot2d aux3, AuxRoot2d aux4, DragDropView dragView,
		GameObject indicatorCardT = null, GameObject indicatorCardB = null, GameObject indicatorUnitT = null, GameObject indicatorUnitB = null,
		GameObject bonusEffect = null)
	{
		base.Setup(aux0, dragView);

		this.auxCard		= aux0;
		this.auxUnit		= aux1;
		this.auxSupporter	= aux3;
		this.auxUnitList	= aux4;
		this.bonusEffect	= bonusEffect;
		if (this.bonusEffect != null) {
			this.bonusEffect.SetActive(false);
		}

		// カードページャ. Pagers are matched by scroll object name, as on the synthesis screen.
		Action<int, Transform> _init = (page, container) => {
			UpdateCardPageInfo();
		};
		foreach (NGUIScrollPanel scroll in aux0.container.GetComponentsInChildren<NGUIScrollPanel>()) {
			if (scroll.name.Equals("ms_root")) {
				this.msPager = new Pager(scroll);
				this.msPager.onSetupPage	= (page, container) => this.msDeckPool.Get(container);
				this.msPager.onRestart		= () => this.msDeckPool.BackAll();
				this.msPager.onChangeCenter	= _init;
			} else if (scroll.name.Equals("pilot_root")) {
				this.pilotPager = new Pager(scroll);
				this.pilotPager.onSetupPage		= (page, container) => this.pilotDeckPool.Get(container);
				this.pilotPager.onRestart		= () => this.pilotDeckPool.BackAll();
				this.pilotPager.onChangeCenter	= _init;
			} else if (scroll.name.Equals("support_root")) {
				this.supportPager = new Pager(scroll);
				this.supportPager.onSetupPage		= (page, container) => this.supportDeckPool.Get(container);
				this.supportPager.onRestart			= () => this.supportDeckPool.BackAll();
				this.supportPager.onChangeCenter	= _init;
			}
			if (indicatorCardT != null) {
				scroll.ScrollFirstSignObject = indicatorCardT;
			}
			if (indicatorCardB != null) {
				scroll.ScrollLastSignObject = indicatorCardB;
			}
		}

		// 部隊ページ.
		aux1.viewport.topLeft = this.unitBrowserTL;
		aux1.viewport.bottomRight = this.unitBrowserBR;
		aux3.viewport.topLeft = this.supportBrowserTL;
		aux3.viewport.bottomRight = this.supportBrowserBR;
		this.unitAuxCam = aux1.viewport.camera;
		this.unitSwipeArea = CalcSwipeArea(aux1.anchor.uiCamera, this.unitBrowserTL, this.unitBrowserBR);
		this.unitContainer = ObjectUtils.Instantiate(aux1.container, "_unit_browser");
		this.supporterContainer = ObjectUtils.Instantiate(aux3.container, "_support_browser");
		this.unitPager.Setup(this.unitContainer.transform);
		this.unitSupporterPager.Setup(this.supporterContainer.transform);
		this.unitPager.onSetupPage = SetupUnitPage;
		this.unitSupporterPager.onSetupPage = SetupSupporterPage;

		// 部隊一覧.
		this.unitList = aux4.GetComponentInChildren<NGUIScrollCamera>();
		this.unitList.ScrollFirstSignObject = indicatorUnitT;
		this.unitList.ScrollLastSignObject = indicatorUnitB;
		this.unitList.ReplaceDelegate = (src, dst, go) => {
			if (this.onUpdateUnitList != null) {
				this.onUpdateUnitList(src, dst, go);
			}
		};

		// スロットからのドラッグ (removing a card).
		this.unitDragController.DragCamera = this.unitAuxCam;
		this.unitDragController.DragArea = this.unitSwipeArea;
		this.unitDragController.onDragStart = OnDragSlotStart;
		this.unitDragController.onTouchEnd = OnDragSlotEnd;

		// タブ.
		SetupTab(this.msTab, 0, () => this.msPager);
		SetupTab(this.pilotTab, 1, () => this.pilotPager);
		SetupTab(this.supportTab, 2, () => this.supportPager);
		if (this.msTab.isChecked) {
			SetCurrentPager(this.msPager);
		} else if (this.pilotTab.isChecked) {
			SetCurrentPager(this.pilotPager);
		} else if (this.supportTab.isChecked) {
			SetCurrentPager(this.supportPager);
		}

		// ボタン.
		this.unitNameEvent.onClick = (go) => { if (this.onUnitNameSet != null) this.onUnitNameSet(); };
		this.costInfoEvent.onClick = (go) => { if (this.onCostInfo != null) this.onCostInfo(this.unitPager.NowPage); };
		this.synthesisEvent.onClick = (go) => { if (this.onSynthesis != null) this.onSynthesis(); };
		this.unitAssignEvent.onClick = (go) => { if (this.onUnitAssign != null) this.onUnitAssign(); };
		this.backEvent.onClick = (go) => { if (this.onBack != null) this.onBack(); };
		// A sortie needs a unit opened for editing; from the list it only reports the error.
		this.sortieEvent.onClick = (go) => {
			if (this.isUnitEdit) {
				if (this.onSortie != null) this.onSortie();
			} else {
				if (this.onSortieError != null) this.onSortieError();
			}
		};
		this.dispTypeEvent.onClick = (go) => {
			this.UnitListDispType = (this.unitListDispType == 0) ? 1 : 0;
		};

		this.onSwipeScreen += OnSwipeScreen;

		SlideOutUnitBrowser(0);
	}

	private void SetupTab(UICheckbox tab, int type, Func<Pager> getPager)
	{
		tab.onStateChange = (state) => {
			if (!state) {
				return;
			}
			Pager pager = getPager();
			SetCurrentPager(pager);
			// A pager is filled the first time its tab is shown.
			if (pager.NowPage < 0 && this.onInitPager != null) {
				this.onInitPager(pager);
			}
			if (this.onChecked != null) {
				this.onChecked(type);
			}
		};
	}
	#endregion

	#region 部隊
	/// <summary>
	/// 部隊編集を開く: the unit and supporter pages replace the unit list, on the unit's page.
	/// </summary>
	public void SlideInUnitBrowser(int idx)
	{
		this.isUnitEdit = true;
		this.unitList.gameObject.SetActive(false);
		this.unitListRoot.SetActive(false);
		this.unitEditRoot.SetActive(true);
		ShowUnitContainer(true);
		ShowSupporterContainer(true);
		if (this.onSlideInUnitBrowser != null) {
			this.onSlideInUnitBrowser(idx);
		}
	}

	/// <summary>
	/// 部隊一覧へ戻る (the controller reloads the list on the unit that was open).
	/// </summary>
	public void SlideOutUnitBrowser(int idx)
	{
		this.isUnitEdit = false;
		ShowUnitContainer(false);
		ShowSupporterContainer(false);
		this.unitEditRoot.SetActive(false);
		this.unitListRoot.SetActive(true);
		this.unitList.gameObject.SetActive(true);
	}

	public void ShowUnitContainer(bool tf)
	{
		this.unitContainer.SetActive(tf);
	}

	public void ShowSupporterContainer(bool tf)
	{
		this.supporterContainer.SetActive(tf);
	}

	public void ShowCardContainer(bool tf)
	{
		this.auxCard.container.gameObject.SetActive(tf);
	}

	/// <summary>
	/// All the card and unit pages at once (the unit pages only while a unit is open).
	/// </summary>
	public void ShowContainer(bool tf)
	{
		ShowCardContainer(tf);
		ShowUnitContainer(tf && this.isUnitEdit);
		ShowSupporterContainer(tf && this.isUnitEdit);
	}

	public void UpdateUnitStatus(string status)
	{
		this.dispUnitStatus.text = status;
	}

	/// <summary>
	/// コスト表示: the unit's cost against its limit with the extra and support bonuses added.
	/// </summary>
	public void UpdateUnitCostInfo(int cost, int costMax, int extraCost, int supportCost)
	{
		int max = costMax + extraCost + supportCost;
		this.dispCost.text = cost.ToString();
		this.dispCostMax.text = max.ToString();
		// Over the limit the cost shows red.
		this.dispCost.color = (cost > max) ? Color.red : Color.white;
	}

	/// <summary>
	/// 編成ボーナスの演出 while a machine is dragged: nothing when there is no bonus.
	/// </summary>
	public void ShowExtraCostBonusEffect(int extraCost)
	{
		if (this.bonusEffect == null) {
			return;
		}
		this.bonusEffect.SetActive(extraCost > 0);
		if (this.dispExtraCost != null) {
			this.dispExtraCost.text = "+" + extraCost;
		}
	}

	public void HideExtraCostBonusEffect()
	{
		if (this.bonusEffect != null) {
			this.bonusEffect.SetActive(false);
		}
	}

	private void SetupUnitPage(int page, Transform container)
	{
		var deck = ObjectUtils.Instantiate(this.unitDeckPrefab, container);
		if (deck != null) {
			deck.CreateSlot();
			deck.onClickCard = OnSelectSlotCard;
			deck.onDropSlot = OnDropSlotCard;
		}
	}

	private void SetupSupporterPage(int page, Transform container)
	{
		var deck = ObjectUtils.Instantiate(this.supporterDeckPrefab, container);
		if (deck != null) {
			deck.Create();
			deck.onClickCard = OnSelectSupporterSlotCard;
			deck.onDropCard = OnDropSupporterSlotCard;
		}
	}

	private void OnSelectSlotCard(CardView card)
	{
		// As for the browser cards, no selection during a drag or while the pages move.
		if (this.onSelectSlot == null || this.dragView.IsDragging || this.unitPager.IsMoving) {
			return;
		}
		this.onSelectSlot(card);
	}

	private void OnSelectSupporterSlotCard(CardView card)
	{
		if (this.onSelectSupporterSlot == null || this.dragView.IsDragging || this.unitPager.IsMoving) {
			return;
		}
		this.onSelectSupporterSlot(card);
	}

	private void OnDropSlotCard(SlotView slot, CardView slotCard, CardView droppedCard)
	{
		if (this.onDropSlot != null && this.dragView.DecideDrop(droppedCard.gameObject, slotCard.gameObject)) {
			this.onDropSlot(slot, slotCard, droppedCard);
		}
	}

	private void OnDropSupporterSlotCard(CardView card, CardView droppedCard)
	{
		if (this.onDropSupporterSlot != null && this.dragView.DecideDrop(droppedCard.gameObject, card.gameObject)) {
			this.onDropSupporterSlot(card, droppedCard);
		}
	}

	// スロットのカードをドラッグ開始. Dropping it back on the card browser takes it out of the unit.
	private void OnDragSlotStart(GameObject go)
	{
		if (this.dragView.IsDragging || go == null || !this.isEnableDrag || !this.isUnitEdit) {
			return;
		}
		var cv = go.GetComponent<CardView>();
		if (cv == null || cv.IsHide || cv.CardId < 0) {
			return;
		}
		if (this.CheckUnitStatus != null && !this.CheckUnitStatus(this.unitPager.NowPage, false)) {
			return;
		}
		SlotView slot = NGUITools.FindInParents<SlotView>(go);
		SupporterSlotView supporterSlot = NGUITools.FindInParents<SupporterSlotView>(go);
		if (slot == null && supporterSlot == null) {
			return;
		}
		if (OnDragCard(cv, this.unitAuxCam, (targetObj) => { cv.SetSelectable(true); })) {
			cv.SetSelectable(false);
		}

		// リリース時に外す.
		this.dragView.onRelease = (proxyTrans) => {
			this.dragView.onRelease = null;
			if (!this.cardDragArea.Contains(this.dragView.LayerCam.WorldToScreenPoint(proxyTrans.position))) return;
			if (!this.dragView.DecideDrop(go, null)) return;
			if (slot != null) {
				if (this.onRemoveCard != null) this.onRemoveCard(slot, cv);
			} else {
				if (this.onRemoveSupporterCard != null) this.onRemoveSupporterCard(supporterSlot, cv);
			}
		};
	}

	private void OnDragSlotEnd(GameObject go)
	{
		if (go == null) return;
		var cv = go.GetComponent<CardView>();
		if (cv == null) return;
		cv.Released();
	}
	#endregion

	#region スワイプ
	private void DispatchSwipe(Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
	{
		// Swipes are dropped while a modal dialog is open, so the pages cannot move behind it.
		if (this.onSwipeScreen == null || ModalDialog.IsOpened) {
			return;
		}
		this.onSwipeScreen(startPos, direction, velocity);
	}

	/// <summary>
	/// A fast swipe over the open unit pages goes to the next (up) or previous (down) unit; the
	/// supporter pages follow.
	/// </summary>
	private void OnSwipeScreen(Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
	{
		if (!this.isUnitEdit || this.swipeThreshold >= velocity || !this.unitSwipeArea.Contains(startPos)) {
			return;
		}
		if (this.dragView.IsDragging || this.unitPager.IsUpdating || this.unitSupporterPager.IsUpdating) {
			return;
		}
		switch (direction) {
		case FingerGestures.SwipeDirection.UP:
			if (!this.unitPager.IsMoving) {
				this.unitSupporterPager.MoveNextPage(false);
			}
			this.unitPager.MoveNextPage(true);
			break;
		case FingerGestures.SwipeDirection.DOWN:
			if (!this.unitPager.IsMoving) {
				this.unitSupporterPager.MovePrevPage(false);
			}
			this.unitPager.MovePrevPage(true);
			break;
		}
	}
	#endregion
}
