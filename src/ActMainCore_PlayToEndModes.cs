/*
 * Drives the action scene from live play through to teardown as a set of Init_/Exec_ pairs, one
 * per ACT_MODE. Each Exec_ polls conditions such as m_mode_timer, the operator window or network
 * termination, then calls ChangeMode to move on. Exec_PLAY decides each frame between leaving,
 * floor clear, tower clear and game over. Floor clears go through fade-out and stage release into
 * LOAD_STAGE. Tower clear, game over and errors all lead to TERM_WAIT, RELEASE, END_SCENE_CHANGE
 * and END. State is shared through static fields such as m_stage_set.m_kaisou, m_continue_wait and
 * ActDef.act_sim_data, and LoadActionAssetBundle separately queues the prefabs the mission's
 * floors need.
 */
using UnityEngine;

using System.Runtime.InteropServices;


public partial class ActMainCore : MonoBehaviour
{
	//-----------------------------------------------------------------
	// Exec_PLAY
	//-----------------------------------------------------------------
	private static void Exec_PLAY()
	{
		// The mission, its floor set for the current kaisou and that floor are looked up again
		// every frame; act_floor supplies goal_type for the clear and timeout rules below.
		ActMissionData    act_mission  = CActStage.GetActMissionData( m_stage_set.m_mission_id );
		ActFloorSetData   act_floorset = CActStage.GetActFloorSetData_kaisou( act_mission, m_stage_set, m_stage_set.m_kaisou );
		ActFloorData      act_floor    = CActStage.GetActFloorData_kaisou( act_floorset, m_stage_set, m_stage_set.m_kaisou );
		
		//ステ制御
		m_stage.Exec( m_stage_set, m_stage_set.m_mission_id, m_stage_set.m_kaisou );
		m_stage.ExecItemBox();

		// Set only on the timeout path below; at the end of the frame it forces m_clear_muteki on.
		bool is_stage_clear = false;
		
		// The exit request is checked first, so it wins over a clear or failure detected in the
		// same frame.
		if(m_exit_button_flag)
		{
			ChangeMode( ACT_MODE.TERM_WAIT );
		}
		else if( m_stage.IsClearStage( m_stage_set, act_floor ) )
		{
			//ステージクリアサブルーチン

			// 切断などでしっかりクリア出来なかった時の対策に、
			// クリアイベントをクライアントから送る
			ActEventBase act_event;
			act_event = new ActEventBase();
			act_event.id				= ACT_EVENT.FORCE_FLOOR_CLEAR;
			act_event.flag				= ACT_EVENT_FLAG.SEND;
			act_event.send_player_id	= ActDef.act_load_param.self_id;
			
			// The payload size comes from a table indexed by the event id's byte value. That entry
			// has to be at least the marshalled size of ActEvent_FORCE_FLOOR_CLEAR, because
			// StructureToPtr writes the whole struct into the buffer.
			int size_of_event = CActEventMgr.s_act_event_size_tbl[ (byte)(act_event.id) ];
			System.IntPtr pt = System.Runtime.InteropServices.Marshal.AllocHGlobal( size_of_event );
			ActEvent_FORCE_FLOOR_CLEAR event_tag;
			event_tag = new ActEvent_FORCE_FLOOR_CLEAR();
			// player_idx uses act_load_param.self_id, the same id set as the sender above.
			event_tag.player_idx = ActDef.act_load_param.self_id;
			System.Runtime.InteropServices.Marshal.StructureToPtr( event_tag, pt, false );
			
			// The unmanaged buffer is freed as soon as PushEvent returns, so PushEvent has to copy
			// whatever it needs from pt during the call.
			CActEventMgr.PushEvent( act_event, pt );
			
			if( System.IntPtr.Zero != pt ){
				System.Runtime.InteropServices.Marshal.FreeHGlobal( pt );
			}

			// Applies the same event on this client directly, using the managed struct rather than
			// the freed buffer.
			Event_FORCE_FLOOR_CLEAR(act_event,event_tag);


			// 撃破数獲得は、フロアクリアすると、
			// 撃破数に敵を撃破した時の獲得点数の総計を含めて
			// 得点に加算する
			if (act_floor.goal_type == ACT_GOAL_TYPE.CATCH_GOAL) {
				int catch_gekiha_point = 0;
				
				// Takes the point value of the first player in array order who holds an enemy and
				// has a positive catch point; the break stops the scan, so later players are
				// ignored.
				for (int i = 0; i < m_player.Length; ++i) {
					if (m_player[i] != null
						&& m_player[i].m_catch_enemy_idx != -1
						&& m_player[i].m_catch_gekiha_point > 0) {
						catch_gekiha_point = m_player[i].m_catch_gekiha_point;
						break;
					}
				}
				
				// That single value is added to every entry of gekiha_point, not just the
				// catcher's. For example, if player 1 holds 300, each player's total grows by 300.
				// With no such player, 0 is added.
				for (int i = 0, len = ActDef.act_sim_data.gekiha_point.Length; i < len; ++i) {
					ActDef.act_sim_data.gekiha_point[i] += catch_gekiha_point;
				}
			}

			// kaisou is zero-based, so index act_mission.kaisou - 1 is the last floor. With 3
			// floors, clearing index 2 ends the tower, while indices 0 and 1 go to the next-floor
			// flow.
			if (m_stage_set.m_kaisou == act_mission.kaisou - 1) {
				ChangeMode( ACT_MODE.TOWER_CLEAR_WAIT );
			}
			else {
				ChangeMode( ACT_MODE.STAGE_CLEAR_WAIT );
			}
		}
		else if( IsDefenseFailure() )
		{
			//エスコート対象撃破・護衛タイプの自機死亡にてゲームオーバー
			m_clear_type = ACT_CLEAR_TYPE.GAME_OVER;
			// A defense failure is only checked when the floor was not cleared this frame, so a
			// clear takes priority over it.
			ChangeMode( ACT_MODE.GAME_OVER_WAIT );
		}
		else
		{
			//撃破済みのボスがいないかの検知
			bool no_boss_dead = true;
			
			// Scans a fixed 5 boss slots, so m_boss needs at least five entries. Empty slots are
			// skipped, and a single defeated boss is enough to stop the clock.
			for( int i=0; i<5; ++i )
			{
				if( ( m_boss[ i ] != null )&&
					( m_boss[ i ].IsCalc_live() == false ) )
				{
					no_boss_dead = false;
					break;
				}
			}

			//プレイ時間処理
			//時間    
			if( no_boss_dead && ( ActDef.act_sim_data.time > 0 ) )
			{
				//デバッグ
				if( DBGPRM.TIME_MUGEN == true )
				{
					//無限フラグで時間減らない
				}
				else
				{
					// The clock runs only while time is positive, and one frame can push it below
					// zero. For example, 0.01 minus a 0.016 deltaTime gives -0.006, which the
					// check below clamps.
					ActDef.act_sim_data.time
						-= Time.deltaTime;
				}
				// Because time is then held at exactly 0, the outer time > 0 test fails on later
				// frames, so the timeout outcome is decided only once.
				if( ActDef.act_sim_data.time <= 0 )
				{
					//0.0で止める
					ActDef.act_sim_data.time = 0.0f;


					//ゴール条件判断
					//ゲームオーバー
					bool is_game_over = false;

					// On timeout, every goal type except DEFENSE counts as failure; for DEFENSE,
					// lasting until the clock runs out is the win. Unknown types also fail, after
					// DEBUG_BREAK is called.
					switch( act_floor.goal_type )
					{
						case ACT_GOAL_TYPE.ALL:
							is_game_over = true;
							break;
						//敵全滅→味方死亡時はゲームオーバー
						case ACT_GOAL_TYPE.TARGET:
						//ボスのみ撃破→味方死亡時はゲームオーバー
						case ACT_GOAL_TYPE.ATTACK:
						//エスコート撃破→エスコート死亡or味方死亡でゲームオーバー
						case ACT_GOAL_TYPE.DEFENSE_GOAL:
						//キャッチ時味方死亡→ゲームオーバー
						case ACT_GOAL_TYPE.CATCH_GOAL:
							is_game_over = true;
							break;
						//代わりのものを守り切る→味方死亡時はゲームオーバー
						case ACT_GOAL_TYPE.DEFENSE:
							is_game_over = false;
							break;
						default:
							is_game_over = true;
							
							ActDef.DEBUG_BREAK();
							break;
					}

					// ゲームオーバー処理
					if( is_game_over )
					{
						is_stage_clear = true;
						
						//ゲームオーバー
						m_clear_type = ACT_CLEAR_TYPE.GAME_OVER;
						ChangeMode( ACT_MODE.GAME_OVER_WAIT );
					}
					// ゲームクリア処理
					else
					{
						//ゲームクリア
						is_stage_clear = true;
						
						//最終フロアかどうか
						if( m_stage_set.m_kaisou == act_mission.kaisou - 1 )
						{
							//最終フロアであればタワークリア
							ChangeMode( ACT_MODE.TOWER_CLEAR_WAIT );
						}
						else
						{
							ChangeMode( ACT_MODE.STAGE_CLEAR_WAIT );
						}
					}
				}
			}
		}

		//タイム表示
		if (!TutorialManager.IsTutorial)
			m_ui.SetTime( ActDef.act_sim_data.time );

		//他ステージ範囲に抜け出したらステージクリア演出中フラグは消す
		m_clear_muteki = m_stage.IsClearMutekiFloor(m_stage_set, act_floor);
		// ステージクリアになっている場合、かならずクリア演出中
		if (is_stage_clear) {
			// IsClearMutekiFloor is evaluated again every frame; this override keeps the flag on
			// for the frame in which a timeout outcome was chosen.
			m_clear_muteki = true;
		}
	}

	//-----------------------------------------------------------------
	// Init_STAGE_CLEAR_WAIT
	//-----------------------------------------------------------------
	private static void Init_STAGE_CLEAR_WAIT()
	{
		//ステージクリアワーニング
		ActMissionData    act_mission  = CActStage.GetActMissionData( m_stage_set.m_mission_id );
		// Only act_floor.end_text is used here; the mission and floor set are needed to reach that
		// floor record.
		ActFloorSetData   act_floorset = CActStage.GetActFloorSetData_kaisou( act_mission, m_stage_set, m_stage_set.m_kaisou );
		ActFloorData      act_floor    = CActStage.GetActFloorData_kaisou( act_floorset, m_stage_set, m_stage_set.m_kaisou );

		// クリアしたら次へ行く、か続けるか
		//＆ステージクリアワーニング
		m_is_operator_end = false;
		if (ActDef.IsTutorialMode()) {
			m_ui.SetOperatorFace(1);
		}
		// Shows this floor's end text with the player's act_nation. The false argument differs
		// from the tower-clear call, which passes true.
		m_ui.SetOperetorParam( act_floor.end_text, ActDef.act_load_param.player[ ActDef.m_self_id ].act_nation, false  );
		// m_is_operator_end was cleared above, so Exec_STAGE_CLEAR_WAIT waits for this window's
		// animation to report its end again.
		m_ui.OpenOperateWindowAnim();


		m_clear_muteki = true;
	}

	//-----------------------------------------------------------------
	// Exec_STAGE_CLEAR_WAIT
	//-----------------------------------------------------------------
	private static void Exec_STAGE_CLEAR_WAIT()
	{
		// コメント演出終了待ち
		if( ( m_mode_timer > 2.0f )&&
			( m_is_operator_end == true ) )
		{
			// Runs only after more than 2 seconds and once the operator window has finished. A
			// value of 1 in this player's m_continue_wait ends the run; any other value proceeds
			// to the next floor.
			if( m_continue_wait[ ActDef.m_self_id ] == 1 )
			{
				//続けないを選択した
				PushResurrectionNG();
				
				m_clear_type = ACT_CLEAR_TYPE.GAME_OVER;
				ChangeMode( ACT_MODE.GAME_OVER_WAIT );
			}
			else
			{
				// 次の階層へ
				// ステージフェードアウトへ移動
				ChangeMode( ACT_MODE.STAGE_FADE_OUT );
			}
		}
	}

	//-----------------------------------------------------------------
	// Init_STAGE_FADE_OUT
	//-----------------------------------------------------------------
	private static void Init_STAGE_FADE_OUT()
	{
		// ステージのフェードアウトを、黒くフェード
		Fade.Start( Color.black, 0.5f );
	}

        //-----------------------------------------------------------------
        // Exec_STAGE_FADE_OUT
        //-----------------------------------------------------------------
        private static void Exec_STAGE_FADE_OUT()
	{
	    // Waits more than 1 second, twice the 0.5 second fade started in Init_STAGE_FADE_OUT. The
	    // player's forced move lock is then released and the camera's added yaw is reset to 0
	    // before the stage is torn down.
	    if( m_mode_timer > 1.0f )
	    {
	        //フェードアウトを行ったのでフェードイン出来る
	        m_fade_in_flag = true;
	
	        m_force_move_lock_pl[ ActDef.m_self_id ] = false;
	        m_camera.m_add_ang_y = 0.0f;
	        
	        // The camera is repositioned at once with the zero angle, so the next floor starts
	        // from angle 0.
	        m_camera.SetForceAngleCameraPos( m_camera.m_add_ang_y );
	        // エリアを解放す
	        ChangeMode( ACT_MODE.RELEASE_STAGE );
	    }
	}

	//-----------------------------------------------------------------
	// Init_RELEASE_STAGE
	//-----------------------------------------------------------------
	private static void Init_RELEASE_STAGE()
	{
		m_is_init_end = false;

		ReleaseStage();

		// The window state is reset to NONE for the floor change.
		ChangeWndState( ACT_WND_STATE.NONE );

        // バックレボタンの無効化
        m_ui.m_ExitBtn.isEnabled = false;
	}

	//-----------------------------------------------------------------
	// Exec_RELEASE_STAGE
	//-----------------------------------------------------------------
	private static void Exec_RELEASE_STAGE()
	{
		ActMissionData    act_mission  = CActStage.GetActMissionData( m_stage_set.m_mission_id );

		// Moves to the next floor and wraps past the last one. With act_mission.kaisou = 3, index
		// 2 becomes 3, which exceeds 2, so it returns to 0.
		m_stage_set.m_kaisou++;
		
		//最終フロアを越えたら最初のフロアへ
		if( m_stage_set.m_kaisou > ( act_mission.kaisou - 1 ) )
		{
			m_stage_set.m_kaisou = 0;
		}

		// ネットワークチェック
		if( !ActDef.act_load_param.no_server_mode )
		{
			// Item counts are read from slots 0 to 2, so item_count needs at least three entries.
			int item_01 = ActDef.act_sim_data.item_count[ 0 ];
			int item_02 = ActDef.act_sim_data.item_count[ 1 ];
			int item_03 = ActDef.act_sim_data.item_count[ 2 ];
			// Sends the kaisou that was already incremented, which equals the one-based number of
			// the floor just cleared. Clearing index 1 reports 2, matching floor_no = kaisou + 1
			// in the tower-clear path.
			NetActMng.SetFloorClear( m_stage_set.m_kaisou,
									 ActDef.act_sim_data.gekiha_count[ ActDef.m_self_id ],
									 ActDef.act_sim_data.max_combo,
									 ActDef.act_sim_data.gekiha_point[ ActDef.m_self_id ],
									 item_01,
									 item_02,
									 item_03 );
		}

        // A waiting scene is loaded additively for the transition, and its AssetBundleWaitMain is
        // switched on through Action. A null result just skips this step.
        GameObject waiting_object = SceneManager.LoadAdditive( "waiting" );

        if( waiting_object != null )
        {
            AssetBundleWaitMain wait_script = waiting_object.GetComponent<AssetBundleWaitMain>();
            wait_script.Action = true;
        }

        // The load wait timer is reset before entering LOAD_STAGE.
        m_load_wait_timer = 0.0f;

		ChangeMode( ACT_MODE.LOAD_STAGE );
	}

	//-----------------------------------------------------------------
	// Init_TOWER_CLEAR_WAIT
	//-----------------------------------------------------------------
	private static void Init_TOWER_CLEAR_WAIT()
	{
		//タワークリアの処理

		//ステージクリアワーニング
		ActMissionData    act_mission  = CActStage.GetActMissionData( m_stage_set.m_mission_id );
		ActFloorSetData   act_floorset = CActStage.GetActFloorSetData_kaisou( act_mission, m_stage_set, m_stage_set.m_kaisou );
		ActFloorData      act_floor    = CActStage.GetActFloorData_kaisou( act_floorset, m_stage_set, m_stage_set.m_kaisou );
		
		//終了コメント後に脱出ダイアログ表示するため、ここで行う
		if( act_floor.enshutu == ACT_ENSHUTU_CAMERA.ON_GOAL1 ){
			m_ui.DisplayAllUI();
		}	

		m_clear_muteki=true;
		//タワークリア
		m_tower_clear = true;
		
		// floor_no is the one-based number of this last floor; for example, index 2 of 3 reports
		// 3.
		int floor_no = m_stage_set.m_kaisou + 1;
		m_is_floor_clear_send = false;
		// The clear is reported at once only when this player's m_continue_wait is 0. Otherwise
		// m_is_floor_clear_send stays false, and Exec_TOWER_CLEAR_WAIT decides after 2 seconds
		// whether to report it or end the run.
		if( m_continue_wait[ ActDef.m_self_id ] == 0 ){
			//タワークリアを表示
			m_ui.DisplayTelop( ACT_TELOP_TYPE.COMPLETE );
			
			//音
			ActDef.SOUND_PlaySE( 123, Vector3.zero );
			
			// m_bgm_volume is zeroed before it is scaled by the option volume, so SetBGMVolume
			// receives 0 whatever volumeBGM is.
			m_bgm_volume=0.0f;
			CriAtomWrapper.SetBGMVolume(m_bgm_volume * OptionContext.volumeBGM / OptionContext.VOLUME_MAX);
			m_bgm_volume_timer=20.0f;
			
			
			// ネットワークチェック
			if( !ActDef.act_load_param.no_server_mode ) {
				// GetItemBoxClear is called before item_count is read, the same order used in
				// Exec_TOWER_CLEAR_WAIT.
				m_stage.GetItemBoxClear();
				
				int item_01 = ActDef.act_sim_data.item_count[ 0 ];
				int item_02 = ActDef.act_sim_data.item_count[ 1 ];
				int item_03 = ActDef.act_sim_data.item_count[ 2 ];
				NetActMng.SetFloorClear( floor_no,
										 ActDef.act_sim_data.gekiha_count[ ActDef.m_self_id ],
										 ActDef.act_sim_data.max_combo,
										 ActDef.act_sim_data.gekiha_point[ ActDef.m_self_id ],
										 item_01,
										 item_02,
										 item_03 );
			}
			
			m_is_floor_clear_send=true;
		}		

		// is_clear is set here whatever m_continue_wait holds. The decline path in
		// Exec_TOWER_CLEAR_WAIT changes m_clear_type but does not reset this flag.
		ActDef.act_result_param.is_clear = true;

		m_force_move_lock = false;
		
		if (ActDef.IsTutorialMode()) {
			m_ui.SetOperatorFace(1);
		}
		// Unlike the floor-clear call, the last argument is true here.
		m_ui.SetOperetorParam( act_floor.end_text, ActDef.act_load_param.player[ ActDef.m_self_id ].act_nation, true );
		m_ui.OpenOperateWindowAnim();


        // バックレボタンの無効化
        m_ui.m_ExitBtn.isEnabled = false;
	}

	//-----------------------------------------------------------------
	// Exec_TOWER_CLEAR_WAIT
	//-----------------------------------------------------------------
	private static void Exec_TOWER_CLEAR_WAIT()
	{
		// Handles only the report deferred by Init_TOWER_CLEAR_WAIT. The report branch sets
		// m_is_floor_clear_send so it is not repeated, and the decline branch leaves for
		// GAME_OVER_WAIT.
		if( m_is_floor_clear_send == false &&
			m_mode_timer>2.0f){
			if( m_continue_wait[ ActDef.m_self_id ] == 1 )
			{
				//続けないを選択した
				PushResurrectionNG();
				
				m_clear_type = ACT_CLEAR_TYPE.GAME_OVER;
				ChangeMode( ACT_MODE.GAME_OVER_WAIT );
			}
			else{
				//タワークリアを表示
				m_ui.DisplayTelop( ACT_TELOP_TYPE.COMPLETE );
				
				//音
				ActDef.SOUND_PlaySE( 123, Vector3.zero );
				
				m_bgm_volume=0.0f;
				CriAtomWrapper.SetBGMVolume(m_bgm_volume*OptionContext.volumeBGM/OptionContext.VOLUME_MAX);
				m_bgm_volume_timer=20.0f;
				
				
				// ネットワークチェック
				if( !ActDef.act_load_param.no_server_mode ) {
					int floor_no = m_stage_set.m_kaisou + 1;
					m_stage.GetItemBoxClear();
					
					int item_01 = ActDef.act_sim_data.item_count[ 0 ];
					int item_02 = ActDef.act_sim_data.item_count[ 1 ];
					int item_03 = ActDef.act_sim_data.item_count[ 2 ];
					NetActMng.SetFloorClear( floor_no,
											 ActDef.act_sim_data.gekiha_count[ ActDef.m_self_id ],
											 ActDef.act_sim_data.max_combo,
											 ActDef.act_sim_data.gekiha_point[ ActDef.m_self_id ],
											 item_01,
											 item_02,
											 item_03 );
				}
				
				m_is_floor_clear_send=true;
			}
		}
		
		//最低表示時間とオペレーターの演出終了を待つ
		if( ( m_mode_timer >ACT_CLEAR_WAIT_TIME )
		    && ( m_is_operator_end == true ) )
		{
			//終わったら次へ
			ChangeMode(ACT_MODE.TOWER_CLEAR_FADE);
		}
	}

	//-----------------------------------------------------------------
	// Init_TOWER_CLEAR_FADE
	//-----------------------------------------------------------------
	private static void Init_TOWER_CLEAR_FADE()
	{
		Fade.Start( Color.black, 0.5f );
	}

	//-----------------------------------------------------------------
	// Exec_TOWER_CLEAR_FADE
	//-----------------------------------------------------------------
	private static void Exec_TOWER_CLEAR_FADE()
	{
		//フェードイン＆待機時間が終わったら
		if( m_mode_timer > 0.5f )
		{
			//復帰待ち状態へ
			ChangeMode( ACT_MODE.TERM_WAIT );
			// The tutorial sequence is advanced on the same frame as the move to TERM_WAIT.
			if (ActDef.IsTutorialMode()) {
				TutorialManager.NextSequence();
			}
		}
	}

	//-----------------------------------------------------------------
	// Init_GAME_OVER_WAIT
	//-----------------------------------------------------------------
	private static void Init_GAME_OVER_WAIT()
	{
		//ＵＩを閉じて・・ゲームオーバー表示
		m_ui.CloseExitWindow();
		// All overlay windows are closed so that none stays over the failure telop.
		m_ui.CloseChatWindow();
		m_ui.CloseReboneWindow();
		m_ui.CloseFriendReboneWindow();

		//バックレ脱出を行わない
		m_ui.m_ExitBtn.isEnabled = false;
		
		// In tutorial mode, the failure telop, the BGM mute and the sound effect are all skipped,
		// but the windows are still closed and the exit button disabled.
		if( ActDef.IsTutorialMode() == false ) {
			m_ui.DisplayTelop( ACT_TELOP_TYPE.FAILED );
			m_bgm_volume=0.0f;
			CriAtomWrapper.SetBGMVolume(m_bgm_volume*OptionContext.volumeBGM/OptionContext.VOLUME_MAX);
			m_bgm_volume_timer=20.0f;
			
			ActDef.SOUND_PlaySE( 124, Vector3.zero );
		}
	}

	//-----------------------------------------------------------------
	// Exec_GAME_OVER_WAIT
	//-----------------------------------------------------------------
	private static void Exec_GAME_OVER_WAIT()
	{
		//ゲームオーバーの表示の終了を待つ((2.0sec))
		if( m_mode_timer > 2.0f )
		{
			ChangeMode( ACT_MODE.GAME_OVER_FADE );
		}
	}

	//-----------------------------------------------------------------
	// Init_GAME_OVER_FADE
	//-----------------------------------------------------------------
	private static void Init_GAME_OVER_FADE()
	{
		Fade.Start( Color.black, 0.5f );
	}

	//-----------------------------------------------------------------
	// Exec_GAME_OVER_FADE
	//-----------------------------------------------------------------
	private static void Exec_GAME_OVER_FADE()
	{
		//フェードイン＆待機時間が終わったら、全滅状態へ移行
		if( m_mode_timer > 0.5f )
		{
			// ゲームオーバー通知
			ActEventBase act_event;
			// Follows the same marshalling pattern as the floor-clear event: size from the table,
			// struct copied into unmanaged memory, pushed, then freed at once. Here the sender is
			// ActDef.m_self_id and unique_id is set to 10.
			act_event = new ActEventBase();
			act_event.id				= ACT_EVENT.GAME_OVER;
			act_event.flag				= ACT_EVENT_FLAG.SEND;
			act_event.send_player_id	= ActDef.m_self_id;
			act_event.unique_id			= 10;
			
			int size_of_event = CActEventMgr.s_act_event_size_tbl[ (byte)(act_event.id) ];
			System.IntPtr pt = System.Runtime.InteropServices.Marshal.AllocHGlobal( size_of_event );
			ActEvent_GAME_OVER event_tag;
			event_tag = new ActEvent_GAME_OVER();
			event_tag.player_idx = ActDef.m_self_id;
			
			System.Runtime.InteropServices.Marshal.StructureToPtr( event_tag, pt, false );
			
			CActEventMgr.PushEvent( act_event, pt );
			
			if( System.IntPtr.Zero != pt ){
				System.Runtime.InteropServices.Marshal.FreeHGlobal( pt );
			}
			
			// 全滅状態へ
			ChangeMode( ACT_MODE.TERM_WAIT );
		}
	}

	//-----------------------------------------------------------------
	// Init_ERROR_WAIT
	//-----------------------------------------------------------------
	private static void Init_ERROR_WAIT()
	{
		Fade.Start( Color.black, 0.5f );
	}

	//-----------------------------------------------------------------
	// Exec_ERROR_WAIT
	//-----------------------------------------------------------------
	private static void Exec_ERROR_WAIT()
	{
		//フェードイン＆待機時間が終わったら、全滅状態へ移行
		if( m_mode_timer > 0.5f )
		{	
			// ERROR_WAIT joins the same TERM_WAIT shutdown as game over once the 0.5 second fade
			// has had time to finish.
			ChangeMode( ACT_MODE.TERM_WAIT );
		}
	}

	//-----------------------------------------------------------------
	// Init_TERM_WAIT
	//-----------------------------------------------------------------
	private static void Init_TERM_WAIT()
	{
		// SetDeadWait_Dead runs in every case; the server is told to clear and terminate only when
		// not in no_server_mode.
		SetDeadWait_Dead();

		if( !ActDef.act_load_param.no_server_mode )
		{
			NetActMng.AllClear();
			NetActMng.TermRequest();
		}
	}

	//-----------------------------------------------------------------
	// Exec_TERM_WAIT
	//-----------------------------------------------------------------
	private static void Exec_TERM_WAIT()
	{
		// Online, this polls each frame until NetActMng.IsTerm reports true, then calls TermFinish
		// once before RELEASE. Offline, it moves on at the first call.
		if( !ActDef.act_load_param.no_server_mode )
		{
			// 撤退可能なら
			if( NetActMng.IsTerm() )
			{
				// 撤退通知
				NetActMng.TermFinish();
				ChangeMode( ACT_MODE.RELEASE );
			}
		}
		else
		{
			ChangeMode( ACT_MODE.RELEASE );
		}
	}

	//-----------------------------------------------------------------
	// Init_RELEASE
	//-----------------------------------------------------------------
	private static void Init_RELEASE()
	{
		Release();
	}

	//-----------------------------------------------------------------
	// Exec_RELEASE
	//-----------------------------------------------------------------
	private static void Exec_RELEASE()
	{
		//終了演出開始＆次のシーンへ
		ChangeMode( ACT_MODE.END_SCENE_CHANGE );
	}



	//-----------------------------------------------------------------
	// Init_END_SCENE_CHANGE
	//-----------------------------------------------------------------
	private static void Init_END_SCENE_CHANGE()
	{
		// Starts loading the act_end scene asynchronously; Exec_END_SCENE_CHANGE polls the
		// returned handle.
		m_AsyncOperationScene = Application.LoadLevelAsync( "act_end" );

	}

	//-----------------------------------------------------------------
	// Exec_END_SCENE_CHANGE
	//-----------------------------------------------------------------
	private static void Exec_END_SCENE_CHANGE()
	{
		// Nothing happens until the handle exists and reports isDone. The order matters: an abort
		// returns to the room even online, then online play and tutorial both go to action_result,
		// and only an offline run outside the tutorial returns to the title.
		if( ( m_AsyncOperationScene != null ) &&
			( m_AsyncOperationScene.isDone == true ) )
		{
			//action_resultへ
			if( m_abort_end )
			{
				// The abort flag is cleared once used, so it is false afterwards.
				m_abort_end = false;
				//中断ならルームへ戻す
				SceneManager.ChangeScene( "action_top_room" ,SceneManager.Type.Object ,false ,0.5f ,true ,true );
			}
			else if( !ActDef.act_load_param.no_server_mode )
			{
				SceneManager.ChangeScene( "action_result" ,SceneManager.Type.Object ,false ,0.5f ,true ,true );
			}
			else if (ActDef.IsTutorialMode())
			{
				SceneManager.ChangeScene( "action_result" ,SceneManager.Type.Object ,false ,0.5f ,true ,true );
			}
			else
			{
				SceneManager.ReturnTitle();
			}

			// END is entered after the scene change is requested, whichever branch ran.
			ChangeMode( ACT_MODE.END );
		}
	}

	//-----------------------------------------------------------------
	// Init_END
	//-----------------------------------------------------------------
	private static void Init_END()
	{
		// Bundle data is unloaded before the action scene is removed. Exec_END does nothing, so
		// END is the last mode in this chain.
		ActionManager.UnloadAssetBandleData();
		SceneManager.RemoveScene( "action" );		// 念のためアクションシーンとラベルを削除
	}

	//-----------------------------------------------------------------
	// Exec_END
	//-----------------------------------------------------------------
	private static void Exec_END()
	{
	}

	//-----------------------------------------------------------------
	// Init_ERROR
	//-----------------------------------------------------------------
	private static void Init_ERROR()
	{
		// The window state is reset to NONE first and set to ERROR at the end, whichever branch
		// runs.
		ChangeWndState( ACT_WND_STATE.NONE );
		
		// When the error came from TERM_WAIT, or there is no UI to show a dialog, m_error_ok_flag
		// is set at once. Exec_ERROR then returns to m_error_mode on its next call without waiting
		// for input.
		bool is_skip = false;
		
		// エラーの原因が TERM_WAIT の際は、スキップする
		if( m_error_mode == ACT_MODE.TERM_WAIT ){
			// TERM_WAIT でエラーが発生した為、次のフラグが立ったことにする
			m_error_ok_flag = true;
		}
		else{
			//////////////////////////////
			// Uiにエラー表示
			if( m_ui != null )
			{
				is_skip = false;
				
				// エラーダイアログを出す
				m_ui.OpenCommunicationErrorWindow();
				
				// 黒FI
				Fade.Start( Color.clear, 0.0f );
			}
			else
			{
				is_skip = true;
			}
			
			if( is_skip == true )
			{
				m_error_ok_flag = true;
			}
		}

		ChangeWndState( ACT_WND_STATE.ERROR );
	}

	//-----------------------------------------------------------------
	// Exec_ERROR
	//-----------------------------------------------------------------
	private static void Exec_ERROR()
	{
		// m_error_ok_flag is raised either by Init_ERROR or by other code through SetErrorOkFlag.
		// It is cleared before m_error_mode is entered again, so each raise causes one return.
		if( m_error_ok_flag )
		{
			m_error_ok_flag = false;
			
			ChangeMode( m_error_mode );
			
			return;
		}
	}
	
	/// <summary>
	/// Public hook that lets other code release Exec_ERROR from waiting.
	/// </summary>
	public static void SetErrorOkFlag()
	{
		m_error_ok_flag = true;
	}
	
	/// <summary>
	/// Only queues loads through AddLoad and does not wait for them. m_stage_set.m_mission_id must
	/// already be set, because the floor loop below reads it.
	/// </summary>
	public static void LoadActionAssetBundle()
	{
		// チュートリアル以外で使うエフェクト
		if( !TutorialManager.IsTutorial )
		{
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_bgz_claw.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_bst_missile.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_cdz_rock_l.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_dragoon_l.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_dragoon_s.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_dtn_boomerang.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_dtn_rollboomerang.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_ijs_boomerang.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_ijs_fatum.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_ijs_rollboomerang.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_qub_bit.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_rock_l.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_rock_s.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_sfd_dragoon.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_xia_dagger.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_zet_grenadelauncher.prefab" ) );
			AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
				@"Assets/Application/Prefabs/Action/Model/Extra/shadow_black.prefab" ) );
		}

		// Action読み込み時の最低限のデータ
		AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
			@"Assets/Application/Prefabs/Action/Model/Extra/DebugSphere.prefab" ) );
		// These prefabs are queued in every mode, tutorial included.
		AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
			@"Assets/Application/Prefabs/Action/Model/Extra/drop_item01.prefab" ) );
		AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
			@"Assets/Application/Prefabs/Action/Model/Extra/drop_item02.prefab" ) );
		AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
			@"Assets/Application/Prefabs/Action/Model/Extra/drop_item03.prefab" ) );
		AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
			@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_missile.prefab" ) );
		AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
			@"Assets/Application/Prefabs/Action/Model/Extra/ef_mod_none.prefab" ) );
		AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
			@"Assets/Application/Prefabs/Action/Model/Extra/FlyColliObj.prefab" ) );
		AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
			@"Assets/Application/Prefabs/Action/Model/Extra/NavTgt.prefab" ) );
		AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
			@"Assets/Application/Prefabs/Action/Model/Extra/shadow.prefab" ) );
		AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath(
			@"Assets/Application/Prefabs/Action/Model/Extra/SkillRing.prefab" ) );

		// プレイヤのモデル
		for( int i=0; i<6; ++i )
		{
			//データが有効なら
			if( ActDef.act_load_param.player[ i ].job != ACT_PL_JOB.NONE )
			{
				// Six player slots are checked, and a slot with job NONE is skipped. The model
				// path is the model_id enum name in lower case under Model/Character; for example,
				// a member named Abc01 gives .../Character/abc01.prefab.
				ActPlayerData pl_data = CActCharaBase.GetActPlayerData( ActDef.act_load_param.player[ i ].job );
				//キャラモデル
				string model_name = pl_data.model_id.ToString();
				string full_path = @"Assets/Application/Prefabs/Action/Model/Character/" + model_name.ToLower() + ".prefab";
				AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath( full_path ) );
			}
			else{
				continue;
			}
		}

		// 階層のステージアセットと、エネミーのアセット
		ActMissionData    act_mission  = CActStage.GetActMissionData( m_stage_set.m_mission_id );
		// Every floor of the mission is scanned, not just the current one, so assets for all
		// floors are queued up front. Models shared by several floors or slots are queued again
		// each time, because this code does not filter repeats.
		for( int kaisou = 0; kaisou < act_mission.kaisou; ++kaisou )
		{
			//外部データ参照系
			ActFloorSetData   act_floorset = CActStage.GetActFloorSetData_kaisou( act_mission, m_stage_set, kaisou );
			ActFloorData      act_floor    = CActStage.GetActFloorData_kaisou( act_floorset, m_stage_set, kaisou );
			ActPlacementData  act_place    = CActStage.GetActPlacementData_kaisou( act_floor, m_stage_set, kaisou );

			// キャラデータ
			// 雑魚
			for( int i = 0; i < 20; ++i )
			{
				// Each floor has 20 placement slots, and a slot with NONE is skipped. Otherwise
				// its placement record lists up to 8 enemies, each mapped from AI id to job to
				// model.
				if( act_place.place_stage[ i ].place_en == ACT_PLACEMENT_EN.NONE )
				{
					continue;
				}
				
				ActPlaceStageData act_stage = act_place.place_stage[ i ];
				ActPlacementEnData act_plen = CActStage.GetActPlacementEnData( act_stage.place_en );

				// 配置
				for( int j = 0; j < 8; ++j )
				{
					if( act_plen.enemy[ j ].ai_id == ACT_EN_AI.NONE )
					{
						continue;
					}
					
					ACT_EN_AI enai_id = act_plen.enemy[ j ].ai_id;
					ActAiEnData enai_data = CActCharaBase.GetActEnAiData( enai_id );
					// The AI record's job_id is cast to ACT_EN_JOB to reach the enemy data that
					// holds model_id.
					ActEnemyData en_data = CActCharaBase.GetActEnemyData( (ACT_EN_JOB)enai_data.job_id );
			                        
					//キャラモデル
					string model_name = en_data.model_id.ToString();
					string full_path = @"Assets/Application/Prefabs/Action/Model/Character/" + model_name.ToLower() + ".prefab";
					AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath( full_path ) );
				                        
					continue;
				}
			}

			// ボス
			for( int i = 0; i < 5; ++i )
			{
				// The five boss slots follow the same AI-to-job-to-model chain, using the boss
				// tables.
				if( act_place.boss[ i ].ai_id == ACT_ENB_AI.NONE )
				{
					continue;
				}
				ActAiEnbData enai_data = CActCharaBase.GetActEnbAiData( act_place.boss[ i ].ai_id );
				ActEnemyBossData enb_data = CActCharaBase.GetActEnemyBossData( (ACT_ENB_JOB)enai_data.job_id );

				//キャラモデル
				string model_name = enb_data.model_id.ToString();
				string full_path = @"Assets/Application/Prefabs/Action/Model/Character/" + model_name.ToLower() + ".prefab";
				AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath( full_path ) );

				continue;
			}
		                
			// ギミックデータ
			// NPCプレイヤー
			for( int i = 0; i < 2; ++i )
			{
				// Two pl_def slots give NPC players. Their defense record names a player job, so
				// the player model table is reused.
				if( act_place.pl_def[ i ] == ACT_PL_DEF.NONE )
				{
					continue;
				}

				ActPlDefenseData pldef_data = CActCharaBase.GetActPlDefenseData( act_place.pl_def[ i ] );
				ActPlayerData pl_data = CActCharaBase.GetActPlayerData( pldef_data.job_id );

				//キャラモデル
				string model_name = pl_data.model_id.ToString();
				string full_path = @"Assets/Application/Prefabs/Action/Model/Character/" + model_name.ToLower() + ".prefab";
				AssetBundleLoad.Instance.AddLoad( ABD.GetDataFullPath( full_path ) );
			}
		}
	}
}
