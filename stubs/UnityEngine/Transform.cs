// Stand-in for the Unity engine (UnityEngine.Transform): the parent/child tree of the GameObjects and
// their local and world position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		Vector3 m_localPosition = Vector3.zero;
		Quaternion m_localRotation = Quaternion.identity;
		Vector3 m_localScale = Vector3.one;

		internal Transform() { }

		// ---- hierarchy ----

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == this) return;
			for (Transform t = parent; t != null; t = t.m_parent)
			{
				if (t == this) return; // a parent can't be its own child
			}
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			bool before = m_gameObject.activeInHierarchy;
			if (m_parent != null) m_parent.m_children.Remove(this);
			m_parent = parent;
			if (parent != null) parent.m_children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = m_parent == null ? Vector3.one : m_parent.lossyScale;
				m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool after = m_gameObject.activeInHierarchy;
			if (before != after) Engine.ActiveChanged(m_gameObject, after);
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.m_parent != null) t = t.m_parent;
				return t;
			}
		}

		public int childCount { get { return m_children.Count; } }

		public Transform GetChild(int index) { return m_children[index]; }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform found = null;
				foreach (Transform c in t.m_children)
				{
					if (c.m_gameObject.name == part) { found = c; break; }
				}
				if (found == null) return null;
				t = found;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		public bool IsChildOf(Transform parent)
		{
			for (Transform t = this; t != null; t = t.m_parent)
			{
				if (t == parent) return true;
			}
			return false;
		}

		public IEnumerator GetEnumerator()
		{
			// by index, as Unity does, so that children moved away while enumerating don't throw
			for (int i = 0; i < m_children.Count; i++) yield return m_children[i];
		}

		// ---- local values ----

		public Vector3 localPosition
		{
			get { return m_localPosition; }
			set { m_localPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return m_localRotation; }
			set { m_localRotation = value; }
		}

		public Vector3 localScale
		{
			get { return m_localScale; }
			set { m_localScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_localRotation.eulerAngles; }
			set { m_localRotation = Quaternion.Euler(value); }
		}

		// ---- world values ----

		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Inverse(m_parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// Scales are multiplied axis by axis, and every rotation is ignored. In Unity, lossyScale
		/// also mixes the axes when a rotated parent is scaled differently on each axis, so the two
		/// give the same value only for unrotated or evenly scaled parents.
		/// </summary>
		public Vector3 lossyScale
		{
			get { return m_parent == null ? m_localScale : Scale(m_parent.lossyScale, m_localScale); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				// the inverse of each level's TRS: scale^-1 * rotation^-1 * translation^-1
				Vector3 s = m_localScale;
				Matrix4x4 local = Matrix4x4.Scale(new Vector3(Div(1f, s.x), Div(1f, s.y), Div(1f, s.z)))
					* Matrix4x4.TRS(Vector3.zero, Inverse(m_localRotation), Vector3.one)
					* Matrix4x4.TRS(-m_localPosition, Quaternion.identity, Vector3.one);
				return m_parent == null ? local : local * m_parent.worldToLocalMatrix;
			}
		}

		// ---- conversions ----

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 p = m_localPosition + m_localRotation * Scale(m_localScale, position);
			return m_parent == null ? p : m_parent.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 p = m_parent == null ? position : m_parent.InverseTransformPoint(position);
			p = Inverse(m_localRotation) * (p - m_localPosition);
			return new Vector3(Div(p.x, m_localScale.x), Div(p.y, m_localScale.y), Div(p.z, m_localScale.z));
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		// ---- moves ----

		public void Translate(Vector3 translation)
		{
			position = position + TransformDirection(translation);
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(Vector3 eulerAngles)
		{
			m_localRotation = m_localRotation * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		public void Rotate(Vector3 axis, float angle)
		{
			m_localRotation = m_localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		// the inverse of a unit quaternion
		static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
	}
}
