// Stands in for NGUI 2.x UICamera: on a camera that draws UI. It would turn device input into UI
// events; there is no device, so no touch is down, nothing is hovered or hit. It tells which UI
// camera draws a layer, and the first one is the main UI camera.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public GameObject pressed;
	}

	public static Vector2 lastTouchPosition = Vector2.zero;
	public static RaycastHit lastHit;
	public static GameObject hoveredObject;
	public static MouseOrTouch currentTouch = null;

	public static int touchCount { get { return 0; } }

	// the UI cameras that are awake, oldest first
	static readonly List<UICamera> s_awake = new List<UICamera>();

	void Awake() { s_awake.Add(this); }

	void OnDestroy() { s_awake.Remove(this); }

	/// <summary>The camera of the oldest enabled UI camera.</summary>
	public static Camera mainCamera
	{
		get
		{
			UICamera first = s_awake.Find(c => c != null && c.enabled);
			return first != null ? first.cachedCamera : null;
		}
	}

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	/// <summary>The oldest UI camera whose culling mask has the layer, or null.</summary>
	public static UICamera FindCameraForLayer(int layer)
	{
		return s_awake.Find(c => c != null && c.cachedCamera != null && (c.cachedCamera.cullingMask & (1 << layer)) != 0);
	}
}
