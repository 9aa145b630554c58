// Stand-in for the Unity engine (UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer): nothing
// is drawn; a renderer keeps its materials, property block and enabled flag.
namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material m_SharedMaterial;
		private bool m_Instanced;
		private MaterialPropertyBlock m_PropertyBlock;

		// Renderer is no Behaviour in Unity, but has its own enabled flag.
		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return m_SharedMaterial; }
			set { m_SharedMaterial = value; m_Instanced = false; }
		}

		// As in Unity, the first read makes this renderer its own copy of the shared material (a new
		// material when there is none).
		public Material material
		{
			get
			{
				if (!m_Instanced)
				{
					m_SharedMaterial = m_SharedMaterial != null ? new Material(m_SharedMaterial) : new Material((Shader)null);
					m_Instanced = true;
				}
				return m_SharedMaterial;
			}
			set
			{
				m_SharedMaterial = value;
				m_Instanced = true;
			}
		}

		// Keeps a copy of the block's values, as Unity does.
		public void SetPropertyBlock(MaterialPropertyBlock properties)
		{
			m_PropertyBlock = properties != null ? properties.Copy() : null;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}
}
