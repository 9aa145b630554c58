/*
 * Holds the labels and sprite that CPBuyUIItemVer2.Compose copies out.
 */
using UnityEngine;

public class CPBuyUIItemVer2MainPlate : MonoBehaviour {

	public UILabel m_LabelItemName;
	public UILabel m_LabelItemAddCP;
	public UILabel m_LabelItemPrice;
	public UISprite m_SprItemType;
}
