/*
 * Runs a boss enemy on CActEnemyBoss behavior. Each AI tick runs the anger sequence, then, while
 * m_wze_state is NORMAL, it thinks, moves, may pick an attack and executes that attack once the
 * sync state is READY. The one addition is a boss talk window that opens after the base has
 * handled an RPAEG attack.
 */
using UnityEngine;

// Bossキャラクター
//--------------------------------------------------------------
// @CActEnemyBossWze
//--------------------------------------------------------------
public class CActEnemyBossWze : CActEnemyBoss
{
//--------------------------------------------------------------
// @メンバ
//--------------------------------------------------------------
	// ボス固有状態
	public WZE_STATE m_wze_state;

	// 移動ポジション
	public int m_move_pos;

//--------------------------------------------------------------
// @コンストラクタ
//--------------------------------------------------------------
	public CActEnemyBossWze( ACT_ENB_AI _ai, int idx ) : base( _ai, idx )
	{
		// m_index is set only here; Init does not change it.
		m_wze_state = WZE_STATE.NORMAL;
		m_hp_state = ACT_AI_HP.OK;
		m_shoukan_timer = 0.0f;
		m_index = idx;
		m_move_pos = 0;
	}
	public static float STAGE_Y_MAX = 3.0f;

	//--------------------------------------------------------------
	// @初期化
	//--------------------------------------------------------------
	public override void Init( int id, float _x, float _y, float _z, float _rot_y, int wait_time, int enb_talk_idx )
	{
		// After the base Init, the state returns to NORMAL, and m_shoukan_timer, m_shoukan_idx,
		// m_move_pos and m_no_gravity are reset.
		base.Init (id, _x, _y, _z, _rot_y, wait_time, enb_talk_idx);
		m_wze_state = WZE_STATE.NORMAL;
		m_hp_state = ACT_AI_HP.OK;
		m_shoukan_timer = 0.0f;
		m_shoukan_idx = 0;
		m_move_pos = 0;
		m_no_gravity = false;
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
		GUI.Label(new Rect(info_x, info_y + add_y * c, 350, 50), "WZE_STATE : " + m_wze_state.ToString()); c++;
	}

//--------------------------------------------------------------
// @人工知能実行
//--------------------------------------------------------------
	public override void ExecAi()
	{
		// 怒り状態シーケンス
		ExecAiIkariKyori();

		// 通常状態
		if( m_wze_state == WZE_STATE.NORMAL )
		{
			// AI思考
			ExecComAiThink();

			// 操作移動
			ExecComAiMove( ref m_mani_move );

			// 攻撃指令
			if( m_sync_attack_state == ACT_SYNC_ATTACK_STATE.NO_DATA )
			{
				// A new attack is chosen only when no synced attack is pending, the current
				// motion's priority is at most LEVEL_3, and no request is held (type -1).
				// m_ai_stop is not touched.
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
			// Movement applies on every NORMAL tick; the held attack runs once the sync state is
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
		if( m_wze_state == WZE_STATE.NORMAL )
		{
			// Outside NORMAL, the forced idle is skipped.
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
        // The motion state is forwarded without any remap.
        return base.CalcActMotionChangeBefore(mot_state);
    }

//--------------------------------------------------------------
// @操作される攻撃
//--------------------------------------------------------------
	public override void ExecManiAttack( ActManipulateAttack mani_attack )
	{

		// The type is read before the base call, so the check below sees the value as it was
		// passed in. Only RPAEG gets extra handling, and that is a talk window opened after the
		// base call; m_ai is not changed.
		var attack = mani_attack.type;

		base.ExecManiAttack( mani_attack );

		if (attack == (int)ACT_MOTION_ENB_STATE.RPAEG)
		{
			string type_str = "ACT_PLAY_MIS_EV03_02_ENEMY_WNZ";
			// The talk key is fixed, and the boss's m_index tells the UI which enemy is speaking.
			ActMainCore.m_ui.SetEnTalkParam( type_str, ACT_CHARA_TYPE.ENEMY_BOSS, m_index );
			ActMainCore.m_ui.OpenEnTalkWindow();
		}
	}
}
