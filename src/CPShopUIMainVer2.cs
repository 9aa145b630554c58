/*
 * Drives the CP shop screen. Start lays out an optional campaign banner and the main window, wires
 * the CP-buy and gacha buttons, builds a separate scroll-camera root for the catalog list and
 * fills the currency labels. The scroll camera fills rows lazily through LoadItem, and each row's
 * purchase button opens a confirm dialog. A purchase runs OpenPurchaseConfirmDialog, then
 * ConfirmPurchaseOK, then m_CommData.RequestPurchase, then callback_RequestPurchase, with
 * purchaseCatalog and purchaseItem holding the pending purchase until completion, cancel or error
 * clears them. Dialog objects live in fields and are destroyed from each dialog's closed callback.
 */
using UnityEngine;


public class CPShopUIMainVer2 : MonoBehaviour
{
	/// <summary>
	/// Source of the ShopCatalog array that LoadItem indexes, of RequestPurchase, and of the NeedCP
	/// flag read after a failed purchase.
	/// </summary>
	public CPShopCommData m_CommData;

	public UIEventListener m_EventListener_BtnCPBuy;
	public UIEventListener m_EventListener_BtnGacha;

	public UILabel m_Text_CP;
	public UILabel m_Text_CostUp;

	/// <summary>
	/// InitScrollCamera copies this position onto the main window's viewport bottom-right corner
	/// after the layout is repositioned.
	/// </summary>
	public Transform m_ViewportBottomRightRef;
	/// <summary>
	/// This and m_MainWindowBottomRightTrans act as keys: Compose matches them against each
	/// RecalcScaleTrans.m_Bottom to decide which main-window transforms that entry receives.
	/// </summary>
	public Transform m_ScrollBarBottomTrans;
	public Transform m_MainWindowBottomRightTrans;

	/// <summary>
	/// Reference for the down arrow's screen position in ExecOnFirstUpdate; the up-arrow reference
	/// comes from the main window instead.
	/// </summary>
	public GameObject m_ArrowDownRef;

	public GameObject m_MainWindowPrefab;
	public GameObject m_BannerWindowPrefab;
	public GameObject m_ScrollRootPrefab;
	public GameObject m_ForeObjPrefab;
	public GameObject m_CatalogItemPrefab;
	public GameObject m_DialogDetailPrefab;
	public GameObject m_DialogConfirmPrefab;
	public GameObject m_DialogCompletePrefab;

	/// <summary>
	/// For each entry, InitScrollCamera sets m_Target's y scale to the on-screen distance between
	/// m_Top and m_Bottom.
	/// </summary>
	public RecalcScaleTrans[] m_RecalcScaleTrans;

	public UICompositionBase m_CompositionBase;
	private GameObject m_MainWindowInstance;
	private GameObject m_BannerWindowInstance;

	private GameObject m_ItemDetailDialog;
	private GameObject m_ConfirmPurchaseDialog;
	private GameObject m_CompleteDialog;
	private GameObject m_ConfirmBuyCPDialog;
	
	private GameObject m_ForeObjInstance;
	private GameObject m_ScrollRootInstance;
	/// <summary>
	/// Cell size in list-grid local units, computed by UpdateCatalogItems and copied onto each
	/// row's collider in LoadItem; it stays zero until UpdateCatalogItems has run.
	/// </summary>
	private Vector3 m_ItemSize = Vector3.zero;

	private NGUIScrollCamera m_ScrollCamera;
	private UIDraggableCamera m_DraggableCamera;

	private UIGrid m_ListGrid;
	private FlexibleCenterOnChildCamera m_CenterOnChild;
	private GameObject m_ArrowUpRef;

	#region PurchaseRequest
	/// <summary>
	/// The pending purchase; while purchaseItem is non-null, OpenPurchaseConfirmDialog refuses to
	/// open another dialog.
	/// </summary>
	private SSvCpShopCatalog m_purchaseCatalog;
	private SSvCpShopItems m_purchaseItem;
	/// <summary>
	/// Set by the OK or Cancel handler so that a second press before the dialog's closed callback
	/// does nothing; ConfirmPurchaseWindowClose resets it.
	/// </summary>
	private bool m_confirmClosing = false;

	public SSvCpShopCatalog purchaseCatalog {
		get {
			return m_purchaseCatalog;
		}
		set {
			m_purchaseCatalog = value;
		}
	}

	public SSvCpShopItems purchaseItem {
		get {
			return m_purchaseItem;
		}
		set {
			m_purchaseItem = value;
		}
	}
	#endregion

	/// <summary>
	/// Read by Compose during Start, so it must be assigned before then; null or id 0 means no
	/// banner is built.
	/// </summary>
	public SSvShopCampaignInfo CampaignInfo { get; set; }
	
	void Awake()
	{
	}

	/// <summary>
	/// Order matters: Compose creates m_MainWindowInstance and fills the scroll bar and viewport
	/// fields that InitScrollCamera reads.
	/// </summary>
	void Start()
	{
		Compose();

		m_EventListener_BtnCPBuy.onClick += this.OnClickButtonCPBuy;
		m_EventListener_BtnGacha.onClick += this.OnClickButtonGacha;

		InitScrollCamera();
		SetTexts();

		// Arrow placement is left to the first Update through m_Proc, which ExecOnFirstUpdate
		// clears after one run.
		m_Proc = new Procedure( ExecOnFirstUpdate );
	}

	public UICompositionBase compositionBase {
		get {
			return m_CompositionBase;
		}
	}
	
	public void Compose()
	{
		compositionBase.ClearParts( true );
		
		// The banner part is added before the main window, only for a campaign with a nonzero id.
		if ( CampaignInfo != null && CampaignInfo.id != 0 ) {
			m_BannerWindowInstance = Instantiate( m_BannerWindowPrefab ) as GameObject;
			compositionBase.AddParts( m_BannerWindowInstance.GetComponent<UICompositionParts>() );

			CPShopUIMainVer2Banner banner = m_BannerWindowInstance.GetComponent<CPShopUIMainVer2Banner>();
			banner.Setup( CampaignInfo );
		}

		m_MainWindowInstance = Instantiate( m_MainWindowPrefab ) as GameObject;
		compositionBase.AddParts( m_MainWindowInstance.GetComponent<UICompositionParts>() );
		
		CPShopUIMainVer2MainWindow mainWindow = m_MainWindowInstance.GetComponent<CPShopUIMainVer2MainWindow>();
		// Copies the main window's references into fields used by InitScrollCamera,
		// UpdateCatalogItems and ExecOnFirstUpdate, so Compose must run before any of them.
		m_ScrollBar = mainWindow.m_ScrollBar;
		m_ViewportTopLeft = mainWindow.m_ViewportTopLeft;
		m_ViewportBottomRight = mainWindow.m_ViewportBottomRight;
		m_ArrowUpRef = mainWindow.m_ArrowUpRef;

		// Entries whose m_Bottom matches neither key keep the targets set in the inspector.
		foreach( RecalcScaleTrans scaleTrans in m_RecalcScaleTrans ) {
			if ( scaleTrans.m_Bottom == m_ScrollBarBottomTrans ) {
				scaleTrans.m_Target = mainWindow.m_ScrollBarBackgroundTrans;
				scaleTrans.m_Top = mainWindow.m_ScrollBarTopTrans;
			} else if ( scaleTrans.m_Bottom ==  m_MainWindowBottomRightTrans ) {
				scaleTrans.m_Target = mainWindow.m_WindowSpriteTrans;
				scaleTrans.m_Top = mainWindow.m_WindowTopLeftTrans;
			}
		}

		compositionBase.Reposition();
	}
	
	void OnDestroy()
	{
		// Clears the "cpshop_ui_sub" group that InitScrollCamera opened around its instantiations.
		CleanupScrollCamera();		
	}

	void Update()
    {
		m_Proc.Execute();
	}

	/// <summary>
	/// Sizes the list cells to the viewport and restarts loading with topCatalogID's row first; it
	/// needs the cameras and grid set up by InitScrollCamera.
	/// </summary>
	public void UpdateCatalogItems( bool resetPosition, int topCatalogID )
	{
		Vector3 listScale = m_ListGrid.transform.lossyScale;
		
		// ビューポートの位置から表示できるアイテム数を計算
		Vector3 viewPortTopLeftScreen = m_thisCamera.WorldToScreenPoint( m_ViewportTopLeft.position );
		Vector3 viewPortBottomRightScreen = m_thisCamera.WorldToScreenPoint( m_ViewportBottomRight.position );
		
		// Going through screen space maps the viewport corners from the main UI camera into the
		// scroll camera's world space.
		Vector3 viewPortTopLeft = m_scrollCamera.ScreenToWorldPoint( viewPortTopLeftScreen );
		Vector3 viewPortBottomRight = m_scrollCamera.ScreenToWorldPoint( viewPortBottomRightScreen );
		
		Vector3 viewPortSize = viewPortBottomRight - viewPortTopLeft;
		
		BoxCollider col = m_ScrollCamera.ItemPrefab.GetComponent<BoxCollider>(); 
		if ( col != null ) {
			// ビューポートより少し大きめのアイテムが生成されるのを防ぐために調整
			Vector3 size = col.size;
			// The cell height becomes the collider height plus half of the viewport's leftover.
			// For example, with list scale 1, a viewport height of 500 and a collider height of
			// 120 give w = 380, so the height is 120 + 190 = 310.
			float w = Mathf.Abs( viewPortSize.y ) / listScale.y - size.y;
			viewPortSize.y = ( size.y + w * 0.5f ) * listScale.y;
		}

		// Dividing by lossy scale converts to grid-local units; Abs is needed because bottom-right
		// minus top-left gives a negative y.
		m_ItemSize = new Vector3( Mathf.Abs( viewPortSize.x ) / listScale.x, Mathf.Abs( viewPortSize.y ) / listScale.y, 0 );
		m_ListGrid.cellWidth = m_ItemSize.x;
		m_ListGrid.cellHeight = m_ItemSize.y;

		int topIndex = 0;
		if ( m_CommData.ShopCatalog != null ) {
			topIndex = System.Array.FindIndex<SSvCpShopCatalog>( m_CommData.ShopCatalog, ( SSvCpShopCatalog t ) => {
				return ( t.catalog_id == topCatalogID );
			} );
			// FindIndex returns -1 when no catalog has topCatalogID, and Max clamps that to 0, so
			// an unknown id such as 0 starts at the first row.
			topIndex = Mathf.Max( 0, topIndex );
		}
		
		m_ScrollCamera.ClearItem();
		// Assignment replaces any callback left from an earlier call; it recenters the list on the
		// item GetItem(0) returns.
		m_ScrollCamera.onLoadedItem = () => {
			m_CenterOnChild.Recenter( m_ScrollCamera.GetItem( 0 ) );
		};
		m_ScrollCamera.StartLoad( m_CommData.ShopCatalog.Length, topIndex );
	}
	
	/// <summary>
	/// Serializable so the inspector can fill m_RecalcScaleTrans; Compose may overwrite m_Target
	/// and m_Top at runtime.
	/// </summary>
	[System.Serializable]
	public class RecalcScaleTrans {
		public Transform m_Target;
		
		public Transform m_Top;
		public Transform m_Bottom;
	}

	/// <summary>
	/// Every instantiation here sits between BeginGroup and EndGroup for "cpshop_ui_sub", which
	/// OnDestroy clears.
	/// </summary>
	void InitScrollCamera()
	{
		UIManager.BeginGroup( "cpshop_ui_sub" );
		
		string thisLayerName = LayerMask.LayerToName( gameObject.layer );
		// The arrow overlay goes into the "sim_ui" group, and that group's camera becomes
		// m_overCamera for ExecOnFirstUpdate.
		string forceGroupID = "sim_ui";
		
		m_ForeObjInstance = UIManager.Instantiate( m_ForeObjPrefab, forceGroupID );
		m_ScrollRootInstance = UIManager.InstantiateRoot( m_ScrollRootPrefab, "cpshop_ui_scroll_root_2d" );
		m_ScrollCamera = m_ScrollRootInstance.GetComponent<NGUIScrollCamera>();
		// The scroll camera calls LoadItem whenever it needs a row object filled for a catalog
		// index.
		m_ScrollCamera.ReplaceDelegate = LoadItem;
		m_ScrollCamera.ScrollBar = m_ScrollBar;
		
		// The overlay prefab needs children named arrow_up and arrow_down; without them
		// .gameObject is read from null.
		GameObject arrowUpGO = m_ForeObjInstance.transform.FindChild( "arrow_up" ).gameObject;
		GameObject arrowDownGO = m_ForeObjInstance.transform.FindChild( "arrow_down" ).gameObject;
		m_ArrowUpObj = arrowUpGO;
		m_ArrowDownObj = arrowDownGO;
		m_ScrollCamera.ScrollFirstSignObject = arrowUpGO;
		m_ScrollCamera.ScrollLastSignObject = arrowDownGO;
		
		Camera thisCamera = UIManager.GetCamera( thisLayerName );
		Camera overCamera = UIManager.GetCamera( forceGroupID );
		Camera scrollCamera = m_ScrollRootInstance.GetComponentInChildren<Camera>();
		
		m_thisCamera = thisCamera;
		m_overCamera = overCamera;
		m_scrollCamera = scrollCamera;
		
		UIAnchor anchor = m_ScrollRootInstance.GetComponentInChildren<UIAnchor>();
		anchor.uiCamera = thisCamera;
		
		UIViewport viewport = m_ScrollRootInstance.GetComponentInChildren<UIViewport>();
		viewport.sourceCamera = thisCamera;
		viewport.topLeft = m_ViewportTopLeft;
		viewport.bottomRight = m_ViewportBottomRight;
		
		m_DraggableCamera = m_ScrollRootInstance.GetComponentInChildren<UIDraggableCamera>();
		m_ListGrid = m_ScrollRootInstance.GetComponentInChildren<UIGrid>();
		m_CenterOnChild = m_ScrollRootInstance.GetComponentInChildren<FlexibleCenterOnChildCamera>();

		// UIRootのSceen解像度とScreen.heightがちがう場合がある。
		// 値をSSaver.prefabにも持たせたいが、UIRootがScene上にいたために、UIRoot経由で取得させるようにした。
		UIRoot uiRoot = NGUITools.FindInParents<UIRoot>( this.gameObject );
		// For example, an activeHeight of 640 with a Screen.height of 1280 gives 0.5, so 400
		// screen pixels become 200 UI units.
		float screenScale = ( uiRoot == null ) ? 1.0f : ( (float)uiRoot.activeHeight / (float)Screen.height );

		foreach( RecalcScaleTrans scaleTrans in m_RecalcScaleTrans ) {
			Vector3 topScreen = viewport.sourceCamera.WorldToScreenPoint( scaleTrans.m_Top.position );
			Vector3 bottomScreen = viewport.sourceCamera.WorldToScreenPoint( scaleTrans.m_Bottom.position );
			Vector3 targetScale = scaleTrans.m_Target.localScale;
			targetScale.y = Mathf.Abs( topScreen.y - bottomScreen.y ) * screenScale;
			scaleTrans.m_Target.localScale = targetScale;
		}

		UICompositionParts parts = m_MainWindowInstance.GetComponent<UICompositionParts>();
		CPShopUIMainVer2MainWindow mainWindow = m_MainWindowInstance.GetComponent<CPShopUIMainVer2MainWindow>();
		Vector2 center = parts.m_Center;
		Vector2 size   = new Vector2( mainWindow.m_WindowSpriteTrans.localScale.x, mainWindow.m_WindowSpriteTrans.localScale.y  );
		// Moves the center down by half the height growth so the top edge stays fixed. For
		// example, a part height of 300 grown to 400 lowers center.y by 50, and the top stays at
		// the old center plus 150.
		center.y -= ( size.y - parts.m_Size.y ) / 2;

		parts.m_Center = center;
		parts.m_Size   = size;

		compositionBase.Reposition();
		
		// m_ViewportBottomRight is the same Transform given to viewport.bottomRight, so the
		// viewport follows this snap after Reposition moves the window.
		m_ViewportBottomRight.position = m_ViewportBottomRightRef.position;
		
		UIManager.EndGroup();
	}
	
	void CleanupScrollCamera()
	{
		UIManager.ClearGroup( "cpshop_ui_sub" );
	}
	
	Procedure m_Proc;
	
	UIScrollBar m_ScrollBar;
	Transform m_ViewportTopLeft;
	Transform m_ViewportBottomRight;
	Camera m_thisCamera;
	Camera m_overCamera;
	Camera m_scrollCamera;
	GameObject m_ArrowUpObj;
	GameObject m_ArrowDownObj;
	
	/// <summary>
	/// Maps each arrow reference from the main UI camera to the overlay camera through screen
	/// space, then clears m_Proc.Func so later Updates skip this step.
	/// </summary>
	void ExecOnFirstUpdate()
	{		
		m_ArrowUpObj.transform.position = m_overCamera.ScreenToWorldPoint( m_thisCamera.WorldToScreenPoint( m_ArrowUpRef.transform.position ) );
		m_ArrowDownObj.transform.position = m_overCamera.ScreenToWorldPoint( m_thisCamera.WorldToScreenPoint( m_ArrowDownRef.transform.position ) );
		
		m_Proc.Func = null;
	}

	/// <summary>
	/// CP購入画面へ遷移する
	/// </summary>
	void OnClickButtonCPBuy( GameObject go )
	{
		ToCPBuyScene();
 	}

	void OnClickButtonReward( GameObject go )
	{
		UIManager.BeginGroup( "cpbuy" );
		
		GameObject lawCommerce = UIManager.InstantiatePanel( "Assets/Resources/Prefabs/CPBuy/cpbuy_law_commerce.prefab", "system" );
		CPBuyLawCommerce lawCommerceComponent = lawCommerce.GetComponentInChildren<CPBuyLawCommerce>();
		lawCommerceComponent.ButtonCloseDelegate += () => {
			UIManager.RemoveUIObject( "cpbuy_law_commerce" );
		};
		
		UIManager.EndGroup();
	}

	/// <summary>
	/// ガチャ画面へ遷移する
	/// </summary>
	/// <param name="go">Go.</param>
	void OnClickButtonGacha( GameObject go )
	{
		ToGachaScene();
	}
	
	/// <summary>
	/// テキストを取得して入れる
	/// </summary>
	void SetTexts()
	{
		// Called again after a purchase so both labels show the updated values.
		m_Text_CP.text = PlayerContext.resource.cp.ToString();
		m_Text_CostUp.text = PlayerContext.resource.cost_up.ToString();
	}
	
	/// <summary>
	/// 初期化
	/// </summary>
	void LoadItem( int src, int dst, GameObject go )
	{
		CPShopCatalogItemVer2 component = go.GetComponent<CPShopCatalogItemVer2>();
		component.Catalog = m_CommData.ShopCatalog[dst];
		component.PurchaseButtonCallback = OpenPurchaseConfirmDialog;
		component.Compose();

		component.collider.size = m_ItemSize;
		component.DraggableCamera = m_DraggableCamera;
	}

	/// <summary>
	/// UIDialogを削除する
	/// </summary>
	/// <param name="instance">GameObject</param>
	public void SafeDestroyInstance( ref GameObject instance )
	{
		if( instance != null ) {
			Destroy( instance );
			instance = null;
		}
	}
	
	/// <summary>
	/// 購入確認ダイアログを生成
	/// </summary>
	/// <param name="catalog">購入したアイテムのカタログ</param>
	/// <param name="item">購入予定のアイテム</param>
	void OpenPurchaseConfirmDialog( SSvCpShopCatalog catalog, SSvCpShopItems item )
	{
		// A non-null purchaseItem means a purchase is still pending, from an open dialog, a
		// request in flight or a completion not yet acknowledged.
		if( purchaseItem != null ) {
			// 前回の処理で購入中
			return;
		}
		m_ConfirmPurchaseDialog = UIManager.Instantiate( m_DialogConfirmPrefab, "overlay" );
		CPShopDialogPurchaseConfirm dialog = m_ConfirmPurchaseDialog.GetComponent<CPShopDialogPurchaseConfirm>();
		dialog.Type = CPShopDialogPurchaseConfirm.TYPE.PURCHASE;
		dialog.Catalog = catalog;
		dialog.Item = item;
		dialog.ButtonOKCallback = ConfirmPurchaseOK;
		dialog.ButtonCancelCallback = ConfirmPurchaseCancel;
		dialog.ClosedCallback = ConfirmPurchaseWindowClose;
		// 購入処理の情報退避
		purchaseCatalog = catalog;
		purchaseItem = item;
	}

	/// <summary>
	/// 購入確認ダイアログのキャンセルボタンのコールバック
	/// </summary>
	void ConfirmPurchaseCancel()
	{
		if( m_confirmClosing == false ) {
			m_confirmClosing = true;
			// Clearing the pending purchase lets the next purchase button open a new confirm
			// dialog.
			purchaseCatalog = null;
			purchaseItem = null;

			CPShopDialogPurchaseConfirm dialog = m_ConfirmPurchaseDialog.GetComponent<CPShopDialogPurchaseConfirm>();
			dialog.Close();
		}
	}

	/// <summary>
	/// 購入確認ダイアログのOKボタンのコールバック
	/// </summary>
	void ConfirmPurchaseOK()
	{
		if( m_confirmClosing == false ) {
			m_confirmClosing = true;
			// Relies on purchaseItem having been set by OpenPurchaseConfirmDialog. The pending
			// purchase stays set here because callback_RequestPurchase still needs it.
			m_CommData.RequestPurchase( purchaseItem.id, callback_RequestPurchase );

			CPShopDialogPurchaseConfirm dialog = m_ConfirmPurchaseDialog.GetComponent<CPShopDialogPurchaseConfirm>();
			dialog.Close();
		}
	}
	
	/// <summary>
	/// 購入確認ダイアログが消される時の処理
	/// </summary>
	void ConfirmPurchaseWindowClose()
	{
		SafeDestroyInstance( ref m_ConfirmPurchaseDialog );
		// Re-arms the OK and Cancel handlers for the next confirm dialog.
		m_confirmClosing = false;
	}

	/// <summary>
	/// 購入処理のコールバック
	/// </summary>
	/// <param name="success">If set to <c>true</c> success.</param>
	void callback_RequestPurchase( bool success )
	{
		if( success == true ) {		
			// 購入できたのでダイアログを表示
			m_CompleteDialog = UIManager.Instantiate( m_DialogCompletePrefab, "overlay" );
			CPShopDialogPurchaseComplete dialog = m_CompleteDialog.GetComponent<CPShopDialogPurchaseComplete>();
			dialog.Item = purchaseItem;
			dialog.ButtonOKCallback = PurchaseCompleteOK;
			dialog.ClosedCallback = PurchaseWindowClose;
			
			SetTexts();
			// With no catalog the id 0 is passed, which UpdateCatalogItems treats as "start at the
			// first row".
			UpdateCatalogItems( false, (purchaseCatalog != null) ? purchaseCatalog.catalog_id : 0 );
		} else {
			if( m_CommData.NeedCP == true ) {
				// CP不足ならCP購入ダイアログを表示
				m_ConfirmBuyCPDialog = UIManager.Instantiate( m_DialogConfirmPrefab, "overlay" );
				CPShopDialogPurchaseConfirm dialog = m_ConfirmBuyCPDialog.GetComponent<CPShopDialogPurchaseConfirm>();
				dialog.Type = CPShopDialogPurchaseConfirm.TYPE.CP_BUY;
				dialog.ButtonOKCallback = ConfirmBuyCPOK;
				dialog.ButtonCancelCallback = ConfirmBuyCPCancel;
				dialog.ClosedCallback = ConfirmBuyCPWindowClose;
			} else {
				// 本当にエラー
				purchaseCatalog = null;
				purchaseItem = null;
			}
		}
	}
	
	/// <summary>
	/// 購入完了ダイアログのOKボタンを押して閉じる処理
	/// </summary>
	void PurchaseCompleteOK()
	{
		SetTexts();
		
		// Clearing the pending purchase here, not in the success branch, keeps new purchases
		// blocked until the player acknowledges the completion.
		purchaseCatalog = null;
		purchaseItem = null;

		CPShopDialogPurchaseComplete dialog = m_CompleteDialog.GetComponent<CPShopDialogPurchaseComplete>();
		dialog.Close();
	}
	/// <summary>
	/// 購入完了ダイアログが消された時の処理
	/// </summary>
	void PurchaseWindowClose()
	{
		SafeDestroyInstance( ref m_CompleteDialog );
	}
	
	/// <summary>
	/// 商品詳細ダイアログを開く
	/// </summary>
	/// <param name="catalog">表示する商品のカタログ</param>
	void OpenCatalogDetailDialog( SSvCpShopCatalog catalog )
	{
		m_ItemDetailDialog = UIManager.Instantiate( m_DialogDetailPrefab, "overlay" );
		CPShopDialogItemDetail dialog = m_ItemDetailDialog.GetComponent<CPShopDialogItemDetail>();
		dialog.Catalog = catalog;
		// The dialog destroys itself through SafeDestroyInstance, which also nulls
		// m_ItemDetailDialog.
		dialog.ClosedCallback = () => {
			SafeDestroyInstance( ref m_ItemDetailDialog );
		};
	}
	
	/// <summary>
	/// CPが足りないのでCP購入ダイアログを出す。
	/// キャンセルボタン
	/// </summary>
	void ConfirmBuyCPCancel()
	{
		// The purchase is abandoned, so the pending state is cleared and the shop accepts a new
		// purchase.
		purchaseCatalog = null;
		purchaseItem = null;

		CPShopDialogPurchaseConfirm dialog = m_ConfirmBuyCPDialog.GetComponent<CPShopDialogPurchaseConfirm>();
		dialog.Close();
	}

	/// <summary>
	/// CPが足りないのでCP購入ダイアログを出す。
	/// OKボタン
	/// </summary>
	void ConfirmBuyCPOK()
	{
		// The scene change is requested before the dialog closes, and the pending purchase is not
		// cleared on this path.
		ToCPBuyScene();

		CPShopDialogPurchaseConfirm dialog = m_ConfirmBuyCPDialog.GetComponent<CPShopDialogPurchaseConfirm>();
		dialog.Close();
	}

	/// <summary>
	/// CPが足りないのでCP購入ダイアログ
	/// CPボタンを選択して閉じられた時の処理
	/// </summary>
	void ConfirmBuyCPWindowClose()
	{
		SafeDestroyInstance( ref m_ConfirmBuyCPDialog );
	}
	
	/// <summary>
	/// CP購入画面へ遷移する
	/// </summary>
	void ToCPBuyScene()
	{
		SceneManager.ChangeScene( "cpbuy", 
		                         SceneManager.Type.Object, true );
	}
	
	/// <summary>
	/// ガチャ画面へ遷移する
	/// </summary>
	void ToGachaScene()
	{
		SceneManager.ChangeScene( "gacha", 
		                         SceneManager.Type.Object, true );
	}
}
