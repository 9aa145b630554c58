/*
 * Swaps a menu item between its on and off texture, enabling the collider only when on; while the
 * object is inactive in the hierarchy, the wanted state is only recorded and OnEnable applies it.
 */
using UnityEngine;

public class SimMainMenuSwitch : MonoBehaviour {

	[SerializeField]
	Renderer	m_Renderer;

	[SerializeField]
	Texture2D	m_TextureOn;

	[SerializeField]
	Texture2D	m_TextureOff;

	[SerializeField]
	BoxCollider	m_Collider;

	/// <summary>
	/// Holds the state wanted while hidden; None means nothing is pending, and it is cleared once
	/// applied.
	/// </summary>
	private Masked	m_Masked = Masked.None;

	private enum Masked
	{
		None = 0,
		On,
		Off
	}

	void OnEnable()
	{
		if(m_Masked == Masked.On)
		{
			SetActive(false);
		}
		else if(m_Masked == Masked.Off)
		{
			SetActive(true);
		}
	}

	void OnDisable()
	{
	}

	public void SetActive(bool tf)
	{
		// Here true is stored as Masked.Off and false as Masked.On, and OnEnable maps them back.
		if(false == gameObject.activeInHierarchy)
		{
			if(true == tf)
			{
				m_Masked = Masked.Off;
			}
			else
			{
				m_Masked = Masked.On;
			}
		}
		else
		{
			m_Masked = Masked.None;
			if(true == tf)
			{
				m_Renderer.material.mainTexture	= m_TextureOn;
				m_Collider.enabled				= true;
			}
			else
			{
				m_Renderer.material.mainTexture	= m_TextureOff;
				m_Collider.enabled				= false;
			}
		}
	}
}
