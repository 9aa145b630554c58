/*
 * Graphics settings panel that shows and edits OptionContext.modelOutline and
 * OptionContext.shaderQuality through radio-style checkbox groups. Start checks the boxes that
 * match the stored values. Each click handler writes the clicked box's value back only when that
 * box has become checked. The recommend button opens a confirmation dialog on the overlay layer;
 * confirming it moves to the benchmark scene, and cancelling changes nothing.
 */
using System;
using UnityEngine;

/// <summary>
/// Option用のUIです
/// 1. OptionContextにデータを保存すること
/// </summary>
public class OptionGraphicsUI : MonoBehaviour
{
	public	UIEventListener[]		m_EventListener_CkbOutline;					//!< アウトラインの有無
	public	UIEventListener[]		m_EventListener_CkbShader;					//!< シェーダ品質

	public	UIEventListener			m_EventListener_BtnRecommend;				//!< 推奨にする ベンチマークへ

	public	UIEventListener			m_EventListener_BtnBack;					//!< 戻る

	public	UICheckbox[]			m_CheckboxOutline;
	public	UICheckbox[]			m_CheckboxShader;

	public GameObject m_RecommendDialogPrefab;

	private void Awake()
	{
	}

	private void Start()
	{
		for( int i = 0 ; i < m_EventListener_CkbOutline.Length ; ++i )
		{
			m_EventListener_CkbOutline[i].onClick		+= OnClickRadioOutline;
		}

		for( int i = 0 ; i < m_EventListener_CkbShader.Length ; ++i )
		{
			m_EventListener_CkbShader[i].onClick		+= OnClickRadioShader;
		}

		m_EventListener_BtnRecommend.onClick		+= OnClickButtonRecommend;
		m_EventListener_BtnBack.onClick				+= OnClickButtonBack;

		for( int i = 0 ; i < m_CheckboxOutline.Length ; ++i )
		{
			var opt		= m_CheckboxOutline[i].GetComponent<OptionOnOffValue>();
			// Each outline box carries an OptionOnOffValue. A box is checked when its isOn equals
			// the stored setting, so with modelOutline false only the box whose isOn is false is
			// checked.
			m_CheckboxOutline[i].isChecked = (OptionContext.modelOutline == opt.isOn);
		}
		for( int i = 0 ; i < m_CheckboxShader.Length ; ++i )
		{
			// Shader boxes are matched by array index, not by their
			// OptionGraphicsShaderQualityValue. Box i is checked when shaderQuality equals enum
			// value i, so the array order must follow the enum order.
			m_CheckboxShader[i].isChecked = (OptionContext.shaderQuality == (OptionContext.SHADER_QUALITY)i);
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
	private void OnClickRadioOutline( GameObject go )
	{
		var checkbox		= go.GetComponent<UICheckbox>();
		// The click that leaves a box unchecked is ignored, so only the newly selected value is
		// stored.
		if (checkbox.isChecked)
		{
			var val			= go.GetComponent<OptionOnOffValue>();
			OptionContext.modelOutline = val.isOn;
		}
	}

	private void OnClickRadioShader( GameObject go )
	{
		var checkbox		= go.GetComponent<UICheckbox>();
		if( checkbox.isChecked )
		{
			var val			= go.GetComponent<OptionGraphicsShaderQualityValue>();
			OptionContext.shaderQuality = val.quality;
		}
	}

	private void OnClickButtonRecommend(GameObject go)
	{
		GameObject goDialog = UIManager.Instantiate(m_RecommendDialogPrefab, "overlay");

		var dialog = goDialog.GetComponent<OptionGraphicsRecommendDialog>();
		dialog.Setup(ConfirmOKRecommend, ConfirmCancelRecommend);
	}

	//!< Backボタンを押したときのハンドラ群
	private void OnClickButtonBack( GameObject go )
	{
		SceneManager.BackScene();
	}

	private void ConfirmOKRecommend()
	{
		SceneManager.ChangeScene("benchmark", SceneManager.Type.Object, false);
	}

	private void ConfirmCancelRecommend()
	{

	}
}
