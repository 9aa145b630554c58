// Stand-in for the Unity engine (UnityEngine.Ray): the game makes rays only to cast them, and a
// cast here hits nothing (Physics), so a ray keeps nothing.
namespace UnityEngine
{
	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction)
		{
		}
	}
}
