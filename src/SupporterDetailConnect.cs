/*
 * Sends a supporter delete request chosen by type and turns the request's (success, response)
 * callback into separate success and error callbacks.
 */
using System;

public class SupporterDetailConnect : ConnectBase
{
	public void DeleteSupporter(long uid, int type, Action<ServerWebResponse> responseAction, Action errorAction)
	{
		Action<bool, ServerWebResponse> responseAction2 = delegate(bool success, ServerWebResponse response)
		{
			// The success callback runs only when the request succeeded with a non-null response;
			// otherwise the error callback runs.
			if (responseAction != null && success && response != null)
			{
				responseAction(response);
			}
			else if (errorAction != null)
			{
				errorAction();
			}
		};
		// Type 0 deletes from the deck and type 1 sends a present box request with 2; any other
		// type sends nothing and calls neither callback.
		if (type == 0)
		{
			DeleteSupportFromDeck(uid, responseAction2);
		}
		else if (type == 1)
		{
			DeleteSupportFromPresentBox(uid, responseAction2);
		}
	}

	private bool DeleteSupportFromDeck(long uid, Action<bool, ServerWebResponse> responseAction)
	{
		return Request(SupporterDeleteRequest.Create(uid), responseAction, true);
	}

	private bool DeleteSupportFromPresentBox(long uid, Action<bool, ServerWebResponse> responseAction)
	{
		return Request(InventoryPresentBoxWorldMixSellRequest.Create(uid, 2), responseAction, true);
	}
}
