/*
 * Displays the briefing: mission conditions, difficulty text, the stage image, one plate per
 * player slot and a scrolling chat log. Initialize fills in the mission data and, for the room
 * master, the first plate. UpdateUserData compares each incoming slot's user id with the id the
 * plate last showed. It plays the plate's tweens forward when a user arrives or changes, and
 * backward when the slot empties. Awake resets and disables every tween beforehand, so the plates
 * start from their tween start state.
 */
using UnityEngine;

public class ActionBriefingView : MonoBehaviour
{
    /// <summary>
    /// Inspector-assigned widgets for one player slot; UserId is the id currently shown, and 0
    /// means the slot is empty.
    /// </summary>
    [System.Serializable]
    public class UserPlate
    {
        public TweenPosition TweenPosition;
        public TweenAlpha TweenAlpha;
        public TweenScale TweenScale;

        public GameObject MsChangePlate;
        public UITexture MsIcon;
        public UILabel MsLevel;
        public UILabel PilotLevel;
        public UILabel UserName;

        [HideInInspector]
        public int UserId;
    }

    public UITexture m_StageImage;

    // ミッション条件
    public UILabel m_VictoryConditions;
    public UILabel m_DefeatConditions;
    public UILabel m_DifficultyRank;
    public UILabel m_DifficultyLevel;
    public UILabel m_NeedSortieEnergy;

    // ユーザ情報
    public UserPlate[] m_UserPlateArray;

    public GameObject m_RoomMaster;
    public GameObject m_RoomParty;

    // スクロールリスト
    public UIGrid m_Grid;
    public UIScrollBar m_ScrollBar;
    /// <summary>
    /// Running count that gives each chat row a unique object name; it keeps rising across calls.
    /// </summary>
    private int m_Index;

    private void Awake()
    {
        foreach (UserPlate userData in m_UserPlateArray) {
            // 初期化される順番の都合でAwakeで初期化する
            if (userData.TweenPosition != null) {
                TweenPosition data = userData.TweenPosition;
                data.Reset();
                // A disabled tween stays idle until UpdateUserData plays it.
                data.enabled = false;
            }

            if (userData.TweenAlpha != null) {
                TweenAlpha data = userData.TweenAlpha;
                data.Reset();
                data.enabled = false;
            }

            if (userData.TweenScale != null) {
                TweenScale data = userData.TweenScale;
                data.Reset();
                data.enabled = false;
            }
        }
    }

    public void Initialize(
        ActionDataModel.MissionData mission,
        bool isRoomMaster,
        int userId,
        string userName,
        int msId,
        int msLevel,
        int pilotId,
        int pilotLevel
    )
    {
        // ミッション情報セットアップ
        m_VictoryConditions.text = mission.VictoryConditions;
        m_DefeatConditions.text = mission.DefeatConditions;
        
        if(mission.IsEvent){
            // Event and ranked missions use different localized templates, and both put the rank
            // in [VALUE_01].
            m_DifficultyRank.text = Localization.Localize("ACT_ROOM_DIRECTIVE_EVENT").Replace("[VALUE_01]", mission.Rank.ToString());
        }
        else{
            m_DifficultyRank.text = Localization.Localize("ACT_ROOM_DIRECTIVE_RANK").Replace("[VALUE_01]", mission.Rank.ToString());
        }
        // For example, LevelMin 10 and LevelMax 20 fill [VALUE_01] with 10 and [VALUE_02] with 20.
        m_DifficultyLevel.text = Localization.Localize("ACT_ROOM_RECOMMEND_LEVEL_VALUE_2")
            .Replace("[VALUE_01]", mission.LevelMin.ToString())
            .Replace("[VALUE_02]", mission.LevelMax.ToString());
        m_NeedSortieEnergy.text = mission.TicketNum.ToString();

        // The stage id is zero-padded to two digits, so 3 becomes map_detail_03.png, while ids of
        // 100 or more keep all their digits.
        string stageImageName = string.Format("map_detail_{0:00}.png", mission.StageId);
        TextureLoader.Set(m_StageImage, TextureUtil.Path.ACTION_MAP_DETAIL, stageImageName);

        if (isRoomMaster) {
            // The master's plate is filled without tweens, and its UserId becomes non-zero, so
            // UpdateUserData replays slot 0 only when a different user occupies it.
            UserPlate userData = m_UserPlateArray[0];
            setupUserPlate(userData, userId, userName, msId, msLevel, pilotLevel);
            // Each role hides the other role's button group.
            m_RoomParty.SetActive(false);
        } else {
            m_RoomMaster.SetActive(false);
        }
    }

    public void UpdateUserData(NetActMng.UserData[] userDataArray)
    {
        // Only slots present in both arrays are processed; extra plates or extra users are left
        // untouched.
        int minLength = Mathf.Min(m_UserPlateArray.Length, userDataArray.Length);

        for (int i=0; i<minLength; i++) {
            UserPlate userPlate = m_UserPlateArray[i];
            NetActMng.UserData userData = userDataArray[i];
            
            // A non-zero id that differs from the plate's id means a new user took the slot, so
            // the plate is refilled and its tweens play forward.
            if (userData.m_UserId != 0) {
                if (userPlate.UserId == 0 || userPlate.UserId != userData.m_UserId) {
                    setupUserPlate(userPlate, userData);

                    if (userPlate.TweenPosition != null) {
                        userPlate.TweenPosition.Play(true);
                    }

                    if (userPlate.TweenAlpha != null) {
                        userPlate.TweenAlpha.Play(true);
                    }

                    if (userPlate.TweenScale != null) {
                        userPlate.TweenScale.Play(true);
                    }
                }
            } else {
                // A plate is cleared only if it was showing someone, so repeated empty updates
                // replay nothing.
                if (userPlate.UserId != 0 && userData.m_UserId == 0) {
                    userPlate.UserId = 0;

                    if (userPlate.TweenPosition != null) {
                        userPlate.TweenPosition.Play(false);
                    }

                    if (userPlate.TweenAlpha != null) {
                        userPlate.TweenAlpha.Play(false);
                    }

                    if (userPlate.TweenScale != null) {
                        userPlate.TweenScale.Play(false);
                    }
                }
            }
        }
    }

    public void ReciveChatMessage(string chatMessage)
    {
        string[] separatorString = new string[]{ "\n" };
        // Empty entries are dropped, so a message made of a, a blank line and b becomes two rows.
        string[] messageArray = chatMessage.Split(separatorString, System.StringSplitOptions.RemoveEmptyEntries);

        foreach (string message in messageArray) {
			GameObject obj = SystemFunction.Instantiate ("Assets/Resources/Prefabs/ActionUI/Briefing/scroll_list_item", m_Grid.transform, "listitem_" + m_Index.ToString ());
            ActionBriefingListItem listItem = obj.GetComponent<ActionBriefingListItem>();
            listItem.Initialize(message);
            m_Index++;
        }

        // Reposition lays out the new rows, and scrollValue 1 moves the list to its end.
        m_Grid.Reposition();
        m_ScrollBar.scrollValue = 1f;
    }

    private void setupUserPlate(UserPlate userPlate, NetActMng.UserData userData)
    {
        setupUserPlate(userPlate, userData.m_UserId, userData.m_UserName, userData.m_MsId, userData.m_MsLevel, userData.m_PilotLevel);
    }

    private void setupUserPlate(UserPlate userPlate, int userId, string userName, int msId, int msLevel, int pilotLevel)
    {
        userPlate.UserId = userId;
        userPlate.UserName.text = userName;
        // One localized level template is used for both the mobile suit level and the pilot level.
        string lv = Localization.Localize("ACT_ROOM_LV");
        userPlate.MsLevel.text = lv.Replace("[VALUE_01]", msLevel.ToString());
        userPlate.PilotLevel.text = lv.Replace("[VALUE_01]", pilotLevel.ToString());
        // The ms id is zero-padded to seven digits, so 123 gives ac_s_0000123.png.
        string spriteName = string.Format("ac_s_{0:0000000}.png", msId);
        TextureLoader.Set(userPlate.MsIcon, TextureUtil.Path.ACTION_MS_S, spriteName);
        // MS交換で使われているかもしれないので消さないでおく
        userPlate.MsChangePlate.SetActive(false);
    }
}
