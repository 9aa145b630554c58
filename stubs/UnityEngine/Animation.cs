// Stand-in for the Unity engine (UnityEngine.Animation, AnimationState, AnimationClip, and the enums
// WrapMode, PlayMode, AnimationCullingType): no pose is computed. An Animation holds the clips
// added to it, each with an AnimationState; Play records which clip plays and when, and the state's
// time runs with Time.time times its speed. A clip that neither loops nor clamps stops playing (and
// rewinds) once its length has passed.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		private readonly List<AnimationState> m_States = new List<AnimationState>();

		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public AnimationCullingType cullingType { get; set; }

		// null for a clip this Animation does not have, as in Unity.
		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in m_States)
				{
					if (s.name == name) return s;
				}
				return null;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_States.ToArray().GetEnumerator();
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null)
			{
				Debug.LogError("AddClip: the animation clip must not be null");
				return;
			}
			AnimationState state = this[newName];
			if (state == null)
			{
				state = new AnimationState(this, newName);
				m_States.Add(state);
			}
			state.clip = clip;
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_States)
				{
					if (s.IsRunning) return true;
				}
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.IsRunning;
		}

		// The default clip; false when there is none.
		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		// The other clips stop; a clip already playing goes on without rewinding, as in Unity.
		// False for a clip this Animation does not have.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				return false;
			}
			foreach (AnimationState s in m_States)
			{
				if (s != state) s.StopAndRewind();
			}
			if (!state.IsRunning)
			{
				state.enabled = true;
			}
			return true;
		}

		public bool Play(string animation, PlayMode mode)
		{
			return Play(animation);
		}

		public void Stop()
		{
			foreach (AnimationState s in m_States)
			{
				s.StopAndRewind();
			}
		}

		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null) s.StopAndRewind();
		}

		public void Rewind()
		{
			foreach (AnimationState s in m_States)
			{
				s.time = 0f;
			}
		}

		public void Rewind(string name)
		{
			AnimationState s = this[name];
			if (s != null) s.time = 0f;
		}

		// No pose to apply.
		public void Sample()
		{
		}
	}

	public class AnimationState
	{
		private readonly Animation m_Animation;
		private bool m_Enabled;
		private float m_Time;
		private float m_Speed = 1f;
		private float m_Mark;
		private bool m_HasWrapMode;
		private WrapMode m_WrapMode;

		internal AnimationState(Animation animation, string name)
		{
			m_Animation = animation;
			this.name = name;
			weight = 1f;
		}

		internal AnimationClip clip { get; set; }

		public string name { get; private set; }
		public float weight { get; private set; }

		public float length { get { return clip != null ? clip.length : 0f; } }

		public WrapMode wrapMode
		{
			get
			{
				if (m_HasWrapMode) return m_WrapMode;
				return m_Animation.wrapMode;
			}
			set { m_WrapMode = value; m_HasWrapMode = true; }
		}

		public bool enabled
		{
			get { Advance(); return m_Enabled; }
			set { Advance(); m_Enabled = value; m_Mark = Time.time; }
		}

		public float speed
		{
			get { return m_Speed; }
			set { Advance(); m_Speed = value; }
		}

		public float time
		{
			get { Advance(); return m_Time; }
			set { Advance(); m_Time = value; }
		}

		internal bool IsRunning { get { Advance(); return m_Enabled; } }

		internal void StopAndRewind()
		{
			m_Enabled = false;
			m_Time = 0f;
		}

		// Brings time up to Time.time; a clip that plays once stops and rewinds at its end.
		private void Advance()
		{
			float now = Time.time;
			if (m_Enabled)
			{
				m_Time += (now - m_Mark) * m_Speed;
				WrapMode mode = wrapMode;
				bool ends = mode != WrapMode.Loop && mode != WrapMode.ClampForever;
				if (ends && (m_Speed >= 0f ? m_Time >= length : m_Time <= 0f))
				{
					StopAndRewind();
				}
			}
			m_Mark = now;
		}
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		ClampForever = 8,
	}

	public enum PlayMode
	{
		StopAll = 4,
	}

	public enum AnimationCullingType
	{
		AlwaysAnimate = 0,
		BasedOnClipBounds = 2,
	}
}
