/*
 * Fills one siege-history row with the nation's icon, the name looked up from nation data and the
 * view date.
 */
using UnityEngine;

public class WarSelectionAreaInfoItem : MonoBehaviour
{
	[SerializeField] UILabel m_TxtDate;
	[SerializeField] UILabel m_TxtNationName;
	[SerializeField] UITexture m_TexNationIcon;

	public void Setup(SSvWarSelectionAreaSiegeHistory his)
	{
		// 国地図
		TextureLoader.Set( m_TexNationIcon, TextureUtil.Path.NATION_ICON, "em_ic_90000"+his.nation_id+".png" );
		// 国名
		m_TxtNationName.text = DataContext.GetNationBaseData( his.nation_id, his.nation_detail_id ).name;
		// 占領日
		m_TxtDate.text = his.view_date;
	}
}
