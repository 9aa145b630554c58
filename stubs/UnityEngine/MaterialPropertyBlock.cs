// Stand-in for the Unity engine (UnityEngine.MaterialPropertyBlock): the colours the game sets on it
// are for drawing, and nothing is drawn, so the block keeps none.
namespace UnityEngine
{
	public class MaterialPropertyBlock
	{
		public void AddColor(string name, Color value) { }
		public void AddColor(int nameID, Color value) { }

		public void Clear() { }
	}
}
