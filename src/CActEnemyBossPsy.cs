/*
 * Runs a boss enemy on top of CActEnemyBoss. Each AI tick runs the anger sequence and, while
 * m_psy_state is NORMAL, it thinks, moves and may queue and execute an attack. The GIGA04, GIGA05
 * and BSK03 attacks each raise m_ai by one. BSK03 also sets m_ms, which swaps idle and move
 * motions for alternate ones in CalcActMotionChangeBefore and SetNextMotionState. Damage taken
 * during RSS01 to RSS03, BSKL01 or BSKL02 is summed and forces a YARARE02 stagger once it passes
 * 0.8% of max HP.
 */
using UnityEngine;

// Bossキャラクター
//--------------------------------------------------------------
// @CActEnemyBossPsy
//--------------------------------------------------------------
public class CActEnemyBossPsy : CActEnemyBoss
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
	public PSY_STATE m_psy_state;

	// 移動ポジション
	public int m_move_pos;

	// ボス奥義
	public bool m_ms;

	// 怯んだときのダメージ量
	public int m_stop_damage;

//--------------------------------------------------------------
// @コンストラクタ
//--------------------------------------------------------------
	public CActEnemyBossPsy( ACT_ENB_AI _ai, int idx ) : base( _ai, idx )
	{
		// m_index is set only here; Init leaves it unchanged.
		m_psy_state = PSY_STATE.NORMAL;
		m_hp_state = ACT_AI_HP.OK;
		m_shoukan_timer = 0.0f;
		m_index = idx;
		m_move_pos = 0;
		m_ms = false;
		m_stop_damage = 0;
	}
	public static float STAGE_Y_MAX = 3.0f;

	//--------------------------------------------------------------
	// @初期化
	//--------------------------------------------------------------
	public override void Init( int id, float _x, float _y, float _z, float _rot_y, int wait_time, int enb_talk_idx )
	{
		// After the base Init, the boss fields return to their start values. This includes m_ms,
		// which turns the motion swap off, and m_stop_damage, so no stored damage carries into the
		// next fight.
		base.Init (id, _x, _y, _z, _rot_y, wait_time, enb_talk_idx);
		m_psy_state = PSY_STATE.NORMAL;
		m_hp_state = ACT_AI_HP.OK;
		m_shoukan_timer = 0.0f;
		m_shoukan_idx = 0;
		m_move_pos = 0;
		m_no_gravity = false;
		m_ms = false;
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
		GUI.Label(new Rect(info_x, info_y + add_y * c, 350, 50), "PSY_STATE : " + m_psy_state.ToString()); c++;
	}

//--------------------------------------------------------------
// @人工知能実行
//--------------------------------------------------------------
	public override void ExecAi()
	{
		// 怒り状態シーケンス
		ExecAiIkariKyori();

		// 通常状態
		if( m_psy_state == PSY_STATE.NORMAL )
		{
			// AI思考
			ExecComAiThink();

			// 操作移動
			ExecComAiMove( ref m_mani_move );

			// 攻撃指令
			if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.NO_DATA )
			{
				// A new attack is picked only if no synced attack is pending, the current motion's
				// priority is LEVEL_3 or lower, and no request is held (type -1). ExecAi here
				// never touches m_ai_stop.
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
			// Movement runs on every NORMAL tick; the held attack runs only once the sync state is
			// READY.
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
		if( m_psy_state == PSY_STATE.NORMAL )
		{
			// Outside NORMAL the forced idle is skipped.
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
// @モーション計算後
//--------------------------------------------------------------
	public override void CalcActMotionChangeAfter()
	{
        // 親
        base.CalcActMotionChangeAfter();
	}

//--------------------------------------------------------------
// @モーション計算前
//--------------------------------------------------------------
    public override ACT_MOTION_ENB_STATE CalcActMotionChangeBefore(ACT_MOTION_ENB_STATE mot_state)
    {
		// ボス奥義を使ったら
		if( m_ms )
		{
			// With m_ms set, IDLE01 becomes IDLE02, MOVE01 to MOVE04 become MOVE05 to MOVE08, and
			// MOVE09 to MOVE11 become MOVE12 to MOVE14. Other states pass through unchanged. This
			// table must stay identical to the one in SetNextMotionState so that both paths agree.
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
// @操作される攻撃
//--------------------------------------------------------------
	public override void ExecManiAttack( ActManipulateAttack mani_attack )
	{

		// The type is read before the base call, so the checks use the value as it was passed in.
		// GIGA04 and GIGA05 only advance m_ai. BSK03 also turns m_ms on until the next Init and
		// opens the boss talk window.
		var attack = mani_attack.type;

		base.ExecManiAttack( mani_attack );

		if( attack == (int)ACT_MOTION_ENB_STATE.GIGA04 ) // 地響き
		{
			m_ai++;
		}
		if( attack == (int)ACT_MOTION_ENB_STATE.GIGA05 ) // ジャッジメント
		{
			m_ai++;
		}
		if( attack == (int)ACT_MOTION_ENB_STATE.BSK03 ) // ギガね
		{
			m_ai++;
			m_ms = true;
			string type_str = "ACT_PLAY_MIS_ALL_R11_ENEMY_PSY_02";
			// In tutorial mode the talk key gets the suffix _TUT, so
			// ACT_PLAY_MIS_ALL_R11_ENEMY_PSY_02 becomes ACT_PLAY_MIS_ALL_R11_ENEMY_PSY_02_TUT.
			if( ActDef.IsTutorialMode() )
			{
				type_str += "_TUT";
			}
			ActMainCore.m_ui.SetEnTalkParam( type_str, ACT_CHARA_TYPE.ENEMY_BOSS, m_index );
			ActMainCore.m_ui.OpenEnTalkWindow();
		}
	}

	/// <summary>
	/// Applies the same m_ms remap to motions that are set directly. For example, IDLE01 requested
	/// after BSK03 is stored as IDLE02.
	/// </summary>
	public override void SetNextMotionState(ACT_MOTION_ENB_STATE mot_state)
	{
		// ボス奥義を使ったら
		if( m_ms )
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
		// Five motions count as the wait-after-attack window: RSS01 to RSS03, plus BSKL01 and
		// BSKL02.
		if( m_motion_state == (int)ACT_MOTION_ENB_STATE.RSS01 ||
			m_motion_state == (int)ACT_MOTION_ENB_STATE.RSS02 ||
			m_motion_state == (int)ACT_MOTION_ENB_STATE.RSS03 ||
			m_motion_state == (int)ACT_MOTION_ENB_STATE.BSKL01 ||
			m_motion_state == (int)ACT_MOTION_ENB_STATE.BSKL02 )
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
			// Damage adds up across hits in those motions and is reset when the boss staggers. With
			// 100000 HP the threshold is 800, so two hits of 500 stagger (1000 > 800).
			m_stop_damage += data.damage;
			// m_param.hp is scaled as a float. The total survives across separate windows and is
			// cleared only on a stagger or in Init; hits outside the window neither add to it nor
			// clear it. No talk window opens on this stagger.
			if( m_stop_damage > m_param.hp * WAVE_CHARGE_DAMAGE_MAX_RATE )
			{
				SetForceActMotionState( ACT_MOTION_ENB_STATE.YARARE02 );
				m_stop_damage = 0;
				// Returns 1 only after forcing YARARE02, and 0 otherwise; the base is not called.
				return 1;
			}
		}

		return 0;
	}
}
