/*
 * Spins the attached object about its local Z axis at m_Speed degrees per second. On low quality,
 * the object destroys itself in Awake and Update does nothing.
 */
using UnityEngine;

// 雲

public class ColonyControllerAtCloud : MonoBehaviour
{
	[SerializeField] private float m_Speed;	//!< 速度

	//----------------------------------------------
	// 起動
	//----------------------------------------------
	private void Awake()
	{
		if (OptionContext.IsQualityLow) {
			Object.Destroy(gameObject);
		}
	}

	//----------------------------------------------
	// 更新
	//----------------------------------------------
	private void Update()
	{
		if (OptionContext.IsQualityLow) {
			return;
		}

		// The per-frame angle scales with frame time. For example, m_Speed 12 at 60 fps adds about
		// 0.2 degrees per frame.
		float rot_z = m_Speed * Time.deltaTime;

		// 角度にオフセット加算
		Vector3 rot = transform.localEulerAngles;
		rot.z += rot_z;

		transform.localEulerAngles = rot;

		return;
	}
}
