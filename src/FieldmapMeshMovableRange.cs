/// <summary>
/// Movement overlay. Each cell's sprite name is the manager's getCurrentFleetMovableType result for
/// that cell, drawn from the movement range atlas; names not in the sprite dictionary hide the
/// cell.
/// </summary>
public class FieldmapMeshMovableRange : FieldmapMeshChipBase
{
	/// <summary>
	/// 与えられたスプライト情報からAtlasを取得する.
	/// （子クラスで必要に応じたAtlasを渡す)
	/// </summary>
	protected override UIAtlas GetAtlas()
	{
		UnityEngine.GameObject go = m_Manager.m_Resources.GetGameObject_Atlas(FieldmapResources.ATLAS_TYPE.MOVE_RANGE);
		return go.GetComponent<UIAtlas>();
	}
	
	/// <summary>
	/// 指定指定の座標の描画に使用するスプライト名を取得する
	/// （ChipMeshBase用、子クラスで必要に応じたスプライト名を渡す)
	/// </summary>
	public override string GetSpriteNameString(int col, int row)
	{
		return m_Manager.getCurrentFleetMovableType(col, row);
	}
}
