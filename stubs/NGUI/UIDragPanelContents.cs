// Stands in for NGUI 2.x UIDragPanelContents: marks a widget whose drags would scroll the
// UIDraggablePanel above it. Without device input no drag arrives, so it does nothing.
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
}
