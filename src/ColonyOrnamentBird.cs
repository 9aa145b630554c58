/*
 * Spins m_Target around its local z axis at m_Speed degrees per second, scaled by frame time so
 * speed is frame-rate independent. On low quality the object destroys itself in Awake, and Update
 * does nothing until then.
 */
using UnityEngine;

public class ColonyOrnamentBird : MonoBehaviour 
{

	#region constant
	private const float DISTANCE = 14f; //鳥と地面の距離
	#endregion

	#region SerializeField
	
	//
	// SerializeField
	//
	
	[SerializeField]
	private Transform m_Target;
	[SerializeField]
	private Transform m_CameraTransform;
	[SerializeField]
	private float m_Speed;

	#endregion
	#region MonoBehaviour
	private void Awake()
	{
		if(OptionContext.IsQualityLow)
		{
			GameObject.Destroy(this.gameObject);
		}
	}

	//
	// MonoBehaviour
	//
	/// <summary>
	/// 更新
	/// </summary>
	void Update () 
	{
		if(OptionContext.IsQualityLow)
		{
			return;
		}

		float amount = m_Speed*Time.deltaTime;
		Vector3 angles = m_Target.localEulerAngles;
		angles.z += amount;
		m_Target.localEulerAngles = angles;
	}
	#endregion

}
