/*
 * Drives one enemy: it loads the enemy's model and projectiles, initialises it from placement
 * data, and each frame runs its AI, movement, motion state machine, damage and capture handling.
 * Exec runs a frame. It ticks status effects, leave timers and capture first. Then, depending on
 * capture, hit stop, stun, paralysis or sleep, it runs a subset of ExecManiMove, ExecModel,
 * ExecDamage and ExeMotionState; only the normal path also runs ExecCalcAi and ExecManiAttack.
 * ExecAi fills m_mani_move and m_mani_attack from AI decisions and broadcasts them. AI, target,
 * damage, death and capture changes go out through CActEventMgr as marshalled structs and are also
 * applied locally through the matching Event_ handler. Every motion change passes through
 * SetForceActMotionState or SetActMotionState, which wrap CalcActMotionChangeBefore (run while the
 * old motion is still current) and CalcActMotionChangeAfter.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;

/// <summary>
/// Most state lives in CActCharaBase (m_model, m_motion_state, m_hp, m_param, status timers, effect
/// and projectile helpers). m_index is this enemy's slot in ActMainCore.m_enemy and serves as its
/// identity in every event it sends.
/// </summary>
public class CActEnemy : CActCharaBase
{
	/// <summary>
	/// Player slot the enemy is angry at. Set from CalcTgtPlayerIdx at init, then changed by
	/// Event_CHANGE_TGT (which only accepts 0..5), by anger totals and by capture.
	/// </summary>
	public int m_tgt_player_id;
	public float m_offset_y;
	/// <summary>
	/// NOW means active. APPEAR_WAIT means placed but not yet appeared, or waiting to respawn.
	/// IsCalc and IsCalc_live require NOW, so a waiting enemy is skipped by targeting loops.
	/// </summary>
	public ACT_ENEMY_STATE m_state;
	/// <summary>
	/// Sleep time in 30-per-second frame units. ExecManiMove counts it down; when it reaches zero
	/// it queues EMOTION01, and while it is positive the AI move is forced to AI_INIT.
	/// </summary>
	public float m_wait_time;
	public int m_place_stage_idx;
	/// <summary>
	/// Frames to wait before ExecAiAttack may pick another attack; it is refreshed from
	/// mani_attack.wait_time whenever an attack is started.
	/// </summary>
	public float m_at_wait_time;
	/// <summary>
	/// Countdown until the next MOVE event is broadcast; see EN_MOVE_SEND_TIME.
	/// </summary>
	public int m_move_send_timer;
	/// <summary>
	/// Set to 1 while the stun motion is active. CalcActMotionChangeBefore clears it, together with
	/// the STUN status, once the motion leaves STUN or STUN_END for anything but a blow-away start.
	/// Death also clears it.
	/// </summary>
	public int m_stan;
	/// <summary>
	/// Counts down at 30 per second in ExecAiThink; a new action is drawn only once it is at or
	/// below zero.
	/// </summary>
	public float m_ai_think_timer;
	/// <summary>
	/// Distance band whose action table the current action came from; it indexes ai_data.kyori_data
	/// and ai_data.yarare.
	/// </summary>
	public ACT_AI_KYORI_TYPE m_ai_kyori_type;
	/// <summary>
	/// 1 while an HP-threshold action is pending or running. In that state m_ai_act_no holds an
	/// ACT_AI_HP value used to index ai_data.hp_act, not an index into the distance table.
	/// </summary>
	public int m_ai_hp_action;
	public int m_ai_act_no;
	/// <summary>
	/// Sequence state: NONE, PLAY while a scripted sequence runs, and END, which the next call to
	/// CalcActMotionChangeBefore turns back into NONE.
	/// </summary>
	public ACT_EX_PLAY_STATE m_ai_ex_play;
	/// <summary>
	/// m_ai_ex_no indexes ai_data.ex_id; m_ai_ex_play_idx is the current step in that sequence's
	/// action_data; m_ai_ex_counter holds the step's connecting frames or one of the AI_EX_COUNTER
	/// sentinels.
	/// </summary>
	public int m_ai_ex_no;
	public int m_ai_ex_play_idx;
	public float m_ai_ex_counter;
	/// <summary>
	/// Becomes 1 once a motion with attack data starts (CalcActMotionChangeAfter), which stops
	/// ExecAiAttack from issuing the same distance-table action again until the next think.
	/// </summary>
	public int m_ai_act_end;
	/// <summary>
	/// When true, the next motion change does not advance the sequence step. It is set when a
	/// sequence starts, because queuing the first step's motion itself causes a motion change.
	/// </summary>
	public bool m_ai_ex_skip;
	/// <summary>
	/// True after a think found the enemy outside its base radius. The move then uses
	/// ai_data.base_move toward GetBasePosKyoriOver, and attacks are suppressed. It is only set
	/// through Event_EN_AI.
	/// </summary>
	public bool m_ai_base_pos_over;
	/// <summary>
	/// Anger per player slot, six entries, summed by Event_IKARI. The highest living entry becomes
	/// the target, and ties go to the later slot.
	/// </summary>
	public int[] m_ikari;
	/// <summary>
	/// Records the HP threshold already used. CheckHpAttack tests thresholds in order 100, 75, 50,
	/// 25, 10 and skips any the stored state has moved past, so each threshold action fires only
	/// once per life.
	/// </summary>
	public ACT_AI_HP m_hp_state;
	/// <summary>
	/// Player whose position the current action aims at. It is drawn per action from tgt_id and can
	/// differ from m_tgt_player_id.
	/// </summary>
	public int m_think_player_id;
	public int m_place_idx;
	public int m_ai_change_timer;
	public int m_ai_change_flag;
	/// <summary>
	/// Damage-avoid mode. While true, damage taken under armor is summed in m_damage_kaihi_damage,
	/// and Event_DAMAGE breaks the armor with YARARE_F_DOWN_L once the sum reaches the threshold.
	/// It clears when the motion recorded in m_damage_kaihi_mot_state is left.
	/// </summary>
	public bool m_damage_kaihi;
	public int m_damage_kaihi_damage;
	public ACT_MOTION_EN_STATE m_damage_kaihi_mot_state;
	/// <summary>
	/// Debug-only distance band and action index used when this enemy is under pad control.
	/// </summary>
	public ACT_AI_KYORI_TYPE m_debug_en_ctr_kyori;
	public int m_debug_en_ctr_kyori_idx;
	/// <summary>
	/// Seconds alive, counted with unscaled Time.deltaTime. ExeLeave forces SMN_END once it passes
	/// ai_data.leave_time.
	/// </summary>
	public float m_leave_time;
	/// <summary>
	/// Number of ATTACK-priority motions finished, counted as they are left. ExeLeave compares it
	/// with ai_data.leave_attack.
	/// </summary>
	public int m_leave_attack;
	/// <summary>
	/// Seconds until distance-based anger is next added.
	/// </summary>
	public float m_ikari_kyori_timer;
	public bool m_en_talk_flag;
	/// <summary>
	/// Navigation agent created on first use as a child of the model. Its position, not the raw
	/// target, is what the enemy steers toward.
	/// </summary>
	public NavMeshAgent m_nav;
	/// <summary>
	/// Frames until the next path recalculation.
	/// </summary>
	public int m_nav_calc_time;
	/// <summary>
	/// Respawn delay copied from ai_data.appear_loop_wait when a looping enemy dies.
	/// </summary>
	public float m_loop_wait_time;
	/// <summary>
	/// NONE when not a capture target. CATCH_LIVE means alive and capturable. CATCH_WAIT means
	/// downed and waiting for a player to come close. CATCH_OK means held by a player.
	/// </summary>
	public ACT_CATCH_STATE m_catch_state;
	/// <summary>
	/// The capturing character; -1 means no captor.
	/// </summary>
	public ACT_CHARA_TYPE m_catch_chara_type;
	public int m_catch_chara_idx;
	/// <summary>
	/// One flag per player slot for players that sent a CATCH_LOCK. On unlock, the first remaining
	/// flagged slot becomes captor.
	/// </summary>
	public bool[] m_catch_lock_flag;
	/// <summary>
	/// Seconds before this machine may send another CATCH_LOCK, set to ACT_CATCH_WAIT_TIME after an
	/// unlock.
	/// </summary>
	public float m_catch_wait_time;
	/// <summary>
	/// Effect stock index of the capture marker, or -1 before it is created.
	/// </summary>
	public int m_catch_eff_control_idx;
	/// <summary>
	/// Colour currently applied to the capture marker, and the colour waiting to be applied on the
	/// next ExecCatch.
	/// </summary>
	public ACT_CATCH_COL m_catch_col;
	public ACT_CATCH_COL m_catch_col_next;
	
	/// <summary>
	/// The MOVE send countdown restarts at this value after each send. The timer goes 10 down to 0
	/// over ten calls, so one MOVE event is sent every 11 calls of ExecEventMove.
	/// </summary>
	public static int EN_MOVE_SEND_TIME = 10;
	
	public static float ACT_CLOSE_RANGE = 2.0f;
	public static float ACT_LONG_RANGE_MAX = 10.0f;
	public static float ACT_LONG_RANGE_MIN = 5.0f;
	public static float ACT_LONG_ATK_RANGE_MAX = 12.0f;
	public static float ACT_LONG_ATK_RANGE_MIN = 4.0f;
	/// <summary>
	/// Speed multiplier for walking and right-side vernier moves; for example, speed 6 gives 3.
	/// </summary>
	public static float ACT_EN_BACK_SPEED_RATE = 0.5f;
	public static float ACT_CHANGE_AI_MINO_TIME = 3600.0f;
	/// <summary>
	/// XZ radius around the local player within which a downed CATCH_WAIT enemy can be locked.
	/// </summary>
	public static float ACT_CATCH_RADIUS = 3.0f;
	/// <summary>
	/// Seconds after an unlock before this machine retries the lock.
	/// </summary>
	public static float ACT_CATCH_WAIT_TIME = 2.0f;
	
	//特殊アクションのつなぎフレームに入る待ち指定
	private const float AI_EX_COUNTER_ATTACK = -1000f;		//モーション変更時に攻撃モーションを予約
	/// <summary>
	/// These sentinel values are stored in m_ai_ex_counter in place of a frame count. Each stops
	/// ExecCalcAi's countdown, so the step advances only on a motion change (ATTACK, WARIKOMI) or
	/// on a hit in SetHit (HIT).
	/// </summary>
	private const float AI_EX_COUNTER_HIT = -999f;			//ヒット待ち
	private const float AI_EX_COUNTER_WARIKOMI = -998f;		//モーション変更時に割り込みモーションを予約
	
    /// <summary>
    /// Sets plain defaults only and loads no model, so Load must run before Init. The anger and
    /// capture-lock arrays get six entries, one per player slot.
    /// </summary>
    public CActEnemy(int idx){
		m_tgt_player_id = 0;
		m_offset_y = 0f;
		
		m_state = ACT_ENEMY_STATE.NONE;
		m_wait_time = 0f;
		m_place_stage_idx = 0;
		m_place_idx = 0;
		m_hp = 0;
		m_at_wait_time = 0f;
		
		m_job = 0;
		m_motion_state = 0;
		m_next_motion_state = 0;
		m_attack_motion_state = 0;
		m_se_end_frame = -1;
		m_move_send_timer = 0;
		
		
		m_index = idx;
		m_stan = 0;
		m_ikari = new int[6];
		m_chara_type = ACT_CHARA_TYPE.ENEMY;
		m_ai_kyori_type = ACT_AI_KYORI_TYPE.CLOSE;
		m_ai_hp_action = 0;
		m_ai_base_pos_over = false;
		m_ai_act_no = 0;
		m_ai_think_timer = 0f;
		m_ai_ex_play = ACT_EX_PLAY_STATE.NONE;
		m_ai_ex_no = 0;
		m_ai_ex_counter = 0f;
		m_ai_ex_play_idx = 0;
		m_ai_ex_skip = false;
		m_ai_act_end = 0;
		m_hp_state = ACT_AI_HP.OK;
		m_think_player_id = 0;
		m_no_event_timer = 0;
		m_hosei_pos = Vector3.zero;
		m_ai_change_timer = 0;
		m_ai_change_flag = 0;
		
		m_damage_kaihi = false;
		m_damage_kaihi_damage = 0;
		m_damage_kaihi_mot_state = ACT_MOTION_EN_STATE.NONE;
		
		m_debug_en_ctr_kyori = ACT_AI_KYORI_TYPE.CLOSE;
		m_debug_en_ctr_kyori_idx = 0;
		m_nav_calc_time = 0;
		
		m_leave_time = 0;
		m_leave_attack = 0;
		m_ikari_kyori_timer = 0f;
		
		m_loop_wait_time = 0;
		
		m_catch_state = ACT_CATCH_STATE.NONE;
		m_catch_chara_type = ACT_CHARA_TYPE.NONE;
		m_catch_chara_idx = -1;
		m_catch_lock_flag = new bool[6];
		m_catch_wait_time = 0;
		m_catch_eff_control_idx = -1;
		m_catch_col = ACT_CATCH_COL.NONE;
		m_catch_col_next = ACT_CATCH_COL.NONE;
	}
	
    /// <summary>
    /// Stores the AI id, takes the job from that AI's data and the model from the job, picks the
    /// shadow model for the current floor, and loads it. Renderers stay off until InitReset decides
    /// visibility, and projectile pools are loaded last.
    /// </summary>
    public void Load(ACT_EN_AI ai){
		m_ai=(int)ai;
		ActAiEnData ai_data = GetActEnAiData(ai);
		m_job = (int)ai_data.job_id;	//二回目以降の戦闘でジョブが変わることがあるので
		// Must use the job just written to m_job, since enemy data is looked up by job.
		ActEnemyData en_data = GetActEnemyData((ACT_EN_JOB)m_job);
		ACT_MDL_ID mdl_id = en_data.model_id;
		
		ActMissionData mission_data = CActStage.GetActMissionData(ActMainCore.m_stage_set.m_mission_id);
		ActFloorSetData floor_set_data = CActStage.GetActFloorSetData_kaisou(mission_data,ActMainCore.m_stage_set,ActMainCore.m_stage_set.m_kaisou);
		ACT_FLOOR floor_id = CActStage.GetActFloorId(floor_set_data,ActMainCore.m_stage_set,ActMainCore.m_stage_set.m_kaisou);
		ACT_MDL_ID shadow_mdl_id = CActStage.GetActFloorID2ShadowName(floor_id);
		LoadBase(mdl_id , shadow_mdl_id);
		// The model is parented under the main core object rather than left at the scene root.
		m_model.m_mdl.transform.parent = ActMainCore.m_instance.gameObject.transform;
		m_model.m_renderer.ForEach( t => { t.enabled = false; } );
		m_model_shadow.m_renderer.enabled = false;
		
		LoadEnemyFly();
	}
	/// <summary>
	/// For every projectile slot in the job data, loads `count` copies under the model. For each
	/// copy it also loads the explosion projectiles listed in the bomb attack's fly array, parented
	/// to the game root. For example, count 3 with one explosion entry makes six loads.
	/// </summary>
	public void LoadEnemyFly(){
		ActEnemyData en_data = GetActEnemyData((ACT_EN_JOB)m_job);
		
		for(int i=0;i<CActCharaBase.ACT_FLY_CNT_EN_MAX;i++){	//モデルごとに出現する飛び道具
			if(en_data.fly[i].id != (int)ACT_ATTACK_EN_FLY.NONE){
				for(int j=0;j<en_data.fly[i].count;j++){
					CActFlyManager.Load(ACT_CHARA_TYPE.ENEMY, m_index, en_data.fly[i].id , m_model.m_mdl.transform);
					
					ActAttackFlyData fly_data = CActFlyManager.GetActAttackFlyData(ACT_CHARA_TYPE.ENEMY , en_data.fly[i].id);	//爆発判定のための飛び道具出現
					ActAttackData bom_atk_data = GetActAttackEnemyData((ACT_ATTACK_EN)fly_data.bom_at_id);
					for(int k=0;k<CActCharaBase.ACT_CHARA_FLY_COUNT_MAX;k++){
						if(bom_atk_data.fly[k] != (int)ACT_ATTACK_PL_FLY.NONE){
							CActFlyManager.Load(ACT_CHARA_TYPE.ENEMY, m_index, bom_atk_data.fly[k] , ActMainCore.m_game_obj.transform);
						}
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Mirrors LoadEnemyFly slot for slot and copy for copy, so every load is matched by one
	/// release.
	/// </summary>
	public void ReleaseEnemyFly(){
		ActEnemyData en_data = GetActEnemyData((ACT_EN_JOB)m_job);
		for(int i=0;i<CActCharaBase.ACT_FLY_CNT_EN_MAX;i++){	//モデルごとに出現する飛び道具
			if(en_data.fly[i].id != (int)ACT_ATTACK_EN_FLY.NONE){
				for(int j=0;j<en_data.fly[i].count;j++){
					CActFlyManager.Release(ACT_CHARA_TYPE.ENEMY, m_index, (int)en_data.fly[i].id);
					
					ActAttackFlyData fly_data = CActFlyManager.GetActAttackFlyData(ACT_CHARA_TYPE.ENEMY , en_data.fly[i].id);	//爆発判定のための飛び道具出現
					ActAttackData bom_atk_data = GetActAttackEnemyData((ACT_ATTACK_EN)fly_data.bom_at_id);
					for(int k=0;k<CActCharaBase.ACT_CHARA_FLY_COUNT_MAX;k++){
						if(bom_atk_data.fly[k] != (int)ACT_ATTACK_PL_FLY.NONE){
							CActFlyManager.Release(ACT_CHARA_TYPE.ENEMY, m_index, (int)bom_atk_data.fly[k]);
						}
					}
				}
			}
		}
	}
	
    /// <summary>
    /// Releases projectiles before the base model, in the reverse of the load order.
    /// </summary>
    public void Release(){
		ReleaseEnemyFly();
		ReleaseBase();
	}
	
	//初期化関連
	
	//初期化(再初期化)
    public void InitReset(ActPlacementData place_data, ActPlaceStageData stage_data, int place_stage_idx ,int place_idx , ActPlaceEnemy place_enemy){
		
		// InitBase runs first so the base fields set below are not overwritten.
		InitBase();
		ActEnemyData en_data = GetActEnemyData((ACT_EN_JOB)m_job);	//ジョブ情報を取得
		
		//キャラ関連初期化
		if(stage_data.appear != ACT_EN_APPEAR.START){
			m_motion_state = (int)ACT_MOTION_EN_STATE.STAND;
		}else{
			m_motion_state = (int)ACT_MOTION_EN_STATE.SLEEP;
		}
        // -1 marks an empty request slot. The next, attack and interrupt slots are all compared
        // against -1 before use.
        m_next_motion_state = -1;
        m_attack_motion_state = -1;
		m_warikomi_motion_state = -1;
		m_wait_time = 0;
		m_state = ACT_ENEMY_STATE.NOW;
		m_place_stage_idx = place_stage_idx;
		m_place_idx = place_idx;
		m_at_wait_time = 0;
		m_move_send_timer = 0;
		// Picks the first living player that is not game over, falling back to slot 0.
		m_tgt_player_id = CalcTgtPlayerIdx();
		m_think_player_id = m_tgt_player_id;
		m_no_event_timer = 0;
		
		//モデル関連初期化
		m_offset_y = en_data.offset_y;
		float en_scale = en_data.scale;
		m_chara_scale = en_scale;	//キャラクター(モデル)自体のスケールを保存
		// The same uniform scale is kept in m_chara_scale and m_model.m_scale, then applied to the
		// transform.
		m_model.m_scale = new Vector3(en_scale,en_scale,en_scale);
		m_model.m_mdl.transform.localScale = m_model.m_scale;
		float shadow_scale = en_data.shadow;
		m_model_shadow.m_mdl.transform.localScale = new Vector3(shadow_scale,shadow_scale,shadow_scale);
		m_radius = en_data.oidasi_r;
		m_hit_radius = en_data.hit_r;
		m_model.m_pos = new Vector3(place_enemy.x , place_enemy.y , place_enemy.z);
		m_model.m_mdl.transform.position = m_model.m_pos;
		// Position, motion base position and correction position all start at the placement point,
		// so no drift is applied on the first frame.
		m_model.m_vec_pos = m_model.m_pos;
		m_hosei_pos = m_model.m_pos;
		m_rot_y = place_enemy.ang;
		m_tgt_rot_y = m_rot_y;
		m_model.m_rot_y = m_rot_y;
		// The model faces 180 degrees from m_rot_y.
		m_model.m_mdl.transform.rotation = Quaternion.Euler(0.0001f , 180+m_rot_y , 0);	//Y軸反転防止回転対策のためほんの少しだけ回す
		
		m_stan = 0;
		
		
		//AI関連初期化
		m_ai_kyori_type = ACT_AI_KYORI_TYPE.CLOSE;
		m_ai_hp_action = 0;
		m_ai_base_pos_over = false;
		m_ai_act_no = 0;
		m_ai_think_timer = 0f;
		m_ai_ex_play = ACT_EX_PLAY_STATE.NONE;
		m_ai_ex_no = 0;
		m_ai_ex_counter = 0f;
		m_ai_ex_play_idx = 0;
		m_ai_ex_skip = false;
		m_ai_act_end = 0;
		m_ai_change_timer = 0;
		m_ai_change_flag = 0;
		m_hp_state = ACT_AI_HP.OK;
		
		m_damage_kaihi = false;
		m_damage_kaihi_damage = 0;
		m_damage_kaihi_mot_state = ACT_MOTION_EN_STATE.NONE;
		
		m_debug_en_ctr_kyori = ACT_AI_KYORI_TYPE.CLOSE;
		m_debug_en_ctr_kyori_idx = 0;
		// Staggers path recalculation by slot. Enemy 3 first recalculates after 103 frames and
		// enemy 4 after 104.
		m_nav_calc_time = 100 + m_index;	//等間隔に処理するように。
		m_angle_hosei_rate = en_data.ang_rate;
		
		m_leave_time = 0;
		m_leave_attack = 0;
		// The same staggering, in seconds, for the distance-anger timer.
		m_ikari_kyori_timer =  m_index;	//等間隔に処理するように。
		m_shadow_off = false;
		m_catch_state = ACT_CATCH_STATE.NONE;
		m_catch_eff_control_idx = -1;
		m_catch_col = ACT_CATCH_COL.NONE;
		m_catch_col_next = ACT_CATCH_COL.NONE;
		// Only the placement named as capture target starts in CATCH_LIVE. Event_DEAD then turns
		// it into a capturable enemy instead of removing it.
		if(place_data.catch_place_stage_idx == place_stage_idx && place_data.catch_idx == place_idx){
			m_catch_state = ACT_CATCH_STATE.CATCH_LIVE;
		}
		m_catch_chara_type = ACT_CHARA_TYPE.NONE;
		m_catch_chara_idx = -1;
		m_catch_wait_time = 0;
		// The collider radius matches the hit radius, and its centre is raised by that radius.
		m_model.m_chara_controller.radius = m_hit_radius;
		m_model.m_chara_controller.center = new Vector3(0,m_hit_radius,0);
		
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
		// Clears anger per slot, except that ikari_down_type seeds 1 on one side. PLAYER seeds the
		// defense slots and DEFENSE seeds the others. With equal later anger, seeded slots win the
		// comparison in Event_IKARI.
		for(int i=0;i<6;i++){
			
			m_ikari[i] = 0;
			switch(ai_data.ikari_down_type){
				case ACT_IKARI_DOWN_TYPE.NONE:
					break;
					
				case ACT_IKARI_DOWN_TYPE.PLAYER:
					if(ActDef.IsPlayerDefenseIdx(i)){
						m_ikari[i] = 1;
					}
					break;
					
				case ACT_IKARI_DOWN_TYPE.DEFENSE:
					if(!ActDef.IsPlayerDefenseIdx(i)){
						m_ikari[i] = 1;
					}
					break;
			}
			// Clears any capture locks left from a previous life.
			m_catch_lock_flag[i] = false;
		}
		
		m_en_talk_flag = false;
		// Checks the three mission target entries; a match marks this enemy as a mission target
		// for the damage UI.
		for(int i=0;i<3;i++){
			if(place_data.en_tgt_data[i].place_stage_idx == place_stage_idx && place_data.en_tgt_data[i].target_idx == ActMainCore.m_enemy[m_index].m_place_idx){
				m_target_flag = true;
			}
		}
		
		if(place_data.en_talk_place_stage_idx == place_stage_idx && place_data.en_talk_idx == ActMainCore.m_enemy[m_index].m_place_idx){
			m_en_talk_flag = true;
		}
		
		//配置情報ステージに応じて初期化
		bool renderer_flag = false;
		switch(stage_data.appear){
		case ACT_EN_APPEAR.START:
			renderer_flag = true;
			break;
		case ACT_EN_APPEAR.WAIT:
			// For WAIT, stage_data.val becomes the sleep time in 30-per-second frames.
			m_wait_time = stage_data.val;
			renderer_flag = true;
			break;
		case ACT_EN_APPEAR.ENEMY:
			m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
			renderer_flag = false;
			break;
			
		case ACT_EN_APPEAR.DEAD:
			m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
			renderer_flag = false;
			break;
		
		case ACT_EN_APPEAR.GROUP_ALL:
			m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
			renderer_flag = false;
			break;
		case ACT_EN_APPEAR.GROUP_COUNT:
			m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
			renderer_flag = false;
			break;
			
		case ACT_EN_APPEAR.GROUP_ALL_DEAD:
			m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
			renderer_flag = false;
			break;
		case ACT_EN_APPEAR.GROUP_COUNT_DEAD:
			m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
			renderer_flag = false;
			break;
			
		case ACT_EN_APPEAR.AREA:
			m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
			renderer_flag = false;
			break;
		case ACT_EN_APPEAR.AREA_GROUP_ALL_DEAD:
			m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
			renderer_flag = false;
			break;
		case ACT_EN_APPEAR.AREA_PL_IDX:
			m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
			renderer_flag = false;
			break;
			
		case ACT_EN_APPEAR.SHOUKAN:
			m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
			renderer_flag = false;
			break;
			
		case ACT_EN_APPEAR.MIMIC:
			m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
			renderer_flag = false;
			break;
			
		default:
			ActDef.DEBUG_BREAK();
			break;
		}
		
		// The object is activated even when its renderers stay off, so the model keeps updating
		// while hidden.
		m_model.m_mdl.SetActive(true);
		
		m_model.m_renderer.ForEach( t => { t.enabled = renderer_flag; } );
		m_model_shadow.m_renderer.enabled = renderer_flag;
		
		m_at_wait_time = m_wait_time;	//m_wait_time = 0だとカウントはされないが同時に書いてる
		// The think timer shares the sleep time, so the AI does not draw an action before the
		// enemy wakes.
		m_ai_think_timer = m_wait_time;
		
		//パラメータ初期化
		SetParam();
		
		if(m_wait_time > 0){
			m_motion_state = (int)ACT_MOTION_EN_STATE.SLEEP;
		}
		
		//セットモーションを入れる(アニメーションを頭に戻す)
		ActMotionEnemyData mot_state_data = GetActMotionEnemyData_state((ACT_MOTION_EN_STATE)m_motion_state);
		// SetMotion restarts the animation from its first frame. The clip is chosen per job from
		// the state table.
		m_model.SetMotion(mot_state_data.mot_id[m_job]);
		
		//持ち物の最初の表示非表示(非表示にするだけ)
		for(int i=0;i<10;i++){
			if(m_buki_model_obj[i] != null){
				m_buki_model_obj[i].SetActive(false);
			}
		}
		
		// Applies the starting motion's attack setup and visibility. No change-before step runs,
		// because there is no previous motion to leave.
		CalcActMotionChangeAfter();
	}
	
	//初期化
    public void Init(ActPlacementData place_data , ActPlaceStageData stage_data, int place_stage_idx ,int place_idx , ActPlaceEnemy place_enemy){
		
		//モデル初期化
		m_model.Init();
		m_model_shadow.Init();
		
		InitReset(place_data, stage_data, place_stage_idx , place_idx , place_enemy);
	}
	
	//パラメータ設定
	public void SetParam(){
		
		//フロア開始時の人数で変動するHP
		int floor_count = ActMainCore.CalcFloorStartPlayerCount();
		// hp_up is a percentage added per player beyond the first. For example, base 1000 with
		// hp_up 50 and three players gives 1000 × (1 + 0.5 × 2) = 2000, and a solo player gets the
		// base value.
		floor_count--;	//引く数
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
		float hp_rate = ai_data.hp_up*0.01f;
		
		m_param.hp = (int)((float)(ai_data.base_param.hp)*(1.0f+hp_rate*floor_count));
		m_param.sp =  ai_data.base_param.sp;
		m_param.physical_at = ai_data.base_param.physical_at;
		m_param.physical_df = ai_data.base_param.physical_df;
		m_param.beam_at =  ai_data.base_param.beam_at;
        m_param.beam_df =  ai_data.base_param.beam_df;
        m_param.hit =  ai_data.base_param.hit;
        m_param.dodge =  ai_data.base_param.dodge;
        m_param.critical =  ai_data.base_param.critical;
		
		m_param.run_speed = ai_data.base_param.run_speed;
		
		// Current HP starts full.
		m_hp = m_param.hp;	//HP保存
		
		//属性情報を初期化
		for(int i=0;i<10;i++){
			m_slot_data.st_param.durability[i] =  ai_data.st_durability[i];
			m_slot_data.st_param.recover[i] = 0;
			m_slot_data.st_param.time[i] = 10;
			m_slot_data.st_param.attack[i] = 0;
		}
		m_slot_data.st_param.attack[(int)ACT_ST_PARAM.STAGGER] =  ai_data.add_yoroke_atk;
		
		// Four attribute slots: no added value, and weakness taken from the AI data.
		for(int i=0;i<4;i++){
			m_slot_data.attribute.add_val[i] = 0;
			m_slot_data.attribute.week_val[i] = ai_data.attribute_week[i];
		}
		
	}
	
	//計算中+死んでてOK
	public bool IsCalc_NoDead(){
		if(m_exist == ACT_EXIST.ON){
			if(m_state == ACT_ENEMY_STATE.NOW || m_state == ACT_ENEMY_STATE.APPEAR_WAIT){
				return true;
			}
		}
		return false;
	}
	
	//計算中(死んでたらFALSE)
	public override bool IsCalc(){
		if(m_exist == ACT_EXIST.ON && m_state == ACT_ENEMY_STATE.NOW){
			return true;
		}
		return false;
	}
	//死んでたらFALSE
    public override bool IsCalc_live(){
		if(m_exist == ACT_EXIST.ON && m_state == ACT_ENEMY_STATE.NOW && m_hp>0){
			return true;
		}
		return false;
	}
	
	//AI関連制御
	//AI実行セット
	public void ExecAi(){
		ExecAiIkariKyori();	//怒りと距離の処理
		ExecAiThink();
		ExecAiMove(ref m_mani_move);
		ExecAiAttack(ref m_mani_attack);
		
		ExecEventMove(m_mani_move);
		ExecEventAttack(m_mani_attack);
	}
	//敵の実行
	public void Exec(int calc_pl_idx){
		//ロック処理を取る
		ActMotionEnemyState state_data = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_motion_state);
		// Paralysis and sleep freeze movement and animation through this lock, except during a
		// DEAD-priority motion, which keeps playing so death still completes.
		FORCE_LOCK force_lock = FORCE_LOCK.OFF;
		if((int)state_data.prio != (int)ACT_MOTION_PL_STATE_PRIO.DEAD){
			force_lock = FORCE_LOCK.ON;
		}
		
		
		ExeStatusChange(calc_pl_idx);
		ExeLeave();
		ExecCatch();
		
		//実行順は下のままで
		if(m_catch_state == ACT_CATCH_STATE.CATCH_WAIT || m_catch_state == ACT_CATCH_STATE.CATCH_OK){
			ExecManiMove(m_mani_move , FORCE_LOCK.OFF);
			ExecModel(FORCE_LOCK.OFF);
			ExecDamage();
			ExeMotionState();
			
			m_mani_move.Init();
			m_mani_attack.Init();
		}else if(m_mot_stop_time > 0.0f){
			m_mot_stop_time -= Time.deltaTime;
			ExecModel(FORCE_LOCK.STOP);
		}else if(m_st_change_time[(int)ACT_ST_SPECIAL.STUN] > 0){
			m_st_change_time[(int)ACT_ST_SPECIAL.STUN]--;
			ExecDamage();	//ダメージ処理だけはする
			ExecManiMove(m_mani_move , FORCE_LOCK.STOP);
			ExecModel(FORCE_LOCK.STOP);
		}else if(m_st_change_time[(int)ACT_ST_SPECIAL.PARALYSIS] > 0){
			m_st_change_time[(int)ACT_ST_SPECIAL.PARALYSIS]--;
			ExecManiMove(m_mani_move , force_lock);
			ExecModel(force_lock);
			ExecDamage();	//ダメージ処理だけはする
			
			// ExeMotionState does not run here, so a finished motion is advanced to its job's next
			// state directly.
			if(m_model.IsMotionEnd()){
				ACT_MOTION_EN_STATE next_mot = state_data.next_state[m_job];
				if(next_mot != ACT_MOTION_EN_STATE.NONE){
					SetForceActMotionState(next_mot);
				}
			}
		}else if(m_st_change_time[(int)ACT_ST_SPECIAL.SLEEP] > 0){
			m_st_change_time[(int)ACT_ST_SPECIAL.SLEEP]--;
			ExecManiMove(m_mani_move , force_lock);
			ExecModel(force_lock);
			ExecDamage();	//ダメージ処理だけはする
			
			if(m_model.IsMotionEnd()){
				ACT_MOTION_EN_STATE next_mot = state_data.next_state[m_job];
				if(next_mot != ACT_MOTION_EN_STATE.NONE){
					SetForceActMotionState(next_mot);
				}
			}
		}else{
			ExecCalcAi();
			ExecManiMove(m_mani_move , FORCE_LOCK.OFF);
			ExecManiAttack(m_mani_attack);
			ExecDamage();
			ExecModel(FORCE_LOCK.OFF);
			ExeMotionState();
			
			// The manipulation structs are cleared so stale commands do not repeat next frame.
			m_mani_move.Init();
			m_mani_attack.Init();
		}
		
		ExecNoEvent();
	}
	
	//特殊攻撃中はそっち優先
	public void ExecCalcAi(){
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
		
		if(m_ai_ex_play == ACT_EX_PLAY_STATE.PLAY){
			if(m_ai_ex_counter == AI_EX_COUNTER_ATTACK || m_ai_ex_counter == AI_EX_COUNTER_WARIKOMI || m_ai_ex_counter == AI_EX_COUNTER_HIT){
				//モーション終了でやる
			}else if(m_ai_ex_counter > 0){
				// For example, a connecting count of 15 lasts half a second at this 30-per-second
				// rate.
				m_ai_ex_counter -= Time.deltaTime*30f;
			}else{
				
				//終了判定
				bool end_flag = false;
				if(m_ai_ex_no >= 0 && m_ai_ex_no < CActCharaBase.ACT_AI_EX_COUNT_MAX){
					ActAiExData ex_data = GetActEnAiExData(ai_data.ex_id[m_ai_ex_no]);
					
					// The index is incremented before the check, because step 0 was queued when
					// the sequence started.
					m_ai_ex_play_idx++;
					//個数をこえてたらENDの前のデータの場合全部完了しなくてもENDする
					if(m_ai_ex_play_idx >= CActCharaBase.ACT_AI_ACT_EX_COUNT_MAX){
						end_flag = true;
					}else if(ex_data.action_data[m_ai_ex_play_idx].action == -1 && ex_data.action_data[m_ai_ex_play_idx].move == -1){
						end_flag = true;
					}
				}else{
					ActDef.DEBUG_BREAK();
					end_flag = true;
				}
				
				if(end_flag == true){
					//強制的に状態をHP変化時に変える
					if(m_ai_hp_action == 1){
						m_ai_hp_action = 0;
						m_hp_state = (ACT_AI_HP)m_ai_act_no;
					}
					
					m_ai_ex_play = ACT_EX_PLAY_STATE.END;
					m_ai_ex_counter = 0;
					m_ai_ex_play_idx = 0;
					m_ai_ex_skip = false;	//強制解除
				}else if(m_ai_ex_no >= 0 && m_ai_ex_no < CActCharaBase.ACT_AI_EX_COUNT_MAX){
					ActAiExData ex_data = GetActEnAiExData(ai_data.ex_id[m_ai_ex_no]);
					
					m_ai_ex_counter = ex_data.action_data[m_ai_ex_play_idx].tunagi_frame;
					int action = ex_data.action_data[m_ai_ex_play_idx].action;
					if(action >= 0){
						// Each step's action is queued through the priority-respecting next-motion
						// slot.
						SetNextMotionState((ACT_MOTION_EN_STATE)action);
						
						// Actions below SHUTUGEN are expected only with the ATTACK or WARIKOMI
						// sentinel; other combinations hit the debug break.
						if(action < (int)ACT_MOTION_EN_STATE.SHUTUGEN && m_ai_ex_counter != AI_EX_COUNTER_ATTACK && m_ai_ex_counter != AI_EX_COUNTER_WARIKOMI){
							ActDef.DEBUG_BREAK();
						}
					}
					
				}else{
					ActDef.DEBUG_BREAK();
				}
			}
		}
	}
	
	//Move指示を実行する
	public void ExecManiMove(ActManipulateMove mani_move , FORCE_LOCK force_lock){
		ActEnemyData en_data = GetActEnemyData((ACT_EN_JOB)m_job);
		
		ActMotionEnemyState mot_data = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_motion_state);
		ActMotionEnLockData lock_data = GetActMotionEnLockData_lock(mot_data.mot_id);
		ActMotionEnColiData coli_data = GetActMotionEnColiData_coli(mot_data.mot_id);
		
		// Steering aims at the think player by default.
		Vector3 tgt_pos =  ActMainCore.m_player[m_think_player_id].m_model.m_vec_pos;
		Vector3 mov_tgt_pos = Vector3.zero;
		MANI_MOVE_TYPE move_type = MANI_MOVE_TYPE.IDLE;
		float move_speed = 0;
		float rot_y = 0;
		int rot_lock_check = 0;
		//ローテーションロック処理
		bool nav_off = false;
		// Jobs flagged nav_off and held enemies move straight to their target without path
		// finding.
		if(en_data.nav_off == 1){	//飛行中はナビゲーション使わない
			nav_off = true;
		}
		if(m_catch_state == ACT_CATCH_STATE.CATCH_OK){
			nav_off = true;
		}
		
		float now_frame = m_model.GetMotionFrame();
		// A -2 start means "from the motion's start" and a -3 end means "to its end"; with both
		// set the window covers the whole motion. Two values of 0 or more give an inclusive range;
		// for example, start 5 and end 20 lock frames 5 through 20. The same window rule appears
		// in ExeMotionState, IsDamage and IsArmor.
		ActMotionEnFrameData ang_muki_data = CActCharaBase.GetActMotionEnFrameData_state_ang_lock((ACT_MOTION_EN_STATE)m_motion_state);
		int ang_muki_start = ang_muki_data.frame[m_job].start + ActMainCore.DBGPRM.MOT_ADD_ANG_LOCK_S;
		int ang_muki_end = ang_muki_data.frame[m_job].end + ActMainCore.DBGPRM.MOT_ADD_ANG_LOCK_E;
		if(ang_muki_start == -2 && ang_muki_end == -3){
			rot_lock_check = 1;
		}else if(ang_muki_start == -2 && ang_muki_end >= 0 && now_frame <= ang_muki_end){
			rot_lock_check = 1;
		}else if(ang_muki_end == -3 && ang_muki_start >= 0 && now_frame >= ang_muki_start){
			rot_lock_check = 1;
		}else if(ang_muki_start <= now_frame && now_frame <= ang_muki_end && ang_muki_start >= 0 && ang_muki_end >= 0){
			rot_lock_check = 1;
		}
		
		// Nothing is recomputed for an IDLE command; speed and targets keep their last values.
		if(mani_move.type != MANI_MOVE_TYPE.IDLE){
			Vector3 my_pos = m_model.m_vec_pos;

			ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
			
			// Precedence: capture state first, then HP actions and forced idle (both AI_INIT),
			// then the drawn distance action. An action index outside the table also falls back to
			// AI_INIT.
			int ai_move = (int)ACT_MOTION_EN_STATE_SP.AI_INIT;
			if(m_catch_state == ACT_CATCH_STATE.CATCH_OK){
				ai_move = (int)ACT_MOTION_EN_STATE_SP.AI_CATCH;
			}else if(m_catch_state == ACT_CATCH_STATE.CATCH_WAIT){
				ai_move = (int)ACT_MOTION_EN_STATE_SP.AI_CATCH_LIVE;
			}else if(m_ai_hp_action == 1){
				ai_move = (int)ACT_MOTION_EN_STATE_SP.AI_INIT;
			}else if(mani_move.type == MANI_MOVE_TYPE.FORCE_IDLE){
				ai_move = (int)ACT_MOTION_EN_STATE_SP.AI_INIT;
			}else if(ai_data.kyori_data[(int)m_ai_kyori_type].action_data.Length > m_ai_act_no){
				ai_move = ai_data.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].move;
			}else{
				ai_move = (int)ACT_MOTION_EN_STATE_SP.AI_INIT;
			}
			// A running sequence replaces the move with its step's move, but sleeping still forces
			// AI_INIT afterwards.
			if(m_ai_ex_play == ACT_EX_PLAY_STATE.PLAY){
				ActAiExData ex_data = GetActEnAiExData(ai_data.ex_id[m_ai_ex_no]);
				ai_move = ex_data.action_data[m_ai_ex_play_idx].move;
			}
			if(m_wait_time > 0){	//待機時間中は止める
				ai_move = (int)ACT_MOTION_EN_STATE_SP.AI_INIT;
			}
			
			// Outside the base radius, every move except the FRONT kinds is replaced by the base
			// move toward the base point.
			if(m_ai_base_pos_over && ai_move != (int)ACT_MOTION_EN_STATE_SP.AI_FRONT && ai_move != (int)ACT_MOTION_EN_STATE_SP.AI_FRONT_LOCK){
				tgt_pos = GetBasePosKyoriOver();
				ai_move = ai_data.base_move;
			}
			
			float kyori = 0f;
			switch((ACT_MOTION_EN_STATE_SP)ai_move){
			case ACT_MOTION_EN_STATE_SP.AI_RUN:
				kyori = 0f;
				mov_tgt_pos = CalcTgtPosRange(my_pos,tgt_pos,kyori);
				move_type = MANI_MOVE_TYPE.RUN;
				move_speed = en_data.speed;
				break;
				
			case ACT_MOTION_EN_STATE_SP.AI_WALK_FRONT:
				kyori = 0f;
				mov_tgt_pos = CalcTgtPosRange(my_pos,tgt_pos,kyori);
				move_type = MANI_MOVE_TYPE.WALK_FRONT;
				move_speed = en_data.speed*ACT_EN_BACK_SPEED_RATE;
				break;
				
			case ACT_MOTION_EN_STATE_SP.AI_WALK_BACK:
				kyori = 0f;
				mov_tgt_pos = CalcTgtPosRange(my_pos,tgt_pos,kyori);
				move_type = MANI_MOVE_TYPE.WALK_BACK;
				move_speed = en_data.speed*ACT_EN_BACK_SPEED_RATE;
				break;
				
			case ACT_MOTION_EN_STATE_SP.AI_WALK_LEFT:
				kyori = 0f;
				mov_tgt_pos = CalcTgtPosRange(my_pos,tgt_pos,kyori);
				move_type = MANI_MOVE_TYPE.WALK_LEFT;
				move_speed = en_data.speed*ACT_EN_BACK_SPEED_RATE;
				break;
				
			case ACT_MOTION_EN_STATE_SP.AI_WALK_RIGHT:
				kyori = 0f;
				mov_tgt_pos = CalcTgtPosRange(my_pos,tgt_pos,kyori);
				move_type = MANI_MOVE_TYPE.WALK_RIGHT;
				move_speed = en_data.speed*ACT_EN_BACK_SPEED_RATE;
				break;
				
			// All vernier moves share the vernier speed. Back and left use 0.7 of it and right
			// uses ACT_EN_BACK_SPEED_RATE; for example, vernier 10 gives back 7 and right 5.
			case ACT_MOTION_EN_STATE_SP.AI_VERNIER:
			case ACT_MOTION_EN_STATE_SP.AI_VERNIER_BACK:
			case ACT_MOTION_EN_STATE_SP.AI_VERNIER_LEFT:
			case ACT_MOTION_EN_STATE_SP.AI_VERNIER_RIGHT:
				kyori = 0f;
				mov_tgt_pos = CalcTgtPosRange(my_pos,tgt_pos,kyori);
				move_speed = en_data.vernier;
				switch((ACT_MOTION_EN_STATE_SP)ai_move){
				case ACT_MOTION_EN_STATE_SP.AI_VERNIER:
					move_type = MANI_MOVE_TYPE.VERNIER;
					break;
				case ACT_MOTION_EN_STATE_SP.AI_VERNIER_BACK:
					move_type = MANI_MOVE_TYPE.VERNIER_BACK;
					move_speed *= 0.7f;
					break;
				case ACT_MOTION_EN_STATE_SP.AI_VERNIER_LEFT:
					move_type = MANI_MOVE_TYPE.VERNIER_LEFT;
					move_speed *= 0.7f;
					break;
				case ACT_MOTION_EN_STATE_SP.AI_VERNIER_RIGHT:
					move_type = MANI_MOVE_TYPE.VERNIER_RIGHT;
					move_speed *= ACT_EN_BACK_SPEED_RATE;
					break;
				}
				break;
				
			// FRONT turns part of the way toward the target each frame and then runs straight
			// ahead; FRONT_LOCK keeps the current heading. Either way the goal is placed 10 units
			// along the heading.
			case ACT_MOTION_EN_STATE_SP.AI_FRONT:
			case ACT_MOTION_EN_STATE_SP.AI_FRONT_LOCK:
				mov_tgt_pos = CalcTgtPosRange(my_pos,tgt_pos,kyori);
				if(m_ai_base_pos_over){
					mov_tgt_pos = GetBasePosKyoriOver();
					ai_move = (int)ACT_MOTION_EN_STATE_SP.AI_FRONT;
				}
				float hosei_kaku_tmp_a = mov_tgt_pos.x - m_model.m_pos.x;
				float hosei_kaku_tmp_z = mov_tgt_pos.z - m_model.m_pos.z;
				float hosei_kaku = ActDef.RADtoDEG(ActDef.ActATan2(hosei_kaku_tmp_a,hosei_kaku_tmp_z));
				float hosei_rot_y = m_rot_y;
				
				if(ai_move == (int)ACT_MOTION_EN_STATE_SP.AI_FRONT){
					float old_rot_y = m_rot_y;
					float c_w_rot = hosei_kaku - old_rot_y;
					// Wraps the old heading so the turn takes the short way. With heading 170 and
					// target -170 the raw difference is -340, so the old heading becomes -190. The
					// difference is then 20, and a rate of 0.5 yields -180.
					if(c_w_rot > 180 || c_w_rot < -180){
						if(old_rot_y >= 0){
							old_rot_y -= 360;
						}else{
							old_rot_y += 360;
						}
					}
					hosei_rot_y = old_rot_y + (hosei_kaku-old_rot_y)*m_angle_hosei_rate;
				}
				
				float hosei_x_rel = ActDef.ActSin(ActDef.DEGtoRAD(hosei_rot_y));
				float hosei_z_rel = ActDef.ActCos(ActDef.DEGtoRAD(hosei_rot_y));
				
				mov_tgt_pos = m_model.m_mdl.transform.position;
				mov_tgt_pos.x += hosei_x_rel*10;
				mov_tgt_pos.y = mov_tgt_pos.y;
				mov_tgt_pos.z += hosei_z_rel*10;
				
				move_type = MANI_MOVE_TYPE.RUN;
				move_speed = en_data.speed;
				break;
				
			// A held enemy aims one unit behind its captor, opposite the captor's facing.
			case ACT_MOTION_EN_STATE_SP.AI_CATCH:
				mov_tgt_pos = tgt_pos;
				if(m_catch_chara_type == ACT_CHARA_TYPE.PLAYER && m_catch_chara_idx != -1){
					mov_tgt_pos = ActMainCore.m_player[m_catch_chara_idx].m_model.m_vec_pos;
					float pl_ang = ActMainCore.m_player[m_catch_chara_idx].m_rot_y;
					float clt_x = ActDef.ActSin(ActDef.DEGtoRAD(pl_ang+180));
					float clt_z = ActDef.ActCos(ActDef.DEGtoRAD(pl_ang+180));
					mov_tgt_pos.x += clt_x;
					mov_tgt_pos.z += clt_z;
				}
				move_type = MANI_MOVE_TYPE.CATCH_MOVE;
				move_speed = en_data.speed;
				break;
				
			case ACT_MOTION_EN_STATE_SP.AI_CATCH_LIVE:
				mov_tgt_pos = tgt_pos;
				move_type = MANI_MOVE_TYPE.CATCH_IDLE;
				move_speed = 0;
				break;
				
			default:
				//モーションを何もしないようにするため。
				mov_tgt_pos = tgt_pos;
				move_type = MANI_MOVE_TYPE.IDLE;
				move_speed = 0;
				break;
			}
			
			// The facing is computed toward the final goal, after all the adjustments above.
			float hosei_x = mov_tgt_pos.x - m_model.m_pos.x;
			float hosei_z = mov_tgt_pos.z - m_model.m_pos.z;
			rot_y = ActDef.RADtoDEG(ActDef.ActATan2(hosei_x,hosei_z));
			m_hosei_pos = mani_move.hosei_pos;
			
			// A movement-locked motion keeps its previous speed and target, so a lunge is not
			// redirected mid-motion.
			if(lock_data.lock_data[m_job].movelock == 0){
				m_speed = move_speed*m_buff.spd_buff;
				m_tgt_pos = mov_tgt_pos;
			}
			if(rot_lock_check == 0){
				m_tgt_rot_y = rot_y;
			}
			
			//デバッグ用入力
			if(ActMainCore.DBGPRM.DEBUG_EN_CONTROL && m_index == ActMainCore.DBGPRM.DEBUG_EN_CONTROL_IDX){
				m_speed = en_data.speed;
				float cam_ang = Camera.main.transform.localEulerAngles.y;
				if(ActDef.m_act_pad.pad_rot_flag){
					m_tgt_rot_y = cam_ang + ActDef.m_act_pad.pad_rot;
				}else{
					m_tgt_rot_y = m_rot_y;
				}
				if(m_tgt_rot_y > 180){
					m_tgt_rot_y = m_tgt_rot_y - 360;
				}else if(m_tgt_rot_y < -180){
					m_tgt_rot_y = 360 + m_tgt_rot_y;
				}
				if(ActDef.m_act_pad.pad_rot_flag){
					move_type = MANI_MOVE_TYPE.RUN;
					m_tgt_pos = m_model.m_pos;
					float hosei_x_rel = ActDef.ActSin(ActDef.DEGtoRAD(m_tgt_rot_y));
					float hosei_z_rel = ActDef.ActCos(ActDef.DEGtoRAD(m_tgt_rot_y));
					m_tgt_pos.x += hosei_x_rel;
					m_tgt_pos.z += hosei_z_rel;
				}else{
					move_type = MANI_MOVE_TYPE.IDLE;
					m_tgt_pos = m_model.m_pos;
				}
			}
			
			//移動タイプに合わせてモーションをセット
			if(move_type == MANI_MOVE_TYPE.IDLE){
				if(m_motion_state == (int)ACT_MOTION_EN_STATE.VERNIER_START || m_motion_state == (int)ACT_MOTION_EN_STATE.VERNIER_LOOP){	//ベルニエ終了モーションもIDLEじゃないから止め方の変更を
					SetNextMotionState(ACT_MOTION_EN_STATE.VERNIER_END);
				}else{
					SetNextMotionState(ACT_MOTION_EN_STATE.IDLE);
				}
			}else if(move_type == MANI_MOVE_TYPE.RUN){
				SetNextMotionState(ACT_MOTION_EN_STATE.RUN);
			}else if(move_type == MANI_MOVE_TYPE.WALK_FRONT){
				SetNextMotionState(ACT_MOTION_EN_STATE.WALK_FRONT);
			}else if(move_type == MANI_MOVE_TYPE.WALK_BACK){
				SetNextMotionState(ACT_MOTION_EN_STATE.WALK_BACK);
			}else if(move_type == MANI_MOVE_TYPE.WALK_LEFT){
				SetNextMotionState(ACT_MOTION_EN_STATE.WALK_LEFT);
			}else if(move_type == MANI_MOVE_TYPE.WALK_RIGHT){
				SetNextMotionState(ACT_MOTION_EN_STATE.WALK_RIGHT);
			}else if(move_type == MANI_MOVE_TYPE.VERNIER || move_type == MANI_MOVE_TYPE.VERNIER_BACK || move_type == MANI_MOVE_TYPE.VERNIER_LEFT
						 || move_type == MANI_MOVE_TYPE.VERNIER_RIGHT){
				// Entering a vernier plays the start motion once; later frames request the loop.
				if(m_motion_state != (int)ACT_MOTION_EN_STATE.VERNIER_START && m_motion_state != (int)ACT_MOTION_EN_STATE.VERNIER_LOOP){
					SetNextMotionState(ACT_MOTION_EN_STATE.VERNIER_START);
				}else{
					SetNextMotionState(ACT_MOTION_EN_STATE.VERNIER_LOOP);
				}
			}else if(move_type == MANI_MOVE_TYPE.FORCE_IDLE){
				if(m_motion_state != (int)ACT_MOTION_EN_STATE.STAND){
					ActMotionEnemyState warikomi_mot_data = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_warikomi_motion_state);
					if((int)warikomi_mot_data.prio <= (int)ACT_MOTION_PL_STATE_PRIO.CANCEL){
						SetForceActMotionState(ACT_MOTION_EN_STATE.IDLE);
					}else{
						SetNextMotionState(ACT_MOTION_EN_STATE.IDLE);
					}
				}else{
					SetNextMotionState(ACT_MOTION_EN_STATE.IDLE);
				}
			}else if(move_type == MANI_MOVE_TYPE.CATCH_MOVE){
				SetNextMotionState(ACT_MOTION_EN_STATE.CATCH_MOVE);
			}else if(move_type == MANI_MOVE_TYPE.CATCH_IDLE){
				SetNextMotionState(ACT_MOTION_EN_STATE.CATCH_IDLE);
			}
			
		}
		
		// Wakes a sleeping enemy: the countdown runs at 30 per second, and reaching zero requests
		// EMOTION01.
		if(m_wait_time > 0f){
			m_wait_time -= Time.deltaTime*30f;
			if(m_wait_time <= 0f){
				SetNextMotionState(ACT_MOTION_EN_STATE.EMOTION01);
			}
		}
		
		
		int move_lock = lock_data.lock_data[m_job].movelock;
		int kosi_coli = coli_data.coli_data[m_job].kosi_coli;
		// Force locks override the motion's own locks. STOP also disables hip collision and stops
		// movement entirely.
		if(force_lock == FORCE_LOCK.ON){
			rot_lock_check = 1;
			move_lock = 1;
		}else if(force_lock == FORCE_LOCK.STOP){
			rot_lock_check = 1;
			move_lock = 1;
			kosi_coli = 0;
			move_type = MANI_MOVE_TYPE.STOP;
		}
		
		// The path is recalculated every NAV_CALC_TIME + 1 frames, not every frame. On first use
		// the agent is instantiated under the model at its position.
		if(nav_off == false){
			//一定フレームごとにナビゲーションメッシュを計算する
			if(m_nav_calc_time > 0){
				m_nav_calc_time--;
			}else{
				//計算を行う
				m_nav_calc_time = ActMainCore.CTLPRM.NAV_CALC_TIME;
				
				if(m_nav == null){	//初期化
					string mdl_nav_name = CActModelName.s_act_model_name_tbl[(int)ACT_MDL_ID.NAV];
					GameObject res_obj = (ResourceLoader.Load(mdl_nav_name) as GameObject);
					GameObject data = UnityEngine.Object.Instantiate(res_obj) as GameObject;
					m_nav = data.GetComponent<NavMeshAgent>();
					data.transform.parent = m_model.m_mdl.transform;
					data.transform.position = m_model.m_mdl.transform.position;
					if(m_nav.pathStatus == NavMeshPathStatus.PathInvalid){	//おかしいナビゲーションは例外出る
						ActDef.DEBUG_BREAK();
					}
					m_nav.SetDestination(Vector3.zero);
				}
				
				if(m_nav != null){
					if(m_nav.pathStatus == NavMeshPathStatus.PathInvalid){	//おかしいナビゲーションは例外出る
						ActDef.DEBUG_BREAK();
					}
					m_nav.SetDestination(m_tgt_pos);
				}
			}
		}
		
		// The agent's current position replaces the raw target, so the enemy follows the path
		// rather than a straight line.
		if(m_nav != null && nav_off == false){
			m_tgt_pos = m_nav.gameObject.transform.position;
		}
		
		ACT_MOVE act_move = Move(rot_lock_check , move_lock, kosi_coli, move_type);
		
		//ふっとび中のモーション切り替え
		if(m_motion_state == (int)ACT_MOTION_EN_STATE.FUKI_F_START || m_motion_state == (int)ACT_MOTION_EN_STATE.FUKI_F_LOOP){
			if(act_move == ACT_MOVE.MOVE){
				SetActMotionState(ACT_MOTION_EN_STATE.FUKI_DOWN_AO);
			}
		}else if(m_motion_state == (int)ACT_MOTION_EN_STATE.FUKI_B_START || m_motion_state == (int)ACT_MOTION_EN_STATE.FUKI_B_LOOP){
			if(act_move == ACT_MOVE.MOVE){
				SetActMotionState(ACT_MOTION_EN_STATE.FUKI_DOWN_UT);
			}
		}
		
	}
	
	//攻撃指示を実行する
	public void ExecManiAttack(ActManipulateAttack mani_attack){
		if(mani_attack.type != -1){
				
				m_rot_y = mani_attack.rot_y;
				m_model.m_rot_y = m_rot_y;
				m_tgt_rot_y = m_rot_y;
				int at_mot = 0;
				at_mot = mani_attack.type - 1;
				if(at_mot < 0){
					ActDef.DEBUG_BREAK();
				}else{
					SetWarikomiMotionState((ACT_MOTION_EN_STATE)at_mot);
					m_at_wait_time = mani_attack.wait_time;
				}
				// A non-zero first general value carries the HP state that the attacking side had
				// triggered.
				if(mani_attack.hanyou[0] != 0){
					m_hp_state = (ACT_AI_HP)mani_attack.hanyou[0];
				}
				
				// Finishing an AI_EMOTION attack switches the enemy to the next AI id.
				if(at_mot == (int)ACT_MOTION_EN_STATE.AI_EMOTION){	//エモーション終了でAIを変える
					m_ai++;
				}
		}
	}
	
	//AIの頭のほう
	public void ExecAiThink(){
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
		
		//特殊攻撃中なら置いておく
		if(m_ai_ex_play == ACT_EX_PLAY_STATE.NONE){
			ACT_AI_HP hp_at = CheckHpAttack();
			if(hp_at != ACT_AI_HP.OK && m_ai_hp_action != 1){
				// HP actions always run from the close distance band.
				m_ai_kyori_type = ACT_AI_KYORI_TYPE.CLOSE;	//全部のつもりだったが無くなったので、クォータービューの都合上近くでやっておこう
				m_ai_hp_action = 1;
				m_ai_act_no = (int)hp_at;
				m_ai_think_timer = 0f;
				
				//AIイベント送信
				int hp_lo_act = ai_data.hp_act[m_ai_act_no];
				if(hp_lo_act == (int)ACT_MOTION_EN_STATE_SP.AI_WARIKOMI_PLAY || hp_lo_act == (int)ACT_MOTION_EN_STATE_SP.AI_LOOP_PLAY || hp_lo_act == (int)ACT_MOTION_EN_STATE_SP.AI_ATTACK_PLAY){
					m_ai_think_timer = 0f;
					m_ai_ex_play = ACT_EX_PLAY_STATE.PLAY;
					m_ai_ex_play_idx = 0;
					// The sequence slot is the action code's offset from AI_WARIKOMI_PLAY.
					m_ai_ex_no = hp_lo_act - (int)ACT_MOTION_EN_STATE_SP.AI_WARIKOMI_PLAY;
					ActAiExData ex_data = GetActEnAiExData(ai_data.ex_id[m_ai_ex_no]);
					m_ai_ex_counter = ex_data.action_data[m_ai_ex_play_idx].tunagi_frame;
				}else{
					m_ai_ex_play = ACT_EX_PLAY_STATE.NONE;
					m_ai_ex_play_idx = 0;
					m_ai_ex_no = 0;
					m_ai_ex_counter = 0;
					m_ai_ex_skip = false;
				}
				
				m_ai_act_end = 0;
				m_think_player_id = m_tgt_player_id;
				
				//イベントデータの準備、送信
				ActEventBase send_event = new ActEventBase();
				send_event.id = ACT_EVENT.EN_AI;
				send_event.flag = ACT_EVENT_FLAG.SEND;
				send_event.send_player_id = ActDef.m_self_id;
				send_event.unique_id = 10;
				int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
				System.IntPtr ptr = Marshal.AllocHGlobal(size);
				
				ActEvent_EN_AI send_param = new ActEvent_EN_AI();
				send_param.chara_type = ACT_CHARA_TYPE.ENEMY;
				send_param.chara_idx = m_index;
				send_param.ai_think_timer = m_ai_think_timer;
				send_param.ai_kyori_type = m_ai_kyori_type;
				send_param.ai_hp_action = m_ai_hp_action;
				send_param.ai_act_no = m_ai_act_no;
				send_param.ai_ex_play = m_ai_ex_play;
				send_param.ai_ex_no = m_ai_ex_no;
				send_param.ai_ex_play_idx = m_ai_ex_play_idx;
				send_param.ai_ex_counter = m_ai_ex_counter;
				send_param.ai_ex_skip = m_ai_ex_skip;
				send_param.ai_act_end = m_ai_act_end;
				send_param.think_player_id = m_think_player_id;
				
				Marshal.StructureToPtr(send_param ,ptr , false);
				CActEventMgr.PushEvent(send_event , ptr);
				if(System.IntPtr.Zero != ptr){
					Marshal.FreeHGlobal(ptr);
				}
				
				Event_EN_AI(send_param);
				
			}else if(m_ai_hp_action == 1){
				
				if(m_ai_think_timer <= 0){
					if(m_motion_state == -1 || m_motion_state == (int)ACT_MOTION_EN_STATE.STAND){
						if(m_next_motion_state == -1 || m_next_motion_state == (int)ACT_MOTION_EN_STATE.STAND){
							if(m_warikomi_motion_state == -1 || m_warikomi_motion_state == (int)ACT_MOTION_EN_STATE.STAND){
								m_ai_hp_action = 0;
							}
						}
					}
				}
			}else{
				// Under pad control, buttons force a think, change the debug distance band, and
				// step the debug action index within its range.
				if(ActMainCore.DBGPRM.DEBUG_EN_CONTROL && m_index == ActMainCore.DBGPRM.DEBUG_EN_CONTROL_IDX){
					if(ActDef.m_act_pad.push[4]){
						m_ai_think_timer = 0f;
					}else{
						m_ai_think_timer = 100f;
					}
					if(ActDef.m_act_pad.push[5]){
						
						m_debug_en_ctr_kyori = (ACT_AI_KYORI_TYPE)((sbyte)m_debug_en_ctr_kyori + 1);
						if(m_debug_en_ctr_kyori == ACT_AI_KYORI_TYPE.MAX){
							m_debug_en_ctr_kyori = ACT_AI_KYORI_TYPE.CLOSE;
						}
					}
					if(ActDef.m_act_pad.push[6]){
						m_debug_en_ctr_kyori_idx++;
						if(m_debug_en_ctr_kyori_idx >= CActCharaBase.ACT_AI_ACT_COUNT_MAX){
							m_debug_en_ctr_kyori_idx = CActCharaBase.ACT_AI_ACT_COUNT_MAX-1;
						}
					}
					if(ActDef.m_act_pad.push[7]){
						m_debug_en_ctr_kyori_idx--;
						if(m_debug_en_ctr_kyori_idx < 0){
							m_debug_en_ctr_kyori_idx = 0;
						}
					}
				}
				
				if(m_ai_think_timer > 0f){
					m_ai_think_timer -= Time.deltaTime*30f;
				}else{
				
					//抽選プログラム
					Vector3 my_pos = m_model.m_vec_pos;
					Vector3 tgt_pos =  ActMainCore.m_player[m_think_player_id].m_model.m_vec_pos;
					
					if(ActMainCore.DBGPRM.DEBUG_EN_CONTROL && m_index == ActMainCore.DBGPRM.DEBUG_EN_CONTROL_IDX){
						m_ai_kyori_type = m_debug_en_ctr_kyori;
					}else{
						m_ai_kyori_type = CalcAiThinkKyori(tgt_pos, my_pos);
					}
					
					// Weighted draw. The running totals for weights 30, 0 and 70 are 30, 30 and
					// 100. A draw of 45 selects index 2 and a draw of 10 selects index 0. A zero
					// weight is never chosen, and when all weights are 0 the action stays 0.
					int rate_sum = 0;
					int[] rate_counter = new int[CActCharaBase.ACT_AI_ACT_COUNT_MAX];
					for(int i=0;i<CActCharaBase.ACT_AI_ACT_COUNT_MAX;i++){
						rate_sum += ai_data.kyori_data[(int)m_ai_kyori_type].action_data[i].kakuritu;
						rate_counter[i] = rate_sum;
					}
					int rand = 0;
					if(rate_sum > 0){
						rand = ActDef.ACT_RAND_I()%rate_sum;
					}
					m_ai_act_no = 0;
					for(int i=0;i<CActCharaBase.ACT_AI_ACT_COUNT_MAX;i++){
						if(rand < rate_counter[i]){
							m_ai_act_no = i;
							break;
						}
					}
					
					if(ActMainCore.DBGPRM.DEBUG_EN_CONTROL && m_index == ActMainCore.DBGPRM.DEBUG_EN_CONTROL_IDX){
						m_ai_act_no = m_debug_en_ctr_kyori_idx;
					}
					
					// The target player is chosen per action (anger, nearest, farthest or random).
					m_think_player_id = CalcThinkTargetPlayer(ai_data.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].tgt_id);
					
					m_ai_think_timer = ai_data.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].think_time;
					m_ai_act_end = 0;
					m_ai_hp_action = 0;
					m_ai_base_pos_over = false;
					
					
					//特殊攻撃処理
					int kyori_act = ai_data.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].action;
					
					// Sequence actions start the sequence at once. The skip flag keeps the motion
					// change caused by the first step from advancing past it.
					if(kyori_act == (int)ACT_MOTION_EN_STATE_SP.AI_WARIKOMI_PLAY || kyori_act == (int)ACT_MOTION_EN_STATE_SP.AI_LOOP_PLAY || kyori_act == (int)ACT_MOTION_EN_STATE_SP.AI_ATTACK_PLAY){
						m_ai_think_timer = 0;	//インターバルは早く終了させよう
						m_ai_ex_play = ACT_EX_PLAY_STATE.PLAY;
						m_ai_ex_play_idx = 0;
						m_ai_ex_no = kyori_act - (int)ACT_MOTION_EN_STATE_SP.AI_WARIKOMI_PLAY;
						ActAiExData ex_data = GetActEnAiExData(ai_data.ex_id[m_ai_ex_no]);
						m_ai_ex_counter = ex_data.action_data[m_ai_ex_play_idx].tunagi_frame;
						m_ai_ex_skip = true;	//監視開始時にスキップする
						
						//特殊攻撃時は初期化モーションだとループしてしまう
						int action = ex_data.action_data[m_ai_ex_play_idx].action;
						if(action >= 0){
							SetNextMotionState((ACT_MOTION_EN_STATE)action);
						}
						
					}else{
						m_ai_ex_play = ACT_EX_PLAY_STATE.NONE;
						m_ai_ex_play_idx = 0;
						m_ai_ex_no = 0;
						m_ai_ex_counter = 0;
						m_ai_ex_skip = false;
					}
					
					// When the enemy is too far from its base, the think interval becomes
					// base_think_time. The flag itself reaches m_ai_base_pos_over only through the
					// event below.
					bool base_pos_over = IsBasePosKyoriOver();
					if(base_pos_over){
						m_ai_think_timer = ai_data.base_think_time;
					}
					
					//イベントデータの準備、送信
					ActEventBase send_event = new ActEventBase();
					send_event.id = ACT_EVENT.EN_AI;
					send_event.flag = ACT_EVENT_FLAG.SEND;
					send_event.send_player_id = ActDef.m_self_id;
					send_event.unique_id = 10;
					int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
					System.IntPtr ptr = Marshal.AllocHGlobal(size);
					
					ActEvent_EN_AI send_param = new ActEvent_EN_AI();
					send_param.chara_type = ACT_CHARA_TYPE.ENEMY;
					send_param.chara_idx = m_index;
					send_param.ai_think_timer = m_ai_think_timer;
					send_param.ai_kyori_type = m_ai_kyori_type;
					send_param.ai_hp_action = m_ai_hp_action;
					send_param.ai_act_no = m_ai_act_no;
					send_param.ai_ex_play = m_ai_ex_play;
					send_param.ai_ex_no = m_ai_ex_no;
					send_param.ai_ex_play_idx = m_ai_ex_play_idx;
					send_param.ai_ex_skip = m_ai_ex_skip;
					send_param.ai_ex_counter = m_ai_ex_counter;
					send_param.think_player_id = m_think_player_id;
					send_param.ai_act_end = m_ai_act_end;
					send_param.base_pos_over = base_pos_over;
					
					Marshal.StructureToPtr(send_param ,ptr , false);
					CActEventMgr.PushEvent(send_event , ptr);
					if(System.IntPtr.Zero != ptr){
						Marshal.FreeHGlobal(ptr);
					}
					
					Event_EN_AI(send_param);	//同期合わせた方がいいだろうから自分にも送る
				}
			}
		}
	}
	
	//AIを実行する
	public void ExecAiMove(ref ActManipulateMove p_mani_move){
		p_mani_move.Init();
		ActEnemyData en_data = GetActEnemyData((ACT_EN_JOB)m_job);
		
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
		int ai_move = (int)ACT_MOTION_EN_STATE_SP.AI_INIT;
		if(m_ai_hp_action == 1){
			ai_move = (int)ACT_MOTION_EN_STATE_SP.AI_INIT;
		}else if(ai_data.kyori_data[(int)m_ai_kyori_type].action_data.Length > m_ai_act_no){
			ai_move = ai_data.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].move;
		}
		
		if(m_ai_ex_play == ACT_EX_PLAY_STATE.PLAY){
			ActAiExData ex_data = GetActEnAiExData(ai_data.ex_id[m_ai_ex_no]);
			ai_move = ex_data.action_data[m_ai_ex_play_idx].move;
		}
		if(m_ai_base_pos_over){
			ai_move = ai_data.base_move;
		}
		
		switch((ACT_MOTION_EN_STATE_SP)ai_move){
		case ACT_MOTION_EN_STATE_SP.AI_RUN:
			p_mani_move.type = MANI_MOVE_TYPE.RUN;
			break;
			
		case ACT_MOTION_EN_STATE_SP.AI_WALK_FRONT:
			p_mani_move.type = MANI_MOVE_TYPE.WALK_FRONT;
			break;
			
		case ACT_MOTION_EN_STATE_SP.AI_WALK_BACK:
			p_mani_move.type = MANI_MOVE_TYPE.WALK_BACK;
			break;
			
		case ACT_MOTION_EN_STATE_SP.AI_WALK_LEFT:
			p_mani_move.type = MANI_MOVE_TYPE.WALK_LEFT;
			break;
			
		case ACT_MOTION_EN_STATE_SP.AI_WALK_RIGHT:
			p_mani_move.type = MANI_MOVE_TYPE.WALK_RIGHT;
			break;
			
		case ACT_MOTION_EN_STATE_SP.AI_VERNIER:
			p_mani_move.type = MANI_MOVE_TYPE.VERNIER;
			break;
			
		case ACT_MOTION_EN_STATE_SP.AI_VERNIER_BACK:
			p_mani_move.type = MANI_MOVE_TYPE.VERNIER_BACK;
			break;
			
		case ACT_MOTION_EN_STATE_SP.AI_VERNIER_LEFT:
			p_mani_move.type = MANI_MOVE_TYPE.VERNIER_LEFT;
			break;
			
		case ACT_MOTION_EN_STATE_SP.AI_VERNIER_RIGHT:
			p_mani_move.type = MANI_MOVE_TYPE.VERNIER_RIGHT;
			break;
			
		case ACT_MOTION_EN_STATE_SP.AI_FRONT:
			p_mani_move.type = MANI_MOVE_TYPE.RUN;
			break;
			
		case ACT_MOTION_EN_STATE_SP.AI_FRONT_LOCK:
			p_mani_move.type = MANI_MOVE_TYPE.RUN;
			break;
			
		default:
			//モーションを何もしないようにするため。
			p_mani_move.type = MANI_MOVE_TYPE.IDLE;
			break;
		}
		p_mani_move.hosei_pos =  m_model.m_mdl.transform.position;
		
		//デバッグ用入力
		if(ActMainCore.DBGPRM.DEBUG_EN_CONTROL && m_index == ActMainCore.DBGPRM.DEBUG_EN_CONTROL_IDX){
			// Under pad control, stick strength scales the speed, and with no stick input the
			// command becomes idle in place.
			float mv_pow = ActDef.m_act_pad.pad_rot_pow;
			
			float mv_speed = en_data.speed;
			mv_speed *= mv_pow;
			float cam_ang = Camera.main.transform.localEulerAngles.y;
			if(ActDef.m_act_pad.pad_rot_flag){
				p_mani_move.rot_y = cam_ang + ActDef.m_act_pad.pad_rot;
			}else{
				p_mani_move.rot_y = cam_ang;
			}
			if(ActDef.m_act_pad.pad_rot_flag){
				p_mani_move.type = MANI_MOVE_TYPE.RUN;
			}
			if(p_mani_move.rot_y > 180){
				p_mani_move.rot_y = p_mani_move.rot_y - 360;
			}else if(p_mani_move.rot_y < -180){
				p_mani_move.rot_y = 360 + p_mani_move.rot_y;
			}
			if(ActDef.m_act_pad.pad_rot_flag){
				p_mani_move.speed = mv_speed;
				p_mani_move.tgt_pos = m_model.m_pos;
				float hosei_x_rel = ActDef.ActSin(ActDef.DEGtoRAD(m_rot_y));
				float hosei_z_rel = ActDef.ActCos(ActDef.DEGtoRAD(m_rot_y));
				p_mani_move.tgt_pos.x += hosei_x_rel;
				p_mani_move.tgt_pos.z += hosei_z_rel;
				
				p_mani_move.hosei_pos = m_model.m_pos;
			}else{
				p_mani_move.type = MANI_MOVE_TYPE.IDLE;
				p_mani_move.speed = 0f;
				p_mani_move.tgt_pos = m_model.m_pos;
				p_mani_move.rot_y = m_rot_y;
				p_mani_move.hosei_pos = m_model.m_pos;
			}
		}
		
	}
	//AIを実行する(攻撃)
	public void ExecAiAttack(ref ActManipulateAttack p_mani_attack){
		p_mani_attack.Init();
		if(m_at_wait_time > 0){
			m_at_wait_time -= Time.deltaTime*30f;
		}else{
			if(m_ai_base_pos_over == false){
				ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
				int at_mot = -1;
				p_mani_attack.hanyou[0] = 0;
				if(m_ai_hp_action == 1){
					at_mot = ai_data.hp_act[m_ai_act_no];
					p_mani_attack.hanyou[0] = m_ai_act_no;
				}else if(m_ai_act_end == 0){
					at_mot = ai_data.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].action;
				}
				
				//攻撃モーションに必要なID群
				if(at_mot != -1 && at_mot != (int)ACT_MOTION_EN_STATE_SP.AI_RUN && at_mot != (int)ACT_MOTION_EN_STATE_SP.AI_WALK_FRONT && at_mot != (int)ACT_MOTION_EN_STATE_SP.AI_WALK_BACK
					 && at_mot != (int)ACT_MOTION_EN_STATE_SP.AI_WALK_LEFT && at_mot != (int)ACT_MOTION_EN_STATE_SP.AI_WALK_RIGHT
					 && at_mot != (int)ACT_MOTION_EN_STATE_SP.AI_WARIKOMI_PLAY && at_mot != (int)ACT_MOTION_EN_STATE_SP.AI_LOOP_PLAY && at_mot != (int)ACT_MOTION_EN_STATE_SP.AI_ATTACK_PLAY){
					// The motion id is offset by 1; ExecManiAttack removes the offset.
					p_mani_attack.type = 1 + at_mot;
					
					p_mani_attack.rot_y = m_rot_y;
					// A random delay before the next attack. For a non-negative draw this is one
					// of 0, 5, …, 45 frames.
					p_mani_attack.wait_time = (ActDef.ACT_RAND_I()%10)*5;
				}
				
			}
		}
	}
	
	
	
	//イベント送信セット
	//敵移動
	public void ExecEventMove(ActManipulateMove mani_move){
		
		if(m_move_send_timer > 0){
			m_move_send_timer--;
		}else{
			//敵移動イベントデータの準備、送信
			ActEventBase send_event = new ActEventBase();
			send_event.id = ACT_EVENT.MOVE;
			send_event.flag = ACT_EVENT_FLAG.SEND;
			send_event.send_player_id = ActDef.m_self_id;
			send_event.unique_id = 12;
			int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
			System.IntPtr ptr = Marshal.AllocHGlobal(size);
			ActEvent_MOVE send_param = new ActEvent_MOVE();
			send_param.chara_type = ACT_CHARA_TYPE.ENEMY;
			send_param.chara_idx = m_index;
			send_param.move_type = mani_move.type;
			send_param.tgt_pos = mani_move.tgt_pos;
			send_param.speed = mani_move.speed;
			send_param.rot_y = mani_move.rot_y;
			send_param.hosei_pos = mani_move.hosei_pos;
			
			Marshal.StructureToPtr(send_param ,ptr , false);
			CActEventMgr.PushEvent(send_event , ptr);
			if(System.IntPtr.Zero != ptr){
				Marshal.FreeHGlobal(ptr);
			}
			
			m_move_send_timer = EN_MOVE_SEND_TIME;
		}
	}
	
	//敵攻撃
	public void ExecEventAttack(ActManipulateAttack mani_attack){
		if(mani_attack.type != -1){
			//敵攻撃データイベントの準備、送信
			ActEventBase send_event = new ActEventBase();
			send_event.id = ACT_EVENT.ATTACK;
			send_event.flag = ACT_EVENT_FLAG.SEND;
			send_event.send_player_id = ActDef.m_self_id;
			send_event.unique_id = 10;
			int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
			System.IntPtr ptr = Marshal.AllocHGlobal(size);
			ActEvent_ATTACK send_param = new ActEvent_ATTACK();
			send_param.chara_type = ACT_CHARA_TYPE.ENEMY;
			send_param.chara_idx = m_index;
			send_param.attack_type = mani_attack.type;
			send_param.rot_y = mani_attack.rot_y;
			send_param.wait_time = mani_attack.wait_time;
			// The HP-state general value goes with the attack so other machines record the same
			// threshold.
			send_param.hp_state = mani_attack.hanyou[0];
			
			Marshal.StructureToPtr(send_param ,ptr , false);
			CActEventMgr.PushEvent(send_event , ptr);
			if(System.IntPtr.Zero != ptr){
				Marshal.FreeHGlobal(ptr);
			}
		}
	}
	
	//その他実行セット
	//描画制御も含む
	public void ExecModel(FORCE_LOCK force_lock){
		ActMotionEnemyData mot_state_data = GetActMotionEnemyData_state((ACT_MOTION_EN_STATE)m_motion_state);
		ActMotionEnemyState state_data = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_motion_state);
		
		if(force_lock == FORCE_LOCK.STOP){
			m_model.m_motion_speed = 0f;
		}else if(force_lock == FORCE_LOCK.ON){
			m_model.m_motion_speed = 0f;
		}else{
			
			float mot_speed = mot_state_data.mot_speed[m_job]*0.01f;
			if((int)state_data.prio == (int)ACT_MOTION_PL_STATE_PRIO.MOVE){
				mot_speed *= m_buff.spd_buff;
			}
			if(m_st_change_time[(int)ACT_ST_SPECIAL.FROZEN] > 0){
				m_model.m_motion_speed = mot_speed*m_st_change_rate[(int)ACT_ST_SPECIAL.FROZEN];
			}else{
				m_model.m_motion_speed = mot_speed+ActMainCore.DBGPRM.ADD_MOT_SPEED;
			}
		}
		
		
		
		// The heading goes to the model and is read back afterwards, because the model update may
		// change it.
		m_model.m_rot_y = m_rot_y;
		
		m_model.Exec(m_move_speed);
		
		m_rot_y = m_model.m_rot_y;
		
		
		m_model_shadow.m_pos = m_model.m_vec_pos;
		// For example, slot 5 gets 0.05 + 0.005 + 0.006 = 0.061, so overlapping shadows of
		// different enemies sit at different heights.
		m_model_shadow.m_pos.y += 0.05f + m_index*0.001f + 0.006f;	//地面と5cm上げる , index回描画がかぶらないように
		m_model_shadow.m_mdl.transform.position = m_model_shadow.m_pos;
	}
	
	//モーション状態の実行
	public void ExeMotionState(){
		
		ActMotionEnemyState state_data = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_motion_state);
		ActMotionEnFrameData cancel_data = GetActMotionEnFrameData_state_cancel((ACT_MOTION_EN_STATE)m_motion_state);
		ActMotionEnFrameData attack_data = GetActMotionEnFrameData_state_attack((ACT_MOTION_EN_STATE)m_motion_state);
		
		
		ActMotionEnLockData lock_data = GetActMotionEnLockData_lock(state_data.mot_id);
		ActMotionEnemyState mot_state = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_motion_state);
		
		int can_start = cancel_data.frame[m_job].start + ActMainCore.DBGPRM.MOT_ADD_CANCEL_S;
		int can_end = cancel_data.frame[m_job].end + ActMainCore.DBGPRM.MOT_ADD_CANCEL_E;
		int att_start = attack_data.frame[m_job].start + ActMainCore.DBGPRM.MOT_ADD_ATTACK_S;
		int att_end = attack_data.frame[m_job].end + ActMainCore.DBGPRM.MOT_ADD_ATTACK_E;
		
		//優先度が高いものは無条件でモーションチェンジ
		int wari_frag = 0;
		if(m_warikomi_motion_state != -1){
			ActMotionEnemyState wari_mot = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_warikomi_motion_state);
			// An interrupt request wins outright only when its priority is at least the current
			// motion's.
			if(wari_mot.prio >= mot_state.prio){
				wari_frag = 1;
			}
		}
		
		float now_frame = m_model.GetMotionFrame();
		//ロック解除可能状態
		if(lock_data.lock_data[m_job].lock_flag == 0){
			if(m_warikomi_motion_state != -1 && wari_frag == 1){
				SetForceActMotionState((ACT_MOTION_EN_STATE)m_warikomi_motion_state);
				
			}else if(m_motion_state != m_next_motion_state && m_next_motion_state != -1){
				SetActMotionState((ACT_MOTION_EN_STATE)m_next_motion_state);
			}
		}else if(lock_data.lock_data[m_job].lock_flag == 1){
			if(m_motion_state != m_attack_motion_state && m_attack_motion_state != -1){
				if(att_start == -2 && att_end == -3){
					SetMotionCancelData();
					SetActMotionState((ACT_MOTION_EN_STATE)m_attack_motion_state);
				}else if(att_start == -2 && att_end >= 0 && now_frame <= att_end){
					SetMotionCancelData();
					SetActMotionState((ACT_MOTION_EN_STATE)m_attack_motion_state);
				}else if(att_end == -3 && att_start >= 0 && now_frame >= att_start){
					SetMotionCancelData();
					SetActMotionState((ACT_MOTION_EN_STATE)m_attack_motion_state);
				}else if(att_start <= now_frame && now_frame <= att_end && att_start >= 0 && att_end >= 0){
					SetMotionCancelData();
					SetActMotionState((ACT_MOTION_EN_STATE)m_attack_motion_state);
				}
				
			}else if(m_motion_state != m_next_motion_state && m_next_motion_state != -1){
				if(can_start == -2 && can_end == -3){
					SetMotionCancelData();
					SetForceActMotionState((ACT_MOTION_EN_STATE)m_next_motion_state);
				}else if(can_start == -2 && can_end >= 0 && now_frame <= can_end){
					SetMotionCancelData();
					SetForceActMotionState((ACT_MOTION_EN_STATE)m_next_motion_state);
				}else if(can_end == -3 && can_start >= 0 && now_frame >= can_start){
					SetMotionCancelData();
					SetForceActMotionState((ACT_MOTION_EN_STATE)m_next_motion_state);
				}else if(can_start <= now_frame && now_frame <= can_end && can_start >= 0 && can_end >= 0){
					SetMotionCancelData();
					SetForceActMotionState((ACT_MOTION_EN_STATE)m_next_motion_state);
				}
			}
		}
		
		//モーション終了次第処理
		if(m_model.IsMotionEnd()){
			
			// A reserved interrupt takes over when the motion ends, before the table's next state.
			if(m_warikomi_motion_state != -1){	//特殊アクション予約中なら上書き
				SetForceActMotionState((ACT_MOTION_EN_STATE)m_warikomi_motion_state);
			}else{
			
				ActMotionEnemyState state_data_mot = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_motion_state);
				ACT_MOTION_EN_STATE next_mot = state_data_mot.next_state[m_job];	//ジョブ分け対策
				
				// The debug override state replaces the job's next state when one is set.
				if(ActMainCore.DBGPRM.MOT_EN_STATE != ACT_MOTION_EN_STATE.NONE){
					SetForceActMotionState(ActMainCore.DBGPRM.MOT_EN_STATE);
				}else if(next_mot != ACT_MOTION_EN_STATE.NONE){
					SetForceActMotionState(next_mot);
				}
			}
		}
		
		//モーションの中に効果音が含まれていたら音を鳴らす
		ActMotionEnemyData mot_state_data = GetActMotionEnemyData_state((ACT_MOTION_EN_STATE)m_motion_state);
		
		// A sound plays when its frame falls in the range after m_se_end_frame up to the current
		// frame. For example, with the last frame 10, current 12 and sound frame 11, it plays
		// once, and a later frame 13 does not replay it. The motion change resets the range to -1.
		int add_se_frame = -1;
		//攻撃モーションに必要なID群
		for(int j=0;j<CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX;j++){
			if((int)mot_state_data.at_job_id[j] != 0){
				ActAttackEnJobData job_data = GetActAttackEnJobData(mot_state_data.at_job_id[j]);
				ActAttackData atk_data = GetActAttackEnemyData(job_data.attack_id[m_job]);
				
				int now_count = m_model.GetMotionFrame();
				if(ActMainCore.DBGPRM.SE_TEST_FLAG){
					atk_data.se_id[0] =  ActMainCore.DBGPRM.SE_TEST_00;
					atk_data.se_id[1] =  ActMainCore.DBGPRM.SE_TEST_01;
					atk_data.se_id[2] =  ActMainCore.DBGPRM.SE_TEST_02;
					atk_data.se_id[3] =  ActMainCore.DBGPRM.SE_TEST_03;
					atk_data.se_id[4] =  ActMainCore.DBGPRM.SE_TEST_04;
					atk_data.se_id[5] =  ActMainCore.DBGPRM.SE_TEST_05;
					atk_data.se_id[6] =  ActMainCore.DBGPRM.SE_TEST_06;
					atk_data.se_id[7] =  ActMainCore.DBGPRM.SE_TEST_07;
					atk_data.se_frame[0] =  (short)ActMainCore.DBGPRM.SE_TEST_FRM_00;
					atk_data.se_frame[1] =  (short)ActMainCore.DBGPRM.SE_TEST_FRM_01;
					atk_data.se_frame[2] =  (short)ActMainCore.DBGPRM.SE_TEST_FRM_02;
					atk_data.se_frame[3] =  (short)ActMainCore.DBGPRM.SE_TEST_FRM_03;
					atk_data.se_frame[4] =  (short)ActMainCore.DBGPRM.SE_TEST_FRM_04;
					atk_data.se_frame[5] =  (short)ActMainCore.DBGPRM.SE_TEST_FRM_05;
					atk_data.se_frame[6] =  (short)ActMainCore.DBGPRM.SE_TEST_FRM_06;
					atk_data.se_frame[7] =  (short)ActMainCore.DBGPRM.SE_TEST_FRM_07;
				}
				
				// Sounds are held back until the core mode reaches INIT.
				if((int)ActMainCore.m_mode >= (int)ACT_MODE.INIT){	//ロードが遅いバグも入っちゃうのでinitが解除するくらいにつける
					for(int i=0;i<ActDef.ACT_HIT_SE_EN_ONE_MAX;i++){
						if(atk_data.se_id[i] != -1 && m_se_end_frame < now_count){
							add_se_frame = now_count;
							if(m_se_end_frame < atk_data.se_frame[i] && atk_data.se_frame[i] <= add_se_frame){
								// During SHUTUGEN, the sound id is recorded per enemy slot and is
								// not played if any of the other 40 slots has recorded the same
								// id, so groups appearing together do not stack the sound.
								if(m_motion_state == (int)ACT_MOTION_EN_STATE.SHUTUGEN){	//専用の重ねがけされなさリストへ登録して同じモーションは同じ音は鳴らさない(jobで重複時対策のため)
									ActMainCore.m_shutugen_se[m_index] = atk_data.se_id[i];
									int this_se_stop = 0;
									for(int shutu_idx=0;shutu_idx<40;shutu_idx++){
										if(shutu_idx != m_index && ActMainCore.m_shutugen_se[shutu_idx] == atk_data.se_id[i]){
											this_se_stop = 1;
											break;
										}
									}
									if(this_se_stop == 0){
										ActDef.SOUND_PlaySE(atk_data.se_id[i], m_model.m_mdl.transform.position);
									}
								}else{
									ActDef.SOUND_PlaySE(atk_data.se_id[i], m_model.m_mdl.transform.position);
								}
							}
						}
					}
				}
			}
		}
		if(add_se_frame != -1){
			m_se_end_frame = add_se_frame;
		}
	}
	
	//モーションを指定して終了イベントで切り替えを飛ばしてこっちでチェンジする
	public void SetForceActMotionState(ACT_MOTION_EN_STATE mot_state){
		
		//モーション変更前の処理
		mot_state = CalcActMotionChangeBefore((ACT_MOTION_EN_STATE)mot_state);
		
		m_motion_state = (int)mot_state;
		
		ActMotionEnemyState state_data = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_motion_state);
		ActMotionEnemyData mot_state_data = GetActMotionEnemyData_state((ACT_MOTION_EN_STATE)m_motion_state);
		ActMotionEnColiData coli_data = GetActMotionEnColiData_coli(state_data.mot_id);
		if(coli_data.coli_data[m_job].kosi == 1){
			m_model.SetMotionKosi(mot_state_data.mot_id[m_job]);	//ジョブに発生するモーションをセットするように
		}else{
			m_model.SetMotionVec(mot_state_data.mot_id[m_job]);
		}
		if(m_model.m_pos.y < 0){
			m_model.m_pos.y = 0;
		}
		if(m_model.m_vec_pos.y < 0){
			m_model.m_vec_pos.y = 0;
		}
		m_rot_y = m_model.m_rot_y;
		
		m_attack_motion_state = -1;
        m_next_motion_state = -1;
		m_warikomi_motion_state = -1;
		
		//モーション変更後の処理
		CalcActMotionChangeAfter();
	}
	
	//モーションセット
	//優先度を下回っていると変わらないように
	public void SetActMotionState(ACT_MOTION_EN_STATE mot_state){
		ActMotionEnemyState new_state_data = GetActMotionEnemyState((ACT_MOTION_EN_STATE)mot_state);
		ActMotionEnemyState state_data = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_motion_state);
		if(new_state_data.prio >= state_data.prio){
		
			//モーション変更前の処理
			mot_state = CalcActMotionChangeBefore((ACT_MOTION_EN_STATE)mot_state);
			
			m_motion_state = (int)mot_state;
			
			ActMotionEnemyData mot_state_data = GetActMotionEnemyData_state((ACT_MOTION_EN_STATE)m_motion_state);
			ActMotionEnemyState state_data_mot = GetActMotionEnemyState((ACT_MOTION_EN_STATE)mot_state);
			ActMotionEnColiData coli_data = GetActMotionEnColiData_coli(state_data_mot.mot_id);
			if(coli_data.coli_data[m_job].kosi == 1){
				m_model.SetMotionKosi(mot_state_data.mot_id[m_job]);
			}else{
				m_model.SetMotionVec(mot_state_data.mot_id[m_job]);
			}
			
			if(m_model.m_pos.y < 0){
				m_model.m_pos.y = 0;
			}
			if(m_model.m_vec_pos.y < 0){
				m_model.m_vec_pos.y = 0;
			}
			m_rot_y = m_model.m_rot_y;
			m_attack_motion_state = -1;
        	m_next_motion_state = -1;
			
			//モーション変更後の処理
			CalcActMotionChangeAfter();
		}
	}
	
	//モーション変更前に呼ばれる処理
	public ACT_MOTION_EN_STATE CalcActMotionChangeBefore(ACT_MOTION_EN_STATE mot_state){
		
		//死亡モーションから変わる時に死亡を通知する
		if(m_motion_state == (int)ACT_MOTION_EN_STATE.DEAD_END_FAINT || m_motion_state == (int)ACT_MOTION_EN_STATE.DEAD_END_DIE || m_motion_state == (int)ACT_MOTION_EN_STATE.DEAD_DOWN || m_motion_state == (int)ACT_MOTION_EN_STATE.DEAD_FAINT || m_motion_state == (int)ACT_MOTION_EN_STATE.CATCH_DEAD){
			// Death is reported when the enemy leaves a death motion with no HP, not when it
			// enters one, so the whole death motion plays first. Restarting the same death motion
			// does not report again.
			if(m_hp <= 0 && m_motion_state != (int)mot_state){
				
				//敵死亡イベントの準備、送信
				ActEventBase send_event = new ActEventBase();
				send_event.id = ACT_EVENT.DEAD;
				send_event.flag = ACT_EVENT_FLAG.SEND;
				send_event.send_player_id = ActDef.m_self_id;
				send_event.unique_id = 10;
				int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
				System.IntPtr ptr = Marshal.AllocHGlobal(size);
				ActEvent_DEAD send_param = new ActEvent_DEAD();
				send_param.chara_type = ACT_CHARA_TYPE.ENEMY;
				send_param.chara_idx = m_index;
				send_param.unsummon = 0;
				
				Marshal.StructureToPtr(send_param ,ptr , false);
				CActEventMgr.PushEvent(send_event , ptr);
				if(System.IntPtr.Zero != ptr){
					Marshal.FreeHGlobal(ptr);
				}
				
				Event_DEAD(send_param);	//同期合わせた方がいいだろうから自分にも送る
			}
		}
		
		//召喚終了モーションからの変更で消去
		if(m_motion_state == (int)ACT_MOTION_EN_STATE.SMN_END){
			
			//敵消去イベントデータの準備、送信
			ActEventBase send_event = new ActEventBase();
			send_event.id = ACT_EVENT.DEAD;
			send_event.flag = ACT_EVENT_FLAG.SEND;
			send_event.send_player_id = ActDef.m_self_id;
			send_event.unique_id = 10;
			int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
			System.IntPtr ptr = Marshal.AllocHGlobal(size);
			ActEvent_DEAD send_param = new ActEvent_DEAD();
			send_param.chara_type = ACT_CHARA_TYPE.ENEMY;
			send_param.chara_idx = m_index;
			send_param.unsummon = 1;
			
			Marshal.StructureToPtr(send_param ,ptr , false);
			CActEventMgr.PushEvent(send_event , ptr);
			if(System.IntPtr.Zero != ptr){
				Marshal.FreeHGlobal(ptr);
			}
			
			Event_DEAD(send_param);	//同期合わせた方がいいだろうから自分にも送る
		}
		
		//スタン状態の解除
		if(m_stan == 1){
			if(m_motion_state == (int)ACT_MOTION_EN_STATE.STUN || m_motion_state == (int)ACT_MOTION_EN_STATE.STUN_END){
				if(mot_state != ACT_MOTION_EN_STATE.FUKI_F_START && mot_state != ACT_MOTION_EN_STATE.FUKI_B_START){	//喰らい中状態解除はふきとび中以外の時
					SetStatusChange(ACT_STATUS_CHANGE.STUN, m_chara_type , 0f , false , 0f);
					m_stan = 0;
				}
			}
		}
		
		//AI関連
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
		// A HIT-waiting step that reaches a motion change without landing ends its sequence.
		if(m_ai_ex_counter == AI_EX_COUNTER_HIT){
			m_ai_ex_play = ACT_EX_PLAY_STATE.END;
			m_ai_ex_counter = 0;
			m_ai_ex_play_idx = 0;
			m_ai_ex_skip = false;
		}
		// The skip flag is used up on one change. Otherwise a counter at or below zero, which
		// includes the ATTACK and WARIKOMI sentinels, moves to the next step and loads its
		// counter; a positive counter is left to ExecCalcAi.
		if(m_ai_ex_play == ACT_EX_PLAY_STATE.PLAY){
			if(m_ai_ex_skip){
				m_ai_ex_skip = false;
			}else if(m_ai_ex_counter <= 0){
				//強制終了判定
				m_ai_ex_play_idx++;
				if(m_ai_ex_play_idx >= CActCharaBase.ACT_AI_ACT_EX_COUNT_MAX){
					m_ai_ex_play = ACT_EX_PLAY_STATE.END;
					m_ai_ex_counter = 0;
					m_ai_ex_play_idx = 0;
					m_ai_ex_skip = false;
				}else{
					ActAiExData ex_data = GetActEnAiExData(ai_data.ex_id[m_ai_ex_no]);
					m_ai_ex_counter = ex_data.action_data[m_ai_ex_play_idx].tunagi_frame;
				}
			}
		}
		if(m_ai_ex_play == ACT_EX_PLAY_STATE.END){	//特殊攻撃終了
			m_ai_ex_play = ACT_EX_PLAY_STATE.NONE;
		}
		
		// Damage-avoid mode ends when the recorded motion is the one being left.
		if((int)m_damage_kaihi_mot_state == m_motion_state){
			m_damage_kaihi = false;
			m_damage_kaihi_damage = 0;
			m_damage_kaihi_mot_state = ACT_MOTION_EN_STATE.NONE;
		}
		
		// Attacks are counted as they end, only for AIs that leave after a number of attacks.
		if(ai_data.leave_attack > 0){
			ActMotionEnemyState now_mot_state = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_motion_state);
			if((int)now_mot_state.prio == (int)ACT_MOTION_PL_STATE_PRIO.ATTACK){
				m_leave_attack++;
			}
		}
		
		//モーションによって消える持ち物一覧
		ArrayList hide_list = new ArrayList();
		hide_list.Clear();
		ActMotionEnemyBukiData mot_buki_data = GetActMotionEnemyBukiData_state((ACT_MOTION_EN_STATE)mot_state);
		
		if(IsCalc_live()){
			for(int i=0;i<10;i++){
				if(m_buki_model_obj[i] != null){
					if(mot_buki_data.buki_flag[m_job,i] != 1){
						if(m_buki_model_obj[i].activeSelf){
							hide_list.Add(i);
						}
					}
				}
			}
		}
		
		//消える持ち物に付いているエフェクトは終了
		ActMotionEnemyData mot_data = GetActMotionEnemyData_state((ACT_MOTION_EN_STATE)m_motion_state);
		for(int i=0;i<CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX;i++){
			if((int)mot_data.at_job_id[i] != 0){
				ActAttackEnJobData atk_job = CActCharaBase.GetActAttackEnJobData(mot_data.at_job_id[i]);
				ActAttackData state_data = GetActAttackEnemyData(atk_job.attack_id[m_job]);
				for(int eff=0;eff<ACT_EFFECT_PLAY_EN_COUNT_MAX;eff++){
					if(state_data.eff_play[eff] != CActCharaBase.ACT_EFFECT_PLAY_NONE){
						ActEffectPlayData play_data = GetActEffectPlayData(ACT_CHARA_TYPE.ENEMY , state_data.eff_play[eff]);
						if(play_data.eff_id != ACT_EFFECT.NONE){
							if(m_model.m_node_trans[(int)play_data.eff_node] != null){
								if(hide_list.Contains((int)play_data.eff_node-(int)ACT_NODE.BUKI_MIN_EN)){
									EndEffectPlay(state_data.eff_play[eff]);
								}
								
							}
						}
					}
				}
			}
		}
		
		return mot_state;
	}
	//モーション変更後に呼ばれる処理
	public void CalcActMotionChangeAfter(){
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
		
		//飛び道具のターゲットが偏らないように使用数を数える
		int[] use_effect = new int[6];
		int effect_counter = 0;
		for(int i=0;i<6;i++){
			use_effect[i] = 0;
		}
		
		ActMotionEnemyState state_data = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_motion_state);
		
		//HP変化アクション中は次のモーションがある間は思考させない
		if(state_data.next_state[m_job] != ACT_MOTION_EN_STATE.NONE && state_data.next_state[m_job] != ACT_MOTION_EN_STATE.STAND && m_ai_hp_action == 1){
			m_ai_think_timer = m_model.GetMotionFrameMax() + 5;
		}
		
		//攻撃モーションに必要なID群
		for(int j=0;j<CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX;j++){
			ACT_ATTACK_EN atk_id = GetEnemyActAttackEnemyId(j);
			
			if((int)atk_id != 0){
				// Each attack-bearing motion gets a new unique id per slot. IsDamage treats a
				// different id as a fresh hit, so repeated swings can hit again.
				m_attack_uniq++;
				m_attack_uniq_set[j] = m_attack_uniq;	//モーションが終了するかヒットしていれば切れる
				
				//攻撃モーション時に使うデータ
				ActAttackData state_data2 = GetActAttackEnemyData(atk_id);
				
				//エフェクト発生
				for(int i=0;i<CActCharaBase.ACT_EFFECT_PLAY_EN_COUNT_MAX;i++){
					if(state_data2.eff_play[i] != CActCharaBase.ACT_EFFECT_PLAY_NONE){
						
						SetEffectPlay(state_data2.eff_play[i],m_chara_type, m_motion_state);
						
					}
				}
				
				//発生飛び道具
				for(int i=0;i<CActCharaBase.ACT_CHARA_FLY_COUNT_MAX;i++){
					m_fly_idx[i] = -1;
					if(state_data2.fly[i] != -1){
						
						ActAttackFlyData fly_data = CActFlyManager.GetActAttackFlyData(ACT_CHARA_TYPE.ENEMY , state_data2.fly[i]);
						
						// Aimed projectiles pick a target within 360 degrees and 100 units through
						// GetAttackTargetMult and count that target. Other projectile types fly at
						// the think player.
						if(fly_data.fly_type == ACT_FLY_TYPE.DAMA){
							ACT_CHARA_TYPE tgt_chara_type = ACT_CHARA_TYPE.NONE;
							int tgt_chara_idx = -1;
							GetAttackTargetMult(ref tgt_chara_type , ref tgt_chara_idx , 360f , 100 , ref use_effect , ref effect_counter);
							
							if(tgt_chara_idx == -1){
								//ターゲットいない
							}else if(tgt_chara_type == ACT_CHARA_TYPE.PLAYER){
								use_effect[tgt_chara_idx]++;
							}
							
							m_fly_idx[i] = CActFlyManager.SetFlyData(ACT_CHARA_TYPE.ENEMY ,m_index, tgt_chara_type , tgt_chara_idx, state_data2.fly[i] , m_model.m_pos , m_rot_y , (int)atk_id ,m_attack_uniq_set[j] , m_motion_state);
						}else{
							m_fly_idx[i] = CActFlyManager.SetFlyData(ACT_CHARA_TYPE.ENEMY , m_index , ACT_CHARA_TYPE.PLAYER , m_think_player_id , state_data2.fly[i] , m_model.m_pos , m_rot_y , (int)atk_id ,m_attack_uniq_set[j] , m_motion_state);
						}
					}
				}
				
				//カメラを飛ばす処理
				if(state_data2.camera_add != ACT_ADD_CAMERA.NONE){
					ActMainCore.m_camera.SetAddCamera( state_data2.camera_add , state_data2.camera_add_wait , ACT_CHARA_TYPE.ENEMY , m_index );
				}
				
				// An HP action that is not part of a sequence is finished once its attack starts.
				if(m_ai_ex_play == ACT_EX_PLAY_STATE.NONE && m_ai_hp_action == 1){
					m_ai_hp_action = 0;
				}

				//一回のみ制御
				m_ai_act_end = 1;
			}
		}
		
		m_se_end_frame = -1;
		
		//次が決められてる特殊モーション
		if(m_ai_ex_play == ACT_EX_PLAY_STATE.PLAY){
			if(m_ai_ex_counter == AI_EX_COUNTER_WARIKOMI || m_ai_ex_counter == AI_EX_COUNTER_ATTACK){
				
				ActAiExData ex_data = GetActEnAiExData(ai_data.ex_id[m_ai_ex_no]);

				//終了判定
				bool end_flag = false;
				int play_idx = m_ai_ex_play_idx+1;
				
				if(play_idx >= CActCharaBase.ACT_AI_ACT_EX_COUNT_MAX){
					end_flag = true;
				}else if(ex_data.action_data[play_idx].action == -1 && ex_data.action_data[play_idx].move == -1){
					end_flag = true;
				}
				
				if(end_flag == true){
					m_ai_ex_play = ACT_EX_PLAY_STATE.END;
					m_ai_ex_counter = 0;
					m_ai_ex_play_idx = 0;
					m_ai_ex_skip = false;	//強制解除
				}else{
					
					int action = ex_data.action_data[play_idx].action;
					
					if(action < 0){	//SPはまずここで落ちる
						ActDef.DEBUG_BREAK();
					}else if(m_ai_ex_counter == AI_EX_COUNTER_WARIKOMI){
						SetWarikomiMotionState((ACT_MOTION_EN_STATE)action);
					}else if(m_ai_ex_counter == AI_EX_COUNTER_ATTACK){
						SetAttackMotionState((ACT_MOTION_EN_STATE)action);
					}else{
						ActDef.DEBUG_BREAK();
					}
				}
			}
		}
		

		//持ち物チェック
		ActMotionEnemyBukiData mot_buki_data = GetActMotionEnemyBukiData_state((ACT_MOTION_EN_STATE)m_motion_state);
		if(IsCalc_live()){
			
			//本体
			if(m_model != null){
				if(m_model.m_skin_renderer != null){
				
					if(mot_buki_data.self_flag[m_job] == 1){
						foreach(Renderer rend in m_model.m_skin_renderer){
							if(rend.enabled == false){
								rend.enabled = true;
							}
						}
					}else{
						foreach(Renderer rend in m_model.m_skin_renderer){
							if(rend.enabled == true){
								rend.enabled = false;
							}
						}
					}
				
				}else
				if(m_model.m_mesh_renderer != null){
				
					if(mot_buki_data.self_flag[m_job] == 1){
						foreach(Renderer rend in m_model.m_mesh_renderer){
							if(rend.enabled == false){
								rend.enabled = true;
							}
						}
					}else{
						foreach(Renderer rend in m_model.m_mesh_renderer){
							if(rend.enabled == true){
								rend.enabled = false;
							}
						}
					}
				
				}
			}
			
			for(int i=0;i<10;i++){
				if(m_buki_model_obj[i] != null){
					if(mot_buki_data.buki_flag[m_job,i] == 1){
						if(m_buki_model_obj[i].activeSelf == false){
							m_buki_model_obj[i].SetActive(true);
							Renderer renderer_tmp = m_buki_model_obj[i].GetComponent<Renderer>();
							if(renderer_tmp != null){
								renderer_tmp.enabled = true;	//紛らわしい
							}
						}
					}else{
						if(m_buki_model_obj[i].activeSelf == true){
							m_buki_model_obj[i].SetActive(false);
							Renderer renderer_tmp = m_buki_model_obj[i].GetComponent<Renderer>();
							if(renderer_tmp != null){
								renderer_tmp.enabled = false;
							}
						}
					}
					
				}
			}
		}
	}
	
	/// <summary>
	/// Picks the player inside the angle and distance limits with the lowest score, where score =
	/// distance / range × 500 + angle in degrees. For example, 50 of 100 units at 30 degrees scores
	/// 280. pl_tgt_flag holds per-player use counts; pl_max comes in as the last candidate count
	/// and goes out as this call's count.
	/// </summary>
	public void GetAttackTargetMult(
			ref ACT_CHARA_TYPE out_chara_type , ref int out_chara_idx ,
			float at_hosei_kaku ,float at_hosei_kyori,
			ref int[] pl_tgt_flag , ref int pl_max){
		
		float set_hyosu = 100000f;
		
		out_chara_type = ACT_CHARA_TYPE.PLAYER;
		out_chara_idx = -1;	//対象がいない場合判定しない
		
		//誰も使っていないか、使っている人数未満になるまで下げる
		int now_use = 0;
		for(int i=0;i<6;i++){
			if(now_use < pl_tgt_flag[i]){
				now_use = pl_tgt_flag[i];
			}
		}
		if(now_use < 1){
			now_use = 1;
		}

		int use_count = 0;
		for(int i=0;i<6;i++){
			if(pl_tgt_flag[i] == now_use){
				use_count++;
			}
		}
		
		if(use_count >= pl_max){
			now_use++;
		}
		pl_max = 0;
		Vector3 my_muki_vec = Vector3.zero;
		float vec_muki_x = ActDef.ActSin(ActDef.DEGtoRAD(m_rot_y));
		float vec_muki_z = ActDef.ActCos(ActDef.DEGtoRAD(m_rot_y));
		my_muki_vec.Set( vec_muki_x ,0 , vec_muki_z );
		
		for(int i=0;i<6;i++){
			CActPlayer player = ActMainCore.m_player[i];
			if(player != null && player.IsCalc_live()){
				// For an enemy this is always true, since the self-exclusion applies only to
				// players.
				if(m_chara_type != ACT_CHARA_TYPE.PLAYER || m_index != i){
					if(pl_tgt_flag[i] < now_use){	//使用回数が上回っていたら飛ばす
						Vector3 gap = Vector3.zero;
						
						gap = player.m_model.m_vec_pos - m_model.m_vec_pos;
						gap.y = 0;
						float cos_hosei_val = (Vector3.Dot(my_muki_vec,gap))/(Vector3.Magnitude(my_muki_vec)*Vector3.Magnitude(gap));
						
						float cos_theta = ActDef.ActACos(cos_hosei_val);
						float cos_ang = ActDef.RADtoDEG(cos_theta);
						
						//念のため補正する
						if(float.IsNaN(cos_ang) || float.IsNegativeInfinity(cos_ang) || float.IsPositiveInfinity(cos_ang)){
							cos_ang = 0;cos_theta = 0;cos_hosei_val = 1;
						}
						
						float len_val = Vector3.Magnitude(gap);
						float priority = (len_val/at_hosei_kyori)*500f+cos_ang;
						
						if(cos_ang <= at_hosei_kaku/2 && len_val <= at_hosei_kyori){
							pl_max++;
							
							if(set_hyosu > priority){
								set_hyosu = priority;
								out_chara_type = ACT_CHARA_TYPE.PLAYER;
								out_chara_idx = i;
							}
						}
					}
				}
			}
		}
	}
	
	//次のモーションを予約する(優先度が低いものは上書きしない)
	public void SetNextMotionState(ACT_MOTION_EN_STATE mot_state){
		if(m_next_motion_state != -1){
			ActMotionEnemyState new_state_data = GetActMotionEnemyState(mot_state);
			ActMotionEnemyState state_data = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_next_motion_state);
			if(new_state_data.prio >= state_data.prio){
				m_next_motion_state = (int)mot_state;
			}
		}else{
			m_next_motion_state = (int)mot_state;
		}
	}
	//割り込みモーションを予約する(優先度が低いものは上書きしない)
	public void SetWarikomiMotionState(ACT_MOTION_EN_STATE mot_state){
		if(m_warikomi_motion_state != -1){
			ActMotionEnemyState new_state_data = GetActMotionEnemyState(mot_state);
			ActMotionEnemyState state_data = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_warikomi_motion_state);
			if(new_state_data.prio >= state_data.prio){
				m_warikomi_motion_state = (int)mot_state;
			}
		}else{
			m_warikomi_motion_state = (int)mot_state;
		}
	}
	//優先度を無視してモーションチェンジ出来る状態にしちゃう
	public void SetForceNextMotionState(ACT_MOTION_EN_STATE mot_state){
		m_next_motion_state = (int)mot_state;
	}
	
	//攻撃モーションを予約する(優先度が低いものは上書きしない)
	public void SetAttackMotionState(ACT_MOTION_EN_STATE mot_state){
		if(m_attack_motion_state != -1){
			ActMotionEnemyState new_state_data = GetActMotionEnemyState(mot_state);
			ActMotionEnemyState state_data = GetActMotionEnemyState((ACT_MOTION_EN_STATE)m_attack_motion_state);
			if(new_state_data.prio >= state_data.prio){
				m_attack_motion_state = (int)mot_state;
			}
		}else{
			m_attack_motion_state = (int)mot_state;
		}
	}
	
	
	/*
	 *	イベント受信関数
	 */
	
	//攻撃イベント受信
	public void Event_ATTACK(ActEvent_ATTACK data){
		if(data.attack_type < 0){
			ActDef.DEBUG_BREAK();	//絶対入ってこない
		}
		m_mani_attack.type = data.attack_type;
		m_mani_attack.rot_y = data.rot_y;
		m_mani_attack.wait_time = data.wait_time;
		m_mani_attack.hanyou[0] = data.hp_state;
		m_no_event_timer = 0;
	}
	
	//敵AIイベント受信
	public void Event_EN_AI(ActEvent_EN_AI data){
		if(data.think_player_id < 0 || data.think_player_id >= 6){
			return;
		}
		if(data.ai_ex_play != ACT_EX_PLAY_STATE.NONE){
			if(data.ai_ex_no < 0 || data.ai_ex_no >= CActCharaBase.ACT_AI_EX_COUNT_MAX){
				return;
			}
			if(data.ai_ex_play_idx < 0 || data.ai_ex_play_idx >= CActCharaBase.ACT_AI_ACT_EX_COUNT_MAX){
				return;
			}
		}
		m_ai_think_timer = data.ai_think_timer;
		m_ai_kyori_type = data.ai_kyori_type;
		m_ai_act_no = data.ai_act_no;
		m_ai_ex_play = data.ai_ex_play;
		m_ai_ex_no = data.ai_ex_no;
		m_ai_ex_play_idx = data.ai_ex_play_idx;
		m_ai_ex_skip = data.ai_ex_skip;
		m_ai_ex_counter = data.ai_ex_counter;
		m_think_player_id = data.think_player_id;
		m_ai_act_end = data.ai_act_end;
		m_ai_hp_action = data.ai_hp_action;
		m_ai_base_pos_over = data.base_pos_over;
		
		if(m_ai_ex_play != ACT_EX_PLAY_STATE.NONE){
			ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
			ActAiExData ex_data = GetActEnAiExData(ai_data.ex_id[m_ai_ex_no]);
			int action = ex_data.action_data[m_ai_ex_play_idx].action;
			if(action >= 0){	//SPはまずここで落ちる
				SetWarikomiMotionState((ACT_MOTION_EN_STATE)action);
			}
		}
		
	}
	
	//ダメージ受信
	public void Event_DAMAGE(ActEventBase ev_base , ActEvent_DAMAGE ev_data , bool send_flag){
		// Attacker slots 6 and above do not exist for players, and the player arrays are indexed
		// below.
		if(ev_data.damage_chara_type == ACT_CHARA_TYPE.PLAYER && ev_data.damage_chara_idx >= 6){
			return;
		}
		
		ActAttackData state_data = GetActAttackData(ev_data.damage_chara_type, ev_data.attack_char_id);	//自分が食らう側なのでダメージは相手が持っている
		ActAttackHitData hit_data = GetActAttackHitData(ev_data.damage_chara_type, ev_data.attack_hit_id);
		ActMotionEnemyData mot_state_data = GetActMotionEnemyData_state((ACT_MOTION_EN_STATE)m_motion_state);
		ActEnemyData en_data = GetActEnemyData((ACT_EN_JOB)m_job);
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
		
		SetDamageUniq(state_data , hit_data , ev_data.damage_chara_type , ev_data.damage_chara_idx , ev_data.attack_uniq);
		
		if(ev_data.damage_type == ACT_DAMAGE_TYPE.MISS){
			if(ActMainCore.m_enemy[m_index].m_target_flag == false){
				ActMainCore.m_ui.SetEnemyDamageMiss(m_index);
			}else{
				ActMainCore.m_ui.SetMissionTargetDamageMiss(m_index);
			}
		}else{
			// The total is clamped between 0 and full HP, so a negative total heals but never
			// above maximum.
			int hp_set = ev_data.damage + ev_data.damage_rand;
			
			if(ActMainCore.m_clear_muteki){
				hp_set = 0;
			}
			
			m_hp -= hp_set;
			if(ActMainCore.DBGPRM.DEBUG_ENEMY_MUTEKI == ACT_MUTEKI_TYPE.MUTEKI_HIT){
				m_hp = m_param.hp;
			}
			if(m_hp < 0){
				m_hp = 0;
			}
			if(m_hp > m_param.hp){
				m_hp = m_param.hp;	//オーバーヒール防止
			}
			
			// On death, all status effects and stun end at once, the attacking player's combo is
			// recorded, and the defeat points and counts are added to every entry. A CATCH_LIVE
			// enemy gives no defeat points here.
			if(m_hp <= 0){
				
				m_hp = 0;
				
				//ステータス異常終わらせちゃう
				StatusChangeAllClear();
				m_stan = 0;
				
				if(ev_data.damage_chara_type == ACT_CHARA_TYPE.PLAYER && ev_data.damage_chara_idx >= 0){
					ActMainCore.SetCombo(ev_data.combo);
					
					if(m_catch_state == ACT_CATCH_STATE.CATCH_LIVE){
						
					}else{
						for(int i=0;i<ActDef.act_sim_data.gekiha_point.Length;i++){
							ActDef.act_sim_data.gekiha_point[i] += ai_data.point;
							ActDef.act_sim_data.gekiha_count[i]++;
						}
					}
				}
			}
			if(hp_set != 0){	//数字の表示
				if(ActMainCore.m_enemy[m_index].m_target_flag == false){
					ActMainCore.m_ui.SetEnemyDamage(hp_set , m_index);
				}else{
					ActMainCore.m_ui.SetMissionTargeDamage(hp_set , m_index);
				}
			}
			
			if(m_damage_kaihi){
				m_damage_kaihi_damage += hp_set;
			}
			
			//ダメージを喰らったら起きます
			EndStatusChangeType(ACT_ST_SPECIAL.SLEEP);
			m_st_change_time[(int)ACT_ST_SPECIAL.SLEEP] = 0;
			
			byte[] st_param_info = new byte[10];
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
			
			
			// set_flag is true if the hit triggers any status, and then armor is ignored.
			bool set_flag = false;
			for(int i=0;i<10;i++){
				if(st_param_info[i] == 1){
					set_flag = true;
				}
			}
			
			// Hitting a downed capture target makes the attacker its captor.
			if(m_catch_state == ACT_CATCH_STATE.CATCH_WAIT){
				m_catch_chara_type = ev_data.damage_chara_type;
				m_catch_chara_idx = ev_data.damage_chara_idx;
				m_catch_state = ACT_CATCH_STATE.CATCH_OK;
			}
			
			//ステータス異常セットより前じゃないとだめみたい
			if(m_hp > 0){
				bool st_time_flag = false;
				float st_time_val = 0f;
				int[] st_param = new int[10];
				float[] skill_rate = new float[10];
				for(int i=0;i<10;i++){
					st_param[i] = CActCharaBase.CalcAttackStParamVal(m_chara_type , (ACT_ST_PARAM)i , ev_data.damage_chara_type , ev_data.damage_chara_idx , hit_data);
					skill_rate[i] = 1f;
					
					//スキルチェック
					if(ev_data.damage_chara_type == ACT_CHARA_TYPE.PLAYER && ev_data.damage_chara_idx >= 0 && ev_data.skill_id != ACT_PL_SKILL.NONE){
						
						ACT_SKILL_STOCK stock = ActMainCore.m_player[ev_data.damage_chara_idx].GetSkillID2StockID(ev_data.skill_id);
						ACT_SKILL_NUM_TYPE num_type = ActMainCore.m_player[ev_data.damage_chara_idx].m_skill_num_type[(int)stock];
						int skill_num = 100;
						
						ACT_PL_SKILL skl = ActMainCore.m_player[ev_data.damage_chara_idx].GetStockId2SkillId(stock);
						
						ActPlayerSkillData skill_data = GetActPlayerSkillData(skl);
						if(skill_data.skill_change_tgt == ACT_SKILL_CHANGE_TGT.STATUS_CHANGE_TIME && ActMainCore.m_player[ev_data.damage_chara_idx].m_skill_num_type[(int)stock] == ACT_SKILL_NUM_TYPE.SEISUU){
							st_time_flag = true;
							st_time_val = ActMainCore.m_player[ev_data.damage_chara_idx].m_skill_effect[(int)stock];
						}
						
						skill_num = ActMainCore.m_player[ev_data.damage_chara_idx].m_skill_effect[(int)stock];
						
						skill_rate[i] = CalcSkillChangeStParamRate((ACT_ST_PARAM)i , skill_data.skill_change_tgt , num_type , skill_num);
					}
					
					st_param[i] = (int)(st_param[i]*skill_rate[i]);
					
					if(st_param_info[i] == 1){
						//状態異常発生
						SetStParam((ACT_ST_PARAM)i , (ACT_ST_PARAM)i , st_param[i]);
						
					}else{
						//耐性低下
						SetStParam(ACT_ST_PARAM.NONE , (ACT_ST_PARAM)i , st_param[i]);
						
					}
					
				}
				
				//ステータス異常セット
				SetStatusChange(hit_data.status_change, ev_data.damage_chara_type , 1f , st_time_flag , st_time_val);
			}
			
			//HIT_STOP処理
			SetHitStop((hit_data.mot_stop + ActMainCore.DBGPRM.HIT_ADD_MOT_STOP)/30f , ev_data.damage_chara_type , ev_data.damage_chara_idx);
			
			
			//カメラ揺らす処理
			ActMainCore.m_camera.Shake(hit_data.shake);
			
			//ふっとび処理(アーマー時)
			bool s_armor_tmp = ev_data.s_armor;
			if(s_armor_tmp){
				if(state_data.guard_mukou != ACT_GUARD_MUKOU.NONE){
					s_armor_tmp = false;
				}
				
				if((int)mot_state_data.armor_type[m_job] == 1){
					s_armor_tmp = true;
				}
				
				//状態異常が発生したらアーマーは効かない
				if(set_flag){
					s_armor_tmp = false;
				}
				
				if(m_hp <= 0){
					//HPが0(死亡時)ならアーマーは効かない
					s_armor_tmp = false;
				}
			}
			if(s_armor_tmp){
				if(m_damage_kaihi){
					// Damage-avoid breaks at 0.333% of maximum HP; for example, 10 damage on 3000
					// HP ends it and forces YARARE_F_DOWN_L.
					float rate = (float)m_damage_kaihi_damage/(float)m_param.hp;
					if(rate >= 0.00333f){
						m_damage_kaihi = false;
						m_damage_kaihi_damage = 0;
						CActFlyManager.ClearFlyData(ACT_CHARA_TYPE.ENEMY , m_index);
						ClearEffectPlay();
						ActMainCore.m_camera.ResetAddCamera(ACT_CHARA_TYPE.ENEMY , m_index);
						SetForceActMotionState(ACT_MOTION_EN_STATE.YARARE_F_DOWN_L);	//追撃モーションへ移動
					}
				}
			}else{
				
				//ダメージモーションの指定
				ACT_MOTION_EN_STATE mot_state = ACT_MOTION_EN_STATE.NONE;
				if(set_flag){
					
					// Knockback applies only when a status is triggered and the enemy is not
					// stunned. Airborne enemies get no new push. Components smaller than 0.001
					// leave the current velocity unchanged.
					if(m_st_change_time[(int)ACT_ST_SPECIAL.STUN] <= 0){
						//ふっとび処理
						float speed_x_r = ActDef.ActSin(ActDef.DEGtoRAD(ev_data.hukitobi_rot_y));
						float speed_z_r = ActDef.ActCos(ActDef.DEGtoRAD(ev_data.hukitobi_rot_y));
						float tmp_tate = 0;
						float tmp_yoko = 0;
						float tmp_takasa = 0;
						if(m_air == 0){
							tmp_tate = hit_data.tate + ActMainCore.DBGPRM.HIT_ADD_TATE;
							tmp_yoko = hit_data.yoko + ActMainCore.DBGPRM.HIT_ADD_YOKO;
							tmp_takasa = hit_data.takasa + ActMainCore.DBGPRM.HIT_ADD_TAKASA;
						}
						
						// Rotates the hit's forward and side push into world X/Z using the blow
						// direction. A push of 2 forward at 90 degrees gives X 2 and Z 0.
						float speed_x = tmp_tate*speed_x_r + tmp_yoko*speed_z_r;
						float speed_y = tmp_takasa;
						float speed_z = tmp_tate*speed_z_r - tmp_yoko*speed_x_r;
						
						// Hits that can blow in all directions scale horizontal push by the
						// distance rate.
						if(hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.ALL){	//全方位ふきとびの場合は吹き飛び距離の倍率を参照する
							speed_x *= ev_data.hit_kyori_rate;
							speed_z *= ev_data.hit_kyori_rate;
						}
						
						if(speed_x >= 0.001f || speed_x <= -0.001f){
							m_speedv.x = speed_x*en_data.hukitobi_rate;
						}
						if(speed_y >= 0.001f || speed_y <= -0.001f){
							m_speedv.y = speed_y*en_data.hukitobi_rate;
						}
						if(speed_z >= 0.001f || speed_z <= -0.001f){
							m_speedv.z = speed_z*en_data.hukitobi_rate;
						}
					}
					
					//ふっとびモーション
					if(ev_data.fb_type == ACT_FB_TYPE.FRONT){
						//地上モーション
						if(m_air == 1){
							//空中にいたらとばない
						}else{
							if(hit_data.damage_f != -1){
								mot_state = (ACT_MOTION_EN_STATE)hit_data.damage_f;
							}
						}
					}else{
						//地上モーション
						if(m_air == 1){
							//空中にいたらとばない
						}else{
							if(hit_data.damage_b != -1){
								mot_state = (ACT_MOTION_EN_STATE)hit_data.damage_b;
							}
						}
					}
				}
				
				//ふっとんだ状態で死亡したらふきとび終了モーションが送られてこないのでその前から切り替えちゃう
				if(m_hp <= 0){
					SetMotionCancelData();
					if(m_motion_state != (int)ACT_MOTION_EN_STATE.DEAD_END_FAINT){
						if(mot_state == ACT_MOTION_EN_STATE.FUKI_F_START || mot_state == ACT_MOTION_EN_STATE.FUKI_B_START){
							SetForceActMotionState(mot_state);
						}else if(m_catch_state == ACT_CATCH_STATE.CATCH_LIVE){
							if(m_motion_state != (int)ACT_MOTION_EN_STATE.CATCH_DEAD){
								SetForceActMotionState(ACT_MOTION_EN_STATE.CATCH_DEAD);
							}
						}else{
							SetForceActMotionState(ACT_MOTION_EN_STATE.DOWN);
						}
					}
				}else{
					if(mot_state != ACT_MOTION_EN_STATE.NONE){
						SetForceActMotionState(mot_state);
					}
					
					
					//追撃仕様
					if(ev_data.st_param_paralysis == 0 && ev_data.st_param_sleep == 0 && ev_data.st_param_stun == 0
						 && m_st_change_time[(int)ACT_ST_SPECIAL.PARALYSIS] <= 0 && m_st_change_time[(int)ACT_ST_SPECIAL.SLEEP] <= 0 && m_st_change_time[(int)ACT_ST_SPECIAL.STUN] <= 0){
						SetYarareAttack(ev_data.yarare_atk_prob);
					}
				}
				// Blow-away starts mark the enemy airborne, so further hits in the air do not push
				// or change motion.
				if(m_motion_state == (int)ACT_MOTION_EN_STATE.FUKI_F_START || m_motion_state == (int)ACT_MOTION_EN_STATE.FUKI_B_START){
					m_air = 1;
				}
				//カメラを飛ばす処理
				if(state_data.camera_hit_add != ACT_ADD_CAMERA.NONE){
					ActMainCore.m_camera.SetAddCamera( state_data.camera_hit_add , state_data.camera_hit_add_wait , ACT_CHARA_TYPE.ENEMY , m_index );
				}
				
				//エンチャントダメージ取得
				SetEnchantDamage(ev_data.enchant_hit , ev_data.damage_chara_type, ev_data.damage_chara_idx , ev_data.chara_type , ev_data.chara_idx);
				
				//もし特殊モーションへの移行だったら、飛び道具、エフェクト、カメラ、特殊モーションを途中でキャンセル
				if(mot_state != ACT_MOTION_EN_STATE.NONE){
					CActFlyManager.ClearFlyData(ACT_CHARA_TYPE.ENEMY , m_index);
					ClearEffectPlay();
					ActMainCore.m_camera.ResetAddCamera(ACT_CHARA_TYPE.ENEMY , m_index);
					ClearAiEx();
				}
			}
			
			//ヒット音
			if(state_data.hit_se != -1){
				ActDef.SOUND_PlaySE(state_data.hit_se, m_model.m_mdl.transform.position);
			}
				
			//ダメージエフェクト処理
			Vector3 offset = Vector3.zero;
			SetEffectPlay(hit_data.damage_eff,ev_data.damage_chara_type , CActCharaBase.ACT_MOT_EFF_PLAY_ALL_OK , offset , ACT_NODE.NONE , ev_data.hit_rot_y);
			
			//怒りイベント送信
			if(send_flag){
				ActMainCore.SetIkari(ACT_CHARA_TYPE.ENEMY , m_index , ev_data.damage_chara_idx , state_data.ikari_tgt , (int)state_data.ikari);
				if(ai_data.all_ikari_val > 0){
					ActMainCore.SetIkari(ACT_CHARA_TYPE.ENEMY , m_index , ev_data.damage_chara_idx , ACT_IKARI_TGT.TEKI_ALL , ai_data.all_ikari_val);
				}
			}
			
		}
	}
	
	//モーションキャンセル時に飛び道具、エフェクト、カメラを止める
	public void SetMotionCancelData(){
		CActFlyManager.ClearFlyData(ACT_CHARA_TYPE.ENEMY , m_index);
		ClearEffectPlay();
		ActMainCore.m_camera.ResetAddCamera(ACT_CHARA_TYPE.ENEMY , m_index);
	}
	
	//やられ中の攻撃処理
	public void SetYarareAttack(int yarare_atk_prob){
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);

		//ある特定のモーションじゃないとやらない
		bool yarare_yobi_flag = false;
		for(int i=0;i<CActCharaBase.ACT_AI_YARARE_MOT_MAX;i++){
			if(m_motion_state == ai_data.yarare_mot_state[i]){
				yarare_yobi_flag = true;
				break;
			}
		}
		
		if(yarare_yobi_flag){
			
			//やられ攻撃の抽選
			int[] yarare_atk = new int[CActCharaBase.ACT_AI_YARARE_ATK_MAX];
			int yarare_sum = 0;
			for(int i=0;i<CActCharaBase.ACT_AI_YARARE_ATK_MAX;i++){
				yarare_sum += ai_data.yarare[(int)m_ai_kyori_type].act_data[i].kakuritu;
				yarare_atk[i] = yarare_sum;
			}
			int atk_cancel = -1;
			for(int i=0;i<CActCharaBase.ACT_AI_YARARE_ATK_MAX;i++){
				if(yarare_atk_prob < yarare_atk[i]){
					atk_cancel = i;
					break;
				}
			}
			if(atk_cancel != -1){
				ACT_MOTION_EN_STATE new_motion = (ACT_MOTION_EN_STATE)ai_data.yarare[(int)m_ai_kyori_type].act_data[atk_cancel].action;
				if(new_motion != ACT_MOTION_EN_STATE.NONE){
					SetAttackMotionState((ACT_MOTION_EN_STATE)new_motion);
				}
			}
		}
	}
	
	//ターゲット変更イベント受信
	public void Event_CHANGE_TGT(ActEvent_CHANGE_TGT data){
		// Target changes are ignored while the enemy is inactive or dying.
		if(IsCalc() && data.player_idx >= 0 && data.player_idx < 6){
			m_tgt_player_id = data.player_idx;
		}
	}
	
	//死亡イベント受信
	public void Event_DEAD(ActEvent_DEAD data){
		// Deaths are ignored while the enemy is downed or held.
		if(m_catch_state == ACT_CATCH_STATE.CATCH_WAIT || m_catch_state == ACT_CATCH_STATE.CATCH_OK){
			//捕獲イベント中は受け付けない
			return;
		}
		
		if(m_catch_state == ACT_CATCH_STATE.CATCH_LIVE){
			//捕獲待ちへ移行
			m_exist = ACT_EXIST.ON;
			m_hp = 1;
			m_catch_state = ACT_CATCH_STATE.CATCH_WAIT;
			m_catch_eff_control_idx = -1;
			if(ActMainCore.m_ui.IsMissionSeizeFlag() == false){
				ActMainCore.m_ui.SetMissionSeize(true);
			}
			
			SetNextMotionState(ACT_MOTION_EN_STATE.CATCH_IDLE);
			
		}else if(data.unsummon == 1){
			m_exist = ACT_EXIST.END_UNSUMMON;
		}else{
			m_exist = ACT_EXIST.END;
		}
		
		// Only enemies that really leave are hidden; a downed capture target stays visible.
		if(m_catch_state != ACT_CATCH_STATE.CATCH_WAIT){
			Vector3 pos = m_model.m_vec_pos;
			pos.y = 0.04f;
			
			//死亡時は消す
			m_model.m_renderer.ForEach( t => { t.enabled = false; } );
			m_model.m_mdl.SetActive(false);
			m_model_shadow.m_renderer.enabled = false;
			m_shadow_off = true;
			for(int i=0;i<10;i++){
				if(m_buki_model_obj[i] != null){
					m_buki_model_obj[i].SetActive(false);
				}
			}
		}
		
		//ステータスなどのリセット
		StatusChangeAllClear();
		m_stan = 0;
		
		ClearAiEx();	//特殊攻撃キャンセル
		CActFlyManager.ClearFlyData(ACT_CHARA_TYPE.ENEMY , m_index);
		EndEffectPlayAll();	//エフェクトだけをKILL
		
		//死亡時にアイテムならドロップ
		if(data.unsummon == 0){
			ActMainCore.m_stage.DropItemBox(ACT_CHARA_TYPE.ENEMY , m_index , m_model.m_mdl.transform.position);
		}
		
		//配置情報から再出現情報を取る
		ActMissionData mission_data = CActStage.GetActMissionData(ActMainCore.m_stage_set.m_mission_id);
		ActFloorSetData floor_set_data = CActStage.GetActFloorSetData_kaisou(mission_data,ActMainCore.m_stage_set,ActMainCore.m_stage_set.m_kaisou);
		ActFloorData floor_data = CActStage.GetActFloorData_kaisou(floor_set_data,ActMainCore.m_stage_set,ActMainCore.m_stage_set.m_kaisou);
		ActPlacementData place_data = CActStage.GetActPlacementData_kaisou(floor_data,ActMainCore.m_stage_set,ActMainCore.m_stage_set.m_kaisou);
		
		ActPlaceStageData stage_data = place_data.place_stage[m_place_stage_idx];
		int not_appear = stage_data.not_appear;
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
		// LOOP AIs respawn after any end, and DEAD AIs only after an unsummon. In both cases this
		// happens only if the placement has no blocking pack (-1) or that pack is not yet done;
		// the enemy then waits appear_loop_wait in APPEAR_WAIT.
		if(ai_data.appear_loop == ACT_APPEAR_LOOP.LOOP){
			if(not_appear == -1){
				m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
				m_loop_wait_time = ai_data.appear_loop_wait;
			}else if(ActMainCore.m_stage.m_en_pack_ok[not_appear] == 0){
				m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
				m_loop_wait_time = ai_data.appear_loop_wait;
			}
		}else if(ai_data.appear_loop == ACT_APPEAR_LOOP.DEAD && data.unsummon == 1){	//消されると出る系
			if(not_appear == -1){
				m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
				m_loop_wait_time = ai_data.appear_loop_wait;
			}else if(ActMainCore.m_stage.m_en_pack_ok[not_appear] == 0){
				m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
				m_loop_wait_time = ai_data.appear_loop_wait;
			}
		}
	}
	
	//怒りイベント受信
	public void Event_IKARI(ActEvent_IKARI data){
		if(IsCalc() && data.player_idx >= 0 && data.player_idx < 6){
			ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
			
			int hosei_ikari = data.ikari;
			switch(ai_data.ikari_down_type){
				case ACT_IKARI_DOWN_TYPE.NONE:
					break;
					
				case ACT_IKARI_DOWN_TYPE.PLAYER:
					if(!ActDef.IsPlayerDefenseIdx(data.player_idx)){
						hosei_ikari = 0;
					}
					break;
					
				case ACT_IKARI_DOWN_TYPE.DEFENSE:
					if(ActDef.IsPlayerDefenseIdx(data.player_idx)){
						hosei_ikari = 0;
					}
					break;
			}
			
			m_ikari[data.player_idx] += hosei_ikari;
			
			//怒り計算する
			int tgt_player = -1;	//全員死んでいた場合
			int tgt_ikari = 0;
			
			for(int i=0;i<6;i++){
				if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc()){
						
					//怒り値大きいやつ or 見つかってなかったら一個目
					if(tgt_ikari <= m_ikari[i] || tgt_player == -1){
						tgt_ikari = m_ikari[i];
						tgt_player = i;
					}
				}
			}
			
			if(tgt_player == -1){
				tgt_player = 0;
			}
			
			if(m_tgt_player_id != tgt_player){
				
				//敵ターゲット変更イベントの準備、送信
				ActEventBase send_event = new ActEventBase();
				send_event.id = ACT_EVENT.CHANGE_TGT;
				send_event.flag = ACT_EVENT_FLAG.SEND;
				send_event.send_player_id = ActDef.m_self_id;
				int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
				System.IntPtr ptr = Marshal.AllocHGlobal(size);
				ActEvent_CHANGE_TGT send_param = new ActEvent_CHANGE_TGT();
				send_param.chara_type = ACT_CHARA_TYPE.ENEMY;
				send_param.chara_idx = m_index;
				send_param.player_idx = tgt_player;
				
				Marshal.StructureToPtr(send_param ,ptr , false);
				CActEventMgr.PushEvent(send_event , ptr);
				if(System.IntPtr.Zero != ptr){
					Marshal.FreeHGlobal(ptr);
				}
				
				Event_CHANGE_TGT(send_param);	//同期合わせた方がいいだろうから自分にも送る
			}
		}
	}
	
	//positionを取得する
	public override Vector3 GetNodePos(ACT_NODE act_node_id){
		Vector3 out_pos = Vector3.zero;
		if((int)act_node_id < 0 || (int)act_node_id >= (int)ACT_NODE.MAX){
			ActDef.DEBUG_BREAK();
			return out_pos;
		}
		
		if(act_node_id == ACT_NODE.GLOBAL){
			out_pos = Vector3.zero;
		}else{
			out_pos = m_model.GetNodePos(act_node_id);
		}
		
		return out_pos;
	}
	
	//Rotationを取得する
	public override Quaternion GetNodeRotation(ACT_NODE act_node_id){
		Quaternion out_rotation = Quaternion.identity;
		
		if(act_node_id == ACT_NODE.GLOBAL){
			out_rotation = Quaternion.identity;
		}else{
			out_rotation = m_model.GetNodeRotation(act_node_id);
		}
		
		return out_rotation;
	}
	
	//このアタックから対象にダメージを与えられるか
	public bool IsDamage(ACT_CHARA_TYPE chara_type , int ch_idx , int attack_uniq , int at_id , ActAttackHitData hit_data){
		
		//無敵フレーム判定
		bool is_damage = false;
		ActMotionEnFrameData anti_muteki_data = GetActMotionEnFrameData_state_muteki((ACT_MOTION_EN_STATE)m_motion_state);
		int state_start = anti_muteki_data.frame[m_job].start + ActMainCore.DBGPRM.MOT_ADD_MUTEKI_S;
		int state_end = anti_muteki_data.frame[m_job].end + ActMainCore.DBGPRM.MOT_ADD_MUTEKI_S;
		bool now_muteki = false;
		
		float now_count = m_model.GetMotionFrame();
		if(state_start == -2 && state_end == -3){
			now_muteki = true;
		}else if(state_start == -2 && state_end >= 0 && now_count <= state_end){
			now_muteki = true;
		}else if(state_end == -3 && state_start >= 0 && now_count >= state_start){
			now_muteki = true;
		}else if(state_start <= now_count && now_count <= state_end && state_start >= 0 && state_end >= 0){
			now_muteki = true;
		}
		
		if(m_st_change_time[(int)ACT_ST_SPECIAL.KURAI] > 0){
			//喰らい状態中は常に無敵
			now_muteki = true;
		}
		
		// RESIVE_DAMAGE hits ignore the frame window and the KURAI state, but not the flags
		// checked below.
		if(hit_data.damage_hit == ACT_DAMAGE_HIT.RESIVE_DAMAGE){
			now_muteki = false;
		}
		
		if(m_muteki_flag){
			now_muteki = true;
		}
		if(ActMainCore.DBGPRM.DEBUG_ENEMY_MUTEKI == ACT_MUTEKI_TYPE.MUTEKI){
			now_muteki = true;
		}
		
		if(now_muteki == false){
			switch(chara_type){
			case ACT_CHARA_TYPE.PLAYER:

				ActAttackData attack_data_pl = GetActAttackPlayerData((ACT_ATTACK_PL)at_id);
				
				if(m_damage_pl[ch_idx].attack_uniq != attack_uniq){
					//新規ヒット
					if(m_damage_pl[ch_idx].timer <= 0){
						is_damage = true;
					}
				}else{
					//ヒット回数
					if(m_damage_pl[ch_idx].count < attack_data_pl.hit_count){
						//時間経過
						if(m_damage_pl[ch_idx].timer <= 0){
							is_damage = true;
						}
					}
				}
				break;
			case ACT_CHARA_TYPE.ENEMY:
				ActAttackData attack_data_sp = GetActAttackEnemyData((ACT_ATTACK_EN)at_id);
				
				if(m_damage_en[ch_idx].attack_uniq != attack_uniq){
					if(m_damage_en[ch_idx].timer <= 0){
						is_damage = true;
					}
				}else{
					if(m_damage_en[ch_idx].count < attack_data_sp.hit_count){
						if(m_damage_en[ch_idx].timer <= 0){
							is_damage = true;
						}
					}
				}
				break;
			
			case ACT_CHARA_TYPE.ENEMY_BOSS:
				ActAttackData attack_data_spe = GetActAttackEnemyBossData((ACT_ATTACK_ENB)at_id);
				
				if(m_damage_enb[ch_idx].attack_uniq != attack_uniq){
					if(m_damage_enb[ch_idx].timer <= 0){
						is_damage = true;
					}
				}else{
					if(m_damage_enb[ch_idx].count < attack_data_spe.hit_count){
						if(m_damage_enb[ch_idx].timer <= 0){
							is_damage = true;
						}
					}
				}
				break;
				
			case ACT_CHARA_TYPE.MY_ENEMY:
				ActAttackData attack_data_my = GetActAttackEnemyData((ACT_ATTACK_EN)at_id);
				
				if(m_damage_my.attack_uniq != attack_uniq){
					if(m_damage_my.timer <= 0){
						is_damage = true;
					}
				}else{
					if(m_damage_my.count < attack_data_my.hit_count){
						if(m_damage_my.timer <= 0){
							is_damage = true;
						}
					}
				}
				break;
			
			default:
				ActDef.DEBUG_BREAK();
				break;
			}
		}
		
		return is_damage;
	}
	
	//ダメージイベント発行
	public void SetDamage(
							ref ACT_DAMAGE_TYPE out_damage_type ,
							int calc_pl_idx,
							ACT_CHARA_TYPE chara_type,int ch_idx , int at_id , 
							int hit_id , int at_uniq , float rot_y , ACT_SKILL_WAKU skill_waku , 
							ACT_PL_SKILL skill_id ,
							float hit_rot_y , float huki_kyori_rate
							){
		
		//ダメージイベントの準備、送信	敵からダメージを受ける場合
		ActEventBase send_event = new ActEventBase();
		send_event.id = ACT_EVENT.DAMAGE;
		send_event.flag = ACT_EVENT_FLAG.SEND;
		send_event.send_player_id = ActDef.m_self_id;
		send_event.unique_id = 10;
		int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
		System.IntPtr ptr = Marshal.AllocHGlobal(size);
		ActEvent_DAMAGE send_param = new ActEvent_DAMAGE();
		
		//送られる先の情報収集
		send_param.chara_type = ACT_CHARA_TYPE.ENEMY;
		send_param.chara_idx = m_index;
		
		//こっちが攻撃して相手がダメージを受ける設定
		send_param.damage_chara_type = chara_type;
		
		//攻撃が当たった側
		send_param.damage_chara_idx = ch_idx;
		
		send_param.attack_uniq = at_uniq;
		
		send_param.hukitobi_rot_y = rot_y;
		
		send_param.attack_char_id = at_id;
		send_param.attack_hit_id = hit_id;
		
		send_param.enchant_hit = ACT_BUKI_ENC.NONE;
		// Front or back comes from this enemy's heading compared with the blow direction.
		send_param.fb_type = GetFrontBackType(m_rot_y , send_param.hukitobi_rot_y);
		send_param.damage_type = ACT_DAMAGE_TYPE.NORMAL;
		send_param.s_armor = IsArmor();
		// Follow-up roll in 0..99 for a non-negative draw; SetYarareAttack matches it against
		// weights.
		send_param.yarare_atk_prob = (byte)(ActDef.ACT_RAND_I()%100);
		send_param.hit_rot_y = hit_rot_y;
		send_param.hit_kyori_rate = huki_kyori_rate;
		// The combo sent is one past the current combo.
		send_param.combo = ActMainCore.GetNowCombo()+1;
		
		ActAttackHitData hit_data = GetActAttackHitData(chara_type , send_param.attack_hit_id);
		
		ActEnemyData en_data = GetActEnemyData((ACT_EN_JOB)m_job);
		float bust_rate = 1.0f;
		
		ActDamageCalcDfData df_data = new ActDamageCalcDfData();
		df_data.param = m_param;
		df_data.buff_data = m_buff;
		df_data.slot_data = m_slot_data;
			
		bool bad_st_flag = false;
		
		send_param.skill_id = ACT_PL_SKILL.NONE;
		switch(chara_type){
		case ACT_CHARA_TYPE.PLAYER:
			send_param.enchant_hit = ActMainCore.m_player[ch_idx].CalcEnchantDamage();
			send_param.drain = (byte)ActMainCore.m_player[ch_idx].CalcDrainDanage();
			if(skill_waku == ACT_SKILL_WAKU.NONE){
				// Plain attacks add the base bust rate; sub and skill slots add the extra bust
				// rate.
				bust_rate += ActMainCore.m_player[ch_idx].AddBaseBustRate();
			}else if(skill_waku == ACT_SKILL_WAKU.ATK_SUB || skill_waku == ACT_SKILL_WAKU.ATK_SKILL_1 || skill_waku == ACT_SKILL_WAKU.ATK_SKILL_2 || skill_waku == ACT_SKILL_WAKU.ATK_SKILL_3){
				bust_rate += ActMainCore.m_player[ch_idx].AddExtraBustRate();
			}
			
			send_param.buki_enc = ActMainCore.m_player[ch_idx].m_enc;
			
			ActDamageCalcAtData at_data_pl = new ActDamageCalcAtData();
			at_data_pl.param = ActMainCore.m_player[ch_idx].m_param;
			at_data_pl.buff_data = ActMainCore.m_player[ch_idx].m_buff;
			at_data_pl.slot_data = ActMainCore.m_player[ch_idx].m_slot_data;
			at_data_pl.family = en_data.family;
			at_data_pl.hp_rcv = ActDef.act_load_param.player[ch_idx].hp_rcv;
			at_data_pl.hp_auto = 0;
			at_data_pl.hit_id = hit_id;
			at_data_pl.hit_data = hit_data;
			at_data_pl.bust_rate = bust_rate;
			at_data_pl.fb_type = send_param.fb_type;
			at_data_pl.hit_chara_type = chara_type;
			at_data_pl.hit_chara_idx = ch_idx;
			
			
			if(skill_id != ACT_PL_SKILL.NONE){
				ActPlayerSkillData skill_data = GetActPlayerSkillData(skill_id);
				
				//発動スキルを送る
				send_param.skill_id = skill_id;
				ACT_SKILL_STOCK stock = ActMainCore.m_player[ch_idx].GetSkillID2StockID(skill_id);
				at_data_pl.skill_change_tgt = skill_data.skill_change_tgt;
				at_data_pl.skill_num_type = ActMainCore.m_player[ch_idx].m_skill_num_type[(int)stock];
				at_data_pl.skill_effect = ActMainCore.m_player[ch_idx].m_skill_effect[(int)stock];
				at_data_pl.skill_attack_power = ActMainCore.m_player[ch_idx].m_skill_attack_power[(int)stock];
			}
			
			// Defense slots have their skill values reset to neutral (100% attack power),
			// overriding any skill set above.
			if(ActDef.IsPlayerDefenseIdx(ch_idx)){
				
				at_data_pl.skill_change_tgt = ACT_SKILL_CHANGE_TGT.NONE;
				at_data_pl.skill_num_type = ACT_SKILL_NUM_TYPE.PERCENTAGE;
				at_data_pl.skill_effect = 0;
				at_data_pl.skill_attack_power = ActDef.ACT_HUNDRED;
			}
			
			if(at_data_pl.skill_attack_power == 0 && hit_data.front_damage > 0){
				ActDef.DEBUG_BREAK();
			}
			
			CalcDamagePoint(
							ref send_param.damage_type 
,							ref send_param.damage 
, 							ref send_param.damage_rand 
,							at_data_pl ,df_data
			);
			break;
			
		case ACT_CHARA_TYPE.ENEMY:
			
			ActDamageCalcAtData at_data_en = new ActDamageCalcAtData();
			at_data_en.param = ActMainCore.m_enemy[ch_idx].m_param;
			at_data_en.buff_data = ActMainCore.m_enemy[ch_idx].m_buff;
			at_data_en.slot_data = ActMainCore.m_enemy[ch_idx].m_slot_data;
			at_data_en.family = en_data.family;
			at_data_en.skill_change_tgt = ACT_SKILL_CHANGE_TGT.NONE;
			at_data_en.skill_num_type = ACT_SKILL_NUM_TYPE.SEISUU;
			at_data_en.skill_effect = 0;
			at_data_en.skill_attack_power = ActDef.ACT_HUNDRED;
			at_data_en.hp_rcv = 0;
			at_data_en.hp_auto = 0;
			at_data_en.hit_id = hit_id;
			at_data_en.hit_data = hit_data;
			at_data_en.bust_rate = bust_rate;
			at_data_en.fb_type = send_param.fb_type;
			at_data_en.hit_chara_type = chara_type;
			at_data_en.hit_chara_idx = ch_idx;
			
			CalcDamagePoint(
							ref send_param.damage_type 
,							ref send_param.damage 
, 							ref send_param.damage_rand 
,							at_data_en , df_data
			);
			break;
			
		case ACT_CHARA_TYPE.ENEMY_BOSS:
			
			ActDamageCalcAtData at_data_enb = new ActDamageCalcAtData();
			at_data_enb.param = ActMainCore.m_boss[ch_idx].m_param;
			at_data_enb.buff_data = ActMainCore.m_boss[ch_idx].m_buff;
			at_data_enb.slot_data = ActMainCore.m_boss[ch_idx].m_slot_data;
			at_data_enb.family = en_data.family;
			at_data_enb.skill_change_tgt = ACT_SKILL_CHANGE_TGT.NONE;
			at_data_enb.skill_num_type = ACT_SKILL_NUM_TYPE.SEISUU;
			at_data_enb.skill_effect = 0;
			at_data_enb.skill_attack_power = ActDef.ACT_HUNDRED;
			at_data_enb.hp_rcv = 0;
			at_data_enb.hp_auto = 0;
			at_data_enb.hit_id = hit_id;
			at_data_enb.hit_data = hit_data;
			at_data_enb.bust_rate = bust_rate;
			at_data_enb.fb_type = send_param.fb_type;
			at_data_enb.hit_chara_type = chara_type;
			at_data_enb.hit_chara_idx = ch_idx;
			
			CalcDamagePoint(
							ref send_param.damage_type 
,							ref send_param.damage 
, 							ref send_param.damage_rand
,							at_data_enb , df_data
			);
			break;
		
		case ACT_CHARA_TYPE.MY_ENEMY:
			
			ActDamageCalcAtData at_data_my = new ActDamageCalcAtData();
			at_data_my.param = ActMainCore.m_enemy[ch_idx].m_param;
			at_data_my.buff_data = ActMainCore.m_enemy[ch_idx].m_buff;
			at_data_my.slot_data = ActMainCore.m_enemy[ch_idx].m_slot_data;
			at_data_my.family = en_data.family;
			at_data_my.skill_change_tgt = ACT_SKILL_CHANGE_TGT.NONE;
			at_data_my.skill_num_type = ACT_SKILL_NUM_TYPE.SEISUU;
			at_data_my.skill_effect = 0;
			at_data_my.skill_attack_power = ActDef.ACT_HUNDRED;
			at_data_my.hp_rcv = 0;
			at_data_my.hp_auto = 0;
			at_data_my.hit_id = hit_id;
			at_data_my.hit_data = hit_data;
			at_data_my.bust_rate = bust_rate;
			at_data_my.fb_type = send_param.fb_type;
			at_data_my.hit_chara_type = chara_type;
			at_data_my.hit_chara_idx = ch_idx;
			
			CalcDamagePoint(
							ref send_param.damage_type 
,							ref send_param.damage 
, 							ref send_param.damage_rand
,							at_data_my , df_data
			);
			break;
		}
		
		
		//スキルチェック
		float[] skill_rate = new float[10];
		for(int i=0;i<10;i++){
			skill_rate[i] = 1f;
		}
		if(send_param.damage_chara_type == ACT_CHARA_TYPE.PLAYER && send_param.damage_chara_idx >= 0 && send_param.skill_id != ACT_PL_SKILL.NONE){
			
			ACT_SKILL_STOCK stock = ActMainCore.m_player[send_param.damage_chara_idx].GetSkillID2StockID(send_param.skill_id);
			ACT_SKILL_NUM_TYPE num_type = ActMainCore.m_player[send_param.damage_chara_idx].m_skill_num_type[(int)stock];
			int skill_num = 100;
			
			ACT_PL_SKILL skl = ActMainCore.m_player[send_param.damage_chara_idx].GetStockId2SkillId(stock);
			
			ActPlayerSkillData skill_data = GetActPlayerSkillData(skl);
			skill_num = ActMainCore.m_player[send_param.damage_chara_idx].m_skill_effect[(int)stock];
			for(int i=0;i<10;i++){
				skill_rate[i] = CalcSkillChangeStParamRate((ACT_ST_PARAM)i , skill_data.skill_change_tgt , num_type ,skill_num);
			}
		}
		
		// Each status flag is resolved from the scaled attack value, the armor state and
		// bad_st_flag, which is false throughout this method.
		send_param.st_param_stagger = CalcStParam(ACT_ST_PARAM.STAGGER , (int)((CActCharaBase.CalcAttackStParamVal(m_chara_type , ACT_ST_PARAM.STAGGER , send_param.damage_chara_type , send_param.damage_chara_idx , hit_data))*skill_rate[(int)ACT_ST_PARAM.STAGGER]),send_param.s_armor,bad_st_flag);
		
		send_param.st_param_poison = CalcStParam(ACT_ST_PARAM.POISON , (int)((CActCharaBase.CalcAttackStParamVal(m_chara_type , ACT_ST_PARAM.POISON , send_param.damage_chara_type , send_param.damage_chara_idx , hit_data))*skill_rate[(int)ACT_ST_PARAM.POISON]),send_param.s_armor,bad_st_flag);
		
		send_param.st_param_flinch = CalcStParam(ACT_ST_PARAM.FLINCH , (int)((CActCharaBase.CalcAttackStParamVal(m_chara_type , ACT_ST_PARAM.FLINCH , send_param.damage_chara_type , send_param.damage_chara_idx , hit_data))*skill_rate[(int)ACT_ST_PARAM.FLINCH]),send_param.s_armor,bad_st_flag);
		
		send_param.st_param_paralysis = CalcStParam(ACT_ST_PARAM.PARALYSIS , (int)((CActCharaBase.CalcAttackStParamVal(m_chara_type , ACT_ST_PARAM.PARALYSIS , send_param.damage_chara_type , send_param.damage_chara_idx , hit_data))*skill_rate[(int)ACT_ST_PARAM.PARALYSIS]),send_param.s_armor,bad_st_flag);
		
		send_param.st_param_freeze = CalcStParam(ACT_ST_PARAM.FREEZE , (int)((CActCharaBase.CalcAttackStParamVal(m_chara_type , ACT_ST_PARAM.FREEZE , send_param.damage_chara_type , send_param.damage_chara_idx , hit_data))*skill_rate[(int)ACT_ST_PARAM.FREEZE]),send_param.s_armor,bad_st_flag);
		
		send_param.st_param_stun = CalcStParam(ACT_ST_PARAM.STUN , (int)((CActCharaBase.CalcAttackStParamVal(m_chara_type , ACT_ST_PARAM.STUN , send_param.damage_chara_type , send_param.damage_chara_idx , hit_data))*skill_rate[(int)ACT_ST_PARAM.STUN]),send_param.s_armor,bad_st_flag);
		
		send_param.st_param_sleep = CalcStParam(ACT_ST_PARAM.SLEEP , (int)((CActCharaBase.CalcAttackStParamVal(m_chara_type , ACT_ST_PARAM.SLEEP , send_param.damage_chara_type , send_param.damage_chara_idx , hit_data))*skill_rate[(int)ACT_ST_PARAM.SLEEP]),send_param.s_armor,bad_st_flag);
		
		send_param.st_param_burn = CalcStParam(ACT_ST_PARAM.BURN , (int)((CActCharaBase.CalcAttackStParamVal(m_chara_type , ACT_ST_PARAM.BURN , send_param.damage_chara_type , send_param.damage_chara_idx , hit_data))*skill_rate[(int)ACT_ST_PARAM.BURN]),send_param.s_armor,bad_st_flag);
		
		send_param.st_param_kb = CalcStParam(ACT_ST_PARAM.KB , (int)((CActCharaBase.CalcAttackStParamVal(m_chara_type , ACT_ST_PARAM.KB , send_param.damage_chara_type , send_param.damage_chara_idx , hit_data))*skill_rate[(int)ACT_ST_PARAM.KB]),send_param.s_armor,bad_st_flag);
		
		send_param.st_param_curse = CalcStParam(ACT_ST_PARAM.CURSE , (int)((CActCharaBase.CalcAttackStParamVal(m_chara_type , ACT_ST_PARAM.CURSE , send_param.damage_chara_type , send_param.damage_chara_idx , hit_data))*skill_rate[(int)ACT_ST_PARAM.CURSE]),send_param.s_armor,bad_st_flag);
		
		// The damage type is returned before sending, so the caller can react to MISS without
		// waiting for the event.
		out_damage_type = send_param.damage_type;
		
		Marshal.StructureToPtr(send_param ,ptr , false);
		CActEventMgr.PushEvent(send_event , ptr);
		if(System.IntPtr.Zero != ptr){
			Marshal.FreeHGlobal(ptr);
		}
		
		Event_DAMAGE(send_event, send_param , true);	//同期合わせた方がいいだろうから自分にも送る
	}
	
	//敵用アタック情報取得
	public ACT_ATTACK_EN GetEnemyActAttackEnemyId(int no){
		ActMotionEnemyData state_data = GetActMotionEnemyData_state((ACT_MOTION_EN_STATE)m_motion_state);
		
		if(no < 0 || no >= CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX){
			ActDef.DEBUG_BREAK();
			return ACT_ATTACK_EN.NONE;
		}
		
		if((int)(state_data.at_job_id[no]) != 0){
			ActAttackEnJobData job_data = GetActAttackEnJobData(state_data.at_job_id[no]);
			if((int)(job_data.attack_id[m_job]) != 0){
				return job_data.attack_id[m_job];
			}
		}
		
		return ACT_ATTACK_EN.NONE;
	}
	
	/// <summary>
	/// Returns the attack data only for melee attacks; attacks that spawn projectiles report false
	/// with null data.
	/// </summary>
	public bool GetEnemyActAttackEnemyData(ref ActAttackData out_atk_data , int no){
		bool out_flag = false;
		out_atk_data = null;
		if(no < 0 || no >= CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX){
			ActDef.DEBUG_BREAK();
			return out_flag;
		}
		ACT_ATTACK_EN atk_id = GetEnemyActAttackEnemyId(no);
		if((int)atk_id != 0){
			out_atk_data = GetActAttackEnemyData(atk_id);
			out_flag = true;
			
			//飛び道具があったら消す
			for(int i=0;i<CActCharaBase.ACT_CHARA_FLY_COUNT_MAX;i++){
				if(out_atk_data.fly[i] != -1){
					out_atk_data = null;
					out_flag = false;
					break;
				}
			}
			
		}else{
			out_atk_data = null;
			out_flag = false;
		}
		
		return out_flag;
	}
		
	//相手に当たっていた場合
	public void SetHit(ref ActAttackData p_attack_data, ActAttackHitData hit_data , ACT_GUARD_FLAG guard){
		if(p_attack_data == null){
			ActDef.DEBUG_BREAK();
			return;
		}
		
		//特殊攻撃後に通常攻撃するようにするため
		if(m_ai_ex_play != ACT_EX_PLAY_STATE.NONE && m_ai_ex_counter == AI_EX_COUNTER_HIT){
			m_ai_ex_play_idx++;
			
			
			if(m_ai_ex_play_idx < CActCharaBase.ACT_AI_ACT_EX_COUNT_MAX){
				ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
				ActAiExData ex_data = GetActEnAiExData(ai_data.ex_id[m_ai_ex_no]);
				
				int action = ex_data.action_data[m_ai_ex_play_idx].action;
				if(action >= 0){
					SetAttackMotionState((ACT_MOTION_EN_STATE)action);
				}
				
				
				m_ai_ex_counter = AI_EX_COUNTER_WARIKOMI;
			}else{
				ActDef.DEBUG_BREAK();
			}
		}
	}
	
	//現在アーマー状態か
	public bool IsArmor(){
		ActMotionEnFrameData armor_data = GetActMotionEnFrameData_state_armor((ACT_MOTION_EN_STATE)m_motion_state);
		int state_start = armor_data.frame[m_job].start + ActMainCore.DBGPRM.MOT_ADD_ARMOR_S;
		int state_end = armor_data.frame[m_job].end + ActMainCore.DBGPRM.MOT_ADD_ARMOR_S;
		
		float now_count = m_model.GetMotionFrame();
		if(state_start == -2 && state_end == -3){
			return true;
		}else if(state_start == -2 && state_end >= 0 && now_count <= state_end){
			return true;
		}else if(state_end == -3 && state_start >= 0 && now_count >= state_start){
			return true;
		}else if(state_start <= now_count && now_count <= state_end && state_start >= 0 && state_end >= 0){
			return true;
		}
		
		if(m_st_change_time[(int)ACT_ST_SPECIAL.ROUND] > 0){
			return true;
		}
		
		if(m_st_change_time[(int)ACT_ST_SPECIAL.STUN] > 0){
			//スタン中は常にアーマー状態
			return true;
		}
		return false;
	}
	
	//ターゲットプレイヤーインデックス取得(生存している一番初めのプレイヤーキャラ)
	public int CalcTgtPlayerIdx(){
		int out_pl_idx = -1;
		for(int i=0;i<6;i++){
			if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc() && ActMainCore.m_game_over[i] == 0){
				out_pl_idx = i;
				break;
			}
		}
		
		if(out_pl_idx == -1){
			ActDef.DEBUG_BREAK();
			out_pl_idx = 0;
		}
		
		return out_pl_idx;
	}
	
	//AIの移動タイプがターゲットに近づけるかどうか
	public bool IsCalcAiTypeMoveOK(ACT_AI_TYPE ai_type){
		bool out_flag = false;
		Vector3 tgt_pos = ActMainCore.m_player[m_tgt_player_id].m_model.m_vec_pos;
		float vec_x = (tgt_pos.x - m_model.m_vec_pos.x);
		float vec_z = (tgt_pos.z - m_model.m_vec_pos.z);
		float hosei_kyori = vec_x*vec_x + vec_z*vec_z;
		
		switch(ai_type){
		case ACT_AI_TYPE.CLOSE:
			out_flag = true;
			break;
		
		case ACT_AI_TYPE.LONG:
			float go_long = ACT_LONG_RANGE_MIN;
			if(hosei_kyori > go_long){
				out_flag = true;
			}
			break;
		}
		return out_flag;
	}
	
	//ステータス異常変化をゲームとして実行する
	public void ExeStatusChange(int calc_pl_idx){
		//ステータス異常
		for(int i=0;i<CActCharaBase.ACT_STATUS_COUNT_MAX;i++){
			if((int)m_status_change[i].id != 0){
				ActStatusChangeData st_data = GetActStatusChangeData(m_status_change[i].id);
				
				if(st_data.time == 0 || m_status_change[i].time > 0){
					if(m_status_change[i].wait_time > 0f){
						m_status_change[i].wait_time -= Time.deltaTime*30f;
					}else{
				
						//残り時間を減らす
						if(st_data.time > 0){
							m_status_change[i].time -= Time.deltaTime*30f;
						}
						//ギャップ計算
						m_status_change[i].gap_count += Time.deltaTime*30f;
						
						//持続ダメージ
						if(m_status_change[i].gap_count >= st_data.damage_gap && st_data.damage_gap != 0){
							// With a damage_gap of 30, damage fires once per second; a fresh
							// unique id makes every tick a new hit.
							m_status_change[i].gap_count = 0;
							m_attack_uniq++;
							
							if(calc_pl_idx == m_tgt_player_id){
								ActAttackHitData hit_data = GetActAttackHitData(ACT_CHARA_TYPE.ENEMY , st_data.hit_id);
								if(IsDamage(ACT_CHARA_TYPE.MY_ENEMY , 0 , m_attack_uniq , st_data.at_id , hit_data)){
								//ダメージイベントの準備、送信(ステータス異常を送る)
									ACT_DAMAGE_TYPE out_damage_type = ACT_DAMAGE_TYPE.NORMAL;
									
									SetDamage(
										ref out_damage_type 
,										calc_pl_idx , ACT_CHARA_TYPE.MY_ENEMY , m_index ,
										st_data.at_id , st_data.hit_id , m_attack_uniq , m_rot_y , ACT_SKILL_WAKU.NONE , ACT_PL_SKILL.NONE
,										0 ,1.0f
									);
								}
							}
						}
					}
				}else{
					//ステータス回復
					EndStatusChange(i);
				}
			}
		}
	}
	
	//時間や被攻撃回数で消えます
	public void ExeLeave(){
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
		if(ai_data.leave_time > 0){
			m_leave_time += Time.deltaTime;
			if(m_leave_time > ai_data.leave_time){
				m_leave_time = 0;
				
				SetForceActMotionState(ACT_MOTION_EN_STATE.SMN_END);
			}
		}else if(ai_data.leave_attack > 0 && m_leave_attack >= ai_data.leave_attack){
			//攻撃回数で消えます
			m_leave_attack = 0;
			
			SetForceActMotionState(ACT_MOTION_EN_STATE.SMN_END);
			
		}
	}
	
	//プレイヤーAI対象での抽選
	public int CalcThinkTargetPlayer(ACT_AI_TGT_TYPE tgt_type){
		int out_pl = m_tgt_player_id;
		
		switch(tgt_type){
		case ACT_AI_TGT_TYPE.IKARI:	//怒り値で決まったターゲット
			out_pl = m_tgt_player_id;
			break;
			
		case ACT_AI_TGT_TYPE.CLOSE:
			
			//ターゲットを近い奴に
			float close_kyori = 10000;
			for(int i=0;i<6;i++){
				if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc()){
					float vec_x = (ActMainCore.m_player[i].m_model.m_vec_pos.x - m_model.m_vec_pos.x);
					float vec_z = (ActMainCore.m_player[i].m_model.m_vec_pos.z - m_model.m_vec_pos.z);
					float hosei_kyori = vec_x*vec_x + vec_z*vec_z;
					if(hosei_kyori < close_kyori){
						close_kyori = hosei_kyori;
						out_pl = i;
					}
				}
			}
			break;
			
		case ACT_AI_TGT_TYPE.FAR:
			
			//ターゲットを遠い奴に
			float far_kyori = 0;
			for(int i=0;i<6;i++){
				if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc()){
					float vec_x = (ActMainCore.m_player[i].m_model.m_vec_pos.x - m_model.m_vec_pos.x);
					float vec_z = (ActMainCore.m_player[i].m_model.m_vec_pos.z - m_model.m_vec_pos.z);
					float hosei_kyori = vec_x*vec_x + vec_z*vec_z;
					if(hosei_kyori > far_kyori){
						far_kyori = hosei_kyori;
						out_pl = i;
					}
				}
			}
			break;
			
		case ACT_AI_TGT_TYPE.RANDOM:
			
			//ターゲットを生きているプレイヤーにランダムに
			int rand_all_live = 0;
			for(int i=0;i<6;i++){
				if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc()){
					rand_all_live++;
				}
			}
			if(rand_all_live > 0){
				// For example, with living players 0, 2 and 5 and a draw of 4, 4 mod 3 = 1 selects
				// player 2.
				int rand_tgt = ActDef.ACT_RAND_I()%rand_all_live;
				for(int i=0;i<6;i++){
					if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc()){
						if(rand_tgt > 0){
							rand_tgt--;
						}else{
							out_pl = i;
							break;
						}
					}
				}
			}
			break;
			
		case ACT_AI_TGT_TYPE.RANDOM_NOT_TGT:
			
			//ターゲットを今のターゲット以外の生きているプレイヤーにランダムに
			int tgt_rand_all_live = 0;
			for(int i=0;i<6;i++){
				if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc()){
					if(m_tgt_player_id != i){
						tgt_rand_all_live++;
					}
				}
			}
			if(tgt_rand_all_live > 0){
				int rand_tgt = ActDef.ACT_RAND_I()%tgt_rand_all_live;
				for(int i=0;i<6;i++){
					if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc()){
						if(m_tgt_player_id != i){
							if(rand_tgt > 0){
								rand_tgt--;
							}else{
								out_pl = i;
								break;
							}
						}
					}
				}
			}
			break;
			
		default:
			ActDef.DEBUG_BREAK();
			break;
		}
		
		return out_pl;
	}
	
	//AIのどの距離で判断させるのか
	public ACT_AI_KYORI_TYPE CalcAiThinkKyori(Vector3 tgt_pos,Vector3 my_pos ){
		
		ACT_AI_KYORI_TYPE out_kyori_type = ACT_AI_KYORI_TYPE.LONG;
		
		float vec_x = (tgt_pos.x - my_pos.x);
		float vec_z = (tgt_pos.z - my_pos.z);
		float hosei_kyori = vec_x*vec_x + vec_z*vec_z;		//ルート不使用
		
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
		float kyori_a = ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.CLOSE].kyori*ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.CLOSE].kyori;
		float kyori_b = ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.MIDDLE].kyori*ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.MIDDLE].kyori;
		
		if(hosei_kyori < kyori_a){
			out_kyori_type = ACT_AI_KYORI_TYPE.CLOSE;
		}else if(hosei_kyori < kyori_b){
			out_kyori_type = ACT_AI_KYORI_TYPE.MIDDLE;
		}else{
			out_kyori_type = ACT_AI_KYORI_TYPE.LONG;
		}
		
		return out_kyori_type;
	}
	
	//HP変化抽選
	public ACT_AI_HP CheckHpAttack(){
		
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
		float now_hp = (float)m_hp/(float)m_param.hp;
		
		ACT_AI_HP out_act_type = ACT_AI_HP.OK;
		
		//一度出たHP状態は出ないようにする
		if((int)m_hp_state <= 0 && ai_data.hp_act[(int)ACT_AI_HP.HP_100] != -1 && now_hp <= 1.0f){
			out_act_type = ACT_AI_HP.HP_100;
		}
		if((int)m_hp_state <= 1 && ai_data.hp_act[(int)ACT_AI_HP.HP_75] != -1 && now_hp <= 0.75f){
			out_act_type = ACT_AI_HP.HP_75;
		}
		if((int)m_hp_state <= 2 && ai_data.hp_act[(int)ACT_AI_HP.HP_50] != -1 && now_hp <= 0.5f){
			out_act_type = ACT_AI_HP.HP_50;
		}
		if((int)m_hp_state <= 3 && ai_data.hp_act[(int)ACT_AI_HP.HP_25] != -1 && now_hp <= 0.25f){
			out_act_type = ACT_AI_HP.HP_25;
		}
		if((int)m_hp_state <= 4 && ai_data.hp_act[(int)ACT_AI_HP.HP_10] != -1 && now_hp <= 0.1f){
			out_act_type = ACT_AI_HP.HP_10;
		}
		
		return out_act_type;
	}
	
	
	//特殊AIリセット
	public void ClearAiEx(){
		m_ai_kyori_type = ACT_AI_KYORI_TYPE.CLOSE;
		m_ai_act_no = 0;
		m_ai_think_timer = 0f;
		m_ai_ex_play = ACT_EX_PLAY_STATE.NONE;
		m_ai_ex_no = 0;
		m_ai_ex_counter = 0f;
		m_ai_ex_play_idx = 0;
		m_ai_ex_skip = false;
		m_ai_act_end = 0;
		m_warikomi_motion_state = -1;
	
	}
	
	//イベント無しでターゲットを変更
	public void ExecNoEvent(){
		if(m_tgt_player_id != ActDef.m_self_id && ActDef.IsPlayerDefenseIdx(m_tgt_player_id) == false){
			
			m_no_event_timer++;
			
			if(m_no_event_timer >= CActCharaBase.ACT_NO_EVENT_TIME){
				m_no_event_timer = 0;
				
				if(IsCalc()){
					int out_a = -1;
					int out_b = 0;
					for(int i=0;i<6;i++){
						if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc() && m_tgt_player_id != i){
							
							//怒り値大きいやつ or 見つかってなかったら一個目
							if(out_b <= m_ikari[i] || out_a == -1){
								out_b = m_ikari[i];
								out_a = i;
							}
						}
					}
					
					if(out_a == -1){
						out_a = ActDef.m_self_id;
					}
					
					if(m_tgt_player_id != out_a){
						//ターゲット変更します
						
						//敵ターゲット変更イベントの準備、送信
						ActEventBase send_event = new ActEventBase();
						send_event.id = ACT_EVENT.CHANGE_TGT;
						send_event.flag = ACT_EVENT_FLAG.SEND;
						send_event.send_player_id = ActDef.m_self_id;
						int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
						System.IntPtr ptr = Marshal.AllocHGlobal(size);
						ActEvent_CHANGE_TGT send_param = new ActEvent_CHANGE_TGT();
						send_param.chara_type = ACT_CHARA_TYPE.ENEMY;
						send_param.chara_idx = m_index;
						send_param.player_idx = out_a;
						
						Marshal.StructureToPtr(send_param ,ptr , false);
						CActEventMgr.PushEvent(send_event , ptr);
						if(System.IntPtr.Zero != ptr){
							Marshal.FreeHGlobal(ptr);
						}
						
						Event_CHANGE_TGT(send_param);	//同期合わせた方がいいだろうから自分にも送る
					}
				}
			}
		}
		//捕獲中のプレイヤーからイベントが来なくなったら捕獲解除
		for(int i=0;i<6;i++){
			if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc() && i != ActDef.m_self_id && i == m_catch_chara_idx){
				if(ActMainCore.m_player[i].m_no_event_timer >= CActCharaBase.ACT_NO_EVENT_TIME){
					
					//敵捕獲解除イベントの準備、送信
					ActEventBase send_event = new ActEventBase();
					send_event.id = ACT_EVENT.CATCH_UNLOCK;
					send_event.flag = ACT_EVENT_FLAG.SEND;
					send_event.send_player_id = ActDef.m_self_id;
					send_event.unique_id = 10;
					int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
					System.IntPtr ptr = Marshal.AllocHGlobal(size);
					ActEvent_CATCH_UNLOCK send_param = new ActEvent_CATCH_UNLOCK();
					send_param.chara_type = m_chara_type;
					send_param.chara_idx = m_index;
					send_param.unlock_pl_idx = i;
					
					Marshal.StructureToPtr(send_param ,ptr , false);
					CActEventMgr.PushEvent(send_event , ptr);
					if(System.IntPtr.Zero != ptr){
						Marshal.FreeHGlobal(ptr);
					}
					
					Event_CATCH_UNLOCK(send_event , send_param);	//同期合わせた方がいいだろうから自分にも送る
				}
			}
		}
	}
		
	//一定時間ごとに距離に応じて怒りを加算する
	public void ExecAiIkariKyori(){
		m_ikari_kyori_timer -= Time.deltaTime;
		if(m_ikari_kyori_timer <= 0){
			m_ikari_kyori_timer = ActDef.ACT_KYORI_IKARI_TIME;
			
			ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
			for(int i=0;i<6;i++){
				if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc() && ActDef.IsPlayerDefenseIdx(i) == false){
					float vec_x = (ActMainCore.m_player[i].m_model.m_vec_pos.x - m_model.m_vec_pos.x);
					float vec_z = (ActMainCore.m_player[i].m_model.m_vec_pos.z - m_model.m_vec_pos.z);
					float hosei_kyori = vec_x*vec_x + vec_z*vec_z;
					if(hosei_kyori <= ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.CLOSE].kyori*ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.CLOSE].kyori){
						if(ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.CLOSE].ikari > 0){
							ActMainCore.SetIkari(ACT_CHARA_TYPE.ENEMY , m_index , i , ACT_IKARI_TGT.TEKI , (int)ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.CLOSE].ikari);
						}
					}else if(hosei_kyori <= ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.MIDDLE].kyori*ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.MIDDLE].kyori){
						if(ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.MIDDLE].ikari > 0){
							ActMainCore.SetIkari(ACT_CHARA_TYPE.ENEMY , m_index , i , ACT_IKARI_TGT.TEKI , (int)ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.MIDDLE].ikari);
						}
					}else{
						if(ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.LONG].ikari > 0){
							ActMainCore.SetIkari(ACT_CHARA_TYPE.ENEMY , m_index , i , ACT_IKARI_TGT.TEKI , (int)ai_data.kyori_data[(int)ACT_AI_KYORI_TYPE.LONG].ikari);
						}
					}
				}
			}
		}
	}
	
	//AIが使用するエフェクトを計算する	ロード時に使用
	public static void CalcUseEffectCount(ref int[] out_eff_count, ACT_EN_AI ai){
		//エフェクトの持続数を探してOUT引数に加算
		int[] use_effect = new int[(int)ACT_EFFECT.MAX];
		for(int i=0;i<(int)ACT_EFFECT.MAX;i++){
			use_effect[i] = 0;
		}
		
		
		
		ActAiEnData ai_data = GetActEnAiData(ai);
		for(int i=0;i<(int)ACT_MOTION_EN_STATE.MAX;i++){
			CalcUseEffectCountMotion(ref out_eff_count , ref use_effect , (ACT_EN_JOB)ai_data.job_id , (ACT_MOTION_EN_STATE)i);
		}
		
		for(int i=0;i<(int)ACT_EFFECT.MAX;i++){
			
			//超えそうだった場合の上限
			int new_eff_counter = use_effect[i]*3;
			if(new_eff_counter < out_eff_count[i]){
				new_eff_counter = out_eff_count[i];
			}
			
			
			out_eff_count[i] += use_effect[i];
			if(out_eff_count[i] > new_eff_counter){
				out_eff_count[i] = new_eff_counter;
			}
		}
		
	}
	
	//AIが使用するエフェクトを計算する(モーション指定型)	ロード時に使用
	public static void CalcUseEffectCountMotion(ref int[] out_eff_count , ref int[] out_max_eff_count , ACT_EN_JOB job , ACT_MOTION_EN_STATE mot_state){
		//モーション内で使うエフェクト数を数えて最大数を更新
		int[] use_effect = new int[(int)ACT_EFFECT.MAX];
		for(int i=0;i<(int)ACT_EFFECT.MAX;i++){
			use_effect[i] = 0;
		}
		
		ActMotionEnemyData state_data_mot = GetActMotionEnemyData_state((ACT_MOTION_EN_STATE)mot_state);
		ActEnemyData en_data = GetActEnemyData(job);
		
		//攻撃モーションに必要なID群
		for(int j=0;j<CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX;j++){
			if((int)state_data_mot.at_job_id[j] != 0){
				ActAttackEnJobData job_data = GetActAttackEnJobData(state_data_mot.at_job_id[j]);
				
				if((int)job_data.attack_id[(int)job] != 0){
					//攻撃モーション時に使うデータ
					ActAttackData state_data_attack = GetActAttackEnemyData(job_data.attack_id[(int)job]);
					
					//エフェクト発生
					for(int i=0;i<CActCharaBase.ACT_EFFECT_PLAY_EN_COUNT_MAX;i++){
						if(state_data_attack.eff_play[i] != CActCharaBase.ACT_EFFECT_PLAY_NONE){
							
							ActEffectPlayData play_data = GetActEffectPlayData(ACT_CHARA_TYPE.ENEMY , state_data_attack.eff_play[i]);
							if(play_data.eff_id != ACT_EFFECT.NONE){
								use_effect[(int)play_data.eff_id]++;
							}
						}
					}
					
					//発生飛び道具
					if(state_data_attack.fly[0] == -1){
						for(int i=0;i<4;i++){
							if(state_data_attack.hit[i] != 0){
								ActAttackHitData hit_data = GetActAttackHitData(ACT_CHARA_TYPE.ENEMY , state_data_attack.hit[i]);
								
								if(hit_data.damage_eff != CActCharaBase.ACT_EFFECT_PLAY_NONE){
									ActEffectPlayData play_data = GetActEffectPlayData(ACT_CHARA_TYPE.ENEMY , hit_data.damage_eff);
									if(play_data.eff_id != ACT_EFFECT.NONE){
										use_effect[(int)play_data.eff_id]++;
									}
								}
							}
						}
					}else{
						for(int i=0;i<CActCharaBase.ACT_CHARA_FLY_COUNT_MAX;i++){
							if(state_data_attack.fly[i] != -1){
								for(int j2=0;j2<CActCharaBase.ACT_FLY_CNT_EN_MAX;j2++){
									if(en_data.fly[j2].id == state_data_attack.fly[i]){
										ActAttackFlyData fly_data = CActFlyManager.GetActAttackFlyData(ACT_CHARA_TYPE.ENEMY , en_data.fly[j2].id);
								
										if(fly_data.eff_id != ACT_EFFECT.NONE){
											use_effect[(int)fly_data.eff_id] += en_data.fly[j2].count;
										}
										
										//爆弾だったら爆発飛び道具のエフェクトも数える
										if(fly_data.bom_at_id != 0){
											ActAttackData state_data_bom = GetActAttackEnemyData((ACT_ATTACK_EN)fly_data.bom_at_id);
											
											for(int k=0;k<CActCharaBase.ACT_CHARA_FLY_COUNT_MAX;k++){
												if(state_data_bom.fly[k] != -1){
													ActAttackFlyData fly_data_bom = CActFlyManager.GetActAttackFlyData(ACT_CHARA_TYPE.ENEMY , state_data_bom.fly[k]);
													//爆発エフェクト発生
													if(fly_data_bom.eff_id != ACT_EFFECT.NONE){
														use_effect[(int)fly_data_bom.eff_id] += en_data.fly[j2].count;
													}
												}
											}
										}
										
										for(int k=0;k<4;k++){
											if(state_data_attack.hit[k] != 0){
												ActAttackHitData hit_data = GetActAttackHitData(ACT_CHARA_TYPE.ENEMY , state_data_attack.hit[k]);
							
												if(hit_data.damage_eff != CActCharaBase.ACT_EFFECT_PLAY_NONE){
													ActEffectPlayData play_data = GetActEffectPlayData(ACT_CHARA_TYPE.ENEMY , hit_data.damage_eff);
													if(play_data.eff_id != ACT_EFFECT.NONE){
														use_effect[(int)play_data.eff_id] += en_data.fly[j2].count;
													}
												}
											}
										}
										
										break;
									}
								}
							}
						}
					}
				}
			}
		}
		
		//エフェクト数の最大を更新
		for(int i=0;i<(int)ACT_EFFECT.MAX;i++){
			if(out_max_eff_count[i] < use_effect[i]){
				out_max_eff_count[i] = use_effect[i];
			}
		}
	}
	
	//基準位置を取得する
	public Vector3 GetBasePosKyoriOver(){
		Vector3 out_pos = Vector3.zero;
		
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
		if(ai_data.base_leave_mv_type == ACT_LEAVE_MOVE_TYPE.XZ){
			out_pos.x = ai_data.base_x;
			out_pos.z = ai_data.base_z;
		}else if(ai_data.base_leave_mv_type == ACT_LEAVE_MOVE_TYPE.CHARA){
			//指定キャラの座標位置を基準にする
			for(int i=0;i<40;i++){
				CActEnemy enemy = ActMainCore.m_enemy[i];
				if(enemy != null && enemy.IsCalc()){
					if(enemy.m_place_stage_idx == ai_data.base_place_stage_idx && enemy.m_place_idx == ai_data.base_place_idx){
						Vector3 tgt_pos = enemy.m_model.m_mdl.transform.position;
						out_pos.x = tgt_pos.x;
						out_pos.z = tgt_pos.z;
					}
					
				}
			}
		}
		return out_pos;
	}
	
	//基準位置から一定距離離れたかどうか
	public bool IsBasePosKyoriOver(){
		
		ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);

		if(ai_data.base_think_time > 0){
			
			float tmp_x = 0;
			float tmp_z = 0;
			
			if(ai_data.base_leave_mv_type == ACT_LEAVE_MOVE_TYPE.XZ){
				tmp_x = ai_data.base_x;
				tmp_z = ai_data.base_z;
			}else if(ai_data.base_leave_mv_type == ACT_LEAVE_MOVE_TYPE.CHARA){
				bool not_enemy = false;
				for(int i=0;i<40;i++){
					CActEnemy enemy = ActMainCore.m_enemy[i];
					if(enemy != null && enemy.IsCalc()){
						if(enemy.m_place_stage_idx == ai_data.base_place_stage_idx && enemy.m_place_idx == ai_data.base_place_idx){
							
							Vector3 tgt_pos = enemy.m_model.m_mdl.transform.position;
							tmp_x = tgt_pos.x;
							tmp_z = tgt_pos.z;
							not_enemy = true;
						}
					}
				}
				if(not_enemy == false){
					return false;
				}
			}
			
			float tmp_a = (tmp_x - m_model.m_vec_pos.x);
			float tmp_b = (tmp_z - m_model.m_vec_pos.z);
			float tmp_kyori = (tmp_a*tmp_a + tmp_b*tmp_b);
			float kyori_range = (ai_data.base_r*ai_data.base_r);
			if(tmp_kyori > kyori_range){
				return true;
			}
		}
		return false;
	}
	
	//捕獲相手キャラクター処理
	public void ExecCatch(){
		//捕獲可能か調査
		if(m_catch_state == ACT_CATCH_STATE.CATCH_WAIT){
			//捕獲ロック送信
				if(m_catch_wait_time > 0){
					m_catch_wait_time -= Time.deltaTime;
				}else{
					if(ActMainCore.m_player[ActDef.m_self_id].IsCalc() && ActMainCore.m_exit_flag[ActDef.m_self_id] != 1
						 && ActMainCore.m_player[ActDef.m_self_id].IsVernierMotion((ACT_MOTION_PL_STATE)ActMainCore.m_player[ActDef.m_self_id].m_motion_state) == false
					){
					
						Vector3 my_pos = ActMainCore.m_player[ActDef.m_self_id].m_model.m_mdl.transform.position;
						Vector3 my_tgt_pos = m_model.m_mdl.transform.position;
						
						if(ActDef.IsColliCircleXZ(my_pos , my_tgt_pos , ACT_CATCH_RADIUS)){
							
							ActEventBase send_event;
							send_event = new ActEventBase();
							send_event.id = ACT_EVENT.CATCH_LOCK;
							send_event.flag = ACT_EVENT_FLAG.SEND;
							send_event.send_player_id = ActDef.m_self_id;
							send_event.unique_id = 10;
							int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
							System.IntPtr ptr = Marshal.AllocHGlobal(size);	
							
							ActEvent_CATCH_LOCK send_param;
							send_param = new ActEvent_CATCH_LOCK();
							send_param.chara_type = m_chara_type;
							send_param.chara_idx = m_index;
							send_param.tgt_player_id = m_tgt_player_id;
							
							Marshal.StructureToPtr(send_param ,ptr , false);
							CActEventMgr.PushEvent(send_event , ptr);
							if(System.IntPtr.Zero != ptr){
								Marshal.FreeHGlobal(ptr);
							}
							
							Event_CATCH_LOCK(send_event , send_param);
						}
					}
				}
		}
		
		//捕獲エフェクト
		if(m_catch_state != ACT_CATCH_STATE.NONE){
			if(CEffectManager.IsCreatedEffect(ACT_EFFECT.EF_ACT_SEIZE) == true){
				//エフェクト制御
				if(m_catch_eff_control_idx == -1){		//はじめはつける
					m_catch_eff_control_idx = SetEffectPlay(386 , ACT_CHARA_TYPE.ENEMY , CActCharaBase.ACT_MOT_EFF_PLAY_ALL_OK);
				}
				
				//色を変える
				if(m_catch_eff_control_idx != -1){
					CEffect eff = CEffectManager.GetEffect(m_eff_stock[m_catch_eff_control_idx].eff_id , m_eff_stock[m_catch_eff_control_idx].eff_idx , m_eff_stock[m_catch_eff_control_idx].eff_uniq);
					if(eff != null){
						// Red marks a live capture target, and downed or held states use green. A
						// colour is applied only when it changes.
						if(m_catch_state == ACT_CATCH_STATE.CATCH_LIVE){
							if(m_catch_col != ACT_CATCH_COL.RED){
								m_catch_col_next = ACT_CATCH_COL.RED;
							}
						}else if(m_catch_state == ACT_CATCH_STATE.CATCH_WAIT){
							if(m_catch_col != ACT_CATCH_COL.GREEN){
								m_catch_col_next = ACT_CATCH_COL.GREEN;
							}
						}else if(m_catch_state == ACT_CATCH_STATE.CATCH_OK){
							if(m_catch_col != ACT_CATCH_COL.BLUE){
								m_catch_col_next = ACT_CATCH_COL.BLUE;
							}
						}
						
						if(m_catch_col_next == ACT_CATCH_COL.RED){
							m_catch_col = ACT_CATCH_COL.RED;
							m_catch_col_next = ACT_CATCH_COL.NONE;
							eff.SetColor(1 , 0 , 0 , 1);
						}else if(m_catch_col_next == ACT_CATCH_COL.GREEN){
							m_catch_col = ACT_CATCH_COL.GREEN;
							m_catch_col_next = ACT_CATCH_COL.NONE;
							eff.SetColor(0.39215687f , 1 , 0 , 1);
						}else if(m_catch_col_next == ACT_CATCH_COL.BLUE){
							m_catch_col = ACT_CATCH_COL.BLUE;
							m_catch_col_next = ACT_CATCH_COL.NONE;
							eff.SetColor(0.39215687f , 1 , 0 , 1);	//確定色
						}
						
					}
				}
			}
		}
	}
	
	//捕獲ロック受信
	public void Event_CATCH_LOCK(ActEventBase ev_base , ActEvent_CATCH_LOCK data){
		if(ev_base.send_player_id < 0 || ev_base.send_player_id >= m_catch_lock_flag.Length){
			return;
		}
		if(m_catch_state == ACT_CATCH_STATE.CATCH_WAIT){
			m_catch_state = ACT_CATCH_STATE.CATCH_OK;
			m_catch_chara_type = ACT_CHARA_TYPE.PLAYER;
			m_catch_chara_idx = ev_base.send_player_id;
			m_catch_lock_flag[ev_base.send_player_id] = true;
			m_catch_wait_time = 0f;
			ActMainCore.m_ui.SetMissionSeize(false);
// Only the capturing machine updates its guide arrow.
if(ActDef.m_self_id == ev_base.send_player_id){
			ActMainCore.m_stage.CalcArrowType();
			ActMainCore.m_stage.SetArrow();
}
			//捕まえたプレイヤーに捕獲エフェクト
			CActPlayer act_player = ActMainCore.m_player[ev_base.send_player_id];
			if(act_player != null && act_player.IsCalc()){
				ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
				act_player.SetCatchEffect(m_index , ai_data.point);
			}
			
			//ターゲット変更
			ActEvent_CHANGE_TGT send_param;
			send_param = new ActEvent_CHANGE_TGT();
			send_param.chara_type = ACT_CHARA_TYPE.ENEMY;
			send_param.chara_idx = m_index;
			send_param.player_idx = m_catch_chara_idx;
			Event_CHANGE_TGT(send_param);
			
		}else if(m_catch_state == ACT_CATCH_STATE.CATCH_OK){
			bool ongoing_flag = false;	//番号の小さいプレイヤーを優先する
			
			m_catch_lock_flag[ev_base.send_player_id] = true;
			
			if(ev_base.send_player_id < ActDef.m_self_id){
				ongoing_flag = true;
			}
			
			if(ongoing_flag){
				if(m_catch_chara_idx == ActDef.m_self_id){
					
					//敵捕獲解除イベントの準備、送信
					ActEventBase send_event = new ActEventBase();
					send_event.id = ACT_EVENT.CATCH_UNLOCK;
					send_event.flag = ACT_EVENT_FLAG.SEND;
					send_event.send_player_id = ActDef.m_self_id;
					send_event.unique_id = 10;
					int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
					System.IntPtr ptr = Marshal.AllocHGlobal(size);
					ActEvent_CATCH_UNLOCK send_param = new ActEvent_CATCH_UNLOCK();
					send_param.chara_type = m_chara_type;
					send_param.chara_idx = m_index;
					send_param.unlock_pl_idx = ActDef.m_self_id;
					
					Marshal.StructureToPtr(send_param ,ptr , false);
					CActEventMgr.PushEvent(send_event , ptr);
					if(System.IntPtr.Zero != ptr){
						Marshal.FreeHGlobal(ptr);
					}
					
					Event_CATCH_UNLOCK(send_event , send_param);	//同期合わせた方がいいだろうから自分にも送る
				}
				
				m_catch_state = ACT_CATCH_STATE.CATCH_OK;
				m_catch_chara_type = ACT_CHARA_TYPE.PLAYER;
				m_catch_chara_idx = ev_base.send_player_id;
				m_catch_wait_time = 0f;
				
				//ターゲット変更
				ActEvent_CHANGE_TGT send_param_tgt;
				send_param_tgt = new ActEvent_CHANGE_TGT();
				send_param_tgt.chara_type = ACT_CHARA_TYPE.ENEMY;
				send_param_tgt.chara_idx = m_index;
				send_param_tgt.player_idx = m_catch_chara_idx;
				Event_CHANGE_TGT(send_param_tgt);
				
			}
		}
	}
	
	//捕獲ロック解除受信
	public void Event_CATCH_UNLOCK(ActEventBase ev_base , ActEvent_CATCH_UNLOCK data){
		if(data.unlock_pl_idx < 0 || data.unlock_pl_idx >= m_catch_lock_flag.Length){
			return;
		}
		
		//捕まえていたプレイヤーの捕獲エフェクトを消す
		if(ActMainCore.m_player[data.unlock_pl_idx] != null && ActMainCore.m_player[data.unlock_pl_idx].IsCalc()){
			ActMainCore.m_player[data.unlock_pl_idx].ClearCatchEffect();
		}
		
		m_catch_lock_flag[data.unlock_pl_idx] = false;
		m_catch_state = ACT_CATCH_STATE.CATCH_WAIT;
		m_catch_chara_type = ACT_CHARA_TYPE.NONE;
		m_catch_chara_idx = -1;
		m_catch_wait_time = ACT_CATCH_WAIT_TIME;
		for(int i=0;i<6;i++){
			if(m_catch_lock_flag[i] == true){
				m_catch_state = ACT_CATCH_STATE.CATCH_OK;
				m_catch_chara_type = ACT_CHARA_TYPE.PLAYER;
				m_catch_chara_idx = i;
				
				//捕まえたプレイヤーに捕獲エフェクト
				CActPlayer act_player = ActMainCore.m_player[i];
				if(act_player != null && act_player.IsCalc()){
					ActAiEnData ai_data = GetActEnAiData((ACT_EN_AI)m_ai);
					act_player.SetCatchEffect(m_index , ai_data.point);
				}
				
				//ターゲット変更
				ActEvent_CHANGE_TGT send_param;
				send_param = new ActEvent_CHANGE_TGT();
				send_param.chara_type = ACT_CHARA_TYPE.ENEMY;
				send_param.chara_idx = m_index;
				send_param.player_idx = m_catch_chara_idx;
				Event_CHANGE_TGT(send_param);
				
				break;
			}
		}
		if(m_catch_chara_type == ACT_CHARA_TYPE.NONE){
			ActMissionData mission_data = CActStage.GetActMissionData(ActMainCore.m_stage_set.m_mission_id);
			ActFloorSetData floor_set_data = CActStage.GetActFloorSetData_kaisou(mission_data,ActMainCore.m_stage_set,ActMainCore.m_stage_set.m_kaisou);
			ActFloorData floor_data = CActStage.GetActFloorData_kaisou(floor_set_data,ActMainCore.m_stage_set,ActMainCore.m_stage_set.m_kaisou);
			ActPlacementData place_data = CActStage.GetActPlacementData_kaisou(floor_data,ActMainCore.m_stage_set,ActMainCore.m_stage_set.m_kaisou);
			
			if(place_data.catch_en_type == ACT_CATCH_EN_TYPE.REVIVE){
				//HPの25%で生存状態に戻す
				m_exist = ACT_EXIST.ON;
				m_hp = (int)((float)(m_param.hp)*0.25f);
				m_catch_state = ACT_CATCH_STATE.CATCH_LIVE;
				SetNextMotionState(ACT_MOTION_EN_STATE.IDLE);
			}
			ActMainCore.m_ui.SetMissionSeize(false);
		}
		
		//捕まえた相手が自分じゃない時
		if(ActDef.m_self_id != m_catch_chara_idx){
			ActMainCore.m_stage.ClearArrowType();
		}
	}
}
