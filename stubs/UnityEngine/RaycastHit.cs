// Stand-in for the Unity engine (UnityEngine.RaycastHit): what a ray cast reports. Physics here
// hits nothing, so a RaycastHit keeps its default values.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
}
