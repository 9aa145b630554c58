// Stand-in for the Unity engine (UnityEngine.Collider, BoxCollider, SphereCollider, CapsuleCollider,
// CharacterController): keeps the shape that is set (Unity's defaults otherwise); there is no
// physics world, so nothing collides. A CharacterController moves its transform by the whole motion
// and is never grounded.
namespace UnityEngine
{
	public class Collider : Component
	{
		// Collider is no Behaviour in Unity, but has its own enabled flag.
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class SphereCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
	}

	public class CharacterController : Collider
	{
		public Vector3 center { get; set; }
		public float height { get; set; } = 2f;
		public float radius { get; set; } = 0.5f;
		public float slopeLimit { get; set; } = 45f;
		public float stepOffset { get; set; } = 0.3f;

		public bool isGrounded { get { return false; } }

		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
		}
	}
}
