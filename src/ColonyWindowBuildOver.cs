/*
 * Holds references to the build-category overlay's viewport corners, category click listeners,
 * "new" markers and scroll-direction signs, and exposes them to other code through read-only
 * properties. Its only logic is in Awake, which hides some category switches during the colony
 * repair tutorial.
 */
using UnityEngine;

public class ColonyWindowBuildOver : MonoBehaviour
{
	/// <summary>
	/// Corner transforms that other code reads through ViewTL and ViewBR.
	/// </summary>
	[SerializeField] private Transform m_ViewportTopLeft;
	[SerializeField] private Transform m_ViewportBottomRight;
	
	[SerializeField] private UIEventListener m_EventProduct;
	
	[SerializeField] private UIEventListener m_EventMilitary1;
	[SerializeField] private UIEventListener m_EventMilitary2;
	
	[SerializeField] private UIEventListener m_EventEtc;
	
	/// <summary>
	/// Per-category "new" markers that other code switches on or off through the properties below.
	/// </summary>
	[SerializeField] private GameObject m_ProductNewObject;
	
	[SerializeField] private GameObject m_Military1NewObject;
	[SerializeField] private GameObject m_Military2NewObject;
	
	[SerializeField] private GameObject m_EtcNewObject;
	
	[SerializeField] private NGUIWidgetSwitch m_SwitchProduct;
	[SerializeField] private NGUIWidgetSwitch m_SwitchMilitary1;
	[SerializeField] private NGUIWidgetSwitch m_SwitchMilitary2;
	[SerializeField] private NGUIWidgetSwitch m_SwitchEtc;
	
	[SerializeField] private GameObject m_ScrollSignLeftObject;
	[SerializeField] private GameObject m_ScrollSignRightObject;

	
	//--------------------------------------------------------------------------
	// public propaty
	//--------------------------------------------------------------------------
	
	public Transform ViewTL {
		get {return m_ViewportTopLeft;}
	}
	public Transform ViewBR {
		get {return m_ViewportBottomRight;}
	}
	
	public UIEventListener EventProduct {
		get {return m_EventProduct;}
	}
	
	public UIEventListener EventMilitary1 {
		get {return m_EventMilitary1;}
	}
	public UIEventListener EventMilitary2 {
		get {return m_EventMilitary2;}
	}
	
	public UIEventListener EventEtc {
		get {return m_EventEtc;}
	}
	
	public GameObject ProductNewObject {
		get {return m_ProductNewObject;}
	}
	
	public GameObject Military1NewObject {
		get {return m_Military1NewObject;}
	}
	public GameObject Military2NewObject {
		get {return m_Military2NewObject;}
	}
	
	public GameObject EtcNewObject {
		get {return m_EtcNewObject;}
	}
	
	public GameObject ScrollSignLeftObject {
		get {return m_ScrollSignLeftObject;}
	}
	public GameObject ScrollSignRightObject {
		get {return m_ScrollSignRightObject;}
	}
	
	private void Awake ()
	{
		// 修復モードならスイッチボタンを消す
		if( TutorialManager.IsColonyBuildRepair ){
			// Only the product, second military and etc switches are hidden, so the first military
			// category stays available in repair mode.
			m_SwitchProduct.SetActive( false );
			m_SwitchMilitary2.SetActive( false );
			m_SwitchEtc.SetActive( false );
		}
	}
}
