/*
 * Fills the shared resource display and then adds a building name and a level label for one colony
 * tile. The tile must not be null, since its id and level are read directly.
 */
using UnityEngine;

/// Colony_Status	  : kv,RXg,sԂȂǂ̏
public class ColonyStatus : SimResource
{
	[SerializeField]
	private UILabel m_LabelName;
	[SerializeField]
	private UILabel m_LabelLevel;


	//================================================================================
	// ݒϊ ̊֐
	//================================================================================

	/** 
	 * ݒϊXVĹ̂ɂ悤ȏĂтďo֐
	 * @param SSvResourceInfo resource f[^
	 * @param SSvTownTileInfo tile 
	 * @retval Ȃ
	 */
	public void Set(SSvResourceInfo resource, SSvTownTileInfo tile)
	{
		// The base display is filled first from the resource data.
		Set(resource);

		SSvTownTileBaseData tile_data = DataContext.GetColonyBldgData(tile.cur_tile_id);
		m_LabelName.text = tile_data.name;
		// The label is the localized prefix followed directly by the tile's level number, for
		// example the prefix followed by 3.
		m_LabelLevel.text = Localization.Localize("OTHER_LEVEL_INDEX") + tile.cur_level;
	}
}
