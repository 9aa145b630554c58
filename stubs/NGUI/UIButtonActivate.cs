// Stands in for NGUI 2.x UIButtonActivate: a click sets its target object active (or inactive).
using UnityEngine;

public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick()
	{
		if (target != null) target.SetActive(state);
	}
}
