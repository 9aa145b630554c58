/*
 * Runs the profile screen's tab bar. Create instantiates the profile prefab, and Init sets m_Proc
 * to LoadWait, which Update drives each frame. Once ProfileMain.Connector.UserProfile is
 * available, LoadWait shows ProfileTop and lays out the buttons for either the player's own
 * profile or another user's. After that, m_Proc.Func holds Process. The tab handlers (OnClickTop,
 * OnClickLand and their public twins BackTop and BackLand) act only while Func holds Process and
 * isDone is true. Each clears both, swaps ProfileTop and ProfileArealist with a slide animation
 * and issues a connector request, then restores both in the request callback;
 * ProfileMain.ObjStacker records screens for back navigation and is emptied when leaving for
 * another scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// プロフィールシーン管理
/// </summary>
public class ProfileManager : SingletonBase<ProfileManager>
{
	/// <summary>
	/// Holds the tab buttons. Init hides them until LoadWait has placed them, and they are hidden
	/// again when the mail screen opens.
	/// </summary>
	public GameObject m_ButtonSet;

	/// <summary>
	/// ProcedureのDoneチェック用
	/// </summary>
	private static bool m_IsDone = true;
	/// <summary>
	/// Shared busy flag for the screen's handlers. The setter also enables or disables events on
	/// the manager's GameObject, so it needs a live Instance; Init writes the field directly
	/// instead.
	/// </summary>
	public static bool isDone
	{
		set
		{
			m_IsDone = value;

			if (m_IsDone)
			{
				SystemFunction.EnableEvents(SingletonBase<ProfileManager>.Instance.gameObject, true);
			}
			else
			{
				SystemFunction.DisableEvents(SingletonBase<ProfileManager>.Instance.gameObject, true);
			}
		}
		get
		{
			return m_IsDone;
		}
	}

	[SerializeField] private UIEventListener m_BtnTop;
	[SerializeField] private UIEventListener m_BtnLand;
	[SerializeField] private UIEventListener m_BtnWarehouse;
	[SerializeField] private UIEventListener m_BtnCollection;

	/// <summary>
	/// プロシージャ
	/// </summary>
	private Procedure m_Proc = new Procedure();


	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		// Runs the current step of m_Proc each frame: LoadWait until the profile arrives, then
		// Process, and nothing while Func is null during a request.
		m_Proc.Execute();
	}

	/// <summary>
	/// プロフィール生成
	/// </summary>
	public static bool Create()
	{
		// 生成済み
		if (SingletonBase<ProfileManager>.Instance != null)
		{
			// A second Create while the screen exists is ignored and reports false.
			return false;
		}

		// 各種パーツ生成
		UIManager.BeginGroup("profile");
		UIManager.Instantiate("Assets/Resources/Prefabs/Profile/ui_profile.prefab", "ui");
		// Init is reached through Instance right after Instantiate, so the instantiated prefab
		// must carry this component for Instance to be set.
		SingletonBase<ProfileManager>.Instance.Init();
		UIManager.EndGroup();

		return true;
	}

	/// <summary>
	/// お知らせメール画面への遷移
	/// </summary>
	/// <param name="go"></param>
	public void OnClickMail(GameObject go)
	{
		// Opening mail skips the m_Proc and isDone guards that the tab handlers use.
		SingletonBase<ProfileManager>.Instance.m_ButtonSet.SetActive(false);

		BgCommon.title.text = Localization.instance.Get("MAIL_MAIN");

		int type = (int)ProfileMain.STATE_TYPE.USER;

		// If the top screen is showing, it slides out and is destroyed when the animation
		// finishes, and the mail screen is told it came from TOP rather than USER.
		if (ProfileTop.Instance != null)
		{
			ProfileTop.Slide.PlayAnimation(0, () =>
			{
				Destroy(ProfileTop.Instance.gameObject);
			});
			type = (int)ProfileMain.STATE_TYPE.TOP;
		}

		MailNew.Create(String.Empty, ProfileMain.Connector.UserProfile.user_name, type);

		// PROFILE is pushed so back navigation returns here, but only when it is not already on
		// top, so repeated opens do not stack duplicates. An empty stack (Peek null) also pushes.
		object stack = ProfileMain.ObjStacker.Peek();
		if (stack == null || !stack.Equals(ProfileMain.ScreenStack.PROFILE))
		{
			ProfileMain.ObjStacker.Push(ProfileMain.ScreenStack.PROFILE);
		}
	}

	/// <summary>
	/// 　トップ画面へ戻る
	/// </summary>
	public void BackTop()
	{
		// Proceeds only while m_Proc runs Process, that is after LoadWait has finished and while
		// no request is pending. A destroyed Procedure also blocks it.
		if (m_Proc == null || m_Proc.Func != new Action(Process))
		{ return; }

		// 処理中はスルー
		if (!isDone)
		{ return; }

		// Busy state is set and Func is cleared before any work, so further taps are ignored until
		// the request callback restores both.
		isDone = false;
		m_Proc.Func = null;

		int type = (int)ProfileMain.STATE_TYPE.USER;
		// When leaving the area list, it slides out on animation 1 and is destroyed afterwards;
		// ProfileTop is then told it came from LAND.
		if (ProfileArealist.Instance != null)
		{
			ProfileArealist.Slide.PlayAnimation(1, () =>
			{
				Destroy(ProfileArealist.Instance.gameObject);
			});
			type = (int)ProfileMain.STATE_TYPE.LAND;
		}

		ProfileTop.Create(type);

		// The current profile is kept so that, if the request fails and nothing has filled
		// UserProfile meanwhile, the callback can put it back instead of leaving null.
		var prevProfile = ProfileMain.Connector.UserProfile;
		Action<bool> act = (bool success) =>
			{
				if (!success && ProfileMain.Connector.UserProfile == null)
				{
					ProfileMain.Connector.UserProfile = prevProfile;
				}
				m_Proc.Func = new Action(Process);
				isDone = true;
			};

		// The id must be read before UserProfile is cleared on the next line; reading it
		// afterwards would dereference null.
		int temp_id = ProfileMain.Connector.UserProfile.user_id;

		// Cleared so UserProfile stays null until the response arrives.
		ProfileMain.Connector.UserProfile = null;
		ProfileMain.Connector.RequestUserProfile(temp_id, act);
	}

	/// <summary>
	/// エリア状況画面に遷移
	/// </summary>
	public void BackLand()
	{
		if (m_Proc == null || m_Proc.Func != new Action(Process))
		{ return; }

		// 処理中はスルー
		if (!isDone)
		{ return; }

		// 合戦に参加していない
		if (ProfileMain.Connector.UserProfile.user_id == PlayerContext.userID
			&& ProfileMain.Connector.UserProfile.isin_battle != (int)ProfileMain.isin_battle_type.in_battle)
		{
			// Own profile while not taking part in a battle: a dialog is shown and nothing else
			// happens.
			SimpleDialog.Open(
				Localization.instance.Get("PROFILE_NOT_JOIN_WAR")
				, "ui_fore", null, null, null, null);
			return;
		}

		// 別の合戦なので参加できない
		if (ProfileMain.Connector.UserProfile.battle_id != PlayerContext.warInfo.battle_id ||
			ProfileMain.Connector.UserProfile.isin_battle != (int)ProfileMain.isin_battle_type.in_battle)
		{
			// Any profile whose battle_id differs from PlayerContext.warInfo.battle_id, or which
			// is not in battle, gets the other-battle dialog. For example, another user in battle
			// 5 viewed by a player in battle 7 stops here.
			SimpleDialog.Open(
				Localization.instance.Get("PROFILE_OTHER_WAR")
				, "ui_fore", null, null, null, null);
			return;
		}

		isDone = false;
		m_Proc.Func = null;

		int type = (int)ProfileMain.STATE_TYPE.USER;
		if (ProfileTop.Instance != null)
		{
			ProfileTop.Slide.PlayAnimation(0, () =>
			{
				Destroy(ProfileTop.Instance.gameObject);
			});
			type = (int)ProfileMain.STATE_TYPE.TOP;
		}

		ProfileArealist.Create(type);

		Action<bool> act = (bool success) =>
			{
				m_Proc.Func = new Action(Process);
				isDone = true;
			};

		// Unlike the profile request, UserLand has no rollback: on failure it stays null and the
		// callback only reopens the handlers.
		int temp_id = ProfileMain.Connector.UserProfile.user_id;
		ProfileMain.Connector.UserLand = null;
		ProfileMain.Connector.RequestUserLand(temp_id, act);
	}

	protected override void OnSingletonAwake() { }

	//-------- private --------

	/// <summary>
	/// Destroy
	/// </summary>
	protected override void OnSingletonDestroy()
	{
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void Init()
	{
		// Written to the field, not the property, so no event toggling happens before the screen
		// is ready.
		m_IsDone = true;
		m_ButtonSet.SetActive(false);

		m_Proc.Func = new Action(LoadWait);
	}

	/// <summary>
	/// データ取得待機
	/// </summary>
	private void LoadWait()
	{
		// Nothing happens until the connector has a profile. The first call that finds one does
		// all setup, and Func then moves to Process.
		if (ProfileMain.Connector.UserProfile != null)
		{
			ProfileTop.Create();

			m_Proc.Func = new Action(Process);

			m_BtnTop.onClick = OnClickTop;
			m_BtnLand.onClick = OnClickLand;
			m_BtnWarehouse.onClick = OnClickWarehouse;
			m_BtnCollection.onClick = OnClickCollection;

			// The player's own profile gets four buttons, with Top, Land and Warehouse in the
			// third, second and first slots; Collection keeps its prefab position.
			if (ProfileMain.Connector.UserProfile.user_id == PlayerContext.userID)
			{
				// 自分の場合
				m_BtnTop.transform.localPosition = BgCommon.Trs3rdBtn.localPosition;
				m_BtnLand.transform.localPosition = BgCommon.Trs2ndBtn.localPosition;
				m_BtnWarehouse.transform.localPosition = BgCommon.Trs1stBtn.localPosition;
				BgCommon.ButtonNum(BgCommon.ButtonNumDef.FOUR);
			}
			else
			{
				// Another user's profile gets only Top and Land, in slots two and one; Warehouse
				// and Collection are hidden.
				m_BtnTop.transform.localPosition = BgCommon.Trs2ndBtn.localPosition;
				m_BtnLand.transform.localPosition = BgCommon.Trs1stBtn.localPosition;
				BgCommon.ButtonNum(BgCommon.ButtonNumDef.TWO);
				m_BtnWarehouse.gameObject.SetActive(false);
				m_BtnCollection.gameObject.SetActive(false);
			}

			m_ButtonSet.SetActive(true);

		}
	}

	/// <summary>
	/// プロシージャ
	/// </summary>
	private void Process()
	{
	}
	

	/// <summary>
	/// プロフィールトップに遷移
	/// </summary>
	/// <param name="go"></param>
	private void OnClickTop(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != new Action(Process))
		{ return; }

		// 処理中はスルー
		if (!isDone)
		{ return; }

		isDone = false;
		m_Proc.Func = null;

		int type = (int)ProfileMain.STATE_TYPE.USER;
		if (ProfileArealist.Instance != null)
		{
			ProfileArealist.Slide.PlayAnimation(1, () =>
			{
				Destroy(ProfileArealist.Instance.gameObject);
			});
			type = (int)ProfileMain.STATE_TYPE.LAND;
		}

		ProfileTop.Create(type);

		var prevProfile = ProfileMain.Connector.UserProfile;
		Action<bool> act = (bool success) =>
			{
				if (!success && ProfileMain.Connector.UserProfile == null)
				{
					ProfileMain.Connector.UserProfile = prevProfile;
				}
				m_Proc.Func = new Action(Process);
				isDone = true;
			};

		int temp_id = ProfileMain.Connector.UserProfile.user_id;

		ProfileMain.Connector.UserProfile = null;
		ProfileMain.Connector.RequestUserProfile(temp_id, act);

		// LAND is pushed only when the stack is non-empty and LAND is not already on top. With an
		// empty stack (Peek null) nothing is recorded, unlike OnClickLand.
		object stack = ProfileMain.ObjStacker.Peek();
		if (stack != null && !stack.Equals(ProfileMain.ScreenStack.LAND))
		{
			ProfileMain.ObjStacker.Push(ProfileMain.ScreenStack.LAND);
		}
	}

	/// <summary>
	/// エリアリストに遷移
	/// </summary>
	/// <param name="go"></param>
	private void OnClickLand(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != new Action(Process))
		{ return; }

		// 処理中はスルー
		if (!isDone)
		{ return; }

		// 合戦に参加していない
		if (ProfileMain.Connector.UserProfile.user_id == PlayerContext.userID
			&& ProfileMain.Connector.UserProfile.isin_battle != (int)ProfileMain.isin_battle_type.in_battle)
		{
			SimpleDialog.Open(
				Localization.instance.Get("PROFILE_NOT_JOIN_WAR")
				, "ui_fore", null, null, null, null);
			return;
		}

		// 別の合戦なので参加できない
		if (ProfileMain.Connector.UserProfile.battle_id != PlayerContext.warInfo.battle_id ||
			ProfileMain.Connector.UserProfile.isin_battle != (int)ProfileMain.isin_battle_type.in_battle)
		{
			SimpleDialog.Open(
				Localization.instance.Get("PROFILE_OTHER_WAR")
				, "ui_fore", null, null, null, null);
			return;
		}

		isDone = false;
		m_Proc.Func = null;

		int type = (int)ProfileMain.STATE_TYPE.USER;
		if (ProfileTop.Instance != null)
		{
			ProfileTop.Slide.PlayAnimation(0, () =>
			{
				Destroy(ProfileTop.Instance.gameObject);
			});
			type = (int)ProfileMain.STATE_TYPE.TOP;
		}

		ProfileArealist.Create(type);

		Action<bool> act = (bool success) =>
			{
				m_Proc.Func = new Action(Process);
				isDone = true;
			};

		int temp_id = ProfileMain.Connector.UserProfile.user_id;
		ProfileMain.Connector.UserLand = null;
		ProfileMain.Connector.RequestUserLand(temp_id, act);

		object stack = ProfileMain.ObjStacker.Peek();
		if (stack == null || !stack.Equals(ProfileMain.ScreenStack.PROFILE))
		{
			ProfileMain.ObjStacker.Push(ProfileMain.ScreenStack.PROFILE);
		}
	}

	/// <summary>
	/// 倉庫に遷移
	/// </summary>
	/// <param name="go"></param>
	private void OnClickWarehouse(GameObject go)
	{
		// Opens the warehouse scene on its item tab.
		SceneManager.ChangeScene("warehouse", SceneManager.Type.Object, true,
								new KeyValuePair<string, object>("tab", WarehouseView.Tab.Item));
		
		// Pops until Pop returns null, emptying the back-navigation stack because the profile
		// screen is being left.
		while (ProfileMain.ObjStacker.Pop() != null){ }
	}

	/// <summary>
	/// コレクションに遷移
	/// </summary>
	/// <param name="go"></param>
	private void OnClickCollection(GameObject go)
	{
		// Collection opens for PlayerContext.userID, not the id of the profile on display.
		SceneManager.ChangeScene("collection", SceneManager.Type.Object, true,
								new KeyValuePair<string, object>("user_id", PlayerContext.userID));
		
		while (ProfileMain.ObjStacker.Pop() != null){ }
	}

}
