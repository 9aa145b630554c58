/*
 * Runs the name-entry window shown during nation selection and registers the new user from it.
 * Create builds the window under the UI group "nation_user_name", and Init hooks the window
 * callbacks and the OK button. Each frame Update calls m_Proc.Execute, and the method held in
 * m_Proc.Func acts as the current step. An OK click can check an invite code first, then moves on
 * to RegistUser. The registration callback leads to WaitLogin and the login request, and a
 * successful login sets PrologueMain.EndOfSelection. isConnected is shared by the click handler,
 * both callbacks and ClosedWindow, so a close during a request does not destroy the window.
 */
using System;
using UnityEngine;

public class NationUserName : SingletonBase<NationUserName>
{
	private const int PLAYER_NAME_MAX_LENGTH = 10;

	public WindowBase m_Window;
	public UIEventListener m_BtnOk;
	public UIInput m_InpName;
	public UIInput m_InpInviteCode;
	public GameObject m_InviteCodeObjects;
	private Procedure m_Proc = new Procedure();
	/// <summary>
	/// True from an accepted OK click until a request fails or the login answers; while it is true,
	/// ClosedWindow leaves the window object alive.
	/// </summary>
	private bool isConnected;

	void Start()
	{
	}

	void Update()
	{
		m_Proc.Execute();
	}

	public static bool Create()
	{
		// Returns false without building anything when a window already exists, so only one copy
		// is ever open.
		if (SingletonBase<NationUserName>.Instance != null) {
			return false;
		}
		// Instantiating inside the group lets ClearGroup("nation_user_name") remove the prefab
		// later, both here and in PrologueMain.RemoveNationView.
		UIManager.BeginGroup("nation_user_name");
		NationUserName nationUserName = UIManager.Instantiate("Assets/Resources/Prefabs/Prologue/ui_nation_user_name.prefab", "ui_fore").GetComponent<NationUserName>();
		nationUserName.Init();
		UIManager.EndGroup();
		return true;
	}

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		m_Window = null;
	}

	private void OnClickClose(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject);
	}

	private void OpenedWindow(WindowBase win)
	{
	}

	private void ClosedWindow(WindowBase win)
	{
		if (!isConnected) {
			UIManager.ClearGroup("nation_user_name");
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	private void Init()
	{
		m_Window.CloseButtonDelegate += OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;
		m_BtnOk.onClick = OnClickOk;
		// The invite-code inputs are shown only when PlayerContext.inviteInputEnabled is set;
		// m_InpInviteCode is still read on OK either way.
		m_InviteCodeObjects.SetActive(PlayerContext.inviteInputEnabled);
		// The first step polls Fade.IsDone each frame and only then hands over to Process.
		m_Proc.Func = WaitFadeIn;
	}

	private void WaitFadeIn()
	{
		if (Fade.IsDone) {
			m_Proc.Func = Process;
		}
	}

	private void Process()
	{
	}

	private void RegistUser()
	{
		// Sends account, language, typed name, the nation chosen in NationTop and any checked
		// invite code. When the request returns false, RegistUser stays the current step and is
		// tried again on the next frame.
		if (SingletonBase<PrologueMain>.Instance.Connector.RequestRegistUser(SaveContext.loginAccount, SaveContext.language, m_InpName.text, SingletonBase<NationTop>.Instance.RegNation.id, PlayerContext.inviteInputCode, callback_ReloadWorld)) {
			m_Proc.Func = WaitRegistUser;
		}
	}

	private void WaitRegistUser()
	{
	}

	private void WaitLogin()
	{
		// Polls until the registration result is present on the shared connector, then logs in;
		// clearing m_Proc.Func stops stepping while callback_WaitLogin is pending.
		if (SingletonBase<PrologueMain>.Instance.Connector.RegistUser != null) {
			PlayerContext.userID = SingletonBase<PrologueMain>.Instance.Connector.RegistUser.user_id;
			SingletonBase<PrologueMain>.Instance.Connector.RequestLogin(SaveContext.loginAccount, SaveContext.language, callback_WaitLogin);
			m_Proc.Func = null;
		}
	}

	private void OnClickOk(GameObject go)
	{
		// An empty name is ignored with no state change, so the user can keep typing.
		if (m_InpName.text.Length < 1) {
			return;
		}
		SeManager.PlaySE(82);
		// Set before Close so that ClosedWindow, which destroys the window when isConnected is
		// false, keeps it alive while the requests run.
		isConnected = true;
		m_Window.Close();
		SystemFunction.DisableEvents(gameObject, true);
		string inviteCode = m_InpInviteCode.text;
		// With an invite code, registration starts only after the server accepts it; the failure
		// dialog's close callback restores events, the Process step and the window for another
		// try.
		if (!string.IsNullOrEmpty(inviteCode)) {
			SingletonBase<PrologueMain>.Instance.Connector.RequestInviteCodeCheck(inviteCode, delegate(bool success)
			{
				if (success) {
					PlayerContext.inviteInputCode = inviteCode;
					m_Proc.Func = RegistUser;
				}
			}, delegate(ServerWebResponse response)
			{
				SimpleDialog.Open(Localization.instance.Get("INVITE_LABEL_INPUT_FAILURE"), "system", null, delegate
				{
					SystemFunction.EnableEvents(gameObject, true);
					m_Proc.Func = Process;
					isConnected = false;
					m_Window.Open();
				}, null, null);
				return true;
			});
		}
		else {
			m_Proc.Func = RegistUser;
		}
	}

	private void callback_ReloadWorld(bool success)
	{
		SingletonBase<NationTop>.Instance.Wall(false);
		// On success the new user id is stored and the local quest tree map info is deleted before
		// login, so no data is carried over from an earlier account.
		if (success) {
			PlayerContext.userID = SingletonBase<PrologueMain>.Instance.Connector.RegistUser.user_id;
			QuestTreeMapLocalStrage.DeleteQuestTreeMapLocalInfo();
			m_Proc.Func = WaitLogin;
		}
		else {
			// A failed registration undoes the OK click's changes and reopens the window so the
			// user can retry.
			SystemFunction.EnableEvents(gameObject, true);
			m_Proc.Func = Process;
			isConnected = false;
			m_Window.Open();
		}
	}

	private void callback_WaitLogin(bool success)
	{
		SingletonBase<NationTop>.Instance.Wall(false);
		if (success) {
			SingletonBase<VelreniaNoahFacade>.Instance.SetGUID();
			// PrologueMain's WaitSelection picks up this flag and clears the "nation_user_name"
			// group, which removes this window.
			SingletonBase<PrologueMain>.Instance.EndOfSelection = true;
		}
		else {
			SystemFunction.EnableEvents(gameObject, true);
			m_Proc.Func = Process;
			// A failed login destroys the window rather than reopening it.
			Clear();
		}
		isConnected = false;
	}

	private void Clear()
	{
		UIManager.ClearGroup("nation_user_name");
		UnityEngine.Object.Destroy(gameObject);
	}

	private void OnSubmit()
	{
		// Cuts the name to its first 10 characters; a 12-character name keeps characters 0 to 9.
		if (m_InpName.text.Length > PLAYER_NAME_MAX_LENGTH) {
			m_InpName.text = m_InpName.text.Substring(0, PLAYER_NAME_MAX_LENGTH);
		}
	}

	private void OnClickInviteCode(GameObject go)
	{
		SceneManager.LoadAdditive("invite_code_input");
	}
}
