// Stand-in for the Unity engine (UnityEngine.Animator): keeps what is set; no state machine runs.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
	}
}
