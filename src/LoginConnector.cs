/*
 * Wraps the login-related server calls. Each Request method builds a request, often from
 * LoginUtil.LoginInfo, and sends it through ConnectBase's Request. Only when sending is accepted
 * does it store the caller's delegate and any requested account ID or UUID. The matching Callback
 * method copies the response into fields or global contexts on success, then calls the stored
 * delegate once with the success flag and clears it. Account ID and UUID change only after a
 * successful register or transfer, so a failed attempt keeps the earlier values.
 */
using UnityEngine;
using System;

/*
 * コネクトのラッパ
 * シーンで使用するコネクトは全てここを通して行う
 */
public class LoginConnector : ConnectBase
{
	// 設定したアカウントIDとUUID
	private string m_AccountID = string.Empty;
	/// <summary>
	/// These are pending values from the last register or transfer request. They are copied into
	/// m_AccountID and m_UUID only by a successful callback.
	/// </summary>
	private string m_AccountIDReq = string.Empty;
	private string m_UUID = string.Empty;
	private string m_UUIDReq = string.Empty;

	// 最後にログインしたワールド
	public SSvWorldInfo LastLoginWorld;
	
	// コールバック マップの記録
	private CommonWorldSelectResponse m_WorldSelect;
	/// <summary>
	/// Last login response, kept after CallbackLogin stores it.
	/// </summary>
	private LoginResponse m_Login;
	private RegistUserResponse m_RegistUser;
	private CommonSeasonChangeResponse m_SeasonChange;
	private CommonCheckAccountTransferResponse m_CheckAcountTranfer;
	private UserTutorialReplayResponse m_TutorialReplay;

	// レスポンスの取得
	public CommonWorldSelectResponse WorldSelect { get { return m_WorldSelect; } }
	public RegistUserResponse RegistUser { get { return m_RegistUser; } }
	public CommonSeasonChangeResponse SeasonChange { get { return m_SeasonChange; } }
	public CommonCheckAccountTransferResponse CheckAccountTransfer { get { return m_CheckAcountTranfer; } }
	public UserTutorialReplayResponse TutorialReplay { get { return m_TutorialReplay; } }
	
	// アカウントIDとUUIDの取得
	public string AccountID { get { return m_AccountID; } }
	public string UUID { get { return m_UUID; } }

	/*
	 * サーバ登録をリクエスト
	 */
	public bool RequestRegisterAccount(string uuid, Action<bool> dlgt, ServerWebAccessManager.ErrorMessageHandler errmsgHandler = null)
	{
		// Registration builds its info from the UUID alone, with an empty account and language 0.
		LoginUtil.LoginInfo info = new LoginUtil.LoginInfo(string.Empty, uuid, 0);
		bool valid = Request(CommonRegistAccountRequest.Create(
			info.uuid, info.platform_id, info.bank_device_id),
			CallbackRegisterAccount, false, errmsgHandler);
		if (valid == true)
		{
			SystemFunction.ShowIndicator(true);

			m_UUIDReq = uuid;
			// The delegate is stored only if the request was accepted. A new request of the same
			// kind made before the callback replaces it.
			m_RegistAccountDelegate = dlgt;
		}
		return valid;
	}
	private Action<bool> m_RegistAccountDelegate = null;
	
	/*
	 * アカウント引継をリクエスト
	 */
	public bool RequestTransferAccount(string account, string uuid, int lang, string password, Action<bool> dlgt, ServerWebAccessManager.ErrorMessageHandler errmsgHandler = null)
	{
		LoginUtil.LoginInfo info = new LoginUtil.LoginInfo(account, uuid, lang);

		// 入力パスワードのハッシュ生成
		string pass = LoginUtil.GetPasswordDigest(password);
		
		bool valid = Request(CommonAccountTransferRequest.Create(
			info.account, info.secure_id, info.uuid, info.language, info.platform_id, info.store_id, pass),
			CallbackTransferAccount, true, errmsgHandler);
		if (valid == true)
		{
			m_AccountIDReq = account;
			m_UUIDReq = uuid;

			m_TransferAccountDelegate = dlgt;
		}
		return valid;
	}
	private Action<bool> m_TransferAccountDelegate = null;

	/*
	 * アカウント引継を確認をリクエスト
	 */
	public bool RequestCheckTransferAccount(string account, string uuid, int lang, string password, Action<bool> dlgt, ServerWebAccessManager.ErrorMessageHandler errmsgHandler = null)
	{
		LoginUtil.LoginInfo info = new LoginUtil.LoginInfo(account, uuid, lang);

		// 入力パスワードのハッシュ生成
		string pass = LoginUtil.GetPasswordDigest(password);
		
		bool valid = Request(CommonCheckAccountTransferRequest.Create(
			info.account, info.secure_id, info.uuid, info.language, info.platform_id, info.store_id, pass),
			CallbackCheckTransferAccount, true, errmsgHandler);
		if (valid == true)
		{
			// The check stores no requested IDs; its result is read through CheckAccountTransfer.
			m_CheckTransferAccountDelegate = dlgt;
		}
		return valid;
	}
	private Action<bool> m_CheckTransferAccountDelegate = null;

	/// <summary>
	/// ログインをリクエスト
	/// </summary>
	public bool RequestLogin(string account, int lang, Action<bool> dlgt)
	{
		// Login takes its UUID from SaveContext rather than from a stored field, and it also sends
		// the server and client data versions.
		LoginUtil.LoginInfo info = new LoginUtil.LoginInfo(account, SaveContext.UUID, lang);

		bool valid = Request(LoginRequest.Create(
			info.account, info.secure_id, info.check_code, info.uuid, info.language, info.platform_id, info.store_id, DataContext.svDataVer, DataContext.clDataVer, info.bank_device_id),
				CallbackLogin);
		if (valid == true)
		{
			// The indicator is shown only for accepted requests and is hidden again in
			// CallbackLogin.
			SystemFunction.ShowIndicator(true);

			m_LoginDelegate = dlgt;
		}
		return valid;
	}
	private Action<bool> m_LoginDelegate = null;

	/*
	 * ユーザー登録をリクエスト
	 */
	public bool RequestRegistUser(string account, int lang, string name, int nation_id, string invite_code, Action<bool> dlgt)
	{
		LoginUtil.LoginInfo info = new LoginUtil.LoginInfo(account, SaveContext.UUID, lang);

		bool valid = Request(RegistUserRequest.Create(
			info.account, info.secure_id, info.check_code, info.uuid, info.language, info.platform_id, info.store_id, name, nation_id, invite_code),
				CallbackRegistUser);
		if (valid == true)
		{
			m_RegistUserDelegate = dlgt;
		}
		return valid;
	}
	private Action<bool> m_RegistUserDelegate = null;

	/*
	 * 招待コードチェックをリクエスト
	 */
	public bool RequestInviteCodeCheck(string invite_code, Action<bool> dlgt, ServerWebAccessManager.ErrorMessageHandler errmsgHandler = null)
	{
		// Invite-code checks send only the code, with no account data.
		bool valid = Request(InviteCodeCheckRequest.Create(invite_code),
				CallbackInviteCodeCheck, false, errmsgHandler);
		if (valid == true)
		{
			m_InviteCodeCheckDelegate = dlgt;
		}
		return valid;
	}
	private Action<bool> m_InviteCodeCheckDelegate = null;

	/*
	 * 統制国チェンジ時の攻略成功フラグをリクエスト
	 */
	public bool RequestSeasonChange(string account, int lang, int nation_id, Action<bool> dlgt)
	{
		LoginUtil.LoginInfo info = new LoginUtil.LoginInfo(account, SaveContext.UUID, lang);
		
		bool valid = Request(CommonSeasonChangeRequest.Create(
			info.account, info.secure_id, info.check_code, info.uuid, info.language, info.platform_id, info.store_id, nation_id),
			CallbackSeasonChange);
		if (valid == true)
		{
			m_SeasonChangeDelegate = dlgt;
		}
		return valid;
	}
	private Action<bool> m_SeasonChangeDelegate = null;

	/*
	 * チュートリアル再プレイをリクエスト
	 */
	public bool RequestReplayTutorial(int nation_id, System.Action<bool> dlgt)
	{
		bool _valid = Request(UserTutorialReplayRequest.Create(nation_id), CallbackReplayTutorial);
		if (_valid == true)
		{
			m_ReplayTutorialDelegate = dlgt;
		}
		return _valid;
	}
	private Action<bool> m_ReplayTutorialDelegate = null;

	/* ----------------------------------------------------------------------------
	 * コールバック
	 */

	/// <summary>
	/// GUID登録のコールバック
	/// </summary>
	private void CallbackRegisterAccount(bool success, ServerWebResponse response)
	{
		// The indicator is hidden whether or not the call succeeded.
		SystemFunction.ShowIndicator(false);

		if (success == true)
		{
			CommonRegistAccountResponse resp = response as CommonRegistAccountResponse;
			
			// The UUID is committed even when the response is not a CommonRegistAccountResponse;
			// in that case the account ID stays unchanged.
			m_UUID = m_UUIDReq;

			if (resp != null)
			{
				m_AccountID = resp.account_id;
			}
		}

		if (m_RegistAccountDelegate != null)
		{
			m_RegistAccountDelegate(success);
			m_RegistAccountDelegate = null;
		}
	}
	
	/// <summary>
	/// アカウント引継のコールバック
	/// </summary>
	private void CallbackTransferAccount(bool success, ServerWebResponse response)
	{
		if (success == true)
		{
			CommonAccountTransferResponse resp = response as CommonAccountTransferResponse;
			
			// The transfer response is not read; the IDs that were requested simply become
			// current.
			m_AccountID = m_AccountIDReq;
			m_UUID = m_UUIDReq;
		}
		
		if (m_TransferAccountDelegate != null)
		{
			m_TransferAccountDelegate(success);
			m_TransferAccountDelegate = null;
		}
	}
	
	/// <summary>
	/// アカウント引継チェックのコールバック
	/// </summary>
	private void CallbackCheckTransferAccount(bool success, ServerWebResponse response)
	{
		if (success == true)
		{
			CommonCheckAccountTransferResponse resp = response as CommonCheckAccountTransferResponse;
			if (resp != null)
			{
				// A response of another type keeps the earlier result, while the delegate still
				// gets true.
				m_CheckAcountTranfer = resp;
			}
		}
		
		if (m_CheckTransferAccountDelegate != null)
		{
			m_CheckTransferAccountDelegate(success);
			m_CheckTransferAccountDelegate = null;
		}
	}
	
	/// <summary>
	/// ログインのコールバック
	/// </summary>
	private void CallbackLogin(bool success, ServerWebResponse response)
	{
		SystemFunction.ShowIndicator(false);
		
		if (success == true)
		{
			LoginResponse resp = response as LoginResponse;
			
			if (resp != null)
			{
				m_Login = resp;

				// チュートリアルのシーケンス保持
				TutorialManager.Sequence = m_Login.tutorial_seq;

				// Server time, schedule, nation, invite page, tutorial data, menu and reboot time
				// are copied into global contexts before the delegate runs, so the delegate can
				// rely on them.
				TimeManager.ServerTime = resp.server_tm;

				PlayerContext.warInfo = resp.battle_sche_info;
				PlayerContext.nationID = resp.nation_id;
				PlayerContext.nationDetailID = resp.nation_detail_id;
				PlayerContext.invitePageURL = InviteUtil.GetInvitePageURL(resp.invite);
				PlayerContext.tutorialSkit = resp.skit;
				PlayerContext.tutorialSkitTable = resp.tutorial_skit;
				PlayerContext.menuInfo = resp.menu_info;
				NetworkContext.rebootTime = resp.reboot_tm;
				PlayerContext.isLoginBonus = (resp.is_login_bonus != 0);
 
				// The session is marked as logged in only when a LoginResponse arrived.
				SceneManager.IsLogin = true;
			}
		}
		
		if (m_LoginDelegate != null)
		{
			// The delegate is cleared after it is called, so each request reports only once.
			m_LoginDelegate(success);
			m_LoginDelegate = null;
		}
	}
	
	/// <summary>
	/// ユーザー登録のコールバック
	/// </summary>
	private void CallbackRegistUser(bool success, ServerWebResponse response)
	{
		if (success == true)
		{
			RegistUserResponse resp = response as RegistUserResponse;
			
			if (resp != null)
			{
				m_RegistUser = resp;
			}
		}
		
		if (m_RegistUserDelegate != null)
		{
			m_RegistUserDelegate(success);
			m_RegistUserDelegate = null;
		}
	}
	
	/// <summary>
	/// 招待コードチェックのコールバック
	/// </summary>
	private void CallbackInviteCodeCheck(bool success, ServerWebResponse response)
	{
		if (success == true)
		{
		}
		
		// No response data is kept; the caller only learns success or failure.
		if (m_InviteCodeCheckDelegate != null)
		{
			m_InviteCodeCheckDelegate(success);
			m_InviteCodeCheckDelegate = null;
		}
	}
	
	/// <summary>
	/// 統制国チェンジのコールバック
	/// </summary>
	private void CallbackSeasonChange(bool success, ServerWebResponse response)
	{
		if (success == true)
		{
			CommonSeasonChangeResponse resp = response as CommonSeasonChangeResponse;
			if (resp != null)
			{
				m_SeasonChange = resp;
			}
		}

		if (m_SeasonChangeDelegate != null)
		{
			m_SeasonChangeDelegate(success);
			m_SeasonChangeDelegate = null;
		}
	}

	/// <summary>
	/// チュートリアル再プレイのコールバック
	/// </summary>
	private void CallbackReplayTutorial(bool success, ServerWebResponse response)
	{
		if (success == true)
		{
			// The cast result is used directly, so a successful response must be a
			// UserTutorialReplayResponse.
			UserTutorialReplayResponse resp = response as UserTutorialReplayResponse;
			m_TutorialReplay = resp;

			PlayerContext.tutorialSkit = resp.skit;
			PlayerContext.tutorialSkitTable = resp.tutorial_skit;

			PlayerContext.warInfo = resp.battle_sche_info;

			// チュートリアルのシーケンスを冒頭から行う
			TutorialManager.Sequence = (int)TableCommon.TUTORIAL_TYPE.MENU;
		}
		if (m_ReplayTutorialDelegate != null)
		{
			m_ReplayTutorialDelegate(success);
			m_ReplayTutorialDelegate = null;
		}
	}
}
