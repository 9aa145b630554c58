/*
	ACT_EN_AI_EX列挙
*/
public enum ACT_EN_AI_EX { NONE = -1,													//!< なし


	/// <summary>
	/// Because NONE is -1, this first real entry is 0. A zeroed or default-initialised field
	/// therefore reads as ZAKU_RED_EX_1, not NONE, so "no behaviour" has to be set explicitly.
	/// </summary>
	ZAKU_RED_EX_1,													//!< ザクレロ脳天起こし
	FU_001_001_KAKU_1 = ZAKU_RED_EX_1,												//!< the first row, the lower bound of GetActEnAiExData
	ZAKU_RED_EX_2,													//!< ザクレロ近距離攻撃


	ZAKU_RED_EX_3,													//!< ザクレロ遠距離攻撃
	ZAKU_EX_1,														//!< ザク脳天起こし
	ZAKU_EX_2,														//!< ザク近距離攻撃
	ZAKU_EX_3,														//!< ザク遠距離攻撃
	GUF_EX_1,														//!< グフ脳天起こし


	GUF_EX_2,														//!< グフ近距離攻撃
	GUF_EX_3,														//!< グフ遠距離攻撃
	DOM_2_1_EX_1,													//!< ドム2脳天起こしゴッド
	DOM_2_1_EX_2,													//!< ドム2近距離攻撃ゴッド
	DOM_2_1_EX_3,													//!< ドム2遠距離攻撃ゴッド


	DOM_2_2_EX_1,													//!< ドム2脳天起こしスペシャル
	DOM_2_2_EX_2,													//!< ドム2近距離攻撃スペシャル
	DOM_2_2_EX_3,													//!< ドム2遠距離攻撃スペシャル
	DOM_2_3_EX_1,													//!< ドム2脳天起こしザメル
	DOM_2_3_EX_2,													//!< ドム2近距離攻撃ザメル


	DOM_2_3_EX_3,													//!< ドム2遠距離攻撃ザメル
	GYA_EX_1,														//!< ギャン1脳天起こし
	ZK1_EX_1,														//!< 量産型ゼク脳天起こし
	CGU_EX_1,														//!< アッシマー脳天起こしDT
	CGU_EX_2,														//!< アッシマー近距離攻撃DT


	CGU_EX_3,														//!< アッシマー遠距離攻撃DT
	/// <summary>
	/// Entries get numbers by position, not by their suffix. ZAKU_RED_EX_3 is 2 and this one is 23,
	/// so a unit's variants cannot be found by adding an offset to its first entry.
	/// </summary>
	ZAKU_RED_EX_4,													//!< ザクレロ地形で止まるDT
	ZAKU_RED_EX_5,													//!< ザクレロシールドorブレイブ攻撃DT
	ZAKU_RED_EX_6,													//!< ザクレロ後ろアローモードで援護を呼ぶ
	GYA_EX_2,														//!< ギャンシールドorブレイブ攻撃DT


	GYA_EX_3,														//!< ギャンビットorブレイブ攻撃DT
	ZK1_EX_2,														//!< 量産型ゼクブレイブorエネルギータックル攻撃DT
	DOM_EX_1,														//!< ドム脳天起こし偏食と共通
	DOM_EX_2,														//!< ドム遠距離攻撃スペシャル
	MGN_EX_1,														//!< マゼランアタック脳天起こし偏食と共通


	MGN_EX_2,														//!< マゼランキャッチ脳天起こし偏食と共通
	MGN_EX_3,														//!< マゼラン遠距離攻撃DT偏食と共通
	AEG_EX_1,														//!< エグザビー脳天起こし
	AEG_EX_2,														//!< エグザビー近距離攻撃
	AEG_EX_3,														//!< エグザビー遠距離攻撃


	ZG2_EX_1,														//!< ZGMF-1000脳天起こし
	ZG2_EX_2,														//!< ZGMF-1000近距離攻撃
	ZG2_EX_3,														//!< ZGMF-1000遠距離攻撃
	BGZ_EN_EX_1,													//!< ビグデグ行動パターン(BGZのバグ回避)
	ZKW_EX_1,														//!< ゼク・ウォー脳天起こし


	GZW_EX_1,														//!< ガズウ脳天起こし
	XIA_EX_1,														//!< シャクティ脳天起こし
	GND_EX_1,														//!< ゲーンズゴッド脳天起こし
	ALS_EX_1,														//!< アルグス脳天起こし
	BST_EX_1,														//!< バゾゥ１脳天起こし


	FRD_EX_1,														//!< 赤フリト脳天起こし
	DTN_EX_1,														//!< ディンゴ１脳天起こし
	DTN_EX_2,														//!< ディンゴ１遠距離
	THE_EX_1,														//!< ザクフェデ脳天起こし
	THE_EX_2,														//!< ザクフェデ遠距離攻撃


	/// <summary>
	/// This is the count of real entries, 52 here (0 to 51), so it can size a per-behaviour array.
	/// Inserting a member anywhere shifts every later value and MAX with it.
	/// </summary>
	MAX,															//!< 最大数
} // ACT_EN_AI_EX
/*
	ACT_EN_APPEAR列挙
*/
public enum ACT_EN_APPEAR { NONE = -1			// !<なし
				, START							// !<開始
				, WAIT							// !<待ち中
				, ENEMY							// !<敵発見
				, DEAD							// !<死んだ
				, GROUP_ALL						// !<グループ
				, GROUP_COUNT					// !<グループの何人
				, GROUP_ALL_DEAD				// !<グループの完全敵全滅
				, GROUP_COUNT_DEAD				// !<グループの何人が死んだ
				, AREA

				, AREA_GROUP_ALL_DEAD
				, AREA_PL_IDX
				, SHOUKAN
				, MIMIC							// !<ミミックが動くタイミング
};	// END ACT_EN_APPEAR

/*
	ACT_EN_FAMILY列挙
*/
public enum ACT_EN_FAMILY { PLAYER = -1,
					 // !<以下敵用
					 BEAST,					// !<野獣
					 /// <summary>
					 /// PLAYER is -1, so enemy families start at 0 here. A default-initialised
					 /// family field reads as BEAST rather than PLAYER.
					 /// </summary>
					 UNDEAD,				// !<アンデット
					 HUMAN,					// !<人間
					 DEMI_HUMAN,			// !<亜人
					 DEAMON,				// !<魔人
					 GIANT,					// !<巨人
					 ELEMENT,				// !<大地の力
					 MACHINE,				// !<機械
					 DRAGON,				// !<ドラゴン

					 /// <summary>
					 /// This is the number of enemy families, 9, and excludes PLAYER.
					 /// </summary>
					 MAX,

};	// END ACT_EN_FAMILY

/*
	ACT_EN_JOB列挙
*/
public enum ACT_EN_JOB { NONE = -1				// !<なし
				, ZAKU_1						// !<ザクレロ
				, COCO_ORK_001 = ZAKU_1			// !<the first row, the lower bound of GetActEnemyData
				, ZAKU_2						// !<グフorザク
				, ZAKU_3						// !<マゼランアタック
				, MAGELLA_ATTACK_1				// !<マゼランアタック

				, GINN_1						// !<ギャン
				, GINN_2						// !<ドム
				, GINN_3						// !<マゼランキャッチ
				, SDG_1							// !<ザク？
				, SDG_2							// !<量産型ゼク

				, DOM_1							// !<ドムbis
				, GUF_1							// !<幻コンバット脳天起こし
				, ZGK_1							// !<ゼク・アイン
				, GOG_1							// !<鬼APS
				, T61_1							// !<赤フリト

				, GEL_1							// !<ゲルスペクター
				, GYA_1							// !<ギャン3
				, CRASH							// !<崩れ落ちる
				, DOP							// !<ドップDT
				, ZGK_2							// !<ゼク・アインex

				, CGU_1							// !<アッシマー
				, ZK1_1							// !<騎士ゼク
				, MGN_1							// !<マゼランアタック
				, GM__1							// !<G-Missile
				, DOM_2							// !<ドム2男

				, CRA_2							// !<クランシェ2
				, AEG_1							// !<エグザビー
				, ZGK_3							// !<ビームライフルゼク
				, GAL_1							// !<ガルボ
				, CRASH_HEALTYPE				// !<病弱メタルフィールド

				, M1A_1							// !<M1アストレイ
				, ZKW_1							// !<ゼク・ウォー
				, ZKW_2							// !<プロトタイプゼク
				, ZKW_3							// !<サーヤ
				, ZKW_4							// !<盾から火縄銃のゼク

				, HZK_1							// !<ギミックラフト
				, GFI_1							// !<ガルフィン
				, CZG_1
				, CGL_1
				, THE_1							// !<ザクフェデ

				, WALL01
				, JGN_1
				, QUB_1							// !<ゲッタードラゴン
				, BGZ_EN						// !<ビグデグ
				, XIA_1							// !<シャクティ

				, DTN_1							// !<ディンゴ1
				, ZZG_1							// !<ゼダ
				, GND_1							// !<ゲーンズ
				, GCN_1							// !<ゲーイン
				, BST_1							// !<バゾウ1

				, ALS_1							// !<アルグス
				, FRD_1							// !<赤フリト
				, ZET_1							// !<ジェダ
				, SFD_1
				, IJS_1

				, GTK_1
				, DUMMY_56
				, DUMMY_57
				, DUMMY_58
				, DUMMY_59
				, DUMMY_60

				, MAX							// !<最大職数
};	// END ACT_EN_JOB
/*
	ACT_EVENT列挙
*/
public enum ACT_EVENT : byte{ NONE,									///!< なし。状態のリセットに利用
				/// <summary>
				/// NONE is 0, so a zero-filled event slot reads as "no event". That is what
				/// resetting to NONE relies on.
				/// </summary>
				SYNC_INIT,							///!< シンク
				SYNC_INIT_ALL,						///!< シンク

				///	キーフレーム送信
				SYNC_START,							///!< シンクスタート

				//------------------------------------------
				//			状態チェンジ以下
				//------------------------------------------
				IDLE,								///!< アイドル
				/// <summary>
				/// The byte backing limits this list to 256 members including MAX. Every value
				/// comes from declaration order, so inserting or reordering renumbers all later
				/// events, and peers must agree on the numbering to read one another's events.
				/// </summary>
				MOVE,								///!< 移動
				ATTACK,								///!< 攻撃
				EN_AI,								///!< Enemy_AI直読み

				DAMAGE,								///!< ダメージ
				DAMAGE_BOSS,						///!< ボスダメージ
				DEAD,								///!< 死んだ
				DEAD_WAIT,							///!< 死んで寝てない

				ALIVE,								///!< 生
				CHANGE_TGT,							///!< ターゲットチェンジ
				CHANGE_TGT_YOYAKU,					///!< ターゲットチェンジ予約
				
				CLEAR_MAHOU,						///!< ステージクリア魔方陣出現
				CLEAR_OK,							///!< ステージクリア確定

				TAKARA_GET,							///!< お宝取得
				ATTACK_BOSS,						///!< ボス攻撃
				/// <summary>
				/// These boss-attack events are separate members because each one is a different
				/// step. They share a comment but not a value.
				/// </summary>
				ATTACK_BOSS_SYNC,					///!< ボス攻撃
				ATTACK_BOSS_SYNC_OK,				///!< ボス攻撃

				ATTACK_BOSS_SYNC_END_OK,			///!< ボス攻撃
				ATTACK_BOSS_SKIP,					///!< 〆シーン

				ATTACK_BOSS_CHECK,					///!< ボス攻撃
                GMK_SWITCH,                         ///!< ギミック起動
				IKARI,								///!< いかり
				CHAT,								///!< チャット

				EXIT,								///!< 非表示
				CONTINUE_FRIEND_SEND,				///!< コンティニュー規制
				CONTINUE_FRIEND_RECV,				///!< コンティニュー規制

				HELP_CALL,							///!< ヘルプコール
				COMBO_SKILL,						///!< コンボスキル

				FLY_HIT_COUNT,						///!< 飛ばしヒットカウント
				DOOR_IN_OPEN,						///!< 侵入ドア開け
				SET_POS,							///!< 座標設定

				NEXT_IN,							///!< 次ステージへ移動
				SKILL_CHANGE,						///!< スキルチェンジ
				GAME_OVER,							///!< ゲームオーバー
				DEBUG_SKILL_CHANGE,					///!< デバッグ用スキルのスキルチェンジ

                HEAL_STONE_GET,                     ///!< 回復石取得
                ITEM_BOX_GET,                       ///!< アイテムBOX取得
                ITEM_BOX_PL,                        ///!< アイテムBOX情報プレイヤー送信

                /// <summary>
                /// HANYOU carries a subtype from ACT_EVENT_HANYOU_TYPE, which is also byte-backed.
                /// </summary>
                HANYOU,                             ///!<反応送信
                RAID_DEAD_OK,                       ///!<レイドタッグ解除
                START_TIME,                         ///!<開始時間決定
                FORCE_FLOOR_CLEAR,                  ///!<ゴッドが即クリアする
                PL_AI,                              ///!<プレイヤーのAIを起動させる
                
                TGT_POS_ARRIVE,                     ///!<ターゲットポジションに着いた
                CATCH_LOCK,                         ///!<ラ・ミラ・セイバーのキャッチ時ロック合図
                CATCH_UNLOCK,                       ///!<ラ・ミラ・セイバーの解除合図

				/// <summary>
				/// This is the count of events before it, not an event to send.
				/// </summary>
				MAX,
};	// END ACT_EVENT


/*
	ACT_EVENT_FLAG列挙
*/
public enum ACT_EVENT_FLAG : byte {
	/// <summary>
	/// RECV is 0, so it cannot be tested with a bitwise AND: (flags &amp; RECV) is always 0. Test
	/// for it by equality or by the absence of SEND instead.
	/// </summary>
	RECV								= (byte)0,	//!<受信
	/// <summary>
	/// Bit 0, value 1.
	/// </summary>
	SEND								= (byte)( 0b_0000_0001 << 0 ),	//!<送信

	/// <summary>
	/// Bit 1, value 2.
	/// </summary>
	RUN									= (byte)( 0b_0000_0001 << 1 ),	//!<即時処理
	/// <summary>
	/// This works out to 3, with bits 0 and 1 set. It is the same bit pattern as SEND | RUN.
	/// </summary>
	RECV_RUN							= (byte)( 0b_0000_0000 | (0b_0000_0001 << 0 | 0b_0000_0001 << 1) ),	//!<受信かつ即時処理
	/// <summary>
	/// This is its own bit, bit 2, value 4. It is not built from SEND and RUN.
	/// </summary>
	SEND_RUN							= (byte)( 0b_0000_0001 << 2 ),	//!<送信かつ即時処理
};	// ACT_EVENT_FLAG



/*
	ACT_EVENT_HANYOU_TYPE列挙
*/
// Repeats ACT_EVENT_HANYOU_TYPE of ActConst.cs, the fullest copy; the build uses that one.
#if ACT_DUPLICATE_DEFINITIONS
public enum ACT_EVENT_HANYOU_TYPE : byte {
    /// <summary>
    /// This is the only subtype so far, with value 0.
    /// </summary>
    BOSS_TITAN_LR,                      ///<AIがボス戦その1(プレイヤー)
    
    /// <summary>
    /// This is the subtype count, 1 at present.
    /// </summary>
    MAX
};	// ACT_EVENT_HANYOU_TYPE
#endif

/*
	ACT_EXIST状態列挙
*/
public enum ACT_EXIST : sbyte { NONE = 0,									//!<何もなし
				/// <summary>
				/// Values are 0 to 4 in declaration order. NONE is 0, so a zeroed actor reads as
				/// not existing.
				/// </summary>
				ON,										//!<生存時
				/// <summary>
				/// The actor is dead, but it is kept in this state instead of END until the network
				/// timeout has passed.
				/// </summary>
				DEAD_WAIT,								//!<死亡しているが、ネットワークタイムアウト待ちしないといけないとき
				/// <summary>
				/// This is set when a player leaves the network session. It is distinct from
				/// END_UNSUMMON, which is for a companion that is let go.
				/// </summary>
				END,									//!<ネットワークでプレイヤーが抜けたとき
				END_UNSUMMON,							//!<仲間を辞めたとき
				/// <summary>
				/// States CActStage names: STAND waiting on the stage to appear, DRAW shown. They follow
				/// END_UNSUMMON, so the values above keep their numbers.
				/// </summary>
				STAND,
				DRAW,
};	// END ACT_EXIST
/*
	ACT_EX_PLAY_STATE列挙
*/
public enum ACT_EX_PLAY_STATE { NONE = 0,
				/// <summary>
				/// NONE is 0, so the default value means no extra play state.
				/// </summary>
				PLAY,
				END,
};	// ACT_EX_PLAY_STATE
/*
	ACT_FB_TYPE列挙
*/
public enum ACT_FB_TYPE : sbyte { FRONT = 0				// !<前
			, BACK										// !<後
};	// ACT_FB_TYPE
/*
	ACT_FLOOR列挙
*/
public enum ACT_FLOOR { NONE = -1
					, STG01_S_ALL_01
					, STG01_S_ALL_00 = STG01_S_ALL_01	// !<the first row, the lower bound of GetActFloorData
					, STG01_S_ALL_01PSY
					, STG01_S_ALL_02
					, STG01_S_ALL_03
					, STG02_S_ALL_01
					, STG02_S_ALL_02
					, STG01_S_ALL_04
					, STG01_S_ALL_05
					, STG02_S_ALL_03
					, STG02_S_ALL_04
					, STG02_S_DEF_01
					, STG02_S_DEF_02
					, STG01_S_DEF_05
					, STG01_S_DEF_06
					, STG03_S_ALL_01
					, STG03_S_ALL_02
					, STG03_S_DEF_02
					, STG03_S_DEF_03
					, STG01_S_ATK_01
					, STG01_M_ATK_01
					, STG02_S_ALL_05
					, STG02_M_ALL_01
					, STG02_S_DEF_03
					, STG02_M_DEF_02
					, STG01_S_ALL_13
					, STG01_M_ALL_12
					, STG03_S_ALL_03
					, STG03_M_ALL_01
					, STG01_S_DEF_07
					, STG01_M_DEF_04
					, STG01_S_ALL_07
					, STG01_M_ALL_01
					, STG01_S_ATK_03
					, STG01_M_ATK_02
					, STG02_S_ATK_02
					, STG02_M_ATK_03
					, STG03_S_ALL_05
					, STG03_M_ALL_02
					, STG03_S_ATK_06
					, STG03_M_ATK_08
					, STG02_S_DEF_06
					, STG02_M_DEF_07
					, STG01_S_DEF_01
					, STG01_M_DEF_01
					, STG01_S_DEF_04
					, STG01_M_DEF_07
					, STG02_S_ALL_07
					, STG02_M_ALL_02
					, STG01_M_ALL_02
					, STG01_M_ALL_03
					, STG03_S_ALL_06
					, STG03_M_ALL_04
					, STG02_M_ATK_01
					, STG02_M_ATK_02
					, STG03_M_DEF_06
					, STG03_M_DEF_07
					, STG02_S_DEF_04
					, STG02_M_DEF_04
					, STG03_S_ALL_07
					, STG03_M_ALL_06
					, STG02_S_ALL_08
					, STG02_M_ALL_03
					, STG01_S_ALL_12
					, STG01_M_ALL_14
					, STG03_S_ATK_08
					, STG03_M_ATK_10
					, STG01_S_DEF_08
					, STG01_M_DEF_06
					, STG03_S_ESC_01
					, STG03_M_ESC_02
					, STG03_S_DEF_05
					, STG03_M_DEF_04
					, STG01_S_ATK_04
					, STG01_M_ATK_04
					, STG02_S_ATK_04
					, STG02_M_ATK_04
					, STG03_S_ALL_08
					, STG03_M_ALL_08
					, STG01_S_DEF_03
					, STG01_M_DEF_02
					, STG01_S_DEF_10
					, STG01_M_DEF_08
					, STG02_S_ALL_09
					, STG02_M_ALL_05
					, STG03_S_CAP_01
					, STG03_M_CAP_01
					, STG02_M_ALL_07
					, STG02_M_ALL_08
					, STG03_S_DEF_06
					, STG03_M_DEF_05
					, STG03_S_DEF_07
					, STG03_M_DEF_09
					, STG01_S_ESC_01
					, STG01_M_ESC_01
					, STG02_S_ESC_01
					, STG02_M_ESC_01
					, STG01_S_CAP_01
					, STG01_M_CAP_02
					, STG01_S_ESC_02
					, STG01_M_ESC_04
					, STG03_S_ATK_01
					, STG03_M_ATK_01
					, STG02_S_CAP_01
					, STG02_M_CAP_02
					, STG04_S_ALL_01
					, STG04_M_ALL_01
					, STG01_S_ALL_10
					, STG01_M_ALL_04
					, STG02_S_ALL_11
					, STG02_M_ALL_10
					, STG02_M_ESC_03
					, STG02_M_ESC_04
					, STG02_M_ESC_05
					, STG03_M_ESC_03
					, STG03_M_ESC_04
					, STG03_M_ESC_05
					, STG01_M_ATK_05
					, STG01_M_ATK_06
					, STG01_M_ATK_07
					, STG02_M_ALL_11
					, STG02_M_ALL_12
					, STG02_M_ALL_13
					, STG03_M_ALL_09
					, STG03_M_ALL_10
					, STG03_M_ALL_11
					, STG04_M_ALL_02
					, STG04_M_ALL_03
					, STG04_M_ALL_04
					, TEST_STAGE_01			// testステージ
					, TEST_STAGE_02			// testステージ
					, TEST_BOSS_STAGE_APS	// testステージ
					, TEST_BOSS_STAGE_ADZ	// testステージ
					, TEST_BOSS_STAGE_BGZ	// testステージ
					, TEST_BOSS_STAGE_GP2	// testステージ
					, TEST_BOSS_STAGE_PRV	// testステージ
					, TEST_BOSS_STAGE_PSY	// testステージ
					, TEST_BOSS_STAGE_DST	// testステージ
					, TEST_BOSS_STAGE_QUB	// testステージ
					, TEST_BOSS_STAGE_WZE	// testステージ
					, TEST_BOSS_STAGE_TNX	// testステージ

					, SP_R3_STAGE_01
					, SP_R3_STAGE_02
					, SP_R3_STAGE_03
					, SP_R3_STAGE_04
					, SP_R3_STAGE_05

					, SP_R4_STAGE_01
					, SP_R4_STAGE_02
					, SP_R4_STAGE_03
					, SP_R4_STAGE_04
					, SP_R4_STAGE_05

					, SP_R5_STAGE_01
					, SP_R5_STAGE_02
					, SP_R5_STAGE_03
					, SP_R5_STAGE_04
					, SP_R5_STAGE_05

					, SP_R6_STAGE_01
					, SP_R6_STAGE_02
					, SP_R6_STAGE_03
					, SP_R6_STAGE_04
					, SP_R6_STAGE_05

					, SP_R7_STAGE_01
					, SP_R7_STAGE_02
					, SP_R7_STAGE_03
					, SP_R7_STAGE_04
					, SP_R7_STAGE_05

					, SP_R8_STAGE_01
					, SP_R8_STAGE_02
					, SP_R8_STAGE_03
					, SP_R8_STAGE_04
					, SP_R8_STAGE_05

					, SP_R9_STAGE_01
					, SP_R9_STAGE_02
					, SP_R9_STAGE_03
					, SP_R9_STAGE_04
					, SP_R9_STAGE_05

					, SP_R10_STAGE_01
					, SP_R10_STAGE_02
					, SP_R10_STAGE_03
					, SP_R10_STAGE_04
					, SP_R10_STAGE_05

					, EV_STG01_S_ALL_01
					, EV_STG01_M_ALL_01
					, EV_STG02_M_ALL_01
					, EV_STG01_S_ATK_01
					, EV_STG01_M_ATK_01
					, EV_STG01_M_ATK_02
					, EV_STG01_M_ALL_02
					, EV_STG01_M_ALL_03
					, EV_STG01_M_ALL_04

					, MAX					// !<最大数
};	// END ACT_FLOOR
/*
	ACT_FLOOR_SET列挙
*/
public enum ACT_FLOOR_SET { NONE = -1		// !<なし
					, RNK00_MSN01_STG01_S_ALL_01		//0
					, STG01_FS_ALL_01 = RNK00_MSN01_STG01_S_ALL_01	// !<the first row, the lower bound of GetActFloorSetData
					, RNK00_MSN01_STG01_S_ALL_01PSY
					, RNK01_MSN01_STG01_S_ALL_01		//1
					, RNK01_MSN01_STG01_S_ALL_02
					, RNK01_MSN02_STG02_S_ALL_01		//2
					, RNK01_MSN02_STG02_S_ALL_02
					, RNK02_MSN01_STG01_S_ALL_01		//3
					, RNK02_MSN01_STG01_S_ALL_02
					, RNK02_MSN02_STG02_S_ALL_01		//4
					, RNK02_MSN02_STG02_S_ALL_02
					, RNK02_MSN03_STG02_S_DEF_01		//5
					, RNK02_MSN03_STG02_S_DEF_02
					, RNK02_MSN04_STG01_S_DEF_01		//6
					, RNK02_MSN04_STG01_S_DEF_02
					, RNK02_MSN05_STG03_S_ALL_01		//7
					, RNK02_MSN05_STG03_S_ALL_02
					, RNK02_MSN06_STG03_S_DEF_01		//8
					, RNK02_MSN06_STG03_S_DEF_02
					, RNK03_MSN01_STG01_S_ATK_01		//9
					, RNK03_MSN01_STG01_M_ATK_01
					, RNK03_MSN02_STG02_S_ALL_01		//10
					, RNK03_MSN02_STG02_M_ALL_01
					, RNK03_MSN03_STG02_S_DEF_01		//11
					, RNK03_MSN03_STG02_M_DEF_01
					, RNK03_MSN04_STG01_S_ALL_01		//12
					, RNK03_MSN04_STG01_M_ALL_01
					, RNK03_MSN05_STG03_S_ALL_01		//13
					, RNK03_MSN05_STG03_M_ALL_01
					, RNK03_MSN06_STG01_S_DEF_01		//14
					, RNK03_MSN06_STG01_M_DEF_01
					, RNK04_MSN01_STG01_S_ALL_01		//15
					, RNK04_MSN01_STG01_M_ALL_01
					, RNK04_MSN02_STG01_S_ATK_01		//16
					, RNK04_MSN02_STG01_M_ATK_01
					, RNK04_MSN03_STG02_S_ATK_01		//17
					, RNK04_MSN03_STG02_M_ATK_01
					, RNK04_MSN04_STG03_S_ALL_01		//18
					, RNK04_MSN04_STG03_M_ALL_01
					, RNK04_MSN05_STG03_S_ATK_01		//19
					, RNK04_MSN05_STG03_M_ATK_01
					, RNK04_MSN06_STG02_S_DEF_01		//20
					, RNK04_MSN06_STG02_M_DEF_01
					, RNK05_MSN01_STG01_S_DEF_01		//21
					, RNK05_MSN01_STG01_M_DEF_01
					, RNK05_MSN02_STG02_S_ALL_01		//22
					, RNK05_MSN02_STG02_M_ALL_01
					, RNK05_MSN03_STG01_S_ALL_01		//23
					, RNK05_MSN03_STG01_M_ALL_01
					, RNK05_MSN04_STG03_S_ALL_01		//24
					, RNK05_MSN04_STG03_M_ALL_01
					, RNK05_MSN05_STG02_S_ATK_01		//25
					, RNK05_MSN05_STG02_M_ATK_01
					, RNK05_MSN06_STG03_S_DEF_01		//26
					, RNK05_MSN06_STG03_M_DEF_01
					, RNK06_MSN01_STG02_S_DEF_01		//27
					, RNK06_MSN01_STG02_M_DEF_01
					, RNK06_MSN02_STG03_S_ALL_01		//28
					, RNK06_MSN02_STG03_M_ALL_01
					, RNK06_MSN03_STG02_S_ALL_01		//29
					, RNK06_MSN03_STG02_M_ALL_01
					, RNK06_MSN04_STG01_S_ALL_01		//30
					, RNK06_MSN04_STG01_M_ALL_01
					, RNK06_MSN05_STG02_S_ATK_01		//31
					, RNK06_MSN05_STG02_M_ATK_01
					, RNK06_MSN06_STG01_S_DEF_01		//32
					, RNK06_MSN06_STG02_M_DEF_01
					, RNK07_MSN01_STG03_S_ESC_01		//33
					, RNK07_MSN01_STG03_M_ESC_01
					, RNK07_MSN02_STG01_S_ATK_01		//34
					, RNK07_MSN02_STG01_M_ATK_01
					, RNK07_MSN03_STG02_S_ATK_01		//35
					, RNK07_MSN03_STG02_M_ATK_01
					, RNK07_MSN04_STG03_S_ALL_01		//36
					, RNK07_MSN04_STG03_M_ALL_01
					, RNK07_MSN05_STG01_S_DEF_01		//37
					, RNK07_MSN05_STG01_M_DEF_01
					, RNK07_MSN06_STG02_S_ALL_01		//38
					, RNK07_MSN06_STG02_M_ALL_01
					, RNK08_MSN01_STG03_S_CAP_01		//39
					, RNK08_MSN01_STG03_M_CAP_01
					, RNK08_MSN02_STG02_S_ALL_01		//40
					, RNK08_MSN02_STG02_M_ALL_01
					, RNK08_MSN03_STG03_S_DEF_01		//41
					, RNK08_MSN03_STG03_M_DEF_01
					, RNK08_MSN04_STG03_S_ESC_01		//42
					, RNK08_MSN04_STG03_M_ESC_01
					, RNK08_MSN05_STG02_S_ESC_01		//43
					, RNK08_MSN05_STG02_M_ESC_01
					, RNK08_MSN06_STG01_S_CAP_01		//44
					, RNK08_MSN06_STG01_M_CAP_01
					, RNK09_MSN01_STG01_S_ESC_01		//45
					, RNK09_MSN01_STG01_M_ESC_01
					, RNK09_MSN02_STG03_S_ATK_01		//46
					, RNK09_MSN02_STG03_M_ATK_01
					, RNK09_MSN03_STG02_S_CAP_01		//47
					, RNK09_MSN03_STG02_M_CAP_01
					, RNK09_MSN04_STG04_S_ALL_01		//48
					, RNK09_MSN04_STG04_M_ALL_01
					, RNK09_MSN05_STG01_S_ALL_01		//49
					, RNK09_MSN05_STG01_M_ALL_01
					, RNK09_MSN06_STG02_S_ALL_01		//50
					, RNK09_MSN06_STG02_M_ALL_01
					, RNK10_MSN01_STG02_M_ESC_01		//51
					, RNK10_MSN01_STG02_M_ESC_02
					, RNK10_MSN01_STG02_M_ESC_03
					, RNK10_MSN02_STG03_M_ESC_01		//52
					, RNK10_MSN02_STG03_M_ESC_02
					, RNK10_MSN02_STG03_M_ESC_03
					, RNK10_MSN03_STG01_M_ATK_01		//53
					, RNK10_MSN03_STG01_M_ATK_02
					, RNK10_MSN03_STG01_M_ATK_03
					, RNK10_MSN04_STG02_M_ALL_01		//54
					, RNK10_MSN04_STG02_M_ALL_02
					, RNK10_MSN04_STG02_M_ALL_03
					, RNK10_MSN05_STG03_M_ALL_01		//55
					, RNK10_MSN05_STG03_M_ALL_02
					, RNK10_MSN05_STG03_M_ALL_03
					, RNK10_MSN06_STG04_M_ALL_01		//56
					, RNK10_MSN06_STG04_M_ALL_02
					, RNK10_MSN06_STG04_M_ALL_03
					, TEST_STAGE_01					// testステージ
					, TEST_STAGE_02					// testステージ
					, TEST_BOSS_APS					// testステージ
					, TEST_BOSS_ADZ					// testステージ
					, TEST_BOSS_BGZ					// testステージ
					, TEST_BOSS_GP2					// testステージ
					, TEST_BOSS_PRV					// testステージ
					, TEST_BOSS_PSY					// testステージ
					, TEST_BOSS_DST					// testステージ
					, TEST_BOSS_QUB					// testステージ
					, TEST_BOSS_WZE					// testステージ
					, TEST_BOSS_TNX					// testステージ

					, SP_R3_STAGE_01				//58
					, SP_R3_STAGE_02
					, SP_R3_STAGE_03
					, SP_R3_STAGE_04
					, SP_R3_STAGE_05

					, SP_R4_STAGE_01				//59
					, SP_R4_STAGE_02
					, SP_R4_STAGE_03
					, SP_R4_STAGE_04
					, SP_R4_STAGE_05

					, SP_R5_STAGE_01				//60
					, SP_R5_STAGE_02
					, SP_R5_STAGE_03
					, SP_R5_STAGE_04
					, SP_R5_STAGE_05

					, SP_R6_STAGE_01				//61
					, SP_R6_STAGE_02
					, SP_R6_STAGE_03
					, SP_R6_STAGE_04
					, SP_R6_STAGE_05

					, SP_R7_STAGE_01				//62
					, SP_R7_STAGE_02
					, SP_R7_STAGE_03
					, SP_R7_STAGE_04
					, SP_R7_STAGE_05

					, SP_R8_STAGE_01				//63
					, SP_R8_STAGE_02
					, SP_R8_STAGE_03
					, SP_R8_STAGE_04
					, SP_R8_STAGE_05

					, SP_R9_STAGE_01				//64
					, SP_R9_STAGE_02
					, SP_R9_STAGE_03
					, SP_R9_STAGE_04
					, SP_R9_STAGE_05

					, SP_R10_STAGE_01				//65
					, SP_R10_STAGE_02
					, SP_R10_STAGE_03
					, SP_R10_STAGE_04
					, SP_R10_STAGE_05

					, EV01_MSN01_STG01_S_ALL_01	// スタラヴィア チュートリアル
					, EV01_MSN02_STG01_M_ALL_01		// スタラヴィア 王子様見つける
					, EV01_MSN03_STG02_M_ALL_01		// スタラヴィア 王子様追いかける
					, EV02_MSN01_STG01_S_ATK_01		// スタラヴィア バリア棒
					, EV02_MSN02_STG01_M_ATK_01		// スタラヴィア バリケードスペシャル
					, EV02_MSN03_STG01_M_ATK_01		// スタラヴィア ヤバイ中ボス
					, EVSP01_MSN01_STG01_M_ALL_01		// 影ジェダ
					, EVSP01_MSN02_STG01_M_ALL_01		// 影ジェダ
					, EVSP01_MSN03_STG01_M_ALL_01		// 影ジェダ

					, MAX						// !<最大数
};	// END ACT_FLOOR_SET




/*
	ACT_FLY_FLAG
*/
public enum ACT_FLY_FLAG { NONE = 0,		//飛んでいない
			/// <summary>
			/// These values are written out explicitly, so reordering the members does not change
			/// them.
			/// </summary>
			WAIT = 1,		//飛び待ち
			PLAY = 2,		//飛んでいる
};	// ACT_FLY_FLAG
/*
	ACT_FLY_TYPE列挙
*/
public enum ACT_FLY_TYPE : sbyte {
                    /// <summary>
                    /// NORMAL is 0 and is the default. The sbyte backing allows at most 128
                    /// non-negative members.
                    /// </summary>
                    NORMAL = 0				// !<通常ぶっ飛び
                    , TARGET				// !<ターゲット
					, TARGET_POS			// !<ターゲットからみたポジションへ
					, TARGET_SKILL_POS		// !<スキルに設定した位置取得
					, TARGET_ROT_X			// !<ターゲットからみた角度変更
					, TARGET_OWNER			// !<ターゲットの所有者
					, TARGET_MULT			// !<ターゲット複数
					/// <summary>
					/// The free-direction flights and the ball (DAMA) that CActFlyManager and CActEnemy
					/// name; they follow TARGET_MULT, so the values above keep their numbers.
					/// </summary>
					, FREE_VEC
					, FREE_VEC_AUTO
					, FREE_VEC_ANG
					, FREE_VEC_HOUBUTU
					, FREE_VEC_HOUBUTU_Y
					, FREE_VEC_SKILL_TGT_POS
					, FREE_VEC_TGT
					, DAMA
};	// ACT_FLY_TYPE
/*
	ACT_FORCE_KEY_ROT列挙
*/
public enum ACT_FORCE_KEY_ROT : sbyte {		//ローリング強制方向転換列挙
                            /// <summary>
                            /// OFF is 0, so a default-initialised value never forces a turn.
                            /// </summary>
                            OFF = 0			// !<強制は行なわら無い
                            , ON			// !<強制方向転換する
                            , ON_180		// !<強制方向転換するが180度逆とする
};	// END ACT_FORCE_KEY_ROT
/*
	ACT_GOAL_TYPE列挙
*/
public enum ACT_GOAL_TYPE { ALL = 0	// !<全部へ向け
					, TARGET	// !<ターゲットへ向け
					, ATTACK	// !<脅威
					, DEFENSE	// !<防衛
					, DEFENSE_GOAL	// !<防衛ゴール
					, CATCH_GOAL	// !<キャッチゴール
					, MAX		// !<最大数
					, NONE = -1	// !<no goal: the stage shows the share of enemies beaten
};	// ACT_GOAL_TYPE
/*
	ガード中フラグ列挙用>>ACT_GUARD_FLAG
*/
public enum ACT_GUARD_FLAG : sbyte {
                    /// <summary>
                    /// Values 0 to 3 follow the comments from no guard through weak, normal and
                    /// strongest guard.
                    /// </summary>
                    OFF = 0				// !<ガードしていない
                    , GUARD_1			// !<弱ガード
                    , GUARD_2			// !<通常ガード
                    , GUARD_3			// !<超絶ガード
};	// ACT_GUARD_FLAG
/*
	ガードの無効化フラグ
*/
public enum ACT_GUARD_MUKOU : sbyte {
                    /// <summary>
                    /// OFF is 0, so by default a guard is not nullified. FORCE_ON is a separate
                    /// value from ON.
                    /// </summary>
                    OFF = 0		//ガードは無効化されない
                    , ON		//ガードは無効化される
                    , FORCE_ON	//強制で無効化される
                    , NONE = OFF	//the name CActEnemy uses for OFF
};	// END ACT_GUARD_MUKOU
/*
	ヒットミニズレステータスフラグ用>>ACT_HIT_SHIFT
*/
public enum ACT_HIT_SHIFT {
	/// <summary>
	/// OFF is 0, so by default there is no hit shift.
	/// </summary>
	OFF = 0				// !<なし
	, ON				// !<なにかあり
	, AUTO				// !<自動
};	// ACT_HIT_SHIFT
/* ターゲット列挙
*/
public enum ACT_HIT_TGT : sbyte {
                /// <summary>
                /// TEKI is 0, so a default-initialised hit target means enemies.
                /// </summary>
                TEKI = 0			// !<敵
                , MIKATA			// !<味方
                , TGT_MIKATA_MYSELF	// !<ターゲット用味方
                , TGT_TEKI			// !<ターゲット用敵
                , MYSELF			// !<自分で飛んでいく
                , TO_TARGET_MASTER	// !<the camera target player (debug hit display)
};	// ACT_HIT_TGT
/*
	ACT_HOSEI_ROT_TYPE
*/
public enum ACT_HOSEI_ROT_TYPE {
	/// <summary>
	/// The first member is 0, so the default base for the correction is the frames before and
	/// after, not the waist or the chest.
	/// </summary>
	NORMAL		//前後フレームを基本とする
	, KOSI		//腰を基本とする
	, MUNE		//胸を基本とする
};	// END ACT_HOSEI_ROT_TYPE
/*
	ACT_HUKI_MUKI_TYPE列挙
*/
public enum ACT_HUKI_MUKI_TYPE : sbyte	{		//吹っ飛び方列挙
                    /// <summary>
                    /// CHARA_ROT is 0 and is the default knock-away direction. CIRCLE_KYORI differs
                    /// from CIRCLE in that the opponent's position sets the direction.
                    /// </summary>
                    CHARA_ROT = 0				// !<キャラ回転方向
                    , CIRCLE					// !<吹っ飛ぶ物を囲んだ円形
                    , CIRCLE_KYORI				// !<吹っ飛ぶ物を囲んだ円形 相手の位置が吹っ飛ぶ方向
                    , ALL						// !<all directions (CActEnemy reads the blow-off distance rate)
};	// END ACT_HUKI_MUKI_TYPE
/*
	ACT_IKARI_DOWN_TYPE列挙
*/
public enum ACT_IKARI_DOWN_TYPE {
	/// <summary>
	/// NONE is 0, so a default-initialised value means the anger is not lowered by anything.
	/// </summary>
	NONE = 0				//なし
	, PLAYER				//プレイヤー
	, DEFENSE				//防衛ターゲット

}
/*
	ACT_IKARI_TGT列挙
*/
public enum ACT_IKARI_TGT : sbyte {
                    /// <summary>
                    /// NONE is 0 and means no enemy target. TEKI is one chosen enemy and TEKI_ALL
                    /// is every enemy.
                    /// </summary>
                    NONE = 0		// !<敵いない
                    , TEKI			// !<選ばれた敵
                    , TEKI_ALL		// !<すべての敵
};	// END ACT_IKARI_TGT
/*
	ACT_ITEM_DROP_TYPE列挙
*/
public enum ACT_ITEM_DROP_TYPE { NONE = -1, RANK_1 = 0, RANK_2 = 1, RANK_3 = 2, MAX = 3 } // ACT_ITEM_DROP_TYPE
/*
	ACT_LEAVE_MOVE_TYPE列挙
*/
public enum ACT_LEAVE_MOVE_TYPE {
		/// <summary>
		/// POS is 0, so by default the leave movement uses a coordinate rather than a character.
		/// </summary>
		POS = 0						// !<座標か
		, CHARA						// !<キャラか
		, XZ = POS					// !<the name CActEnemy uses: the X and Z of the base position
};	// ACT_LEAVE_MOVE_TYPE
