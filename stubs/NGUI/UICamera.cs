// Stands in for NGUI 2.x UICamera: the component that turns device input into UI messages. There is
// no device: no touch, no hovered object, nothing hit. It still answers which UI camera draws a layer.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>One touch or the mouse: what it pressed.</summary>
	public class MouseOrTouch
	{
		public GameObject pressed;
	}

	/// <summary>Screen position of the last touch: none happened, so zero.</summary>
	public static Vector2 lastTouchPosition = Vector2.zero;

	/// <summary>The last raycast hit: none.</summary>
	public static RaycastHit lastHit;

	/// <summary>The object under the mouse or touch: none.</summary>
	public static GameObject hoveredObject;

	/// <summary>The touch being handled: none.</summary>
	public static MouseOrTouch currentTouch = null;

	/// <summary>Number of touches down: none.</summary>
	public static int touchCount { get { return 0; } }

	// Every UICamera, in the order they woke.
	static readonly List<UICamera> mList = new List<UICamera>();

	void Awake() { mList.Add(this); }

	void OnDestroy() { mList.Remove(this); }

	/// <summary>The camera of the first enabled UICamera.</summary>
	public static Camera mainCamera
	{
		get
		{
			for (int i = 0; i < mList.Count; ++i)
			{
				if (mList[i] != null && mList[i].enabled) return mList[i].cachedCamera;
			}
			return null;
		}
	}

	/// <summary>The camera component on this object.</summary>
	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	/// <summary>The UICamera whose camera draws the layer, or null.</summary>
	public static UICamera FindCameraForLayer(int layer)
	{
		int layerMask = 1 << layer;
		for (int i = 0; i < mList.Count; ++i)
		{
			if (mList[i] == null) continue;
			Camera cam = mList[i].cachedCamera;
			if (cam != null && (cam.cullingMask & layerMask) != 0) return mList[i];
		}
		return null;
	}
}
