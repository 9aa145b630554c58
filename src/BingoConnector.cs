/*
 * Wraps two bingo server calls, a report fetch and a reward receipt for one sheet line, in the
 * shared ConnectBase request path, turning its single success flag into separate typed success and
 * error callbacks.
 */
using System;
using UnityEngine;

public class BingoConnector : ConnectBase
{
    public bool RequestBingoReport(Action<BattleBingoReportResponse> successAction, Action errorAction)
    {
        bool result = Request(BattleBingoReportRequest.Create(), delegate(bool success, ServerWebResponse response)
        {
            if (success)
            {
                // The response is cast with as, so a response of another type reaches the callback
                // as null; a null callback is simply skipped.
                if (successAction != null) successAction(response as BattleBingoReportResponse);
            }
            else
            {
                if (errorAction != null) errorAction();
            }
        }, true);

        return result;
    }

    public bool RequestBingoReceive(int sheetID, int lineType, Action<BattleBingoReceiveResponse> successAction, Action errorAction)
    {
        bool result = Request(BattleBingoReceiveRequest.Create(sheetID, lineType), delegate(bool success, ServerWebResponse response)
        {
            if (success)
            {
                if (successAction != null) successAction(response as BattleBingoReceiveResponse);
            }
            else
            {
                if (errorAction != null) errorAction();
            }
        }, true);

        return result;
    }
}
