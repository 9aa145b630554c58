// Stand-in for the Unity engine (UnityEngine.Screen, UnityEngine.SystemInfo): a fixed screen and a
// device that supports no effects.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 960; } }

		public static int height { get { return 640; } }

		public static float dpi { get { return 0f; } }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "stand-in"; } }

		public static string operatingSystem { get { return "stand-in"; } }

		public static bool supportsRenderTextures { get { return false; } }

		public static bool supportsImageEffects { get { return false; } }
	}
}
