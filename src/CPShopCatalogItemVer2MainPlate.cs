/*
 * References to a catalog item's name label, description label and icon texture.
 */
using UnityEngine;

public class CPShopCatalogItemVer2MainPlate : MonoBehaviour {
	
	public UILabel m_Text_ItemName;
	public UILabel m_Text_Description;
	
	public UITexture m_Tex_ItemIcon;
}
