// Stand-in for the Unity engine (YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame,
// AsyncOperation): what a coroutine yields; the stand-in frame loop (Engine) resumes it.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal string m_methodName;
		internal bool m_done;
		// what the routine waits for: null (next frame), WaitForSeconds (until m_resumeTime),
		// WaitForEndOfFrame, a Coroutine, a WWW or an AsyncOperation
		internal object m_waitFor;
		internal float m_resumeTime;
		internal int m_frameYielded;
		// the coroutine that yielded this one as a plain IEnumerator: stopping it stops this one too
		internal Coroutine m_nestedIn;

		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_isDone;

		public bool isDone { get { return m_isDone; } }
	}
}
