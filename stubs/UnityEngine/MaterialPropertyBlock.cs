// Stand-in for the Unity engine (UnityEngine.MaterialPropertyBlock): keeps the values set on it, by
// property id (Shader.PropertyToID).
using System.Collections.Generic;

namespace UnityEngine
{
	public class MaterialPropertyBlock
	{
		private readonly Dictionary<int, Color> m_Colors = new Dictionary<int, Color>();

		public void AddColor(string name, Color value) { AddColor(Shader.PropertyToID(name), value); }
		public void AddColor(int nameID, Color value) { m_Colors[nameID] = value; }

		public void Clear() { m_Colors.Clear(); }

		internal MaterialPropertyBlock Copy()
		{
			MaterialPropertyBlock b = new MaterialPropertyBlock();
			foreach (KeyValuePair<int, Color> kv in m_Colors)
			{
				b.m_Colors[kv.Key] = kv.Value;
			}
			return b;
		}
	}
}
