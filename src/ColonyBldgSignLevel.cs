/*
 * Drives a building's level badge in the colony, which switches between a level sprite and a build
 * plate with a countdown. SetTarget and UpdateTile look up the tile's first schedule and pass
 * level 0 to SetLevel when one exists, which selects build mode, or the tile's current level when
 * none does. StartBuild enters build mode directly with a locally made schedule. Update counts
 * down to the schedule end and fires the completion callback once, and LateUpdate enables only the
 * current mode's widgets.
 */
using UnityEngine;
using System;

/// <summary>
/// 拠点施設ボタン.
/// </summary>
public class ColonyBldgSignLevel : ColonyBldgSign
{
	private GameObject m_EffectObject;

	/// <summary>
	/// Depth offsets inside a tile's band of ten: the countdown text (8) sits above its plate (7),
	/// and both sit above the level plate (5).
	/// </summary>
	private const int DEPTH_BUILD_TIME_TEXT = 8;
	private const int DEPTH_BUILD_TIME_PLATE = 7;
	private const int DEPTH_LEVEL_PLATE = 5;

	//Inspectorアサイン用
	[SerializeField]
	private UISprite m_Sprite;
	[SerializeField]
	private GameObject m_BuildupObject;	//平常時は非アクティブ
	[SerializeField]
	private UISprite m_SpriteBuildup;	//平常時は非アクティブ
	[SerializeField]
	private UILabel m_LabelTime;	//平常時は非アクティブ

	private SSvTownTileInfo m_Tile;
	private SSvTownTileScheduleData m_Schedule;
	/// <summary>
	/// True while the badge is in build mode; it decides which widgets Show, Hide, LateUpdate and
	/// UpdateDepth touch.
	/// </summary>
	private bool m_Buildup;
	private long m_Time;
	/// <summary>
	/// Set by ShowHarvestOnly; while true, SetActivity does nothing and SetLevel leaves the level
	/// sprite inactive.
	/// </summary>
	private bool m_Harvesting;

	private Action m_CompleteDelegate;	//自身のBuildup表示完了時のコールバック

	//=========================================================================
	//プロパティ
	//=========================================================================
	//拠点コネクタ
	private ColonyConnector Connector
	{
		get { return ColonyBase.Instance.Connector; }
	}

	//=========================================================================
	//Unityイベント
	//=========================================================================
	//毎更新処理
	private void Update()
	{
		if(m_Buildup)
		{
			// Remaining time: an end of 1000 and a current time of 940 give 60, in the units of
			// StaticManager.CurrentTime.
			m_Time = m_Schedule.sche_end_tm - StaticManager.CurrentTime;
			m_LabelTime.text = TimeUtil.Time2String(m_Time, TimeUtil.TIME_TYPE.HHMMSS);

			if(m_Time <= 0)
			{
				if(m_CompleteDelegate != null)
				{
					m_CompleteDelegate();
				}
				// Clearing the flag makes the callback fire only once, and from then on LateUpdate
				// manages the level sprite instead.
				m_Buildup = false;
			}
		}
	}

	//後処理
	protected override void LateUpdate()
	{
		base.LateUpdate();

		if(m_Buildup)
		{
			if(m_Visible)
			{
				m_SpriteBuildup.enabled = true;
				m_LabelTime.enabled = true;
			}
			else
			{
				m_SpriteBuildup.enabled = false;
				m_LabelTime.enabled = false;
			}
		}
		else
		{
			if(m_Visible)
			{
				m_Sprite.enabled = true;
			}
			else
			{
				m_Sprite.enabled = false;
			}
		}
	}
	
	//削除時
	protected override void OnDestroy()
	{
		m_Sprite = null;
		m_CompleteDelegate = null;

		base.OnDestroy();
	}

	//=========================================================================
	//イベント
	//=========================================================================
	//セット
	public void SetTarget(Transform target, Camera object_camera, Camera ui_camera, Vector3 offset, SSvTownTileBaseData bldg, SSvTownTileInfo tile)
	{
		Set(target, object_camera, ui_camera, offset, bldg, Vector2.zero);

		// In the repair tutorial both the level sprite and the build plate are hidden, and no
		// schedule is looked up.
		if (TutorialManager.IsColonyBuildRepair)
		{
			m_Sprite.gameObject.SetActive(false);
			m_BuildupObject.SetActive(false);
			m_Buildup = false;
		}
		else
		{
			//スケジュール情報取得
			if (tile.uniq_id != 0)
			{
				m_Schedule = ColonyBase.Instance.Connector.GetScheduleFirst(tile.uniq_id);
			}
			else
			{
				m_Schedule = ColonyBase.Instance.Connector.GetScheduleObstacleFirst(tile.init_id);
			}

			if (m_Schedule != null)
			{
				SetLevel(0);
			}
			else
			{
				SetLevel(tile.cur_level);
			}
		}

		// Runs after SetLevel so that m_Buildup already names the mode whose widgets get the new
		// depth.
		UpdateDepth(tile.y);//Y座標によって順序変わるのでその更新処理

		//自身の状態を覚えておく
		m_Tile = tile;
	}

	//タイル情報を元に状態を更新する
	//スケジューラで制御されているので、そうでなければここで制御する
	public void UpdateTile(SSvTownTileInfo tile)
	{
		//スケジュール情報取得
		if (tile.uniq_id != 0)
		{
			m_Schedule = ColonyBase.Instance.Connector.GetScheduleFirst(tile.uniq_id);
		}
		else
		{
			m_Schedule = ColonyBase.Instance.Connector.GetScheduleObstacleFirst(tile.init_id);
		}

		//建設中なら建設中の見た目
		if (m_Schedule != null)
		{
			SetLevel(0);
		}
		else
		{
			SetLevel(tile.cur_level);
			//建設中じゃない状態で前回のタイル情報がある場合、前回との差異によりレベルアップの再生も入れる
			if (m_Tile != null && m_Tile.cur_level != tile.cur_level)
			{
				// m_Tile still holds the previous tile here, so this check must run before it is
				// overwritten below; going from level 2 to 3 plays the effect, and an unchanged
				// level does not.
				Levelup();
			}
		}

		UpdateDepth(tile.y);//Y座標によって順序変わるのでその更新処理

		//自身の状態を覚えておく
		m_Tile = tile;
	}

	//表示
	public void Show()
	{
		if(m_Buildup)
		{
			m_BuildupObject.SetActive(true);
		}
		else
		{
			if (m_Bldg.type != 22700)//Tレックスの捕獲エリアビルドアップ画像だけ拠点ビルダーで配置しているため、酷い話ですが特定のビルドアップを非表示にはせず、
			{//ここで表示を無効にします。
				m_Sprite.gameObject.SetActive(true);
			}
		}
	}

	//非表示
	public void Hide()
	{
		if(m_Buildup)
		{
			m_BuildupObject.SetActive(false);
		}
		else
		{
			m_Sprite.gameObject.SetActive(false);
		}
	}

	//ハーベスト対象であればこのメソッドで表示(位置合わせへの誘導)
	public void ShowHarvestOnly()
	{
		// Hide runs before the flag is set, so it hides whichever widgets belong to the current
		// mode.
		Hide();
		m_Harvesting = true;
	}

	//ハーベスト終了
	public void EndHarvest()
	{
		m_Harvesting = false;
	}

	//ビルド開始
	public void StartBuild(int time, Action dlgt)
	{
		m_Buildup = true;
		m_BuildupObject.SetActive(true);
		m_Sprite.gameObject.SetActive(false);

		//念の為モックスケジュールを作っておく
		m_Schedule = new SSvTownTileScheduleData();
		// Update reads only sche_end_tm, so this schedule alone drives the countdown, and dlgt
		// runs when it reaches zero.
		m_Schedule.sche_begin_tm = StaticManager.CurrentTime;
		m_Schedule.sche_end_tm = StaticManager.CurrentTime + time;
		m_CompleteDelegate = dlgt;
	}

	//=========================================================================
	//その他
	//=========================================================================
	//順番更新
	private void UpdateDepth(int tile_y)
	{
		if (m_Buildup)
		{
			// Each tile row gets a band of ten depths, and higher rows get lower depths: tile_y 3
			// gives -100 - 30 + 7 = -123 for the plate, -122 for the text and -125 for the level
			// plate.
			m_SpriteBuildup.depth = -100 + (-tile_y * 10) + DEPTH_BUILD_TIME_PLATE;
			m_LabelTime.depth = -100 + (-tile_y * 10) + DEPTH_BUILD_TIME_TEXT;
		}
		else
		{
			m_Sprite.depth = -100 + (-tile_y * 10) + DEPTH_LEVEL_PLATE;
		}
	}

	//建物のレベルごとの見た目を更新
	private void SetLevel(int level)
	{
		if(level == 0)
		{//ビルド
			m_Sprite.gameObject.SetActive(false);
			m_BuildupObject.SetActive(true);
			m_Buildup = true;
		}
		else
		{
			if (m_Bldg.type == 22700)//Tレックスの捕獲エリアビルドアップ画像だけ拠点ビルダーで配置しているため、酷い話ですが特定のビルドアップを非表示にはせず、
			{//ここで表示を無効にします。
				m_Sprite.gameObject.SetActive(false);
				m_BuildupObject.SetActive(false);
			}
			else
			{
				m_BuildupObject.SetActive(false);
				if (!m_Harvesting)
				{
					m_Sprite.gameObject.SetActive(true);
				}
				m_Sprite.spriteName = "spr_building_lv_" + level;
			}
			m_Buildup = false;
		}
		//設定が変わったときアクティブを設定しなおす
		SetActivity();
	}

	// 表示非表示の設定
	private void SetActivity()
	{
		//表示のみの時は関係なし
		if (m_Harvesting)
		{
			return;
		}

		// With the colony balloons on, the current mode's widgets are shown; otherwise they are
		// hidden.
		if (!ColonyBase.Instance.IsBalloon)
		{
			Hide();
		}
		else
		{
			Show();
		}
	}

	/**
	 * Performs effect for the building being leveled up.
	 */
	private void Levelup()
	{
		GameObject go_effect = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_bldg_levelup.prefab", transform);
		foreach(var p  in go_effect.GetComponentsInChildren<ParticleSystem>())
		{
			// Multiplies each particle system's start size by the badge's x scale, so a scale of
			// 0.5 halves the effect.
			p.startSize *= transform.localScale.x;
		}
	}
}
