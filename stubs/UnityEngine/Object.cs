// Stand-in for the Unity engine (UnityEngine.Object): the base of every engine object, with Unity's
// destroyed-equals-null comparison, Instantiate, Destroy at the end of the frame and the object search.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Ids come from a static counter and serve as the hash; the destroyed flag makes ==, != and
	/// the bool conversion treat the object as null.
	/// </summary>
	public class Object
	{
		static int s_nextId;
		int m_instanceId = ++s_nextId;
		string m_name = "";
		internal bool m_destroyed;
		internal bool m_destroyQueued;

		public HideFlags hideFlags { get; set; }

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		// a plain copy of this object (Instantiate of an object that is not a GameObject or Component)
		internal Object CopyAsNew()
		{
			Object o = (Object)MemberwiseClone();
			o.m_instanceId = ++s_nextId;
			o.m_destroyed = false;
			return o;
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object)) return false;
			return this == (Object)other;
		}

		public override int GetHashCode() { return m_instanceId; }

		static bool IsDead(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool da = IsDead(a), db = IsDead(b);
			if (da || db) return da && db;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsDead(o); }

		// ---- Instantiate ----

		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original, null, false, default(Vector3), default(Quaternion));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, null, true, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Engine.Clone(original, null, false, default(Vector3), default(Quaternion));
		}

		// ---- Destroy ----

		public static void Destroy(Object obj)
		{
			Engine.QueueDestroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyNow(obj);
		}

		/// <summary>
		/// The flag is ignored, so an asset is destroyed like any object, where Unity refuses
		/// unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			Component c = target as Component;
			if (c != null) go = c.gameObject;
			if (go != null) go.transform.root.gameObject.m_dontDestroyOnLoad = true;
		}

		// ---- search ----

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Engine.FindObjects(type)) return o;
			return null;
		}

	}
}
