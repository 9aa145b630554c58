using UnityEngine;

/// <summary>
/// Unity event delegate.
/// </summary>
public class RelayEvent : MonoBehaviour
{
	/// <summary>
	/// Called when the instance is being destroyed.
	/// </summary>
	public System.Action onDestroy;

	/// <summary>
	/// Unity calls this on component or object destruction, including scene unload.
	/// </summary>
	void OnDestroy()
	{
		// The null check skips the invoke when no callback was assigned.
		if (this.onDestroy != null)
			this.onDestroy ();
	}
}
