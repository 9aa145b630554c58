// Stand-in for the Unity engine (UnityEngine.Input, KeyCode): there is no device, so no key, button
// or axis is ever pressed; multiTouchEnabled keeps what is set.
namespace UnityEngine
{
	public static class Input
	{
		public static bool multiTouchEnabled { get; set; } = true;

		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
	}

	public enum KeyCode
	{
		Escape = 27,
		H = 104,
		M = 109,
		N = 110,
	}
}
