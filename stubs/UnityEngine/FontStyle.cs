// Stand-in for the Unity engine (UnityEngine.FontStyle): the style of a dynamic font (NGUI's UILabel
// and UIFont carry it); nothing is drawn.
namespace UnityEngine
{
	public enum FontStyle
	{
		Normal = 0,
	}
}
