/*
 * Fills one section header of the nation intro list: it tints every NationColored part for the
 * nation, shows the detail's name and loads its icon texture.
 */
using UnityEngine;

public class NationIntroListItemHeader : MonoBehaviour
{
	[SerializeField] private NationColored[] m_NationColoredParts;

	[SerializeField] private UILabel m_NationName;

	[SerializeField] private UITexture m_NationMark;

	private int m_NationId;

	private SSvNationBaseDetailData m_DetailData;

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

	public void Setup(int nationID, SSvNationBaseDetailData detailData)
	{
		m_NationId = nationID;
		m_DetailData = detailData;
		NationColored[] nationColoredParts = m_NationColoredParts;
		foreach (NationColored nationColored in nationColoredParts)
		{
			nationColored.SetColor(m_NationId);
		}
		m_NationName.text = detailData.name;
		// The detail id is zero-padded to six digits, so id 42 loads NF_icon_000042.png.
		TextureLoader.Set(m_NationMark, TextureUtil.Path.NATION_NF_ICON, "NF_icon_" + detailData.detail_id.ToString("D6") + ".png");
	}
}
