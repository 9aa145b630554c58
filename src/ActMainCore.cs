/*
 * Runs an action-stage scene as a per-frame state machine held almost entirely in static fields.
 * Start calls PreCreate, Create and Init in that order, and Init ends by entering SYNC_INIT. From
 * then on, each Update calls Exec, which dispatches on m_mode to an Exec_* handler and then runs
 * shared work gated by ordinal ranges of ACT_MODE. ChangeMode switches m_mode, runs the matching
 * Init_* once and zeroes the per-mode counter and timer. Loading goes SYNC_INIT, table-data scene,
 * 2D, LOAD coroutine, stage coroutine, SYNC_START, INIT, fade-in, optional boss intro, stage start
 * and then PLAY. The six-slot arrays are indexed by the same player slot as
 * ActDef.act_load_param.player.
 */
using UnityEngine;

public partial class ActMainCore : MonoBehaviour{
 
 //-----------------------------------------------------------------------------
 public static ActDebugParam DBGPRM;
 /// <summary>
 /// Create sets CTLPRM and DBGPRM from components on the object named ActMainCore, the same object
 /// PreCreate stores in m_game_obj.
 /// </summary>
 public static ActControlParam CTLPRM;
 public static ActLoadData LoadData;
 /// <summary>
 /// Indexed by player slot 0-5, like act_load_param.player; Exec_SYNC_START and Init_FADE_IN read
 /// entries by that slot index.
 /// </summary>
 public static CActPlayer[] m_player;
 public static CActEnemy[] m_enemy;
 /// <summary>
 /// Init_FADE_IN uses m_boss[0], when it is non-null, as the camera lock target.
 /// </summary>
 public static CActEnemyBoss[] m_boss;
 public static ActCamera m_camera;
 public static CActStage m_stage;
 public static ActStageSet m_stage_set;
 public static ActUIScript m_ui; //UI(全員分)
 public static GameObject m_game_obj;
 
 /// <summary>
 /// PreCreate copies this value into all six m_player_lv slots, and the standalone branch then uses
 /// it as every player's level.
 /// </summary>
 public int m_pl_lv; //プレイヤーLv
 public bool m_enemy_com_off;	//entからいじる用

 /// <summary>
 /// Create allocates 40 entries and Init zeroes them.
 /// </summary>
 public static int[] m_shutugen_se;

 /// <summary>
 /// Latch set the first time Exec sees an abort, so the switch to ERROR happens once; Init clears
 /// it.
 /// </summary>
 public static bool m_abort_end;
 /// <summary>
 /// Set true in Init_INIT and cleared, together with every per-player entry, in Exec_STAGE_START.
 /// </summary>
 private static bool m_force_move_lock; //強制移動ロック(チュートリアル用)
 private static bool[] m_force_move_lock_pl; //プレイヤー毎の強制移動ロック(チュートリアル用)

 //-----------------------------------------------------------------------------------------
 // 制御情報
 public static ACT_MODE m_mode = ACT_MODE.START;
 /// <summary>
 /// Counts Exec calls since the last ChangeMode, while m_mode_timer sums Time.deltaTime over the
 /// same span; ChangeMode zeroes both.
 /// </summary>
 public static int m_mode_counter;
 private static float m_mode_timer;

 /// <summary>
 /// Init sets both flags true; Init_FADE_IN does its camera and fade setup only while
 /// m_fade_in_flag is true, then clears both.
 /// </summary>
 private static bool m_start_set_flag;
 private static bool m_fade_in_flag;

 /// <summary>
 /// A slot holds 1 once it has reported SYNC_INIT or SYNC_START; Exec_SYNC_START zeroes both arrays
 /// after a successful round.
 /// </summary>
 private static int[] m_sync_init_ok;
 private static int[] m_sync_start_ok;
 public static int[] m_game_over;
 public static int[] m_setudan_end;
 /// <summary>
 /// Create allocates these and Init zeroes them.
 /// </summary>
 private static int[] m_continue_wait;			//コンティニュータイム切れ
 private static float[] m_continue_time;			//コンティニュータイム計測
 public static int[] m_exit_flag;

 public static float CONTINUE_TIME_MAX = 10.0f; //コンティニューカウント タイマー (10秒)
 public static float FLOOR_CLEAR_TIME = 3600.0f;
 public static float RAID_FLOOR_TIME = 120.0f; //レイドの討伐戦終了までの時間
 /// <summary>
 /// Once m_load_wait_timer reaches this many seconds, Exec forces an abort; at 60 frames per second
 /// that is about 7200 frames spent in loading modes.
 /// </summary>
 public static float LOAD_WAIT_CLIENT_ABORT_TIME = 120.0f; //ロード待ち落ちのタイムオーバー時間

 private static ACT_CLEAR_TYPE m_clear_type;					//クリアタイプ
 public static float ACT_CLEAR_WAIT_TIME = 7;

 private static ACT_EN_AI m_enemy_ai_set = ACT_EN_AI.NONE;	//エネミーAI
 /// <summary>
 /// PreCreate fills this from the instance's m_pl_skill_1.
 /// </summary>
 public static ACT_PL_SKILL m_pl_skill_set = ACT_PL_SKILL.NONE;
 public ACT_PL_SKILL m_pl_skill_1 = ACT_PL_SKILL.NONE;		//パッシブスキル

 //デバッグ.
 public static bool m_dummy_event;
 /// <summary>
 /// Picks a white rather than black starting colour for the fade in Init_FADE_IN, and is cleared
 /// there after one use.
 /// </summary>
 private static bool m_white_fade;

 private static float m_bgm_volume_timer;
 private static float m_bgm_volume;

 /// <summary>
 /// Exec_LOAD sets m_load_ready when it starts LoadCoroutine, so the coroutine starts once, and it
 /// polls m_load_ok as the signal to move on.
 /// </summary>
 private static bool m_load_ready;
 private static bool m_load_ok;

 /// <summary>
 /// Same pair for LOAD_STAGE; Init_LOAD_STAGE clears both each time that mode is entered.
 /// </summary>
 private static bool m_load_stage_ready;
 private static bool m_load_stage_ok;
 //-----------------------------------------------------------------------------------------
 public static ACT_WND_STATE m_wnd_state;


 //-----------------------------------------------------------------------------------------
 // DEBUG
 private static bool m_sim_param_ok;
 private static bool m_sim_skill_ok;

 //-----------------------------------------------------------------------------------------
 // プレイ時間
 public static System.DateTime m_now_time;
 public static ACT_TIME_STATE m_time_state;
 public static float m_time_draw_timer;

 public static bool m_debug_camera_tgt_en; //カメラ更新デバッグ

 /// <summary>
 /// On abort, Exec clears m_error_ok_flag and stores in m_error_mode the mode to reach after the
 /// error fade; Init defaults it to RELEASE.
 /// </summary>
 public static bool m_error_ok_flag; //エラー安全フラグ
 public static ACT_MODE m_error_mode; //エラーフェードアウト後の遷移モード

 public static bool m_kaisou_plus;	//階層を1つ進める
 public static bool m_boss_dead_muteki;		//経過時間変動停止
 public static bool m_clear_muteki;			//クリア無敵
 private static bool m_revival_yoyaku;//レイド用復活フラグ[予約]
 public static bool m_tower_clear;
 public static bool m_raid_leave; //レイドルームを抜けるフラグ
 /// <summary>
 /// Init_SYNC_START sets m_is_load_end and Init_INIT sets m_is_init_end; Init_STAGE_START clears
 /// m_is_operator_end at each stage start.
 /// </summary>
 public static bool m_is_load_end; //ロードは全員終わっていた
 public static bool m_is_init_end; //INITが全員終わっていた
 public static bool m_is_operator_end; //攻略指令が全員終わっていた
 /// <summary>
 /// Grows only while m_mode is ordered at or before ENEMY_BOSS_WAIT; Init_SYNC_INIT and the timeout
 /// in Exec reset it.
 /// </summary>
 public static float m_load_wait_timer; //ロード待ち落ちタイム計測
 static int ACT_CONTINUE_CP_USE_ON = 1;
 static int ACT_CONTINUE_CP_USE_OFF = 0;

 /// <summary>
 /// Six levels that PreCreate fills from m_pl_lv before the standalone branch copies them into the
 /// load parameters.
 /// </summary>
 private int[] m_player_lv; //プレイヤーLv

 /// <summary>
 /// Unity entry point; the order matters because each step uses state that the previous step sets
 /// up.
 /// </summary>
 private void Start(){
	 //===========================================================
	 Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Action Character No Colli"), LayerMask.NameToLayer("Action Stage") );
	 Physics.IgnoreLayerCollision( LayerMask.NameToLayer("Action Character No Colli"), LayerMask.NameToLayer("Action Character") );
	 
	 //===========================================================
	 
     m_instance = this;

     // 生成
     PreCreate();
     // Create allocates the six-slot arrays that Init writes into, so running Init first would
     // throw NullReferenceException.
     Create();

     // 初期化.
     Init();
	 
 }
 
 public static bool m_is_raid_boss;
 public static ActMainCore m_instance;

 /// <summary>
 /// Create sets this to null.
 /// </summary>
 private static AsyncOperation m_AsyncOperationScene;
 public static bool m_stage_load_end;
 private static BgmManager.BGM_INDEX m_bgm_index;
 public static bool m_motion_test;
 private static bool m_exit_button_flag;
 public static bool m_act_load_data_set_flag;
 public static int m_floor_start_player_count;
 public static bool m_force_floor_clear;

 /// <summary>
 /// Details of the last attack, reset in Init to player slot 0, physical damage type and zero
 /// values.
 /// </summary>
 public static ACT_CHARA_TYPE m_last_atk_attack_chara_type;
 public static int m_last_atk_attack_chara_idx;
 public static float m_last_atk_attack_pow;
 public static ACT_AT_DAMAGE_TYPE m_last_atk_attack_type;
 public static float m_last_atk_attack_hit_rate;
 public static ACT_CHARA_TYPE m_last_atk_defense_chara_type;
 public static int m_last_atk_defense_chara_idx;
 public static float m_last_atk_defense_pow;
 public static ACT_AT_DAMAGE_TYPE m_last_atk_defense_type;
 public static int m_last_atk_damage;

 public static bool m_is_floor_clear_send;
 public static bool m_is_player_battle;
 public static int m_unlock_count_1;
 public static int m_unlock_count_2;
 public static int m_unlock_count_3;
 public static int m_unlock_count_4;
 /// <summary>
 /// Init reallocates three counters and zeroes them.
 /// </summary>
 public static int[] m_TreasureNum;
 private static bool m_ActionLoadComplete;
 //---------------------------------------------------
 void Update(){
	 
     // 更新.
     Exec();

 }
 
 
 /// <summary>
 /// Lets LateExec run after every object's Update in the same frame.
 /// </summary>
 void LateUpdate(){
	 LateExec();
 }

 /// <summary>
 /// Removes the additive scenes only when they still exist; Init_INIT may already have removed
 /// "waiting".
 /// </summary>
 void OnDestroy(){
	 if(SceneManager.IsExistScene("act_ui")){
		 SceneManager.RemoveScene("act_ui");
	 }
	 if(SceneManager.IsExistScene("waiting")){
		 SceneManager.RemoveScene("waiting");
	 }
 }


 //---------------------------------------------------
 //---------------------------------------------------
 // 生成関連.
 public static void PreCreate(){

	 // 先にメインから取りに行く
	 m_game_obj = GameObject.Find("ActMainCore");


     // Loads the waiting scene additively and switches its AssetBundleWaitMain into Action mode;
     // Init_INIT removes this scene once loading and syncing are done.
     GameObject load_o = SceneManager.LoadAdditive("waiting");
     if (load_o != null) {
         AssetBundleWaitMain waitmain = load_o.GetComponent<AssetBundleWaitMain>();
         waitmain.Action = true;
     }

     TouchEffectManager.Hidden = true;

     // Parks the main camera 30000 units below the origin before any stage content exists.
     Camera.main.transform.position = new Vector3(0f, -30000f, 0f);

     // for develop.
     m_instance.m_player_lv = new int[6];
     // Six slots, matching the player arrays allocated in Create.
     for(int pl_idx=0; pl_idx<6; pl_idx++){
		 m_instance.m_player_lv[pl_idx] = m_instance.m_pl_lv;
	 }
	 m_pl_skill_set = m_instance.m_pl_skill_1;

	 //------------------------------------------------------
	 // ステージ設定インスタンス作成
	 // ヒエラルキーに入る
	 GameObject obj_ass = GameObject.Find("ActStageSet");
	 // Copies mission, m_kaisou, floor and placement indices into the stage set; Init_FADE_IN,
	 // Exec_FADE_IN and Init_STAGE_START read them back to look up floor data.
	 m_stage_set = obj_ass.GetComponent(typeof(ActStageSet)) as ActStageSet;
	 if(m_stage_set != null){
		 m_stage_set.m_mission_id = ActDef.act_load_param.mission_id;
		 m_stage_set.m_kaisou = ActDef.act_load_param.kaisou;
		 m_stage_set.m_floor_idx = ActDef.act_load_param.floor_idx;
		 m_stage_set.m_placement_idx = ActDef.act_load_param.placement_idx;
	 }
	 // Reparenting ties the stage set's lifetime to this object, because Unity destroys children
	 // with their parent.
	 obj_ass.transform.parent = m_instance.transform;


	 // DEBUG
	 m_sim_param_ok = true;
	 m_sim_skill_ok = true;

	 // Every run stamps start_time and starts in server mode until one of the branches below
	 // switches it off.
	 ActDef.act_load_param.no_server_mode = false;
	 ActDef.act_load_param.start_time = System.DateTime.Now;
	 // A false flag means the parameters are unset. This branch sets flag, switches to no-server
	 // mode and builds a roster from slots that already have a job; for example, jobs in slots 0
	 // and 2 give player_count 2 and player_flag 1,0,1,0,0,0.
	 if(!ActDef.act_load_param.flag){
		 // Actシーン単体実行用データ
		 ActDef.act_load_param.no_server_mode = true;
		 m_sim_param_ok = false;
		 m_sim_skill_ok = false;

		 ActDef.act_load_param.flag = true;
		 ActDef.act_load_param.player_count = 0;
		 ActDef.act_load_param.tutorial_mode = ACT_TUTORIAL_MODE.NONE;
		 for(int i=0; i<6; i++){
			 if(ActDef.act_load_param.player[i].job != ACT_PL_JOB.NONE){
				 ActDef.act_load_param.player_count += 1;
				 ActDef.act_load_param.player_flag[i] = 1;
				 ActDef.act_load_param.player[i].lv = m_instance.m_player_lv[i];
				 ActDef.act_load_param.player[i].user_name = "プレイヤー"+i;
				 // Each of the seven skill entries gets the same defaults: level 1, 100 percent
				 // effect, no SP cost, no cooldown.
				 for(int j=0; j<7; j++){
					 ActDef.act_load_param.player[i].skill_item_count[j] = -1; //-1回で無限
					 ActDef.act_load_param.player[i].skill_effect[j] = 100; 
					 ActDef.act_load_param.player[i].skill_lv[j] = 1;
					 ActDef.act_load_param.player[i].skill_num_type[j] = ACT_SKILL_NUM_TYPE.PERCENTAGE;
					 ActDef.act_load_param.player[i].skill_type[j] = ACT_SKILL_TYPE.SKILL;
					 ActDef.act_load_param.player[i].skill_use_sp[j] = 0;
					 ActDef.act_load_param.player[i].skill_cool_down[j] = 0;
					 ActDef.act_load_param.player[i].skill_range_1[j] = 150;
					 ActDef.act_load_param.player[i].skill_range_2[j] = 50;
					 ActDef.act_load_param.player[i].skill_attack_power[j] = 100;
				 }
			 } else {
				 ActDef.act_load_param.player_flag[i] = 0;
			 }
		 }
	 }else{
		// Tutorial runs also skip the network, even with parameters supplied.
		if(ActDef.IsTutorialMode()){
			// チュートリアル単体実行用データ
			ActDef.act_load_param.no_server_mode = true;
		}
	 }
	 
 }
 /// <summary>
 /// Allocates all six-slot and fixed-size arrays, so it must run before Init, which fills them.
 /// </summary>
 public static void Create(){
	 // 特にCreateする部分はないが, ActionCoreに存在する入口プログラムなのでCreateの名称で入れておく.
     DBGPRM = GameObject.Find("ActMainCore").GetComponent<ActDebugParam>();
     CTLPRM = GameObject.Find("ActMainCore").GetComponent<ActControlParam>();

     // イベント管理.
     CActEventMgr.Create();

     // 定義.
     ActDef.Create();

     // マルチタッチ設定.
     UIManager.EnabledMultiTouch();

     // 初期化フラグ.
     m_sync_init_ok = new int[6];

     // 開始フラグ.
     m_sync_start_ok = new int[6];

     // ゲームオーバーフラグ.
     m_game_over = new int[6];

     // 出撃判定フラグ.
     m_setudan_end = new int[6];

     // コンティニュータイマー.
     m_continue_wait = new int[6];
     m_continue_time = new float[6];

     m_exit_flag = new int[6];

     // SE番号.
     m_shutugen_se = new int[40];

     // オペレーター強制
     m_force_move_lock_pl = new bool[6];

     m_AsyncOperationScene = null;

 }
 /// <summary>
 /// Static fields keep their values across scene loads, so Init resets every piece of shared state
 /// before the mode machine starts.
 /// </summary>
 public static void Init(){

     CActEventMgr.Init();
     ActDef.Init();

	 // Copies each slot's shutugeki and revival values from the load parameters into the sim data.
	 for(int i=0; i<6; i++){
		//--------------------------------------------------
		//旧データ引き継ぎ.
		ActDef.act_sim_data.shutugeki[i] = ActDef.act_load_param.player[i].shutugeki;
		ActDef.act_sim_data.revival_count[i] = ActDef.act_load_param.player[i].revival;
	 }
	 
	 //--------------------------------------------------
     m_mode = ACT_MODE.SYNC_INIT;
     m_mode_counter = 0;
     m_mode_timer = 0;
     m_clear_type = ACT_CLEAR_TYPE.NONE;
     m_start_set_flag = true;
     m_fade_in_flag = true;
     m_white_fade = false;
     m_abort_end = false;

     m_bgm_volume_timer = 0.0f;
     m_bgm_volume = 1.0f;
     
     m_load_ready = false;
     m_load_ok = false;
     
     m_load_stage_ready = false;
     m_load_stage_ok = false;

     m_wnd_state = ACT_WND_STATE.NONE;

     m_now_time = System.DateTime.Now;
     m_time_draw_timer = 0.0f;
     m_revival_yoyaku = false;

     m_error_mode = ACT_MODE.RELEASE;
     m_boss_dead_muteki = false;
     m_clear_muteki = false;

     m_raid_leave = false;
     m_is_raid_boss = false;
     m_is_init_end = false;

     m_stage_load_end = false;
     m_bgm_index = BgmManager.BGM_INDEX.None;

     m_motion_test = false;
     m_exit_button_flag = false;
     m_act_load_data_set_flag = false;
     
     m_is_operator_end = false;
     m_load_wait_timer = 0.0f;
     
     m_floor_start_player_count = 0;
     m_force_floor_clear = false;
     m_is_floor_clear_send = false;
	 
     m_last_atk_attack_chara_type = ACT_CHARA_TYPE.PLAYER;
     m_last_atk_attack_chara_idx = 0;
     m_last_atk_attack_pow = 0.0f;
     m_last_atk_attack_type = ACT_AT_DAMAGE_TYPE.PHYSICAL;
     m_last_atk_attack_hit_rate = 0.0f;

     m_last_atk_defense_chara_type = ACT_CHARA_TYPE.PLAYER;
     m_last_atk_defense_chara_idx = 0;
     m_last_atk_defense_pow = 0.0f;
     m_last_atk_defense_type = ACT_AT_DAMAGE_TYPE.PHYSICAL;
     m_last_atk_damage = 0;
     
     m_TreasureNum = new int[3];
     for(int i=0; i<3; i++){
       m_TreasureNum[i] = 0;
     }
     m_tower_clear = false;
     m_ActionLoadComplete = false;
	 
     // Zeroes the per-slot arrays that Create allocated; this throws if Create has not run.
     for(int i=0; i<6; i++){
         m_sync_init_ok[i] = 0;
         m_sync_start_ok[i] = 0;
         m_game_over[i] = 0;
         m_setudan_end[i] = 0;
         m_continue_wait[i] = 0;
         m_continue_time[i] = 0;
         m_exit_flag[i] = 0;
         m_force_move_lock_pl[i] = false;
     }
	 for(int i=0; i<40; i++){
         m_shutugen_se[i] = 0;
     }
	 
     // Runs Init_SYNC_INIT, which registers this player locally and broadcasts SYNC_INIT.
     ChangeMode( m_mode );
 }
	/// <summary>
	/// The mode handler runs before the counters advance. A handler entered by ChangeMode in the
	/// previous frame therefore sees m_mode_timer equal to one frame's deltaTime, and Exec_FADE_IN
	/// relies on that.
	/// </summary>
	public void Exec(){        
        switch ( m_mode ) {
        case ACT_MODE.START:					Exec_START();break;
        case ACT_MODE.SYNC_INIT:				Exec_SYNC_INIT();break; // プレイ開始同期.
        case ACT_MODE.LOAD_SCENE_TBL_DATA:		Exec_LOAD_SCENE_TBL_DATA();break;
        case ACT_MODE.LOAD_SCENE_2D:			Exec_LOAD_SCENE_2D();break;
        case ACT_MODE.LOAD:						Exec_LOAD();break;
        case ACT_MODE.LOAD_STAGE:				Exec_LOAD_STAGE();break;
        case ACT_MODE.SYNC_START:				Exec_SYNC_START();break; // 初期化処理待ち.
        case ACT_MODE.INIT:						Exec_INIT();break;
        case ACT_MODE.FADE_IN:					Exec_FADE_IN();break;
        case ACT_MODE.BOSS_IN:					Exec_BOSS_IN();break;
        case ACT_MODE.STAGE_START:				Exec_STAGE_START();break;
		case ACT_MODE.PLAY:						Exec_PLAY();break;
		//------------------------------------------------
		// ステージクリア
		case ACT_MODE.RELEASE_STAGE:			Exec_RELEASE_STAGE();break;
        case ACT_MODE.STAGE_CLEAR_WAIT:			Exec_STAGE_CLEAR_WAIT();break; // 通常フロアクリア待機.
        //------------------------------------------------
		// タワー制覇
		case ACT_MODE.TOWER_CLEAR_WAIT:			Exec_TOWER_CLEAR_WAIT();break; // タワー全クリア待機.
        case ACT_MODE.TOWER_CLEAR_FADE:			Exec_TOWER_CLEAR_FADE();break; // タワー全クリアフェード.
        case ACT_MODE.TERM_WAIT:				Exec_TERM_WAIT();break; // ゲーム終了待ち.
        
        case ACT_MODE.ERROR_WAIT:				Exec_ERROR_WAIT();break; // 通常エラー待ち.
        case ACT_MODE.STAGE_FADE_OUT:			Exec_STAGE_FADE_OUT();break;
		//------------------------------------------------
		// 終了シーケンス.
		case ACT_MODE.RELEASE:					Exec_RELEASE();break;
		case ACT_MODE.GAME_OVER_WAIT:			Exec_GAME_OVER_WAIT();break;
		case ACT_MODE.GAME_OVER_FADE:			Exec_GAME_OVER_FADE();break;
		case ACT_MODE.ERROR:					Exec_ERROR();break;
		case ACT_MODE.END_SCENE_CHANGE:			Exec_END_SCENE_CHANGE();break;
		case ACT_MODE.END:						Exec_END();break;
        }

        //-------------------------------------
        // 経過時間.
        m_mode_counter += 1;
        m_mode_timer += Time.deltaTime;

        //-------------------------------------
        // 現在時間を更新.
        if(m_boss_dead_muteki == false){
            m_now_time = System.DateTime.Now;
        }

        // These range checks depend on ACT_MODE's declaration order rather than on named modes.
        if( m_mode <= ACT_MODE.ENEMY_BOSS_WAIT ) // ロード待ち中.
		{
			m_load_wait_timer += Time.deltaTime;
		}
		
        // Events are pumped only up to PLAY, so sync and other incoming events stop being
        // processed in any later mode.
        if( m_mode <= ACT_MODE.PLAY ) // 各フラグをクリア中.
		{
			CActEventMgr.Exec();
		}

        // Same INIT-to-PLAY window as LateExec, so ExecAction and LateExecAction always run in the
        // same frames.
        if( ACT_MODE.INIT <= m_mode && m_mode <= ACT_MODE.PLAY ){ // ロード完了後から終了前まで
			ExecAction();
		}

        if( ACT_MODE.INIT <= m_mode && m_mode <= ACT_MODE.STAGE_CLEAR_WAIT ){ // ロード完了後からステージクリアまで
			ExecTimeState();
		}

        // Runs in every mode.
        ExecBgm();

        //------------------------------------------------------------
        // 落ちた人がいたかどうかを取得.
        bool is_abort = false;
        // In no-server mode nothing is queried, so only the load timeout below can raise an abort.
        if( !ActDef.act_load_param.no_server_mode ){
            is_abort = NetActMng.IsAbort();
        }

        //------------------------------------------------------------
        // ロード待ちで落ちた場合通信側で落ちるようにする.
        if( LOAD_WAIT_CLIENT_ABORT_TIME <= m_load_wait_timer && !is_abort ){
            m_load_wait_timer = 0.0f;
            if( !ActDef.act_load_param.no_server_mode ){
                // 通信で落ちるようにする.
                NetActMng.Abort();
            }else{
                // デバッグ時の処理.
                is_abort = true;
            }
        }

        //------------------------------------------------------------
        // 誰かが落ちる.
        if( is_abort && (m_abort_end == false) && (m_mode != ACT_MODE.RELEASE) ){
            m_abort_end = true;
            m_error_ok_flag = false;

            // 進められるモードの場合フェードアウトを行ってから終了.
            if( ACT_MODE.INIT <= m_mode && m_mode < ACT_MODE.PLAY ){
                m_error_mode = ACT_MODE.ERROR_WAIT;
            }else{
                // 戻すだけ.
                m_error_mode = ACT_MODE.TERM_WAIT;
            }
            // Init_ERROR runs now, and the stored m_error_mode decides where the error sequence
            // continues.
            ChangeMode( ACT_MODE.ERROR );
        }
        
        
        
	}  // Exec
	
	/// <summary>
	/// Uses the same mode window as ExecAction so the late pass never runs without the main pass.
	/// </summary>
	public void LateExec(){ // Updateの後に必ず呼び出される.
        if( ACT_MODE.INIT <= m_mode && m_mode <= ACT_MODE.PLAY ){ // ロード完了後から終了前まで
			LateExecAction();
		}
	}
	
	
    public void OnDrawGizmos(){
    }
	//-----------------------------------------------------
	// モード変更.
	//-----------------------------------------------------
	private static void ChangeMode(ACT_MODE next_mode){
		
		// m_mode is set before Init_* runs, so an Init_* may call ChangeMode again. For example,
		// ChangeMode(INIT) runs Init_INIT, which enters FADE_IN, and the outer call then zeroes
		// the counters once more while m_mode stays FADE_IN.
		m_mode = next_mode;
		switch( m_mode ){
		case ACT_MODE.START:					Init_START();break;
		case ACT_MODE.SYNC_INIT:				Init_SYNC_INIT();break;
		case ACT_MODE.LOAD_SCENE_TBL_DATA:		Init_LOAD_SCENE_TBL_DATA();break;
		case ACT_MODE.LOAD_SCENE_2D:			Init_LOAD_SCENE_2D();break;
		case ACT_MODE.LOAD:						Init_LOAD();break;
		case ACT_MODE.LOAD_STAGE:				Init_LOAD_STAGE();break;
		case ACT_MODE.SYNC_START:				Init_SYNC_START();break;
		case ACT_MODE.INIT:						Init_INIT();break;
		case ACT_MODE.FADE_IN:					Init_FADE_IN();break;
		case ACT_MODE.BOSS_IN:					Init_BOSS_IN();break;
		case ACT_MODE.STAGE_START:				Init_STAGE_START();break;
		case ACT_MODE.PLAY:						Init_PLAY();break;
		//------------------------------------------------
		// ステージクリア
		case ACT_MODE.RELEASE_STAGE:			Init_RELEASE_STAGE();break;
		case ACT_MODE.STAGE_CLEAR_WAIT:			Init_STAGE_CLEAR_WAIT();break;
		//------------------------------------------------
		// タワー制覇
		case ACT_MODE.TOWER_CLEAR_WAIT:			Init_TOWER_CLEAR_WAIT();break;
		case ACT_MODE.TOWER_CLEAR_FADE:			Init_TOWER_CLEAR_FADE();break;
		case ACT_MODE.TERM_WAIT:				Init_TERM_WAIT();break;

		case ACT_MODE.ERROR_WAIT:				Init_ERROR_WAIT();break;
		case ACT_MODE.STAGE_FADE_OUT:			Init_STAGE_FADE_OUT();break;
		//------------------------------------------------
		// 終了シーケンス.
		case ACT_MODE.RELEASE:					Init_RELEASE();break;
		case ACT_MODE.GAME_OVER_WAIT:			Init_GAME_OVER_WAIT();break;
		case ACT_MODE.GAME_OVER_FADE:			Init_GAME_OVER_FADE();break;
		case ACT_MODE.ERROR:					Init_ERROR();break;
		case ACT_MODE.END_SCENE_CHANGE:			Init_END_SCENE_CHANGE();break;
		case ACT_MODE.END:						Init_END();break;
		}
		// Zeroed after Init_*, so any timer value an Init_* sets is overwritten.
		m_mode_counter = 0;
        m_mode_timer = 0;
	}
	//-----------------------------------------------------
	// Generic [総称] Mode.
	//-----------------------------------------------------
	private static void Init_NONE(){}
	private static void Exec_NONE(){}

	//-----------------------------------------------------
	// 共通モード - Exec.
	//-----------------------------------------------------
    //---------------------------------------------------------------------------
    // スタート.
	private static void Init_START(){}
	private static void Exec_START(){
		// main.csで待機を行わせるため遷移しない.
	}
    //---------------------------------------------------------------------------
    // 読み込み同期待ち.
	private static void Init_SYNC_INIT(){
        // ロードデータに記載されてない情報.
        ActEventBase ev_base;
		// Event header stamped with this client's ActDef.m_self_id.
		ev_base = new ActEventBase();
			ev_base.id			= ACT_EVENT.SYNC_INIT;
			ev_base.flag		= ACT_EVENT_FLAG.SEND;
			ev_base.send_player_id = (byte)ActDef.m_self_id;
		// Payload size comes from the event-size table indexed by event id, and an unmanaged
		// buffer of that size holds the marshalled payload.
		int size = CActEventMgr.s_act_event_size_tbl[(byte)ev_base.id];

		System.IntPtr p_data = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
		

        ActEvent_SYNC_INIT ev_data;
		ev_data = new ActEvent_SYNC_INIT();
			ev_data.player_idx	= (byte)ActDef.m_self_id;
			ev_data.job			= ActDef.act_load_param.player[ActDef.m_self_id].job;

        // ローカルでのイベントを先に登録します.
        RecvSyncInitData(ev_data);
		
		// Debug option: changed after local registration, so only the pushed event claims slot 1.
		if(m_dummy_event){
		   ev_base.send_player_id = 1;
		   ev_data.player_idx	= 1;
		}
		
		// fDeleteOld is false because the buffer was freshly allocated and holds no earlier
		// structure to release.
		System.Runtime.InteropServices.Marshal.StructureToPtr( ev_data, p_data, false );

		CActEventMgr.PushEvent(ev_base, p_data);
		
		// The buffer is freed right after PushEvent returns.
		if (System.IntPtr.Zero != p_data) {
			System.Runtime.InteropServices.Marshal.FreeHGlobal(p_data);
		}
        // Entering sync restarts the load timeout from zero.
        m_load_wait_timer = 0.0f;
    }
    //---------------------------------------------------------------------------
    public static void RecvSyncInitData(ActEvent_SYNC_INIT data){
        // player_idx is used directly as an array index, so it must be 0-5; the received job
        // overwrites that slot's job.
        ActDef.act_load_param.player[data.player_idx].job = data.job;
        m_sync_init_ok[data.player_idx] = 1;
    }
    //---------------------------------------------------------------------------
	private static void Exec_SYNC_INIT(){
		// 全員のMainCore のロード完了を確認.
		bool init_fin = true;
        // CheckSetudanPlayer fills one flag per slot; only slots flagged 1 are waited on.
        int[] is_setudan = new int[6];
        CheckSetudanPlayer( ref is_setudan );
		for(int i=0; i<6; i++){
			// A slot blocks progress only if it is active, not game over, not exited, still
			// unreported, flagged 1, not a ghost and not a defense slot. For example, with slots 0
			// and 1 active and slot 1 exited, only slot 0 counts, and it is already marked
			// locally, so the first frame advances.
			if( ActDef.act_load_param.player_flag[i] == 1
             && m_game_over[i] == 0
			 && m_exit_flag[i] == 0
            && m_sync_init_ok[i] == 0
            && is_setudan[i] == 1
            && !ActDef.act_load_param.player[i].ghost
            && !ActDef.IsPlayerDefenseIdx(i) ){
				init_fin = false;
				break;
			}
		}

		if( init_fin ){
			ChangeMode( ACT_MODE.LOAD_SCENE_TBL_DATA );
		}
	}


    //---------------------------------------------------------------------------
    // 初回重いロード.
	private static void Init_LOAD_SCENE_TBL_DATA(){

        PerformanceChecker.PrintMemoryPerformance("==== MEMORY LOAD TBL == ");
        ProfilerScript.GetInstance(0).Print();
        // The flag stops the ActLoadData scene from being loaded a second time if this mode is
        // re-entered; Init clears it.
        if( !m_act_load_data_set_flag ){ // 未設定の場合長いのでロードシーンを起動しておく.
            m_act_load_data_set_flag = true;
            Application.LoadLevelAdditive("ActLoadData");
        }
	}
	private void Exec_LOAD_SCENE_TBL_DATA(){
		// Polls Unity's legacy loading flag every frame until no level load is in progress.
		if( Application.isLoadingLevel == false ){ // 完了.
			ChangeMode( ACT_MODE.LOAD_SCENE_2D );
		}
	}
	
	
    //---------------------------------------------------------------------------
    // ２Ｄロード.
	private static void Init_LOAD_SCENE_2D(){

        PerformanceChecker.PrintMemoryPerformance("==== MEMORY LOAD 2D == ");
        ProfilerScript.GetInstance(0).Print();
	}
	private void Exec_LOAD_SCENE_2D(){
		if( Application.isLoadingLevel == false ){ // 完了.
            PerformanceChecker.PrintMemoryPerformance("==== MEMORY LOAD 2D_END == ");
            ProfilerScript.GetInstance(0).Print();
			ChangeMode( ACT_MODE.LOAD );
		}
	}
	
	
	
    //---------------------------------------------------------------------------
    // ３Ｄロード.
	private static void Init_LOAD(){
		// Requires the ActLoadData scene loaded in LOAD_SCENE_TBL_DATA to be present, or Find
		// returns null.
		LoadData = GameObject.Find("ActLoadData").GetComponent<ActLoadData>();
	}
	private void Exec_LOAD(){
		// Once the loader reports m_load_end, its object is released and destroyed and
		// LoadCoroutine starts; m_load_ready stops this from repeating on later frames.
		if( !m_load_ready && LoadData.m_load_end ){
	        GameObject obj = GameObject.Find("ActLoadData");
            ActLoadData load_data = obj.GetComponent<ActLoadData>();
            load_data.Release();			
            UnityEngine.Object.Destroy( obj );
            
            m_load_ready = true; // 中身を開始.
			StartCoroutine( LoadCoroutine() );
        }
		if( m_load_ok ){ // 完了.
            PerformanceChecker.PrintMemoryPerformance("==== MEMORY LOAD 2D_CREATE_ST == ");
            ProfilerScript.GetInstance(0).Print();
            PerformanceChecker.PrintMemoryPerformance("==== MEMORY LOAD 2D_CREATE_ED == ");
            ProfilerScript.GetInstance(0).Print();
			ChangeMode( ACT_MODE.LOAD_STAGE );
		}
	}

    //---------------------------------------------------------------------------
    // ３Ｄロード.
	private static void Init_LOAD_STAGE(){
        // Clears running effects and both stage-load flags, so each entry into LOAD_STAGE starts
        // one fresh coroutine.
        CEffectManager.EndEffectAll();
		m_load_stage_ready = false;
		m_load_stage_ok = false;
	}
	private void Exec_LOAD_STAGE(){
		if( !m_load_stage_ready ){
            m_load_stage_ready = true; // 中身を開始.
			StartCoroutine( LoadStageCoroutine() );
        }
		if( m_load_stage_ok ){ // 完了.
			// Enters SYNC_START, whose Init broadcasts this client's readiness.
			ChangeMode( ACT_MODE.SYNC_START );
		}
	}
    //---------------------------------------------------------------------------
    // ボスの初期化処理.
	private static void Init_SYNC_START(){	
		// Same send pattern as Init_SYNC_INIT, but the ids come from act_load_param.self_id rather
		// than ActDef.m_self_id.
		ActEventBase ev_base;
		ev_base = new ActEventBase();
			ev_base.id			= ACT_EVENT.SYNC_START;
			ev_base.flag		= ACT_EVENT_FLAG.SEND;
			ev_base.send_player_id = (byte)ActDef.act_load_param.self_id;
		int size = CActEventMgr.s_act_event_size_tbl[(byte)ev_base.id];

		System.IntPtr p_data = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
		

        ActEvent_SYNC_START ev_data;
		ev_data = new ActEvent_SYNC_START();
			ev_data.player_idx	= (byte)ActDef.act_load_param.self_id;

        // ローカルでのイベントを先に登録します.
        RecvSyncStartData(ev_data);
		
		if(m_dummy_event){
		   ev_base.send_player_id = 1;
		   ev_data.player_idx	= 1;
		}
		
		System.Runtime.InteropServices.Marshal.StructureToPtr( ev_data, p_data, false );

		CActEventMgr.PushEvent(ev_base, p_data);
		
		if (System.IntPtr.Zero != p_data) {
			System.Runtime.InteropServices.Marshal.FreeHGlobal(p_data);
		}
        // Set once this client has finished loading and announced it.
        m_is_load_end = true;
	}

    //---------------------------------------------------------------------------
    public static void RecvSyncStartData(ActEvent_SYNC_START data){
        m_sync_start_ok[data.player_idx] = 1;
    }

    //---------------------------------------------------------------------------
	private static void Exec_SYNC_START(){
		// 全員のBossCore の初期化完了を確認.
		bool init_fin = true;
        int[] is_setudan = new int[6];
        CheckSetudanPlayer( ref is_setudan );
		// Adds one more condition: a slot is waited on only when m_player[i].m_think_player_id
		// equals its m_index. Because of && short-circuiting, m_player[i] is dereferenced only for
		// slots that pass every earlier test.
		for(int i=0; i<6; i++){
			if( ActDef.act_load_param.player_flag[i] == 1 
             && m_game_over[i] == 0
			 && m_exit_flag[i] == 0
            && m_sync_start_ok[i] == 0 
            && is_setudan[i] == 1
            && !ActDef.act_load_param.player[i].ghost
            && !ActDef.IsPlayerDefenseIdx(i)
            && m_player[i].m_think_player_id == m_player[i].m_index ){
				init_fin = false;
				break;
			}
		}
		
		if( init_fin ){
            // Both arrays are zeroed so a later sync round starts with no slot marked.
            for(int i=0; i<6; i++){
                m_sync_init_ok[i] = 0;
                m_sync_start_ok[i] = 0;
            }
			ChangeMode( ACT_MODE.INIT );
		}
	}
    //---------------------------------------------------------------------------
    // ボスの初期化処理.
	private static void Init_INIT(){
		// The waiting scene is no longer needed once every client has synced.
		SceneManager.RemoveScene("waiting");
		InitAction();

        // Movement and touch stay blocked through the fade-in and boss intro, until
        // Exec_STAGE_START and Init_STAGE_START release them.
        m_force_move_lock = true; // 強制移動ロック
        ChangeWndState( ACT_WND_STATE.NO_TOUCH );
        
		// Nested ChangeMode: Init_FADE_IN runs here, before m_is_init_end is set.
		ChangeMode( ACT_MODE.FADE_IN );
		
		ProfilerScript.GetInstance(0).Print();
		
		m_is_init_end = true;
	}

    //---------------------------------------------------------------------------
    // ボスの初期化処理.
	private static void Exec_INIT(){
	}
    //---------------------------------------------------------------------------
    // フェードイン.
	private static void Init_FADE_IN(){
		// The setup runs once per Init, because the flag is cleared here and set again only by
		// Init.
		if( m_fade_in_flag ){
			m_start_set_flag = false;
			m_fade_in_flag = false;
			// Floor data lookup goes mission, then floor set, then floor by m_kaisou; Exec_FADE_IN
			// and Init_STAGE_START repeat the same chain.
			ActMissionData mis_data = CActStage.GetActMissionData( m_stage_set.m_mission_id );
			ActFloorSetData floor_set_data = CActStage.GetActFloorSetData_kaisou( mis_data, m_stage_set, m_stage_set.m_kaisou );
			ActFloorData floor_data = CActStage.GetActFloorData_kaisou( floor_set_data, m_stage_set, m_stage_set.m_kaisou );
			//---------------------------
			// カメラ.
			Vector3 camera_ofs = Vector3.zero;
			camera_ofs.Set( floor_data.cam_ofs_x, floor_data.cam_ofs_y, floor_data.cam_ofs_z );
			m_camera.SetForceCamera( floor_data.camera, camera_ofs, floor_data.cam_ofs_ang );
			// One camera step places the camera before the fade starts revealing the scene.
			m_camera.Exec(1); // 位置を先に確定させておく.
			ActCameraData cam_data = ActCamera.GetActCameraData(floor_data.camera);
			ActCameraData cam_data_next = ActCamera.GetActCameraData(cam_data.next_id);
			// When the camera that follows the floor's first camera is TARGET_LOCK, both the
			// locked and the current target become boss 0.
			if( cam_data_next.type == ACT_CAMERA_TYPE.TARGET_LOCK ){
			  if(m_boss[0] != null)
                {
				    ActEnemyBossData bdata = CActCharaBase.GetActEnemyBossData( (ACT_ENB_JOB)m_boss[0].m_job );
				
				    m_camera.m_target_chara_type_lock = ACT_CHARA_TYPE.ENEMY_BOSS;
				    m_camera.m_target_chara_idx_lock  = 0;
				    m_camera.m_target_chara_lock      = m_boss[0];					
				
				    m_camera.m_target_chara_type	= ACT_CHARA_TYPE.ENEMY_BOSS;
				    m_camera.m_target_chara_idx		= 0;
				    m_camera.m_target_chara			= m_boss[0];
				    m_camera.m_target_chara_node	= bdata.target_node[0];
				
				    // The local player's last target is also boss 0, so targeting starts on the
				    // boss.
				    m_player[ActDef.m_self_id].m_last_ch_type = ACT_CHARA_TYPE.ENEMY_BOSS;
				    m_player[ActDef.m_self_id].m_last_en_idx = 0;
				}
            }
			
			// Either way the fade goes from an opaque colour to clear over 0.5 seconds.
			if( m_white_fade ){
				Fade.SetColor( Color.white );
				Fade.Start( Color.clear, 0.5f );
				m_white_fade = false;
			} else {
				Fade.SetColor( Color.black );
				Fade.Start( Color.clear, 0.5f );
			}

			// ボスINならUIは見えない状態に.
			if( (int)floor_data.enshutu == 2 ){
				m_ui.HideAllUI();
			}
		}
	}
    //---------------------------------------------------------------------------
    // フェードイン.
	private static void Exec_FADE_IN(){
		// ChangeMode zeroed the timer and Exec adds deltaTime after dispatch, so this is true on
		// the second frame in FADE_IN rather than after the 0.5-second fade.
		if( m_mode_timer > 0 ){
			ActMissionData mis_data = CActStage.GetActMissionData( m_stage_set.m_mission_id );
			ActFloorSetData floor_set_data = CActStage.GetActFloorSetData_kaisou( mis_data, m_stage_set, m_stage_set.m_kaisou );
			ActFloorData floor_data = CActStage.GetActFloorData_kaisou( floor_set_data, m_stage_set, m_stage_set.m_kaisou );
			if( (int)floor_data.enshutu == 2 ){
				ChangeMode( ACT_MODE.BOSS_IN );
			}else{
				ChangeMode( ACT_MODE.STAGE_START );
			}
		}
	}
    //---------------------------------------------------------------------------
    // フェードイン.
	private static void Init_BOSS_IN(){
	}
    //---------------------------------------------------------------------------
    // フェードイン.
	private static void Exec_BOSS_IN(){
		// 演出終了.
		if(!m_camera.animation.isPlaying){
			ChangeMode( ACT_MODE.STAGE_START );
		}
	}
    //---------------------------------------------------------------------------
    // 通常ステージ開始.
	private static void Init_STAGE_START(){
		ActMissionData mis_data = CActStage.GetActMissionData( m_stage_set.m_mission_id );
		ActFloorSetData floor_set_data = CActStage.GetActFloorSetData_kaisou( mis_data, m_stage_set, m_stage_set.m_kaisou );
		ActFloorData floor_data = CActStage.GetActFloorData_kaisou( floor_set_data, m_stage_set, m_stage_set.m_kaisou );
		// Restores the UI hidden in Init_FADE_IN for boss-intro floors.
		if( (int)floor_data.enshutu == 2 ){
			m_ui.DisplayAllUI();
		}
		
		//ここで現在のステージテロップを出す
		m_ui.DisplayTelop(ACT_TELOP_TYPE.START);

        // Tutorials skip the operator window.
        if(!ActDef.IsTutorialMode())
        {
		    m_ui.SetOperetorParam(floor_data.start_text, ActDef.act_load_param.player[ActDef.m_self_id].act_nation, true);
		    m_ui.OpenOperateWindowAnim();
        }
        
        m_is_operator_end = false;

        if( !ActDef.act_load_param.no_server_mode ){
            // Reports m_kaisou + 1, so m_kaisou 0 is sent as 1.
            NetActMng.SetFloorStart( m_stage_set.m_kaisou + 1 );
        }

		// Re-enables touch input that Init_INIT blocked.
		ChangeWndState( ACT_WND_STATE.NONE );
    }
	public static void Event_START_TIME(  ActEventBase ev_base,
                                          ActEvent_START_TIME ev_data ){
  
    }
    //---------------------------------------------------------------------------
    // 通常ステージ開始.
	private static void Exec_STAGE_START(){
		// Clears the global lock and every per-player lock together, so no slot stays locked when
		// play begins.
		m_force_move_lock = false;	//チュートリアル中の強制ロック解除
		for(int i=0; i<6; i++){
			m_force_move_lock_pl[i] = false; //チュートリアル中の強制ロック解除
		}

		// Moves to PLAY in the same frame, so STAGE_START lasts one Exec call.
		ChangeMode( ACT_MODE.PLAY );
	}
    //---------------------------------------------------------------------------
    // プレイ開始.
	private static void Init_PLAY(){
		// Stage treasure, heal-stone and appear-area flags are set when play begins.
		m_stage.SetFlagTreBox();
		m_stage.SetFlagHealStone();
		m_stage.SetFlagAppearArea();
	}
}
