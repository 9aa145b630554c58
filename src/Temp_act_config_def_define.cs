/// <summary>
/// Numeric ids shared by actor code: how a move ended, attack movement kinds, the kind of
/// invincibility, nations, skeleton and mesh node slots, how a node's transform is read, passive
/// ability slots and placement positions. The values are implicit or explicit integers that rise
/// one by one from 0. Any NONE member is -1, except in ACT_MOVE and ACT_MUTEKI_TYPE where it is 0.
/// Where an enum ends in MAX, its values from 0 have no gaps, so MAX equals the number of real
/// entries. Aliases such as MOVE, BASE or STG01_F00_PL00 reuse an existing value and add no slot.
/// </summary>
public enum ACT_MOVE :sbyte
{
	/// <summary>
	/// Zero is also the value of any ACT_MOVE field that was never assigned.
	/// </summary>
	NONE =				0,
	SETTI =				1,
	/// <summary>
	/// The four KABE values run 2 to 5 in left, right, top, bottom order, directly after SETTI, so
	/// a range test from KABE_LEFT to KABE_BOTTOM selects exactly these four.
	/// </summary>
	KABE_LEFT =			2,
	KABE_RIGHT =		3,
	KABE_TOP =			4,
	KABE_BOTTOM =		5,
	/// <summary>
	/// The name CActEnemy uses for SETTI: the move ended on the ground (a blown-off enemy lands).
	/// </summary>
	MOVE =				SETTI,
}

/// <summary>
/// Implicit values are NORMAL 0, MOVE 1 and VERNIER 2. This MOVE is its own member and has no link
/// to ACT_MOVE.MOVE, since the two enums do not convert into each other.
/// </summary>
public enum ACT_MOVE_ATK_TYPE
{
	NORMAL,
	MOVE,
	VERNIER,
}


/// <summary>
/// NONE is 0, so an unset field of this type means no invincibility.
/// </summary>
public enum ACT_MUTEKI_TYPE
{
	NONE,
    MUTEKI,			//被弾以外の無敵
	MUTEKI_HIT		//被弾時の無敵
}

public enum ACT_NATION_DEF
{
	EFSF,
	ZEON,
	OMNI,
	ZAFT,

	/// <summary>
	/// MAX is 4, the count of the four nations above it.
	/// </summary>
	MAX
}

/// <summary>
/// NONE at -1 pushes MODEL to 0 and ROOT to 1. The indentation only groups nodes for the reader and
/// has no effect on their values.
/// </summary>
public enum ACT_NODE
{
	NONE = -1,		//! エラー
	MODEL,			//! モデル
		ROOT,		//! 操縦桿ルートノード
		VECTOR,		//! ベクトルノード
		KOSI,		//! 腰ノード
		MUNE,		//! 胸ノード
		KATA_L,		//! 左肩ノード
		KATA_R,		//! 右肩ノード
		UDE_L,		//! 左腕ノード
		UDE_R,		//! 右腕ノード
		TE_L,		//! 左手ノード
		TE_R,		//! 右手ノード
		ASI_L,		//! 左足ノード
		ASI_R,		//! 右足ノード
		SUNE_L,		//! 左脛ノード
		SUNE_R,		//! 右脛ノード
		KAO,		//! 顔ノード
		BUKI_L,		//! 左武器ノード
		BUKI_R,		//! 右武器ノード
		CANNON,		//! 発射点ノード
		WEAPON,		//! 背面武装ノード
		BIT,		//! ビットノード
	/// <summary>
	/// GLOBAL is 21, TARGET 22 and MESH_ROOT 23. They carry on the same count after BIT at 20.
	/// </summary>
	GLOBAL,			//! 操縦桿ルートノードのグローバル座標
	TARGET,			//! 注視点ノード
	MESH_ROOT,		//! メッシュルートノード
		/// <summary>
		/// MESH_MAIN is 24, and MESH_SUB_0 to MESH_SUB_9 are 25 to 34, so sub mesh n is MESH_SUB_0
		/// + n.
		/// </summary>
		MESH_MAIN,	//! メインメッシュノード
		MESH_SUB_0,	//! サブメッシュノード0
		MESH_SUB_1,	//! サブメッシュノード1
		MESH_SUB_2,	//! サブメッシュノード2
		MESH_SUB_3,	//! サブメッシュノード3
		MESH_SUB_4,	//! サブメッシュノード4
		MESH_SUB_5,	//! サブメッシュノード5
		MESH_SUB_6,	//! サブメッシュノード6
		MESH_SUB_7,	//! サブメッシュノード7
		MESH_SUB_8,	//! サブメッシュノード8
		MESH_SUB_9,	//! サブメッシュノード9
	/// <summary>
	/// The fifteen effect nodes are 35 to 49, so effect n is MS_EFFECT_0 + n. For example,
	/// MS_EFFECT_14 is 35 + 14 = 49.
	/// </summary>
	MS_EFFECT_0,	//! MSエフェクトノード0
	MS_EFFECT_1,	//! MSエフェクトノード1
	MS_EFFECT_2,	//! MSエフェクトノード2
	MS_EFFECT_3,	//! MSエフェクトノード3
	MS_EFFECT_4,	//! MSエフェクトノード4
	MS_EFFECT_5,	//! MSエフェクトノード5
	MS_EFFECT_6,	//! MSエフェクトノード6
	MS_EFFECT_7,	//! MSエフェクトノード7
	MS_EFFECT_8,	//! MSエフェクトノード8
	MS_EFFECT_9,	//! MSエフェクトノード9
	MS_EFFECT_10,	//! MSエフェクトノード10
	MS_EFFECT_11,	//! MSエフェクトノード11
	MS_EFFECT_12,	//! MSエフェクトノード12
	MS_EFFECT_13,	//! MSエフェクトノード13
	MS_EFFECT_14,	//! MSエフェクトノード14
	/// <summary>
	/// The DW nodes (50 to 53) and the UP nodes (54 to 57) list the corners in the same SW, SE, NW,
	/// NE order. Each UP node is therefore its DW corner + 4.
	/// </summary>
	DW_SW_MEGA,		//! ダミー南西メガ
	DW_SE_MEGA,		//! ダミー南東メガ
	DW_NW_MEGA,		//! ダミー北西メガ
	DW_NE_MEGA,		//! ダミー北東メガ
	UP_SW_MEGA,		//! 展開南西メガ
	UP_SE_MEGA,		//! 展開南東メガ
	UP_NW_MEGA,		//! 展開北西メガ
	UP_NE_MEGA,		//! 展開北東メガ
	EFF,		//! 演出エフェクト用ノード
	FLAG,		//! FLAG ノード
	/// <summary>
	/// MAX is 60, the count of the nodes from MODEL up to FLAG. The aliases below take explicit
	/// values, so they leave MAX unchanged.
	/// </summary>
	MAX,		//! 最大
	/// <summary>
	/// Second names the character code uses: BASE is the root bone ("Bone"), BASE1 the waist and
	/// BASE2 the chest it turns, VECTOR_T the vector node; BUKI_MIN_EN is ms_sub_0, the first of the
	/// ten weapon nodes of ActDef.s_buki_name.
	/// </summary>
	BASE = ROOT,
	BASE1 = KOSI,
	BASE2 = MUNE,
	VECTOR_T = VECTOR,
	/// <summary>
	/// BUKI_MIN_EN is 25. Counting ten from it reaches 25 + 9 = 34, which is MESH_SUB_9.
	/// </summary>
	BUKI_MIN_EN = MESH_SUB_0,
};


/// <summary>
/// The eight read modes take the values 0 to 7, well inside the sbyte range.
/// </summary>
public enum ACT_NODE_TYPE :sbyte
{
	GLOBAL,		//! グローバル座標を読み込み
	POS,		//! pos のみ読み込み
	MATRIX,		//! pos及びrotを読み込み
	POS_SET,		//! pos 加算読み込み
	MATRIX_SET,	//! pos 及び rot 加算読み込み
	POS_ROT,		//! pos 読み込み rot加算
	POS_SET_ROT,	//! pos 加算読み込み rot加算
	POS_NO_ROT	//! pos だけ 読み込み 回転は読み込まない
};



/// <summary>
/// SELF_CURE is set to 0 explicitly and the rest follow on. MAX is therefore 7, one past SABOTAGE
/// at 6.
/// </summary>
public enum ACT_PARAM_ABL
{
	SELF_CURE = 0,
	DRAIN,
	ENAGY_SAVE,
	BASE_BUST,
	EXTRA_BUST,
	PASSIVE_BUST,
	SABOTAGE,

	MAX
}

/// <summary>
/// Each "0x0000 + n" is simply n. The ids are dense from 0 to 188, with NONE at -1.
/// </summary>
public enum ACT_PLACEMENT
{
	NONE = -1,
	/// <summary>
	/// The order follows the numbers, not the stage: STG01, STG02 and STG03 ids take turns
	/// throughout, so no stage forms a contiguous block.
	/// </summary>
	STG01_S_ALL_MDL01_01  = 0x0000 + 0,
	STG01_F00_PL00 = STG01_S_ALL_MDL01_01,	// the first id, the lower bound of GetActPlacementData
	STG01_S_ALL_MDL01_02  = 0x0000 + 1,
	STG01_S_ALL_MDL01_03  = 0x0000 + 2,
	STG02_S_ALL_MDL01_01  = 0x0000 + 3,
	STG02_S_ALL_MDL01_02  = 0x0000 + 4,
	STG01_S_ALL_MDL01_04  = 0x0000 + 5,
	STG01_S_ALL_MDL01_05  = 0x0000 + 6,
	STG02_S_ALL_MDL01_03  = 0x0000 + 7,
	STG02_S_ALL_MDL01_04  = 0x0000 + 8,
	STG02_S_DEF_MDL01_01  = 0x0000 + 9,
	STG02_S_DEF_MDL01_02  = 0x0000 + 10,
	STG01_S_DEF_MDL01_05  = 0x0000 + 11,
	STG01_S_DEF_MDL01_06  = 0x0000 + 12,
	STG03_S_ALL_MDL01_01  = 0x0000 + 13,
	STG03_S_ALL_MDL01_02  = 0x0000 + 14,
	STG03_S_DEF_MDL01_02  = 0x0000 + 15,
	STG03_S_DEF_MDL02_03  = 0x0000 + 16,
	STG01_S_ATK_MDL01_01  = 0x0000 + 17,
	STG01_M_ATK_MDL02_01  = 0x0000 + 18,
	STG02_S_ALL_MDL01_05  = 0x0000 + 19,
	STG02_M_ALL_MDL01_01  = 0x0000 + 20,
	STG02_S_DEF_MDL01_03  = 0x0000 + 21,
	STG02_M_DEF_MDL01_02  = 0x0000 + 22,
	STG01_S_ALL_MDL01_13  = 0x0000 + 23,
	STG01_M_ALL_MDL02_12  = 0x0000 + 24,
	STG03_S_ALL_MDL01_03  = 0x0000 + 25,
	STG03_M_ALL_MDL01_01  = 0x0000 + 26,
	STG01_S_DEF_MDL01_07  = 0x0000 + 27,
	STG01_M_DEF_MDL02_04  = 0x0000 + 28,
	STG01_S_ALL_MDL01_07  = 0x0000 + 29,
	STG01_M_ALL_MDL01_01  = 0x0000 + 30,
	STG01_S_ATK_MDL01_03  = 0x0000 + 31,
	STG01_M_ATK_MDL01_02  = 0x0000 + 32,
	STG02_S_ATK_MDL01_02  = 0x0000 + 33,
	STG02_M_ATK_MDL01_03  = 0x0000 + 34,
	STG03_S_ALL_MDL02_05  = 0x0000 + 35,
	STG03_M_ALL_MDL02_01  = 0x0000 + 36,
	STG03_S_ATK_MDL02_04  = 0x0000 + 37,
	STG03_M_ATK_MDL02_07  = 0x0000 + 38,
	STG02_S_DEF_MDL01_06  = 0x0000 + 39,
	STG02_M_DEF_MDL02_07  = 0x0000 + 40,
	STG01_S_DEF_MDL01_01  = 0x0000 + 41,
	STG01_M_DEF_MDL01_01  = 0x0000 + 42,
	STG01_S_DEF_MDL01_04  = 0x0000 + 43,
	STG01_M_DEF_MDL01_07  = 0x0000 + 44,
	STG02_S_ALL_MDL01_07  = 0x0000 + 45,
	STG02_M_ALL_MDL01_02  = 0x0000 + 46,
	STG01_M_ALL_MDL01_02  = 0x0000 + 47,
	STG01_M_ALL_MDL01_03  = 0x0000 + 48,
	STG03_S_ALL_MDL01_06  = 0x0000 + 49,
	STG03_M_ALL_MDL01_04  = 0x0000 + 50,
	STG02_M_ATK_MDL01_01  = 0x0000 + 51,
	STG02_M_ATK_MDL01_02  = 0x0000 + 52,
	STG03_M_DEF_MDL01_06  = 0x0000 + 53,
	STG03_M_DEF_MDL01_07  = 0x0000 + 54,
	STG02_S_DEF_MDL01_04  = 0x0000 + 55,
	STG02_M_DEF_MDL01_04  = 0x0000 + 56,
	STG03_S_ALL_MDL01_07  = 0x0000 + 57,
	STG03_M_ALL_MDL02_06  = 0x0000 + 58,
	STG02_S_ALL_MDL01_08  = 0x0000 + 59,
	STG02_M_ALL_MDL01_03  = 0x0000 + 60,
	STG01_S_ALL_MDL01_14  = 0x0000 + 61,
	STG01_M_ALL_MDL02_13  = 0x0000 + 62,
	STG03_S_ATK_MDL01_06  = 0x0000 + 63,
	STG03_M_ATK_MDL02_09  = 0x0000 + 64,
	STG01_S_DEF_MDL01_08  = 0x0000 + 65,
	STG01_M_DEF_MDL01_04  = 0x0000 + 66,
	STG03_S_ESC_MDL02_01  = 0x0000 + 67,
	STG03_M_ESC_MDL01_02  = 0x0000 + 68,
	STG03_S_DEF_MDL02_05  = 0x0000 + 69,
	STG03_M_DEF_MDL01_04  = 0x0000 + 70,
	STG01_S_ATK_MDL01_04  = 0x0000 + 71,
	STG01_M_ATK_MDL02_04  = 0x0000 + 72,
	STG02_S_ATK_MDL01_04  = 0x0000 + 73,
	STG02_M_ATK_MDL02_04  = 0x0000 + 74,
	STG03_S_ALL_MDL01_08  = 0x0000 + 75,
	STG03_M_ALL_MDL02_08  = 0x0000 + 76,
	STG01_S_DEF_MDL01_03  = 0x0000 + 77,
	STG01_M_DEF_MDL02_02  = 0x0000 + 78,
	STG01_S_DEF_MDL01_10  = 0x0000 + 79,
	STG01_M_DEF_MDL02_08  = 0x0000 + 80,
	STG02_S_ALL_MDL01_09  = 0x0000 + 81,
	STG02_M_ALL_MDL02_05  = 0x0000 + 82,
	STG03_S_CAP_MDL02_01  = 0x0000 + 83,
	STG03_M_CAP_MDL01_01  = 0x0000 + 84,
	STG02_M_ALL_MDL01_07  = 0x0000 + 85,
	STG02_M_ALL_MDL02_08  = 0x0000 + 86,
	STG03_S_DEF_MDL01_06  = 0x0000 + 87,
	STG03_M_DEF_MDL01_05  = 0x0000 + 88,
	STG03_S_DEF_MDL01_07  = 0x0000 + 89,
	STG03_M_DEF_MDL01_09  = 0x0000 + 90,
	STG01_S_ESC_MDL01_01  = 0x0000 + 91,
	STG01_M_ESC_MDL01_01  = 0x0000 + 92,
	STG02_S_ESC_MDL01_01  = 0x0000 + 93,
	STG02_M_ESC_MDL02_01  = 0x0000 + 94,
	STG01_S_CAP_MDL01_01  = 0x0000 + 95,
	STG01_M_CAP_MDL02_02  = 0x0000 + 96,
	STG01_S_ESC_MDL01_02  = 0x0000 + 97,
	STG01_M_ESC_MDL01_04  = 0x0000 + 98,
	STG03_S_ATK_MDL02_01  = 0x0000 + 99,
	STG03_M_ATK_MDL02_01  = 0x0000 + 100,
	STG02_S_CAP_MDL01_01  = 0x0000 + 101,
	STG02_M_CAP_MDL01_02  = 0x0000 + 102,
	STG04_S_ALL_MDL01_01  = 0x0000 + 103,
	STG04_M_ALL_MDL02_01  = 0x0000 + 104,
	STG01_S_ALL_MDL01_10  = 0x0000 + 105,
	STG01_M_ALL_MDL02_04  = 0x0000 + 106,
	STG02_S_ALL_MDL01_11  = 0x0000 + 107,
	STG02_M_ALL_MDL02_10  = 0x0000 + 108,
	STG02_M_ESC_MDL01_03  = 0x0000 + 109,
	STG02_M_ESC_MDL01_04  = 0x0000 + 110,
	STG02_M_ESC_MDL02_05  = 0x0000 + 111,
	STG03_M_ESC_MDL01_03  = 0x0000 + 112,
	STG03_M_ESC_MDL01_04  = 0x0000 + 113,
	STG03_M_ESC_MDL02_05  = 0x0000 + 114,
	STG01_M_ATK_MDL02_05  = 0x0000 + 115,
	STG01_M_ATK_MDL01_06  = 0x0000 + 116,
	STG01_M_ATK_MDL02_07  = 0x0000 + 117,
	STG02_M_ALL_MDL02_11  = 0x0000 + 118,
	STG02_M_ALL_MDL01_12  = 0x0000 + 119,
	STG02_M_ALL_MDL02_13  = 0x0000 + 120,
	STG03_M_ALL_MDL02_09  = 0x0000 + 121,
	STG03_M_ALL_MDL01_10  = 0x0000 + 122,
	STG03_M_ALL_MDL02_11  = 0x0000 + 123,
	STG04_M_ALL_MDL02_02  = 0x0000 + 124,
	STG04_M_ALL_MDL01_03  = 0x0000 + 125,
	STG04_M_ALL_MDL02_04  = 0x0000 + 126,
	/// <summary>
	/// The test stages continue the same count with bare numbers, 127 to 138, right after
	/// STG04_M_ALL_MDL02_04 at 126.
	/// </summary>
	TEST_STAGE_01 		  = 127,
	TEST_STAGE_02 		  = 128,
	TEST_BOSS_STAGE_APS	  = 129,
	TEST_BOSS_STAGE_ADZ	  = 130,
	TEST_BOSS_STAGE_BGZ	  = 131,
	TEST_BOSS_STAGE_GP2	  = 132,
	TEST_BOSS_STAGE_PRV	  = 133,
	TEST_BOSS_STAGE_PSY	  = 134,
	TEST_BOSS_STAGE_DST	  = 135,
	TEST_BOSS_STAGE_QUB	  = 136,
	TEST_BOSS_STAGE_WZE	  = 137,
	TEST_BOSS_STAGE_TNX	  = 138,
	
//S&P 限特定地点配置登录
	SP_R3_STAGE_01        = 139,
	SP_R3_STAGE_02        = 140,
	SP_R3_STAGE_03        = 141,
	SP_R3_STAGE_04        = 142,
	SP_R3_STAGE_05        = 143,
	
	SP_R4_STAGE_01        = 144,
	SP_R4_STAGE_02        = 145,
	SP_R4_STAGE_03        = 146,
	SP_R4_STAGE_04        = 147,
	SP_R4_STAGE_05        = 148,
	
	SP_R5_STAGE_01        = 149,
	SP_R5_STAGE_02        = 150,
	SP_R5_STAGE_03        = 151,
	SP_R5_STAGE_04        = 152,
	SP_R5_STAGE_05        = 153,
	
	SP_R6_STAGE_01        = 154,
	SP_R6_STAGE_02        = 155,
	SP_R6_STAGE_03        = 156,
	SP_R6_STAGE_04        = 157,
	SP_R6_STAGE_05        = 158,
	
	SP_R7_STAGE_01        = 159,
	SP_R7_STAGE_02        = 160,
	SP_R7_STAGE_03        = 161,
	SP_R7_STAGE_04        = 162,
	SP_R7_STAGE_05        = 163,
	
	SP_R8_STAGE_01        = 164,
	SP_R8_STAGE_02        = 165,
	SP_R8_STAGE_03        = 166,
	SP_R8_STAGE_04        = 167,
	SP_R8_STAGE_05        = 168,
	
	SP_R9_STAGE_01        = 169,
	SP_R9_STAGE_02        = 170,
	SP_R9_STAGE_03        = 171,
	SP_R9_STAGE_04        = 172,
	SP_R9_STAGE_05        = 173,
	
	SP_R10_STAGE_01       = 174,
	SP_R10_STAGE_02       = 175,
	SP_R10_STAGE_03       = 176,
	SP_R10_STAGE_04       = 177,
	SP_R10_STAGE_05       = 178,

// EV_STG配置 位置IDの定義
	EV_STG01_S_ALL_MDL01_01 = 0x0000 + 179,
	EV_STG01_M_ALL_MDL02_01 = 0x0000 + 180,
	EV_STG02_M_ALL_MDL02_01 = 0x0000 + 181,
	EV_STG01_S_ATK_MDL01_01 = 0x0000 + 182,
	EV_STG01_M_ATK_MDL02_01 = 0x0000 + 183,
	EV_STG01_M_ATK_MDL01_02 = 0x0000 + 184,
	
//R3 ステージ01 ザビーネの配置場所
	STG01_S_ALL_MDL01_01PSY = 0x0000 + 185,
	
	/// <summary>
	/// The event ids resume at 186, after the PSY entry took 185. That entry is a value of its own,
	/// separate from STG01_S_ALL_MDL01_01 at 0.
	/// </summary>
	EV_STG01_M_ALL_MDL01_02 = 0x0000 + 186,
	EV_STG01_M_ALL_MDL01_03 = 0x0000 + 187,
	EV_STG01_M_ALL_MDL01_04 = 0x0000 + 188,

	/// <summary>
	/// MAX is 189, the number of placement ids from 0 to 188. STG01_F00_PL00 shares 0 and adds
	/// nothing to the count.
	/// </summary>
	MAX,
}
