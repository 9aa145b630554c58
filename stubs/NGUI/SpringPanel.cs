// Stands in for NGUI 2.x SpringPanel: each frame it springs a clipped panel's local position toward
// target by strength, shifting the clip range the other way so the view scrolls; on arrival it
// calls onFinished and stops.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIPanel mPanel;
	UIDraggablePanel mDrag;
	float mThreshold = 0f;
	// Distance at which the spring snaps onto the target; 0 takes half a percent of the way.
	float mSnap = 0f;

	void Update()
	{
		if (mPanel == null) mPanel = GetComponent<UIPanel>();
		if (mDrag == null) mDrag = GetComponent<UIDraggablePanel>();

		float delta = Time.deltaTime;
		Transform t = transform;
		Vector3 before = t.localPosition;

		if (mThreshold == 0f) mThreshold = mSnap > 0f ? mSnap : (target - before).magnitude * 0.005f;
		Vector3 after = Vector3.Lerp(before, target, SpringPosition.SpringFactor(strength, delta));

		bool trigger = false;
		if (mThreshold >= (after - target).magnitude)
		{
			after = target;
			enabled = false;
			trigger = true;
		}
		t.localPosition = after;

		Vector3 offset = after - before;
		if (mPanel != null)
		{
			Vector4 cr = mPanel.clipRange;
			cr.x -= offset.x;
			cr.y -= offset.y;
			mPanel.clipRange = cr;
		}
		if (mDrag != null) mDrag.UpdateScrollbars(false);
		if (trigger && onFinished != null) onFinished();
	}

	/// <summary>Springs the panel on the object to pos (local position) with the strength.</summary>
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		return Begin(go, pos, strength, 0f);
	}

	/// <summary>As Begin, snapping onto pos once within snapDistance of it.</summary>
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength, float snapDistance)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.mSnap = snapDistance;
		sp.mThreshold = 0f;
		sp.enabled = true;
		return sp;
	}
}
