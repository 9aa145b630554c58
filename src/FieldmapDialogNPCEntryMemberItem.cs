/*
 * Shows one row in a ranking of players who attacked an NPC. Assigning attackUser stores the
 * record and at once fills the rank, name and damage labels, loads the player icon, and sets the
 * crown and the own/other plate. Assigning null keeps what the row showed before, because each
 * helper returns early.
 */
using UnityEngine;

public class FieldmapDialogNPCEntryMemberItem : MonoBehaviour
{
	// テキスト

	public UILabel m_Text_Ranking;
	public UILabel m_Text_PlayerName;
	public UILabel m_Text_DamageValue;

	// テクスチャ

	public UITexture m_TexPlayerIcon;

	// Sprite

	public UISprite m_SprCrown;

	// GameObject

	public GameObject m_ObjPlateMine;
	public GameObject m_ObjPlateOther;

	FieldDef.NPCAttackUser m_AttackUser;

	public FieldDef.NPCAttackUser attackUser
	{
		get{ return m_AttackUser; }
		set{
			m_AttackUser = value;
			
			SetTextInfo();
			SetUITextures();
			SetObjectEnable();
		}
	}

	private void Start ()
	{
	}

	private void SetTextInfo()
	{
		if(attackUser == null)
			return;
		
		m_Text_Ranking.text = attackUser.rank.ToString();
		m_Text_PlayerName.text = attackUser.playerName;
		// N0 adds group separators and drops decimals, so 1234567 shows as "1,234,567" under a
		// culture that uses commas.
		m_Text_DamageValue.text = string.Format("{0:N0}", attackUser.damage);
	}
	

	private void SetUITextures()
	{
		if(attackUser == null)
			return;

		SetUITexture(attackUser.playerIconID, m_TexPlayerIcon);
	}

	private void SetUITexture(int id, UITexture tex)
	{
		TextureLoader.SetFullPath(tex, FieldmapResources.TexturePath_PlayerIcon(id));
	}

	private void SetObjectEnable()
	{
		if(attackUser == null)
			return;

		// Ranks 1 to 3 get gold, silver and bronze crowns. Any other rank, including 0, hides the
		// crown again.
		m_SprCrown.gameObject.SetActive(true);
		switch(attackUser.rank)
		{
		case 1:
			m_SprCrown.spriteName = "spr_icon_strategy_crown";
			break;
		case 2:
			m_SprCrown.spriteName = "spr_icon_strategy_crown_silver";
			break;
		case 3:
			m_SprCrown.spriteName = "spr_icon_strategy_crown_bronz";
			break;
		default:
			m_SprCrown.gameObject.SetActive(false);
			break;
		}

		// Exactly one of the two plates is active, and the mine plate is the one shown when the
		// row belongs to the logged-in user.
		bool mine = attackUser.playerID == PlayerContext.userID;
		m_ObjPlateMine.SetActive(mine);
		m_ObjPlateOther.SetActive(!mine);
	}
}
