/*
 * Holds the shared constants, global state and small helpers of the action game.
 * CActStatusChangePassiveData is a fixed table that pairs an ACT_ST_SPECIAL kind with a float
 * value, read by position. ActDef keeps static load, result, simulation and pad objects. Init
 * resets all of them except the load parameters. SetControler turns a stick vector into pad
 * direction flags and an angle. Other helpers load serialized objects from Resources text assets,
 * play sound effects through SeManager, and look up rank scene data in CActRankSceneData by id or
 * scene name. Angles come from atan2(x, z), so degrees are measured from +Z toward +X.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Static lookup table only, with no behaviour of its own. Rows are addressed by their position,
/// and the trailing comments name the slot each row fills. Inserting or deleting a row shifts every
/// entry after it.
/// </summary>
public class CActStatusChangePassiveData
{
	/// <summary>
	/// The float is a scale or amount whose meaning depends on the kind. In the graded runs it
	/// grows by a fixed step: the V rows go from 1.03 to 1.30 in steps of 0.03, and the A and D
	/// rows go from 1.01 to 1.19 in steps of 0.02. Rows with a kind of NONE, STUN or SLEEP carry 0.
	/// </summary>
	public static ActStatusChangePassiveData[] s_ActStatusChangePassiveData = new ActStatusChangePassiveData[]{
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_STR_01,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_STR_02,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_STR_03,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_STR_04,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.STUN, 0f),	//ACT_STC_STR_05,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.STUN, 0f),	//ACT_STC_STR_06,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SLOW, 0.700f),	//ACT_STC_STR_07,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_V_01,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_V_02,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_V_03,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.STUN, 0f),	//ACT_STC_V_04,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SLOW, 0.700f),	//ACT_STC_V_05,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.STUN, 0f),	//ACT_STC_V_06,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SLEEP, 0f),	//ACT_STC_V_07,

    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_T_01,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_T_02,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SP_SPEED, 0.500f),	//ACT_STC_T_03,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_T_04,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_T_05,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_T_06,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.STUN, 0f),	//ACT_STC_T_07,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SLOW, 0.5000f),	//ACT_STC_T_08,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.STUN, 0f),	//ACT_STC_T_09,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SLEEP, 0f),	//ACT_STC_T_10,

    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_S_01,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_S_02,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SP_SPEED, 0.300f),	//ACT_STC_S_03,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_S_04,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_S_05,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_S_06,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.STUN, 0f),	//ACT_STC_S_07,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SLOW, 0.500f),	//ACT_STC_S_08,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.STUN, 0f),	//ACT_STC_S_09,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SLEEP, 0f),	//ACT_STC_S_10,

    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_G_01,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_G_02,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SP_SPEED, 0.300f),	//ACT_STC_G_03,
  
  	new ActStatusChangePassiveData(ACT_ST_SPECIAL.MUTEKI, 0f),	//ACT_STC_01,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.50f),	//ACT_STC_02,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.50f),	//ACT_STC_03,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.50f),	//ACT_STC_04,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 2.0f),	//ACT_STC_05,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.50f),	//ACT_STC_06,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.50f),	//ACT_STC_07,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.PHY_DF_CHANGE, 1.05f),	//ACT_STC_08,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.BEM_DF_CHANGE, 1.05f),	//ACT_STC_09,

    new ActStatusChangePassiveData(ACT_ST_SPECIAL.HP_CHANGE, 1.03f),	//ACT_STC_V_1,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.HP_CHANGE, 1.06f),	//ACT_STC_V_2,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.HP_CHANGE, 1.09f),	//ACT_STC_V_3,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.HP_CHANGE, 1.12f),	//ACT_STC_V_4,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.HP_CHANGE, 1.15f),	//ACT_STC_V_5,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.HP_CHANGE, 1.18f),	//ACT_STC_V_6,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.HP_CHANGE, 1.21f),	//ACT_STC_V_7,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.HP_CHANGE, 1.24f),	//ACT_STC_V_8,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.HP_CHANGE, 1.27f),	//ACT_STC_V_9,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.HP_CHANGE, 1.30f),	//ACT_STC_V_10,

    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.01f),	//ACT_STC_A_1,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.03f),	//ACT_STC_A_2,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.05f),	//ACT_STC_A_3,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.07f),	//ACT_STC_A_4,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.09f),	//ACT_STC_A_5,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.11f),	//ACT_STC_A_6,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.13f),	//ACT_STC_A_7,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.15f),	//ACT_STC_A_8,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.17f),	//ACT_STC_A_9,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.19f),	//ACT_STC_A_10,

    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.01f),	//ACT_STC_D_1,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.03f),	//ACT_STC_D_2,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.05f),	//ACT_STC_D_3,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.07f),	//ACT_STC_D_4,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.09f),	//ACT_STC_D_5,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.11f),	//ACT_STC_D_6,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.13f),	//ACT_STC_D_7,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.15f),	//ACT_STC_D_8,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.17f),	//ACT_STC_D_9,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.19f),	//ACT_STC_D_10,

    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.03f),	//ACT_STC_C_1,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.06f),	//ACT_STC_C_2,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.09f),	//ACT_STC_C_3,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.12f),	//ACT_STC_C_4,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.15f),	//ACT_STC_C_5,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.18f),	//ACT_STC_C_6,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.21f),	//ACT_STC_C_7,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.24f),	//ACT_STC_C_8,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.27f),	//ACT_STC_C_9,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.30f),	//ACT_STC_C_10,

    new ActStatusChangePassiveData(ACT_ST_SPECIAL.EN_CHANGE, 1.03f),	//ACT_STC_E_1,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.EN_CHANGE, 1.06f),	//ACT_STC_E_2,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.EN_CHANGE, 1.09f),	//ACT_STC_E_3,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.EN_CHANGE, 1.12f),	//ACT_STC_E_4,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.EN_CHANGE, 1.15f),	//ACT_STC_E_5,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.EN_CHANGE, 1.18f),	//ACT_STC_E_6,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.EN_CHANGE, 1.21f),	//ACT_STC_E_7,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.EN_CHANGE, 1.24f),	//ACT_STC_E_8,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.EN_CHANGE, 1.27f),	//ACT_STC_E_9,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.EN_CHANGE, 1.30f),	//ACT_STC_E_10,

    new ActStatusChangePassiveData(ACT_ST_SPECIAL.STUN, 0f),	//ACT_STC_11,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.STUN, 0f),	//ACT_STC_12,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 2.00f),	//ACT_STC_13,

    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1000f),	//ACT_STC_St_1,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1000f),	//ACT_STC_St_2,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1000f),	//ACT_STC_St_3,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1000f),	//ACT_STC_St_4,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 10000f),	//ACT_STC_St_5,

    new ActStatusChangePassiveData(ACT_ST_SPECIAL.STUN, 0f),	//ACT_STC_EN_01,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.5f),	//ACT_STC_EN_02,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ANGLE_SPEED, 0.1f),	//ACT_STC_EN_03,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ANGLE_SPEED, 0.3f),	//ACT_STC_EN_04,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ANGLE_SPEED, 0.1f),	//ACT_STC_EN_05,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ANGLE_SPEED, 0.3f),	//ACT_STC_EN_06,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ANGLE_SPEED, 0.5f),	//ACT_STC_EN_07,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ANGLE_SPEED, 0.03f),	//ACT_STC_EN_08,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ANGLE_SPEED, 0.0f),	//ACT_STC_EN_09,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.0f),	//ACT_STC_EN_10,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ANGLE_SPEED, 0.1f),	//ACT_STC_EN_11,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),	//ACT_STC_EN_12,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 0.5f),	//ACT_STC_EN_13,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 2.0f),	//ACT_STC_EN_14,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.5f),	//ACT_STC_EN_15,

    new ActStatusChangePassiveData(ACT_ST_SPECIAL.TRANS_AM, 0.15f),		//ACT_STC_EN_16,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.TRANS_AM, 0.15f),		//ACT_STC_EN_17,
	new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.5f),	//ACT_STC_EN_18,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 0.5f),	//ACT_STC_EN_19,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 0.5f),	//ACT_STC_EN_20,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 0.0f),	//ACT_STC_EN_21,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 0.1f),	//ACT_STC_EN_22,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 0.3f),	//ACT_STC_EN_23,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 0.5f),	//ACT_STC_EN_24,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.5f),	//ACT_STC_EN_25,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 2.0f),	//ACT_STC_EN_26,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 1.5f),	//ACT_STC_EN_27,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.TRANS_AM, 0.01f),		//ACT_STC_EN_28,

	new ActStatusChangePassiveData(ACT_ST_SPECIAL.WEAPON_FLAG, -8f),	//ACT_STC_EN_29,
	new ActStatusChangePassiveData(ACT_ST_SPECIAL.WEAPON_FLAG_CLEAR, 0f),	//ACT_STC_EN_29,
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.5f),	//ACT_STC_EN_30_CYC_A
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 2.0f),	//ACT_STC_EN_31_CYC_B
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.TRANS_AM, 0.01f),		//ACT_STC_EN_32_CYC
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.SPD_CHANGE, 1.5f),	//ACT_STC_EN_33_SPE
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_DF_CHANGE, 8.0f),	//ACT_STC_EN_34_SPE
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.TRANS_AM, 0.01f),		//ACT_STC_EN_35_SPE
	new ActStatusChangePassiveData(ACT_ST_SPECIAL.WEAPON_FLAG, -6f),	//ACT_STC_EN_36_WAL
	new ActStatusChangePassiveData(ACT_ST_SPECIAL.WEAPON_FLAG_CLEAR, 0f),	//ACT_STC_EN_36_WAL
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ANGLE_SPEED, 0.03f),		//ACT_STC_EN_37_MDE
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.NONE, 0f),				//ACT_STC_EN_38_MDE

    new ActStatusChangePassiveData(ACT_ST_SPECIAL.ALL_AT_CHANGE, 1.1f),	//ACT_STC_EN_39_M02
    new ActStatusChangePassiveData(ACT_ST_SPECIAL.TRANS_AM, 0.15f),		//ACT_STC_EN_40_M02

	new ActStatusChangePassiveData(ACT_ST_SPECIAL.WEAPON_FLAG, -1f),	//ACT_STC_EN_41_BNS1 
	new ActStatusChangePassiveData(ACT_ST_SPECIAL.WEAPON_FLAG, -2f),	//ACT_STC_EN_42_BNS2
	new ActStatusChangePassiveData(ACT_ST_SPECIAL.WEAPON_FLAG_CLEAR, 0f),	//ACT_STC_EN_43_TYP1_WALL,
};
};

/// <summary>
/// Every member is static or const, so the class is used through its type name and no instance is
/// needed.
/// </summary>
public class ActDef : MonoBehaviour
{
	/// <summary>
	/// One frame at 60 per second, the same rate as ACT_FRAME_RATE: 1 / 60 ≈ 0.016666668 seconds.
	/// </summary>
	public const	float		ACT_DELTA_TIME	= 0.016666668f;				// 60Hz
	public const	int			ACT_DEBUG		= 1;
	public const	float		ACT_FADE_TIME	= 0.5f;						// FADE时间.

	//必要以上にプレイヤー生成しない様に
	public const	int			ACT_PLAYER_MAX			= 6;				// プレイヤーズの数
	public const	int			ACT_PLAYER_DEF_NUM		= 2;				// 防衛対象プレイヤーの数

	//必要以上にエネミー生成しない様に
	public const	int			ACT_ENEMY_ONE_PACK_MAX	= 8;				// 1パックの最大数
	public const	int			ACT_PLACE_ENEMY_PACK_MAX= 20;				// 配置エネミーの最大パック数
	public const	int			ACT_ENEMY_MIMIC_COUNT_MAX= 0;				// ミミックの最大数				※ VIIIではミミック廃止
	public const	int			ACT_ENEMY_NO_MIMIC_MAX	= 40;				// ミミックを除外したエネミー数	※ VIIIではミミック廃止
	public const	int			ACT_ENEMY_MAX			= 40;				// エネミーの最大数(ミミック含んでいない)
	public const	int			ACT_ENEMY_BOSS_MAX		= 5;				// BOSSの最大数
	/// <summary>
	/// Second names ActMainCore and the characters use: the player, attacker (4) and defender (2)
	/// counts, the enemy and boss counts, an index meaning none, and 100 for percentages.
	/// </summary>
	public const	int			PLAYER_MAX				= ACT_PLAYER_MAX;
	public const	int			ACT_PL_MAX				= ACT_PLAYER_MAX;
	public const	int			ACT_PL_DEF_MAX			= ACT_PLAYER_DEF_NUM;
	public const	int			ACT_PL_ATK_MAX			= ACT_PLAYER_MAX - ACT_PLAYER_DEF_NUM;
	public const	int			ENEMY_MAX				= ACT_ENEMY_MAX;
	public const	int			BOSS_MAX				= ACT_ENEMY_BOSS_MAX;
	public const	int			ARRAY_IDX_DEFAULT		= -1;
	public const	int			ACT_HUNDRED				= 100;

	//必要以上に武器を持たせない様に
	public const	int			ACT_BUKI_MAX			= 10;				// 装備人型の武器最大数

	//ブラーの数
	public const	int			ACT_BLUR_MAX			= 3;				// ブラーの最大数

	//フレームレート
	public const	int			ACT_MOT_FRAME_RATE		= 30;				// モーションフレームレート
	/// <summary>
	/// At these values one motion frame (30 per second) spans two act frames (60 per second).
	/// </summary>
	public const	int			ACT_FRAME_RATE			= 60;				// アクトメインフレームレート

	//モデルレベル
	public const	int			ACT_PL_MODEL_LV_MAX		= 3;				// プレイヤーモデルレベルの最大数
	public const	int			ACT_PL_BUKI_LV_MAX		= 3;				// プレイヤー武器モデルレベルの最大数

	//デバッグ用の描画
	public const	int			DRAW_DEBUG_BALL			= 0;				// デバッグ描画用のボール表示

	/// <summary>
	/// These limits are static fields rather than const. They can be changed at run time, and every
	/// reader sees the new value.
	/// </summary>
	public static	int			ACT_HIT_SE_PL_ONE_MAX	= 8;				// 同時に鳴らす、音の最大数
	public static	int			ACT_HIT_SE_EN_ONE_MAX	= 6;				// 同時に鳴らす、音の最大数
	public static	int			ACT_HIT_SE_ENB_ONE_MAX	= 8;				// 同時に鳴らす、音の最大数
	public static	int			ACT_HIT_SE_FLY_ONE_MAX	= 2;				// 同時に鳴らす、音の最大数

	public static	float		DAMAGE_YUKA_TIME		= 1f;
	public static	float		ACT_KYORI_IKARI_TIME	= 5f;

	//ヒットのフラグ
	public const	int			ACT_HIT_ONE_MAX			= 4;				// 同時にヒットする最大数

	//レアリティの演出切り替えフラグ
	public const	int			ACT_RARITY_EFFECT_FLAG	= 0;				// 0:レアリティによる演出無し 1:レアリティによる演出あり

	//レアリティ・計算元の乱数の最大値
	public const	int			ACT_RARITY_RAND			= 128;

	//コンボの持続時間（秒）
	public const	float		ACT_COMBO_TIME			= 3.0f;


	//溜め
	public const	int			ACT_CHARGE_MAX			=  3;				// 溜めのレベル数
	public const	float		ACT_CHARGE_POW_LV1		=  1.0f;			//溜め斬り威力
	public const	float		ACT_CHARGE_POW_LV2		=  2.0f;			//溜め斬り威力　大


	//マップ制作値
	public const	int			ACT_KAISOU_MAX			= 5;				// 階層の数

	public const	int			ACT_FLOOR_SET_MAX		= 5;				// 個別に設定できるパックの種類

	public const	int			ACT_FLOOR_RAN_MAX		= 5;				// 同じ敵が出る。

	public const	int			ACT_PLACEMENT_RAN_MAX	= 5;				// 座標の乱数の最大値

	public const	int			ACT_CONTINUE_CP_MYSELF	= 30;				// 自分のコンティニュー消費CP

	public const	int			ACT_CONTINUE_CP_FRIEND	= 20;				// 他人のコンティニュー消費CP




	public const	int			ACT_TAKARA_STAGE_MAX	= 6;				//宝箱が出やすいステージの数
	public const	int			ACT_TAKARA_COUNT_MAX	= 30;				//宝箱が出るステージ抽選値の最大

	public const	int			ACT_HEAL_STONE_STAGE_MAX= 2;				//回復石が出やすいステージの数
	public const	int			ACT_HEAL_STONE_COUNT_MAX= 10;				//回復石が出るステージ抽選値の最大

	public const	int			ACT_EN_TGT_COUNT_MAX	= 3;				//敵がターゲットになる抽選値の最大



	public const	int			ACT_TUTORIAL_TEXT_MAX	= 5;				//チュートリアルテキストの最大
	public const	int			ACT_OPERATOR_TEXT_MAX	= 3;				//オペレーターテキストの最大
	public const	int			RES_STATUS_MESSAGE_MAX	= 512;				//ステータスメッセージの最大数

	/// <summary>
	/// 10240 is 10 × 1024.
	/// </summary>
	public const	int			ACT_EVENT_BUF_MAX		= 10240;			// イベントテーブルの容量

	public const	int			ATK_HANYOU_MAX			= 10;				//ダメージに汎用表示出来る最大桁数


	/// <summary>
	/// Process-wide shared state, created once when the type loads. Init resets the result,
	/// simulation and pad objects in place. It does not touch act_load_param or m_self_id, so load
	/// settings and the self id survive a call to Init.
	/// </summary>
	public static	ActLoadParam	act_load_param = new ActLoadParam();
	public static	ActResultParam	act_result_param = new ActResultParam();
	public static	ActAct2SimData	act_sim_data = new ActAct2SimData();
	public static int				m_self_id = 0;
	public static	ActPad			m_act_pad = new ActPad();

	//モーションデータではない、オリジナルのバインドのネーム
	public static	string[]		s_act_node_name_tbl = new string[]{
		"","Bone","vector","kosi","mune","l_kata","r_kata","l_ude","r_ude","l_te","r_te","l_asi","r_asi",//前半は固定値、後半はコード内で勝手に上書きして使用しているだけ。
		"l_sune","r_sune",
		"atama","l_weapon","r_weapon","cannon","weapon","bit",
		"DAMMY:","DAMMY:",	//レ：값이 설정 되어있지 않음
		"Model",
		"ms_main",
		"ms_sub_0","ms_sub_1", "ms_sub_2", "ms_sub_3", "ms_sub_4",
		"ms_sub_5","ms_sub_6", "ms_sub_7", "ms_sub_8", "ms_sub_9",
		"ms_effect_0",
		"ms_effect_1","ms_effect_2", "ms_effect_3", "ms_effect_4",
		"ms_effect_5","ms_effect_6", "ms_effect_7", "ms_effect_8",
		"ms_effect_9","ms_effect_10","ms_effect_11","ms_effect_12","ms_effect_13","ms_effect_14",
		"sw_mega",				//メガ格闘判定用
		"se_mega",				//メガ格闘判定用
		"nw_mega",				//メガ格闘判定用
		"ne_mega",				//メガ格闘判定用
		"up_sw_mega",			//メガ格闘判定用
		"up_se_mega",			//メガ格闘判定用
		"up_nw_mega",			//メガ格闘判定用
		"up_ne_mega",			//メガ格闘判定用
		"eff",					//ビームなどの汎用用
		"Flag",					//フラグ判断用
	};
	/// <summary>
	/// The same ten ms_sub names that appear in s_act_node_name_tbl, one per weapon slot up to
	/// ACT_BUKI_MAX (10).
	/// </summary>
	public static	string[]		s_buki_name = new string[]{
		"ms_sub_0","ms_sub_1", "ms_sub_2", "ms_sub_3", "ms_sub_4",
		"ms_sub_5","ms_sub_6", "ms_sub_7", "ms_sub_8", "ms_sub_9"
	};

	public static void	DEBUG_BREAK()
	{
	}
	public static float MAKEANGLE(float deg)
	{
		return 0f;
	}
	public static float MAKERADIAN(float  ang)
	{
		return 0f;
	}
	/// <summary>
	/// val is compared with max first and then with min; a value already in range is returned
	/// unchanged. Example: Clampf(1.5, 0, 1) gives 1 and Clampf(-2, 0, 1) gives 0.
	/// </summary>
	public static float Clampf(float val,float min,float max)
	{
		if( val > max)	val = max;
		else if( val < min)	val = min;
		return val;
	}
	/// <summary>
	/// Integer form of Clampf with the same order of checks. Example: Clampi(12, 0, 10) gives 10.
	/// </summary>
	public static int	Clampi(int val,int min,int max)
	{
		if( val > max)	val = max;
		else if( val < min)	val = min;
		return val;
	}
	/// <summary>
	/// A tie returns val2. If val1 is NaN the comparison fails, so val2 is returned.
	/// </summary>
	public static float Maxf(float val1,float val2)
	{
		if( val1 > val2)	return val1;
		return val2;
	}
	public static float Minf(float val1,float val2)
	{
		if( val1 < val2)	return val1;
		return val2;
	}
	/// <summary>
	/// Thin wrappers over Mathf; the Sin and Cos wrappers take radians.
	/// </summary>
	public static float	ActSin(float rad)
	{
		return Mathf.Sin(rad);
	}
	public static float	ActCos(float rad)
	{
		return Mathf.Cos(rad);
	}
	/// <summary>
	/// Mathf.Acos returns radians in 0..π for inputs in -1..1, and NaN outside that range.
	/// </summary>
	public static float	ActACos(float rad)
	{
		return Mathf.Acos(rad);
	}
	public static float	ActSqrt(float val)
	{
		return Mathf.Sqrt(val);
	}
	/// <summary>
	/// Zero takes the negation branch, so -0f comes back as 0f.
	/// </summary>
	public static float	ActAbsF(float val)
	{
		if( val > 0)	return val;
		return -val;
	}
	public static int	ActAbsI(int val)
	{
		if( val > 0)	return val;
		return -val;
	}
	/// <summary>
	/// Passes the arguments straight to Mathf.Atan2(y, x). Callers in this class pass x first and z
	/// second, which measures the angle from +Z toward +X in the range -π..π.
	/// </summary>
	public static float ActATan2(float val1,float val2)
	{
		return Mathf.Atan2( val1, val2);
	}
	/// <summary>
	/// Sets the global UnityEngine.Random state, which is shared with every other Unity random
	/// call. The same seed repeats the later ACT_RAND_I sequence.
	/// </summary>
	public static void	ACT_RAND_SEED(int seed)
	{
		UnityEngine.Random.seed = seed;
	}
	/// <summary>
	/// Range(int, int) excludes its upper bound, so results lie in 0..int.MaxValue - 1 and are
	/// never negative.
	/// </summary>
	public static int	ACT_RAND_I()
	{
		return UnityEngine.Random.Range(0,int.MaxValue);
	}
	/// <summary>
	/// Multiplies by 180/π, with π taken as 3.141592. Because that π is slightly short, π/2
	/// (1.5707963) converts to a value just above 90.
	/// </summary>
	public static float RADtoDEG(float rad)
	{
		return (rad * 360 / 2 / 3.141592f);
	}
	/// <summary>
	/// Uses the same π as RADtoDEG, so converting one way and then back returns the starting value
	/// up to float rounding.
	/// </summary>
	public static float DEGtoRAD(float deg)
	{
		return (deg * 2* 3.141592f / 360);
	}

	/// スティックをポーリング加工済みな値で渡して、パッドクラスに格納
	public static void	SetControler( Vector3 vec)
	{
		// The pad is cleared first. The direction flags below are only ever set to true, never to
		// false.
		m_act_pad.ControlClear();

		// Dead zone applied to each axis. Example: for vec (0.5, 0, -0.2), x sets now[1] (right)
		// and z sets nothing, because 0.2 is below 0.3.
		float kijun = 0.3f;

		//キーの入力状況、ジョイスティック入力情報
		if( vec.x >= kijun)			m_act_pad.now[1]= true;		// 右
		else if( vec.x <= -kijun)	m_act_pad.now[0]= true;		// 左

		// z is tested apart from x, so a diagonal sets two flags. Example: (0.4, 0, 0.4) sets both
		// now[1] and now[2].
		if( vec.z >= kijun)			m_act_pad.now[2]= true;		// 上
		else if( vec.z <= -kijun)	m_act_pad.now[3]= true;		// 下


        // This tests length, not single axes. (0.2, 0, 0.2) has a length of about 0.283 and skips
        // the block unless move_flag is already true. Once move_flag is true, the angle is
        // recomputed even from a stick inside the dead zone.
        if (vec.magnitude > kijun || m_act_pad.move_flag)
        {
            m_act_pad.pad_rot_flag = true;
            m_act_pad.move_flag = true;
            // Measured from +Z toward +X: (1, 0, 0) gives about 90, (-1, 0, 0) about -90, and (0,
            // 0, -1) about 180.
            m_act_pad.pad_rot = RADtoDEG(ActDef.ActATan2(vec.x, vec.z));
            // A normalized vector has length 1, or 0 when vec is too short to normalize.
            // pad_rot_pow is therefore 1 or 0 and does not scale with how far the stick is pushed.
            m_act_pad.pad_rot_pow = vec.normalized.magnitude;
        }
	}

	public static void Create()
	{
	}
	public static void Release()
	{
	}
	/// <summary>
	/// Resets the result, simulation and pad objects only; act_load_param and m_self_id keep their
	/// values.
	/// </summary>
	public static void Init()
	{
		act_result_param.Init();
		act_sim_data.Init();
		m_act_pad.Init();
	}

	/// <summary>
	/// スクリプトオブジェクトのロード
	/// </summary>
	/// <param name="path">Resources下のパスを格納した変数を渡してください。</param>
	public static object LoadFromBinaryFile(string path)
    {
        // The asset must be a TextAsset. If the load gives nothing or another type, the 'as' cast
        // yields null and reading tmp.bytes throws a NullReferenceException.
        var tmp = ResourceLoader.Load(path) as TextAsset;
        var reader = new MemoryStream(tmp.bytes);
        var formatter = new BinaryFormatter();
        // Returns the top object of the deserialized graph as a plain object; the caller casts it
        // to the expected type.
        var ret = formatter.Deserialize(reader);

        reader.Close();
        tmp = null;
        return ret;
	}


	//--------------------------------------------------------------
	//// SEを鳴らす（距離無視吸収）
	public static void	SOUND_PlaySE_NoPos(int se)
	{
		// Plays nothing when there is no camera. Otherwise the camera position is passed on.
		if( ActMainCore.m_camera != null )
		{
			/// 距離無視対応
			SOUND_PlaySE( se, ActMainCore.m_camera.transform.position);
		}
	}
	/// <summary>
	/// SEを鳴らす
	/// </summary>
	/// <param name="se">Se.</param>
	/// <param name="pos">位置情報。</param>
	public static void	SOUND_PlaySE( int se, Vector3 pos)
	{
		// The debug switch mutes every sound effect routed through here, including calls from
		// SOUND_PlaySE_NoPos.
		if(ActMainCore.DBGPRM.SOUND_SE_OFF == false)
		{
			SeManager.PlaySE( se);
		}
	}

	//--------------------------------------------------------------
	//// 自分からターゲットへの角度を求める
	public static float CalcTargetDeg( Vector3 my_pos, Vector3 tgt_pos) 
	{
		float dpx,dpz;
		float deg;

		// Only the X and Z offsets are used, so height differences don't change the angle.
		// Example: my_pos (0,0,0) and tgt_pos (1,5,1) give atan2(1, 1), which is about 45 degrees.
		// Equal positions give atan2(0, 0) = 0.
		dpx = tgt_pos.x - my_pos.x;
		dpz = tgt_pos.z - my_pos.z;
		float ang2;
		ang2 = ActDef.ActATan2( dpx, dpz);
		deg = ActDef.RADtoDEG( ang2);
		return deg;
	}

	//--------------------------------------------------------------
	//// atan2にぶち込んで角度を求める
	public static float CalcDeg(float dx, float dz)
	{
		// Same calculation as CalcTargetDeg, but the caller supplies the X and Z offsets directly.
		float ang2;
		ang2 = ActDef.ActATan2( dx, dz);
		return ActDef.RADtoDEG( ang2);
	}

	//=============================================================================
	// Note:Act_Rankマスタデータ
	//=============================================================================
	//---------------------------------------------------------
	// Act_RankSceneデータ
	public static ActRankSceneData GetActRankSceneData( ACT_RANK_SCENE rank_scene_id )
	{
		// Valid ids form the half-open range from ActStg01_M_01M up to, but not including,
		// ActStgMax. Any id outside it reads the entry for ActStg01_M_01M, so the lookup never
		// indexes past the table.
		if(	(rank_scene_id < ACT_RANK_SCENE.ActStg01_M_01M ) ||	(rank_scene_id >= ACT_RANK_SCENE.ActStgMax ))
		{	ActDef.DEBUG_BREAK();	return CActRankSceneData.s_ActRankSceneData[( int)ACT_RANK_SCENE.ActStg01_M_01M ];}	///返しようがないので、暫定で初期ステージを渡しておく。
		return CActRankSceneData.s_ActRankSceneData[(int)rank_scene_id];
	}
	
	//--------------------------------------------------------------
	// Note: シーンネームからプレハブファイル名を返す(DEBUG呼びだしは問題ないです)
	public static string GetActRankSceneName2PrefabName( string scene_name)
	{
		// Ids are tried from 0 upward and the first match wins. If two scenes share a name, the
		// lower id's prefab is returned. A name with no match returns string.Empty.
		for( int loop = 0; loop <  (int)ACT_RANK_SCENE.ActStgMax; loop++)
		{
			ActRankSceneData act_rank_scene_data = GetActRankSceneData((ACT_RANK_SCENE)loop);
			if( act_rank_scene_data.scene_name == scene_name)
			{
				return act_rank_scene_data.prefab_name;
			}
		}
		ActDef.DEBUG_BREAK();
		return string.Empty;
	}

	//--------------------------------------------------------------
	// Note: シーンネームからランクゲームシーンIDを返す(DEBUG呼びだしは問題ないです)
	public static ACT_RANK_SCENE GetActRankSceneName2RankSceneID( string scene_name)
	{
		// Same scan as GetActRankSceneName2PrefabName, so duplicate scene names resolve to the
		// lowest id.
		for( int loop = 0; loop <  (int)ACT_RANK_SCENE.ActStgMax; loop++)
		{
			ActRankSceneData act_rank_scene_data = GetActRankSceneData((ACT_RANK_SCENE)loop);
			if( act_rank_scene_data.scene_name == scene_name)
			{
				return (ACT_RANK_SCENE)loop;
			}
		}
		//なぜ、ここでブレイクしているかというと、とりあえず型の仕様の都合上返すものが無い、ので
		ActDef.DEBUG_BREAK();
		// マスタデータに書いて無いシーンに遷移したら、
		// 初期ステージが渡されるようにしておく
		return ACT_RANK_SCENE.ActStg01_M_01M;
	}

	//--------------------------------------------------------------
	// Note: チュートリアルかどうか
	public static bool	IsTutorialMode()
	{
		// Only ACT_TUTORIAL_MODE.ON counts as tutorial; every other value returns false.
		if( act_load_param.tutorial_mode == ACT_TUTORIAL_MODE.ON)			return true;
												else		return false;
	}
	/// <summary>
	/// Reads and writes act_load_param directly, so a value set here is kept across Init.
	/// </summary>
	public static	ACT_TUTORIAL_STATE	TutorialState
	{
		get		{	return act_load_param.tutorial_state;				}
		set		{	act_load_param.tutorial_state = value;	}
	}

	//--------------------------------------------------------------
	// Note: 防衛チームかどうか
	public static bool IsPlayerDefenseIdx( int idx)
	{
		// With 4 attackers (ACT_PL_ATK_MAX), indices 0–3 are attackers and 4 and above are
		// defenders. There is no upper bound check, so 6 or more also returns true.
		if( idx >= 4)		return true;
		return false;
	}

	//--------------------------------------------------------------
	// Note: ターゲットが自分を中心とした半径の円の中にいるかどうかを調べる、XZだけ
	public static bool IsColliCircleXZ( Vector3 tgt_pos, Vector3 my_pos, float radius)
	{
		// Compares squared lengths, so no square root is taken. The test is strict, so a point
		// exactly on the edge is outside. Example: dx 3, dz 4 and radius 5 give 25 against 25,
		// which returns false. A negative radius behaves like its absolute value.
		float dx = tgt_pos.x - my_pos.x;
		float dz = tgt_pos.z - my_pos.z;
		float kyori = dx*dx + dz*dz;
		float r		= radius * radius;
		if( kyori < r)	return true;
		return false;
	}
};
