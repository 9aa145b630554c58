/*
 * Acts when a character's collider leaves this trigger, in play mode only. It looks up placement
 * data for the current mission and floor. It then moves the local player or a boss back to its
 * placed position, or forces an enemy into the DOWN motion with zero hp. Other players, other
 * types and characters failing IsCalc are ignored.
 */
using UnityEngine;

public class CharaObjectCollisionOut : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	// Message
	void OnTriggerExit( Collider other )
	{
		// プレイ中のみ有効
		if( ActMainCore.m_mode != ACT_MODE.PLAY ) {
			return;
		}

 		// キャラの場所情報を取得
		CharaObjectIdx chara = other.GetComponent<CharaObjectIdx>();
		if( chara != null ) {
			// 配置情報取得
			ActMissionData act_mission_data	= CActStage.GetActMissionData( ActMainCore.m_stage_set.m_mission_id );
			// The floor index is clamped and written back before the lookups. With a mission of 3
			// floors, m_kaisou stays within 0..2.
			ActMainCore.m_stage_set.m_kaisou	= ActDef.Clampi( ActMainCore.m_stage_set.m_kaisou, 0, act_mission_data.kaisou-1 );
			ActFloorSetData act_floor_set_data	= CActStage.GetActFloorSetData_kaisou( act_mission_data, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou );
			ActFloorData act_floor_data			= CActStage.GetActFloorData_kaisou( act_floor_set_data, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou );
			ActPlacementData act_placement_data	= CActStage.GetActPlacementData_kaisou( act_floor_data, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou );
			
			// キャラ情報を取得
			switch( chara.m_chara_type ) {
			case ACT_CHARA_TYPE.PLAYER:
				CActPlayer act_player = ActMainCore.m_player[chara.m_index];
				if( act_player != null ) {
					// Only the local player's own copy is moved back; other players are left
					// untouched.
					if( act_player.m_index == ActDef.m_self_id ) {
						// 基本情報が正しいかチェック
						if( act_player.IsCalc() == true ) {
							ActPlacePlayer act_place_player = act_placement_data.player[act_player.m_index];
							Vector3 vecAddPos = new Vector3( act_place_player.x, act_place_player.y, act_place_player.z );
							act_player.m_model.m_mdl.transform.position = vecAddPos;
						}
					}
				}
				break;
			case ACT_CHARA_TYPE.ENEMY:
				CActEnemy act_enemy = ActMainCore.m_enemy[chara.m_index];
				if( act_enemy != null ) {
					// 基本情報が正しいかチェック
					if( act_enemy.IsCalc() == true ) {
						// 死亡状態にする
						act_enemy.m_hp = 0;
						act_enemy.StatusChangeAllClear();
						act_enemy.ClearEffectPlay();
						act_enemy.SetForceActMotionState( ACT_MOTION_EN_STATE.DOWN );
					}
				}
				break;
			case ACT_CHARA_TYPE.ENEMY_BOSS:
				CActEnemyBoss act_boss	= ActMainCore.m_boss[chara.m_index];
				if( act_boss != null ) {
					// 基本情報が正しいかチェック
					if( act_boss.IsCalc() == true ) {
						Vector3 vecAddPos = new Vector3( act_placement_data.boss[act_boss.m_index].x, act_placement_data.boss[act_boss.m_index].y, act_placement_data.boss[act_boss.m_index].z );
						act_boss.m_model.m_mdl.transform.position = vecAddPos;
					}
				}
				break;
			default:
				break;
			}
		}
	}
}
