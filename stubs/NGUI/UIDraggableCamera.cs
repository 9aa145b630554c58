// Stands in for NGUI 2.x UIDraggableCamera: scrolls a view by moving its camera; keeps the camera
// over the widgets under rootForBounds. Drags come as OnPress/OnDrag through UIDragCamera. On release
// it calls onDragFinished.
using UnityEngine;

public class UIDraggableCamera : MonoBehaviour
{
	public delegate void OnDragFinished();

	public Transform rootForBounds;
	public Vector2 scale = Vector2.one;
	public UIDraggablePanel.DragEffect dragEffect = UIDraggablePanel.DragEffect.MomentumAndSpring;
	public float momentumAmount = 35f;
	public OnDragFinished onDragFinished;

	Vector2 mMomentum = Vector2.zero;
	bool mPressed = false;

	/// <summary>Speed of the view after a drag; nothing is flung without a device.</summary>
	public Vector2 currentMomentum
	{
		get { return mMomentum; }
		set { mMomentum = value; }
	}

	Vector3 CalculateConstrainOffset()
	{
		Camera cam = GetComponent<Camera>();
		if (rootForBounds == null || rootForBounds.childCount == 0 || cam == null) return Vector3.zero;

		Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(rootForBounds);
		Vector3 bottomLeft = new Vector3(cam.rect.xMin * Screen.width, cam.rect.yMin * Screen.height, 0f);
		Vector3 topRight = new Vector3(cam.rect.xMax * Screen.width, cam.rect.yMax * Screen.height, 0f);
		bottomLeft = cam.ScreenToWorldPoint(bottomLeft);
		topRight = cam.ScreenToWorldPoint(topRight);

		Vector2 minRect = new Vector2(b.min.x, b.min.y);
		Vector2 maxRect = new Vector2(b.max.x, b.max.y);
		return NGUIMath.ConstrainRect(minRect, maxRect, bottomLeft, topRight);
	}

	/// <summary>Moves the camera so the content fills its view: at once, or with a spring.</summary>
	public bool ConstrainToBounds(bool immediate)
	{
		if (rootForBounds == null) return false;
		Vector3 offset = CalculateConstrainOffset();
		if (offset.magnitude > 0f)
		{
			if (immediate)
			{
				transform.position -= offset;
			}
			else
			{
				SpringPosition sp = SpringPosition.Begin(gameObject, transform.position - offset, 13f);
				sp.worldSpace = true;
			}
			return true;
		}
		return false;
	}

	/// <summary>A press starts a drag; the release keeps the view on the content and reports the
	/// end of the drag.</summary>
	public void Press(bool isPressed)
	{
		if (isPressed)
		{
			SpringPosition sp = GetComponent<SpringPosition>();
			if (sp != null) sp.enabled = false;
		}
		if (rootForBounds == null) return;
		mPressed = isPressed;
		if (isPressed)
		{
			mMomentum = Vector2.zero;
		}
		else
		{
			if (dragEffect == UIDraggablePanel.DragEffect.MomentumAndSpring) ConstrainToBounds(false);
			if (onDragFinished != null) onDragFinished();
		}
	}

	/// <summary>Moves the camera against the drag delta along the axes that scale allows.</summary>
	internal void Drag(Vector2 delta)
	{
		if (!mPressed) return;
		transform.localPosition -= new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
		if (dragEffect != UIDraggablePanel.DragEffect.MomentumAndSpring) ConstrainToBounds(true);
	}
}
