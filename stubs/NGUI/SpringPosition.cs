// Stands in for NGUI 2.x SpringPosition: moves its object (its local position, or its world position
// when worldSpace) toward target each frame, a share of the way that grows with strength and the
// frame's time. Close enough, it lands on target, stops, and reports to onFinished and, as the
// message callWhenFinished, to eventReceiver.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	public delegate void OnFinished(SpringPosition spring);

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool worldSpace = false;
	public bool ignoreTimeScale = false;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public OnFinished onFinished;

	// the distance within which the spring lands; set from the first distance
	float m_landing = -1f;

	Vector3 Position
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
	}

	void Update()
	{
		Vector3 from = Position;
		if (m_landing < 0f) m_landing = Vector3.Distance(from, target) / 1000f;
		Vector3 to = Vector3.Lerp(from, target, Share(strength, Time.deltaTime));
		bool landed = Vector3.Distance(to, target) <= m_landing;
		Position = landed ? target : to;
		if (!landed) return;
		enabled = false;
		if (onFinished != null) onFinished(this);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>The share of the remaining way a spring of this strength covers in seconds: the
	/// remainder decays at the rate strength a second (a whole second at most).</summary>
	internal static float Share(float strength, float seconds)
	{
		return 1f - (float)System.Math.Exp(-strength * Mathf.Min(seconds, 1f));
	}

	/// <summary>Springs the object's local position to pos.</summary>
	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition spring = go.GetComponent<SpringPosition>();
		if (spring == null) spring = go.AddComponent<SpringPosition>();
		spring.target = pos;
		spring.strength = strength;
		spring.onFinished = null;
		if (!spring.enabled)
		{
			spring.m_landing = -1f;
			spring.enabled = true;
		}
		return spring;
	}
}
