// Stand-in for the Unity engine (UnityEngine.Bounds): a real axis-aligned box, kept as its lowest
// and highest corners.
namespace UnityEngine
{
	public struct Bounds
	{
		Vector3 lo;
		Vector3 hi;

		public Bounds(Vector3 center, Vector3 size)
		{
			lo = center - size * 0.5f;
			hi = center + size * 0.5f;
		}

		public Vector3 center { get { return (lo + hi) * 0.5f; } }
		public Vector3 size { get { return hi - lo; } }
		public Vector3 min { get { return lo; } }
		public Vector3 max { get { return hi; } }

		/// <summary>Grows the box so that it holds point.</summary>
		public void Encapsulate(Vector3 point)
		{
			lo = new Vector3(System.Math.Min(lo.x, point.x), System.Math.Min(lo.y, point.y), System.Math.Min(lo.z, point.z));
			hi = new Vector3(System.Math.Max(hi.x, point.x), System.Math.Max(hi.y, point.y), System.Math.Max(hi.z, point.z));
		}
	}
}
