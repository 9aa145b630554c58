/*
 * Row widget that hands a quest prize to its PrizeView, if one is assigned.
 */
using UnityEngine;

public class EventPointPrizeItem : MonoBehaviour
{
	[SerializeField]
	private PrizeView m_Prizes;

	public void Setup(SSvQuestPrize prizes)
	{
		if (!(m_Prizes == null))
		{
			m_Prizes.Setup(prizes);
		}
	}
}
