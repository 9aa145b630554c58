/*
 * Wraps the pilot server calls: deleting a pilot from the deck or from the present box, locking a
 * pilot, and storing a pilot. Each public method wraps the caller's callbacks in a delegate that
 * forwards the reply only on success and otherwise calls errorAction. The method then passes the
 * built request to Request.
 */
using System;

public class PilotDetailConnect : ConnectBase
{
    public void DeletePilot(long uid, int type, Action<ServerWebResponse> responseAction, Action errorAction)
    {
        // With no response type check, any non-null reply counts as success here, so both delete
        // paths share this one delegate.
        Action<bool, ServerWebResponse> responseDelegate = (success, response) =>
        {
            if (responseAction != null && success && response != null)
            {
                responseAction(response);
            }
            else if (errorAction != null)
            {
                errorAction();
            }
        };

        // Type 0 deletes from the deck and type 1 goes through the present box request. Any other
        // type sends nothing, so neither callback ever runs, and the Request result is dropped in
        // every case.
        if (type == 0)
        {
            DeletePilotFromDeck(uid, responseDelegate);
        }
        else if (type == 1)
        {
            DeletePilotFromPresentBox(uid, responseDelegate);
        }
    }

    public bool LockPilot(long pilotUniqId, int lockflag, Action<PilotLockResponse> responseAction, Action errorAction)
    {
        Action<bool, ServerWebResponse> responseDelegate = (success, response) =>
        {
            // A failed call, an unexpected reply type or a null responseAction all end in
            // errorAction.
            if (responseAction != null && success && response is PilotLockResponse)
            {
                responseAction(response as PilotLockResponse);
            }
            else if (errorAction != null)
            {
                errorAction();
            }
        };

        return Request(PilotLockRequest.Create(pilotUniqId, lockflag), responseDelegate);
    }

    public bool StorePilot(long pilotUniqId, Action<PilotStoreResponse> responseAction, Action errorAction)
    {
        Action<bool, ServerWebResponse> responseDelegate = (success, response) =>
        {
            if (responseAction != null && success && response is PilotStoreResponse)
            {
                responseAction(response as PilotStoreResponse);
            }
            else if (errorAction != null)
            {
                errorAction();
            }
        };

        return Request(PilotStoreRequest.Create(pilotUniqId), responseDelegate);
    }

    private bool DeletePilotFromDeck(long uid, Action<bool, ServerWebResponse> responseAction)
    {
        return Request(PilotDeleteRequest.Create(uid), responseAction);
    }

    private bool DeletePilotFromPresentBox(long uid, Action<bool, ServerWebResponse> responseAction)
    {
        return Request(InventoryPresentBoxWorldMixSellRequest.Create(uid, 1), responseAction);
    }
}
