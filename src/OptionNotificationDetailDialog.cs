/*
 * Dialog that shows the name and info of one option entry from DataContext and destroys itself
 * once its window has closed. Open is the entry point: it creates the dialog from its prefab on
 * the overlay layer and fills the texts through Setup. The OK button closes the WindowBase.
 */
using UnityEngine;

/// <summary>
/// Option用のUIです
/// </summary>
public class OptionNotificationDetailDialog : MonoBehaviour
{
	public	UIEventListener		m_EventListener_BtnOk;			//!< はい
	public	UILabel				m_TextTitle;					//-- Label テキストタイトル
	public	UILabel				m_TextDescription;				//-- Label テキスト説明
	public	WindowBase			m_WindowBase;					//-- WindowBase

	private void Awake()
	{
	}


	private void Start()
	{
		m_EventListener_BtnOk.onClick += (GameObject go) => {
			this.m_WindowBase.Close();
		};

		m_WindowBase.ClosedDelegate += (WindowBase wb) =>
		{
			GameObject.Destroy( this.gameObject );
		};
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
	
	public static OptionNotificationDetailDialog Open(string key)
	{
		// Open returns null and creates nothing when DataContext has no entry for the key, so
		// callers must null-check the result.
		OptionNotificationDetailDialog ret = null;

		var opt = DataContext.GetOptionBaseData(key);
		if( opt != null )
		{
			var go			= UIManager.Instantiate("Assets/Resources/Prefabs/Option/dialog_notification_detail.prefab", "overlay");
			ret				= go.GetComponent<OptionNotificationDetailDialog>();
			ret.Setup(opt.name, opt.info);
		}

		return ret;
	}

	//--------------------------------------------------------
	// プライベート
	//--------------------------------------------------------

	private void Setup(string title, string description)
	{
		m_TextTitle.text		= title;
		m_TextDescription.text	= description;
	}
}
