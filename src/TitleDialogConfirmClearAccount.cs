using System;
using UnityEngine;

/// <summary>
/// アカウント利用不可ダイアログ. Shown on the title when the saved account cannot be used here,
/// either because it belongs to another platform or because another device (UUID) has logged in
/// with it. The player can reset the account, take it over with its password, or read the terms;
/// the caller decides what each choice does.
/// </summary>
public class TitleDialogConfirmClearAccount : MonoBehaviour
{
	/// <summary>
	/// 利用不可の理由.
	/// </summary>
	public enum MODE
	{
		CROSS_PLATFORM,		// 利用プラットフォーム不一致
		UUID_MISMATCH,		// 違うUUIDでログイン済
	}

	private const string GROUP_NAME = "title_confirm_clear_account";

	#region Script Inspecter Variables

	[SerializeField] private WindowBase m_Window;
	[SerializeField] private GameObject m_MessageCrossPlatform;	// 案内メッセージ(プラットフォーム不一致)
	[SerializeField] private GameObject m_MessageUUIDMismatch;		// 案内メッセージ(UUID不一致)
	[SerializeField] private UILabel m_LabelAccount;				// ゲームID
	[SerializeField] private GameObject m_TransferEnabled;			// 引継ぎパスワード設定済みの表示
	[SerializeField] private UIEventListener m_BtnReset;			// 「リセット」ボタン
	[SerializeField] private UIEventListener m_BtnTransfer;		// 「データ引継ぎ」ボタン
	[SerializeField] private UIEventListener m_BtnTerms;			// 「規約」ボタン

	#endregion

	/// <summary>
	/// Opens the dialog on the overlay. Reset and takeover close it before their callback runs;
	/// the terms leave it open underneath the page they open.
	/// </summary>
	public static TitleDialogConfirmClearAccount Create(MODE mode, string account, bool transferEnabled, Action resetDelegate, Action transferDelegate, Action termsDelegate)
	{
		UIManager.BeginGroup(GROUP_NAME);
		TitleDialogConfirmClearAccount dialog = UIManager.Instantiate("Assets/Resources/Prefabs/Title/window_confirm_clear_account.prefab", "overlay", UIAnchor.Side.Center).GetComponent<TitleDialogConfirmClearAccount>();
		dialog.Setup(mode, account, transferEnabled, resetDelegate, transferDelegate, termsDelegate);
		UIManager.EndGroup();
		return dialog;
	}

	private void Setup(MODE mode, string account, bool transferEnabled, Action resetDelegate, Action transferDelegate, Action termsDelegate)
	{
		m_MessageCrossPlatform.SetActive(mode == MODE.CROSS_PLATFORM);
		m_MessageUUIDMismatch.SetActive(mode == MODE.UUID_MISMATCH);
		m_LabelAccount.text = account;
		m_TransferEnabled.SetActive(transferEnabled);

		// The back key is ignored; only the choices close the window.
		m_Window.Locked = true;
		m_Window.ClosedDelegate += delegate(WindowBase wb) {
			UIManager.ClearGroup(GROUP_NAME);
		};

		m_BtnReset.onClick = delegate(GameObject go) {
			Close(resetDelegate);
		};
		m_BtnTransfer.onClick = delegate(GameObject go) {
			Close(transferDelegate);
		};
		m_BtnTerms.onClick = delegate(GameObject go) {
			if (termsDelegate != null) {
				termsDelegate();
			}
		};
	}

	private void Close(Action next)
	{
		m_BtnReset.onClick = null;
		m_BtnTransfer.onClick = null;
		m_BtnTerms.onClick = null;
		m_Window.Close();
		if (next != null) {
			next();
		}
	}
}
