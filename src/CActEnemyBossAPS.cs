/*
 * Drives a boss that adds up the damage it takes while a charge motion plays; once that sum passes
 * a tenth of its max hp, it runs to one of four fixed points. m_phase carries the flow.
 * SetDamageYarareBossMotion moves NORMAL to FLEE_READY, ExecAi sends an attack request naming the
 * point, ExecManiAttack reads it back and enters FLEE, and ExecAi sends a second request on
 * arrival. CalcActMotionChangeBefore holds motions during the flee and returns to NORMAL at
 * MOVE09. The controller uses the no-collision layer only while fleeing.
 */
using UnityEngine;

public class CActEnemyBossAPS : CActEnemyBoss {

	/// <summary>
	/// Fraction of m_param.hp that the damage summed during one charge must exceed to trigger the
	/// flee.
	/// </summary>
	private const float WAVE_CHARGE_DAMAGE_MAX_RATE = 0.1f;

	private ACT_APS_PHASE	m_phase;
	/// <summary>
	/// True only between the motion states that open and close a charge; damage is summed only
	/// while it is set.
	/// </summary>
	private bool charegeFlag;
	/// <summary>
	/// Reset to 0 whenever a charge opens or closes, so each charge starts counting from zero.
	/// </summary>
	private int	wave_charge_damage;
	/// <summary>
	/// Index into FLEE_POS; set locally in FLEE_READY, then overwritten from the received attack
	/// request in ExecManiAttack.
	/// </summary>
	private int	flee_target_index;

	public CActEnemyBossAPS( ACT_ENB_AI _ai, int idx) : base (_ai, idx)
	{
		m_phase = ACT_APS_PHASE.PHASE_NORMAL;
	}

	/// <summary>
	/// Candidate flee points on the ground plane; ExecAi picks whichever one is farthest from the
	/// boss.
	/// </summary>
	private static Vector3[] FLEE_POS = new Vector3[]{
														new Vector3( -11.0f , 0.0f , 18.0f ),
														new Vector3( -17.0f , 0.0f , -9.0f ),
														new Vector3(  22.0f , 0.0f , -14.0f ),
														new Vector3(  10.0f , 0.0f , 3.0f ),
													};

	public override void Init( int id , float _x , float _y , float _z , float _rot_y , int wait_time, int enb_talk_idx )
	{
		base.Init( id , _x , _y , _z , _rot_y , wait_time, enb_talk_idx );
		m_phase = ACT_APS_PHASE.PHASE_NORMAL;
		
		m_model.m_chara_controller.gameObject.layer = LayerMask.NameToLayer( "Action Character" );
	}

	/// <summary>
	/// Runs after the base has chosen the next motion, so it can watch for charge states or
	/// override the choice during a flee.
	/// </summary>
	public override ACT_MOTION_ENB_STATE	CalcActMotionChangeBefore( ACT_MOTION_ENB_STATE mot_state )
	{
		mot_state = base.CalcActMotionChangeBefore( mot_state );

		if( m_phase == ACT_APS_PHASE.PHASE_NORMAL )
		{
			// The charge window is keyed off the current motion number, not the requested one, so
			// it opens once that motion is actually playing.
			if( m_motion_state == 59 || m_motion_state == 69 )
			{
				charegeFlag = true;
				wave_charge_damage = 0;
			}
			else if( m_motion_state == 68 || m_motion_state == 78 )
			{
				charegeFlag = false;
				wave_charge_damage = 0;
				m_phase = ACT_APS_PHASE.PHASE_NORMAL;
			}
			
		}
		else if( m_phase == ACT_APS_PHASE.PHASE_FLEE )
		{
			if( mot_state == ACT_MOTION_ENB_STATE.MOVE01 ) {
				mot_state = (ACT_MOTION_ENB_STATE)m_motion_state;	// 移動以外の状態のままにしておく
			}
			else if( mot_state == ACT_MOTION_ENB_STATE.MOVE09 ) {
				// Reaching MOVE09 ends the flee. Zeroing m_ai_think_timer makes the normal AI act
				// on the next think instead of waiting out an old timer.
				m_phase = ACT_APS_PHASE.PHASE_NORMAL;
				m_ai_think_timer = 0.0f;
				m_model.m_chara_controller.gameObject.layer = LayerMask.NameToLayer( "Action Character" );
			}
			
		}
			
		return	mot_state;
	}





	public override void ExecAi()
	{
		ExecAiIkariKyori();

		if( m_phase == ACT_APS_PHASE.PHASE_NORMAL )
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
		else if( m_phase == ACT_APS_PHASE.PHASE_FLEE_READY )
		{
			// The request is built only when no attack is pending and the motion is not MOVE02, so
			// it is not rebuilt every frame.
			if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.NO_DATA && m_motion_state != (int)ACT_MOTION_ENB_STATE.MOVE02 )
			{
				flee_target_index = 0;
				for( int i = 1 ; i < FLEE_POS.Length ; i ++ )
				{
					// The comparison is strictly greater, so a tie keeps the lower index. From the
					// origin, the squared distances are 445, 370, 680 and 109, so index 2 wins.
					if( (FLEE_POS[i] - m_model.m_pos).sqrMagnitude > (FLEE_POS[flee_target_index] - m_model.m_pos).sqrMagnitude )
					{
						flee_target_index = i;
					}
				}

				m_mani_attack_req.type = 0;
				m_mani_attack_req.rot_y = m_rot_y;
				m_mani_attack_req.wait_time = 0;
				m_attack_uniq ++;
				m_mani_attack_req.attack_uniq = m_attack_uniq;
				
				// Stored plus one because ExecManiAttack treats 0 as "no flee"; index 2 is sent as
				// 3.
				m_mani_attack_req.hanyou[3] = flee_target_index+1; // 逃げのパターン

				m_sync_attack_state = ACT_SYNC_ATTACK_STATE.READY;
			}

			if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.READY ){
				ExecEventAttack(m_mani_attack_req);
			}
		}
		else if( m_phase == ACT_APS_PHASE.PHASE_FLEE )
		{
			// A forced idle aborts the flee straight back to normal and restores the layer.
			if( m_mani_move.type == MANI_MOVE_TYPE.FORCE_IDLE )
			{
				m_phase = ACT_APS_PHASE.PHASE_NORMAL;
				m_model.m_chara_controller.gameObject.layer = LayerMask.NameToLayer( "Action Character" );
				return;
			}
			ExecAiMoveFlee(ref m_mani_move);
			ExecEventMove( m_mani_move );

			if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.NO_DATA )
			{
				// 二足歩行に戻すコマンド。移動先と現在地の差で計算
				ActEnemyBossData data = GetActEnemyBossData((ACT_ENB_JOB)m_job);
				Vector3 my_pos = m_model.m_vec_pos;
				Vector3 tgt_pos = FLEE_POS[ flee_target_index ];
				// Arrival radius is four times the job's base speed, the same speed the run uses,
				// so the boss can't step past the point in one frame without triggering.
				if( (my_pos - tgt_pos).magnitude < data.speed * 4.0f )
				{
					m_mani_attack_req.type = 0;
					m_mani_attack_req.rot_y = m_rot_y;
					m_mani_attack_req.wait_time = 0;
					m_attack_uniq ++;
					m_mani_attack_req.attack_uniq = m_attack_uniq;
					
					// On receipt, ExecManiAttack forces MOVE08 rather than changing the phase; the
					// phase returns to NORMAL later, at MOVE09.
					m_mani_attack_req.hanyou[4] = 1; // 逃げた

					m_sync_attack_state = ACT_SYNC_ATTACK_STATE.READY;
				}
			}

			if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.READY ){
				ExecEventAttack(m_mani_attack_req);
			}
		}
	}

	/**
	 * 逃げるときの移動。走る方向を向いていない時は二足歩行
	 */
	public void ExecAiMoveFlee( ref ActManipulateMove p_mani_move )
	{
		ActEnemyBossData data = GetActEnemyBossData((ACT_ENB_JOB)m_job);
		Vector3 my_pos = m_model.m_vec_pos;
		Vector3 tgt_pos = FLEE_POS[ flee_target_index ];

		p_mani_move.Init();
		p_mani_move.type = MANI_MOVE_TYPE.RUN;
		p_mani_move.hosei_pos = m_model.m_pos;
		float dx = tgt_pos.x - m_model.m_pos.x;
		float dz = tgt_pos.z - m_model.m_pos.z;
		p_mani_move.rot_y = ActDef.RADtoDEG(ActDef.ActATan2( dx , dz ));

		// Outside MOVE05 only facing and hosei_pos are set, so the boss turns toward the target
		// before it starts running.
		if( m_motion_state == (int)ACT_MOTION_ENB_STATE.MOVE05 ) // 走れるようになるまで待つ
		{
			p_mani_move.speed = data.speed * 4.0f; // 4足で走ってるようにみえるので４足用速度
			float offset_rate = 0.0f;
			p_mani_move.tgt_pos = CalcTgtPosRange( my_pos , tgt_pos , offset_rate );
		}
	}

	public override void Exec( int calc_pl_idx )
	{
		base.Exec( calc_pl_idx );
	}

	public override int SetDamageYarareBossMotion( ActEventBase ev_base, ActEvent_DAMAGE_BOSS data )
	{
		if( charegeFlag )
		{
			wave_charge_damage += data.damage;
			// Strictly greater: with hp 1000 the limit is 100, so hits of 60 and 50 give 110 and
			// trigger, while exactly 100 does not.
			if( wave_charge_damage > m_param.hp * WAVE_CHARGE_DAMAGE_MAX_RATE ) {
				charegeFlag = false;
				m_phase = ACT_APS_PHASE.PHASE_FLEE_READY;
				SetForceActMotionState( ACT_MOTION_ENB_STATE.MOVE04 );	// 怒って逃げるに進行

				// Returns 1 only on the hit that starts the flee; every other hit returns 0.
				return 1;
			}
		}

		return 0;
	}

	public override void ExecManiAttack( ActManipulateAttack mani_attack )
	{
		// 逃げる処理はAI直前でやらないと位置取りが狂う
		if( mani_attack.type != -1 )
		{
			// A positive hanyou[3] is the flee-start request from FLEE_READY; a positive hanyou[4]
			// is the arrival request.
			if( mani_attack.hanyou[3] > 0 )
			{
				flee_target_index = mani_attack.hanyou[3]-1;
				if( m_phase != ACT_APS_PHASE.PHASE_FLEE_READY )
				{
					// Flags a flee request that arrives outside FLEE_READY, then still enters
					// FLEE.
					ActDef.DEBUG_BREAK();
				}
				m_phase = ACT_APS_PHASE.PHASE_FLEE;
				SetForceActMotionState( ACT_MOTION_ENB_STATE.MOVE05 );		// 怒り4足歩行状態に進行
				m_model.m_chara_controller.gameObject.layer = LayerMask.NameToLayer( "Action Character No Colli" );
			}
			else if( mani_attack.hanyou[4] > 0 )
			{
				SetForceActMotionState( ACT_MOTION_ENB_STATE.MOVE08 );	// 怒りから徐々に二足歩行に戻る
			}
		}

		// The base handler runs after the flee handling, whichever branch was taken.
		base.ExecManiAttack( mani_attack );
	}

}
