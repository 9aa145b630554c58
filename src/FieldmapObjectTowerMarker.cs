/*
 * Labels a tower on the field map at Start with its level and name, a nation icon and defender
 * colors. The name is the land's custom name or, failing that, the name from the field detail
 * data. landInfo must be set before Start, while towerInfo may be null.
 */
using UnityEngine;

public class FieldmapObjectTowerMarker : MonoBehaviour
{
	public UILabel m_TextTowerDesc;
	
	/// <summary>
	/// 国旗アイコンテクスチャ
	/// </summary>
	public UITexture m_TextureNation;
	/// <summary>
	/// テクスチャとタイトルも含めた国色変更可能オブジェクト
	/// </summary>
	public NationColoredEx[] m_NationColoredParts;
	
	public FieldmapManager Manager { get; set; }
	
	public FieldDef.Mapchip landInfo { get; set; }
	
	public FieldDef.BaseList towerInfo { get; set; }
	
	void Start()
	{
		string buildingName = string.Empty;
		if ( ! string.IsNullOrEmpty(landInfo.customName) ) {
			buildingName = landInfo.customName;
		}
		else {
			SSvFieldDetailBaseData detailData = DataContext.GetFieldDetailBaseData(landInfo.fieldDetailType);
			if ( detailData != null ) {
				buildingName = detailData.name;
			}
		}
		
		// D1 only requires one digit, so level 3 reads "Lv3 " followed by the name, or just "Lv3 "
		// when no name was found.
		m_TextTowerDesc.text = string.Format("Lv{0:D1} {1}", landInfo.level, buildingName );
		
		// 国旗.
		if (m_TextureNation != null)
		{
			// 陥落して国ではなくなってしまった場合も考慮.
			int natID = (towerInfo == null) ? landInfo.nationID  : towerInfo.currentNationID;
			TextureLoader.SetFullPath(m_TextureNation, FieldmapResources.TexturePath_NationIcon(natID));
		}
		
		// 防衛国カラー（防衛が有る場合は防衛国）.
		if ( towerInfo != null && towerInfo.defendNationID != 0)
		{
			// Parts are recolored only when a non-zero defending nation is set; otherwise they
			// keep their current colors. Manager must be set for this branch.
			foreach (NationColoredEx coloredObject in m_NationColoredParts)
			{
				coloredObject.SetColor(0, 0, towerInfo.defendNationID, this.Manager.WarInfo, 0);
			}
		}
	}
}
