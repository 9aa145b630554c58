/*
 * Fills one ranking row with a user's nation flag, rank, name and points; a null user leaves the
 * row unchanged.
 */
using UnityEngine;

public class EventPointUserItem : MonoBehaviour
{
	[SerializeField]
	private UITexture m_Nation;

	[SerializeField]
	private UILabel m_Rank;

	[SerializeField]
	private UILabel m_UserName;

	[SerializeField]
	private UILabel m_Point;

	public void Setup(SSvEventPointUser user)
	{
		if (user != null)
		{
			// The file name is the fixed prefix followed by the nation id, e.g. nation_id 3 gives
			// em_ic_900003.png.
			TextureLoader.Set(m_Nation, TextureUtil.Path.NATION_ICON, "em_ic_90000" + user.nation_id + ".png");
			m_Rank.text = user.rank.ToString();
			m_UserName.text = user.user_name;
			m_Point.text = user.point.ToString();
		}
	}
}
