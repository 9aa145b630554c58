/*
 * Turns the object to face the camera each late frame but keeps its own Z roll. It copies the
 * camera rotation turned 180 degrees about Y, then rebuilds the rotation with the earlier Z angle.
 */
using UnityEngine;

public class BillboardYBehaviourScript : MonoBehaviour {

	private Quaternion m_qRot;


	// Use this for initialization
	void Start () {
		m_qRot = Quaternion.Euler( new Vector3( 0, 180, 0 ) );
	}
	
	// Update is called once per frame
	void Update () {
	}

	void LateUpdate()
	{
		float z = this.transform.eulerAngles.z;
		
		m_qRot = Quaternion.Euler( new Vector3( 0, 180, 0 ) );
		this.transform.rotation = Camera.main.transform.rotation * m_qRot;
		float x = this.transform.eulerAngles.x;
		float y = this.transform.eulerAngles.y;
		Quaternion rot = Quaternion.Euler(x, y, z);
		this.transform.rotation = rot;
	}
}
