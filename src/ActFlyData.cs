/*
 * Holds the changing state of one flying object as public fields with no behaviour of its own. It
 * covers owner and target as type plus index, timers, position, velocity, acceleration and
 * rotation, attack and homing counters, and sound timing, all read and updated by other code.
 */
using UnityEngine;

public class ActFlyData {
	// デバッグ描画用(当たり判定作成支援)
	public GameObject[] m_debug_sphere = null;
	public GameObject[] m_debug_capsule = null;
	public GameObject m_col_obj = null;

	public ACT_FLY_FLAG flag;
	public int fly_id;					// ID
	public CModel mdl;
	public ACT_EFFECT eff_id;
	public int eff_idx;
	public int eff_uniq;

	public ACT_CHARA_TYPE owner_type;
	public int owner_idx;						// 親のインデックス
	public ACT_CHARA_TYPE tgt_chara_type;			// ターゲットのキャラタイプ
	public int tgt_chara_idx;					// ターゲットのキャラインデックス

	public float life;					// LIFEフレーム数
	public float wait_time;				// 移動開始待ち時間
	public float wait_draw_off_time;

	// 座標系
	public Vector3 pos;
	public Vector3 speed;
	public Vector3 accel;

	public Quaternion qua;
	public float rot_y;
	public float rot_x;

	public float scale;

	// 攻撃関連
	public int attack_id;
	public int attack_uniq;
	public float frame;

	public int hit_count = 0;
	public int mot_state = 0;

	// ホーミング
	public float homing_time;
	public float homing_wait;

	public float homing_time_y;
	public float homing_wait_y;

	// SE関連
	public int se_end_frame;

	public int item_stock_idx;
	public ACT_PL_SKILL skill_id;
	public float add_rot_y;
	public Vector3 skill_tgt_pos;

	public float now_ho_kaku;
}
