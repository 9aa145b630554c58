/*
 * Shows one purchasable product as a composed UI item built from a main-plate prefab and a button
 * prefab. Compose instantiates both, adds their parts to the UICompositionBase, copies the label,
 * sprite and buy-button references out of their components, and repositions. Setup, run from
 * Start, fills those widgets from ProductInfo and forwards buy clicks to PurchaseCallback. For
 * that reason Compose must have run and ProductInfo must be set before Start.
 */
using UnityEngine;

public class CPBuyUIItemVer2 : MonoBehaviour {

	#region UI
	
	public GameObject m_MainPlatePrefab;
	public GameObject m_ButtonPrefab;

	private UIEventListener m_EventListener_BtnBuy;
	private UILabel m_LabelItemName;
	private UILabel m_LabelItemAddCP;
	private UILabel m_LabelItemPrice;
	private UISprite m_SprItemType;

	// 合成用
	private UICompositionBase m_CompositionBase; 
	private GameObject m_MainPlateInstance;
	private GameObject m_ButtonInstance;
	
	private UICompositionParts m_MainPlateParts;
	private UICompositionParts m_ButtonParts;

	private CPBuyUIItemVer2MainPlate m_MainPlateComponent;
	private CPBuyUIItemVer2Buttons m_ButtonComponent;

	#endregion
	
	public InAppPurchaseControl.ProductInfo ProductInfo{get; set;}
	public System.Action<InAppPurchaseControl.ProductInfo> PurchaseCallback{get; set;}

	public UICompositionBase compositionBase
	{
		get
		{
			// Looks the component up once and caches it.
			if( m_CompositionBase == null )
			{
				m_CompositionBase = GetComponent<UICompositionBase>();
			}
			return m_CompositionBase;
		}
	}
	
	private void Awake()
	{
		
	}
	
	// Use this for initialization
	private void Start()
	{
		Setup();
	}
	
	// Update is called once per frame
	private void Update()
	{
		
	}
	
	private void OnDestroy()
	{
		
	}

	public void Compose()
	{
		compositionBase.ClearParts(false);

		// Instances and components are cached, so a later Compose reuses them after ClearParts
		// instead of making new copies.
		if(m_MainPlateInstance == null)
		{
			m_MainPlateInstance = Instantiate( m_MainPlatePrefab ) as GameObject;
		}
		if(m_MainPlateParts == null)
		{
			m_MainPlateParts = m_MainPlateInstance.GetComponent<UICompositionParts>();
		}
		compositionBase.AddParts(m_MainPlateParts);
		if(m_MainPlateComponent == null)
		{
			m_MainPlateComponent = m_MainPlateInstance.GetComponent<CPBuyUIItemVer2MainPlate>();
		}
		m_LabelItemName = m_MainPlateComponent.m_LabelItemName;
		m_LabelItemAddCP = m_MainPlateComponent.m_LabelItemAddCP;
		m_LabelItemPrice = m_MainPlateComponent.m_LabelItemPrice;
		m_SprItemType = m_MainPlateComponent.m_SprItemType;

		if(m_ButtonInstance == null)
		{
			m_ButtonInstance = Instantiate( m_ButtonPrefab ) as GameObject;
		}
		if(m_ButtonParts == null)
		{
			m_ButtonParts = m_ButtonInstance.GetComponent<UICompositionParts>();
		}
		compositionBase.AddParts(m_ButtonParts);
		if(m_ButtonComponent == null)
		{
			m_ButtonComponent = m_ButtonInstance.GetComponent<CPBuyUIItemVer2Buttons>();
		}

		m_EventListener_BtnBuy = m_ButtonComponent.m_EventListener_BtnBuy;
		
		compositionBase.Reposition();
	}
	
	public void Setup()
	{
		m_EventListener_BtnBuy.onClick += (_ => 
		{
			if(PurchaseCallback != null)
			{
				PurchaseCallback(ProductInfo);
			}
		});

		m_LabelItemName.text = ProductInfo.name;
		// N0 adds group separators and no decimals; e.g. 1200 gives 1,200 under an English
		// culture.
		m_LabelItemAddCP.text = string.Format("{0:N0}", ProductInfo.addCp);
		m_LabelItemPrice.text = ProductInfo.price;
		// The sprite name is the product ID after its last dot, e.g. a.b.cp100 gives cp100; with
		// no dot, LastIndexOf returns -1 and the whole ID is used.
		m_SprItemType.spriteName = ProductInfo.productID.Substring(ProductInfo.productID.LastIndexOf('.') + 1);
	}
}
