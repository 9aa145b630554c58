/*
 * Reference to the label that shows a catalog item's status text.
 */
using UnityEngine;

public class CPShopCatalogItemVer2Status : MonoBehaviour {

	public UILabel m_Text_TimeEnd;
}
