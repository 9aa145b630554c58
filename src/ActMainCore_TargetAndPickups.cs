/*
 * Static helpers on the shared ActMainCore state move players into a boss placement, apply ikari
 * and mass status changes to the m_player, m_enemy and m_boss arrays, choose the camera target,
 * and handle pickups of treasure boxes, heal stones and item boxes. Most actions follow one
 * pattern. They fill an ActEventBase header and an event struct, marshal the struct into a
 * temporary unmanaged buffer sized from CActEventMgr.s_act_event_size_tbl, pass both to
 * CActEventMgr.PushEvent, free the buffer, and then call the matching Event_ handler so the same
 * change is applied locally at once. Each targeting method writes its result into m_camera's
 * m_target_chara fields. An enemy or boss pick is mirrored into the self player's m_last_en_idx
 * and m_last_ch_type, and a player pick clears them. Several methods index
 * m_player[ActDef.m_self_id] without a null check, so the self player must exist when they run.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;


public partial class ActMainCore : MonoBehaviour {

    /// <summary>
    /// Snaps every active player to its slot in the placement data and sets m_force_move_lock. The
    /// placement is found through a chain of lookups: the mission from m_mission_id, then the floor
    /// set, the floor and the placement, each resolved with m_stage_set and m_kaisou.
    /// </summary>
    public static void SetBossMotionPlayer()
    {
        m_force_move_lock = true;
        ActMissionData mission  = CActStage.GetActMissionData( m_stage_set.m_mission_id );
        ActFloorSetData floorset= CActStage.GetActFloorSetData_kaisou( mission, m_stage_set, m_stage_set.m_kaisou );
        ActFloorData floor      = CActStage.GetActFloorData_kaisou( floorset, m_stage_set, m_stage_set.m_kaisou );
        ActPlacementData data   = CActStage.GetActPlacementData_kaisou( floor, m_stage_set, m_stage_set.m_kaisou );

        for( int pl = 0; pl < ActDef.PLAYER_MAX; pl++ ){
            // Players without a model or failing IsCalc keep their positions; data.player needs an
            // entry for each index that passes this check.
            if( m_player[pl] != null && m_player[pl].IsCalc() ){     //プレイヤー
                m_player[pl].ExecModel( FORCE_LOCK.OFF );
                m_player[pl].SetForceActMotionState( ACT_MOTION_PL_STATE.IDLE );
                // m_move_speed receives the whole jump from the old position to the placement
                // spot; for example a player at x 2 placed at x 5 gets an x component of 3.
                m_player[pl].m_move_speed = new Vector3( data.player[pl].x - m_player[pl].m_model.m_pos.x, data.player[pl].y - m_player[pl].m_model.m_pos.y, data.player[pl].z - m_player[pl].m_model.m_pos.z );
                // The logical position, m_hosei_pos and the Unity transform are all set to the
                // same point, so none of them keeps the pre-teleport location.
                m_player[pl].m_model.m_pos = new Vector3( data.player[pl].x, data.player[pl].y, data.player[pl].z );
                m_player[pl].m_hosei_pos = m_player[pl].m_model.m_pos;
                m_player[pl].m_model.m_mdl.transform.position = m_player[pl].m_model.m_pos;
                // The model angle, the target angle and the current angle all take the placement
                // angle, so no turn remains pending toward an older heading.
                m_player[pl].m_model.m_rot_y = data.player[pl].ang;
                m_player[pl].m_tgt_rot_y = data.player[pl].ang;
                m_player[pl].m_rot_y = data.player[pl].ang;
            }
        }
        
    }

    
    /// <summary>
    /// エネミーに怒り付与
    /// </summary>
    public static void SetIkari( ACT_CHARA_TYPE chara_type, int chara_idx, int pl_idx, ACT_IKARI_TGT ikari_tgt, int ikari )
    {
        // The header marks the event as a SEND from the local player, and the same data is then
        // applied locally below.
        ActEventBase ev_base;
        ev_base			= new ActEventBase();
        ev_base.id		= ACT_EVENT.IKARI;
        ev_base.flag	= ACT_EVENT_FLAG.SEND;
        ev_base.send_player_id	= ActDef.m_self_id;
        // The buffer size comes from the per-event size table rather than Marshal.SizeOf, so the
        // IKARI table entry must be at least as large as the marshalled ActEvent_IKARI, or
        // StructureToPtr writes past the allocation.
        int data_size	= CActEventMgr.s_act_event_size_tbl[(int)ev_base.id];
        IntPtr data_p	= Marshal.AllocHGlobal( data_size );
        ActEvent_IKARI data;
        data			= new ActEvent_IKARI();
        data.chara_type	= chara_type;
        data.chara_idx	= chara_idx;
        data.player_idx = pl_idx;
        data.ikari_tgt	= ikari_tgt;
        data.ikari		= ikari;
        Marshal.StructureToPtr( data, data_p, false );
        CActEventMgr.PushEvent( ev_base, data_p );
        // The unmanaged buffer is released as soon as PushEvent returns, so PushEvent must finish
        // with data_p within that call; the same alloc, push and free sequence repeats in every
        // event sender below.
        if( IntPtr.Zero != data_p ) Marshal.FreeHGlobal( data_p );

        // The managed struct, not the freed buffer, is what gets applied to the local characters.
        Event_IKARI_ALL( data );
    }

    /// <summary>
    /// エネミーに怒り付与
    /// </summary>
    public static void Event_IKARI_ALL( ActEvent_IKARI data )
    {
		// TEKI targets one character chosen by chara_type and chara_idx, and TEKI_ALL forwards the
		// same data to every active enemy and boss; any other ikari_tgt value does nothing.
		switch( data.ikari_tgt ){
		case ACT_IKARI_TGT.TEKI:
			switch( data.chara_type ){
				case ACT_CHARA_TYPE.ENEMY:
					// chara_idx is used without a range check, so it must be below ENEMY_MAX, or
					// BOSS_MAX for bosses; a slot that is empty or fails IsCalc is skipped
					// silently.
					if( m_enemy[data.chara_idx] != null && m_enemy[data.chara_idx].IsCalc() ){
						m_enemy[data.chara_idx].Event_IKARI( data );
					}
					break;
				case ACT_CHARA_TYPE.ENEMY_BOSS:
					if( m_boss[data.chara_idx] != null && m_boss[data.chara_idx].IsCalc() ){
						m_boss[data.chara_idx].Event_IKARI( data );
					}
					break;
				default:
					// A chara_type other than ENEMY or ENEMY_BOSS calls ActDef.DEBUG_BREAK and
					// applies nothing.
					ActDef.DEBUG_BREAK();
					break;
			}
			break;
		case ACT_IKARI_TGT.TEKI_ALL:
			for( int i = 0; i < ActDef.ENEMY_MAX; i++ ){
				if( m_enemy[i] != null && m_enemy[i].IsCalc() ){
					m_enemy[i].Event_IKARI( data );
				}
			}
			for( int i = 0; i < ActDef.BOSS_MAX; i++ ){
				if( m_boss[i] != null && m_boss[i].IsCalc() ){
					m_boss[i].Event_IKARI( data );
				}
			}
			break;
		}
    }

    /// <summary>
    /// 雑魚敵全滅
    /// </summary>
    public static void EnemyAllDeath()
    {
        // Active enemies go through the full death steps: HP to zero, status changes and effects
        // cleared, m_stan reset, and the DOWN motion forced.
        for( int i = 0; i < ActDef.ENEMY_MAX; i++ ){
            CActEnemy en = m_enemy[i];
            if( en != null ){
                if( en.IsCalc() ){
                    en.m_hp = 0;
                    en.StatusChangeAllClear();
                    en.ClearEffectPlay();
                    en.m_stan = 0;
                    en.SetForceActMotionState( ACT_MOTION_EN_STATE.DOWN );
                } else {
                    // Enemies that fail IsCalc get no motion; their m_exist, m_hp and m_state are
                    // written directly instead.
                    en.m_exist = ACT_EXIST.END;
                    en.m_hp = 0;
                    en.m_state = ACT_ENEMY_STATE.NOW;
                }
            }
        }
    }

    /// <summary>
    /// 全員HPを1にする
    /// </summary>
    public static void AllHp1()
    {
        // Every non-null player, enemy and boss gets HP 1 whether or not it passes IsCalc, so
        // slots that are currently inactive are changed too.
        for( int i = 0; i < ActDef.PLAYER_MAX; i++ ){
            if( m_player[i] != null ){
                m_player[i].m_hp = 1;
            }
        }
        for( int i = 0; i < ActDef.ENEMY_MAX; i++ ){
            if( m_enemy[i] != null ){
                m_enemy[i].m_hp = 1;
            }
        }
        for( int i = 0; i < ActDef.BOSS_MAX; i++ ){
            if( m_boss[i] != null ){
                m_boss[i].m_hp = 1;
            }
        }
    }

    //敵召喚終了
    public static void EnemyAllSmnEnd()
    {
        // These are the same clearing steps as the active branch of EnemyAllDeath, but HP is left
        // as it is and the SMN_END motion is forced; enemies failing IsCalc are untouched.
        for( int i = 0; i < ActDef.ENEMY_MAX; i++ ){
            CActEnemy en = m_enemy[i];
            if( en != null && en.IsCalc() ){
                en.StatusChangeAllClear();
                en.ClearEffectPlay();
                en.m_stan = 0;
                en.SetForceActMotionState( ACT_MOTION_EN_STATE.SMN_END );
            }
        }
    }

    public void DbgEnemyAllDeath_and_Boss()
    {
    }

    //画面タップ
    public static bool TapScreen( Vector2 tap_screen_pos )
    {
        // Picks the character whose screen point is nearest the tap and stores it as the camera
        // target; returns true only when a player, enemy or boss is hit, and false when nothing is
        // hit or m_camera is null.
        bool result = false;
        if( m_camera == null ) return result;
        // The previous target is saved and cleared so the loops can treat m_target_chara == null
        // as no hit yet; it is restored at the end if nothing was hit.
        CActCharaBase old_chara		= m_camera.m_target_chara;
        ACT_CHARA_TYPE old_type		= m_camera.m_target_chara_type;
        int old_idx					= m_camera.m_target_chara_idx;
        m_camera.m_target_chara		= null;
        m_camera.m_target_chara_type= ACT_CHARA_TYPE.NONE;
        m_camera.m_target_chara_idx = -1;
        // tgt_min_dist2 is read only after a first hit has set it, because the null test on
        // m_target_chara accepts the first candidate unconditionally.
        float tgt_min_dist2			= 0.0f;

        if( m_is_player_battle ){
            for( int pl = 0; pl < ActDef.PLAYER_MAX; pl++ ){
                CActPlayer player	= m_player[pl];
                // Other players are candidates only in player battle, only when alive by
                // IsCalc_live, and only when m_no_target_flag is clear; the self player is
                // skipped.
                if( player != null && player.IsCalc_live() && pl != ActDef.m_self_id && !player.m_no_target_flag ){
                    // WorldToScreenPoint gives pixel x and y and, in z, the world distance in
                    // front of the camera, so dz compares the character's depth with the camera's
                    // configured distance.
                    Vector3 chara_screen_pos = Camera.main.WorldToScreenPoint( player.GetNodePos( ACT_NODE.KOSI ) );
                    float dx		= chara_screen_pos.x - tap_screen_pos.x;
                    float dy		= chara_screen_pos.y - tap_screen_pos.y;
                    float dz		= chara_screen_pos.z - m_camera.m_data.dist;
                    float dist2		= dx * dx + dy * dy;
                    // The hit radius grows with depth as the base plus the rate times z, then is
                    // raised to at least TGT_MIN_RADIUS. For example, if the radius comes to 20
                    // pixels, a tap 12 px right and 9 px up gives dist2 225, which is under 400
                    // and counts as a hit.
                    float tgt_radius = CTLPRM.TGT_BASE_RADIUS + CTLPRM.TGT_ADD_RADIUS_RATE * chara_screen_pos.z;
                    if( tgt_radius < CTLPRM.TGT_MIN_RADIUS ) tgt_radius = CTLPRM.TGT_MIN_RADIUS;
                    float tgt_radius2 = tgt_radius * tgt_radius;
                    if( dist2 < tgt_radius2 ){
                        // The score adds a depth penalty to the squared screen distance; with the
                        // 225 above and a dz of 3 it is 225 plus 9 times TGT_Z_EVAL. Strict > lets
                        // ties keep the earlier candidate, so players beat enemies and enemies
                        // beat bosses on equal scores.
                        float tgt_eval = dist2 + dz * dz * CTLPRM.TGT_Z_EVAL;
                        if( m_camera.m_target_chara == null || tgt_min_dist2 > tgt_eval ){
                            tgt_min_dist2				= tgt_eval;
                            m_camera.m_target_chara		= player;
                            m_camera.m_target_chara_idx = pl;
                            m_camera.m_target_chara_type= ACT_CHARA_TYPE.PLAYER;
                            m_camera.m_target_chara_node= ACT_NODE.KOSI;
                        }
                    }
                }
            }
        }

        for( int en = 0; en < ActDef.ENEMY_MAX; en++ ){
            CActEnemy enemy = m_enemy[en];
            // Enemies in the CATCH_WAIT or CATCH_OK catch state are excluded, along with dead or
            // untargetable ones.
            if( enemy != null && enemy.IsCalc_live() && !enemy.m_no_target_flag && enemy.m_catch_state != ACT_CATCH_STATE.CATCH_WAIT && enemy.m_catch_state != ACT_CATCH_STATE.CATCH_OK ){
                Vector3 chara_screen_pos = Camera.main.WorldToScreenPoint( enemy.GetNodePos( ACT_NODE.KOSI ) );
                float dx		= chara_screen_pos.x - tap_screen_pos.x;
                float dy		= chara_screen_pos.y - tap_screen_pos.y;
                float dz		= chara_screen_pos.z - m_camera.m_data.dist;
                float dist2		= dx * dx + dy * dy;
                float tgt_radius = CTLPRM.TGT_BASE_RADIUS + CTLPRM.TGT_ADD_RADIUS_RATE * chara_screen_pos.z;
                if( tgt_radius < CTLPRM.TGT_MIN_RADIUS ) tgt_radius = CTLPRM.TGT_MIN_RADIUS;
                float tgt_radius2 = tgt_radius * tgt_radius;
                if( dist2 < tgt_radius2 ){
                    float tgt_eval = dist2 + dz * dz * CTLPRM.TGT_Z_EVAL;
                    if( m_camera.m_target_chara == null || tgt_min_dist2 > tgt_eval ){
                        tgt_min_dist2				= tgt_eval;
                        m_camera.m_target_chara		= enemy;
                        m_camera.m_target_chara_idx = en;
                        m_camera.m_target_chara_type= ACT_CHARA_TYPE.ENEMY;
                        m_camera.m_target_chara_node= ACT_NODE.KOSI;
                    }
                }
            }
        }

        for( int en = 0; en < ActDef.BOSS_MAX; en++ ){
            CActEnemyBoss enemy = m_boss[en];
            if( enemy != null && enemy.IsCalc_live() && !enemy.m_no_target_flag ){
                ActEnemyBossData ene_data = CActCharaBase.GetActEnemyBossData( (ACT_ENB_JOB)m_boss[en].m_job );
                // Each boss is tested at every non-NONE target node from its job data, and the
                // winning node is stored as m_target_chara_node.
                for( int t = 0; t < CActCharaBase.ACT_TARGET_NODE_MAX; t++ ){
                    if( ene_data.target_node[t] != ACT_NODE.NONE ){
                        Vector3 chara_screen_pos = Camera.main.WorldToScreenPoint( enemy.GetNodePos( ene_data.target_node[t] ) );
                        float dx		= chara_screen_pos.x - tap_screen_pos.x;
                        float dy		= chara_screen_pos.y - tap_screen_pos.y;
                        float dz		= chara_screen_pos.z - m_camera.m_data.dist;
                        float dist2		= dx * dx + dy * dy;
                        float tgt_radius = CTLPRM.TGT_BASE_RADIUS + CTLPRM.TGT_ADD_RADIUS_RATE * chara_screen_pos.z;
                        // Boss nodes get a radius 1.5 times larger, applied before the minimum
                        // clamp, so a boss node accepts taps farther from its point.
                        tgt_radius *= 1.5f;
                        if( tgt_radius < CTLPRM.TGT_MIN_RADIUS ) tgt_radius = CTLPRM.TGT_MIN_RADIUS;
                        float tgt_radius2 = tgt_radius * tgt_radius;
                        if( dist2 < tgt_radius2 ){
                            float tgt_eval = dist2 + dz * dz * CTLPRM.TGT_Z_EVAL;
                            if( m_camera.m_target_chara == null || tgt_min_dist2 > tgt_eval ){
                                tgt_min_dist2				= tgt_eval;
                                m_camera.m_target_chara		= enemy;
                                m_camera.m_target_chara_idx = en;
                                m_camera.m_target_chara_type= ACT_CHARA_TYPE.ENEMY_BOSS;
                                m_camera.m_target_chara_node= ene_data.target_node[t];
                            }
                        }
                    }
                }
            }
        }

        // An enemy or boss hit is recorded as the self player's last target, and a player hit
        // resets that record to -1 and NONE.
        if( m_camera.m_target_chara != null ){
            if( m_camera.m_target_chara_type == ACT_CHARA_TYPE.ENEMY || m_camera.m_target_chara_type == ACT_CHARA_TYPE.ENEMY_BOSS ){
                m_player[ActDef.m_self_id].m_last_en_idx	= m_camera.m_target_chara_idx;
                m_player[ActDef.m_self_id].m_last_ch_type	= m_camera.m_target_chara_type;
                result = true;
            } else if( m_camera.m_target_chara_type == ACT_CHARA_TYPE.PLAYER ){
                m_player[ActDef.m_self_id].m_last_en_idx	= -1;
                m_player[ActDef.m_self_id].m_last_ch_type	= ACT_CHARA_TYPE.NONE;
                result = true;
            }
        } else {
            // When nothing was hit, the earlier character, type and index are restored and false
            // is returned.
            m_camera.m_target_chara		= old_chara;
            m_camera.m_target_chara_type= old_type;
            m_camera.m_target_chara_idx = old_idx;
        }

        return result;
    }

    /// <summary>
    /// ターゲット解除
    /// </summary>
    public static void ResetTarget()
    {
        // Clears both the active target and the separate mark target, using ARRAY_IDX_DEFAULT as
        // the empty index for each.
        m_camera.m_target_chara		= null;
        m_camera.m_target_chara_type= ACT_CHARA_TYPE.NONE;
        m_camera.m_target_chara_idx = ActDef.ARRAY_IDX_DEFAULT;
        m_camera.m_target_chara_mark= null;
        m_camera.m_target_chara_mark_type= ACT_CHARA_TYPE.NONE;
        m_camera.m_target_chara_mark_idx = ActDef.ARRAY_IDX_DEFAULT;
    }
    /// <summary>
    /// 自分の正面を向く
    /// </summary>
    public static void SetCameraFront()
    {
        // Forces the camera angle to the self player's current m_rot_y.
        m_camera.SetForceAngleCameraPos( m_player[ActDef.m_self_id].m_rot_y );
    }
    /// <summary>
    /// 最寄りターゲット自動設定
    /// </summary>
    public static void SetAutoTarget()
    {
        // Chooses the nearest target by squared distance in the XZ plane from the self player,
        // ignoring height. The camera is then switched unless it is already in one of four target
        // modes.
        if( m_camera == null ) return;
        float mindist	= 0.0f;
        m_camera.m_target_chara			= null;
        m_camera.m_target_chara_idx		= ActDef.ARRAY_IDX_DEFAULT;
        m_camera.m_target_chara_type	= ACT_CHARA_TYPE.NONE;

        // This loop excludes the self player, who is at distance 0 and would otherwise always win
        // whenever player battle is on.
        if( m_is_player_battle ){
            for( int i = 0; i < ActDef.PLAYER_MAX; i++ ){
                CActPlayer player = m_player[i];
                if( player != null && player.IsCalc_live() && i != ActDef.m_self_id ){
                    float dx = player.m_model.m_pos.x - m_player[ActDef.m_self_id].m_model.m_pos.x;
                    float dz = player.m_model.m_pos.z - m_player[ActDef.m_self_id].m_model.m_pos.z;
                    float dist = dx*dx + dz*dz;
                    // The index test accepts the first candidate whatever mindist's starting 0,
                    // and after that only a strictly smaller squared distance replaces it. For
                    // example, enemies offset (3,4) and (1,1) from the player give 25 and 2, so
                    // the second wins.
                    if( dist < mindist || m_camera.m_target_chara_idx == ActDef.ARRAY_IDX_DEFAULT ){
                        mindist = dist;
                        m_camera.m_target_chara			= player;
                        m_camera.m_target_chara_idx		= i;
                        m_camera.m_target_chara_type	= ACT_CHARA_TYPE.PLAYER;
                        m_camera.m_target_chara_node	= ACT_NODE.KOSI;
                    }
                }
            }
        }

        for( int i = 0; i < ActDef.ENEMY_MAX; i++ ){
            CActEnemy enemy = m_enemy[i];
            if( enemy != null && enemy.IsCalc_live() && !enemy.m_no_target_flag && enemy.m_catch_state != ACT_CATCH_STATE.CATCH_WAIT && enemy.m_catch_state != ACT_CATCH_STATE.CATCH_OK ){
                float dx = enemy.m_model.m_pos.x - m_player[ActDef.m_self_id].m_model.m_pos.x;
                float dz = enemy.m_model.m_pos.z - m_player[ActDef.m_self_id].m_model.m_pos.z;
                float dist = dx*dx + dz*dz;
                if( dist < mindist || m_camera.m_target_chara_idx == ActDef.ARRAY_IDX_DEFAULT ){
                    mindist = dist;
                    m_camera.m_target_chara			= enemy;
                    m_camera.m_target_chara_idx		= i;
                    m_camera.m_target_chara_type	= ACT_CHARA_TYPE.ENEMY;
                    m_camera.m_target_chara_node	= ACT_NODE.KOSI;
                }
            }
        }

        for( int i = 0; i < ActDef.BOSS_MAX; i++ ){
            CActEnemyBoss enemy = m_boss[i];
            if( enemy != null && enemy.IsCalc_live() && !enemy.m_no_target_flag ){
                float dx = enemy.m_model.m_pos.x - m_player[ActDef.m_self_id].m_model.m_pos.x;
                float dz = enemy.m_model.m_pos.z - m_player[ActDef.m_self_id].m_model.m_pos.z;
                float dist = dx * dx + dz * dz;
                if( dist < mindist || m_camera.m_target_chara_idx == ActDef.ARRAY_IDX_DEFAULT ){
                    // Boss data is fetched only when the boss would win, and the camera aims at
                    // its first target node; a NONE node there calls DEBUG_BREAK but is still
                    // stored.
                    ActEnemyBossData ene_data = CActCharaBase.GetActEnemyBossData( (ACT_ENB_JOB)m_boss[i].m_job );
                    mindist = dist;
                    m_camera.m_target_chara			= enemy;
                    m_camera.m_target_chara_idx		= i;
                    m_camera.m_target_chara_type	= ACT_CHARA_TYPE.ENEMY_BOSS;
                    m_camera.m_target_chara_node	= ene_data.target_node[0];
                    if( ene_data.target_node[0] == ACT_NODE.NONE ){
                        ActDef.DEBUG_BREAK();
                    }
                }
            }
        }

        if( m_camera.m_target_chara != null ){
            if( m_camera.m_target_chara_type == ACT_CHARA_TYPE.ENEMY || m_camera.m_target_chara_type == ACT_CHARA_TYPE.ENEMY_BOSS ){
                m_player[ActDef.m_self_id].m_last_en_idx	= m_camera.m_target_chara_idx;
                m_player[ActDef.m_self_id].m_last_ch_type	= m_camera.m_target_chara_type;
            } else if( m_camera.m_target_chara_type == ACT_CHARA_TYPE.PLAYER ){
                m_player[ActDef.m_self_id].m_last_en_idx	= -1;
                m_player[ActDef.m_self_id].m_last_ch_type	= ACT_CHARA_TYPE.NONE;
            }
            // Unless the camera type is already TARGET_LOCK, TARGET_KOTEI, MOTION or TARGET, the
            // camera is forced to m_tgt_data.next_id with a zero offset.
            if( m_camera.m_tgt_data.type != ACT_CAMERA_TYPE.TARGET_LOCK && m_camera.m_tgt_data.type != ACT_CAMERA_TYPE.TARGET_KOTEI && m_camera.m_tgt_data.type != ACT_CAMERA_TYPE.MOTION && m_camera.m_tgt_data.type != ACT_CAMERA_TYPE.TARGET ){
                m_camera.SetForceCamera( m_camera.m_tgt_data.next_id, Vector3.zero, 0 );
            }
        }
    }


    /// <summary>
    /// Steps to the candidate after the current target in a fixed key order, and wraps to the first
    /// candidate scanned when no later one exists.
    /// </summary>
    public static void SetAutoTargetInScreen()
    {
        if( m_camera == null ) return;

        // The current target is kept so it can be skipped and so its key can be compared against
        // each candidate's key.
        ACT_CHARA_TYPE backup_type		= m_camera.m_target_chara_type;
        int backup_idx					= m_camera.m_target_chara_idx;
        ACT_NODE backup_node			= m_camera.m_target_chara_node;

        ACT_CHARA_TYPE first_type		= ACT_CHARA_TYPE.NONE;
        int first_idx					= -1;
        ACT_NODE first_node				= ACT_NODE.NONE;
        // Candidates are ranked by the key type times 100 plus index times 10, plus the node value
        // for non-player types; the first candidate scanned whose key exceeds tgt_val becomes the
        // new target.
        int tgt_val						= 0;
        // is_chlc is true only when the current target is a player, and it gates the player and
        // enemy loops; with an enemy, a boss or no current target, only bosses are scanned.
        bool is_chlc					= false;
        if( m_camera.m_target_chara_type == ACT_CHARA_TYPE.PLAYER ){
            is_chlc						= true;
            tgt_val						= (int)m_camera.m_target_chara_type * 100 + backup_idx * 10;
        }
        if( m_camera.m_target_chara_type != ACT_CHARA_TYPE.NONE && m_camera.m_target_chara_type != ACT_CHARA_TYPE.PLAYER ){
            tgt_val						= (int)m_camera.m_target_chara_type * 100 + backup_idx * 10 + (int)backup_node;
        }
        bool is_break					= false;

        if( m_is_player_battle ){
            for( int i = 0; i < ActDef.PLAYER_MAX; i++ ){
                CActPlayer player = m_player[i];
                if( player != null && player.IsCalc_live() && ActDef.m_self_id != i && is_chlc ){
                    if( first_type == ACT_CHARA_TYPE.NONE ){
                        first_type		= ACT_CHARA_TYPE.PLAYER;
                        first_idx		= i;
                    }
                    if( backup_type == ACT_CHARA_TYPE.PLAYER && backup_idx == i ) continue;
                    // In this loop and in the enemy loop, the key uses the camera's current target
                    // type rather than the candidate's own type.
                    int tgt_val_now		= (int)m_camera.m_target_chara_type * 100 + i * 10;
                    if( tgt_val < tgt_val_now && !is_break ){
                        m_camera.m_target_chara			= player;
                        m_camera.m_target_chara_idx		= i;
                        m_camera.m_target_chara_type	= ACT_CHARA_TYPE.PLAYER;
                        m_camera.m_target_chara_node	= ACT_NODE.KOSI;
                        is_break						= true;
                        break;
                    }
                }
            }
        }

        for( int i = 0; i < ActDef.ENEMY_MAX; i++ ){
            CActEnemy enemy = m_enemy[i];
            if( enemy != null && enemy.IsCalc_live() && !enemy.m_no_target_flag && enemy.m_catch_state != ACT_CATCH_STATE.CATCH_WAIT && enemy.m_catch_state != ACT_CATCH_STATE.CATCH_OK && is_chlc ){
                if( first_type == ACT_CHARA_TYPE.NONE ){
                    first_type		= ACT_CHARA_TYPE.ENEMY;
                    first_idx		= i;
                }
                if( backup_type == ACT_CHARA_TYPE.ENEMY && backup_idx == i ) continue;
                int tgt_val_now		= (int)m_camera.m_target_chara_type * 100 + i * 10;
                if( tgt_val < tgt_val_now && !is_break ){
                    m_camera.m_target_chara			= enemy;
                    m_camera.m_target_chara_idx		= i;
                    m_camera.m_target_chara_type	= ACT_CHARA_TYPE.ENEMY;
                    m_camera.m_target_chara_node	= ACT_NODE.KOSI;
                    is_break						= true;
                    break;
                }
            }
        }

        for( int i = 0; i < ActDef.BOSS_MAX; i++ ){
            CActEnemyBoss enemy = m_boss[i];
            if( enemy != null && enemy.IsCalc_live() && !enemy.m_no_target_flag ){
                ActEnemyBossData ene_data = CActCharaBase.GetActEnemyBossData( (ACT_ENB_JOB)m_boss[i].m_job );
                for( int t = 0; t < CActCharaBase.ACT_TARGET_NODE_MAX; t++ ){
                    if( ene_data.target_node[t] != ACT_NODE.NONE ){
                        if( first_type == ACT_CHARA_TYPE.NONE ){
                            first_type		= ACT_CHARA_TYPE.ENEMY_BOSS;
                            first_idx		= i;
                            first_node		= ene_data.target_node[t];
                        }
                        if( backup_type == ACT_CHARA_TYPE.ENEMY_BOSS && backup_idx == i && backup_node == ene_data.target_node[t] ) continue;
                        // Boss keys use a fixed base of 200. For example, with a current key of
                        // 213, a boss at index 2 with node value 1 gives 221 and is chosen, while
                        // index 1 with node value 2 gives 212 and is passed over.
                        int tgt_val_now = 200 + (int)i * 10 + (int)ene_data.target_node[t];
                        if( tgt_val < tgt_val_now && !is_break ){
                            m_camera.m_target_chara			= enemy;
                            m_camera.m_target_chara_idx		= i;
                            m_camera.m_target_chara_node	= ene_data.target_node[t];
                            m_camera.m_target_chara_type	= ACT_CHARA_TYPE.ENEMY_BOSS;
                            is_break						= true;
                            break;
                        }
                    }
                }
                // The inner break leaves only the node loop, so this check is needed to stop the
                // boss loop as well.
                if( is_break ) break;
            }
        }
        // When no key was higher, selection wraps to the first candidate seen. Only enemy and boss
        // first candidates are applied here, so a player first candidate leaves the camera target
        // unchanged.
        if( !is_break && first_idx != -1 ){
            if( first_type == ACT_CHARA_TYPE.ENEMY ){
                m_camera.m_target_chara			= m_enemy[first_idx];
                m_camera.m_target_chara_idx		= first_idx;
                m_camera.m_target_chara_type	= ACT_CHARA_TYPE.ENEMY;
            } else if( first_type == ACT_CHARA_TYPE.ENEMY_BOSS ){
                m_camera.m_target_chara			= m_boss[first_idx];
                m_camera.m_target_chara_idx		= first_idx;
                m_camera.m_target_chara_type	= ACT_CHARA_TYPE.ENEMY_BOSS;
                m_camera.m_target_chara_node	= first_node;
            }
        }
        // The last-target bookkeeping and the camera switch are the same as in SetAutoTarget.
        if( m_camera.m_target_chara != null ){
            if( m_camera.m_target_chara_type == ACT_CHARA_TYPE.ENEMY || m_camera.m_target_chara_type == ACT_CHARA_TYPE.ENEMY_BOSS ){
                m_player[ActDef.m_self_id].m_last_en_idx	= m_camera.m_target_chara_idx;
                m_player[ActDef.m_self_id].m_last_ch_type	= m_camera.m_target_chara_type;
            } else if( m_camera.m_target_chara_type == ACT_CHARA_TYPE.PLAYER ){
                m_player[ActDef.m_self_id].m_last_en_idx	= -1;
                m_player[ActDef.m_self_id].m_last_ch_type	= ACT_CHARA_TYPE.NONE;
            }
            if( m_camera.m_tgt_data.type != ACT_CAMERA_TYPE.TARGET_LOCK && m_camera.m_tgt_data.type != ACT_CAMERA_TYPE.TARGET_KOTEI && m_camera.m_tgt_data.type != ACT_CAMERA_TYPE.MOTION && m_camera.m_tgt_data.type != ACT_CAMERA_TYPE.TARGET ){
                m_camera.SetForceCamera( m_camera.m_tgt_data.next_id, Vector3.zero, 0 );
            }
        }
    }

    /// <summary>
    /// プレイヤーにターゲット設定
    /// </summary>
    /// <param name="no">n番目のプレイヤー(1~5)</param>
    public static void SetTargetPlayer( int no )
    {
        // no counts from 1 over the other players whose player_flag is 1, skipping self. For
        // example, with self at slot 0 and flags 1,1,0,1 for slots 0 to 3, no 1 selects slot 1 and
        // no 2 selects slot 3.
        if( m_camera == null ) return;
        int tgt_num = -1;
        int count = 0;
        for( int i = 0; i < ActDef.PLAYER_MAX; i++ ){
            if( i != ActDef.m_self_id && ActDef.act_load_param.player_flag[i] == 1 ){
                if( no == count + 1 ){
                    tgt_num = i;
                    break;
                }
                count++;
            }
        }
        // An out-of-range no leaves the camera target unchanged.
        if( tgt_num == -1 ) return;
        CActPlayer player = m_player[tgt_num];
        // If the chosen slot has no model, fails IsCalc or is untargetable, the target is not
        // replaced, yet the block below still runs whenever a target is already set.
        if( player != null && player.IsCalc() && tgt_num != ActDef.m_self_id && !player.m_no_target_flag){
            m_camera.m_target_chara			= player;
            m_camera.m_target_chara_idx		= tgt_num;
            m_camera.m_target_chara_type	= ACT_CHARA_TYPE.PLAYER;
        }
        if( m_camera.m_target_chara != null ){
            m_player[ActDef.m_self_id].m_last_en_idx	= -1;
            m_player[ActDef.m_self_id].m_last_ch_type	= ACT_CHARA_TYPE.NONE;
            if( m_camera.m_tgt_data.type != ACT_CAMERA_TYPE.TARGET_LOCK && m_camera.m_tgt_data.type != ACT_CAMERA_TYPE.TARGET_KOTEI && m_camera.m_tgt_data.type != ACT_CAMERA_TYPE.MOTION && m_camera.m_tgt_data.type != ACT_CAMERA_TYPE.TARGET ){
                m_camera.SetForceCamera( m_camera.m_tgt_data.next_id, Vector3.zero, 0 );
            }
        }
    }


    /// <summary>
    /// 有利誘導に向かう先を計算
    /// </summary>
    public static int CalcDefenseCalcPlayer( int def_idx, int cut_player_idx )
    {
        // Returns the player whose squared XZ distance from the player at def2 is greatest,
        // because the comparison keeps the larger distance. Candidates must be active, must not be
        // defense indexes, and must not be cut_player_idx.
        int near_idx = -1;
        float near_dist = 0.0f;
        for (int i = 0; i < ActDef.PLAYER_MAX; i++)
        {
            if (m_player[i] != null && m_player[i].IsCalc() && ActDef.IsPlayerDefenseIdx(i) == false && i != cut_player_idx)
            {
                // def2 maps def_idx into the player array; for def_idx 0 it is PLAYER_MAX - 2, and
                // m_player[def2] must be non-null whenever a candidate is found.
                int def2 = def_idx + ActDef.PLAYER_MAX - 2;
                float dx = m_player[i].m_model.m_mdl.transform.position.x - m_player[def2].m_model.m_mdl.transform.position.x;
                float dz = m_player[i].m_model.m_mdl.transform.position.z - m_player[def2].m_model.m_mdl.transform.position.z;
                float dist = dx * dx + dz * dz;
                if (near_idx == -1 || near_dist < dist)
                {
                    near_idx = i;
                    near_dist = dist;
                }
            }
        }
        // With no candidate, the self player's index is returned.
        if (near_idx == -1) near_idx = ActDef.m_self_id;
        return near_idx;
    }


    /// <summary>
    /// 宝箱との当たり判定
    /// </summary>
    public static void ColiTreBox( int pl_idx, int floor_no, int floor_idx, int uniq_id, int idx )
    {
        // Sends TAKARA_GET for a pickup by pl_idx, hides the box locally, then reports it to the
        // server unless no_server_mode is set.
        ActEventBase		ev_base;
        ev_base				= new ActEventBase();
        ev_base.id			= ACT_EVENT.TAKARA_GET;
        ev_base.flag		= ACT_EVENT_FLAG.SEND;
        ev_base.send_player_id = pl_idx;
        ev_base.unique_id	= 10;
        int data_size		= CActEventMgr.s_act_event_size_tbl[(int)ev_base.id];
        IntPtr data_p		= Marshal.AllocHGlobal( data_size );
        ActEvent_TAKARA_GET data;
        data				= new ActEvent_TAKARA_GET();
        // Both indexes are narrowed to byte, so values above 255 wrap; for example 300 becomes 44.
        data.takara_idx		= (byte)floor_idx;
        data.idx			= (byte)idx;
        Marshal.StructureToPtr( data, data_p, false );
        CActEventMgr.PushEvent( ev_base, data_p );
        if( IntPtr.Zero != data_p ) Marshal.FreeHGlobal( data_p );

        // Event_TAKARA_GET selects the box in m_stage.m_trebox by data.idx, not by floor_idx.
        Event_TAKARA_GET( ev_base, data );

        if( !ActDef.act_load_param.no_server_mode ){
            // The server call receives the full int uniq_id, floor_no and floor_idx rather than
            // the byte values sent in the event.
            NetActMng.GetTreasureBox( uniq_id, floor_no, floor_idx );
        }
    }

    /// <summary>
    /// 治癒石との当たり判定
    /// </summary>
    public static void ColiHealStone( int pl_idx, int floor_no, int floor_idx, int idx )
    {
        // Uses the same send-then-apply sequence as ColiTreBox for a heal stone, with no server
        // call.
        ActEventBase			ev_base;
        ev_base					= new ActEventBase();
        ev_base.id				= ACT_EVENT.HEAL_STONE_GET;
        ev_base.flag			= ACT_EVENT_FLAG.SEND;
        ev_base.send_player_id	= pl_idx;
        ev_base.unique_id		= 10;
        int data_size			= CActEventMgr.s_act_event_size_tbl[(int)ev_base.id];
        IntPtr data_p			= Marshal.AllocHGlobal( data_size );
        ActEvent_HEAL_STONE_GET data;
        data					= new ActEvent_HEAL_STONE_GET();
        data.heal_stone_idx		= (byte)floor_idx;
        data.idx				= (byte)idx;
        Marshal.StructureToPtr( data, data_p, false );
        CActEventMgr.PushEvent( ev_base, data_p );
        if( IntPtr.Zero != data_p ) Marshal.FreeHGlobal( data_p );

        Event_HEAL_STONE_GET( ev_base, data );
    }

    /// <summary>
    /// アイテムBOXとの当たり判定
    /// </summary>
    public static void ColiItemBox( int pl_idx, int idx, int rank )
    {
        // Sends ITEM_BOX_GET with the box index and rank, applies it locally, then asks the UI to
        // show the item-get icon.
        ActEventBase			ev_base;
        ev_base					= new ActEventBase();
        ev_base.id				= ACT_EVENT.ITEM_BOX_GET;
        ev_base.flag			= ACT_EVENT_FLAG.SEND;
        ev_base.send_player_id	= pl_idx;
        ev_base.unique_id		= 10;
        int data_size			= CActEventMgr.s_act_event_size_tbl[(int)ev_base.id];
        IntPtr data_p			= Marshal.AllocHGlobal( data_size );
        ActEvent_ITEM_BOX_GET	data;
        data					= new ActEvent_ITEM_BOX_GET();
        data.idx				= (byte)idx;
		data.rank				= (byte)rank;
        Marshal.StructureToPtr( data, data_p, false );
        CActEventMgr.PushEvent( ev_base, data_p );
        if( IntPtr.Zero != data_p ) Marshal.FreeHGlobal( data_p );

        Event_ITEM_BOX_GET( ev_base, data );
		m_ui.DiplayItemGetIcon();
    }
    

    /// <summary>
    /// 宝箱ゲット＠シミュ
    /// </summary>
    public static void Event_TAKARA_GET( ActEventBase ev_base, ActEvent_TAKARA_GET data )
    {
        // m_flag marks a box that is still present, so a repeated pickup of the same index does
        // nothing after the first.
        if( m_stage.m_trebox[data.idx].m_flag ) {
            m_stage.m_trebox[data.idx].m_flag = false;
            m_stage.m_trebox[data.idx].m_model.m_mdl.SetActive( false );
        }
    }

    /// <summary>
    /// 治癒石ゲット＠シミュ
    /// </summary>
    public static void Event_HEAL_STONE_GET( ActEventBase ev_base, ActEvent_HEAL_STONE_GET data )
    {
        // This is the same one-time guard as in Event_TAKARA_GET, applied to heal stones.
        if( m_stage.m_heal_stone[data.idx].m_flag ) {
            m_stage.m_heal_stone[data.idx].m_flag = false;
            m_stage.m_heal_stone[data.idx].m_model.m_mdl.SetActive( false );
        }
    }

    /// <summary>
    /// アイテムセット＠シミュ
    /// </summary>
    public static void SetItemBoxPlayer( int player_idx, int box_idx )
    {
        // Sends ITEM_BOX_PL to record which player claimed box_idx, then applies the claim
        // locally.
        ActEventBase			ev_base;
        ev_base					= new ActEventBase();
        ev_base.id				= ACT_EVENT.ITEM_BOX_PL;
        ev_base.flag			= ACT_EVENT_FLAG.SEND;
        ev_base.send_player_id	= player_idx;
        ev_base.unique_id		= 10;
        int data_size			= CActEventMgr.s_act_event_size_tbl[(int)ev_base.id];
        IntPtr data_p			= Marshal.AllocHGlobal( data_size );
        ActEvent_ITEM_BOX_PL	data;
        data					= new ActEvent_ITEM_BOX_PL();
        data.idx				= (byte)box_idx;
        Marshal.StructureToPtr( data, data_p, false );
        CActEventMgr.PushEvent( ev_base, data_p );
        if( IntPtr.Zero != data_p ) Marshal.FreeHGlobal( data_p );

        Event_ITEM_BOX_PL( ev_base, data );
    }

    /// <summary>
    /// アイテムゲット＠シミュ
    /// </summary>
    public static void Event_ITEM_BOX_PL( ActEventBase ev_base, ActEvent_ITEM_BOX_PL data )
    {
        // Only the first claim sticks: an m_pl_idx of -1 means unclaimed, and later claims for the
        // same box are ignored.
        if( m_stage.m_item_box[data.idx].m_pl_idx == -1 ) {
            m_stage.m_item_box[data.idx].m_pl_idx = ev_base.send_player_id;
        }
    }
    

    /// <summary>
    /// アイテムゲット＠全員
    /// </summary>
    public static void Event_ITEM_BOX_GET( ActEventBase ev_base, ActEvent_ITEM_BOX_GET data )
    {
		// Runs once per box through m_flag: it hides the box, plays a pickup effect half a unit
		// above it, plays the SE, and counts the rank.
		if( m_stage.m_item_box[data.idx].m_flag ) {
			m_stage.m_item_box[data.idx].m_flag = false;
			m_stage.m_item_box[data.idx].m_model.m_mdl.SetActive( false );
			Vector3 effpos = m_stage.m_item_box[data.idx].m_model.m_mdl.transform.position;
			effpos.y += 0.5f;
			// RANK_1 and RANK_2 share the G effect and RANK_3 uses the Y effect; any other rank
			// gets no effect but still gets the SE and the count.
			switch( (ACT_ITEM_DROP_TYPE)data.rank ){
			case ACT_ITEM_DROP_TYPE.RANK_1:
				CEffectManager.SetEffectOneshot( ACT_EFFECT.EF_CMN_DROPITEM_G_GET, effpos, 0.0f );
				break;
			case ACT_ITEM_DROP_TYPE.RANK_2:
				CEffectManager.SetEffectOneshot( ACT_EFFECT.EF_CMN_DROPITEM_G_GET, effpos, 0.0f );
				break;
			case ACT_ITEM_DROP_TYPE.RANK_3:
				CEffectManager.SetEffectOneshot( ACT_EFFECT.EF_CMN_DROPITEM_Y_GET, effpos, 0.0f );
				break;
			}
			ActDef.SOUND_PlaySE( 26, Vector3.zero );
			// Counting is skipped once m_tower_clear is set; data.rank indexes item_count
			// directly, so it must be below that array's length.
			if( !m_tower_clear ){
		        ActDef.act_sim_data.item_count[data.rank]++;
				AddTreasureBoxNum(data.rank);
			}
		}
    }
    /// <summary>
    /// TextUIのキャラ頭上の宝箱UI表示を切り替え
    /// </summary>
    public static void AddTreasureBoxNum(int rank)
    {
        // Ranks at or beyond the number of UI text slots are ignored. The check runs before rank 1
        // is folded into slot 0, so ranks 0 and 1 share one counter and text; for example, rank 1
        // updates slot 0 and rank 2 updates slot 2.
        if (m_ui.m_TxtTreasureNum.Length <= rank) return;
        if (rank == 1) rank = 0;
        // m_TreasureNum needs at least as many entries as m_TxtTreasureNum for every index that
        // passes the check.
        m_TreasureNum[rank]++;
        m_ui.m_TxtTreasureNum[rank].text = m_TreasureNum[rank].ToString();
    }
    

    /// <summary>
    /// 階層クリアされた
    /// </summary>
    public static void Event_FORCE_FLOOR_CLEAR( ActEventBase ev_base, ActEvent_FORCE_FLOOR_CLEAR data )
    {
        // Only sets the shared m_force_floor_clear flag; neither argument is read here.
        m_force_floor_clear = true;
    }
}
