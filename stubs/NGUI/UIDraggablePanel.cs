// Stands in for NGUI 2.x UIDraggablePanel: scrolls the content of a clipped UIPanel. Scrolling moves
// the panel's transform and its clip area the opposite way, so the clip stays where it is on screen
// while the content passes under it. The scroll bars show where the clip stands over the content, and
// moving a bar scrolls; a bar shows only while the content is longer than the clip. Without device
// input no drag arrives; Press stands for a press and its release.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public delegate void OnDragFinished();

	public bool restrictWithinPanel = true;
	public Vector3 scale = new Vector3(1f, 0f, 0f);
	public float momentumAmount;
	public Vector2 relativePositionOnReset = Vector2.zero;
	public UIScrollBar horizontalScrollBar;
	public UIScrollBar verticalScrollBar;
	public OnDragFinished onDragFinished;

	// how hard the content springs back into the clip after a release
	const float SpringBack = 10f;

	bool m_barsMoving;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	/// <summary>The box around the content, in the panel's space.</summary>
	public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform); } }

	/// <summary>While set, a change of a scroll bar does not scroll.</summary>
	public bool IgnoreCallbacks
	{
		get { return m_barsMoving; }
		set { m_barsMoving = value; }
	}

	/// <summary>The speed the content keeps after a drag: none without a device.</summary>
	public Vector3 currentMomentum { get; set; }

	void Start()
	{
		if (horizontalScrollBar != null) horizontalScrollBar.onChange += OnScrollBar;
		if (verticalScrollBar != null) verticalScrollBar.onChange += OnScrollBar;
		UpdateScrollbars(true);
	}

	void OnScrollBar(UIScrollBar bar)
	{
		if (m_barsMoving) return;
		SetDragAmount(horizontalScrollBar != null ? horizontalScrollBar.scrollValue : 0f,
			verticalScrollBar != null ? verticalScrollBar.scrollValue : 0f, false);
	}

	// the content's extent per axis, widened by the soft edge of the clip
	void ContentSpan(out Vector2 min, out Vector2 max)
	{
		Bounds b = bounds;
		min = b.min;
		max = b.max;
		if (panel.clipping == UIDrawCall.Clipping.SoftClip)
		{
			min -= panel.clipSoftness;
			max += panel.clipSoftness;
		}
	}

	/// <summary>Brings content that lies off the clip back into it, with a spring unless instant;
	/// false when it is in already.</summary>
	public bool RestrictWithinBounds(bool instant)
	{
		Bounds b = bounds;
		Vector3 shift = panel.CalculateConstrainOffset(b.min, b.max);
		if (shift == Vector3.zero) return false;
		if (instant)
		{
			MoveRelative(shift);
			currentMomentum = Vector3.zero;
		}
		else
		{
			SpringPanel.Begin(gameObject, transform.localPosition + shift, SpringBack);
		}
		return true;
	}

	/// <summary>Shows on the bars how much of the content the clip shows and where.</summary>
	public void UpdateScrollbars(bool recalculateBounds)
	{
		if (panel == null || (horizontalScrollBar == null && verticalScrollBar == null)) return;
		Vector2 min, max;
		ContentSpan(out min, out max);
		Vector4 clip = panel.clipRange;
		m_barsMoving = true;
		// a bar is shown while the content (with the soft edge) is longer than the clip on its axis
		if (horizontalScrollBar != null)
		{
			horizontalScrollBar.alpha = max.x - min.x > clip.z ? 1f : 0f;
			// left to right
			if (bounds.size.x > 0f) ShowOnBar(horizontalScrollBar, max.x - min.x, (clip.x - clip.z * 0.5f) - min.x, max.x - (clip.x + clip.z * 0.5f));
		}
		if (verticalScrollBar != null)
		{
			verticalScrollBar.alpha = max.y - min.y > clip.w ? 1f : 0f;
			// top to bottom
			if (bounds.size.y > 0f) ShowOnBar(verticalScrollBar, max.y - min.y, max.y - (clip.y + clip.w * 0.5f), (clip.y - clip.w * 0.5f) - min.y);
		}
		m_barsMoving = false;
	}

	// hiddenBefore / hiddenAfter: how much content lies off the clip before and after it
	static void ShowOnBar(UIScrollBar bar, float length, float hiddenBefore, float hiddenAfter)
	{
		float before = Mathf.Clamp01(hiddenBefore / length);
		float after = Mathf.Clamp01(hiddenAfter / length);
		bar.barSize = 1f - before - after;
		bar.scrollValue = before + after > 0f ? before / (before + after) : 0f;
	}

	/// <summary>Scrolls so that the clip stands at x across the content (0 its left end, 1 its
	/// right end) and y down it (0 its top, 1 its bottom), along the axes that scale allows.</summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		SpringPanel spring = GetComponent<SpringPanel>();
		if (spring != null) spring.enabled = false;
		Bounds b = bounds;
		if (b.size.x == 0f || b.size.y == 0f) return;
		Vector2 min, max;
		ContentSpan(out min, out max);
		Vector4 clip = panel.clipRange;
		// where the clip's centre goes: between its two end places on each axis
		float fromX = min.x + clip.z * 0.5f, toX = max.x - clip.z * 0.5f;
		float fromY = max.y - clip.w * 0.5f, toY = min.y + clip.w * 0.5f;
		Vector3 shift = Vector3.zero;
		if (scale.x != 0f) shift.x = clip.x - (fromX + (toX - fromX) * Mathf.Clamp01(x));
		if (scale.y != 0f) shift.y = clip.y - (fromY + (toY - fromY) * Mathf.Clamp01(y));
		transform.localPosition += shift;
		panel.clipRange = new Vector4(clip.x - shift.x, clip.y - shift.y, clip.z, clip.w);
		if (updateScrollbars) UpdateScrollbars(false);
	}

	/// <summary>Scrolls to relativePositionOnReset.</summary>
	public void ResetPosition()
	{
		SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, true);
	}

	/// <summary>Moves the content by relative (panel space); the clip stays on screen.</summary>
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		Vector4 clip = panel.clipRange;
		panel.clipRange = new Vector4(clip.x - relative.x, clip.y - relative.y, clip.z, clip.w);
		UpdateScrollbars(false);
	}

	/// <summary>Moves the content by absolute (a world-space distance).</summary>
	public void MoveAbsolute(Vector3 absolute)
	{
		MoveRelative(transform.InverseTransformPoint(absolute) - transform.InverseTransformPoint(Vector3.zero));
	}

	/// <summary>A press stops the content; its release springs the content back into the clip and
	/// reports the end of the drag.</summary>
	public void Press(bool pressed)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		if (pressed)
		{
			currentMomentum = Vector3.zero;
			SpringPanel spring = GetComponent<SpringPanel>();
			if (spring != null) spring.enabled = false;
			return;
		}
		if (restrictWithinPanel && panel.clipping != UIDrawCall.Clipping.None) RestrictWithinBounds(false);
		if (onDragFinished != null) onDragFinished();
	}
}
