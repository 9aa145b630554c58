/*
 * Holds inspector references to the parts of a confirmation window. It routes every button's
 * finished-animation callback to the given object and method.
 */
using UnityEngine;

public class ReboneWindow : MonoBehaviour { 

	public GameObject reboneWindow;
	public UILabel descText;
	public UILabel sortieEN;
	public UILabel oKText;
	public UIButton oKBtn;
	public Animation reboneWindowAnim;
	public UIEventListener reboneOKBtn;
	public UIEventListener reboneNOBtn;
	public UIButtonPlayAnimation[] reboneBtnPlayAnim;

	public void SetReboneEventReciver(GameObject go, string method){

		// Throws NullReferenceException if the array is unassigned. Each entry is overwritten, so
		// the last call wins.
		for (int i = 0; i < reboneBtnPlayAnim.Length; i++) {
			reboneBtnPlayAnim[i].eventReceiver = go;
			reboneBtnPlayAnim[i].callWhenFinished = method;
		}

	}
}
