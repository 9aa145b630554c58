// Stands in for NGUI 2.x UIDragCamera: links a widget to the UIDraggableCamera its drags would move.
// Without device input no drag arrives, so it only keeps the link.
using UnityEngine;

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
}
