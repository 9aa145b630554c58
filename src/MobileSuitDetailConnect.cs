/// <summary>
/// Sends server requests that delete or lock a unit, store it, or remove one of its skills, and
/// turns the caller's two callbacks into the single adapter that the inherited Request method
/// expects. Each adapter calls the success callback only when the request reports success and the
/// response is non-null or of the expected response type. In every other case it calls the error
/// callback, if there is one. Every request is sent with Request's third argument set to true.
/// </summary>
public class MobileSuitDetailConnect : ConnectBase {

	public void DeleteMobileSuit(long uid, int type, System.Action< ServerWebResponse > responseAction, System.Action errorAction) {
		// Any outcome that fails these checks goes to errorAction, including a success when
		// responseAction is null; with both callbacks null the adapter does nothing.
		System.Action< bool, ServerWebResponse > action = delegate(bool success, ServerWebResponse response) {
			if (responseAction != null && success && response != null)
				responseAction(response);
			else
			if (errorAction != null)
				errorAction();
		};

		// Type 0 sends a MonsterDeleteRequest and type 1 an
		// InventoryPresentBoxWorldMixSellRequest; any other value sends nothing and calls neither
		// callback, and the bool from Request is discarded either way.
		switch (type) {
			case 0:
				DeleteMobileSuitFromDeck(uid, action);
				break;

			case 1:
				DeleteMobileSuitFromPresentBox(uid, action);
				break;
		}
	}

	private bool DeleteMobileSuitFromDeck(long uid, System.Action<bool, ServerWebResponse> responseAction) {
		return Request(
			MonsterDeleteRequest.Create(uid),
			responseAction,
			true
		);
	}

	private bool DeleteMobileSuitFromPresentBox(long uid, System.Action<bool, ServerWebResponse> responseAction) {
		return Request(
			InventoryPresentBoxWorldMixSellRequest.Create(uid, 0),
			responseAction,
			true
		);
	}

	public bool LockMobileSuit(
		long mobileSuitUniqId,
		int lockflag,
		System.Action<MonsterLockResponse> responseAction,
		System.Action errorAction
	) {
		System.Action< bool, ServerWebResponse > action = delegate(bool success, ServerWebResponse response) {
			// The type check means a successful reply of some other response type is reported
			// through errorAction instead of being cast to null.
			if (responseAction != null && success && response is MonsterLockResponse)
				responseAction(response as MonsterLockResponse);
			else
			if (errorAction != null)
				errorAction();
		};

		return Request(
			MonsterLockRequest.Create(mobileSuitUniqId, lockflag),
			action,
			true
		);
	}

	public bool StoreMobileSuit(
	    long mobileSuitUniqId,
	    System.Action<MonsterStoreResponse> responseAction,
	    System.Action errorAction) {
	    System.Action<bool, ServerWebResponse> action = delegate(bool success, ServerWebResponse response) {
	        if (responseAction != null && success && response is MonsterStoreResponse)
	            responseAction(response as MonsterStoreResponse);
	        else
	        if (errorAction != null)
	            errorAction();
	    };

	    return Request(
	        MonsterStoreRequest.Create(mobileSuitUniqId),
	        action,
	        true
	    );
	}

	public bool DeleteSkill(
	    long mobileSuitUniqId,
	    int skillId,
        int skillPos,
	    System.Action<MixMonsterSkillRemoveResponse> responseAction,
	    System.Action errorAction) {
	    System.Action<bool, ServerWebResponse> action = delegate(bool success, ServerWebResponse response) {
	        if (responseAction != null && success && response is MixMonsterSkillRemoveResponse)
	            responseAction(response as MixMonsterSkillRemoveResponse);
	        else
	        if (errorAction != null)
	            errorAction();
	    };

	    return Request(
	        MixMonsterSkillRemoveRequest.Create(mobileSuitUniqId, skillId, skillPos),
	        action,
	        true
	    );
	}
}
