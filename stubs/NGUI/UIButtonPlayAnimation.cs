// Stands in for NGUI 2.x UIButtonPlayAnimation: names the animation a click would play (its own or
// a child's when none is set) and whom to tell when it ends. Without device input no click arrives.
using UnityEngine;

public class UIButtonPlayAnimation : MonoBehaviour
{
	public Animation target;
	public GameObject eventReceiver;
	public string callWhenFinished;

	void Start()
	{
		if (target == null) target = GetComponentInChildren<Animation>();
	}
}
