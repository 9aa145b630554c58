/*
 * Sizes one description item of the nation intro list to its text. Setup stores the detail record
 * and shows its summary. ChangeIntroType swaps between the summary and info text, then resizes the
 * box collider to the label height plus margins.
 */
using UnityEngine;

public class NationIntroListItemDescription : MonoBehaviour
{
	[SerializeField] private UILabel m_NationDescription;

	[SerializeField] private float m_TopMargin;

	[SerializeField] private float m_BottomMargin;

	[SerializeField] private BoxCollider m_Collider;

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
		ChangeIntroType(NationTop.INTRO_TYPE.TOP);
	}

	public void ChangeIntroType(NationTop.INTRO_TYPE introType)
	{
		switch (introType)
		{
		case NationTop.INTRO_TYPE.TOP:
			m_NationDescription.text = m_DetailData.desc;
			break;
		case NationTop.INTRO_TYPE.INFO:
			m_NationDescription.text = m_DetailData.info;
			break;
		}
		Vector3 size = m_Collider.size;
		// Height is relative size times font size, or times 1 with no font; e.g. a relative height
		// of 3 at font size 20 gives 60, and with margins of 10 and 4 the collider height is 74.
		size.y = m_NationDescription.relativeSize.y * ((m_NationDescription.font != null) ? ((float)m_NationDescription.font.size) : 1f);
		size.y += m_TopMargin + m_BottomMargin;
		m_Collider.size = size;
		Vector3 center = m_Collider.center;
		// Shifts the collider so the margins sit unevenly around the text; e.g. top 10 and bottom
		// 4 give a center of 3.
		center.y = (m_TopMargin - m_BottomMargin) * 0.5f;
		m_Collider.center = center;
	}
}
