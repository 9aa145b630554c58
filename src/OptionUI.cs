/*
 * Runs an options menu screen. Start hooks each button's click to a handler, fills the version,
 * build and UUID labels once, and disables the account button when no login account is saved. Most
 * handlers switch to a named scene; the notification handler first checks for a saved login
 * account, the terms-of-use handler opens a web view panel on the overlay layer, and back returns
 * to the previous scene.
 */
using UnityEngine;

public class OptionUI : MonoBehaviour {
	private const int WINDOW_WIDTH = 300;
	private const int WINDOW_HEIGHT = 200;

	// ----------

	/// <summary>
	/// 連携ボタン用listener
	/// </summary>
	public UIEventListener m_EventListener_BtnAccount;
	/// <summary>
	/// 通知ボタン用listener
	/// </summary>
	public UIEventListener m_EventListener_BtnNotification;
	/// <summary>
	/// 利用規約: ボタン用listener
	/// </summary>
	public UIEventListener m_EventListener_BtnTermsOfUse;
	/// <summary>
	/// DLボタン用listener
	/// </summary>
	public UIEventListener m_EventListener_BtnBundleDL;
	/// <summary>
	/// OSSライセンス: ボタン用listener
	/// </summary>
	public UIEventListener m_EventListener_BtnOSSLicense;
	/// <summary>
	/// ゲーム設定: ボタン用listener
	/// </summary>
	public UIEventListener m_EventListener_BtnGameSetting;
	/// <summary>
	/// 戻るボタン用listener
	/// </summary>
	public UIEventListener m_EventListener_BtnBack;

	/// <summary>
	/// バージョン表示用テキスト
	/// </summary>
	public UILabel m_Text_Version;
	/// <summary>
	/// ビルド表示用テキスト
	/// </summary>
	public UILabel m_Text_Build;
	/// <summary>
	/// UUID表示用テキスト
	/// </summary>
	public UILabel m_Text_UUID;

	// ----------

	void Awake() {
	}

	// Use this for initialization
	void Start () {
		// Every listener field must be assigned before Start runs, or the first subscription that
		// hits a missing one throws and the later buttons stay unwired.
		m_EventListener_BtnAccount.onClick += OnClickButtonAccount;
		m_EventListener_BtnNotification.onClick += OnClickButtonNotification;
		m_EventListener_BtnTermsOfUse.onClick += OnClickButtonTermsOfUse;
		m_EventListener_BtnBundleDL.onClick += OnClickButtonBundleDownload;
		m_EventListener_BtnOSSLicense.onClick += OnClickButtonOSSLicense;
		m_EventListener_BtnGameSetting.onClick += OnClickButtonGameSetting;
		m_EventListener_BtnBack.onClick += OnClickButtonBack;

		// The labels and the button state are set only here, so later changes to the saved data
		// are not reflected while this object lives.
		SetTexts();
		SetButtonEnable();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnDestroy () {
	}

	private void SetTexts() {
		// バージョン表示
		m_Text_Version.text = "Ver." + BundleInfo.GetBuildVersion();
		// ビルド番号表示
		m_Text_Build.text = "Build." + BundleInfo.GetBuildRevision();
		m_Text_UUID.text = "key : " + SaveContext.UUID;
	}
	private void SetButtonEnable() {
		// A null or empty account counts as logged out. Nothing here turns the button back on.
		if (string.IsNullOrEmpty(SaveContext.loginAccount)) {
			m_EventListener_BtnAccount.GetComponent<UIButton>().isEnabled = false;
		}
	}

	// 連携ボタン押下
	private void OnClickButtonAccount(GameObject go) {
		SceneManager.ChangeScene ("option_user_takeover", SceneManager.Type.Object);
	}
	// 通知ボタン押下
	private void OnClickButtonNotification(GameObject go) {
		// Same check as SetButtonEnable, but this button stays clickable and shows a localized
		// warning instead of opening the scene.
		if (!string.IsNullOrEmpty(SaveContext.loginAccount)) {
			SceneManager.ChangeScene ("option_notification", SceneManager.Type.Object);
		} else {
			ErrorDialogManager.RequestSimple(Localization.instance.Get("OPTION_WARNING_NOTIFICATION_WITHOUT_ACCOUNT"), "overlay", null, null, null, null);
		}
	}
	// DLボタン押下
	private void OnClickButtonBundleDownload(GameObject go) {
		SceneManager.ChangeScene ("option_bundle_download", SceneManager.Type.Object);
	}
	// OSSライセンスボタン押下
	private void OnClickButtonOSSLicense(GameObject go) {
		SceneManager.ChangeScene ("option_license", SceneManager.Type.Object);
	}
	// 利用規約ボタン押下
	private void OnClickButtonTermsOfUse(GameObject go) {
		// The panel is created between BeginGroup and EndGroup under this group name, and the
		// close callback clears the group by the same name, so both strings must match.
		UIManager.BeginGroup("termsofuse_webview");
		//タイトル生成＆反映
		GameObject TermsOfUse_view = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Title/panel_termsofuse_webview.prefab", "overlay");
		// If the prefab has no TermsOfUseWebView in its children, this is null and the next line
		// throws.
		TermsOfUseWebView TermsOfUse_view_script = TermsOfUse_view.GetComponentInChildren<TermsOfUseWebView>();
		TermsOfUse_view_script.ButtonCloseDelegate += delegate() {
			UIManager.ClearGroup("termsofuse_webview"); 
		};
		UIManager.EndGroup();
	}
	// ゲーム設定ボタン押下
	private void OnClickButtonGameSetting(GameObject go) {
		SceneManager.ChangeScene ("option_game", SceneManager.Type.Object);
	}
	// 戻るボタン押下
	private void OnClickButtonBack(GameObject go) {
		SceneManager.BackScene();
	}
}
