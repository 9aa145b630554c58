// Stands in for NGUI 2.x UIAnchor: keeps a UI object at a side of the screen. It keeps its side;
// there is no screen to follow.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		Center,
	}

	public Camera uiCamera;
	public Side side = Side.Center;
}
