using UnityEngine;

// 飛び道具用下記子識別用
public class FlyObjectIdx : MonoBehaviour {
	/// <summary>
	/// -1 means no projectile slot is assigned; the trigger handlers skip it.
	/// </summary>
	public int fly_idx = -1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
