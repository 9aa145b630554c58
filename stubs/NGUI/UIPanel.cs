// Stands in for NGUI 2.x UIPanel: the container of widgets. It keeps its clipping and clip range;
// nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 0f, 0f);
	[SerializeField] Vector2 mClipSoftness = new Vector2(40f, 40f);

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	/// <summary>Clip area: x and y are the centre, z and w the width and height, in panel space.</summary>
	public Vector4 clipRange
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public Vector2 clipSoftness
	{
		get { return mClipSoftness; }
		set { mClipSoftness = value; }
	}

	[SerializeField] int mDepth = 0;

	/// <summary>Draw order of the panel among panels.</summary>
	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Transform cachedTransform { get { return transform; } }

	/// <summary>Whether the world position lies within the clip area (always, when not clipped).</summary>
	public bool IsVisible(Vector3 worldPos)
	{
		if (mClipping == UIDrawCall.Clipping.None) return true;
		Vector3 pos = cachedTransform.InverseTransformPoint(worldPos);
		float hx = mClipRange.z * 0.5f;
		float hy = mClipRange.w * 0.5f;
		if (pos.x < mClipRange.x - hx || pos.x > mClipRange.x + hx) return false;
		if (pos.y < mClipRange.y - hy || pos.y > mClipRange.y + hy) return false;
		return true;
	}

	/// <summary>The panel that holds the transform: the nearest UIPanel in it or its parents; when
	/// there is none and createIfMissing, one is added to the topmost parent.</summary>
	public static UIPanel Find(Transform trans, bool createIfMissing)
	{
		Transform origin = trans;
		UIPanel panel = null;
		while (panel == null && trans != null)
		{
			panel = trans.GetComponent<UIPanel>();
			if (panel != null) break;
			if (trans.parent == null) break;
			trans = trans.parent;
		}
		if (createIfMissing && panel == null && trans != origin)
		{
			panel = trans.gameObject.AddComponent<UIPanel>();
		}
		return panel;
	}

	/// <summary>The offset that brings content spanning [min, max] inside the clip area.</summary>
	internal Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		float offsetX = mClipRange.z * 0.5f;
		float offsetY = mClipRange.w * 0.5f;
		Vector2 minArea = new Vector2(mClipRange.x - offsetX, mClipRange.y - offsetY);
		Vector2 maxArea = new Vector2(mClipRange.x + offsetX, mClipRange.y + offsetY);
		if (mClipping == UIDrawCall.Clipping.SoftClip)
		{
			minArea.x += mClipSoftness.x;
			minArea.y += mClipSoftness.y;
			maxArea.x -= mClipSoftness.x;
			maxArea.y -= mClipSoftness.y;
		}
		return NGUIMath.ConstrainRect(min, max, minArea, maxArea);
	}
}
