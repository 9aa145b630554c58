/*
 * Container discovery object: when closed, it plays its close animation and light animation once
 * and destroys itself only after both have stopped.
 */
using UnityEngine;

public class FieldmapObjectDiscoveryContainer : FieldmapObjectDiscoveryUnit
{
	public Animation m_AnimContainer;
	public Animation m_AnimLight;
	
	private bool m_CloseReq = false;
	
	protected override void Update()
	{
		base.Update();

		// The base Update can call Close on every frame after expiry; m_CloseReq makes the
		// animations start only once, and destruction waits until neither animation is playing.
		if (m_CloseReq )
		{
			if ( ! m_AnimContainer.isPlaying && ! m_AnimLight.isPlaying )
			{
				GameObject.Destroy(this.gameObject);
			}
		}
	}
	protected override void Close()
	{
		if ( !m_CloseReq ) {
			m_AnimContainer.wrapMode = WrapMode.Once;
			m_AnimContainer.Play("fieldobj_container_close");
			m_AnimLight.wrapMode = WrapMode.Once;
			m_AnimLight.Play();
		}
		m_CloseReq = true;
	}
}
