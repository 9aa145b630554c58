/*
 * Popup setting panel bound to OptionContext.popupEnabled. Start checks the box whose
 * OptionOnOffValue.isOn equals the stored value. A click writes the clicked value when that box
 * becomes checked, and back returns to the previous scene.
 */
using UnityEngine;

/// <summary>
/// Option通知の有無用のUIです
/// 1. OptionContextにデータを保存すること
/// </summary>
public class OptionPopupUI : MonoBehaviour
{
	public	UIEventListener[]		m_EventListener_CkbPopup;

	public	UIEventListener			m_EventListener_BtnBack;					//!< 戻る

	public	UICheckbox[]			m_CheckboxPopup;

	private void Awake()
	{
	}

	private void Start()
	{
		for( int i = 0 ; i < m_EventListener_CkbPopup.Length ; ++i )
		{
			m_EventListener_CkbPopup[i].onClick		+= OnClickRadioPopup;
		}

		m_EventListener_BtnBack.onClick				+= OnClickButtonBack;

		for( int i = 0 ; i < m_CheckboxPopup.Length ; ++i )
		{
			var opt		= m_CheckboxPopup[i].GetComponent<OptionOnOffValue>();
			// With popupEnabled true, the box whose isOn is true is checked and the other is
			// unchecked. Each box needs an OptionOnOffValue component.
			m_CheckboxPopup[i].isChecked = (OptionContext.popupEnabled == opt.isOn);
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
	private void OnClickRadioPopup( GameObject go )
	{
		var checkbox		= go.GetComponent<UICheckbox>();
		if (checkbox.isChecked)
		{
			var val			= go.GetComponent<OptionOnOffValue>();
			OptionContext.popupEnabled	= val.isOn;
		}
	}

	//!< Backボタンを押したときのハンドラ群
	private void OnClickButtonBack( GameObject go )
	{
		SceneManager.BackScene();
	}

}
