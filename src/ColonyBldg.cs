/*
 * Represents one colony tile's building in the scene: the model, its level plate, its production
 * balloon and its construction effects. UpdateTile is the entry point. It fetches the tile's
 * building data and first schedule, then, by Type, usually calls Create, which stores the data,
 * computes stage times in SetStep and spawns the model and signs in Build. While the schedule
 * window is open, Update moves m_Step forward as stage times pass and rebuilds the model, so a
 * building under construction changes in stages. Remove plays the removal animation and effect,
 * drops the signs and stops Update; the GameObject destroys itself when the effect reports done.
 */
using UnityEngine;

using System.Collections.Generic;

public class ColonyBldg : MonoBehaviour 
{
	/// <summary>
	/// Seconds added to the local current time before it is compared with schedule times, so a time
	/// one second away already counts as reached.
	/// </summary>
	private const int SERVER_TIME_DELTA = 1;

	public enum Type
	{
		None = 0,			// 無し.
		Build,				// 建築.
		Lvup,				// レベルアップ.
		Ex,					// エグゼクト.
		Remove,				// 撤去.
		Cancel,				// キャンセル.
		Reload,				// リロード.
		TutorialBuild,		//チュートリアル　建設中に変更
		TutorialBuildComplete,	//チュートリアル　完了に変更

		// 資源施設の種別 (SSvTownTileBaseData.type)
		Coin = 10000,		// 資金
		Oil = 10100,		// 燃料
		Iron = 10200,		// 鉄
	}

	#region 変数
	private SSvTownTileBaseData			m_Bldg;						// 建物データ.
	private SSvTownTileInfo				m_Tile;						// タイル情報.
	private SSvTownTileScheduleData		m_Schedule;					// スケジュール.
	/// <summary>
	/// Start time of each construction stage, one entry per unit of size_h; null when the schedule
	/// is not a build.
	/// </summary>
	private long[]						m_StepTime	= null;			// ステップ.
	/// <summary>
	/// Index of the latest stage already reached; Build passes it to CreateBldg to choose the model
	/// for that stage.
	/// </summary>
	private int							m_Step		= 0;			// ステップ.
	private GameObject					m_BldgObject = null;		// 建物オブジェクト.
	private GameObject					m_BuildObject = null;		// 建築オブジェクト.
	private ColonyBldgSignLevel			m_Level = null;				// レベル表示.
	private ColonyBldgSignBalloon		m_Balloon = null;			// 生産リス表示.

	/// <summary>
	/// Set once Remove starts and never cleared, so Update does nothing from then on.
	/// </summary>
	private bool						m_Remove = false;			// 削除中.
	#endregion

	#region プロパティ
	private ColonyConnector Connector
	{
		get	{ return SingletonBase<ColonyBase>.Instance.Connector; }
	}

	private ColonyController Controller
	{
		get	{ return SingletonBase<ColonyController>.Instance; }
	}

	/// <summary>
	/// 建物オブジェクト.
	/// </summary>
	public GameObject BldgObject { get { return m_BldgObject; } }

	/// <summary>
	/// 回収完了か.
	/// </summary>
	public bool IsCollect
	{
		get
		{
			if( m_Balloon == null )
			{
				return false;
			}

			return m_Balloon.IsCollect;
		}
	}

	/// <summary>
	/// リソース余分か.
	/// </summary>
	public bool IsSleep
	{
		get
		{
			if( m_Balloon == null )
			{
				return false;
			}

			return m_Balloon.IsSleep;
		}
	}
	
	/// <summary>
	/// リソース回収済み　鉱山のみ
	/// </summary>
	public bool IsResourceCollect
	{
		get
		{
			if( m_Balloon == null )
			{
				return false;
			}
			
			return m_Balloon.IsResourceCollect;
		}
	}

	/// <summary>
	/// 建物データ.
	/// </summary>
	public SSvTownTileBaseData Bldg { get { return m_Bldg; } }

	/// <summary>
	/// タイルデータ.
	/// </summary>
	public SSvTownTileInfo Tile { get { return m_Tile; } }
	#endregion

	#region イベント関数
	// Update.
	void Update()
	{
		// Stages advance only while not removing, with a tile and schedule present and the current
		// time inside the schedule's begin and end times.
		if( m_Remove == true )
		{
			return;
		}

		if( m_Tile == null )
		{
			return;
		}

		if( m_Schedule == null )
		{
			return;
		}

		if( StaticManager.CurrentTime < m_Schedule.sche_begin_tm )
		{
			return;
		}

		if( StaticManager.CurrentTime > m_Schedule.sche_end_tm )
		{
			return;
		}

		if( m_StepTime != null &&
			m_Step < m_StepTime.Length )
		{
			// Picks the last stage whose start time has passed. Example: stage times 100, 150 and
			// 200 at time 170 give next_step 1.
			int next_step = 0;
			for( int i = 0; i < m_StepTime.Length; ++i )
			{
				if( StaticManager.CurrentTime >= m_StepTime[i] )
				{
					next_step = i;
				}
			}

			// Moves only forward, and the model is rebuilt only when the stage changes rather than
			// every frame.
			if( m_Step < next_step )
			{
				m_Step = next_step;
				Build();
			}
		}
	}

	// デストロイ.
	void OnDestroy()
	{
		m_StepTime = null;
		m_BldgObject = null;
	}
	#endregion
	
	#region メソッド
	/// <summary>
	/// 削除.
	/// </summary>
	public void Remove()
	{
		Remove( false );
	}

	/// <summary>
	/// 削除.
	/// </summary>
	public void Remove( bool sell )
	{
		// Adds an Animation component when the model has none, so the removal clip can always be
		// played; m_BldgObject must already exist.
		Animation anim = m_BldgObject.GetComponent< Animation >();
		if( anim == null )
		{
			anim = m_BldgObject.AddComponent< Animation >();
		}

		// ClampForever holds the clip's last frame until the object is destroyed.
		anim.wrapMode = WrapMode.ClampForever;
		anim.cullingType = AnimationCullingType.BasedOnClipBounds;
		anim.AddClip( ResourceLoader.Load("Assets/Resources/Animations/Colony/Bldg/ef_remove_object.anim") as AnimationClip, "ef_remove_object" );
		anim.Play( "ef_remove_object" );

		// sell selects the sale effect instead of the removal effect. Either prefab is chosen by
		// footprint, so a 2 by 3 building loads "ef_sale_2x3.prefab".
		string effect_name;
		if( sell == true )
		{
			effect_name = "ef_sale_";
		}
		else
		{
			effect_name = "ef_remove_object_";
		}

		ActiveParticleAnimation effObject = SystemFunction.Instantiate( ColonyDef.GetPath(ColonyDef.Path.Efct) + effect_name + m_Bldg.size_w + "x" + m_Bldg.size_h + ".prefab", m_BldgObject.transform ).GetComponent<ActiveParticleAnimation>();
		// The building GameObject is destroyed only when this effect finishes, through
		// FinishedRemoveBldgAnimation.
		effObject.DoneDelegate = this.FinishedRemoveBldgAnimation;
        
		// The level plate and balloon are UI objects made through UIManager, so they are removed
		// explicitly here.
		RemoveLevel();
		RemoveBalloon();

		m_Remove = true;
	}

	/// <summary>
	/// タイル変更.
	/// </summary>
	/// <param name='tile'>タイル.</param>
	/// <param name='type'>種類.</param>
	public void UpdateTile( SSvTownTileInfo tile, Type type )
	{
		// Tiles with a uniq_id of 0 are treated as obstacles and get their schedule by init_id.
		SSvTownTileBaseData bldg = DataContext.GetColonyBldgData( tile.cur_tile_id );
		SSvTownTileScheduleData sche;
		if( tile.uniq_id != 0 )
		{
			sche = Connector.GetScheduleFirst( tile.uniq_id );
		}
		else
		{
			sche = Connector.GetScheduleObstacleFirst( tile.init_id );
		}

		// Lvup, Ex, Remove and Cancel change nothing in the switch but still run the
		// construction-effect and sign updates that follow it.
		switch( type )
		{
		case Type.Build:			// 建築.
			Create( bldg, tile, sche );
			break;
		case Type.Lvup:				// レベルアップ.
			break;
		case Type.Ex:				// エグゼクト.
			break;
		case Type.Remove:			// 撤去.
			break;
		case Type.Cancel:			// キャンセル.
			break;
		case Type.Reload:			// リロード.
			// On Reload the expansion effect plays when the old schedule was a build and the new
			// one is not, or when the tile id or level changed. These comparisons read m_Tile and
			// m_Schedule, so Create must have run earlier.
			if( sche != null )
			{
				if( ( ColonyDef.IsTileBuild( m_Schedule ) == true && ColonyDef.IsTileBuild( sche ) == false ) ||
					( m_Tile.cur_tile_id != tile.cur_tile_id || m_Tile.cur_level != tile.cur_level ) )
				{
					NextBuild();
				}
			}

			// The model is recreated only when construction ended or the tile id changed; a level
			// change alone keeps the current model.
			if( ColonyDef.IsTileBuild( m_Schedule ) == true && ColonyDef.IsTileBuild( sche ) == false )
			{
				Create( bldg, tile, sche );
			}
			else
			{
				if( m_Tile.cur_tile_id != tile.cur_tile_id )
				{
					Create( bldg, tile, sche );
				}
			}

			// With no schedule left, the construction loop is removed and the expansion effect
			// plays through CompleteBuild.
			if( sche == null )
			{
				CompleteBuild();
			}
			break;
		case Type.TutorialBuild:	// 建設中に変更.
			// Builds the model directly, passing size_w - 1 where Build passes the stage index,
			// and starts the construction loop without storing a schedule.
			m_Bldg = bldg;
			m_BldgObject = ColonyDef.CreateBldg( bldg, transform, true, (int)bldg.size_w - 1 );		
			CreateLevel( bldg, tile );
			StartBuild();
			break;
		case Type.TutorialBuildComplete:	// 建築完了に変更.
			Create( bldg, tile, sche );
			CompleteBuild();
			break;
		}

		// The construction loop is kept only while now plus SERVER_TIME_DELTA is at or after the
		// schedule start and before its end; otherwise it is destroyed.
		long now = StaticManager.CurrentTime + SERVER_TIME_DELTA;
		if( sche != null && now >= sche.sche_begin_tm && now < sche.sche_end_tm )
		{
			StartBuild();
		}
		else
		{
			ClearBuild();
		}

		if( m_Level != null )
		{
			m_Level.UpdateTile( tile );
		}

		if( m_Balloon != null )
		{
			m_Balloon.UpdateTile( tile );
		}

		// m_Tile is replaced last, so the Reload comparisons above still see the previous tile.
		m_Tile = tile;
	}
	
	/// <summary>
	/// レベル表示.
	/// </summary>
	public void ShowLevel()
	{
		if( m_Level == null )
		{
			return;
		}

		m_Level.Show();
	}

	/// <summary>
	/// レベル非表示.
	/// </summary>
	public void HideLevel()
	{
		if( m_Level == null )
		{
			return;
		}

		m_Level.Hide();
	}

	/// <summary>
	/// 生産バルーン表示.
	/// </summary>
	public void ShowProduct()
	{
		if( m_Balloon == null )
		{
			return;
		}

		m_Balloon.Show();
	}

	/// <summary>
	/// 生産バルーン非表示.
	/// </summary>
	public void HideProduct()
	{
		if( m_Balloon == null )
		{
			return;
		}

		m_Balloon.Hide();
	}

	/// <summary>
	/// 回収のみバルーン.
	/// </summary>
	public void ShowHarvestOnly()
	{
		if( m_Balloon != null )
		{
			m_Balloon.ShowHarvestOnly();
		}

		if( m_Level != null )
		{
			m_Level.ShowHarvestOnly();
		}
	}

	/// <summary>
	/// 回収のみバルーン終了.
	/// </summary>
	public void EndHarvest()
	{
		if( m_Balloon != null )
		{
			m_Balloon.EndHarvest();
		}

		if( m_Level != null )
		{
			m_Level.EndHarvest();
		}
	}

	/// <summary>
	/// 回収リクエスト.
	/// </summary>
	/// <returns>回収可能状態</returns>
	public int RequestHarvest()
	{
		if( m_Balloon == null )
		{
			return 0;
		}

		return m_Balloon.RequestHarvest();
	}

	/// <summary>
	/// レベル表示建築開始.
	/// </summary>
	/// <param name='time'>時間.</param>
	/// <param name='dlgt'>デリゲート.</param>
	public void StartBuild( int time, System.Action dlgt )
	{
		if( m_Level == null )
		{
			return;
		}

		m_Level.StartBuild( time, dlgt );
	}

	/// <summary>
	/// レベル表示生産開始.
	/// </summary>
	public void StartProduct()
	{
		if( m_Balloon == null )
		{
			return;
		}

		m_Balloon.StartProduct();
	}

	/// <summary>
	/// レベル表示回収有効.
	/// </summary>
	public void EnableCollect()
	{
		if( m_Balloon == null )
		{
			return;
		}

		m_Balloon.EnableCollect();
	}
	#endregion

	#region privateメソッド
	/// <summary>
	/// 作成.
	/// </summary>
	/// <param name='bldg'>建物データ.</param>
	/// <param name='tile'>タイルデータ.</param>
	/// <param name='sche'>スケジュール.</param>
	private void Create( SSvTownTileBaseData bldg, SSvTownTileInfo tile, SSvTownTileScheduleData sche )
	{
		m_Bldg = bldg;
		m_Tile = tile;
		m_Schedule = sche;

		// Names the GameObject after the building id padded to four digits, so id 27 becomes
		// "0027".
		this.gameObject.name = string.Format( "{0:D4}", m_Bldg.id );

		// SetStep must run before Build, because Build reads m_Step.
		SetStep( m_Tile, m_Schedule );
		Build();
	}

	/// <summary>
	/// 建物建築.
	/// </summary>
	private void Build()
	{
		// The old model is destroyed first, so repeated calls replace it instead of stacking
		// copies.
		ClearBldg();

		// A building under construction gets the model for the current stage and no balloon.
		// Otherwise it gets the finished model and a balloon.
		if( ColonyDef.IsTileBuild( m_Schedule ) == true )
		{
			m_BldgObject = ColonyDef.CreateBldg( m_Bldg, transform, true, m_Step );
		}
		else
		{
			m_BldgObject = ColonyDef.CreateBldg( m_Bldg, transform );

			//施設タイプが　修理ドックだったら
			if(m_Bldg.type == 10600)
			{
				m_BldgObject.AddComponent<ColonyBldgControllerAtRepair>();
			}
			CreateBalloon( m_Bldg, m_Tile );	//ここで　生産バルーンが作られているっぽい
		}

		CreateLevel( m_Bldg, m_Tile );

		// The model is named by uniq_id, or "obs_" plus init_id for obstacles, matching the names
		// given to the level plate and balloon.
		if( m_Tile.uniq_id != 0 )
		{
			m_BldgObject.name = m_Tile.uniq_id.ToString();
		}
		else
		{
			m_BldgObject.name = "obs_" + m_Tile.init_id.ToString();
		}
	}

	/// <summary>
	/// ビルオブジェクトを削除.
	/// </summary>
	private void ClearBldg()
	{
		if( m_BldgObject != null )
		{
			Destroy( m_BldgObject );
			m_BldgObject = null;
		}
	}

	/// <summary>
	/// 建築アニメーション削除.
	/// </summary>
	private void ClearBuild()
	{
		if( m_BuildObject != null )
		{
			Destroy( m_BuildObject );
			m_BuildObject = null;
		}
	}

	/// <summary>
	/// 建設中.
	/// </summary>
	private void StartBuild()
	{
		if( m_BuildObject == null )
		{
			m_BuildObject = SystemFunction.Instantiate( ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_construction_loop_" + m_Bldg.size_w + "x" + m_Bldg.size_h + ".prefab", transform );
		}
	}

	/// <summary>
	/// 建設終了から建設中.
	/// </summary>
	private void NextBuild()
	{
		SystemFunction.Instantiate( ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_expansion_fix_" + m_Bldg.size_w + "x" + m_Bldg.size_h + ".prefab", transform );
		SeManager.PlaySE( SEEntry.Type.SE_444 );
	}

	/// <summary>
	/// 建築完了.
	/// </summary>
	private void CompleteBuild()
	{
		ClearBuild();
		NextBuild();
	}

	/// <summary>
	/// ステップ設定.
	/// </summary>
	/// <param name='tile'>タイルデータ.</param>
	/// <param name='sche'>スケジュール.</param>
	private void SetStep( SSvTownTileInfo tile, SSvTownTileScheduleData sche )
	{
		m_Step = 0;
		m_StepTime = null;
		if( ColonyDef.IsTileBuild( sche ) == true )
		{
			// One stage per unit of size_h. stepSec is need_sec divided by size_h using integer
			// division. Example: need_sec 600 and size_h 3 give stages at begin, begin+200 and
			// begin+400, and a current time of begin+250 sets m_Step to 1.
			m_StepTime = new long[(int)m_Bldg.size_h];
			long stepSec = m_Bldg.need_sec / m_Bldg.size_h;
			for( int i = 0; i < m_StepTime.Length; ++i )
			{
				m_StepTime[i] = sche.sche_begin_tm + ( stepSec * i );
				if( StaticManager.CurrentTime + SERVER_TIME_DELTA >= m_StepTime[i] )
				{
					m_Step = i;
				}
			}
		}
	}

	/// <summary>
	/// レベル表示作成.
	/// </summary>
	/// <param name='bldg'>建物データ.</param>
	/// <param name='tile'>タイルデータ.</param>
	private void CreateLevel( SSvTownTileBaseData bldg, SSvTownTileInfo tile )
	{
		// A level plate is made only if the model has a child named "lvpos". Its local position is
		// handed to the plate, which follows the model between the colony camera and the "ui_back"
		// camera.
		Transform lvpos = Utility.FindTransform(m_BldgObject.transform, "lvpos");
		if( lvpos != null )
		{
			RemoveLevel();

			UIManager.BeginGroup( "level_plate" );
			string name = tile.uniq_id != 0 ? tile.uniq_id.ToString() : "obs_" + tile.init_id;
			GameObject obj = UIManager.Instantiate( ColonyDef.GetPath(ColonyDef.Path.Sign) + "level_plate.prefab", "ui_back", UIAnchor.Side.Center, null, "level_" + name );
			if( obj != null )
			{
				m_Level = obj.GetComponent<ColonyBldgSignLevel>();
				if( m_Level != null )
				{
					m_Level.SetTarget( m_BldgObject.transform, Controller.ColonyCamera, UIManager.GetCamera( "ui_back" ), lvpos.localPosition, bldg, tile );
				}
			}

			// The marker is removed after its position is read, even if the plate prefab failed to
			// load.
			Destroy( lvpos.gameObject );

			UIManager.EndGroup();
		}
	}

	/// <summary>
	/// レベル表示を削除.
	/// </summary>
	private void RemoveLevel()
	{
		if( m_Level != null )
		{
			UIManager.RemoveUIObject( m_Level.gameObject );
			m_Level = null;
		}
	}

	/// <summary>
	/// 生産リスト表示作成.
	/// </summary>
	/// <param name='bldg'>建物データ.</param>
	/// <param name='tile'>タイルデータ.</param>
	private void CreateBalloon( SSvTownTileBaseData bldg, SSvTownTileInfo tile )
	{
		// Works like CreateLevel but uses the "blpos" marker. Here the marker is destroyed only
		// when the balloon prefab was created.
		Transform lvpos = Utility.FindTransform(m_BldgObject.transform, "blpos");
		if( lvpos != null )
		{
			RemoveBalloon();

			UIManager.BeginGroup( "balloon" );
			string name = tile.uniq_id != 0 ? tile.uniq_id.ToString() : "obs_" + tile.init_id;
			GameObject obj = UIManager.Instantiate( ColonyDef.GetPath(ColonyDef.Path.Sign) + "product_balloon.prefab", "ui_back", UIAnchor.Side.Center, null, "balloon_" + name );
			if( obj != null )
			{
				m_Balloon = obj.GetComponent< ColonyBldgSignBalloon >();
				if( m_Balloon != null )
				{
					m_Balloon.SetTarget( m_BldgObject.transform, Controller.ColonyCamera, UIManager.GetCamera( "ui_back" ), lvpos.localPosition, bldg, tile );
				}

				Destroy( lvpos.gameObject );
			}

			UIManager.EndGroup();
		}
	}

	/// <summary>
	/// 生産リスト表示を削除.
	/// </summary>
	private void RemoveBalloon()
	{
		if( m_Balloon != null )
		{
			UIManager.RemoveUIObject( m_Balloon.gameObject );
			m_Balloon = null;
		}
	}

	/// <summary>
	///建物削除アニメーション終了.
	/// </summary>
	/// <param name='anim'>対象アニメーション.</param>
	private void FinishedRemoveBldgAnimation( ActiveParticleAnimation anim )
	{
		// Destroys the whole building object, model included; OnDestroy then drops the cached
		// references.
		Destroy( this.gameObject );
	}
	#endregion
}
