// Stands in for NGUI 2.x UISprite: a widget showing one sprite of an atlas. It keeps the atlas and
// the sprite name; nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
	UIAtlas m_atlas;
	string m_spriteName = "";

	public UIAtlas atlas
	{
		get { return m_atlas; }
		set { m_atlas = value; }
	}

	public string spriteName
	{
		get { return m_spriteName; }
		set { m_spriteName = value; }
	}
}
