/*
 * Asks for parental consent before a purchase and reports DENIED or ACCEPTED when the window is
 * destroyed. OK accepts and closes. Cancel first shows a cannot-buy dialog whose callback denies
 * and closes. Update drives m_Proc, which runs Init to wire the buttons and fill the product
 * label.
 */
using System;
using UnityEngine;

public class CPBuyParentalConfirm : MonoBehaviour
{
	public enum RESULT
	{
		DENIED,
		ACCEPTED
	}

	#region UI

	public UIEventListener m_EventListener_BtnOK;
	public UIEventListener m_EventListener_BtnCancel;
	public UIEventListener m_EventListener_BtnTermsOfUse;
	public UILabel m_LabelPurchaseInfo;
	
	public WindowBase m_WindowBase;

	#endregion

	/// <summary>
	/// Defaults to DENIED, the enum's zero value, so a close by any route other than OK reports a
	/// denial.
	/// </summary>
	private RESULT m_Result;
	private Procedure m_Proc;

	private System.Action<RESULT> m_ResultDelegate;
	private System.Action m_TermsOfUseDelegate;

	public System.Action TermsOfUseDelegate
	{
		get { return m_TermsOfUseDelegate; }
		set { m_TermsOfUseDelegate = value; }
	}

	public System.Action<RESULT> ResultDelegate
	{
		get { return m_ResultDelegate; }
		set { m_ResultDelegate = value; }
	}

	public InAppPurchase.ProductInfo ProductInfo
	{
		get;
		set;
	}
	
	private void Awake()
	{
		
	}
	
	// Use this for initialization
	private void Start()
	{
		m_WindowBase.ClosedDelegate += (_ =>
		{
			UIManager.RemoveUIObject(gameObject);
		});
		
		m_Proc = new Procedure(Init);
	}
	
	// Update is called once per frame
	private void Update()
	{
		m_Proc.Execute();
	}
	
	private void OnDestroy()
	{
		if(m_ResultDelegate != null)
		{
			m_ResultDelegate(m_Result);
		}
	}
	
	private void Init()
	{
		m_EventListener_BtnOK.onClick += (_ => 
		{
			m_Result = RESULT.ACCEPTED;
			m_WindowBase.Close();
		});
		
		m_EventListener_BtnCancel.onClick += (_ =>
		{
			SimpleDialog.Open(Localization.instance.Get("CPBUY_MESSAGE_CANNOT_BUY"), "overlay", null,
			                  () => {
				m_Result = RESULT.DENIED;
				m_WindowBase.Close();
			}, null, null);
		});
		
		m_EventListener_BtnTermsOfUse.onClick += (_ =>
		{
			if(m_TermsOfUseDelegate != null)
			{
				m_TermsOfUseDelegate();
			}
		});

		// ProductInfo must be set before Init runs, as CPBuyMain does right after instantiating;
		// e.g. name Gems and price 120 show as Gems (120).
		m_LabelPurchaseInfo.text = string.Format("{0} ({1})", ProductInfo.name, ProductInfo.price);
		
		m_Proc.Func = Process;
	}
	
	private void Process()
	{
		
	}
}
