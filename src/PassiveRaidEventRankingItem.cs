/*
 * One ranking row: shows rank, name, sortie count and total damage, highlights the player's own
 * row, and reports the row's user id on tap.
 */
using System;
using UnityEngine;

public class PassiveRaidEventRankingItem : MonoBehaviour
{
	public Action<int> onClickPlayer;

	[SerializeField]
	private UIEventListener m_EventPlayer;

	[SerializeField]
	private UISlicedSprite m_SpritePlayer;

	[SerializeField]
	private UILabel m_LabelRank;

	[SerializeField]
	private UILabel m_LabelName;

	[SerializeField]
	private UILabel m_LabelNum;

	[SerializeField]
	private UILabel m_LabelDamage;

	public void Set(SSvEventPassiveRaidRanking item)
	{
		if (item.user_id == PlayerContext.userID)
		{
			m_SpritePlayer.spriteName = "btn_l_red";
		}
		else
		{
			m_SpritePlayer.spriteName = "btn_l_green";
		}
		// A rank of 0 or less is shown as a dash.
		m_LabelRank.text = ((0 >= item.rank) ? "-" : item.rank.ToString());
		m_LabelName.text = item.user_name;
		m_LabelNum.text = item.sortie_num.ToString();
		m_LabelDamage.text = item.total_damage.ToString();
		// onClickPlayer is read at click time, so it can be assigned after Set.
		m_EventPlayer.onClick = delegate
		{
			if (onClickPlayer != null)
			{
				onClickPlayer(item.user_id);
			}
		};
	}
}
