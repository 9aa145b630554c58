/*
 * Holds the outcome of the last arena sortie as read-only values copied from one server response,
 * and can fetch the detail of a single report. The constructor hands the response's energy block
 * to the base class, which sets sortie counts and the recovery time, then copies the event fields,
 * this session's results, the running totals and the unit. GetMSInfo finds a monster by slot bit,
 * and GetReportDetail sends a detail request for this model's EventId and passes the outcome to an
 * optional callback.
 */
using System;

public class ColosseumResultDataModel : ColosseumSortieDataModel
{
    #region Properties
    public SSvEventArenaLastSortieResultMonster[] MSList { get; private set; }

    public SSvEventArenaLastSortieResultReport[] ReportList { get; private set; }

    public int ResultMatch { get; private set; }

    public int ResultWin { get; private set; }

    public int ResultLose { get; private set; }

    public int ResultPoint { get; private set; }

    public int ResultPointFrom { get; private set; }

    public int ResultPointTo { get; private set; }

    public int TotalMatch { get; private set; }

    public int TotalWin { get; private set; }

    public int TotalLose { get; private set; }

    public int TotalWinning { get; private set; }

    public int TotalWinningMax { get; private set; }

    public bool IsWinningUpdate { get; private set; }

    public SSvEventArenaLastSortieResultUnit Unit { get; private set; }

    public int GroundType { get; private set; }
    #endregion

    #region Constructor
    public ColosseumResultDataModel(EventArenaLastSortieResultResponse response) : base(response.energy)
    {
        EventId = response.event_id;
        StageName = response.name;
        EventInfo = response.event_info;

        ReportList = response.report;
        MSList = response.unit.monster;

        ResultMatch = response.cur_num;
        ResultWin = response.cur_win;
        ResultLose = response.cur_lose;
        ResultPoint = response.add_event_pt;
        // The starting point total is derived, not sent: with cur_event_pt 150 and add_event_pt
        // 30, the gauge runs from 120 to 150.
        ResultPointFrom = response.cur_event_pt - response.add_event_pt;
        ResultPointTo = response.cur_event_pt;
        TotalMatch = response.total_num;
        TotalWin = response.total_win;
        TotalLose = response.total_lose;
        TotalWinning = response.cur_win_chain;
        TotalWinningMax = response.max_win_chain;
        // Any nonzero flag counts as a streak update; only 0 gives false.
        IsWinningUpdate = response.flag_chain_update != 0;

        Unit = response.unit;
        GroundType = response.ground_type;
    }
    #endregion

    #region Public Method
    /// <summary>
    /// Each monster's posmask has one bit per slot it occupies, so slot 2 tests mask 4; the first
    /// monster in list order with that bit wins, and null comes back when the list is null or no
    /// monster has the bit.
    /// </summary>
    public SSvEventArenaLastSortieResultMonster GetMSInfo(int slotId)
    {
        if (MSList != null)
        {
            for (int i = 0; i < MSList.Length; i++)
            {
                var info = MSList[i];
                if ((info.posmask & (1 << slotId)) != 0)
                {
                    return info;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns whatever Request returns; the callback gets null as the response when the reply is
    /// not an EventArenaReportDetailResponse, and nothing is invoked when del is omitted.
    /// </summary>
    public bool GetReportDetail(long reportId, Action<bool, EventArenaReportDetailResponse> del = null)
    {
        return Request(EventArenaReportDetailRequest.Create(reportId, EventId), (success, Response) =>
        {
            var response = Response as EventArenaReportDetailResponse;
            if (del != null)
            {
                del(success, response);
            }
        }, true);
    }
    #endregion
}
