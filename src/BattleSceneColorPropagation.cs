/*
 * Keeps every UISprite in this hierarchy the same colour as the sprite on this object. Start
 * copies the colour once, and Update copies it again only on frames where that sprite's colour has
 * changed.
 */
using UnityEngine;

public class BattleSceneColorPropagation : MonoBehaviour
{
	private UISprite m_ParentSprite;
	private UISprite[] m_ChildSpriteArray;

	private Color m_BaseColor = Color.white;

	private void Start()
	{
		m_ParentSprite = GetComponent<UISprite>();
		m_ChildSpriteArray = GetComponentsInChildren<UISprite>();
		m_BaseColor = m_ParentSprite.color;

		foreach(UISprite sprite in m_ChildSpriteArray)
		{
			sprite.color = m_BaseColor;
		}
	}

	private void Update()
	{
		if(m_ParentSprite.color != m_BaseColor)
		{
			m_BaseColor = m_ParentSprite.color;

			foreach(UISprite sprite in m_ChildSpriteArray)
			{
				sprite.color = m_BaseColor;
			}
		}
	}
}
