/*
 * Displays one CP shop catalog entry. Compose runs after Catalog and PurchaseButtonCallback are
 * set. It fades the sale plate in or out depending on whether there is a sale message, takes the
 * labels and icon from the plate components, sets up the price buttons, and fills in the name,
 * description, icon, sale text and status. The draggable camera is passed down to the buttons so
 * that dragging on them scrolls the list.
 */
using UnityEngine;

public class CPShopCatalogItemVer2 : MonoBehaviour {
	
	public SSvCpShopCatalog Catalog {get;set;}
	
	public ButtonCallbackPurchase PurchaseButtonCallback {get;set;}
	
	public CPShopCatalogItemVer2MainPlate m_MainPlateComponent;
	public CPShopCatalogItemVer2Buttons m_ButtonsComponent;
	public CPShopCatalogItemVer2SalePlate m_SalePlateComponent;
	public CPShopCatalogItemVer2Status m_StatusComponent;
	
	private UILabel m_Text_ItemName;
	private UILabel m_Text_Description;
	private UILabel m_Text_Sale;
	private UILabel m_Text_TimeEnd;
	
	private UITexture m_Tex_ItemIcon;
	
	private BoxCollider _collider;

	public BoxCollider collider {
		get {
			if (_collider == null) {
				_collider = gameObject.GetComponent<BoxCollider>();
			}
			return _collider;
		}
	}
	
	private UIDragCamera _dragCamera;
	
	public UIDragCamera DragCamera {
		get {
			if (_dragCamera == null) {
				_dragCamera = gameObject.GetComponent<UIDragCamera>();
			}
			return _dragCamera;
		}
	}
	
	/// <summary>
	/// The setter forwards the camera to the buttons component, which updates only the button
	/// groups that are active. For that reason it has to be set after Compose has activated the
	/// matching group.
	/// </summary>
	public UIDraggableCamera DraggableCamera {
		get {
			return DragCamera.draggableCamera;
		}
		set {
			DragCamera.draggableCamera = value;
			
			if (m_ButtonsComponent != null) {
				m_ButtonsComponent.DraggableCamera = value;
			}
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
	
	public void Compose()
	{
		// The sale plate is faded out through its alpha rather than deactivated. m_Text_Sale
		// becomes null so that SetupUIItems skips the sale text.
		if (! string.IsNullOrEmpty(Catalog.sales_msg)) {
			m_SalePlateComponent.alpha = 1F;
			m_Text_Sale = m_SalePlateComponent.m_Text_Sale;
		}
		else {
			m_SalePlateComponent.alpha = 0F;
			m_Text_Sale = null;
		}
		
		m_Text_ItemName = m_MainPlateComponent.m_Text_ItemName;
		m_Text_Description = m_MainPlateComponent.m_Text_Description;
		m_Tex_ItemIcon = m_MainPlateComponent.m_Tex_ItemIcon;
		
		m_Text_TimeEnd = m_StatusComponent.m_Text_TimeEnd;
		
		// Setting up the buttons activates the button group that matches the item count.
		m_ButtonsComponent.Setup(Catalog, PurchaseButtonCallback);

		SetupUIItems();
	}
	
	private void SetupUIItems()
	{
		m_Text_ItemName.text = Catalog.name;
		m_Text_Description.text = Catalog.msg;
		
		TextureLoader.SetFullPath(m_Tex_ItemIcon, CPShopResources.TexturePath_CatalogItem(Catalog.catalog_id));
		
		if (m_Text_Sale != null) {
			m_Text_Sale.text = Catalog.sales_msg;
		}

		m_Text_TimeEnd.text = Catalog.status;
	}
}
