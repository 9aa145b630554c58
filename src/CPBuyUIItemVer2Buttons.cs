/*
 * Holds the buy-button listener that CPBuyUIItemVer2.Compose copies out.
 */
using UnityEngine;

public class CPBuyUIItemVer2Buttons : MonoBehaviour {

	public UIEventListener m_EventListener_BtnBuy;
}
