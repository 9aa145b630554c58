/*
 * Builds the CP purchase screen and then drives it frame by frame. Compose lays out an optional
 * campaign banner and the main window. It then stretches the scroll bar and window sprites to
 * on-screen distances and sizes the scroll clip area and list cells from the viewport corners.
 * After that, a Procedure runs one step per Update: Init wires the buttons, WaitProductList waits
 * for store product data, InitUI fills the scroll list with one item per product, and Process
 * keeps the buttons and CP label current. Compose has to run before Init because the later steps
 * use references that Compose copies from the main window instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CPBuyUIMainVer2 : MonoBehaviour {
	
	
	/// <summary>
	/// Compose sets the Target's y scale to the screen distance between Top and Bottom, converted
	/// to UI units. It fills Target and Top only for entries whose Bottom is the scroll bar bottom
	/// or the main window's bottom-right transform.
	/// </summary>
	[Serializable]
	public class RecalcScaleTrans {
		public Transform m_Target;
		public Transform m_Top;
		public Transform m_Bottom;
	}
	
	/// <summary>
	/// Number of seconds WaitProductList waits for product data before it builds the list anyway.
	/// </summary>
	public const float WAIT_PRODUCT_LIST_TIME = 5F;
	
	/// <summary>
	/// Runs when the commerce-law button is clicked; a null value is skipped at click time.
	/// </summary>
	public Action LawCommerceDelegate {get;set;}
	
	public Action LawCurrencyDelegate {get;set;}
	
	/// <summary>
	/// When this is non-null with a non-zero id, Compose adds the banner part, so it has to be set
	/// before Start runs.
	/// </summary>
	public SSvShopCampaignInfo CampaignInfo {get;set;}
	
	public GameObject m_ItemPrefab;
	
	public UIEventListener m_EventListener_BtnCPShop;
	public UIEventListener m_EventListener_BtnGacha;
	public UIEventListener m_EventListener_BtnLawCurrency;
	public UIEventListener m_EventListener_BtnLawCommerce;

	public UILabel m_LabelCPNum;
	
	public Transform m_ViewportBottomRight;
	
	public Transform m_ScrollBarBottomTrans;
	public Transform m_MainWindowBottomRightTrans;
	public GameObject m_ArrowDownObj;
	

	public RecalcScaleTrans[] m_RecalcScaleTrans;

	public GameObject m_MainWindowPrefab;
	public GameObject m_BannerWindowPrefab;
	public UICompositionBase m_CompositionBase;
	
	private NGUIScrollPanel m_DragPanel;
	private UIGrid m_ListGrid;
	private FlexibleCenterOnChild m_CenterOnChild;
	private SpringPanel m_SpringPanel;
	private UILabel m_Label_NoList;
	private Transform m_ViewportTopLeft;
	
	private GameObject m_ArrowUpObj;
	
	
	/// <summary>
	/// Set by Compose; used as the grid cell size and as the collider size of each list item.
	/// </summary>
	private Vector3 m_ItemSize = Vector3.zero;
	
	private GameObject m_MainWindowInstance;
	private GameObject m_BannerWindowInstance;
	
	private CPBuyUIItemVer2 m_SelectedItem;
	/// <summary>
	/// Filled by InitUI and indexed by the dst slot in LoadItem.
	/// </summary>
	private List<InAppPurchaseControl.ProductInfo> m_productInfo = new List<InAppPurchaseControl.ProductInfo>();
	private Procedure m_Proc;
	
	private float m_WaitTimer;

	public UICompositionBase compositionBase {
		get {return m_CompositionBase;}
	}
	
	void Awake() {
		
	}

	void Start() {
		// Compose runs first because Init writes to m_Label_NoList, which Compose copies from the
		// main window.
		Compose();
		m_Proc = new Procedure(Init);
	}
	
	void Update()
	{
		// Runs whichever step is current; each step moves the Procedure on to the next one.
		m_Proc.Execute();
	}
	
	void OnDestroy()
	{
	}

	public void Compose()
	{
		compositionBase.ClearParts(true);
		
		if (CampaignInfo != null && CampaignInfo.id != 0) {
			m_BannerWindowInstance = GameObject.Instantiate(m_BannerWindowPrefab) as GameObject;
			compositionBase.AddParts(m_BannerWindowInstance.GetComponent<UICompositionParts>());
		
			CPBuyUIMainVer2Banner banner = m_BannerWindowInstance.GetComponent<CPBuyUIMainVer2Banner>();
			banner.Setup(CampaignInfo);
		}
		
		m_MainWindowInstance = GameObject.Instantiate(m_MainWindowPrefab) as GameObject;
		compositionBase.AddParts(m_MainWindowInstance.GetComponent<UICompositionParts>());
		
		CPBuyUIMainVer2MainWindow mainWindow = m_MainWindowInstance.GetComponent<CPBuyUIMainVer2MainWindow>();
		m_DragPanel = mainWindow.m_DragPanel;
		m_ListGrid = mainWindow.m_ListGrid;
		m_CenterOnChild = mainWindow.m_CenterOnChild;
		m_Label_NoList = mainWindow.m_Label_NoList;
		m_ViewportTopLeft = mainWindow.m_ViewportTopLeft;
		m_ArrowUpObj = mainWindow.m_ArrowUpObj;

		// Entries whose Bottom matches neither transform keep the Target and Top set in the
		// inspector.
		foreach (RecalcScaleTrans recalc in m_RecalcScaleTrans) {
			if (recalc.m_Bottom == m_ScrollBarBottomTrans) {
				recalc.m_Target = mainWindow.m_ScrollBarBackgroundTrans;
				recalc.m_Top = mainWindow.m_ScrollBarTopTrans;
			}
			else if (recalc.m_Bottom == m_MainWindowBottomRightTrans) {
				recalc.m_Target = mainWindow.m_WindowSpriteTrans;
				recalc.m_Top = mainWindow.m_WindowTopLeftTrans;
			}
		}

		// The layout is repositioned before measuring, so the screen positions below reflect the
		// final placement of the parts.
		compositionBase.Reposition();
		
		Camera camera = UIManager.GetCamera(LayerMask.LayerToName(gameObject.layer));
		UIRoot parentUIRoot = NGUITools.FindInParents<UIRoot>(gameObject);
		float pixelScale = 1F;
		if (parentUIRoot != null) {
			// This converts screen pixels to UI units. For example, an activeHeight of 640 on a
			// 1280-pixel-high screen gives 0.5, so a 400-pixel gap becomes 200.
			pixelScale = (float)parentUIRoot.activeHeight / (float)Screen.height;
		}
		
		foreach (RecalcScaleTrans recalc in m_RecalcScaleTrans) {
			Vector3 topPos = camera.WorldToScreenPoint(recalc.m_Top.position);
			Vector3 bottomPos = camera.WorldToScreenPoint(recalc.m_Bottom.position);
			Vector3 targetScale = recalc.m_Target.localScale;
			// Only the y scale changes; x and z keep their current values.
			targetScale.y = Mathf.Abs(topPos.y - bottomPos.y) * pixelScale;
			recalc.m_Target.localScale = targetScale;
		}
		
		UICompositionParts mainParts = m_MainWindowInstance.GetComponent<UICompositionParts>();
		Vector2 center = mainParts.m_Center;
		Vector2 size = new Vector2(mainWindow.m_WindowSpriteTrans.localScale.x, mainWindow.m_WindowSpriteTrans.localScale.y);
		// The center moves down by half of the growth so the top edge stays in place. For example,
		// if the height grows from 300 to 400, center.y drops by 50.
		center.y -= (size.y - mainParts.m_Size.y) / 2F;
		mainParts.m_Center = center;
		mainParts.m_Size = size;
		
		Vector3 viewTopLeft = camera.WorldToScreenPoint(m_ViewportTopLeft.position);
		Vector3 viewBottomRight = camera.WorldToScreenPoint(m_ViewportBottomRight.position);
		Vector2 clipSize = new Vector2(mainWindow.m_ScrollPanel.clipRange.z, mainWindow.m_ScrollPanel.clipRange.w);
		// The clip size is taken from the viewport corners on screen. The center moves right and
		// down by half of the growth so the top-left corner stays where it was.
		size = new Vector2((viewBottomRight.x - viewTopLeft.x) * pixelScale, (viewTopLeft.y - viewBottomRight.y) * pixelScale);
		center = new Vector2(mainWindow.m_ScrollPanel.clipRange.x, mainWindow.m_ScrollPanel.clipRange.y);
		center.x += (size.x - clipSize.x) / 2F;
		center.y -= (size.y - clipSize.y) / 2F;
		mainWindow.m_ScrollPanel.clipRange = new Vector4(center.x, center.y, size.x, size.y);
		
		Vector3 itemSize = size;
		
		BoxCollider itemCollider = m_DragPanel.ItemPrefab.GetComponent<BoxCollider>();

		if (itemCollider != null) {
			Vector3 colliderSize = itemCollider.size;
			float diff = size.y - colliderSize.y;
			// Item height is halfway between the collider height and the viewport height, e.g. 300
			// and 500 give 400. Width is the full viewport width.
			itemSize.y = colliderSize.y + diff * 0.5F;
		}
		
		m_ItemSize = itemSize;
		m_ListGrid.cellWidth = m_ItemSize.x;
		m_ListGrid.cellHeight = m_ItemSize.y;

		// Repositions again because the main part's center and size were changed above.
		compositionBase.Reposition();
		
		m_DragPanel.ScrollFirstSignObject = m_ArrowUpObj;
		m_DragPanel.ScrollLastSignObject = m_ArrowDownObj;
	}
	
	/// <summary>
	/// Adds the click handlers and shows the current CP. If the store is already prepared, it goes
	/// straight to InitUI. Otherwise it requests the product data, shows a waiting label, resets
	/// the timer and switches to WaitProductList.
	/// </summary>
	private void Init()
	{
		m_EventListener_BtnCPShop.onClick += delegate {
			ToCPShopScene();
		};
		
		m_EventListener_BtnGacha.onClick += delegate {
			ToGachaScene();
		};

		m_EventListener_BtnLawCurrency.onClick += delegate {
			if (LawCurrencyDelegate != null) {
				LawCurrencyDelegate();
			}
		};
		
		m_EventListener_BtnLawCommerce.onClick += delegate {
			if (LawCommerceDelegate != null) {
				LawCommerceDelegate();
			}
		};
		
		m_LabelCPNum.text = PlayerContext.resource.cp.ToString();
		
		if (InAppPurchaseControl.Instance.IsPrepared()) {
			m_Proc.FuncExec = InitUI;
		}
		else {
			InAppPurchaseControl.Instance.RequestProductsDataExternal();
			m_Label_NoList.text = Localization.instance.Get("CPBUY_LABEL_WAIT_PRODUCTS");
			m_Label_NoList.gameObject.SetActive(true);
			
			m_WaitTimer = 0F;
			m_Proc.Func = WaitProductList;
		}
	}
	
	/// <summary>
	/// Moves on as soon as the store is prepared or after 5 seconds, which is about 300 frames at
	/// 60 fps. After a timeout, InitUI builds the list from whatever GetProductInfo returns; if
	/// that is empty, the no-lineup label is shown.
	/// </summary>
	private void WaitProductList()
	{
		m_WaitTimer += Time.deltaTime;
		if (InAppPurchaseControl.Instance.IsPrepared() || m_WaitTimer >= WAIT_PRODUCT_LIST_TIME) {
			m_Proc.Func = InitUI;
		}
	}
	
	private void InitUI()
	{
		InAppPurchaseControl.Instance.GetProductInfo(ref m_productInfo);
		// LoadItem is assigned before StartLoad so that every slot loaded by the panel gets filled
		// from m_productInfo.
		m_DragPanel.ReplaceDelegate = LoadItem;
		
		m_DragPanel.onLoadedItem = delegate {
			// Disabling and then re-enabling the centering component after a load makes its enable
			// logic run again against the new children.
			m_CenterOnChild.enabled = false;
			m_CenterOnChild.enabled = true;
		};
		
		m_DragPanel.StartLoad(m_productInfo.Count);
		
		m_Label_NoList.text = Localization.instance.Get("CPBUY_LABEL_NO_LINEUP");
		// The label is visible only when there are no products.
		m_Label_NoList.gameObject.SetActive(m_productInfo.Count == 0);
		
		m_Proc.FuncExec = Process;
	}
	
	/// <summary>
	/// The variable busying is true when no purchase is pending. In that case the scene-change
	/// buttons are enabled; while a purchase is pending they are disabled. The CP label is
	/// refreshed every frame.
	/// </summary>
	private void Process()
	{
		bool busying = ! InAppPurchaseControl.Instance.IsWaitingForPurchase();
		
		if (busying) {
			SystemFunction.EnableButton(m_EventListener_BtnCPShop.gameObject);
			SystemFunction.EnableButton(m_EventListener_BtnGacha.gameObject);
		}
		else {
			SystemFunction.DisableButton(m_EventListener_BtnCPShop.gameObject);
			SystemFunction.DisableButton(m_EventListener_BtnGacha.gameObject);
		}
		
		m_LabelCPNum.text = PlayerContext.resource.cp.ToString();
	}
	
	/// <summary>
	/// Only dst is used, and it indexes m_productInfo. Clicking an item's purchase button selects
	/// that product by its ID. The collider is resized after Compose and Setup so every item
	/// matches m_ItemSize.
	/// </summary>
	private void LoadItem(int src, int dst, GameObject go)
	{
		CPBuyUIItemVer2 item = go.GetComponent<CPBuyUIItemVer2>();
		item.ProductInfo = m_productInfo[dst];
		item.PurchaseCallback = (InAppPurchaseControl.ProductInfo product) => {
			InAppPurchaseControl.Instance.SelectProduct(product.productID);
		};
		item.Compose();
		item.Setup();
		item.compositionBase.collider.size = m_ItemSize;
	}
	
	private void ToCPShopScene()
	{
		SceneManager.ChangeScene("cpshop", SceneManager.Type.Object, true);
	}
	
	private void ToGachaScene()
	{
		SceneManager.ChangeScene("gacha", SceneManager.Type.Object, true);
	}
}
