// Stand-in for the Unity engine (UnityEngine.ParticleSystem): keeps its settings and whether it was
// played; no particle is emitted or drawn. A system plays from Play until Stop, or for its start
// lifetime when it does not loop; it does not start by itself.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		private bool m_Playing;
		private float m_PlayedAt;

		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public float startRotation { get; set; }
		public float gravityModifier { get; set; }
		public float emissionRate { get; set; } = 10f;
		public float playbackSpeed { get; set; } = 1f;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;

		public bool isPlaying
		{
			get
			{
				if (m_Playing && !loop && (Time.time - m_PlayedAt) * playbackSpeed >= startLifetime)
				{
					m_Playing = false;
				}
				return m_Playing;
			}
		}

		public bool isPaused { get { return false; } }
		public bool isStopped { get { return !isPlaying; } }

		public void Play()
		{
			if (!m_Playing)
			{
				m_Playing = true;
				m_PlayedAt = Time.time;
			}
		}

		public void Stop()
		{
			m_Playing = false;
		}

		public void Stop(bool withChildren)
		{
			Stop();
			if (withChildren && gameObject != null)
			{
				foreach (ParticleSystem child in gameObject.GetComponentsInChildren<ParticleSystem>())
				{
					if (child != this) child.Stop();
				}
			}
		}

		public bool IsAlive()
		{
			return isPlaying;
		}
	}
}
