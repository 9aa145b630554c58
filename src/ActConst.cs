public enum ADZ_STATE
{
	//! 通常
	NORMAL
}

/// <summary>
/// Slot indices into the boss attack's general-purpose values.
/// </summary>
public enum ATK_ENB_HANYOU
{
	//!<汎用１
	HP_STATE,
	//!<汎用2
	HP_STATE_MOT_STATE,
	//!<汎用3
	LOCK_THINK_PLAYER,
	//!<汎用4
	MOVE_POS,
	//!<汎用5
	MOVE_DOWN,
	//!<汎用6第2被弾カウント
	TITAN_PHASE_CHARGE
};

public enum ATK_EN_HANYOU
{
	//!<汎用１
	HP_STATE,
};

public enum ATK_PL_HANYOU
{
	//!<汎用１
	HP_STATE,
	//!<汎用２
	PAD_ROT_NUTRAL,
	//!<汎用３
	TGT_CHARA_TYPE,
	//!<汎用４
	TGT_CHARA_IDX,
	//!<汎用５
	TGT_CHARA_NODE,
};

public enum ACT_BGZ_STATE
{
	//!<通常
	NORMAL,
	//!<上昇
	MOVE_UP,
	//!<移動
	MOVE_POS,
	//!<上下移動
	MOVE,
	//!<下降
	MOVE_DOWN,
	//!<着地
	MOVE_TYAKUTI,
};

public enum ACT_WND_STATE
{
	//!<ヌル
	NONE,
	//!<下地ウィンドウのみ
	NO_TOUCH,
	//!<退出する
	EXIT,
	//!<復活する
	REVIVE_A,
	//!<復活する: 他2個
	REVIVE_B,
	//!<復活する: 他3個
	REVIVE_C,
	//!<フレンド復活する
	REVIVE_FRIEND_A,
	REVIVE_FRIEND_B,
	REVIVE_FRIEND_C,
	REVIVE_FRIEND_D,
	REVIVE_FRIEND_E,
	//!<復活待ち
	REVIVE_WAIT,
	CHAT,
	INFO,
	ERROR,
};

/// <summary>
/// Stage ids start at -1 for NONE, so VELRENIA_TEST_1 is 0. Real stages therefore begin at index 0
/// when used as an array index.
/// </summary>
public enum ACT_STAGE
{
	NONE = -1,
	VELRENIA_TEST_1,
	VELRENIA_TEST_2,
	
	//!<ランク0ミッション0		国際練習場
	RANK00_MISSION01_STAGE01,
	
	//!<ランク1ミッション0		荒野
	RANK01_MISSION01_STAGE01,
	//!<ランク1ミッション0_2		荒野２
	RANK01_MISSION01_STAGE02,
	
	//!<ランク1ミッション1		本州、北海道
	RANK01_MISSION02_STAGE01,
	//!<ランク1ミッション1_2		本州、北海道2
	RANK01_MISSION02_STAGE02,
	
	//!<ランク2ミッション0		海上
	RANK02_MISSION01_STAGE01,
	//!<ランク2ミッション0_2		海上2
	RANK02_MISSION01_STAGE02,
	
	//!<ランク2ミッション1		研究所
	RANK02_MISSION02_STAGE01,
	//!<ランク2ミッション1_2		研究所2
	RANK02_MISSION02_STAGE02,
	
	//!<ランク2ミッション2		自然公園
	RANK02_MISSION03_STAGE01,
	//!<ランク2ミッション2_2		自然公園2
	RANK02_MISSION03_STAGE02,
	//!<ランク2ミッション2_3		自然公園3
	RANK02_MISSION03_STAGE03,
	
	//!<ランク3ミッション0		城
	RANK03_MISSION01_STAGE01,
	//!<ランク3ミッション0_2		城2
	RANK03_MISSION01_STAGE02,
	
	//!<ランク3ミッション1		宇宙
	RANK03_MISSION02_STAGE01,
	//!<ランク3ミッション1_2		宇宙2
	RANK03_MISSION02_STAGE02,
	
	//!<ランク3ミッション2		祠
	RANK03_MISSION03_STAGE01,
	//!<ランク3ミッション2_2		祠2
	RANK03_MISSION03_STAGE02,
	//!<ランク3ミッション2_3		祠3
	RANK03_MISSION03_STAGE03,
	
	//!<ランク3ミッション3		ボス戦
	TEST_BOSS_STAGE_APS,
	
	/// <summary>
	/// MAX equals the stage count, because NONE is -1 and all stages follow from 0.
	/// </summary>
	MAX
}

//!<ウィンドウタイプ
public enum ACT_WINDOW_TYPE
{
	//!<自爆復帰
	REVIVE_A,
	REVIVE_B,
	REVIVE_C,
	//!<救護復帰
	REVIVE_FRIEND_A,
	REVIVE_FRIEND_B,
	REVIVE_FRIEND_C,
	REVIVE_FRIEND_D,
	REVIVE_FRIEND_E,
	//!<退出
	EXIT,
	//!<チャット
	CHAT,
	//!<情報
	INFO,
	//!<エラー
	ERROR,

	MAX,
}

public enum ACT_YUKA_TYPE
{
	DOKU,
	//!<マグマ
	MAGUMA,
	MAX,
}

/// <summary>
/// Digit sprites: NO_n has the value n, so a digit can be cast directly to this enum.
/// </summary>
public enum ACT_UI_SUUJI
{
	NO_0,
	NO_1,
	NO_2,
	NO_3,
	NO_4,
	NO_5,
	NO_6,
	NO_7,
	NO_8,
	NO_9,
	MAX
};

/// <summary>
/// Four digit positions plus the colon, for an HH:MM-style display.
/// </summary>
public enum ACT_UI_TIME
{
	//!< 時
	TIME_1,
	TIME_2,
	//!< 分
	TIME_3,
	TIME_4,
	//!< コロン
	CORON,
	//!< 終わり
	MAX
};

/// <summary>
/// Digit positions up to thousands; values up to 9999 fit in four digits.
/// </summary>
public enum ACT_UI_KETA
{
	KETA_1,
	KETA_10,
	KETA_100,
	KETA_1000,
	MAX
};

public enum ACT_TIME_STATE
{
	NONE,
	/// <summary>
	/// The state before the first notice, the default of ActMainCore.m_time_state.
	/// </summary>
	NOTICE_START = NONE,
	NOKORI_10_MIN,
	NOKORI_5_MIN,
	NOKORI_1_MIN,
	END,
};

/// <summary>
/// Backed by sbyte with NONE -1, so values stay in the range -1 to 127 and POISON is 0.
/// </summary>
public enum ACT_ST_ICON_TYPE : sbyte
{
	NONE = -1,
	POISON,
	PARALYSIS,
	SLEEP,
	FREEZE,
	CURSE,
	STUN,
	BURN,
	ANGER,
	CAPTURE,
	STOP,
	AT_UP,
	DF_UP,
	MV_UP,
	AT_DOWN,
	DF_DOWN,
	MV_DOWN,
	DF_PLUS,
	HPSP_PLUS,
	MAX
};
//!< キャラ単体のスペシャルアイコン
public enum ACT_ST_SPECIAL : sbyte
{
	NONE = 0,
	STOP,
	STUN,
	SLEEP,
	SLOW,
	MUTEKI,
	IKARI,
	PHY_AT_CHANGE,
	PHY_DF_CHANGE,
	BEM_AT_CHANGE,
	BEM_DF_CHANGE,
	SPD_CHANGE,
	CRITICAL_CHANGE,
	S_ARMOR,
	ARMOR_CHANGE,
	KAIHUKU_CHANGE,
	SP_KEIGEN,
	SP_SPEED,
	TAKARA,
	TAKARA_100,
	HP_KAIHUKU,
	ALL_AT_CHANGE,
	ALL_DF_CHANGE,
	ATTRI_CHANGE,
	ENC_POISON,
	ENC_PARALYSIS,
	ENC_FREEZE,
	ENC_STUN,
	ENC_SLEEP,
	ENC_BURN,
	HP_CHANGE,
	EN_CHANGE,
	ANGLE_SPEED,
	TRANS_AM,
	//!< 武器装備
	WEAPON_FLAG,
	//!< 武器解除
	WEAPON_FLAG_CLEAR,
	MAX,
	/// <summary>
	/// Second names CActEnemy uses for the ailment timers. KURAI (being hit) and ROUND (rolling) are
	/// the hit timers in slots 2 and 3, the slots CActFlyManager.GetOwnerSlowRate reads and
	/// ACT_PL_MOT_IDX.HIT_FORCE and HIT_ROLL use for a player.
	/// </summary>
	PARALYSIS = ENC_PARALYSIS,
	FROZEN = ENC_FREEZE,
	KURAI = 2,
	ROUND = 3,
};
//!< ステータス異常系
public enum ACT_ST_PARAM
{
	NONE = -1,
	STAGGER,
	POISON,
	FLINCH,
	PARALYSIS,
	FREEZE,
	STUN,
	SLEEP,
	BURN,
	KB,
	CURSE,
	MAX
};

// Repeats ACT_CHARA_TYPE of ACT_CHARA_TYPE.cs, whose members the code uses; the build uses that one.
#if ACT_DUPLICATE_DEFINITIONS
/// <summary>
/// sbyte-backed. NONE comes last, at 3, so a zero-initialised field means PL rather than none.
/// </summary>
public enum ACT_CHARA_TYPE : sbyte
{
	PL,
	EN,
	TW,
	NONE
}
#endif

public enum ACT_STOCK_CHARGE_TYPE
{
	NONE = 0,
	CHARGE_FULL
}

//!<スキルキャプションタイプ
public enum ACT_TELOP_TYPE
{
	//!<開始
	START,
	//!<成功
	COMPLETE,
	//!<失敗
	FAILED
}

// AI広域タイプ
public enum ACT_AI_KYORI_TYPE
{
	ACT_AI_KYORI_NEAR,
	ACT_AI_KYORI_FAR,
	ACT_AI_KYORI_BOTH,
	ACT_AI_KYORI_MAX,
	/// <summary>
	/// The names the AI code uses for the three distance rows of the kyori tables and their count.
	/// </summary>
	CLOSE = ACT_AI_KYORI_NEAR,
	MIDDLE = ACT_AI_KYORI_FAR,
	LONG = ACT_AI_KYORI_BOTH,
	MAX = ACT_AI_KYORI_MAX
};

//--------------------------------------------
// 行動系

// The subtype of the HANYOU event (ActEvent_HANYOU.type); the one-member copy in ActEnemyEventFloorEnums.cs is a repeat.
public enum ACT_EVENT_HANYOU_TYPE
{
	TIMER,
	//!<タイマー２
	TIMER2,
	//!<プレイヤーを見る
	LOCK_THINK_PLAYER,
	//!< 体力
	HP_STATE,
	//!< リザーブ
	COUNT2,
	//!< リザーブ
	COUNT3,
	//!< 足場演出Timer
	ASHIBA_EVENT_TIEMR,
	ASHIBA_EVENT_POS,
	ASHIBA_EVENT_ROT_Y,
	ASHIBA_EVENT_AREA_TYPE,
	//!<ボム置き場所決定用オブジェクト座標計算
	ASHIBA_EVENT_CALC_OBJ_POS,
	//!<ボム置き場所決定用オブジェクト座標計算 補正
	ASHIBA_EVENT_CALC_OBJ_POS_HOSEI,
	//!<ボム置き場所決定用指定I座標
	ASHIBA_EVENT_REQUEST_I,
	//!<ボム置き場所決定用指定J座標
	ASHIBA_EVENT_REQUEST_J,
	//!<ボム置き場所決定用指定座標補間
	ASHIBA_EVENT_REQUEST_HOSEI_I,
	//!<ボム置き場所決定用指定座標補間
	ASHIBA_EVENT_REQUEST_HOSEI_J,
	//!<NPCに見せるためにキャラクタの座標をカメラの前に
	ASHIBA_EVENT_HELP_OBJ_POS,
	//!<二本目タイテストライアウト用
	RYUU_DEAD_CNT,
	//!<二本目タイテストライアウト用
	YUKA_DOKU_CNT,
	//!<二本目タイテストライアウト用
	FISRT_ACTION,
	//!<二本目タイテストライアウト用
	NEXT_ACTION,
	//!<二本目タイテストライアウト用
	YUKA_MAGUMA_CNT,
	//!<二本目タイテストライアウト用
	ARM_MOVE_STEP,
	//!<二本目タイテストライアウト用
	ARM_ENABLE_WAIT,

	//!<2本目城攻めだるま状態
	DIJL_SHOW,
	//!<2本目城上の鳥
	PTR_MOVE_CNT,
	//!<3本目 宇宙ミッション 小惑星ビーム
	ASTR_BEAM_CNT,
	ASH_GND_INIT_VAL,//敵の地上での座標値
	ASH_AIR_INIT_VAL,//敵の空中での座標値
	E_WORLD_INFO,//プレイヤー側のゴシックドレスN拡散P攻撃時のデフォルトの方向を正面にする
	//!<被弾したタイミングを伝える
	KAKUSAN_P_WHELM_HIT_GET,
	//!<討伐できたかどうか
	RADI_DEAD_FLAG,
	EN_NAME_CHECK,
	//!<カテゴリー：登場禁止ステージ
	ENABLE_CNT_HAIKI,
	//!<カテゴリー：城ミッション用
	ENABLE_CNT_LOOP,
	//!<プレイヤースキル使用数
	USE_COUNT,
	//!<タイマー:開放用
	TIMER3,
	//!<3本目タイ&大破用
	WAKU_PHS,
	//!<3本目タイ&大破用
	WAKU_KIND,
	//!<3本目タイ&大破用
	ENT_POS,
	//!<3本目タイ&大破用
	NEXT_EVENT,
	
	//人影UIバトル開始フラグ
	STERT_FLG,
	//!<3本目タイ&大破用
	//!<宇宙ミッションナットビーム（MONO-9開発スタッフロール中）
	ORCAN_FLG,//オルカンは予備として予約してます。使用する場合はorcanやn_beamで使用してください
	/// <summary>
	/// These members follow on from ORCAN_FLG in sequence; any insertion above them renumbers them
	/// all.
	/// </summary>
	BEAM_FLG,
	NUTA_FLG,
	GMNMA_FLG,
	GXN_DAW_FLG,
	NTJ_FLG,
	MNM_GX_PN_1_FLG,
	MNM_GX_PN_2_FLG,
	ORGNIZM_ATTACK_FLG,
	ORGNIZM_ATTACK_ESCAPE_FLG,
	VELRENIA_TIGHTMARE,
	
	//!<2本目城攻めのボスグフCにビームとかを分けるために用意したタイマー用敵対象インデックス
	E_WORK_TARGET_INDEX,
	//!<二本目タイテストライアウト用
	GFJLON_G_TAG,
	//!<3本目ミッション0石像通れるように
	STZ_SHORT_ATK,
	STZ_LONG_ATK,
	STZ_BREATH_ATK,
	
	//!<キャラクター初速取得用インデックス
	AUTO_INIT_SPEED,
	//!<ナットビーム等のレーザーエフェクトで発射参照
	N_LASER,
	N_BEAM,
	N_PGN,
	NDNJL_EVENT_NO,
	N_NUTA,
	N_NMN,
	N_JUPITER,
	N_GMNMA,
	N_MNMGX_PN,
	N_GXN_DAW,
	N_BMPRFR,
	N_DMTM,
	N_KZNKDM,
	N_PRPLN,
	N_ORGN,
	//!<汎用にまとめたい→NHTCは当たり判定発生用フラグ参照
	NHTC_CUR_NO,
	NHTC_BS_CUR_NO,
	NHTC_SHOT_CNT,
	NHTC_BS_SHOT_CNT,
	NHTC_BUL_ACT_NEXT_IDX,
	NHTC_BS_NEXT_ACT,
	WAVCRS_ENT_NO,
	DOP_I_TYPE,
	ORGN_HR_TMR,
	DUMMY,
	//!<ActMainCore passes it on to the first boss
	HAIDO,
	MAX
};

/// <summary>
/// Separate index space from ACT_EVENT_HANYOU_TYPE. Same-named members such as N_LASER have
/// different values in the two enums, so never cast one to the other.
/// </summary>
public enum ACT_EVENT_HANYOU_FLOAT_TYPE
{
	NONE,
	//!<ボス対戦用とくぼ岩が落ちた座標保持用
	ENT_POS,
	ASH_GND_INIT_VAL,//敵の地上での座標値
	ASH_AIR_INIT_VAL,//敵の空中での座標値
	PLAYERY_AREA_INFO,//プレイヤーが利用できる天井の高さ

	//!<2本目城攻めのボスグフCにビームとかを分けるために用意したタイマー用敵対象の高さ座標
	E_WORK_TARGET_POS_Y,
	//!<しばいぬ
	AUTO_GRAV,
	//!<下方向にしか利用しない
	AUTO_OVER_RAY_LIMIT,

	//!<ナットビーム等のレーザーエフェクトで発射参照
	N_LASER,
	N_BEAM,
	N_PGN,
	NDNJL_EVENT_NO,
	N_NUTA,
	N_NMN,
	N_JUPITER,
	TAKEBI_01_SE_FLG,
	TAKEBI_02_SE_FLG,
	TAKEBI_03_SE_FLG,
	TAKEBI_FIRE_SE_FLG,
	N_GMNMA,
	N_MNMGX_PN,
	N_GXN_DAW,
	N_BMPRFR,
	N_DMTM,
	N_KZNKDM,
	N_PRPLN,
	N_ORGN,
	
	WAVCRS_ENT_NO,
	DOP_I_TYPE,
	ORGN_HR_TMR,
	DUMMY,
	MAX
};

public enum ACT_SK_ICN_WARRI
{
	/// <summary>
	/// The trailing comments record each value; keep them in step if the list is reordered.
	/// </summary>
	COUNTER,		// 0
	HIROIC,		// 1
	PIANISSING,		// 2
	ROUND_SLASH,		// 3
	SHIELD_CHARGE,		// 4
	SHIELD_SMASH,		// 5
	SONIC_WAVE,		// 6
	SWORD_RUSH,		// 7
}

//!< アイテム類
public enum ACT_SK_ICN_ITEM
{
	ATK_DEF_UP,
	ATK_UP,
	BURN,
	CURSE,
	DEF_UP,
	FREEZE,
	JIRAI,
	KAIHUKUYAKU,
	PARALYZE,
	POISON,
	SIBIREWANA,
	SLEEP,
	ST_CLEAR,
	STAN,
}

//!< 共用
public enum ACT_SK_ICN_KYOUYUU
{
		ATTACK_UP,
		BAKUDANN,
		CASTTIME_ITTEIKAIJYO,
		CRITICAL_UP,
		DEFENCE_UP,
		FULL_SWING,
		KAIHUKU,
		KAIHUKU3,
		KAISHINN,
		KEMURI_DAMA,
		OTAKEBI1,
		OTAKEBI2,
		OTAKEBI3,
		SEISHINNSYUTYUU,
		SHIELD_DEFENSE,
		SUPER_ARMAGH,
		KAIHI,
}

//!< ハートレス
public enum ACT_SK_ICN_HEAVW
{
	LEAP_ATK,
	ZENPOU_HUKI,
	KAITEN_ATK,
	SHOUMEN_KAITEN,
	SHOUGEKIHA,
	BASAKU,
	TAME_KAITEN_2,
	TAME_KAITEN_3,
	TATAKITUKE_AOE,
}

//!< 斥候系
public enum ACT_SK_ICN_NINJA
{
	DOTON,
	KATON,
	KAGENUI,
	KYUUSYO,
	SLEEP_ATK,
	RENZOKU_KERI,
	SIBIREDAMA,
	KUNAI,
	RENZOKU_GIRI,
	HUUTON,
}

//!< 魔導士系
public enum ACT_SK_ICN_MAGIC
{
	SUMMON_16T,
	FIRE_BALL,
	FIRE_HUKI,
	METEO,
	WATER_BALL,
	FROST_ZERO,
	ICE_LANCE,
	FROST_NOVA,
	THUNDER_BALL,
	THUNDER_AOE,
	THUNDER_KYOUKA,
	CHARGE_LIGHT,
	WIND_CUTTER,
	WIND_KANTSUU,
	WIND_HUKI,
	SAND_STOM,
}

public enum ACT_SK_ICN_TYPE
{
	SKILL_PHYSICAL_ATK,
	SKILL_MAGIC_ATK,
	SKILL_KAIHI,
	SKILL_KYOUKA,
	SKILL_STATUS_CHANGE,
	SKILL_BOUGYO,
	ITEM_KAIHUKU,
	ITEM_KYOUKA,
	ITEM_ENCHANT,
	ITEM_WANA,
	MAX,
};

/// <summary>
/// Statuses are grouped in runs: PL_, EN_ and ENB_ each list the ten effects in the same order.
/// Offsets within a run line up only as long as every run keeps that order.
/// </summary>
public enum ACT_STATUS_CHANGE
{
	NONE = 0,
	/// <summary>
	/// The first row, the lower bound that GetActStatusChangePassiveData checks and falls back to.
	/// </summary>
	EN_DMG_POISUN = NONE,
	STATUS_CLEAR,
	FIRE_DOT,
	DOKU_DOT,
	STUN,	//failure
	NUMBNESS,		//numbness
	SLOW,	//slow
	PL_ST_DMG_STAGGER,
	PL_ST_DMG_POISUN,
	PL_ST_DMG_FLINCH,
	PL_ST_DMG_PARALYSIS,
	PL_ST_DMG_FREEZE,
	PL_ST_DMG_STUN,
	PL_ST_DMG_SLEEP,
	PL_ST_DMG_BURN,
	PL_ST_DMG_KB,
	PL_ST_DMG_CURSE,
	EN_ST_DMG_STAGGER,
	EN_ST_DMG_POISUN,
	EN_ST_DMG_FLINCH,
	EN_ST_DMG_PARALYSIS,
	EN_ST_DMG_FREEZE,
	EN_ST_DMG_STUN,
	EN_ST_DMG_SLEEP,
	EN_ST_DMG_BURN,
	EN_ST_DMG_KB,
	EN_ST_DMG_CURSE,
	ENB_ST_DMG_STAGGER,
	ENB_ST_DMG_POISUN,
	ENB_ST_DMG_FLINCH,
	ENB_ST_DMG_PARALYSIS,
	ENB_ST_DMG_FREEZE,
	ENB_ST_DMG_STUN,
	ENB_ST_DMG_SLEEP,
	ENB_ST_DMG_BURN,
	ENB_ST_DMG_KB,
	ENB_ST_DMG_CURSE,

	PL_MUTEKI,
	//!< しばいぬ
	GCN_DEF_UP_BUFF,
	//!< アヴォアレオ
	BST_ATK_UP_BUFF,
	//!< ミソラ
	BST_PS_ARMOR_BUFF,
	//!< グーフィン
	GIN_SPD_UP_BUFF,
	//!< ザクⅡ
	ZAKUII_ATK_UP_BUFF,
	//!< シグルドライヴ
	SDG_DEF_UP_BUFF,
	//!< プシュケー
	PSA_DEF_UP_BUFF,
	//!< アルトロンフレーム
	GNF_DEF_UP_BUFF,

	//--------------------------------------------
	//!< PILOTバフ
	PILOT_HP_LV1,
	PILOT_HP_LV2,
	PILOT_HP_LV3,
	PILOT_HP_LV4,
	PILOT_HP_LV5,
	PILOT_HP_LV6,
	PILOT_HP_LV7,
	PILOT_HP_LV8,
	PILOT_HP_LV9,
	PILOT_HP_LV10,
	PILOT_ATK_LV1,
	PILOT_ATK_LV2,
	PILOT_ATK_LV3,
	PILOT_ATK_LV4,
	PILOT_ATK_LV5,
	PILOT_ATK_LV6,
	PILOT_ATK_LV7,
	PILOT_ATK_LV8,
	PILOT_ATK_LV9,
	PILOT_ATK_LV10,
	PILOT_DEF_LV1,
	PILOT_DEF_LV2,
	PILOT_DEF_LV3,
	PILOT_DEF_LV4,
	PILOT_DEF_LV5,
	PILOT_DEF_LV6,
	PILOT_DEF_LV7,
	PILOT_DEF_LV8,
	PILOT_DEF_LV9,
	PILOT_DEF_LV10,
	PILOT_SPD_LV1,
	PILOT_SPD_LV2,
	PILOT_SPD_LV3,
	PILOT_SPD_LV4,
	PILOT_SPD_LV5,
	PILOT_SPD_LV6,
	PILOT_SPD_LV7,
	PILOT_SPD_LV8,
	PILOT_SPD_LV9,
	PILOT_SPD_LV10,
	PILOT_EN_LV1,
	PILOT_EN_LV2,
	PILOT_EN_LV3,
	PILOT_EN_LV4,
	PILOT_EN_LV5,
	PILOT_EN_LV6,
	PILOT_EN_LV7,
	PILOT_EN_LV8,
	PILOT_EN_LV9,
	PILOT_EN_LV10,
	//!< PILOTバフ終わり
	//--------------------------------------------

	STUN90,
	STUN120,

	//!< 墓石防御デバフ
	GP2_TS_SPD_UP_BUFF,
	GP2_TS_DEF_UP_BUFF_120,
	GP2_TS_DEF_UP_BUFF_100,
	GP2_TS_DEF_UP_BUFF_30,
	GP2_TS_DEF_UP_BUFF_60,
	WALL01_DEF_UP_BUFF,

	STUN40,
	//!< ホロサイキッカー
	PSY_SPD_UP_BUFF,
	ZZ_ANGLE_SPEED_DOWN,
	Z_ANGLE_SPEED_DOWN,
	ANGLER_VEROCITY_10,
	ANGLER_VEROCITY_30,
	ANGLER_VEROCITY_50,
	ANGLER_VEROCITY_3,
	ANGLER_VEROCITY_0,
	AEG_ZERO_SKYLLA_SPD_UP,
	AEG_ZERO_SKYLLA_ANGLER_VEROCITY_10,
	XIA_GN_DAGGER_DOT,
	XIA_GN_DAGGER_SLOW,
	//!< エクシアトランザム
	XIA_TRANSAM_SPD_UP_BUFF,
	XIA_TRANSAM_ATK_UP_BUFF,
	XIA_TRANSAM_TRANSAM_ST,
	XIA_TRANSAM_TRANSAM_LP,

	SFD_DRAGOON_SPD_UP,
	QUB_SPD_DOWN_DEBUFF,
	QUB_ATK_DOWN_DEBUFF,

	SPEED_VEROCITY_0,
	SPEED_VEROCITY_10,
	SPEED_VEROCITY_30,
	SPEED_VEROCITY_50,
	SPEED_VEROCITY_150,

	//!< wze
	WZE_SPD_UP_BUFF,
	WZE_DEF_UP_BUFF,
	WZE_COLOR_CHANGE,
	//!< wikir7隠れ
	IJS_HIDE_BUFF_7,
	IJS_HIDE_BUFF_CLEAR,
	//!< wzeRo
	WZE_ZERO_SYS_SPD_UP_BUFF,
	WZE_ZERO_SYS_ATK_UP_BUFF,
	WZE_ZERO_SYS_COLOR_CHANGE,

	//!< ngdスキル1が重ならないように
	NGD_PSYCO_FRAME_SPD_UP_BUFF,
	NGD_PSYCO_FRAME_DEF_UP_BUFF,
	NGD_PSYCO_FRAME_COLOR_CHANGE,
	NGD_HIDE_BUFF_5,
	NGD_HIDE_BUFF_CLEAR,

	//!< gyan
	GND_ANGLE_SPEED_DOWN,

	//!< gyav
	GYA_BEAMS_YEL_BUFF,
	EN_BST_ATK_UP_BUFF,

	//!< gnl
	DTN_WING_COMBO_BUFF,
	DST_HIDE_BUFF_0,
	DST_HIDE_BUFF_1,
	DST_HIDE_BUFF_CLEAR,
	//!< 最大数
	MAX,
	/// <summary>
	/// The names ActionMsTopView uses for the first level of each pilot buff (it adds the level - 1).
	/// </summary>
	PASSIVE_CHANGE_HP_MAX_LV1 = PILOT_HP_LV1,
	PASSIVE_CHANGE_ATTACK_LV1 = PILOT_ATK_LV1,
	PASSIVE_CHANGE_DEFENSE_LV1 = PILOT_DEF_LV1,
	PASSIVE_CHANGE_EN_MAX_LV1 = PILOT_EN_LV1
};

//!< ステータス変化文字
public enum ACT_STATUS_CHANGE_MOJI
{
	/// <summary>
	/// NONE is -1 so ATTACK_DOWN is 0; MAX is the count of displayable texts.
	/// </summary>
	NONE = -1,
	ATTACK_DOWN,
	ATTACK_UP,
	BLEED,
	BURN,
	COUNTER_ATK,
	CRITICAL,
	CRITICAL_UP,
	CURE,
	CURSE,
	DEFENSE_DOWN,
	DEFENSE_UP,
	DISARM,
	FEAR,
	FREEZE,
	GUARD_BREAK,
	HP_UP,
	INSTANT_CAST,
	MAX_HP_UP,
	MOVE_DOWN,
	NO_DAMAGE,
	NO_MOVE,
	PARALYSIS,
	POISON,
	RESIST_DOWN,
	RESIST_UP,
	ROOT,
	SLEEP,
	SNARE,
	SP_RESOCOVERY_UP,
	SP_DOWN,
	SP_UP,
	SPEED_DOWN,
	SPEED_UP,
	STAMINA_DOWN,
	STAMINA_DOWN2,
	STAMINA_DOWN3,
	STUN,
	TAUNT,
	TOLERANT_UP,
	TRAP,
	MAX
};

public enum ACT_TGT : sbyte
{
	NONE=0	,//!<なし
	MYSELF	,//!<自分
	TEKI_ALL	,//!<敵全体
	MIKATA_ALL	,//!<味方全
	OTHER			//!<その他
};

/// <summary>
/// The handshake steps alternate between the player side and the enemy side; the order here is the
/// expected progression.
/// </summary>
public enum ACT_SYNC_ATTACK_STATE : sbyte
{
	NONE,//!<なし
	READY,//!<プレイヤーが敵のリクエスト準備完了
	READY_WAIT,//!<敵が全プレイヤーのリクエスト準備完了を待ち中
	READY_SEND_WAIT,//!<敵がリクエスト送信完了通知を待ち中
	READY_SEND_OK,//!<プレイヤーがリクエスト送信完了通知
	READY_OK,//!<敵が全プレイヤーのリクエスト送信完了
	ACT_END,//!<プレイヤーが敵演出完了
	END_WAIT,//!<敵が演出完了通知待ち中
	END,//!<敵演出完了
	TGT_CHANGE_LOCK,
	/// <summary>
	/// The name the bosses use for NONE: no request yet, so the boss picks an attack.
	/// </summary>
	NO_DATA = NONE
};

// Repeats ACT_IKARI_TGT of ActEnemyEventFloorEnums.cs, whose TEKI and TEKI_ALL the code uses; the build uses that one.
#if ACT_DUPLICATE_DEFINITIONS
public enum ACT_IKARI_TGT
{
	/// <summary>
	/// EN is explicitly 0, so the default value of an ACT_IKARI_TGT field targets enemies.
	/// </summary>
	EN = 0,
	PL,
	MAX
};
#endif

public enum ACT_ACT_WJ_T_ID
{
	N_NORMAL,
	ASH_LOOP,
	ASH_FIRE,
	DRG_IDL,
	DRG_FAN,
	KLT_IDL,
	SWG_COOL,
	KND_FRM,
	KND_IDL,
	KND_STP,
	SDL_DMY,
	DRG_DAM,
	SWG_IDL,
	SWG_STP,
	NET_F3,
	NET_F2,
	NET_F4,
	DOP_IDL,
	NAC_N_IDLE,
	SNE_IDL,
	KZN_IDL,
	NCN_IDL,
	N_ENDLESS,
	SLF_IDL,
	DJL_DMY,
}

public enum ACT_TUTORIAL_MODE
{
	NONE = 0,
	OFF = NONE,
	ON,
	MAX
};

public enum ACT_TUTORIAL_STATE
{
	NONE = 0,
	MOVE,
	VERNIER,
	MAIN_ATK,
	SUB_ATK,
	SKILL,
	EXIT,
	END
};

public enum ACT_TUTORIAL_FUK
{
	MOVE = 0,
	ATTACK1,
	ATTACK2,
	ATTACK3,
	ATTACK4,
	ATTACK2_2,
	ATTACK3_2,
	ATTACK4_2,
	LOCKON,
	LOCKON_LONG,
	CHAT,
	EXIT,
	CHANGE,
	MAX
};

public enum ACT_MSG_TYPE
{
	WARNING,
	ALERM,
	MAX
};

public enum ACT_MSG_STRB
{
	STRB01 = 0,
	STRB02,
	STRB03,
	STRB04,
	MAX
};

public enum ACT_MSG_HITATA
{
	HIT_BODY = 0,
	HIT_CORE,
	HIT_GAUGE,
	MAX
};

public enum ACT_MSG_POTI
{
	POTI01 = 0,
	POTI02,
	POTI03,
	POTI04,
	POTI05,
	POTI06,
	POTI07,
	POTI08,
	POTI09,
	POTI10,
	MAX
};
