/// <summary>
/// Terrain layer. Each cell's sprite name comes from FieldmapResources.SpriteName_Mapchip, applied
/// to a 3×3 map chip grid fetched for that cell, and is drawn from the map chip atlas.
/// </summary>
public class FieldmapMeshMapchip : FieldmapMeshChipBase
{
	/// <summary>
	/// 与えられたスプライト情報からAtlasを取得する.
	/// （子クラスで必要に応じたAtlasを渡す)
	/// </summary>
	protected override UIAtlas GetAtlas()
	{
		UnityEngine.GameObject go = m_Manager.m_Resources.GetGameObject_Atlas(FieldmapResources.ATLAS_TYPE.MAPCHIP);
		return go.GetComponent<UIAtlas>();
	}
	
	/// <summary>
	/// 指定指定の座標の描画に使用するスプライト名を取得する
	/// （ChipMeshBase用、子クラスで必要に応じたスプライト名を渡す)
	/// </summary>
	public override string GetSpriteNameString(int col, int row)
	{
		FieldDef.Mapchip[,] map3x3 = m_Manager.m_CommData.getMapchipGrid3x3(col, row);
		return m_Manager.m_Resources.SpriteName_Mapchip(map3x3);
	}
}
