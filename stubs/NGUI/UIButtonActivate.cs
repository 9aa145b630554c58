// Stands in for NGUI 2.x UIButtonActivate: names the object a click would switch. Without device
// input no click arrives, so it only keeps the target.
using UnityEngine;

public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
}
