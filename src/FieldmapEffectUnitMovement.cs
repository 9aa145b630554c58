/*
 * Draws one or more unit movements as animated strips of arrow quads that lead back from the first
 * movement's destination cell, and can also drive a separate target marker UI at that cell. The
 * base class's Start builds the mesh through CreateMeshContents, which also records how many
 * arrows each movement gets. This class's Start then positions the object and maps the sprite
 * frames onto those arrows, and Update steps the arrow animation on a fixed clock. The target UI
 * is filled in every frame from the same movement list, and it is destroyed together with this
 * effect.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using static FieldDef;

/////////////////////////////////////////////////////////////////////////////////////////

public class FieldmapEffectUnitMovement : FieldmapMeshBase, IFieldmapMarker
{
	public const float ARROW_SIZE_X = 18f;
	public const float ARROW_SIZE_Y = 22f;
	/// <summary>
	/// Each arrow starts ARROW_SPAN further back than the previous one, and the first starts
	/// ARROW_OFFSET back from the origin.
	/// </summary>
	public const float ARROW_SPAN = 30f;
	public const float ARROW_OFFSET = 16f;
	/// <summary>
	/// The animation advances one frame every third of a second, whatever the frame rate.
	/// </summary>
	public const float PATTERN_RATE = 1f/3f;

	/////////////////////////////////////////////////////////////////////////////////////

	public FieldmapManager m_Manager;
	public Action<GameObject> m_EffectEndCallback;
	public FieldmapEffectUnitTarget m_TargetInstance;

	/// <summary>
	/// Index 0 is the primary movement: the position, ArriveTime, Grid and the target UI's timer
	/// all come from it, so the list must be non-empty before Start.
	/// </summary>
	private List<FieldDef.UnitMovement> m_unitMovements;
	public List<FieldDef.UnitMovement> unitMovements
	{
		get { return m_unitMovements; }
		set { m_unitMovements = value; }
	}

	public long ArriveTime
	{
		get { return unitMovements[0].arriveTm; }
	}

	public Grid Grid
	{
		get { return unitMovements[0].gridTo; }
	}

	/// <summary>
	/// These are the arrow counts per movement and their sum, filled by CreateMeshContents and read
	/// by UpdateMeshUV to walk the quads in the same order.
	/// </summary>
	private int[] m_TotalSquares;
	private int m_AllTotalSquares;

	private int m_PatternIndex = 0;
	private float m_PatternFrame = 0f;
	
	/////////////////////////////////////////////////////////////////////////////////////
	
	protected override void Start()
	{
		base.Start();
		m_PatternIndex = 0;
		m_PatternFrame = 0f;
		UpdatePosition();
		UpdateMeshUV();
		
		// ターゲットUIを制御する場合.
		if(m_TargetInstance != null)
		{
			m_TargetInstance.transform.localScale = Vector3.one ;
			Vector3 posTarget = new Vector3( 0, 0, 0);
			// The target UI is placed at the first movement's destination cell, the same point
			// UpdatePosition gives this object.
			m_Manager.Grid2World(unitMovements[0].gridTo.col, unitMovements[0].gridTo.row, out posTarget.x, out posTarget.y);
			m_TargetInstance.transform.localPosition = posTarget;
			m_TargetInstance.Manager = m_Manager;

			// 複数の編成.
			if(1 < unitMovements.Count)
			{
				// With three movements of which one is enemy, the left mark shows 2 and the right
				// mark shows 1. A single movement hides both marks.
				int countEnemy = 0;
				unitMovements.ForEach(t => { if(t.userKind==TERRITORY_KIND.ENEMY) countEnemy++; } );
				int countN = unitMovements.Count - countEnemy;
				if(0 < countN)
				{
					m_TargetInstance.m_CountMarkL.SetActive(true);
				    m_TargetInstance.m_Text_CountL.text = countN.ToString();
				}
				else
				{
					m_TargetInstance.m_CountMarkL.SetActive(false);
				}

				if(0 < countEnemy)
				{
					m_TargetInstance.m_CountMarkR.SetActive(true);
				    m_TargetInstance.m_Text_CountR.text = countEnemy.ToString();
				}
				else
				{
					m_TargetInstance.m_CountMarkR.SetActive(false);
				}
			}
			else
			{
				m_TargetInstance.m_CountMarkL.SetActive(false);
				m_TargetInstance.m_CountMarkR.SetActive(false);
			}
		}
		
	}
	
	protected override void Update()
	{
		base.Update();
		// Pattern アニメーション.
		int prevPatternIndex = m_PatternIndex;
		m_PatternFrame += Time.deltaTime;
		// The loop consumes every whole step in a long frame. For example, with deltaTime 0.8 the
		// index advances twice and about 0.133 s carries over.
		while( PATTERN_RATE <= m_PatternFrame)
		{
			m_PatternFrame -= PATTERN_RATE;
			// アニメーション速度が変わっても、統一の速度にするため.
			m_PatternIndex = (m_PatternIndex + 1) % m_Manager.m_Resources.SpritePatternMax_UnitArrow();
		}
		// UVs are rewritten only when the frame index changed, not every Update.
		if(prevPatternIndex != m_PatternIndex)
		{
			UpdateMeshUV();
		}

		// ターゲットUIを制御する場合.
		if(m_TargetInstance != null)
		{
			var markerFirst = m_Manager.GetFirstMarkerInGrid( Grid );
			// All children of the target UI are shown only while the manager reports this object
			// as the first marker in the destination Grid, and they are hidden otherwise.
			for(var i = 0; i < m_TargetInstance.transform.childCount; ++i)
			{
				m_TargetInstance.transform.GetChild(i).gameObject.SetActive(markerFirst == (IFieldmapMarker)this);
			}

			// コマンド発信からの残り時間.
			m_TargetInstance.m_Text_TargetTime.text = TimeUtil.Time2String(  unitMovements[0].moveTimeRest  ,TimeUtil.TIME_TYPE.HHMMSS);

			// Find returns null when no movement of that kind exists; SetUnitMovement skips null
			// arguments.
			FieldDef.UnitMovement unitMovementEnemy   = unitMovements.Find(t => t.userKind == TERRITORY_KIND.ENEMY);
			FieldDef.UnitMovement unitMovementMyNation   = unitMovements.Find(t => t.userKind != TERRITORY_KIND.ENEMY);
			m_TargetInstance.SetUnitMovement(  unitMovements[0] , unitMovementEnemy ,unitMovementMyNation );
		}
	}
	
	void OnDestroy()
	{
		// The callback receives this effect's GameObject before the target UI is destroyed.
		if(m_EffectEndCallback != null)
		{
			m_EffectEndCallback(gameObject);
		}
		
		// ターゲットUIを制御する場合.
		if(m_TargetInstance != null)
		{
			GameObject.Destroy( m_TargetInstance.gameObject );
		}
	}
	
	protected override UIAtlas GetAtlas()
	{
		GameObject objAtlas = null;
		objAtlas = m_Manager.m_Resources.GetGameObject_Atlas(FieldmapResources.ATLAS_TYPE.ARROWS);
		return objAtlas.GetComponent<UIAtlas>();
	}

	public string GetSpriteNameString(int nationID, FieldDef.TERRITORY_KIND kind)
	{
		// The name includes m_PatternIndex, so it changes as the animation advances.
		return m_Manager.m_Resources.SpriteName_UnitArrow(nationID, kind, m_PatternIndex);
	}
	
	public override void SetScaleDefault()
	{
		scaleX = ARROW_SIZE_X;
		scaleY = ARROW_SIZE_Y;
	}
	
	/////////////////////////////////////////////////////////////////////////////////////
	/// 画像タイル関連.
	
	protected override void CreateMeshContents(out Vector3[] vertices, out Vector3[] normals, out Vector2[] uvs, out int[] triangles , out Color32[] colors)
	{
		// Arrow vertices are offsets from this object's origin, and UpdatePosition puts that
		// origin at the first movement's destination.
		int iVertex ;
		Vector3[] v3From = new Vector3[unitMovements.Count];
		Vector3[] v3To = new Vector3[unitMovements.Count];

		m_AllTotalSquares = 0;
		m_TotalSquares = new int[unitMovements.Count];
		for(int i = 0 ; i < unitMovements.Count ; i++ )
		{
			v3From[i] = new Vector3(0,0,0);
			v3To[i] = new Vector3(0,0,0);

			m_Manager.Grid2World(unitMovements[i].gridFrom.col, unitMovements[i].gridFrom.row, out v3From[i].x, out v3From[i].y);
			m_Manager.Grid2World(unitMovements[i].gridTo.col, unitMovements[i].gridTo.row, out v3To[i].x, out v3To[i].y);

			float length = Vector3.Distance(v3From[i], v3To[i]);
			
			// For a distance of 100, (100-16)/30 = 2.8 gives 2 arrows. For a distance of 30 or 0
			// the result is 0 or -1, and the clamp raises it to 1.
			m_TotalSquares[i] = Mathf.Clamp(Mathf.FloorToInt((length-ARROW_OFFSET)/ARROW_SPAN), 1, 10000);
			m_AllTotalSquares += m_TotalSquares[i];
		}
		
		vertices = new Vector3[4 * m_AllTotalSquares];
		iVertex = 0;

		for(int j = 0 ; j < unitMovements.Count ; j++ )
		{
			Vector3 v3Span = (v3To[j] - v3From[j]).normalized;
			// The direction rotated a quarter turn clockwise gives the arrow's width axis.
			Vector3 v3Vertical = new Vector3(v3Span.y,-v3Span.x,0);
			
			for(int i = 0 ; i < m_TotalSquares[j] ; i++ )
			{
				// Quad i covers from ARROW_OFFSET+i*ARROW_SPAN to scaleY further back along the
				// direction, and it is scaleX wide. With scaleY 22, quad 0 covers 16 to 38 back
				// and quad 1 covers 46 to 68 back.
				vertices[iVertex++] = v3Vertical * 0.5f * scaleX + v3Span * -(1*scaleY+ARROW_OFFSET+i*ARROW_SPAN);
				vertices[iVertex++] = v3Vertical * 0.5f * scaleX + v3Span * -(0*scaleY+ARROW_OFFSET+i*ARROW_SPAN);
				vertices[iVertex++] = v3Vertical * -0.5f * scaleX + v3Span * -(0*scaleY+ARROW_OFFSET+i*ARROW_SPAN);
				vertices[iVertex++] = v3Vertical * -0.5f * scaleX + v3Span * -(1*scaleY+ARROW_OFFSET+i*ARROW_SPAN);
			}
		}
		
		normals = null;
		
		uvs = new Vector2[4 * m_AllTotalSquares];
		iVertex = 0;
		for(int i=0;i<m_AllTotalSquares;++i)
		{
			uvs[iVertex++] = new Vector2(1.0f, 0.0f) ;
			uvs[iVertex++] = new Vector2(1.0f, 1.0f) ;
			uvs[iVertex++] = new Vector2(0.0f, 1.0f) ;
			uvs[iVertex++] = new Vector2(0.0f, 0.0f) ;
		}

		// Each quad becomes two triangles, (0,1,2) and (0,2,3), over its own four vertices.
		triangles = new int[6 * m_AllTotalSquares];
		iVertex = 0 ;
		for(int i=0;i<m_AllTotalSquares;++i)
		{
			triangles[iVertex++] = 0+4*i ;
			triangles[iVertex++] = 1+4*i ;
			triangles[iVertex++] = 2+4*i ;

			triangles[iVertex++] = 0+4*i ;
			triangles[iVertex++] = 2+4*i ;
			triangles[iVertex++] = 3+4*i ;
		}
		
		// colors.
		colors = new Color32[4 * m_AllTotalSquares];
		for(iVertex = 0; iVertex < colors.Length; iVertex++)
		{
			colors[iVertex]= Color.white;;
		}
		
	}
	
	/////////////////////////////////////////////////////////////////////////////////////
	
	private void UpdatePosition()
	{
		Vector3 v3From = new Vector3(0,0,0);
		Vector3 v3To = new Vector3(0,0,0);
		m_Manager.Grid2World(unitMovements[0].gridFrom.col, unitMovements[0].gridFrom.row, out v3From.x, out v3From.y);
		m_Manager.Grid2World(unitMovements[0].gridTo.col, unitMovements[0].gridTo.row, out v3To.x, out v3To.y);
		
		transform.localPosition = v3To;
	}
	
	private void UpdateMeshUV()
	{
		Vector3[] vertices = m_Mesh.vertices;
		Vector2[] uv = m_Mesh.uv;
		int nVertex = 0;
		for(int i = 0 ; i < unitMovements.Count ; i++ )
		{
			// A movement with no user uses nation ID 0 for its sprite.
			int nationID = unitMovements[i].user != null ? unitMovements[i].user.nationID : 0;
			string spriteName = GetSpriteNameString(nationID, unitMovements[i].userKind);
			
			// The UVs are set in the same quad order that CreateMeshContents used for the
			// vertices.
			if( m_SpriteDict.ContainsKey( spriteName ))
			{
				UIAtlas.Sprite sprite = m_SpriteDict[  spriteName ];
				Rect outer = sprite.outer;
				
				for(int m = 0; m < m_TotalSquares[i]; m++ )
				{
					uv[nVertex].x = outer.xMax; uv[nVertex].y = outer.yMin; nVertex++; // 左上は、(0,0)から(1,1)の最大.
					uv[nVertex].x = outer.xMax; uv[nVertex].y = outer.yMax; nVertex++;
					uv[nVertex].x = outer.xMin; uv[nVertex].y = outer.yMax; nVertex++;
					uv[nVertex].x = outer.xMin; uv[nVertex].y = outer.yMin; nVertex++;
				}
			}
			else
			{
				// When the sprite is missing, each quad's four vertices collapse in x and y onto
				// its first vertex, so that quad draws nothing.
				for(int j = 0; j < m_TotalSquares[i]; j++ )
				{
					Vector3 v3 = vertices[nVertex];
					nVertex++;
					vertices[nVertex].x = v3.x; vertices[nVertex].y = v3.y; nVertex++; 
					vertices[nVertex].x = v3.x; vertices[nVertex].y = v3.y; nVertex++; 
					vertices[nVertex].x = v3.x; vertices[nVertex].y = v3.y; nVertex++; 
				}
			}
		}
		
		m_Mesh.vertices = vertices;
		m_Mesh.uv = uv;
	}
	

}
