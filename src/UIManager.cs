using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// UIマネージャ. Owns the UI root and its cameras, one per UI layer, each camera named after its
/// layer ("ui_back", "ui", "ui_fore", "overlay", "system", and those made with CreateCamera such as
/// "sim_ui"). Screens put their prefabs onto a layer with Instantiate / InstantiatePanel /
/// InstantiateRoot; the objects are known by name to GetUIObject, IsExist and RemoveUIObject.
/// Between BeginGroup and EndGroup every object made joins that group (a UIGroup on the object,
/// which stays where it is made), and ClearGroup destroys the group's objects at once.
/// A prefab path with no asset gives null, as Resources.Load does; the dialog openers check
/// for that.
/// </summary>
public class UIManager : SingletonBase<UIManager>
{
	/// <summary>
	/// Resources以下のプレハブのフォルダ.
	/// </summary>
	public const string PREFAB_PATH = "Prefabs/";

	/// <summary>
	/// 標準のカメラ (レイヤー名) と深度, from the back to the front.
	/// </summary>
	private static readonly string[] DEFAULT_CAMERA_NAME = { "ui_back", "ui", "ui_fore", "overlay", "system" };
	private static readonly float[] DEFAULT_CAMERA_DEPTH = { 10.0f, 20.0f, 40.0f, 50.0f, 60.0f };

	/// <summary>
	/// Called at the end of each Initialize, once the cameras exist.
	/// </summary>
	public static Action InitializedDelegate;

	/// <summary>
	/// UIルート.
	/// </summary>
	private static UIRoot s_Root;

	/// <summary>
	/// レイヤー名毎のカメラ.
	/// </summary>
	private static Dictionary<string, Camera> s_Cameras = new Dictionary<string, Camera>();

	/// <summary>
	/// 名前で引けるUIオブジェクト.
	/// </summary>
	private static List<GameObject> s_UIObjects = new List<GameObject>();

	/// <summary>
	/// グループのメンバー.
	/// </summary>
	private static List<UIGroup> s_Groups = new List<UIGroup>();

	/// <summary>
	/// 現在のグループ名 (null: no group open) and the id handed out by BeginGroup.
	/// </summary>
	private static string s_GroupName;
	private static int s_GroupID;

	/// <summary>
	/// 標準の2D UIルート.
	/// </summary>
	public static UIRoot DefaultUIRoot2D
	{
		get { return s_Root; }
	}

	protected override void OnSingletonAwake()
	{
		Initialize();
	}

	protected override void OnSingletonDestroy()
	{
		Termination();
	}

	/// <summary>
	/// 構築: the UI root and the standard cameras, then InitializedDelegate.
	/// </summary>
	public void Initialize()
	{
		if (s_Root == null)
		{
			GameObject root = new GameObject("ui_root_2d");
			root.transform.parent = transform;
			s_Root = root.AddComponent<UIRoot>();
		}
		for (int i = 0; i < DEFAULT_CAMERA_NAME.Length; i++)
		{
			CreateCamera(DEFAULT_CAMERA_NAME[i], DEFAULT_CAMERA_DEPTH[i]);
		}

		if (InitializedDelegate != null)
		{
			InitializedDelegate();
		}
	}

	/// <summary>
	/// 破棄: every UI object, group and camera, and the root.
	/// </summary>
	public void Termination()
	{
		foreach (GameObject go in s_UIObjects)
		{
			if (go != null)
			{
				Destroy(go);
			}
		}
		s_UIObjects.Clear();
		foreach (UIGroup group in s_Groups)
		{
			if (group != null)
			{
				Destroy(group.gameObject);
			}
		}
		s_Groups.Clear();
		s_GroupName = null;
		foreach (Camera cam in s_Cameras.Values)
		{
			if (cam != null)
			{
				Destroy(cam.gameObject);
			}
		}
		s_Cameras.Clear();
		if (s_Root != null)
		{
			Destroy(s_Root.gameObject);
		}
		s_Root = null;
	}

	/// <summary>
	/// UIを全て削除 (at a scene change; the cameras stay). What sits on a camera made with
	/// CreateCamera is kept: its owner removes it (the "sim_ui" menus live across scenes).
	/// </summary>
	public static void Clear()
	{
		for (int i = s_UIObjects.Count - 1; i >= 0; i--)
		{
			GameObject go = s_UIObjects[i];
			if (go == null || IsOnCreatedCamera(go.transform) == false)
			{
				s_UIObjects.RemoveAt(i);
				if (go != null)
				{
					UnityEngine.Object.Destroy(go);
				}
			}
		}
		for (int i = s_Groups.Count - 1; i >= 0; i--)
		{
			UIGroup group = s_Groups[i];
			if (group == null || IsOnCreatedCamera(group.transform) == false)
			{
				s_Groups.RemoveAt(i);
				if (group != null)
				{
					UnityEngine.Object.Destroy(group.gameObject);
				}
			}
		}
		s_GroupName = null;
	}

	/// <summary>
	/// Whether trans is on a camera other than the standard ones.
	/// </summary>
	private static bool IsOnCreatedCamera(Transform trans)
	{
		foreach (KeyValuePair<string, Camera> pair in s_Cameras)
		{
			if (pair.Value != null && Array.IndexOf(DEFAULT_CAMERA_NAME, pair.Key) < 0 && trans.IsChildOf(pair.Value.transform))
			{
				return true;
			}
		}
		return false;
	}

	//================================================================================
	// カメラ
	//================================================================================

	/// <summary>
	/// カメラを作成; a camera of that name that exists already is kept.
	/// </summary>
	public static void CreateCamera(string name, float depth)
	{
		if (GetCamera(name) != null)
		{
			return;
		}
		GameObject go = new GameObject(name);
		if (s_Root != null)
		{
			go.transform.parent = s_Root.transform;
		}
		Camera cam = go.AddComponent<Camera>();
		cam.orthographic = true;
		cam.depth = depth;
		int layer = LayerMask.NameToLayer(name);
		if (layer >= 0)
		{
			go.layer = layer;
			cam.cullingMask = 1 << layer;
		}
		go.AddComponent<UICamera>();
		s_Cameras[name] = cam;
	}

	/// <summary>
	/// カメラを削除, with everything on it.
	/// </summary>
	public static void RemoveCamera(string name)
	{
		Camera cam = GetCamera(name);
		if (cam != null)
		{
			UnityEngine.Object.Destroy(cam.gameObject);
		}
		s_Cameras.Remove(name);
	}

	/// <summary>
	/// レイヤー名でカメラを取得. Null when there is none.
	/// </summary>
	public static Camera GetCamera(string name)
	{
		Camera cam;
		if (s_Cameras.TryGetValue(name, out cam) && cam != null)
		{
			return cam;
		}
		return null;
	}

	/// <summary>
	/// 画面上の位置にUIのコライダーがあるか.
	/// </summary>
	public static bool IsHit(ref Vector2 pos)
	{
		RaycastHit? hit;
		return TryGetHit(ref pos, out hit);
	}

	/// <summary>
	/// 画面上の位置にそのレイヤーのUIのコライダーがあるか.
	/// </summary>
	public static bool IsHit(string layer, ref Vector2 pos)
	{
		Camera cam = GetCamera(layer);
		RaycastHit hit;
		return cam != null && Raycast(cam, pos, out hit);
	}

	/// <summary>
	/// 画面上の位置にマスクのレイヤーのコライダーがあるか (through any UI camera).
	/// </summary>
	public static bool IsHit(LayerMask layerMask, ref Vector2 pos)
	{
		foreach (Camera cam in s_Cameras.Values)
		{
			RaycastHit hit;
			if (cam != null && Raycast(cam, pos, cam.cullingMask & layerMask, out hit))
			{
				return true;
			}
		}
		return false;
	}

	private static bool Raycast(Camera cam, Vector2 pos, out RaycastHit hit)
	{
		return Raycast(cam, pos, cam.cullingMask, out hit);
	}

	private static bool Raycast(Camera cam, Vector2 pos, int mask, out RaycastHit hit)
	{
		Ray ray = cam.ScreenPointToRay(new Vector3(pos.x, pos.y, 0.0f));
		return Physics.Raycast(ray, out hit, float.PositiveInfinity, mask);
	}

	/// <summary>
	/// 画面上の位置にあるUIのコライダー, trying the cameras from the front to the back.
	/// </summary>
	public static bool TryGetHit(ref Vector2 pos, out RaycastHit? hit)
	{
		List<Camera> cameras = new List<Camera>();
		foreach (Camera cam in s_Cameras.Values)
		{
			if (cam != null && cam.enabled && cam.gameObject.activeInHierarchy)
			{
				cameras.Add(cam);
			}
		}
		cameras.Sort((a, b) => b.depth.CompareTo(a.depth));

		foreach (Camera cam in cameras)
		{
			RaycastHit raycastHit;
			if (Raycast(cam, pos, out raycastHit))
			{
				hit = raycastHit;
				return true;
			}
		}
		hit = null;
		return false;
	}

	/// <summary>
	/// マルチタッチを有効に.
	/// </summary>
	public static void EnabledMultiTouch()
	{
		Input.multiTouchEnabled = true;
	}

	/// <summary>
	/// マルチタッチを無効に.
	/// </summary>
	public static void DisabledMultiTouch()
	{
		Input.multiTouchEnabled = false;
	}

	//================================================================================
	// グループ
	//================================================================================

	/// <summary>
	/// グループ開始: objects made until EndGroup belong to the group.
	/// </summary>
	public static int BeginGroup(string name)
	{
		s_GroupName = name;
		return ++s_GroupID;
	}

	/// <summary>
	/// グループ終了.
	/// </summary>
	public static void EndGroup()
	{
		s_GroupName = null;
	}

	/// <summary>
	/// グループを削除, with all its objects.
	/// </summary>
	public static void ClearGroup(string name)
	{
		for (int i = s_Groups.Count - 1; i >= 0; i--)
		{
			UIGroup group = s_Groups[i];
			if (group == null)
			{
				s_Groups.RemoveAt(i);
			}
			else if (group.m_GroupName == name)
			{
				s_Groups.RemoveAt(i);
				UnityEngine.Object.Destroy(group.gameObject);
			}
		}
	}

	//================================================================================
	// 生成
	//================================================================================

	/// <summary>
	/// プレハブをレイヤーに生成. Without a parent it goes onto the camera of the layer, under an
	/// anchor for side; the name defaults to the prefab's. Depth is added to the depth of its
	/// panels. Null when the path has no prefab. Without a layer it goes onto "ui".
	/// </summary>
	public static GameObject Instantiate(string path)
	{
		return Instantiate(path, "ui");
	}

	public static GameObject Instantiate(string path, string layer, UIAnchor.Side side = UIAnchor.Side.Center, Transform parent = null, string name = null, int depth = 0)
	{
		GameObject prefab = LoadPrefab(path);
		if (prefab == null)
		{
			return null;
		}
		return Instantiate(prefab, layer, side, parent, (name != null) ? name : Path.GetFileNameWithoutExtension(path), depth);
	}

	public static GameObject Instantiate(GameObject prefab, string layer, UIAnchor.Side side = UIAnchor.Side.Center, Transform parent = null, string name = null, int depth = 0)
	{
		if (parent == null)
		{
			parent = GetAnchorTransform(layer, side);
		}
		return Create(prefab, layer, parent, name, depth);
	}

	public static GameObject Instantiate(UnityEngine.Object prefab, string layer, UIAnchor.Side side = UIAnchor.Side.Center, Transform parent = null, string name = null, int depth = 0)
	{
		return Instantiate(prefab as GameObject, layer, side, parent, name, depth);
	}

	/// <summary>
	/// パネルをレイヤーに生成: straight onto the camera (the panel has its own anchors).
	/// </summary>
	public static GameObject InstantiatePanel(string path, string layer, string name = null)
	{
		GameObject prefab = LoadPrefab(path);
		if (prefab == null)
		{
			return null;
		}
		return InstantiatePanel(prefab, layer, (name != null) ? name : Path.GetFileNameWithoutExtension(path));
	}

	public static GameObject InstantiatePanel(GameObject prefab, string layer, string name = null)
	{
		Camera cam = GetCamera(layer);
		Transform parent = (cam != null) ? cam.transform : null;
		return Create(prefab, layer, parent, name, 0);
	}

	/// <summary>
	/// ルートを生成: a prefab with its own UI root and camera, kept beside the standard root.
	/// </summary>
	public static GameObject InstantiateRoot(string path, string name = null)
	{
		GameObject prefab = LoadPrefab(path);
		if (prefab == null)
		{
			return null;
		}
		return InstantiateRoot(prefab, (name != null) ? name : Path.GetFileNameWithoutExtension(path));
	}

	public static GameObject InstantiateRoot(GameObject prefab, string name = null)
	{
		Transform parent = (Instance != null) ? Instance.transform : null;
		return Create(prefab, null, parent, name, 0);
	}

	/// <summary>
	/// UIオブジェクトを名前で取得: the first part of the path is the object's name, the rest a
	/// path below it ("ui_login_select_world/anc_center/btn_start"). Null when not found.
	/// </summary>
	public static GameObject GetUIObject(string path)
	{
		string name = path;
		string sub = null;
		int slash = path.IndexOf('/');
		if (slash >= 0)
		{
			name = path.Substring(0, slash);
			sub = path.Substring(slash + 1);
		}
		GameObject go = FindUIObject(name);
		if (go == null || string.IsNullOrEmpty(sub))
		{
			return go;
		}
		Transform trans = go.transform.Find(sub);
		return (trans != null) ? trans.gameObject : null;
	}

	/// <summary>
	/// 名前のグループかUIオブジェクトがあるか.
	/// </summary>
	public static bool IsExist(string name)
	{
		foreach (UIGroup group in s_Groups)
		{
			if (group != null && group.m_GroupName == name)
			{
				return true;
			}
		}
		return FindUIObject(name) != null;
	}

	/// <summary>
	/// UIオブジェクトを削除.
	/// </summary>
	public static void RemoveUIObject(GameObject go)
	{
		s_UIObjects.Remove(go);
		if (go != null)
		{
			UnityEngine.Object.Destroy(go);
		}
	}

	/// <summary>
	/// 名前でUIオブジェクトを削除.
	/// </summary>
	public static void RemoveUIObject(string name)
	{
		GameObject go = FindUIObject(name);
		if (go != null)
		{
			RemoveUIObject(go);
		}
	}

	/// <summary>
	/// 名前の登録を解除: the object stays (it closes and removes itself) but is no longer found by
	/// that name, so a new one of the same name can be made meanwhile.
	/// </summary>
	public static void Unset(string name)
	{
		GameObject go = FindUIObject(name);
		if (go != null)
		{
			s_UIObjects.Remove(go);
		}
	}

	//================================================================================
	// 内部
	//================================================================================

	private static GameObject LoadPrefab(string path)
	{
		return ResourceLoader.Load(path) as GameObject;
	}

	/// <summary>
	/// The latest live object of that name.
	/// </summary>
	private static GameObject FindUIObject(string name)
	{
		for (int i = s_UIObjects.Count - 1; i >= 0; i--)
		{
			GameObject go = s_UIObjects[i];
			if (go == null)
			{
				s_UIObjects.RemoveAt(i);
			}
			else if (go.name == name)
			{
				return go;
			}
		}
		return null;
	}

	/// <summary>
	/// The anchor for side on the camera of layer (inside the open group), made on first use.
	/// </summary>
	private static Transform GetAnchorTransform(string layer, UIAnchor.Side side)
	{
		Camera cam = GetCamera(layer);
		Transform parent = (cam != null) ? cam.transform : null;
		string name = "anchor_" + side.ToString().ToLower();
		if (parent != null)
		{
			Transform found = parent.Find(name);
			if (found != null)
			{
				return found;
			}
		}
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
			go.layer = parent.gameObject.layer;
		}
		UIAnchor anchor = go.AddComponent<UIAnchor>();
		anchor.side = side;
		anchor.uiCamera = cam;
		return go.transform;
	}

	private static GameObject Create(GameObject prefab, string layer, Transform parent, string name, int depth)
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab);
		go.name = (name != null) ? name : prefab.name;
		if (parent != null)
		{
			go.transform.parent = parent;
			go.transform.localPosition = prefab.transform.localPosition;
			go.transform.localRotation = prefab.transform.localRotation;
			go.transform.localScale = prefab.transform.localScale;
		}
		if (layer != null)
		{
			int layerIndex = LayerMask.NameToLayer(layer);
			if (layerIndex >= 0)
			{
				NGUITools.SetLayer(go, layerIndex);
			}
		}
		if (depth != 0)
		{
			foreach (UIPanel panel in go.GetComponentsInChildren<UIPanel>(true))
			{
				panel.depth += depth;
			}
		}
		s_UIObjects.Add(go);
		if (s_GroupName != null)
		{
			UIGroup member = go.AddComponent<UIGroup>();
			member.m_GroupName = s_GroupName;
			s_Groups.Add(member);
		}
		return go;
	}
}
