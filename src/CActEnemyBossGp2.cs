/*
 * Runs one boss enemy on top of CActEnemyBoss. Each AI tick runs the anger sequence first, then,
 * while m_gp2_state is NORMAL, it thinks, moves and may queue and execute an attack. Using the
 * RSS01 attack sets m_bsk, and from then on both CalcActMotionChangeBefore and SetNextMotionState
 * swap idle and move motions for alternate ones. Damage taken during RSS01 to RSS03 is summed in
 * m_stop_damage and forces a YARARE02 stagger once it passes 0.8% of max HP. Talk windows open on
 * the RSS01 attack, in the BSKL01 motion and on each stagger.
 */
using UnityEngine;

// Bossキャラクター
//--------------------------------------------------------------
// @CActEnemyBossGp2
//--------------------------------------------------------------
public class CActEnemyBossGp2 : CActEnemyBoss
{
//--------------------------------------------------------------
// @パラメータ
//--------------------------------------------------------------
	/// ウェーブチャージで怯むHP%の閾値
	const float WAVE_CHARGE_DAMAGE_MAX_RATE = 0.008f;

//--------------------------------------------------------------
// @メンバ
//--------------------------------------------------------------
	// ボス固有状態
	public GP2_STATE m_gp2_state;

	// 移動ポジション
	public int m_move_pos;

	// ボス奥義
	public bool m_bsk;

	// 怯んだときのダメージ量
	public int m_stop_damage;

//--------------------------------------------------------------
// @コンストラクタ
//--------------------------------------------------------------
	public CActEnemyBossGp2( ACT_ENB_AI _ai, int idx ) : base( _ai, idx )
	{
		// m_index is assigned here and not in Init below; it is the index later passed to
		// SetEnTalkParam.
		m_gp2_state = GP2_STATE.NORMAL;
		m_hp_state = ACT_AI_HP.OK;
		m_shoukan_timer = 0.0f;
		m_index = idx;
		m_move_pos = 0;
		m_bsk = false;
		m_stop_damage = 0;
	}
	public static float STAGE_Y_MAX = 3.0f;

	//--------------------------------------------------------------
	// @初期化
	//--------------------------------------------------------------
	public override void Init( int id, float _x, float _y, float _z, float _rot_y, int wait_time, int enb_talk_idx )
	{
		// The base Init runs first, and then the boss fields are reset, so these values override
		// whatever the base left. Unlike the constructor, Init also clears m_shoukan_idx and
		// m_no_gravity, and it clears m_bsk, which turns the alternate motion swap off again.
		base.Init (id, _x, _y, _z, _rot_y, wait_time, enb_talk_idx);
		m_gp2_state = GP2_STATE.NORMAL;
		m_hp_state = ACT_AI_HP.OK;
		m_shoukan_timer = 0.0f;
		m_shoukan_idx = 0;
		m_move_pos = 0;
		m_no_gravity = false;
		m_bsk = false;
		m_stop_damage = 0;
	}

//--------------------------------------------------------------
// @GUI表示
//--------------------------------------------------------------
	public override void DrawGUI()
	{
		int info_x = 20;
		int info_y = 400;
		int add_y = 20;
		int c = 0;
		GUI.Label(new Rect(info_x, info_y + add_y * c, 350, 50), "GP2_STATE : " + m_gp2_state.ToString()); c++;
	}

//--------------------------------------------------------------
// @人工知能実行
//--------------------------------------------------------------
	public override void ExecAi()
	{
		// 怒り状態シーケンス
		ExecAiIkariKyori();

		// 通常状態
		if( m_gp2_state == GP2_STATE.NORMAL )
		{
			// m_gp2_state変更時にAIの動きを一時停止
			if( m_motion_state == (int)ACT_MOTION_ENB_STATE.RSS01 ||
				m_motion_state == (int)ACT_MOTION_ENB_STATE.RSS02 ||
				m_motion_state == (int)ACT_MOTION_ENB_STATE.RSS03 ||
				m_motion_state == (int)ACT_MOTION_ENB_STATE.BSKL01 ||
				m_motion_state == (int)ACT_MOTION_ENB_STATE.BSKL02 ||
				m_motion_state == (int)ACT_MOTION_ENB_STATE.BSKL03 ||
				m_motion_state == (int)ACT_MOTION_ENB_STATE.BSKR01 ||
				m_motion_state == (int)ACT_MOTION_ENB_STATE.BSKR02 ||
				m_motion_state == (int)ACT_MOTION_ENB_STATE.BSKR03 ||
				m_motion_state == (int)ACT_MOTION_ENB_STATE.BSKAIR ||
				m_motion_state == (int)ACT_MOTION_ENB_STATE.BSKAIR02 )
			{
				// m_ai_stop is recomputed on every NORMAL tick: it is true for the eleven RSS,
				// BSKL, BSKR and BSKAIR motions and false otherwise. Outside NORMAL it is not
				// touched and keeps its last value.
				m_ai_stop = true;
			}
			else
			{
				m_ai_stop = false;
			}

			// AI思考
			ExecComAiThink();

			// 操作移動
			ExecComAiMove( ref m_mani_move );

			// 攻撃指令
			if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.NO_DATA )
			{
				// A new attack is picked only when three things hold: no synced attack is pending,
				// the current motion's priority is LEVEL_3 or lower, and no request is already
				// held (type -1). Otherwise the held request is left as it is.
				ActMotionEnemyBossState state = CActCharaBase.GetActMotionEnemyBossState((ACT_MOTION_ENB_STATE)m_motion_state);
				if (state.prio <= ACT_PRIO_EN.LEVEL_3)
				{
					if (m_mani_attack_req.type == -1)
					{
						ExecComAiAttackMove(ref m_mani_attack_req);
					}
				}
			}

			// EventMove
			ExecEventMove( m_mani_move );
			// Movement is applied on every NORMAL tick, but the held attack request runs only once
			// the sync state has reached READY.
			if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.READY )
			{
				ExecEventAttack( m_mani_attack_req );
			}
		}
	}

	// ストーリー用のAIを一時停止する.
	public override void ExecAiForceIdle()
	{
		// 通常状態
		if( m_gp2_state == GP2_STATE.NORMAL )
		{
			// Outside NORMAL the forced idle is skipped entirely.
			base.ExecAiForceIdle();
		}
	}

//--------------------------------------------------------------
// @実行
//--------------------------------------------------------------
	public override void Exec( int calc_pl_idx )
	{
		base.Exec( calc_pl_idx );
	}

//--------------------------------------------------------------
// @操作しているプレイヤーの通常移動
//--------------------------------------------------------------
	public override ACT_MOVE ExecManiMove( ActManipulateMove mani_move, FORCE_LOCK force_lock )
	{
		var ret = base.ExecManiMove( mani_move, force_lock );

		return ret;
	}

//--------------------------------------------------------------
// @操作される攻撃
//--------------------------------------------------------------
	public override void ExecManiAttack( ActManipulateAttack mani_attack )
	{

		// The type is read before the base call, so the check below uses the value as it was
		// passed in. RSS01 raises m_ai by one, turns m_bsk on until the next Init and opens the
		// boss talk window.
		var attack = mani_attack.type;

		base.ExecManiAttack( mani_attack );

		if( attack == (int)ACT_MOTION_ENB_STATE.RSS01 )
		{
			m_ai++;
			m_bsk = true;
			ActMainCore.m_ui.SetEnTalkParam( "ACT_PLAY_MIS_ALL_R10_ENEMY_GP2_02", ACT_CHARA_TYPE.ENEMY_BOSS, m_index );
			ActMainCore.m_ui.OpenEnTalkWindow();
		}
	}

//--------------------------------------------------------------
// @モーション計算前
//--------------------------------------------------------------
    public override ACT_MOTION_ENB_STATE CalcActMotionChangeBefore(ACT_MOTION_ENB_STATE mot_state)
    {
		// ボス奥義を使ったら
		if( m_bsk )
		{
			// With m_bsk set, IDLE01 becomes IDLE02, MOVE01 to MOVE04 become MOVE05 to MOVE08, and
			// MOVE09 to MOVE11 become MOVE12 to MOVE14. Every other state passes through
			// unchanged. This table must match the one in SetNextMotionState, or the two paths
			// would pick different motions.
			switch( mot_state )
			{
			case ACT_MOTION_ENB_STATE.IDLE01:mot_state = ACT_MOTION_ENB_STATE.IDLE02;break;
			case ACT_MOTION_ENB_STATE.MOVE01:mot_state = ACT_MOTION_ENB_STATE.MOVE05;break;
			case ACT_MOTION_ENB_STATE.MOVE02:mot_state = ACT_MOTION_ENB_STATE.MOVE06;break;
			case ACT_MOTION_ENB_STATE.MOVE03:mot_state = ACT_MOTION_ENB_STATE.MOVE07;break;
			case ACT_MOTION_ENB_STATE.MOVE04:mot_state = ACT_MOTION_ENB_STATE.MOVE08;break;
			case ACT_MOTION_ENB_STATE.MOVE09:mot_state = ACT_MOTION_ENB_STATE.MOVE12;break;
			case ACT_MOTION_ENB_STATE.MOVE10:mot_state = ACT_MOTION_ENB_STATE.MOVE13;break;
			case ACT_MOTION_ENB_STATE.MOVE11:mot_state = ACT_MOTION_ENB_STATE.MOVE14;break;
			}
		}
        return base.CalcActMotionChangeBefore(mot_state);
    }

//--------------------------------------------------------------
// @モーション計算後
//--------------------------------------------------------------
	public override void CalcActMotionChangeAfter()
	{
        // 親
        base.CalcActMotionChangeAfter();

		// The talk window opens whenever this runs with BSKL01 as the current motion after the
		// base update.
		if( m_motion_state == (int)ACT_MOTION_ENB_STATE.BSKL01 )
		{
			ActMainCore.m_ui.SetEnTalkParam( "ACT_PLAY_MIS_ALL_R10_ENEMY_GP2_03", ACT_CHARA_TYPE.ENEMY_BOSS, m_index );
			ActMainCore.m_ui.OpenEnTalkWindow();
		}
	}

	/// <summary>
	/// Applies the same m_bsk remap to motions that are set directly. For example, a requested
	/// MOVE02 is stored as MOVE06 once RSS01 has been used.
	/// </summary>
	public override void SetNextMotionState(ACT_MOTION_ENB_STATE mot_state)
	{
		// ボス奥義を使ったら
		if( m_bsk )
		{
			switch( mot_state )
			{
			case ACT_MOTION_ENB_STATE.IDLE01:mot_state = ACT_MOTION_ENB_STATE.IDLE02;break;
			case ACT_MOTION_ENB_STATE.MOVE01:mot_state = ACT_MOTION_ENB_STATE.MOVE05;break;
			case ACT_MOTION_ENB_STATE.MOVE02:mot_state = ACT_MOTION_ENB_STATE.MOVE06;break;
			case ACT_MOTION_ENB_STATE.MOVE03:mot_state = ACT_MOTION_ENB_STATE.MOVE07;break;
			case ACT_MOTION_ENB_STATE.MOVE04:mot_state = ACT_MOTION_ENB_STATE.MOVE08;break;
			case ACT_MOTION_ENB_STATE.MOVE09:mot_state = ACT_MOTION_ENB_STATE.MOVE12;break;
			case ACT_MOTION_ENB_STATE.MOVE10:mot_state = ACT_MOTION_ENB_STATE.MOVE13;break;
			case ACT_MOTION_ENB_STATE.MOVE11:mot_state = ACT_MOTION_ENB_STATE.MOVE14;break;
			}
		}

		base.SetNextMotionState(mot_state);
	}

	// 攻撃後の止まりモーション中か
	public bool IsAttackStopMotion()
	{
		// Only RSS01 to RSS03 count here, which is a narrower set than the motions that stop the
		// AI in ExecAi.
		if( m_motion_state == (int)ACT_MOTION_ENB_STATE.RSS01 ||
			m_motion_state == (int)ACT_MOTION_ENB_STATE.RSS02 ||
			m_motion_state == (int)ACT_MOTION_ENB_STATE.RSS03 )
		{
			return true;
		}
		return false;
	}

	//--------------------------------------------------------------
	// @攻撃を食らった後のモーション計算
	//--------------------------------------------------------------
	public override int SetDamageYarareBossMotion( ActEventBase ev_base, ActEvent_DAMAGE_BOSS data )
	{
		// 攻撃後の止まりモーション中のときはダメージをためる
		if( IsAttackStopMotion() )
		{
			// Damage adds up across hits during the wait-after-attack motions and is reset
			// after each stagger. With 100000 HP the threshold is 800, so hits of 300, 300 and 300
			// stagger on the third hit (900 > 800).
			m_stop_damage += data.damage;
			// The total carries over between separate stop motions, because it is cleared only on
			// a stagger or in Init. Hits outside RSS01 to RSS03 neither add to it nor clear it.
			if( m_stop_damage > m_param.hp * WAVE_CHARGE_DAMAGE_MAX_RATE )
			{
				SetForceActMotionState( ACT_MOTION_ENB_STATE.YARARE02 );
				m_stop_damage = 0;

				ActMainCore.m_ui.SetEnTalkParam( "ACT_PLAY_MIS_ALL_R10_ENEMY_GP2_04", ACT_CHARA_TYPE.ENEMY_BOSS, m_index );
				ActMainCore.m_ui.OpenEnTalkWindow();

				// Returns 1 only after forcing the stagger and 0 in every other case; the base
				// implementation is not called here.
				return 1;
			}
		}

		return 0;
	}
}
