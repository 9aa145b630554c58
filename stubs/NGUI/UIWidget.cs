// Stands in for NGUI 2.x UIWidget: the base of the drawn UI elements. It keeps its colour, alpha,
// depth, pivot and size; nothing is drawn.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	protected Color m_color = Color.white;
	protected Pivot m_pivot = Pivot.Center;
	protected int m_depth = 0;
	protected Material m_material;
	protected Texture m_texture;

	public Color color
	{
		get { return m_color; }
		set { m_color = value; }
	}

	public float alpha
	{
		get { return m_color.a; }
		set { Color c = m_color; c.a = value; color = c; }
	}

	public Pivot pivot
	{
		get { return m_pivot; }
		set { m_pivot = value; }
	}

	public int depth
	{
		get { return m_depth; }
		set { m_depth = value; }
	}

	public virtual Material material
	{
		get { return m_material; }
		set { m_material = value; }
	}

	public virtual Texture mainTexture
	{
		get { return m_texture != null ? m_texture : (m_material != null ? m_material.mainTexture : null); }
		set { m_texture = value; }
	}

	public Transform cachedTransform { get { return transform; } }

	/// <summary>The widget's size in its own units, 1 by 1: its transform's scale sizes it on screen,
	/// as NGUI 2.x sizes widgets.</summary>
	public virtual Vector2 relativeSize { get { return Vector2.one; } }

	/// <summary>Offset of the widget's pivot from its top-left corner, in relative size.</summary>
	internal Vector2 pivotOffset
	{
		get
		{
			Vector2 v = Vector2.zero;
			if (m_pivot == Pivot.Top || m_pivot == Pivot.Center || m_pivot == Pivot.Bottom) v.x = -0.5f;
			else if (m_pivot == Pivot.TopRight || m_pivot == Pivot.Right || m_pivot == Pivot.BottomRight) v.x = -1f;
			if (m_pivot == Pivot.Left || m_pivot == Pivot.Center || m_pivot == Pivot.Right) v.y = 0.5f;
			else if (m_pivot == Pivot.BottomLeft || m_pivot == Pivot.Bottom || m_pivot == Pivot.BottomRight) v.y = 1f;
			return v;
		}
	}

	/// <summary>Would size the widget to its pixels: there are none to fit.</summary>
	public virtual void MakePixelPerfect() { }
}
