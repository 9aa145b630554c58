// Stands in for NGUI 2.x NGUITools: the helpers the UI code calls on game objects.
using UnityEngine;

public static class NGUITools
{
	/// <summary>A copy of prefab placed under parent: at its origin, unrotated, unscaled, on its layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject child = Object.Instantiate(prefab) as GameObject;
		if (child == null || parent == null) return child;
		child.transform.parent = parent.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localRotation = Quaternion.identity;
		child.transform.localScale = Vector3.one;
		child.layer = parent.layer;
		return child;
	}

	/// <summary>The camera that draws the layer: a UI camera's, else the main camera if its culling
	/// mask has the layer, else null.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		UICamera ui = UICamera.FindCameraForLayer(layer);
		if (ui != null) return ui.cachedCamera;
		Camera main = Camera.main;
		return main != null && (main.cullingMask & (1 << layer)) != 0 ? main : null;
	}

	/// <summary>The T on go, or else on its nearest parent that has one.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
		{
			T found = t.GetComponent<T>();
			if (found != null) return found;
		}
		return null;
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	/// <summary>Whether child is parent or lies anywhere under it.</summary>
	public static bool IsChild(Transform parent, Transform child)
	{
		if (parent == null) return false;
		for (Transform t = child; t != null; t = t.parent)
		{
			if (t == parent) return true;
		}
		return false;
	}

	/// <summary>Puts go and everything under it on the layer.</summary>
	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		foreach (Transform child in go.transform) SetLayer(child.gameObject, layer);
	}
}
