/*
 * Background layer made of a PolyNumX by PolyNumY grid of equal quads, each scaleX by scaleY,
 * centered on the origin and all showing one sprite chosen by Type. PolyNumX, PolyNumY and the
 * scale must be set before Start, because the base class builds the mesh from them. Every frame,
 * Update shrinks the layer by the inverse of the manager's display scale. It moves the layer
 * opposite to the pivot times ScrollScale, and repositions only when the pivot moved or a refresh
 * is requested.
 */
using UnityEngine;

/////////////////////////////////////////////////////////////////////////////////////////

public class FieldmapMeshBG : FieldmapMeshBase
{
	public const float BG_SIZE_X_FULL = 512f;
	public const float BG_SIZE_Y_FULL = 512f;

	public enum TYPE
	{
		BG,
		MID_BG
	}
	
	/////////////////////////////////////////////////////////////////////////////////////
	
	public FieldmapManager m_Manager;
	
	protected int m_PolyNumX ;
	protected int m_PolyNumY ;
	protected int m_TotalSquares;
	/// <summary>
	/// Only x and y of the pivot count as a change. Its z is stored but does not mark the position
	/// dirty.
	/// </summary>
	protected Vector3 m_PivotPosition = new Vector3(0,0,0);
	protected Vector3 m_MeshCenter;
	protected float m_posZ ;
	/// <summary>
	/// These dirty flags let Update rescale and reposition only after a real change.
	/// </summary>
	private float m_DispScale = 0;
	private bool m_DispScaleUpdated = false;
	protected bool m_PivotUpdated = false;
	protected bool m_RefreshRequest = false;

	/////////////////////////////////////////////////////////////////////////////////////
	// get/set.
	
	public TYPE Type { get; set; }
	
	public int PolyNumX
	{
		set { m_PolyNumX = value; }
	}

	public int PolyNumY
	{
		set { m_PolyNumY = value; }
	}

	public float ScrollScale { get; set; }

	public Vector3 pivotPosition
	{
		get { return m_PivotPosition; }
		set
		{
			if(m_PivotPosition.x != value.x || m_PivotPosition.y != value.y)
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

	public float dispScale
	{
		get { return m_DispScale;}
		set
		{
			if(m_DispScale != value)
			{
				m_DispScaleUpdated = true;
			}
			m_DispScale = value;
		}
	}
	
	/////////////////////////////////////////////////////////////////////////////////////
	
	protected override void Start()
	{
		base.Start();
		CalcMeshCenter();
		UpdatePosition(true);
		UpdateMeshUV();
	}
	
	protected override void Update()
	{
		base.Update();
		
		// 拡大率.
		dispScale = m_Manager.dispScale;
		if(m_DispScaleUpdated)
		{
			// The layer scales by the inverse, so a display scale of 2 gives a local scale of 0.5.
			// Because the position depends on localScale, a refresh is requested afterward.
			Vector3 scale = transform.localScale;
			scale.x = 1.0f / dispScale;
			scale.y = 1.0f / dispScale;
			transform.localScale = scale;
			m_DispScaleUpdated = false;
			refreshRequest = true;
		}

		// 平行移動.
		UpdatePosition(refreshRequest);
	}
	
	void OnDestroy()
	{
	}
	
	protected override UIAtlas GetAtlas()
	{
		GameObject objAtlas = null;
		switch(Type)
		{
		// Any Type not listed falls back to the BG atlas.
		default:
		case TYPE.BG:
			objAtlas = m_Manager.m_Resources.GetGameObject_Atlas(FieldmapResources.ATLAS_TYPE.BG);
			break;
		case TYPE.MID_BG:
			objAtlas = m_Manager.m_Resources.GetGameObject_Atlas(FieldmapResources.ATLAS_TYPE.MID_BG);
			break;
		}
		return objAtlas.GetComponent<UIAtlas>();
	}

	public string GetSpriteNameString()
	{
		switch (Type)
		{
		case TYPE.BG		: return m_Manager.m_Resources.SpriteName_BG();
		case TYPE.MID_BG	: return m_Manager.m_Resources.SpriteName_MidBG();
		}
		// An empty name matches no sprite, so UpdateMeshUV collapses every quad.
		return string.Empty;
	}
	
	public override void SetScaleDefault()
	{
		scaleX = BG_SIZE_X_FULL;
		scaleY = BG_SIZE_Y_FULL;
	}
	
	/////////////////////////////////////////////////////////////////////////////////////
	/// 画像タイル関連.
	
	protected override void CreateMeshContents(out Vector3[] vertices, out Vector3[] normals, out Vector2[] uvs, out int[] triangles, out Color32[] colors)
	{
		// 板ポリ生成.
		m_TotalSquares = m_PolyNumX * m_PolyNumY;
		
		vertices = new Vector3[4 * m_TotalSquares];
		int iVertex = 0;
		for(int j = 0; j < m_PolyNumY; j++)
		{
			for(int i = 0; i < m_PolyNumX; i++)
			{
				// With PolyNumX 2 and scaleX 512, column 0 spans x from -512 to 0 and column 1
				// spans 0 to 512. The corners run top-right, bottom-right, bottom-left, top-left.
				vertices[iVertex++] = new Vector3((-0.5f* m_PolyNumX + i+1) * scaleX, (-0.5f*m_PolyNumY + j+1)  * scaleY, 0); // 左上からタテ→ヨコの順に格納.
				vertices[iVertex++] = new Vector3((-0.5f* m_PolyNumX + i+1) * scaleX, (-0.5f*m_PolyNumY + j)    * scaleY, 0);
				vertices[iVertex++] = new Vector3((-0.5f* m_PolyNumX + i)   * scaleX, (-0.5f*m_PolyNumY + j)    * scaleY, 0);
				vertices[iVertex++] = new Vector3((-0.5f* m_PolyNumX + i)   * scaleX, (-0.5f*m_PolyNumY + j+1)  * scaleY, 0);
			}
		}
		
		normals = null;
		
		uvs = new Vector2[4 * m_TotalSquares];
		iVertex = 0;
		for(int i=0 ; i < m_TotalSquares ; ++i)
		{
			uvs[iVertex++] = new Vector2(1.0f, 1.0f) ;
			uvs[iVertex++] = new Vector2(1.0f, 0.0f) ;
			uvs[iVertex++] = new Vector2(0.0f, 0.0f) ;
			uvs[iVertex++] = new Vector2(0.0f, 1.0f) ;
		}

		triangles = new int[6 * m_TotalSquares];
		iVertex = 0 ;
		for(int i=0;i<m_TotalSquares;++i)
		{
			triangles[iVertex++] = 0+4*i ;
			triangles[iVertex++] = 1+4*i ;
			triangles[iVertex++] = 2+4*i ;

			triangles[iVertex++] = 0+4*i ;
			triangles[iVertex++] = 2+4*i ;
			triangles[iVertex++] = 3+4*i ;
		}
		
		// colors
		colors = new Color32[4 * m_TotalSquares];
		for(iVertex = 0; iVertex < colors.Length; iVertex++)
		{
			colors[iVertex]= Color.white;;
		}
	}
	
	/////////////////////////////////////////////////////////////////////////////////////
	
	private void CalcMeshCenter()
	{
		// This needs the mesh that base.Start built and whose bounds it recalculated. The z is
		// kept so that scrolling changes only x and y.
		m_MeshCenter = m_Mesh.bounds.center;
		m_posZ = transform.position.z;
	}
	
	private void UpdatePosition(bool force)
	{
		if(force || m_PivotUpdated)
		{
			// With pivot x 10, ScrollScale 0.5 and local scale 0.5, the x position is -center.x -
			// 2.5.
			Vector3 pivot = m_PivotPosition * ScrollScale;
			Vector3 scale = transform.localScale;
			transform.position = new Vector3(-m_MeshCenter.x - pivot.x * scale.x , -m_MeshCenter.y - pivot.y * scale.y, m_posZ);
			m_PivotUpdated = false;
		}
	}
	
	private void UpdateMeshUV()
	{
		Vector3[] vertices = m_Mesh.vertices;
		Vector2[] uv       = m_Mesh.uv;

		string spriteName = GetSpriteNameString();
		
		if( m_SpriteDict.ContainsKey( spriteName ))
		{
			UIAtlas.Sprite sprite = m_SpriteDict[  spriteName ];
			Rect outer = sprite.outer;
			
			int nVertex = 0;
			for(int m = 0; m < m_TotalSquares; m++ )
			{
				// Unlike the arrow effect, the top corners take yMax, so the sprite is not flipped
				// vertically.
				uv[nVertex].x = outer.xMax; uv[nVertex].y = outer.yMax; nVertex++; // 左上は、(0,0)から(1,1)の最大.
				uv[nVertex].x = outer.xMax; uv[nVertex].y = outer.yMin; nVertex++;
				uv[nVertex].x = outer.xMin; uv[nVertex].y = outer.yMin; nVertex++;
				uv[nVertex].x = outer.xMin; uv[nVertex].y = outer.yMax; nVertex++;
			}
		}
		else
		{
			// When the sprite is missing, each quad's corners collapse in x and y onto its first
			// vertex, hiding the whole layer.
			int nVertex = 0;
			for(int m = 0; m < m_TotalSquares; m++ )
			{
				Vector3 v3 = vertices[nVertex];
				nVertex++;
				vertices[nVertex].x = v3.x; vertices[nVertex].y = v3.y; nVertex++; 
				vertices[nVertex].x = v3.x; vertices[nVertex].y = v3.y; nVertex++; 
				vertices[nVertex].x = v3.x; vertices[nVertex].y = v3.y; nVertex++; 
			}
		}
		
		m_Mesh.vertices = vertices;
		m_Mesh.uv = uv;
	}
	
}
