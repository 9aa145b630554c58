// Stands in for NGUI 2.x UIViewport: makes its camera draw only the screen area between two
// transforms seen by the source camera. It keeps the settings; nothing is drawn.
using UnityEngine;

public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
}
