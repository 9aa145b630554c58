/*
 * Binds the gacha screen's widgets: controllers fill labels, sprites and toggles through the
 * setters, and query screen rectangles projected from marker transforms. Setup must run first. It
 * points the scroll panel taken from the given AuxRoot2d at this view's corners, scrollbar and
 * optional indicators. It caches the grid's AlterCenterOnChild, and it ties each tab checkbox to
 * resetPageAction with its own tab index. StartLoadItem uses the panel cached by Setup, so calling
 * it earlier fails. It installs setPackList as the per-item fill callback, then clears and reloads
 * the list. The tutorial methods block tab and shop input and overlay a guide mask.
 */
using UnityEngine;

public class GachaView : MonoBehaviour
{
	public System.Action<int, Transform>		onChangeCenter;
	public System.Action<int, int, GameObject>	setPackList;
	public System.Action< int>			resetPageAction;

	public UIEventListener				cpShopEvent;
	public UIEventListener				shopEvent;
	public UIEventListener				historyEvent;

	[SerializeField]
	private MSCardView		msPrefab;

	[SerializeField]
	private SupportCardView	supportPrefab;

	[SerializeField]
	private PilotCardView	pilotPrefab;

	[SerializeField]
	private UICheckbox		dispTimely;

	[SerializeField]
	private UICheckbox		dispEventCheck;

	[SerializeField]
	private UICheckbox		dispGoldCheck;

	[SerializeField]
	private UICheckbox		dispMedalCheck;

	[SerializeField]
	private UICheckbox		dispDpCheck;

	[SerializeField]
	private UICheckbox		dispComposeCheck;

	[SerializeField]
	private UICheckbox		dispSettlemmentCheck;

	[SerializeField]
	private Transform		dispPayInfo1;
	[SerializeField]
	private Transform		dispPayInfo2;

	[SerializeField]
	private UISprite		dispPossessionPayType1;
	[SerializeField]
	private UISprite		dispPossessionPayType2;

	[SerializeField]
	private UILabel			dispBalance1;
	[SerializeField]
	private UILabel			dispBalance2;

	[SerializeField]
	private UISprite		dispPayType1;
	[SerializeField]
	private UISprite		dispPayType2;

	[SerializeField]
	private UILabel			dispHasMS;

	[SerializeField]
	private UILabel			dispMaxMS;

	[SerializeField]
	private UILabel			dispHasPilot;

	[SerializeField]
	private UILabel			dispMaxPilot;

	[SerializeField]
	private UILabel			dispHasSupport;

	[SerializeField]
	private UILabel			dispMaxSupport;

	[SerializeField]
	private Transform		topLeft;
	[SerializeField]
	private Transform		bottomRight;

	[SerializeField]
	private UIScrollBar		scrollBar;

	[SerializeField]
	private Transform		scrollAreaT;
	[SerializeField]
	private Transform		scrollAreaB;

	[SerializeField]
	private Transform		detailAreaT;
	[SerializeField]
	private Transform		detailAreaB;

	[SerializeField]
	private GameObject		limitObj;

	[SerializeField]
	private int				autoScrollTime;
	private NGUIScrollPanel	scrollPanel;
	private AlterCenterOnChild centerOnChild;


	/// <summary>
	/// Read-only access to the tab checkboxes, so callers can read or set their state; Setup owns
	/// their onStateChange handlers.
	/// </summary>
	public UICheckbox	DispTimely			{ get {return this.dispTimely;}}
	public UICheckbox	DispEventCheckBox	{ get {return this.dispEventCheck;}}
	public UICheckbox	DispGoldCheckBox	{ get {return this.dispGoldCheck;}}
	public UICheckbox	DispMedalCheckBox	{ get {return this.dispMedalCheck;}}
	public UICheckbox	DispDpCheckBox		{ get {return this.dispDpCheck;}}
	public UICheckbox	DispComposeCheckBox	{ get {return this.dispComposeCheck;}}
	public UICheckbox	DispSettlemmentCheckBox	{ get {return this.dispSettlemmentCheck;}}

	/// <summary>
	/// Write-only; shows or hides the whole scrollbar object.
	/// </summary>
	public bool		ScrollBar
	{
		set { this.scrollBar.gameObject.SetActive( value);}
	}

	public MSCardView	MSPrefab		{ get { return this.msPrefab;}}
	public SupportCardView	SupportPrefab	{ get { return supportPrefab;}}
	public PilotCardView	PilotPrefab		{ get { return pilotPrefab;}}

	public string	DispBalance1
	{
		set { this.dispBalance1.text = value; }
	}
	public string	DispBalance2
	{
		set { this.dispBalance2.text = value; }
	}
	public bool		DispPayInfo1
	{
		set { this.dispPayInfo1.gameObject.SetActive( value);}
	}
	public bool		DispPayInfo2
	{
		set { this.dispPayInfo2.gameObject.SetActive( value);}
	}

	public string DispPossessionPayType1
	{
		set { this.dispPossessionPayType1.spriteName = value;}
	}
	public string DispPossessionPayType2
	{
		set { this.dispPossessionPayType2.spriteName = value;}
	}

	/// <summary>
	/// The count labels below are optional: with no label assigned, the getter returns null and the
	/// setter does nothing.
	/// </summary>
	public string HasMS
	{
		get { return (this.dispHasMS != null) ? this.dispHasMS.text : null;}
		set { if ( this.dispHasMS != null) { this.dispHasMS.text = value;} }
	}

	public string MaxMS
	{
		get { return (this.dispMaxMS != null) ? this.dispMaxMS.text : null;}
		set { if ( this.dispMaxMS != null) { this.dispMaxMS.text = value;} }
	}

	public string HasSupport
	{
		get { return (this.dispHasSupport != null) ? this.dispHasSupport.text : null;}
		set { if ( this.dispHasSupport != null) { this.dispHasSupport.text = value;} }
	}

	public string MaxSupport
	{
		get { return (this.dispMaxSupport != null) ? this.dispMaxSupport.text : null;}
		set { if ( this.dispMaxSupport != null) { this.dispMaxSupport.text = value;} }
	}

	public string HasPilot
	{
		get { return (this.dispHasPilot != null) ? this.dispHasPilot.text : null;}
		set { if (this.dispHasPilot != null) { this.dispHasPilot.text = value;} }
	}

	public string MaxPilot
	{
		get { return (this.dispMaxPilot != null) ? this.dispMaxPilot.text : null;}
		set { if (this.dispMaxPilot != null) { this.dispMaxPilot.text = value;} }
	}

	/// <summary>
	/// True while the centering helper is unsnapped or its tween is still enabled. False when the
	/// helper is absent, including before Setup has cached it.
	/// </summary>
	public bool IsMoving
	{
		get
		{
			if ( this.centerOnChild != null) {
				if ( !this.centerOnChild.IsSnapped) {
					return true;
				}
				var tween = this.centerOnChild.Tween;
				if ( tween != null	&&
				     tween.enabled) {
					return true;
				}
			}
			return false;
		}
	}

	public AlterCenterOnChild CenterOnChild {
		get {
			return centerOnChild;
		}
	}

	public int AutoScrollTime {
		get {
			return autoScrollTime;
		}
	}

	/// <summary>
	/// Uses activeSelf, so it reports the banner's own flag even when a parent hides it.
	/// </summary>
	public bool LimitBanner {
		get {
			return limitObj.activeSelf;
		}
		set {
			limitObj.SetActive( value);
		}
	}

	void Awake()
	{
	}

	void Start()
	{
	}

	void Update()
	{
	}

	void OnDestroy()
	{

	}

	/// <summary>
	/// Builds a screen rect from the top and bottom markers, with x and y at the left and lower
	/// edges. For a top marker at (100,500) and a bottom marker at (400,200), the result is x=100,
	/// y=200, width=300, height=300. The markers must sit top-left and bottom-right, or the width
	/// and height come out negative.
	/// </summary>
	public Rect ScrollArea( Camera cam)
	{
		var a = cam.WorldToScreenPoint( this.scrollAreaT.position);
		var b = cam.WorldToScreenPoint( this.scrollAreaB.position);

		return new Rect( a.x, b.y, b.x - a.x, a.y - b.y);
	}

	/// <summary>
	/// Same projection as ScrollArea, using the detail area markers.
	/// </summary>
	public Rect DetailArea( Camera cam)
	{
		var a = cam.WorldToScreenPoint( this.detailAreaT.position);
		var b = cam.WorldToScreenPoint( this.detailAreaB.position);

		return new Rect( a.x, b.y, b.x - a.x, a.y - b.y);
	}

	/// <summary>
	/// Same projection, using the viewport corners that Setup also hands to the AuxRoot2d viewport.
	/// </summary>
	public Rect ScrollAreaMain( Camera cam)
	{
		var a = cam.WorldToScreenPoint( this.topLeft.position);
		var b = cam.WorldToScreenPoint( this.bottomRight.position);

		return new Rect( a.x, b.y, b.x - a.x, a.y - b.y);
	}

	/// <summary>
	/// The AuxRoot2d must carry an NGUIScrollPanel whose Grid has an AlterCenterOnChild. Without
	/// them, scrollPanel or centerOnChild is null, and StartLoadItem fails or IsMoving stays false.
	/// Passing null for an indicator leaves the panel's existing sign object in place.
	/// </summary>
	public void Setup(AuxRoot2d aux0, GameObject indicatorT = null, GameObject indicatorB = null)
	{
		aux0.viewport.topLeft = this.topLeft;
		aux0.viewport.bottomRight = this.bottomRight;
		this.scrollPanel = aux0.GetComponent< NGUIScrollPanel>();
		this.scrollPanel.ScrollBar = this.scrollBar;
		if ( indicatorT != null) {
			scrollPanel.ScrollFirstSignObject = indicatorT;
		}
		if ( indicatorB != null) {
			scrollPanel.ScrollLastSignObject = indicatorB;
		}
		this.centerOnChild = scrollPanel.Grid.GetComponent< AlterCenterOnChild>();

		// Handlers are assigned, not added, so a repeated Setup replaces them. Each fires only
		// when its box becomes checked, so unchecking the previous tab does not trigger a second
		// reset.
		this.dispEventCheck.onStateChange = (bool status) => {
			if ( status) {
				this.OnActivateEventPage();
			}
		};
		this.dispGoldCheck.onStateChange = (bool status) => {
			if ( status) {
				this.OnActivateGoldPage();
			}
		};
		this.dispMedalCheck.onStateChange = (bool status) => {
			if ( status) {
				this.OnActivateMedalPage();
			}
		};
		this.dispDpCheck.onStateChange = (bool status) => {
			if ( status) {
				this.OnActivateDpPage();
			}
		};
		this.dispComposeCheck.onStateChange = (bool status) => {
			if ( status) {
				this.OnActivateComposePage();
			}
		};
		this.dispSettlemmentCheck.onStateChange = (bool status) => {
			if ( status) {
				this.OnActivateSettlementPage();
			}
		};
		this.dispTimely.onStateChange = (bool status) => {
			if ( status) {
				this.OnActivateTimelyPage();
			}
		};
	}

	/// <summary>
	/// The delegate is reassigned on every call, so a setPackList changed after an earlier load
	/// takes effect here. counter is the item count and start the first item handed to StartLoad.
	/// </summary>
	public void StartLoadItem( int counter, int start = 0)
	{
		this.scrollPanel.ReplaceDelegate = setPackList;
		this.scrollPanel.ClearItem();
		this.scrollPanel.StartLoad( counter, start);
	}

	/// <summary>
	/// Tab indices passed to resetPageAction: event 0, gold 1, medal 2, dp 3, compose 4, settlement
	/// 5, timely 6. Nothing is raised when no listener is attached.
	/// </summary>
	void OnActivateEventPage()
	{
		if ( this.resetPageAction != null) {
			this.resetPageAction( 0);
		}
	}

	void OnActivateGoldPage()
	{
		if ( this.resetPageAction != null) {
			this.resetPageAction( 1);
		}
	}

	void OnActivateMedalPage()
	{
		if ( this.resetPageAction != null) {
			this.resetPageAction( 2);
		}
	}

	void OnActivateDpPage()
	{
		if ( this.resetPageAction != null) {
			this.resetPageAction( 3);
		}
	}

	void OnActivateComposePage()
	{
		if ( this.resetPageAction != null) {
			this.resetPageAction( 4);
		}
	}

	void OnActivateSettlementPage()
	{
		if ( this.resetPageAction != null) {
			this.resetPageAction( 5);
		}
	}

	void OnActivateTimelyPage()
	{
		if ( this.resetPageAction != null) {
			this.resetPageAction( 6);
		}
	}

	/// <summary>
	/// Disables input on every tab checkbox except the timely one, and on the three shop and
	/// history buttons. The colliders are not re-enabled anywhere here.
	/// </summary>
	public void SetTurtialGashaStart()
	{
		this.dispGoldCheck.collider.enabled = false;
		this.dispMedalCheck.collider.enabled = false;
		this.dispEventCheck.collider.enabled = false;
		this.dispDpCheck.collider.enabled = false;
		this.dispComposeCheck.collider.enabled = false;
		this.dispSettlemmentCheck.collider.enabled = false;

		this.cpShopEvent.collider.enabled = false;
		this.shopEvent.collider.enabled = false;
		this.historyEvent.collider.enabled = false;

		// The mask is parented under this view, so it goes away when the view is destroyed.
		ObjectUtils.Instantiate< UISprite>( "Assets/Resources/Prefabs/Gacha/guide_mask_of_gasha_view.prefab", this.gameObject.transform, "guide_mask_of_gasha_view");
	}

	/// <summary>
	/// Re-applies the tutorial lock and mask only when isOnLogin is true. Otherwise it leaves the
	/// view unchanged.
	/// </summary>
	public void SetTurtialGashaEnd( bool isOnLogin)
	{
		if ( isOnLogin) {
			this.SetTurtialGashaStart();
		}
	}
}
