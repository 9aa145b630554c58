/*
 * Draws a fleet icon on each map cell that holds a currently present fleet, using the fleet atlas.
 * All three hooks pick the fleet the same way: the first fleet in the cell's list with existNow
 * set. Its type gives the sprite name, its owner kind decides whether the icon is flipped, and a
 * color for its nation and owner kind is stored in the quad's normals.
 */
using System.Collections.Generic;
using UnityEngine;

public class FieldmapMeshFleets : FieldmapMeshChipBase
{
	/// <summary>
	/// 与えられたスプライト情報からAtlasを取得する.
	/// （子クラスで必要に応じたAtlasを渡す)
	/// </summary>
	protected override UIAtlas GetAtlas()
	{
		GameObject go = m_Manager.m_Resources.GetGameObject_Atlas(FieldmapResources.ATLAS_TYPE.FLEETS);
		return go.GetComponent<UIAtlas>();
	}
	
	/// <summary>
	/// 初期化用（最初にCreateで使うMeshを構築するときのコールバック）
	/// </summary>
	protected override void CreateMeshContents(
		out Vector3[] vertices,
		out Vector3[] normals,
		out Vector2[] uvs,
		out int[] triangles,
		out Color32[] colors)
	{
		// Unlike the base, this allocates normals, all (1,1,1), so UpdateMeshUV finds non-null
		// normals and calls SetNormal_Rect; these vectors carry a color rather than a direction.
		base.CreateMeshContents(out vertices, out normals, out uvs, out triangles, out colors);
		
		normals = new Vector3[4 * m_TotalSquares];
		int index = 0;
		for (int i = 0; i < m_TotalSquares; ++i)
		{
			normals[index++] = new Vector3(1, 1, 1);	// 右上
			normals[index++] = new Vector3(1, 1, 1);	// 右下
			normals[index++] = new Vector3(1, 1, 1);	// 左下
			normals[index++] = new Vector3(1, 1, 1);	// 左上
		}
	}
	
	/// <summary>
	/// 指定指定の座標の描画に使用するスプライト名を取得する
	/// （ChipMeshBase用、子クラスで必要に応じたスプライト名を渡す)
	/// </summary>
	public override string GetSpriteNameString(int col, int row)
	{
		FieldDef.Fleet fleet = null;
		List<FieldDef.Fleet> list = m_Manager.m_CommData.getFleetListByFieldColRow(col, row);
		// A null list, an empty list or no present fleet all end in string.Empty; UpdateMeshUV
		// hides any cell whose name is not in its sprite dictionary.
		if ( list != null && list.Count > 0 )
		{
			foreach ( FieldDef.Fleet f in list )
			{
				if ( f.existNow ) { fleet = f; break; }
			}
		}
		
		if ( fleet != null && fleet.existNow ) {
			return FieldmapResources.SpriteName_Fleet(fleet.type);
		}
		return string.Empty;
	}
	
	/// <summary>
	/// 割り当てるUVの調整
	/// </summary>
	protected override void SetUV_Rect(ref Vector2[] uvs, int offset, Rect sRect, int col, int row)
	{
		FieldDef.Fleet fleet = null;
		List<FieldDef.Fleet> list = m_Manager.m_CommData.getFleetListByFieldColRow(col, row);
		if ( list != null && list.Count > 0 )
		{
			foreach ( FieldDef.Fleet f in list )
			{
				if ( f.existNow ) { fleet = f; break; }
			}
		}
		
		// Own, alliance and same-nation fleets keep the sprite as drawn; every other owner kind
		// gets xMin and xMax swapped, which flips the icon horizontally.
		FieldDef.TERRITORY_KIND terriotoryType = m_Manager.m_CommData.getFleetOwnerType(fleet);
		
		if ( terriotoryType == FieldDef.TERRITORY_KIND.MINE ||
			terriotoryType == FieldDef.TERRITORY_KIND.MY_ALLIANCE ||
			terriotoryType == FieldDef.TERRITORY_KIND.MY_NATION )
		{
			int index = 0;
			uvs[offset + index].x = sRect.xMax;
			uvs[offset + index].y = sRect.yMax;
			index++;
			uvs[offset + index].x = sRect.xMax;
			uvs[offset + index].y = sRect.yMin;
			index++;
			uvs[offset + index].x = sRect.xMin;
			uvs[offset + index].y = sRect.yMin;
			index++;
			uvs[offset + index].x = sRect.xMin;
			uvs[offset + index].y = sRect.yMax;
			index++;
		}
		else
		{
			int index = 0;
			uvs[offset + index].x = sRect.xMin;
			uvs[offset + index].y = sRect.yMax;
			index++;
			uvs[offset + index].x = sRect.xMin;
			uvs[offset + index].y = sRect.yMin;
			index++;
			uvs[offset + index].x = sRect.xMax;
			uvs[offset + index].y = sRect.yMin;
			index++;
			uvs[offset + index].x = sRect.xMax;
			uvs[offset + index].y = sRect.yMax;
			index++;
		}
	}
	
	/// <summary>
	/// 艦隊（陣営）に対応する色
	/// </summary>
	protected override void SetNormal_Rect(ref Vector3[] normals, int offset, int col, int row)
	{
		FieldDef.Fleet fleet = null;
		List<FieldDef.Fleet> list = m_Manager.m_CommData.getFleetListByFieldColRow(col, row);
		if ( list != null && list.Count > 0 )
		{
			foreach ( FieldDef.Fleet f in list )
			{
				if ( f.existNow ) { fleet = f; break; }
			}
		}
		
		// Cells without a present fleet are left untouched, so a cell a fleet has left keeps the
		// last color written there.
		if (fleet != null && fleet.existNow)
		{
			FieldDef.TERRITORY_KIND territoryType = m_Manager.m_CommData.getFleetOwnerType(fleet);
			FieldDef.User owner = m_Manager.m_CommData.getUserByUserID(fleet.ownerID);
			// An unknown owner falls back to nation ID 0; only the rgb of the territory color is
			// copied into the four normals, and alpha is dropped.
			int nationID = (owner != null) ? owner.nationID : 0;
			Color colorOnMesh = FieldmapResources.Color_TerritoryMesh(nationID, territoryType);
			Vector3 normalColor = new Vector3(colorOnMesh.r, colorOnMesh.g, colorOnMesh.b);
			int index = 0;
			normals[offset + index] = normalColor;	// 右上
			index++;
			normals[offset + index] = normalColor;	// 右下
			index++;
			normals[offset + index] = normalColor;	// 左下
			index++;
			normals[offset + index] = normalColor;	// 左上
			index++;
		}
	}
}
