/*
 * Drives the locally played player each frame. It reads the pad into move and attack requests,
 * sends them as MOVE and ATTACK events, and applies them through the CActPlayer steps. Exec picks
 * one branch: hit stop first, then the countdowns in m_st_change_time 1, 2 and 3, and only the
 * normal branch runs the SP, skill, charge, guard, vernier and catch steps. CActPlayerFriend runs
 * the same branches on the requests it holds (Event_ATTACK fills the attack request) without
 * reading the pad. It counts the frames since its last event.
 */
using System;
using System.Runtime.InteropServices;

using UnityEngine;

/**
	自機キャラ
	CActPlayerから派生したコントロールを行う自機キャラクタクラス
*/
public class CActPlayerSelf : CActPlayer {
	public CActPlayerSelf( int idx ) : base( idx ) {
		m_index = idx;
	}
	/**
		自機行動実行
		コントロールから発生したマニピュレートに従ってモーション制御、移動制御を行う。
		@param		force_move_lock		強制移動禁止設定
	*/
	public override void Exec( bool force_move_lock )
	{

		//  モーション上の移動、攻撃の受付設定
		ActMotionPlayerState motion_st = CActCharaBase.GetActMotionPlayerState((ACT_MOTION_PL_STATE)m_motion_state );
		// A motion whose priority value is below 5 locks movement and animation in the status
		// branches below.
		FORCE_LOCK tmp_lock = FORCE_LOCK.OFF;
		if( (sbyte)motion_st.prio < 5 ) {
			tmp_lock = FORCE_LOCK.ON;
		}

		//	プレイヤーステータスの変更
		ExeStatusChange();
	
		//ダメージでの停止
		if( m_mot_stop_time > 0.0f ) {
			// During hit stop (seconds), input is still read and sent, and attacks are still
			// applied, so presses are kept. Movement is not applied and the model stays frozen
			// with STOP.
			m_mot_stop_time -= Time.deltaTime;
			
			// 移動マニピュレートを生成
			ExecKeyMove(ref  m_mani_move );
			
			//	攻撃マニピュレートを生成
			ExecKeyAttack( ref m_mani_attack );
			
			//	移動マニピュレートイベント送信
			ExecEventMove( m_mani_move );

			//	攻撃マニピュレートイベント送信
			ExecEventAttack( m_mani_attack );

			//	行動リクエストの実行
			ExecManiAttack( m_mani_attack, m_mani_move );
			
			//	モーション、移動データの制御
			ExecModel( FORCE_LOCK.STOP );
			
		} else if ( m_st_change_time[1 ] > 0 ) {
			
			// This countdown is in frames. The pad is ignored and an idle request is sent, with
			// both movement and model forced to STOP.
			m_st_change_time[1]--;
			
			//	モーション、移動データの制御
			ExecDamage();
				
			// 移動マニピュレートを生成
			ExecNoKeyMove( ref  m_mani_move );			
			
			//	移動マニピュレートイベント送信
			ExecEventMove( m_mani_move );
			
			//	行動リクエストの実行
			ExecManiMove( m_mani_move, FORCE_LOCK.STOP);
			
			//	モーション、移動データの制御
			ExecModel( FORCE_LOCK.STOP );
			
			
		}else if( m_st_change_time[2] > 0 ) {
			
			// Idle requests go through the motion-based lock. When the motion ends it moves to the
			// next_state of the motion read at the start of this frame.
			m_st_change_time[2]--;
			

			// 移動マニピュレートを生成
			ExecNoKeyMove( ref  m_mani_move );	
			//	移動マニピュレートイベント送信
			ExecEventMove( m_mani_move );
				
			//	行動リクエストの実行
			ExecManiMove(  m_mani_move, tmp_lock );
			
			//	モーション、移動データの制御
			ExecModel( tmp_lock );
			
			//	モーション、移動データの制御
			ExecDamage();
	
			//  次のモーションへ
			if( m_model.IsMotionEnd() == true ) {
				//次処理
				ACT_MOTION_PL_STATE next = motion_st.next_state[m_job ];
				if( next != ACT_MOTION_PL_STATE.NONE ) {
					SetForceActMotionState(  next );
				}
				
			}
			
			
		}else if( m_st_change_time[3] > 0 ) {
			
			// Handled the same way as the countdown above.
			m_st_change_time[3]--;
			
			// 移動マニピュレートを生成
			ExecNoKeyMove( ref  m_mani_move );	
			
			//	移動マニピュレートイベント送信
			ExecEventMove( m_mani_move );
			
			//	行動リクエストの実行
			ExecManiMove( m_mani_move, tmp_lock );
			
			//	モーション、移動データの制御
			ExecModel( tmp_lock );
			
			//	モーション、移動データの制御
			ExecDamage();
	
			//  次のモーションへ
			if( m_model.IsMotionEnd() == true ) {
				//次処理
				ACT_MOTION_PL_STATE next = motion_st.next_state[m_job ];

				if( next != ACT_MOTION_PL_STATE.NONE ) {
					SetForceActMotionState(  next );
				}
				
			}
			
		} else {
			// With force_move_lock the pad is skipped and nothing is sent; only a local idle
			// request is applied.
			if( !force_move_lock ) {
				// 移動マニピュレートを生成
				ExecKeyMove(ref  m_mani_move );
	
	
	
				//	攻撃マニピュレートを生成
				ExecKeyAttack( ref m_mani_attack );
				
				//	移動マニピュレートイベント送信
				ExecEventMove( m_mani_move );
					
				//	攻撃マニピュレートイベント送信
				ExecEventAttack( m_mani_attack );
	
				//	行動リクエストの実行
				ExecManiMove(  m_mani_move, FORCE_LOCK.OFF );
				ExecManiAttack( m_mani_attack, m_mani_move );
			}else {
				// 移動マニピュレートを生成
				ExecNoKeyMove( ref  m_mani_move );
				//	行動リクエストの実行
				ExecManiMove(  m_mani_move, FORCE_LOCK.OFF );
			}
			
			//	モーション、移動データの制御
			ExecDamage();
			
			// The model runs before ExeMotionState so that motion end and frame windows see this
			// frame's animation.
			ExecModel( FORCE_LOCK.OFF );

			ExeMotionState();
			
			ExeSP();

			ExeSkill();

			// Stock charge runs before ExecCharge, both seeing the charge motion that
			// ExeMotionState left.
			ExeStockCharge();
			ExecCharge();

			ExecGuard();

			ExecVernier();
		
			ExecCatch();
		
			// Both requests are cleared after use so that one press does not repeat in the next
			// frame.
			m_mani_move.Init();
			m_mani_attack.Init();
		}
	}
	/**
		自機移動マニピュレート生成
		入力から発生した移動リクエストからマニピュレートを生成する
		@param	p_mani_move	移動マニピュレート格納先
	*/
	public void
	ExecKeyMove(  ref ActManipulateMove p_mani_move ) {

		p_mani_move.Init();

		// Speed is run_speed plus the debug addition, times 0.001 and the speed buff: 5000 with a
		// buff of 1 gives 5, and then it is scaled by the pad strength.
		ActPlayerData pdt = CActCharaBase.GetActPlayerData( (ACT_PL_JOB)m_job );
		
		float pad_pow = ActDef.m_act_pad.pad_rot_pow;
		//移動できる最大速度
		float speed_max = ( m_param.run_speed + ActMainCore.DBGPRM.ADD_PLAYER_SPEED ) * 0.001f * m_buff.spd_buff;
		float tmp_speed = speed_max*pad_pow;
		float cam_rot = Camera.main.transform.localEulerAngles.y;

		
		//移動角度
		if( ActDef.m_act_pad.pad_rot_flag == true ) {
	        p_mani_move.rot_y = cam_rot + ActDef.m_act_pad.pad_rot;
		}else {
			p_mani_move.rot_y = cam_rot;
		}

		// 移動アニメ
		if( ActDef.m_act_pad.pad_rot_flag == true ) {
			p_mani_move.type = MANI_MOVE_TYPE.RUN;
			if( ActMainCore.m_camera.m_target_chara != null ) {
				// アニメを合わせる
				
				if( ActDef.m_act_pad.GetNow( ActPadDef.PAD_UP ) == true && ActDef.m_act_pad.GetNow( ActPadDef.PAD_LEFT ) == true ) {
					p_mani_move.type = MANI_MOVE_TYPE.RUN_LEFT;
				}else if( ActDef.m_act_pad.GetNow( ActPadDef.PAD_UP ) == true && ActDef.m_act_pad.GetNow( ActPadDef.PAD_RIGHT ) == true ) {
					p_mani_move.type = MANI_MOVE_TYPE.RUN_RIGHT;
				}else if( ActDef.m_act_pad.GetNow( ActPadDef.PAD_DOWN ) == true && ActDef.m_act_pad.GetNow( ActPadDef.PAD_LEFT ) == true ) {
					p_mani_move.type = MANI_MOVE_TYPE.RUN_LEFT;
				}else if( ActDef.m_act_pad.GetNow( ActPadDef.PAD_DOWN ) == true && ActDef.m_act_pad.GetNow( ActPadDef.PAD_RIGHT ) == true ) {
					p_mani_move.type = MANI_MOVE_TYPE.RUN_RIGHT;
				}else if( ActDef.m_act_pad.GetNow( ActPadDef.PAD_LEFT ) == true ) {
					p_mani_move.type = MANI_MOVE_TYPE.RUN_LEFT;
				}else if( ActDef.m_act_pad.GetNow( ActPadDef.PAD_RIGHT ) == true ) {
					p_mani_move.type = MANI_MOVE_TYPE.RUN_RIGHT;
				}else if( ActDef.m_act_pad.GetNow( ActPadDef.PAD_DOWN ) == true ) {
					p_mani_move.type = MANI_MOVE_TYPE.RUN_BACK;
				}else {
					p_mani_move.type = MANI_MOVE_TYPE.RUN;
				}
			}
		}
		
		
		// Wraps into -180 to 180: 200 becomes -160 and -200 becomes 160.
		if( p_mani_move.rot_y > 180.0f ) {
			p_mani_move.rot_y = p_mani_move.rot_y-360.0f;
		}else if( p_mani_move.rot_y < -180.0f ) {
			p_mani_move.rot_y = 360.0f + p_mani_move.rot_y;
		}
		
		
		if( ActDef.m_act_pad.pad_rot_flag == true ) {
			//移動方向に移動
			
			//アニメ
			p_mani_move.type = MANI_MOVE_TYPE.RUN;
			
			// While charging, the run becomes a charge run only if SP remains.
			if( (m_motion_state == ( uint )ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CHARGE_WAIT )
				||(m_motion_state == ( uint )ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CONST_CHARGE_WAIT )
				||(m_motion_state == ( uint )ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CHARGE_WAIT_SP_EMPTY )
				) {
				
				
				if( IsChargeRun() == true ) {
					p_mani_move.type = MANI_MOVE_TYPE.CHARGE_RUN;
				}
				
			}else if( ( m_motion_state == ( uint )ACT_MOTION_PL_STATE.RUN_ATTACK_NORMAL_A)
					||( m_motion_state == ( uint )ACT_MOTION_PL_STATE.RUN_ATTACK_NORMAL_B) 
					||( m_motion_state == ( uint )ACT_MOTION_PL_STATE.RUN_ATTACK_NORMAL_C) 
					||( m_motion_state == ( uint )ACT_MOTION_PL_STATE.RUN_ATTACK_NORMAL_D) 
					) {
				p_mani_move.type = MANI_MOVE_TYPE.RUN_ATK;
			
				}else {
					p_mani_move.type = MANI_MOVE_TYPE.RUN;
				}
				
			// The target is one unit ahead along the current facing m_rot_y, not along the new pad
			// angle.
			p_mani_move.speed = tmp_speed;
			
			//移動先の座標を取得
			p_mani_move.tgt_pos = m_model.m_pos;
			
			float sinr = ActDef.ActSin( ActDef.DEGtoRAD( m_rot_y ) );
			float cosr = ActDef.ActCos( ActDef.DEGtoRAD( m_rot_y ) );
			
			//前のキャラのために+1を入れている
			p_mani_move.tgt_pos.x += sinr;
			p_mani_move.tgt_pos.z += cosr;
			
			p_mani_move.hosei_pos = m_model.m_pos;
			
			// Any value above 0 makes ExecManiMove queue it as the next motion.
			p_mani_move.next_state = 93;
			
		}else {
			//とまっている
			if( ( m_motion_state == ( uint )ACT_MOTION_PL_STATE.RUN_ATTACK_NORMAL_A)
					||( m_motion_state == ( uint )ACT_MOTION_PL_STATE.RUN_ATTACK_NORMAL_B) 
					||( m_motion_state == ( uint )ACT_MOTION_PL_STATE.RUN_ATTACK_NORMAL_C) 
					||( m_motion_state == ( uint )ACT_MOTION_PL_STATE.RUN_ATTACK_NORMAL_D) 
			){
					p_mani_move.type = MANI_MOVE_TYPE.IDLE_CANCEL;
			}else {
					p_mani_move.type = MANI_MOVE_TYPE.IDLE;
			}
			
			p_mani_move.speed = 0.0f;
			p_mani_move.tgt_pos = m_model.m_pos;
			p_mani_move.rot_y = m_rot_y;
			//次の画面状態
			p_mani_move.hosei_pos = m_model.m_pos;
			
			// 0 means ExecManiMove queues no motion from this request.
			p_mani_move.next_state = 0;
		}
		
		
		bool vernier_flag = false;
		if(ActDef.m_act_pad.GetNow( ActPadDef.PAD_VERNIER ) == true ) {
			vernier_flag = true;
			
			//## カットバックにいくか判定する
			if( m_sp >= pdt.sp_vernier_st && !m_min_vernier_flag ) {
				//カットバック実行
				m_min_vernier_flag = true;
				m_min_vernier_time = ActMainCore.CTLPRM.VERNIER_MIN_TIME;
			}
		}else {
			
			// After release, the vernier continues while minimum time remains.
			if( m_min_vernier_time > 0.0f ) {
				vernier_flag = true;
			}
		}
		
		//初回ステップ操作かステップ移動かの設定
		if( vernier_flag == true ) {
			bool is_vernier = true;
				//一応ｓｐの判定
				if( m_motion_state == ( uint )ACT_MOTION_PL_STATE.IDLE_CANCEL
				|| m_motion_state == ( uint )ACT_MOTION_PL_STATE.RUN_STOP_CANCEL
				) {
					if( m_sp <= 0.0f ) {
						
						is_vernier = false;
					}
				}else {
					if( m_sp < pdt.sp_vernier_st ) {
						
						is_vernier = false;
						
					}
				}
				
			if( is_vernier == true ) {
				//モーション設定
				p_mani_move.type = MANI_MOVE_TYPE.VERNIER;
	
				//速度設定
				p_mani_move.speed = pdt.vernier*m_buff.spd_buff + ActMainCore.DBGPRM.ADD_VERNIER_SPEED*0.001f;
				// Scaled by pad strength. Below 0.01 the unbuffed vernier speed is used instead,
				// so a vernier from neutral still moves.
				p_mani_move.speed = p_mani_move.speed*pad_pow;
				
				
				p_mani_move.tgt_pos = m_model.m_pos;
		
				float sinr = ActDef.ActSin( ActDef.DEGtoRAD( m_rot_y ) );
				float cosr = ActDef.ActCos( ActDef.DEGtoRAD( m_rot_y ) );

				//前のキャラのために+1を入れている
				p_mani_move.tgt_pos.x += sinr;
				p_mani_move.tgt_pos.z += cosr;

				p_mani_move.hosei_pos = m_model.m_pos;
				
				//終点歩行の設定
				if( pad_pow < 0.01f ) {
					p_mani_move.speed = pdt.vernier + ActMainCore.DBGPRM.ADD_VERNIER_SPEED*0.001f;
				}
				
				//カメラをダッシュ対応距離へ写す
				if( m_index == ActDef.m_self_id ) {
					ActMainCore.m_camera.SetAutoAddDist( 2.0f, 0.0f, 0.2f );
				}
				
				//キャッチの解除
				CatchCancel();
			}
		}	
		
		// Dragging a caught enemy halves the speed.
		if( CalcCatchEnemy() == true ) {
			//キャラとぶつかっている場合は、スピード
			p_mani_move.speed = p_mani_move.speed*ACT_CATCH_MOVE_SPEED_RATE;
		}
		
	}
	/**
		自機静止マニピュレート生成
		コントローラ入力の無い時の移動マニピュレートを生成する
		@param	p_mani_move	移動マニピュレート格納先
	*/	
	public void ExecNoKeyMove(ref ActManipulateMove p_mani_move )
	{
		// マニピュレータ用データ保存用変数を初期化
		p_mani_move.Init();

		p_mani_move.type = MANI_MOVE_TYPE.IDLE;
		
		p_mani_move.speed = 0.0f;
		p_mani_move.tgt_pos = m_model.m_pos;

		//    向きはそのまま
		p_mani_move.rot_y = m_rot_y;

		//次の画面状態
		p_mani_move.hosei_pos = m_model.m_pos;
		p_mani_move.next_state = 0;
	}
	/**
		攻撃ボタンモーションでのモーションループかどうかを返す
		モーションループ状態の場合、押した瞬間に発動する。
		ループでない場合、ボタンが一度離れないと次に動かない
		（同じボタンで連打はできない）
		@retval	true	ループモーション	false	ループしないモーション
		
	*/
	bool IsKeyLoopOKMotion()
	{
		// False for the listed motion states, among them the three charge waits; in these a held
		// button sends no request.
		bool flag = false;
		if( ( m_motion_state != 76 )
			&& ( m_motion_state != 75 )
			&& ( m_motion_state != 77 )
			&& ( m_motion_state != 78 )
			&& ( m_motion_state != 80 )
			&& ( m_motion_state != 79 )
			&& ( m_motion_state != 81 )
			&& ( m_motion_state != 82 )
			&& ( m_motion_state != 84 )
			&& ( m_motion_state != 83 )
			&& ( m_motion_state != 85 )
			&& ( m_motion_state != 86 )
			&& ( m_motion_state != ( uint )ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CHARGE_WAIT )
			&& ( m_motion_state != ( uint )ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CONST_CHARGE_WAIT )
			&& ( m_motion_state != 69 )
			&& ( m_motion_state != 70 )
			&& ( m_motion_state != 71 )
			&& ( m_motion_state != ( uint )ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CHARGE_WAIT_SP_EMPTY )
			) {
			flag = true;
		}
		return flag;
	}
	/**
		自機攻撃ボタン操作生成(ボタン毎)
		入力から発生した攻撃リクエストからマニピュレートを生成する
		@param	p_mani_attack	攻撃マニピュレートの格納先
		@param	loop			モーションのループ設定
								1: 押しっぱなしでも変更（IsKeyLoopOKMotion()の時）
								それ以外: ボタンを押した瞬間に変更
		@param	button			実行ボタン
		@param	mani_button		実行操作
	*/
	public void ExecKeyAttackButton(ref ActManipulateAttack p_mani_attack, int loop, int button, int mani_button)
	{
		// With loop 1 a held button counts, but only outside the listed motions; otherwise only a
		// fresh press counts. Each call writes the same request, so the last qualifying button in
		// loop order wins. Any request also ends the minimum vernier.
		if( loop == 1 ) {//モーションがループするかどうか
			if( ActDef.m_act_pad.GetNow( button ) == true && IsKeyLoopOKMotion() == true ) {
				p_mani_attack.type = mani_button;
				p_mani_attack.rot_y = m_rot_y;
				p_mani_attack.pad_rot_y = GetPadRotY( ref p_mani_attack.hanyou[1] );
				m_min_vernier_flag = false;
				m_min_vernier_time = 0.0f;
			}
		}
		else if (ActDef.m_act_pad.push[button] == true) {
			p_mani_attack.type = mani_button;
			p_mani_attack.rot_y = m_rot_y;
			p_mani_attack.pad_rot_y = GetPadRotY(ref p_mani_attack.hanyou[1]);
			m_min_vernier_flag = false;
			m_min_vernier_time = 0.0f;
		}
	}
	/**
		自機攻撃(ボタン操作全体)生成
		入力から発生した攻撃リクエストからマニピュレートを生成する
		@param	p_mani_attack	攻撃マニピュレートの格納先
	*/
	public void ExecKeyAttack(ref ActManipulateAttack p_mani_attack )
	{
		// マニピュレータ用データ保存用変数を初期化
		p_mani_attack.Init();
		
		// 一時使用
		ActPlayerSkillData[] skill_data_list = new ActPlayerSkillData[6];
		uint skill_type;
		
		for( skill_type = 0; skill_type < 6; skill_type++ ) {
			skill_data_list[ skill_type ] = CActCharaBase.GetActPlayerSkillData( m_skill_id[ skill_type ] );
		}
		//スキル発動対応
		for (skill_type = 0; skill_type < 6; skill_type++)
		{

			ActPlayerSkillData skill_data = skill_data_list[(int)skill_type];
			ActionButton action_button = (ActionButton)((int)ActionButton.SKILL_A + (int)skill_type);
			ActionPlControlHugaType mani_button = (ActionPlControlHugaType)((int)ActionPlControlHugaType.SKILL_A + (int)skill_type);

			if (skill_type != 5)
			{
				ExecKeyAttackButton(ref p_mani_attack, skill_data.loop, (int)action_button, (int)mani_button);
			}
		}

		//クールダウン中はスキル発動できない
		if( p_mani_attack.type == (int)ActionPlControlHugaType.SKILL_A
		 || p_mani_attack.type == (int)ActionPlControlHugaType.SKILL_B
		 || p_mani_attack.type == (int)ActionPlControlHugaType.SKILL_C
		 || p_mani_attack.type == (int)ActionPlControlHugaType.SKILL_D
		 || p_mani_attack.type == (int)ActionPlControlHugaType.SKILL_E
		 ) {
		 	if( m_cool_down_timer[p_mani_attack.type] > 0.0f ) {
		 		//クールダウン中はスキル発動不可
		 		p_mani_attack.type = -1;
		 	}
		}
		//攻撃モーション中のキャンセル判定
		if( m_motion_state == 76
		 || m_motion_state == 75
		 || m_motion_state == 78
		 ) {
		 	//スペシャルがなくなった場合 or 攻撃入力が無くなった場合キャンセル
		 	if( m_sp <= 0.0f ) {
		 		p_mani_attack.type = 5;
				p_mani_attack.rot_y = m_rot_y;
		 		p_mani_attack.pad_rot_y = GetPadRotY( ref p_mani_attack.hanyou[1] );
		 		//攻撃入力がなくなった場合キャンセル
		 	}else if( ActDef.m_act_pad.GetNow( 4 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 5 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 6 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 7 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 8 ) == false
		 	 	) {
		 		p_mani_attack.type = 5;
				p_mani_attack.rot_y = m_rot_y;
		 		p_mani_attack.pad_rot_y = GetPadRotY( ref p_mani_attack.hanyou[1] );
		 	}
		 	
		 	
		 	
		 	
		}else if( m_motion_state == 80
		 || m_motion_state == 79
		 || m_motion_state == 82
		 ) {
		 	//スペシャルがなくなった場合キャンセル
		 	if( m_sp <= 0.0f ) {
		 		p_mani_attack.type = 6;
				p_mani_attack.rot_y = m_rot_y;
				p_mani_attack.pad_rot_y = GetPadRotY( ref p_mani_attack.hanyou[1] );
		 		//攻撃入力がなくなった場合キャンセル
		 	}else if( ActDef.m_act_pad.GetNow( 4 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 5 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 6 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 7 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 8 ) == false
		 	 	) {
		 		p_mani_attack.type = 6;
				p_mani_attack.rot_y = m_rot_y;
				p_mani_attack.pad_rot_y = GetPadRotY( ref p_mani_attack.hanyou[1] );
		 	}
		}else if( m_motion_state == 84
		 || m_motion_state == 83
		 || m_motion_state == 86
		 ) {
		 	//スペシャルがなくなった場合キャンセル
		 	if( m_sp <= 0.0f ) {
		 		p_mani_attack.type = 7;
				p_mani_attack.rot_y = m_rot_y;
				p_mani_attack.pad_rot_y = GetPadRotY( ref p_mani_attack.hanyou[1] );
		 		//攻撃入力がなくなった場合キャンセル
		 	}else if( ActDef.m_act_pad.GetNow( 4 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 5 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 6 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 7 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 8 ) == false
		 	 	) {
		 		p_mani_attack.type = 7;
				p_mani_attack.rot_y = m_rot_y;
				p_mani_attack.pad_rot_y = GetPadRotY( ref p_mani_attack.hanyou[1] );
		 	}
		 	
		 	
		 	
		}else if( m_motion_state == ( uint )ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CHARGE_WAIT
		 || m_motion_state == ( uint )ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CONST_CHARGE_WAIT
		 || m_motion_state == ( uint )ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CHARGE_WAIT_SP_EMPTY
		 ) {
		 	//スペシャルがなくなった場合キャンセル
		 	if( m_sp <= 0.0f ) {
		 		// A charge is released at its level when SP is gone or every button is let go. If
		 		// no direction is held either, 8 stops the run.
		 		p_mani_attack.type = (int)GetChargeEndManiAttackType( m_charge_pow, m_lv );
				p_mani_attack.rot_y = m_rot_y;
				p_mani_attack.pad_rot_y = GetPadRotY( ref p_mani_attack.hanyou[1] );
		 		//攻撃入力がなくなった場合キャンセル
		 	}else if( ActDef.m_act_pad.GetNow( 4 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 5 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 6 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 7 ) == false
		 	 		&&ActDef.m_act_pad.GetNow( 8 ) == false
		 	 	) {
		 		p_mani_attack.type = (int)GetChargeEndManiAttackType( m_charge_pow, m_lv );
				p_mani_attack.rot_y = m_rot_y;
				p_mani_attack.pad_rot_y = GetPadRotY( ref p_mani_attack.hanyou[1] );
		 		//移動入力がない場合
		 	}else if( ActDef.m_act_pad.GetNow( ActPadDef.PAD_UP       ) == false
		 	 		&&ActDef.m_act_pad.GetNow( ActPadDef.PAD_DOWN     ) == false
		 	 		&&ActDef.m_act_pad.GetNow( ActPadDef.PAD_LEFT     ) == false
		 	 		&&ActDef.m_act_pad.GetNow( ActPadDef.PAD_RIGHT    ) == false
		 	 	) {
		 		p_mani_attack.type = 8;
				p_mani_attack.rot_y = m_rot_y;
				p_mani_attack.pad_rot_y = GetPadRotY( ref p_mani_attack.hanyou[1] );
		 	}
		 	
		}
		
		
		//更新返り値格納
		if( ActMainCore.m_camera.m_target_chara_type != ACT_CHARA_TYPE.NONE 
		 && ActMainCore.m_camera.m_target_chara_idx != -1) {
		 	m_tgt_attack_chara_type = ActMainCore.m_camera.m_target_chara_type;
		 	m_tgt_attack_chara_idx = ActMainCore.m_camera.m_target_chara_idx;
		 	m_tgt_attack_chara_node = ActMainCore.m_camera.m_target_chara_node;
			p_mani_attack.hanyou[2] = (int)m_tgt_attack_chara_type;
			p_mani_attack.hanyou[3] = (int)m_tgt_attack_chara_idx;
			p_mani_attack.hanyou[4] = (int)m_tgt_attack_chara_node;
		}else {
			m_tgt_attack_chara_type = ACT_CHARA_TYPE.NONE;
			m_tgt_attack_chara_idx = -1;
			m_tgt_attack_chara_node = ACT_NODE.NONE;
			p_mani_attack.hanyou[2] = -1;
			p_mani_attack.hanyou[3] = -1;
			p_mani_attack.hanyou[4] = -1;
		}
		
		//スキル範囲選択
		if( m_skill_control_state == ACT_SKILL_CONTROL_STATE.SELECT && p_mani_attack.type == -1) {
			if( ActDef.m_act_pad.just_tap ) {
				//コントローラボタンを押した時
				Vector3 pos = Vector3.zero;
				//タップ位置取得
				if( GetTouchPosRange( ref pos, ActDef.m_act_pad.tap_pos ) ) {
					//ボタンを押したように操作する
					p_mani_attack.type = 12;
					p_mani_attack.rot_y = m_rot_y;
					p_mani_attack.pad_rot_y = GetPadRotY( ref p_mani_attack.hanyou[1] );
					p_mani_attack.tap_skill_waku_id = m_skill_control_skill_waku;
					p_mani_attack.tap_pos = pos;
				}

			}
			//長押し対応
			if(m_skill_control_wait_time > 0.0f ) {
				//ボタン押し続けによる処理
				m_skill_control_wait_time -= Time.deltaTime;
				if( m_skill_control_wait_time <= 0.0f ) {
					p_mani_attack.type = 13;
					p_mani_attack.rot_y = m_rot_y;
					p_mani_attack.pad_rot_y = GetPadRotY( ref p_mani_attack.hanyou[1] );
					p_mani_attack.tap_skill_waku_id = m_skill_control_skill_waku;
				}
			}
			
		}
		
	}
	
	
	/**
		自機攻撃選択範囲取得
		スキル攻撃の選択している範囲
		@param	out_pos			位置情報格納先
		@param	touch_2d_pos	タップ位置
		@retval	false	範囲外		true	範囲内
	*/
	public bool GetTouchPosRange( ref Vector3 out_pos, Vector2 touch_2d_pos)
	{
		bool flag = false;

		//地面の範囲
		float range_max = 10.0f;

		//対象のスキルを取得
		ACT_SKILL_STOCK stock_id = GetWakuId2StockId(m_skill_control_skill_waku);
		ACT_PL_SKILL skill_id = GetStockId2SkillId(stock_id);
		ActPlayerSkillData tgt_skill_data = CActCharaBase.GetActPlayerSkillData(skill_id);


		//領域クリック対応
		float range_1 = ((float)m_skill_range_1[ (int)stock_id ]/100.0f)*range_max;
		float range_2 = ((float)m_skill_range_2[ (int)stock_id ]/100.0f)*range_max;
		

		//フィールドの座標を読み取る
		out_pos = ActMainCore.GetTouchPos( touch_2d_pos );

		Vector3 pos = m_model.m_mdl.transform.position;
		
		//自分の位置との距離を計算
		float x = out_pos.x - pos.x;
		float z = out_pos.z - pos.z;
		float len = x*x + z*z;
		
		
		// CIRCLE accepts up to range_1, and DONUT accepts from range_2 up to range_1, both
		// inclusive. Other range types give false.
		if(tgt_skill_data.range_type == ACT_SKILL_RANGE_TYPE.CIRCLE) {
			//半径
			float range_tmp = range_1 * range_1;
			if( len <= range_tmp ) {
				flag = true;
			}
		}else if(tgt_skill_data.range_type == ACT_SKILL_RANGE_TYPE.DONUT) {
			//半径
			float range_tmp_max = range_1 * range_1;
			float range_tmp_min = range_2 * range_2;
			if( len <= range_tmp_max 
				&& len >= range_tmp_min) {
				flag = true;
			}
		}
		return flag;
	}
	
	
	
	/**
		自機移動マニピュレート送信
		入力から発生した自分の移動リクエストを送信
		@param	mani_move	移動マニピュレート格納先
	*/
	public void ExecEventMove( ActManipulateMove mani_move )
	{
		// One send in every five calls: after a send the next four calls only count down.
		if( m_move_send_timer > 0 ) {
			m_move_send_timer--;
		}else {
			//移動を送信
			ActEventBase data;
			data = new ActEventBase();
			data.id = ACT_EVENT.MOVE;
			data.flag = ACT_EVENT_FLAG.SEND;
			data.send_player_id = ActDef.m_self_id;
			data.unique_id = 12;
		
			int size = CActEventMgr.s_act_event_size_tbl[ (int)( byte )data.id ];
			IntPtr param_data = (IntPtr) Marshal.AllocHGlobal( size );
			
			ActEvent_MOVE event_move;
			event_move = new ActEvent_MOVE();
			event_move.chara_type = ACT_CHARA_TYPE.PLAYER;
			event_move.chara_idx = m_index;
			event_move.move_type = mani_move.type;
			event_move.tgt_pos = mani_move.tgt_pos;
			event_move.speed = mani_move.speed;
			event_move.rot_y = mani_move.rot_y;
			event_move.hosei_pos = mani_move.hosei_pos;
			
			// 擬似イベントのときは、データを修正
			if( ActMainCore.m_dummy_event ) {
				data.send_player_id = 1;
				event_move.chara_idx = 1;
			}
			
			Marshal.StructureToPtr( event_move, param_data, false );
			CActEventMgr.PushEvent( data, param_data );
			// Freed right after the push, so PushEvent must finish with the buffer first.
			if( ( IntPtr )0 != param_data ) {
				Marshal.FreeHGlobal( param_data );
			}
			
			m_move_send_timer = 4;
		}
	}
	
	/**
		自機攻撃イベント送信
		入力から発生した自分の攻撃リクエストを送信
		@param	mani_attack	攻撃マニピュレート格納先
	*/
	public void ExecEventAttack(ActManipulateAttack mani_attack )
	{
		// Only a real request is sent. The request's hanyou slots supply pad neutral and the
		// target, as Event_ATTACK unpacks them.
		if( mani_attack.type != -1) {
			//攻撃を送信
			ActEventBase data;
			data = new ActEventBase();
			data.id = ACT_EVENT.ATTACK;
			data.flag = ACT_EVENT_FLAG.SEND;
			data.send_player_id = ActDef.m_self_id;
			data.unique_id= 10 ;
		
			int size = CActEventMgr.s_act_event_size_tbl[ (int)( byte )data.id ];
			IntPtr param_data = (IntPtr) Marshal.AllocHGlobal( size );
			
			ActEvent_ATTACK event_abser;
			event_abser = new ActEvent_ATTACK();
			event_abser.chara_type = ACT_CHARA_TYPE.PLAYER;
			event_abser.chara_idx = m_index;
			event_abser.attack_type =mani_attack.type;
			event_abser.rot_y = mani_attack.rot_y;
			event_abser.pad_rot_y = mani_attack.pad_rot_y;
			event_abser.pad_rot_nutral = (byte)mani_attack.hanyou[1];
			event_abser.tgt_chara_type = (ACT_CHARA_TYPE)mani_attack.hanyou[2];
			event_abser.tgt_chara_idx = mani_attack.hanyou[3];
			event_abser.tgt_chara_node = (ACT_NODE)mani_attack.hanyou[4];
			event_abser.tap_skill_waku_id = mani_attack.tap_skill_waku_id;
			event_abser.tap_pos = mani_attack.tap_pos;
			
			
			// 擬似イベントのときは、データを修正
			if( ActMainCore.m_dummy_event ) {
				data.send_player_id = 1;
				event_abser.chara_idx = 1;
			}
			
			Marshal.StructureToPtr( event_abser, param_data, false );
			CActEventMgr.PushEvent( data, param_data );
			if( ( IntPtr )0 != param_data ) {
				Marshal.FreeHGlobal( param_data );
			}
		}
	}
	
}
/**
	フレンドキャラ
	CActPlayerから派生したフレンドキャラクタの制御用クラス
*/
public class CActPlayerFriend : CActPlayer {
	
	public CActPlayerFriend( int idx ) : base( idx ) {
		m_index = idx;
	}
		
	/**
		フレンド行動実行
		マニピュレートに従ってモーション制御、移動制御を行う。
		@param		force_move_lock		強制移動禁止設定
	*/
	public override void Exec( bool force_move_lock )
	{

		//  モーション上の移動、攻撃の受付設定
		ActMotionPlayerState motion_st = CActCharaBase.GetActMotionPlayerState((ACT_MOTION_PL_STATE)m_motion_state );
		FORCE_LOCK tmp_lock = FORCE_LOCK.OFF;
		// As for the local player, a priority value below 5 locks the status branches.
		if( (sbyte)motion_st.prio < 5 ) {
			tmp_lock = FORCE_LOCK.ON;
		}


		//	プレイヤーステータスの変更
		ExeStatusChange();
		
		
		// A friend has no hit-stop branch; this countdown forces STOP on movement and model.
		if( m_st_change_time[1] > 0 ) {
			
			m_st_change_time[1]--;
		
			//	モーション、移動データの制御
			ExecDamage();
			
			//	行動リクエストの実行
			ExecManiMove( m_mani_move, FORCE_LOCK.STOP );
			
			//	モーション、移動データの制御
			ExecModel( FORCE_LOCK.STOP );
			
		}else if( m_st_change_time[2] > 0 ) {
			
			m_st_change_time[2]--;

			//	行動リクエストの実行
			ExecManiMove(  m_mani_move, tmp_lock);
			
			//	モーション、移動データの制御
			ExecModel( FORCE_LOCK.ON );
		
			//	モーション、移動データの制御
			ExecDamage();
	
			//  次のモーションへ
			if( m_model.IsMotionEnd() == true ) {
				//次処理
				ACT_MOTION_PL_STATE next = motion_st.next_state[m_job ];
				
				if( next != ACT_MOTION_PL_STATE.NONE ) {
					SetForceActMotionState(  next );
				}
				
			}
			
			
		}else if( m_st_change_time[3] > 0 ) {
			
			m_st_change_time[3]--;
	
			//	行動リクエストの実行
			ExecManiMove( m_mani_move, tmp_lock );
			
			//	モーション、移動データの制御
			ExecModel( FORCE_LOCK.ON );
		
			//	モーション、移動データの制御
			ExecDamage();
	
			//  次のモーションへ
			if( m_model.IsMotionEnd() == true ) {
				//次処理
				ACT_MOTION_PL_STATE next = motion_st.next_state[m_job];

				if( next != ACT_MOTION_PL_STATE.NONE ) {
					SetForceActMotionState(  next );
				}
				
			}
			
		} else {
			
			// With force_move_lock the stored requests are not applied and the move speed is
			// zeroed.
			if( !force_move_lock ) {
				//	行動リクエストの実行
				ExecManiMove(  m_mani_move, FORCE_LOCK.OFF );
				
				ExecManiAttack( m_mani_attack, m_mani_move );
			}else {
				//移動を強制解除する場合は、０で行動する
				m_move_speed = Vector3.zero;
			}
			
			//	モーション、移動データの制御
			ExecDamage();
			
			ExecModel( FORCE_LOCK.OFF );

			ExeMotionState();
			
			ExeSP();

			ExeSkill();
			
			ExeStockCharge();
			ExecCharge();

			ExecGuard();

			ExecVernier();
		
			ExecCatch();
		
			m_mani_move.Init();
			m_mani_attack.Init();
			
		}
		//	NoEvent管理
		ExecNoEvent();
	}
	/**
		フレンドNoEventカウント
		イベント実行フレームのカウント処理
	*/
	public void  ExecNoEvent()
	{
		m_no_event_timer++;
	}
}
