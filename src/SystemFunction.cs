/*
 * Static UI helpers. Prefab instantiation variants differ in how the clone is parented and placed.
 * Button and event toggles save and restore UIEventListener delegates. Other helpers count how
 * many grid cells fit in a clipped panel or viewport camera, detect touches, and wrap PlayerPrefs
 * with user- and world-scoped key prefixes. There is also a reference-counted activity indicator.
 * Each public Instantiate overload ends in a private worker that clones the object, strips
 * "(Clone)" from its name unless a name is given, and, when a parent transform is passed, applies
 * the parent's layer to the clone's whole hierarchy through NGUITools.SetLayer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SystemFunction {
	private static string UserKey {
		// Example: userID 42 gives "id=42:", so SaveUserInt("volume", 5) writes key
		// "id=42:volume". Local keys add the world prefix, as in "id=42:world=3:volume". Both
		// prefixes are read at call time, so switching user or world switches the set of keys
		// seen.
		get { return "id=" + PlayerContext.userID + ":"; }
	}

	private static string WorldKey {
		get { return "world=" + SaveContext.loginWorld + ":"; }
	}
	
	/*
	 *	Instantiate
	 */
	public static GameObject Instantiate(string path) {
		return Instantiate(path, null);
	}
	
	public static GameObject Instantiate(string path, Transform trs) {
		return Instantiate(path, trs, null);
	}
	
	public static GameObject Instantiate(string path, Transform trs, string name) {
		// Path overloads load the asset through ResourceLoader.Load and then clone it.
		return Instantiate(ResourceLoader.Load(path), trs, name);
	}
	
	public static GameObject Instantiate(UnityEngine.Object obj, Transform trs, string name) {
		return _Instantiate(obj, trs, name);
	}
	
	/*
	 *	InstantiateReplacement
	 */
	public static GameObject InstantiateReplacement(string path, Transform trs) {
		return InstantiateReplacement(path, trs, null);
	}
	
	public static GameObject InstantiateReplacement(string path, Transform trs, string name) {
		return InstantiateReplacement(path, trs, name, false);
	}
	
	public static GameObject InstantiateReplacement(string path, Transform trs, string name, bool destroy) {
		return InstantiateReplacement(ResourceLoader.Load(path), trs, name, destroy);
	}
	
	/// <summary>
	/// The clone takes trs's place: it gets the same parent, layer and local position, rotation and
	/// scale. With destroy true, the trs object is then destroyed, which Unity defers to the end of
	/// the frame.
	/// </summary>
	public static GameObject InstantiateReplacement(UnityEngine.Object obj, Transform trs, string name, bool destroy) {
		return _InstantiateReplacement(obj, trs, name, destroy);
	}
	
	/*
	 *	InstantiateRefPosition
	 */
	public static GameObject InstantiateRefPosition(string path, Transform trs) {
		return InstantiateRefPosition(path, trs, null);
	}
	
	public static GameObject InstantiateRefPosition(string path, Transform trs, string name) {
		return InstantiateRefPosition(ResourceLoader.Load(path), trs, name);
	}

	/// <summary>
	/// The clone is parented under trs at the local origin, keeping its own rotation and scale.
	/// </summary>
	public static GameObject InstantiateRefPosition(UnityEngine.Object obj, Transform trs, string name) {
		return _InstantiateRefPosition(obj, trs, name);
	}
	
	/*
	 *	InstantiateNonRefPosition
	 */
	public static GameObject InstantiateNonRefPosition(string path, Transform trs) {
		return InstantiateNonRefPosition(path, trs, null);
	}
	
	public static GameObject InstantiateNonRefPosition(string path, Transform trs, string name) {
		return InstantiateNonRefPosition(ResourceLoader.Load(path), trs, name);
	}
	
	/// <summary>
	/// The clone keeps its own rotation and scale under trs. Its local position is whatever Unity
	/// derives when the parent changes, which keeps the world position.
	/// </summary>
	public static GameObject InstantiateNonRefPosition(UnityEngine.Object obj, Transform trs, string name) {
		return _InstantiateNonRefPosition(obj, trs, name);
	}
	
	/*
	 *	InstantiateRefTransform
	 */
	public static GameObject InstantiateRefTransform(string path, Transform trs) {
		return InstantiateRefTransform(path, trs, null);
	}
	
	public static GameObject InstantiateRefTransform(string path, Transform trs, string name) {
		return InstantiateRefTransform(ResourceLoader.Load(path),trs, name);
	}
	
	/// <summary>
	/// The clone's local transform under trs is reset to zero position, identity rotation and unit
	/// scale.
	/// </summary>
	public static GameObject InstantiateRefTransform(UnityEngine.Object obj, Transform trs, string name) {
		return _InstantiateRefTransform(obj, trs, name);
	}

	/*
	 *	Button
	 */
	public static void EnableButton(GameObject go) {
		Collider collider = go.GetComponent<Collider>();

		// Returns early when there is no collider or it is already enabled, so the button colors
		// are not updated twice.
		if (collider == null || collider.enabled) {
			return;
		}
		
		foreach (UIButton button in go.GetComponents<UIButton>()) {
			// Each UIButton on the object gets UpdateColor(true, false) before the collider is
			// turned back on.
			button.UpdateColor(true, false);
		}
		
		collider.enabled = true;
	}
	
	public static void DisableButton(GameObject go) {
		Collider collider = go.GetComponent<Collider>();
		
		if (collider == null || !collider.enabled) {
			return;
		}
		
		foreach (UIButton button in go.GetComponents<UIButton>()) {
			button.UpdateColor(false, false);
		}
		
		collider.enabled = false;
	}
	
	public static void EnableEvents(GameObject go) {
		EnableEvents(go, true);
	}
	
	public static void EnableEvents(GameObject go, bool release) {
		// Only objects disabled with stack true have an entry. After a plain DisableEvents(go),
		// this call does nothing.
		if (!s_DisableEventsStack.ContainsKey(go)) {
			return;
		}
		
		foreach (Event e in s_DisableEventsStack[go]) {
			if (e == null) {
				continue;
			}
			
			// Snapshots whose collider has since been destroyed are skipped.
			if (e.collider == null) {
				continue;
			}
			
			e.collider.enabled = true;
			e.eventListener.onSubmit = e.onSubmit;
			e.eventListener.onClick = e.onClick;
			e.eventListener.onDoubleClick = e.onDoubleClick;
			e.eventListener.onHover = e.onHover;
			e.eventListener.onPress = e.onPress;
			e.eventListener.onSelect = e.onSelect;
			e.eventListener.onScroll = e.onScroll;
			e.eventListener.onDrag = e.onDrag;
			e.eventListener.onDrop = e.onDrop;
			e.eventListener.onInput = e.onInput;
			e.eventListener.onKey = e.onKey;
		}
		
		// With release false, the snapshot stays, so go can be enabled again later. Later
		// DisableEvents calls on go return at once until the entry is released or ClearEvents
		// runs.
		if (release) {
			s_DisableEventsStack[go].Clear();
			s_DisableEventsStack[go] = null;
			s_DisableEventsStack.Remove(go);
		}
	}
	
	public static void DisableEvents(GameObject go) {
		DisableEvents(go, false);
	}
	
	public static void DisableEvents(GameObject go, bool stack) {
		// An existing entry stops a second disable from overwriting the saved delegates with
		// already-cleared ones.
		if (s_DisableEventsStack.ContainsKey(go)) {
			return;
		}
		
		if (stack) {
			// The default DisableEvents(go) passes false. Colliders and delegates are then cleared
			// without a snapshot, and EnableEvents cannot restore them.
			s_DisableEventsStack[go] = new List<Event>();
		}
		
		// Only enabled colliders with a UIEventListener on the same object are handled.
		// Already-disabled ones are not recorded, so EnableEvents leaves them disabled. Inactive
		// children are not returned by this call.
		foreach (Collider collider in go.GetComponentsInChildren<Collider>()) {
			if (!collider.enabled) {
				continue;
			}
			
			var eventListener = collider.GetComponent<UIEventListener>();
			if (eventListener == null) {
				continue;
			}
			
			if (stack) {
				var e = new Event();
				
				e.collider = collider;
				e.eventListener = eventListener;
				e.onSubmit = eventListener.onSubmit;
				e.onClick = eventListener.onClick;
				e.onDoubleClick = eventListener.onDoubleClick;
				e.onHover = eventListener.onHover;
				e.onPress = eventListener.onPress;
				e.onSelect = eventListener.onSelect;
				e.onScroll = eventListener.onScroll;
				e.onDrag = eventListener.onDrag;
				e.onDrop = eventListener.onDrop;
				e.onInput = eventListener.onInput;
				e.onKey = eventListener.onKey;
				s_DisableEventsStack[go].Add(e);
			}
			
			collider.enabled = false;
			eventListener.onSubmit = null;
			eventListener.onClick = null;
			eventListener.onDoubleClick = null;
			eventListener.onHover = null;
			eventListener.onPress = null;
			eventListener.onSelect = null;
			eventListener.onScroll = null;
			eventListener.onDrag = null;
			eventListener.onDrop = null;
			eventListener.onInput = null;
			eventListener.onKey = null;
		}
	}
	
	public static void ClearEvents(GameObject go) {
		// Drops the snapshot without restoring anything, so the listeners stay cleared.
		if (!s_DisableEventsStack.ContainsKey(go)) {
			return;
		}
		
		s_DisableEventsStack[go].Clear();
		s_DisableEventsStack[go] = null;
		s_DisableEventsStack.Remove(go);
	}
	
	/*
	 *	Scroll
	 */
	public static int GetDraggablePanelInItems(UIPanel panel, UIGrid grid) {
		// Grid Horizontal
		if (grid.arrangement == UIGrid.Arrangement.Horizontal) {
			// Example: clipRange.z 600 with SoftClip and softness x 20 gives 600 - 40 = 560. With
			// cellWidth 100, floor(5.6) = 5 items.
			float width = panel.clipRange.z;
			
			if (panel.clipping == UIDrawCall.Clipping.SoftClip) {
				width -= panel.clipSoftness.x * 2;
			}
			
			return Mathf.FloorToInt(width / grid.cellWidth);
		}
			
		// Grid Vertical
		float height = panel.clipRange.w;
		
		if (panel.clipping == UIDrawCall.Clipping.SoftClip) {
			height -= panel.clipSoftness.y * 2;
		}
		
		return Mathf.FloorToInt(height / grid.cellHeight);
	}
	
	public static float GetDraggableCameraClipWidth(Camera camera) {
		UIViewport viewport = camera.GetComponent<UIViewport>();
		
		// The width is the horizontal distance between the viewport's corner transforms. Each
		// corner's local x is multiplied by the x scale of the corner itself and of each ancestor
		// below the first UIRoot. Example: corners at -100 and 100 under a parent scaled 2 give
		// |200 - (-200)| = 400.
		Transform left = viewport.topLeft;
		Transform right = viewport.bottomRight;
		
		float width_left = left.localPosition.x;
		float width_right = right.localPosition.x;
		
		for (Transform t = left; t != null; t = t.parent) {
			var root = t.GetComponent<UIRoot>();
			if (root != null) {
				break;
			}
			
			width_left *= t.localScale.x;
		}
		
		for (Transform t = right; t != null; t = t.parent) {
			var root = t.GetComponent<UIRoot>();
			if (root != null) {
				break;
			}
			
			width_right *= t.localScale.x;
		}
		
		return Mathf.Abs(width_right - width_left);
	}
	
	public static float GetDraggableCameraClipHeight(Camera camera) {
		UIViewport viewport = camera.GetComponent<UIViewport>();
		
		// Same method as the width, using local y and y scales between the top-left and
		// bottom-right corners.
		Transform top = viewport.topLeft;
		Transform bottom = viewport.bottomRight;
		
		float height_top = top.localPosition.y;
		float height_bottom = bottom.localPosition.y;
		
		for (Transform t = top; t != null; t = t.parent) {
			var root = t.GetComponent<UIRoot>();
			if (root != null) {
				break;
			}
			
			height_top *= t.localScale.y;
		}
		
		for (Transform t = bottom; t != null; t = t.parent) {
			var root = t.GetComponent<UIRoot>();
			if (root != null) {
				break;
			}
			
			height_bottom *= t.localScale.y;
		}
		
		return Mathf.Abs(height_bottom - height_top);
	}
	
	public static int GetDraggableCameraInItems(Camera camera, UIGrid grid) {
		// Flooring counts only whole cells, so a partly visible cell is not included.
		if (grid.arrangement == UIGrid.Arrangement.Horizontal) {
			return Mathf.FloorToInt(GetDraggableCameraClipWidth(camera) / grid.cellWidth);
		} else {
			return Mathf.FloorToInt(GetDraggableCameraClipHeight(camera) / grid.cellHeight);
		}
	}
	
	/*
	 *	Touch
	 */
	public static bool IsTouch() {
		// Returns true as soon as any tracked finger is in a phase other than None or Ended.
		for (int i = 0; i < FingerGestures.Instance.MaxFingers; ++i) {
			FingerGestures.Finger finger = FingerGestures.GetFinger(i);
			
			if (finger.Phase == FingerGestures.FingerPhase.None) {
				continue;
			}
			
			if (finger.Phase == FingerGestures.FingerPhase.Ended) {
				continue;
			}
			
			return true;
		}
		
		return false;
	}
	
	/*
	 *	Save
	 */
	public static void SaveInt(string key, int value) {
		PlayerPrefs.SetInt(key, value);
	}
	
	public static void SaveFloat(string key, float value) {
		PlayerPrefs.SetFloat(key, value);
	}
	
	public static void SaveString(string key, string value) {
		PlayerPrefs.SetString(key, value);
	}

	public static int LoadInt(string key, int defaultValue) {
		return PlayerPrefs.GetInt(key, defaultValue);
	}
	
	public static float LoadFloat(string key, float defaultValue) {
		return PlayerPrefs.GetFloat(key, defaultValue);
	}
	
	public static string LoadString(string key, string defaultValue) {
		return PlayerPrefs.GetString(key, defaultValue);
	}
	
	public static void DeleteKey(string key) {
		PlayerPrefs.DeleteKey(key);
	}

	public static bool HasKey(string key) {
		return PlayerPrefs.HasKey(key);
	}
	
	/// <summary>
	/// User-scoped keys are prefixed with UserKey; the Local variants below use UserKey and then
	/// WorldKey.
	/// </summary>
	public static void SaveUserInt(string key, int value) {
		PlayerPrefs.SetInt(UserKey + key, value);
	}
	
	public static void SaveUserFloat(string key, float value) {
		PlayerPrefs.SetFloat(UserKey + key, value);
	}
	
	public static void SaveUserString(string key, string value) {
		PlayerPrefs.SetString(UserKey + key, value);
	}

	public static int LoadUserInt(string key, int defaultValue) {
		return PlayerPrefs.GetInt(UserKey + key, defaultValue);
	}
	
	public static float LoadUserFloat(string key, float defaultValue) {
		return PlayerPrefs.GetFloat(UserKey + key, defaultValue);
	}
	
	public static string LoadUserString(string key, string defaultValue) {
		return PlayerPrefs.GetString(UserKey + key, defaultValue);
	}
	
	public static void DeleteUserKey(string key) {
		PlayerPrefs.DeleteKey(UserKey + key);
	}

	public static bool HasUserKey(string key) {
		return PlayerPrefs.HasKey(UserKey + key);
	}

	public static void SaveLocalInt(string key, int value) {
		PlayerPrefs.SetInt(UserKey + WorldKey + key, value);
	}
	
	public static void SaveLocalFloat(string key, float value) {
		PlayerPrefs.SetFloat(UserKey + WorldKey + key, value);
	}
	
	public static void SaveLocalString(string key, string value) {
		PlayerPrefs.SetString(UserKey + WorldKey + key, value);
	}

	public static int LoadLocalInt(string key, int defaultValue) {
		return PlayerPrefs.GetInt(UserKey + WorldKey + key, defaultValue);
	}
	
	public static float LoadLocalFloat(string key, float defaultValue) {
		return PlayerPrefs.GetFloat(UserKey + WorldKey + key, defaultValue);
	}
	
	public static string LoadLocalString(string key, string defaultValue) {
		return PlayerPrefs.GetString(UserKey + WorldKey + key, defaultValue);
	}
	
	public static void DeleteLocalKey(string key) {
		PlayerPrefs.DeleteKey(UserKey + WorldKey + key);
	}

	public static bool HasLocalKey(string key) {
		return PlayerPrefs.HasKey(UserKey + WorldKey + key);
	}
	
	public static void DeleteAll() {
		// Wipes every key, including user- and world-scoped ones.
		PlayerPrefs.DeleteAll();
	}

	public static void Save() {
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Counts open ShowIndicator(true) requests.
	/// </summary>
	private static int s_Indicator;
	
	public static void ShowIndicator(bool tf) {
		// Example: two true calls raise the count to 2 and start the indicator once. The first
		// false call leaves it at 1 and running; the second stops it at 0. An extra false call
		// stops it again and clamps -1 back to 0.
		if (tf) {
			if ( s_Indicator == 0 ) {
				Indicator.StartActivityIndicator();
			}
			s_Indicator += 1;
		} else {
			s_Indicator -= 1;
			if ( s_Indicator <= 0 ) {
				Indicator.StopActivityIndicator();
				
				if ( s_Indicator < 0 ) {
					s_Indicator = 0;
				}
			}
		}
	}
	
	public static string ParseNewLine(string text) {
		// Null passes through; each "<BR>" marker becomes a newline.
		if(text == null)
			return null;

		return text.Replace("<BR>", "\n");
	}
	
	/// <summary>
	/// Snapshot of one collider and its listener's delegates, so DisableEvents can clear them and
	/// EnableEvents can put them back.
	/// </summary>
	public class Event {
		public Collider			collider;
		public UIEventListener	eventListener;
		public UIEventListener.VoidDelegate		onSubmit;
		public UIEventListener.VoidDelegate		onClick;
		public UIEventListener.VoidDelegate		onDoubleClick;
		public UIEventListener.BoolDelegate		onHover;
		public UIEventListener.BoolDelegate		onPress;
		public UIEventListener.BoolDelegate		onSelect;
		public UIEventListener.FloatDelegate	onScroll;
		public UIEventListener.VectorDelegate	onDrag;
		public UIEventListener.ObjectDelegate	onDrop;
		public UIEventListener.StringDelegate	onInput;
		public UIEventListener.KeyCodeDelegate	onKey;
	};
	/// <summary>
	/// Keyed by the root object given to DisableEvents, with one snapshot per handled child
	/// collider.
	/// </summary>
	private static Dictionary<GameObject, List<Event>>	s_DisableEventsStack = new Dictionary<GameObject, List<Event>>();
	
	private static GameObject _Instantiate(UnityEngine.Object obj, Transform trs, string name) {
		GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
		
		if (string.IsNullOrEmpty(name)) {
			// Without a name, Unity's "(Clone)" suffix is removed so the clone keeps the source
			// object's name.
			go.name = go.name.Replace("(Clone)", string.Empty);
		} else {
			go.name = name;
		}
		
		if (trs != null) {
			// Setting parent keeps the world position and changes the local values, so the clone's
			// own local position, rotation and scale are saved first and reapplied after
			// parenting.
			Vector3 position = go.transform.localPosition;
			Quaternion rotation = go.transform.localRotation;
			Vector3 scale = go.transform.localScale;
			
			go.transform.parent = trs;
			
			go.transform.localPosition = position;
			go.transform.localRotation = rotation;
			go.transform.localScale = scale;
			
			// The parent's layer is applied to the clone and all its children.
			NGUITools.SetLayer(go, trs.gameObject.layer);
		}
		
		return go;
	}
	
	private static GameObject _InstantiateReplacement(UnityEngine.Object obj, Transform trs, string name, bool destroy) {
		GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;

		if (string.IsNullOrEmpty(name)) {
			go.name = go.name.Replace("(Clone)", string.Empty);
		} else {
			go.name = name;
		}
		
		if (trs != null) {
			Vector3 position = trs.localPosition;
			Quaternion rotation = trs.localRotation;
			Vector3 scale = trs.localScale;
			
			go.transform.parent = trs.parent;
			
			go.transform.localPosition = position;
			go.transform.localRotation = rotation;
			go.transform.localScale = scale;
			
			NGUITools.SetLayer(go, trs.gameObject.layer);
			
			if (destroy) {
				UnityEngine.Object.Destroy(trs.gameObject);
			}
		}
		
		return go;
	}
	
	private static GameObject _InstantiateRefPosition(UnityEngine.Object obj, Transform trs, string name) {
		GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
		
		if (string.IsNullOrEmpty(name)) {
			go.name = go.name.Replace("(Clone)", string.Empty);
		} else {
			go.name = name;
		}
		
		if (trs != null) {
			Quaternion rotation = go.transform.localRotation;
			Vector3 scale = go.transform.localScale;
			
			go.transform.parent = trs;
			
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = rotation;
			go.transform.localScale = scale;
			
			NGUITools.SetLayer(go, trs.gameObject.layer);
		}
		
		return go;
	}
	
	private static GameObject _InstantiateNonRefPosition(UnityEngine.Object obj, Transform trs, string name) {
		GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
		
		if (string.IsNullOrEmpty(name)) {
			go.name = go.name.Replace("(Clone)", string.Empty);
		} else {
			go.name = name;
		}
		
		if (trs != null) {
			Quaternion rotation = go.transform.localRotation;
			Vector3 scale = go.transform.localScale;
			
			go.transform.parent = trs;
			
			go.transform.localRotation = rotation;
			go.transform.localScale = scale;
			
			NGUITools.SetLayer(go, trs.gameObject.layer);
		}
		
		return go;
	}
	
	private static GameObject _InstantiateRefTransform(UnityEngine.Object obj, Transform trs, string name) {
		GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
		
		if (string.IsNullOrEmpty(name)) {
			go.name = go.name.Replace("(Clone)", string.Empty);
		} else {
			go.name = name;
		}
		
		if (trs != null) {
			go.transform.parent = trs;
			
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			
			NGUITools.SetLayer(go, trs.gameObject.layer);
		}
		
		return go;
	}
}
