/*
 * Battlefield report setting panel bound to OptionContext.reportOnBattlefieldEnabled. Start checks
 * the box whose OptionOnOffValue.isOn matches the stored value. A click stores the value of a box
 * that has become checked, and back returns to the previous scene.
 */
using UnityEngine;

/// <summary>
/// Option通知の有無用のUIです
/// </summary>
public class OptionReportUI : MonoBehaviour
{
	public	UIEventListener[]		m_EventListener_CkbReportOnBattlefield;					//!< 戦場アラート報告

	public	UIEventListener			m_EventListener_BtnBack;					//!< 戻る

	public	UICheckbox[]			m_CheckboxReportOnBattlefield;

	private void Awake()
	{
	}

	private void Start()
	{
		for( int i = 0 ; i < m_EventListener_CkbReportOnBattlefield.Length ; ++i )
		{
			m_EventListener_CkbReportOnBattlefield[i].onClick		+= OnClickRadioReportOnBattlefield;
		}

		m_EventListener_BtnBack.onClick				+= OnClickButtonBack;

		for( int i = 0 ; i < m_CheckboxReportOnBattlefield.Length ; ++i )
		{
			var opt		= m_CheckboxReportOnBattlefield[i].GetComponent<OptionOnOffValue>();
			// Each box must carry an OptionOnOffValue. With the setting false, only the box whose
			// isOn is false is checked.
			m_CheckboxReportOnBattlefield[i].isChecked = (OptionContext.reportOnBattlefieldEnabled == opt.isOn);
		}
	}

	private void Update()
	{
	}

	private void OnDestroy()
	{
	}

	//--------------------------------------------------------
	// パブリック
	//--------------------------------------------------------
	
	
	//--------------------------------------------------------
	// プライベート
	//--------------------------------------------------------

	//!< ラジオボタンを押したときのハンドラ群
	private void OnClickRadioReportOnBattlefield( GameObject go )
	{
		var checkbox		= go.GetComponent<UICheckbox>();
		// The unchecking side of the radio change is skipped, so the stored value comes from the
		// selected box.
		if (checkbox.isChecked)
		{
			var val			= go.GetComponent<OptionOnOffValue>();
			OptionContext.reportOnBattlefieldEnabled	= val.isOn;
		}
	}

	//!< Backボタンを押したときのハンドラ群
	private void OnClickButtonBack( GameObject go )
	{
		SceneManager.BackScene();
	}

}
