// Stand-in for the Unity engine (UnityEngine.Application, RuntimePlatform, SystemLanguage): the
// paths, the platform and the levels. A level is there only when the host has added it
// (Engine.AddLevel); loading one that is not there logs it and does nothing. OpenURL opens nothing.

namespace UnityEngine
{
	public static class Application
	{
		internal static bool s_quitRequested;

		public static string persistentDataPath { get { return Engine.PersistentDataPath; } }

		public static string dataPath { get { return Engine.DataPath; } }

		public static RuntimePlatform platform { get { return Engine.Platform; } }

		public static SystemLanguage systemLanguage { get { return Engine.SystemLanguage; } }

		public static int targetFrameRate { get; set; } = -1;

		public static bool isLoadingLevel { get { return Engine.IsLoadingLevel; } }

		public static void Quit()
		{
			s_quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void LoadLevelAdditive(string name)
		{
			Engine.QueueLevel(name, true);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return Engine.QueueLevel(levelName, false);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			return Engine.QueueLevel(levelName, true);
		}

		// Levels by build index: the stand-in has no build list, so an index names no level.
		public static AsyncOperation LoadLevelAsync(int index)
		{
			return Engine.QueueLevel("#" + index, false);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(int index)
		{
			return Engine.QueueLevel("#" + index, true);
		}
	}

	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
	}

	public enum SystemLanguage
	{
		English = 10,
		Japanese = 22,
	}
}
