/*
 * Fills the info item at the head of the nation intro list. Setup picks the color mark and
 * operator sprites from a fixed id table. It then looks up the nation's navigation character for
 * the operator name and tints the NationColored parts.
 */
using UnityEngine;

public class NationIntroListItemInfo : MonoBehaviour
{
	[SerializeField] private UISprite m_ColorMark;

	[SerializeField] private UISprite m_ColorMark2;

	[SerializeField] private UISprite m_SprOperator;

	[SerializeField] private UILabel m_TextOperatorName;

	[SerializeField] private NationColored[] m_NationColoredParts;

	private int m_NationId;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnDestroy()
	{
	}

	public void Setup(int nationID)
	{
		m_NationId = nationID;
		string spriteName = string.Empty;
		string text = string.Empty;
		// Ids outside the four listed cases leave both sprite names empty, so the color mark and
		// operator sprite show nothing while the second mark still gets its fixed sprite.
		switch (m_NationId)
		{
		case 1010:
			spriteName = "spr_efsf";
			text = "spr_operator_efsf";
			break;
		case 1020:
			spriteName = "spr_zeon";
			text = "spr_operator_zeon";
			break;
		case 1030:
			spriteName = "spr_omni";
			text = "spr_operator_omni";
			break;
		case 1040:
			spriteName = "spr_zaft";
			text = "spr_operator_zaft";
			break;
		}
		m_ColorMark.spriteName = spriteName;
		m_ColorMark2.spriteName = "spr_all";
		m_SprOperator.spriteName = text;
		SSvNationBaseData nationBaseData = DataContext.GetNationBaseData(nationID);
		SSvNavigationCharaBaseData navigationCharaBaseData = DataContext.GetNavigationCharaBaseData(nationBaseData.navi_chara_id_gov);
		// A missing character record yields an empty operator name.
		m_TextOperatorName.text = ((navigationCharaBaseData != null) ? navigationCharaBaseData.name : string.Empty);
		NationColored[] nationColoredParts = m_NationColoredParts;
		foreach (NationColored nationColored in nationColoredParts)
		{
			nationColored.SetColor(nationID);
		}
	}
}
