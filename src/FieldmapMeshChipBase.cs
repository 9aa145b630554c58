/*
 * Draws a scrolling window of map chips as one mesh of quads laid out in staggered rows, with a
 * half-shifted row between each pair of full rows. CreateMeshContents builds the quads once. Each
 * frame, Update turns pivotPosition into a center chip plus a leftover offset and moves the
 * transform by that offset. Only when the center chip changes, or refreshRequest is set, does it
 * reassign every quad's sprite by asking the subclass for a sprite name per (col, row). Subclasses
 * supply the atlas, the names and optional UV and normal adjustments through the overridable
 * hooks.
 */
using UnityEngine;

public abstract class FieldmapMeshChipBase : FieldmapMeshBase
{
	/// <summary>
	/// Returned by ColRow2SquareID for cells outside the diamond-shaped window; UpdateMeshUV skips
	/// any negative ID.
	/// </summary>
	public const int SQUARE_ID_INVALID = -1;
	/// <summary>
	/// Default scale used by SetScaleDefault. UpdatePosition always converts the pivot into these
	/// full-size units (96 per column, 64 per row step), whatever the current scale.
	/// </summary>
	public const float CHIP_SIZE_X_FULL = 96f;
	public const float CHIP_SIZE_Y_FULL = 96f;
	
	public FieldmapManager m_Manager;
	
	/// <summary>
	/// Half the window size in chips, set through halfPolyNumX/halfPolyNumY before the mesh is
	/// built; CreateMeshContents, ColRow2SquareID and UpdateMeshUV all derive the layout from them.
	/// </summary>
	protected int m_HalfPolyNumX;
	protected int m_HalfPolyNumY;
	/// <summary>
	/// Quad count, (2·hx+1)·(2·hy+1); for hx = hy = 2 that is 25. Set in CreateMeshContents and
	/// used to bound square IDs.
	/// </summary>
	protected int m_TotalSquares;
	/// <summary>
	/// Chip under the pivot, as found by the last UpdatePosition.
	/// </summary>
	protected int m_CenterCol;
	protected int m_CenterRow;
	/// <summary>
	/// Map cell that ColRow2SquareID treats as local (0,0); UpdateMeshUV recomputes it from the
	/// center chip.
	/// </summary>
	protected int m_BaseCol;
	protected int m_BaseRow;
	/// <summary>
	/// Offset from the mesh origin to the point that should sit under the pivot; together with
	/// m_posZ (the transform's z at Start) it fixes where UpdatePosition places the transform.
	/// </summary>
	protected Vector3 m_MeshCenter;
	protected float m_posZ;
	/// <summary>
	/// Dirty flags: an x/y pivot change triggers a reposition, and a change of center chip triggers
	/// a sprite pass.
	/// </summary>
	protected bool m_PivotUpdated;
	protected bool m_CenterUpdated;
	protected bool m_RefreshRequest;
	
	/// <summary>
	/// 指定の座標の描画に使用するスプライト名を取得する（子クラスで実装）
	/// </summary>
	public abstract string GetSpriteNameString(int col, int row);
	
	/// <summary>
	/// m_PivotRest is the part of the pivot left over after snapping to the center chip, so the
	/// mesh scrolls smoothly between chip changes.
	/// </summary>
	protected Vector3 m_PivotPosition = new Vector3(0f, 0f, 0f);
	protected Vector3 m_PivotRest = new Vector3(0f, 0f, 0f);
	protected Color32 m_VertexColor = Color.white;
	
	public int halfPolyNumX
	{
		set { m_HalfPolyNumX = value; }
	}
	
	public int halfPolyNumY
	{
		set { m_HalfPolyNumY = value; }
	}
	
	public Color32 vertexColor
	{
		get { return m_VertexColor; }
		set { m_VertexColor = value; }
	}
	
	public Vector3 pivotPosition
	{
		get { return m_PivotPosition; }
		set
		{
			// Only x and y set the dirty flag; a z-only change is stored but moves nothing until a
			// forced update.
			if (m_PivotPosition.x != value.x || m_PivotPosition.y != value.y)
			{
				m_PivotUpdated = true;
			}
			m_PivotPosition = value;
		}
	}
	
	public bool refreshRequest
	{
		get { return m_RefreshRequest; }
		set { m_RefreshRequest = value; }
	}
	
	protected override void Start()
	{
		base.Start();
		// Order matters: the center is read from the built mesh's bounds, UpdatePosition then
		// finds the center chip, and UpdateMeshUV needs that chip to pick the base cell.
		CalcMeshCenter();
		UpdatePosition(true);
		UpdateMeshUV(true);
	}
	
	protected override void Update()
	{
		base.Update();
		// refreshRequest forces a full reposition and sprite pass for this frame and is cleared
		// right after, so setting it once costs one rebuild.
		UpdatePosition(refreshRequest);
		UpdateMeshUV(refreshRequest);
		refreshRequest = false;
	}
	
	public override void SetScaleDefault()
	{
		scaleX = CHIP_SIZE_X_FULL;
		scaleY = CHIP_SIZE_Y_FULL;
	}
	
	/// <summary>
	/// 座標からメッシュ内の矩形番号を取得する（範囲外は SQUARE_ID_INVALID）
	/// </summary>
	public int ColRow2SquareID(int col, int row)
	{
		// Works in window-local cells: for local row r, valid columns run from |r − hy| to hx + hy
		// − |r − hx|. With hx = hy = 2, local (2,2) gives 3·2 − 2·2 + 4 = 6, and (0,2) gives 0.
		// Row 0 allows only column 2, which gives 10.
		int squareID = SQUARE_ID_INVALID;
		col -= m_BaseCol;
		row -= m_BaseRow;
		int colMin = Mathf.Abs(row - m_HalfPolyNumY);
		int colMax = m_HalfPolyNumX + m_HalfPolyNumY - Mathf.Abs(row - m_HalfPolyNumX);
		if (colMin <= col && col <= colMax)
		{
			squareID = (m_HalfPolyNumX + 1) * col - m_HalfPolyNumX * row + m_HalfPolyNumX * m_HalfPolyNumY;
		}
		return squareID;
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
		int polyNumX = m_HalfPolyNumX * 2 + 1;
		int polyNumY = m_HalfPolyNumY * 2 + 1;
		m_TotalSquares = polyNumX * polyNumY;
		
		vertices = new Vector3[4 * m_TotalSquares];
		int index = 0;
		float depthStep = 100f / m_HalfPolyNumY;
		float depthStart = -50f;
		for (int line = m_HalfPolyNumY; line >= 0; line--)
		{
			if (line < m_HalfPolyNumY)
			{
				// 半行ずらした列
				float halfLine = line + 0.5f;
				float halfOffsetY = halfLine * 2f / 3f;
				float halfPosZ = depthStart + halfLine * depthStep;
				// Half rows hold hx quads shifted half a chip right, between the hx+1 quads of the
				// full rows. Every quad's corners go top-right, bottom-right, bottom-left,
				// top-left, and the UV, triangle and sprite code all rely on that order.
				for (int i = 0; i < m_HalfPolyNumX; i++)
				{
					vertices[index++] = new Vector3((1.5f + i) * scaleX, (1f + halfOffsetY) * scaleY, halfPosZ);	// 右上
					vertices[index++] = new Vector3((1.5f + i) * scaleX, halfOffsetY * scaleY, halfPosZ);			// 右下
					vertices[index++] = new Vector3((0.5f + i) * scaleX, halfOffsetY * scaleY, halfPosZ);			// 左下
					vertices[index++] = new Vector3((0.5f + i) * scaleX, (1f + halfOffsetY) * scaleY, halfPosZ);	// 左上
				}
			}
			
			float lineOffsetY = line * 2f / 3f;
			float linePosZ = depthStart + line * depthStep;
			for (int i = 0; i < m_HalfPolyNumX + 1; i++)
			{
				vertices[index++] = new Vector3((1f + i) * scaleX, (1f + lineOffsetY) * scaleY, linePosZ);	// 右上
				vertices[index++] = new Vector3((1f + i) * scaleX, lineOffsetY * scaleY, linePosZ);			// 右下
				vertices[index++] = new Vector3((0f + i) * scaleX, lineOffsetY * scaleY, linePosZ);			// 左下
				vertices[index++] = new Vector3((0f + i) * scaleX, (1f + lineOffsetY) * scaleY, linePosZ);	// 左上
			}
		}
		
		// Left null here; subclasses that use normals, such as the fleet mesh, fill them after
		// calling this.
		normals = null;
		
		uvs = new Vector2[4 * m_TotalSquares];
		index = 0;
		// Each quad starts with the full 0–1 texture; UpdateMeshUV assigns the real sprite rects
		// later.
		for (int i = 0; i < m_TotalSquares; ++i)
		{
			uvs[index++] = new Vector2(1f, 1f);
			uvs[index++] = new Vector2(1f, 0f);
			uvs[index++] = new Vector2(0f, 0f);
			uvs[index++] = new Vector2(0f, 1f);
		}
		
		triangles = new int[6 * m_TotalSquares];
		index = 0;
		// Two triangles per quad, (0,1,2) and (0,2,3): top-right/bottom-right/bottom-left and
		// top-right/bottom-left/top-left.
		for (int i = 0; i < m_TotalSquares; ++i)
		{
			int top = 4 * i;
			triangles[index++] = top + 0;
			triangles[index++] = top + 1;
			triangles[index++] = top + 2;
			triangles[index++] = top + 0;
			triangles[index++] = top + 2;
			triangles[index++] = top + 3;
		}
		
		colors = new Color32[4 * m_TotalSquares];
		// Every vertex starts with vertexColor, so a color set before creation needs no
		// UpdateVertexColor call.
		for (index = 0; index < colors.Length; index++)
		{
			colors[index] = vertexColor;
		}
	}
	
	/// <summary>
	/// メッシュの中心位置を求める
	/// </summary>
	private void CalcMeshCenter()
	{
		// Subtracts half a chip height, plus another third of a chip when hx + hy is odd (the & 1
		// gives 0 or 1 before the float division). With scaleY 96, that is 48 for an even span and
		// 80 for an odd one.
		Vector3 boundsCenter = m_Mesh.bounds.center;
		m_MeshCenter = new Vector3(
			boundsCenter.x,
			boundsCenter.y - scaleY * (0.5f + ((m_HalfPolyNumX + m_HalfPolyNumY) & 1) / 3f),
			boundsCenter.z);
		m_posZ = transform.position.z;
	}
	
	/// <summary>
	/// ピボット位置に合わせてメッシュを移動させる
	/// </summary>
	private void UpdatePosition(bool force)
	{
		if (force || m_PivotUpdated)
		{
			// Converts the pivot to full-size chip units, so that FieldDef.invChipOffsetCol and
			// invChipOffsetRow turn it into fractional column and row values.
			float chipX = pivotPosition.x * 96f / scaleX;
			float chipY = pivotPosition.y * 64f / (scaleY * 2f / 3f);
			float colValue = FieldDef.invChipOffsetCol.x * chipX + FieldDef.invChipOffsetCol.y * chipY + 1f;
			float rowValue = FieldDef.invChipOffsetRow.x * chipX + FieldDef.invChipOffsetRow.y * chipY;
			// Adding 1 before rounding and subtracting it afterwards only changes exact .5 ties,
			// because Mathf.RoundToInt rounds halves to even: 0.5 becomes 1 this way but 0
			// directly.
			int centerCol = Mathf.RoundToInt(colValue) - 1;
			int centerRow = Mathf.RoundToInt(rowValue);
			if (m_CenterCol != centerCol || m_CenterRow != centerRow)
			{
				m_CenterUpdated = true;
				m_CenterCol = centerCol;
				m_CenterRow = centerRow;
			}
			
			// The leftover after snapping to the center chip places the transform at minus (mesh
			// center + leftover), keeping the z captured at Start; sprites stay put until the
			// center chip changes.
			m_PivotRest = pivotPosition - m_CenterCol * FieldDef.chipOffsetCol - m_CenterRow * FieldDef.chipOffsetRow;
			transform.position = new Vector3(-m_MeshCenter.x - m_PivotRest.x, -m_MeshCenter.y - m_PivotRest.y, m_posZ);
			m_PivotUpdated = false;
		}
	}
	
	/// <summary>
	/// 中心座標に合わせて各矩形のスプライトを割り当てる
	/// </summary>
	private void UpdateMeshUV(bool force)
	{
		if (force || m_CenterUpdated)
		{
			int span = m_HalfPolyNumX + m_HalfPolyNumY;
			// Anchors the window around the center chip: with span 5, the base is 3 columns and 2
			// rows before the center.
			m_BaseCol = m_CenterCol - Mathf.CeilToInt(span * 0.5f);
			m_BaseRow = m_CenterRow - Mathf.FloorToInt(span * 0.5f);
			
			// Unity's Mesh getters return copies, so every edit goes into these arrays and is
			// written back at the end.
			Vector3[] vertices = m_Mesh.vertices;
			Vector2[] uvs = m_Mesh.uv;
			Vector3[] normals = m_Mesh.normals;
			
			// Walks the whole (span+1)² square; ColRow2SquareID discards cells outside the
			// diamond, and the upper-bound check keeps IDs inside the quad arrays.
			for (int x = 0; x <= span; x++)
			{
				int col = m_BaseCol + x;
				for (int y = 0; y <= span; y++)
				{
					int row = m_BaseRow + y;
					int squareID = ColRow2SquareID(col, row);
					if (squareID >= 0 && squareID < m_TotalSquares)
					{
						int offset = squareID * 4;
						string spriteName = GetSpriteNameString(col, row);
						// The top-right corner is the anchor. A name found in m_SpriteDict
						// rebuilds the other corners one chip left and down from it. Any other
						// name, including an empty one, collapses the quad to that point with zero
						// UVs, so both triangles are degenerate and nothing draws.
						Vector3 topRight = vertices[offset];
						if (m_SpriteDict.ContainsKey(spriteName))
						{
							UIAtlas.Sprite sprite = m_SpriteDict[spriteName];
							SetUV_Rect(ref uvs, offset, sprite.outer, col, row);
							
							vertices[offset + 1].x = topRight.x;
							vertices[offset + 1].y = topRight.y - scaleY;
							vertices[offset + 2].x = topRight.x - scaleX;
							vertices[offset + 2].y = topRight.y - scaleY;
							vertices[offset + 3].x = topRight.x - scaleX;
							vertices[offset + 3].y = topRight.y;
						}
						else
						{
							// 表示しない矩形は潰しておく
							for (int i = 0; i < 4; i++)
							{
								uvs[offset + i].x = 0f;
								uvs[offset + i].y = 0f;
							}
							for (int i = 1; i < 4; i++)
							{
								vertices[offset + i].x = topRight.x;
								vertices[offset + i].y = topRight.y;
							}
						}
						
						// Normals go to the hook only when the mesh returned some; the base hook
						// leaves them unchanged.
						if (normals != null)
						{
							SetNormal_Rect(ref normals, offset, col, row);
						}
					}
				}
			}
			
			// Writing the arrays back applies all sprite changes at once; clearing the flag means
			// the pass runs again only on the next center change or forced refresh.
			m_Mesh.vertices = vertices;
			m_Mesh.uv = uvs;
			m_Mesh.normals = normals;
			m_CenterUpdated = false;
		}
	}
	
	/// <summary>
	/// 割り当てるUVの調整
	/// </summary>
	protected virtual void SetUV_Rect(ref Vector2[] uvs, int offset, Rect sRect, int col, int row)
	{
		// Maps the sprite's outer rect onto the quad in the order top-right, bottom-right,
		// bottom-left, top-left. col and row are unused here but let overrides vary the mapping
		// per cell.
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
	
	/// <summary>
	/// 法線（色情報）の調整
	/// </summary>
	protected virtual void SetNormal_Rect(ref Vector3[] normals, int offset, int col, int row)
	{
	}
	
	/// <summary>
	/// 頂点カラーを全頂点に反映する
	/// </summary>
	protected void UpdateVertexColor()
	{
		// Setting vertexColor alone doesn't touch an existing mesh; this copies it into every
		// vertex color and writes the array back.
		Color32[] colors = m_Mesh.colors32;
		for (int i = 0; i < colors.Length; i++)
		{
			colors[i] = vertexColor;
		}
		m_Mesh.colors32 = colors;
	}
}
