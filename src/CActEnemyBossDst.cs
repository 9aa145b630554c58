/*
 * Runs a boss with the shared normal AI and a one-way mode switch, m_ms. Once the boss receives
 * attack type 93, m_ms is set and m_ai advances. From then on, CalcActMotionChangeBefore and
 * SetNextMotionState both remap idle and move motions to an alternate set before passing them to
 * the base class. Only the constructor and Init clear the flag.
 */
using UnityEngine;

public class CActEnemyBossDst : CActEnemyBoss {
	public DST_STATE m_dst_state;
	public int m_move_pos;
	/// <summary>
	/// After it is set, every motion request goes through the remapping tables below.
	/// </summary>
	public bool m_ms;

	public CActEnemyBossDst( ACT_ENB_AI _ai, int idx) : base (_ai, idx)
	{
		m_dst_state = DST_STATE.NORMAL;
		m_hp_state = ACT_AI_HP.OK;
		m_shoukan_timer = 0.0f;
		m_index = idx;

		m_move_pos = 0;

		m_ms = false;
	}

	public static float STAGE_Y_MAX = 3.0f;

	public override void Init( int id , float _x , float _y , float _z , float _rot_y , int wait_time, int enb_talk_idx )
	{
		base.Init( id , _x , _y , _z , _rot_y , wait_time, enb_talk_idx );
		m_dst_state = DST_STATE.NORMAL;
		m_hp_state = ACT_AI_HP.OK;
		m_shoukan_timer = 0.0f;
		m_shoukan_idx = 0;

		m_move_pos = 0;

		m_no_gravity = false;
		m_ms = false;
	}

	public override void	DrawGUI()
	{
		int		x = 20;
		int		y = 400;
		int		dy = 20;
		int		c = 0;

		// Draws one debug label at screen position (20, 400).
		GUI.Label( new Rect(x, y + dy*c, 350, 50 ), "DST_STATE : " + m_dst_state.ToString() );
		c ++ ;
	}


	public override void ExecAi()
	{
		ExecAiIkariKyori();

		// Only NORMAL has a case; any other value leaves ExecAi and ExecAiForceIdle doing nothing.
		switch( m_dst_state )
		{
			case DST_STATE.NORMAL:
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
		}
	}

	public override void ExecAiForceIdle()
	{
		switch( m_dst_state )
		{
			case DST_STATE.NORMAL:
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
		// None of the target states are themselves keys, so running a state through the table
		// twice gives the same result. States not listed pass through unchanged.
		if( m_ms )
		{
			switch( mot_state )
			{
				case ACT_MOTION_ENB_STATE.IDLE01: mot_state = ACT_MOTION_ENB_STATE.IDLE02; break;
				case ACT_MOTION_ENB_STATE.MOVE01: mot_state = ACT_MOTION_ENB_STATE.MOVE05; break;
				case ACT_MOTION_ENB_STATE.MOVE02: mot_state = ACT_MOTION_ENB_STATE.MOVE06; break;
				case ACT_MOTION_ENB_STATE.MOVE03: mot_state = ACT_MOTION_ENB_STATE.MOVE07; break;
				case ACT_MOTION_ENB_STATE.MOVE04: mot_state = ACT_MOTION_ENB_STATE.MOVE08; break;
				case ACT_MOTION_ENB_STATE.MOVE09: mot_state = ACT_MOTION_ENB_STATE.MOVE12; break;
				case ACT_MOTION_ENB_STATE.MOVE10: mot_state = ACT_MOTION_ENB_STATE.MOVE13; break;
				case ACT_MOTION_ENB_STATE.MOVE11: mot_state = ACT_MOTION_ENB_STATE.MOVE14; break;
			}
		}
		return	base.CalcActMotionChangeBefore( mot_state );
	}

	public override void ExecManiAttack( ActManipulateAttack mani_attack )
	{
		// The type is captured before the base call, so the check uses the value the attack
		// arrived with.
		int type = mani_attack.type;
		base.ExecManiAttack( mani_attack );
		if( type == 93 )
		{
			// Advances the AI selector by one, on every type 93 attack received.
			m_ai ++ ;
			m_ms = true;
		}
	}

	public override void SetNextMotionState( ACT_MOTION_ENB_STATE mot_state )
	{
		// This table must match the one in CalcActMotionChangeBefore, so that forced and chosen
		// motions remap the same way.
		if( m_ms )
		{
			switch( mot_state )
			{
				case ACT_MOTION_ENB_STATE.IDLE01: mot_state = ACT_MOTION_ENB_STATE.IDLE02; break;
				case ACT_MOTION_ENB_STATE.MOVE01: mot_state = ACT_MOTION_ENB_STATE.MOVE05; break;
				case ACT_MOTION_ENB_STATE.MOVE02: mot_state = ACT_MOTION_ENB_STATE.MOVE06; break;
				case ACT_MOTION_ENB_STATE.MOVE03: mot_state = ACT_MOTION_ENB_STATE.MOVE07; break;
				case ACT_MOTION_ENB_STATE.MOVE04: mot_state = ACT_MOTION_ENB_STATE.MOVE08; break;
				case ACT_MOTION_ENB_STATE.MOVE09: mot_state = ACT_MOTION_ENB_STATE.MOVE12; break;
				case ACT_MOTION_ENB_STATE.MOVE10: mot_state = ACT_MOTION_ENB_STATE.MOVE13; break;
				case ACT_MOTION_ENB_STATE.MOVE11: mot_state = ACT_MOTION_ENB_STATE.MOVE14; break;
			}
		}
		base.SetNextMotionState( mot_state );
	}
};
