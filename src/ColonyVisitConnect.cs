/*
 * Fetches one page of a user's town visit history and passes the server reply to one of two
 * callbacks; the bool from Request is handed back to the caller.
 */
using UnityEngine;

public class ColonyVisitConnect : ConnectBase {
    public bool GetVisitHistory(int user_id, int page, System.Action<TownVisitHistoryViewResponse> responseAction, System.Action errorAction)
    {
        var request = TownVisitHistoryViewRequest.Create(user_id, page);
        System.Action<bool, ServerWebResponse> action = (success, response) =>
        {
            // Success counts only when the reply has the expected type, and a null responseAction
            // sends even a good reply to errorAction.
            if (responseAction != null && success && response is TownVisitHistoryViewResponse)
            {
                responseAction((response as TownVisitHistoryViewResponse));
            }
            else if (errorAction != null)
            {
                errorAction();
            }
        };

        return Request(request, action, true);
    }
}
