// The stand-in engine's own part (not a Unity API): the world of live objects and the frame loop
// that Unity itself would run. start/ and the tests call AddLevel, RunFrames, RunUntilQuit and the
// folders PersistentDataPath and ResourcesRoot, and the tests AddPrefab and PressButton; the rest
// serves the other stand-ins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// ---- settings ----

		/// <summary>The folder of Application.persistentDataPath (PlayerPrefs.json lies there).</summary>
		public static string PersistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");

		/// <summary>The folder Resources.Load reads (the repository's resources/ by default).</summary>
		public static string ResourcesRoot { get; set; } = FindResourcesRoot();

		/// <summary>Application.dataPath.</summary>
		internal static string DataPath { get; } = AppContext.BaseDirectory.TrimEnd('/', '\\');

		/// <summary>Application.platform.</summary>
		internal static RuntimePlatform Platform { get; } = RuntimePlatform.Android;

		/// <summary>Application.systemLanguage.</summary>
		internal static SystemLanguage SystemLanguage { get; } = SystemLanguage.Japanese;

		static string FindResourcesRoot()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string r = Path.Combine(d.FullName, "resources");
					if (Directory.Exists(r)) return r;
				}
			}
			return Path.Combine(Directory.GetCurrentDirectory(), "resources");
		}

		// ---- the world ----

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> s_startQueue = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		static readonly List<Object> s_destroyQueue = new List<Object>();
		static readonly Dictionary<string, Action> s_levels = new Dictionary<string, Action>();
		static readonly List<PendingLevel> s_pendingLevels = new List<PendingLevel>();
		static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();

		class PendingLevel
		{
			public string m_name;
			public bool m_additive;
			public AsyncOperation m_operation;
		}

		internal sealed class InvokeEntry
		{
			public MonoBehaviour m_owner;
			public string m_methodName;
			public float m_time;
			public float m_repeatRate;
		}

		internal static void Register(GameObject go)
		{
			s_objects.Add(go);
		}

		internal static IEnumerable<GameObject> LiveGameObjects()
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (!go.m_destroyed) yield return go;
			}
		}

		// ---- host entry ----

		/// <summary>Registers a level that Application.LoadLevel*(name) loads by calling load.</summary>
		public static void AddLevel(string name, Action load)
		{
			s_levels[name] = load;
		}

		/// <summary>Registers a prefab that Resources.Load(path) gives (the game's own are not in this
		/// build). The host keeps it inactive, as an asset is out of the scene; a copy made with
		/// Instantiate is active.</summary>
		public static void AddPrefab(string path, GameObject prefab)
		{
			s_prefabs[path] = prefab;
		}

		internal static GameObject Prefab(string path)
		{
			GameObject prefab;
			return s_prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}

		/// <summary>Runs the given number of frames.</summary>
		public static void RunFrames(int frames)
		{
			for (int i = 0; i < frames; i++) RunFrame();
		}

		/// <summary>Runs frames until Application.Quit is called or maxFrames have run; on a quit it sends
		/// OnApplicationQuit and saves PlayerPrefs. Returns whether the application quit.</summary>
		public static bool RunUntilQuit(int maxFrames)
		{
			for (int i = 0; i < maxFrames && !Application.s_quitRequested; i++) RunFrame();
			if (!Application.s_quitRequested) return false;
			SendApplicationQuit();
			return true;
		}

		/// <summary>Presses the immediate-mode GUI button (GUI.Button, GUILayout.Button) of that text in
		/// the next GUI pass, as a click would; no button is pressed otherwise.</summary>
		public static void PressButton(string text)
		{
			GUI.s_pressed = text;
		}

		// OnApplicationQuit to every script, and PlayerPrefs saved, as Unity does on quitting
		static void SendApplicationQuit()
		{
			SendToAll("OnApplicationQuit", null);
			PlayerPrefs.Save();
		}

		static void SendToAll(string method, object arg)
		{
			foreach (MonoBehaviour mb in s_behaviours.ToArray())
			{
				if (mb.m_destroyed || !mb.m_gameObject.activeInHierarchy) continue;
				MethodInfo m = FindMethod(mb.GetType(), method, arg == null ? 0 : 1);
				if (m != null) Call(mb, m, arg == null ? null : new[] { arg });
			}
		}

		// ---- the frame ----

		static void RunFrame()
		{
			Time.s_frameCount++;
			float step = Time.Step;
			// Time moves on by a fixed step each frame rather than by the clock, as Unity does;
			// the frame's delta is that step times timeScale, so, were the step 0.02 and timeScale
			// 0.5, Time.time would gain 0.01 per frame.
			Time.s_deltaTime = step * Time.timeScale;
			Time.s_time += Time.s_deltaTime;
			// Real time gains the same fixed step each frame whatever timeScale is, whereas
			// Unity's realtimeSinceStartup follows the wall clock.
			Time.s_realtime += step;

			RunStarts();
			// FixedUpdate runs exactly once per frame here, in step with Update, whereas Unity
			// runs it zero or more times a frame on its own fixed timestep.
			RunCallback("FixedUpdate");
			RunCallback("Update");
			RunInvokes();
			RunCoroutines(false);
			RunCallback("LateUpdate");
			// OnGUI runs once per frame here, whereas Unity calls it once per GUI event, at least
			// for layout and repaint; a press set by PressButton lasts for this single pass and is
			// cleared right after it.
			RunCallback("OnGUI");
			GUI.s_pressed = null;
			RunCoroutines(true);
			RunDestroys();
			// Every level queued so far loads here, in order, so an operation from LoadLevelAsync
			// is done by the end of the frame in which it was asked for; Unity's asynchronous
			// loads can take several frames.
			RunLevels();
			s_objects.RemoveAll(go => go.m_destroyed);
			s_behaviours.RemoveAll(mb => mb.m_destroyed);
		}

		static void RunStarts()
		{
			while (s_startQueue.Count > 0)
			{
				MonoBehaviour[] queue = s_startQueue.ToArray();
				s_startQueue.Clear();
				foreach (MonoBehaviour mb in queue)
				{
					mb.m_startQueued = false;
					if (mb.m_destroyed || mb.m_started || !mb.isActiveAndEnabled) continue;
					mb.m_started = true;
					MethodInfo m = FindMethod(mb.GetType(), "Start", 0);
					if (m == null) continue;
					IEnumerator routine = Call(mb, m, null) as IEnumerator;
					if (routine != null) StartCoroutine(mb, routine, null);
				}
			}
		}

		static void RunCallback(string name)
		{
			foreach (MonoBehaviour mb in s_behaviours.ToArray())
			{
				if (mb.m_destroyed || !mb.m_started || !mb.isActiveAndEnabled) continue;
				MethodInfo m = FindMethod(mb.GetType(), name, 0);
				if (m != null) Call(mb, m, null);
			}
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_invokes.ToArray())
			{
				if (e.m_owner.m_destroyed || !e.m_owner.m_invokes.Contains(e))
				{
					s_invokes.Remove(e);
					continue;
				}
				if (Time.s_time < e.m_time) continue;
				if (e.m_repeatRate > 0f)
				{
					e.m_time += e.m_repeatRate;
				}
				else
				{
					e.m_owner.m_invokes.Remove(e);
					s_invokes.Remove(e);
				}
				MethodInfo m = FindMethod(e.m_owner.GetType(), e.m_methodName, 0);
				if (m != null) Call(e.m_owner, m, null);
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in s_coroutines.ToArray())
			{
				if (c.m_done) continue;
				object w = c.m_waitFor;
				bool ready;
				if (w is WaitForEndOfFrame) ready = endOfFrame;
				else if (endOfFrame) ready = false;
				else if (c.m_frameYielded >= Time.s_frameCount) ready = false; // not again in the frame it yielded
				else if (w is WaitForSeconds) ready = Time.s_time >= c.m_resumeTime;
				else if (w is Coroutine) ready = ((Coroutine)w).m_done;
				else if (w is WWW) ready = ((WWW)w).isDone;
				else if (w is AsyncOperation) ready = ((AsyncOperation)w).isDone;
				else ready = true;
				if (ready) StepCoroutine(c);
			}
		}

		static void RunDestroys()
		{
			while (s_destroyQueue.Count > 0)
			{
				Object[] queue = s_destroyQueue.ToArray();
				s_destroyQueue.Clear();
				foreach (Object o in queue)
				{
					o.m_destroyQueued = false;
					DestroyNow(o);
				}
			}
		}

		// ---- levels ----

		internal static bool IsLoadingLevel { get { return s_pendingLevels.Count > 0; } }

		internal static AsyncOperation QueueLevel(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation();
			if (name == null || !s_levels.ContainsKey(name))
			{
				Debug.LogError("No level named '" + name + "' was added with Engine.AddLevel.");
				op.m_isDone = true;
				return op;
			}
			s_pendingLevels.Add(new PendingLevel { m_name = name, m_additive = additive, m_operation = op });
			return op;
		}

		static void RunLevels()
		{
			while (s_pendingLevels.Count > 0)
			{
				PendingLevel level = s_pendingLevels[0];
				s_pendingLevels.RemoveAt(0);
				if (!level.m_additive)
				{
					foreach (GameObject go in s_objects.ToArray())
					{
						if (!go.m_destroyed && go.m_transform.m_parent == null && !go.m_dontDestroyOnLoad) DestroyNow(go);
					}
				}
				try
				{
					s_levels[level.m_name]();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
				level.m_operation.m_isDone = true;
			}
		}

		// ---- methods found by name ----

		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> s_methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

		// every instance method of that name, from the most derived type up to MonoBehaviour
		static MethodInfo[] FindMethods(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo[] found;
			if (s_methods.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
				}
			}
			found = list.ToArray();
			s_methods[key] = found;
			return found;
		}

		static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			foreach (MethodInfo m in FindMethods(type, name))
			{
				if (m.GetParameters().Length == parameters) return m;
			}
			return null;
		}

		// calls the method; an exception is logged and the caller goes on, as in Unity
		static object Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Debug.LogError(target.GetType().Name + "." + m.Name + " was called with the wrong arguments: " + e.Message);
			}
			return null;
		}

		// ---- components and the life cycle ----

		internal static Component AddComponent(GameObject go, Type type, bool lifecycle)
		{
			if (go.m_destroyed) throw new MissingReferenceException("AddComponent on the destroyed object " + go.name + ".");
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface || type == typeof(Transform))
			{
				Debug.LogError("AddComponent: can't add a component of type " + (type == null ? "null" : type.Name) + " to " + go.name + ".");
				return null;
			}
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				Type need = req.Needed;
				if (need != null && go.GetComponent(need) == null && !need.IsAbstract) AddComponent(go, need, lifecycle);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = go;
			go.m_components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				s_behaviours.Add(mb);
				if (lifecycle && go.activeInHierarchy) Activate(mb);
			}
			return c;
		}

		// the object became active in the hierarchy: Awake once, OnEnable, and Start to come
		static void Activate(MonoBehaviour mb)
		{
			if (!mb.m_awoken)
			{
				mb.m_awoken = true;
				MethodInfo awake = FindMethod(mb.GetType(), "Awake", 0);
				if (awake != null) Call(mb, awake, null);
				if (mb.m_destroyed || !mb.m_gameObject.activeInHierarchy) return;
			}
			if (mb.m_enabled && !mb.m_onEnableCalled)
			{
				mb.m_onEnableCalled = true;
				MethodInfo onEnable = FindMethod(mb.GetType(), "OnEnable", 0);
				if (onEnable != null) Call(mb, onEnable, null);
			}
			QueueStart(mb);
		}

		static void QueueStart(MonoBehaviour mb)
		{
			if (mb.m_started || mb.m_startQueued || !mb.m_enabled) return;
			mb.m_startQueued = true;
			s_startQueue.Add(mb);
		}

		static void Disable(MonoBehaviour mb)
		{
			if (!mb.m_onEnableCalled) return;
			mb.m_onEnableCalled = false;
			MethodInfo onDisable = FindMethod(mb.GetType(), "OnDisable", 0);
			if (onDisable != null) Call(mb, onDisable, null);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || mb.m_destroyed || mb.m_gameObject == null || !mb.m_gameObject.activeInHierarchy) return;
			if (mb.m_enabled) Activate(mb);
			else Disable(mb);
		}

		static void CollectHierarchy(GameObject go, bool activeOnly, List<GameObject> list)
		{
			if (activeOnly && !go.m_activeSelf) return;
			list.Add(go);
			foreach (Transform t in go.m_transform.m_children.ToArray()) CollectHierarchy(t.m_gameObject, activeOnly, list);
		}

		// go's activeInHierarchy changed to nowActive: the scripts of go and of its active children
		// are enabled (Awake, OnEnable) or disabled (OnDisable, their coroutines stop)
		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			List<GameObject> list = new List<GameObject>();
			list.Add(go);
			foreach (Transform t in go.m_transform.m_children.ToArray()) CollectHierarchy(t.m_gameObject, true, list);
			foreach (GameObject g in list)
			{
				foreach (Component c in g.m_components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.m_destroyed) continue;
					if (g.activeInHierarchy != nowActive) continue;
					if (nowActive)
					{
						Activate(mb);
					}
					else
					{
						Disable(mb);
						mb.StopAllCoroutines();
					}
				}
			}
		}

		// before a destroy: OnDisable for the scripts of an active object and its active children
		static void DisableHierarchy(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			CollectHierarchy(go, true, list);
			foreach (GameObject g in list)
			{
				foreach (Component c in g.m_components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.m_destroyed) Disable(mb);
				}
			}
		}

		internal static Type FindComponentType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
				{
					if (t != null && TypeNameMatches(t, name) && typeof(Component).IsAssignableFrom(t)) return t;
				}
			}
			return null;
		}

		internal static bool TypeNameMatches(Type t, string name)
		{
			return t.Name == name || t.FullName == name;
		}

		internal static void Collect(GameObject go, Type type, bool children, bool includeInactive, IList list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.m_components)
			{
				if (!c.m_destroyed && type.IsInstanceOfType(c)) list.Add(c);
			}
			if (!children) return;
			foreach (Transform t in go.m_transform.m_children)
			{
				Collect(t.m_gameObject, type, true, includeInactive, list);
			}
		}

		internal static Component FindInChildren(GameObject go, Type type, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return null;
			Component c = go.GetComponent(type);
			if (c != null) return c;
			foreach (Transform t in go.m_transform.m_children)
			{
				c = FindInChildren(t.m_gameObject, type, includeInactive);
				if (c != null) return c;
			}
			return null;
		}

		// ---- search ----

		internal static GameObject FindByName(string name)
		{
			if (name == null) return null;
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject go in s_objects)
			{
				if (go.m_destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.m_transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0; i--)
				{
					t = t.m_parent;
					if (t == null || t.m_gameObject.name != parts[i]) { match = false; break; }
				}
				if (match && fromRoot && t.m_parent != null) match = false;
				if (match) return go;
			}
			return null;
		}

		internal static IEnumerable<Object> FindObjects(Type type)
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.m_destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.m_components.ToArray())
				{
					if (!c.m_destroyed && type.IsInstanceOfType(c)) yield return c;
				}
			}
		}

		// ---- messages ----

		// to the scripts of go, and with broadcast also of its active children
		internal static void SendMessage(GameObject go, string methodName, object value, bool hasValue, SendMessageOptions options, bool broadcast)
		{
			List<GameObject> targets = new List<GameObject>();
			if (broadcast) CollectHierarchy(go, true, targets);
			else targets.Add(go);
			bool received = false;
			foreach (GameObject g in targets)
			{
				if (g.m_destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.m_components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.m_destroyed) continue;
					MethodInfo[] methods = FindMethods(mb.GetType(), methodName);
					if (methods.Length == 0) continue;
					MethodInfo one = null, none = null;
					foreach (MethodInfo m in methods)
					{
						int n = m.GetParameters().Length;
						if (n == 1 && one == null) one = m;
						else if (n == 0 && none == null) none = m;
					}
					received = true;
					if (hasValue && one != null) Call(mb, one, new[] { value });
					else if (none != null) Call(mb, none, null);
					else if (one != null && one.GetParameters()[0].ParameterType.IsValueType == false) Call(mb, one, new object[] { null });
					else Debug.LogError(mb.GetType().Name + "." + methodName + " needs a value and the message has none.");
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver && go.activeInHierarchy)
			{
				Debug.LogError("No script on " + go.name + " has a method " + methodName + ".");
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (owner.m_gameObject == null || !owner.m_gameObject.activeInHierarchy)
			{
				Debug.LogError("StartCoroutine on " + owner.name + ", which is not active: nothing runs.");
				return null;
			}
			Coroutine c = new Coroutine();
			c.m_owner = owner;
			c.m_routine = routine;
			c.m_methodName = methodName;
			owner.m_coroutines.Add(c);
			s_coroutines.Add(c);
			StepCoroutine(c);
			return c;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, object value, bool hasValue)
		{
			MethodInfo m = null;
			foreach (MethodInfo candidate in FindMethods(owner.GetType(), methodName))
			{
				int n = candidate.GetParameters().Length;
				if ((hasValue && n == 1) || n == 0) { m = candidate; if (n == (hasValue ? 1 : 0)) break; }
			}
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError(owner.GetType().Name + " has no coroutine method " + methodName + ".");
				return null;
			}
			IEnumerator routine = Call(owner, m, m.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
			if (routine == null) return null;
			return StartCoroutine(owner, routine, methodName);
		}

		internal static void StopCoroutine(Coroutine c)
		{
			c.m_done = true;
			c.m_owner.m_coroutines.Remove(c);
			s_coroutines.Remove(c);
			foreach (Coroutine n in c.m_owner.m_coroutines.ToArray())
			{
				if (n.m_nestedIn == c) StopCoroutine(n);
			}
		}

		static void StepCoroutine(Coroutine c)
		{
			if (c.m_done) return;
			c.m_waitFor = null;
			bool moved;
			try
			{
				moved = c.m_routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				moved = false;
			}
			if (c.m_done) return;
			if (!moved)
			{
				StopCoroutine(c);
				return;
			}
			object y = c.m_routine.Current;
			c.m_frameYielded = Time.s_frameCount;
			if (y is WaitForSeconds)
			{
				c.m_resumeTime = Time.s_time + ((WaitForSeconds)y).m_seconds;
			}
			else if (y is IEnumerator)
			{
				if (c.m_owner.m_destroyed || !c.m_owner.m_gameObject.activeInHierarchy) y = null;
				else
				{
					Coroutine nested = StartCoroutine(c.m_owner, (IEnumerator)y, null);
					if (nested != null && !nested.m_done) nested.m_nestedIn = c;
					y = nested;
				}
			}
			c.m_waitFor = y;
		}

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			if (FindMethod(owner.GetType(), methodName, 0) == null)
			{
				Debug.LogError("Invoke: " + owner.GetType().Name + " has no method " + methodName + " without parameters.");
				return;
			}
			InvokeEntry e = new InvokeEntry { m_owner = owner, m_methodName = methodName, m_time = Time.s_time + time, m_repeatRate = repeatRate };
			owner.m_invokes.Add(e);
			s_invokes.Add(e);
		}

		// ---- destroy ----

		internal static void QueueDestroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_destroyed || obj.m_destroyQueued) return;
			obj.m_destroyQueued = true;
			s_destroyQueue.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) DisableHierarchy(go);
				List<GameObject> list = new List<GameObject>();
				CollectHierarchy(go, false, list);
				foreach (GameObject g in list)
				{
					foreach (Component c in g.m_components.ToArray()) DestroyComponent(c);
				}
				Transform parent = go.m_transform.m_parent;
				if (parent != null) parent.m_children.Remove(go.m_transform);
				foreach (GameObject g in list)
				{
					g.m_transform.m_destroyed = true;
					g.m_destroyed = true;
				}
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform)
				{
					Debug.LogError("Destroy of a Transform (" + comp.name + "): a transform goes only with its object.");
					return;
				}
				if (comp.m_gameObject != null && comp.m_gameObject.activeInHierarchy && comp is MonoBehaviour) Disable((MonoBehaviour)comp);
				DestroyComponent(comp);
				if (comp.m_gameObject != null) comp.m_gameObject.m_components.Remove(comp);
				return;
			}
			obj.m_destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_destroyed || c is Transform) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				mb.StopAllCoroutines();
				mb.CancelInvoke();
				if (mb.m_awoken)
				{
					MethodInfo onDestroy = FindMethod(mb.GetType(), "OnDestroy", 0);
					if (onDestroy != null) Call(mb, onDestroy, null);
				}
			}
			c.m_destroyed = true;
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Transform parent, bool setPosition, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("Instantiate of null.");
			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if (srcComp != null) srcGo = srcComp.m_gameObject;
			if (srcGo == null)
			{
				Object copy = original.CopyAsNew();
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(srcGo, null, map);
			if (s_prefabs.ContainsValue(srcGo)) clone.m_activeSelf = true;
			foreach (KeyValuePair<Object, Object> kv in map)
			{
				Component from = kv.Key as Component;
				if (from != null && !(from is Transform)) CopyFields(from, (Component)kv.Value, map);
			}
			clone.name = srcGo.name + "(Clone)";
			Transform ct = clone.m_transform;
			if (parent != null)
			{
				ct.m_parent = parent;
				parent.m_children.Add(ct);
			}
			else
			{
				ct.localPosition = srcGo.m_transform.position;
				ct.localRotation = srcGo.m_transform.rotation;
			}
			if (setPosition)
			{
				ct.position = position;
				ct.rotation = rotation;
			}
			if (clone.activeInHierarchy) ActiveChanged(clone, true);
			return srcComp != null ? map[srcComp] : clone;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, true);
			go.m_activeSelf = src.m_activeSelf;
			go.tag = src.tag;
			go.layer = src.layer;
			go.hideFlags = src.hideFlags;
			map[src] = go;
			map[src.m_transform] = go.m_transform;
			Transform t = go.m_transform;
			t.localPosition = src.m_transform.localPosition;
			t.localRotation = src.m_transform.localRotation;
			t.localScale = src.m_transform.localScale;
			if (parent != null)
			{
				t.m_parent = parent;
				parent.m_children.Add(t);
			}
			foreach (Component c in src.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_gameObject = go;
				go.m_components.Add(copy);
				if (copy is MonoBehaviour) s_behaviours.Add((MonoBehaviour)copy);
				Behaviour b = c as Behaviour;
				if (b != null) ((Behaviour)copy).m_enabled = b.m_enabled;
				map[c] = copy;
			}
			foreach (Transform child in src.m_transform.m_children)
			{
				CloneTree(child.m_gameObject, t, map);
			}
			return go;
		}

		static readonly HashSet<Type> s_coreTypes = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		// copies the fields Unity would copy: for the game's scripts the serialized ones (public or
		// [SerializeField], not readonly, [NonSerialized] or a delegate); for the stand-ins' own
		// components all of their state. References into the copied hierarchy point at the copies.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			Assembly stubs = typeof(Object).Assembly;
			for (Type t = from.GetType(); t != null && !s_coreTypes.Contains(t); t = t.BaseType)
			{
				bool stub = t.Assembly == stubs;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) || f.IsNotSerialized) continue;
					if (!stub)
					{
						if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
						if (!IsSerializable(f.FieldType)) continue;
					}
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
			if (t.IsGenericType || t.Assembly == typeof(object).Assembly) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (o != null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type t = v.GetType();
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				Array src = (Array)v;
				Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++) dst.SetValue(CopyValue(src.GetValue(i), map), i);
				return dst;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList dst = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) dst.Add(CopyValue(e, map));
				return dst;
			}
			if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(Dictionary<,>) || t.GetGenericTypeDefinition() == typeof(HashSet<>)))
			{
				return Activator.CreateInstance(t, v);
			}
			// a [Serializable] class of the game's is copied with the component, as Unity does
			if (t.IsClass && t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false))
			{
				object dst = Activator.CreateInstance(t, true);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))) f.SetValue(dst, CopyValue(f.GetValue(v), map));
				}
				return dst;
			}
			return v;
		}
	}

	/// <summary>Thrown when a destroyed object is used, as Unity does.</summary>
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}
}
