/*
 * Main options menu panel. Start subscribes each of five buttons to a handler and fills the
 * version, build and key labels once. The sound, graphics, popup and report buttons each move to
 * the matching option_* scene through SceneManager.ChangeScene with type Object, and the back
 * button returns with SceneManager.BackScene. Start dereferences every field without a null check,
 * so all of them must be assigned in the inspector.
 */
using UnityEngine;

/// <summary>
/// Option game用のUIです
/// </summary>
public class OptionGameUI : MonoBehaviour
{
	public	UIEventListener		m_EventListener_BtnSound;			//!< Objectを割り当ててください
	public	UIEventListener		m_EventListener_BtnGraphics;		//!< Objectを割り当ててください
	public	UIEventListener		m_EventListener_BtnPopup;			//!< Objectを割り当ててください
	public	UIEventListener		m_EventListener_BtnReport;			//!< Objectを割り当ててください

	public	UIEventListener		m_EventListener_BtnBack;			//!< Objectを割り当ててください

	public	UILabel				m_Text_Version;						//!< Labelを割り当ててください

	public	UILabel				m_Text_Build;						//!< Labelを割り当ててください

	public	UILabel				m_Text_UUID;						//!< uuidの表示

	private void Awake()
	{
	}

	private void Start()
	{
		m_EventListener_BtnSound.onClick		+= OnClickButtonSound;
		m_EventListener_BtnGraphics.onClick		+= OnClickButtonGraphics;
		m_EventListener_BtnPopup.onClick		+= OnClickButtonPopup;
		m_EventListener_BtnReport.onClick		+= OnClickButtonReport;
		m_EventListener_BtnBack.onClick			+= OnClickButtonBack;

		SetTexts();
		SetButtonEnable();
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

	//!< テキストの更新
	private void SetTexts()
	{
		// The labels are written only here, so they show the values as of Start; for example, a
		// build version of 1.2.0 displays as "Ver.1.2.0".
		m_Text_Version.text = "Ver." + BundleInfo.GetBuildVersion();
		m_Text_Build.text =  "Build." + BundleInfo.GetBuildRevision();
		// The UUID is read once from SaveContext.UUID and prefixed with "key : ", so later changes
		// to it are not shown.
		m_Text_UUID.text = "key : " + SaveContext.UUID;
	}

	private void SetButtonEnable()
	{
	}

	//!< ボタンを押したときのハンドラ群
	private void OnClickButtonSound( GameObject go )
	{
		SceneManager.ChangeScene("option_sound", SceneManager.Type.Object);
	}

	private void OnClickButtonGraphics( GameObject go )
	{
		SceneManager.ChangeScene("option_graphics", SceneManager.Type.Object);
	}

	private void OnClickButtonPopup( GameObject go )
	{
		SceneManager.ChangeScene("option_popup", SceneManager.Type.Object);
	}

	private void OnClickButtonReport( GameObject go )
	{
		SceneManager.ChangeScene("option_report", SceneManager.Type.Object);
	}

	private void OnClickButtonBack( GameObject go )
	{
		SceneManager.BackScene();
	}
}
