/*
 * Fills the cost labels for a tile's next upgrade and reports whether the player's resources cover
 * it. At max level it shows the rebuild cost, or "---" when there is no rebuild data; otherwise it
 * shows the level-up cost. Each resource that falls short turns its label red and makes Set return
 * false.
 */
using UnityEngine;


public class ColonyBldgCost : MonoBehaviour 
{
	[SerializeField]
	private UILabel						m_LabelCapital	= null;		// キャピタル.
	[SerializeField]
	private UILabel						m_LabelMetal	= null;		// メタル.
	[SerializeField]
	private UILabel						m_LabelOil		= null;		// オイル.
	[SerializeField]
	private UILabel 					m_LabelTime		= null;		// 時間.
	
	/// <summary>
	/// ラベルの色を設定する.
	/// </summary>
	/// <returns>足りているか.</returns>
	/// <param name="tile">データ.</param>
	public bool Set( SSvTownTileInfo tile )
	{
		bool enable = true;

		// Cost data is looked up by the tile's fin_tile_id and fin_level.
		SSvTownTileLevel lv = DataContext.GetColonyBldgLevelData( tile.fin_tile_id, tile.fin_level );
		SSvResourceInfo resource = PlayerContext.resource;
		if( lv.is_level_max != 0 )
		{
			SSvTownRebuild rebuild = DataContext.GetColonyRebuild( tile.fin_tile_id );

			if( rebuild != null )
			{
				m_LabelCapital.text = string.Format( "{0:N0}", rebuild.need_coin );
				if( resource.coin < rebuild.need_coin )
				{
					m_LabelCapital.color = Color.red;
					enable = false;
				}

				m_LabelMetal.text = string.Format( "{0:N0}", rebuild.need_iron );
				if( resource.iron < rebuild.need_iron )
				{
					m_LabelMetal.color = Color.red;
					enable = false;
				}

				m_LabelOil.text = string.Format( "{0:N0}", rebuild.need_oil );
				if( resource.oil < rebuild.need_oil )
				{
					m_LabelOil.color = Color.red;
					enable = false;
				}

				// The time is only displayed; it never affects the return value.
				m_LabelTime.text = TimeUtil.Time2String( rebuild.need_sec, TimeUtil.TIME_TYPE.HHMMSS );
			}
			else
			{
				// With no rebuild data the result stays true, because nothing is compared.
				m_LabelCapital.text = "---";
				m_LabelMetal.text = "---";
				m_LabelOil.text = "---";
				m_LabelTime.text = "---";
			}
		}
		else
		{
			// Example: lvup_coin 1500 with 1200 coin shows 1500 with a group separator, turns the
			// label red and makes Set return false.
			m_LabelCapital.text = string.Format( "{0:N0}", lv.lvup_coin );
			if( resource.coin < lv.lvup_coin )
			{
				m_LabelCapital.color = Color.red;
				enable = false;
			}

			m_LabelMetal.text = string.Format( "{0:N0}", lv.lvup_iron );
			if( resource.iron < lv.lvup_iron )
			{
				m_LabelMetal.color = Color.red;
				enable = false;
			}

			m_LabelOil.text = string.Format( "{0:N0}", lv.lvup_oil );
			if( resource.oil < lv.lvup_oil )
			{
				m_LabelOil.color = Color.red;
				enable = false;
			}
			
			m_LabelTime.text = TimeUtil.Time2String( lv.lvup_sec, TimeUtil.TIME_TYPE.HHMMSS );
		}

		return enable;
	}
}
