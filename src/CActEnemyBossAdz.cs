/*
 * Runs a boss whose AI has a single state, NORMAL, in which the shared think, move and attack
 * routines run each frame. The other overrides forward to the base class, and DrawGUI prints the
 * state.
 */
using UnityEngine;

public class CActEnemyBossAdz : CActEnemyBoss {
	/// <summary>
	/// Only NORMAL has a case in ExecAi and ExecAiForceIdle; any other value makes both do nothing.
	/// </summary>
	public ADZ_STATE m_adz_state;
	public int m_move_pos;

	public CActEnemyBossAdz( ACT_ENB_AI _ai, int idx) : base (_ai, idx)
	{
		m_adz_state = ADZ_STATE.NORMAL;
		m_hp_state = ACT_AI_HP.OK;
		m_shoukan_timer = 0.0f;
		m_index = idx;

		m_move_pos = 0;
	}

	public static float STAGE_Y_MAX = 3.0f;

	public override void Init( int id , float _x , float _y , float _z , float _rot_y , int wait_time, int enb_talk_idx )
	{
		base.Init( id , _x , _y , _z , _rot_y , wait_time, enb_talk_idx );
		m_adz_state = ADZ_STATE.NORMAL;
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

		// Draws one debug label at screen position (20, 400).
		GUI.Label( new Rect(x, y + dy*c, 350, 50 ), "ADZ_STATE : " + m_adz_state.ToString() );
		c ++ ;
	}


	public override void ExecAi()
	{
		ExecAiIkariKyori();

		switch( m_adz_state )
		{
			case ADZ_STATE.NORMAL:
			{
				ExecComAiThink();
				ExecComAiMove(ref m_mani_move);
				if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.NO_DATA ){
					ActMotionEnemyBossState st = GetActMotionEnemyBossState((ACT_MOTION_ENB_STATE)m_motion_state);
					// A new attack is chosen only when the current motion's priority is LEVEL_3 or
					// lower and no request is waiting (type -1).
					if( st.prio <= ACT_PRIO_EN.LEVEL_3 ){
						if( m_mani_attack_req.type == -1 ){
							ExecComAiAttackMove(ref m_mani_attack_req);
						}
					}
				}

				// The move event is sent every frame; the attack is sent only once the sync state
				// reports READY.
				ExecEventMove( m_mani_move );
				if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.READY ){
					ExecEventAttack(m_mani_attack_req);
				}
			}
			break;
		}
	}

	public override void ExecAiForceIdle()
	{
		switch( m_adz_state )
		{
			case ADZ_STATE.NORMAL:
			{
				base.ExecAiForceIdle();
			}
			break;
		}
	}


	public override void Exec( int calc_pl_idx )
	{
		base.Exec( calc_pl_idx );
	}

	public override ACT_MOVE ExecManiMove( ActManipulateMove mani_move, FORCE_LOCK force_lock )
	{
		ACT_MOVE ret = base.ExecManiMove( mani_move, force_lock );
		return ret;
	}

	public override void CalcActMotionChangeAfter()
	{
		base.CalcActMotionChangeAfter();
	}

	public override ACT_MOTION_ENB_STATE CalcActMotionChangeBefore( ACT_MOTION_ENB_STATE mot_state )
	{
		return	base.CalcActMotionChangeBefore( mot_state );
	}

	public override void ExecManiAttack( ActManipulateAttack mani_attack )
	{
		base.ExecManiAttack( mani_attack );
	}
};
