// Stands in for NGUI 2.x SpringPanel: springs a clipped panel's local position toward target each
// frame (as SpringPosition does), moving its clip area the opposite way so that the view scrolls
// and keeping the UIDraggablePanel's scroll bars in step. Close enough, it lands on target, stops and
// calls onFinished.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	// the distance within which the spring lands: given to Begin, or set from the first distance
	float m_landing = -1f;

	void Update()
	{
		Vector3 from = transform.localPosition;
		if (m_landing < 0f) m_landing = Vector3.Distance(from, target) / 200f;
		Vector3 to = Vector3.Lerp(from, target, SpringPosition.Share(strength, Time.deltaTime));
		bool landed = Vector3.Distance(to, target) <= m_landing;
		if (landed)
		{
			to = target;
			enabled = false;
		}
		transform.localPosition = to;

		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			Vector4 clip = panel.clipRange;
			panel.clipRange = new Vector4(clip.x - (to.x - from.x), clip.y - (to.y - from.y), clip.z, clip.w);
		}
		UIDraggablePanel drag = GetComponent<UIDraggablePanel>();
		if (drag != null) drag.UpdateScrollbars(false);
		if (landed && onFinished != null) onFinished();
	}

	/// <summary>Springs the panel's local position to pos.</summary>
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		return Begin(go, pos, strength, -1f);
	}

	/// <summary>As Begin, landing once within snapDistance of pos (a negative one: set from the first
	/// distance).</summary>
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength, float snapDistance)
	{
		SpringPanel spring = go.GetComponent<SpringPanel>();
		if (spring == null) spring = go.AddComponent<SpringPanel>();
		spring.target = pos;
		spring.strength = strength;
		spring.onFinished = null;
		spring.m_landing = snapDistance;
		spring.enabled = true;
		return spring;
	}
}
