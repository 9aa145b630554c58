/*
 * Runs the room briefing screen that comes before an action mission. On awake it loads the
 * action_manager scene if it is missing, builds the briefing and background panels, and wires the
 * buttons. It also registers ActionManager callbacks for room updates, game start, room
 * dissolution, chat and aborts. Sortie dispatches the start and runs a 60-second timeout
 * coroutine, while the game-start callback fetches the regulation through ActionConnect and,
 * unless the timeout already fired, fades out and loads the action scene. Leaving and every error
 * dialog go through backToTop, which m_Finish limits to one run.
 */
using UnityEngine;
using System.Collections;

public class ActionBriefingMain : SingletonBase<ActionBriefingMain>
{
	/// <summary>
	/// Seconds the sortie waits for the regulation response before showing the communication error.
	/// </summary>
	private const float TimeOutTime = 60f;

    private ActionBriefingView m_View;
    /// <summary>
    /// Set only by the regulation response in changeScene; it stops the timeout coroutine and is
    /// rechecked inside the timeout callback.
    /// </summary>
    private bool m_TimeOutCheckEnd = false;
    private string m_UserName = string.Empty;
    /// <summary>
    /// Cleared when the sortie timeout fires, so a regulation response that arrives later no longer
    /// starts the mission.
    /// </summary>
    private bool m_GameStartEnable = true;
    /// <summary>
    /// Request in flight, if any; every response and error handler sets it back to null, and
    /// OnSingletonDestroy aborts one still connecting.
    /// </summary>
    private ActionConnect m_Connect;
    /// <summary>
    /// The single open error dialog; the null checks stop a second error from stacking another
    /// dialog on top.
    /// </summary>
    private GameObject m_DialogObject;
    /// <summary>
    /// Set once the screen is leaving, either into the mission or back to the top, so backToTop
    /// acts at most once.
    /// </summary>
    private bool m_Finish = false;

    protected override void OnSingletonAwake()
    {
        // ActionManager is used throughout, so its scene is loaded additively, but only when it is
        // not already present.
        if (!SceneManager.IsExistScene("action_manager")) {
            SceneManager.LoadAdditive("action_manager");
        }

        // Panels created before EndGroup fall in the action_briefing group that OnSingletonDestroy
        // clears.
        UIManager.BeginGroup("action_briefing");
        GameObject paneloObj = UIManager.InstantiatePanel("Assets/Resources/Prefabs/ActionUI/Briefing/panel_main", "ui", "panel_main");
        m_View = paneloObj.GetComponent<ActionBriefingView>();
        WindowUtility.SetupEventListener("panel_main/anc_bottom_right/room_master/btn_sortie", onClickSortie);
        WindowUtility.SetupEventListener("panel_main/anc_bottom_right/room_master/btn_ms_change", onClickMsChange);
        WindowUtility.SetupEventListener("panel_main/anc_bottom_right/room_master/btn_exit", onClickExit);
        // The master and party layouts each have their own change and exit buttons; the view hides
        // the layout that does not apply.
        WindowUtility.SetupEventListener("panel_main/anc_bottom_right/room_party/btn_ms_change", onClickMsChange);
        WindowUtility.SetupEventListener("panel_main/anc_bottom_right/room_party/btn_exit", onClickExit);
        WindowUtility.SetupEventListener("panel_main/anc_center/left/btn_reward", onClickReward);
        WindowUtility.SetupEventListener("panel_main/anc_center/right/btn_comment", onClickComment);
        GameObject bgObj = UIManager.InstantiatePanel("Assets/Resources/Prefabs/ActionUI/Bg/panel_bg", "ui_back", "panel_bg");
        ActionBgView bgView = bgObj.GetComponent<ActionBgView>();
        bgView.Initialize(ActionBgView.BackGround.Dock);
        UIManager.EndGroup();

        int roomId, userId, msId, msLevel, pilotId, pilotLevel;
        // Only the room master's own plate is filled here; the other slots are filled later by
        // m_View.UpdateUserData.
        ActionManager.GetupUserInfo(out roomId, out userId, out m_UserName, out msId, out msLevel, out pilotId, out pilotLevel);
        m_View.Initialize(ActionManager.GetMissionData(), ActionManager.IsRoomMaster(), userId, m_UserName, msId, msLevel, pilotId, pilotLevel);

		// Shared close handler for the dissolution and abort dialogs; backToTop leaves the room
		// and changes scene.
		System.Action _closedAction = () => {
			backToTop();
			m_DialogObject = null;
		};

        System.Action dissolutionAction = () => {
            if (m_DialogObject == null) {
                m_DialogObject = SimpleDialog.Open(
                    Localization.Localize("ACT_ROOM_DIALOG_DISSOLUTION_ROOM"),
                    "overlay",
                    null,
                    _closedAction
                );
            }

            // Releases the back-key lock that onClickSortie and changeScene set, since the dialog
            // now replaces the pending start.
            StaticManager.BackKeyLock = false;
        };

        System.Action abortAction = () => {
            if (m_DialogObject == null) {
                m_DialogObject = SimpleDialog.Open(
                    Localization.Localize("ACT_ROOM_ERROR_COMMUNICATION"),
                    "overlay",
                    null,
                    _closedAction
                );
            }

            StaticManager.BackKeyLock = false;
        };

        // All five handlers are registered before UpdateUserData is requested, and
        // clearActionManager unregisters them when leaving.
        ActionManager.SetUpdateRoomAction(m_View.UpdateUserData);
        ActionManager.SetGameStartAction(changeScene);
        ActionManager.SetDissolutionRoomAction(dissolutionAction);
        ActionManager.SetReciveChatMessageAction(m_View.ReciveChatMessage);
        ActionManager.SetAbortAction(abortAction);
        ActionManager.UpdateUserData();
    }

    protected override void OnSingletonDestroy()
    {
        // The reward and chat windows are separate additive scenes, so each one still loaded is
        // removed here.
        if (SceneManager.IsExistScene("action_mission_reward_window")) {
            SceneManager.RemoveScene("action_mission_reward_window");
        }

        if (SceneManager.IsExistScene("action_chat_window")) {
            SceneManager.RemoveScene("action_chat_window");
        }

        // Closes an error dialog that is still open so it does not outlive the screen.
        if (m_DialogObject != null) {
            SimpleDialog simpleDialog = m_DialogObject.GetComponentInChildren<SimpleDialog>();
            if (simpleDialog != null) {
                simpleDialog.Close();
            }
            m_DialogObject = null;
        }

        SystemFunction.ClearEvents(m_View.gameObject);
        UIManager.ClearGroup("action_briefing");
        
        // Only a request that is still connecting is aborted; finished requests have already
        // cleared m_Connect.
        if (m_Connect != null && m_Connect.IsConnecting) {
            m_Connect.Abort();
        }

        if (ActionManager.IsNeedToFinalize()) {
            ActionManager.FinalizeRequest();
        }

        // The back-key lock is a static flag, so it is released on every teardown.
        StaticManager.BackKeyLock = false;
    }

    private void onClickSortie(GameObject go)
    {
        // The back key and all briefing input stay blocked until the mission starts or an error
        // dialog appears.
        StaticManager.BackKeyLock = true;
        SystemFunction.DisableEvents(m_View.gameObject, true);
        ActionManager.Dispatch();

        System.Func<bool> checkCallback = () => { return m_TimeOutCheckEnd; };

        System.Action callback = () => {
            // The regulation may have arrived on the same frame the countdown ran out.
            if (m_TimeOutCheckEnd) {
                return;
            }

            // From here a late regulation response is ignored, so the dialog's return to the top
            // cannot race a mission start.
            m_GameStartEnable = false;

            System.Action _closedAction = () => {
                backToTop();
                m_DialogObject = null;
            };

            if (m_DialogObject == null) {
                m_DialogObject = SimpleDialog.Open(
                    Localization.Localize("ACT_ROOM_ERROR_COMMUNICATION"),
                    "overlay",
                    null,
                    _closedAction
                );
            }
        };

        StartCoroutine(checkTimeOut(TimeOutTime, checkCallback, callback));
    }

    private void onClickMsChange(GameObject go)
    {
    }

    private void onClickExit(GameObject go)
    {
        backToTop();
    }

    private void onClickReward(GameObject go)
    {
        // Input stays off until the reward window closes or the request fails; both paths turn it
        // back on.
        SystemFunction.DisableEvents(m_View.gameObject, true);

        System.Action<ActplayMissionRewardListResponse> action = (response) => {
            GameObject obj = SceneManager.LoadAdditive("action_mission_reward_window");
            ActionMissionRewardWindow window = obj.GetComponent<ActionMissionRewardWindow>();

            System.Action okAction = () => { };

            System.Action closeAction = () => {
                SystemFunction.EnableEvents(m_View.gameObject, true);
            };

            window.Initialize(
                response.ms_list,
                response.pilot_list,
                response.supporter_list,
                response.message,
                okAction,
                closeAction
            );

            m_Connect = null;
        };

        System.Action error = () => {
            SystemFunction.EnableEvents(m_View.gameObject, true);

            m_Connect = null;
        };

        m_Connect = new ActionConnect();
        m_Connect.GetMissionRewardList(ActionManager.GetMissionId(), action, error);
    }

    private void onClickComment(GameObject go)
    {
        // ActionChatWindow calls cancelAction whenever its window closes, including after a
        // message is picked, so briefing input comes back either way.
        SystemFunction.DisableEvents(m_View.gameObject, true);
        GameObject obj = SceneManager.LoadAdditive("action_chat_window");
        ActionChatWindow window = obj.GetComponent<ActionChatWindow>();

        System.Action<int> okAction = (index) => {
            // Only the preset index is sent, together with this user's name; for example, button
            // btn_3 sends 3.
            ActionManager.SendChatMessageNo(m_UserName, index);
        };

        System.Action cancelAction = () => {
            SystemFunction.EnableEvents(m_View.gameObject, true);
        };

        window.Initialize(okAction, cancelAction);
    }

    /// <summary>
    /// Registered as the game-start callback; it fetches the regulation before the action scene is
    /// loaded.
    /// </summary>
    private void changeScene()
    {
        StaticManager.BackKeyLock = true;
        SystemFunction.DisableEvents(m_View.gameObject, true);

        System.Action<ActplayRegulationResponse> responseAction = (response) => {
            // Stops the sortie timeout coroutine, whether or not the start goes ahead.
            m_TimeOutCheckEnd = true;
            // False once the timeout has fired; the response is then dropped and the error dialog
            // handles leaving.
            if (m_GameStartEnable){
                m_Finish = true;
                Sim2Actplay.Setup(response);
                // Unhooks the ActionManager callbacks, so a dissolution or abort during the fade
                // can no longer open a dialog here.
                clearActionManager();
                // fadeOutAction runs when the 0.5-second fade to black finishes.
                Fade.SetDoneDelegate(fadeOutAction);
                Fade.Start(Color.black, 0.5f);
            }
            m_Connect = null;
        };

        System.Action errorAction = () => {
            // On failure only input is restored; the back-key lock stays until a dialog or
            // teardown releases it.
            SystemFunction.EnableEvents(m_View.gameObject, true);
            m_Connect = null;
        };

        m_Connect = new ActionConnect();
        m_Connect.GetRegulation(responseAction, errorAction);
    }

    private void fadeOutAction()
    {
        // The delegate is removed first so it does not fire again on a later fade.
        Fade.RemoveDoneDelegate(fadeOutAction);
        SceneManager.LoadAdditive("action");
    }

    private void backToTop()
    {
		// Prevents a second exit, for example from the exit button followed by a dialog close, or
		// after the mission start has begun.
		if (m_Finish) {
			return;
		}

		m_Finish = true;
		leaveRoom();
        string TrgScene="action_top_room";
		// The room master returns to action_top_mission; the other members return to
		// action_top_room.
		if(ActionManager.IsRoomMaster() == true){
			TrgScene="action_top_mission";
		}
		SceneManager.ChangeScene (TrgScene, SceneManager.Type.Object, true);
    }

    private void leaveRoom()
    {
        // Callbacks are cleared before LeaveRoom, so this screen stops receiving room events while
        // it leaves.
        SystemFunction.DisableEvents(m_View.gameObject);
        clearActionManager();
        ActionManager.LeaveRoom();
    }

    private void clearActionManager()
    {
        ActionManager.SetAbortAction(null);
        ActionManager.SetReciveChatMessageAction(null);
        ActionManager.SetDissolutionRoomAction(null);
        ActionManager.SetGameStartAction(null);
        ActionManager.SetUpdateRoomAction(null);
    }

    //タイムアウトチェック
    private IEnumerator checkTimeOut(float timeOutTime, System.Func<bool> checkAction, System.Action timeOutAction)
    {
        // Counts down by frame time and polls checkAction once a frame to end early; otherwise
        // timeOutAction runs after about timeOutTime seconds, for example about 3600 frames for 60
        // seconds at 60 fps.
        float time = timeOutTime;

        while (time > 0f) {
            time -= Time.deltaTime;

            if (checkAction != null) {
                if (checkAction()) {
                    yield break;
                }
            }

            yield return null;
        }

        if (timeOutAction != null) {
            timeOutAction();
        }

        yield break;
    }

    void SendCompleteFadein()
    {
    }

    void SendCompleteFadeout()
    {
    }

    void SendCompleteConnect()
    {
    }

    void SendCompleteAssetBundle()
    {
    }

    /// <summary>
    /// Unlike backToTop, it returns to the previous scene and does not set m_Finish.
    /// </summary>
    private void SendMessageBack()
    {
        leaveRoom();
        SceneManager.BackScene();
    }
}
