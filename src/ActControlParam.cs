/*
 * Holds tuning values for stick, targeting, camera tap, stagger and navigation timing as
 * inspector-editable fields; its Start and Update are empty, so the component only carries data.
 */
using UnityEngine;

public class ActControlParam : MonoBehaviour
{
	public	float	STICK_GAP_RADIUS = 100.0f;
	public	float	TGT_BUTTON_RADIUS = 80.0f;
	public	float	TGT_BASE_RADIUS;
	public	float	TGT_MIN_RADIUS;
	public	float	TGT_ADD_RADIUS_RATE;
	public	float	TGT_Z_EVAL;
	public	float	TGT_LONG_PUSH_TIME = 0.5f;
	public	float	STICK_RADIUS;
	public	float	BUTTON_RADIUS;
	public	float	ADD_ACCEL_MOVE;

	public	float	CAMERA_FRONT_DOUBLE_TAP_TIME = 0.5f;
	public float	ACCEL_BRAKE_RATE = 0.9f;

	public int SUPER_ARMOR_STAGGER = 30;			// スーパーアーマー時の弱怯み時間

	public float VERNIER_MIN_TIME = 0.45f; // ステルスエリア突入してからヴァニッシュを押せるようになるまでのタメ時間
	public int NAV_CALC_TIME = 10; // ナビゲーション演算更新時間

	public void Start ()
	{
	}

	public void Update ()
	{
	}

}
