/*
 * Gathers debug toggles and tuning offsets as public fields editable in the Unity inspector:
 * drawing switches, invincibility and resource cheats, and adjustments for effects, hits,
 * knockback and motion frames, plus sound tests and motion-state overrides. The class has no
 * per-frame logic; its only code is Start clearing DEBUG_SPHERE.
 */
using UnityEngine;

public class ActDebugParam : MonoBehaviour
{

	/// <summary>
	/// Debug制御*********************
	/// </summary>

	/// 情報描画*****
	public	bool		DEBUG_DRAW_PL_INFO = false;					/// 味方情報描画
	public	bool		DEBUG_DRAW_EN_INFO = false;					/// 敵情報描画
	public	bool		DEBUG_DRAW_ENB_INFO = false;				/// ボス情報描画
	public	int			DEBUG_DRAW_EN_INFO_IDX = 0;

	public	bool		DEBUG_DRAW_MOJI_BOS_AI = false;				/// モジボスAI情報描画

	public	bool		DEBUG_DRAW_CHARA_COLI = false;				/// キャラ当たり判定描画
	public	bool		DEBUG_DRAW_ATTACK_COLI = false;				/// 攻撃当たり判定描画
	public	bool		DEBUG_DRAW_ATTACK_INFO = false;				/// 攻撃ステータス判定描画
	public	bool		DEBUG_DRAW_GIZMO = false;					/// ギズモ描画

	/// キャラ制御*****
	public	ACT_MUTEKI_TYPE	DEBUG_PLAYER_MUTEKI = ACT_MUTEKI_TYPE.NONE;	/// 味方無敵
	public	ACT_MUTEKI_TYPE	DEBUG_ENEMY_MUTEKI = ACT_MUTEKI_TYPE.NONE;	/// 敵無敵

	/// <summary>
	/// Because these are serialized public fields, a value saved in a scene or prefab overrides
	/// these initializers.
	/// </summary>
	public	bool		SP_MUGEN = false;							/// SP無制限
	public	bool		COOL_DOWN_NASI = false;						/// クールダウンなし

	public	bool		DEBUG_EN_CONTROL = false;					/// 雑魚ユーザ制御
	public	int			DEBUG_EN_CONTROL_IDX = 0;
	public	bool		DEBUG_ENB_CONTROL = false;					/// ボスユーザ制御
	public	int			DEBUG_ENB_CONTROL_IDX = 0;

	public	bool		DEBUG_SKILL_CHECK = false;					/// スキルチェック

	/// 時間*********
	public	bool		TIME_MUGEN = false;							/// 時間無制限

	/// モーションアドオン*****
	//	スキル時エフェクト位置調整
	public	float		EFFPL_ADD_OFS_X = 0.0f;
	public	float		EFFPL_ADD_OFS_Y = 0.0f;
	public	float		EFFPL_ADD_OFS_Z = 0.0f;
	public	float		EFFPL_ADD_OFS_RX = 0.0f;
	public	float		EFFPL_ADD_OFS_RY = 0.0f;
	public	float		EFFPL_ADD_OFS_RZ = 0.0f;
	public	float		EFFPL_ADD_OFS_SX = 0.0f;
	public	float		EFFPL_ADD_OFS_SY = 0.0f;
	public	float		EFFPL_ADD_OFS_SZ = 0.0f;
	/// <summary>
	/// These start and end frames are floats, unlike the int MOT_ADD_* frame fields further down.
	/// </summary>
	public	float		EFFPL_ADD_START_FRAME = 0.0f;
	public	float		EFFPL_ADD_END_FRAME = 0.0f;

	//	エフェクト向き調整
	public float		EFF_ADD_SPEED = 0.0f;			//エフェクト速度調整
	public float		EFF_ADD_SCALE=0.0f;				//エフェクトスケール調整
	public float		EFF_ADD_GLOBAL_Z = 0.0f;		// エフェクト奥行き調整

	//	ヒット判定エフェクト位置調整
	public float		HIT_ADD_OFS_X = 0.0f;			//ヒットエフェクトの位置オフセット調整
	public float		HIT_ADD_OFS_Y = 0.0f;
	public float		HIT_ADD_OFS_Z = 0.0f;
	public float 		HIT_ADD_TATE = 0.0f;				//ヒット時のエフェクトを付加。
	public float 		HIT_ADD_YOKO = 0.0f;				//ヒット時のエフェクトを付加。
	public float 		HIT_ADD_TAKASA = 0.0f;				//ヒット時のエフェクトを付加。
	public	float		HIT_ADD_START_FRAME = 0.0f;
	public	float		HIT_ADD_END_FRAME = 0.0f;
	//	ヒット時の攻撃情報調整
	public	float		HIT_ADD_RADIUS = 0.0f;				//攻撃当たり判定半径
	public	float		HIT_ADD_WIDTH = 0.0f;				//攻撃当たり判定幅
	public	float		HIT_ADD_HEIGHT = 0.0f;				//攻撃当たり判定高さ
	/// <summary>
	/// An int, unlike the float hit adjustments above it.
	/// </summary>
	public	int			HIT_ADD_MOT_STOP = 0;

	//	カメラ振動
	public	ACT_CAMERA_SHAKE	HIT_CAMERA_SHAKE = 0;

	/// <summary>
	/// Starts at NONE, like the other enum overrides in this class.
	/// </summary>
	public	ACT_ST_PARAM		HIT_FORCE_ST_PARAM = ACT_ST_PARAM.NONE;

	//	吹っ飛ばし
	public	float	FLY_ADD_LIFE = 0;			// 体力や気迫を減らす,増やす。
	public	float	FLY_ADD_WAIT_TIME = 0;		//よろけ硬直時間が伸びる。
	public	float	FLY_ADD_EFF_SPEED = 0;		// エフェクト速度調整が入ります。
	public	float	FLY_ADD_ANG = 0;			// キャラが向いてる方向に吹っ飛ぶ時に左右90度以外からの攻撃で吹っ飛ばしてみる。
	public	float	FLY_ADD_TATE = 0;			// 前後吹っ飛ばしの距離が伸びる。
	public	float	FLY_ADD_YOKO = 0;			// 左右吹っ飛ばしの距離が伸びる。
	public	float	FLY_ADD_TAKASA = 0;			// 吹っ飛ばしの上下移動量が伸びる。
	public	float	FLY_ADD_OFS_MX = 0;			// 味方キャラ表示位置オフセット。
	public	float	FLY_ADD_OFS_MY = 0;
	public	float	FLY_ADD_OFS_MZ = 0;
	public	float	FLY_ADD_OFS_PX = 0;			// プレイヤーモーション位置オフセット。
	public	float	FLY_ADD_OFS_PY = 0;
	public	float	FLY_ADD_OFS_PZ = 0;
	public	float	FLY_ADD_RX = 0;				//キャラ向き調整X
	public	float	FLY_ADD_RY = 0;				//キャラ向き調整Y
	public	float	FLY_ADD_RZ = 0;				//キャラ向き調整Z
	public	float	FLY_ADD_GX = 0;				//ジャンプ飛ばし補正値X
	public	float	FLY_ADD_GY = 0;				//ジャンプ飛ばし補正値Y
	public	float	FLY_ADD_GZ = 0;				//ジャンプ飛ばし補正値Z
	public	float	FLY_ADD_MDL_SX = 0;				//モデル大きさ調整
	public	float	FLY_ADD_MDL_SY = 0;				//モデル大きさ調整
	public	float	FLY_ADD_MDL_SZ = 0;				//モデル大きさ調整
	public	float	FLY_ADD_EFF_SX = 0;				//足エフェクト位置補正
	public	float	FLY_ADD_EFF_SY = 0;				//足エフェクト位置補正
	public	float	FLY_ADD_EFF_SZ = 0;				//足エフェクト位置補正
	public	float	FLY_ADD_TGT_X = 0;				// ロックオンターゲットマークの位置X
	public	float	FLY_ADD_TGT_Y = 0;				// ロックオンターゲットマークの位置Y
	public	float	FLY_ADD_TGT_Z = 0;				// ロックオンターゲットマークの位置Z
	public	float	FLY_ADD_AX = 0;				// 吹き飛ばし上下の拡大率X
	public	float	FLY_ADD_AY = 0;				// 吹き飛ばし上下の拡大率Y
	public	float	FLY_ADD_AZ = 0;				// 吹き飛ばし上下の拡大率Z
	// 箒吹き飛ばし
	public	int		FLY_ADD_HO_FRAME	= 0;	//箒滑空エフェクトの出現時間
	/// <summary>
	/// FRAME and WAIT are ints here, while KAKUDO and GENSUI are floats.
	/// </summary>
	public	float	FLY_ADD_HO_KAKUDO	= 0;	//箒滑空エフェクト出現時の箒角度
	public	int		FLY_ADD_HO_WAIT		= 0;	//箒滑空エフェクト待機時間
	public	float	FLY_ADD_HO_GENSUI	= 0;	///< 箒滑空エフェクト消滅時間

	//	モーションアトリビュート調整
	public	int		MOT_ADD_CANCEL_S = 0;			//キャンセル開始モーション調整開始フレーム
	/// <summary>
	/// The MOT_ADD_* fields pair by suffix, _S with _E, and are ints, so each adjustment is a whole
	/// frame count.
	/// </summary>
	public	int		MOT_ADD_CANCEL_E = 0;			//キャンセル終了モーション調整終了フレーム
	public	int		MOT_ADD_CAN_ATK_S = 0;			//ローリング待ち攻撃を出す入力を受け付ける時間（開始から）
	public	int		MOT_ADD_CAN_ATK_E = 0;			//ローリング待ち攻撃を出す入力を受け付ける時間（終了まで）
	public	int		MOT_ADD_ATTACK_S = 0;			//攻撃判定開始フレーム調整開始フレーム
	public	int		MOT_ADD_ATTACK_E = 0;			//攻撃判定開始フレーム調整終了フレーム
	public	int		MOT_ADD_ARMOR_S = 0;			//アーマー開始フレーム調整開始フレーム
	public	int		MOT_ADD_ARMOR_E = 0;			//アーマー開始フレーム調整終了フレーム
	public	int		MOT_ADD_MUTEKI_S = 0;			//無敵開始フレーム調整開始フレーム
	public	int		MOT_ADD_MUTEKI_E = 0;			//無敵終了時間調整終了フレーム
	public	int		MOT_ADD_ANG_LOCK_S = 0;			//キャラが向く角度を固定するモーションの開始時間。
	public	int		MOT_ADD_ANG_LOCK_E = 0;			//キャラが向く角度を固定するモーションの終了時間。
	public	int		MOT_ADD_DASH_DISABLE_S = 0;		//ダッシュ（しゃがみ中ダッシュ含む）を禁止する時間（開始フレーム）
	public	int		MOT_ADD_DASH_DISABLE_E = 0;		//ダッシュ（しゃがみ中ダッシュ含む）を禁止する時間（終了フレーム）

	//	サウンドテスト
	public bool		SE_TEST_FLAG; // サウンドフラグ
	/// <summary>
	/// SE_TEST_00 to SE_TEST_07 match SE_TEST_FRM_00 to SE_TEST_FRM_07 by suffix, eight pairs in
	/// all; having no initializers, they start at 0 unless set in the inspector.
	/// </summary>
	public int		SE_TEST_00;
	public int		SE_TEST_01;
	public int		SE_TEST_02;
	public int		SE_TEST_03;
	public int		SE_TEST_04;
	public int		SE_TEST_05;
	public int		SE_TEST_06;
	public int		SE_TEST_07;
	public int		SE_TEST_FRM_00;
	public int		SE_TEST_FRM_01;
	public int		SE_TEST_FRM_02;
	public int		SE_TEST_FRM_03;
	public int		SE_TEST_FRM_04;
	public int		SE_TEST_FRM_05;
	public int		SE_TEST_FRM_06;
	public int		SE_TEST_FRM_07;

	//	SEテスト
	public	bool		SOUND_SE_OFF = false;		// サウンドSE制御
	public	bool		SOUND_BGM_OFF = false;		// サウンドBGM制御

	//	ムーヴィの再生を速める
	public float		ADD_MOT_SPEED = 0.0f;		// ムービーの再生を早める
	public float		ADD_PLAYER_SPEED = 0.0f;	// プレイヤースピードを早める
	public float		ADD_VERNIER_SPEED = 0.0f;	// ヴァニッシュ制限時間を早める
	public bool			DEBUG_SPHERE = false;		// 球の表示フラグ
	public bool			ENB_EVENT_CHECK = false;	// 敵注意フラグ発生イベント専用

	//モーションステータス変換
	public	ACT_MOTION_PL_STATE		MOT_PL_STATE = ACT_MOTION_PL_STATE.NONE;
	/// <summary>
	/// Separate overrides for player, enemy and boss motion states, each starting at NONE.
	/// </summary>
	public	ACT_MOTION_EN_STATE		MOT_EN_STATE = ACT_MOTION_EN_STATE.NONE;
	public	ACT_MOTION_ENB_STATE	MOT_ENB_STATE = ACT_MOTION_ENB_STATE.NONE;

	// スキル演出の時のLv変更
	public	ACT_SKILL_EFF_LV	PL_SKILL_EFF_LV = ACT_SKILL_EFF_LV.NONE;

	// Use this for initialization
	public void Start ()
	{
		// Start runs after serialized values load, so a DEBUG_SPHERE saved as true in the
		// inspector is turned off on entering play; only changes made while running stay.
		DEBUG_SPHERE = false;
	}
	
	// Update is called once per frame
	public void Update ()
	{
	
	}

}
