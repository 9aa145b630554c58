// Stands in for NGUI 2.x UIPanel: the container of widgets, with its depth and its clip area (a
// rectangle in the panel's space, with a soft edge when the clipping is SoftClip); nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	UIDrawCall.Clipping m_clipping = UIDrawCall.Clipping.None;
	Vector4 m_clip;
	Vector2 m_softEdge = new Vector2(40f, 40f);
	int m_depth;

	public UIDrawCall.Clipping clipping
	{
		get { return m_clipping; }
		set { m_clipping = value; }
	}

	/// <summary>The clip area: x, y its centre and z, w its width and height, in panel space.</summary>
	public Vector4 clipRange
	{
		get { return m_clip; }
		set { m_clip = value; }
	}

	public Vector2 clipSoftness
	{
		get { return m_softEdge; }
		set { m_softEdge = value; }
	}

	public int depth
	{
		get { return m_depth; }
		set { m_depth = value; }
	}

	public Transform cachedTransform { get { return transform; } }

	/// <summary>Whether the world point falls in the clip area (any point does when not clipping).</summary>
	public bool IsVisible(Vector3 worldPos)
	{
		if (m_clipping == UIDrawCall.Clipping.None) return true;
		Vector3 p = cachedTransform.InverseTransformPoint(worldPos);
		return Mathf.Abs(p.x - m_clip.x) <= m_clip.z * 0.5f && Mathf.Abs(p.y - m_clip.y) <= m_clip.w * 0.5f;
	}

	/// <summary>The panel on trans or its nearest parent that has one. With createIfMissing, when
	/// none has one, the topmost parent gets one (trans itself only if it is not that parent).</summary>
	public static UIPanel Find(Transform trans, bool createIfMissing)
	{
		Transform top = trans;
		for (Transform t = trans; t != null; t = t.parent)
		{
			UIPanel found = t.GetComponent<UIPanel>();
			if (found != null) return found;
			top = t;
		}
		if (createIfMissing && top != trans) return top.gameObject.AddComponent<UIPanel>();
		return null;
	}

	/// <summary>The shift that puts content spanning [min, max] (panel space) inside the clip area,
	/// less its soft edge.</summary>
	internal Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		Vector2 half = new Vector2(m_clip.z * 0.5f, m_clip.w * 0.5f);
		if (m_clipping == UIDrawCall.Clipping.SoftClip) half -= m_softEdge;
		Vector2 centre = new Vector2(m_clip.x, m_clip.y);
		return NGUIMath.ConstrainRect(min, max, centre - half, centre + half);
	}
}
