/*
 * Drives the room-creation screen. On awake it loads the action_manager scene if it is absent,
 * builds the main and background panels inside the action_room UI group, wires five buttons, and
 * seeds the view with the current mission plus the last saved level limit and password. Each
 * button handler disables events on the view first and re-enables them from a callback of the
 * window or request it starts. On destroy it saves the view's settings, clears the UI group,
 * aborts a pending reward request and finalizes ActionManager when that is needed.
 */
using UnityEngine;

public class ActionRoomMain : SingletonBase<ActionRoomMain>
{
	/// <summary>
	/// Created in OnSingletonAwake; every handler reads room settings from it and toggles input on
	/// its GameObject.
	/// </summary>
	private ActionRoomView m_View;
	/// <summary>
	/// Holds the reward-list request while it runs; both of its callbacks null it, so
	/// OnSingletonDestroy aborts only a request still in flight.
	/// </summary>
	private ActionConnect m_Connect;

	//---------------------------------------------------------------------------.
	// 起動.
	//---------------------------------------------------------------------------.
	protected override void OnSingletonAwake()
	{
		// アクションのシーンを読み込む.将来的に常時ロードしっぱなしでもいいかも.
		if (SceneManager.IsExistScene("action_manager") == false)
		{
			// シーンを読み込み.
			SceneManager.LoadAdditive("action_manager");
		}

		// UI一括設置.
		UIManager.BeginGroup("action_room");

		// メインパネルを生成.
		GameObject mainPanel = UIManager.InstantiatePanel("Assets/Resources/Prefabs/ActionUI/Room/panel_main", "ui", "panel_main");
		// The view has to exist before the listeners are wired and before Initialize at the end of
		// this method.
		m_View = mainPanel.GetComponent<ActionRoomView>();

		// リスナーを設置で設置.
		WindowUtility.SetupEventListener("panel_main/anc_bottom_right/btn_create", onClickCreate);
		WindowUtility.SetupEventListener("panel_main/anc_bottom_right/btn_cancel", onClickCancel);
		WindowUtility.SetupEventListener("panel_main/anc_center/left/btn_reward", onClickReward);
		WindowUtility.SetupEventListener("panel_main/anc_center/right/room_key/btn_room_key", onClickRoomKey);
		// These paths start at panel_main, the panel instantiated just above, so they are resolved
		// only after it exists.
		WindowUtility.SetupEventListener("panel_main/anc_center/right/room_level_limit/btn_room_level_limit", onClickRoomLevelLimit);

		// 背景を設置.
		GameObject backgroundPanel = UIManager.InstantiatePanel("Assets/Resources/Prefabs/ActionUI/Bg/panel_bg", "ui_back", "panel_bg");
		ActionBgView bgView = backgroundPanel.GetComponent<ActionBgView>();
		// The background panel is only initialized here and is not kept; ClearGroup removes it
		// along with the main panel.
		bgView.Initialize(ActionBgView.BackGround.Dock);

		// UI一括設置終了.
		UIManager.EndGroup();

		// 最後に使った部屋設定を読み込む..
		int levelLimit = SystemFunction.LoadUserInt("action_room_level_limit", 1);
		// Level 1 and password 1111 are the defaults when nothing is saved yet; OnSingletonDestroy
		// writes the final view values back under the same keys.
		int password = SystemFunction.LoadUserInt("action_room_password", 1111);

		// パネルを初期化する.
		m_View.Initialize(ActionManager.GetMissionData(), levelLimit, password);
	}

	//---------------------------------------------------------------------------.
	// 終了.
	//---------------------------------------------------------------------------.
	protected override void OnSingletonDestroy()
	{
		// 報酬UIを片付けておく.起動時点では読み込んでいないかもしれないので、存在チェック.
		if (SceneManager.IsExistScene("action_mission_reward_window"))
		{
			// The reward window is loaded only on demand by onClickReward, so it may or may not be
			// present here.
			SceneManager.RemoveScene("action_mission_reward_window");
		}

		// 使用した部屋設定を保存.
		SystemFunction.SaveUserInt("action_room_password", m_View.GetPassword());
		// The settings are read from the view, so they must be saved before ClearGroup destroys
		// the UI.
		SystemFunction.SaveUserInt("action_room_level_limit", m_View.GetLevelLimit());

		// 全てのイベントをクリア.
		SystemFunction.ClearEvents(m_View.gameObject);

		// UIを一括削除.
		UIManager.ClearGroup("action_room");

		// 通信中だったら中断.
		if (m_Connect != null && m_Connect.IsConnecting)
		{
			// Clearing the field after Abort keeps a late callback from touching a connection that
			// is gone.
			m_Connect.Abort();
			m_Connect = null;
		}

		// 終了処理が必要なら.
		if (ActionManager.IsNeedToFinalize())
		{
			// 終了.
			ActionManager.FinalizeRequest();
		}
	}

	// 出撃.
	private void onClickCreate(GameObject go)
	{
		// 操作を禁止.
		SystemFunction.DisableEvents(m_View.gameObject, true);

		// 部屋作成情報を更新する.
		if (m_View.IsLock())
		{
			// The int is sent as plain decimal text, so a stored 42 becomes "42" even though the
			// view shows the digits 0, 0, 4, 2.
			string password = m_View.GetPassword().ToString();
			ActionManager.SetRoomPassword(password);
		}
		else
		{
			// An unlocked room sends an empty password, whatever digits the view holds.
			ActionManager.SetRoomPassword(string.Empty);
		}
		// The view shows a 1-based value and the manager receives it minus one, so a displayed
		// limit of 1 is sent as 0.
		int levelLimit = (m_View.GetLevelLimit() - 1);
		ActionManager.SetRoomLevelLimit(levelLimit);
		// Group maps to room type as Alliance to 2, Nation to 1 and All to 0.
		switch (m_View.GetGroup())
		{
		case ActionRoomView.Group.Alliance: ActionManager.SetRoomType(2); break;
		case ActionRoomView.Group.Nation: ActionManager.SetRoomType(1); break;
		default: ActionManager.SetRoomType(0); break;
		}

		// ページ遷移防止対策.
		bool backKeyLockBackup = StaticManager.BackKeyLock;

		// 成功時コールバック.
		System.Action onSuccess = () =>
		{
			// ブロック解除.
			StaticManager.BackKeyLock = backKeyLockBackup;
			// The back-key state is restored from the copy taken before the lock, and the same
			// mask value set before CreateRoom is removed.
			SimMain.Instance.UnsetMask(4294967296L);

			// ブリーフィング.
			SceneManager.ChangeScene("action_briefing", SceneManager.Type.Object, false);
		};

		// 失敗時コールバック.
		System.Action<int> onFailure = (int resCode) =>
		{	// ブロック解除.
			// Failure undoes the same lock and mask as success, but stays on this screen and
			// re-enables input only after the dialog closes.
			StaticManager.BackKeyLock = backKeyLockBackup;
			SimMain.Instance.UnsetMask(4294967296L);

			// 文言を取得する.
			string messageKey;
			// Four known result codes get their own message; any other code falls back to the
			// generic create-room error.
			switch ((NetActMng.SPD_RESULT)resCode)
			{
			case NetActMng.SPD_RESULT.SPD_CLOSED:			messageKey = "ACT_ROOM_ERROR_ROOM_CLOSED"; break;
			case NetActMng.SPD_RESULT.SPD_MAX_USERS:		messageKey = "ACT_ROOM_ERROR_ROOM_MAX_USERS"; break;
			case NetActMng.SPD_RESULT.SPD_WRONG_PASSWORD:	messageKey = "ACT_ROOM_ERROR_ROOM_WRONG_PASSWORD"; break;
			case NetActMng.SPD_RESULT.SPD_ROOM_NOT_FOUND:	messageKey = "ACT_ROOM_ERROR_ROOM_NOT_FOUND"; break;
			default:										messageKey = "ACT_ROOM_ERROR_CREATE_ROOM"; break;
			}
			// The raw result code is put into [VALUE_01], so the player sees the numeric code next
			// to the text.
			string message = Localization.Localize(messageKey).Replace("[VALUE_01]", resCode.ToString()); 

			// 閉じた時コールバック.
			System.Action onClose = () =>
			{
				// ページ最上部に戻ってボタンを有効にする.
				SystemFunction.EnableEvents(m_View.gameObject, true);
			};

			// シンプルダイアログを出す.
			SimpleDialog.Open(message, "overlay", null, onClose);

		};

		// ページ遷移防止対策.
		StaticManager.BackKeyLock = true;
		// The lock and mask go on only just before the request; the backup was taken earlier, so
		// both callbacks restore the value from before this click rather than false.
		SimMain.Instance.SetMask(4294967296L);

		// 部屋を建てる.
		ActionManager.CreateRoom(onSuccess, onFailure);
	}

	// 戻る.
	private void onClickCancel(GameObject go)
	{
		// 操作を禁止.
		SystemFunction.DisableEvents(m_View.gameObject);

		// トップページに遷移.
		SceneManager.ChangeScene("action_top_mission", SceneManager.Type.Object, true);
	}

	// ミッション報酬.
	private void onClickReward(GameObject go)
	{
		// 操作を禁止.
		SystemFunction.DisableEvents(m_View.gameObject, true);

		// 成功時コールバック.
		System.Action<ActplayMissionRewardListResponse> onSuccess = (response) =>
		{
			// 報酬ダイアログを読み込み.
			GameObject go2 = SceneManager.LoadAdditive("action_mission_reward_window");
			// The window scene is loaded only after the list arrives; OnSingletonDestroy removes
			// it if it is still present.
			ActionMissionRewardWindow mission_reward = go2.GetComponent<ActionMissionRewardWindow>();

			// 閉じる時アクション.
			System.Action onClose = () =>
			{

			};

			// ページトップに戻した時アクション.
			System.Action onFinish = () =>
			{
				// 操作を許可する.
				SystemFunction.EnableEvents(m_View.gameObject, true);
			};

			// 初期化する.
			mission_reward.Initialize(response.ms_list, response.pilot_list, response.supporter_list, response.message, onClose, onFinish);
			// Input stays disabled until the window reports onFinish, not when this response
			// arrives.
			m_Connect = null;
		};

		// 失敗時コールバック.
		System.Action onFailure = () =>
		{
			// 操作を許可する.
			SystemFunction.EnableEvents(m_View.gameObject, true);
			// On failure no window opens, so input is re-enabled at once.
			m_Connect = null;
		};

		// 通信する.
		m_Connect = new ActionConnect();
		// The request uses the mission id currently held by ActionManager, the same mission whose
		// data filled the view.
		m_Connect.GetMissionRewardList(
			ActionManager.GetMissionId(),
			onSuccess,
			onFailure
		);
	}

	// 鍵設定.
	private void onClickRoomKey(GameObject go)
	{
		// 操作を禁止.
		SystemFunction.DisableEvents(m_View.gameObject, true);

		// 鍵入力画面を呼び出し、初期化する.
		GameObject go2 = SceneManager.LoadAdditive("action_key_input_window");
		// Input on the view stays disabled until the key window calls actionFinish.
		ActionKeyInputWindow key_input_window = go2.GetComponent<ActionKeyInputWindow>();

		// 入力確定時アクション.
		System.Action<int> actionInput = (int password) =>
		{
			// SetPassword stores the value and refreshes both digit label sets, so the next create
			// or save sees the new password.
			m_View.SetPassword(password);
		};

		// ページトップに戻した時アクション.
		System.Action actionFinish = () =>
		{
			// 操作を許可する.
			SystemFunction.EnableEvents(m_View.gameObject, true);
		};

		// 初期化する.
		key_input_window.Initialize(m_View.GetPassword(), Localization.Localize("ACT_ROOM_KEY_SETTING_MESSAGE"), actionInput, actionFinish);
	}

	// レベル制限.
	private void onClickRoomLevelLimit(GameObject go)
	{
		// 操作を禁止.
		SystemFunction.DisableEvents(m_View.gameObject, true);

		// レべル制限入力画面を呼び出し、初期化する.
		GameObject go2 = SceneManager.LoadAdditive("action_level_input_window");
		ActionLevelInputWindow level_input_window = go2.GetComponent<ActionLevelInputWindow>();

		// 入力確定時アクション.
		System.Action<int> actionInput = (int level) =>
		{
			// SetLevelLimit stores the value and updates the label that GetLevelLimit pairs with.
			m_View.SetLevelLimit(level);
		};

		// ページトップに戻した時アクション.
		System.Action actionFinish = () =>
		{
			// 操作を許可する.
			SystemFunction.EnableEvents(m_View.gameObject, true);
		};

		// 初期化する.
		level_input_window.Initialize(m_View.GetLevelLimit(), Localization.Localize("ACT_ROOM_LEVEL_SETTING_MESSAGE"), actionInput, actionFinish);
	}

	//---------------------------------------------------------------------------.
	void SendCompleteFadein() {}

	//---------------------------------------------------------------------------.
	void SendCompleteFadeout() {}

	//---------------------------------------------------------------------------.
	void SendCompleteConnect() {}

	//---------------------------------------------------------------------------.
	void SendCompleteAssetBundle() {}

	//---------------------------------------------------------------------------.
	void SendMessageBack()
	{
		// 操作を禁止する.
		SystemFunction.DisableEvents(m_View.gameObject);

		// シーンを戻す.
		SceneManager.BackScene();
	}
}
