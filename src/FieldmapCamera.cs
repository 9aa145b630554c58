/**
 * フィールドカメラ
 */
using UnityEngine;

public class FieldmapCamera : MonoBehaviour
{
	private const float m_MaxZoomRate = 3.0f;

	public FieldmapManager	m_Manager;
	public Camera			m_Camera;

	private float	m_DispScale;	// 表示拡大率

	/// <summary>
	/// 表示倍率.
	/// </summary>
	/// <value>The disp scale.</value>
	public float dispScale
	{
		get{ return m_DispScale; }
		set{ m_DispScale = value; }
	}

	/// <summary>
	/// 開始.
	/// </summary>
	void Start()
	{
		dispScale = 1.0f;
	}
	
	/// <summary>
	/// 更新.
	/// </summary>
	void Update()
	{
		// The scale is taken from the manager every frame, so the value set in Start is
		// overwritten on the first Update.
		dispScale = m_Manager.dispScale;
		// Screen.height / 2 is integer division, so an odd height loses half a pixel. A dispScale
		// of 0 gives an infinite size.
		m_Camera.orthographicSize = (float)(Screen.height / 2 / dispScale);
	}
}
