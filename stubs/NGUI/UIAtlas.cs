// Stands in for NGUI 2.x UIAtlas: a material whose texture holds named sprites, each at its rectangle
// (outer). The rectangles are in pixels (from the texture's top) or in texture coordinates (0 to 1,
// from its bottom); switching converts them by the texture's size, and needs a texture.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name = "";
		public Rect outer = new Rect(0f, 0f, 1f, 1f);
	}

	public enum Coordinates
	{
		Pixels,
		TexCoords,
	}

	Material m_material;
	List<Sprite> m_sprites = new List<Sprite>();
	Coordinates m_units = Coordinates.Pixels;

	public Material spriteMaterial { get { return m_material; } set { m_material = value; } }

	public List<Sprite> spriteList { get { return m_sprites; } set { m_sprites = value; } }

	public Coordinates coordinates
	{
		get { return m_units; }
		set
		{
			Texture tex = m_material != null ? m_material.mainTexture : null;
			if (m_units == value || tex == null || tex.width == 0 || tex.height == 0) return;
			m_units = value;
			float w = tex.width, h = tex.height;
			foreach (Sprite s in m_sprites)
			{
				Rect r = s.outer;
				if (value == Coordinates.TexCoords) s.outer = new Rect(r.x / w, (h - r.y - r.height) / h, r.width / w, r.height / h);
				else s.outer = new Rect(r.x * w, (1f - r.y - r.height) * h, r.width * w, r.height * h);
			}
		}
	}
}
