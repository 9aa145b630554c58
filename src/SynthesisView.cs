/*
 * Presents the card synthesis screen: three paged card lists (MS, pilot, support) above a drop
 * area. Once a base card is chosen, that area becomes a skill-inherit view or a skill-acquire
 * view. Awake builds object pools for deck pages and for base and add card views. Setup binds
 * pagers to scroll panels by name and routes taps, tab changes, drops and drags to public
 * delegates. A controller fills those delegates and calls the SetupEnhance*, SetupAcquire*,
 * Remove* and Activate*Page methods, which take card views from the pools and return them.
 * ClearBase resets the lower area.
 */
using UnityEngine;

public class SynthesisView : CardBrowserView
{
	public delegate void ClearCardDelegate( CardView card );
	/// <summary>
	/// Raised when a dragged card proxy is released back over the card list area and the drop is
	/// accepted; see OnDragStart.
	/// </summary>
	public ClearCardDelegate	onClearCard;
	
	public delegate void DropBaseDelegate( CardView droppedCard );
	
	/// <summary>
	/// onDropBase is raised for a card dropped on the base area, and onDropAdd for a card dropped
	/// on an add slot of the inherit or acquire view. Both are raised only for visible cards with a
	/// valid id.
	/// </summary>
	public DropBaseDelegate		onDropBase;
	public DropBaseDelegate		onDropAdd;
	/// <summary>
	/// Fired by taps on pooled base and add card views. Suppressed while dragging or while the
	/// current pager is moving.
	/// </summary>
	public SelectCardDelegate	onSelectBaseCard;
	public SelectCardDelegate	onSelectAddCard;

	public System.Action		onUnitCompose;		// 機体作成.
	public System.Action		onActivatePage;		// ページ領域有効.
	public System.Action		onPresent;			// プレゼントカード.
	public System.Action		onTapMs;		// ｺﾝﾊﾟｲﾙﾀﾌﾞ: タブ選択(機体). 
	public System.Action		onTapPilot;		// ｺﾝﾊﾟｲﾙﾀﾌﾞ: タブ選択(パイロット). 
	public System.Action		onTabSupport;	// ｺﾝﾊﾟｲﾙﾀﾌﾞ: タブ選択(サポート). 
	public System.Action		onTapEnhance;	// ｺﾝﾊﾟｲﾙﾀﾌﾞ: タブ選択(スキル継承). 
	public System.Action		onTapAcquire;	// ｺﾝﾊﾟｲﾙﾀﾌﾞ: タブ選択(スキル取得). 

	[SerializeField] GameObject				baseView;
	[SerializeField] UILabel				dispCaption;
	[SerializeField] SkillEnhanceView		enhanceView;
	[SerializeField] SkillAcquireView		acquireView;
	
	[SerializeField] CardDeckView			msDeckPrefab;
	[SerializeField] CardDeckView			pilotDeckPrefab;
	[SerializeField] CardDeckView			supportDeckPrefab;
	
	[SerializeField] UIEventListener		unitEvent;
	[SerializeField] UICheckbox				msTab;
	[SerializeField] UICheckbox				pilotTab;
	[SerializeField] UICheckbox				supportTab;
	
	[SerializeField] UICheckbox				enhance;
	[SerializeField] UICheckbox				acquire;
	
	[SerializeField] DragEvent				synthesisDragController;
	
	[SerializeField] GameObject				msAccent;
	[SerializeField] GameObject				plAccent;
	[SerializeField] GameObject				spAccent;
	
	[SerializeField] UIEventListener		presentEvent;
	[SerializeField] UILabel				labelPresent;
	[SerializeField] UILabel				labelBack;
	[SerializeField] UISprite				effectPresent;
	[SerializeField] UILabel				labelPresentMsg;
	
	//ページャ.
	Pager				msPager;
	Pager				pilotPager;
	Pager				supportPager;
	
	/// <summary>
	/// Container of the scroll pages, stored by Setup so ShowContainer can hide the whole list;
	/// null until Setup runs.
	/// </summary>
	GameObject			rootContainer;
	
	// カードデッキ.
	ObjectPool<CardDeckView> msDeckPool;
	ObjectPool<CardDeckView> pilotDeckPool;
	ObjectPool<CardDeckView> supportDeckPool;

	//Base用CardViewプール.
	ObjectPool<MSSkillCardView>		msBasePool;
	/// <summary>
	/// Base and add views come from separate pools built from the card prefab each deck uses, so
	/// one role's views can be returned without touching the other.
	/// </summary>
	ObjectPool<PilotSkillCardView>	plBasePool;
	ObjectPool<SupportSkillCardView>spBasePool;
	
	//Add用CardViewプール.
	ObjectPool<MSSkillCardView>		msAddPool;
	ObjectPool<PilotSkillCardView>	plAddPool;
	ObjectPool<SupportSkillCardView>spAddPool;
	

	//タブをタップできるかどうか. 
	public bool TabEnable {
		// Switches the colliders of the three list tabs and both mode toggles, so taps are ignored
		// while false; Setup starts it at false.
		set {
			msTab     .GetComponent<BoxCollider>().enabled = value;	//機体. 
			pilotTab  .GetComponent<BoxCollider>().enabled = value;	//パイロット. 
			supportTab.GetComponent<BoxCollider>().enabled = value;	//サポート. 
			
			enhance	  .GetComponent<BoxCollider>().enabled = value;	//スキル継承. 
			acquire	  .GetComponent<BoxCollider>().enabled = value;	//スキル取得. 
		}
	}
	
	public UICheckbox MSTab	 	{ get {return this.msTab    ;} }	//機体.
	public UICheckbox PLTab  	{ get {return this.pilotTab ;} }	//パイロット.
	public UICheckbox SPTab  	{ get {return this.supportTab ;} }	//サポート.
	public UICheckbox Enhance 	{ get {return this.enhance   ;} }	//スキル継承.
	public UICheckbox Acquire 	{ get {return this.acquire   ;} }	//スキル取得.
	
	public NGUIWidgetSwitch SwitchEnhance 	{ get {return this.enhance .GetComponent<NGUIWidgetSwitch>();} }	//スキル継承.
	public NGUIWidgetSwitch SwitchAcquire 	{ get {return this.acquire .GetComponent<NGUIWidgetSwitch>();} }	//スキル取得.
	public Pager MSPager		{ get {return this.msPager;} }
	public Pager PilotPager		{ get {return this.pilotPager;} }
	public Pager SupportPager 	{ get {return this.supportPager;} }
	
	public SkillEnhanceView 	EnhanceView		{ get {return this.enhanceView;} }	//継承.
	public SkillAcquireView 	AcquireView		{ get {return this.acquireView;} }	//取得.
	
	public CardDeckView MSDeckPrefab		{ get { return this.msDeckPrefab;} }
	public CardDeckView PilotDeckPrefab		{ get { return this.pilotDeckPrefab;} }
	public CardDeckView SupportDeckPrefab	{ get { return this.supportDeckPrefab;} }
	

	//上スキルADD選択状態切替.
	public bool IsEnhanceAddEvent {
		get { return enhanceView.IsAddEvent; }
		set { enhanceView.IsAddEvent = value; }
	}

	//下スキルADD選択状態切替.
	public bool IsAcquireAddEvent {
		get { return acquireView.IsAddEvent; }
		set { acquireView.IsAddEvent = value; }
	}
	
	//下段切替.
	public bool IsBaseCard 
	{
		// True shows the present button with its present label and hides the back label. False
		// hides the button and resets the count caption. Both reset the present effect to fully
		// transparent.
		set {
			if( value )
			{
				// ベースカードのみ.
				presentEvent.gameObject.SetActive( true  );
				labelPresent.gameObject.SetActive( true  );
				labelBack   .gameObject.SetActive( false );
				effectPresent.alpha					= 0;
			}
			else
			{
				// 素材あり.
				presentEvent.gameObject.SetActive( false );
				effectPresent.alpha					= 0;
				this.CountMsg = Localization.Localize("COUNT_POSSESSIONS");		// 所持数
			}
		}
	}
	//ベースカードがプレゼントカード判定.
	public bool IsPresent
	{
		// True only while the present button is shown and the back label has replaced the present
		// label; the setter switches that pair.
		get { return (presentEvent.gameObject.activeSelf && labelBack.gameObject.activeSelf); }
		set
		{
			labelPresent.gameObject.SetActive( value == false );
			labelBack   .gameObject.SetActive( value );
		}
	}
	
	// カード数.
	public string CountMsg
	{
		set { this.labelPresentMsg.text = value; }
	}
	
	
	#region MonoBehaviour function
	void Awake()
	{
		//CardView管理系
		var tr = this.transform;
		// Each deck page created by a pool gets slot card views that also carry
		// UIDragPanelContents, so they scroll with the panel, and its clicks go to the inherited
		// OnSelectCard.
		System.Action<CardDeckView> _onInitPage = (deck) =>
		{
			deck.CreateSlot( (cardView) => cardView.gameObject.AddComponent<UIDragPanelContents>() );	// スクロールカードと併用.
			deck.onClickCard = OnSelectCard;
		};
		this.msDeckPool			= 
			new ObjectPool<CardDeckView>( this.msDeckPrefab,		tr, _onInitPage, false );
		this.pilotDeckPool		= 
			new ObjectPool<CardDeckView>( this.pilotDeckPrefab,		tr, _onInitPage, false );
		this.supportDeckPool	= 
			new ObjectPool<CardDeckView>( this.supportDeckPrefab,	tr, _onInitPage, false );
		
		// Base and add card handlers differ only in routing a click to OnSelectBaseCard or
		// OnSelectAddCard, and they act only when the sender has a CardView.
		System.Action<GameObject> _onInitBaseCard = (go) =>
		{
			UIEventListener.Get(go).onClick = (sender) => {
				var view = sender.GetComponent<CardView>();
				if( view != null )
					OnSelectBaseCard( view );
			};
		};
		//Base用CardViewプール(機体.)
		this.msBasePool		=
			new ObjectPool<MSSkillCardView>( this.msDeckPrefab.Prefab as MSSkillCardView, tr, (card) => _onInitBaseCard.Invoke(card.gameObject), false);
		//Base用CardViewプール(パイロット.)
		this.plBasePool = 
			new ObjectPool<PilotSkillCardView>( this.pilotDeckPrefab.Prefab as PilotSkillCardView, tr, (card) => _onInitBaseCard.Invoke(card.gameObject), false);
		//Base用CardViewプール(サポート.)
		this.spBasePool = 
			new ObjectPool<SupportSkillCardView>( this.supportDeckPrefab.Prefab as SupportSkillCardView, tr, (card) => _onInitBaseCard.Invoke(card.gameObject), false);
		
		System.Action<GameObject> _onInitAddCard = (go) =>
		{
			UIEventListener.Get(go).onClick = (sender) => {
				var view = sender.GetComponent<CardView>();
				if( view != null )
					OnSelectAddCard( view );
			};
		};
		//Add用CardViewプール(機体.)
		this.msAddPool		=
			new ObjectPool<MSSkillCardView>( this.msDeckPrefab.Prefab as MSSkillCardView, tr, (card) => _onInitAddCard.Invoke(card.gameObject), false);
		//Add用CardViewプール(パイロット.)
		this.plAddPool = 
			new ObjectPool<PilotSkillCardView>( this.pilotDeckPrefab.Prefab as PilotSkillCardView, tr, (card) => _onInitAddCard.Invoke(card.gameObject), false);
		//Add用CardViewプール(サポート.)
		this.spAddPool = 
			new ObjectPool<SupportSkillCardView>( this.supportDeckPrefab.Prefab as SupportSkillCardView, tr, (card) => _onInitAddCard.Invoke(card.gameObject), false);
	}
	/// <summary>
	/// Disposes all nine pools created in Awake and drops the references.
	/// </summary>
	void OnDestroy()
	{
		this.msDeckPool.Dispose();		this.msDeckPool		= null;
		this.pilotDeckPool.Dispose();	this.pilotDeckPool	= null;
		this.supportDeckPool.Dispose();	this.supportDeckPool= null;
		
		this.msBasePool.Dispose();		this.msBasePool = null;
		this.plBasePool.Dispose();		this.plBasePool = null;
		this.spBasePool.Dispose();		this.spBasePool = null;
		
		this.msAddPool.Dispose();		this.msAddPool	= null;
		this.plAddPool.Dispose();		this.plAddPool	= null;
		this.spAddPool.Dispose();		this.spAddPool	= null;
	}
	protected override void OnEnable()
	{
		base.OnEnable();
	}
	protected override void OnDisable()
	{
		base.OnDisable();
	}
	#endregion
	
	
	#region Setup
	/// <summary>
	/// セットアップ:カードブラウザ.
	/// </summary>
	public void Setup( AuxRoot2d aux0, DragDropView dragView, GameObject indicatorL=null, GameObject indicatorR=null )
	{
		base.Setup( aux0, dragView );
		
		// Tabs stay untappable until something sets TabEnable to true.
		this.TabEnable = false;
		
		// Shared by all three pagers: when a page becomes centered, the page info is refreshed and
		// onActivatePage fires.
		System.Action<int,Transform> _init =
			(page,container) => {
				UpdateCardPageInfo();
				if( this.onActivatePage != null )
					this.onActivatePage.Invoke();
			};
		
		// Pagers are bound by the scroll panel names ms_root, pilot_root and support_root; a panel
		// that is not found leaves its pager null, and each Activate*Page method needs its pager.
		foreach(NGUIScrollPanel scroll in aux0.container.GetComponentsInChildren<NGUIScrollPanel>())
		{
			// 機体ページ.
			if( scroll.name.Equals("ms_root") )
			{
				this.msPager		= new Pager( scroll );
				this.msPager.onSetupPage	= this.SetupMSPage;
				// A restart returns every deck page to its pool so pages can be rebuilt through
				// onSetupPage.
				this.msPager.onRestart		= () => this.msDeckPool.BackAll();
				this.msPager.onChangeCenter	= _init;
			}
			// パイロットページ.
			else if( scroll.name.Equals("pilot_root") )
			{
				this.pilotPager		= new Pager( scroll );
				this.pilotPager.onSetupPage		= this.SetupPilotPage;
				this.pilotPager.onRestart		= () => this.pilotDeckPool.BackAll();
				this.pilotPager.onChangeCenter	= _init;
			}
			// サポートページ.
			else if( scroll.name.Equals("support_root") )
			{
				this.supportPager		= new Pager( scroll );
				this.supportPager.onSetupPage		= this.SetupSupportPage;
				this.supportPager.onRestart			= () => this.supportDeckPool.BackAll();
				this.supportPager.onChangeCenter	= _init;
			}
			
			// インデックス.
			if(indicatorL != null)
			{
				scroll.ScrollFirstSignObject = indicatorL;
			}
			if(indicatorR != null)
			{
				scroll.ScrollLastSignObject = indicatorR;
			}
		}
		
		this.rootContainer	= aux0.container.gameObject;
		{
			//下.
			UIEventListener.Get(this.baseView).onDrop	= OnDropBase;

			// Unit compose and present taps only forward to their delegates when one is assigned.
			this.unitEvent.onClick	= (go) => {
				if(this.onUnitCompose != null)
				{
					this.onUnitCompose.Invoke();
				}
			};
			this.presentEvent.onClick	= (go) => {
				if(this.onPresent != null)
				{
					this.onPresent.Invoke();
				}
			};
			if(this.msTab != null)
			{
				// Tab handlers fire only on the change to checked, so unchecking a tab raises
				// nothing.
				this.msTab.onStateChange = (state)=>{
					if(state && onTapMs != null)
						onTapMs();
				};
			}
			if(this.pilotTab != null)
			{
				this.pilotTab.onStateChange = (state)=>{
					if(state && onTapPilot != null)
						onTapPilot();
				};
			}
			if(this.supportTab != null)
			{
				this.supportTab.onStateChange = (state)=>{
					if(state && onTabSupport != null)
						onTabSupport();
				};
			}
			if(this.enhance != null)
			{
				this.enhance.onStateChange = (state)=>{
					if(state && onTapEnhance != null)
						onTapEnhance();
				};
			}
			if(this.acquire != null)
			{
				this.acquire.onStateChange = (state)=>{
					if(state && onTapAcquire != null)
						onTapAcquire();
				};
			}
			//ADDドロップ.
			this.enhanceView.onDropAdd = OnDropAdd;
			this.acquireView.onDropAdd = OnDropAdd;
			//ドラッグ制御.
			this.synthesisDragController.DragCamera	= this.layerCam;
			this.synthesisDragController.onDragStart= OnDragStart;
			this.synthesisDragController.onTouchEnd	= OnDragEnd;
		}
		//所持数を言語変更.
		this.CountMsg = Localization.Localize("COUNT_POSSESSIONS");
	}
	#endregion
	
	#region Base
	/// <summary>
	/// クリア.
	/// </summary>
	public void ClearBase( string caption )
	{
		// Returns the lower area to its empty state: base drop area shown, accents stopped, every
		// base and add view back in its pool, and both mode views emptied and hidden.
		this.baseView.SetActive( true );
		SetCaption( caption );
		this.HideAccentTab();
		this.msBasePool.BackAll();
		this.plBasePool.BackAll();
		this.spBasePool.BackAll();
		this.msAddPool.BackAll();
		this.plAddPool.BackAll();
		this.spAddPool.BackAll();
		this.enhanceView .RemoveAddAll();
		this.acquireView .RemoveAdd();
		this.enhanceView .gameObject.SetActive( false );
		this.acquireView .gameObject.SetActive( false );
	}
	
	public void SetCaption( string caption )
	{
		this.dispCaption.text = caption;
	}
	#endregion
	
	#region スキル継承
	//MS 強化ベース
	public MSSkillCardView SetupEnhanceMS(string name, string addSkillExp)
	{
		// An MS card already set as the inherit base is reused; if the base is of another type or
		// missing, a fresh view comes from the MS base pool.
		MSSkillCardView view = this.enhanceView.BaseCard as MSSkillCardView;
		if( view == null )
		{view = this.msBasePool.Get();}
		
		// The final flag passed to the inherit view is true only in this MS case.
		this.enhanceView.Setup( view, name, addSkillExp, true);
		this.enhanceView.gameObject.SetActive(true);
		// Once an MS base is chosen, pilot and support views are cleared from both their base and
		// add pools.
		this.plBasePool.Clear();	this.spBasePool.Clear();
		this.plAddPool.Clear();		this.spAddPool.Clear();
		this.baseView.SetActive(false);
		this.acquireView.gameObject.SetActive( false );
		
		return view;
	}
	//MS 強化ベースADD
	public MSSkillCardView SetupEnhanceAddMS()
	{
		// Returns null until a base has made the inherit view active, so callers must check the
		// result.
		if( this.enhanceView.gameObject.activeSelf == false ) return null;
		MSSkillCardView view = this.msAddPool.Get();
		this.enhanceView.SetupAdd( view );
		
		return view;
	}
	
	//PILOT 強化ベース
	public PilotSkillCardView SetupEnhancePilot(string name, string addSkillExp)
	{
		PilotSkillCardView view	= this.enhanceView.BaseCard as PilotSkillCardView;
		if( view == null )
		{view = this.plBasePool.Get();}
		
		this.enhanceView.Setup( view, name, addSkillExp, false);
		this.enhanceView.gameObject.SetActive(true);
		// For a pilot base the MS and support base pools and the MS add pool are cleared; pilot
		// and support add views are kept.
		this.msBasePool.Clear();	this.spBasePool.Clear();
		this.msAddPool.Clear();
		this.baseView.SetActive(false);
		this.acquireView.gameObject.SetActive( false );
		
		return view;
	}
	//PILOT 強化ベースADD
	public PilotSkillCardView SetupEnhanceAddPilot()
	{
		if(this.enhanceView.gameObject.activeSelf == false) return null;
		PilotSkillCardView view		= this.plAddPool.Get();
		this.enhanceView.SetupAdd( view );
		
		return view;
	}
	
	//SUPPORT 強化ベース
	public SupportSkillCardView SetupEnhanceSupport(string name, string addExp)
	{
		SupportSkillCardView view = this.enhanceView.BaseCard as SupportSkillCardView;
		if( view == null )
		{view = this.spBasePool.Get();}
		
		this.enhanceView.Setup( view, name, addExp, false);
		this.enhanceView.gameObject.SetActive(true);
		// Same clearing as the pilot case, with the pilot base pool cleared instead of the support
		// one.
		this.msBasePool.Clear();	this.plBasePool.Clear();
		this.msAddPool.Clear();		
		this.baseView.SetActive(false);
		this.acquireView.gameObject.SetActive( false );
		
		return view;
	}
	//SUPPORT 強化ベースADD
	public SupportSkillCardView SetupEnhanceAddSupport()
	{
		if(this.enhanceView.gameObject.activeSelf == false) return null;
		SupportSkillCardView view	= this.spAddPool.Get();
		this.enhanceView.SetupAdd( view );
		return view;
	}
	
	/// <summary>
	/// Returns the view to the add pool of its runtime type, then removes the slot from the inherit
	/// view by type and card id; a null card does nothing.
	/// </summary>
	public void RemoveEnhanceAdd( CardView cv )
	{
		if( cv == null ) return;
		
		if( cv is MSSkillCardView )			this.msAddPool.Back( cv as MSSkillCardView );
		else if( cv is PilotSkillCardView )	this.plAddPool.Back( cv as PilotSkillCardView );
		else if( cv is SupportSkillCardView )	this.spAddPool.Back( cv as SupportSkillCardView );
		
		this.enhanceView.RemoveAdd( cv.GetType(), cv.CardId );
	}
	
	public void RemoveEnhanceAdd( System.Type type, int card_id )
	{
		// A type and id with no matching add card give null, which the other overload ignores.
		RemoveEnhanceAdd( this.enhanceView.GetAddCard( type , card_id ));
	}
	
	public void RemoveEnhanceAddAll()
	{
		// Empty slots are skipped; each filled slot's view goes back to the pool for its card kind
		// before the inherit view drops all slots at once.
		for( int i = 0; i < this.enhanceView.AddCards.Length; i++ )
		{
			CardView view = this.enhanceView.AddCards[i];
			if( view == null ) continue;
			
			if( view is MSCardBaseView )		this.msAddPool.Back( (MSSkillCardView)view );
			else if( view is PilotCardBaseView )this.plAddPool.Back( (PilotSkillCardView)view );
			else if( view is SupportCardBaseView )this.spAddPool.Back( (SupportSkillCardView)view );
		}
		this.enhanceView.RemoveAddAll();
	}
	#endregion
	
	#region スキル取得
	//MS 継承ベース
	public MSSkillCardView SetupAcquireMS(string name)
	{
		// Mirrors SetupEnhanceMS for the acquire view; only an MS card is set up as an acquire
		// base here.
		MSSkillCardView view = this.acquireView.BaseCard as MSSkillCardView;
		if( view == null )
		{view = this.msBasePool.Get();}
		
		this.acquireView.Setup(view, name);
		this.acquireView.gameObject.SetActive(true);
		// Pilot and support add pools are cleared, while all base pools are kept.
		this.plAddPool.Clear();		this.spAddPool.Clear();
		this.baseView.SetActive(false);
		this.enhanceView.gameObject.SetActive( false );
		return view;
	}
	//MS 継承ベースADD
	public MSSkillCardView SetupAcquireAddMS()
	{
		// Null until an acquire base has made the acquire view active.
		if(this.acquireView.gameObject.activeSelf == false) return null;
		MSSkillCardView view = this.msAddPool.Get();
		this.acquireView.SetupAdd( view );
		return view;
	}
	
	public void RemoveAcquireAdd()
	{
		// The acquire view holds at most one add card, which always comes from the MS add pool, so
		// it goes back there.
		if(this.acquireView.AddCard == null ) return;
		this.msAddPool.Back( (MSSkillCardView)this.acquireView.AddCard );
		this.acquireView.RemoveAdd();
	}
	#endregion
	
	//継承したＡＤＤ素材を取得.
	public CardView GetEnhanceAddCard( SynthesisDataModel.SynthType type, int card_id )
	{
		// Maps the synthesis type to the card view type used as the slot key; None or any other
		// value returns null.
		switch(type)
		{
		case SynthesisDataModel.SynthType.MS:
			return this.enhanceView.GetAddCard(typeof(MSSkillCardView), card_id);
		case SynthesisDataModel.SynthType.PL:
			return this.enhanceView.GetAddCard(typeof(PilotSkillCardView), card_id);
		case SynthesisDataModel.SynthType.SP:
			return this.enhanceView.GetAddCard(typeof(SupportSkillCardView), card_id);
		}
		return null;
	}
	
	//継承 取得したＡＤＤ素材を取得.
	public CardView GetAcquireAddCard()
	{
		return this.acquireView.AddCard;
	}
	
	/// <summary>
	/// 機体をアクティブ.
	/// .</summary>
	public void ActivateMSPage()
	{
		// データセット
		if( this.onInitPager != null && this.msPager.NowPage < 0 )
			this.onInitPager( this.msPager );
		// The pager's data is loaded through onInitPager only while NowPage is below zero, that is
		// on first activation; later calls just make the pager current.
		SetCurrentPager( this.msPager );
	}
	
	/// <summary>
	/// パイロットをアクティブ.
	/// .</summary>
	public void ActivatePilotPage()
	{
		// データセット
		if( this.onInitPager != null && this.pilotPager.NowPage < 0 )
			this.onInitPager( this.pilotPager );
		SetCurrentPager( this.pilotPager );
	}
	
	/// <summary>
	/// サポートをアクティブ.
	/// </summary>
	public void ActivateSupportPage()
	{
		// データセット
		if( this.onInitPager != null && this.supportPager.NowPage < 0 )
			this.onInitPager( this.supportPager );
		SetCurrentPager( this.supportPager );
	}

	/// <summary>
	/// スクロールの表示切替.
	/// .</summary>
	public void ShowContainer( bool tf )
	{
		// Does nothing before Setup has stored the container.
		if(this.rootContainer != null)
			this.rootContainer.SetActive( tf );
	}
	
	
	
	//タブアニメ
	public void ShowAccentTab( SynthesisDataModel.SynthType type = SynthesisDataModel.SynthType.None )
	{
		// None plays all three accents and MS plays only the MS one; PL and SP both play the pilot
		// and support accents together.
		switch(type)
		{
		case SynthesisDataModel.SynthType.None:	
			PlayAccent ( msAccent ); PlayAccent( plAccent ); PlayAccent( spAccent ); break;
		case SynthesisDataModel.SynthType.MS:
			PlayAccent ( msAccent ); break;
		case SynthesisDataModel.SynthType.PL:
			PlayAccent ( plAccent ); PlayAccent( spAccent ); break;
		case SynthesisDataModel.SynthType.SP:
			PlayAccent ( plAccent ); PlayAccent( spAccent ); break;
		}
	}
	public void HideAccentTab( SynthesisDataModel.SynthType type = SynthesisDataModel.SynthType.None )
	{
		// Mirrors ShowAccentTab: PL and SP stop the pilot and support accents together.
		switch(type)
		{
		case SynthesisDataModel.SynthType.None:	
			StopAccent ( msAccent ); StopAccent( plAccent ); StopAccent( spAccent ); break;
		case SynthesisDataModel.SynthType.MS:
			StopAccent ( msAccent ); break;
		case SynthesisDataModel.SynthType.PL:
			StopAccent ( plAccent ); StopAccent( spAccent ); break;
		case SynthesisDataModel.SynthType.SP:
			StopAccent ( plAccent ); StopAccent( spAccent ); break;
		}
	}
	
	// ページャのカードデッキセットアップ.
	private void SetupMSPage   ( int page, Transform container ) { this.msDeckPool.Get      ( container ); }
	/// <summary>
	/// A page set up by a pager takes a deck from its pool and parents it under that page's
	/// container; the page number is not used.
	/// </summary>
	private void SetupPilotPage( int page, Transform container ) { this.pilotDeckPool.Get   ( container ); }
	private void SetupSupportPage( int page, Transform container ) { this.supportDeckPool.Get( container ); }

	private void PlayAccent( GameObject go )
	{
		go.SetActive( true );
		
		// The accent object must carry a TweenAlpha; Reset puts the fade back at its start before
		// it plays forward.
		TweenAlpha tween	= go.GetComponent<TweenAlpha>();
		tween.Reset();
		tween.Play(true);
	}
	private void StopAccent( GameObject go )
	{
		go.SetActive( false );
	}
	//選択状態
	protected void OnSelectBaseCard( CardView card )
	{
		// Taps are ignored while a card is dragged or the current pager is still scrolling, so a
		// swipe or drag does not also select a card.
		if( this.onSelectBaseCard == null ||
			this.dragView.IsDragging ||
			(this.currentPager != null && this.currentPager.IsMoving))
		{return;}
		this.onSelectBaseCard( card );
	}
	protected void OnSelectAddCard( CardView card )
	{
		if( this.onSelectAddCard == null ||
			this.dragView.IsDragging ||
			(this.currentPager != null && this.currentPager.IsMoving))
		{return;}
		this.onSelectAddCard( card );
	}
	


	//ドロップ.
	void OnDropBase( GameObject go, GameObject droppedObj )
	{
		// The drop counts only if the drag view accepts it for this target, the dropped object has
		// a CardView, and that card is not hidden and has an id of zero or more.
		if( this.onDropBase != null && this.dragView.DecideDrop( droppedObj, go ) )
		{
			CardView view = droppedObj.GetComponent<CardView>();
			if( view != null && !view.IsHide && 		// 非表示(カード名を).
				view.CardId >= 0 )				// IDが-1だと未選択.
			{
				this.onDropBase( view );
			}
		}
	}
	
	//ドロップ.
	void OnDropAdd( CardView droppedCard )
	{
		if( droppedCard == null ) return;
		
		// Drops on an add slot pass the same checks, with no target object given to DecideDrop.
		if( this.onDropAdd != null && this.dragView.DecideDrop( droppedCard.gameObject, null ) &&
			!droppedCard.IsHide && 		// 非表示(カード名を).
			droppedCard.CardId >= 0 )				// IDが-1だと未選択.
		{
			this.onDropAdd( droppedCard );
		}
	}


	// Proxy生成通知.
	void OnDragStart( GameObject go )
	{
		// Ignored during another drag, for a null object or one without a CardView, and while the
		// base browser has dragging disabled.
		if( this.dragView.IsDragging )				return;
		if( go == null )							return;
		if( isEnableDrag == false )					return;
		
		// カードドラッグ開始.
		var cv = go.GetComponent<CardView>();
		if( cv == null )							return;
		// When a drag proxy is created, the source card is made unselectable; the callback passed
		// in makes it selectable again when the drag resolves.
		if( OnDragCard( cv, this.layerCam, (targetObj) => { cv.SetSelectable(true); } ) )
		{
			cv.SetSelectable(false);
		}
		
		// リリース時破棄イベント.
		this.dragView.onRelease = (proxyTrans) => {
			if(this.onClearCard == null) return;
			if(!cardDragArea.Contains(this.dragView.LayerCam.WorldToScreenPoint(proxyTrans.position))) return;
			if(!this.dragView.DecideDrop( go, null ) ) return;
			
			this.onClearCard( cv );
		};
	}
	// Proxyの破棄通知.
	void OnDragEnd( GameObject go )
	{
		if( go == null ) return;
		var cv = go.GetComponent<CardView>();
		if( cv == null ) return;
		// Lets the card view restore its own state once its drag proxy is gone.
		cv.Released();
	}
}
