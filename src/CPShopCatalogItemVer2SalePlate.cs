/*
 * Fades every widget in the sale plate together while keeping each widget's own relative alpha.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPShopCatalogItemVer2SalePlate : MonoBehaviour {
	
	class WidgetInfo {
		public UIWidget widget;
		/// <summary>
		/// The widget's alpha as captured in Awake.
		/// </summary>
		public float orgAlpha;
	}
	
	public UILabel m_Text_Sale;
	
	private List<WidgetInfo> m_WidgetList = new List<WidgetInfo>();
	
	private float m_Alpha = 1F;
	
	public float alpha {
		get {
			return m_Alpha;
		}
		// Each widget gets its Awake alpha multiplied by the value; e.g. 0.8 times 0.5 gives 0.4,
		// and setting 1 restores the original. A value set before Awake is stored but has no
		// widgets to apply to.
		set {
			m_Alpha = value;
			
			foreach (WidgetInfo widget in m_WidgetList) {
				widget.widget.alpha = widget.orgAlpha * m_Alpha;
			}
		}
	}
	
	void Awake()
	{
		// The true argument includes inactive children.
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
		
		foreach (UIWidget widget in widgets) {
			WidgetInfo widgetInfo = new WidgetInfo();
			widgetInfo.widget = widget;
			widgetInfo.orgAlpha = widget.alpha;
			
			m_WidgetList.Add(widgetInfo);
		}
	}
}
