/*
 * Keeps the sortie screen's player, mobile suit and mission state, filled from one of three server
 * replies: room select, tutorial room select or mission select. Each reply writes server time and
 * notices into shared static state, copies the user and mobile suit fields, then rebuilds
 * m_OrderList from scratch. The list holds one OrderData per rank bucket, with event missions
 * under rank 0, in rank-descending order. The room path keeps only missions that have rooms and
 * adds empty orders for ranks without missions. The mission path keeps every mission, attaches any
 * lost mission and starts per-second countdowns on a caller-supplied MonoBehaviour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 出撃画面 情報
/// </summary>
public class ActionDataModel : ActionConnect {
    /// <summary>
    /// Set to the rank passed to UpdateRoom once its reply arrives.
    /// </summary>
    int m_SearchOrderRank;
    /// <summary>
    /// Holds the server's order_rank_limit plus one, so a limit of 4 is stored and exposed as 5.
    /// </summary>
    int m_SearchOrderRankLimit;

    int m_MobileSuitId;
    int m_MobileSuitLevel;
    int m_PilotId;
    int m_PilotLevel;
    int m_FreeEnergy;
    int m_CpEnergy;
    int m_MaxEnergy;
    int m_Point;
    int m_OperatorId;
    float m_CurRecoverTime;
    float m_MaxRecoverTime;

    /// <summary>
    /// Cleared and rebuilt by every update, and left empty during the tutorial, so references to
    /// old OrderData objects go stale after each reply.
    /// </summary>
    List<OrderData> m_OrderList = new List<OrderData>();
    /// <summary>
    /// Forced false during the tutorial whatever the server flags say.
    /// </summary>
    bool m_RareMissionExistence;
    bool m_EventMissionExistence;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ActionDataModel() {
    }
    public ActionDataModel(ActplayRoomSelectResponse response) {
        update(response);
    }
    public ActionDataModel(Tutorial2ActplayRoomSelectResponse response) {
        update(response);
    }
    /// <summary>
    /// Only this path starts countdown coroutines, so outside the tutorial the MonoBehaviour must
    /// be non-null whenever any mission has a time limit.
    /// </summary>
    public ActionDataModel(ActplayMissionSelectResponse response, MonoBehaviour monoBehaviour) {
        update(response, monoBehaviour);
    }

    /// <summary>
    /// 部屋情報の更新
    /// </summary>
    public void UpdateRoom(int orderRank, Action<ActplayRoomSelectResponse> responseAction, Action errorAction) {
        // The model changes only when a reply arrives. errorAction is passed to SearchRoom
        // unchanged, so after a failure the old state, SearchOrderRank included, stays.
        Action<ActplayRoomSelectResponse> callback = new Action<ActplayRoomSelectResponse>(response => {
            m_SearchOrderRank = orderRank;
            update(response);
            if(responseAction != null) {
                responseAction(response);
            }
        });
        SearchRoom(orderRank, callback, errorAction);
    }

    /// <summary>
    /// クエスト情報のみ更新
    /// </summary>
    private void update(ActplayRoomSelectResponse response) {
        // Server time and notices live in static state outside this model, so every reply
        // refreshes them for any other code that reads them.
        TimeManager.ServerTime = response.server_tm;
        PlayerContext.noticeList = response.notice_list;
        update(response.user);
        update(response.ms);

        m_SearchOrderRankLimit = response.order_rank_limit + 1;

        // Cleared even in the tutorial, where it then stays empty.
        m_OrderList.Clear();
        if(!TutorialManager.IsTutorial){
            makeOrderList(m_OrderList, response.mission_list, response.order_list, response.room_list);
        }
    }
    private void update(Tutorial2ActplayRoomSelectResponse response) {
        TimeManager.ServerTime = response.server_tm;
        PlayerContext.noticeList = response.notice_list;
        update(response.user);
        update(response.ms);

        m_SearchOrderRankLimit = response.order_rank_limit + 1;

        // This reply carries no mission data, so the list is always left empty.
        m_OrderList.Clear();
    }
    
    /// <summary>
    /// クエスト情報のみ更新
    /// </summary>
    private void update(ActplayMissionSelectResponse response, MonoBehaviour monoBehaviour) {
        TimeManager.ServerTime = response.server_tm;
        PlayerContext.noticeList = response.notice_list;
        update(response.user);
        update(response.ms);

        m_OrderList.Clear();
        if(!TutorialManager.IsTutorial){
            makeOrderList(m_OrderList, response.mission_list);
            // One countdown coroutine per time-limited mission runs on the given MonoBehaviour and stops when
            // that object is disabled or destroyed.
            startCoroutine(m_OrderList, monoBehaviour);

            // The lost mission is attached to the order whose Rank equals its order_rank, with no
            // room. If no such order exists it is dropped.
            if(response.lost_mission != null){
                OrderData order = m_OrderList.Find(t => t.Rank == response.lost_mission.order_rank);
                if(order != null){
                    order.LostMission = new MissionData(response.lost_mission, null);
                }
            }
        }
    }

    private void update(SSvActUserData user) {
        m_PilotId = user.pilot_id;
        m_PilotLevel = user.pilot_level;
        m_FreeEnergy = user.ticket_free;
        m_CpEnergy = user.ticket_cp;
        m_MaxEnergy = user.ticket_max;
        m_Point = user.action_point;
        m_OperatorId = user.operator_id;
        m_CurRecoverTime = user.recover_time_cur;
        m_MaxRecoverTime = user.recover_time_max;
        if(!TutorialManager.IsTutorial){
            m_RareMissionExistence = (user.is_rare_mission != 0);
            m_EventMissionExistence = (user.is_event_mission != 0);
        } else {
            m_RareMissionExistence = false;
            m_EventMissionExistence = false;
        }
    }
    private void update(SSvActMsData ms) {
        m_MobileSuitId = ms.id;
        m_MobileSuitLevel = ms.level;
    }

    /// <summary>
    /// Keeps only missions that have at least one room, because each room adds its mission once.
    /// Rooms for missions 5, 5 and 9 give entries [5, 5, 9], and a mission with no room is left
    /// out.
    /// </summary>
    private static void makeOrderList(List<OrderData> orderList, SSvActMissionData[] missionArray, SSvActOrderData[] orderArray, SSvActRoomData[] roomArray) {
        // 部屋のあるミッションのみ
        List<SSvActMissionData> exclusionMissionList = new List<SSvActMissionData>();
        List<SSvActRoomData> roomList = new List<SSvActRoomData>(roomArray);
        foreach(var room in roomArray) {
            int missionId = room.mission_id;
            // Array.Find returns the first match or null, so a room whose mission is not in
            // missionArray adds nothing.
            SSvActMissionData mission = Array.Find(missionArray, t => t.mission_id == missionId);
            if(mission != null) {
                exclusionMissionList.Add(mission);
            }
        }

        // ソート
        Comparison<MissionData> comparison = new Comparison<MissionData>((e0, e1) => {
            int state0 = e0.Room.state;
            int state1 = e1.Room.state;
            if(state0 != state1) {
                return (state0 - state1);
            } else {
                return (e1.MissionId - e0.MissionId);
            }
        });

        // ルーム情報の取得関数
        Func<int, SSvActRoomData> getRoom = (missionId) => {
            // Removing the matched room lets a second entry for the same mission take the next
            // room with that id, pairing entries and rooms one to one.
            SSvActRoomData room = roomList.Find(t => t.mission_id == missionId);
            if(room != null) {
                roomList.Remove(room);
                return room;
            } else {
                return null;
            }
        };

        makeOrderList(orderList, exclusionMissionList.ToArray(), orderArray, comparison, getRoom);
    }
    /// <summary>
    /// The mission-select path keeps every mission, attaches no rooms and sorts each bucket by
    /// mission id descending.
    /// </summary>
    private static void makeOrderList(List<OrderData> orderList, SSvActMissionData[] missionArray) {
        // ソート
        Comparison<MissionData> comparison = new Comparison<MissionData>((e0, e1) => {
            return (e1.MissionId - e0.MissionId);
        });

        // ルーム情報の取得関数
        Func<int, SSvActRoomData> getRoom = (missionId) => {
            return null;
        };

        // A null orderArray skips both the empty-rank insertion and the final resort.
        makeOrderList(orderList, missionArray, (SSvActOrderData[])null, comparison, getRoom);
    }
    /// <summary>
    /// Groups missions into rank buckets and turns each bucket into an OrderData in rank-descending
    /// order. When orderArray is given, it also appends empty orders for ranks that have no
    /// missions.
    /// </summary>
    private static void makeOrderList(List<OrderData> orderList, SSvActMissionData[] missionArray, SSvActOrderData[] orderArray, Comparison<MissionData> comparison, Func<int, SSvActRoomData> getRoom) {
        // RANK単位のミッションテーブルを作成
        Dictionary<int, List<SSvActMissionData>> missionDictionary = new Dictionary<int, List<SSvActMissionData>>();
        List<int> orderRankList = new List<int>();

        // ミッションリストの作成
        foreach(var mission in missionArray) {
            List<SSvActMissionData> missionList = null;
            // Every event mission shares bucket 0, the same rule AddMissionData applies, so no
            // mission is rejected when added below.
            int key = mission.is_event == 0 ? mission.order_rank : 0;
            if(missionDictionary.ContainsKey(key)) {
                missionList = missionDictionary[key];
            } else {
                missionList = new List<SSvActMissionData>();
                missionDictionary.Add(key, missionList);
            }
            missionList.Add(mission);

            if(orderRankList.Contains(key) == false) {
                orderRankList.Add(key);
            }
        }
        
        // ランクでソート
        orderRankList.Sort(new Comparison<int>((e0, e1) => {
            return (e1 - e0);
        }));

        // ディクショナリを元にミッションの並び替え
        foreach(int orderRank in orderRankList) {
            if(missionDictionary.ContainsKey(orderRank)) {
                List<SSvActMissionData> missionList = missionDictionary[orderRank];
                MissionData[] missionDataArray = new MissionData[missionList.Count];
                for(int i = 0; i < missionDataArray.Length; i++) {
                    SSvActMissionData missionData = missionList[i];
                    // getRoom is called once per mission, in bucket order and before sorting. On
                    // the room path, this is where rooms are consumed.
                    missionDataArray[i] = new MissionData(missionData, getRoom(missionData.mission_id));
                }

                if(comparison != null) {
                    Array.Sort(missionDataArray, comparison);
                }

                OrderData order = new OrderData(orderRank);
                foreach(MissionData mission in missionDataArray) {
                    order.AddMissionData(mission);
                }

                orderList.Add(order);
            }
        }

        // ディクショナリにないオーダーランクを挿入
        if(orderArray != null) {
            foreach(SSvActOrderData order in orderArray) {
                if(!missionDictionary.ContainsKey(order.order_rank)) {
                    orderList.Add(new OrderData(order.order_rank, order.level_min, order.level_max));
                }
            }
            orderList.Sort(new Comparison<OrderData>(
                (e0, e1) => {
                    return (e1.Rank - e0.Rank);
                })
            );
        }
    }
    private void startCoroutine(List<OrderData> orderList, MonoBehaviour monoBehaviour) {
        foreach(var order in orderList) {
            foreach(var mission in order.MissionList) {
                if(!mission.IsTimeLimit) continue;
                monoBehaviour.StartCoroutine(updateTime(mission));
            }
        }
    }
    private IEnumerator updateTime(MissionData mission) {
        // RemainTime is compared to CurrentTime as an absolute moment; only time-limited missions
        // (remain_time not 0) get here.
        while(TimeManager.CurrentTime < mission.RemainTime) {
            // Each tick writes the gap to the server-adjusted clock. RemainTime 1000 with
            // CurrentTime 940 shows 60 in HHMMSS form.
            long remainTime = mission.RemainTime - TimeManager.CurrentTime;
            mission.RemainTimeString = TimeUtil.Time2String(remainTime, TimeUtil.TIME_TYPE.HHMMSS);
            yield return new WaitForSeconds(1.0f);
        }
        // Reached on the first call without waiting if the mission had already expired. Clearing
        // Active is how the countdown marks the mission as timed out.
        mission.RemainTimeString = TimeUtil.Time2String(0, TimeUtil.TIME_TYPE.HHMMSS);
        mission.Active = false;
    }

    #region プロパティ
    /// <summary> 検索済みレア整備ランク </summary>
    public int SearchOrderRank { get { return m_SearchOrderRank; } }
    /// <summary> 検索済みレア整備ランク上限 </summary>
    public int SearchOrderRankLimit { get { return m_SearchOrderRankLimit; } }
    /// <summary> 出撃ポイント </summary>
    public int Point { get { return m_Point; } }
    /// <summary> 機体ID </summary>
    public int MobileSuitId { get { return m_MobileSuitId; } }
    /// <summary> 機体LEVEL </summary>
    public int MobileSuitLevel { get { return m_MobileSuitLevel; } }
    /// <summary> オペレーターID </summary>
    public int OperatorId { get { return m_OperatorId; } }
    /// <summary> パイロットID </summary>
    public int PilotId { get { return m_PilotId; } }
    /// <summary> パイロットLEVEL </summary>
    public int PilotLevel { get { return m_PilotLevel; } }
    /// <summary> チケット回復残り時間 </summary>
    public float CurRecoverTime { get { return m_CurRecoverTime; } }
    /// <summary> チケット回復時間 </summary>
    public float MaxRecoverTime { get { return m_MaxRecoverTime; } }
    /// <summary> 無料任務回数 </summary>
    public int FreeEnergy { get { return m_FreeEnergy; } }
    /// <summary> CP任務回数 </summary>
    public int CpEnergy { get { return m_CpEnergy; } }
    /// <summary> 最大任務回数 </summary>
    public int MaxEnergy {get{return m_MaxEnergy;}}
    /// <summary> オーダー情報 </summary>
    public List<OrderData> OrderList {get{ return m_OrderList; }}
    ///<summary> レアミッション確認</summary>
    public bool RareMissionExistence {get{return m_RareMissionExistence;}}
    ///<summary> イベントミッション確認</summary>
    public bool EventMissionExistence { get { return m_EventMissionExistence; } }
    #endregion

    #region クラス
    /// <summary>
    /// オーダー情報
    /// レアオーダー情報と、クエスト情報を使い
    /// レアオーダーごとにクエスト情報を集めたモノを扱う
    /// </summary>
    public class OrderData {
        int m_Rank;
        /// <summary>
        /// Sentinels let the first added mission set both bounds. An order built with rank only and
        /// given no missions keeps min above max, so IsRecommendedLevel is false for every level.
        /// </summary>
        int m_LevelMin = int.MaxValue;
        int m_LevelMax = int.MinValue;
        List<MissionData> m_MissionList = new List<MissionData>();
        bool m_RareMissionExistence;
        bool m_EventMissionExistence;
        MissionData m_LostMission;

        public OrderData(int rank) {
            m_Rank = rank;
        }
        public OrderData(int rank, int levelMin, int levelMax) {
            m_Rank = rank;
            m_LevelMin = levelMin;
            m_LevelMax = levelMax;
        }

        public void AddMissionData(MissionData mission) {
            // A mission whose bucket rank (0 for events) differs from this order's rank is
            // silently ignored. The bounds widen to cover every added mission: levels 10–20 and
            // 15–30 give 10–30.
            int rank = mission.IsEvent ? 0 : mission.Rank;
            if(m_Rank == rank) {
                MissionList.Add(mission);
                if(m_LevelMin > mission.LevelMin) {
                    m_LevelMin = mission.LevelMin;
                }
                if(m_LevelMax < mission.LevelMax) {
                    m_LevelMax = mission.LevelMax;
                }
                // Each flag latches true once any added mission is rare or event, and stays true.
                if(!m_RareMissionExistence){
                    m_RareMissionExistence = mission.IsRare;
                }
                if(!m_EventMissionExistence){
                    m_EventMissionExistence = mission.IsEvent;
                }
            }
        }

        /// <summary> 推奨レベル範囲 </summary>
        public bool IsRecommendedLevel(int level) {
            // Both ends are inclusive: with range 10–30, levels 10 and 30 both count.
            return m_LevelMin <= level && level <= m_LevelMax;
        }

        #region プロパティ
        /// <summary> 整備ランク </summary>
        public int Rank { get { return m_Rank; } }
        /// <summary> 最小レベル </summary>
        public int LevelMin { get { return m_LevelMin; } }
        /// <summary> 最大レベル </summary>
        public int LevelMax { get { return m_LevelMax; } }
        /// <summary> 任務リスト </summary>
        public List<MissionData> MissionList {
            get{
                return m_MissionList;
            }
        }
        /// <summary> レア存在 </summary>
        public bool RareMissionExistence { get{return m_RareMissionExistence;} }
        /// <summary> イベント存在 </summary>
        public bool EventMissionExistence { get{return m_EventMissionExistence;} }

        /// <summary> ロストミッション存在 </summary>
        public MissionData LostMission { get { return m_LostMission; } set { m_LostMission = value; } }
        #endregion
    }

    /// <summary>
    /// クエスト情報
    /// ミッション情報と、部屋情報を使い
    /// ミッション情報からクエスト情報を取得し、さらにそこに部屋情報を足す形とする
    /// </summary>
    public class MissionData {
        SSvActMissionData m_Mission;
        SSvActRoomData m_Room;
        List<int> m_ActiveMsIdList;

        /// <summary>
        /// room may be null, which is always the case on the mission-select path.
        /// </summary>
        public MissionData(SSvActMissionData mission, SSvActRoomData room) {
            m_Mission = mission;
            m_Room = room;
            m_ActiveMsIdList = new List<int>();
            // Starts active. The countdown coroutine in this file is what clears it.
            Active = true;

            if(m_Mission.active_ms_id_list != null) {
                string[] splitArray = { "," };
                // Empty entries are removed and tokens that do not parse as int are skipped:
                // "12,,34,x" gives [12, 34].
                var array = m_Mission.active_ms_id_list.Split(splitArray, StringSplitOptions.RemoveEmptyEntries);
                foreach(string id in array) {
                    int msId;
                    if(int.TryParse(id, out msId)) {
                        m_ActiveMsIdList.Add(msId);
                    }
                }
            }
        }

        #region プロパティ
        /// <summary> ミッションID </summary>
        public int MissionId { get { return m_Mission.mission_id; } }
        /// <summary> ステージID </summary>
        public int StageId { get { return m_Mission.stage_id; } }
        /// <summary> 整備ランク </summary>
        public int Rank { get { return m_Mission.order_rank; } }
        /// <summary> 最小レベル </summary>
        public int LevelMin { get { return m_Mission.level_min; } }
        /// <summary> 最大レベル </summary>
        public int LevelMax { get { return m_Mission.level_max; } }
        /// <summary> チケット消費数 </summary>
        public int TicketNum { get { return m_Mission.ticket_num; } }
        /// <summary> ミッション破棄時間 </summary>
        public int CreateTime { get { return m_Mission.create_time; } }
        /// <summary> ミッション生成残り時間 </summary>
        public int RemainTime { get { return m_Mission.remain_time; } }
        /// <summary> ミッション情報</summary>
        public Boolean IsNew { get { return m_Mission.is_new != 0; } }
        /// <summary> レアミッション </summary>
        public bool IsRare { get { return m_Mission.is_rare != 0; } }
        /// <summary> イベントミッション </summary>
        public bool IsEvent { get { return m_Mission.is_event != 0; } }
        /// <summary> タイムリミットミッション </summary>
        public bool IsTimeLimit { get { return m_Mission.remain_time != 0; } }
        /// <summary> ルーム作成可能 </summary>
        public bool IsCreateRoom { get { return m_Room == null; } }
        /// <summary> ルーム情報 </summary>
        public SSvActRoomData Room { get { return m_Room; } }
        /// <summary> 参加人数 </summary>
        public int UserNum {
            get {
                return (m_Room != null) ? m_Room.join_num : 0;
            }
        }
        /// <summary> 鍵使用 </summary>
        public bool IsUseKey {
            get {
                return (m_Room != null) ? m_Room.is_password != 0 : false;
            }
        }
        /// <summary> 任務時間経過で表示ステータスを落としているか </summary>
        public bool Active { get; set; }
        /// <summary> 残り時間 </summary>
        public string RemainTimeString { get; set; }
        /// <summary> 目的 </summary>
        public string Purpose {
            get {
                // The id is padded to two digits: purpose_id 7 gives ACT_ROOM_PURPOSE_07, and ids
                // of 100 or more print all their digits.
                return Localization.Localize(string.Format("ACT_ROOM_PURPOSE_{0:00}", m_Mission.purpose_id));
            }
        }
        /// <summary> 勝利条件 </summary>
        public string VictoryConditions {
            get {
                return Localization.Localize(string.Format("ACT_ROOM_VICTORY_CONDITIONS_{0:00}", m_Mission.purpose_id));
            }
        }
        /// <summary> 敗北条件 </summary>
        public string DefeatConditions {
            get {
                return Localization.Localize(string.Format("ACT_ROOM_DEFEAT_CONDITIONS_{0:00}", m_Mission.conditions_id));
            }
        }
        /// <summary> ステージ名 </summary>
        public string StageName {
            get {
                return Localization.Localize(string.Format("ACT_ROOM_STAGE_NAME_{0:00}", m_Mission.stage_id));
            }
        }
        #endregion

        public bool IsPlayableStage(int flags){
            // Stage type 0 needs bit 0x01 of flags and type 1 needs bit 0x02. Any other type is
            // never playable. Flags 3 allows both types.
            switch(m_Mission.stage_type){
            case 0: return ((flags & 0x01) != 0);
            case 1: return ((flags & 0x02) != 0);
            default: return false;
            }
        }
        public bool IsPlayableMs(int msId){
            return m_ActiveMsIdList.Find(t=>t==msId) != 0;
        }
    }
    #endregion
}
