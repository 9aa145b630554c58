/*
 * Runs a boss that can leave its normal AI, rise to height STAGE_Y_MAX with collision off, run to
 * a random point in BGZ_MOVE_POS, drop to the ground and resume. m_bgz_state carries the flow, and
 * each transition comes from a different hook. CalcActMotionChangeAfter enters MOVE_UP at motion
 * MOVE00. Exec lifts the boss until the height is reached, then sets MOVE_POS. ExecAiBgzMove sends
 * the chosen point. ExecManiAttack enters MOVE. Reaching motion MOVE01 gives MOVE_DOWN.
 * ExecManiMove lands the boss as MOVE_TYAKUTI, and the motion hooks return to NORMAL around
 * MOVE02.
 */
using UnityEngine;

public class CActEnemyBossBygZam : CActEnemyBoss {
	/// <summary>
	/// Any value other than NORMAL routes both ExecAi and ExecAiForceIdle into ExecAiBgzMove.
	/// </summary>
	public BGZ_STATE m_bgz_state;
	/// <summary>
	/// Index into BGZ_MOVE_POS; set only from a received attack request.
	/// </summary>
	public int m_move_pos;

	public CActEnemyBossBygZam( ACT_ENB_AI _ai, int idx) : base (_ai, idx)
	{
		m_bgz_state = BGZ_STATE.NORMAL;
		m_hp_state = ACT_AI_HP.OK;
		m_shoukan_timer = 0.0f;
		m_index = idx;

		m_move_pos = 0;
	}

	public static float STAGE_Y_MAX = 3.0f;

	// 移動ポジション
	private static Vector3[] BGZ_MOVE_POS = new Vector3[]{
															new Vector3( 10.0f, STAGE_Y_MAX, 12.0f ),
															new Vector3( -10.0f, STAGE_Y_MAX, 0.0f ),
															new Vector3( -10.0f, STAGE_Y_MAX, -16.0f ),
															new Vector3( 14.0f, STAGE_Y_MAX, -16.0f )
														 };

	public override void Init( int id , float _x , float _y , float _z , float _rot_y , int wait_time, int enb_talk_idx  )
	{
		base.Init( id , _x , _y , _z , _rot_y , wait_time, enb_talk_idx );
		m_bgz_state = BGZ_STATE.NORMAL;
		m_hp_state = ACT_AI_HP.OK;
		m_shoukan_timer = 0.0f;
		m_shoukan_idx = 0;

		m_move_pos = 0;

		m_no_gravity = false;
	}

	public override void	DrawGUI()
	{
		int		x = 20;
		int		y = 400;
		int		dy = 20;
		int		c = 0;

		GUI.Label( new Rect(x, y + dy*c, 350, 50 ), "BGZ_STATE : " + m_bgz_state.ToString() );
		c ++ ;
	}


	public override void ExecAi()
	{
		ExecAiIkariKyori();

		switch( m_bgz_state )
		{
			case BGZ_STATE.NORMAL:
			{
				ExecComAiThink();
				ExecComAiMove(ref m_mani_move);
				if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.NO_DATA ){
					ActMotionEnemyBossState st = GetActMotionEnemyBossState((ACT_MOTION_ENB_STATE)m_motion_state);
					if( st.prio <= ACT_PRIO_EN.LEVEL_3 ){
						if( m_mani_attack_req.type == -1 ){
							ExecComAiAttackMove(ref m_mani_attack_req);
						}
					}
				}

				ExecEventMove( m_mani_move );
				if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.READY ){
					ExecEventAttack(m_mani_attack_req);
				}
			}
			break;
			default:
			{
				// Even a forced idle keeps the special movement running, so a move in progress is
				// not cut off.
				ExecAiBgzMove();
			}
			break;
		}
	}

	public override void ExecAiForceIdle()
	{
		switch( m_bgz_state )
		{
			case BGZ_STATE.NORMAL:
			{
				base.ExecAiForceIdle();
			}
			break;
			default:
			{
				ExecAiBgzMove();
			}
			break;
		}
	}

	/// <summary>
	/// MOVE_TYAKUTI has no case here, so in that state only the move already held in m_mani_move is
	/// resent.
	/// </summary>
	public void ExecAiBgzMove()
	{
		switch( m_bgz_state )
		{
			case BGZ_STATE.MOVE_UP:
			{
				ExecComAiMove_MoveUp(ref m_mani_move);
			}
			break;
			
			case BGZ_STATE.MOVE_POS:
			{
				ExecComAiMove_MovePos(ref m_mani_move);
				if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.NO_DATA ){
					m_mani_attack_req.type = 0;
					m_mani_attack_req.rot_y = m_rot_y;
					m_mani_attack_req.wait_time = 0;
					m_attack_uniq ++;
					m_mani_attack_req.attack_uniq = m_attack_uniq;
					
					// Stored plus one so ExecManiAttack can treat 0 as "no move"; the random value
					// is reduced modulo the 4 targets.
					m_mani_attack_req.hanyou[3] = ActDef.ACT_RAND_I() % BGZ_MOVE_POS.Length + 1; // 移動開始のやつ

					m_sync_attack_state = ACT_SYNC_ATTACK_STATE.READY;
				}
				if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.READY ){
					ExecEventAttack(m_mani_attack_req);
				}
			}
			break;
			
			case BGZ_STATE.MOVE:
			{
				ExecComAiMove_Move(ref m_mani_move);
			}
			break;
			
			case BGZ_STATE.MOVE_DOWN:
			{
				ExecComAiMove_MoveDown(ref m_mani_move);
			}
			break;
			
		}
		ExecEventMove( m_mani_move );
	}



	public override void Exec( int calc_pl_idx )
	{
		base.Exec( calc_pl_idx );
		// Cleared every frame and set again only by the airborne states, so gravity returns as
		// soon as the state leaves them or hp reaches 0.
		m_no_gravity = false;

		if( m_hp > 0 )
		{
			switch( m_bgz_state )
			{
				
				case BGZ_STATE.MOVE_UP:
				{
					m_no_gravity = true;
					// Vertical speed grows by 0.01 times the frame time each frame until the
					// model's y reaches STAGE_Y_MAX.
					m_speedv.y += 0.01f * Time.deltaTime;
					// The position is clamped to exactly STAGE_Y_MAX and hosei_pos is synced with
					// it, so the run starts from a fixed height.
					if( m_model.m_mdl.transform.position.y >= STAGE_Y_MAX ) {
						Vector3	pos = m_model.m_mdl.transform.position;
						pos.y = STAGE_Y_MAX;
						m_model.m_mdl.transform.position = pos;
						m_hosei_pos = pos;
						m_speedv.y = 0.0f;
						m_bgz_state = BGZ_STATE.MOVE_POS;
					}
				}
				break;
				
				case BGZ_STATE.MOVE_POS:
				{
					m_no_gravity = true;
					m_speedv.y = 0.0f;
				}
				break;
				
				case BGZ_STATE.MOVE:
				{
					m_no_gravity = true;
					m_speedv.y = 0.0f;
				}
				break;
				
				case BGZ_STATE.MOVE_DOWN:
				{
				}
				break;
			}
		}
	}

	public override ACT_MOVE ExecManiMove( ActManipulateMove mani_move, FORCE_LOCK force_lock )
	{
		ACT_MOVE ret = base.ExecManiMove( mani_move, force_lock );
		// Landing is detected through the character controller's grounded flag after the base
		// move, and only in MOVE_DOWN.
		if ( m_bgz_state == BGZ_STATE.MOVE_DOWN && m_model.m_chara_controller.isGrounded )
		{
			// その場足踏みを強制する
			SetForceActMotionState( ACT_MOTION_ENB_STATE.MOVE04 );
			
			Vector3	pos = m_model.m_mdl.transform.position;
			// Snaps to y 0 and pins the target and correction positions there, so the landing does
			// not drift.
			pos.y = 0.0f;
			m_model.m_mdl.transform.position = pos;
			m_tgt_pos = pos;
			m_hosei_pos = pos;
			m_speedv.y = 0.0f;

			m_bgz_state = BGZ_STATE.MOVE_TYAKUTI;
		}
		return ret;
	}



	public override void CalcActMotionChangeAfter()
	{
		base.CalcActMotionChangeAfter();
		switch( m_motion_state )
		{
		case (int)ACT_MOTION_ENB_STATE.MOVE00:	// 上に上がったら
			m_bgz_state = BGZ_STATE.MOVE_UP;
			// Collision is turned off in two ways, m_no_coli and the no-collision layer. The layer
			// is restored at MOVE01 and m_no_coli at MOVE02.
			m_no_coli = 1; // 壁をすり抜ける
			m_model.m_chara_controller.gameObject.layer = LayerMask.NameToLayer( "Action Character No Colli" );
			break;

		case (int)ACT_MOTION_ENB_STATE.MOVE02:	// もとの位置に戻ったら
			m_bgz_state = BGZ_STATE.MOVE_TYAKUTI;
			m_no_coli = 0;
			break;

		case (int)ACT_MOTION_ENB_STATE.MOVE03:	// 移動開始
			break;

		case (int)ACT_MOTION_ENB_STATE.MOVE04:	// 足踏み
			break;

		case (int)ACT_MOTION_ENB_STATE.MOVE05:	// 下に下がったら
			break;

		case (int)ACT_MOTION_ENB_STATE.MOVE01:	// 移動したら
			// MOVE01 counts as arrival only while in MOVE; in other states it is ignored.
			if( m_bgz_state == BGZ_STATE.MOVE )
			{
				m_model.m_chara_controller.gameObject.layer = LayerMask.NameToLayer( "Action Character" );
				m_bgz_state = BGZ_STATE.MOVE_DOWN;
			}
			break;
		}
	}
	
	public override ACT_MOTION_ENB_STATE CalcActMotionChangeBefore( ACT_MOTION_ENB_STATE mot_state )
	{
		switch( m_motion_state )
		{
			// Checks the motion being left: once MOVE02 finishes, the AI returns to NORMAL.
			// CalcActMotionChangeAfter sets MOVE_TYAKUTI on entering MOVE02.
			case (int)ACT_MOTION_ENB_STATE.MOVE02:
				m_bgz_state = BGZ_STATE.NORMAL;
				break;
		}

		return	base.CalcActMotionChangeBefore( mot_state );
	}

	public void ExecComAiMove_MoveUp( ref ActManipulateMove p_mani_move )
	{
		// Rising and waiting in MOVE_POS both idle in place at the current model position and
		// facing.
		p_mani_move.Init();
		p_mani_move.type = MANI_MOVE_TYPE.IDLE;
		p_mani_move.speed = 0.0f;
		p_mani_move.tgt_pos = m_model.m_mdl.transform.position;
		p_mani_move.rot_y = m_rot_y;
		p_mani_move.hosei_pos = m_model.m_mdl.transform.position;
	}

	public void ExecComAiMove_MovePos( ref ActManipulateMove p_mani_move )
	{
		p_mani_move.Init();
		p_mani_move.type = MANI_MOVE_TYPE.IDLE;
		p_mani_move.speed = 0.0f;
		p_mani_move.tgt_pos = m_model.m_mdl.transform.position;
		p_mani_move.rot_y = m_rot_y;
		p_mani_move.hosei_pos = m_model.m_mdl.transform.position;
	}
	
	public void ExecComAiMove_MoveDown( ref ActManipulateMove p_mani_move )
	{
		p_mani_move.Init();

		Vector3		pos = BGZ_MOVE_POS[m_move_pos];
		// Drops straight down at the chosen point, with y forced to ground level.
		pos.y = 0.0f; // 着地時に足踏みして、移動開始する

		p_mani_move.type = MANI_MOVE_TYPE.IDLE;
		p_mani_move.speed = 0.0f;
		p_mani_move.tgt_pos = pos;
		p_mani_move.rot_y = m_rot_y;
		p_mani_move.hosei_pos = pos;
	}

	public void ExecComAiMove_Move( ref ActManipulateMove p_mani_move )
	{
		ActEnemyBossData	data = GetActEnemyBossData((ACT_ENB_JOB)m_job);
		Vector3		my_pos = m_model.m_vec_pos;
		Vector3		tgt_pos = BGZ_MOVE_POS[m_move_pos];
		
		p_mani_move.Init();
		p_mani_move.type = MANI_MOVE_TYPE.RUN;
		p_mani_move.hosei_pos = m_model.m_pos;
		float				dx = tgt_pos.x - m_model.m_pos.x;
		float				dz = tgt_pos.z - m_model.m_pos.z;
		p_mani_move.rot_y = ActDef.RADtoDEG(ActDef.ActATan2( dx , dz ));
			
		// Only while MOVE03 plays does the boss get five times the base speed and a target;
		// otherwise it only turns toward the point.
		if( m_motion_state == (int)ACT_MOTION_ENB_STATE.MOVE03 ) // 走れるようになるまで待つ
		{
			p_mani_move.speed = data.speed * 5.0f;
			float offset_rate = 0.0f;
			p_mani_move.tgt_pos = CalcTgtPosRange( my_pos , tgt_pos , offset_rate );
		}
		if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.NO_DATA ){

			my_pos.y = 0.0f;
			tgt_pos.y = 0.0f;
			float		dist = (my_pos- tgt_pos).magnitude;
			// Horizontal distance only: with a base speed of 0.2 the run speed is 1.0, so the next
			// step is requested once the boss is closer than 1.0.
			if( dist < p_mani_move.speed  ){
				m_mani_attack_req.type = 0;
				m_mani_attack_req.rot_y = m_rot_y;
				m_mani_attack_req.wait_time = 0;
				m_attack_uniq ++;
				m_mani_attack_req.attack_uniq = m_attack_uniq;

				m_mani_attack_req.hanyou[4] = 1; // 次いこ

				m_sync_attack_state = ACT_SYNC_ATTACK_STATE.READY;
			}
		}
		if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.READY ){
			ExecEventAttack(m_mani_attack_req);
		}
	}


	public override void ExecManiAttack( ActManipulateAttack mani_attack )
	{
		if( mani_attack.type != -1 )
		{
			if( mani_attack.hanyou[3] > 0 )
			{
				// Converts back to a zero-based index, undoing the plus one added when the request
				// was built.
				m_move_pos = mani_attack.hanyou[3] - 1;
				if( m_bgz_state != BGZ_STATE.MOVE_POS && m_bgz_state != BGZ_STATE.MOVE_UP )
				{
					ActDef.DEBUG_BREAK();
				}

				m_bgz_state = BGZ_STATE.MOVE;
				SetForceActMotionState( ACT_MOTION_ENB_STATE.MOVE05 );
			}
			else if( mani_attack.hanyou[4] > 0 )
			{
				// The arrival request forces MOVE03.
				SetForceActMotionState( ACT_MOTION_ENB_STATE.MOVE03 );
			}
		}

		base.ExecManiAttack( mani_attack );
	}

};
