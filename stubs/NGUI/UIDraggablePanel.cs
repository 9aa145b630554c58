// Stands in for NGUI 2.x UIDraggablePanel: scrolls the content of a clipped UIPanel by moving the
// panel's transform and shifting its clip range the other way, so the clip stays on screen. It keeps
// the content within the clip, resets to relativePositionOnReset, and keeps its scroll bars in step.
// Drags come as OnPress/OnDrag through UIDragPanelContents.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public enum DragEffect
	{
		None,
		Momentum,
		MomentumAndSpring,
	}

	public delegate void OnDragFinished();

	public bool restrictWithinPanel = true;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public Vector3 scale = new Vector3(1f, 0f, 0f);
	public float momentumAmount = 35f;
	public Vector2 relativePositionOnReset = Vector2.zero;
	public UIScrollBar horizontalScrollBar;
	public UIScrollBar verticalScrollBar;
	public OnDragFinished onDragFinished;

	Transform mTrans;
	UIPanel mPanel;
	Vector3 mMomentum = Vector3.zero;
	bool mPressed = false;
	bool mIgnoreCallbacks = false;

	/// <summary>The clipped panel on this object.</summary>
	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	Transform cachedTransform
	{
		get
		{
			if (mTrans == null) mTrans = transform;
			return mTrans;
		}
	}

	/// <summary>Bounds of the content, in the panel's space.</summary>
	public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(cachedTransform); } }

	/// <summary>While set, scroll bar changes do not move the content.</summary>
	public bool IgnoreCallbacks
	{
		get { return mIgnoreCallbacks; }
		set { mIgnoreCallbacks = value; }
	}

	/// <summary>Speed of the content after a drag; nothing is flung without a device.</summary>
	public Vector3 currentMomentum
	{
		get { return mMomentum; }
		set { mMomentum = value; }
	}

	void Start()
	{
		if (horizontalScrollBar != null) horizontalScrollBar.onChange += OnScrollBar;
		if (verticalScrollBar != null) verticalScrollBar.onChange += OnScrollBar;
		UpdateScrollbars(true);
	}

	void OnScrollBar(UIScrollBar sb)
	{
		if (mIgnoreCallbacks) return;
		float x = (horizontalScrollBar != null) ? horizontalScrollBar.scrollValue : 0f;
		float y = (verticalScrollBar != null) ? verticalScrollBar.scrollValue : 0f;
		SetDragAmount(x, y, false);
	}

	/// <summary>Moves the content back within the clip: at once, or with a spring.</summary>
	public bool RestrictWithinBounds(bool instant)
	{
		Bounds b = bounds;
		Vector3 constraint = panel.CalculateConstrainOffset(b.min, b.max);
		if (constraint.magnitude > 0.001f)
		{
			if (!instant && dragEffect == DragEffect.MomentumAndSpring)
			{
				SpringPanel.Begin(gameObject, cachedTransform.localPosition + constraint, 13f);
			}
			else
			{
				MoveRelative(constraint);
				mMomentum = Vector3.zero;
			}
			return true;
		}
		return false;
	}

	void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	/// <summary>Sets the scroll bars from where the content stands in the clip.</summary>
	public void UpdateScrollbars(bool recalculateBounds)
	{
		if (panel == null) return;
		if (horizontalScrollBar == null && verticalScrollBar == null) return;

		Bounds b = bounds;
		Vector4 clip = panel.clipRange;
		float hx = clip.z * 0.5f;
		float hy = clip.w * 0.5f;
		Vector2 min = new Vector2(b.min.x, b.min.y);
		Vector2 max = new Vector2(b.max.x, b.max.y);
		if (panel.clipping == UIDrawCall.Clipping.SoftClip)
		{
			Vector2 soft = panel.clipSoftness;
			min -= soft;
			max += soft;
		}
		mIgnoreCallbacks = true;
		if (horizontalScrollBar != null && b.size.x > 0f)
		{
			float contentSize = max.x - min.x;
			float contentMin = (clip.x - hx) - min.x;
			float contentMax = max.x - (clip.x + hx);
			SetBar(horizontalScrollBar, contentSize, contentMin, contentMax);
		}
		if (verticalScrollBar != null && b.size.y > 0f)
		{
			float contentSize = max.y - min.y;
			float contentMin = max.y - (clip.y + hy);
			float contentMax = (clip.y - hy) - min.y;
			SetBar(verticalScrollBar, contentSize, contentMin, contentMax);
		}
		mIgnoreCallbacks = false;
	}

	static void SetBar(UIScrollBar sb, float contentSize, float contentMin, float contentMax)
	{
		contentMin = Mathf.Clamp01(contentMin / contentSize);
		contentMax = Mathf.Clamp01(contentMax / contentSize);
		float contentPadding = contentMin + contentMax;
		sb.barSize = 1f - contentPadding;
		sb.scrollValue = (contentPadding > 0.001f) ? contentMin / contentPadding : 0f;
	}

	/// <summary>Scrolls so that the clip stands at (x, y) of the content: 0 is the left/top end and
	/// 1 the right/bottom end.</summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		DisableSpring();
		Bounds b = bounds;
		if (b.min.x == b.max.x || b.min.y == b.max.y) return;
		Vector4 cr = panel.clipRange;

		float hx = cr.z * 0.5f;
		float hy = cr.w * 0.5f;
		float left = b.min.x + hx;
		float right = b.max.x - hx;
		float bottom = b.min.y + hy;
		float top = b.max.y - hy;

		if (panel.clipping == UIDrawCall.Clipping.SoftClip)
		{
			left -= panel.clipSoftness.x;
			right += panel.clipSoftness.x;
			bottom -= panel.clipSoftness.y;
			top += panel.clipSoftness.y;
		}

		float ox = left + (right - left) * Mathf.Clamp01(x);
		float oy = top + (bottom - top) * Mathf.Clamp01(y);

		if (!updateScrollbars)
		{
			Vector3 pos = cachedTransform.localPosition;
			if (scale.x != 0f) pos.x += cr.x - ox;
			if (scale.y != 0f) pos.y += cr.y - oy;
			cachedTransform.localPosition = pos;
		}
		if (scale.x != 0f) cr.x = ox;
		if (scale.y != 0f) cr.y = oy;
		panel.clipRange = cr;

		if (updateScrollbars) UpdateScrollbars(false);
	}

	/// <summary>Back to relativePositionOnReset.</summary>
	public void ResetPosition()
	{
		SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, false);
		SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, true);
	}

	/// <summary>Moves the content by relative (panel space), the clip staying on screen.</summary>
	public void MoveRelative(Vector3 relative)
	{
		cachedTransform.localPosition += relative;
		Vector4 cr = panel.clipRange;
		cr.x -= relative.x;
		cr.y -= relative.y;
		panel.clipRange = cr;
		UpdateScrollbars(false);
	}

	/// <summary>Moves the content by absolute (world space).</summary>
	public void MoveAbsolute(Vector3 absolute)
	{
		Vector3 a = cachedTransform.InverseTransformPoint(absolute);
		Vector3 b = cachedTransform.InverseTransformPoint(Vector3.zero);
		MoveRelative(a - b);
	}

	/// <summary>A press starts a drag; the release keeps the content within the clip and reports
	/// the end of the drag.</summary>
	public void Press(bool pressed)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		mPressed = pressed;
		if (pressed)
		{
			mMomentum = Vector3.zero;
			DisableSpring();
		}
		else
		{
			if (restrictWithinPanel && panel.clipping != UIDrawCall.Clipping.None && dragEffect == DragEffect.MomentumAndSpring)
			{
				RestrictWithinBounds(false);
			}
			if (onDragFinished != null) onDragFinished();
		}
	}

	/// <summary>Drags the content by delta along the axes that scale allows.</summary>
	internal void Drag(Vector2 delta)
	{
		if (!enabled || !mPressed) return;
		Vector3 offset = new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
		MoveRelative(offset);
		if (restrictWithinPanel && panel.clipping != UIDrawCall.Clipping.None && dragEffect != DragEffect.MomentumAndSpring)
		{
			RestrictWithinBounds(true);
		}
	}
}
