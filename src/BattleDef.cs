/// <summary>
/// Shared battle definitions. Small enums cover server kinds, chat phrase ids, debug menu pages and
/// entries, attack and movement kinds, think thresholds, input locking and frame markers. A
/// delegate reports a SERVER_TYPE, and an interface exposes an arrival time and a grid cell. No
/// methods are declared. Types connect only through values: CHAT ids are computed from
/// CHAT_CATEGORY, and TestAct holds an FRM.
/// </summary>
public struct TestAct
{
	public int	aa;
	public FRM	frm;
}


public enum DST_STATE
{
	NORMAL,
}
public enum QUB_STATE
{
	NORMAL,
}
public enum TNX_STATE
{
	NORMAL,
}
public enum WZE_STATE
{
	NORMAL,
}
public enum SZB_STATE
{
	NORMAL,
}
public enum PSY_STATE
{
	NORMAL,
}
public enum PRV_STATE
{
	NORMAL,
}
public enum GP2_STATE
{
	NORMAL,
}

public enum SERVER_TYPE
{
	SIM,
	CHAT,
	
	/// <summary>
	/// MAX is 2, the count of the kinds listed before it.
	/// </summary>
	MAX,
}

public delegate void ServerResponseDelegate(SERVER_TYPE serverType);

public enum CHAT_CATEGORY
{
	GREETING = 0,	//挨拶
	ATTACK,				//攻撃
	DEFENSE,			//防衛
	COVER,				//援護
	
	MAX,
}

/// <summary>
/// Each category owns a block of five ids starting at category times 5: GREETING 0–4, ATTACK 5–9,
/// DEFENSE 10–14 and COVER 15–19. So for ids below ID_MAX, the id divided by 5 gives the category
/// and the id mod 5 gives the slot.
/// </summary>
public enum CHAT
{
	// ここを変えたらCSVも変えて下さい
	GREETING_01	= (int)CHAT_CATEGORY.GREETING * 5,
	GREETING_02,
	GREETING_03,
	GREETING_04,
	GREETING_05,
	ATTACK_01	= (int)CHAT_CATEGORY.ATTACK * 5,
	ATTACK_02,
	ATTACK_03,
	ATTACK_04,
	ATTACK_05,
	DEFENSE_01	= (int)CHAT_CATEGORY.DEFENSE * 5,
	DEFENSE_02,
	DEFENSE_03,
	DEFENSE_04,
	DEFENSE_05,
	COVER_01	= (int)CHAT_CATEGORY.COVER * 5,
	COVER_02,
	COVER_03,
	COVER_04,
	COVER_05,
	
	/// <summary>
	/// ID_MAX is 20, one past COVER_05. CONTINUE_HELP follows at 21, outside the range 0 to ID_MAX
	/// - 1.
	/// </summary>
	ID_MAX,
	
	CONTINUE_HELP,	//継続的に援護するAI設定（CSVには無い）
}

// デバッグメニュー画面Index用
public enum DBGMENU_PAGE
{
	OFF,
	MENU,
	PL_SKILL,
	PL_PARAM,
	MOTION_VIEW,
	CHARA_CHANGE,
	CHARA_ACTION,
	
	MAX,
}
// 各メニュー毎のID
public enum DBGMENU_ID
{
	ALL_DEAD,			//敵機を強制的に全滅させる
	ALL_HP_1,			//味方機を全機ＨＰ１
	CAMERA_ZOOM_TEST,	//カメラズームテスト
	MOTION_VIEW,		//モーション確認
	COM_OFF,			//通信系の処理をしない
	STAGE_OFF,			//ステージの処理をしない
	CHARA_OFF,			//キャラクターの処理をしない
	UI_OFF,				//UIを表示しない
	EXIT,				//デバッグメニューを閉じる（抜ける）
	
	MAX,
}

// デバッグメニューのタイプ
public enum DBGMENU_TYPE
{
	TRIGGER,	//ボタントリガータイプ
	BUTTON,		//ボタン長押しタイプ
}


public enum MANI_ATTACK_TYPE_MINOB {
NONE = 0 ,YOKO = 1, TATE = 2, TOSSIN = 3, KAITEN = 4
			, SANKAITEN = 5
			, ATTACK06 = 6
};
/// <summary>
/// NONE is -1, so a default or zeroed value reads as ATTACK_MAIN, not NONE.
/// </summary>
public enum MANI_ATTACK_TYPE_PL{
NONE = -1 , ATTACK_MAIN = 0, ATTACK_SUB = 1, 
      ATTACK_SKILL_1 = 2, ATTACK_SKILL_2 = 3, ATTACK_SKILL_3 = 4, GUARD_END_1 = 5, GUARD_END_2 = 6, GUARD_END_3 =7
      , ATTACK_CHARGE_LP = 8, ATTACK_CHARGE_ED_1 = 9, ATTACK_CHARGE_ED_2 = 10, ATTACK_CHARGE_ED_3 = 11
    ,SKILL_TAP=12,SKILL_NO_TAP=13


};
/// <summary>
/// BASE and SUB both equal 1, so they compare equal and cannot both be switch case labels. ToString
/// on 1 may return either name. The default value is MAIN.
/// </summary>
public enum MANI_ATTACK_TYPE_EN{NONE = -1 , MAIN = 0, BASE = 1, SUB = 1
                        };   // 敵は、基本と特殊が区切れてない。

public enum MANI_MOVE_TYPE
{ NONE
,IDLE
 ,IDLE2
 ,IDLE3
 , RUN
 , RUN_LEFT
 , RUN_RIGHT
 , RUN_BACK
 , WALK_FRONT
 , WALK_BACK
 , WALK_LEFT
 , WALK_RIGHT

 , CHARGE_RUN   // チャージしながら移動..
 , STOP
 , FORCE_IDLE
 , VERNIER
 , VERNIER_BACK
 , VERNIER_LEFT
 , VERNIER_RIGHT
 , RUN_ATK
 , IDLE_CANCEL //待機状態キャンセル
  , CATCH_MOVE
 , CATCH_IDLE
};


public enum LOCK_ATK_THINK
{
	HP_75 = 0,
	HP_50,
	HP_25,
	HP_10,
}

/// <summary>
/// Backed by sbyte, so each value takes one byte.
/// </summary>
public enum FORCE_LOCK:sbyte
{
	OFF,	//先行入力等、今まで通り
	ON,		//攻撃を順番待ち状態へ
	STOP,	//次の攻撃への待ち状態を抜ける
}

/// <summary>
/// Every named value is negative. A default FRM, as in a new TestAct, is 0 and matches no member.
/// </summary>
public enum FRM: int
{
	N = -1,
	S = -2,
	E = -3,
}
public interface IFieldmapMarker
{
    //==================================== プロパティ
    long ArriveTime { get; }
    FieldDef.Grid Grid { get; }
}
