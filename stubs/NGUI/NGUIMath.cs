// Stands in for NGUI 2.x NGUIMath: the box around the widgets under a transform (each widget's
// rectangle from its size, pivot and transform), and the shift that fits content into an area.
using UnityEngine;

public static class NGUIMath
{
	// the widget's rectangle, corner by corner, in world space
	static Vector3[] WorldCorners(UIWidget w)
	{
		Vector2 size = w.relativeSize;
		Vector2 pivot = w.pivotOffset;
		float left = pivot.x * size.x, right = left + size.x;
		float top = pivot.y * size.y, bottom = top - size.y;
		Transform t = w.cachedTransform;
		return new[]
		{
			t.TransformPoint(new Vector3(left, top, 0f)),
			t.TransformPoint(new Vector3(right, top, 0f)),
			t.TransformPoint(new Vector3(left, bottom, 0f)),
			t.TransformPoint(new Vector3(right, bottom, 0f)),
		};
	}

	// the box around every widget corner under trans, each corner mapped by toSpace; empty at
	// emptyAt when there is no widget
	static Bounds Around(Transform trans, System.Func<Vector3, Vector3> toSpace, Vector3 emptyAt)
	{
		bool any = false;
		Bounds box = new Bounds(emptyAt, Vector3.zero);
		foreach (UIWidget w in trans.GetComponentsInChildren<UIWidget>())
		{
			foreach (Vector3 corner in WorldCorners(w))
			{
				Vector3 p = toSpace(corner);
				if (any) box.Encapsulate(p);
				else box = new Bounds(p, Vector3.zero);
				any = true;
			}
		}
		return box;
	}

	/// <summary>The box around the widgets under trans, in world space.</summary>
	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		return Around(trans, p => p, trans.position);
	}

	/// <summary>The box around the widgets under trans, in trans's own space.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform trans)
	{
		return Around(trans, trans.InverseTransformPoint, Vector3.zero);
	}

	/// <summary>The shift that puts content spanning [contentMin, contentMax] inside the area; content
	/// larger than the area is shifted only until it covers the area.</summary>
	internal static Vector2 ConstrainRect(Vector2 contentMin, Vector2 contentMax, Vector2 areaMin, Vector2 areaMax)
	{
		return new Vector2(Fit(contentMin.x, contentMax.x, areaMin.x, areaMax.x), Fit(contentMin.y, contentMax.y, areaMin.y, areaMax.y));
	}

	static float Fit(float lo, float hi, float areaLo, float areaHi)
	{
		bool fits = hi - lo <= areaHi - areaLo;
		// the edge that has to meet the area's edge on each side
		if (fits ? lo < areaLo : lo > areaLo) return areaLo - lo;
		if (fits ? hi > areaHi : hi < areaHi) return areaHi - hi;
		return 0f;
	}
}
