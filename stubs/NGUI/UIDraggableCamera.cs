// Stands in for NGUI 2.x UIDraggableCamera: scrolls a view by moving its camera, and keeps the
// camera's view over the widgets under rootForBounds. Without device input no drag arrives; Press
// stands for a press and its release.
using UnityEngine;

public class UIDraggableCamera : MonoBehaviour
{
	public delegate void OnDragFinished();

	public Transform rootForBounds;
	public Vector2 scale = Vector2.one;
	public OnDragFinished onDragFinished;

	// how hard the view springs back over the content after a release
	const float SpringBack = 10f;

	/// <summary>The speed the view keeps after a drag: none without a device.</summary>
	public Vector2 currentMomentum { get; set; }

	// the shift that brings the content over the whole of the camera's view (world space)
	Vector3 OffsetToContent()
	{
		Camera cam = GetComponent<Camera>();
		if (rootForBounds == null || rootForBounds.childCount == 0 || cam == null) return Vector3.zero;
		Bounds content = NGUIMath.CalculateAbsoluteWidgetBounds(rootForBounds);
		Rect r = cam.rect;
		Vector3 viewMin = cam.ScreenToWorldPoint(new Vector3(r.xMin * Screen.width, r.yMin * Screen.height, 0f));
		Vector3 viewMax = cam.ScreenToWorldPoint(new Vector3(r.xMax * Screen.width, r.yMax * Screen.height, 0f));
		return NGUIMath.ConstrainRect(content.min, content.max, viewMin, viewMax);
	}

	/// <summary>Moves the camera so that its view lies on the content, at once or with a spring;
	/// false when it does already.</summary>
	public bool ConstrainToBounds(bool immediate)
	{
		if (rootForBounds == null) return false;
		Vector3 shift = OffsetToContent();
		if (shift == Vector3.zero) return false;
		if (immediate) transform.position -= shift;
		else SpringPosition.Begin(gameObject, transform.position - shift, SpringBack).worldSpace = true;
		return true;
	}

	/// <summary>A press stops the view; its release springs the view back onto the content and
	/// reports the end of the drag.</summary>
	public void Press(bool isPressed)
	{
		if (isPressed)
		{
			SpringPosition spring = GetComponent<SpringPosition>();
			if (spring != null) spring.enabled = false;
		}
		if (rootForBounds == null) return;
		if (isPressed)
		{
			currentMomentum = Vector2.zero;
			return;
		}
		ConstrainToBounds(false);
		if (onDragFinished != null) onDragFinished();
	}
}
