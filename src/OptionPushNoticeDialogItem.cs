/*
 * One row in the push category list. Setup binds the row to an option key, shows that key's name,
 * keeps the checkbox in step with OptionContext's per-key push setting and wires the detail button
 * to open a dialog. UpdateByPushEnable greys the row and blocks its checkbox while push is
 * disabled, and restores the colors saved in Setup when push is enabled.
 */
using UnityEngine;

/// <summary>
/// Option用のUIです
/// 1. OptionContextにデータを保存すること
/// </summary>
public class OptionPushNoticeDialogItem : MonoBehaviour
{
	public	UICheckbox		m_Checkbox;				//!< チェック
	public	UIEventListener	m_EventListener_BtnDetail;	//!< 詳細
	public	UILabel			m_LabelName;			//!< 名前

	public UISprite m_SprCheck; //!< チェックSprite
	public UISprite m_SprBG; //!< 背景Sprite

	private string m_OptionSettingKey;				//!< 設定用のキー

	private Color m_OrigColorText;				//!< デフォルトの色
	private Color m_OrigColorCheck;				//!< デフォルトの色
	private Color m_OrigColorBG;				//!< デフォルトの色

	private void Awake()
	{
	}

	private void Start()
	{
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
	public void Setup(string key) {

		m_OptionSettingKey = key;

		var opt = DataContext.GetOptionBaseData(m_OptionSettingKey);
		// When DataContext has no entry for the key, the label keeps its prefab text, but the
		// checkbox and detail button are still bound.
		if (opt != null) {
			//-- 名称
			m_LabelName.text = opt.name;
		}

		//-- チェック変更
		m_Checkbox.onStateChange += ((bool state) => {
			OptionContext.setPushNoticeTypeEnable(m_OptionSettingKey, state);
		});

		//-- チェック変更
		m_Checkbox.isChecked = OptionContext.getPushNoticeTypeEnable(m_OptionSettingKey);

		//-- 詳細ボタン
		m_EventListener_BtnDetail.onClick += ((GameObject go) => {
			OptionNotificationDetailDialog.Open(m_OptionSettingKey);
		});

		// The colors are saved at the end of Setup, so UpdateByPushEnable must run after Setup;
		// before it, these fields hold default Color values.
		m_OrigColorText = m_LabelName.color;
		m_OrigColorCheck = m_SprCheck.color;
		m_OrigColorBG = m_SprBG.color;
	}

	public void UpdateByPushEnable(bool enabled)
	{
		if (enabled)
		{
			m_LabelName.color = m_OrigColorText;
			m_SprCheck.color = new Color(m_OrigColorCheck.r, m_OrigColorCheck.g, m_OrigColorCheck.b, m_SprCheck.color.a);

			m_SprBG.color = new Color(m_OrigColorBG.r, m_OrigColorBG.g, m_OrigColorBG.b, m_SprBG.color.a);

			m_Checkbox.gameObject.GetComponent<Collider>().enabled = true;
		}
		else
		{
			// Color.gray is (0.5, 0.5, 0.5, 1), so white text (1,1,1,1) becomes (0.5,0.5,0.5,1).
			// The sprites scale only their RGB by 0.5 and keep their current alpha.
			m_LabelName.color = m_OrigColorText * Color.gray;
			m_SprCheck.color = new Color(m_OrigColorCheck.r * Color.gray.r, m_OrigColorCheck.g * Color.gray.r, m_OrigColorCheck.b * Color.gray.r, m_SprCheck.color.a);
			m_SprBG.color = new Color(m_OrigColorBG.r * Color.gray.r, m_OrigColorBG.g * Color.gray.r, m_OrigColorBG.b * Color.gray.r, m_SprBG.color.a);

			// Disabling the collider stops the checkbox from receiving clicks.
			m_Checkbox.gameObject.GetComponent<Collider>().enabled = false;
		}
	}
}
