// Stand-in for the Unity engine (UnityEngine.Physics): there is no physics world, so a ray cast
// hits nothing.
namespace UnityEngine
{
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			return false;
		}

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
		}
	}
}
