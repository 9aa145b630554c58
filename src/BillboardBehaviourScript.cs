using UnityEngine;

/// <summary>
/// Turns the object to match the camera's rotation each frame, so it always faces the camera.
/// </summary>
public class BillboardBehaviourScript : MonoBehaviour {

	private Quaternion m_qRot;


	// Use this for initialization
	void Start () {
		// The 180 degree turn about Y makes the object's front face the camera, not its back.
		m_qRot = Quaternion.Euler( new Vector3( 0, 180, 0 ) );
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Done in LateUpdate so the camera has finished moving for this frame.
	/// </summary>
	void LateUpdate()
	{
		this.transform.rotation = Camera.main.transform.rotation * m_qRot;
	}
}
