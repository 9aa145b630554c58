/*
 * Holds the state of a debug menu and applies its button presses to the running game.
 * PushDebugMenuButton maps each DBGMENU_ID to one action: calling ActMainCore's EnemyAllDeath or
 * AllHp1, flipping a toggle, or changing the page. The stage, character and UI toggles flip flags
 * kept on this component. The camera zoom test and COM_OFF toggles flip flags held by ActMainCore.
 * Start closes the menu and sizes the per-instance motion arrays from the static lists.
 */
using UnityEngine;
using System.Collections;
using System;

//! デバッグメニューデータ保存用
[Serializable]
public class ActDebugMenuData
{
	public DBGMENU_ID		id;			// 識別ID
	public string			name;		// 名前
	public DBGMENU_TYPE		type;		// 種類
	public bool				val;		// 値2種類
};

public class DebugMenuScript : MonoBehaviour {
	
//====
// StaticDateじゃないもの
//====

	public DBGMENU_PAGE			m_page;							// 現在のページ
	/// <summary>
	/// Index into m_skill_stock, which Start sizes to 7, so valid slots are 0..6.
	/// </summary>
	public int					m_change_skill;					// 何番目の技を保存しておくかスロット
	public ACT_PL_SKILL[]		m_skill_stock;					// スキル変更保存用テーブル

	/// <summary>
	/// Entries are Serializable so Unity can store them on this public array.
	/// </summary>
	public ActDebugMenuData[]	m_data;			// データ一覧
	/// <summary>
	/// Its new value after each STAGE_OFF press is what SetStageOnOff receives.
	/// </summary>
	public bool					m_stage_off;	// ステージのON/OFF	
	public bool					m_chara_off;	// キャラORUIのON/OFF
	/// <summary>
	/// Records whether HideAllUI or DisplayAllUI ran last, so UI_OFF presses alternate between
	/// them.
	/// </summary>
	public bool					m_ui_off;		// UIオフFlag
	
	public ACT_CHARA_TYPE		m_change_chara_type;		// チェンジするキャラのタイプ
	public Vector2			m_nameScrollPosition;
	public Vector2			m_actScrollPosition;
	/// <summary>
	/// Both lists start with a single "Button" entry, which m_name_selected = 0 points at.
	/// </summary>
	public ArrayList 	m_name_list = new ArrayList() { "Button" };
	public ArrayList 	m_act_list		= new ArrayList() { "Button" };
	public int			m_name_selected = 0;
	/// <summary>
	/// -1 lies outside any list index.
	/// </summary>
	public int			m_act_selected = -1;
	
	/// <summary>
	/// Start sizes each of these to the static list of the same kind; the entries keep the enum's
	/// default value.
	/// </summary>
	public ACT_MOTION_PL_STATE[]	m_pl_act_list;		// プレイヤーの状態IDと対応させる
	public ACT_MOTION_EN_STATE[]	m_en_act_list;		// 敵の状態IDと対応させる
	public ACT_MOTION_ENB_STATE[]	m_enb_act_list;		// ボスの状態IDと対応させる
	
	
//=====
// 必ず順番通りにいれること
//====
	
	// GM動読み込み
	public static ACT_PL_JOB[]	s_job_list = new ACT_PL_JOB[]{
		ACT_PL_JOB.GUNDAM,		// ガンダム
		ACT_PL_JOB.GUNCANNON,	// ガンキャノン
		ACT_PL_JOB.GUNTANK,	// ガンタンク
		ACT_PL_JOB.BUSTER,		// バスター
		ACT_PL_JOB.AILE_STRIKE,	// エールストライク
		ACT_PL_JOB.GM,			// GM
		ACT_PL_JOB.GINN,		// ギン
		ACT_PL_JOB.AEGIS,		// イージス
		ACT_PL_JOB.ZAKUII,		// 2号
		ACT_PL_JOB.CHAR_ZAKUII,	// シャア専用
		ACT_PL_JOB.PROTOTYPE_GUNDAM,	// プロトガンダム
		ACT_PL_JOB.STRIKE_DAGGER,		// ダガー
		ACT_PL_JOB.C_D_ZAKUII,	// デザート専用ザク
		ACT_PL_JOB.MIGUEL_GINN,	// ミゲル専用ギン
		ACT_PL_JOB.DOM,	// ドム
		ACT_PL_JOB.CHAR_ZGOK,	// シャア専用ゴック
		ACT_PL_JOB.CHAR_GELGOOG,	// シャア専用ゲルグ
		ACT_PL_JOB.FREEDOM,	// フリーダム
		ACT_PL_JOB.QUBELEY,	// ケルベス
		ACT_PL_JOB.GUNDAM_EXIA,	// エクシア
		ACT_PL_JOB.ZZ_GUNDAM	// ZZガンダム
	};

	// GM動読み込み
	public static ACT_EN_AI[]	s_en_list = new ACT_EN_AI[]{
		ACT_EN_AI.ZK2_1_TEST,
		ACT_EN_AI.ZK2_2_TEST,
		ACT_EN_AI.SDG_1_TEST,
		ACT_EN_AI.SDG_2_TEST,
		ACT_EN_AI.DOM_1_TEST,
		ACT_EN_AI.GUF_1_TEST,
		ACT_EN_AI.ZGK_1_TEST,
		ACT_EN_AI.GAL_1_TEST,
		ACT_EN_AI.GIN_1_TEST,
		ACT_EN_AI.GIN_2_TEST,
		ACT_EN_AI.GIN_3_TEST,
		ACT_EN_AI.GOG_1_TEST,
		ACT_EN_AI.T61_1_TEST,
		ACT_EN_AI.GEL_1_TEST,
		ACT_EN_AI.GYA_1_TEST,
		ACT_EN_AI.CGU_1_TEST,
		ACT_EN_AI.ZK1_1_TEST,
		ACT_EN_AI.M1A_1_TEST,
		ACT_EN_AI.AEG_1_TEST,
		ACT_EN_AI.CZG_1_TEST,
		ACT_EN_AI.QUB_1_TEST,
		ACT_EN_AI.MGN_1_TEST,
		ACT_EN_AI.GM__1_TEST,
		ACT_EN_AI.GND_WHITE_DEVIL_HI,
		ACT_EN_AI.GCN_WHITE_DEVIL_HI,
		ACT_EN_AI.GTK_WHITE_DEVIL_HI
	};

	// BOSS動読み込み
	public static ACT_ENB_AI[]	s_enb_list = new ACT_ENB_AI[]{
		ACT_ENB_AI.BOSS_ADZ_R4,			// ★アドゥール
		ACT_ENB_AI.BOSS_APS_R6,			// ★アポリー
		ACT_ENB_AI.BOSS_BGZ_R8,			// ★バルギス
		ACT_ENB_AI.BOSS_GP2_R10,		// ★零式２型
		ACT_ENB_AI.BOSS_PRV_R10,		// ★プロヴィデンス
		ACT_ENB_AI.BOSS_PSY,			// サイコガンダム
		ACT_ENB_AI.BOSS_DST,			// ★デストラクター
		ACT_ENB_AI.BOSS_WZE_MID,		// ★ナイチンゲール
		ACT_ENB_AI.BOSS_QUB				// ★ケルベス
	};		

	// プレイヤー用
	public static ACT_MOTION_PL_STATE[] s_pl_act_list = new ACT_MOTION_PL_STATE[]{
		ACT_MOTION_PL_STATE.NONE,		// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK01,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK02,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK03,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK04,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK05,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK06,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK07,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK08,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK09,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK10,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK11,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK12,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK13,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK14,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK15,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK16,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK17,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK18,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK19,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK20,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK21,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK22,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK23,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK24,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK25,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK26,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK27,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK28,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK29,	// ﾌﾟﾚｲﾔ
		ACT_MOTION_PL_STATE.ATTACK30	// ﾌﾟﾚｲﾔ
	};		

	// 雑魚敵用（最大２０）
	public static ACT_MOTION_EN_STATE[]	s_en_act_list = new ACT_MOTION_EN_STATE[]{
		ACT_MOTION_EN_STATE.NONE,		// 雑菌
		ACT_MOTION_EN_STATE.ATTACK01,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK02,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK03,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK04,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK05,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK06,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK07,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK08,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK09,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK10,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK11,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK12,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK13,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK14,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK15,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK16,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK17,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK18,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK19,	// 雑菌
		ACT_MOTION_EN_STATE.ATTACK20	// 雑菌
       };		

	// ボス用
	public static ACT_MOTION_ENB_STATE[] s_enb_act_list = new ACT_MOTION_ENB_STATE[]{
		ACT_MOTION_ENB_STATE.NONE,		// ボス
		ACT_MOTION_ENB_STATE.ATTACK01,	// ボス
		ACT_MOTION_ENB_STATE.ATTACK02,	// ボス
		ACT_MOTION_ENB_STATE.ATTACK03,	// ボス
		ACT_MOTION_ENB_STATE.ATTACK04,	// ボス
		ACT_MOTION_ENB_STATE.ATTACK05,	// ボス
		ACT_MOTION_ENB_STATE.ATTACK06,	// ボス
		ACT_MOTION_ENB_STATE.ATTACK07,	// ボス
		ACT_MOTION_ENB_STATE.ATTACK08,	// ボス
		ACT_MOTION_ENB_STATE.ATTACK09,	// ボス
		ACT_MOTION_ENB_STATE.ATTACK10,	// ボス
		ACT_MOTION_ENB_STATE.ATTACK11	// ボス
   };		


	// Use this for initialization
	void Start () {
		m_page				= DBGMENU_PAGE.OFF;
		m_change_skill		= 0;
		// Seven slots, each starting at ACT_PL_SKILL's zero value.
		m_skill_stock		= new ACT_PL_SKILL[ 7 ];
		
		m_pl_act_list	= new ACT_MOTION_PL_STATE[ s_pl_act_list.Length ];
		m_en_act_list	= new ACT_MOTION_EN_STATE[ s_en_act_list.Length ];
		m_enb_act_list	= new ACT_MOTION_ENB_STATE[ s_enb_act_list.Length ];
	}
	
	// Update is called once per frame
	void Update () {
	}	
	
	// デバッグメニューボタンが押された
	void PushDebugMenuButton(DBGMENU_ID id)
	{
		// Ids without a case fall through and do nothing.
		switch( id )
		{
		case DBGMENU_ID.ALL_DEAD:
			ActMainCore.EnemyAllDeath();
			break;
		case DBGMENU_ID.ALL_HP_1:
			ActMainCore.AllHp1();
			break;
		case DBGMENU_ID.CAMERA_ZOOM_TEST:
			// Flips the flag in place, so repeated presses alternate it.
			ActMainCore.m_ui.m_camera_zoom_test_flag = !ActMainCore.m_ui.m_camera_zoom_test_flag;
			break;
		case DBGMENU_ID.MOTION_VIEW:
			// Sets DEBUG_DRAW_PL_INFO and m_motion_test to true. EXIT only resets the page, so
			// both stay set afterwards.
			m_page								= DBGMENU_PAGE.MOTION_VIEW;
			ActMainCore.DBGPRM.DEBUG_DRAW_PL_INFO	= true;
			ActMainCore.m_motion_test			= true;
			break;
		case DBGMENU_ID.COM_OFF:
			ActMainCore.m_instance.m_enemy_com_off = !ActMainCore.m_instance.m_enemy_com_off;
			break;
		case DBGMENU_ID.STAGE_OFF:
			m_stage_off = !m_stage_off;
			// The flag is flipped first so that the stage receives the new value.
			ActMainCore.m_stage.SetStageOnOff( m_stage_off );
			break;
		case DBGMENU_ID.CHARA_OFF:
			m_chara_off = !m_chara_off;
			break;
		case DBGMENU_ID.UI_OFF:
			{
				m_ui_off = !m_ui_off;
				
				// The flag starts false, so the first press hides all UI and the next shows it
				// again.
				if( m_ui_off == true ) {
					ActMainCore.m_ui.HideAllUI();
				}else{
					ActMainCore.m_ui.DisplayAllUI();
				}
			}
			break;
		case DBGMENU_ID.EXIT:
			// Only the page changes here; stage, character and UI flags keep their current values.
			m_page = DBGMENU_PAGE.OFF;
			break;
		}
	}
}
