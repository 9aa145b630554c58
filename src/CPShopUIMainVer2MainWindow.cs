/*
 * Holds inspector references to the main window's scroll bar, viewport corners, sizing transforms
 * and up arrow, which CPShopUIMainVer2.Compose copies out after creating the window.
 */
using UnityEngine;

public class CPShopUIMainVer2MainWindow : MonoBehaviour
{
	public UIScrollBar m_ScrollBar;
	public Transform m_ViewportTopLeft;
	public Transform m_ViewportBottomRight;
	public Transform m_ScrollBarBackgroundTrans;
	public Transform m_ScrollBarTopTrans;
	public Transform m_WindowSpriteTrans;
	public Transform m_WindowTopLeftTrans;
	public GameObject m_ArrowUpRef;
}
