/*
 * Holds the war selection menu state built from a BattleEntryMenuResponse and wraps the server
 * requests made from that screen. Each request goes through base.Request with a completion
 * delegate. On success, that delegate stores the typed response or refreshes CalenderArray, copies
 * the sortie counts and strings into the WarSelectionMain singleton's Response where the response
 * carries them, and then calls the caller's callback. Views read results back through the
 * properties here once their callback has fired.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

public class WarSelectionDataModel : WarAreaDataModel
{
    /// <summary>
    /// Replaced wholesale by EnterWar and CancelWar responses, so GetCalenderByDayId reflects the
    /// latest entry state after either call.
    /// </summary>
    public SSvWarSelectionCalender[] CalenderArray
    {
        get;
        set;
    }

    private SSvWarSelectionBattleSchedule[] m_MissionArray;
    public SSvWarSelectionBattleSchedule[] MissionArray
    {
        get { return m_MissionArray; }
    }

    /// <summary>
    /// Null until GetBattleEntryInfo succeeds; a failed request keeps whatever value was stored
    /// before.
    /// </summary>
    private BattleEntryInfoResponse m_BattleEntryInfo;
    public BattleEntryInfoResponse BattleEntryInfo
    {
        get { return m_BattleEntryInfo; }
    }

    public BattleEntryMenuResponse BattleEntryMenu { get; set; }

    /// <summary>
    /// Null until GetBattleFinGroupResult succeeds. WarSelectionFinalInfo reads it after its
    /// callback receives true.
    /// </summary>
    private BattleFinGroupResultResponse m_BattleFinGroupResultInfo;
    public BattleFinGroupResultResponse BattleFinGroupResultInfo
    {
        get { return m_BattleFinGroupResultInfo; }
    }

    /// <summary>
    /// Defaults to true, but the constructor always overwrites it: is_beginner 1 gives true and any
    /// other value gives false.
    /// </summary>
    private bool m_IsBeginner = true;
    public bool isBeginner
    {
        get { return m_IsBeginner; }
    }

    public string unlockQuestName
    {
        get;
        set;
    }

    public int unlockQuestTab
    {
        get;
        set;
    }

    public long fullscale_battle_begin_dt
    {
        get;
        set;
    }

    public int is_fullscale_battle_begin
    {
        get;
        set;
    }

    public int unlockQuestStage
    {
        get;
        set;
    }

    public int today_id
    {
        get;
        set;
    }

    public int sortie_fullscale {
        get;
        set;
    }

    public int sortie_limited {
        get;
        set;
    }

    public string str_fullscale {
        get;
        set;
    }

    public string str_limited {
        get;
        set;
    }

    private SSvSkit m_Skit;
    public SSvSkit Skit
    {
        get
        {
            return m_Skit;
        }
    }

    private SSvWarSelectionEvent m_EventInfo;
    public SSvWarSelectionEvent EventInfo
    {
        get { return m_EventInfo; }
    }

    
    /// <summary>
    /// The base constructor receives area_siege_info first. Every other value is copied once from
    /// the response, and arrays are stored by reference. The response object itself stays available
    /// as BattleEntryMenu.
    /// </summary>
    public WarSelectionDataModel(BattleEntryMenuResponse response)
        : base(response.area_siege_info)
    {
        this.BattleEntryMenu = response;
        this.CalenderArray = response.calender_list;
        this.m_MissionArray = response.event_list;
        this.m_IsBeginner = response.is_beginner == 1 ? true : false;
        this.today_id = response.today_id;
        this.sortie_fullscale = response.sortie_fullscale;
        this.sortie_limited = response.sortie_limited;
        this.str_fullscale = response.str_fullscale;
        this.str_limited = response.str_limited;
        this.unlockQuestName = response.unlock_qname;
        this.unlockQuestTab = response.unlock_qtab;
        this.unlockQuestStage = response.unlock_qstage;
        this.fullscale_battle_begin_dt = response.fullscale_battle_begin_dt;
        this.is_fullscale_battle_begin = response.is_fullscale_battle_begin;
        this.m_Skit = response.skit;
        this.m_EventInfo = response.event_info;
    }

    /// <summary>
    /// 戦時出力情報（出撃したスケジュールの情報）取得
    /// </summary>
    /// <param name="day_id"></param>
    /// <param name="responseAction"></param>
    public bool GetBattleEntryInfo(int schedule_id, int day_id, Action<bool> responseAction)
    {
        // The response is stored only when a callback was supplied, the request succeeded and the
        // response has the expected type. A wrong type counts as failure and yields false. Without
        // a callback, nothing is stored even on success.
        Action<bool, ServerWebResponse> action = delegate (bool success, ServerWebResponse response)
        {
            if (responseAction != null && success && response is BattleEntryInfoResponse)
            {
                this.m_BattleEntryInfo = response as BattleEntryInfoResponse;
                // Mirrors the new sortie counts and labels into WarSelectionMain's Response, so
                // screens reading that response see them; this needs the singleton to exist when
                // the reply arrives.
                SingletonBase<WarSelectionMain>.Instance.Response.sortie_fullscale = this.m_BattleEntryInfo.sortie_fullscale;
                SingletonBase<WarSelectionMain>.Instance.Response.sortie_limited = this.m_BattleEntryInfo.sortie_limited;
                SingletonBase<WarSelectionMain>.Instance.Response.str_fullscale = this.m_BattleEntryInfo.str_fullscale;
                SingletonBase<WarSelectionMain>.Instance.Response.str_limited = this.m_BattleEntryInfo.str_limited;
                responseAction.Invoke(true);
            }
            else if (responseAction != null)
            {
                responseAction.Invoke(false);
            }
        };
        // Returns whatever base.Request returns for sending the request; the outcome arrives later
        // through the delegate.
        return base.Request(BattleEntryInfoRequest.Create(schedule_id, day_id), action, true);
    }

    /// <summary>
    /// 戦時エントリー
    /// </summary>
    /// <param name="key"></param>
    /// <param name="responseAction"></param>
    public bool EnterWar(int key, int index, int battle_id, Action<BattleEntryResponse> responseAction)
    {
        // The caller's callback runs only on a successful reply of the right type; on failure it
        // is never called. A success also replaces CalenderArray with the calendar in the reply.
        Action<bool, ServerWebResponse> action = delegate (bool success, ServerWebResponse response)
        {

            if (responseAction != null && success && response is BattleEntryResponse)
            {
                BattleEntryResponse resp = response as BattleEntryResponse;
                this.CalenderArray = resp.calender_list;
                SingletonBase<WarSelectionMain>.Instance.Response.sortie_fullscale = resp.sortie_fullscale;
                SingletonBase<WarSelectionMain>.Instance.Response.sortie_limited = resp.sortie_limited;
                SingletonBase<WarSelectionMain>.Instance.Response.str_fullscale = resp.str_fullscale;
                SingletonBase<WarSelectionMain>.Instance.Response.str_limited = resp.str_limited;
                responseAction.Invoke(resp);
            }
        };
        return base.Request(BattleEntryRequest.Create(key, index, battle_id), action, true);
    }

    /// <summary>
    /// 戦時エントリーキャンセル
    /// </summary>
    /// <param name="key"></param>
    /// <param name="responseAction"></param>
    public bool CancelWar(int key, int index, Action<BattleEntryCancelResponse> responseAction)
    {
        // Same pattern as EnterWar: on success it refreshes CalenderArray and the sortie values,
        // and on failure the callback is not called.
        Action<bool, ServerWebResponse> action = delegate (bool success, ServerWebResponse response)
        {

            if (responseAction != null && success && response is BattleEntryCancelResponse)
            {
                BattleEntryCancelResponse resp = response as BattleEntryCancelResponse;
                this.CalenderArray = resp.calender_list; 
                SingletonBase<WarSelectionMain>.Instance.Response.sortie_fullscale = resp.sortie_fullscale;
                SingletonBase<WarSelectionMain>.Instance.Response.sortie_limited = resp.sortie_limited;
                SingletonBase<WarSelectionMain>.Instance.Response.str_fullscale = resp.str_fullscale;
                SingletonBase<WarSelectionMain>.Instance.Response.str_limited = resp.str_limited;
                responseAction.Invoke(resp);
            }
        };
        return base.Request(BattleEntryCancelRequest.Create(key, index), action, true);
    }

    /// <summary>
    /// 戦時エリア選択
    /// </summary>
    /// <param name="key"></param>
    /// <param name="area"></param>
    /// <param name="responseAction"></param>
    public bool DecideArea(int key, int area, Action<BattleStartPosAreaSelectResponse> responseAction,Action errHandler)
    {
        // The success callback receives the typed response. Errors bypass it and go to the handler
        // passed as the last argument of base.Request.
        Action<bool, ServerWebResponse> action = delegate (bool success, ServerWebResponse response)
        {
            if (responseAction != null && success && response is BattleStartPosAreaSelectResponse)
            {
                responseAction.Invoke(response as BattleStartPosAreaSelectResponse);
            }
        };

        return base.Request(BattleStartPosAreaSelectRequest.Create(key, area),
            action, true,
            (ServerWebResponse resp) =>
            {
                if(errHandler != null)
                {
                    errHandler();
                }
                return BattleFinCheck.ErrMsgHandler(resp);
            });
    }

    /// <summary>
    /// 戦時エリア選択
    /// </summary>
    /// <param name="battle_id"></param>
    /// <param name="area"></param>
    /// <param name="responseAction"></param>
    public bool DailyDecideArea(int battle_id, int area, Action<BattleDailyBeginResponse> responseAction, Action errHandler)
    {
        // Mirrors DecideArea but sends battle_id instead of a key and expects a
        // BattleDailyBeginResponse.
        Action<bool, ServerWebResponse> action = delegate (bool success, ServerWebResponse response)
        {
            if (responseAction != null && success && response is BattleDailyBeginResponse)
            {
                responseAction.Invoke(response as BattleDailyBeginResponse);
            }
        };

        return base.Request(BattleDailyBeginRequest.Create(battle_id, area),
            action, true,
            (ServerWebResponse resp) =>
            {
                if (errHandler != null)
                {
                    errHandler();
                }
                return BattleFinCheck.ErrMsgHandler(resp);
            });
    }

    /// <summary>
    /// 最終戦の結果情報の取得
    /// </summary>
    /// <param name="groupId"></param>
    /// <param name="responseAction"></param>
    /// <returns></returns>
    public bool GetBattleFinGroupResult(int groupId, Action<bool> responseAction)
    {
        // Stores the group result before reporting true, so the callback can read
        // BattleFinGroupResultInfo straight away. A failed or mistyped reply reports false.
        Action<bool, ServerWebResponse> action = delegate (bool success, ServerWebResponse response)
        {
            if (responseAction != null && success && response is BattleFinGroupResultResponse)
            {
                this.m_BattleFinGroupResultInfo = response as BattleFinGroupResultResponse;
                responseAction.Invoke(true);
            }
            else if (responseAction != null)
            {
                responseAction.Invoke(false);
            }
        };
        return base.Request(BattleFinGroupResultRequest.Create(groupId), action, true);
    }

    /// <summary>
    /// Linear scan that returns the first entry with a matching day_id. It returns null when the
    /// array is null or nothing matches. Example: for day ids 3, 4 and 5, asking for 4 returns the
    /// second entry.
    /// </summary>
    public SSvWarSelectionCalender GetCalenderByDayId(int day_id)
    {
        if (this.CalenderArray == null)
            return null;

        foreach (SSvWarSelectionCalender cal in this.CalenderArray)
        {
            if (cal.day_id == day_id)
                return cal;
        }

        return null;
    }
}
