/*
 * Fills a cut-in panel with a skill name and one or two character textures loaded through
 * CharacterIcon.
 */
using UnityEngine;
using System;

public class BattleSceneEffectCutin : MonoBehaviour
{
	public UILabel m_SkillName;
	public CharacterIcon m_TextureL;
	public CharacterIcon m_TextureR;
	
	public void Initialize(TextureUtil.Path pathL, string filenameL, TextureUtil.Path pathR, string filenameR, string skillName)
	{
		// Passed to the left texture load so that its local scale is set to the texture's pixel
		// width and height; the right texture's scale is left as is.
		Action<UITexture> fitAdjust = (texture) =>
		{
			Vector3 scale = texture.gameObject.transform.localScale;
			float width = texture.mainTexture.width;
			float height = texture.mainTexture.height;
			texture.gameObject.transform.localScale = new Vector3(width, height, scale.z);
		};

		m_TextureL.LoadTexture(pathL, filenameL, fitAdjust);
		m_TextureR.LoadTexture(pathR, filenameR);
		m_SkillName.text = skillName;
	}
	
	/// <summary>
	/// Single-portrait variant: only the right texture and the skill name are set.
	/// </summary>
	public void Initialize(TextureUtil.Path pathR, string filenameR, string skillName)
	{
		m_TextureR.LoadTexture(pathR, filenameR);
		m_SkillName.text = skillName;
	}
}
