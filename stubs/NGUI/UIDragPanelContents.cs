// Stands in for NGUI 2.x UIDragPanelContents: links a widget to the UIDraggablePanel its drags would
// scroll. Without device input no drag arrives, so it only keeps the link.
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;
}
