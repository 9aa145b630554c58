// Stands in for NGUI 2.x UIScrollBar: a scroll position and a bar size, each from 0 to 1; a change
// of either is reported to onChange. Its alpha keeps what it is given: the draggable panel that owns
// the bar shows it (1) or hides it (0); it draws nothing.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	public delegate void OnScrollBarChange(UIScrollBar sb);
	public delegate void OnDragFinished();

	public OnScrollBarChange onChange;
	public OnDragFinished onDragFinished;

	float m_position;
	float m_barSize = 1f;
	float m_alpha;

	public float scrollValue
	{
		get { return m_position; }
		set { Change(ref m_position, value); }
	}

	public float barSize
	{
		get { return m_barSize; }
		set { Change(ref m_barSize, value); }
	}

	public float alpha
	{
		get { return m_alpha; }
		set { m_alpha = value; }
	}

	void Change(ref float field, float value)
	{
		value = Mathf.Clamp01(value);
		if (field == value) return;
		field = value;
		if (onChange != null) onChange(this);
	}
}
