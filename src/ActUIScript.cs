/*
 * Drives the in-battle heads-up display of a Unity scene built with NGUI. Start creates the chat,
 * exit, revive and (in tutorial mode) tutorial windows from prefabs, sizes the stick's touch area
 * to the screen and fills the per-slot bookkeeping arrays; SetUI then subscribes to FingerGestures
 * and button events, and OnDestroy removes them again through ResetUI. Each Update returns early
 * until ActMainCore's camera and character arrays, Camera.main and its init flag are ready, then
 * polls the held stick finger and rebuilds every HP bar, off-screen arrow, lock-on mark, status
 * row and chat bubble from ActMainCore's player (6), enemy (40) and boss (5) slots. Game code
 * pushes events in through public setters such as SetDamage, SkillCharge or OpenReboneWindow, and
 * button handlers forward input back to ActMainCore. Several windows close through ActiveAnimation
 * finish callbacks that name a method of this class by string, so renaming those methods breaks
 * the chains.
 */
using UnityEngine;

//------------------------------------------------------
// UI
//------------------------------------------------------
public class ActUIScript : MonoBehaviour
{
	//------------------------------------------
	// private
	//------------------------------------------
	Vector2 STICK_BASE = new Vector2(180.0f, 160.0f);						// スティック初期位置
	/// <summary>
	/// Radius in screen pixels that the stick knob may travel from its centre; ExecFingerMove
	/// clamps to it and TargetMarkAlpha uses it as the fade band. Example: with the centre at
	/// (300,300) and the finger at (400,300), the 100 px offset is cut back to (380,300).
	/// </summary>
	const float TOUCH_PAD_MOVE_RANGE	= 80.0f;							// touchpad移動距離
	const float TOUCH_PAD_RANGE_START	= 400.0f;							// touchpad開始範囲.高さのピクセル数から...
	const float TOUCH_PAD_RANGE_MOVE	= 480.0f;							// touchpad移動範囲.高さのピクセル数から...
	/// <summary>
	/// Bounds for the camera's m_add_dist while pinching; ExecPinchMove clamps the start distance
	/// plus the pinch change into this range.
	/// </summary>
	const float PINCH_ADD_MIN = -8.0f;										// test.ピンチ機能最小
	const float PINCH_ADD_MAX = 8.0f;										// test.ピンチ機能最大
	/// <summary>
	/// Together with TOUCH_PAD_Y, forms the (200, 65) offset that ExecFingerMove adds when it moves
	/// the movement tutorial graphic next to a floating stick.
	/// </summary>
	const float TOUCH_PAD_X = 200.0f;										// LockPad.スティック基準X.
	const float TOUCH_PAD_Y = 200.0f;										// LockPad.スティック基準Y.
	/// <summary>
	/// CalcStickPosition divides Screen.width by this to get the grid cell size, for example 1920 /
	/// 30 = 64 pixels.
	/// </summary>
	const int STICK_GRID_DIV_NUM = 30;										// グリッドの縦横分割数
	/// <summary>
	/// The finger must move more than this many screen pixels from the stored start point before
	/// the stick appears, so a short tap inside the stick area does not show or move the
	/// controller.
	/// </summary>
	const float STICK_TORELANCE = 6.0f;										// スティック操作遊び
	/// <summary>
	/// TOUCH is held from a finger-down inside the stick area until that same finger is lifted;
	/// ExecTouch polls the finger only in that state.
	/// </summary>
	enum ACT_TOUCH_STATE													// touch状態.
	{
		NONE = 0,
		TOUCH,
	}
	/// <summary>
	/// While PINCH, ExecFingerDown and ExecFingerMove ignore input, so a pinch cannot start or
	/// steer the stick.
	/// </summary>
	enum ACT_PINCH_STATE													// pinch状態.
	{
		NONE = 0,
		PINCH,
	}
	/// <summary>
	/// Passed to OpenReboneResultWindow, which turns each value into its own localization key for
	/// the result dialog.
	/// </summary>
	public enum ACT_REBONE_RESULT // 復帰結果.
	{
		ALREADY_REBONE = 0,												// すでに復帰.
		REBONE_ERROR,													// 復帰エラー.
		NOT_FRIEND,														// フレンドではない.
		ALREADY_FRIEND_REBONE,											// すでにフレンド復帰済み.
		FRIEND_REBONE_ERROR,											// フレンド復帰エラー.
	}
	//------------------------------------------
	// public
	//------------------------------------------
	public GameObject	m_AnchorCenter;										// メニューのアンカー.
	/// <summary>
	/// Its localPosition is subtracted from tap-space positions to turn them into coordinates local
	/// to this anchor when the stick objects are placed.
	/// </summary>
	public GameObject	m_AnchorBottomLeft;									// タップ位置決めアンカー.
	
	public UIEventListener	m_listener_btn_atk_main;						// ボタンイベント.メイン攻撃.
	public UIEventListener	m_listener_btn_atk_sub;							// ボタンイベント.サブ攻撃.
	public UIEventListener	m_listener_btn_vernier;							// ボタンイベント.噴射.
	public UIEventListener	m_listener_btn_skill1;							// ボタンイベント.スキル1.
	public UIEventListener	m_listener_btn_skill2;							// ボタンイベント.スキル2.
	public UIEventListener	m_listener_btn_skill3;							// ボタンイベント.スキル3.

	public GameObject	m_ControllerObj;									// コントローラ.
	public GameObject	m_ControllerPointObj;								// コントローラップオブジェクト.
	/// <summary>
	/// Start sizes this box to 40% of the active width by 50% of the active height;
	/// IsTouchStartRange accepts a touch for the stick only when the UI ray's hit is this collider.
	/// </summary>
	public BoxCollider	m_IsEffectiveRangeController;						// 有効判定コントローラ.
	public GameObject	m_ActionButtons;									// アクションボタンコンポーネント.
	public GameObject	m_SkillButtons;										// スキルボタンコンポーネント.

	public UIButton		m_MainAtkBtn;										// ボタン.メイン攻撃.
	public UIButton		m_SubAtkBtn;										// ボタン.サブ攻撃.
	public UIButton		m_VernierBtn;										// ボタン.噴射.
	public UIButton		m_Skill1Btn;										// ボタン.スキル1
	public UISprite		m_Skill1BtnTopSprite;								// スキルボタン内スプライト.
	public UISprite		m_Skill1BtnSprite;									// ボタン.スキルアイコン.
	public UISprite		m_Skill1BtnBackSprite;								// ボタン.スキル状態.
	public BoxCollider	m_Skill1BtnCol;										// スキルボタンコライダー.
	public UIButton		m_Skill2Btn;										// ボタン.スキル2.
	public UISprite		m_Skill2BtnTopSprite;								// スキルボタン内スプライト.
	public UISprite		m_Skill2BtnSprite;									// ボタン.スキルアイコン.
	public UISprite		m_Skill2BtnBackSprite;								// ボタン.スキル状態.
	public BoxCollider	m_Skill2BtnCol;										// スキルボタンコライダー.
	public UIButton		m_Skill3Btn;										// ボタン.スキル3.
	public UISprite		m_Skill3BtnTopSprite;								// スキルボタン内スプライト.
	public UISprite		m_Skill3BtnSprite;									// ボタン.スキルアイコン.
	public UISprite		m_Skill3BtnBackSprite;								// ボタン.スキル状態.
	public BoxCollider	m_Skill3BtnCol;										// スキルボタンコライダー.
	
	public UIFilledSprite	m_PlayerHPBar;									// 自機HP.
	/// <summary>
	/// Indexed by the friend row number that SwitchDisplayFriendInfo assigns, the same index used
	/// for m_FriendPlayers and the other friend arrays.
	/// </summary>
	public UIFilledSprite[]	m_FriendHPBar;									// 味方HP.
	public UIFilledSprite	m_PlayerENBar;									// 自機EN.
	public UIFilledSprite	m_ShotGauge;									// サブ攻撃ゲージ.
	public UITexture		m_PlayerCharaIcon;								// 自機キャラアイコン.
	public UITexture[]		m_FriendCharaIcon;								// 味方キャラアイコン.
	public UISprite[]		m_PlayerStatus;									// ステータス(自機).
	/// <summary>
	/// Start copies this array and the next two into rows 0, 1 and 2 of m_FriendStatus; each is
	/// read for m_FriendStatus_1.Length elements, so the other two must be at least that long.
	/// </summary>
	public UISprite[]		m_FriendStatus_1;									// ステータス(味方1).
	public UISprite[]		m_FriendStatus_2;									// ステータス(味方2).
	public UISprite[]		m_FriendStatus_3;									// ステータス(味方3).
	/// <summary>
	/// Indexed directly by player slot 0 to 5; SwitchDisplayChatComment also reads these plate
	/// positions to place chat bubbles.
	/// </summary>
	public GameObject[]		m_PlayerNoPlate;								// 機体番号プレート.
	public UISprite[]		m_SkillIcon;									// スキルアイコン.
	public UIFilledSprite[]	m_FillSkill;									// 正円.カウンター.
	public Animation[]		m_SkillMaxAnim;									// スキル使用可能時アニメーション.

	public GameObject		m_PlayerMyHPBar;								// HPバー(自機).
	public UIFilledSprite	m_PlayerMyHPBarFilled;							// HPバーゲージ(自機).
	/// <summary>
	/// m_EnemyHPBar and m_EnemyHPBarFilled are parallel: bar slot i is drawn with filled sprite i,
	/// so both arrays need the same length; the same holds for the boss, defense and mission pairs
	/// below.
	/// </summary>
	public GameObject[]		m_EnemyHPBar;									// HPバー(雑魚).
	public UIFilledSprite[]	m_EnemyHPBarFilled;								// HPバーゲージ(雑魚).
	public GameObject[]		m_BossHPBar;									// HPバー(ボス).
	public UIFilledSprite[]	m_BossHPBarFilled;								// HPバーゲージ(ボス).
	public GameObject[]		m_DefenseTargetHPBar;							// HPバー(守備目標).
	public UIFilledSprite[]	m_DefenseTargetHPBarFilled;						// HPバーゲージ(守備目標).
	public GameObject[]		m_MissionTargetHPBar;							// HPバー(ミッション目標).
	public UIFilledSprite[]	m_MissionTargetHPBarFilled;						// HPバーゲージ(ミッション目標).

	/// <summary>
	/// The target mark arrays are parallel per mark slot; StopTargetMarkDamageAnim walks the damage
	/// animation array and indexes m_TargetMarkNum, which is sized from m_TargetMark, so all of
	/// them must share one length.
	/// </summary>
	public GameObject[]		m_TargetMark;									// 画面外マーク(画面外の雑魚).
	public UISprite[]		m_TargetMarkSprite;								// 画面外マークスプライト(画面外の雑魚).
	public UISprite[]		m_TargetMark_DamageEffect;						// 画面外マークダメージエフェクト(画面外の雑魚).
	public Animation[]		m_TargetMark_DamageAnim;						// 画面外マークダメージエフェクト(画面外の雑魚).
	/// <summary>
	/// Boss marks follow the same slot layout; m_BossMark_AlertEffect[i] is shown with
	/// m_BossMark[i] while that boss is in an attack motion.
	/// </summary>
	public GameObject[]		m_BossMark;										// 画面外マーク(画面外の怪獣).
	public GameObject[]		m_BossMark_AlertEffect;							// 画面外マークアラートエフェクト(画面外の怪獣).
	public UISprite[]		m_BossMark_DamageEffect;						// 画面外マークダメージエフェクト(画面外の怪獣).
	public Animation[]		m_BossMark_DamageAnim;							// 画面外マークダメージエフェクト(画面外の怪獣).
	public GameObject[]		m_FriendMark;									// 画面外マーク(画面外の味方).
	public UISprite[]		m_FriendMark_DamageEffect;						// 画面外マークダメージエフェクト(画面外の味方).
	public Animation[]		m_FriendMark_DamageAnim;						// 画面外マークダメージエフェクト(画面外の味方).
	public UISprite[]		m_FriendMark_RepairEffect;						// 画面外マーク回復エフェクト(画面外の味方).
	public Animation[]		m_FriendMark_RepairAnim;						// 画面外マーク回復エフェクト(画面外の味方).
	public GameObject[]		m_DefenseTargetMark;							// 画面外マーク(画面外の守備目標).
	public UISprite[]		m_DefenseTargetMark_DamageEffect;				// 画面外マークダメージエフェクト(画面外の守備目標).
	public Animation[]		m_DefenseTargetMark_DamageAnim;					// 画面外マークダメージエフェクト(画面外の守備目標).
	public UISprite[]		m_DefenseTargetMark_RepairEffect;				// 画面外マーク回復エフェクト(画面外の守備目標).
	public Animation[]		m_DefenseTargetMark_RepairAnim;					// 画面外マーク回復エフェクト(画面外の守備目標).
	public GameObject[]		m_MissionTargetMark;							// 画面外マーク(画面外のミッション目標).
	public UISprite[]		m_MissionTargetMark_DamageEffect;				// 画面外マークダメージエフェクト(画面外のミッション目標).
	public Animation[]		m_MissionTatgetMark_DamageAnim;					// 画面外マークダメージエフェクト(画面外のミッション目標).
	/// <summary>
	/// m_MissionTargetCircle[i] is placed over a target enemy and m_MissionTargetCircle_Circle[i]
	/// is the child that SetMissionTargetCircle spins.
	/// </summary>
	public GameObject[]		m_MissionTargetCircle;							// サークルマーク(雑魚の上).
	public GameObject[]		m_MissionTargetCircle_Circle;					// サークルマーク内の回転するもの(雑魚の上).
	public GameObject		m_LockOnMark;									// ロックオンマーク.	
	public UISprite			m_LockOnMark_inside;							// ロックオンマーク　内側.	
	public UISprite			m_LockOnMark_outside;							// ロックオンマーク　外側.

	/// <summary>
	/// Labels are used as a pool: SetDamage picks one whose alpha is 0, so the damage animation
	/// script must fade alpha back to 0 for a label to be free again.
	/// </summary>
	public UILabel[]					m_PlayerDamageLabel;					// 自機ダメージ.
	public DamageAnimationScript[]		m_PlayerDamageAnim;						// 自機ダメージアニメーションスクリプト.
	public UILabel[]					m_EnemyDamageLabel;						// 雑魚ダメージ.
	public DamageAnimationScript[]		m_EnemyDamageAnim;						// 雑魚ダメージアニメーションスクリプト.
	public UILabel[]					m_BossDamageLabel;						// 怪獣ダメージ.
	public DamageAnimationScript[]		m_BossDamageAnim;						// 怪獣ダメージアニメーションスクリプト.
	public UILabel[]					m_MisTgtDamageLabel;					// ミッションターゲットダメージ.
	public DamageAnimationScript[]		m_MisTgtDamageAnim;						// ミッションターゲットダメージアニメーションスクリプト.

	/// <summary>
	/// Miss sprites use the same alpha-0 pool rule as the damage labels.
	/// </summary>
	public UISprite[]					m_PlayerDamageMiss;						// 自機ダメージMiss.
	public MissAnimationScript[]		m_PlayerDamageMissAnim;					// 自機ダメージMissアニメーションスクリプト.
	public UISprite[]					m_EnemyDamageMiss;						// 雑魚ダメージMiss.
	public MissAnimationScript[]		m_EnemyDamageMissAnim;					// 雑魚ダメージMissアニメーションスクリプト.
	public UISprite[]					m_BossDamageMiss;						// 怪獣ダメージMiss.
	public MissAnimationScript[]		m_BossDamageMissAnim;					// 怪獣ダメージMissアニメーションスクリプト.
	public UISprite[]					m_MisTgtDamageMiss;						// ミッションターゲットダメージ.
	public MissAnimationScript[]		m_MisTgtDamageMissAnim;					// ミッションターゲットダメージMissアニメーションスクリプト.
	public GameObject					m_ComboCount;							// コンボカウントオブジェクト.
	public UILabel						m_ComboCountLabel;						// コンボカウントLabel.
	public UISprite						m_ComboSprite;							// コンボSprite.
	public Animation					m_ComboAnim;							// コンボアニメーション.
	public GameObject					m_ItemGetIcon;							// アイテム取得オブジェクト.
	public UISprite						m_ItemGetSprite;						// アイテム取得Sprite.
	public Animation					m_ItemGetAnim;							// アイテム取得アニメーション.

	/// <summary>
	/// Friend rows; the count also sets the first dimension of m_FriendStatus, and SetFriendData
	/// fills a row only while its object is inactive.
	/// </summary>
	public GameObject[]		m_FriendPlayers;								// 味方情報.		
	public UILabel			m_PlayerNo;										// プレイヤー情報№.
	public UILabel[]		m_FriendNo;										// 味方情報№.
	public UILabel			m_PlayerLv;										// プレイヤー情報レベル.
	public UILabel[]		m_FriendLv;										// 味方情報レベル.
	public UILabel[]		m_FriendName;									// 味方情報名前.
	public GameObject[]		m_FriendInfo;									// 味方情報.
	/// <summary>
	/// The revive arrays are per friend row; Start points every activate and play-animation target
	/// at the single friend revive window.
	/// </summary>
	public UIButton[]		m_FriendReboneBtn;								// 味方復帰ボタン.
	public UIEventListener[]	m_listener_btn_friend_rebone;				// 味方復帰ボタンイベントリスナー.
	public UIButtonActivate[]	m_FriendReboneBtnActivate;					// 味方復帰ウィンドウ起動スクリプト.
	public UIButtonPlayAnimation[]	m_FriendReboneBtnPlayAnim;				// 味方復帰ウィンドウアニメーション.
	public UILabel			m_MissionTarget;								// ミッション目標.

	/// <summary>
	/// Init sets each of these back to a zero local position.
	/// </summary>
	public Transform[]	m_UITransform;										// 動くUIトランスフォーム.(現在はフリックボタンし動く).
	/// <summary>
	/// Playing these Forward hides the UI (HideUI) and Reverse shows it again (DisplayUI); the
	/// bottom set also carries the control buttons checked by isControlButtonAnimation.
	/// </summary>
	public Animation[]	m_UIAnimationTOP;									// 動くUIアニメーション(現在はFriendInfoとSkill以外).
	public Animation[]	m_UIAnimationBottom;								// 動くUIアニメーション(現在はコントローラ全部のアニメーション)

	/// <summary>
	/// Indexed by the integer value of ACT_TELOP_TYPE.
	/// </summary>
	public GameObject[]	m_Telop;											// テロップ
	public Animation[]	m_TelopAnim;										// テロップアニメーション.

	public UIButton					m_ExitBtn;									// ログアウトボタン.
	public UIButtonActivate			m_ExitBtnActivate;							// ログアウトボタンスクリプト.					
	public UIButtonPlayAnimation	m_ExitBtnPlayAnim;							// ログアウトボタンプレイアニメーションスクリプト.
	public UIButtonActivate			m_ChatBtnActivate;							// チャットボタンスクリプト.					
	public UIButtonPlayAnimation	m_ChatBtnPlayAnim;							// チャットボタンプレイアニメーションスクリプト.
	/// <summary>
	/// Bubble arrays are indexed by player slot; the Outside variants are the clamped bubbles shown
	/// when the normal position would leave the screen margins.
	/// </summary>
	public GameObject[]				m_ChatComment;								// チャットコメント吹き出し.
	public UILabel[]				m_ChatCommentLabel;							// チャットコメント吹き出しLabel.
	public GameObject[]				m_ChatCommentOutside;						// チャットコメント吹き出し(画面外用).
	public UILabel[]				m_ChatCommentLabelOutide;					// チャットコメント吹き出しLabel(画面外用).

	public UILabel		m_TimeLabel;											// 経過時間Label.
	
	public GameObject	m_OperateWindow;										// オペレーター会話ウィンドウ.
	public Animation	m_OperateWindowAnim;									// オペレーター会話ウィンドウアニメーション.
	public UITexture	m_OperatorChara;										// オペレーターキャラ.
	public UILabel		m_OperatorCommentLabel;									// オペレーター会話用ラベル.

	public GameObject[]	m_DamageAlert;											// ダメージ警告エフェクト.

	/// <summary>
	/// Gates all three pinch handlers; Start sets it to false.
	/// </summary>
	public bool			m_camera_zoom_test_flag;								// test.カメラズームフラグ
	public Vector3		m_TouchPos;												// touchpad移動位置.

	/// <summary>
	/// Start sets this to true. True keeps the stick at a fixed place; false lets the stick appear
	/// where the finger starts and return to STICK_BASE when released.
	/// </summary>
	public bool			m_LockPad;												// スティック固定フラグ.

	public GameObject	m_EnTalkWindow;											// 敵会話ウィンドウ.
	public Animation	m_EnTalkWindowAnim;										// 敵会話ウィンドウアニメーション.
	public UITexture	m_EnTalkChara;											// 敵会話キャラ.
	public UITexture	m_EnTalkCharaMark;										// 敵会話キャラマーク.
	public GameObject	m_EnTalkCharaMarkObj;									// 敵会話キャラマークオブジェクト.
	public UILabel		m_EnTalkCommentLabel;									// 敵会話ラベル.

	public GameObject	m_MissionSeizeObj;										// 占領ミッションオブジェクト.
	public GameObject	m_MissionGoalObj;										// ゴールミッションオブジェクト.
	public GameObject	m_MissionGuardObj;										// 護衛ミッションオブジェクト.

	public UISlider		m_SldPercent;											// ゲージバー.
	public UILabel[]	m_TxtTreasureNum;										// 宝取得数テキスト(#最大数：DEF_TREASURE_CHR_NUM_MAX)

	//------------------------------------------
	// private 変数.
	//------------------------------------------
	Vector2				m_ControllerPos;										// コントローラ位置.
	/// <summary>
	/// Stick centre in screen pixels; DControlPos measures the stick offset from here.
	/// </summary>
	Vector2				m_ControllerStartPos;									// コントローラ開始位置.
	/// <summary>
	/// Candidate centre stored on finger-down; it becomes m_ControllerStartPos (directly or through
	/// CalcStickPosition) once the finger passes STICK_TORELANCE.
	/// </summary>
	Vector2				m_ControllerStockPos;									// コントローラ仮位置.
	bool				m_LoadComplete;											// 読み込みフラグ.
	UIRoot				m_ui_root;												// 親Root.
	/// <summary>
	/// FingerGestures index of the finger driving the stick, or -1 when none.
	/// </summary>
	int					m_touch_idx;											// touch番号.
	ACT_TOUCH_STATE		m_touch_state;											// touch状態.
	ACT_PINCH_STATE		m_pinch_state;											// pinch状態.
	/// <summary>
	/// Pinch start values: camera distance and finger spacing captured at pinch begin, so each move
	/// applies the total change since the pinch started rather than a per-frame delta.
	/// </summary>
	float				m_pinch_camera_dist;									// pinch開始時カメラ距離.
	float				m_pinch_start_dist;										// pinch開始時指間距離.

	GameObject			m_ExitWindow;											// 退出ウィンドウ.
	UILabel				m_ExitTitle;											// 退出ウィンドウタイトル.
	UILabel				m_ExitText;												// 退出ウィンドウテキスト.
	GameObject			m_ChatWindow;											// チャットウィンドウ.
	GameObject			m_ChatText;												// チャットテキスト.
	GameObject			m_ReboneWindow;											// 復帰ウィンドウ.
	Animation			m_ReboneWindowAnim;										// 復帰ウィンドウアニメーション.
	UILabel				m_ReboneWindowSortieEN;									// 復帰ウィンドウ出撃ポイント.
	UILabel				m_ReboneWindow_OK_Text;									// 復帰ウィンドウOKテキスト.
	UIButton			m_ReboneWindow_OK_Btn;									// 復帰ウィンドウOKボタン.
	GameObject			m_FriendReboneWindow;									// 友軍復帰ウィンドウ.
	Animation			m_FriendReboneWindowAnim;								// 友軍復帰ウィンドウアニメーション.
	UILabel				m_FriendReboneWIndowDescText;							// 友軍復帰ウィンドウ説明.
	UILabel				m_FriendReboneWindowSortieEN;							// 友軍復帰ウィンドウ出撃ポイント.
	UILabel				m_FriendReboneWindow_OK_Text;							// 友軍復帰ウィンドウOKテキスト.
	UIButton			m_FriendReboneWindow_OK_Btn;							// 友軍復帰ウィンドウOKボタン.
	/// <summary>
	/// Text of the tapped friend row's player number label, inserted into the friend revive
	/// description.
	/// </summary>
	string				m_RebonePlayerNo;										// 復帰させるプレイヤー番号.
	/// <summary>
	/// True from OpenReboneResultWindow until either dialog callback runs ExitReboneResult;
	/// SendMessageBack does nothing while it is set.
	/// </summary>
	bool				m_ReboneResultFlag;										// 復帰結果フラグ.

	UIEventListener		m_listener_btn_exit;									// ボタンイベント.退出.
	UIEventListener[]	m_listener_btn_chat;									// ボタンイベント.チャット.
	UIEventListener		m_listener_btn_rebone_ok;								// ボタンイベント.復帰OK.
	UIEventListener		m_listener_btn_rebone_ng;								// ボタンイベント.復帰NG.
	UIEventListener		m_listener_btn_friend_rebone_ok;						// ボタンイベント.友軍復帰OK.
	UIEventListener		m_listener_btn_friend_rebone_ng;						// ボタンイベント.友軍復帰NG.

	/// <summary>
	/// Per skill slot; once SetSkillIcon sets an entry, SkillCharge stops changing that slot. Only
	/// Start clears the entries.
	/// </summary>
	bool[]				m_IsDisacleSkillBtn;									// 基本スキル無効フラグ.
	/// <summary>
	/// [friend row, status slot] sprites; built in Start from the three m_FriendStatus_ arrays.
	/// </summary>
	UISprite[,]			m_FriendStatus;											// 味方機達のステータス.

	/// <summary>
	/// The DispFlag arrays are recomputed from scratch every frame and then applied to SetActive in
	/// one pass, so an object is toggled at most once per frame.
	/// </summary>
	bool[]				m_EnemyHPBarDispFlag;
	bool[]				m_BossHPBarDispFlag;
	bool[]				m_DefTargetHPBarDispFlag;
	bool[]				m_MisTargetHPBarDispFlag;
	bool[]				m_TargetMarkDispFlag;
	bool[]				m_BossMarkDispFlag;
	bool[]				m_BossAlertEffectDispFlag;
	bool[]				m_FriendMarkDispFlag;
	bool[]				m_DefTargetMarkDispFlag;
	bool[]				m_MisTargetMarkDispFlag;
	bool[]				m_MisTargerCircleDispFlag;

	/// <summary>
	/// Index of the pooled label or sprite used last; when no pool entry is free the next one after
	/// it is taken, wrapping to 0.
	/// </summary>
	int					m_PlaDmgNum;
	int					m_EneDmgNum;
	int					m_BosDmgNum;
	int					m_MisTgtDmgNum;
	int					m_PlaDmgMissNum;
	int					m_EneDmgMissNum;
	int					m_BosDmgMissNum;
	int					m_MisTgtDmgMissNum;
	/// <summary>
	/// Character index each mark slot shows this frame, -1 for none.
	/// </summary>
	int[]				m_TargetMarkNum;
	/// <summary>
	/// Character index a damage animation was started for, -2 when idle; -2 differs from the -1 'no
	/// target' value, so an idle entry never matches an empty mark slot.
	/// </summary>
	int[]				m_TargetMarkDamageNum;
	int[]				m_BossMarkNum;
	int[]				m_BossMarkDamageNum;
	int[]				m_FriendMarkNum;
	int[]				m_FriendMarkDamageNum;
	int[]				m_FriendMarkRepairNum;
	int[]				m_DefTargetMarkNum;
	int[]				m_DefTargetMarkDamageNum;
	int[]				m_DefTargerMarkRepairNum;
	int[]				m_MisTargetMarkNum;
	int[]				m_MisTargetMarkDamageNum;

	/// <summary>
	/// ExecTap ignores taps while positive; HideUI sets it to 0.5 seconds and Update counts it down
	/// by frame time.
	/// </summary>
	float				m_tap_wait_time;										// タップ待ち時間.
	bool				m_ComboFadeOutFlag;										// コンボフェードアウトフラグ.
	bool				m_ItemGetFadeOutFlag;									// アイテム取得フェードアウトフラグ.
	/// <summary>
	/// Limited to 0..2 by DisplayTelop; EndTelopAnim hides m_Telop at this index.
	/// </summary>
	int					m_DisplayTelopNum;										// テロップ番号.
	ACT_CHAT_ID			m_ChatID;												// チャットID.
	/// <summary>
	/// Both chat arrays have 5 entries indexed by player slot; DisplayChatComment writes the slot
	/// number into the Idx entry and -1 marks it free.
	/// </summary>
	float[]				m_DispChatCommentTime;									// チャットコメント表示時間.
	int[]				m_DispChatCommentIdx;									// チャットコメント表示番号.

	bool				m_OperateFlag;											// オペレーター会話フラグ.
	string[]			m_OperatorComment;										// オペレーターコメント.
	int					m_OperatorCommentCount;									// オペレーターコメントカウント.
	float				m_OperatorCommentTime;									// オペレーターコメント時間.
	bool				m_OperateTouchFlag;										// オペレータータップフラグ.
	bool				m_OperateButtonUp;										// オペレーターウィンドウ退場フラグ.
	/// <summary>
	/// Number of allies listed the last time SwitchDisplayFriendInfo rebuilt the rows; the rows are
	/// rebuilt only when the current count differs.
	/// </summary>
	int					m_setudanEndCnt;										// セットアップ終了カウント.
	bool				m_communicationErrorFlag;								// 通信エラーフラグ.

	GameObject			m_MoveTuto;												// チュートリアル.移動.
	GameObject			m_MainAtkTuto;											// チュートリアル.メイン攻撃.
	GameObject			m_SubAtkTuto;											// チュートリアル.サブ攻撃.
	GameObject			m_SubAtkBulletTuto;										// チュートリアル.サブ攻撃弾数.
	GameObject			m_VernierTuto;											// チュートリアル.噴射.
	GameObject			m_VernierGaugeTuto;										// チュートリアル.噴射ゲージ.
	GameObject[]		m_SkillTuto;											// チュートリアル.スキル.
	UILabel[]			m_SkillTutoLabel;										// チュートリアル.スキル名.
	/// <summary>
	/// While true, SkillCharge ignores all calls; MoveTuto sets it and SkillTuto clears it.
	/// </summary>
	bool				m_TutoSkillBtnFlag;										// チュートリアルのスキル封印ボタンフラグ.
	/// <summary>
	/// Set by EndTuto; afterwards SetTutoOperaterComment returns early and UpControlButton no
	/// longer brings the control buttons back.
	/// </summary>
	bool				m_TutoEndFlag;											// チュートリアル終了フラグ.
	/// <summary>
	/// Set by the first qualifying touch in a tutorial step, which also starts m_TutoTouchTime at 5
	/// seconds; TutorialBtnManager advances the step when that time runs out.
	/// </summary>
	bool				m_TutoTouchFlag;										// チュートリアルタップフラグ.
	string				m_TutoOperaterComment;									// チュートリアルのオペレーターコメント.
	float				m_TutoTouchTime;										// チュートリアルタップ時間.

	/// <summary>
	/// Active UI size in NGUI units: the UIRoot active height and a width scaled by the screen's
	/// aspect ratio.
	/// </summary>
	float				m_active_width;											// アクティブな幅.
	float				m_active_height;										// アクティブな高さ.
	/// <summary>
	/// False from finger-down until the finger passes STICK_TORELANCE; the knob follows the finger
	/// only after that.
	/// </summary>
	bool				m_is_stick_move;										// スティック移動フラグ.

	string				m_EnTalkComment;										// 敵会話コメント.
	/// <summary>
	/// Set to 3 seconds by OpenEnTalkWindow; ExecEnTalk counts it down and closes the window when
	/// it reaches 0.
	/// </summary>
	float				m_EnTalkTime;											// 敵会話時間.
	ACT_CHARA_TYPE		m_EnTalkCharaType;										// 敵会話キャラ種類.
	int					m_EnTalkCharaIdx;										// 敵会話キャラ番号.

	/// <summary>
	/// Set by HideUI and cleared by the EndDisplayUI callback; the SKILL tutorial step waits for it
	/// to be false.
	/// </summary>
	bool				m_HideUIFlag;											// UIを隠しているまでのフラグ.
	/// <summary>
	/// Goal point in world space; SetMissionGoal writes it with y fixed at 3 and ExecGoal projects
	/// it each frame.
	/// </summary>
	Vector3				m_GoalPos;												// ゴール座標.
	Vector3				m_GuardPos;												// 護衛対象座標.

	//------------------------------------------
	// 読み込みチェック.
	//------------------------------------------
	public bool IsLoadComplete
	{
		get { return m_LoadComplete; }
	}
	//------------------------------------------
	// test.カメラズームフラグ.
	//------------------------------------------
	public bool CameraZoomTestFlag
	{
		get { return m_camera_zoom_test_flag; }
	}
	//------------------------------------------
	// コントローラ位置(差分データ.中心が0.0f).
	//------------------------------------------
	public Vector2 DControlPos
	{
		// Offset of the stick from its centre in screen pixels; its length stays within 80 during
		// a drag, and it is zero when no stick finger is held since both positions are then zero.
		get { return m_ControllerPos - m_ControllerStartPos; }
	}
	//------------------------------------------
	// コントローラ位置(タップした位置).
	//------------------------------------------
	public Vector2 ControlPos
	{
		get { return m_ControllerPos; }
	}
	//------------------------------------------
	// 起動時.
	//------------------------------------------
	void Start () {
		// 初期化.
		m_ControllerStartPos = Vector2.zero;
		m_ControllerPos = Vector2.zero;
		m_touch_idx = 0;
		m_touch_state = ACT_TOUCH_STATE.NONE;
		m_pinch_state = ACT_PINCH_STATE.NONE;
		m_pinch_camera_dist = 0.0f;
		m_pinch_start_dist = 0.0f;
		m_camera_zoom_test_flag = false;

		// 親Rootのアクティブな高さ取得.
		m_ui_root = NGUITools.FindInParents<UIRoot>(gameObject);
		// Both stick objects start at STICK_BASE; ExecFingerUp puts them back there when the stick
		// is not locked.
		m_ControllerObj.transform.localPosition = STICK_BASE;
		m_ControllerPointObj.transform.localPosition = STICK_BASE;
		// NGUI virtual height of the parent root; later conversions between screen pixels and UI
		// units scale by m_active_height / Screen.height.
		m_active_height = m_ui_root.activeHeight;
		// Example: active height 640 on a 1920x1080 screen gives 640 / 1080 * 1920 ≈ 1137.8 units
		// of width.
		m_active_width = (m_active_height / Screen.height) * Screen.width;

		// スライドコントローラ有効範囲の処理.
		m_IsEffectiveRangeController.size = new Vector2(m_active_width * 0.4f, m_active_height * 0.5f);
		// Moving the centre by half the size puts one corner of the box at the anchor's origin, so
		// the area extends right and up from it. With a 1137.8 x 640 active area the box is about
		// 455.1 x 320, centred at (227.6, 160).
		m_IsEffectiveRangeController.center = new Vector2(
			m_IsEffectiveRangeController.size.x / 2.0f,
			m_IsEffectiveRangeController.size.y / 2.0f);

		// スマホ用UI座標調整.
		float scl_rare = ((Screen.height / m_active_height) * 0.1f);
		
		// scl_rare is Screen.height / m_active_height * 0.1, for example 1080 / 640 * 0.1 =
		// 0.16875; the parent of the action buttons grows by that amount on each axis, so a scale
		// of 1 becomes 1.16875.
		GameObject obj_a = m_ActionButtons.transform.parent.gameObject;
		obj_a.transform.localScale = new Vector2(obj_a.transform.localScale.x + scl_rare, obj_a.transform.localScale.y + scl_rare);
		// The parent is then offset left and up by half the action buttons' scale multiplied by
		// the same growth factor, which keeps the enlarged buttons in from the edge.
		obj_a.transform.localPosition = new Vector2(
			-(m_ActionButtons.transform.localScale.x / 2.0f * (1.0f + scl_rare)), 
			m_ActionButtons.transform.localScale.y / 2.0f * (1.0f + scl_rare));
		
		// The skill buttons move up by 150 * scl_rare, about 25.3 units in the example above.
		m_SkillButtons.transform.localPosition = new Vector2(
			m_SkillButtons.transform.localPosition.x, 
			m_SkillButtons.transform.localPosition.y + 150.0f * scl_rare);

		// 読み込みフラグ.
		m_LoadComplete = true;

		// touch状態初期化.
		m_touch_state = ACT_TOUCH_STATE.NONE;
		// -1 marks 'no stick finger', which makes ExecTouch return early; it replaces the 0
		// assigned at the top of Start.
		m_touch_idx = -1;

		// チャットウィンドウのプレハブロード.
		string load_path_a = "Assets/Resources/Prefabs/ActionUI/Action/chat_window.prefab";
		// Instantiate names the copy with a "(Clone)" suffix, which is stripped; after the
		// reparent the local scale is set to one, since assigning transform.parent keeps the world
		// scale.
		GameObject game_obj_a = Instantiate(ResourceLoader.Load(load_path_a)) as GameObject;
		game_obj_a.name = game_obj_a.name.Replace("(Clone)", string.Empty);
		game_obj_a.transform.parent = m_AnchorCenter.transform;
		game_obj_a.transform.localScale = Vector3.one;

		// チャットウィンドウ.
		ChatWindow chat_window_a = game_obj_a.GetComponent<ChatWindow>();
		// The chat button's activate and play-animation targets are redirected to the new instance
		// so that pressing it opens this window.
		m_ChatBtnActivate.target		= game_obj_a;
		m_ChatBtnPlayAnim.target		= chat_window_a.chatWindowAnim;
		m_ChatWindow					= chat_window_a.chatWindow;
		m_ChatText						= chat_window_a.chatText;
		// Eight chat phrase buttons; SetUI subscribes each one, and OnActUIButtonBtnChat reads the
		// ChatID component of the pressed one.
		m_listener_btn_chat				= new UIEventListener[8];
		for(int i = 0; i < m_listener_btn_chat.Length; ++i)
		{
			m_listener_btn_chat[i] = chat_window_a.GetChatBtn(m_listener_btn_chat[i], i);
		}
		// メインの方でメッセージを受け取るように設定.
		chat_window_a.SetChatEventReciver(gameObject, "SetChatCommnet");
		// These receivers are method names passed as strings, so SetChatCommnet and
		// CloseChatWindow must keep these exact names.
		chat_window_a.SetCloseEventReceiver(gameObject, "CloseChatWindow");

		// 退出ウィンドウのプレハブロード.
		string load_path_b = "Assets/Resources/Prefabs/ActionUI/Action/exit_window.prefab";
		// The exit window goes through the same instantiate, rename and reparent steps as the chat
		// window.
		GameObject game_obj_b = Instantiate(ResourceLoader.Load(load_path_b)) as GameObject;
		game_obj_b.name = game_obj_b.name.Replace("(Clone)", string.Empty);
		game_obj_b.transform.parent = m_AnchorCenter.transform;
		game_obj_b.transform.localScale = Vector3.one;

		// ウィンドウ用パーツ.
		ExitWindow exit_window_a	= game_obj_b.GetComponent<ExitWindow>();
		// The exit button opens this instance; CloseExitWindow is its close callback by name.
		m_ExitBtnActivate.target	= game_obj_b;
		m_ExitBtnPlayAnim.target	= exit_window_a.exitWindowAnim;
		m_ExitWindow				= exit_window_a.exitWindow;
		m_ExitTitle					= exit_window_a.exitTitle;
		m_ExitText					= exit_window_a.exitText;
		m_listener_btn_exit			= exit_window_a.exitBtn;
		exit_window_a.SetExitEventReciver(gameObject, "CloseExitWindow");

		// 復帰システム用ウィンドウのプレハブロード.
		string load_path_c = "Assets/Resources/Prefabs/ActionUI/Action/rebone_window.prefab";
		// Own revive window; OpenReboneWindow shows it and CloseReboneWindow is registered as its
		// close callback.
		GameObject game_obj_c = Instantiate(ResourceLoader.Load(load_path_c)) as GameObject;
		game_obj_c.name = game_obj_c.name.Replace("(Clone)", string.Empty);
		game_obj_c.transform.parent = m_AnchorCenter.transform;
		game_obj_c.transform.localScale = Vector3.one;

		// Widgets are read from the prefab's ReboneWindow component; the OK and NO listeners are
		// subscribed in SetUI.
		ReboneWindow rebone_window_a	= game_obj_c.GetComponent<ReboneWindow>();
		m_ReboneWindowAnim				= rebone_window_a.reboneWindowAnim;
		m_ReboneWindow					= rebone_window_a.reboneWindow;
		m_ReboneWindowSortieEN			= rebone_window_a.sortieEN;
		m_ReboneWindow_OK_Text			= rebone_window_a.oKText;
		m_ReboneWindow_OK_Btn			= rebone_window_a.oKBtn;
		m_listener_btn_rebone_ok		= rebone_window_a.reboneOKBtn;
		m_listener_btn_rebone_ng		= rebone_window_a.reboneNOBtn;
		rebone_window_a.SetReboneEventReciver(gameObject, "CloseReboneWindow");

		// 友軍復帰システム用ウィンドウのプレハブロード.
		string load_path_d = "Assets/Resources/Prefabs/ActionUI/Action/rebone_friend_window.prefab";
		// The friend revive window uses the same ReboneWindow component type but a different
		// prefab.
		GameObject game_obj_d = Instantiate(ResourceLoader.Load(load_path_d)) as GameObject;
		game_obj_d.name = game_obj_d.name.Replace("(Clone)", string.Empty);
		game_obj_d.transform.parent = m_AnchorCenter.transform;
		game_obj_d.transform.localScale = Vector3.one;

		// Every friend revive button opens this one shared window; which friend was tapped is kept
		// in m_RebonePlayerNo.
		ReboneWindow friend_rebone_window_a		= game_obj_d.GetComponent<ReboneWindow>();
		// Each row's activate and play-animation components are pointed at the shared window and
		// its animation.
		for(int i = 0; i < m_FriendReboneBtnActivate.Length; ++i)
		{
			m_FriendReboneBtnActivate[i].target		= game_obj_d;
		}
		for(int i = 0; i < m_FriendReboneBtnPlayAnim.Length; ++i)
		{
			m_FriendReboneBtnPlayAnim[i].target		= friend_rebone_window_a.reboneWindowAnim;
		}
		m_FriendReboneWindowAnim				= friend_rebone_window_a.reboneWindowAnim;
		m_FriendReboneWindow					= friend_rebone_window_a.reboneWindow;
		m_FriendReboneWIndowDescText			= friend_rebone_window_a.descText;
		m_FriendReboneWindowSortieEN			= friend_rebone_window_a.sortieEN;
		m_FriendReboneWindow_OK_Text			= friend_rebone_window_a.oKText;
		m_FriendReboneWindow_OK_Btn				= friend_rebone_window_a.oKBtn;
		m_listener_btn_friend_rebone_ok			= friend_rebone_window_a.reboneOKBtn;
		m_listener_btn_friend_rebone_ng			= friend_rebone_window_a.reboneNOBtn;
		friend_rebone_window_a.SetReboneEventReciver(gameObject, "CloseFriendReboneWindow");

		// チュートリアルモードならチュートリアルで使うUIを追加.
		if(ActDef.IsTutorialMode())
		{
			// Outside tutorial mode this prefab is not created and the tutorial fields below stay
			// null.
			string load_path_e = "Assets/Resources/Prefabs/ActionUI/Action/tutorial_action.prefab";
			GameObject game_obj_e = Instantiate(ResourceLoader.Load(load_path_e)) as GameObject;
			game_obj_e.name = game_obj_e.name.Replace("(Clone)", string.Empty);
			game_obj_e.transform.parent = m_AnchorCenter.transform;
			game_obj_e.transform.localScale = Vector3.one;

			// チュートリアルUI.
			ActTutorial act_tuto_a	= game_obj_e.GetComponent<ActTutorial>();
			// Tutorial hint objects are copied into fields so MoveTuto, VernierTuto and the other
			// step methods can show and hide them.
			m_MoveTuto				= act_tuto_a.moveTuto;
			m_MainAtkTuto			= act_tuto_a.mainAtkTuto;
			m_SubAtkTuto			= act_tuto_a.subAtkTuto;
			m_SubAtkBulletTuto		= act_tuto_a.subAtkBulletTuto;
			m_VernierTuto			= act_tuto_a.vernierTuto;
			m_VernierGaugeTuto		= act_tuto_a.vernierGaugeTuto;
			// The skill hint arrays are copied element by element into arrays of the same length.
			m_SkillTuto				= new GameObject[act_tuto_a.skillTuto.Length];
			m_SkillTutoLabel		= new UILabel[act_tuto_a.skillTutoLabel.Length];

			for(int i = 0; i < m_SkillTuto.Length; ++i)
			{
				m_SkillTuto[i] = act_tuto_a.skillTuto[i];
			}
			for(int i = 0; i < m_SkillTutoLabel.Length; ++i)
			{
				m_SkillTutoLabel[i] = act_tuto_a.skillTutoLabel[i];
			}
		}

		// 基本スキル無効フラグ.
		m_IsDisacleSkillBtn = new bool[3];
		// Three slots, one per skill button; SetSkillIcon sets an entry to make SkillCharge ignore
		// that slot.
		for(int i = 0; i < m_IsDisacleSkillBtn.Length; ++i)
		{
			m_IsDisacleSkillBtn[i] = false;
		}

		// スティック固定フラグ.
		m_LockPad = true;

		// 味方機達のステータス.
		m_FriendStatus = new UISprite[m_FriendPlayers.Length, m_FriendStatus_1.Length];
		// Rows 0 to 2 take the three inspector arrays; any later row keeps a freshly made array of
		// null entries.
		for(int player_num = 0; player_num < m_FriendPlayers.Length; ++player_num)
		{
			UISprite[] status = new UISprite[m_FriendStatus_1.Length];
			if(player_num == 0)			{	status = m_FriendStatus_1;	}
			else if(player_num == 1)	{	status = m_FriendStatus_2;	}
			else if(player_num == 2)	{	status = m_FriendStatus_3;	}

			for(int i = 0; i < m_FriendStatus_1.Length; ++i)
			{
				m_FriendStatus[player_num, i] = status[i];
			}
		}

		// 配列初期化.
		m_EnemyHPBarDispFlag = new bool[m_EnemyHPBar.Length];
		// Every display flag array is sized to its matching object array and starts false.
		for(int i = 0; i < m_EnemyHPBarDispFlag.Length; ++i)
		{
			m_EnemyHPBarDispFlag[i] = false;
		}
		m_BossHPBarDispFlag = new bool[m_BossHPBar.Length];
		for(int i = 0; i < m_BossHPBarDispFlag.Length; ++i)
		{
			m_BossHPBarDispFlag[i] = false;
		}
		m_DefTargetHPBarDispFlag = new bool[m_DefenseTargetHPBar.Length];
		for(int i = 0; i < m_DefTargetHPBarDispFlag.Length; ++i)
		{
			m_DefTargetHPBarDispFlag[i] = false;
		}
		m_MisTargetHPBarDispFlag = new bool[m_MissionTargetHPBar.Length];
		for(int i = 0; i < m_MisTargetHPBarDispFlag.Length; ++i)
		{
			m_MisTargetHPBarDispFlag[i] = false;
		}
		m_TargetMarkDispFlag = new bool[m_TargetMark.Length];
		for(int i = 0; i < m_TargetMarkDispFlag.Length; ++i)
		{
			m_TargetMarkDispFlag[i] = false;
		}
		m_BossMarkDispFlag = new bool[m_BossMark.Length];
		for(int i = 0; i < m_BossMarkDispFlag.Length; ++i)
		{
			m_BossMarkDispFlag[i] = false;
		}
		m_BossAlertEffectDispFlag = new bool[m_BossMark.Length];
		for(int i = 0; i < m_BossAlertEffectDispFlag.Length; ++i)
		{
			m_BossAlertEffectDispFlag[i] = false;
		}
		m_FriendMarkDispFlag = new bool[m_FriendMark.Length];
		for(int i = 0; i < m_FriendMarkDispFlag.Length; ++i)
		{
			m_FriendMarkDispFlag[i] = false;
		}
		m_DefTargetMarkDispFlag = new bool[m_DefenseTargetMark.Length];
		for(int i = 0; i < m_DefTargetMarkDispFlag.Length; ++i)
		{
			m_DefTargetMarkDispFlag[i] = false;
		}
		m_MisTargetMarkDispFlag = new bool[m_MissionTargetMark.Length];
		for(int i = 0; i < m_MisTargetMarkDispFlag.Length; ++i)
		{
			m_MisTargetMarkDispFlag[i] = false;
		}
		m_MisTargerCircleDispFlag = new bool[m_MissionTargetCircle.Length];
		for(int i = 0; i < m_MisTargerCircleDispFlag.Length; ++i)
		{
			m_MisTargerCircleDispFlag[i] = false;
		}
		
		// Pool cursors start at 0, so the first fallback pick when every label is busy is index 1.
		m_PlaDmgNum					= 0;
		m_EneDmgNum					= 0;
		m_BosDmgNum					= 0;
		m_MisTgtDmgNum				= 0;
		m_PlaDmgMissNum				= 0;
		m_EneDmgMissNum				= 0;
		m_BosDmgMissNum				= 0;
		m_MisTgtDmgMissNum			= 0;
		// Mark slots start showing no character (-1) and their damage and repair records start
		// idle (-2).
		m_TargetMarkNum				= new int[m_TargetMark.Length];
		for(int i = 0; i < m_TargetMarkNum.Length; ++i)
		{
			m_TargetMarkNum[i] = -1;
		}
		m_TargetMarkDamageNum		= new int[m_TargetMark.Length];
		for(int i = 0; i < m_TargetMarkDamageNum.Length; ++i)
		{
			m_TargetMarkDamageNum[i] = -2;
		}
		m_BossMarkNum				= new int[m_BossMark.Length];
		for(int i = 0; i < m_BossMarkNum.Length; ++i)
		{
			m_BossMarkNum[i] = -1;
		}
		m_BossMarkDamageNum			= new int[m_BossMark.Length];
		for(int i = 0; i < m_BossMarkDamageNum.Length; ++i)
		{
			m_BossMarkDamageNum[i] = -2;
		}
		m_FriendMarkNum				= new int[m_FriendMark.Length];
		for(int i = 0; i < m_FriendMarkNum.Length; ++i)
		{
			m_FriendMarkNum[i] = -1;
		}
		m_FriendMarkDamageNum		= new int[m_FriendMark.Length];
		for(int i = 0; i < m_FriendMarkDamageNum.Length; ++i)
		{
			m_FriendMarkDamageNum[i] = -2;
		}
		m_FriendMarkRepairNum		= new int[m_FriendMark.Length];
		for(int i = 0; i < m_FriendMarkRepairNum.Length; ++i)
		{
			m_FriendMarkRepairNum[i] = -2;
		}
		m_DefTargetMarkNum			= new int[m_DefenseTargetMark.Length];
		for(int i = 0; i < m_DefTargetMarkNum.Length; ++i)
		{
			m_DefTargetMarkNum[i] = -1;
		}
		m_DefTargetMarkDamageNum	= new int[m_DefenseTargetMark.Length];
		for(int i = 0; i < m_DefTargetMarkDamageNum.Length; ++i)
		{
			m_DefTargetMarkDamageNum[i] = -2;
		}
		m_DefTargerMarkRepairNum	= new int[m_DefenseTargetMark.Length];
		for(int i = 0; i < m_DefTargerMarkRepairNum.Length; ++i)
		{
			m_DefTargerMarkRepairNum[i] = -2;
		}
		m_MisTargetMarkNum			= new int[m_MissionTargetMark.Length];
		for(int i = 0; i < m_MisTargetMarkNum.Length; ++i)
		{
			m_MisTargetMarkNum[i] = -1;
		}
		m_MisTargetMarkDamageNum	= new int[m_MissionTargetMark.Length];
		for(int i = 0; i < m_MisTargetMarkDamageNum.Length; ++i)
		{
			m_MisTargetMarkDamageNum[i] = -2;
		}

		// Five chat slots; SwitchDisplayChatComment counts each time down from the 3 seconds set
		// by DisplayChatComment.
		m_DispChatCommentTime		= new float[5];
		for(int i = 0; i < m_DispChatCommentTime.Length; ++i)
		{
			m_DispChatCommentTime[i] = 0.0f;
		}
		m_DispChatCommentIdx		= new int[5];
		for(int i = 0; i < m_DispChatCommentIdx.Length; ++i)
		{
			m_DispChatCommentIdx[i] = -1;
		}

		// コンボフラグ初期化.
		m_ComboFadeOutFlag			= false;	
		// アイテム取得フラグ初期化.
		m_ItemGetFadeOutFlag		= false;
		// テロップ番号初期化.
		m_DisplayTelopNum			= 0;

		// チャットフラグ.
		m_OperateFlag				= false;
		// The operator sequence is idle until OpenOperateWindowAnim and StartOperatorComment start
		// it.
		m_OperatorCommentCount		= 0;
		m_OperatorCommentTime		= 0.0f;

		// オペレータータップフラグ.
		m_OperateTouchFlag			= false;
		// オペレーターウィンドウ退場フラグ.
		m_OperateButtonUp			= false;

		// 復帰結果フラグ.
		m_ReboneResultFlag			= false;

		// セットアップ終了カウント.
		m_setudanEndCnt				= 0;

		// 通信エラーフラグ.
		m_communicationErrorFlag	= false;

		// タップ待ち時間(READY解除時の丸太の多重タップ遅延対策).
		m_tap_wait_time				= 0.0f;

		// UIを隠しているまでのフラグ.
		m_HideUIFlag				= false;

		// オペレーター初期化.
		SetOperatorFace(1);

		// チュートリアル状態初期化.
		ActDef.TutorialState		= ACT_TUTORIAL_STATE.NONE;

		// チュートリアルのスキル封印ボタンフラグ.
		m_TutoSkillBtnFlag			= false;
		// チュートリアル終了フラグ.
		m_TutoEndFlag				= false;
		// チュートリアルタップフラグ.
		m_TutoTouchFlag				= false;
		// チュートリアルタップ時間.
		m_TutoTouchTime				= 0.0f;

		// 敵会話時間.
		m_EnTalkTime				= 0.0f;
		// No enemy-talk character yet, so ExecEnTalkMark keeps the talk mark hidden.
		m_EnTalkCharaType			= ACT_CHARA_TYPE.NONE;
		m_EnTalkCharaIdx			= -1;

		// ミッション用.
		m_GoalPos					= Vector3.zero;
		m_GuardPos					= Vector3.zero;
		
		// UI情報セット.
		SetUI();

		// Mission markers start hidden; each setter returns early when the object is missing or
		// already in the requested state.
		SetMissionSeize(false);
		SetMissionGoal(false, 0.0f, 0.0f);
		SetMissionGuard(false);
	}
	//------------------------------------------
	// キャラのアイコンセット.
	//------------------------------------------
	public void SetOperatorFace(int type)
	{
		// 国籍の下から反映していく.
		string chara_path = string.Empty;
		// The own player's nation picks the texture name prefix and type is appended, so type 1
		// adds "1" before ".png". An unknown nation hits DEBUG_BREAK and leaves the name empty.
		switch(ActDef.act_load_param.player[ActDef.m_self_id].act_nation)
		{
		case ACT_NATION_DEF.EFSF:
			chara_path = "bu101000" + type.ToString();
			break;
		case ACT_NATION_DEF.ZEON:
			chara_path = "bu102000" + type.ToString();
			break;
		case ACT_NATION_DEF.OMNI:
			chara_path = "bu103000" + type.ToString();
			break;
		case ACT_NATION_DEF.ZAFT:
			chara_path = "bu104000" + type.ToString();
			break;
		default:
			ActDef.DEBUG_BREAK();
			break;
		}
		TextureLoader.Set(m_OperatorChara, TextureUtil.Path.OPERATOR_ID, chara_path + ".png");
	}
	
	//------------------------------------------
	// 更新処理.
	//------------------------------------------
	void Update () {
		// Until the core arrays, main camera and core init are ready every per-frame step below is
		// skipped, including the stick and tap-wait countdown.
		if(ActMainCore.m_camera		==	null)				{	return;	}
		if(ActMainCore.m_player		==	null)				{	return;	}
		if(ActMainCore.m_enemy		==	null)				{	return;	}
		if(ActMainCore.m_boss		==	null)				{	return;	}
		if(Camera.main				==	null)				{	return;	}
		if(!ActMainCore.m_is_init_end)						{	return;	}
		
		// タッチ処理.
		ExecTouch();

		// 自機HPパラメータセット.
		SwitchDisplayPlayerHP();
		// 敵HPパラメータセット.
		SwitchDisplayEnemyHP();
		// ボスHPパラメータセット.
		SwitchDisplayBossHP();
		// 守備目標HPパラメータセット.
		SwitchDisplayDefenseTargetHP();

		// 標的画面外マークセット.
		SetTargetMark();
		// 標的ダメージアニメーション処理.
		StopTargetMarkDamageAnim();
		// ボス画面外マークセット.
		SetBossMark();
		// ボスダメージアニメーション処理.
		StopBossMarkDamageAnim();
		// 味方画面外マークセット.
		SetFriendMark();
		// 味方ダメージアニメーション処理.
		StopFriendMarkDamageAnim();
		// 味方回復アニメーション処理.
		StopFriendMarkRepairAnim();
		// 守備目標画面外マーク.
		SetDefenseTargetMark();
		// 守備目標ダメージアニメーション処理.
		StopDefMarkDamageAnim();
		// 守備目標回復アニメーション処理.
		StopDefMarkRepairAnim();
		// ミッション目標画面外マークセット.
		SetMissionTargetMark();
		// ミッション目標ダメージアニメーション処理.
		StopMissionTargetMarkDamageAnim();

		// ロックオンマーク.
		SetLockOnMark();

		// コンボ非表示.
		FadeOutComboCount();
		// アイテム取得アイコン非表示.
		FadeOutItemGetIcon();
		// ミッション目標画面外マークセット.
		SetMissionTargetMark();
		// ミッション目標ダメージアニメーション処理.
		StopMissionTargetMarkDamageAnim();
		// ミッションターゲットの円セット
		SetMissionTargetCircle();

		// サブ攻撃ゲージ.
		SetShotGauge();
		// ステータスセット.
		SetStatus();
		// プレイヤー機体番号プレートセット.
		SetPlayerNoPlate();

		// チャットコメント
		SwitchDisplayChatComment();

		// オペレーターのコメント再生処理
		SwitchOperatorComment();
		// 他のプレイヤー情報切り替え.
		SwitchDisplayFriendInfo();
		// 味方復帰ボタン.
		SwitchDisplayFriendReboneBtn();

		// 敵会話のウィンドウ開閉処理.
		ExecEnTalk();

		// 占領中の処理
		ExecCatch();

		// 防衛対象護衛処理.
		ExecGuard();
		// ゴール.
		ExecGoal();

		// タップ待ち時間.
		if(m_tap_wait_time > 0.0f)
		{
			// Counts the tap block down by frame time; ExecTap accepts taps again once it is 0 or
			// less.
			m_tap_wait_time -= Time.deltaTime;
		}

		// チュートリアルのタップ状態にあったボタンを表示するかどうか.
		if(ActDef.IsTutorialMode())
		{
			// Only tutorial mode checks whether a step's touch countdown has finished.
			TutorialBtnManager(ActDef.act_load_param.player[ActDef.m_self_id].act_nation);
		}
	}
	void FixedUpdate () {
	}
	//------------------------------------------
	// 終了処理.
	//------------------------------------------
	void OnDestroy () {
		// UI情報リセット.
		ResetUI();
		// ResetUI has already unsubscribed the static FingerGestures events, which would otherwise
		// keep calling this destroyed component.
		StaticManager.Pop(gameObject);
	}
	//------------------------------------------
	// 起動後の更新
	//------------------------------------------
	void LateUpdate () {
	}
	//------------------------------------------
	// 敵会話テクスチャ読み込み.
	//------------------------------------------
	public void LoadEnTalkTexture(string en_tex_name)
	{
		// 敵会話ウィンドウ用テクスチャセット.
		TextureLoader.Set(m_EnTalkChara, TextureUtil.Path.ACTION_CHARA, en_tex_name + ".png");
		// 敵会話マーク用テクスチャセット.
		TextureLoader.Set(m_EnTalkCharaMark, TextureUtil.Path.ACTION_CHARA, en_tex_name + ".png");

		// The same texture feeds the window portrait and the on-field mark; the mark is then
		// forced to 72 x 72 units.
		Vector3 scale = new Vector3(72.0f, 72.0f, 1.0f);
		m_EnTalkCharaMark.gameObject.transform.localScale = scale;
	}
	//------------------------------------------
	// 初期化
	//------------------------------------------
	public void Init() {
		// UI解除.
		StaticManager.Pop(gameObject);
		// UI用意.
		StaticManager.Push(gameObject);

		// UI座標初期化.
		for(int i = 0; i < m_UITransform.Length; ++i)
		{
			// Moving UI parts are reset to their local origin before a new round starts.
			m_UITransform[i].localPosition = Vector3.zero;
		}

		// Mission markers are hidden again; InitGuard may then turn the guard marker back on if a
		// guard target exists.
		SetMissionSeize(false);
		SetMissionGoal(false, 0.0f, 0.0f);
		SetMissionGuard(false);

		// ガード初期化.
		InitGuard();
	}

	//------------------------------------------
	// 自機HPの情報.
	//------------------------------------------
	public void SetHP(float hp) {
		// Input is a 0..1 fraction; out-of-range values are clamped before filling the bar.
		m_PlayerHPBar.fillAmount = ActDef.Clampf(hp, 0.0f, 1.0f);
	}
	//------------------------------------------
	// 味方のHPの情報.
	//------------------------------------------
	public void SetFriendHP(float hp, int num)
	{
		// num selects the friend row bar and is not range-checked.
		m_FriendHPBar[num].fillAmount = ActDef.Clampf(hp, 0.0f, 1.0f);
	}
	//------------------------------------------
	// ENの情報.
	//------------------------------------------
	public void SetEN(float en) {
		// Input is a 0..1 fraction, clamped like the HP bar.
		m_PlayerENBar.fillAmount = ActDef.Clampf(en, 0.0f, 1.0f);
	}
	//------------------------------------------
	// スキルのゲージ増減・全開演出.
	//------------------------------------------
	public void SkillCharge(float charge, int num) {
		// チュートリアルフラグ中はゲージ増加不可.
		// スキル無効フラグが立っている場合も増加不可.
		if(m_TutoSkillBtnFlag || m_IsDisacleSkillBtn[num]) {	return;	}

		// 修正ゲージ数.
		charge = ActDef.Clampf(charge, 0.0f, 1.0f);	

		// チャージゲージ反映.
		m_FillSkill[num].fillAmount = charge;
		
		// Only an exact full charge of 1.0 counts as ready; 0.999 keeps the button disabled. The
		// isEnabled checks make repeated calls with the same charge do nothing.
		if(charge != 1.0f)
		{
			// num 0, 1 and 2 map to skill buttons 1, 2 and 3; other values only change the fill
			// gauge above.
			if(num == 0)
			{
				// Below full, an enabled button is disabled, shows the off plate and gets its back
				// sprite shown.
				if(m_Skill1Btn.isEnabled) {
					m_Skill1Btn.isEnabled = false;
					m_Skill1BtnSprite.spriteName = "btn_plate_skill_off";
					m_Skill1BtnBackSprite.gameObject.SetActive(true);
				}
			}
			else if(num == 1)
			{
				if(m_Skill2Btn.isEnabled) {
					m_Skill2Btn.isEnabled = false;
					m_Skill2BtnSprite.spriteName = "btn_plate_skill_off";
					m_Skill2BtnBackSprite.gameObject.SetActive(true);
				}
			}
			else if(num == 2)
			{
				if(m_Skill3Btn.isEnabled) {
					m_Skill3Btn.isEnabled = false;
					m_Skill3BtnSprite.spriteName = "btn_plate_skill_off";
					m_Skill3BtnBackSprite.gameObject.SetActive(true);
				}
			}
		}
		else if(charge == 1.0f)
		{
			if(num == 0)
			{
				if(!m_Skill1Btn.isEnabled) {
					// While a control button animation is running the button is left disabled, yet
					// the max plate is set; because the outer check tests isEnabled, a later call
					// at full charge enables it once the animation is over.
					if(!isControlButtonAnimation()) {	m_Skill1Btn.isEnabled = true;	}
					m_Skill1BtnSprite.spriteName = "btn_plate_skill_max";
					m_Skill1BtnBackSprite.gameObject.SetActive(false);
				}
			}
			else if(num == 1)
			{
				if(!m_Skill2Btn.isEnabled) {
					if(!isControlButtonAnimation()) {	m_Skill2Btn.isEnabled = true;	}
					m_Skill2BtnSprite.spriteName = "btn_plate_skill_max";
					m_Skill2BtnBackSprite.gameObject.SetActive(false);
				}
			}
			else if(num == 2)
			{
				if(!m_Skill3Btn.isEnabled) {
					if(!isControlButtonAnimation()) {	m_Skill3Btn.isEnabled = true;	}
					m_Skill3BtnSprite.spriteName = "btn_plate_skill_max";
					m_Skill3BtnBackSprite.gameObject.SetActive(false);
				}
			}
		}
	}

	//------------------------------------------
	// スキル使用可能時アニメーション.
	//------------------------------------------
	public void PlaySkillMaxAnim(int num) {
		// num is not range-checked against m_SkillMaxAnim.
		m_SkillMaxAnim[num].Play();
	}
	//------------------------------------------
	// アイコンを変更.
	//------------------------------------------
	public void SetSkillIcon(int num, ACT_SKILL_ICON_TYPE icon_type, ACT_SKILL_ICON_COLOR icon_color, bool active) {
		// アクティブなスキルは色を変える.
		if(icon_color == ACT_SKILL_ICON_COLOR.GREEN)
		{
			// GREEN locks the slot: the collider is turned off, colours are set to white, the max
			// plate is shown and the disabled flag makes SkillCharge ignore the slot from now on.
			if(num == 0) {
				m_Skill1Btn.disabledColor = Color.white;
				m_Skill1BtnSprite.spriteName = "btn_plate_player_skill_max";
				m_Skill1BtnCol.enabled = false;
				m_Skill1BtnSprite.color = Color.white;
				m_Skill1BtnTopSprite.color = Color.white;
				m_IsDisacleSkillBtn[num] = true;
			}
			else if(num == 1)
			{
				m_Skill2Btn.disabledColor = Color.white;
				m_Skill2BtnSprite.spriteName = "btn_plate_player_skill_max";
				m_Skill2BtnCol.enabled = false;
				m_Skill2BtnSprite.color = Color.white;
				m_Skill2BtnTopSprite.color = Color.white;
				m_IsDisacleSkillBtn[num] = true;
			}
			else if(num == 2)
			{
				m_Skill3Btn.disabledColor = Color.white;
				m_Skill3BtnSprite.spriteName = "btn_plate_player_skill_max";
				m_Skill3BtnCol.enabled = false;
				m_Skill3BtnSprite.color = Color.white;
				m_Skill3BtnTopSprite.color = Color.white;
				m_IsDisacleSkillBtn[num] = true;
			}
		}

		// Maps each icon type to its atlas sprite name; NONE gives an empty name and an unknown
		// type hits DEBUG_BREAK with an empty name.
		string type = string.Empty;
		// Each case assigns one sprite name and the chosen name is applied to the icon below.
		switch(icon_type)
		{
		case ACT_SKILL_ICON_TYPE.NONE:
			type = string.Empty;
			break;
		case ACT_SKILL_ICON_TYPE.SLASH:
			type = "spr_icon_skill_slash";
			break;
		case ACT_SKILL_ICON_TYPE.SLASH_AREA:
			type = "spr_icon_skill_slash_area";
			break;
		case ACT_SKILL_ICON_TYPE.SHOOT:
			type = "spr_icon_skill_shoot";
			break;
		case ACT_SKILL_ICON_TYPE.SHOOT_AREA:
			type = "spr_icon_skill_shoot_area";
			break;
		case ACT_SKILL_ICON_TYPE.BOMB:
			type = "spr_icon_skill_bomb";
			break;
		case ACT_SKILL_ICON_TYPE.STAN:
			type = "spr_icon_skill_stan";
			break;
		case ACT_SKILL_ICON_TYPE.ATK_UP:
			type = "spr_icon_skill_atkup";
			break;
		case ACT_SKILL_ICON_TYPE.ATK_UP_AREA:
			type = "spr_icon_skill_atkup_area";
			break;
		case ACT_SKILL_ICON_TYPE.DEF_UP:
			type = "spr_icon_skill_defup";
			break;
		case ACT_SKILL_ICON_TYPE.DEF_UP_AREA:
			type = "spr_icon_skill_defup_area";
			break;
		case ACT_SKILL_ICON_TYPE.DASH_UP:
			type = "spr_icon_skill_dash";
			break;
		case ACT_SKILL_ICON_TYPE.DASH_UP_AREA:
			type = "spr_icon_skill_dash_area";
			break;
		case ACT_SKILL_ICON_TYPE.REPAIR:
			type = "spr_icon_skill_repair";
			break;
		case ACT_SKILL_ICON_TYPE.REPAIR_AREA:
			type = "spr_icon_skill_repair_area";
			break;
		case ACT_SKILL_ICON_TYPE.FUNNEL:
			type = "spr_icon_skill_funnel";
			break;
		case ACT_SKILL_ICON_TYPE.TRANSFORM:
			type = "spr_icon_skill_transform";
			break;
		case ACT_SKILL_ICON_TYPE.HP_UP_PL:
			type = "spr_icon_skill_hpup_pl";
			break;
		case ACT_SKILL_ICON_TYPE.EN_UP_PL:
			type = "spr_icon_skill_enup_pl";
			break;
		case ACT_SKILL_ICON_TYPE.ATK_UP_PL:
			type = "spr_icon_skill_atkup_pl";
			break;
		case ACT_SKILL_ICON_TYPE.DEF_UP_PL:
			type = "spr_icon_skill_defup_pl";
			break;
		case ACT_SKILL_ICON_TYPE.DASH_UP_PL:
			type = "spr_icon_skill_dash_pl";
			break;
		default:
			ActDef.DEBUG_BREAK();
			break;
		}
		// Clamps num so the icon index stays inside m_SkillIcon, for example 5 becomes 2 with
		// three icons.
		num = ActDef.Clampi(num, 0, m_SkillIcon.Length - 1);
		m_SkillIcon[num].spriteName = type;
		m_SkillIcon[num].MakePixelPerfect();

		// 非アクティブ.
		if(!active)
		{
			// An inactive skill is dimmed to 30% grey, its collider is turned off and its slot is
			// marked disabled so later charge updates leave it alone.
			Color col = new Color(0.3f, 0.3f, 0.3f);
			if(num == 0)
			{
				m_Skill1BtnSprite.color = col;
				m_Skill1BtnTopSprite.color = col;
				m_Skill1BtnCol.enabled = false;
				m_IsDisacleSkillBtn[num] = true;
			}
			else if(num == 1)
			{
				m_Skill2BtnSprite.color = col;
				m_Skill2BtnTopSprite.color = col;
				m_Skill2BtnCol.enabled = false;
				m_IsDisacleSkillBtn[num] = true;
			}
			else if(num == 2)
			{
				m_Skill3BtnSprite.color = col;
				m_Skill3BtnTopSprite.color = col;
				m_Skill3BtnCol.enabled = false;
				m_IsDisacleSkillBtn[num] = true;
			}
		}
	}
	//------------------------------------------
	// 自軍へのダメージ.
	//------------------------------------------
	public void SetDamage(int damage, int num) {
		// Starts the search for a free label: the first label with alpha 0. If the loop finishes
		// without a break the counter equals the array length, which means every label is busy.
		int pla_dmg_num = 0;
		// For each label the counter is either set to the free index (and the loop ends) or
		// incremented.
		for(int i = 0; i < m_PlayerDamageLabel.Length; ++i)
		{
			// 未使用のラベルを使う(アルファが0).
			if(m_PlayerDamageLabel[i].color.a == 0.0f)
			{
				// Found a free label at index i.
				pla_dmg_num = i; break;
			}
			// No break means this label is busy; after the last one the counter equals Length.
			++pla_dmg_num;
		}
		
		// 使うものがないなら順番に使う.
		if(m_PlayerDamageLabel.Length == pla_dmg_num)
		{
			// Round robin when all labels are busy: with 4 labels and the last one used at index 3
			// the next pick wraps to 0.
			m_PlaDmgNum++;
			if(m_PlaDmgNum == m_PlayerDamageLabel.Length)
			{
				m_PlaDmgNum = 0;
			}
			// This reuses a label that may still be fading.
			pla_dmg_num = m_PlaDmgNum;
		}

		// ダメージ表示位置.
		m_PlayerDamageLabel[pla_dmg_num].transform.position =
			WorldToScreenPosition(ActMainCore.m_player[num].GetNodePos(ACT_NODE.KOSI) + new Vector3(0.0f, 2.0f, 0.0f));

		// ダメージか回復か.
		bool is_damage = (damage >= 0);

		// ダメージと回復によって色が違う.
		if(damage >= 0)
		{
			// ダメージ用色.
			Color ddd_col = m_PlayerDamageLabel[pla_dmg_num].color;
			// Channel values are written in 0..255 and divided by 255 below; alpha is kept from
			// the label's current colour.
			ddd_col.r = 214.0f; ddd_col.g = 67.0f; ddd_col.b = 51.0f;
			ddd_col.r = ActDef.Clampf(ddd_col.r / 255.0f, 0.0f, 1.0f);
			ddd_col.g = ActDef.Clampf(ddd_col.g / 255.0f, 0.0f, 1.0f);
			ddd_col.b = ActDef.Clampf(ddd_col.b / 255.0f, 0.0f, 1.0f);
			m_PlayerDamageLabel[pla_dmg_num].color = ddd_col;
		}
		else
		{
			// A negative value is a heal; it is negated so the label shows a positive number in
			// the heal colour.
			damage = -damage;

			// 回復用色.
			Color rrr_col = m_PlayerDamageLabel[pla_dmg_num].color;
			// Heal colour, in 0..255 steps before being divided by 255 like the damage colour.
			rrr_col.r = 62.0f; rrr_col.g = 236.0f; rrr_col.b = 177.0f;
			rrr_col.r = ActDef.Clampf(rrr_col.r / 255.0f, 0.0f, 1.0f);
			rrr_col.g = ActDef.Clampf(rrr_col.g / 255.0f, 0.0f, 1.0f);
			rrr_col.b = ActDef.Clampf(rrr_col.b / 255.0f, 0.0f, 1.0f);
			m_PlayerDamageLabel[pla_dmg_num].color = rrr_col;
		}

		// The animation script receives the colour just set, so damage and heal labels animate in
		// their own colours.
		m_PlayerDamageLabel[pla_dmg_num].text = damage.ToString();
		// DispStart starts the fade for this label; it becomes free again when its alpha returns
		// to 0.
		m_PlayerDamageAnim[pla_dmg_num].DispStart(m_PlayerDamageLabel[pla_dmg_num].color);
		// Remembers the used index so the next round-robin pick starts after it.
		m_PlaDmgNum = pla_dmg_num;

		// 表示マークの方もアニメーションを起動.
		if(ActDef.IsPlayerDefenseIdx(num))
		{
			// 守備目標.
			for(int i = 0; i < m_DefTargetMarkNum.Length; ++i)
			{
				// Every defense mark slot currently showing this character plays its effect and
				// records the character, so the per-frame stop pass keeps the animation while the
				// slot still shows it.
				if(m_DefTargetMarkNum[i] == num)
				{
					// is_damage was decided before the heal negation above, so 0 counts as damage.
					if(is_damage)
					{
						// Damage and repair have separate records, so one does not stop the other.
						m_DefenseTargetMark_DamageAnim[i].Play();
						m_DefTargetMarkDamageNum[i] = num;
					}
					else
					{
						// 回復.
						m_DefenseTargetMark_RepairAnim[i].Play();
						m_DefTargerMarkRepairNum[i] = num;
					}
				}
			}
		}
		else
		{
			// 味方.
			for(int i = 0; i < m_FriendMarkNum.Length; ++i)
			{
				// Friend mark slots showing this player get the same damage or repair animation
				// and record.
				if(m_FriendMarkNum[i] == num)
				{
					if(is_damage)
					{
						m_FriendMark_DamageAnim[i].Play();
						m_FriendMarkDamageNum[i] = num;
					}
					else
					{
						// 回復.
						m_FriendMark_RepairAnim[i].Play();
						m_FriendMarkRepairNum[i] = num;
					}
				}
			}
		}
	}
	//------------------------------------------
	// 雑魚へのダメージ.
	//------------------------------------------
	public void SetEnemyDamage(int damage, int num) {
		// Same alpha-0 pool search and round-robin fallback as SetDamage, over the enemy damage
		// labels.
		int ene_dmg_num = 0;
		for(int i = 0; i < m_EnemyDamageLabel.Length; ++i)
		{
			// 未使用のラベルを使う(アルファが0).
			if(m_EnemyDamageLabel[i].color.a == 0.0f)
			{
				ene_dmg_num = i; break;
			}
			++ene_dmg_num;
		}
		
		// 使うものがないなら順番に使う.
		if(m_EnemyDamageLabel.Length == ene_dmg_num)
		{
			// Round robin over the enemy labels when every label is still visible.
			m_EneDmgNum++;
			if(m_EneDmgNum == m_EnemyDamageLabel.Length)
			{
				m_EneDmgNum = 0;
			}
			ene_dmg_num = m_EneDmgNum;
		}

		// ダメージ表示位置.
		m_EnemyDamageLabel[ene_dmg_num].transform.position =
			WorldToScreenPosition(ActMainCore.m_enemy[num].GetNodePos(ACT_NODE.KOSI) + new Vector3(0.0f, 2.0f, 0.0f));

		// 文字列化.
		m_EnemyDamageLabel[ene_dmg_num].text = damage.ToString();
		// Enemy damage keeps the label's own colour; no damage or heal colouring is applied.
		m_EnemyDamageAnim[ene_dmg_num].DispStart(m_EnemyDamageLabel[ene_dmg_num].color);
		m_EneDmgNum = ene_dmg_num;
		
		// 表示マークの方もアニメーションを起動.
		for(int i = 0; i < m_TargetMarkNum.Length; ++i)
		{
			// Any off-screen target mark showing this enemy plays its damage effect.
			if(m_TargetMarkNum[i] == num)
			{
				m_TargetMark_DamageAnim[i].Play();
				m_TargetMarkDamageNum[i] = num;
			}
		}
	}
	//------------------------------------------
	// ボスへのダメージ.
	//------------------------------------------
	public void SetBossDamage(int damage, int num) {
		// Same pool logic over the boss labels; the label is placed 3 units above the boss VECTOR
		// node instead of the KOSI node.
		int bos_dmg_num = 0;
		for(int i = 0; i < m_BossDamageLabel.Length; ++i)
		{
			// 未使用のラベルを使う(アルファが0).
			if(m_BossDamageLabel[i].color.a == 0.0f)
			{
				bos_dmg_num = i; break;
			}
			++bos_dmg_num;
		}
		
		// 使うものがないなら順番に使う.
		if(m_BossDamageLabel.Length == bos_dmg_num)
		{
			m_BosDmgNum++;
			if(m_BosDmgNum == m_BossDamageLabel.Length)
			{
				m_BosDmgNum = 0;
			}
			bos_dmg_num = m_BosDmgNum;
		}

		// ダメージ表示位置.
		m_BossDamageLabel[bos_dmg_num].transform.position =
			WorldToScreenPosition(ActMainCore.m_boss[num].GetNodePos(ACT_NODE.VECTOR) + new Vector3(0.0f, 3.0f, 0.0f));

		// 文字列化.
		m_BossDamageLabel[bos_dmg_num].text = damage.ToString();
		// Boss labels also keep their own colour.
		m_BossDamageAnim[bos_dmg_num].DispStart(m_BossDamageLabel[bos_dmg_num].color);
		m_BosDmgNum = bos_dmg_num;
		
		// 表示マークの方もアニメーションを起動.
		for(int i = 0; i < m_BossMarkNum.Length; ++i)
		{
			// A boss mark slot showing this boss plays its damage effect and records the boss
			// index.
			if(m_BossMarkNum[i] == num)
			{
				m_BossMark_DamageAnim[i].Play();
				m_BossMarkDamageNum[i] = num;
			}
		}
	}
	//------------------------------------------
	// 雑魚へのミッション目標ダメージ.
	//------------------------------------------
	public void SetMissionTargeDamage(int damage, int num) {
		// Same pool logic for mission target damage labels, positioned from the enemy array.
		int mis_tgt_dmg_num = 0;
		for(int i = 0; i < m_MisTgtDamageLabel.Length; ++i)
		{
			// 未使用のラベルを使う(アルファが0).
			if(m_MisTgtDamageLabel[i].color.a == 0.0f)
			{
				mis_tgt_dmg_num = i; break;
			}
			++mis_tgt_dmg_num;
		}
		
		// 使うものがないなら順番に使う.
		if(m_MisTgtDamageLabel.Length == mis_tgt_dmg_num)
		{
			m_MisTgtDmgNum++;
			if(m_MisTgtDmgNum == m_MisTgtDamageLabel.Length)
			{
				m_MisTgtDmgNum = 0;
			}
			mis_tgt_dmg_num = m_MisTgtDmgNum;
		}

		// ダメージ表示位置.
		m_MisTgtDamageLabel[mis_tgt_dmg_num].transform.position =
			WorldToScreenPosition(ActMainCore.m_enemy[num].GetNodePos(ACT_NODE.KOSI) + new Vector3(0.0f, 2.0f, 0.0f));

		// 文字列化.
		m_MisTgtDamageLabel[mis_tgt_dmg_num].text = damage.ToString();
		// Starts the mission-target label fade with its current colour.
		m_MisTgtDamageAnim[mis_tgt_dmg_num].DispStart(m_MisTgtDamageLabel[mis_tgt_dmg_num].color);
		m_MisTgtDmgNum = mis_tgt_dmg_num;
		
		// 表示マークの方もアニメーションを起動.
		for(int i = 0; i < m_MisTargetMarkNum.Length; ++i)
		{
			// Mission target mark slots showing this enemy play their damage effect.
			if(m_MisTargetMarkNum[i] == num)
			{
				m_MissionTatgetMark_DamageAnim[i].Play();
				m_MisTargetMarkDamageNum[i] = num;
			}
		}
	}
	//------------------------------------------
	// 自機へのダメージMiss.
	//------------------------------------------
	public void SetPlayerDamageMiss(int num) {
		// Miss sprites use the same alpha-0 pool and round-robin fallback as the damage labels.
		int pla_dmg_miss_num = 0;
		for(int i = 0; i < m_PlayerDamageMiss.Length; ++i)
		{
			// 未使用のラベルを使う(アルファが0).
			if(m_PlayerDamageMiss[i].color.a == 0.0f)
			{
				pla_dmg_miss_num = i; break;
			}
			++pla_dmg_miss_num;
		}
		
		// 使うものがないなら順番に使う.
		if(m_PlayerDamageMiss.Length == pla_dmg_miss_num)
		{
			m_PlaDmgMissNum++;
			if(m_PlaDmgMissNum == m_PlayerDamageMiss.Length)
			{
				m_PlaDmgMissNum = 0;
			}
			pla_dmg_miss_num = m_PlaDmgMissNum;
		}

		// ダメージ表示位置.
		m_PlayerDamageMiss[pla_dmg_miss_num].transform.position =
			WorldToScreenPosition(ActMainCore.m_player[num].GetNodePos(ACT_NODE.KOSI) + new Vector3(0.0f, 2.0f, 0.0f));

		// Miss sprites start without a colour argument.
		m_PlayerDamageMissAnim[pla_dmg_miss_num].DispStart();
		m_PlaDmgMissNum = pla_dmg_miss_num;
	}
	//------------------------------------------
	// 雑魚へのダメージMiss.
	//------------------------------------------
	public void SetEnemyDamageMiss(int num) {
		// Enemy miss sprite pool, same selection rules.
		int ene_dmg_miss_num = 0;
		for(int i = 0; i < m_EnemyDamageMiss.Length; ++i)
		{
			// 未使用のラベルを使う(アルファが0).
			if(m_EnemyDamageMiss[i].color.a == 0.0f)
			{
				ene_dmg_miss_num = i; break;
			}
			++ene_dmg_miss_num;
		}
		
		// 使うものがないなら順番に使う.
		if(m_EnemyDamageMiss.Length == ene_dmg_miss_num)
		{
			m_EneDmgMissNum++;
			if(m_EneDmgMissNum == m_EnemyDamageMiss.Length)
			{
				m_EneDmgMissNum = 0;
			}
			ene_dmg_miss_num = m_EneDmgMissNum;
		}

		// ダメージ表示位置.
		m_EnemyDamageMiss[ene_dmg_miss_num].transform.position =
			WorldToScreenPosition(ActMainCore.m_enemy[num].GetNodePos(ACT_NODE.KOSI) + new Vector3(0.0f, 2.0f, 0.0f));

		m_EnemyDamageMissAnim[ene_dmg_miss_num].DispStart();
		m_EneDmgMissNum = ene_dmg_miss_num;
	}
	//------------------------------------------
	// ボスへのダメージMiss.
	//------------------------------------------
	public void SetBossDamageMiss(int num) {
		// Boss miss sprite pool; unlike boss damage, the sprite is placed from the KOSI node 2
		// units up.
		int bos_dmg_miss_num = 0;
		for(int i = 0; i < m_BossDamageMiss.Length; ++i)
		{
			// 未使用のラベルを使う(アルファが0).
			if(m_BossDamageMiss[i].color.a == 0.0f)
			{
				bos_dmg_miss_num = i; break;
			}
			++bos_dmg_miss_num;
		}
		
		// 使うものがないなら順番に使う.
		if(m_BossDamageMiss.Length == bos_dmg_miss_num)
		{
			m_BosDmgMissNum++;
			if(m_BosDmgMissNum == m_BossDamageMiss.Length)
			{
				m_BosDmgMissNum = 0;
			}
			bos_dmg_miss_num = m_BosDmgMissNum;
		}

		// ダメージ表示位置.
		m_BossDamageMiss[bos_dmg_miss_num].transform.position =
			WorldToScreenPosition(ActMainCore.m_boss[num].GetNodePos(ACT_NODE.KOSI) + new Vector3(0.0f, 2.0f, 0.0f));

		m_BossDamageMissAnim[bos_dmg_miss_num].DispStart();
		m_BosDmgMissNum = bos_dmg_miss_num;
	}
	//------------------------------------------
	// 雑魚へのミッション目標ダメージMiss.
	//------------------------------------------
	public void SetMissionTargetDamageMiss(int num) {
		// Mission target miss pool, positioned from the enemy array like mission target damage.
		int mis_tgt_dmg_miss_num = 0;
		for(int i = 0; i < m_MisTgtDamageMiss.Length; ++i)
		{
			// 未使用のラベルを使う(アルファが0).
			if(m_MisTgtDamageMiss[i].color.a == 0.0f)
			{
				mis_tgt_dmg_miss_num = i; break;
			}
			++mis_tgt_dmg_miss_num;
		}
		
		// 使うものがないなら順番に使う.
		if(m_MisTgtDamageMiss.Length == mis_tgt_dmg_miss_num)
		{
			m_MisTgtDmgMissNum++;
			if(m_MisTgtDmgMissNum == m_MisTgtDamageMiss.Length)
			{
				m_MisTgtDmgMissNum = 0;
			}
			mis_tgt_dmg_miss_num = m_MisTgtDmgMissNum;
		}

		// ダメージ表示位置.
		m_MisTgtDamageMiss[mis_tgt_dmg_miss_num].transform.position =
			WorldToScreenPosition(ActMainCore.m_enemy[num].GetNodePos(ACT_NODE.KOSI) + new Vector3(0.0f, 2.0f, 0.0f));

		m_MisTgtDamageMissAnim[mis_tgt_dmg_miss_num].DispStart();
		m_MisTgtDmgMissNum = mis_tgt_dmg_miss_num;
	}
	
	//------------------------------------------
	// コンボ
	//------------------------------------------
	public void SetComboCount(int combo) {
		// コンボカウント表示.
		if(!m_ComboCount.activeSelf)
		{
			// Re-activating and restoring full alpha lets a new combo interrupt a fade in
			// progress.
			m_ComboCount.SetActive(true);
		}

		// アルファを戻す.
		Color col = m_ComboCountLabel.color;
		// The label and the sprite are restored separately because FadeOutComboCount lowers both
		// alphas.
		if(col.a != 1.0f)
		{
			col.a = 1.0f;
			m_ComboCountLabel.color = col;
		}
		// Restores the combo sprite's alpha in the same way as the label's.
		Color col_a = m_ComboSprite.color;
		if(col_a.a != 1.0f)
		{
			col_a.a = 1.0f;
			m_ComboSprite.color = col_a;
		}

		// 数値文字列.
		m_ComboCountLabel.text = combo.ToString();

		// コンボアニメーション.
		m_ComboAnim.Play();
		// フェードアウトしない.
		m_ComboFadeOutFlag = false;
	}
	
	//------------------------------------------
	// コンボ終了.
	//------------------------------------------
	public void EndComboCount() {
		// コンボをフェードアウトさせる.
		m_ComboFadeOutFlag = true;
	}

	//------------------------------------------
	// アイテム取得
	//------------------------------------------
	public void DiplayItemGetIcon() {
		// アイテム取得アイコン表示.
		if(!m_ItemGetIcon.activeSelf)
		{
			// The icon is activated and its alpha restored so a new pickup interrupts a running
			// fade.
			m_ItemGetIcon.SetActive(true);
		}

		// アルファを戻す.
		Color col = m_ItemGetSprite.color;
		// Full alpha again so the fade in FadeOutItemGetIcon starts from 1.
		if(col.a != 1.0f)
		{
			col.a = 1.0f;
			m_ItemGetSprite.color = col;
		}
		
		// アイテム取得アニメーション.
		ActiveAnimation aa = ActiveAnimation.Play(m_ItemGetAnim, AnimationOrTween.Direction.Forward);
		aa.eventReceiver = gameObject;
		aa.callWhenFinished = "HideItemGetIcon";
		m_ItemGetFadeOutFlag = false;
	}
	
	//------------------------------------------
	// アイテム取得アイコン終了.
	//------------------------------------------
	public void HideItemGetIcon() {
		// Only starts the fade; FadeOutItemGetIcon does the hiding over the next frames.
		m_ItemGetFadeOutFlag = true;
	}
	
	//------------------------------------------
	// UI表示.
	//------------------------------------------
	public void DisplayUI()
	{
		// Reverse play undoes the hide animation of HideUI; each top animation that starts gets
		// EndDisplayUI as its finish callback, which clears m_HideUIFlag.
		for(int i = 0; i < m_UIAnimationTOP.Length; ++i)
		{
			// ActiveAnimation.Play may return null, so the callback is attached only when a play
			// object comes back.
			ActiveAnimation aa = ActiveAnimation.Play(m_UIAnimationTOP[i], AnimationOrTween.Direction.Reverse);
			if(aa != null)
			{
				aa.eventReceiver = gameObject;
            	aa.callWhenFinished = "EndDisplayUI";
			}
		}
		// Bottom animations are reversed too but carry no callback.
		for(int i = 0; i < m_UIAnimationBottom.Length; ++i)
		{
			ActiveAnimation.Play(m_UIAnimationBottom[i], AnimationOrTween.Direction.Reverse);
		}
	}
	
	//------------------------------------------
	// UI非表示.
	//------------------------------------------
	public void HideUI()
	{
		// Forward play slides the top group out of view.
		for(int i = 0; i < m_UIAnimationTOP.Length; ++i)
		{
			ActiveAnimation.Play(m_UIAnimationTOP[i], AnimationOrTween.Direction.Forward);
		}
		// The bottom group with the control buttons slides out at the same time.
		for(int i = 0; i < m_UIAnimationBottom.Length; ++i)
		{
			ActiveAnimation.Play(m_UIAnimationBottom[i], AnimationOrTween.Direction.Forward);
		}
		// 消す間は多重タップも防ぐ.
		m_tap_wait_time = 0.5f;
		// Holds the SKILL tutorial step until DisplayUI's callback clears the flag.
		m_HideUIFlag = true;
	}
	//------------------------------------------
	// テロップ表示.
	//------------------------------------------
	public void DisplayTelop(ACT_TELOP_TYPE type) {
		// Open chat, exit and friend revive windows are closed first so the telop is not covered.
		if(m_ChatWindow.activeSelf)
		{
			m_ChatWindow.SetActive(false);
		}
		if(m_ExitWindow.activeSelf)
		{
			m_ExitWindow.SetActive(false);
		}
		if(m_FriendReboneWindow.activeSelf)
		{
			m_FriendReboneWindow.SetActive(false);
		}
		// Every other telop is hidden, leaving only the requested one active.
		for(int i = 0; i < m_Telop.Length; ++i)
		{
			if((int)type != i && m_Telop[i].activeSelf)
			{
				m_Telop[i].SetActive(false);
			}
		}
		
		// テロップをアクティブにする.
		if(!m_Telop[(int)type].activeSelf)
		{
			// The requested telop is activated only when it is not already active.
			m_Telop[(int)type].SetActive(true);
		}
		
		// テロップ番号反映.
		m_DisplayTelopNum = Mathf.Clamp((int)type, 0, 2);
		
		// テロップアニメーション.
		ActiveAnimation aa = ActiveAnimation.Play(m_TelopAnim[m_DisplayTelopNum], AnimationOrTween.Direction.Forward);
		// The animation index is limited to 0..2; EndTelopAnim (named by string) hides that telop
		// when its animation finishes.
		aa.eventReceiver = gameObject;
		aa.callWhenFinished = "EndTelopAnim";
	}

	//------------------------------------------
	// 終了ウィンドウ表示.
	//------------------------------------------
	public void OpenExitWindow()
	{
		// オフライン.
		if(!ActDef.IsTutorialMode())
		{
			// Only empty texts are filled, so a title or message set elsewhere is kept; the
			// tutorial branch uses tutorial-specific keys.
			if(m_ExitTitle.text == string.Empty) { m_ExitTitle.text = Localization.instance.Get("ACT_PLAY_ACT_INTERRUPUTION"); }
			if(m_ExitText.text == string.Empty)  { m_ExitText.text = Localization.instance.Get("ACT_PLAY_ACT_WALK_AWAY"); }
		}
		// チュートリアル.
		else
		{
			// Tutorial mode gets its own title and message keys.
			if(m_ExitTitle.text == string.Empty) { m_ExitTitle.text = Localization.instance.Get("ACT_PLAY_TUTORIAL_INTERRUPUTION"); }
            if(m_ExitText.text == string.Empty)  { m_ExitText.text = Localization.instance.Get("ACT_PLAY_TUTORIAL_WALK_AWAY"); }
		}
	}
	//------------------------------------------
	// 終了ウィンドウなし.
	//------------------------------------------
	public void CloseExitWindow()
	{
		// Also used as the finish callback of CloseExitWindowAnim and the exit window's close
		// receiver.
		if(m_ExitWindow.activeSelf)
		{
			m_ExitWindow.SetActive(false);
		}
	}
	//------------------------------------------
	// 終了ウィンドウあり.
	//------------------------------------------
	public void OpenExitWindowAnim()
	{
		// The window must be active before its open animation plays.
		m_ExitWindow.SetActive(true);
		ActiveAnimation.Play(m_ExitBtnPlayAnim.target, AnimationOrTween.Direction.Forward);
	}
	//------------------------------------------
	// 終了ウィンドウなし.
	//------------------------------------------
	public void CloseExitWindowAnim()
	{
		// After the reverse animation, CloseExitWindow (named by string) deactivates the window.
		ActiveAnimation aa = ActiveAnimation.Play(m_ExitBtnPlayAnim.target, AnimationOrTween.Direction.Reverse);
		aa.eventReceiver = gameObject;
		aa.callWhenFinished = "CloseExitWindow";
	}
	//------------------------------------------
	// チャットウィンドウ表示.
	//------------------------------------------
	public void OpenChatWindow()
	{
		// Only the text part is shown here; the window itself is opened by the chat button's
		// activate target.
		m_ChatText.SetActive(true);
	}
	//------------------------------------------
	// チャットウィンドウなし.
	//------------------------------------------
	public void CloseChatWindow()
	{
		// Called directly and as an animation or window callback; each object is hidden only if it
		// is active.
		if(m_ChatText.activeSelf)
		{
			m_ChatText.SetActive(false);
		}
		if(m_ChatWindow.activeSelf)
		{
			m_ChatWindow.SetActive(false);
		}
	}
	//------------------------------------------
	// チャットウィンドウあり.
	//------------------------------------------
	public void CloseChatWindowAnim()
	{
		// チャットテキスト非表示.
		m_ChatText.SetActive(false);
		// チャットウィンドウだんだん消える.
		ActiveAnimation aa = ActiveAnimation.Play(m_ChatBtnPlayAnim.target, AnimationOrTween.Direction.Reverse);
		// The text is hidden immediately, the frame fades out, and CloseChatWindow runs when the
		// reverse animation ends.
		aa.eventReceiver = gameObject;
		aa.callWhenFinished = "CloseChatWindow";
	}
	//------------------------------------------
	// チャットコメント送信.
	//------------------------------------------
	public void SetChatCommnet()
	{
		// チャットウィンドウを消す.
		m_ChatText.SetActive(false);
		// Both parts are closed before the chat id chosen by the last chat button press is sent to
		// ActMainCore.
		m_ChatWindow.SetActive(false);

		// チャットメッセージInstance.
		ActMainCore.SetChatId(m_ChatID);
	}
	//------------------------------------------
	// チャットコメントを表示する.
	//------------------------------------------
	public void DisplayChatComment(int player_idx, ACT_CHAT_ID chat_id)
	{
		// player_idx indexes the bubble, label, time and index arrays; it is not range-checked
		// against their lengths.
		m_ChatComment[player_idx].SetActive(true);
		
		// テキストセット.
		string chat_msg = string.Empty;
		// Each chat id selects a localization key; an unknown id hits DEBUG_BREAK and leaves the
		// key empty.
		switch(chat_id)
		{
		case ACT_CHAT_ID.CHAT_1:
			chat_msg = "ACT_PLAY_CHAT_MESSAGE_01";
			break;
		case ACT_CHAT_ID.CHAT_2:
			chat_msg = "ACT_PLAY_CHAT_MESSAGE_02";
			break;
		case ACT_CHAT_ID.CHAT_3:
			chat_msg = "ACT_PLAY_CHAT_MESSAGE_03";
			break;
		case ACT_CHAT_ID.CHAT_4:
			chat_msg = "ACT_PLAY_CHAT_MESSAGE_04";
			break;
		case ACT_CHAT_ID.CHAT_5:
			chat_msg = "ACT_PLAY_CHAT_MESSAGE_05";
			break;
		case ACT_CHAT_ID.CHAT_6:
			chat_msg = "ACT_PLAY_CHAT_MESSAGE_06";
			break;
		case ACT_CHAT_ID.CHAT_7:
			chat_msg = "ACT_PLAY_CHAT_MESSAGE_07";
			break;
		case ACT_CHAT_ID.CHAT_8:
			chat_msg = "ACT_PLAY_CHAT_MESSAGE_08";
			break;
		default:
			ActDef.DEBUG_BREAK();
			break;
		}
		// Displayed player numbers start at 1: player_idx 1 gives "2P : " followed by the
		// localized phrase.
		m_ChatCommentLabel[player_idx].text = (player_idx + 1).ToString() + "P : " + Localization.instance.Get(chat_msg);
		// The bubble lasts 3 seconds; SwitchDisplayChatComment counts it down and frees the slot
		// afterwards.
		m_DispChatCommentTime[player_idx] = 3.0f;
		m_DispChatCommentIdx[player_idx] = player_idx;
	}
	//------------------------------------------
	// 復帰用ウィンドウオープン.
	//------------------------------------------
	public void OpenReboneWindow(int point)
	{
		// The window is activated before its forward animation plays.
		m_ReboneWindow.SetActive(true);
		ActiveAnimation.Play(m_ReboneWindowAnim, AnimationOrTween.Direction.Forward);
		// The localized text carries a [VALUE_01] placeholder that is replaced with the sortie
		// point count.
		m_ReboneWindowSortieEN.text = Localization.instance.Get("ACT_PLAY_SORTIE_EN").Replace("[VALUE_01]", point.ToString());

		// 出撃ポイントが0だったら.
		Color col = m_ReboneWindow_OK_Text.color;
		// With zero sortie points the OK button is disabled and its text dimmed. A later call with
		// points enables the button again and restores the alpha.
		if(point == 0)
		{
			m_ReboneWindow_OK_Btn.isEnabled = false;
			col.a = 0.5f;
		}
		else
		{
			m_ReboneWindow_OK_Btn.isEnabled = true;
			col.a = 1.0f;
		}
		m_ReboneWindow_OK_Text.color = col;
	}
	//------------------------------------------
	// 復帰用ウィンドウクローズ.
	//------------------------------------------
	public void CloseReboneWindow()
	{
		if(m_ReboneWindow.activeSelf)
		{
			m_ReboneWindow.SetActive(false);
		}
	}
	//------------------------------------------
	// 友軍復帰用ウィンドウオープン.
	//------------------------------------------
	public void OpenFriendReboneWindow()
	{
		// テキストセット.
		m_FriendReboneWIndowDescText.text = Localization.instance.Get("ACT_PLAY_FRIEND_REBORN_USE_SORTIE_EN_REVIVAL_PLAYER").Replace("[PLAYER_01]", m_RebonePlayerNo);
		
		// 出撃ポイント処理.
		int point = ActDef.act_sim_data.shutugeki[ActDef.m_self_id];
		// Points come from the own player's sortie count in the simulation data; the same zero
		// rule as the own revive window then disables OK and dims its text to half alpha.
		m_FriendReboneWindowSortieEN.text = Localization.instance.Get("ACT_PLAY_FRIEND_REBORN_SORTIE_EN").Replace("[VALUE_01]", point.ToString());
		
		// 出撃ポイントが0だったら.
		Color col = m_FriendReboneWindow_OK_Text.color;
		// Zero points disables OK and halves its text alpha; any other value enables it with full
		// alpha.
		if(point == 0)
		{
			m_FriendReboneWindow_OK_Btn.isEnabled = false;
			col.a = 0.5f;
		}
		else
		{
			m_FriendReboneWindow_OK_Btn.isEnabled = true;
			col.a = 1.0f;
		}
		m_FriendReboneWindow_OK_Text.color = col;
	}
	//------------------------------------------
	// 友軍ウィンドウクローズ.
	//------------------------------------------
	public void CloseFriendReboneWindow()
	{
		// Finish callback of CloseFriendReboneWindowAnim and the window's own close receiver.
		if(m_FriendReboneWindow.activeSelf)
		{
			m_FriendReboneWindow.SetActive(false);
		}
	}
	//------------------------------------------
	// 友軍ウィンドウクローズ.
	//------------------------------------------
	public void CloseFriendReboneWindowAnim()
	{
		// 友軍復帰ウィンドウだんだん消える.
		ActiveAnimation aa = ActiveAnimation.Play(m_FriendReboneWindowAnim, AnimationOrTween.Direction.Reverse);
		// CloseFriendReboneWindow (named by string) deactivates the window after the reverse
		// animation.
		aa.eventReceiver = gameObject;
		aa.callWhenFinished = "CloseFriendReboneWindow";
	}
	//------------------------------------------
	// 復帰結果用ウィンドウオープン.
	//------------------------------------------
	public void OpenReboneResultWindow(ACT_REBONE_RESULT result)
	{
		// 復帰結果ごとにテキスト取得.
		string result_id = string.Empty;
		// An unknown value hits DEBUG_BREAK and opens the dialog with an empty key.
		switch(result)
		{
		case ACT_REBONE_RESULT.ALREADY_REBONE:			// すでに復帰.
			result_id = "ACT_PLAY_REBORN_RESULT_ALREADY";
			break;
		case ACT_REBONE_RESULT.REBONE_ERROR:			// 復帰エラー.
			result_id = "ACT_PLAY_REBORN_RESULT_ERROR";
			break;
		case ACT_REBONE_RESULT.NOT_FRIEND:				// フレンドではない.
			result_id = "ACT_PLAY_REBORN_RESULT_NOT_FRIEND";
			break;
		case ACT_REBONE_RESULT.ALREADY_FRIEND_REBONE:	// すでにフレンド復帰済み.
			result_id = "ACT_PLAY_REBORN_RESULT_ALREADY_FRIEND";
			break;
		case ACT_REBONE_RESULT.FRIEND_REBONE_ERROR:		// フレンド復帰エラー.
			result_id = "ACT_PLAY_REBORN_RESULT_FRIEND_ERROR";
			break;
		default:
			ActDef.DEBUG_BREAK();
			break;
		}

		// 復帰結果フラグ.
		m_ReboneResultFlag = true;

		// Both dialog callbacks clear m_ReboneResultFlag through ExitReboneResult, so the back
		// handler stays blocked until the dialog is answered.
		DialogBase dialog = SimpleDialog.Open(
			Localization.instance.Get(result_id),
			"overlay", null, null,
			() => { ExitReboneResult(); },
			() => { ExitReboneResult(); }).GetComponent<DialogBase>();
		// The dialog is marked Locked right after it opens.
		dialog.Locked = true;
	}
	//------------------------------------------
	// 操作ボタン消去(画面外へ).
	//------------------------------------------
	public void HideControlButton()
	{
		// Each call moves every bottom group 500 units further down; the moves add up over
		// repeated calls.
		for(int i = 0; i < m_UIAnimationBottom.Length; ++i)
		{
			Vector3 ui_pos = m_UIAnimationBottom[i].gameObject.transform.localPosition;
			// Subtracts 500 units from the group's local y.
			ui_pos.y -= 500;
			m_UIAnimationBottom[i].gameObject.transform.localPosition = ui_pos;
		}
	}
	//------------------------------------------
	// オペレーターコメント送信.
	//------------------------------------------
	public void SetOperetorParam(string[,] text_id, ACT_NATION_DEF nation, bool up_button)
	{
		// Three comment lines per call; row (int)nation of text_id picks the nation's keys and
		// [NAME_01] becomes the own user name. A null key becomes an empty string, which
		// SwitchOperatorComment treats as the end of the sequence.
		m_OperatorComment = new string[3];
		for(int i = 0; i < m_OperatorComment.Length; ++i)
		{
			// The nation's enum value indexes the first dimension of text_id, so it must be below
			// that dimension's size.
			if(text_id[(int)nation, i] != null)
			{
				m_OperatorComment[i] = Localization.instance.Get(text_id[(int)nation, i]).Replace("[NAME_01]", ActDef.act_load_param.player[ActDef.m_self_id].user_name);
			}
			else
			{
				m_OperatorComment[i] = string.Empty;
			}
		}
		// Whether the control buttons come back after the operator window closes is taken only in
		// tutorial mode.
		if(ActDef.IsTutorialMode()) {	m_OperateButtonUp = up_button;	}
	}
	//------------------------------------------
	// 敵会話コメント送信.
	//------------------------------------------
	public void SetEnTalkParam(string text_id, ACT_CHARA_TYPE chara_type, int chara_idx)
	{
		// Stores the localized line and the speaker; OpenEnTalkWindow shows the line and
		// ExecEnTalkMark follows the speaker each frame.
		m_EnTalkComment		= Localization.instance.Get(text_id);
		m_EnTalkCharaType	= chara_type;
		m_EnTalkCharaIdx	= chara_idx;
	}
	//------------------------------------------
	// 通信エラーオープン.
	//------------------------------------------
	public void OpenCommunicationErrorWindow()
	{
		// Every window that could cover the error dialog is closed first.
		if(m_OperateWindow.activeSelf)						{	m_OperateWindow.SetActive(false);	}
		if(m_ChatWindow.activeSelf)							{	m_ChatWindow.SetActive(false);		}
		if(m_ExitWindow.activeSelf)							{	m_ExitWindow.SetActive(false);		}
		if(m_ReboneWindow.activeSelf)						{	m_ReboneWindow.SetActive(false);	}
		if(m_FriendReboneWindow.activeSelf)					{	m_FriendReboneWindow.SetActive(false);	}
		// Blocks the back-button handling in SendMessageBack.
		m_communicationErrorFlag = true;

		// Both dialog callbacks lead to ReturnTitleScene, which flags the error as acknowledged in
		// ActMainCore.
		SimpleDialog.Open(
			Localization.instance.Get("ACT_PLAY_COMMUNICATION_ERROR"),
			"overlay",
			null,
			null,
			() => { ReturnTitleScene(); },
			() => { ReturnTitleScene(); });
	}
	//------------------------------------------
	// #オペレーターコメント表示.
	//------------------------------------------
	public void DownControlButton()
	{
		// コントロールボタン退場アニメーション.
		for(int i = 0; i < m_UIAnimationBottom.Length; ++i)
		{
			// All bottom groups slide out together.
			ActiveAnimation aa = ActiveAnimation.Play(m_UIAnimationBottom[i], AnimationOrTween.Direction.Forward);
			// Only the last group's animation gets the callback, so the operator window opens once
			// after the slide; with an empty array no callback is set.
			if(i == m_UIAnimationBottom.Length - 1)
			{
				// オペレーターウィンドウ開く.
				aa.eventReceiver = gameObject;
				aa.callWhenFinished = "OpenOperateWindowAnim";
			}
		}
	}
	//------------------------------------------
	// オペレーターウィンドウ表示.
	//------------------------------------------
	public void OpenOperateWindowAnim()
	{
		// Chat, exit and friend revive windows are closed before the operator window opens.
		if(m_ChatWindow.activeSelf)
		{
			m_ChatWindow.SetActive(false);
		}
		if(m_ExitWindow.activeSelf)
		{
			m_ExitWindow.SetActive(false);
		}
		if(m_FriendReboneWindow.activeSelf)
		{
			m_FriendReboneWindow.SetActive(false);
		}
		
		// ウィンドウ表示.
		m_OperateWindow.SetActive(true);
		
		// コメントセット.
		m_OperatorCommentCount = 0;	// ウィンドウ開くごとにカウンタ初期化.
		// Entry 0 is shown at once; StartOperatorComment then moves the counter to 1 and starts
		// the 3 second timer for the following lines.
		m_OperatorCommentLabel.text = m_OperatorComment[m_OperatorCommentCount];
		
		// StartOperatorComment (named by string) runs when the open animation finishes.
		ActiveAnimation aa = ActiveAnimation.Play(m_OperateWindowAnim, AnimationOrTween.Direction.Forward);
		aa.eventReceiver = gameObject;
		aa.callWhenFinished = "StartOperatorComment";
	}
	//------------------------------------------
	// 敵会話ウィンドウ表示.
	//------------------------------------------
	public void OpenEnTalkWindow()
	{
		// The talk window is shown with the line stored by SetEnTalkParam.
		m_EnTalkWindow.SetActive(true);
		m_EnTalkCommentLabel.text = m_EnTalkComment;
		ActiveAnimation aa = ActiveAnimation.Play(m_EnTalkWindowAnim, AnimationOrTween.Direction.Forward);
		aa.eventReceiver = gameObject;
		// The finish callback is StartOperatorComment, which advances the operator counter and
		// sets m_OperateFlag.
		aa.callWhenFinished = "StartOperatorComment";
		// ExecEnTalk counts this down and closes the talk window at 0.
		m_EnTalkTime = 3.0f;
	}

	//------------------------------------------
	// UI情報セット.
	//------------------------------------------
	public void SetUI() {
		// イベントハンドラ登録.
		FingerGestures.OnFingerDown += this.ExecFingerDown;
		// Each += here has a matching -= in ResetUI, which OnDestroy calls; adding a subscription
		// means adding its removal there too.
		FingerGestures.OnFingerUp += this.ExecFingerUp;
		FingerGestures.OnPinchBegin += this.ExecPinchBegin;
		FingerGestures.OnPinchMove += this.ExecPinchMove;
		FingerGestures.OnPinchEnd += this.ExecPinchEnd;
		FingerGestures.OnTap += this.ExecTap;

		// ボタンイベント.
		m_listener_btn_atk_main.onPress += this.OnActUIButtonBtnAtkMainPress;
		// Press handlers get both press and release, which are forwarded to
		// ActMainCore.PressAttack.
		m_listener_btn_atk_sub.onPress += this.OnActUIButtonBtnAtkSubPress;
		m_listener_btn_vernier.onPress += this.OnActUIButtonBtnVernierPress;
		m_listener_btn_skill1.onPress += this.OnActUIButtonBtnSkill1Press;
		m_listener_btn_skill2.onPress += this.OnActUIButtonBtnSkill2Press;
		m_listener_btn_skill3.onPress += this.OnActUIButtonBtnSkill3Press;
		m_listener_btn_exit.onClick += this.OnActUIButtonBtnExit;

		// チャットボタン.
		for(int i = 0; i < m_listener_btn_chat.Length; ++i)
		{
			// All eight chat buttons share one handler, which tells them apart by their ChatID
			// component.
			m_listener_btn_chat[i].onClick += this.OnActUIButtonBtnChat;
		}

		// 復帰ボタン.
		m_listener_btn_rebone_ok.onClick += this.OnActUIButtonBtnResurrectionOK;
		m_listener_btn_rebone_ng.onClick += this.OnActUIButtonBtnResurrectionNG;
		// Every friend revive button shares one handler, which reads the row's FriendNo component.
		for(int i = 0; i < m_listener_btn_friend_rebone.Length; ++i)
		{
			m_listener_btn_friend_rebone[i].onClick += this.OnActUIButtonBtnFriendRebone;
		}
		m_listener_btn_friend_rebone_ok.onClick += this.OnActUIButtonBtnFriendResurrectionOK;
		m_listener_btn_friend_rebone_ng.onClick += this.OnActUIButtonBtnFriendResurrectionNG;
	}
	//------------------------------------------
	// UI情報リセット.
	//------------------------------------------
	public void ResetUI() {
		// イベントハンドラ解除.
		FingerGestures.OnFingerDown -= this.ExecFingerDown;
		// Removes exactly the handlers added by SetUI.
		FingerGestures.OnFingerUp -= this.ExecFingerUp;
		FingerGestures.OnPinchBegin -= this.ExecPinchBegin;
		FingerGestures.OnPinchMove -= this.ExecPinchMove;
		FingerGestures.OnPinchEnd -= this.ExecPinchEnd;
		FingerGestures.OnTap -= this.ExecTap;

		// ボタンイベント.
		m_listener_btn_atk_main.onPress -= this.OnActUIButtonBtnAtkMainPress;
		m_listener_btn_atk_sub.onPress -= this.OnActUIButtonBtnAtkSubPress;
		m_listener_btn_vernier.onPress -= this.OnActUIButtonBtnVernierPress;
		m_listener_btn_skill1.onPress -= this.OnActUIButtonBtnSkill1Press;
		m_listener_btn_skill2.onPress -= this.OnActUIButtonBtnSkill2Press;
		m_listener_btn_skill3.onPress -= this.OnActUIButtonBtnSkill3Press;
		m_listener_btn_exit.onClick -= this.OnActUIButtonBtnExit;

		// チャットボタン.
		for(int i = 0; i < m_listener_btn_chat.Length; ++i)
		{
			m_listener_btn_chat[i].onClick -= this.OnActUIButtonBtnChat;
		}

		// 復帰ボタン.
		m_listener_btn_rebone_ok.onClick -= this.OnActUIButtonBtnResurrectionOK;
		m_listener_btn_rebone_ng.onClick -= this.OnActUIButtonBtnResurrectionNG;
		for(int i = 0; i < m_listener_btn_friend_rebone.Length; ++i)
		{
			m_listener_btn_friend_rebone[i].onClick -= this.OnActUIButtonBtnFriendRebone;
		}
		m_listener_btn_friend_rebone_ok.onClick -= this.OnActUIButtonBtnFriendResurrectionOK;
		m_listener_btn_friend_rebone_ng.onClick -= this.OnActUIButtonBtnFriendResurrectionNG;
	}
	//------------------------------------------
	// ミッション目標テキストセット.
	//------------------------------------------
	public void SetGoalText(ACT_GOAL_TYPE goal_type) {
		// An unknown goal type hits DEBUG_BREAK and looks up an empty key.
		string goal_str = string.Empty;
		switch(goal_type)
		{
		case ACT_GOAL_TYPE.ALL:
			// ALL shows the boss mission text when at least one boss slot is non-null, otherwise
			// the annihilation text.
			goal_str = System.Array.Find(ActMainCore.m_boss, t => t != null) != null ? "ACT_PLAY_MISSION_BOSS" : "ACT_PLAY_MISSION_ANNIHILATION";
			break;
		case ACT_GOAL_TYPE.TARGET:
			goal_str = "ACT_PLAY_MISSION_AIM_TARGET";
			break;
		case ACT_GOAL_TYPE.ATTACK:
			goal_str = "ACT_PLAY_MISSION_DESTRUCTION_TARGET";
			break;
		case ACT_GOAL_TYPE.DEFENSE:
			goal_str = "ACT_PLAY_MISSION_DEFENSE";
			break;
		case ACT_GOAL_TYPE.DEFENSE_GOAL:
			goal_str = "ACT_PLAY_MISSION_DEFENSE_GOAL";
			break;
		case ACT_GOAL_TYPE.CATCH_GOAL:
			goal_str = "ACT_PLAY_MISSION_CAPTURE";
			break;
		default:
			ActDef.DEBUG_BREAK();
			break;
		}
		m_MissionTarget.text = Localization.instance.Get(goal_str);
	}
	//------------------------------------------
	// プレイヤー情報.
	//------------------------------------------
	public void SetPlayerData(int pl_no, ActLoadParamPlayer load_player, ActPlayerData player_data){
		// プレイヤー№情報.
		m_PlayerNo.text		= Localization.instance.Get("ACT_PLAY_PLAYER_NUMBER").Replace("[VALUE_01]", (pl_no + 1).ToString());
		// pl_no is zero-based; the label shows pl_no + 1 and SetPlayerNoColor colours it by the
		// zero-based number.
		m_PlayerNo.color	= SetPlayerNoColor(pl_no);

		// プレイヤー情報レベル.
		m_PlayerLv.text = Localization.instance.Get("ACT_PLAY_PLAYER_LEVEL").Replace("[VALUE_01]", load_player.lv.ToString());

		// キャラのアイコン.
		TextureLoader.Set(m_PlayerCharaIcon, TextureUtil.Path.ACTION_MS_S, player_data.icon_name + ".png");
	}
	//------------------------------------------
	// 味方情報.
	//------------------------------------------
	public void SetFriendData(int idx, int pl_no, ActLoadParamPlayer load_player, ActPlayerData player_data){
		// 一度だけしかアクティブにしない.
		if(!m_FriendPlayers[idx].activeSelf)
		{
			// Rows are filled only when inactive; SwitchDisplayFriendInfo deactivates all rows
			// before refilling them so changed data is picked up.
			m_FriendPlayers[idx].SetActive(true);

			// プレイヤー№情報.
			m_FriendNo[idx].text	= Localization.instance.Get("ACT_PLAY_PLAYER_NUMBER").Replace("[VALUE_01]", (pl_no + 1).ToString());
			m_FriendNo[idx].color	= SetPlayerNoColor(pl_no);

			// プレイヤー情報レベル.
			m_FriendLv[idx].text = Localization.instance.Get("ACT_PLAY_PLAYER_LEVEL").Replace("[VALUE_01]", load_player.lv.ToString());

			// プレイヤー情報名前.
			m_FriendName[idx].text = load_player.user_name;

			// キャラのアイコン.
			TextureLoader.Set(m_FriendCharaIcon[idx], TextureUtil.Path.ACTION_MS_S, player_data.icon_name + ".png");
		}
	}

	//------------------------------------------
	// 経過時間.
	//------------------------------------------
	public void SetTime(float time)
	{
		// Example: 125.5 seconds gives min 2, sec 5 and hundredths 50, shown as "02:05:50".
		float min = Mathf.Floor(time / 60.0f);
		float sec = Mathf.Floor(time % 60.0f);
		// The third field is hundredths of a second, not milliseconds.
		float mlsec = Mathf.Floor((time % 1.0f) * 100.0f);
		// Each field is padded to two digits.
		m_TimeLabel.text = string.Format("{0:00}:{1:00}:{2:00}", min, sec, mlsec);
	}
	//------------------------------------------
	// UI表示.
	//------------------------------------------
	public void DisplayAllUI()
	{
		// Activates this whole UI object.
		this.gameObject.SetActive(true);
	}
	//------------------------------------------
	// UI非表示.
	//------------------------------------------
	public void HideAllUI()
	{
		// Deactivating the object stops its Update as well.
		this.gameObject.SetActive(false);
	}
	//------------------------------------------
	// チュートリアルスタート.
	//------------------------------------------
	public void StartTutorial(ACT_NATION_DEF act_nation)
	{
		// 経過時間をなしにする.
		m_TimeLabel.text = "--:--:--";
		// null状態からチュートリアルスタート.
		ActDef.TutorialState = ACT_TUTORIAL_STATE.MOVE;
		// Queues the MOVE step's operator line; the window then opens directly instead of after
		// the control buttons slide out.
		SetTutoOperaterComment(act_nation);
		// Opening the window starts the chain: StartOperatorComment, then the close animation,
		// then UpControlButton and TutorialManager.
		OpenOperateWindowAnim();
	}
	//------------------------------------------
	// ミッション：占領.
	//------------------------------------------
	public void SetMissionSeize(bool flag)
	{
		// 状態が同じの場合は処理しない.
		if(m_MissionSeizeObj == null)			{	return;	}
		// Skips the call when the marker already has the requested state.
		if(m_MissionSeizeObj.activeSelf == flag){	return;	}

		m_MissionSeizeObj.SetActive(flag);
	}
	//------------------------------------------
	// ミッション取得.
	//------------------------------------------
	public bool IsMissionSeizeFlag()
	{
		if(m_MissionSeizeObj == null)			{	return false;	}
		return m_MissionSeizeObj.activeSelf;
	}
	//------------------------------------------
	// ミッション：ゴールポイント.
	//------------------------------------------
	public void SetMissionGoal(bool flag, float x, float z)
	{
		// 状態が同じの場合は処理しない.
		if(m_MissionGoalObj == null)				{	return;	}
		// The position is stored only when the visibility changes, so calling again with new
		// coordinates while the goal is already shown leaves the old point.
		if(m_MissionGoalObj.activeSelf == flag)		{	return;	}

		// The goal marker is activated or hidden as requested.
		m_MissionGoalObj.SetActive(flag);
		m_GoalPos.x = x;
		// The goal point's height is fixed at 3 units.
		m_GoalPos.y = 3.0f;
		m_GoalPos.z = z;
	}
	//------------------------------------------
	// ミッション取得.
	//------------------------------------------
	public bool IsMissionGoalFlag()
	{
		if(m_MissionGoalObj == null)			{	return false;	}
		return m_MissionGoalObj.activeSelf;
	}
	//------------------------------------------
	// ミッション：護衛.
	//------------------------------------------
	public void SetMissionGuard(bool flag)
	{
		// 状態が同じの場合は処理しない.
		if(m_MissionGuardObj == null)			{	return;	}
		// Guard marker uses the same unchanged-state early return.
		if(m_MissionGuardObj.activeSelf == flag){	return;	}

		m_MissionGuardObj.SetActive(flag);
	}
	//------------------------------------------
	// ミッション取得.
	//------------------------------------------
	public bool IsMissionGuardFlag()
	{
		if(m_MissionGuardObj == null)			{	return false;	}
		return m_MissionGuardObj.activeSelf;
	}

	//------------------------------------------
	// テロップ終了時処理.
	//------------------------------------------
	void EndTelopAnim()
	{
		// Hides the telop whose animation just finished; the index was stored by DisplayTelop.
		m_Telop[m_DisplayTelopNum].SetActive(false);
	}
	
	//------------------------------------------
	// サブ攻撃ゲージ.
	//------------------------------------------
	void SetShotGauge() {
		// Item slot 1 holds the sub attack ammunition: loaded maximum against the current count in
		// the simulation data.
		float max_sht = ActDef.act_load_param.player[ActDef.m_self_id].skill_item_count[1];
		float sht_sht = ActDef.act_sim_data.skill_item_count[ActDef.m_self_id, 1];
		// Example: 3 of 6 left gives a half-filled gauge.
		float shot_gauge = sht_sht / max_sht;
		m_ShotGauge.fillAmount = ActDef.Clampf(shot_gauge, 0.0f, 1.0f);
		
		//残弾がない場合（弾は表示に入れてませんので注意。あくまでゲームロジック上での話です）
		if(m_ShotGauge.fillAmount == 0.0f)
		{
			// An empty gauge disables the sub attack button.
			if(m_SubAtkBtn.isEnabled) { m_SubAtkBtn.isEnabled = false; }
		}
		else
		{
			// In tutorial mode a non-empty gauge does not enable the button before the SUB_ATK
			// step, so earlier steps keep it locked.
			if(ActDef.IsTutorialMode() &&
				ActDef.TutorialState != ACT_TUTORIAL_STATE.SUB_ATK &&
				ActDef.TutorialState != ACT_TUTORIAL_STATE.EXIT &&
				ActDef.TutorialState != ACT_TUTORIAL_STATE.END) {	return; }

			if(!m_SubAtkBtn.isEnabled) { m_SubAtkBtn.isEnabled = true; }
		}
	}
	
	//------------------------------------------
	// ステータスセット.
	//------------------------------------------
	void SetStatus() {
		// Friend row counter, incremented only for non-self, non-defense players so the rows line
		// up with the friend list order.
		int player_count = 0;
		// Six player slots; defense slots are skipped entirely.
		for(int i = 0; i < 6; ++i)
		{
			// Empty player slots are skipped and do not advance the friend row counter.
			if(ActMainCore.m_player[i] != null)
			{
				if(!ActDef.IsPlayerDefenseIdx(i))
				{
					// The own player's icons go to m_PlayerStatus; every other counted player
					// fills the next friend row.
					if(ActDef.m_self_id == i)
					{
						// Counts the status slots filled so far for this player.
						int this_sticks_count = 0;							// このステータスで何個立ったか記録しておく変数
						if(ActMainCore.m_player[i].GetStatusIconTypeCount() != 0) {
							// ステータスアイコンが1つ以上出現した.
							int st_index = 0;
							// Scans icon type values 0 to 17 in order; each type present takes the
							// next free slot and the inner loop breaks, so slots are packed in
							// type order. Example: types 0 and 3 active with 3 slots give slot 0 =
							// type 0, slot 1 = type 3, slot 2 hidden.
							for(int st = st_index; st < 18; ++st) {
								// When the type is absent the inner loop runs out without filling
								// anything; once every slot is filled it does not run at all.
								for(int sticks = this_sticks_count; sticks < m_PlayerStatus.Length; ++sticks) {
									st_index++;
									// A type counts as active when its count is above 0.
									if(ActMainCore.m_player[i].GetStatusIconCount((ACT_ST_ICON_TYPE)st) > 0)
									{
										m_PlayerStatus[sticks].spriteName = GetStatusIconType((ACT_ST_ICON_TYPE)st);
										if(!m_PlayerStatus[sticks].gameObject.activeSelf) { m_PlayerStatus[sticks].gameObject.SetActive(true); }
										++this_sticks_count;
										break;
									}
								}
							}
						}
						// もしステータスが消えていたらActiveをOFFにする.
						if(m_PlayerStatus.Length != this_sticks_count) {
							// Slots past the filled count are hidden so cleared statuses
							// disappear.
							for(int sticks = this_sticks_count; sticks < m_PlayerStatus.Length; ++sticks) {
								if(m_PlayerStatus[sticks].gameObject.activeSelf) { m_PlayerStatus[sticks].gameObject.SetActive(false); }
							}
						}
					}
					else
					{
						// Same packing for other players, written into row player_count of
						// m_FriendStatus.
						int this_sticks_count = 0;							// このステータスで何個立ったか記録しておく変数
						if(ActMainCore.m_player[i].GetStatusIconTypeCount() != 0) {
							// ステータスアイコンが1つ以上出現した.
							int st_index = 0;
							for(int st = st_index; st < 18; ++st) {
								for(int sticks = this_sticks_count; sticks < m_FriendStatus_1.Length; ++sticks) {
									st_index++;
									if(ActMainCore.m_player[i].GetStatusIconCount((ACT_ST_ICON_TYPE)st) > 0)
									{
										// Friend icons go into the row chosen by player_count.
										m_FriendStatus[player_count, sticks].spriteName = GetStatusIconType((ACT_ST_ICON_TYPE)st);
										if(!m_FriendStatus[player_count, sticks].gameObject.activeSelf) { m_FriendStatus[player_count, sticks].gameObject.SetActive(true); }
										++this_sticks_count;
										break;
									}
								}
							}
						}
						// もしステータスが消えていたらActiveをOFFにする.
						if(m_FriendStatus_1.Length != this_sticks_count) {
							for(int sticks = this_sticks_count; sticks < m_FriendStatus_1.Length; ++sticks) {
								if(m_FriendStatus[player_count, sticks].gameObject.activeSelf) { m_FriendStatus[player_count, sticks].gameObject.SetActive(false); }
							}
						}
						// Advances to the next friend row only after a non-self, non-defense
						// player was handled.
						player_count++;
					}
				}
			}
		}
	}
	//------------------------------------------
	// ステータスのクラス名上で取得してそれに対応するIDを返す.
	//------------------------------------------
	string GetStatusIconType(ACT_ST_ICON_TYPE type) {
		// An unlisted type hits DEBUG_BREAK and returns an empty sprite name.
		string sprite_name = string.Empty;
		switch(type)
		{
			// 攻撃力UP・DOWN 書換.
		case ACT_ST_ICON_TYPE.AT_UP:
			sprite_name = "spr_icon_status_atkup";
			break;
			// 防御力UP・DOWN 書換.
		case ACT_ST_ICON_TYPE.DF_UP:
			sprite_name = "spr_icon_status_defup";
			break;
			// 機動力UP・DOWN 書換.
		case ACT_ST_ICON_TYPE.MV_UP:
			sprite_name = "spr_icon_status_speedup";
			break;
			// 移動不可 書換.
		case ACT_ST_ICON_TYPE.STOP:
			// STOP and STUN share one stun sprite.
			sprite_name = "spr_icon_status_stun";
			break;
			// スタン 書換.
		case ACT_ST_ICON_TYPE.STUN:
			sprite_name = "spr_icon_status_stun";
			break;
		default:
			ActDef.DEBUG_BREAK();
			break;
		}
		return sprite_name;
	}
	//------------------------------------------
	// 機体番号プレートセット.
	//------------------------------------------
	void SetPlayerNoPlate() {
		// Plates are indexed by player slot; defense slots are skipped and their plates left
		// unchanged.
		for(int i = 0; i < 6; ++i)
		{
			if(!ActDef.IsPlayerDefenseIdx(i))
			{
				if(ActMainCore.m_player[i] != null)
				{
					// キャラ会話終了
					if(ActMainCore.m_setudan_end[i] == 0)
					{
						// A plate shows only while the player's setudan_end value is 0, 2.7 units
						// above the VECTOR node.
						if(!m_PlayerNoPlate[i].activeSelf)
						{
							m_PlayerNoPlate[i].SetActive(true);
						}
						// 機体番号プレート仕様時はプレイヤー自体を基準に座標移動させてプレートを生成する.
						m_PlayerNoPlate[i].transform.position = WorldToScreenPosition(ActMainCore.m_player[i].GetNodePos(ACT_NODE.VECTOR) + new Vector3(0.0f, 2.7f, 0.0f));
					}
					else
					{
						if(m_PlayerNoPlate[i].activeSelf)
						{
							m_PlayerNoPlate[i].SetActive(false);
						}
					}
				}
				else
				{
					if(m_PlayerNoPlate[i].activeSelf)
					{
						m_PlayerNoPlate[i].SetActive(false);
					}
				}
			}
		}
	}
	
	//------------------------------------------
	// 自機HPバー描画.
	//------------------------------------------
	void SwitchDisplayPlayerHP() {
		// A dead own character hides the overhead bar and every damage alert.
		if(ActMainCore.m_player[ActDef.m_self_id].IsCalc_live())
		{
			if(!m_PlayerMyHPBar.activeSelf)
			{
				m_PlayerMyHPBar.SetActive(true);
			}
			// The bar is placed 3.2 units above the own VECTOR node.
			m_PlayerMyHPBar.transform.position = WorldToScreenPosition(ActMainCore.m_player[ActDef.m_self_id].GetNodePos(ACT_NODE.VECTOR) + new Vector3(0.0f, 3.2f, 0.0f));

			// HPをゲージに反映.
			float pl_hp = ActMainCore.m_player[ActDef.m_self_id].GetHpFrame() * 0.01f;
			// GetHpFrame is scaled by 0.01, so 100 fills the bar; the result is clamped to 0..1.
			pl_hp = ActDef.Clampf(pl_hp, 0.0f, 1.0f);
			m_PlayerMyHPBarFilled.fillAmount = pl_hp;

			// 20%に達したら黄枠ダメージエフェクトが出る.
			if(pl_hp <= 0.2f)
			{
				// At 20% or less (pl_hp 0.2) every alert object is shown; above that they are
				// hidden.
				for(int i = 0; i < m_DamageAlert.Length; ++i)
				{
					if(!m_DamageAlert[i].activeSelf)
					{
						m_DamageAlert[i].SetActive(true);
					}
				}
			}
			else
			{
				for(int i = 0; i < m_DamageAlert.Length; ++i)
				{
					if(m_DamageAlert[i].activeSelf)
					{
						m_DamageAlert[i].SetActive(false);
					}
				}
			}
		}
		else
		{
			// The bar is hidden when the own character is not alive.
			if(m_PlayerMyHPBar.activeSelf)
			{
				m_PlayerMyHPBar.SetActive(false);
			}
			for(int i = 0; i < m_DamageAlert.Length; ++i)
			{
				if(m_DamageAlert[i].activeSelf)
				{
					m_DamageAlert[i].SetActive(false);
				}
			}
		}
	}

	//------------------------------------------
	// 敵HPバー描画.
	//------------------------------------------
	void SwitchDisplayEnemyHP() {
		// Start of the enemy scan. Bars are handed out in enemy-index order: each bar takes the
		// next living enemy after the one the previous bar took.
		int ene_idx = 0;
		
		// 表示isフラグ初期化をする(ポップしないとActiveのON/OFFが反映されないので初期化).
		for(int i = 0; i < m_EnemyHPBar.Length; ++i)
		{
			// Reset first, so a bar that finds no enemy this frame ends hidden.
			m_EnemyHPBarDispFlag[i] = false;
			// 40 enemy slots; the scan resumes after the previously assigned enemy, so no enemy
			// gets two bars. Example: enemies 2 and 7 alive with 3 bars gives bar 0 = 2, bar 1 =
			// 7, bar 2 hidden.
			for(int ene = ene_idx; ene < 40; ++ene)
			{
				// Null slots and dead or captured (CATCH_WAIT or CATCH_OK) enemies do not get a
				// bar.
				if(ActMainCore.m_enemy[ene] != null)
				{
					// 生きている場合.
					if(ActMainCore.m_enemy[ene].IsCalc_live() && (ActMainCore.m_enemy[ene].m_catch_state != ACT_CATCH_STATE.CATCH_WAIT && ActMainCore.m_enemy[ene].m_catch_state != ACT_CATCH_STATE.CATCH_OK))
					{
						// Placed 2 units above the KOSI node, projected to UI space.
						m_EnemyHPBar[i].transform.position = WorldToScreenPosition(ActMainCore.m_enemy[ene].GetNodePos(ACT_NODE.KOSI) + new Vector3(0.0f, 2.0f, 0.0f));

						// HPをゲージに反映.
						float ene_hp = ActMainCore.m_enemy[ene].GetHpFrame() * 0.01f;
						// Same 0.01 scaling and clamp as the own HP bar.
						m_EnemyHPBarFilled[i].fillAmount = ActDef.Clampf(ene_hp, 0.0f, 1.0f);
						
						// Marks this bar for display in the apply pass below.
						m_EnemyHPBarDispFlag[i] = true;
						// The next bar resumes the scan after this enemy.
						ene_idx = ene + 1;
						break;
					}
					else
					{
						// 表示フラグ非表示.
						m_EnemyHPBarDispFlag[i] = false;
					}
				}
				else
				{
					// 表示フラグ非表示.
					m_EnemyHPBarDispFlag[i] = false;
				}
			}
		}
		
		// 表示フラグを使ってGameObjectのActiveを切り替える.
		for(int i = 0; i < m_EnemyHPBarDispFlag.Length; ++i)
		{
			// SetActive is called only when the state actually changes.
			if(m_EnemyHPBarDispFlag[i])
			{
				if(!m_EnemyHPBar[i].activeSelf)
				{
					m_EnemyHPBar[i].SetActive(true);
				}
			}
			else
			{
				if(m_EnemyHPBar[i].activeSelf)
				{
					m_EnemyHPBar[i].SetActive(false);
				}
			}
		}
	}
	//------------------------------------------
	// ボスHPバー描画.
	//------------------------------------------
	void SwitchDisplayBossHP() {
		// Boss bars use the same scan over 5 boss slots, without the capture condition.
		int bos_idx = 0;
		
		// 表示isフラグ初期化をする(ポップしないとActiveのON/OFFが反映されないので初期化).
		for(int i = 0; i < m_BossHPBar.Length; ++i)
		{
			m_BossHPBarDispFlag[i] = false;
			// Resumes after the boss given to the previous bar.
			for(int bos = bos_idx; bos < 5; ++bos)
			{
				if(ActMainCore.m_boss[bos] != null)
				{
					// 生きている場合.
					if(ActMainCore.m_boss[bos].IsCalc_live())
					{
						m_BossHPBar[i].transform.position = WorldToScreenPosition(ActMainCore.m_boss[bos].GetNodePos(ACT_NODE.KOSI) + new Vector3(0.0f, 2.0f, 0.0f));
						
						// HPをゲージに反映.
						float bos_hp = ActMainCore.m_boss[bos].GetHpFrame() * 0.01f;
						m_BossHPBarFilled[i].fillAmount = ActDef.Clampf(bos_hp, 0.0f, 1.0f);
						
						m_BossHPBarDispFlag[i] = true;
						bos_idx = bos + 1;
						break;
					}
					else
					{
						// 表示フラグ非表示.
						m_BossHPBarDispFlag[i] = false;
					}
				}
				else
				{
					// 表示フラグ非表示.
					m_BossHPBarDispFlag[i] = false;
				}
			}
		}
		
		// 表示フラグを使ってGameObjectのActiveを切り替える.
		for(int i = 0; i < m_BossHPBarDispFlag.Length; ++i)
		{
			if(m_BossHPBarDispFlag[i])
			{
				if(!m_BossHPBar[i].activeSelf)
				{
					m_BossHPBar[i].SetActive(true);
				}
			}
			else
			{
				if(m_BossHPBar[i].activeSelf)
				{
					m_BossHPBar[i].SetActive(false);
				}
			}
		}
	}
	//------------------------------------------
	// 守備目標HPバー描画.
	//------------------------------------------
	void SwitchDisplayDefenseTargetHP() {
		// Defense bars use the same scan over the 6 player slots, considering only defense
		// indices.
		int def_idx = 0;
		
		// 表示isフラグ初期化をする(ポップしないとActiveのON/OFFが反映されないので初期化).
		for(int i = 0; i < m_DefenseTargetHPBar.Length; ++i)
		{
			m_DefTargetHPBarDispFlag[i] = false;
			// Resumes after the defense target already given a bar.
			for(int def = def_idx; def < 6; ++def)
			{
				// Non-defense slots are skipped without touching the flag.
				if(ActDef.IsPlayerDefenseIdx(def))
				{
					if(ActMainCore.m_player[def] != null)
					{
						// 生きている場合.
						if(ActMainCore.m_player[def].IsCalc_live())
						{
							m_DefenseTargetHPBar[i].transform.position = WorldToScreenPosition(ActMainCore.m_player[def].GetNodePos(ACT_NODE.KOSI) + new Vector3(0.0f, 2.0f, 0.0f));
							
							// HPをゲージに反映.
							float def_target_hp = ActMainCore.m_player[def].GetHpFrame() * 0.01f;
							// A missing filled sprite hits DEBUG_BREAK, but the bar is still
							// flagged for display.
							if(m_DefenseTargetHPBarFilled[i] != null)
							{
								m_DefenseTargetHPBarFilled[i].fillAmount = ActDef.Clampf(def_target_hp, 0.0f, 1.0f);
							}
							else
							{
								ActDef.DEBUG_BREAK();
							}
							
							m_DefTargetHPBarDispFlag[i] = true;
							// The next defense bar resumes after this target.
							def_idx = def + 1;
							break;
						}
						else
						{
							// 表示フラグ非表示.
							m_DefTargetHPBarDispFlag[i] = false;
						}
					}
					else
					{
						// 表示フラグ非表示.
						m_DefTargetHPBarDispFlag[i] = false;
					}
				}
			}
		}
		
		// 表示フラグを使ってGameObjectのActiveを切り替える.
		for(int i = 0; i < m_DefTargetHPBarDispFlag.Length; ++i)
		{
			if(m_DefTargetHPBarDispFlag[i])
			{
				if(!m_DefenseTargetHPBar[i].activeSelf)
				{
					m_DefenseTargetHPBar[i].SetActive(true);
				}
			}
			else
			{
				if(m_DefenseTargetHPBar[i].activeSelf)
				{
					m_DefenseTargetHPBar[i].SetActive(false);
				}
			}
		}
	}

	//------------------------------------------
	// 標的画面外の雑魚.
	//------------------------------------------
	void SetTargetMark() {
		// Marks are handed out like the HP bars, in index order, but only to enemies outside the
		// viewport.
		int ene_idx = 0;
		
		// 表示isフラグ初期化をする(ポップしないとActiveのON/OFFが反映されないので初期化).
		for(int i = 0; i < m_TargetMark.Length; ++i)
		{
			// Flag and slot record are both reset so the damage-stop pass sees which enemy each
			// slot shows this frame.
			m_TargetMarkDispFlag[i]	= false;
			m_TargetMarkNum[i]		= -1;
			// Scans the 40 enemy slots from the one after the previous mark's enemy.
			for(int ene = ene_idx; ene < 40; ++ene)
			{
				// Only living, non-target, uncaptured enemies are candidates here; target and
				// captured enemies get mission marks instead.
				if(ActMainCore.m_enemy[ene] != null)
				{
					// 生きている場合.
					if(ActMainCore.m_enemy[ene].IsCalc_live() && !ActMainCore.m_enemy[ene].m_target_flag && ActMainCore.m_enemy[ene].m_catch_state == ACT_CATCH_STATE.NONE)
					{
						// 画面外であること.
						Vector3 pla_pos = ActMainCore.m_player[ActDef.m_self_id].GetNodePos(ACT_NODE.KOSI);
						// Positions use the KOSI node of the own player and the enemy.
						Vector3 ene_pos = ActMainCore.m_enemy[ene].GetNodePos(ACT_NODE.KOSI);
						// The own player's screen position is the origin for the arrow direction.
						Vector3 pla_scr = Camera.main.WorldToScreenPoint(pla_pos);
						// Viewport coordinates, 0..1 on screen.
						Vector2 ene_scr = Camera.main.WorldToViewportPoint(ene_pos);
						// Only enemies outside 0..1 on either axis get an arrow.
						bool	flag	= IsOutSideViewportPoint(ene_scr);
						// Enemies inside the view are passed over and the scan continues.
						if(flag)
						{
							// ベクトル取得.
							Vector3 pla_vec = Camera.main.WorldToScreenPoint(pla_pos + (ene_pos- pla_pos).normalized) - pla_scr; pla_vec.z = 0.0f; pla_vec.Normalize();
							
							// アイコン回転.
							m_TargetMark[i].transform.rotation = Quaternion.FromToRotation(-Vector3.left,  pla_vec);
							// The own player's world x and y plus 250 times the screen direction
							// become the mark's local position. The direction comes from
							// projecting a point one world unit toward the enemy and taking its
							// flattened screen offset from the player; the mark is turned from +x
							// to that direction.
							Vector2 act_pos = pla_pos + 250.0f * pla_vec;
							
							// アイコン移動.
							m_TargetMark[i].transform.localPosition = act_pos;
							
							// フラグon.
							m_TargetMarkDispFlag[i] = true;
							
							// 番号保存.
							m_TargetMarkNum[i] = ene;
							
							// The next mark slot resumes the scan after this enemy.
							ene_idx = ene + 1;
							break;
						}
						else
						{
							// 表示フラグ非表示.
							m_TargetMarkDispFlag[i] = false;
							m_TargetMarkNum[i] = -1;
						}
					}
					else
					{
						// 表示フラグ非表示.
						m_TargetMarkDispFlag[i] = false;
						m_TargetMarkNum[i] = -1;
					}
				}
				else
				{
					// 表示フラグ非表示.
					m_TargetMarkDispFlag[i] = false;
					m_TargetMarkNum[i] = -1;
				}
			}
		}
		
		// 表示フラグを使ってGameObjectのActiveを切り替える.
		for(int i = 0; i < m_TargetMarkDispFlag.Length; ++i)
		{
			// Marks are toggled from the flags computed above.
			if(m_TargetMarkDispFlag[i])
			{
				if(!m_TargetMark[i].activeSelf)
				{
					m_TargetMark[i].SetActive(true);
				}
			}
			else
			{
				if(m_TargetMark[i].activeSelf)
				{
					m_TargetMark[i].SetActive(false);
				}
			}
		}
	}
	//------------------------------------------
	// 標的画面外の雑魚アニメアニメーションを停止.
	//------------------------------------------
	void StopTargetMarkDamageAnim()
	{
		// Runs right after SetTargetMark, so m_TargetMarkNum holds this frame's assignment.
		for(int i = 0; i < m_TargetMark_DamageAnim.Length; ++i)
		{
			// A playing animation is stopped only when its slot now shows a different enemy than
			// the one it was started for.
			if(m_TargetMark_DamageAnim[i].isPlaying)
			{
				// The slot's current enemy is compared with the enemy the animation was started
				// for.
				if(m_TargetMarkNum[i] != m_TargetMarkDamageNum[i])
				{
					// Stopping leaves the effect at its last alpha, so it is cleared to 0 below.
					m_TargetMark_DamageAnim[i].Stop();
					
					// 見えなくしておく.
					Color _col_ = m_TargetMark_DamageEffect[i].color;
					if(_col_.a != 0.0f)
					{
						_col_.a = 0.0f;
						m_TargetMark_DamageEffect[i].color = _col_;
					}
					// Back to idle (-2).
					m_TargetMarkDamageNum[i] = -2;
				}
			}
			else
			{
				// 見えなくしておく.
				Color _col_ = m_TargetMark_DamageEffect[i].color;
				// While no animation plays, the effect is held at alpha 0 so it stays invisible.
				if(_col_.a != 0.0f)
				{
					_col_.a = 0.0f;
					m_TargetMark_DamageEffect[i].color = _col_;
				}
			}
		}
	}
	
	//------------------------------------------
	// ボスが生きている場合カメラマンから見て画面外にいたらフラグON.
	//------------------------------------------
	void SetBossMark() {
		// Same index-order assignment over 5 boss slots, with an extra alert flag for attacking
		// bosses.
		int bos_idx = 0;
		
		// 表示isフラグ初期化をする(ポップしないとActiveのON/OFFが反映されないので初期化).
		for(int i = 0; i < m_BossMark.Length; ++i)
		{
			// All three per-slot values are reset before the scan.
			m_BossMarkDispFlag[i]	= false;
			m_BossAlertEffectDispFlag[i] = false;
			m_BossMarkNum[i]		= -1;
			// Resumes after the boss given to the previous mark.
			for(int bos = bos_idx; bos < 5; ++bos)
			{
				if(ActMainCore.m_boss[bos] != null)
				{
					// 生きている場合.
					if(ActMainCore.m_boss[bos].IsCalc_live())
					{
						// 画面外であること.
						Vector3 pla_pos = ActMainCore.m_player[ActDef.m_self_id].GetNodePos(ACT_NODE.KOSI);
						Vector3 bos_pos = ActMainCore.m_boss[bos].GetNodePos(ACT_NODE.KOSI);
						Vector3 pla_scr = Camera.main.WorldToScreenPoint(pla_pos);
						Vector2 bos_scr = Camera.main.WorldToViewportPoint(bos_pos);
						bool	flag	= IsOutSideViewportPoint(bos_scr);
						if(flag)
						{
							// ベクトル取得.
							Vector3 pla_vec = Camera.main.WorldToScreenPoint(pla_pos + (bos_pos- pla_pos).normalized) - pla_scr; pla_vec.z = 0.0f; pla_vec.Normalize();
							
							// アイコン回転.
							m_BossMark[i].transform.rotation = Quaternion.FromToRotation(-Vector3.left,  pla_vec); 
							Vector2 act_pos = pla_pos + 250.0f * pla_vec;
							
							// アイコン移動.
							m_BossMark[i].transform.localPosition = act_pos;
							
							// フラグon.
							m_BossMarkDispFlag[i] = true;
							
							// 番号保存.
							m_BossMarkNum[i] = bos;
							// The next slot resumes the scan after this boss.
							bos_idx = bos + 1;

							// 攻撃中はマークを変える.
							if(ActMainCore.m_boss[bos].IsAttackMotion())
							{
								// The alert effect shows while the boss is in an attack motion.
								m_BossAlertEffectDispFlag[i] = true;
							}
							else
							{
								m_BossAlertEffectDispFlag[i] = false;
							}
							break;
						}
						else
						{
							// 表示フラグ非表示.
							m_BossMarkDispFlag[i] = false;
							m_BossAlertEffectDispFlag[i] = false;
							m_BossMarkNum[i] = -1;
						}
					}
					else
					{
						// 表示フラグ非表示.
						m_BossMarkDispFlag[i] = false;
						m_BossAlertEffectDispFlag[i] = false;
						m_BossMarkNum[i] = -1;
					}
				}
				else
				{
					// 表示フラグ非表示.
					m_BossMarkDispFlag[i] = false;
					m_BossAlertEffectDispFlag[i] = false;
					m_BossMarkNum[i] = -1;
				}
			}
		}
		
		// 表示フラグを使ってGameObjectのActiveを切り替える.
		for(int i = 0; i < m_BossMarkDispFlag.Length; ++i)
		{
			// The mark and its alert effect are toggled together; a hidden mark also hides its
			// alert.
			if(m_BossMarkDispFlag[i])
			{
				if(!m_BossMark[i].activeSelf)
				{
					m_BossMark[i].SetActive(true);
				}
				// The alert effect follows its own flag only while the mark is shown.
				if(m_BossAlertEffectDispFlag[i])
				{
					if(!m_BossMark_AlertEffect[i].activeSelf)
					{
						m_BossMark_AlertEffect[i].SetActive(true);
					}
				}
				else
				{
					if(m_BossMark_AlertEffect[i].activeSelf)
					{
						m_BossMark_AlertEffect[i].SetActive(false);
					}
				}
			}
			else
			{
                if(m_BossMark[i].activeSelf)
				{
					m_BossMark[i].SetActive(false);
				}
				if(m_BossMark_AlertEffect[i].activeSelf)
				{
					m_BossMark_AlertEffect[i].SetActive(false);
				}
			}
		}
	}
	//------------------------------------------
	// 標的画面外の怪獣アニメアニメーションを停止.
	//------------------------------------------
	void StopBossMarkDamageAnim()
	{
		// Same stop rule as the target marks, for boss slots.
		for(int i = 0; i < m_BossMark_DamageAnim.Length; ++i)
		{
			if(m_BossMark_DamageAnim[i].isPlaying)
			{
				if(m_BossMarkNum[i] != m_BossMarkDamageNum[i])
				{
					m_BossMark_DamageAnim[i].Stop();
					
					// 見えなくしておく.
					Color _col_ = m_BossMark_DamageEffect[i].color;
					if(_col_.a != 0.0f)
					{
						_col_.a = 0.0f;
						m_BossMark_DamageEffect[i].color = _col_;
					}
					m_BossMarkDamageNum[i] = -2;
				}
			}
			else
			{
				// 見えなくしておく.
				Color _col_ = m_BossMark_DamageEffect[i].color;
				if(_col_.a != 0.0f)
				{
					_col_.a = 0.0f;
					m_BossMark_DamageEffect[i].color = _col_;
				}
			}
		}
	}
	
	//------------------------------------------
	// 味方画面外マーク.
	//------------------------------------------
	void SetFriendMark() {
		// Friend marks scan the 6 player slots for other, non-defense, living players outside the
		// viewport.
		int pla_idx = 0;
		
		// 表示isフラグ初期化をする(ポップしないとActiveのON/OFFが反映されないので初期化).
		for(int i = 0; i < m_FriendMark.Length; ++i)
		{
			m_FriendMarkDispFlag[i]	= false;
			m_FriendMarkNum[i]		= -1;
			// Resumes after the player given to the previous friend mark.
			for(int pla = pla_idx; pla < 6; ++pla)
			{
				// The own player and defense slots are skipped without touching the flags.
				if(ActDef.m_self_id != pla)
				{
					// Defense slots get defense marks instead.
					if(!ActDef.IsPlayerDefenseIdx(pla))
					{
						if(ActMainCore.m_player[pla] != null)
						{
							// 生きている場合.
							if(ActMainCore.m_player[pla].IsCalc_live())
							{
								// 画面外であること.
								Vector3 pla_pos = ActMainCore.m_player[ActDef.m_self_id].GetNodePos(ACT_NODE.KOSI);
								Vector3 act_pos = ActMainCore.m_player[pla].GetNodePos(ACT_NODE.KOSI);
								Vector3 pla_scr = Camera.main.WorldToScreenPoint(pla_pos);
								Vector2 act_scr = Camera.main.WorldToViewportPoint(act_pos);
								bool	flag	= IsOutSideViewportPoint(act_scr);
								if(flag)
								{
									// ベクトル取得.
									Vector3 pla_vec = Camera.main.WorldToScreenPoint(pla_pos + (act_pos- pla_pos).normalized) - pla_scr; pla_vec.z = 0.0f; pla_vec.Normalize();
									
									// アイコン回転.
									m_FriendMark[i].transform.rotation = Quaternion.FromToRotation(-Vector3.left,  pla_vec); 
									Vector2 act_pos_a = pla_pos + 250.0f * pla_vec;
									
									// アイコン移動.
									m_FriendMark[i].transform.localPosition = act_pos_a;
									
									// フラグon.
									m_FriendMarkDispFlag[i] = true;
									
									// 番号保存.
									m_FriendMarkNum[i] = pla;
									
									// The next slot resumes after this player.
									pla_idx = pla + 1;
									break;
								}
								else
								{
									// 表示フラグ非表示.
									m_FriendMarkDispFlag[i] = false;
									m_FriendMarkNum[i] = -1;
								}
							}
							else
							{
								// 表示フラグ非表示.
								m_FriendMarkDispFlag[i] = false;
								m_FriendMarkNum[i] = -1;
							}
						}
						else
						{
							// 表示フラグ非表示.
							m_FriendMarkDispFlag[i] = false;
							m_FriendMarkNum[i] = -1;
						}
					}
				}
			}
		}
		
		// 表示フラグを使ってGameObjectのActiveを切り替える.
		for(int i = 0; i < m_FriendMarkDispFlag.Length; ++i)
		{
			if(m_FriendMarkDispFlag[i])
			{
				if(!m_FriendMark[i].activeSelf)
				{
					m_FriendMark[i].SetActive(true);
				}
			}
			else
			{
				if(m_FriendMark[i].activeSelf)
				{
					m_FriendMark[i].SetActive(false);
				}
			}
		}
	}
	//------------------------------------------
	// 味方画面外のダメージアニメアニメーションを停止.
	//------------------------------------------
	void StopFriendMarkDamageAnim()
	{
		// Same stop rule as the target marks, for friend damage effects.
		for(int i = 0; i < m_FriendMark_DamageAnim.Length; ++i)
		{
			if(m_FriendMark_DamageAnim[i].isPlaying)
			{
				if(m_FriendMarkNum[i] != m_FriendMarkDamageNum[i])
				{
					m_FriendMark_DamageAnim[i].Stop();
					
					// 見えなくしておく.
					Color _col_ = m_FriendMark_DamageEffect[i].color;
					if(_col_.a != 0.0f)
					{
						_col_.a = 0.0f;
						m_FriendMark_DamageEffect[i].color = _col_;
					}
					m_FriendMarkDamageNum[i] = -2;
				}
			}
			else
			{
				// 見えなくしておく.
				Color _col_ = m_FriendMark_DamageEffect[i].color;
				if(_col_.a != 0.0f)
				{
					_col_.a = 0.0f;
					m_FriendMark_DamageEffect[i].color = _col_;
				}
			}
		}
	}
	//------------------------------------------
	// 味方画面外の回復アニメアニメーションを停止.
	//------------------------------------------
	void StopFriendMarkRepairAnim()
	{
		// Repair effects follow the same rule with their own record array.
		for(int i = 0; i < m_FriendMark_RepairAnim.Length; ++i)
		{
			if(m_FriendMark_RepairAnim[i].isPlaying)
			{
				// Stops once the slot no longer shows the player the repair was started for.
				if(m_FriendMarkNum[i] != m_FriendMarkRepairNum[i])
				{
					m_FriendMark_RepairAnim[i].Stop();
					
					// 見えなくしておく.
					Color _col_ = m_FriendMark_RepairEffect[i].color;
					if(_col_.a != 0.0f)
					{
						_col_.a = 0.0f;
						m_FriendMark_RepairEffect[i].color = _col_;
					}
					m_FriendMarkRepairNum[i] = -2;
				}
			}
			else
			{
				// 見えなくしておく.
				Color _col_ = m_FriendMark_RepairEffect[i].color;
				if(_col_.a != 0.0f)
				{
					_col_.a = 0.0f;
					m_FriendMark_RepairEffect[i].color = _col_;
				}
			}
		}
	}
	
	//------------------------------------------
	// 守備目標が画面外の場合.
	//------------------------------------------
	void SetDefenseTargetMark() {
		// Defense marks scan only defense indices among the 6 player slots.
		int def_idx = 0;
		
		// 表示isフラグ初期化をする(ポップしないとActiveのON/OFFが反映されないので初期化).
		for(int i = 0; i < m_DefenseTargetMark.Length; ++i)
		{
			m_DefTargetMarkDispFlag[i]	= false;
			m_DefTargetMarkNum[i]		= -1;
			// Resumes after the previously marked defense target.
			for(int def = def_idx; def < 6; ++def)
			{
				// Non-defense slots are skipped without changing the flags.
				if(ActDef.IsPlayerDefenseIdx(def))
				{
					if(ActMainCore.m_player[def] != null)
					{
						// 生きている場合.
						if(ActMainCore.m_player[def].IsCalc_live())
						{
							// 画面外であること.
							Vector3 pla_pos = ActMainCore.m_player[ActDef.m_self_id].GetNodePos(ACT_NODE.KOSI);
							Vector3 act_pos = ActMainCore.m_player[def].GetNodePos(ACT_NODE.KOSI);
							Vector3 pla_scr = Camera.main.WorldToScreenPoint(pla_pos);
							Vector2 act_scr = Camera.main.WorldToViewportPoint(act_pos);
							bool	flag	= IsOutSideViewportPoint(act_scr);
							if(flag)
							{
								// ベクトル取得.
								Vector3 pla_vec = Camera.main.WorldToScreenPoint(pla_pos + (act_pos- pla_pos).normalized) - pla_scr; pla_vec.z = 0.0f; pla_vec.Normalize();
								
								// アイコン回転.
								m_DefenseTargetMark[i].transform.rotation = Quaternion.FromToRotation(-Vector3.left,  pla_vec); 
								Vector2 act_pos_a = pla_pos + 250.0f * pla_vec;
								
								// アイコン移動.
								m_DefenseTargetMark[i].transform.localPosition = act_pos_a;
								
								// フラグon.
								m_DefTargetMarkDispFlag[i] = true;
								
								// 番号保存.
								m_DefTargetMarkNum[i] = def;
								
								def_idx = def + 1;
								break;
							}
							else
							{
								// 表示フラグ非表示.
								m_DefTargetMarkDispFlag[i] = false;
								m_DefTargetMarkNum[i] = -1;
							}
						}
						else
						{
							// 表示フラグ非表示.
							m_DefTargetMarkDispFlag[i] = false;
							m_DefTargetMarkNum[i] = -1;
						}
					}
					else
					{
						// 表示フラグ非表示.
						m_DefTargetMarkDispFlag[i] = false;
						m_DefTargetMarkNum[i] = -1;
					}
				}
			}
		}
		
		// 表示フラグを使ってGameObjectのActiveを切り替える.
		for(int i = 0; i < m_DefTargetMarkDispFlag.Length; ++i)
		{
			if(m_DefTargetMarkDispFlag[i])
			{
				if(!m_DefenseTargetMark[i].activeSelf)
				{
					m_DefenseTargetMark[i].SetActive(true);
				}
			}
			else
			{
				if(m_DefenseTargetMark[i].activeSelf)
				{
					m_DefenseTargetMark[i].SetActive(false);
				}
			}
		}
	}
	//------------------------------------------
	// 守備目標画面外のダメージアニメアニメーションを停止.
	//------------------------------------------
	void StopDefMarkDamageAnim()
	{
		// Same stop rule as the target marks, for defense damage effects.
		for(int i = 0; i < m_DefenseTargetMark_DamageAnim.Length; ++i)
		{
			if(m_DefenseTargetMark_DamageAnim[i].isPlaying)
			{
				if(m_DefTargetMarkNum[i] != m_DefTargetMarkDamageNum[i])
				{
					m_DefenseTargetMark_DamageAnim[i].Stop();
					
					// 見えなくしておく.
					Color _col_ = m_DefenseTargetMark_DamageEffect[i].color;
					if(_col_.a != 0.0f)
					{
						_col_.a = 0.0f;
						m_DefenseTargetMark_DamageEffect[i].color = _col_;
					}
					m_DefTargetMarkDamageNum[i] = -2;
				}
			}
			else
			{
				// 見えなくしておく.
				Color _col_ = m_DefenseTargetMark_DamageEffect[i].color;
				if(_col_.a != 0.0f)
				{
					_col_.a = 0.0f;
					m_DefenseTargetMark_DamageEffect[i].color = _col_;
				}
			}
		}
	}
	//------------------------------------------
	// 守備目標画面外の回復アニメアニメーションを停止.
	//------------------------------------------
	void StopDefMarkRepairAnim()
	{
		// Same rule for defense repair effects.
		for(int i = 0; i < m_DefenseTargetMark_RepairAnim.Length; ++i)
		{
			if(m_DefenseTargetMark_RepairAnim[i].isPlaying)
			{
				if(m_DefTargetMarkNum[i] != m_DefTargerMarkRepairNum[i])
				{
					m_DefenseTargetMark_RepairAnim[i].Stop();
					
					// 見えなくしておく.
					Color _col_ = m_DefenseTargetMark_RepairEffect[i].color;
					if(_col_.a != 0.0f)
					{
						_col_.a = 0.0f;
						m_DefenseTargetMark_RepairEffect[i].color = _col_;
					}
					m_DefTargerMarkRepairNum[i] = -2;
				}
			}
			else
			{
				// 見えなくしておく.
				Color _col_ = m_DefenseTargetMark_RepairEffect[i].color;
				if(_col_.a != 0.0f)
				{
					_col_.a = 0.0f;
					m_DefenseTargetMark_RepairEffect[i].color = _col_;
				}
			}
		}
	}
	
	//------------------------------------------
	// ミッション目標が画面外の場合.
	//------------------------------------------
	void SetMissionTargetMark() {
		// Mission marks take living enemies that are targets or in any capture state, the ones
		// SetTargetMark leaves out.
		int ene_idx = 0;
		
		// 表示isフラグ初期化をする(ポップしないとActiveのON/OFFが反映されないので初期化).
		for(int i = 0; i < m_MissionTargetMark.Length; ++i)
		{
			m_MisTargetMarkDispFlag[i]	= false;
			m_MisTargetMarkNum[i]		= -1;
			for(int ene = ene_idx; ene < 40; ++ene)
			{
				if(ActMainCore.m_enemy[ene] != null)
				{
					// 生きている場合.
					if(ActMainCore.m_enemy[ene].IsCalc_live())
					{
						// Target flag or any non-NONE capture state qualifies.
						if(ActMainCore.m_enemy[ene].m_target_flag || ActMainCore.m_enemy[ene].m_catch_state != ACT_CATCH_STATE.NONE)
						{
							// 画面外であること.
							Vector3 pla_pos = ActMainCore.m_player[ActDef.m_self_id].GetNodePos(ACT_NODE.KOSI);
							Vector3 ene_pos = ActMainCore.m_enemy[ene].GetNodePos(ACT_NODE.KOSI);
							Vector3 pla_scr = Camera.main.WorldToScreenPoint(pla_pos);
							Vector2 ene_scr = Camera.main.WorldToViewportPoint(ene_pos);
							bool	flag	= IsOutSideViewportPoint(ene_scr);
							if(flag)
							{
								// ベクトル取得.
								Vector3 pla_vec = Camera.main.WorldToScreenPoint(pla_pos + (ene_pos- pla_pos).normalized) - pla_scr; pla_vec.z = 0.0f; pla_vec.Normalize();
								
								// アイコン回転.
								m_MissionTargetMark[i].transform.rotation = Quaternion.FromToRotation(-Vector3.left,  pla_vec); 
								Vector2 act_pos = pla_pos + 250.0f * pla_vec;
								
								// アイコン移動.
								m_MissionTargetMark[i].transform.localPosition = act_pos;
								
								// フラグon.
								m_MisTargetMarkDispFlag[i] = true;
								
								// 番号保存.
								m_MisTargetMarkNum[i] = ene;
								
								ene_idx = ene + 1;
								break;
							}
							else
							{
								// 表示フラグ非表示.
								m_MisTargetMarkDispFlag[i] = false;
								m_MisTargetMarkNum[i] = -1;
							}
						}
						else
						{
							// 表示フラグ非表示.
							m_MisTargetMarkDispFlag[i] = false;
							m_MisTargetMarkNum[i] = -1;
						}
					}
					else
					{
						// 表示フラグ非表示.
						m_MisTargetMarkDispFlag[i] = false;
						m_MisTargetMarkNum[i] = -1;
					}
				}
				else
				{
					// 表示フラグ非表示.
					m_MisTargetMarkDispFlag[i] = false;
					m_MisTargetMarkNum[i] = -1;
				}
			}
		}
		
		// 表示フラグを使ってGameObjectのActiveを切り替える.
		for(int i = 0; i < m_MisTargetMarkDispFlag.Length; ++i)
		{
			if(m_MisTargetMarkDispFlag[i])
			{
				if(!m_MissionTargetMark[i].activeSelf)
				{
					m_MissionTargetMark[i].SetActive(true);
				}
			}
			else
			{
				if(m_MissionTargetMark[i].activeSelf)
				{
					m_MissionTargetMark[i].SetActive(false);
				}
			}
		}
	}
	//------------------------------------------
	// ミッション目標画面外のダメージアニメアニメーションを停止.
	//------------------------------------------
	void StopMissionTargetMarkDamageAnim()
	{
		// Same stop rule for the mission target damage effects.
		for(int i = 0; i < m_MissionTatgetMark_DamageAnim.Length; ++i)
		{
			if(m_MissionTatgetMark_DamageAnim[i].isPlaying)
			{
				if(m_MisTargetMarkNum[i] != m_MisTargetMarkDamageNum[i])
				{
					m_MissionTatgetMark_DamageAnim[i].Stop();
					
					// 見えなくしておく.
					Color _col_ = m_MissionTargetMark_DamageEffect[i].color;
					if(_col_.a != 0.0f)
					{
						_col_.a = 0.0f;
						m_MissionTargetMark_DamageEffect[i].color = _col_;
					}
					m_MisTargetMarkDamageNum[i] = -2;
				}
			}
			else
			{
				// 見えなくしておく.
				Color _col_ = m_MissionTargetMark_DamageEffect[i].color;
				if(_col_.a != 0.0f)
				{
					_col_.a = 0.0f;
					m_MissionTargetMark_DamageEffect[i].color = _col_;
				}
			}
		}
	}

	//------------------------------------------
	// ミッション目標の上にマークを出す.
	//------------------------------------------
	void SetMissionTargetCircle() {
		// Circles go over on-screen positions of living target enemies, in index order; enemies
		// with job 16 are left out.
		int ene_idx = 0;
		
		// 表示isフラグ初期化をする(ポップしないとActiveのON/OFFが反映されないので初期化).
		for(int i = 0; i < m_MissionTargetCircle.Length; ++i)
		{
			m_MisTargerCircleDispFlag[i]	= false;
			for(int ene = ene_idx; ene < 40; ++ene)
			{
				if(ActMainCore.m_enemy[ene] != null)
				{
					// 生きている場合.
					if(ActMainCore.m_enemy[ene].IsCalc_live() && ActMainCore.m_enemy[ene].m_target_flag && ActMainCore.m_enemy[ene].m_job != 16)
					{
						// Placed at the KOSI node with no height offset; no viewport check is
						// made.
						m_MissionTargetCircle[i].transform.position = WorldToScreenPosition(ActMainCore.m_enemy[ene].GetNodePos(ACT_NODE.KOSI));
						// Spins the inner part at 30 degrees per second, independent of frame
						// rate.
						m_MissionTargetCircle_Circle[i].transform.Rotate(Vector3.back, 30.0f * Time.deltaTime);	// マークを回転.

						// フラグon.
						m_MisTargerCircleDispFlag[i] = true;

						// 番号保存.
						ene_idx = ene + 1;
						// The next circle resumes the scan after this enemy.
						break;
					}
					else
					{
						// 表示フラグ非表示.
						m_MisTargerCircleDispFlag[i] = false;
					}
				}
				else
				{
					// 表示フラグ非表示.
					m_MisTargerCircleDispFlag[i] = false;
				}
			}
		}
		
		// 表示フラグを使ってGameObjectのActiveを切り替える.
		for(int i = 0; i < m_MisTargerCircleDispFlag.Length; ++i)
		{
			if(m_MisTargerCircleDispFlag[i])
			{
				if(!m_MissionTargetCircle[i].activeSelf)
				{
					m_MissionTargetCircle[i].SetActive(true);
				}
			}
			else
			{
				if(m_MissionTargetCircle[i].activeSelf)
				{
					m_MissionTargetCircle[i].SetActive(false);
				}
			}
		}
	}

	//------------------------------------------
	// スライドで線を引いて画面外インジケータの透明度計算.
	//------------------------------------------
	float TargetMarkAlpha(Vector2 origin, Vector2 target)
	{
		// a, b and c give the vector from target to origin and its length, and d, e its unit
		// direction.
		float a = origin.x - target.x;
		float b = origin.y - target.y;
		// The length comes from ActDef.ActSqrt.
		float c = ActDef.ActSqrt(a * a + b * b);
		float d = a / c;
		float e = b / c;
		
		// Half the screen size is taken along that direction; Screen.width / 2 and Screen.height /
		// 2 are integer divisions.
		float f = (Screen.width / 2) * d + origin.x;
		float g = (Screen.height / 2) * e + origin.y;
		
		// After subtracting origin, f and g are the half-screen vector itself, so h is its length.
		f = origin.x - f;
		g = origin.y - g;
		// h is the distance at which the fade begins.
		float h = ActDef.ActSqrt(f * f + g * g);
		
		// The fade band is TOUCH_PAD_MOVE_RANGE wide.
		float i = TOUCH_PAD_MOVE_RANGE;
		// j is how far c reaches into the band, from 0 to 80.
		float j = ActDef.Clampf(c, h, h + i) - h;
		
		// This reduces to j / 80. Example: origin (1000,500), target (0,500), 1920 px width gives
		// h 960, c 1000, j 40 and alpha 0.5.
		float l = 255.0f * (j / i * 100.0f / 100.0f) / 255.0f;
		return l;
	}
	//------------------------------------------
	// ロックオンマーク.
	//------------------------------------------
	void SetLockOnMark() {
		// Defaults mean 'no lock-on', which hides the mark below.
		bool is_touch = false;
		ACT_CHARA_TYPE chara_type = ACT_CHARA_TYPE.NONE;
		int target_idx = -1;

		// A touch target on the camera wins over the mark target; is_touch picks the colour set.
		if(ActMainCore.m_camera.m_target_chara != null &&
			ActMainCore.m_camera.m_target_chara_type != ACT_CHARA_TYPE.NONE &&
			ActMainCore.m_camera.m_target_chara_idx != -1)
		{
			// The touched target also needs a non-null character reference.
			chara_type = ActMainCore.m_camera.m_target_chara_type;
			target_idx = ActMainCore.m_camera.m_target_chara_idx;
			is_touch = true;
		}
		else if(ActMainCore.m_camera.m_target_chara_mark_type != ACT_CHARA_TYPE.NONE &&
			ActMainCore.m_camera.m_target_chara_mark_idx != -1)
		{
			chara_type = ActMainCore.m_camera.m_target_chara_mark_type;
			target_idx = ActMainCore.m_camera.m_target_chara_mark_idx;
			is_touch = false;
		}

		// Nothing to show unless one of the two sources gave a type and index.
		if(chara_type != ACT_CHARA_TYPE.NONE && target_idx != -1)
		{
			// ロックオンマーク.
			SetLockOnMarkColor(is_touch);
			
			// 持続チェック処理.
			CActCharaBase act_obj = null;
			// Only PLAYER, ENEMY and ENEMY_BOSS map to a character; any other type leaves act_obj
			// null, which resets the target.
			switch(chara_type)
			{
			case ACT_CHARA_TYPE.PLAYER:
				act_obj = ActMainCore.m_player[target_idx];
				break;
			case ACT_CHARA_TYPE.ENEMY:
				act_obj = ActMainCore.m_enemy[target_idx];
				break;
			case ACT_CHARA_TYPE.ENEMY_BOSS:
				act_obj = ActMainCore.m_boss[target_idx];
				break;
			}

			// A null or dead target clears the lock through ActMainCore.ResetTarget and hides the
			// mark.
			if(act_obj != null && act_obj.IsCalc_live())
			{
				if(!m_LockOnMark.activeSelf)
				{
					m_LockOnMark.SetActive(true);
				}
				// The mark follows the KOSI node and its inner ring turns at 30 degrees per
				// second.
				m_LockOnMark.transform.position = WorldToScreenPosition(act_obj.GetNodePos(ACT_NODE.KOSI));

				// マークを回転.
				m_LockOnMark_inside.transform.Rotate(Vector3.back, 30.0f * Time.deltaTime);
			}
			else
			{
				// The lock is reset in ActMainCore as well as hidden here.
				ActMainCore.ResetTarget();
				if(m_LockOnMark.activeSelf)
				{
					m_LockOnMark.SetActive(false);
				}
			}
		}
		else
		{
			// 非表示.
			if(m_LockOnMark.activeSelf)
			{
				m_LockOnMark.SetActive(false);
			}
		}
	}
	//------------------------------------------
	// ロックオンマーク色を変える.
	//------------------------------------------
	void SetLockOnMarkColor(bool touch)
	{
		// Only r, g and b are set below, so both colours keep Color.white's alpha of 1.
		Color _col_inside_	= Color.white;
		Color _col_outside_	= Color.white;
		// Without a touch the first colour pair is used, with a touch the second.
		if(!touch)
		{
			// ロックオンマーク(青).
			_col_inside_.r = 103.0f; _col_inside_.g = 247.0f; _col_inside_.b = 59.0f;
			_col_outside_.r = 94.0f; _col_outside_.g = 198.0f; _col_outside_.b = 62.0f;
		}
		else
		{
			// ロックオンマーク(赤).
			_col_inside_.r = 234.0f; _col_inside_.g = 36.0f; _col_inside_.b = 0.0f;
			_col_outside_.r = 183.0f; _col_outside_.g = 30.0f; _col_outside_.b = 1.0f;
		}
		// Values are written as 0..255 and divided here to 0..1.
		_col_inside_.r	= ActDef.Clampf(_col_inside_.r / 255.0f, 0.0f, 1.0f);
		_col_inside_.g	= ActDef.Clampf(_col_inside_.g / 255.0f, 0.0f, 1.0f);
		_col_inside_.b	= ActDef.Clampf(_col_inside_.b / 255.0f, 0.0f, 1.0f);
		
		_col_outside_.r	= ActDef.Clampf(_col_outside_.r / 255.0f, 0.0f, 1.0f);
		_col_outside_.g	= ActDef.Clampf(_col_outside_.g / 255.0f, 0.0f, 1.0f);
		_col_outside_.b	= ActDef.Clampf(_col_outside_.b / 255.0f, 0.0f, 1.0f);
		
		m_LockOnMark_inside.color		= _col_inside_;
		m_LockOnMark_outside.color		= _col_outside_;
	}
	
	//------------------------------------------
	// コンボを徐々に消す.
	//------------------------------------------
	void FadeOutComboCount() {
		// Runs only between EndComboCount and the end of the fade, or until SetComboCount cancels
		// it.
		if(!m_ComboFadeOutFlag)	{	return;	}
		
		// アルファが0.0fになっていない時は0.0fになるまで减算して止まる.
		if(m_ComboCountLabel.color.a != 0.0f ||
			m_ComboSprite.color.a != 0.0f)
		{
			// The label fades by frame time, taking about one second from full alpha.
			Color col = m_ComboCountLabel.color;
			// Alpha drops by the frame time each frame and is clamped at 0.
			col.a -= Time.deltaTime;
			col.a = ActDef.Clampf(col.a, 0.0f, 1.0f);
			m_ComboCountLabel.color = col;
			
			Color col_a = m_ComboSprite.color;
			col_a.a -= Time.deltaTime;
			col_a.a = ActDef.Clampf(col_a.a, 0.0f, 1.0f);
			m_ComboSprite.color = col_a;
		}
		// アルファが0.0fになったらコンボオブジェクトを徐々にActiveをOFFにしていく.
		else
		{
			// Once both alphas are 0 the text is cleared and the object hidden, which also ends
			// the fade state.
			if(m_ComboCount.activeSelf)
			{
				// 非表示にしたらセットした文字も消す.
				m_ComboCountLabel.text = string.Empty;
				m_ComboCount.SetActive(false);
				m_ComboFadeOutFlag = false;
			}
		}
	}
	//------------------------------------------
	// アイテムを取得した際のアイコンを徐々に消す.
	//------------------------------------------
	void FadeOutItemGetIcon() {
		// Runs only after HideItemGetIcon until the icon is hidden.
		if(!m_ItemGetFadeOutFlag)	{	return;	}
		
		// アルファが0.0fになっていない時は0.0fになるまで减算して止まる.
		if(m_ItemGetSprite.color.a != 0.0f)
		{
			Color col = m_ItemGetSprite.color;
			// Drops 0.05 per frame rather than per second, so the fade always takes 20 frames.
			col.a -= 0.05f;
			col.a = ActDef.Clampf(col.a, 0.0f, 1.0f);
			m_ItemGetSprite.color = col;
		}
		// アルファが0.0fになったらアイテム取得オブジェクトのActiveをOFFにする.
		else
		{
			// At alpha 0 the icon is hidden and the fade ends.
			if(m_ItemGetIcon.activeSelf)
			{
				m_ItemGetIcon.SetActive(false);
				m_ItemGetFadeOutFlag = false;
			}
		}
	}
	//------------------------------------------
	// 機体番号ごとに機体番号の色を変える.
	//------------------------------------------
	Color SetPlayerNoColor(int pl_no)
	{
		// Player numbers 0 to 3 get their own colour; any other number stays white.
		Color col = Color.white;
		if(pl_no == 0)
		{
			col.r = 83.0f; col.g = 198.0f; col.b = 241.0f;
		}
		else if(pl_no == 1)
		{
			col.r = 202.0f; col.g = 90.0f; col.b = 114.0f;
		}
		else if(pl_no == 2)
		{
			col.r = 115.0f; col.g = 198.0f; col.b = 41.0f;
		}
		else if(pl_no == 3)
		{
			col.r = 193.0f; col.g = 141.0f; col.b = 42.0f;
		}
		// The 0..255 values are divided down to 0..1; white stays white.
		col.r = ActDef.Clampf(col.r / 255.0f, 0.0f, 1.0f);
		col.g = ActDef.Clampf(col.g / 255.0f, 0.0f, 1.0f);
		col.b = ActDef.Clampf(col.b / 255.0f, 0.0f, 1.0f);
		return col;
	}

	//------------------------------------------
	// チャットコメント吹き出しを表示する処理.
	//------------------------------------------
	void SwitchDisplayChatComment() {
		// Walks the 5 chat slots; each active entry holds the player slot its bubble belongs to.
		for(int i = 0; i < m_DispChatCommentTime.Length; ++i)
		{
			// -1 marks a free slot.
			if(m_DispChatCommentIdx[i] != -1)
			{
				// The remaining time is read through the stored player slot.
				if(m_DispChatCommentTime[m_DispChatCommentIdx[i]] > 0.0f)
				{
					// チャットコメント表示.
					Vector3 pla_pos_a = ActMainCore.m_player[m_DispChatCommentIdx[i]].GetNodePos(ACT_NODE.VECTOR);
					// The speaking player's VECTOR node is compared with the own KOSI node on the
					// ground plane.
					Vector3 act_pos = ActMainCore.m_player[ActDef.m_self_id].GetNodePos(ACT_NODE.KOSI);
					float _x_ = pla_pos_a.x - act_pos.x;
					float _z_ = pla_pos_a.z - act_pos.z;
					// Horizontal distance only; y is ignored.
					float _len_ = ActDef.ActSqrt(_x_ * _x_ + _z_ * _z_);
					// Speakers farther than 10 units are pulled in to 10 units along the same
					// direction.
					float max_len = 10.0f;
					// Example: a speaker 20 units away is moved to the 10 unit mark.
					if(_len_ > max_len)
					{
						float _a_ = _x_ / _len_;
						float _b_ = _z_ / _len_;
						pla_pos_a.x = _a_ * max_len + act_pos.x;
						pla_pos_a.z = _b_ * max_len + act_pos.z;
					}
					// Only the depth of this projection is kept; x and y are replaced below.
					Vector3 cha_pos = Camera.main.WorldToScreenPoint(pla_pos_a);
					// The bubble is anchored to the speaker's number plate as seen by the UI
					// camera.
					Vector3 chat_pos = UIManager.GetCamera("ui").WorldToScreenPoint(m_PlayerNoPlate[m_DispChatCommentIdx[i]].transform.position);
					// Shifted 120 pixels left of the plate.
					cha_pos.x = chat_pos.x - 120.0f;
					cha_pos.y = chat_pos.y;
					// Set when the bubble would leave the screen margins.
					bool is_out_screen = false;
					// Margins are 100 pixels left and right and 25 pixels top and bottom.
					if(cha_pos.x > Screen.width - 100 ||
						cha_pos.x < 100.0f ||
						cha_pos.y > Screen.height - 25 ||
						cha_pos.y < 25.0f)
					{
						is_out_screen = true;
					}

					// Off-screen speakers use the outside bubble, which gets a copy of the normal
					// bubble's text.
					if(is_out_screen)
					{
						if(m_ChatComment[m_DispChatCommentIdx[i]].activeSelf)
						{
							m_ChatComment[m_DispChatCommentIdx[i]].SetActive(false);
						}
						if(!m_ChatCommentOutside[m_DispChatCommentIdx[i]].activeSelf)
						{
							m_ChatCommentOutside[m_DispChatCommentIdx[i]].SetActive(true);
						}
						// The outside label shows the same text as the normal one.
						m_ChatCommentLabelOutide[m_DispChatCommentIdx[i]].text	= m_ChatCommentLabel[m_DispChatCommentIdx[i]].text;
					}
					else
					{
						if(m_ChatCommentOutside[m_DispChatCommentIdx[i]].activeSelf)
						{
							m_ChatCommentOutside[m_DispChatCommentIdx[i]].SetActive(false);
						}
						if(!m_ChatComment[m_DispChatCommentIdx[i]].activeSelf)
						{
							m_ChatComment[m_DispChatCommentIdx[i]].SetActive(true);
						}
					}

					// The position is clamped into the margins for either bubble.
					cha_pos.x = ActDef.Clampf(cha_pos.x, 100.0f, Screen.width - 100);
					cha_pos.y = ActDef.Clampf(cha_pos.y, 25.0f, Screen.height - 25);

					// Converted back to UI world space; only x and y are applied.
					cha_pos = UIManager.GetCamera("ui").ScreenToWorldPoint(cha_pos);
					if(is_out_screen)
					{
						m_ChatCommentOutside[m_DispChatCommentIdx[i]].transform.position =
							new Vector2(cha_pos.x, cha_pos.y);
					}
					else
					{
						m_ChatComment[m_DispChatCommentIdx[i]].transform.position =
							new Vector2(cha_pos.x, cha_pos.y);
					}
					
					// The bubble's time runs down by frame time.
					m_DispChatCommentTime[m_DispChatCommentIdx[i]] -= Time.deltaTime;
				}
				else
				{
					// When time runs out, whichever bubble is visible is hidden and the slot
					// freed; the slot is kept until one was visible.
					if(m_ChatComment[m_DispChatCommentIdx[i]].activeSelf ||
						m_ChatCommentOutside[m_DispChatCommentIdx[i]].activeSelf)
					{
						if(m_ChatComment[m_DispChatCommentIdx[i]].activeSelf)
						{
							m_ChatComment[m_DispChatCommentIdx[i]].SetActive(false);
						}
						if(m_ChatCommentOutside[m_DispChatCommentIdx[i]].activeSelf)
						{
							m_ChatCommentOutside[m_DispChatCommentIdx[i]].SetActive(false);
						}
						// Frees the chat slot for DisplayChatComment.
						m_DispChatCommentIdx[i] = -1;
					}
				}
			}
		}
	}
	//------------------------------------------
	// オペレータのコメント開始.
	//------------------------------------------
	void StartOperatorComment()
	{
		// Entry 0 is already on screen from OpenOperateWindowAnim, so the count moves to the next
		// line.
		m_OperatorCommentCount++;
		// Each line stays for 3 seconds outside tutorial mode.
		m_OperatorCommentTime = 3.0f;
		m_OperateFlag = true;
	}
	//------------------------------------------
	//  オペレーターのコメントを再生処理
	//------------------------------------------
	void SwitchOperatorComment()
	{
		// Nothing happens until StartOperatorComment sets the flag.
		if(!m_OperateFlag)	{	return;	}

		// オペレーター会話が表示してある間減らす.
		if(m_OperatorCommentTime > 0.0f)
		{
			// In tutorial mode the timer does not run down, so only a tap (ExecFingerDown sets the
			// time to 0) advances the lines.
			if(!ActDef.IsTutorialMode()) {	m_OperatorCommentTime -= Time.deltaTime;	}
		}
		else
		{
			// Lines are shown while the count is inside the array.
			if(m_OperatorComment.Length > m_OperatorCommentCount)
			{
				// Example with lines [a, b, empty]: a shows first, b after 3 seconds, then the
				// empty entry ends the sequence.
				if(m_OperatorComment[m_OperatorCommentCount] != string.Empty)
				{
					m_OperatorCommentLabel.text = m_OperatorComment[m_OperatorCommentCount];
					m_OperatorCommentCount++;
					m_OperatorCommentTime = 3.0f;
					m_OperateTouchFlag = false;
				}
				else
				{
					// +1しておく.
					m_OperatorCommentCount = m_OperatorComment.Length;
					m_OperatorCommentTime = 0.0f;
				}
			}
			else
			{
				// Sequence done: flag and counters reset before the window closes.
				m_OperateFlag = false;
				m_OperatorCommentCount = 0;
				m_OperatorCommentTime = 0.0f;
				
				// 操作ボタン消去.
				if(ActDef.IsTutorialMode() || !m_OperateTouchFlag) {	CloseOperateWindowAnim();	}
				else											{	CloseOperateWindow();		}
			}
		}
	}
	//------------------------------------------
	// オペレーターウィンドウだんだん閉じる.
	//------------------------------------------
	void CloseOperateWindowAnim()
	{
		// The reverse animation may return null, in which case no callback is set.
		ActiveAnimation aa = ActiveAnimation.Play(m_OperateWindowAnim, AnimationOrTween.Direction.Reverse);
		if(aa != null)
		{
			aa.eventReceiver = gameObject;			
			// Outside tutorial mode the window closes and notifies ActMainCore; in tutorial mode
			// UpControlButton also brings the buttons back and continues the tutorial.
			if(!ActDef.IsTutorialMode())
			{
				aa.callWhenFinished = "CloseOperateWindow";
			}
			else
			{
				aa.callWhenFinished = "UpControlButton";
			}
		}
	}
	//------------------------------------------
	// 敵途中会話ウィンドウだんだん閉じる.
	//------------------------------------------
	void CloseEnTalkWindowAnim()
	{
		// CloseEnTalkWindow (named by string) deactivates the window after the reverse animation.
		ActiveAnimation aa = ActiveAnimation.Play(m_EnTalkWindowAnim, AnimationOrTween.Direction.Reverse);
		if(aa != null)
		{
			aa.eventReceiver = gameObject;
			aa.callWhenFinished = "CloseEnTalkWindow";
		}
	}
	//------------------------------------------
	// オペレーターウィンドウ閉じる.
	//------------------------------------------
	void CloseOperateWindow()
	{
		// Hides the window, clears the text and tells ActMainCore the operator talk is over.
		m_OperateWindow.SetActive(false);
		m_OperatorCommentLabel.text = string.Empty;

		// ActMainCore is told the operator talk ended.
		ActMainCore.SetOperatorEnd();
	}
	//------------------------------------------
	// 敵会話ウィンドウ閉じる.
	//------------------------------------------
	void CloseEnTalkWindow()
	{
		// Clears the text so the next OpenEnTalkWindow starts fresh.
		m_EnTalkWindow.SetActive(false);
		m_EnTalkCommentLabel.text = string.Empty;
	}
	//------------------------------------------
	// #コントロールボタンのアニメーションしているかどうか.
	//------------------------------------------
	bool isControlButtonAnimation()
	{
		// Any bottom group with an enabled ActiveAnimation component counts as still animating.
		for(int i = 0; i < m_UIAnimationBottom.Length; ++i)
		{
			ActiveAnimation _a_ = m_UIAnimationBottom[i].GetComponent<ActiveAnimation>();
			if(_a_ != null)
			{
				// One enabled component is enough to report true.
				if(_a_.enabled)	{	return true;	}
			}
		}
		return false;
	}
	/// <summary>
	/// Finish callback of the operator window's close animation in tutorial mode.
	/// </summary>
	void UpControlButton()
	{
		// オペレーターウィンドウを消す.
		m_OperateWindow.SetActive(false);
		m_OperatorCommentLabel.text = string.Empty;

		// 操作ボタン登場アニメーション.
		if(m_OperateButtonUp && !m_TutoEndFlag)
		{
			// The buttons return only when the last SetOperetorParam asked for it and the tutorial
			// has not ended.
			for(int i = 0; i < m_UIAnimationBottom.Length; ++i)
			{
				ActiveAnimation aa = ActiveAnimation.Play(m_UIAnimationBottom[i], AnimationOrTween.Direction.Reverse);
				// In tutorial mode the last animation disables all six control buttons and calls
				// TutorialManager when done, which re-enables the ones the new step needs.
				if(i == m_UIAnimationBottom.Length - 1 && ActDef.IsTutorialMode())
				{
					// コントロールボタンをタップさせない.
					m_MainAtkBtn.isEnabled = false;
					m_SubAtkBtn.isEnabled = false;
					m_VernierBtn.isEnabled = false;
					m_Skill1Btn.isEnabled = false;
					m_Skill2Btn.isEnabled = false;
					m_Skill3Btn.isEnabled = false;
					aa.eventReceiver = gameObject;
					aa.callWhenFinished = "TutorialManager";
				}
			}
		}
		
		// ActMainCore is notified and the return request is consumed.
		ActMainCore.SetOperatorEnd();
		// Cleared so the next operator window does not bring the buttons back unless asked again.
		m_OperateButtonUp = false;
	}

	//------------------------------------------
	// 他のプレイヤー達の情報を切り替える.
	//------------------------------------------
	void SwitchDisplayFriendInfo() {
		// 生き残りの他プレイヤーが死亡状態に達しているプレイヤーがいなくなった場合早期リターンさせる.
		int canRealFriendNum = 0; // 生き残りの他プレイヤーカウント変数
		// Counts other non-defense players whose setudan_end value is 0.
		for(int i = 0; i < 6; ++i) {
			if(ActMainCore.m_player[i] != null && ActDef.m_self_id != i && !ActDef.IsPlayerDefenseIdx(i) && ActMainCore.m_setudan_end[i] == 0) { canRealFriendNum++; }
		}
		// The rows are rebuilt only when the count of allies at setudan_end 0 changes. It skips
		// the rebuild when that count is zero.
		if((canRealFriendNum == 0) || (m_setudanEndCnt == canRealFriendNum)) { return; }
		
		// テキストデータ.
		for(int i = 0; i < m_FriendPlayers.Length; ++i) {
			// Rows are deactivated first because SetFriendData fills a row only when it is
			// inactive.
			if(m_FriendPlayers[i].activeSelf) { m_FriendPlayers[i].SetActive(false); }
		}

		// Rows are filled in player-slot order, so row n is the n-th counted player.
		int set_num = 0;
		for(int i = 0; i < 6; ++i)
		{
			if(ActMainCore.m_player[i] != null && ActDef.m_self_id != i && !ActDef.IsPlayerDefenseIdx(i) && ActMainCore.m_setudan_end[i] == 0)
			{
				// Job decides the icon data; pl_no is the player slot.
				ActPlayerData actPlayerData = CActCharaBase.GetActPlayerData((ACT_PL_JOB)ActMainCore.m_player[i].m_job);
				SetFriendData(set_num, i, ActDef.act_load_param.player[i], actPlayerData);
				set_num++;
			}
		}
		// Remembered so the rows are not rebuilt again until the count changes.
		m_setudanEndCnt = canRealFriendNum;
	}

	//------------------------------------------
	// 味方復帰ボタン.
	//------------------------------------------
	void SwitchDisplayFriendReboneBtn()
	{
		// ref_num uses the same filter and order as SwitchDisplayFriendInfo, so it matches the
		// friend row numbers.
		int ref_num = 0;
		for(int i = 0; i < 6; ++i)
		{
			if(ActMainCore.m_player[i] != null	&& ActDef.m_self_id != i &&
				!ActDef.IsPlayerDefenseIdx(i)	&& ActMainCore.m_setudan_end[i] == 0)
			{
				// Dead ally: the row is greyed and its revive button shown, once when the button
				// first appears.
				if(!ActMainCore.m_player[i].IsCalc_live())
				{	//===死んでる時.===
					// The grey colouring is applied only when the button is not yet active.
					if(m_FriendReboneBtn[ref_num].gameObject.activeSelf == false)
					{
						m_FriendCharaIcon[ref_num].color	= Color.gray;
						m_FriendLv[ref_num].color			= Color.gray;
						m_FriendName[ref_num].color			= Color.gray;
						m_FriendHPBar[ref_num].color		= Color.gray;

						m_FriendReboneBtn[ref_num].gameObject.SetActive(true);
					}
					// Disabled while the own revive window is open.
					m_FriendReboneBtn[ref_num].isEnabled = !m_ReboneWindow.activeSelf;
					// Also disabled when the own character fails IsCalc.
					if(ActMainCore.m_player[ActDef.m_self_id] != null && !(ActMainCore.m_player[ActDef.m_self_id].IsCalc()))
					{
						m_FriendReboneBtn[ref_num].isEnabled = false;
					}
				}
				else
				{	//===生きてる時.===
					// Living ally: colours go back to white and the button hides, again only when
					// the state changes.
					if(m_FriendReboneBtn[ref_num].gameObject.activeSelf)
					{
						m_FriendCharaIcon[ref_num].color	= Color.white;
						m_FriendLv[ref_num].color			= Color.white;
						m_FriendName[ref_num].color			= Color.white;
						m_FriendHPBar[ref_num].color		= Color.white;

						m_FriendReboneBtn[ref_num].gameObject.SetActive(false);
					}
				}
				// Advances only for counted players so rows stay aligned.
				ref_num++;
			}
		}
	}
	//------------------------------------------
	// タッチ位置が有効範囲内にあるかどうかをレイキャストで判定.
	//------------------------------------------
	bool IsTouchStartRange(Vector2 pos)
	{
		// ピクセル座標からワールド座標へ変換(ダメージビューだったので効かない).
		if(UICamera.mainCamera == null) {	return false;	}
		// Turns the screen point into a ray from the UI camera.
		Ray ray = UICamera.mainCamera.ScreenPointToRay(pos);
		RaycastHit hit = new RaycastHit();
		// Only the first hit on the "ui" layer is compared, so a button lying over the stick area
		// blocks the stick.
		if(Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("ui")))
		{
			// 触ってるものが有効範囲内の場合.
			if(m_IsEffectiveRangeController == hit.collider)
			{
				// 有効範囲にある.
				return true;
			}
		}
		return false;
	}
	//------------------------------------------
	// タッチ位置がUIのコライダーにあるかどうかをレイキャストで判定.
	//------------------------------------------
	bool IsTouchUICollider(Vector2 pos)
	{
		// ピクセル座標からワールド座標へ変換(ダメージビューだったので効かない).
		if(UICamera.mainCamera == null) {	return false;	}
		Ray ray = UICamera.mainCamera.ScreenPointToRay(pos);
		RaycastHit hit = new RaycastHit();
		// Any hit on the "ui" layer counts as touching the UI.
		if(Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("ui")))
		{
			return true;
		}
		return false;
	}
	//------------------------------------------
	// タッチ移動.
	//------------------------------------------
	void ExecTouch() {
		// No stick finger means nothing to poll.
		if(m_touch_state == ACT_TOUCH_STATE.NONE) { return; }
		if(m_touch_idx == -1)	{ return; }
		// The held finger's position is read every frame and handed to ExecFingerMove.
		FingerGestures.Finger finger = FingerGestures.GetFinger(m_touch_idx);
		ExecFingerMove(m_touch_idx, finger.Position);
	}

	//------------------------------------------
	// タッチ開始.
	//------------------------------------------
	void ExecFingerDown(int fingerIndex, Vector2 fingerPos) {
		// Finger-downs are ignored during a pinch.
		if(m_pinch_state != ACT_PINCH_STATE.NONE) {	return;	}

		// オペレータータップ処理.
		if(m_OperateFlag && !IsTouchUICollider(fingerPos))
		{
			// A tap outside UI colliders during operator talk ends the current line's wait and
			// records the tap, which changes how the window closes.
			m_OperatorCommentTime = 0.0f;
			m_OperateTouchFlag = true;
		}

		// 有効範囲のタップ座標でないと処理しない.
		if(IsTouchStartRange(fingerPos)) {
			// Locked: the start point is the stick's fixed place converted to screen pixels.
			// Unlocked: it is the finger position itself.
			if(m_LockPad)
			{
				// The stick's anchor-local position plus the anchor offset gives a centred UI
				// position, which Screen2TapPosition turns into screen pixels.
				m_ControllerStockPos = Screen2TapPosition(m_ControllerObj.transform.localPosition + m_AnchorBottomLeft.transform.localPosition);
			}
			else
			{
				// A floating stick starts from the finger.
				m_ControllerStockPos = fingerPos;
			}
			// From here ExecTouch polls this finger every frame.
			m_touch_state = ACT_TOUCH_STATE.TOUCH;
			m_touch_idx = fingerIndex;
			// The stick stays hidden until the finger passes the tolerance.
			m_is_stick_move = false;	// スティック初期位置のままにしておくフラグ.
		}
	}
	
	//------------------------------------------
	// タッチ移動.
	//------------------------------------------
	void ExecFingerMove(int fingerIndex, Vector2 fingerPos) {
		// Pinching suspends stick movement.
		if(m_pinch_state != ACT_PINCH_STATE.NONE) {	return;	}
		// Only the finger that started the stick is followed.
		if(m_touch_state == ACT_TOUCH_STATE.TOUCH && m_touch_idx == fingerIndex) {

			// スティックを動かすならコントローラを出す.一度だけ.
			if(!m_is_stick_move)
			{
				// ロックモードの場合はタッチした位置で関係なく閾節を守る.
				if((m_ControllerStockPos - fingerPos).magnitude > STICK_TORELANCE)
				{
					// A locked stick keeps its fixed centre; a floating one snaps the centre to a
					// grid point.
					if(m_LockPad)
					{
						// Locked stick: the centre is the stored fixed point.
						m_ControllerStartPos = m_ControllerStockPos;
					}
					else
					{
						// Floating stick: CalcStickPosition moves the centre to a grid line beside
						// the touch.
						m_ControllerStartPos = CalcStickPosition(m_ControllerStockPos, fingerPos);
					}

					// コントローラ出現.
					if(!m_ControllerObj.activeSelf)
					{
						// The controller object is activated when the stick first moves.
						m_ControllerObj.SetActive(true);
					}
					// Only a floating stick moves its base to the new centre, in anchor-local
					// units.
					if(!m_LockPad)
					{
						// Tap2ScreenPosition gives centred UI units; subtracting the anchor offset
						// makes them local to the bottom-left anchor.
						m_ControllerObj.transform.localPosition =
							Tap2ScreenPosition(m_ControllerStartPos)
							- new Vector2(m_AnchorBottomLeft.transform.localPosition.x, m_AnchorBottomLeft.transform.localPosition.y);
					}
					// コントローラポイント出現.
					if(!m_ControllerPointObj.activeSelf)
					{
						m_ControllerPointObj.SetActive(true);
					}
					// This placement is replaced in the same call by the knob update below, since
					// m_is_stick_move is set true first.
					m_ControllerPointObj.transform.localPosition =	Tap2ScreenPosition(m_ControllerStartPos);

					// 左下移動チュートリアル.タッチしたら移動.
					if(ActDef.TutorialState == ACT_TUTORIAL_STATE.MOVE)
					{
						if(!m_TutoTouchFlag)
						{
							// The first stick move during the MOVE step starts the 5 second
							// countdown to the next step.
							m_TutoTouchFlag = true;
							m_TutoTouchTime = 5.0f;
						}
						
						// tutorial_action.prefabにおける相対的な左下移動チュートリアルの座標を指定する.
						if(!m_LockPad)
						{
							// The movement hint is moved with a floating stick, offset by (200,
							// 65).
							Vector2 pos_a = new Vector2(TOUCH_PAD_X, TOUCH_PAD_Y - 135.0f);
							m_MoveTuto.transform.localPosition =
								Tap2ScreenPosition(m_ControllerStartPos)
								- new Vector2(m_AnchorBottomLeft.transform.localPosition.x, m_AnchorBottomLeft.transform.localPosition.y)
								+ pos_a;
						}
					}

					// スティック移動可能にする.
					m_is_stick_move = true;
				}
			}
			// Runs on the same call that revealed the stick and on every later frame.
			if(m_is_stick_move)
			{
				// スティック位置更新.
				 m_ControllerPointObj.transform.localPosition =
					Tap2ScreenPosition(fingerPos)
					- new Vector2(m_AnchorBottomLeft.transform.localPosition.x, m_AnchorBottomLeft.transform.localPosition.y);
			
				// 移動情報値.
				m_ControllerPos = fingerPos;
				// m_TouchPos keeps the unclamped finger position; m_ControllerPos may be clamped
				// below.
				m_TouchPos = fingerPos;

				//-------------------------------------------
				// 以下判定ここから # カメラの旋回の範囲は80だから80で止める
				//-------------------------------------------
				Vector2 dcp = m_ControllerPos - m_ControllerStartPos;
				// The clamp runs on the offset length from the centre.
				float cp_len = dcp.magnitude;
				float can_move = TOUCH_PAD_MOVE_RANGE;
				// Beyond 80 pixels the position is pulled back onto the circle.
				if(cp_len > can_move)
				{
					// t1 and t2 are the offset's unit direction.
					float t1 = dcp.y / cp_len;
					float t2 = dcp.x / cp_len;

					// Example: centre (300,300) and finger (400,300) give (380,300).
					Vector2 temp = m_ControllerStartPos;
					temp.x += can_move * t2;
					temp.y += can_move * t1;
					// The clamped point is also used for the knob's position.
					m_ControllerPos = temp;
					m_ControllerPointObj.transform.localPosition =
						Tap2ScreenPosition(temp)
						- new Vector2(m_AnchorBottomLeft.transform.localPosition.x, m_AnchorBottomLeft.transform.localPosition.y);
				}
			}
		}
	}
	
	//------------------------------------------
	// タッチ終了.
	//------------------------------------------
	void ExecFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown) {	
		// Only the stick finger releases the stick; other fingers are ignored.
		if(m_touch_state == ACT_TOUCH_STATE.TOUCH && m_touch_idx == fingerIndex) {
			// タッチ終了.
			m_touch_idx = -1;
			// State and positions go back to idle, so DControlPos becomes zero.
			m_touch_state = ACT_TOUCH_STATE.NONE;
			// Both positions are zeroed, which makes DControlPos zero.
			m_ControllerStartPos = Vector2.zero;
			m_ControllerPos = Vector2.zero;
			m_TouchPos = Vector2.zero;
			
			// A floating stick returns to STICK_BASE; a locked stick keeps its base and re-centres
			// the knob on it.
			if(!m_LockPad)
			{
				// コントローラを元の位置へ戻す.
				m_ControllerObj.transform.localPosition = STICK_BASE;
				// The knob returns with the base.
				m_ControllerPointObj.transform.localPosition = STICK_BASE;
			}
			else
			{
				// 戻さない・消さない.
				m_ControllerPointObj.transform.localPosition = m_ControllerObj.transform.localPosition;
			}

			// 左下移動チュートリアルのロック解除した相対的な位置に戻す(tutorial_action.prefabの左下移動チュートリアルasset初期値にしてる).
			if(ActDef.TutorialState == ACT_TUTORIAL_STATE.MOVE && !m_LockPad)
			{
				// The movement hint returns to its prefab position when the stick floats.
				m_MoveTuto.transform.localPosition = new Vector2(380.0f, 230.0f);
			}
			
			// 持続チェック処理.
			ActMainCore.DragEnd();
		}
	}
	//------------------------------------------
	// ピンチ開始.
	//------------------------------------------
	void ExecPinchBegin(Vector2 fingerPos1, Vector2 fingerPos2) {
		// Pinch zoom runs only with the test flag set.
		if(!m_camera_zoom_test_flag)	{	return;	}
		if(ActMainCore.m_camera == null)	{	return;	}
		
		// From now on finger-down and finger-move are ignored.
		m_pinch_state = ACT_PINCH_STATE.PINCH;
		// The camera distance and finger spacing at the start are the reference for later moves.
		m_pinch_camera_dist = ActMainCore.m_camera.m_add_dist;
		Vector2	dis = fingerPos1 - fingerPos2;
		m_pinch_start_dist = dis.magnitude;
		
		// Releases the stick through the normal finger-up path so movement stops during the pinch.
		ExecFingerUp(m_touch_idx, Vector2.zero, 0.0f);
	}
	//------------------------------------------
	// ピンチ移動.
	//------------------------------------------
	void ExecPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta) {
		// Same guards as the pinch start.
		if(!m_camera_zoom_test_flag)	{	return;	}
		if(ActMainCore.m_camera == null)	{	return;	}
		if(m_pinch_state != ACT_PINCH_STATE.PINCH) {	return;	}
		
		// Current finger spacing in screen pixels.
		Vector2	dis = fingerPos1 - fingerPos2;
		// Spreading fingers lowers the distance: a 100 pixel wider spread at active height 640 on
		// a 1080 pixel screen gives -100 * 0.593 * 0.05 ≈ -2.96.
		float new_dist = -(dis.magnitude - m_pinch_start_dist) * m_active_height / Screen.height * 0.05f;
		// Added to the starting distance and clamped to -8..8.
		ActMainCore.m_camera.m_add_dist = ActDef.Clampf(m_pinch_camera_dist + new_dist, PINCH_ADD_MIN, PINCH_ADD_MAX);
	}
	//------------------------------------------
	// ピンチ終了.
	//------------------------------------------
	void ExecPinchEnd(Vector2 fingerPos1, Vector2 fingerPos2) {
		// Clears the pinch so the stick can be used again.
		if(!m_camera_zoom_test_flag)	{	return;	}
		if(m_pinch_state != ACT_PINCH_STATE.PINCH) {	return;	}
		
		// 終了.
		m_pinch_state = ACT_PINCH_STATE.NONE;
		m_pinch_camera_dist = 0.0f;
		m_pinch_start_dist = 0.0f;
	}
	//------------------------------------------
	// タップ処理.
	//------------------------------------------
	void ExecTap(Vector2 fingerPos) {
		// Taps are dropped during the short block after HideUI.
		if(m_tap_wait_time > 0.0f) {		return;	}

		// The tap is raycast from the main camera onto the "Action Stage" layer.
		Ray ray = Camera.main.ScreenPointToRay(fingerPos);
		RaycastHit hit = new RaycastHit();
		// Taps that miss the stage layer are ignored entirely.
		if(Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Action Stage")))
		{
			// The pad tap data is recorded even when the tap lands on UI.
			ActDef.m_act_pad.just_tap		= true;
			ActDef.m_act_pad.tap_pos		= fingerPos;
			
			// Only taps off the UI colliders are passed on as screen taps.
			if(!IsTouchUICollider(fingerPos))
			{
				ActMainCore.TapScreen(fingerPos);
			}
		}
	}
	//------------------------------------------
	// ボタンイベント コールバックメソッド.
	//------------------------------------------
	void OnActUIButtonBtnAtkMainPress(GameObject go, bool isPress) {
		// During the matching tutorial step the first press starts the 5 second countdown to the
		// next step.
		if(ActDef.TutorialState == ACT_TUTORIAL_STATE.MAIN_ATK)
		{
			if(!m_TutoTouchFlag)
			{
				m_TutoTouchFlag = true;
				m_TutoTouchTime = 5.0f;
			}
		}
		// Press and release are both forwarded.
		ActMainCore.PressAttack(ACT_BUTTON.ATK_MAIN, isPress);
	}
	/// <summary>
	/// Sub attack press, with the SUB_ATK tutorial countdown.
	/// </summary>
	void OnActUIButtonBtnAtkSubPress(GameObject go, bool isPress) {
		if(ActDef.TutorialState == ACT_TUTORIAL_STATE.SUB_ATK)
		{
			if(!m_TutoTouchFlag)
			{
				m_TutoTouchFlag = true;
				m_TutoTouchTime = 5.0f;
			}
		}
		ActMainCore.PressAttack(ACT_BUTTON.ATK_SUB, isPress);
	}
	void OnActUIButtonBtnVernierPress(GameObject go, bool isPress) {
		if(ActDef.TutorialState == ACT_TUTORIAL_STATE.VERNIER)
		{
			if(!m_TutoTouchFlag)
			{
				m_TutoTouchFlag = true;
				m_TutoTouchTime = 5.0f;
			}
		}
		ActMainCore.PressAttack(ACT_BUTTON.VERNIER, isPress);
	}
	/// <summary>
	/// Skill presses are ignored while the control buttons animate.
	/// </summary>
	void OnActUIButtonBtnSkill1Press(GameObject go, bool isPress) {
		// Checks the bottom animations before anything else.
		if(isControlButtonAnimation())	{	return;	}
		if(ActDef.TutorialState == ACT_TUTORIAL_STATE.SKILL)
		{
			if(!m_TutoTouchFlag)
			{
				m_TutoTouchFlag = true;
				m_TutoTouchTime = 5.0f;
			}
		}
		ActMainCore.PressAttack(ACT_BUTTON.ATK_SKILL_1, isPress);
	}
	void OnActUIButtonBtnSkill2Press(GameObject go, bool isPress) {
		if(isControlButtonAnimation())	{	return;	}
		if(ActDef.TutorialState == ACT_TUTORIAL_STATE.SKILL)
		{
			if(!m_TutoTouchFlag)
			{
				m_TutoTouchFlag = true;
				m_TutoTouchTime = 5.0f;
			}
		}
		ActMainCore.PressAttack(ACT_BUTTON.ATK_SKILL_2, isPress);
	}
	void OnActUIButtonBtnSkill3Press(GameObject go, bool isPress) {
		if(isControlButtonAnimation())	{	return;	}
		if(ActDef.TutorialState == ACT_TUTORIAL_STATE.SKILL)
		{
			if(!m_TutoTouchFlag)
			{
				m_TutoTouchFlag = true;
				m_TutoTouchTime = 5.0f;
			}
		}
		ActMainCore.PressAttack(ACT_BUTTON.ATK_SKILL_3, isPress);
	}
	/// <summary>
	/// Confirms leaving through ActMainCore.
	/// </summary>
	void OnActUIButtonBtnExit(GameObject go) {
		ActMainCore.SetPlayerExit();
	}
	/// <summary>
	/// Only stores the chosen phrase; SetChatCommnet sends it when the chat window reports a send.
	/// </summary>
	void OnActUIButtonBtnChat(GameObject go)
	{
		// A button without a ChatID component hits DEBUG_BREAK and keeps the previous choice.
		ChatID chat_id_a = go.GetComponent<ChatID>();
		if(chat_id_a != null)
		{
			m_ChatID = chat_id_a.chatID;
		}
		else
		{
			ActDef.DEBUG_BREAK();
		}
	}
	/// <summary>
	/// The own revive answers go straight to ActMainCore.
	/// </summary>
	void OnActUIButtonBtnResurrectionOK(GameObject go) {
		ActMainCore.PushResurrectionOK();
	}
	void OnActUIButtonBtnResurrectionNG(GameObject go) {
		ActMainCore.PushResurrectionNG();
	}
	/// <summary>
	/// The row's FriendNo component gives the player number label text for the window and the
	/// friend number sent to ActMainCore.
	/// </summary>
	void OnActUIButtonBtnFriendRebone(GameObject go) {
		// A missing component hits DEBUG_BREAK and nothing is sent.
		FriendNo friend_no_a = go.GetComponent<FriendNo>();
		if(friend_no_a != null)
		{
			// Stored for OpenFriendReboneWindow's description text.
			m_RebonePlayerNo = friend_no_a.playerNo.text;
			// The friend number is passed to ActMainCore as an integer.
			ActMainCore.PushReviveFriend((int)friend_no_a.friendNo);
		}
		else
		{
			ActDef.DEBUG_BREAK();
		}
	}
	void OnActUIButtonBtnFriendResurrectionOK(GameObject go) {
		ActMainCore.PushResurrectionFriendOK();
	}
	void OnActUIButtonBtnFriendResurrectionNG(GameObject go) {
		ActMainCore.PushResurrectionFriendNG();
	}
	//------------------------------------------
	// 復帰結果あり.
	//------------------------------------------
	void ExitReboneResult()
	{
		// Unblocks SendMessageBack.
		m_ReboneResultFlag = false;
	}
	//------------------------------------------
	// 通信エラー時のタイトルに戻る処理.
	//------------------------------------------
	void ReturnTitleScene()
	{
		// Tells ActMainCore the error was acknowledged.
		ActMainCore.SetErrorOkFlag();
	}
	//------------------------------------------
	// スクリーンのピクセル座標からタップ用のピクセル座標系に変換(基準は縦横1/2).
	//------------------------------------------
	Vector2 Tap2ScreenPosition(Vector2 pos)
	{
		// Despite the name, this turns screen pixels into UI units centred on the screen.
		Vector2 _screen_pos_ = Vector2.zero;
		// Example at 1920x1080 with active height 640: (1160, 540) becomes (118.5, 0).
		_screen_pos_.x = (pos.x - (Screen.width / 2.0f)) * m_active_height / Screen.height;
		_screen_pos_.y = (pos.y - (Screen.height / 2.0f)) * m_active_height / Screen.height;
		return _screen_pos_;
	}
	//------------------------------------------
	// タップのピクセル座標からスクリーンのピクセル座標系に変換(基準は縦横1/2).
	//------------------------------------------
	Vector2 Screen2TapPosition(Vector2 pos)
	{
		// Inverse of Tap2ScreenPosition: centred UI units back to screen pixels.
		Vector2 _screen_pos_ = Vector2.zero;
		// Example: (118.5, 0) becomes (1160, 540).
		_screen_pos_.x = pos.x * Screen.height / m_active_height + (Screen.width / 2.0f);
		_screen_pos_.y = pos.y * Screen.height / m_active_height + (Screen.height / 2.0f);
		return _screen_pos_;
	}
	//------------------------------------------
	// ワールド座標からピクセル座標へ返還.
	//------------------------------------------
	Vector2 WorldToScreenPosition(Vector3 pos)
	{
		// Main camera projection to screen pixels, then the UI camera maps those pixels to its
		// world space.
		pos = Camera.main.WorldToScreenPoint(pos);
		// The screen depth from the first step is passed on to the UI camera.
		pos = UIManager.GetCamera("ui").ScreenToWorldPoint(pos);
		// Returning a Vector2 drops z, so callers get only x and y.
		return pos;
	}
	//------------------------------------------
	// ビューポート座標系の範囲外判定.
	//------------------------------------------
	bool IsOutSideViewportPoint(Vector2 pos)
	{
		// Outside means below 0 or above 1 on either viewport axis.
		bool _flag_ = false;
		// Any single axis out of range is enough.
		if(pos.x < 0.0f || pos.x > 1.0f || pos.y < 0.0f || pos.y > 1.0f) {	_flag_ = true;	}
		return _flag_;
	}
	//------------------------------------------
	// チュートリアルのオペレーターコメント.
	//------------------------------------------
	void SetTutoOperaterComment(ACT_NATION_DEF act_nation)
	{
		// No comments are queued once the tutorial has ended.
		if(m_TutoEndFlag)	{	return;	}

		// Every nation row gets the same key in column 0, built from the act_nation name and the
		// current step; columns 1 and 2 stay null, so each step shows one line.
		string[,] text_id = new string[4, 3];
		// Four nation rows are filled with the same key.
		for(int nation_num = 0; nation_num < 4; ++nation_num)
		{
			// 国籍ごとに台詞は変わる.
			switch(ActDef.TutorialState)
			{
			case ACT_TUTORIAL_STATE.MOVE:
				// The key includes act_nation's enum name.
				text_id[nation_num, 0] = "ACT_PLAY_TUT_" + act_nation.ToString() + "_ST_MOVE";
				break;
			case ACT_TUTORIAL_STATE.VERNIER:
				text_id[nation_num, 0] = "ACT_PLAY_TUT_" + act_nation.ToString() + "_THRUSTER";
				break;
			case ACT_TUTORIAL_STATE.MAIN_ATK:
				text_id[nation_num, 0] = "ACT_PLAY_TUT_" + act_nation.ToString() + "_SHOT_DIST_ATK";
				break;
			case ACT_TUTORIAL_STATE.SUB_ATK:
				text_id[nation_num, 0] = "ACT_PLAY_TUT_" + act_nation.ToString() + "_LONG_DIST_ATK";
				break;
			case ACT_TUTORIAL_STATE.SKILL:
				text_id[nation_num, 0] = "ACT_PLAY_TUT_" + act_nation.ToString() + "_SKILL";
				break;
			case ACT_TUTORIAL_STATE.EXIT:
				text_id[nation_num, 0] = "ACT_PLAY_TUT_" + act_nation.ToString() + "_ED";
				break;
			default:
				ActDef.DEBUG_BREAK();
				break;
			}
		}
		// up_button true makes UpControlButton bring the control buttons back after this comment.
		SetOperetorParam(text_id, act_nation, true);
	}
	//------------------------------------------
	// チュートリアルの状態ごとの処理.
	//------------------------------------------
	void TutorialManager()
	{
		// Runs as the finish callback of the buttons' return animation and prepares the current
		// step.
		switch(ActDef.TutorialState)
		{
		case ACT_TUTORIAL_STATE.MOVE:
			MoveTuto();
			break;
		case ACT_TUTORIAL_STATE.VERNIER:
			VernierTuto();
			break;
		case ACT_TUTORIAL_STATE.MAIN_ATK:
			MainAtkTuto();
			break;
		case ACT_TUTORIAL_STATE.SUB_ATK:
			SubAtkTuto();
			break;
		case ACT_TUTORIAL_STATE.SKILL:
			SkillTuto();
			break;
		case ACT_TUTORIAL_STATE.EXIT:
			EndTuto();
			break;
		default:
			ActDef.DEBUG_BREAK();
			break;
		}
	}
	/// <summary>
	/// First step: only the stick can be used, the skill gauges are frozen and the skill icons are
	/// greyed.
	/// </summary>
	void MoveTuto()
	{
		// Shows the movement hint.
		m_MoveTuto.SetActive(true);
		m_MainAtkBtn.isEnabled = false;
		m_SubAtkBtn.isEnabled = false;
		m_VernierBtn.isEnabled = false;
		// Freezes skill charging until SkillTuto clears it.
		m_TutoSkillBtnFlag = true;
		m_Skill1Btn.isEnabled = false;
		m_Skill2Btn.isEnabled = false;
		m_Skill3Btn.isEnabled = false;

		// スキルがアクティブ化したら見えない色にしていく.
		for(int i = 0; i < m_SkillIcon.Length; ++i)
		{
			// Skill icons are greyed until the skill step.
			m_SkillIcon[i].color = Color.gray;
		}
	}
	/// <summary>
	/// Vernier step: shows its hints and enables only its button.
	/// </summary>
	void VernierTuto()
	{
		m_VernierTuto.SetActive(true);
		m_VernierGaugeTuto.SetActive(true);
		m_VernierBtn.isEnabled = true;
	}
	/// <summary>
	/// Main attack step: shows the hint and enables the main attack button.
	/// </summary>
	void MainAtkTuto()
	{
		m_MainAtkTuto.SetActive(true);
		m_MainAtkBtn.isEnabled = true;
	}
	/// <summary>
	/// Sub attack step: the main attack button is disabled again and the sub attack enabled.
	/// </summary>
	void SubAtkTuto()
	{
		m_MainAtkBtn.isEnabled = false;
		m_SubAtkTuto.SetActive(true);
		m_SubAtkBulletTuto.SetActive(true);
		m_SubAtkBtn.isEnabled = true;
	}
	/// <summary>
	/// Skill step: labels come from the loaded skill names.
	/// </summary>
	void SkillTuto()
	{
		ActLoadParamPlayer skill_param = ActDef.act_load_param.player[ActDef.m_self_id];
		for(int i = 0; i < m_SkillTutoLabel.Length; ++i)
		{
			// Skill names are read from index 2 upward, so label 0 shows skill_name[2].
			int skill_num = 2 + i;
			m_SkillTutoLabel[i].text = skill_param.skill_name[skill_num];
		}
		m_SubAtkBtn.isEnabled = false;
		for(int i = 0; i < m_SkillTuto.Length; ++i)
		{
			m_SkillTuto[i].SetActive(true);
		}
		// Skills charge again and all three buttons are enabled.
		m_TutoSkillBtnFlag = false;
		m_Skill1Btn.isEnabled = true;
		m_Skill2Btn.isEnabled = true;
		m_Skill3Btn.isEnabled = true;

		// スキルをタップできる色にしていく.
		for(int i = 0; i < m_SkillIcon.Length; ++i)
		{
			m_SkillIcon[i].color = Color.white;
		}
	}
	/// <summary>
	/// Final step: the three attack buttons are enabled, the tutorial is marked done and the state
	/// becomes END.
	/// </summary>
	void EndTuto()
	{
		m_MainAtkBtn.isEnabled = true;
		m_SubAtkBtn.isEnabled = true;
		m_VernierBtn.isEnabled = true;
		// Stops further tutorial comments and button returns.
		m_TutoEndFlag = true;
		// END also lets SetShotGauge enable the sub attack normally.
		ActDef.TutorialState = ACT_TUTORIAL_STATE.END;
	}
	/// <summary>
	/// Runs every tutorial frame; it acts only after the step's first touch and moves on when the 5
	/// seconds have passed.
	/// </summary>
	void TutorialBtnManager(ACT_NATION_DEF act_nation)
	{
		// タップしたら次のチュートリアルに行く処理.
		if(ActDef.TutorialState == ACT_TUTORIAL_STATE.NONE)		{	return;	}
		// No countdown in NONE or EXIT.
		if(ActDef.TutorialState == ACT_TUTORIAL_STATE.EXIT)		{	return;	}
		// Waits for the step's first touch.
		if(!m_TutoTouchFlag)									{	return;	}
		// Counts the 5 seconds from that touch.
		m_TutoTouchTime -= Time.deltaTime;

		// Each case hides its hints, resets the touch state, moves to the next step, queues its
		// comment and slides the buttons out, which opens the operator window.
		switch(ActDef.TutorialState)
		{
		case ACT_TUTORIAL_STATE.MOVE:
			// Advances once the countdown drops below 0.
			if(m_TutoTouchTime < 0.0f)
			{
				m_MoveTuto.SetActive(false);
				m_TutoTouchFlag = false;
				m_TutoTouchTime = 0.0f;
				// The next step is set before SetTutoOperaterComment, which builds its key from
				// the state.
				ActDef.TutorialState = ACT_TUTORIAL_STATE.VERNIER;
				SetTutoOperaterComment(act_nation);
				// Slides the buttons out, which opens the operator window for the new comment.
				DownControlButton();
			}
			break;
		case ACT_TUTORIAL_STATE.VERNIER:
			if(m_TutoTouchTime < 0.0f)
			{
				m_VernierTuto.SetActive(false);
				m_VernierGaugeTuto.SetActive(false);
				m_TutoTouchFlag = false;
				m_TutoTouchTime = 0.0f;
				ActDef.TutorialState = ACT_TUTORIAL_STATE.MAIN_ATK;
				SetTutoOperaterComment(act_nation);
				DownControlButton();
			}
			break;
		case ACT_TUTORIAL_STATE.MAIN_ATK:
			if(m_TutoTouchTime < 0.0f)
			{
				m_MainAtkTuto.SetActive(false);
				m_TutoTouchFlag = false;
				m_TutoTouchTime = 0.0f;
				ActDef.TutorialState = ACT_TUTORIAL_STATE.SUB_ATK;
				SetTutoOperaterComment(act_nation);
				DownControlButton();
			}
			break;
		case ACT_TUTORIAL_STATE.SUB_ATK:
			if(m_TutoTouchTime < 0.0f)
			{
				m_SubAtkTuto.SetActive(false);
				m_SubAtkBulletTuto.SetActive(false);
				m_TutoTouchFlag = false;
				m_TutoTouchTime = 0.0f;
				ActDef.TutorialState = ACT_TUTORIAL_STATE.SKILL;
				SetTutoOperaterComment(act_nation);
				DownControlButton();
			}
			break;
		case ACT_TUTORIAL_STATE.SKILL:
			// The skill step also waits until the UI is not hidden.
			if(m_TutoTouchTime < 0.0f && !m_HideUIFlag)
			{
				for(int i = 0; i < m_SkillTuto.Length; ++i)
				{
					m_SkillTuto[i].SetActive(false);
				}
				m_TutoTouchFlag = false;
				m_TutoTouchTime = 0.0f;
				ActDef.TutorialState = ACT_TUTORIAL_STATE.EXIT;
				SetTutoOperaterComment(act_nation);
				DownControlButton();
			}
			break;
		}
	}
	//------------------------------------------
	// スティック位置計算.
	//------------------------------------------
	Vector2 CalcStickPosition(Vector2 start_pos, Vector2 pos) {

		// 開始座標が含まれるグリッド位置.
		Vector2 start_stick_basis_pos;
		// Start and result are handled as whole pixels.
		start_stick_basis_pos = start_pos;
		// Casting to int truncates the fraction.
		int start_stick_basis_pos_int_x = (int)(start_stick_basis_pos.x);
		int start_stick_basis_pos_int_y = (int)(start_stick_basis_pos.y);
		int cpt_stick_basis_pos_int_x = start_stick_basis_pos_int_x;
		int cpt_stick_basis_pos_int_y = start_stick_basis_pos_int_y;
		
		// 計算処理.
		Vector2 transform_pos;
		transform_pos = pos;
		// Cell size from the screen width, for example 1920 / 30 = 64.
		int grid_size_int = Screen.width / STICK_GRID_DIV_NUM;
		
		// A finger left of the start moves x up to the next grid line; otherwise x moves down to
		// the grid line at or below. Example: start (130,200), finger (120,210) gives (192,192).
		if(transform_pos.x < start_stick_basis_pos.x) {	// タップ位置が開始位置より左側の場合.
			// 130 + 64 - 2 = 192.
			cpt_stick_basis_pos_int_x += grid_size_int - (cpt_stick_basis_pos_int_x % grid_size_int);
		}
		else {									// タップ位置が開始位置より右側の場合.
			// Rounded down to the grid line.
			cpt_stick_basis_pos_int_x -= (cpt_stick_basis_pos_int_x % grid_size_int);
		}
		// Vertical works the same way: below the start moves up, otherwise down.
		if(transform_pos.y < start_stick_basis_pos.y) {	// タップ位置が開始位置より下側の場合.
			cpt_stick_basis_pos_int_y += grid_size_int - (cpt_stick_basis_pos_int_y % grid_size_int);
		}
		else {										  // タップ位置が開始位置より上側の場合.
			cpt_stick_basis_pos_int_y -= (cpt_stick_basis_pos_int_y % grid_size_int);
		}

		// 同位置の場合はグリッド座標を任意方向へ一回移動させておく(方向気にしない無名処理.)
		if(cpt_stick_basis_pos_int_x == start_stick_basis_pos_int_x)
		{
			// A start already on a grid line would stay put when rounding down, so it moves one
			// cell lower: 128 becomes 64.
			cpt_stick_basis_pos_int_x -= grid_size_int;
		}
		if(cpt_stick_basis_pos_int_y == start_stick_basis_pos_int_y)
		{
			cpt_stick_basis_pos_int_y -= grid_size_int;
		}

		// The grid point becomes the stick centre.
		return new Vector2(cpt_stick_basis_pos_int_x, cpt_stick_basis_pos_int_y);
	}
	//------------------------------------------
	// 戻る操作時のウィンドウ開閉処理.
	//------------------------------------------
	void SendMessageBack()
	{
		// 現在復帰ウィンドウを開いていないか？.
		// 通信エラーでアプリを閉じようとしているのではないか？.
		// 復帰結果ウィンドウが開いていないかどうか.
		if(!m_ReboneWindow.activeSelf && !m_communicationErrorFlag && !m_ReboneResultFlag)
		{
			// ログアウトウィンドウが開いていないか？.
			if(!m_ExitWindow.activeSelf)
			{
				// チャットウィンドウが開いていないか？.
				if(!m_ChatWindow.activeSelf)
				{
					// 友軍復帰ウィンドウが開いていないか.
					if(!m_FriendReboneWindow.activeSelf)
					{
						// ログアウトボタンタップ可能か？.
						if(m_ExitBtn.isEnabled)
						{
							// With nothing else open and the exit button enabled, the back action
							// fills and opens the exit window.
							OpenExitWindow();
							OpenExitWindowAnim();
						}
					}
					else
					{
						// Back closes whichever window is open, in the order exit, chat, friend
						// revive.
						CloseFriendReboneWindowAnim();
					}
				}
				else
				{
					// Closes the chat window.
					CloseChatWindowAnim();
				}
			}
			else
			{
				// Closes the exit window.
				CloseExitWindowAnim();
			}
		}
	}
	//------------------------------------------
	// 敵会話の更新.
	//------------------------------------------
	void ExecEnTalk()
	{
		// Counts the 3 second window time set by OpenEnTalkWindow.
		if(m_EnTalkTime > 0.0f)
		{
			m_EnTalkTime -= Time.deltaTime;
			// The close animation starts once the time reaches 0.
			if(m_EnTalkTime <= 0.0f)
			{
				CloseEnTalkWindowAnim();
			}
		}
		// The speaker mark is updated every frame, even after the window closes.
		ExecEnTalkMark();
	}
	//------------------------------------------
	// 敵会話のマーク処理.
	//------------------------------------------
	void ExecEnTalkMark()
	{
		// Follows the speaker set by SetEnTalkParam.
		if(m_EnTalkCharaType != ACT_CHARA_TYPE.NONE && m_EnTalkCharaIdx != -1)
		{
			CActCharaBase chara_obj = null;
			switch(m_EnTalkCharaType)
			{
			case ACT_CHARA_TYPE.PLAYER:
				chara_obj = ActMainCore.m_player[m_EnTalkCharaIdx];
				break;
			case ACT_CHARA_TYPE.ENEMY:
				chara_obj = ActMainCore.m_enemy[m_EnTalkCharaIdx];
				break;
			case ACT_CHARA_TYPE.ENEMY_BOSS:
				chara_obj = ActMainCore.m_boss[m_EnTalkCharaIdx];
				break;
			}

			// A null or dead speaker hides the mark.
			if(chara_obj != null && chara_obj.IsCalc_live())
			{
				if(!m_EnTalkCharaMarkObj.activeSelf)
				{
					m_EnTalkCharaMarkObj.SetActive(true);
				}
				// Placed 2 units above the speaker's KOSI node.
				m_EnTalkCharaMarkObj.transform.position = WorldToScreenPosition(chara_obj.GetNodePos(ACT_NODE.KOSI) + new Vector3(0.0f, 2.0f, 0.0f));
			}
			else
			{
				if(m_EnTalkCharaMarkObj.activeSelf)
				{
					m_EnTalkCharaMarkObj.SetActive(false);
				}
			}
		}
		else
		{
			if(m_EnTalkCharaMarkObj.activeSelf)
			{
				m_EnTalkCharaMarkObj.SetActive(false);
			}
		}
	}
	//------------------------------------------
	// UI表示終了.
	//------------------------------------------
	void EndDisplayUI()
	{
		// Finish callback of DisplayUI's reverse animation.
		m_HideUIFlag = false;
	}
	//------------------------------------------
	// 占領ミッション処理.
	//------------------------------------------
	void ExecCatch()
	{
		// Only while the seize marker is shown.
		if(IsMissionSeizeFlag())
		{
			// Every qualifying enemy moves the marker, so the highest index wins.
			for(int i = 0; i < 40; ++i)
			{
				if(ActMainCore.m_enemy[i] != null &&
					ActMainCore.m_enemy[i].IsCalc() &&
					ActMainCore.m_enemy[i].m_catch_state != ACT_CATCH_STATE.NONE)
				{
					// 1.5 units above the KOSI node.
					m_MissionSeizeObj.transform.position = WorldToScreenPosition(ActMainCore.m_enemy[i].GetNodePos(ACT_NODE.KOSI) + new Vector3(0.0f, 1.5f, 0.0f));
				}
			}
		}
	}

	//------------------------------------------
	// ミッション護衛の初期化（処理のみ）.
	//------------------------------------------
	private void InitGuard()
	{
		// Checks the 6 player slots for a defense target.
		for(int i = 0; i < 6; ++i)
		{
			// The first defense target that passes IsCalc and does not have job 9 turns the guard
			// marker on.
			if(ActDef.IsPlayerDefenseIdx(i) && ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc() && ActMainCore.m_player[i].m_job != 9)
			{
				// ミッション目標マーク表示ON.
				SetMissionGuard(true);
				// One qualifying target is enough.
				break;
			}
		}
	}

	//------------------------------------------
	// ミッション護衛の処理.
	//------------------------------------------
	private void ExecGuard()
	{
		// Only while the guard marker is shown.
		if(IsMissionGuardFlag())
		{
			for(int i = 0; i < 6; ++i)
			{
				// Only non-null defense slots are checked.
				if(ActDef.IsPlayerDefenseIdx(i) && ActMainCore.m_player[i] != null)
				{
					// A valid target positions the marker 2.2 units above its KOSI node; a failing
					// one hides the marker, which stays off until InitGuard turns it on again.
					if(ActMainCore.m_player[i].IsCalc() && ActMainCore.m_player[i].m_job != 9)
					{
						// 防衛目標の座標をセット.
						m_GuardPos = ActMainCore.m_player[i].GetNodePos(ACT_NODE.KOSI) + new Vector3(0.0f, 2.2f, 0.0f);
						// 座標更新.
						m_MissionGuardObj.transform.position = WorldToScreenPosition(m_GuardPos);
						// Stops at the first valid target.
						break;
					}
					else
					{
						// 防衛目標が死亡したら顔マークを非表示.
						SetMissionGuard(false);
					}
				}
			}
		}
	}

	//------------------------------------------
	// ゴール処理.
	//------------------------------------------
	void ExecGoal()
	{
		// Re-projects the fixed goal point every frame while the goal marker is shown.
		if(IsMissionGoalFlag())
		{
			// 座標更新.
			m_MissionGoalObj.transform.position = WorldToScreenPosition(m_GoalPos);
		}
	}
}
