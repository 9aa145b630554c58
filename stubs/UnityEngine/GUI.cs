// Stand-in for the Unity engine (UnityEngine.GUI, GUILayout, GUILayoutOption): the immediate-mode
// GUI draws nothing; a button is pressed only in the GUI pass after Engine.PressButton named its text.
// A text field gives back its text unchanged and a scroll view its position.
namespace UnityEngine
{
	public static class GUI
	{
		// the text of the button pressed in this GUI pass (Engine.PressButton), or null
		internal static string s_pressed;

		internal static bool Pressed(string text)
		{
			return s_pressed != null && s_pressed == text;
		}

		public static void Label(Rect position, string text)
		{
		}

		public static bool Button(Rect position, string text)
		{
			return Pressed(text);
		}
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static void Label(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Pressed(text); }
		public static string TextField(string text, params GUILayoutOption[] options) { return text; }
		public static void FlexibleSpace() { }

		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
	}

	public sealed class GUILayoutOption
	{
		internal GUILayoutOption()
		{
		}
	}
}
