/*
 * Detaches and destroys its own object once the assigned animation stops playing.
 */
using UnityEngine;

public class BingoClear : MonoBehaviour
{
	public Animation	m_Animation;
 
	void Update ()
	{
		if( m_Animation != null && !m_Animation.isPlaying )
		{
			m_Animation = null;
			transform.parent = null;
			GameObject.Destroy(gameObject);
		}
	}
}
