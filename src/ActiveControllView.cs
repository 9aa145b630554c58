/*
 * Forces every object in the first list active and every object in the second list inactive
 * whenever UpdateStatus runs.
 */
using UnityEngine;

public class ActiveControllView : MonoBehaviour
{
	public GameObject[] activeTargetList;
	public GameObject[] deactiveTargetList;

	private void UpdateStatus() {
		for(int i = 0; i < activeTargetList.Length; ++i) {
			activeTargetList[i].SetActive(true);
		}
		for(int i = 0; i < deactiveTargetList.Length; ++i) {
			deactiveTargetList[i].SetActive(false);
		}
	}
}
