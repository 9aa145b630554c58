// Stand-in for the Unity engine (UnityEngine.NavMeshAgent, NavMeshPathStatus): there is no
// navigation mesh, so the agent does not move; it keeps the destination that is set, SetDestination
// answers false, and pathStatus keeps Unity's value for an agent with no path (PathComplete).
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination { get; private set; }

		public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return false;
		}
	}

	public enum NavMeshPathStatus
	{
		PathComplete = 0,
		PathInvalid = 2,
	}
}
