// Stands in for NGUI 2.x UICenterOnChild: when enabled and after each drag, springs the
// UIDraggablePanel above it so that the child nearest the middle of the clip comes to that middle
// (along the axes the panel scrolls).
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;
	public SpringPanel.OnFinished onFinished;

	UIDraggablePanel m_drag;

	/// <summary>The child brought to the middle last (null when there was none).</summary>
	public GameObject centeredObject { get; private set; }

	void OnEnable() { Recenter(); }

	void OnDragFinished() { if (enabled) Recenter(); }

	public void Recenter()
	{
		if (m_drag == null)
		{
			m_drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
			if (m_drag == null)
			{
				enabled = false;
				return;
			}
			m_drag.onDragFinished = OnDragFinished;
			if (m_drag.horizontalScrollBar != null) m_drag.horizontalScrollBar.onDragFinished = OnDragFinished;
			if (m_drag.verticalScrollBar != null) m_drag.verticalScrollBar.onDragFinished = OnDragFinished;
		}
		UIPanel panel = m_drag.panel;
		if (panel == null) return;
		Transform space = panel.cachedTransform;
		Vector4 clip = panel.clipRange;
		Vector3 middle = space.TransformPoint(new Vector3(clip.x, clip.y, 0f));
		m_drag.currentMomentum = Vector3.zero;

		Transform nearest = null;
		foreach (Transform child in transform)
		{
			if (nearest == null || (child.position - middle).sqrMagnitude < (nearest.position - middle).sqrMagnitude) nearest = child;
		}
		centeredObject = nearest != null ? nearest.gameObject : null;
		if (nearest == null) return;

		Vector3 shift = space.InverseTransformPoint(nearest.position) - space.InverseTransformPoint(middle);
		Vector3 axes = m_drag.scale;
		shift = new Vector3(axes.x != 0f ? shift.x : 0f, axes.y != 0f ? shift.y : 0f, axes.z != 0f ? shift.z : 0f);
		SpringPanel.Begin(m_drag.gameObject, space.localPosition - shift, springStrength).onFinished = onFinished;
	}
}
