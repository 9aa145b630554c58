// Stands in for NGUI 2.x TweenTransform: tweens its object's position, rotation and scale from one
// transform's to another's.
using UnityEngine;

public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	Vector3 m_startPos;
	Quaternion m_startRot;
	Vector3 m_startScale;
	bool m_haveStart = false;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (to == null) return;
		Transform t = transform;
		// "from" may be the tweened transform itself (or none: then it is): its start is kept at
		// the first sample.
		if (factor == 0f || !m_haveStart)
		{
			Transform f = from != null ? from : t;
			m_haveStart = true;
			m_startPos = f.position;
			m_startRot = f.rotation;
			m_startScale = f.localScale;
		}
		t.position = m_startPos * (1f - factor) + to.position * factor;
		t.rotation = Slerp(m_startRot, to.rotation, factor);
		t.localScale = m_startScale * (1f - factor) + to.localScale * factor;
	}

	/// <summary>Spherical interpolation of unit quaternions, along the shorter arc.</summary>
	static Quaternion Slerp(Quaternion a, Quaternion b, float t)
	{
		float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (dot < 0f)
		{
			b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			dot = -dot;
		}
		float wa, wb;
		if (dot > 0.9995f)
		{
			wa = 1f - t;
			wb = t;
		}
		else
		{
			float theta = (float)System.Math.Acos(dot);
			float sin = (float)System.Math.Sin(theta);
			wa = (float)System.Math.Sin((1f - t) * theta) / sin;
			wb = (float)System.Math.Sin(t * theta) / sin;
		}
		Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		float len = (float)System.Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return len > 0f ? new Quaternion(q.x / len, q.y / len, q.z / len, q.w / len) : b;
	}

	/// <summary>Tweens the object from "from" to "to" over duration.</summary>
	public static TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
	{
		TweenTransform tween = Begin<TweenTransform>(go, duration);
		tween.from = from;
		tween.to = to;
		tween.m_haveStart = false;
		tween.EndNowIfNoDuration();
		return tween;
	}
}
