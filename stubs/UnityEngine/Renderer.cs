// Stand-in for the Unity engine (UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer): nothing
// is drawn; a renderer keeps its materials and enabled flag.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_shared;
		bool m_ownCopy;

		// Renderer is no Behaviour in Unity, but has its own enabled flag.
		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return m_shared; }
			set { m_shared = value; m_ownCopy = false; }
		}

		// As in Unity, the first read makes this renderer its own copy of the shared material (a new
		// material when there is none).
		public Material material
		{
			get
			{
				if (!m_ownCopy)
				{
					m_shared = m_shared != null ? new Material(m_shared) : new Material((Shader)null);
					m_ownCopy = true;
				}
				return m_shared;
			}
			set
			{
				m_shared = value;
				m_ownCopy = true;
			}
		}

		// Nothing is drawn, so the block's values go nowhere.
		public void SetPropertyBlock(MaterialPropertyBlock properties)
		{
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}
}
