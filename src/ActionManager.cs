/*
 * Wraps the NetActMng networking layer for room play behind static calls on one singleton
 * instance. Callers first fill the shared m_InitParam connection settings through the Set
 * wrappers. CreateRoom or JoinRoom then start a coroutine that calls NetActMng.Init and polls for
 * a result for up to c_TimeOutSecond, reporting through the stored success and failure callbacks.
 * While NetActMng is booted, Update pumps it every frame and turns its flags into the registered
 * room, chat, start, dissolution and abort callbacks. FinalizeRequest drops every callback, stops
 * the named coroutines, terminates NetActMng and removes the scene "action_manager".
 */
using System.Collections;
using System.Text;
using UnityEngine;

public class ActionManager : SingletonBase<ActionManager>
{
    /// <summary>
    /// Seconds each polling coroutine waits for a server result. It is counted down by
    /// Time.deltaTime, so at 30 fps it lasts about 1800 frames.
    /// </summary>
    private const float c_TimeOutSecond = 60f;
    /// <summary>
    /// Connection settings handed by ref to NetActMng.Init. Every Set wrapper writes into this one
    /// value, so a setting persists across create and join attempts until it is overwritten.
    /// </summary>
    private NetActMng.InitParam m_InitParam;
    /// <summary>
    /// Filled in place for NetActMng.UserMax slots on every refresh, and the same array instance is
    /// passed to m_UpdateRoomAction each time.
    /// </summary>
    private NetActMng.UserData[] m_UserDataArray = new NetActMng.UserData[NetActMng.UserMax];
    private System.Action<NetActMng.UserData[]> m_UpdateRoomAction;
    private System.Action m_GameStartAction;
    private System.Action m_DissolutionRoomAction;
    private System.Action<string> m_ReciveChatMessageAction;
    private System.Action m_AbortAction;
    /// <summary>
    /// Create and join share these two callbacks, so a second call replaces the callbacks of one
    /// that is still polling.
    /// </summary>
    private System.Action m_SuccessAction;
    private System.Action<int> m_FailureAction;
    private ActionDataModel.MissionData m_Mission;
    private string[] m_FixedPhraseArray;
    /// <summary>
    /// Receives the raw UTF-8 bytes of an incoming chat string, which caps one message at 1024
    /// bytes.
    /// </summary>
    private byte[] m_CharBuffer;
    private bool m_ActionCmnLoadComplete = false;
    private bool m_ActionCmnLoadSuccess = false;
    /// <summary>
    /// Set once by finalizeRequest and never cleared, so finalization runs at most once per
    /// instance.
    /// </summary>
    private bool m_End = false;

    private IEnumerator Start()
    {
        // Started by name so that finalizeRequest can stop it with StopCoroutine("executeTerm").
        // It shuts down a NetActMng session that is still booted when this instance starts.
        yield return StartCoroutine("executeTerm");
    }

    private void Update()
    {
        // Nothing is pumped or dispatched until NetActMng reports boot.
        if (NetActMng.IsBoot())
        {
            NetActMng.Exec();

            // Returns the number of bytes written into m_CharBuffer; zero or less means no message
            // arrived this frame.
            var charactes = NetActMng.ReciveChatString(this.m_FixedPhraseArray, this.m_CharBuffer);
            if (0 < charactes && m_ReciveChatMessageAction != null)
            {
                // Decodes only the first charactes bytes, so bytes left over from a longer earlier
                // message are ignored.
                System.Text.UTF8Encoding EnCodeClass = new System.Text.UTF8Encoding(true);
                string message = EnCodeClass.GetString(this.m_CharBuffer, 0, charactes);
                m_ReciveChatMessageAction(message);
            }
            if (NetActMng.IsUpdateRoom())
            {
                // The flag is cleared before the refresh so the next room change raises it again.
                // updateUserData does nothing when no room callback is set.
                NetActMng.ClearUpdateRoom();
                updateUserData();
            }

            // The game start, dissolution and abort callbacks are one-shot: each is nulled after
            // firing and must be registered again to receive the next event.
            if (NetActMng.IsGameStart() && m_GameStartAction != null)
            {
                m_GameStartAction();
                m_GameStartAction = null;
            }

            if (NetActMng.IsDissolutionRoom() && m_DissolutionRoomAction != null)
            {
                m_DissolutionRoomAction();
                m_DissolutionRoomAction = null;
            }

            if (NetActMng.IsAbort() && this.m_AbortAction != null)
            {
                m_AbortAction();
                m_AbortAction = null;
            }
        }
    }

    /// <summary>
    /// True only when leaving an action scene (a name starting with "action" or "ActStg") for a
    /// scene that is not one. For example, "ActStg01" to "title" gives true and "action_room" to
    /// "ActStg02" gives false. A null current or next scene gives false.
    /// </summary>
    public static bool IsNeedToFinalize()
    {
        var nextScene = SceneManager.NextScene;
        if (SceneManager.CurrentScene == null || nextScene == null)
        {
            return false;
        }

        var currentSceneName = SceneManager.CurrentScene.name;
        var isCurrentActionScene = currentSceneName.StartsWith("action") || currentSceneName.StartsWith("ActStg");

        var nextSceneName = nextScene.name;
        var isNextActionScene = (nextSceneName.StartsWith("action") || nextSceneName.StartsWith("ActStg"));
        var isNextDefaultScene = !isNextActionScene;

        return isCurrentActionScene && isNextDefaultScene;
    }

    /// <summary>
    /// Checks Instance for null, so this is a no-op when the manager does not exist.
    /// </summary>
    public static void FinalizeRequest()
    {
        if (Instance != null)
        {
            Instance.finalizeRequest();
        }
    }

    /// <summary>
    /// The static wrappers from here on forward to the singleton and read Instance without a null
    /// check, so they need the manager to exist.
    /// </summary>
    public static void GetupUserInfo(out int worldId, out int userId, out string userName, out int msId, out int msLevel, out int pilotId, out int pilotLevel)
    {
        Instance.getupUserInfo(out worldId, out userId, out userName, out msId, out msLevel, out pilotId, out pilotLevel);
    }

    public static void SetupUserInfo(int worldId, int userId, string userName, int msId, int msLevel, int pilotId, int pilotLevel)
    {
        Instance.setupUserInfo(worldId, userId, userName, msId, msLevel, pilotId, pilotLevel);
    }

    public static void SetServerInfo(string serverIP, ushort serverPort)
    {
        Instance.setServerInfo(serverIP, serverPort);
    }

    public static string GetRoomPassword()
    {
        return Instance.getRoomPassword();
    }

    public static void SetRoomPassword(string password)
    {
        Instance.setRoomPassword(password);
    }

    public static int GetRoomLevelLimit()
    {
        return Instance.getRoomLevelLimit();
    }

    public static void SetRoomLevelLimit(int levelLimit)
    {
        Instance.setRoomLevelLimit(levelLimit);
    }

    public static int GetRoomType()
    {
        return Instance.getRoomType();
    }

    public static void SetRoomType(int roomType)
    {
        Instance.setRoomType(roomType);
    }

    public static int GetMissionId()
    {
        return Instance.getMissionId();
    }

    public static void SetMissionId(int missionId)
    {
        Instance.setMissionId(missionId);
    }

    public static void SetUpdateRoomAction(System.Action<NetActMng.UserData[]> updateRoomAction)
    {
        Instance.setUpdateRoomAction(updateRoomAction);
    }

    public static void SetGameStartAction(System.Action gameStartAction)
    {
        Instance.setGameStartAction(gameStartAction);
    }

    public static void SetDissolutionRoomAction(System.Action dissolutionRoomAction)
    {
        Instance.setDissolutionRoomAction(dissolutionRoomAction);
    }

    public static void SetReciveChatMessageAction(System.Action<string> reciveChatMessageAction)
    {
        Instance.setReciveChatMessageAction(reciveChatMessageAction);
    }

    public static void SetAbortAction(System.Action abortAction)
    {
        Instance.setAbortAction(abortAction);
    }

    /// <summary>
    /// Sending chat and leaving the room go straight to NetActMng without touching the instance.
    /// </summary>
    public static void SendChatMessage(string message)
    {
        NetActMng.SendChatString(message);
    }

    public static void SendChatMessageNo(string name, int no)
    {
        NetActMng.SendChatMesNo(name, no);
    }

    public static bool IsRoomMaster()
    {
        return Instance.isRoomMaster();
    }

    public static void UpdateUserData()
    {
        Instance.updateUserData();
    }

    public static void CreateRoom(System.Action successAction, System.Action<int> failureAction)
    {
        Instance.createRoom(successAction, failureAction);
    }

    public static void JoinRoom(uint distributorSPID, uint lobbySPID, uint roomSPID, System.Action successAction, System.Action<int> failureAction)
    {
        Instance.joinRoom(distributorSPID, lobbySPID, roomSPID, successAction, failureAction);
    }

    public static void Dispatch()
    {
        Instance.dispatch();
    }

    public static void LeaveRoom()
    {
        NetActMng.LeaveRoom();
    }

    public static ActionDataModel.MissionData GetMissionData()
    {
        return Instance.getMissionData();
    }

    public static void SetMissionData(ActionDataModel.MissionData missionData)
    {
        Instance.setMissionData(missionData);
    }

    /// <summary>
    /// Queues the pack and then starts loading. Callers should poll IsCompleteAssetBandleData
    /// before reading IsSuccessAssetBandleData.
    /// </summary>
    public static void LoadAssetBandleData()
    {
        // Packs/act_tbl.pack  行動編成マスタ
        AssetBundleLoad.Instance.AddLoad(ABD.GetDataFullPath("Packs/act_tbl.pack"));

        Instance.loadAssetBandleData();
    }

    public static void UnloadAssetBandleData()
    {
        // Resets the load-complete flag only when an instance exists; the bundle unload below runs
        // either way.
        if (Instance != null)
        {
            Instance.unloadAssetBandleData();
        }

        AssetBundleData.UnloadExec(true);
    }

    public static bool IsCompleteAssetBandleData()
    {
        return Instance.m_ActionCmnLoadComplete;
    }

    /// <summary>
    /// Only the load callback writes this flag, so when LoadStart returns false the flag keeps
    /// whatever value an earlier load left.
    /// </summary>
    public static bool IsSuccessAssetBandleData()
    {
        return Instance.m_ActionCmnLoadSuccess;
    }

    /// <summary>
    /// Builds the default connection settings and the localized chat phrases once, when the
    /// singleton wakes.
    /// </summary>
    protected override void OnSingletonAwake()
    {
        // 初期化パラメータ設定
        m_InitParam.m_CreateRoom = NetActMng.SPE_BOOL.FALSE;                    // 接続種別＝検索
        m_InitParam.m_UseCryptFlag = NetActMng.SPE_BOOL.TRUE;                   // 暗号化＝する
        m_InitParam.m_DebugConsoleFlag = NetActMng.SPE_BOOL.FALSE;              // デバッグコンソール＝なし
        m_InitParam.m_WorldId = 0;
        m_InitParam.m_UserId = 0;
        m_InitParam.m_UserName = string.Empty;
        m_InitParam.m_MsId = 0;
        m_InitParam.m_MsLevel = 0;
        m_InitParam.m_MsLevelLimit = 0;
        m_InitParam.m_PilotId = 0;
        m_InitParam.m_PilotLevel = 0;
        m_InitParam.m_DistributorSPID = 0;                                      // 分配サーバSPID
        m_InitParam.m_LobbySPID = 0;                                            // ロビーサーバSPID
        m_InitParam.m_LobbyAttr = 0;                                            // ロビーサーバ属性
        m_InitParam.m_RoomSPID = 0;                                             // ルームSPID
        m_InitParam.m_GamesvSPID = 0;                                           // ゲームサーバSPID
        m_InitParam.m_RoomPassword = string.Empty;                              // ルームパスワード
        m_InitParam.m_RoomType = 0;
        m_InitParam.m_MissionId = 0;
        m_InitParam.m_ServerIP = string.Empty;
        m_InitParam.m_ServerPort = 0;

        // Ten fixed chat phrases come from the keys ACT_ROOM_CHAT_MESSAGE_00 to _09, since {0:00}
        // pads the index to two digits. Each phrase is prefixed with "> " and passed to
        // ReciveChatString every frame.
        m_FixedPhraseArray = new string[10];
        for (var i = 0; i < m_FixedPhraseArray.Length; i++)
        {
            m_FixedPhraseArray[i] = "> " + Localization.Localize(string.Format("ACT_ROOM_CHAT_MESSAGE_{0:00}", i));
        }
        this.m_CharBuffer = new byte[1024];
    }

    protected override void OnSingletonDestroy()
    {
        // Goes through the static wrapper, which also runs AssetBundleData.UnloadExec(true).
        UnloadAssetBandleData();
    }

    /// <summary>
    /// The m_End guard makes repeated calls harmless. Callbacks are cleared first so that nothing
    /// fires into callers while the session shuts down.
    /// </summary>
    private void finalizeRequest()
    {
        if (m_End)
        {
            return;
        }

        m_End = true;

        m_UpdateRoomAction = null;
        m_GameStartAction = null;
        m_DissolutionRoomAction = null;
        m_ReciveChatMessageAction = null;
        m_AbortAction = null;
        m_SuccessAction = null;
        m_FailureAction = null;

        // In Unity, stopping by name only affects coroutines started by name, which is why the
        // execute coroutines are launched with string names.
        StopCoroutine("executeTerm");
        StopCoroutine("executeCreateRoom");
        StopCoroutine("executeJoinRoom");
        StopCoroutine("executeDispatch");

        // Runs a new executeTerm started from an enumerator, so the StopCoroutine calls above do
        // not cancel it. The scene is removed only after NetActMng reports termination.
        StartCoroutine(executeFinalize());
    }

    private IEnumerator executeFinalize()
    {
        yield return StartCoroutine(executeTerm());
        SceneManager.RemoveScene("action_manager");
        yield break;
    }

    /// <summary>
    /// Reads back what setupUserInfo stored in m_InitParam.
    /// </summary>
    private void getupUserInfo(out int worldId, out int userId, out string userName, out int msId, out int msLevel, out int pilotId, out int pilotLevel)
    {
        worldId = m_InitParam.m_WorldId;
        userId = m_InitParam.m_UserId;
        userName = m_InitParam.m_UserName;
        msId = m_InitParam.m_MsId;
        msLevel = m_InitParam.m_MsLevel;

        pilotId = 0;
        pilotId = m_InitParam.m_PilotId;
        pilotLevel = m_InitParam.m_PilotLevel;
    }

    private void setupUserInfo(int worldId, int userId, string userName, int msId, int msLevel, int pilotId, int pilotLevel)
    {
        m_InitParam.m_WorldId = worldId;                        // WorldId
        m_InitParam.m_UserId = userId;                          // UserId
        m_InitParam.m_UserName = userName;                      // ユーザー名
        m_InitParam.m_MsId = msId;                              // 機体ID
        m_InitParam.m_MsLevel = msLevel;                        // 機体Lv
        m_InitParam.m_PilotId = pilotId;                        // 操縦者ID
        m_InitParam.m_PilotLevel = pilotLevel;                  // 操縦者Lv
    }

    /// <summary>
    /// Like the private setters, this only writes m_InitParam; the values reach NetActMng at the
    /// next Init.
    /// </summary>
    public void setServerInfo(string serverIP, ushort serverPort)
    {
        m_InitParam.m_ServerIP = serverIP;                      // サーバIP
        m_InitParam.m_ServerPort = serverPort;                  // サーバポート
    }

    private string getRoomPassword()
    {
        return this.m_InitParam.m_RoomPassword;
    }

    private void setRoomPassword(string roomPassword)
    {
        this.m_InitParam.m_RoomPassword = roomPassword;
    }

    private int getRoomLevelLimit()
    {
        return this.m_InitParam.m_MsLevelLimit;
    }

    private void setRoomLevelLimit(int levelLimit)
    {
        this.m_InitParam.m_MsLevelLimit = levelLimit;
    }

    private int getRoomType()
    {
        return this.m_InitParam.m_RoomType;
    }

    private void setRoomType(int roomType)
    {
        this.m_InitParam.m_RoomType = roomType;
    }

    private int getMissionId()
    {
        return this.m_InitParam.m_MissionId;
    }

    private void setMissionId(int missionId)
    {
        this.m_InitParam.m_MissionId = missionId;
    }

    private void setUpdateRoomAction(System.Action<NetActMng.UserData[]> updateRoomAction)
    {
        m_UpdateRoomAction = updateRoomAction;
    }


    private void setGameStartAction(System.Action gameStartAction)
    {
        m_GameStartAction = gameStartAction;
    }

    private void setDissolutionRoomAction(System.Action dissolutionRoomAction)
    {
        m_DissolutionRoomAction = dissolutionRoomAction;
    }

    private void setReciveChatMessageAction(System.Action<string> reciveChatMessageAction)
    {
        m_ReciveChatMessageAction = reciveChatMessageAction;
    }

    public void setAbortAction(System.Action abortAction)
    {
        m_AbortAction = abortAction;
    }


    /// <summary>管理者か？</summary>
    /// <returns>true:管理者/false:管理者でない</returns>
    public bool isRoomMaster()
    {
        // executeCreateRoom sets m_CreateRoom to TRUE, while join and startup set it to FALSE. Any
        // value other than FALSE counts as master.
        return (this.m_InitParam.m_CreateRoom == NetActMng.SPE_BOOL.FALSE) ? false : true;
    }

    /// <summary>
    /// Copies every slot from NetActMng into the shared array by ref, then hands that array over.
    /// The whole step is skipped when no room callback is registered.
    /// </summary>
    private void updateUserData()
    {
        if (m_UpdateRoomAction != null)
        {
            for(var i = 0; i < NetActMng.UserMax; i++)
            {
                NetActMng.GetUserData(ref m_UserDataArray[i], i);
            }

            m_UpdateRoomAction(m_UserDataArray);
        }
    }

    /// <summary>
    /// Clears the distributor and room ids and sets the lobby SPID to a constant, so a create never
    /// reuses ids left by an earlier join.
    /// </summary>
    private void createRoom(System.Action successAction, System.Action<int> failureAction)
    {
        m_InitParam.m_DistributorSPID = 0;
        m_InitParam.m_LobbySPID = 0x40000001u;
        m_InitParam.m_RoomSPID = 0;
        m_SuccessAction = successAction;
        m_FailureAction = failureAction;
        StartCoroutine("executeCreateRoom");
    }

    /// <summary>
    /// Stores the target ids for Init; the callbacks replace any pending ones.
    /// </summary>
    private void joinRoom(uint distributorSPID, uint lobbySPID, uint roomSPID, System.Action successAction, System.Action<int> failureAction)
    {
        m_InitParam.m_DistributorSPID = distributorSPID;
        m_InitParam.m_LobbySPID = lobbySPID;                             // ロビーサーバSPID
        m_InitParam.m_RoomSPID = roomSPID;                               // ルームSPID
        m_SuccessAction = successAction;
        m_FailureAction = failureAction;
        StartCoroutine("executeJoinRoom");
    }

    private IEnumerator executeCreateRoom()
    {
        // 参加側か管理者側かを設定
        m_InitParam.m_CreateRoom = NetActMng.SPE_BOOL.TRUE;                     // 接続種別＝管理者

        // A zero result moves on to polling. Any other value goes straight to the failure callback
        // without polling.
        var result = NetActMng.Init(ref m_InitParam);
        if (result == 0)
        {
            var timeout = false;
            var time = c_TimeOutSecond;
            // Polls once per frame until NetActMng reports the create result, the countdown runs
            // out or an abort is seen.
            while (!NetActMng.IsResultCreateCheck())
            {
                time -= Time.deltaTime;
                if (time <= 0f)
                {
                    timeout = true;
                    break;
                }
                // An abort leaves the loop without setting timeout, so the result is still read
                // from GetResultCreateOrJoinCheck below.
                if (NetActMng.IsAbort())
                {
                    break;
                }

                yield return null;
            }

            // On timeout the failure callback receives result, which is still 0 from Init.
            if (timeout)
            {
                if (m_FailureAction != null)
                {
                    m_FailureAction(result);
                }
            }
            else
            {
                // Create and join share this result getter; a value of 0 selects the success
                // callback.
                result = NetActMng.GetResultCreateOrJoinCheck();
                if (result == 0)
                {
                    if (m_SuccessAction != null)
                    {
                        m_SuccessAction();
                    }
                }
                else
                {
                    if (m_FailureAction != null)
                    {
                        m_FailureAction(result);
                    }
                }
            }
        }
        else
        {
            if (m_FailureAction != null)
            {
                m_FailureAction(result);
            }
        }

        yield break;
    }

    private IEnumerator executeJoinRoom()
    {
        // Same flow as executeCreateRoom, but in join mode and waiting on IsResultJoinCheck.
        m_InitParam.m_CreateRoom = NetActMng.SPE_BOOL.FALSE;                    // 接続種別＝検索

        var result = NetActMng.Init(ref m_InitParam);
        if (result == 0)
        {
            var timeout = false;
            var time = c_TimeOutSecond;
            while (!NetActMng.IsResultJoinCheck())
            {
                time -= Time.deltaTime;
                if (time <= 0f)
                {
                    timeout = true;
                    break;
                }
                if (NetActMng.IsAbort())
                {
                    break;
                }

                yield return null;
            }

            if (timeout)
            {
                if (m_FailureAction != null)
                {
                    m_FailureAction(result);
                }
            }
            else
            {
                result = NetActMng.GetResultCreateOrJoinCheck();
                if (result == 0)
                {
                    if (m_SuccessAction != null)
                    {
                        m_SuccessAction();
                    }
                }
                else
                {
                    if (m_FailureAction != null)
                    {
                        m_FailureAction(result);
                    }
                }
            }
        }
        else
        {
            if (m_FailureAction != null)
            {
                m_FailureAction(result);
            }
        }

        yield break;
    }

    private IEnumerator executeTerm()
    {
        // When NetActMng is not booted there is nothing to shut down, so the coroutine ends at
        // once.
        if (NetActMng.IsBoot())
        {
            NetActMng.TermRequest();
            // Waits with no timeout, so finalize blocks until NetActMng reports IsTerm. TermFinish
            // then completes the shutdown.
            while (!NetActMng.IsTerm())
            {
                yield return null;
            }
            NetActMng.TermFinish();
        }

        yield break;
    }

    private void dispatch()
    {
        // Started by name so that finalizeRequest can stop it.
        StartCoroutine("executeDispatch");
    }

    private IEnumerator executeDispatch()
    {
        // Needs a booted session with at least one user; otherwise nothing is sent.
        if (NetActMng.IsBoot() && NetActMng.GetUserNum() > 0)
        {
            NetActMng.GameStart();

            var time = c_TimeOutSecond;
            // Waits up to c_TimeOutSecond for the dispatch result or an abort but reports neither.
            // The start itself reaches callers through IsGameStart in Update.
            while (!NetActMng.IsResultDispatchCheck())
            {
                time -= Time.deltaTime;
                if (time <= 0f)
                {
                    break;
                }
                if (NetActMng.IsAbort())
                {
                    break;
                }

                yield return null;
            }
        }

        yield break;
    }

    private ActionDataModel.MissionData getMissionData()
    {
        return m_Mission;
    }

    private void setMissionData(ActionDataModel.MissionData mission)
    {
        m_Mission = mission;
    }

    /// <summary>
    /// When LoadStart returns false, the load is marked complete at once. Otherwise completion
    /// waits for loadCallbackAssetBandleData.
    /// </summary>
    private void loadAssetBandleData()
    {
        m_ActionCmnLoadComplete = false;
        var result = AssetBundleLoad.Instance.LoadStart(this.loadCallbackAssetBandleData, true);
        if (result)
        {
            m_ActionCmnLoadComplete = false;
        }
        else
        {
            m_ActionCmnLoadComplete = true;
        }
    }

    /// <summary>
    /// Called by AssetBundleLoad to mark completion and record whether the load succeeded.
    /// </summary>
    private void loadCallbackAssetBandleData(bool success)
    {
        m_ActionCmnLoadComplete = true;
        m_ActionCmnLoadSuccess = success;
    }

    private void unloadAssetBandleData()
    {
        // Only the completion flag is reset; the success flag keeps its last value.
        m_ActionCmnLoadComplete = false;
    }
}
