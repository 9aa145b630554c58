// Stands in for NGUI 2.x UIAtlas: a texture holding named sprites. It keeps its sprite list.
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

	[SerializeField] Material material;
	[SerializeField] List<Sprite> sprites = new List<Sprite>();
	[SerializeField] Coordinates mCoordinates = Coordinates.Pixels;

	public Material spriteMaterial { get { return material; } set { material = value; } }

	public List<Sprite> spriteList { get { return sprites; } set { sprites = value; } }

	/// <summary>Whether the sprite rects are in pixels or in texture coordinates (0..1, origin at
	/// the bottom). A change converts every sprite's rect by the material's texture size; without a
	/// texture nothing changes.</summary>
	public Coordinates coordinates
	{
		get { return mCoordinates; }
		set
		{
			if (mCoordinates == value) return;
			Texture tex = material != null ? material.mainTexture : null;
			if (tex == null || tex.width == 0 || tex.height == 0) return;
			mCoordinates = value;
			float w = tex.width;
			float h = tex.height;
			foreach (Sprite s in sprites)
			{
				Rect r = s.outer;
				s.outer = (mCoordinates == Coordinates.TexCoords) ?
					new Rect(r.x / w, 1f - r.yMax / h, r.width / w, r.height / h) :
					new Rect(r.x * w, (1f - r.yMax) * h, r.width * w, r.height * h);
			}
		}
	}
}
