/*
 * Holds references to the main window's widgets and transforms, which CPBuyUIMainVer2.Compose
 * reads and resizes when it lays out the screen.
 */
using UnityEngine;

public class CPBuyUIMainVer2MainWindow : MonoBehaviour {

	
	public NGUIScrollPanel m_DragPanel;
	public UIGrid m_ListGrid;
	public FlexibleCenterOnChild m_CenterOnChild;
	public UIPanel m_ScrollPanel;
	public UILabel m_Label_NoList;
	public UIScrollBar m_ScrollBar;
	public Transform m_ViewportTopLeft;
	public Transform m_ScrollBarBackgroundTrans;
	public Transform m_ScrollBarTopTrans;
	public Transform m_WindowSpriteTrans;
	public Transform m_WindowTopLeftTrans;
	public GameObject m_ArrowUpObj;
}
