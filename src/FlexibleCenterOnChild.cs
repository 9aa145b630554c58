using UnityEngine;

/**
 * 中央に寄ったオブジェクトを調べる
 * UIDraggablePanelクラスを追加する前に追加しておくこと！
 */
public class FlexibleCenterOnChild : MonoBehaviour
{
	/**
	 * 関数を入れるところ
	 */
	public SpringPanel.OnFinished onFinished;
	[SerializeField]
	private float limit = 0f;

	/// <summary>
	/// Found lazily on the first Recenter; if no UIDraggablePanel is in the parents, this component
	/// disables itself.
	/// </summary>
	private UIDraggablePanel dragPanel;
	private GameObject centeredObject;

	[SerializeField]
	private float strength = 8f;
	public float Strength
	{ 
		get { return strength; }
		set { strength = value; }
	}

	/**
	 * 見つかったオブジェクトを返す
	 */
	public GameObject CenteredObject
	{
		get { return centeredObject; }
		set { centeredObject = value; }
	}

	void OnEnable() { Recenter(); }

	/**
	 * 必要ならば隣(child)にあるオブジェクトを中央へ
	 */
	public void Recenter()
	{
		// See if we can find the draggable panel
		if (dragPanel == null)
		{
			dragPanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
			if (dragPanel == null) { enabled = false; return; }

			// Recenter whenever dragging of the panel finishes
			dragPanel.onDragFinished = OnDragFinished;

			// In addition to the drag events, also monitor horizontal and vertical scrolling
			if (dragPanel.horizontalScrollBar != null)
				dragPanel.horizontalScrollBar.onDragFinished = OnDragFinished;

			if (dragPanel.verticalScrollBar != null)
				dragPanel.verticalScrollBar.onDragFinished = OnDragFinished;
		}

		// No need to continue if we have no panel
		if (dragPanel.panel == null) return;

		// Calculate the panel's center in world coordinates
		Vector4 clipRange = dragPanel.panel.clipRange;
		Transform dpt = dragPanel.panel.cachedTransform;
		Vector3 center = dpt.localPosition;
		center.x += clipRange.x;
		center.y += clipRange.y;

		// The clip centre is in the panel's parent space, so it is converted to world space to
		// compare with child positions.
		center = dpt.parent.TransformPoint(center);

		// Offset this value by the momentum
		Vector3 offsetCenter = center - dragPanel.currentMomentum * (dragPanel.momentumAmount * 0.1f);
		dragPanel.currentMomentum = Vector3.zero;

		Vector3 sd = Vector3.zero;
		bool sdmode = false;

		// Once the aim point is more than limit (at least 0.01) away from the current item, prefer
		// the child nearest along that direction of travel.
		if (centeredObject != null) {
			Vector3 diff = offsetCenter - centeredObject.transform.position;
			if (diff.magnitude > Mathf.Max(limit, 0.01f)) {
				sd = diff.normalized;
				sdmode = true;
			}
		}

		float minDot = float.MaxValue;
		float minDist = float.MaxValue;
		Transform ctrObjs = null;
		Transform closest = null;
		Transform trans = transform;

		for (int i = 0, imax = trans.childCount; i < imax; ++i)
		{
			Transform t = trans.GetChild(i);
			Vector3 diff = t.position - offsetCenter;

			float dist = Vector3.SqrMagnitude(diff);

			if (dist < minDist)
			{
				minDist = dist;
				closest = t;
			}

			if (sdmode) {
				float dot = Vector3.Dot(sd, diff);
				// Only children ahead of the travel direction count; with none ahead it falls back
				// to the plain nearest child.
				if (dot > 0f) {
					dist = dot * dot;

					if (dist < minDot)
					{
						minDot = dist;
						ctrObjs = t;
					}
				}
			}

		}
		Transform mt = ctrObjs != null ? ctrObjs : closest;
		if (mt != null)
		{
			centeredObject = mt.gameObject;
			// Calculate the offset and constrain it to the panel's bounds
			Vector3 cp = dpt.InverseTransformPoint(mt.position);
			Vector3 cc = dpt.InverseTransformPoint(center);
			Vector3 offset = cp - cc;

			// Axes the panel cannot scroll are zeroed so the spring never moves the panel along
			// them.
			if (dragPanel.scale.x == 0f) offset.x = 0f;
			if (dragPanel.scale.y == 0f) offset.y = 0f;
			if (dragPanel.scale.z == 0f) offset.z = 0f;

			// The target is the current position minus the offset, so the chosen child ends up at
			// the clip centre.
			SpringPanel.Begin(dragPanel.gameObject, dpt.localPosition - offset, strength).onFinished = onFinished;
		}
		else
		{

			centeredObject = null;
		}
	}

	void OnDragFinished() { if (enabled) Recenter(); }
}
