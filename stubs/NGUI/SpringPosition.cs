// Stands in for NGUI 2.x SpringPosition: each frame it springs its object's position (local, or world
// when worldSpace) toward target by strength; on arrival it calls onFinished and sends
// callWhenFinished to eventReceiver, and stops.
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

	float mThreshold = 0f;

	void Update()
	{
		float delta = Time.deltaTime;
		Transform t = transform;
		Vector3 pos = worldSpace ? t.position : t.localPosition;

		if (mThreshold == 0f) mThreshold = (target - pos).magnitude * 0.001f;
		pos = Vector3.Lerp(pos, target, SpringFactor(strength, delta));

		bool finished = mThreshold >= (target - pos).magnitude;
		if (finished) pos = target;
		if (worldSpace) t.position = pos;
		else t.localPosition = pos;

		if (finished)
		{
			enabled = false;
			if (onFinished != null) onFinished(this);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			{
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>The share of the remaining way a spring of the strength covers in deltaTime.</summary>
	internal static float SpringFactor(float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		int ms = Mathf.RoundToInt(deltaTime * 1000f);
		float cumulative = 0f;
		for (int i = 0; i < ms; ++i) cumulative += (1f - cumulative) * Mathf.Clamp01(strength * 0.001f);
		return cumulative;
	}

	/// <summary>Springs the object to pos (local position) with the strength.</summary>
	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		if (!sp.enabled)
		{
			sp.mThreshold = 0f;
			sp.enabled = true;
		}
		return sp;
	}
}
