/*
 * Selects and fills the button group that matches the number of items in a catalog.
 */
using UnityEngine;

public class CPShopCatalogItemVer2Buttons : MonoBehaviour {
	
	[System.Serializable]
	public class ButtonItem {
		public GameObject Root;
		public CPShopCatalogItemVer2Button[] Buttons;
	}
	
	public ButtonItem[] m_ButtonItems;
	
	/// <summary>
	/// Only groups whose Root is active receive the camera.
	/// </summary>
	public UIDraggableCamera DraggableCamera {
		set {
			for (int i = 0; i < m_ButtonItems.Length; ++i) {
				ButtonItem buttonItem = m_ButtonItems[i];
				
				if (buttonItem.Root.activeInHierarchy) {
					 for (int j = 0; j < buttonItem.Buttons.Length; ++j) {
						buttonItem.Buttons[j].DraggableCamera = value;
					}
				}
			}
		}
	}
	
	public void Setup(SSvCpShopCatalog catalog, ButtonCallbackPurchase callback)
	{
		int num = catalog.items != null ? catalog.items.Length : 0;
		
		for (int i = 0; i < m_ButtonItems.Length; ++i) {
			ButtonItem buttonItem = m_ButtonItems[i];
			
			// Group i is used for i+1 items. For example, 2 items activate m_ButtonItems[1] and
			// set up its first two buttons, and every other group is hidden. With zero items, or
			// more items than there are groups, all groups are hidden. The chosen group needs at
			// least as many buttons as there are items.
			if ((i + 1) == num) {
				buttonItem.Root.SetActive(true);
				for (int j = 0; j < num; ++j) {
					buttonItem.Buttons[j].Setup(catalog, catalog.items[j], callback);
				}
			}
			else {
				buttonItem.Root.SetActive(false);
			}
		}
	}
}
