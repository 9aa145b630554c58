/*
 * Holds the shared state and per-frame steps of a player character. Load and Init set up the
 * model, projectiles, parameters and skills. ExecManiMove and ExecManiAttack turn move and attack
 * requests into queued motion states, and ExeMotionState applies that queue by priority, lock and
 * cancel frames. The SP, cooldown, charge, guard and vernier steps keep the resources in line.
 * Every motion change runs CalcActMotionChangeBefore, which drops the running skill when attack
 * priority ends, and CalcActMotionChangeAfter, which starts effects, projectiles and camera moves.
 * Catch, damage, combo and death events are marshalled, pushed, freed and then also applied
 * locally.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the player characters (CActPlayerSelf, CActPlayerFriend in CActPlayerSelf.cs and
/// CActPlayerDefense). The subclasses build the manipulations (pad input, received events or the
/// defence AI) and call the steps here in their Exec: ExecManiMove/ExecManiAttack apply the
/// manipulations, ExecModel drives the model, ExeMotionState moves the motion state on, and the
/// Exe*/Exec* steps run SP, skills, charge, guard, dash and catch.
/// </summary>
public class CActPlayer : CActCharaBase
{
	//--------------------------------------
	// マクロ
	//--------------------------------------
	/// <summary>
	/// Speed rate while the player drags a caught enemy (ExecKeyMove multiplies the move speed by
	/// it); the same rate as CActEnemy.ACT_EN_BACK_SPEED_RATE.
	/// </summary>
	public const float				ACT_CATCH_MOVE_SPEED_RATE	= 0.5f;
	/// <summary>
	/// AI action value that is not an attack. The defence AI skips it together with the move-only
	/// values -999 to -996 and -988 to -986 of ACT_MOTION_EN_STATE_SP; it is the -1000 of that range.
	/// </summary>
	public const int				ACT_COMBO_HIT_COUNT_END		= -1000;
	/// <summary>
	/// Length of every per-slot skill array. Stock entries 0 to 6 are the owned skills;
	/// SetSkillSlot writes only button slots 0 to 3 of m_skill_id from them.
	/// </summary>
	public const int				SKILL_SLOT_MAX				= 7;
	/// <summary>
	/// Attack requests (ActManipulateAttack.type) after the skill buttons 0 to 4, as
	/// CActPlayerSelf.ExecKeyAttack builds them: 5 to 7 end the looping attack of motions 75/76/78,
	/// 79/80/82 and 83/84/86 (SP empty or no button held), 8 stops a running charge (no move input),
	/// 12 is a tap inside the selected skill's range, 13 the end of the range selection's wait. The
	/// charge releases that GetChargeEndManiAttackType returns take the free numbers 9 to 11, one for
	/// each charge level ACT_CHARGE_STATE.ED_1 to ED_3.
	/// </summary>
	public const int				MANI_ATTACK_END_1			= 5;
	public const int				MANI_ATTACK_END_3			= 7;
	public const int				MANI_ATTACK_CHARGE_STOP		= 8;
	public const int				MANI_ATTACK_CHARGE_END_1	= 9;
	/// <summary>
	/// GetChargeEndManiAttackType caps the level offset at END_3 minus END_1, which is 2, so a
	/// charge release is never above 11. ExecManiAttack turns the offset back into a charge state,
	/// so 10 becomes ED_1 plus 1.
	/// </summary>
	public const int				MANI_ATTACK_CHARGE_END_3	= 11;
	public const int				MANI_ATTACK_RANGE_TAP		= 12;
	public const int				MANI_ATTACK_RANGE_WAIT_END	= 13;
	/// <summary>
	/// Seconds of charge for each charge level (ExecCharge counts m_charge_pow in seconds).
	/// </summary>
	public const float				CHARGE_LV_TIME				= 1.0f;

	//--------------------------------------
	// メンバ変数
	//--------------------------------------
	public int						m_think_player_id;			// AIを考えるプレイヤー
	/// <summary>
	/// Compared with the per-attack lv_lock bytes of a skill; an attack whose entry is above m_lv
	/// cannot start or chain.
	/// </summary>
	public int						m_lv;
	/// <summary>
	/// SP as a float. Skills, vernier, charge and guard spend it and clamp it at 0. ExeSP
	/// regenerates it up to m_param.sp.
	/// </summary>
	public float					m_sp;
	/// <summary>
	/// Weapon enchant. CalcEnchantDamage reads enc_prob at (int)m_enc minus 1, and NONE skips the
	/// roll.
	/// </summary>
	public ACT_BUKI_ENC				m_enc;
	public ACT_PL_DEF				m_defense_job;

	// スキル
	public ACT_SKILL_SET_TYPE		m_skill_set_type;
	public ACT_PL_SKILL[]			m_skill_stock;				// 持っているスキル(7個)
	public ACT_PL_SKILL[]			m_skill_id;					// ボタンに割り当てたスキル
	/// <summary>
	/// These per-skill values are filled from load_param in stock order. They are read with a stock
	/// index (GetSkillUseSp, GetTouchPosRange, SetDamage), never with a button index.
	/// </summary>
	public int[]					m_skill_effect;
	public ACT_SKILL_NUM_TYPE[]		m_skill_num_type;
	public int[]					m_skill_attack_power;
	public int[]					m_skill_use_sp;
	public int[]					m_skill_range_1;
	public int[]					m_skill_range_2;
	/// <summary>
	/// Cooldowns are kept per button slot, not per stock entry. Values are in 30-per-second frame
	/// units: ExeSkill subtracts deltaTime*30, so a timer of 30 lasts one second.
	/// </summary>
	public float[]					m_cool_down_timer;			// ボタン(スキル枠)ごとのクールダウン
	public float[]					m_cool_down_max;
	/// <summary>
	/// Passed to CActFlyManager.SetFlyData with each projectile; -1 means none.
	/// </summary>
	public int						m_item_stock_idx;
	public ACT_SKILL_WAKU			m_now_skill_waku;			// 実行中のスキル枠
	public ACT_MOVE_ATK_TYPE		m_now_atk_type;
	/// <summary>
	/// Row index into the skill's next-motion tables. It advances on each chained press and resets
	/// to 0 when a skill starts or attack priority ends.
	/// </summary>
	public int						m_now_skill_at_idx;			// 実行中のスキルの攻撃番号(next_motの行)
	/// <summary>
	/// Passed to SetFlyData so range-selected projectiles know the tapped ground point.
	/// </summary>
	public Vector3					m_skill_tgt_pos;			// 範囲選択でタップした位置

	// スキル範囲選択
	public ACT_SKILL_CONTROL_STATE	m_skill_control_state;
	public ACT_SKILL_WAKU			m_skill_control_skill_waku;
	/// <summary>
	/// Seconds left before ExecKeyAttack sends the wait-end request 13. It starts at
	/// CTLPRM.TGT_LONG_PUSH_TIME.
	/// </summary>
	public float					m_skill_control_wait_time;

	// ターゲット
	public ACT_CHARA_TYPE			m_tgt_attack_chara_type;
	/// <summary>
	/// Filled from the camera's locked target in ExecKeyAttack or from a received Event_ATTACK, and
	/// handed to SetFlyData as the projectile's target.
	/// </summary>
	public int						m_tgt_attack_chara_idx;
	public ACT_NODE					m_tgt_attack_chara_node;
	public ACT_CHARA_TYPE			m_last_ch_type;
	public int						m_last_en_idx;

	// 移動
	public int						m_move_send_timer;
	/// <summary>
	/// Minimum vernier: a press with enough SP starts m_min_vernier_time seconds
	/// (CTLPRM.VERNIER_MIN_TIME). The vernier keeps going until that time runs out, even after the
	/// button is released. ExecVernier counts it down.
	/// </summary>
	public bool						m_min_vernier_flag;
	public float					m_min_vernier_time;
	public bool						m_vernier_flag;				// ベルニエ移動中

	// 捕獲
	public int						m_catch_enemy_idx;
	public int						m_catch_gekiha_point;

	// AI(防衛)
	public float					m_ai_think_timer;
	public ACT_AI_KYORI_TYPE		m_ai_kyori_type;
	public int						m_ai_act_no;
	public int						m_ai_act_end;
	public bool						m_ai_tgt_move_flag;
	public int						m_ai_tgt_pos_idx;
	public ACT_CHARA_TYPE			m_ai_tgt_chara_type;
	public int						m_ai_tgt_chara_idx;
	public float					m_at_wait_time;
	/// <summary>
	/// Allocated once with one entry per enemy index. Init zeroes it rather than reallocating.
	/// </summary>
	public int[]					m_ikari;					// 敵ごとの怒り

	//--------------------------------------
	// 初期化
	//--------------------------------------
	public CActPlayer(int idx)
	{
		// Only allocates arrays and sets neutral values. Load must run next because it sets m_job,
		// which Init uses to read the job's player data.
		m_index = idx;
		m_chara_type = ACT_CHARA_TYPE.PLAYER;
		// The player whose client thinks for this character. Event_CHANGE_TGT changes it, and
		// Event_DAMAGE only sends DEAD_WAIT on the client whose m_self_id equals it.
		m_think_player_id = idx;
		m_lv = 1;
		m_sp = 0f;
		m_enc = ACT_BUKI_ENC.NONE;
		m_defense_job = ACT_PL_DEF.NONE;

		m_skill_set_type = ACT_SKILL_SET_TYPE.TYPE_1;
		// These arrays live as long as the object. Init copies new contents into them instead of
		// replacing them.
		m_skill_stock = new ACT_PL_SKILL[SKILL_SLOT_MAX];
		m_skill_id = new ACT_PL_SKILL[SKILL_SLOT_MAX];
		m_skill_effect = new int[SKILL_SLOT_MAX];
		m_skill_num_type = new ACT_SKILL_NUM_TYPE[SKILL_SLOT_MAX];
		m_skill_attack_power = new int[SKILL_SLOT_MAX];
		m_skill_use_sp = new int[SKILL_SLOT_MAX];
		m_skill_range_1 = new int[SKILL_SLOT_MAX];
		m_skill_range_2 = new int[SKILL_SLOT_MAX];
		m_cool_down_timer = new float[SKILL_SLOT_MAX];
		m_cool_down_max = new float[SKILL_SLOT_MAX];
		for( int i = 0; i < SKILL_SLOT_MAX; i++ ){
			m_skill_stock[i] = ACT_PL_SKILL.NONE;
			m_skill_id[i] = ACT_PL_SKILL.NONE;
		}
		m_item_stock_idx = -1;
		m_now_skill_waku = ACT_SKILL_WAKU.NONE;
		m_now_atk_type = ACT_MOVE_ATK_TYPE.NORMAL;
		m_now_skill_at_idx = 0;
		m_skill_tgt_pos = Vector3.zero;

		m_skill_control_state = (ACT_SKILL_CONTROL_STATE)0;	// 範囲選択していない
		m_skill_control_skill_waku = ACT_SKILL_WAKU.NONE;
		m_skill_control_wait_time = 0f;

		m_tgt_attack_chara_type = ACT_CHARA_TYPE.NONE;
		m_tgt_attack_chara_idx = -1;
		m_tgt_attack_chara_node = ACT_NODE.NONE;
		m_last_ch_type = ACT_CHARA_TYPE.NONE;
		m_last_en_idx = -1;

		m_move_send_timer = 0;
		InitMoveCatchAi();
		// Allocated once; Init zeroes the entries for each new life of the character.
		m_ikari = new int[40];
	}

	// 移動、捕獲、AIの初期値(コンストラクタとInitで同じ)
	private void InitMoveCatchAi()
	{
		m_min_vernier_flag = false;
		m_min_vernier_time = 0f;
		m_vernier_flag = false;

		m_catch_enemy_idx = -1;
		m_catch_gekiha_point = 0;

		m_ai_think_timer = 0f;
		m_ai_kyori_type = ACT_AI_KYORI_TYPE.CLOSE;
		m_ai_act_no = 0;
		m_ai_act_end = 0;
		m_ai_tgt_move_flag = false;
		m_ai_tgt_pos_idx = 0;
		m_ai_tgt_chara_type = ACT_CHARA_TYPE.NONE;
		m_ai_tgt_chara_idx = -1;
		m_at_wait_time = 0f;
	}

	//--------------------------------------
	// ロード
	//--------------------------------------
	public void Load(ACT_PL_JOB job)
	{
		// m_job indexes every per-job table (lock data, motion ids, attack ids), so Load must come
		// before Init.
		m_job = (int)job;
		ActPlayerData pl_data = GetActPlayerData(job);

		// The shadow model depends on the floor of the current mission at the current kaisou of
		// ActMainCore.m_stage_set.
		ActMissionData mission_data = CActStage.GetActMissionData(ActMainCore.m_stage_set.m_mission_id);
		ActFloorSetData floor_set_data = CActStage.GetActFloorSetData_kaisou(mission_data,ActMainCore.m_stage_set,ActMainCore.m_stage_set.m_kaisou);
		ACT_FLOOR floor_id = CActStage.GetActFloorId(floor_set_data,ActMainCore.m_stage_set,ActMainCore.m_stage_set.m_kaisou);
		ACT_MDL_ID shadow_mdl_id = CActStage.GetActFloorID2ShadowName(floor_id);
		LoadBase(pl_data.model_id , shadow_mdl_id);
		m_model.m_mdl.transform.parent = ActMainCore.m_instance.gameObject.transform;
		// The model and shadow stay hidden until Init calls SetPlayerDrawFlag(true).
		m_model.m_renderer.ForEach( t => { t.enabled = false; } );
		m_model_shadow.m_renderer.enabled = false;

		//スキルで出現する飛び道具
		ACT_PL_SKILL[] skill = GetLoadSkill(pl_data);
		for( int i = 0; i < skill.Length; i++ ){
			if( skill[i] == ACT_PL_SKILL.NONE ){
				continue;
			}
			ActPlayerSkillData skill_data = GetActPlayerSkillData( skill[i] );
			if( skill_data.fly == null ){
				continue;
			}
			for( int j = 0; j < skill_data.fly.Length; j++ ){
				if( skill_data.fly[j].id != (int)ACT_ATTACK_PL_FLY.NONE ){
					for( int k = 0; k < skill_data.fly[j].count; k++ ){
						CActFlyManager.Load( ACT_CHARA_TYPE.PLAYER, m_index, skill_data.fly[j].id, m_model.m_mdl.transform );
					}
				}
			}
		}
	}

	// 防衛キャラは職業のスキル、それ以外は参加時のスキル
	private ACT_PL_SKILL[] GetLoadSkill(ActPlayerData pl_data)
	{
		// A defence character uses the skills of its job data; any other player uses the skills
		// chosen in its load parameters.
		if( ActDef.IsPlayerDefenseIdx( m_index ) ){
			return pl_data.skill;
		}
		return ActDef.act_load_param.player[m_index].skill_id;
	}

	public void Release()
	{
		// Projectiles are cleared before ReleaseBase so that none stays tied to this index.
		CActFlyManager.ClearFlyData( ACT_CHARA_TYPE.PLAYER, m_index );
		ReleaseBase();
	}

	// 防衛キャラのロードパラメータを防衛データから作る
	public void SetPlDefParam(ref ActLoadParamPlayer load_param, ACT_PL_DEF pl_def)
	{
		// Writes into the caller's load_param by reference. Stats come from the defence data's
		// base_param, and skills and their SP come from the player data of def_data.job_id.
		m_defense_job = pl_def;
		ActPlDefenseData def_data = GetActPlDefenseData( pl_def );
		ActPlayerData pl_data = GetActPlayerData( def_data.job_id );

		load_param.param.hp = def_data.base_param.hp;
		load_param.param.sp = def_data.base_param.sp;
		load_param.param.sp_rcv = def_data.base_param.sp_rcv;
		load_param.param.physical_at = def_data.base_param.physical_at;
		load_param.param.physical_df = def_data.base_param.physical_df;
		load_param.param.beam_at = def_data.base_param.beam_at;
		load_param.param.beam_df = def_data.base_param.beam_df;
		load_param.param.hit = def_data.base_param.hit;
		load_param.param.dodge = def_data.base_param.dodge;
		load_param.param.critical = def_data.base_param.critical;
		load_param.param.run_speed = def_data.base_param.run_speed;
		load_param.param.endurance = def_data.base_param.endurance;

		for( int i = 0; i < SKILL_SLOT_MAX; i++ ){
			load_param.skill_id[i] = pl_data.skill[i];
			load_param.skill_eff_lv[i] = pl_data.skill_eff_lv[i];
			load_param.skill_use_sp[i] = pl_data.skill_sp[i];
			// Defence characters start with no cooldown in their load parameters.
			load_param.skill_cool_down[i] = 0;
		}
		// Status durability and attribute weakness come from the defence data, one entry per
		// ACT_ST_PARAM and ACT_ATTRIBUTE value.
		for( int i = 0; i < (int)ACT_ST_PARAM.MAX; i++ ){
			load_param.slot_data.st_param.durability[i] = def_data.st_durability[i];
		}
		for( int i = 0; i < (int)ACT_ATTRIBUTE.MAX; i++ ){
			load_param.slot_data.attribute.week_val[i] = def_data.attribute_week[i];
		}
	}

	public void Init(float _x, float _y, float _z, float _rot_y)
	{
		m_model.Init();
		m_model_shadow.Init();
		InitBase();

		// Reads the player data of the m_job that Load stored, and this player's entry of the
		// shared load parameters.
		ActPlayerData pl_data = GetActPlayerData( (ACT_PL_JOB)m_job );
		ActLoadParamPlayer load_param = ActDef.act_load_param.player[m_index];

		m_motion_state = (int)ACT_MOTION_PL_STATE.IDLE;
		// -1 means nothing is queued: no next motion, no attack motion and no interrupting motion.
		m_next_motion_state = -1;
		m_attack_motion_state = -1;
		m_warikomi_motion_state = -1;
		m_move_send_timer = 0;
		m_no_event_timer = 0;

		//モデル関連初期化
		m_chara_scale = pl_data.scale;
		m_model.m_scale = new Vector3( pl_data.scale, pl_data.scale, pl_data.scale );
		m_model.m_mdl.transform.localScale = m_model.m_scale;
		m_radius = pl_data.oidasi_r;
		m_hit_radius = pl_data.hit_r;
		m_angle_hosei_rate = pl_data.ang_rate;
		m_model.m_pos = new Vector3( _x, _y, _z );
		m_model.m_mdl.transform.position = m_model.m_pos;
		m_model.m_vec_pos = m_model.m_pos;
		m_hosei_pos = m_model.m_pos;
		m_tgt_pos = m_model.m_pos;
		m_rot_y = _rot_y;
		m_tgt_rot_y = m_rot_y;
		m_model.m_rot_y = m_rot_y;
		m_model.m_mdl.transform.rotation = Quaternion.Euler( 0.0001f, 180+m_rot_y, 0 );	//Y軸反転防止回転対策のためほんの少しだけ回す
		// The controller capsule uses the hit radius and is lifted by that radius so its bottom
		// sits at the feet; hit_r 0.5 gives center (0, 0.5, 0).
		m_model.m_chara_controller.radius = m_hit_radius;
		m_model.m_chara_controller.center = new Vector3( 0, m_hit_radius, 0 );

		//パラメータ
		m_lv = load_param.lv;
		m_enc = load_param.enchant;
		CopyParam( load_param.param );
		CopySlotData( load_param.slot_data );
		// HP and SP start full at the copied maximums.
		m_hp = m_param.hp;
		m_sp = m_param.sp;

		//スキル
		for( int i = 0; i < SKILL_SLOT_MAX; i++ ){
			m_skill_stock[i] = load_param.skill_id[i];
			m_skill_effect[i] = load_param.skill_effect[i];
			m_skill_num_type[i] = load_param.skill_num_type[i];
			m_skill_attack_power[i] = load_param.skill_attack_power[i];
			m_skill_use_sp[i] = load_param.skill_use_sp[i];
			m_skill_range_1[i] = load_param.skill_range_1[i];
			m_skill_range_2[i] = load_param.skill_range_2[i];
			m_cool_down_timer[i] = 0f;
			m_cool_down_max[i] = 0f;
		}
		m_skill_set_type = ACT_SKILL_SET_TYPE.TYPE_1;
		SetSkillSlot();
		m_item_stock_idx = -1;
		m_now_skill_waku = ACT_SKILL_WAKU.NONE;
		m_now_skill_at_idx = 0;
		m_skill_control_state = (ACT_SKILL_CONTROL_STATE)0;
		m_skill_control_skill_waku = ACT_SKILL_WAKU.NONE;
		m_skill_control_wait_time = 0f;

		InitMoveCatchAi();
		for( int i = 0; i < m_ikari.Length; i++ ){
			m_ikari[i] = 0;
		}

		m_model.m_mdl.SetActive( true );
		SetPlayerDrawFlag( true );

		//セットモーションを入れる(アニメーションを頭に戻す)
		ActMotionPlayerData mot_state_data = GetActMotionPlayerData_state( (ACT_MOTION_PL_STATE)m_motion_state );
		m_model.SetMotion( mot_state_data.mot_id[m_job] );

		CalcActMotionChangeAfter();
	}

	private void CopyParam(ActParamData src)
	{
		// Copies field by field into the existing m_param rather than assigning the source object.
		m_param.hp = src.hp;
		m_param.sp = src.sp;
		m_param.sp_rcv = src.sp_rcv;
		m_param.physical_at = src.physical_at;
		m_param.physical_df = src.physical_df;
		m_param.beam_at = src.beam_at;
		m_param.beam_df = src.beam_df;
		m_param.hit = src.hit;
		m_param.dodge = src.dodge;
		m_param.critical = src.critical;
		m_param.run_speed = src.run_speed;
		m_param.endurance = src.endurance;
	}

	private void CopySlotData(ActParamSlotData src)
	{
		CopyArray( src.killer_hosei, m_slot_data.killer_hosei );
		CopyArray( src.enc_prob, m_slot_data.enc_prob );
		CopyArray( src.ability, m_slot_data.ability );
		CopyArray( src.st_param.durability, m_slot_data.st_param.durability );
		CopyArray( src.st_param.recover, m_slot_data.st_param.recover );
		CopyArray( src.st_param.time, m_slot_data.st_param.time );
		CopyArray( src.st_param.attack, m_slot_data.st_param.attack );
		CopyArray( src.attribute.add_val, m_slot_data.attribute.add_val );
		CopyArray( src.attribute.week_val, m_slot_data.attribute.week_val );
	}

	private static void CopyArray<T>(T[] src, T[] dst)
	{
		// Copies only the shorter length. With a source of 8 entries and a destination of 10,
		// entries 8 and 9 of the destination keep their old values.
		System.Array.Copy( src, dst, System.Math.Min( src.Length, dst.Length ) );
	}

	// パッシブスキルを自分に付ける
	public void SetPassiveSkill()
	{
		ActPlayerData pl_data = GetActPlayerData( (ACT_PL_JOB)m_job );
		if( pl_data.passive == null ){
			return;
		}
		// Applies at most ACT_PASSIVE_COUNT_MAX passives. Entries whose status is NONE are
		// skipped, and each remaining one is applied with rate 1.
		for( int i = 0; i < pl_data.passive.Length && i < CActCharaBase.ACT_PASSIVE_COUNT_MAX; i++ ){
			if( pl_data.passive[i].status != ACT_STATUS_CHANGE.NONE ){
				SetStatusChange( pl_data.passive[i].status, ACT_CHARA_TYPE.PLAYER, 1f, false, 0f );
			}
		}
	}

	//--------------------------------------
	// 状態
	//--------------------------------------
	public override bool IsCalc()
	{
		// IsCalc accepts a player at 0 HP that is still ON; IsCalc_live also needs HP above 0.
		return m_exist == ACT_EXIST.ON;
	}
	public override bool IsCalc_live()
	{
		return m_exist == ACT_EXIST.ON && m_hp > 0;
	}
	// 死亡してコンティニュー待ち
	public bool IsCalc_dead_wait()
	{
		return m_exist == ACT_EXIST.DEAD_WAIT;
	}
	// 守る対象の防衛キャラか
	public bool IsPlayerDefenseGuardIdx()
	{
		// False for non-defence indexes or an unset defence job; otherwise the defence data's
		// def_type decides.
		if( !ActDef.IsPlayerDefenseIdx( m_index ) || m_defense_job == ACT_PL_DEF.NONE ){
			return false;
		}
		return GetActPlDefenseData( m_defense_job ).def_type == ACT_DEF_TYPE.GUARD;
	}

	// HP割合取得(HPが390で最大HPが500なら 78 が帰ってくる)
	public int GetHpFrame()
	{
		// A maximum of 0 returns 0 instead of dividing by zero.
		if( m_param.hp == 0 ){
			return 0;
		}
		return (int)(((float)m_hp/(float)m_param.hp)*ActDef.ACT_HUNDRED);
	}
	// SP割合取得
	public int GetSpFrame()
	{
		if( m_param.sp == 0 ){
			return 0;
		}
		// Truncated like GetHpFrame: 45.7 SP of 100 gives 45.
		return (int)((m_sp/m_param.sp)*ActDef.ACT_HUNDRED);
	}

	//--------------------------------------
	// 実行
	//--------------------------------------
	public virtual void ExecAi()
	{
	}

	public virtual void Exec(bool force_move_lock)
	{
		// Each kind of player (self, friend, defense) runs its own frame.
	}

	// ステータス異常変化をゲームとして実行する(時間切れで回復)
	public void ExeStatusChange()
	{
		// Timers are in 30-per-second frame units. wait_time delays the effect, and after it runs
		// out time counts down only for statuses whose data time is above 0. A data time of 0
		// never ends here. A timed status whose time has reached 0 or below is ended through
		// EndStatusChange.
		for( int i = 0; i < CActCharaBase.ACT_STATUS_COUNT_MAX; i++ ){
			if( m_status_change[i].id != ACT_STATUS_CHANGE.NONE ){
				ActStatusChangeData st_data = GetActStatusChangeData( m_status_change[i].id );
				if( st_data.time == 0 || m_status_change[i].time > 0 ){
					if( m_status_change[i].wait_time > 0f ){
						m_status_change[i].wait_time -= Time.deltaTime*30f;
					}else{
						if( st_data.time > 0 ){
							m_status_change[i].time -= Time.deltaTime*30f;
						}
						m_status_change[i].gap_count += Time.deltaTime*30f;
					}
				}else{
					EndStatusChange( i );
				}
			}
		}
	}

	//--------------------------------------
	// 操作（移動）
	//--------------------------------------
	public ACT_MOVE ExecManiMove(ActManipulateMove mani_move, FORCE_LOCK force_lock)
	{
		// Lock values come from the current motion for this job: anglock blocks turning, movelock
		// blocks speed and target changes, and kosi_coli is passed on to Move.
		ActMotionPlayerData mot_data = GetActMotionPlayerData_state( (ACT_MOTION_PL_STATE)m_motion_state );
		ActMotionLockData lock_data = mot_data.lock_data[m_job];
		ActMotionPlayerFrameData frame_data = GetActMotionPlayerFrameData_state( (ACT_MOTION_PL_STATE)m_motion_state );

		MANI_MOVE_TYPE move_type = mani_move.type;
		int rot_lock_check = lock_data.anglock;
		// The motion's angle-lock frame window also blocks turning, even when anglock is 0.
		if( IsFrameIn( frame_data.parts[m_job].ang_lock_s, frame_data.parts[m_job].ang_lock_e ) ){
			rot_lock_check = 1;
		}
		int move_lock = lock_data.movelock;
		int kosi_coli = lock_data.kosi_coli;

		// Recomputed from every move request. ExecManiAttack, ExeSP and ExecVernier read it, so it
		// reflects the latest request handled here.
		m_vernier_flag = ( move_type == MANI_MOVE_TYPE.VERNIER || move_type == MANI_MOVE_TYPE.VERNIER_BACK
						|| move_type == MANI_MOVE_TYPE.VERNIER_LEFT || move_type == MANI_MOVE_TYPE.VERNIER_RIGHT );

		// A NONE request leaves position targets and rotation as they were. Otherwise hosei_pos is
		// always taken, while speed, target and rotation are taken only when the matching lock is
		// 0.
		if( move_type != MANI_MOVE_TYPE.NONE ){
			m_hosei_pos = mani_move.hosei_pos;
			if( move_lock == 0 ){
				m_speed = mani_move.speed;
				m_tgt_pos = mani_move.tgt_pos;
			}
			if( rot_lock_check == 0 ){
				m_tgt_rot_y = mani_move.rot_y;
			}

			//移動タイプに合わせてモーションをセット
			if( move_type == MANI_MOVE_TYPE.IDLE || move_type == MANI_MOVE_TYPE.FORCE_IDLE ){
				// Idle requests zero the speed even under move lock, so a locked motion cannot
				// keep sliding at the old speed.
				m_speed = 0f;
				SetNextMotionState( ACT_MOTION_PL_STATE.IDLE );
			}else if( move_type == MANI_MOVE_TYPE.IDLE_CANCEL ){
				m_speed = 0f;
				SetNextMotionState( ACT_MOTION_PL_STATE.IDLE_CANCEL );
			}else if( mani_move.next_state > 0 ){
				// 移動中の状態はマニピュレートが持っている
				SetNextMotionState( (ACT_MOTION_PL_STATE)mani_move.next_state );
			}
		}

		// Forced locks are applied after the motion request, so the queued motion stays while Move
		// gets full locks. STOP also turns off kosi_coli and makes the move type STOP.
		if( force_lock == FORCE_LOCK.ON ){
			rot_lock_check = 1;
			move_lock = 1;
		}else if( force_lock == FORCE_LOCK.STOP ){
			rot_lock_check = 1;
			move_lock = 1;
			kosi_coli = 0;
			move_type = MANI_MOVE_TYPE.STOP;
		}

		return Move( rot_lock_check, move_lock, kosi_coli, move_type );
	}

	// フレームデータの範囲に今のフレームが入っているか(-2は最初から、-3は最後まで)
	public bool IsFrameIn(int start, int end)
	{
		// -2 as start means from frame 0 and -3 as end means to the last frame. With start -2 and
		// end 10, frame 12 is out; with start 5 and end -3, frame 7 is in. Other negative values
		// never match.
		float now_frame = m_model.GetMotionFrame();
		if( start == -2 && end == -3 ){
			return true;
		}else if( start == -2 && end >= 0 && now_frame <= end ){
			return true;
		}else if( end == -3 && start >= 0 && now_frame >= start ){
			return true;
		}else if( start <= now_frame && now_frame <= end && start >= 0 && end >= 0 ){
			return true;
		}
		return false;
	}

	//--------------------------------------
	// 操作（攻撃）
	//--------------------------------------
	/// <summary>
	/// Applies an attack request (ActManipulateAttack.type), built by the pad (ExecKeyAttack) or
	/// received from the player who moves this character (Event_ATTACK):
	/// - a skill button (ActionPlControlHugaType.SKILL_A..E) starts the skill of that button: its
	///   vernier, moving or plain motion list (vernier_at_mot, move_at_mot, at_mot) by how the player
	///   moves; pressed again during the skill it goes on to the next attack of the list's next table
	///   (column 0), as far as lv_lock lets the player's level. A skill whose control_type selects a
	///   range waits for the tap instead (m_skill_control_state = SELECT). A warikomi skill interrupts
	///   the motion instead of waiting for it.
	/// - the end requests 5 to 7 and the charge releases 9 to 11 end the skill's attack with the next
	///   table's column 1 (IDLE when it has none); 8 stops the charge run in place.
	/// - 12 fires the selected skill's tap_motion_state towards the tapped place, 13 ends the selection.
	/// It needs the skill's SP and no cooldown.
	/// </summary>
	public virtual void ExecManiAttack(ActManipulateAttack mani_attack, ActManipulateMove mani_move)
	{
		// -1 is a request with nothing to do, which ExecKeyAttack also uses for a skill blocked by
		// cooldown.
		if( mani_attack.type == -1 ){
			return;
		}
		if( mani_attack.type >= MANI_ATTACK_END_1 && mani_attack.type <= MANI_ATTACK_END_3 ){
			SetSkillEndMotion();
			return;
		}
		if( mani_attack.type == MANI_ATTACK_CHARGE_STOP ){
			// Only the running charge wait is switched to the constant charge wait; any other
			// motion ignores the request.
			if( m_motion_state == (int)ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CHARGE_WAIT ){
				SetForceActMotionState( ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CONST_CHARGE_WAIT );
			}
			return;
		}
		if( mani_attack.type >= MANI_ATTACK_CHARGE_END_1 && mani_attack.type <= MANI_ATTACK_CHARGE_END_3 ){
			if( IsChargeMotion() ){
				// Outside a charge motion the release is ignored. Inside one, type 10 becomes ED_1
				// plus 1, then the skill's end motion is forced.
				m_charge_state = (ACT_CHARGE_STATE)((int)ACT_CHARGE_STATE.ED_1 + mani_attack.type - MANI_ATTACK_CHARGE_END_1);
				SetSkillEndMotion();
			}
			return;
		}
		if( mani_attack.type == MANI_ATTACK_RANGE_WAIT_END ){
			m_skill_control_state = (ACT_SKILL_CONTROL_STATE)0;
			m_skill_control_skill_waku = ACT_SKILL_WAKU.NONE;
			return;
		}
		if( mani_attack.type == MANI_ATTACK_RANGE_TAP ){
			ExecManiAttackRangeTap( mani_attack );
			return;
		}
		// The special requests are all handled above, so only the skill buttons get past here.
		if( mani_attack.type < (int)ActionPlControlHugaType.SKILL_A || mani_attack.type > (int)ActionPlControlHugaType.SKILL_E ){
			return;
		}
		// Button index: SKILL_A gives 0. m_skill_id and the cooldowns are indexed by button, but
		// SP and the skill values are indexed by stock.
		int slot = mani_attack.type - (int)ActionPlControlHugaType.SKILL_A;
		ACT_PL_SKILL skill = m_skill_id[slot];
		if( skill == ACT_PL_SKILL.NONE ){
			return;
		}
		ActPlayerSkillData skill_data = GetActPlayerSkillData( skill );

		//同じスキルの攻撃中ならコンボの次へ
		if( m_now_skill_waku == (ACT_SKILL_WAKU)slot ){
			int next_idx = m_now_skill_at_idx + 1;
			ACT_MOTION_PL_STATE combo_mot = GetSkillNextMotion( skill_data, m_now_skill_at_idx, 0 );
			if( combo_mot != ACT_MOTION_PL_STATE.NONE && m_next_motion_state != (int)combo_mot && !IsSkillLvLock( skill_data.lv_lock, next_idx ) ){
				m_now_skill_at_idx = next_idx;
				SetNextMotionState( combo_mot );
			}
			return;
		}

		// A new start needs the button's cooldown at 0, enough SP for the stock entry and the
		// level for attack 0.
		if( m_cool_down_timer[slot] > 0f || !IsSkillUseSp( (ACT_SKILL_WAKU)slot ) || IsSkillLvLock( skill_data.lv_lock, 0 ) ){
			return;
		}

		//範囲選択スキルはタップ待ち
		if( skill_data.control_type == ACT_SKILL_CONTROL_TYPE.RANGE_SELECT ){
			m_skill_control_state = ACT_SKILL_CONTROL_STATE.SELECT;
			m_skill_control_skill_waku = (ACT_SKILL_WAKU)slot;
			m_skill_control_wait_time = ActMainCore.CTLPRM.TGT_LONG_PUSH_TIME;
			return;
		}

		ACT_MOVE_ATK_TYPE atk_type = ACT_MOVE_ATK_TYPE.NORMAL;
		ACT_MOTION_PL_STATE at_mot = ACT_MOTION_PL_STATE.NONE;
		// Motion choice order: vernier, then moving (request speed above 0), then plain. A list
		// that is empty or starts with NONE falls through to the next kind, and no plain motion
		// cancels the start.
		if( m_vernier_flag && skill_data.vernier_at_mot.Length > 0 && skill_data.vernier_at_mot[0] != ACT_MOTION_PL_STATE.NONE ){
			atk_type = ACT_MOVE_ATK_TYPE.VERNIER;
			at_mot = skill_data.vernier_at_mot[0];
		}else if( mani_move.speed > 0f && skill_data.move_at_mot.Length > 0 && skill_data.move_at_mot[0] != ACT_MOTION_PL_STATE.NONE ){
			atk_type = ACT_MOVE_ATK_TYPE.MOVE;
			at_mot = skill_data.move_at_mot[0];
		}else if( skill_data.at_mot.Length > 0 ){
			at_mot = skill_data.at_mot[0];
		}
		if( at_mot == ACT_MOTION_PL_STATE.NONE ){
			return;
		}

		// The facing snaps to the request's angle, and the target angle is matched so Move does
		// not turn it back.
		m_rot_y = mani_attack.rot_y;
		m_model.m_rot_y = m_rot_y;
		m_tgt_rot_y = m_rot_y;
		StartSkill( (ACT_SKILL_WAKU)slot, skill_data, atk_type, at_mot );
	}

	// スキル開始(SPとクールダウンを使う)
	private void StartSkill(ACT_SKILL_WAKU waku, ActPlayerSkillData skill_data, ACT_MOVE_ATK_TYPE atk_type, ACT_MOTION_PL_STATE at_mot)
	{
		int slot = (int)waku;
		// SP is read by stock index through the button mapping and clamped at 0.
		m_sp -= GetSkillUseSp( waku );
		if( m_sp < 0f ){
			m_sp = 0f;
		}
		// The maximum is kept so GetCoolDownRate can give the fraction left.
		m_cool_down_max[slot] = skill_data.cool_down;
		m_cool_down_timer[slot] = skill_data.cool_down;
		// A charge skill starts at ST with no power; ExecCharge moves it on to LP in the first
		// charge frame.
		if( skill_data.charge != 0 ){
			m_charge_state = ACT_CHARGE_STATE.ST;
			m_charge_pow = 0f;
		}
		if( skill_data.warikomi != 0 ){
			// An interrupting skill is stored as m_warikomi_motion_state. ExeMotionState forces it
			// when the current motion is unlocked or ends, and also whenever its priority is at
			// least the current one. Other skills are only queued as the next motion.
			m_warikomi_motion_state = (int)at_mot;	//割り込みで今のモーションを切る
		}else{
			SetNextMotionState( at_mot );
		}
		// Set after the motion request. CalcActMotionChangeBefore keeps these values only while
		// the new motion has attack priority.
		m_now_skill_waku = waku;
		m_now_atk_type = atk_type;
		m_now_skill_at_idx = 0;
	}

	// 範囲内タップ: 選択中のスキルをタップ位置へ
	private void ExecManiAttackRangeTap(ActManipulateAttack mani_attack)
	{
		ACT_SKILL_WAKU waku = mani_attack.tap_skill_waku_id;
		// The selection ends before any check, so a tap that fails still leaves range selection.
		m_skill_control_state = (ACT_SKILL_CONTROL_STATE)0;
		m_skill_control_skill_waku = ACT_SKILL_WAKU.NONE;
		if( waku == ACT_SKILL_WAKU.NONE || m_skill_id[(int)waku] == ACT_PL_SKILL.NONE ){
			return;
		}
		if( m_cool_down_timer[(int)waku] > 0f || !IsSkillUseSp( waku ) ){
			return;
		}
		ActPlayerSkillData skill_data = GetActPlayerSkillData( m_skill_id[(int)waku] );
		ACT_MOTION_PL_STATE at_mot = skill_data.tap_motion_state;
		if( at_mot == ACT_MOTION_PL_STATE.NONE ){
			return;
		}
		m_skill_tgt_pos = mani_attack.tap_pos;
		// Faces the tapped point from the x and z offsets, using the same convention as
		// ExecKeyMove, where sin of the angle moves x and cos moves z.
		m_rot_y = ActDef.RADtoDEG( ActDef.ActATan2( m_skill_tgt_pos.x - m_model.m_pos.x, m_skill_tgt_pos.z - m_model.m_pos.z ) );
		m_model.m_rot_y = m_rot_y;
		m_tgt_rot_y = m_rot_y;
		StartSkill( waku, skill_data, ACT_MOVE_ATK_TYPE.NORMAL, at_mot );
	}

	// スキルの攻撃を終える(次テーブルの終了モーション、無ければ待機)
	private void SetSkillEndMotion()
	{
		// Column 1 of the current row is the skill's end motion. With no skill, or NONE in that
		// cell, it falls back to IDLE. The motion is forced, so it cuts the current one regardless
		// of lock or priority.
		ACT_MOTION_PL_STATE end_mot = ACT_MOTION_PL_STATE.NONE;
		if( m_now_skill_waku != ACT_SKILL_WAKU.NONE && m_skill_id[(int)m_now_skill_waku] != ACT_PL_SKILL.NONE ){
			ActPlayerSkillData skill_data = GetActPlayerSkillData( m_skill_id[(int)m_now_skill_waku] );
			end_mot = GetSkillNextMotion( skill_data, m_now_skill_at_idx, 1 );
		}
		if( end_mot == ACT_MOTION_PL_STATE.NONE ){
			end_mot = ACT_MOTION_PL_STATE.IDLE;
		}
		SetForceActMotionState( end_mot );
	}

	// 攻撃の種類(通常、移動、ベルニエ)に合った次テーブル
	private ACT_MOTION_PL_STATE GetSkillNextMotion(ActPlayerSkillData skill_data, int at_idx, int next_idx)
	{
		// Rows are attack indexes, column 0 is the chained attack and column 1 is the end. Ending
		// a moving attack at index 1 reads move_next_mot[1,1].
		ACT_MOTION_PL_STATE[,] next_mot = skill_data.next_mot;
		if( m_now_atk_type == ACT_MOVE_ATK_TYPE.MOVE ){
			next_mot = skill_data.move_next_mot;
		}else if( m_now_atk_type == ACT_MOVE_ATK_TYPE.VERNIER ){
			next_mot = skill_data.vernier_next_mot;
		}
		return next_mot[at_idx, next_idx];
	}

	// レベルが足りない攻撃か(lv_lockは攻撃ごとの必要レベル)
	public bool IsSkillLvLock(byte[] lv_lock, int idx)
	{
		// Indexes past the array count as unlocked. With lv_lock {1,5} and m_lv 3, index 0 is
		// free, index 1 is locked and index 2 is free.
		return idx < lv_lock.Length && m_lv < lv_lock[idx];
	}

	private float GetSkillUseSp(ACT_SKILL_WAKU waku)
	{
		// SP costs are stored by stock index, so the button is mapped first.
		ACT_SKILL_STOCK stock = GetWakuId2StockId( waku );
		return m_skill_use_sp[(int)stock];
	}

	public bool IsSkillUseSp(ACT_SKILL_WAKU waku)
	{
		return m_sp >= GetSkillUseSp( waku );
	}

	// 実行中のスキル
	public ACT_PL_SKILL GetNowSkillId()
	{
		if( m_now_skill_waku == ACT_SKILL_WAKU.NONE ){
			return ACT_PL_SKILL.NONE;
		}
		return m_skill_id[(int)m_now_skill_waku];
	}

	//--------------------------------------
	// モデル・モーション
	//--------------------------------------
	public void ExecModel(FORCE_LOCK force_lock)
	{
		// Animation speed is frozen at 0 under any forced lock. Otherwise the table value is a
		// percentage (120 gives 1.2). Move-priority motions also scale with the speed buff, and
		// FROZEN replaces the debug addition with its own rate.
		ActMotionPlayerData mot_state_data = GetActMotionPlayerData_state( (ACT_MOTION_PL_STATE)m_motion_state );
		ActMotionPlayerState state_data = GetActMotionPlayerState( (ACT_MOTION_PL_STATE)m_motion_state );

		if( force_lock == FORCE_LOCK.STOP || force_lock == FORCE_LOCK.ON ){
			m_model.m_motion_speed = 0f;
		}else{
			float mot_speed = mot_state_data.mot_speed[m_job]*0.01f;
			if( state_data.prio == ACT_PRIO_PL.MOVE ){
				mot_speed *= m_buff.spd_buff;
			}
			if( m_st_change_time[(int)ACT_ST_SPECIAL.FROZEN] > 0 ){
				m_model.m_motion_speed = mot_speed*m_st_change_rate[(int)ACT_ST_SPECIAL.FROZEN];
			}else{
				m_model.m_motion_speed = mot_speed+ActMainCore.DBGPRM.ADD_MOT_SPEED;
			}
		}

		// The model owns the turning during Exec, so the angle is pushed in and read back
		// afterwards.
		m_model.m_rot_y = m_rot_y;
		m_model.Exec( m_move_speed );
		m_rot_y = m_model.m_rot_y;

		m_model_shadow.m_pos = m_model.m_vec_pos;
		m_model_shadow.m_pos.y += 0.05f + m_index*0.001f;	//地面と5cm上げる , index回描画がかぶらないように
		m_model_shadow.m_mdl.transform.position = m_model_shadow.m_pos;
	}

	// モーション状態の実行
	public void ExeMotionState()
	{
		// Per frame: first apply an interrupting or queued motion, then move on at motion end,
		// then play the attack sounds of whatever motion is now current.
		ActMotionPlayerState mot_state = GetActMotionPlayerState( (ACT_MOTION_PL_STATE)m_motion_state );
		ActMotionPlayerData mot_data = GetActMotionPlayerData_state( (ACT_MOTION_PL_STATE)m_motion_state );
		ActMotionPlayerFrameData frame_data = GetActMotionPlayerFrameData_state( (ACT_MOTION_PL_STATE)m_motion_state );
		ActMotionPlayerParts parts = frame_data.parts[m_job];

		//優先度が高いものは無条件でモーションチェンジ
		bool wari_flag = false;
		// An interrupting motion only counts when its priority is at least the current motion's.
		if( m_warikomi_motion_state != -1 ){
			ActMotionPlayerState wari_mot = GetActMotionPlayerState( (ACT_MOTION_PL_STATE)m_warikomi_motion_state );
			if( wari_mot.prio >= mot_state.prio ){
				wari_flag = true;
			}
		}

		// For an unlocked motion, the interruption is forced. A queued motion goes through
		// SetActMotionState, which changes nothing if its priority is lower, and then the request
		// stays queued for the next frame.
		if( mot_data.lock_data[m_job].lock_flag == 0 ){
			//ロック解除可能状態
			if( wari_flag ){
				SetForceActMotionState( (ACT_MOTION_PL_STATE)m_warikomi_motion_state );
			}else if( m_motion_state != m_next_motion_state && m_next_motion_state != -1 ){
				SetActMotionState( (ACT_MOTION_PL_STATE)m_next_motion_state );
			}
		}else{
			//キャンセル可能フレームなら次へ
			if( m_motion_state != m_next_motion_state && m_next_motion_state != -1 ){
				ActMotionPlayerState next_st = GetActMotionPlayerState( (ACT_MOTION_PL_STATE)m_next_motion_state );
				if( next_st.prio == ACT_PRIO_PL.ATTACK ){
					if( IsFrameIn( parts.can_atk_s, parts.can_atk_e ) ){
						SetForceActMotionState( (ACT_MOTION_PL_STATE)m_next_motion_state );
					}
				}else if( IsFrameIn( parts.cancel_s, parts.cancel_e ) ){
					SetForceActMotionState( (ACT_MOTION_PL_STATE)m_next_motion_state );
				}
			}
		}

		//モーション終了次第処理(割り込みが無ければモーションの次の状態へ: CActEnemyと同じ)
		if( m_model.IsMotionEnd() ){
			if( m_warikomi_motion_state != -1 ){
				SetForceActMotionState( (ACT_MOTION_PL_STATE)m_warikomi_motion_state );
			}else{
				ActMotionPlayerState state_data_mot = GetActMotionPlayerState( (ACT_MOTION_PL_STATE)m_motion_state );
				ACT_MOTION_PL_STATE next_mot = state_data_mot.next_state[m_job];
				if( next_mot != ACT_MOTION_PL_STATE.NONE ){
					SetForceActMotionState( next_mot );
				}
			}
		}

		//攻撃モーションの効果音
		mot_data = GetActMotionPlayerData_state( (ACT_MOTION_PL_STATE)m_motion_state );
		int add_se_frame = -1;
		// Plays each sound whose frame lies after m_se_end_frame and at or before the current
		// frame, then moves m_se_end_frame up, so each sound plays once per motion. With a last
		// frame of 10 and a current frame of 13, a sound at 12 plays and one at 10 does not.
		for( int j = 0; j < CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX; j++ ){
			ACT_ATTACK_PL atk_id = GetPlayerActAttackPlayerId( j );
			if( (int)atk_id == 0 ){
				continue;
			}
			ActAttackData atk_data = GetActAttackPlayerData( atk_id );
			int now_count = m_model.GetMotionFrame();
			if( (int)ActMainCore.m_mode >= (int)ACT_MODE.INIT ){
				for( int i = 0; i < atk_data.se_id.Length; i++ ){
					if( atk_data.se_id[i] != -1 && m_se_end_frame < now_count ){
						add_se_frame = now_count;
						if( m_se_end_frame < atk_data.se_frame[i] && atk_data.se_frame[i] <= add_se_frame ){
							ActDef.SOUND_PlaySE( atk_data.se_id[i], m_model.m_mdl.transform.position );
						}
					}
				}
			}
		}
		if( add_se_frame != -1 ){
			m_se_end_frame = add_se_frame;
		}
	}

	// ダメージ時受付ユニークのタイマーを進める
	public new void ExecDamage()
	{
		// Hides the base method. It runs the base step, then counts the damage-acceptance timer
		// down once per call.
		base.ExecDamage();
		if( m_damage_my.timer > 0 ){
			m_damage_my.timer--;
		}
	}

	// モーションを指定して終了イベントで切り替えを飛ばしてこっちでチェンジする
	public void SetForceActMotionState(ACT_MOTION_PL_STATE mot_state)
	{
		// Ignores priority and clears the next, attack and interrupting motions. SetActMotionState
		// keeps an interrupting motion waiting.
		mot_state = CalcActMotionChangeBefore( mot_state );
		m_motion_state = (int)mot_state;
		SetMotionModel();
		m_attack_motion_state = -1;
		m_next_motion_state = -1;
		m_warikomi_motion_state = -1;
		CalcActMotionChangeAfter();
	}

	// モーションセット(優先度を下回っていると変わらない)
	public void SetActMotionState(ACT_MOTION_PL_STATE mot_state)
	{
		ActMotionPlayerState new_state_data = GetActMotionPlayerState( mot_state );
		ActMotionPlayerState state_data = GetActMotionPlayerState( (ACT_MOTION_PL_STATE)m_motion_state );
		// A change to lower priority is dropped here; SetNextMotionState callers rely on the queue
		// keeping the request.
		if( new_state_data.prio >= state_data.prio ){
			mot_state = CalcActMotionChangeBefore( mot_state );
			m_motion_state = (int)mot_state;
			SetMotionModel();
			m_attack_motion_state = -1;
			m_next_motion_state = -1;
			CalcActMotionChangeAfter();
		}
	}

	private void SetMotionModel()
	{
		ActMotionPlayerData mot_state_data = GetActMotionPlayerData_state( (ACT_MOTION_PL_STATE)m_motion_state );
		if( mot_state_data.lock_data[m_job].kosi == 1 ){
			m_model.SetMotionKosi( mot_state_data.mot_id[m_job] );
		}else{
			m_model.SetMotionVec( mot_state_data.mot_id[m_job] );
		}
		// Keeps the model from starting a motion below ground level.
		if( m_model.m_pos.y < 0 ){
			m_model.m_pos.y = 0;
		}
		if( m_model.m_vec_pos.y < 0 ){
			m_model.m_vec_pos.y = 0;
		}
		// SetMotionKosi and SetMotionVec can change the model's angle, so the player's angle
		// follows it.
		m_rot_y = m_model.m_rot_y;
	}

	// 次のモーションを予約する(優先度が低いものは上書きしない)
	public void SetNextMotionState(ACT_MOTION_PL_STATE mot_state)
	{
		// A request of lower priority than the one already queued is dropped; equal or higher
		// replaces it.
		if( m_next_motion_state != -1 ){
			ActMotionPlayerState new_state_data = GetActMotionPlayerState( mot_state );
			ActMotionPlayerState state_data = GetActMotionPlayerState( (ACT_MOTION_PL_STATE)m_next_motion_state );
			if( new_state_data.prio >= state_data.prio ){
				m_next_motion_state = (int)mot_state;
			}
		}else{
			m_next_motion_state = (int)mot_state;
		}
	}

	// モーション変更前に呼ばれる処理
	public ACT_MOTION_PL_STATE CalcActMotionChangeBefore(ACT_MOTION_PL_STATE mot_state)
	{
		//攻撃モーションを抜けたらスキル枠をリセット
		ActMotionPlayerState new_state = GetActMotionPlayerState( mot_state );
		// Leaving attack priority forgets the running skill, so a later press of that button
		// starts it anew instead of chaining.
		if( new_state.prio != ACT_PRIO_PL.ATTACK ){
			m_now_skill_waku = ACT_SKILL_WAKU.NONE;
			m_now_atk_type = ACT_MOVE_ATK_TYPE.NORMAL;
			m_now_skill_at_idx = 0;
		}
		return mot_state;
	}

	// モーション変更後に呼ばれる処理
	public void CalcActMotionChangeAfter()
	{
		// Each attack set of the new motion gets a new m_attack_uniq, so two sets give uniq+1 and
		// uniq+2. Its effects, projectiles and camera move are started at once. m_fly_idx is
		// rewritten for every set, so only the last set's projectile indexes remain.
		for( int j = 0; j < CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX; j++ ){
			ACT_ATTACK_PL atk_id = GetPlayerActAttackPlayerId( j );
			if( (int)atk_id == 0 ){
				continue;
			}
			m_attack_uniq++;
			m_attack_uniq_set[j] = m_attack_uniq;	//モーションが終了するかヒットしていれば切れる

			ActAttackData state_data = GetActAttackPlayerData( atk_id );
			//エフェクト発生
			for( int i = 0; i < CActCharaBase.ACT_EFFECT_PLAY_PL_COUNT_MAX; i++ ){
				if( state_data.eff_play[i] != CActCharaBase.ACT_EFFECT_PLAY_NONE ){
					SetEffectPlay( state_data.eff_play[i], m_chara_type, m_motion_state, Vector3.zero, ACT_NODE.NONE, 0f );
				}
			}
			//発生飛び道具
			for( int i = 0; i < CActCharaBase.ACT_CHARA_FLY_COUNT_MAX; i++ ){
				m_fly_idx[i] = -1;
				if( state_data.fly[i] != -1 ){
					m_fly_idx[i] = CActFlyManager.SetFlyData( ACT_CHARA_TYPE.PLAYER, m_index, m_tgt_attack_chara_type, m_tgt_attack_chara_idx, state_data.fly[i], m_model.m_pos, m_rot_y, (int)atk_id, m_attack_uniq_set[j], m_motion_state, m_item_stock_idx, GetNowSkillId(), m_skill_tgt_pos );
				}
			}
			//カメラを飛ばす処理
			if( state_data.camera_add != ACT_ADD_CAMERA.NONE ){
				ActMainCore.m_camera.SetAddCamera( state_data.camera_add, state_data.camera_add_wait, ACT_CHARA_TYPE.PLAYER, m_index );
			}
		}
		// -1 lets sounds placed at frame 0 of the new motion play.
		m_se_end_frame = -1;
	}

	//--------------------------------------
	// 攻撃情報
	//--------------------------------------
	public ACT_ATTACK_PL GetPlayerActAttackPlayerId(int no)
	{
		// An index out of range hits the debug break and returns 0, and 0 means no attack in every
		// caller here. Only column 0 of the job's attack table is read.
		if( no < 0 || no >= CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX ){
			ActDef.DEBUG_BREAK();
			return (ACT_ATTACK_PL)0;
		}
		ActMotionPlayerData state_data = GetActMotionPlayerData_state( (ACT_MOTION_PL_STATE)m_motion_state );
		if( state_data.at_job_id[no] != ACT_ATTACK_PL_JOB.NONE ){
			ActAttackPlJobData job_data = GetActAttackPlJobData( state_data.at_job_id[no] );
			return job_data.attack_id[m_job, 0];
		}
		return (ACT_ATTACK_PL)0;
	}

	/// <summary>
	/// Projectile attacks give false and null, because their hits are judged by the projectile.
	/// </summary>
	public bool GetPlayerActAttackPlayerData(ref ActAttackData out_atk_data, int no)
	{
		out_atk_data = null;
		ACT_ATTACK_PL atk_id = GetPlayerActAttackPlayerId( no );
		if( (int)atk_id == 0 ){
			return false;
		}
		out_atk_data = GetActAttackPlayerData( atk_id );
		//飛び道具は飛び道具側で判定する
		for( int i = 0; i < CActCharaBase.ACT_CHARA_FLY_COUNT_MAX; i++ ){
			if( out_atk_data.fly[i] != -1 ){
				out_atk_data = null;
				return false;
			}
		}
		return true;
	}

	// 今のモーションがどのスキルのものか
	public void GetNowSkillInfo(ref ACT_SKILL_WAKU out_waku, ref int out_kosuu, ref ACT_PL_SKILL out_skill, ref ACT_SKILL_STOCK out_stock, ref ACT_MOVE_ATK_TYPE out_atk_type, ACT_MOTION_PL_STATE mot_state)
	{
		// When the motion does not match or no skill is running, the outputs keep whatever the
		// caller passed in.
		if( (int)mot_state != m_motion_state || m_now_skill_waku == ACT_SKILL_WAKU.NONE ){
			return;
		}
		int slot = (int)m_now_skill_waku;
		out_waku = m_now_skill_waku;
		out_skill = m_skill_id[slot];
		out_stock = GetWakuId2StockId( m_now_skill_waku );
		out_atk_type = m_now_atk_type;
	}

	//--------------------------------------
	// スキル
	//--------------------------------------
	// スキルセットに合わせてボタンにスキルを割り当てる
	public void SetSkillSlot()
	{
		// Button 0 is always stock 0. TYPE_1 puts stock 1 to 3 on buttons 1 to 3; any other type
		// puts stock 4 to 6 there.
		m_skill_id[0] = m_skill_stock[0];
		if( m_skill_set_type == ACT_SKILL_SET_TYPE.TYPE_1 ){
			for( int i = 1; i < 4; i++ ){
				m_skill_id[i] = m_skill_stock[i];
			}
		}else{
			for( int i = 4; i < 7; i++ ){
				m_skill_id[i - 4 + 1] = m_skill_stock[i];
			}
		}
	}

	public ACT_SKILL_STOCK GetWakuId2StockId(ACT_SKILL_WAKU waku)
	{
		// Reverse of SetSkillSlot: with a type other than TYPE_1, button 2 maps to stock 5.
		// Buttons 0 and from 4 up map to the same number.
		int slot = (int)waku;
		if( slot >= 1 && slot < 4 && m_skill_set_type != ACT_SKILL_SET_TYPE.TYPE_1 ){
			return (ACT_SKILL_STOCK)(slot + 4 - 1);
		}
		return (ACT_SKILL_STOCK)slot;
	}

	public ACT_PL_SKILL GetStockId2SkillId(ACT_SKILL_STOCK stock)
	{
		return m_skill_stock[(int)stock];
	}

	public ACT_SKILL_STOCK GetSkillID2StockID(ACT_PL_SKILL skill_id)
	{
		// Returns the first stock entry holding the skill, or NONE.
		for( int i = 0; i < SKILL_SLOT_MAX; i++ ){
			if( m_skill_stock[i] == skill_id ){
				return (ACT_SKILL_STOCK)i;
			}
		}
		return ACT_SKILL_STOCK.NONE;
	}

	// クールダウンの残り割合(0-1)
	public float GetCoolDownRate(ACT_SKILL_WAKU waku)
	{
		int slot = (int)waku;
		// A maximum of 0 or less gives 0, as for a skill never used. A timer of 45 with a maximum
		// of 90 gives 0.5.
		if( slot < 0 || slot >= SKILL_SLOT_MAX || m_cool_down_max[slot] <= 0f ){
			return 0f;
		}
		return m_cool_down_timer[slot]/m_cool_down_max[slot];
	}

	// スキルのクールダウンを進める(ストックチャージのスキルはExeStockChargeで)
	public void ExeSkill()
	{
		for( int i = 0; i < SKILL_SLOT_MAX; i++ ){
			// CHARGE_FULL skills are skipped here so that only ExeStockCharge refills them.
			if( m_cool_down_timer[i] > 0f && !IsStockChargeSkill( i ) ){
				m_cool_down_timer[i] -= Time.deltaTime*30f;
				if( m_cool_down_timer[i] < 0f ){
					m_cool_down_timer[i] = 0f;
				}
			}
		}
	}

	// スキルストックのチャージ: CHARGE_FULLのスキルはクールダウンを時間でなくチャージで満たす
	// (チャージ中はstock_charge_ari_pow、それ以外はstock_charge_zero_pow/フレーム)
	public void ExeStockCharge()
	{
		for( int i = 0; i < SKILL_SLOT_MAX; i++ ){
			if( m_cool_down_timer[i] <= 0f || !IsStockChargeSkill( i ) ){
				continue;
			}
			ActPlayerSkillData skill_data = GetActPlayerSkillData( m_skill_id[i] );
			float pow = skill_data.stock_charge_zero_pow;
			if( IsChargeMotion() ){
				pow = skill_data.stock_charge_ari_pow;
			}
			// pow is per 30-per-second frame, and the faster ari rate applies while any charge
			// motion runs.
			m_cool_down_timer[i] -= pow*Time.deltaTime*30f;
			if( m_cool_down_timer[i] < 0f ){
				m_cool_down_timer[i] = 0f;
			}
		}
	}

	private bool IsStockChargeSkill(int slot)
	{
		if( m_skill_id[slot] == ACT_PL_SKILL.NONE ){
			return false;
		}
		return GetActPlayerSkillData( m_skill_id[slot] ).stock_charge_type == ACT_STOCK_CHARGE_TYPE.CHARGE_FULL;
	}

	// SP回復(攻撃、ベルニエ、チャージ中以外)
	public void ExeSP()
	{
		ActMotionPlayerState state = GetActMotionPlayerState( (ACT_MOTION_PL_STATE)m_motion_state );
		// No regeneration during attack priority, vernier or charging. sp_kaihuku is per second,
		// so 10 per second with a buff of 1.5 over 0.02 s adds 0.3, capped at the maximum.
		if( state.prio == ACT_PRIO_PL.ATTACK || m_vernier_flag || IsChargeMotion() ){
			return;
		}
		ActPlayerData pdt = GetActPlayerData( (ACT_PL_JOB)m_job );
		m_sp += pdt.sp_kaihuku*m_buff.sp_speed*Time.deltaTime;
		if( m_sp > m_param.sp ){
			m_sp = m_param.sp;
		}
	}

	// チャージ中はSPを使ってチャージ力をためる
	public void ExecCharge()
	{
		// Outside a charge motion the stored power is reset. The charge state is left as it is, so
		// a release state set by ExecManiAttack survives.
		if( !IsChargeMotion() ){
			m_charge_pow = 0f;
			return;
		}
		if( m_charge_state == ACT_CHARGE_STATE.ST || m_charge_state == ACT_CHARGE_STATE.NONE ){
			m_charge_state = ACT_CHARGE_STATE.LP;
		}
		ActPlayerData pdt = GetActPlayerData( (ACT_PL_JOB)m_job );
		// Power counts seconds of charging while SP drains at sp_charge per second, clamped at 0.
		m_charge_pow += Time.deltaTime;
		m_sp -= pdt.sp_charge*Time.deltaTime;
		if( m_sp < 0f ){
			m_sp = 0f;
		}
	}

	public bool IsChargeMotion()
	{
		return m_motion_state == (int)ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CHARGE_WAIT
			|| m_motion_state == (int)ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CONST_CHARGE_WAIT
			|| m_motion_state == (int)ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CHARGE_WAIT_SP_EMPTY;
	}

	// チャージしながら走れるか(SPが残っている)
	public bool IsChargeRun()
	{
		return m_sp > 0f;
	}

	// チャージ終了時の攻撃リクエスト: ためた秒数のチャージレベル(1-3)、スキルのlv_lock_chargeより上には行かない
	public int GetChargeEndManiAttackType(float charge_pow, int lv)
	{
		// Truncates seconds into a level and caps it at 2. The level then steps down while it is
		// above 0, inside the skill's lv_lock_charge array, and needs more than lv. With 2.4 s,
		// lv_lock_charge {0,5,10} and lv 7, level 2 needs 10 and drops to 1, which passes, so 10
		// is returned. With 0.6 s the result is 9.
		int charge_lv = (int)(charge_pow/CHARGE_LV_TIME);
		if( charge_lv > MANI_ATTACK_CHARGE_END_3 - MANI_ATTACK_CHARGE_END_1 ){
			charge_lv = MANI_ATTACK_CHARGE_END_3 - MANI_ATTACK_CHARGE_END_1;
		}
		ACT_PL_SKILL skill = GetNowSkillId();
		if( skill != ACT_PL_SKILL.NONE ){
			byte[] lv_lock_charge = GetActPlayerSkillData( skill ).lv_lock_charge;
			while( charge_lv > 0 && charge_lv < lv_lock_charge.Length && lv < lv_lock_charge[charge_lv] ){
				charge_lv--;
			}
		}
		return MANI_ATTACK_CHARGE_END_1 + charge_lv;
	}

	// ガードはSPで受ける(Event_DAMAGE)ので、SPが尽きたらガードが解ける
	public void ExecGuard()
	{
		ActMotionPlayerState state = GetActMotionPlayerState( (ACT_MOTION_PL_STATE)m_motion_state );
		// Guard ends as soon as SP is gone, because Event_DAMAGE pays for guarded hits with SP.
		if( state.prio == ACT_PRIO_PL.GUARD && m_sp <= 0f ){
			SetForceActMotionState( ACT_MOTION_PL_STATE.IDLE );
		}
	}

	// ガード判定(ガード中に正面から受けた)
	public ACT_GUARD_FLAG IsGuard(float my_rot_y, float hit_rot_y)
	{
		ActMotionPlayerState state = GetActMotionPlayerState( (ACT_MOTION_PL_STATE)m_motion_state );
		// Only GUARD_2 or OFF come from here; Event_DAMAGE also prices GUARD_1 and GUARD_3.
		if( state.prio == ACT_PRIO_PL.GUARD && GetFrontBackType( my_rot_y, hit_rot_y ) == ACT_FB_TYPE.FRONT ){
			return ACT_GUARD_FLAG.GUARD_2;
		}
		return ACT_GUARD_FLAG.OFF;
	}

	// ベルニエ中はSPを使う、最低時間を進める
	public void ExecVernier()
	{
		// The minimum time counts in seconds, and the flag drops with it so the next vernier press
		// can start a new minimum.
		if( m_min_vernier_time > 0f ){
			m_min_vernier_time -= Time.deltaTime;
			if( m_min_vernier_time <= 0f ){
				m_min_vernier_time = 0f;
				m_min_vernier_flag = false;
			}
		}
		if( m_vernier_flag ){
			ActPlayerData pdt = GetActPlayerData( (ACT_PL_JOB)m_job );
			// SP drains at sp_vernier per second while a vernier request was last seen.
			m_sp -= pdt.sp_vernier*Time.deltaTime;
			if( m_sp < 0f ){
				m_sp = 0f;
			}
		}
	}

	public bool IsVernierMotion(ACT_MOTION_PL_STATE mot_state)
	{
		return (int)mot_state == m_motion_state && m_vernier_flag;
	}

	// パッドの向き(ニュートラルならout_nutralに1)
	public float GetPadRotY(ref int out_nutral)
	{
		// With the pad tilted, the angle is camera yaw plus pad angle, wrapped into -180 to 180:
		// 350 plus 30 gives 20. In neutral the player's own facing is returned.
		float cam_rot = Camera.main.transform.localEulerAngles.y;
		if( ActDef.m_act_pad.pad_rot_flag ){
			out_nutral = 0;
			float rot_y = cam_rot + ActDef.m_act_pad.pad_rot;
			if( rot_y > 180.0f ){
				rot_y -= 360.0f;
			}else if( rot_y < -180.0f ){
				rot_y += 360.0f;
			}
			return rot_y;
		}
		out_nutral = 1;
		return m_rot_y;
	}

	//--------------------------------------
	// 捕獲
	//--------------------------------------
	public void SetCatchEffect(int en_idx, int point)
	{
		m_catch_enemy_idx = en_idx;
		m_catch_gekiha_point = point;
	}

	public void ClearCatchEffect()
	{
		m_catch_enemy_idx = -1;
		m_catch_gekiha_point = 0;
	}

	// 捕獲した敵を連れているか
	public bool CalcCatchEnemy()
	{
		if( m_catch_enemy_idx < 0 ){
			return false;
		}
		// The enemy must still be caught and name this player; a catch taken over by someone else
		// counts as gone.
		CActEnemy enemy = ActMainCore.m_enemy[m_catch_enemy_idx];
		return enemy != null && enemy.m_catch_state == ACT_CATCH_STATE.CATCH_OK && enemy.m_catch_chara_idx == m_index;
	}

	// 捕獲を自分から解除する
	public void CatchCancel()
	{
		// Does nothing unless this player holds the enemy. The unlock is pushed to the others and
		// then applied to the enemy locally. The buffer is freed right after PushEvent, so
		// PushEvent must finish with it before returning.
		if( !CalcCatchEnemy() ){
			return;
		}
		CActEnemy enemy = ActMainCore.m_enemy[m_catch_enemy_idx];
		ActEventBase send_event = new ActEventBase();
		send_event.id = ACT_EVENT.CATCH_UNLOCK;
		send_event.flag = ACT_EVENT_FLAG.SEND;
		send_event.send_player_id = ActDef.m_self_id;
		send_event.unique_id = 10;
		int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
		System.IntPtr ptr = Marshal.AllocHGlobal( size );
		ActEvent_CATCH_UNLOCK send_param = new ActEvent_CATCH_UNLOCK();
		send_param.chara_type = enemy.m_chara_type;
		send_param.chara_idx = enemy.m_index;
		send_param.unlock_pl_idx = m_index;
		Marshal.StructureToPtr( send_param, ptr, false );
		CActEventMgr.PushEvent( send_event, ptr );
		if( System.IntPtr.Zero != ptr ){
			Marshal.FreeHGlobal( ptr );
		}
		enemy.Event_CATCH_UNLOCK( send_event, send_param );
	}

	// 捕獲していた敵がいなくなったら解除
	public void ExecCatch()
	{
		// Forgets the catch once the enemy is no longer held by this player.
		if( m_catch_enemy_idx >= 0 && !CalcCatchEnemy() ){
			ClearCatchEffect();
		}
	}

	//--------------------------------------
	// ダメージ
	//--------------------------------------
	public override Vector3 GetNodePos(ACT_NODE act_node_id)
	{
		Vector3 out_pos = Vector3.zero;
		// An out-of-range node hits the debug break. GLOBAL and out-of-range nodes give the zero
		// vector.
		if( (int)act_node_id < 0 || (int)act_node_id >= (int)ACT_NODE.MAX ){
			ActDef.DEBUG_BREAK();
			return out_pos;
		}
		if( act_node_id != ACT_NODE.GLOBAL ){
			out_pos = m_model.GetNodePos( act_node_id );
		}
		return out_pos;
	}

	public override Quaternion GetNodeRotation(ACT_NODE act_node_id)
	{
		Quaternion out_rotation = Quaternion.identity;
		// GLOBAL gives the identity rotation; there is no range check here.
		if( act_node_id != ACT_NODE.GLOBAL ){
			out_rotation = m_model.GetNodeRotation( act_node_id );
		}
		return out_rotation;
	}

	// このアタックから対象にダメージを与えられるか
	public bool IsDamage(ACT_CHARA_TYPE chara_type, int ch_idx, int attack_uniq, int at_id, ActAttackHitData hit_data)
	{
		// Invincibility frames and KURAI make the player invincible, a RESIVE_DAMAGE hit lifts
		// both, and m_muteki_flag overrides all of these. Otherwise the per-attack hit count
		// decides.
		ActMotionPlayerFrameData frame_data = GetActMotionPlayerFrameData_state( (ACT_MOTION_PL_STATE)m_motion_state );
		bool now_muteki = IsFrameIn( frame_data.parts[m_job].muteki_s, frame_data.parts[m_job].muteki_e );
		if( m_st_change_time[(int)ACT_ST_SPECIAL.KURAI] > 0 ){
			now_muteki = true;
		}
		if( hit_data.damage_hit == ACT_DAMAGE_HIT.RESIVE_DAMAGE ){
			now_muteki = false;
		}
		if( m_muteki_flag ){
			now_muteki = true;
		}
		if( now_muteki ){
			return false;
		}

		return IsDamageHitCount( chara_type, ch_idx, attack_uniq, at_id );
	}

	// アーマー中か
	public bool IsArmor()
	{
		ActMotionPlayerFrameData frame_data = GetActMotionPlayerFrameData_state( (ACT_MOTION_PL_STATE)m_motion_state );
		return IsFrameIn( frame_data.parts[m_job].armor_s, frame_data.parts[m_job].armor_e );
	}

	// 相手にダメージを与えたときのエンチャント
	public ACT_BUKI_ENC CalcEnchantDamage()
	{
		// An enchant index at or past enc_prob gives no enchant. With a probability of 30,
		// ACT_RAND_I()%100 hits for 30 of its 100 results.
		if( m_enc == ACT_BUKI_ENC.NONE ){
			return ACT_BUKI_ENC.NONE;
		}
		int enc_idx = (int)m_enc - 1;
		if( enc_idx >= 0 && enc_idx < m_slot_data.enc_prob.Length ){
			if( ActDef.ACT_RAND_I()%100 < m_slot_data.enc_prob[enc_idx] ){
				return m_enc;
			}
		}
		return ACT_BUKI_ENC.NONE;
	}

	// ドレイン量(ドレインを持つデータ、パラメータが無いので0: README)
	public int CalcDrainDanage()
	{
		return 0;
	}

	// ダメージイベント発行(このプレイヤーがダメージを受ける)
	public void SetDamage(
							ref ACT_DAMAGE_TYPE out_damage_type,
							ACT_CHARA_TYPE chara_type, int ch_idx, int at_id,
							int hit_id, int at_uniq, float rot_y, bool hinshi_flag, ACT_SKILL_WAKU skill_waku,
							ACT_PL_SKILL skill_id,
							float hit_rot_y, float huki_kyori_rate
							)
	{
		// Works out the damage this player takes from the attacker given by chara_type and ch_idx.
		// It pushes the result to the others and applies it here through Event_DAMAGE.
		ActEventBase send_event = new ActEventBase();
		send_event.id = ACT_EVENT.DAMAGE;
		send_event.flag = ACT_EVENT_FLAG.SEND;
		send_event.send_player_id = ActDef.m_self_id;
		send_event.unique_id = 10;
		int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
		System.IntPtr ptr = Marshal.AllocHGlobal( size );
		ActEvent_DAMAGE send_param = new ActEvent_DAMAGE();

		send_param.chara_type = ACT_CHARA_TYPE.PLAYER;
		send_param.chara_idx = m_index;
		send_param.damage_chara_type = chara_type;
		send_param.damage_chara_idx = ch_idx;
		send_param.attack_uniq = at_uniq;
		send_param.hukitobi_rot_y = rot_y;
		send_param.attack_char_id = at_id;
		send_param.attack_hit_id = hit_id;
		send_param.enchant_hit = ACT_BUKI_ENC.NONE;
		// Front or back and guard come from this player's facing against the knock-back angle.
		send_param.fb_type = GetFrontBackType( m_rot_y, send_param.hukitobi_rot_y );
		send_param.guard_type = IsGuard( m_rot_y, rot_y );
		send_param.damage_type = ACT_DAMAGE_TYPE.NORMAL;
		send_param.s_armor = IsArmor();
		send_param.hit_rot_y = hit_rot_y;
		send_param.hit_kyori_rate = huki_kyori_rate;
		send_param.skill_id = ACT_PL_SKILL.NONE;
		send_param.combo = ActMainCore.GetNowCombo();

		ActAttackHitData hit_data = GetActAttackHitData( chara_type, send_param.attack_hit_id );

		ActDamageCalcDfData df_data = new ActDamageCalcDfData();
		df_data.param = m_param;
		df_data.buff_data = m_buff;
		df_data.slot_data = m_slot_data;

		ActDamageCalcAtData at_data = new ActDamageCalcAtData();
		// Defaults for an attack without skill data: whole-number type, no effect, power
		// ACT_HUNDRED, bust rate 1.
		at_data.skill_change_tgt = ACT_SKILL_CHANGE_TGT.NONE;
		at_data.skill_num_type = ACT_SKILL_NUM_TYPE.SEISUU;
		at_data.skill_effect = 0;
		at_data.skill_attack_power = ActDef.ACT_HUNDRED;
		at_data.hp_rcv = 0;
		at_data.hp_auto = 0;
		at_data.bust_rate = 1.0f;
		// Attack stats come from the attacker's own arrays. A player attacker with a skill also
		// adds that skill's values, looked up by the attacker's stock index.
		switch( chara_type ){
		case ACT_CHARA_TYPE.PLAYER:
			CActPlayer player = ActMainCore.m_player[ch_idx];
			send_param.enchant_hit = player.CalcEnchantDamage();
			send_param.buki_enc = player.m_enc;
			at_data.param = player.m_param;
			at_data.buff_data = player.m_buff;
			at_data.slot_data = player.m_slot_data;
			if( skill_id != ACT_PL_SKILL.NONE ){
				ActPlayerSkillData skill_data = GetActPlayerSkillData( skill_id );
				send_param.skill_id = skill_id;
				ACT_SKILL_STOCK stock = player.GetSkillID2StockID( skill_id );
				if( (int)stock >= 0 ){
					at_data.skill_change_tgt = skill_data.skill_change_tgt;
					at_data.skill_num_type = player.m_skill_num_type[(int)stock];
					at_data.skill_effect = player.m_skill_effect[(int)stock];
					at_data.skill_attack_power = player.m_skill_attack_power[(int)stock];
				}
			}
			break;
		case ACT_CHARA_TYPE.ENEMY:
		case ACT_CHARA_TYPE.MY_ENEMY:
			at_data.param = ActMainCore.m_enemy[ch_idx].m_param;
			at_data.buff_data = ActMainCore.m_enemy[ch_idx].m_buff;
			at_data.slot_data = ActMainCore.m_enemy[ch_idx].m_slot_data;
			break;
		case ACT_CHARA_TYPE.ENEMY_BOSS:
			at_data.param = ActMainCore.m_boss[ch_idx].m_param;
			at_data.buff_data = ActMainCore.m_boss[ch_idx].m_buff;
			at_data.slot_data = ActMainCore.m_boss[ch_idx].m_slot_data;
			break;
		}
		at_data.hit_id = hit_id;
		at_data.hit_data = hit_data;
		at_data.fb_type = send_param.fb_type;
		at_data.hit_chara_type = chara_type;
		at_data.hit_chara_idx = ch_idx;
		CalcDamagePoint( ref send_param.damage_type, ref send_param.damage, ref send_param.damage_rand, at_data, df_data );

		//ガード中は状態異常にならない
		bool no_st = send_param.guard_type != ACT_GUARD_FLAG.OFF;
		byte[] st_param = new byte[(int)ACT_ST_PARAM.MAX];
		for( int i = 0; i < (int)ACT_ST_PARAM.MAX; i++ ){
			st_param[i] = CalcStParam( (ACT_ST_PARAM)i, CActCharaBase.CalcAttackStParamVal( m_chara_type, (ACT_ST_PARAM)i, chara_type, ch_idx, hit_data ), send_param.s_armor, no_st );
		}
		// Event_DAMAGE treats a byte of 1 as the status being inflicted and any other value as a
		// resistance drop.
		send_param.st_param_stagger = st_param[(int)ACT_ST_PARAM.STAGGER];
		send_param.st_param_poison = st_param[(int)ACT_ST_PARAM.POISON];
		send_param.st_param_flinch = st_param[(int)ACT_ST_PARAM.FLINCH];
		send_param.st_param_paralysis = st_param[(int)ACT_ST_PARAM.PARALYSIS];
		send_param.st_param_freeze = st_param[(int)ACT_ST_PARAM.FREEZE];
		send_param.st_param_stun = st_param[(int)ACT_ST_PARAM.STUN];
		send_param.st_param_sleep = st_param[(int)ACT_ST_PARAM.SLEEP];
		send_param.st_param_burn = st_param[(int)ACT_ST_PARAM.BURN];
		send_param.st_param_kb = st_param[(int)ACT_ST_PARAM.KB];
		send_param.st_param_curse = st_param[(int)ACT_ST_PARAM.CURSE];

		out_damage_type = send_param.damage_type;

		Marshal.StructureToPtr( send_param, ptr, false );
		CActEventMgr.PushEvent( send_event, ptr );
		if( System.IntPtr.Zero != ptr ){
			Marshal.FreeHGlobal( ptr );
		}

		Event_DAMAGE( send_event, send_param );	//自分にも送る
	}

	// 攻撃が相手に当たった: 自分のヒットはコンボを数え、スキルのコンボ条件を満たしたらコンボスキル
	public void SetHit(ACT_CHARA_TYPE chara_type, int ch_idx, ActAttackData attack_data, ActAttackHitData hit_data, ACT_DAMAGE_TYPE damage_type)
	{
		if( attack_data == null ){
			ActDef.DEBUG_BREAK();
			return;
		}
		// MISS hits and hits by other clients' players are not counted, so only the local player
		// adds to the shared combo.
		if( damage_type == ACT_DAMAGE_TYPE.MISS || m_index != ActDef.m_self_id ){
			return;
		}
		ActMainCore.SetCombo( ActMainCore.GetNowCombo() + 1 );

		ACT_PL_SKILL skill = GetNowSkillId();
		if( skill == ACT_PL_SKILL.NONE ){
			return;
		}
		ActPlayerSkillData skill_data = GetActPlayerSkillData( skill );
		// Fires only when the combo equals combo_st_val: with 10 it fires on the 10th hit and not
		// again on the 11th.
		if( skill_data.combo_st_type != ACT_COMBO_ST_TYPE.HIT_COUNT || ActMainCore.GetNowCombo() != skill_data.combo_st_val ){
			return;
		}
		ActEventBase send_event = new ActEventBase();
		send_event.id = ACT_EVENT.COMBO_SKILL;
		send_event.flag = ACT_EVENT_FLAG.SEND;
		send_event.send_player_id = ActDef.m_self_id;
		send_event.unique_id = 10;
		int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
		System.IntPtr ptr = Marshal.AllocHGlobal( size );
		ActEvent_COMBO_SKILL send_param = new ActEvent_COMBO_SKILL();
		send_param.skill_id = skill;
		send_param.skill_waku = m_now_skill_waku;
		Marshal.StructureToPtr( send_param, ptr, false );
		CActEventMgr.PushEvent( send_event, ptr );
		if( System.IntPtr.Zero != ptr ){
			Marshal.FreeHGlobal( ptr );
		}
		Event_COMBO_SKILL( send_event, send_param );	//自分にも送る
	}

	//--------------------------------------
	// イベント(共通系)
	//--------------------------------------

	public void Event_ATTACK(ActEvent_ATTACK data)
	{
		// Stored for this player's next Exec, which applies it through ExecManiAttack and then
		// clears it. The hanyou layout matches ExecEventAttack's packing: [1] pad neutral, [2] to
		// [4] the target.
		m_mani_attack.type = data.attack_type;
		m_mani_attack.rot_y = data.rot_y;
		m_mani_attack.pad_rot_y = data.pad_rot_y;
		m_mani_attack.wait_time = data.wait_time;
		m_mani_attack.hanyou[0] = data.hp_state;
		m_mani_attack.hanyou[1] = data.pad_rot_nutral;
		m_mani_attack.hanyou[2] = (int)data.tgt_chara_type;
		m_mani_attack.hanyou[3] = data.tgt_chara_idx;
		m_mani_attack.hanyou[4] = (int)data.tgt_chara_node;
		m_mani_attack.tap_skill_waku_id = data.tap_skill_waku_id;
		m_mani_attack.tap_pos = data.tap_pos;
		m_tgt_attack_chara_type = data.tgt_chara_type;
		m_tgt_attack_chara_idx = data.tgt_chara_idx;
		m_tgt_attack_chara_node = data.tgt_chara_node;
		// Any received event resets the no-event count that CActPlayerFriend.ExecNoEvent increases
		// each frame.
		m_no_event_timer = 0;
	}

	// ダメージ受信
	public virtual void Event_DAMAGE(ActEventBase ev_base, ActEvent_DAMAGE ev_data)
	{
		ActAttackData state_data = GetActAttackData( ev_data.damage_chara_type, ev_data.attack_char_id );
		ActAttackHitData hit_data = GetActAttackHitData( ev_data.damage_chara_type, ev_data.attack_hit_id );

		// The hit is recorded before the MISS and exist checks, so the same attack cannot hit
		// again even when it missed.
		SetDamageUniq( state_data, hit_data, ev_data.damage_chara_type, ev_data.damage_chara_idx, ev_data.attack_uniq );

		if( ev_data.damage_type == ACT_DAMAGE_TYPE.MISS || !IsCalc() ){
			return;
		}

		// force_zero leaves HP unchanged. A negative total heals, capped at the maximum.
		int hp_set = ev_data.damage + ev_data.damage_rand;
		if( ev_data.force_zero ){
			hp_set = 0;
		}
		m_hp -= hp_set;
		if( m_hp < 0 ){
			m_hp = 0;
		}
		if( m_hp > m_param.hp ){
			m_hp = m_param.hp;	//オーバーヒール防止
		}

		//ガードはSPで受ける
		if( ev_data.guard_type != ACT_GUARD_FLAG.OFF ){
			ActPlayerData pdt = GetActPlayerData( (ACT_PL_JOB)m_job );
			float guard_sp = pdt.sp_guard2;
			if( ev_data.guard_type == ACT_GUARD_FLAG.GUARD_1 ){
				guard_sp = pdt.sp_guard1;
			}else if( ev_data.guard_type == ACT_GUARD_FLAG.GUARD_3 ){
				guard_sp = pdt.sp_guard3;
			}
			m_sp -= guard_sp;
			if( m_sp < 0f ){
				m_sp = 0f;
			}
		}

		byte[] st_param_info = new byte[(int)ACT_ST_PARAM.MAX];
		st_param_info[(int)ACT_ST_PARAM.STAGGER] = ev_data.st_param_stagger;
		st_param_info[(int)ACT_ST_PARAM.POISON] = ev_data.st_param_poison;
		st_param_info[(int)ACT_ST_PARAM.FLINCH] = ev_data.st_param_flinch;
		st_param_info[(int)ACT_ST_PARAM.PARALYSIS] = ev_data.st_param_paralysis;
		st_param_info[(int)ACT_ST_PARAM.FREEZE] = ev_data.st_param_freeze;
		st_param_info[(int)ACT_ST_PARAM.STUN] = ev_data.st_param_stun;
		st_param_info[(int)ACT_ST_PARAM.SLEEP] = ev_data.st_param_sleep;
		st_param_info[(int)ACT_ST_PARAM.BURN] = ev_data.st_param_burn;
		st_param_info[(int)ACT_ST_PARAM.KB] = ev_data.st_param_kb;
		st_param_info[(int)ACT_ST_PARAM.CURSE] = ev_data.st_param_curse;
		bool set_flag = false;
		// Statuses and the hit's status change only apply while the player is still alive after
		// the damage.
		if( m_hp > 0 ){
			for( int i = 0; i < (int)ACT_ST_PARAM.MAX; i++ ){
				int st_val = CActCharaBase.CalcAttackStParamVal( m_chara_type, (ACT_ST_PARAM)i, ev_data.damage_chara_type, ev_data.damage_chara_idx, hit_data );
				if( st_param_info[i] == 1 ){
					set_flag = true;
					SetStParam( (ACT_ST_PARAM)i, (ACT_ST_PARAM)i, st_val );	//状態異常発生
				}else{
					SetStParam( ACT_ST_PARAM.NONE, (ACT_ST_PARAM)i, st_val );	//耐性低下
				}
			}
			SetStatusChange( hit_data.status_change, ev_data.damage_chara_type, 1f, false, 0f );
		}

		//HIT_STOP処理
		SetHitStop( (hit_data.mot_stop + ActMainCore.DBGPRM.HIT_ADD_MOT_STOP)/30f, ev_data.damage_chara_type, ev_data.damage_chara_idx );

		if( m_index == ActDef.m_self_id ){
			ActMainCore.m_camera.Shake( hit_data.shake );
		}

		//ふっとび(アーマー、ガード中以外)
		if( set_flag && !ev_data.s_armor && ev_data.guard_type == ACT_GUARD_FLAG.OFF && m_air == 0 ){
			float speed_x_r = ActDef.ActSin( ActDef.DEGtoRAD( ev_data.hukitobi_rot_y ) );
			float speed_z_r = ActDef.ActCos( ActDef.DEGtoRAD( ev_data.hukitobi_rot_y ) );
			float tmp_tate = hit_data.tate + ActMainCore.DBGPRM.HIT_ADD_TATE;
			float tmp_yoko = hit_data.yoko + ActMainCore.DBGPRM.HIT_ADD_YOKO;
			float tmp_takasa = hit_data.takasa + ActMainCore.DBGPRM.HIT_ADD_TAKASA;
			ActPlayerData pdt = GetActPlayerData( (ACT_PL_JOB)m_job );
			m_speedv.x = (tmp_tate*speed_x_r + tmp_yoko*speed_z_r)*pdt.hukitobi_rate;
			m_speedv.y = tmp_takasa*pdt.hukitobi_rate;
			m_speedv.z = (tmp_tate*speed_z_r - tmp_yoko*speed_x_r)*pdt.hukitobi_rate;
		}

		//エンチャントダメージ取得
		SetEnchantDamage( ev_data.enchant_hit, ev_data.damage_chara_type, ev_data.damage_chara_idx, ev_data.chara_type, ev_data.chara_idx );

		//ダメージエフェクト処理
		SetEffectPlay( hit_data.damage_eff, ev_data.damage_chara_type, CActCharaBase.ACT_MOT_EFF_PLAY_ALL_OK, Vector3.zero, ACT_NODE.NONE, ev_data.hit_rot_y );

		//やられた(動かしているクライアントが通知する)
		if( m_hp <= 0 && m_think_player_id == ActDef.m_self_id ){
			ActEventBase dead_event = new ActEventBase();
			dead_event.id = ACT_EVENT.DEAD_WAIT;
			dead_event.flag = ACT_EVENT_FLAG.SEND;
			dead_event.send_player_id = ActDef.m_self_id;
			dead_event.unique_id = 10;
			int dead_size = CActEventMgr.s_act_event_size_tbl[(int)dead_event.id];
			System.IntPtr dead_ptr = Marshal.AllocHGlobal( dead_size );
			ActEvent_DEAD_WAIT dead_param = new ActEvent_DEAD_WAIT();
			dead_param.chara_type = ACT_CHARA_TYPE.PLAYER;
			dead_param.chara_idx = m_index;
			Marshal.StructureToPtr( dead_param, dead_ptr, false );
			CActEventMgr.PushEvent( dead_event, dead_ptr );
			if( System.IntPtr.Zero != dead_ptr ){
				Marshal.FreeHGlobal( dead_ptr );
			}
			Event_DEAD_WAIT( dead_param );
		}
	}

	// やられてコンティニュー待ち
	public void Event_DEAD_WAIT(ActEvent_DEAD_WAIT data)
	{
		// Only a live player can enter the wait, so a repeated report changes nothing.
		if( m_exist != ACT_EXIST.ON ){
			return;
		}
		m_exist = ACT_EXIST.DEAD_WAIT;
		m_hp = 0;
		StatusChangeAllClear();
		// Releases a held enemy with an unlock event before projectiles and effects are cleared.
		CatchCancel();
		CActFlyManager.ClearFlyData( ACT_CHARA_TYPE.PLAYER, m_index );
		EndEffectPlayAll();
		ActMainCore.SetContinueWait( m_index );
	}

	// 復活
	public void Event_ALIVE(ActEvent_ALIVE data)
	{
		// Revival restores full HP and SP and forces IDLE whatever the motion was.
		m_exist = ACT_EXIST.ON;
		m_hp = m_param.hp;
		m_sp = m_param.sp;
		StatusChangeAllClear();
		SetPlayerDrawFlag( true );
		SetForceActMotionState( ACT_MOTION_PL_STATE.IDLE );
	}

	// コンティニューしなかった
	public void Event_DEAD(ActEvent_DEAD data)
	{
		m_exist = ACT_EXIST.END;
		m_hp = 0;
		StatusChangeAllClear();
		// Only the local catch record is cleared here; no unlock event is sent.
		ClearCatchEffect();
		CActFlyManager.ClearFlyData( ACT_CHARA_TYPE.PLAYER, m_index );
		EndEffectPlayAll();
	}

	// バトルから抜けた
	public void Event_EXIT()
	{
		m_exist = ACT_EXIST.END;
		CatchCancel();
		CActFlyManager.ClearFlyData( ACT_CHARA_TYPE.PLAYER, m_index );
		EndEffectPlayAll();
	}

	// 通信が切れたプレイヤー
	public void SetudanEnd()
	{
		// Ends the player and hides its model, shadow and weapons.
		m_exist = ACT_EXIST.END;
		CActFlyManager.ClearFlyData( ACT_CHARA_TYPE.PLAYER, m_index );
		EndEffectPlayAll();
		SetPlayerDrawFlag( false );
	}

	// 表示切り替え
	public void SetPlayerDrawFlag(bool flag)
	{
		// Also sets m_shadow_off and toggles each weapon object that exists.
		m_model.m_renderer.ForEach( t => { t.enabled = flag; } );
		m_model_shadow.m_renderer.enabled = flag;
		m_shadow_off = !flag;
		for( int i = 0; i < ActDef.ACT_BUKI_MAX; i++ ){
			if( m_buki_model_obj[i] != null ){
				m_buki_model_obj[i].SetActive( flag );
			}
		}
	}

	// 考えるプレイヤーの変更
	public void Event_CHANGE_TGT(ActEvent_CHANGE_TGT data)
	{
		// Indexes outside 0 to ACT_PLAYER_MAX minus 1 are ignored.
		if( data.player_idx >= 0 && data.player_idx < ActDef.ACT_PLAYER_MAX ){
			m_think_player_id = data.player_idx;
			m_no_event_timer = 0;
		}
	}

	// 防衛AIの思考受信
	public void Event_PL_AI(ActEvent_PL_AI data)
	{
		m_ai_think_timer = data.ai_think_timer;
		m_ai_kyori_type = data.ai_kyori_type;
		m_ai_act_no = data.ai_act_no;
		m_ai_act_end = data.ai_act_end;
		m_ai_tgt_chara_type = data.ai_tgt_chara_type;
		m_ai_tgt_chara_idx = data.ai_tgt_chara_idx;
		m_ai_tgt_move_flag = data.ai_tgt_move_flag;
		m_no_event_timer = 0;
	}

	// 防衛AIの目標座標到着
	public void Event_TGT_POS_ARRIVE(ActEvent_TGT_POS_ARRIVE data)
	{
		m_ai_tgt_pos_idx = data.ai_tgt_pos_idx;
	}

	// スキルセットの切り替え
	public void Event_SKILL_CHANGE(ActEventBase ev_base, ActEvent_SKILL_CHANGE data)
	{
		// Only the button mapping changes. Cooldowns stay with the buttons, so a timer running on
		// button 2 now blocks the skill newly placed there.
		m_skill_set_type = data.skill_set_type;
		SetSkillSlot();
	}

	// コンボスキル: スキルのcombo_status_changeをcombo_tgtに付ける
	public void Event_COMBO_SKILL(ActEventBase ev_base, ActEvent_COMBO_SKILL data)
	{
		ActPlayerSkillData skill_data = GetActPlayerSkillData( data.skill_id );
		// Only MYSELF and MIKATA_ALL are handled. The second gives the status to every existing
		// live player, this one included.
		if( skill_data.combo_tgt == ACT_TGT.MYSELF ){
			SetStatusChange( skill_data.combo_status_change, ACT_CHARA_TYPE.PLAYER, 1f, false, 0f );
		}else if( skill_data.combo_tgt == ACT_TGT.MIKATA_ALL ){
			for( int i = 0; i < ActDef.ACT_PLAYER_MAX; i++ ){
				if( ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc_live() ){
					ActMainCore.m_player[i].SetStatusChange( skill_data.combo_status_change, ACT_CHARA_TYPE.PLAYER, 1f, false, 0f );
				}
			}
		}
	}

	//--------------------------------------
	// ロード時のエフェクト数
	//--------------------------------------
	public static void CalcUseEffectCount(ref int[] out_eff_count, ACT_PL_JOB job, int lv, ACT_PL_SKILL[] skill_id, ACT_SKILL_EFF_LV[] skill_eff_lv)
	{
		// For each effect id, keeps the highest count any single attack motion of the given skills
		// uses: a motion starting effect E twice and another using it once give 2.
		// AddUseEffectCount then merges that into out_eff_count.
		int[] use_effect = new int[(int)ACT_EFFECT.MAX];
		for( int s = 0; s < skill_id.Length; s++ ){
			if( skill_id[s] == ACT_PL_SKILL.NONE ){
				continue;
			}
			ActPlayerSkillData skill_data = GetActPlayerSkillData( skill_id[s] );
			CalcUseEffectCountMotion( ref use_effect, job, skill_data.at_mot );
			CalcUseEffectCountMotion( ref use_effect, job, skill_data.move_at_mot );
			CalcUseEffectCountMotion( ref use_effect, job, skill_data.vernier_at_mot );
		}
		AddUseEffectCount( out_eff_count, use_effect );
	}

	// モーションで使うエフェクトの最大数を更新
	private static void CalcUseEffectCountMotion(ref int[] out_max_eff_count, ACT_PL_JOB job, ACT_MOTION_PL_STATE[] mot_states)
	{
		if( mot_states == null ){
			return;
		}
		for( int m = 0; m < mot_states.Length; m++ ){
			if( mot_states[m] == ACT_MOTION_PL_STATE.NONE ){
				continue;
			}
			// Counted per motion, so effects of different motions are not added together.
			int[] use_effect = new int[(int)ACT_EFFECT.MAX];
			ActMotionPlayerData mot_data = GetActMotionPlayerData_state( mot_states[m] );
			for( int j = 0; j < CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX; j++ ){
				if( mot_data.at_job_id[j] == ACT_ATTACK_PL_JOB.NONE ){
					continue;
				}
				ActAttackPlJobData job_data = GetActAttackPlJobData( mot_data.at_job_id[j] );
				ACT_ATTACK_PL atk_id = job_data.attack_id[(int)job, 0];
				if( (int)atk_id == 0 ){
					continue;
				}
				ActAttackData atk_data = GetActAttackPlayerData( atk_id );
				for( int i = 0; i < CActCharaBase.ACT_EFFECT_PLAY_PL_COUNT_MAX; i++ ){
					if( atk_data.eff_play[i] != CActCharaBase.ACT_EFFECT_PLAY_NONE ){
						ActEffectPlayData play_data = GetActEffectPlayData( ACT_CHARA_TYPE.PLAYER, atk_data.eff_play[i] );
						if( play_data.eff_id != ACT_EFFECT.NONE ){
							use_effect[(int)play_data.eff_id]++;
						}
					}
				}
			}
			for( int i = 0; i < (int)ACT_EFFECT.MAX; i++ ){
				if( out_max_eff_count[i] < use_effect[i] ){
					out_max_eff_count[i] = use_effect[i];
				}
			}
		}
	}
}
