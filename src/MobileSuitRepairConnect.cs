/*
 * Sends a repair request for one mobile suit and turns the generic reply into typed callbacks:
 * only a successful RecoveryMonsterResponse reaches responseAction, and anything else, including a
 * null responseAction, goes to errorAction if given.
 */
using System;

public class MobileSuitRepairConnect : ConnectBase
{
	public bool Repair(long mobileSuitUniqId, int recoverHitPoint, Action<RecoveryMonsterResponse> responseAction, Action errorAction)
	{
		Action<bool, ServerWebResponse> responseDelegate = (success, response) =>
		{
			if (responseAction != null && success && response is RecoveryMonsterResponse)
			{
				responseAction(response as RecoveryMonsterResponse);
			}
			else if (errorAction != null)
			{
				errorAction();
			}
		};

		return Request(RecoveryMonsterRequest.Create(mobileSuitUniqId, recoverHitPoint), responseDelegate);
	}
}
