/*
 * Runs an AI-controlled defense player: each call to ExecAi picks a target and a plan, fills the
 * shared m_mani_move and m_mani_attack structs and broadcasts them as events, and Exec then
 * applies those structs, or plays hit reactions instead. Planning works on timers: anger is
 * reported periodically from distance, the player that computes this character is rechecked every
 * few seconds, and a think step chooses either a waypoint walk or a distance band plus a weighted
 * random action. Anger from damage builds up in per-enemy buffers that choose the attack target.
 * Each event is marshaled into an unmanaged buffer, pushed to CActEventMgr, freed right away, and
 * usually applied locally as well.
 */
using UnityEngine;
using System.Runtime.InteropServices;

//--------------------------------------
// プレイヤー
//--------------------------------------
public class CActPlayerDefense : CActPlayer
{
	//--------------------------------------
	// マクロ
	//--------------------------------------
	private const float				CALC_PLAYER_TIME	= 5.0f;

	//--------------------------------------
	// メンバ変数
	//--------------------------------------
	private float					m_ikari_up_timer;
	/// <summary>
	/// Seconds until the computing player is rechecked; reset to CALC_PLAYER_TIME (5 s) each time
	/// it runs out.
	/// </summary>
	private float					m_calc_player_timer;

	/// <summary>
	/// Anger toward each regular enemy slot, sized 40 to match the loops over ActMainCore.m_enemy;
	/// Event_DAMAGE adds to it by the attacker's index.
	/// </summary>
	private int[]					m_ikari_en;
	/// <summary>
	/// Anger toward each boss slot, sized 5 to match the loops over ActMainCore.m_boss; target
	/// selection reads it along with m_ikari_en.
	/// </summary>
	private int[]					m_ikari_enb;

	/// <summary>
	/// Attack target set by CalcThinkTargetEnemy or Event_DAMAGE; NONE with index -1 means no
	/// target, and ExecAiAttack checks that it is still alive.
	/// </summary>
	private ACT_CHARA_TYPE			m_atk_tgt_chara_type;
	private int						m_atk_tgt_chara_idx;

	//--------------------------------------
	// 初期化
	//--------------------------------------
	public CActPlayerDefense(int idx)
	: base(idx)
	{
		m_index                             = idx;
		m_ikari_up_timer					= 0.0f;
		m_calc_player_timer					= 0.0f;
		// Starts with no attack target, so the first think step or damage event must pick one.
		m_atk_tgt_chara_type				= ACT_CHARA_TYPE.NONE;
		m_atk_tgt_chara_idx					= -1;

		//怒りバッファ
		m_ikari_en							= new int[40];
		m_ikari_enb							= new int[5];
		for( int i = 0; i < 40; i++ ){
			m_ikari_en[i] = 0;
		}
		for( int i = 0; i < 5; i++ ){
			m_ikari_enb[i] = 0;
		}
	}

	//--------------------------------------
	// ＡＩ実行
	//--------------------------------------
	public override void ExecAi()
	{
		//怒りアップ
		ExecAiIkariUp();
		//自分を狙っているプレイヤー考え直し
		ExecAiCalcThinkPlayer();
		//思考更新
		ExecAiThink();
		//動作判断
		ExecAiMove( ref m_mani_move );
		//攻撃判断
		ExecAiAttack( ref m_mani_attack );
		//移動イベント通知
		ExecEventMove( m_mani_move );
		//攻撃イベント通知
		ExecEventAttack( m_mani_attack );
		//目標座標到着処理
		ExecTgtPosArrive();
	}

	//--------------------------------------
	// 実行
	//--------------------------------------
	public override void Exec( bool force_move_lock )   // ＡＰ発動演出
	{
		//強制ステートを持たないステートなら動作抑制
		ActMotionPlayerState motion_state = GetActMotionPlayerState( (ACT_MOTION_PL_STATE)m_motion_state );
		// Hit states whose priority is below STATE_FORCE block movement; this lock is passed to
		// ExecManiMove only in the HIT_FORCE and HIT_ROLL branches.
		FORCE_LOCK move_lock = FORCE_LOCK.OFF;
		if( (int)motion_state.prio < (int)ACT_MOTION_PL_STATE_PRIO.STATE_FORCE ){
			move_lock = FORCE_LOCK.ON;
		}
		//ステータス変更
		ExeStatusChange();

		//----------
		//止める
		if( m_mot_stop_time > 0.0f ){
			// m_mot_stop_time counts seconds. While it is positive the model is frozen and
			// movement is not applied, but attacks are still queued as next motion states.
			m_mot_stop_time -= Time.deltaTime;
			ExecManiAttack( m_mani_attack, m_mani_move );
			ExecModel( FORCE_LOCK.STOP );
		}
		//くらい中（動作停止）
		else if( m_st_change_time[(int)ACT_PL_MOT_IDX.HIT_DEAD] > 0 ){
			// The m_st_change_time counters count Exec calls, not seconds. The branch order gives
			// HIT_DEAD priority over HIT_FORCE, and HIT_FORCE over HIT_ROLL, so only one counter
			// goes down per call.
			m_st_change_time[(int)ACT_PL_MOT_IDX.HIT_DEAD]--;
			ExecDamage();
			ExecManiMove( m_mani_move, FORCE_LOCK.STOP );
			ExecModel( FORCE_LOCK.STOP );
		}
		//くらい中（通常くらい）
		else if( m_st_change_time[(int)ACT_PL_MOT_IDX.HIT_FORCE] > 0 ){
			m_st_change_time[(int)ACT_PL_MOT_IDX.HIT_FORCE]--;
			ExecManiMove( m_mani_move, move_lock );
			ExecModel( FORCE_LOCK.ON );
			ExecDamage();
			// When the hit animation ends, the state table gives the next state for this job; NONE
			// leaves the current state as it is.
			if( m_model.IsMotionEnd() ){
				ACT_MOTION_PL_STATE next_state = motion_state.next_state[(int)m_job];
				if( next_state != ACT_MOTION_PL_STATE.NONE ){
					SetForceActMotionState( next_state );
				}
			}
		}
		//くらい中（転がるカウント）
		else if( m_st_change_time[(int)ACT_PL_MOT_IDX.HIT_ROLL] > 0 ){
			m_st_change_time[(int)ACT_PL_MOT_IDX.HIT_ROLL]--;
			ExecManiMove( m_mani_move, move_lock );
			ExecModel( FORCE_LOCK.ON );
			ExecDamage();
			if( m_model.IsMotionEnd() ){
				ACT_MOTION_PL_STATE next_state = motion_state.next_state[(int)m_job];
				if( next_state != ACT_MOTION_PL_STATE.NONE ){
					SetForceActMotionState( next_state );
				}
			}
		}
		//操作中
		else{
			// A true force_move_lock skips manual move and attack and zeroes the speed, but
			// damage, model and state updates still run.
			if( !force_move_lock ){
				//ＡＰ発動演出
				ExecManiMove( m_mani_move, FORCE_LOCK.OFF );
				ExecManiAttack( m_mani_attack, m_mani_move );
			}
			//ＡＰ発動演出
			else{
				m_move_speed = Vector3.zero;
			}
			ExecDamage();
			ExecModel( FORCE_LOCK.OFF );
			ExeMotionState();
			ExeSP();
			ExeSkill();
			ExeStockCharge();
			ExecCharge();
			ExecGuard();
			ExecVernier();
			// The structs are reset only after normal control has used them; ExecAiMove and
			// ExecAiAttack call Init again at the start of the next AI pass.
			m_mani_move.Init();
			m_mani_attack.Init();
		}

		// イベント未発送対策
		ExecNoEvent();
	}
	//--------------------------------------
	// AI
	//--------------------------------------
	public void ExecAiIkariUp()
	{
		ActPlDefenseData defense_data = GetActPlDefenseData( m_defense_job );
		if( m_ikari_up_timer > 0.0f ){
			m_ikari_up_timer -= Time.deltaTime;
		}
		else{
			// ikari_frame is in frames at 30 per second, so 60 frames gives a 2.0 s interval
			// before the next report.
			m_ikari_up_timer = defense_data.ikari_frame/30.0f;
			for( int i = 0; i < 40; i++ ){
				if( ActMainCore.m_enemy[i] != null &&
					ActMainCore.m_enemy[i].IsCalc() ){

					float x = ActMainCore.m_enemy[i].m_model.m_mdl.transform.position.x - m_model.m_mdl.transform.position.x;
					float z = ActMainCore.m_enemy[i].m_model.m_mdl.transform.position.z - m_model.m_mdl.transform.position.z;
					// Distance is measured on the horizontal XZ plane only; height is ignored.
					float kyori = ActDef.ActSqrt( x*x + z*z );
					// Anger falls off linearly with distance, e.g. ikari 100 at distance 25 gives
					// 100 - 0.5*100*0.8 = 60. At 62.5 units or more it reaches 0, and the clamp
					// keeps it within 0..ikari.
					int ikari = defense_data.ikari - (int)((kyori/50.0f)*defense_data.ikari*0.8f);
					ikari = ActDef.Clampi( ikari, 0, defense_data.ikari );

					// The value goes to ActMainCore as anger from enemy i toward this player
					// index; the local buffers are not touched here.
					ActMainCore.SetIkari( ACT_CHARA_TYPE.ENEMY, i, m_index, ACT_IKARI_TGT.TEKI, ikari );
				}
			}
		}
	}
	public void ExecAiCalcThinkPlayer()
	{
		//自分を狙っているプレイヤー考え直し
		if( m_calc_player_timer > 0.0f ){
			m_calc_player_timer -= Time.deltaTime;
		}
		else{
			// The check runs once, then waits the full 5 s interval.
			m_calc_player_timer = CALC_PLAYER_TIME;
			int old_player = m_think_player_id;
			// Passes -1 as the second argument, while ExecNoEvent passes the current computing
			// player there.
			int new_player = ActMainCore.CalcDefenseCalcPlayer( m_index-6+2, -1 );

			// A CHANGE_TGT event is sent only when the result differs from the current
			// m_think_player_id.
			if( new_player != old_player ){
				//ユニットロックした時と自分
				ActEventBase ev_base = new ActEventBase();
				ev_base.id				= ACT_EVENT.CHANGE_TGT;
				ev_base.flag			= ACT_EVENT_FLAG.SEND;
				ev_base.send_player_id	= ActDef.m_self_id;
				int ev_base_size		= CActEventMgr.s_act_event_size_tbl[(int)ev_base.id];
				// The buffer size comes from the per-event size table; the buffer is freed right
				// after PushEvent returns, so the pointer must not be kept past that call.
				System.IntPtr ev_base_p	= Marshal.AllocHGlobal( ev_base_size );
				ActEvent_CHANGE_TGT ev_data = new ActEvent_CHANGE_TGT();
				ev_data.chara_type		= ACT_CHARA_TYPE.PLAYER;
				ev_data.chara_idx		= m_index;
				ev_data.player_idx		= new_player;
				Marshal.StructureToPtr( ev_data, ev_base_p, false );
				CActEventMgr.PushEvent( ev_base, ev_base_p );
				//ポインタを開放
				if( System.IntPtr.Zero != ev_base_p ){
					Marshal.FreeHGlobal( ev_base_p );
				}
				//
				Event_CHANGE_TGT( ev_data );
			}
		}
	}
	public void ExecAiThink()
	{
		if( m_ai_think_timer > 0.0f ){
			// The think timer counts frames: deltaTime times 30.
			m_ai_think_timer -= Time.deltaTime*30.0f;
		}
		else{
			ActPlDefenseData defense_data = GetActPlDefenseData( m_defense_job );
			//目標に移動するなら
			if( IsAiTgtMove() ){
				m_ai_kyori_type		= ACT_AI_KYORI_TYPE.CLOSE;
				m_ai_act_no			= 0;
				m_ai_think_timer	= defense_data.tgt_time;
				m_ai_act_end		= 0;
				m_ai_tgt_move_flag	= true;
			}
			else{
				//距離タイプを算出
				Vector3 my_pos = m_model.m_vec_pos;
				// The target position defaults to this player's own position, so with no live
				// target the distance is 0 and the band is CLOSE.
				Vector3 tgt_pos = m_model.m_vec_pos;
				CalcThinkTargetEnemy( ref m_atk_tgt_chara_type, ref m_atk_tgt_chara_idx );
				if( m_atk_tgt_chara_type != ACT_CHARA_TYPE.NONE && m_atk_tgt_chara_idx != -1 ){
					if( m_atk_tgt_chara_type == ACT_CHARA_TYPE.ENEMY ){
						// Uses the target's transform position for the band; movement later
						// follows CalcAiTargetPos instead.
						tgt_pos = ActMainCore.m_enemy[m_atk_tgt_chara_idx].m_model.m_mdl.transform.position;
					}
					else if( m_atk_tgt_chara_type == ACT_CHARA_TYPE.ENEMY_BOSS ){
						tgt_pos = ActMainCore.m_boss[m_atk_tgt_chara_idx].m_model.m_mdl.transform.position;
					}
				}
				m_ai_kyori_type = CalcAiThinkKyori( tgt_pos, my_pos );
				// Builds running totals of the action weights, e.g. weights 30, 0, 70 give 30, 30,
				// 100. A roll of 0..29 picks action 0 and 30..99 picks action 2; action 1 can
				// never win because 30 < 30 is false.
				int[] kakuritu = new int[CActCharaBase.ACT_AI_ACT_COUNT_MAX];
				int all_kakuritu = 0;
				for( int i = 0; i < CActCharaBase.ACT_AI_ACT_COUNT_MAX; i++ ){
					all_kakuritu += defense_data.kyori_data[(int)m_ai_kyori_type].action_data[i].kakuritu;
					kakuritu[i] = all_kakuritu;
				}
				int rand = 0;
				// If every weight is 0, the roll stays 0, no entry passes 0 < 0, and action 0 is
				// used.
				if( all_kakuritu > 0 ){
					rand = ActDef.ACT_RAND_I() % (all_kakuritu);
				}
				m_ai_act_no = 0;
				for( int i = 0; i < CActCharaBase.ACT_AI_ACT_COUNT_MAX; i++ ){
					if( rand < kakuritu[i] ){
						m_ai_act_no = i;
						break;
					}
				}
				// The chosen action sets its own delay before the next think step.
				m_ai_think_timer = defense_data.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].think_time;
				m_ai_act_end = 0;
				m_ai_tgt_move_flag = false;
			}

			//考え通知
			ActEventBase ev_base = new ActEventBase();
			ev_base.id				= ACT_EVENT.PL_AI;
			ev_base.flag			= ACT_EVENT_FLAG.SEND;
			ev_base.send_player_id	= ActDef.m_self_id;
			ev_base.unique_id		= 10;
			int ev_base_size		= CActEventMgr.s_act_event_size_tbl[(int)ev_base.id];
			System.IntPtr ev_base_p	= Marshal.AllocHGlobal( ev_base_size );
			ActEvent_PL_AI ev_data = new ActEvent_PL_AI();
			ev_data.chara_type		= ACT_CHARA_TYPE.PLAYER;
			ev_data.chara_idx		= m_index;
			ev_data.ai_think_timer	= m_ai_think_timer;
			ev_data.ai_kyori_type	= m_ai_kyori_type;
			ev_data.ai_act_no		= m_ai_act_no;
			ev_data.ai_tgt_chara_type=m_atk_tgt_chara_type;
			ev_data.ai_tgt_chara_idx=m_atk_tgt_chara_idx;
			ev_data.ai_tgt_move_flag=m_ai_tgt_move_flag;
			Marshal.StructureToPtr( ev_data, ev_base_p, false );
			CActEventMgr.PushEvent( ev_base, ev_base_p );
			//ポインタを開放
			if( System.IntPtr.Zero != ev_base_p ){
				Marshal.FreeHGlobal( ev_base_p );
			}
			//
			Event_PL_AI( ev_data );
		}
	}
	//--------------------------------------
	public ACT_AI_KYORI_TYPE CalcAiThinkKyori( Vector3 tgt_pos, Vector3 my_pos )
	{
		ACT_AI_KYORI_TYPE ai_kyori_type = ACT_AI_KYORI_TYPE.LONG;
		float x = tgt_pos.x - my_pos.x;
		float z = tgt_pos.z - my_pos.z;
		// Compares squared distances with squared thresholds, so no square root is needed.
		// Example: CLOSE 5 and MIDDLE 15 give limits 25 and 225, so distance 10 (100) is MIDDLE. A
		// distance exactly on a limit goes to the farther band.
		float kyori = x*x+z*z;
		ActPlDefenseData defense_data = GetActPlDefenseData( m_defense_job );
		float kyori_close	= defense_data.kyori_data[(int)ACT_AI_KYORI_TYPE.CLOSE].kyori*defense_data.kyori_data[(int)ACT_AI_KYORI_TYPE.CLOSE].kyori;
		float kyori_middle	= defense_data.kyori_data[(int)ACT_AI_KYORI_TYPE.MIDDLE].kyori*defense_data.kyori_data[(int)ACT_AI_KYORI_TYPE.MIDDLE].kyori;
		if( kyori < kyori_close ){
			ai_kyori_type = ACT_AI_KYORI_TYPE.CLOSE;
		}
		else if( kyori < kyori_middle ){
			ai_kyori_type = ACT_AI_KYORI_TYPE.MIDDLE;
		}
		else{
			ai_kyori_type = ACT_AI_KYORI_TYPE.LONG;
		}
		return ai_kyori_type;
	}
	//--------------------------------------
	public void CalcThinkTargetEnemy( ref ACT_CHARA_TYPE out_chara_type, ref int out_chara_idx )
	{
		// Outputs stay NONE and -1 when no enemy or boss is alive.
		out_chara_type = ACT_CHARA_TYPE.NONE;
		out_chara_idx = -1;
		ACT_CHARA_TYPE chara_type = ACT_CHARA_TYPE.NONE;
		int chara_idx = -1;
		int ikari_max = 0;
		for( int i = 0; i < 40; i++ ){
			if( ActMainCore.m_enemy[i] != null && ActMainCore.m_enemy[i].IsCalc() ){
				// Using <= makes later indices win ties, and the chara_idx == -1 test makes sure
				// the first live enemy is taken.
				if( ikari_max <= m_ikari_en[i] || chara_idx == -1 ){
					ikari_max = m_ikari_en[i];
					chara_type = ACT_CHARA_TYPE.ENEMY;
					chara_idx = i;
				}
			}
		}
		// Bosses compete against the same running maximum as enemies, so a boss tied with the best
		// enemy wins.
		for( int i = 0; i < 5; i++ ){
			if( ActMainCore.m_boss[i] != null && ActMainCore.m_boss[i].IsCalc() ){
				if( ikari_max <= m_ikari_enb[i] || chara_idx == -1 ){
					ikari_max = m_ikari_enb[i];
					chara_type = ACT_CHARA_TYPE.ENEMY_BOSS;
					chara_idx = i;
				}
			}
		}
		if( chara_idx != -1 ){
			out_chara_type = chara_type;
			out_chara_idx = chara_idx;
		}
	}
	//--------------------------------------
	public void ExecAiMove( ref ActManipulateMove p_mani_move )
	{
		//初期化
		p_mani_move.Init();
		//
		ActPlDefenseData defense_data = GetActPlDefenseData( m_defense_job );
		int ai_move_type = -995;//move_idle_nointrpl
		if( m_ai_tgt_move_flag ){
			// In waypoint mode the move type comes from tgt_move, not from the chosen action.
			ai_move_type = defense_data.tgt_move;
		}
		else{
			ai_move_type = defense_data.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].move;
		}
		// The table value is cast to the enemy special-state enum; any value not listed becomes
		// IDLE.
		switch( (ACT_MOTION_EN_STATE_SP)ai_move_type ){
			case ACT_MOTION_EN_STATE_SP.AI_RUN:				p_mani_move.type = MANI_MOVE_TYPE.RUN;				break;
			case ACT_MOTION_EN_STATE_SP.AI_WALK_FRONT:		p_mani_move.type = MANI_MOVE_TYPE.WALK_FRONT;		break;
			case ACT_MOTION_EN_STATE_SP.AI_WALK_BACK:		p_mani_move.type = MANI_MOVE_TYPE.WALK_BACK;		break;
			case ACT_MOTION_EN_STATE_SP.AI_WALK_LEFT:		p_mani_move.type = MANI_MOVE_TYPE.WALK_LEFT;		break;
			case ACT_MOTION_EN_STATE_SP.AI_WALK_RIGHT:		p_mani_move.type = MANI_MOVE_TYPE.WALK_RIGHT;		break;
			case ACT_MOTION_EN_STATE_SP.AI_VERNIER:			p_mani_move.type = MANI_MOVE_TYPE.VERNIER;			break;
			case ACT_MOTION_EN_STATE_SP.AI_VERNIER_BACK:	p_mani_move.type = MANI_MOVE_TYPE.VERNIER_BACK;		break;
			case ACT_MOTION_EN_STATE_SP.AI_VERNIER_LEFT:	p_mani_move.type = MANI_MOVE_TYPE.VERNIER_LEFT;		break;
			case ACT_MOTION_EN_STATE_SP.AI_VERNIER_RIGHT:	p_mani_move.type = MANI_MOVE_TYPE.VERNIER_RIGHT;	break;
			//敵には無い
			case ACT_MOTION_EN_STATE_SP.AI_FRONT:			p_mani_move.type = MANI_MOVE_TYPE.RUN;				break;
			case ACT_MOTION_EN_STATE_SP.AI_FRONT_LOCK:		p_mani_move.type = MANI_MOVE_TYPE.RUN;				break;
			//
			default:										p_mani_move.type = MANI_MOVE_TYPE.IDLE;				break;
		}
		if( p_mani_move.type == MANI_MOVE_TYPE.IDLE ){
			p_mani_move.speed = 0.0f;
		}
		else{
			// Speed is run_speed plus a debug addend, times 0.001, times the speed buff; e.g. 200
			// with a buff of 1.0 gives 0.2.
			float speed = (m_param.run_speed+ActMainCore.DBGPRM.ADD_PLAYER_SPEED)*0.001f*m_buff.spd_buff;
			p_mani_move.speed = speed;
		}
		p_mani_move.hosei_pos = m_model.m_mdl.transform.position;
		p_mani_move.tgt_pos = CalcAiTargetPos();
		float check_x = p_mani_move.tgt_pos.x - m_model.m_pos.x;
		float check_z = p_mani_move.tgt_pos.z - m_model.m_pos.z;
		// Heading toward the target, converted to degrees.
		p_mani_move.rot_y = ActDef.RADtoDEG( ActDef.ActATan2( check_x, check_z ) );
		float check_kyori = check_x*check_x + check_z*check_z;
		float near_kyori = 2.0f;
		// Within squared distance 2 (about 1.41 units) the type becomes IDLE, while the speed set
		// above stays.
		if( check_kyori < near_kyori ){
			p_mani_move.type = MANI_MOVE_TYPE.IDLE;
		}
	}
	//--------------------------------------
	public void ExecAiAttack( ref ActManipulateAttack p_mani_attack )
	{
		//初期化
		p_mani_attack.Init();
		//
		if( m_at_wait_time > 0.0f ){
			// The attack wait also counts frames at 30 per second; no attack is considered until
			// it runs out.
			m_at_wait_time -= Time.deltaTime*30.0f;
		}
		else{
			ActPlDefenseData defense_data = GetActPlDefenseData( m_defense_job );
			int ai_act_type = -1;//move_idle_nointrpl

			//攻撃
			p_mani_attack.hanyou[0] = 0;
			bool jump_flag = false;
			// jump_flag is set when the stored target has disappeared or stopped being computed,
			// and it blocks the attack for this pass.
			if( m_atk_tgt_chara_type != ACT_CHARA_TYPE.NONE && m_atk_tgt_chara_idx != -1 ){
				if( m_atk_tgt_chara_type == ACT_CHARA_TYPE.ENEMY ){
					if( ActMainCore.m_enemy[m_atk_tgt_chara_idx] != null && ActMainCore.m_enemy[m_atk_tgt_chara_idx].IsCalc() ){
					}
					else{
						jump_flag = true;
					}
				}
				else if( m_atk_tgt_chara_type == ACT_CHARA_TYPE.ENEMY_BOSS ){
					if( ActMainCore.m_boss[m_atk_tgt_chara_idx] != null && ActMainCore.m_boss[m_atk_tgt_chara_idx].IsCalc() ){
					}
					else{
						jump_flag = true;
					}
				}
			}
			// The planned action is used only if it has not ended, the target is still valid and
			// the character is not in waypoint mode.
			if( m_ai_act_end == 0 && !jump_flag && !m_ai_tgt_move_flag ){
				ai_act_type = defense_data.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].action;
			}
			// -1, ACT_COMBO_HIT_COUNT_END and the listed negative codes produce no attack request.
			if(	ai_act_type != -1 &&
				ai_act_type != ACT_COMBO_HIT_COUNT_END &&
				ai_act_type != -999 &&
				ai_act_type != -998 &&
				ai_act_type != -997 &&
				ai_act_type != -996 &&
				ai_act_type != -988 &&
				ai_act_type != -987 &&
				ai_act_type != -986
			){
				p_mani_attack.type = ai_act_type;
				p_mani_attack.rot_y = m_rot_y;
				// The wait is a multiple of 5 taken from the roll's last digit, e.g. a roll of 123
				// gives 15.
				p_mani_attack.wait_time = ((ActDef.ACT_RAND_I()%10)*5);
			}
		}
	}
	//--------------------------------------
	public void ExecEventMove( ActManipulateMove mani_move )
	{
		//移動
		if( m_move_send_timer > 0 ){
			// Throttle counter: after a send it is set to 4, so MOVE goes out once every five
			// calls.
			m_move_send_timer--;
		}
		else{
			ActEventBase ev_base = new ActEventBase();
			ev_base.id				= ACT_EVENT.MOVE;
			ev_base.flag			= ACT_EVENT_FLAG.SEND;
			ev_base.send_player_id	= ActDef.m_self_id;
			ev_base.unique_id		= 12;
			int ev_base_size		= CActEventMgr.s_act_event_size_tbl[(int)ev_base.id];
			System.IntPtr ev_base_p	= Marshal.AllocHGlobal( ev_base_size );
			ActEvent_MOVE ev_data = new ActEvent_MOVE();
			ev_data.chara_type		= ACT_CHARA_TYPE.PLAYER;
			ev_data.chara_idx		= m_index;
			ev_data.move_type		= mani_move.type;
			ev_data.tgt_pos			= mani_move.tgt_pos;
			ev_data.speed			= mani_move.speed;
			ev_data.rot_y			= mani_move.rot_y;
			ev_data.hosei_pos		= mani_move.hosei_pos;
			Marshal.StructureToPtr( ev_data, ev_base_p, false );

			CActEventMgr.PushEvent( ev_base, ev_base_p );

			if( System.IntPtr.Zero != ev_base_p ){
				Marshal.FreeHGlobal( ev_base_p );
			}
			m_move_send_timer = 4;
		}
	}
	//--------------------------------------
	public void ExecEventAttack( ActManipulateAttack mani_attack )
	{
		//攻撃
		if( mani_attack.type != -1 ){
			ActEventBase ev_base = new ActEventBase();
			ev_base.id				= ACT_EVENT.ATTACK;
			ev_base.flag			= ACT_EVENT_FLAG.SEND;
			ev_base.send_player_id	= ActDef.m_self_id;
			ev_base.unique_id		= 10;
			int ev_base_size		= CActEventMgr.s_act_event_size_tbl[(int)ev_base.id];
			System.IntPtr ev_base_p	= Marshal.AllocHGlobal( ev_base_size );
			ActEvent_ATTACK ev_data = new ActEvent_ATTACK();
			ev_data.chara_type		= ACT_CHARA_TYPE.PLAYER;
			ev_data.chara_idx		= m_index;
			ev_data.attack_type		= mani_attack.type;
			ev_data.rot_y			= mani_attack.rot_y;
			ev_data.wait_time		= mani_attack.wait_time;
			ev_data.hp_state		= mani_attack.hanyou[0];
			Marshal.StructureToPtr( ev_data, ev_base_p, false );
			//
			CActEventMgr.PushEvent( ev_base, ev_base_p );
			//
			if( System.IntPtr.Zero != ev_base_p ){
				Marshal.FreeHGlobal( ev_base_p );
			}
		}
	}
	//--------------------------------------
	public Vector3 CalcAiTargetPos()
	{
		// Falls back to the player's own position, which makes ExecAiMove see distance 0 and idle.
		Vector3 pos = m_model.m_pos;
		if( m_ai_tgt_move_flag ){
			ActPlDefenseData defense_data = GetActPlDefenseData( m_defense_job );
			// Checks the index against both the array length and tgt_count; waypoint height is
			// forced to 0.
			if( m_ai_tgt_pos_idx >= 0 && m_ai_tgt_pos_idx < defense_data.tgt_pos.Length && m_ai_tgt_pos_idx < defense_data.tgt_count ){
				pos.x = defense_data.tgt_pos[m_ai_tgt_pos_idx].x;
				pos.y = 0.0f;
				pos.z = defense_data.tgt_pos[m_ai_tgt_pos_idx].z;
			}
		}
		else{
			// Follows the character in m_ai_tgt_chara_type and m_ai_tgt_chara_idx; a missing,
			// non-computed or unlisted type keeps the fallback position.
			switch( m_ai_tgt_chara_type ){
				case ACT_CHARA_TYPE.PLAYER:
					if( ActMainCore.m_player[m_ai_tgt_chara_idx] != null && ActMainCore.m_player[m_ai_tgt_chara_idx].IsCalc() ){
						pos = ActMainCore.m_player[m_ai_tgt_chara_idx].m_model.m_pos;
					}
					break;
				case ACT_CHARA_TYPE.ENEMY:
					if( ActMainCore.m_enemy[m_ai_tgt_chara_idx] != null && ActMainCore.m_enemy[m_ai_tgt_chara_idx].IsCalc() ){
						pos = ActMainCore.m_enemy[m_ai_tgt_chara_idx].m_model.m_pos;
					}
					break;
				case ACT_CHARA_TYPE.ENEMY_BOSS:
					if( ActMainCore.m_boss[m_ai_tgt_chara_idx] != null && ActMainCore.m_boss[m_ai_tgt_chara_idx].IsCalc() ){
						pos = ActMainCore.m_boss[m_ai_tgt_chara_idx].m_model.m_pos;
					}
					break;
			}
		}
		return pos;
	}
	//--------------------------------------
	public void ExecTgtPosArrive()
	{
		ActPlDefenseData defense_data = GetActPlDefenseData( m_defense_job );
		// Once the index reaches tgt_count, arrival is no longer checked. This runs after every AI
		// pass, even outside waypoint mode.
		if( m_ai_tgt_pos_idx < defense_data.tgt_count ){
			Vector3 tgt_pos = Vector3.zero;
			tgt_pos.x = defense_data.tgt_pos[m_ai_tgt_pos_idx].x;
			tgt_pos.y = 0.0f;
			tgt_pos.z = defense_data.tgt_pos[m_ai_tgt_pos_idx].z;
			// Arrival is measured from m_model.m_kosi_pos, not from the m_pos that movement uses.
			float check_x = tgt_pos.x - m_model.m_kosi_pos.x;
			float check_z = tgt_pos.z - m_model.m_kosi_pos.z;
			float check_kyori = check_x*check_x + check_z*check_z;
			// Arrival means a squared horizontal distance below 1, that is, within 1 unit.
			float tgt_pos_arrive_kyori = 1.0f;
			if( check_kyori < tgt_pos_arrive_kyori ){
				//現在位置インデックスのインクリメント
				m_ai_tgt_pos_idx++;
				//目標座標に到着イベント通知
				ActEventBase ev_base = new ActEventBase();
				ev_base.id				= ACT_EVENT.TGT_POS_ARRIVE;
				ev_base.flag			= ACT_EVENT_FLAG.SEND;
				ev_base.send_player_id	= ActDef.m_self_id;
				ev_base.unique_id		= 10;
				int ev_base_size		= CActEventMgr.s_act_event_size_tbl[(int)ev_base.id];
				System.IntPtr ev_base_p	= Marshal.AllocHGlobal( ev_base_size );
				ActEvent_TGT_POS_ARRIVE ev_data = new ActEvent_TGT_POS_ARRIVE();
				ev_data.chara_type		= ACT_CHARA_TYPE.PLAYER;
				ev_data.chara_idx		= m_index;
				ev_data.ai_tgt_pos_idx	= m_ai_tgt_pos_idx;
				Marshal.StructureToPtr( ev_data, ev_base_p, false );
				CActEventMgr.PushEvent( ev_base, ev_base_p );
				//
				if( System.IntPtr.Zero != ev_base_p ){
					Marshal.FreeHGlobal( ev_base_p );
				}
			}
		}
	}

	//--------------------------------------
	// 操作（攻撃）
	//--------------------------------------
	public override void ExecManiAttack( ActManipulateAttack mani_attack, ActManipulateMove mani_move )
	{
		// -1 means no attack; a state that casts to NONE is also ignored. The attack is queued as
		// the next state, not forced.
		if( mani_attack.type != -1 ){
			ACT_MOTION_PL_STATE new_motion_state = (ACT_MOTION_PL_STATE)mani_attack.type;
			if( new_motion_state != ACT_MOTION_PL_STATE.NONE ){
				SetNextMotionState( new_motion_state );
			}
		}
	}

	//--------------------------------------
	// イベント(共通系)
	//--------------------------------------
	//ダメージ
	public override void Event_DAMAGE( ActEventBase ev_base, ActEvent_DAMAGE ev_data )
	{
		//共通
		base.Event_DAMAGE( ev_base, ev_data );

		// Base damage handling runs first; anger is added only when a regular enemy with a valid
		// index caused the hit.
		if( ev_data.damage_chara_type == ACT_CHARA_TYPE.ENEMY &&
			ev_data.damage_chara_idx != -1
		){
			//怒り更新
			m_ikari_en[ev_data.damage_chara_idx] += ev_data.damage + ev_data.damage_rand;
			//攻撃ユニットを狙っているかもしれない
			ACT_CHARA_TYPE chara_type = ACT_CHARA_TYPE.NONE;
			int chara_idx = -1;
			int ikari_max = 0;
			// Repeats the CalcThinkTargetEnemy selection, so the target changes at once instead of
			// waiting for the think timer.
			for( int i = 0; i < 40; i++ ){
				if( ActMainCore.m_enemy[i] != null && ActMainCore.m_enemy[i].IsCalc() ){
					if( ikari_max <= m_ikari_en[i] || chara_idx == -1 ){
						ikari_max = m_ikari_en[i];
						chara_type = ACT_CHARA_TYPE.ENEMY;
						chara_idx = i;
					}
				}
			}
			for( int i = 0; i < 5; i++ ){
				if( ActMainCore.m_boss[i] != null && ActMainCore.m_boss[i].IsCalc() ){
					if( ikari_max <= m_ikari_enb[i] || chara_idx == -1 ){
						ikari_max = m_ikari_enb[i];
						chara_type = ACT_CHARA_TYPE.ENEMY_BOSS;
						chara_idx = i;
					}
				}
			}
			if( chara_idx != -1 ){
				m_atk_tgt_chara_type = chara_type;
				m_atk_tgt_chara_idx = chara_idx;
			}
		}
	}

	//--------------------------------------
	// 目標に向かって動くのか
	//--------------------------------------
	public bool IsAiTgtMove()
	{
		bool tgt_move_flag = false;
		// Follows mission, floor set, floor and placement data for the current kaisou to count the
		// stage's enemies.
		ActMissionData              mission_dat      = CActStage.GetActMissionData( ActMainCore.m_stage_set.m_mission_id );
		ActFloorSetData             floor_set_dat    = CActStage.GetActFloorSetData_kaisou( mission_dat, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou );
		ActFloorData                floor_dat        = CActStage.GetActFloorData_kaisou( floor_set_dat, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou );
		ActPlacementData            placement_dat    = CActStage.GetActPlacementData_kaisou( floor_dat, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou );
		int enemy_count = ActMainCore.m_stage.GetStageEnemyCount( placement_dat );
		ActPlDefenseData defense_data = GetActPlDefenseData( m_defense_job );
		// With no enemies left, waypoint mode is always chosen.
		if( enemy_count <= 0 ){
			tgt_move_flag = true;
		}
		else if( defense_data.tgt_move_type == ACT_DEF_TGT_MOVE.PROB ){
			// PROB mode: tgt_hanyou is a percent chance, e.g. 30 passes for rolls 0..29.
			int rand = ActDef.ACT_RAND_I()%100;
			if( rand < defense_data.tgt_hanyou ){
				tgt_move_flag = true;
			}
		}
		else if( defense_data.tgt_move_type == ACT_DEF_TGT_MOVE.ENEMY ){
			// ENEMY mode: tgt_hanyou is a count, e.g. 3 chooses waypoints once 3 or fewer enemies
			// remain. Other modes return false.
			if( enemy_count <= defense_data.tgt_hanyou ){
				tgt_move_flag = true;
			}
		}
		return tgt_move_flag;
	}

	//--------------------------------------
	// ネットワーク関連
	//--------------------------------------
	//イベント未発送対策
	public void ExecNoEvent()
	{
		// Applies only when another player, not a defense player, is computing this character.
		if( m_think_player_id != ActDef.m_self_id &&
			!ActDef.IsPlayerDefenseIdx( m_think_player_id )
		){
			// Counts Exec calls; after ACT_NO_EVENT_TIME calls it resets and tries to reassign the
			// computing player.
			m_no_event_timer++;
			if( m_no_event_timer >= CActCharaBase.ACT_NO_EVENT_TIME ){
				m_no_event_timer=0;
				if( IsCalc() ){
					// The current computing player is passed in; a result of -1 falls back to this
					// client's own id.
					int new_player = ActMainCore.CalcDefenseCalcPlayer( m_index-6+2, m_think_player_id );
					if( new_player == -1 ){
						new_player = ActDef.m_self_id;
					}
					if( m_think_player_id != new_player ){
						//ユニットロックした時と自分
						ActEventBase ev_base = new ActEventBase();
						ev_base.id				= ACT_EVENT.CHANGE_TGT;
						ev_base.flag			= ACT_EVENT_FLAG.SEND;
						ev_base.send_player_id	= ActDef.m_self_id;
						int ev_base_size		= CActEventMgr.s_act_event_size_tbl[(int)ev_base.id];
						System.IntPtr ev_base_p	= Marshal.AllocHGlobal( ev_base_size );
						ActEvent_CHANGE_TGT ev_data = new ActEvent_CHANGE_TGT();
						ev_data.chara_type		= ACT_CHARA_TYPE.PLAYER;
						ev_data.chara_idx		= m_index;
						ev_data.player_idx		= new_player;
						Marshal.StructureToPtr( ev_data, ev_base_p, false );
						CActEventMgr.PushEvent( ev_base, ev_base_p );
						//ポインタを開放
						if( System.IntPtr.Zero != ev_base_p ){
							Marshal.FreeHGlobal( ev_base_p );
						}
						//
						Event_CHANGE_TGT( ev_data );
					}
				}
			}
		}
	}
}
