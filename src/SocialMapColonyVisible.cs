using UnityEngine;

/// <summary>
/// ソーシャルマップ居住地用のスクロール可視.
/// </summary>
public class SocialMapColonyVisible : MonoBehaviour
{
	/// <summary>
	/// ルート.
	/// </summary>
	public GameObject m_Root = null;
	
	/// <summary>
	/// 可視開始.
	/// </summary>
	void OnBecameVisible()
	{
		// Unity calls these when any renderer on this object enters or leaves a camera view; this
		// script only toggles the root.
		if(!m_Root.activeSelf)
		{
			m_Root.SetActive(true);
		}
	}
	
	/// <summary>
	/// 可視不開始.
	/// </summary>
	void OnBecameInvisible()
	{
		if(m_Root.activeSelf)
		{
			m_Root.SetActive(false);
		}
	}
}
