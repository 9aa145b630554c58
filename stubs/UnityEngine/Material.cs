// Stand-in for the Unity engine (UnityEngine.Material): keeps its shader and the values set on it;
// nothing is drawn. A property "exists" (HasProperty) once a value has been set for it.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, which gives unset properties the shader's own defaults, this stub knows only
	/// the values set on it. Each kind of value sits in its own dictionary, so a name set as a
	/// colour is not found by a texture read.
	/// </summary>
	public class Material : Object
	{
		private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		private readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		private readonly Dictionary<string, Vector4> m_Vectors = new Dictionary<string, Vector4>();
		private readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader != null ? shader.name : string.Empty;
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			m_Colors = new Dictionary<string, Color>(source.m_Colors);
			m_Floats = new Dictionary<string, float>(source.m_Floats);
			m_Vectors = new Dictionary<string, Vector4>(source.m_Vectors);
			m_Textures = new Dictionary<string, Texture>(source.m_Textures);
		}

		public Shader shader { get; set; }

		// "_Color"; white until set.
		public Color color
		{
			get { Color c; return m_Colors.TryGetValue("_Color", out c) ? c : Color.white; }
			set { SetColor("_Color", value); }
		}

		// "_MainTex".
		public Texture mainTexture
		{
			get { Texture t; return m_Textures.TryGetValue("_MainTex", out t) ? t : null; }
			set { SetTexture("_MainTex", value); }
		}

		public bool HasProperty(string propertyName)
		{
			return m_Colors.ContainsKey(propertyName) || m_Floats.ContainsKey(propertyName)
				|| m_Vectors.ContainsKey(propertyName) || m_Textures.ContainsKey(propertyName);
		}

		public void SetColor(string propertyName, Color color) { m_Colors[propertyName] = color; }
		public void SetFloat(string propertyName, float value) { m_Floats[propertyName] = value; }
		public void SetVector(string propertyName, Vector4 vector) { m_Vectors[propertyName] = vector; }
		public void SetTexture(string propertyName, Texture texture) { m_Textures[propertyName] = texture; }
	}
}
