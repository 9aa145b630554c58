// Stands in for NGUI 2.x UIDragCamera: passes the presses and drags of its object on to a
// UIDraggableCamera.
using UnityEngine;

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;

	void OnPress(bool isPressed)
	{
		if (enabled && gameObject.activeInHierarchy && draggableCamera != null) draggableCamera.Press(isPressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (enabled && gameObject.activeInHierarchy && draggableCamera != null) draggableCamera.Drag(delta);
	}
}
