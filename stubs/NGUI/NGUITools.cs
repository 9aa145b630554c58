// Stands in for NGUI 2.x NGUITools: the helper functions the UI code calls on game objects.
using UnityEngine;

public static class NGUITools
{
	/// <summary>Instantiates the prefab as a child of the parent, at its origin, on its layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>The camera that draws the layer: a UI camera's (UICamera), else the main camera
	/// when it draws the layer, else null.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		UICamera uiCam = UICamera.FindCameraForLayer(layer);
		if (uiCam != null) return uiCam.cachedCamera;
		Camera cam = Camera.main;
		if (cam != null && (cam.cullingMask & (1 << layer)) != 0) return cam;
		return null;
	}

	/// <summary>The component of type T on the object or the nearest of its parents.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		T comp = go.GetComponent<T>();
		if (comp == null)
		{
			Transform t = go.transform.parent;
			while (t != null && comp == null)
			{
				comp = t.gameObject.GetComponent<T>();
				t = t.parent;
			}
		}
		return comp;
	}

	/// <summary>Whether the object is active in the hierarchy.</summary>
	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	/// <summary>Whether child is parent itself or lies under it.</summary>
	public static bool IsChild(Transform parent, Transform child)
	{
		if (parent == null || child == null) return false;
		while (child != null)
		{
			if (child == parent) return true;
			child = child.parent;
		}
		return false;
	}

	/// <summary>Puts the object and all its children on the layer.</summary>
	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0, imax = t.childCount; i < imax; ++i)
		{
			SetLayer(t.GetChild(i).gameObject, layer);
		}
	}
}
