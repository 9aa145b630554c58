// Stand-in for the Unity engine (UnityEngine.GUIText, TextAnchor): keeps its text and layout;
// nothing is drawn.
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
		public TextAnchor anchor { get; set; }
		public Vector2 pixelOffset { get; set; }
	}

	public enum TextAnchor
	{
		UpperLeft = 0,
	}
}
