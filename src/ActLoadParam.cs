/*
 * Holds the load-time data for a session: per-player status and skill slots, treasure entries,
 * stage placement and enemy tables, and per-floor counters. The constructors allocate every array
 * at a fixed size and fill each element with a new object. Callers can therefore write into any
 * slot without null checks, as long as they stay within those sizes. ActLoadParam owns six
 * ActLoadParamPlayer and five ActPlacementData instances. ActResultParam separately records only
 * is_clear.
 */
using UnityEngine;

public class ActLoadParamPlayer
{
	public ACT_PL_JOB           job;
	public bool                 ghost;
	public int					lv;
	public ActParamData         param;
	public ActParamSlotData		slot_data;
	public int[]				skill_server_id;
	public ACT_PL_SKILL[]		skill_id;
	public ACT_SKILL_EFF_LV[]	skill_eff_lv;
	public int[]				skill_item_count;		// INT_MAXでマイナーアイテム
	public int					model_lv;				// モデルレベル(1-3)
	public int					buki_l_lv;				// 武器(左)レベル
	public int					buki_r_lv;				// 武器(右)レベル
	public ACT_BUKI_ENC         enchant;				// 選択されたエンチャント
	public string               user_name;
	public int					world_id;
	public int					user_id;

	//UL, UL_M用
	public int shutugeki = 0; //出撃中か
	public int[] skill_active;    //出撃中のアクティブスキル
	public int[] skill_effect;   //スキルの効果
	public int[] skill_lv;    //アビリティ表示用。スロットのスキルレベル
	public ACT_SKILL_NUM_TYPE[] skill_num_type;
	public ACT_SKILL_TYPE[] skill_type;
	public int[] skill_use_sp;    //スキルの使用SP
	public int[] skill_cool_down;   //スキルのクールダウン(使用回数)
	public int[] skill_range_1;   //スキルの効果範囲
	public int[] skill_range_2;   //スキルの効果範囲
	public int[] skill_attack_power;    //スキルの攻撃力
	public string[] skill_name;    //表示用

	public int revival;    //自動復活待ち時間
	public int hp_auto;  //HPのみの自動回復値
	public int hp_auto_type;    //実際の回復を行うのが始祖か自分か
	public int hp_rcv;    //回復ドリンク効果量

	//勢力パラメータ保持用
	public ACT_NATION_DEF act_nation;   //ステータス反映用


	/// <summary>
	/// Every per-skill array gets 7 entries, so a skill slot index must be 0 to 6, and one index
	/// addresses the same slot across all of these arrays. param and slot_data start as new
	/// objects. model_lv and both weapon levels start at 0 and stay there until a caller sets them.
	/// </summary>
	public ActLoadParamPlayer()
	{
		this.skill_active = new int[7];
		this.skill_server_id = new int[7];
		this.skill_id = new ACT_PL_SKILL[7];
		this.skill_eff_lv = new ACT_SKILL_EFF_LV[7];
		this.skill_item_count = new int[7];
		this.skill_effect = new int[7];
		this.skill_lv = new int[7];
		this.skill_num_type = new ACT_SKILL_NUM_TYPE[7];
		this.skill_type = new ACT_SKILL_TYPE[7];
		this.skill_use_sp = new int[7];
		this.skill_cool_down = new int[7];
		this.skill_range_1 = new int[7];
		this.skill_range_2 = new int[7];
		this.skill_attack_power = new int[7];
		this.skill_name = new string[7];

		this.param = new ActParamData();
		this.slot_data = new ActParamSlotData();

		this.model_lv = 0;
		this.buki_l_lv = 0;
		this.buki_r_lv = 0;
	}
}

public class ActLoadTakaraData
{
	public int						is_appear;
	public ACT_TREASURE_TYPE        type;
	public int                      floor;
	public int                      idx;
	public int                      uid;
	public float                    x;
	public float                    y;
	public float                    z;
	public float                    ang;

	public ActLoadTakaraData()
	{

	}

	/// <summary>
	/// Returns a reused entry to its empty state: is_appear 0, type NONE, floor, idx and uid 0, and
	/// position and angle zero. The constructor does not call this, so a new entry keeps the
	/// runtime defaults until Init runs.
	/// </summary>
	public void Init()
	{
		this.is_appear = 0;
		this.type = ACT_TREASURE_TYPE.NONE;
		this.floor = 0;
		this.idx = 0;
		this.uid = 0;
		this.x = 0;
		this.y = 0;
		this.z = 0;
		this.ang = 0;
	}
}

public class ActLoadParam
{
	public bool                         flag;				// 本ファイルで読み込まれ対象には設定されているか
	public int                          player_count;
	public int                          self_id;
	public int[]						player_flag;		// プレイヤーが参加しているか（プレイヤースロット番号の集合）
	
	public ActLoadParamPlayer[]         player;				// 参加プレイヤーのステータス（下標とプレイヤースロットは一致しない）
	public bool                         no_server_mode;
	public ACT_TUTORIAL_MODE			tutorial_mode;
	public ACT_TUTORIAL_STATE			tutorial_state;

	public ActLoadTakaraData[,]         takara;				// 宝箱情報
	public System.DateTime				start_time;			// ローカル側がゲームボード入場という同期ポイントを通過した時間

	//ステージの情報を保持
	public ActPlacementData[]           placement;
	public ActPlaceEnemy[,,]			place_enemy;
	public ACT_MISSION					mission_id;
	public int							kaisou;
	public int[]						floor_idx;
	public int[]						placement_idx;
	public int[]						floor_time;
	
	public int[,]						item_drop_count;	// 所持アイテムドロップカウント
	public int							item_drop_rand;		// アイテムドロップ設定値

	/// <summary>
	/// Fixed capacities: 6 player entries. The first dimension is 5 for takara, placement,
	/// place_enemy, floor_idx, placement_idx, floor_time and item_drop_count. There are 30 treasure
	/// entries and 20 by 8 enemy entries per first index. The 20 matches the number of place_stage
	/// entries an ActPlacementData gets from its default constructor.
	/// </summary>
	public ActLoadParam()
	{
		this.flag = false;

		this.player_flag = new int[6];
		this.player = new ActLoadParamPlayer[6];
		this.takara = new ActLoadTakaraData[5, 30];
		this.placement = new ActPlacementData[5];
		this.place_enemy = new ActPlaceEnemy[5, 20, 8];
		this.tutorial_mode = ACT_TUTORIAL_MODE.NONE;
		this.tutorial_state = ACT_TUTORIAL_STATE.NONE;
		// Defaults to RANK00_MISSION01 rather than leaving the enum at its zero value, so an unset
		// mission still names this member.
		this.mission_id = ACT_MISSION.RANK00_MISSION01;
		this.floor_idx = new int[5];
		this.placement_idx = new int[5];
		this.floor_time = new int[5];
		this.item_drop_count = new int[5, 3];

		// Every player entry is built even when player_count is smaller, so entries past the
		// active count hold default values rather than null.
		for( int i = 0; i < 6; i++ )
		{
			this.player[i] = new ActLoadParamPlayer();
		}
		for( int i = 0; i < 5; i++ )
		{
			for( int j = 0; j < 30; j++ )
			{
				this.takara[i, j] = new ActLoadTakaraData();
			}
		}

		for( int i = 0; i < 5; i++ )
		{
			this.placement[i] = new ActPlacementData();
		}

		for( int i = 0; i < 5; i++ )
		{
			floor_idx[i] = 0;
			placement_idx[i] = 0;
			floor_time[i] = 0;
		}

		kaisou = 0;

		// Pre-fills all 800 enemy placement cells (5 × 20 × 8), so code can read or overwrite any
		// cell without allocating.
		for( int i = 0; i < 5; i++ )
		{
			for( int j = 0; j < 20; j++ )
			{
				for( int k = 0; k < 8; k++ )
				{
					place_enemy[i, j, k] = new ActPlaceEnemy();
				}
			}
		}
	}
}

public class ActResultParam
{
	public bool                 is_clear;				// エリア区間クリアしたか

	/// <summary>
	/// Calling Init here makes a newly built result and a reset result identical, with is_clear
	/// false.
	/// </summary>
	public ActResultParam()
	{
		this.Init();
	}

	public void Init()
	{
		this.is_clear = false;
	}
}
