/*
 * Shows one purchase option's term and price, and reports a click with its catalog and item to a
 * callback.
 */
using UnityEngine;

public class CPShopCatalogItemVer2Button : MonoBehaviour {
	
	public UIEventListener m_EventListener_Button;

	public UILabel m_Text_Type;
	public UILabel m_Text_Price;
	
	private SSvCpShopCatalog m_Catalog;
	private SSvCpShopItems m_Item;
	
	private UIDragCamera _dragCamera;
	
	public UIDragCamera DragCamera {
		get {
			if (_dragCamera == null) {
				_dragCamera = gameObject.GetComponent<UIDragCamera>();
			}
			return _dragCamera;
		}
	}
	
	public UIDraggableCamera DraggableCamera {
		get {
			return DragCamera.draggableCamera;
		}
		set {
			DragCamera.draggableCamera = value;
		}
	}
	
	public void Setup(SSvCpShopCatalog catalog, SSvCpShopItems item, ButtonCallbackPurchase callback)
	{
		m_Catalog = catalog;
		m_Item = item;
		
		// Assigning with = replaces any earlier handler, so calling Setup again does not stack
		// handlers. A null callback is checked at click time.
		m_EventListener_Button.onClick = delegate {
			if (callback != null) {
				callback(catalog, item);
			}
		};
		
		m_Text_Type.text = item.str_term;
		// The price is put into the localized template in place of [CP_01].
		m_Text_Price.text = Localization.instance.Get("SHOP_BUTTON_PRICE_ITEM").Replace("[CP_01]", item.price.ToString());
	}
}
