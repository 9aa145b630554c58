// Stand-in for the Unity engine (UnityEngine.Time): the stand-in frame loop (Engine) advances it by a
// fixed step each frame (1 / Application.targetFrameRate when set, else 1/30 s), so runs repeat.
namespace UnityEngine
{
	public static class Time
	{
		internal static float s_time;
		internal static float s_realtime;
		internal static float s_deltaTime;
		internal static int s_frameCount;

		public static float deltaTime { get { return s_deltaTime; } }

		public static float time { get { return s_time; } }

		public static float realtimeSinceStartup { get { return s_realtime; } }

		public static int frameCount { get { return s_frameCount; } }

		public static float timeScale { get; set; } = 1f;

		internal static float Step
		{
			get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); }
		}
	}
}
