/*
 * Collects a birthdate from three labels, validates it, confirms it and registers it with the
 * server, and reports a RESULT through ResultDelegate when the window is destroyed. Update drives
 * m_Proc, whose first step, Init, wires the buttons. OK leads to OpenConfirmWindow or
 * OpenNGWindow. The confirm window's OK sends the request, and the two registration handlers set
 * m_Result.
 */
using System;
using UnityEngine;

public class CPBuyBirthdateInput : MonoBehaviour
{
	public enum RESULT : int
	{ 
		CANCEL,
		REGISTER_FAIL,
		REGISTER_OK
	}
	
	#region UI

	public UIEventListener m_EventListener_BtnOK;
	public UIEventListener m_EventListener_BtnCancel;
	public UIEventListener m_EventListener_BtnTermsOfUse;
	public UILabel m_LabelYear;
	public UILabel m_LabelMonth;
	public UILabel m_LabelDay;

	public WindowBase m_WindowBase;

	public GameObject m_CheckWindowPrefab;

	#endregion

	/// <summary>
	/// Starts as CANCEL, the enum's zero value, and only the registration handlers set it; it is
	/// never reset, so a cancel after a failed attempt still reports REGISTER_FAIL.
	/// </summary>
	private RESULT m_Result;
	private Procedure m_Proc;
	private GameObject m_CheckWindowInstance;
	private ConnectBase m_Connect = new ConnectBase();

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
		if(m_CheckWindowInstance != null)
		{
			Destroy(m_CheckWindowInstance);
		}

		if(m_ResultDelegate != null)
		{
			m_ResultDelegate(m_Result);
		}
	}

	private void Init()
	{
		m_EventListener_BtnOK.onClick += (_ => 
		{ 
			int year = 0;
			int month = 0;
			int day = 0;

			// A label that doesn't parse leaves its value at 0, which Validate rejects.
			int.TryParse(m_LabelYear.text, out year);
			int.TryParse(m_LabelMonth.text, out month);
			int.TryParse(m_LabelDay.text, out day);

			if(Validate(year, month, day))
			{
				OpenConfirmWindow(year, month, day);
			}
			else
			{
				OpenNGWindow(year, month, day);
			}
		});

		m_EventListener_BtnCancel.onClick += (_ =>
		{
			m_WindowBase.Close();
		});

		m_EventListener_BtnTermsOfUse.onClick += (_ =>
		{
			if(m_TermsOfUseDelegate != null)
			{
				m_TermsOfUseDelegate();
			}
		});

		m_Proc.Func = Process;
	}

	private void Process()
	{

	}

	private void OpenConfirmWindow(int year, int month, int day)
	{
		// Any earlier confirm window is destroyed first so only one is open at a time.
		if(m_CheckWindowInstance != null)
		{
			Destroy(m_CheckWindowInstance);
		}

		m_CheckWindowInstance = UIManager.Instantiate(m_CheckWindowPrefab, "ui_fore");
		var window = m_CheckWindowInstance.GetComponent<CPBuyBirthdateCheck>();
		window.SetBirthDate(year, month, day);
		window.OkButtonDelegate += (() => 
		{
			// The lambda captures the values checked when OK was pressed, so the request sends
			// exactly what the confirm window showed.
			m_Connect.Request(BirthdateRegistRequest.Create(year, month, day),
				                  callback_BirthdateRegist,
				                  true,
				                  errHandler_BirthdateRegist);
		});
	}

	private void callback_BirthdateRegist(bool success, ServerWebResponse resp)
	{
		// REGISTER_OK needs transport success, a successful response status and a nonzero
		// registered.
		if(success && resp.IsSuccess())
		{
			var rs = resp as BirthdateRegistResponse;
			if(rs.registered != 0)
			{
				m_Result = RESULT.REGISTER_OK;
			}
			else
			{
				m_Result = RESULT.REGISTER_FAIL;
			}
		}
		else
		{
			m_Result = RESULT.REGISTER_FAIL;
		}

		if(m_Result == RESULT.REGISTER_OK)
		{
			// Only the success dialog gets a callback, and it closes this window; on failure the
			// input window stays open for another try.
			SimpleDialog.Open(Localization.instance.Get("CPBUY_DATEREGIST_COMPLETE"), "overlay", null, 
				  ()=>{m_WindowBase.Close(); }, null, null);
		}
		else
		{
			SimpleDialog.Open(Localization.instance.Get("CPBUY_DATEREGIST_INCOMPLETE"), "overlay", null, null, null, null);
		}
	}

	private bool errHandler_BirthdateRegist(ServerWebResponse resp)
	{
		m_Result = RESULT.REGISTER_FAIL;
		
		return false;
	}

	private void OpenNGWindow(int year ,int month, int day)
	{
		SimpleDialog.Open(Localization.instance.Get("CPBUY_DATEINPUT_ERROR"), "overlay", null, null, null, null);
	}

	private bool Validate(int year, int month, int day)
	{
		bool result = true;
		
		// Accepts years 1800 through 2099; each failing check clears result instead of returning
		// early.
		if( year < 1800 || year >= 2100)
		{
			result = false;
		}
		
		// Month is range-checked first so dayMax[month-1] stays in bounds; e.g. month 4 reads
		// dayMax[3] = 30, so day 31 fails.
		if(1 <= month && month <= 12)
		{
			int[] dayMax = {31,29,31,30,31,30,31,31,30,31,30,31};
			
			if(1 <= day && day <= dayMax[month-1])
			{
				;//無し
			}
			else
			{
				result =false;
			}
		}
		else
		{
			result = false;
		}
		
		return result;
	}
}
