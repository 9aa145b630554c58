/*
 * Fills the static ActDef.act_load_param from a server mission regulation response before an
 * action stage is loaded. Both public Setup overloads pass the same response fields to setup and
 * differ only in the tutorial flag. setup records the local player number, clears six player
 * slots, and fills five floors of stage, enemy placement, time limit and treasure-box counts. It
 * then copies each listed player's stats and up to seven skills. Server ids for mission, machine,
 * nation and skill are turned into action-side enums by the private convert helpers. Unknown ids
 * or short lists call ActDef.DEBUG_BREAK and leave a default or earlier value in place.
 */
using UnityEngine;

public class Sim2Actplay {

	public Sim2Actplay() {
	}

	/// <summary>
	/// Regular mission path, which passes false so tutorial_mode becomes OFF.
	/// </summary>
	public static void Setup(ActplayRegulationResponse response) {
		setup(
			response.mission_id,
			response.player_list,
			response.stage_list,
			response.enemy_list,
			response.time_limit_list,
			response.treasure_box_random,
			response.treasure_box_list,
			false );
	}


	/// <summary>
	/// Tutorial response with the same field names; it passes true so tutorial_mode becomes ON.
	/// </summary>
	public static void Setup(Tutorial2ActplayRegulationResponse response) {
		setup(
			response.mission_id,
			response.player_list,
			response.stage_list,
			response.enemy_list,
			response.time_limit_list,
			response.treasure_box_random,
			response.treasure_box_list,
			true );
	}

	//パラメータセットアップ
	private static void setup(
		int mission_id,
		SSvActRegulationPlayerData[] player_list,
		int[] stage_list,
		int[] enemy_list,
		int[] time_limit_list,
		int treasure_box_random,
		SSvActTreasureBox[] treasure_box_list,
		bool is_tutorial	) {

		ActDef.act_load_param.flag = true;

		// The player number is stored twice: the copy in ActDef.m_self_id is what the collision
		// scripts use to index ActMainCore.m_player.
		int sim_no = NetActMng.GetPlayerNo();
		ActDef.act_load_param.self_id = sim_no;
		ActDef.m_self_id = sim_no;

		ActDef.act_load_param.tutorial_mode = is_tutorial ? ACT_TUTORIAL_MODE.ON : ACT_TUTORIAL_MODE.OFF;

		// Clears all six slots so any slot not named by player_list stays off with job NONE,
		// instead of keeping values from an earlier setup.
		for( int i = 0 ; i < 6 ; i++ ) {
			ActDef.act_load_param.player_flag[i] = 0;
			ActDef.act_load_param.player[i].job = ACT_PL_JOB.NONE;
		}

		//ミッションの設定（ミッションのサーバーIDからミッションの内部IDへの変換）
		ActDef.act_load_param.mission_id = convertActplayMissionId2ActMission( mission_id );

		// Exactly five floors are filled. A stage, enemy or time list with fewer than five entries
		// hits DEBUG_BREAK and leaves that floor's earlier value unchanged.
		int floor_num = 5;
		for( int floor = 0 ; floor < floor_num ; floor++ ){
			if( stage_list.Length <= floor ) {
				ActDef.DEBUG_BREAK();
			}
			else {
				ActDef.act_load_param.floor_idx[floor] = stage_list[floor];
			}

			if( enemy_list.Length <= floor ) {
				ActDef.DEBUG_BREAK();
			}
			else {
				ActDef.act_load_param.placement_idx[floor] = enemy_list[floor];
			}

			if( time_limit_list.Length <= floor ) {
				ActDef.DEBUG_BREAK();
			}
			else {
				ActDef.act_load_param.floor_time[floor] = time_limit_list[floor];	//時間制限初期値
			}
		}

		//お宝箱のランダム設定
		ActDef.act_load_param.item_drop_rand = treasure_box_random;
		// Builds a 5×3 count table. For each floor and rank, the first box with matching floor and
		// rank supplies num, and no match gives 0. For a list holding only {floor 1, rank 2, num
		// 4}, cell [1,2] becomes 4 and the other 14 cells become 0.
		for( int floor_no = 0 ; floor_no < floor_num ; floor_no++ ){
			for( int box_rank = 0 ; box_rank < 3 ; box_rank++ ){
				SSvActTreasureBox found_data = System.Array.Find( treasure_box_list,
					t => t.floor == floor_no  &&  t.rank == box_rank );
				int num = (found_data != null) ? found_data.num : 0;
				ActDef.act_load_param.item_drop_count[floor_no,box_rank] = num;
			}
		}

		//プレイヤーパラメータ設定
		ActDef.act_load_param.player_count = Mathf.Min( 6, player_list.Length );
		for( int i = 0 ; i < ActDef.act_load_param.player_count ; i++ ) {

			SSvActRegulationPlayerData player_act_param = player_list[i];
			SSvActRegulationPlayerMsData player_act_param_ms = player_act_param.ms;

			//プレイヤーフラグ設定（外側でプレイヤー数分ループしてるので）
			int game_side = player_act_param.player_no - 1;	//0か1が来るはず
			ActDef.act_load_param.player_flag[game_side] = 1;

			//プレイヤーの各パラメータを設定
			ActLoadParamPlayer act_player = ActDef.act_load_param.player[game_side];

			act_player.user_name = player_act_param.user_name;
			act_player.job = convertActplayMsId2ActPlJob( player_act_param_ms.id );
			act_player.lv = player_act_param.ms.level;
			act_player.world_id = player_act_param.world_id;
			act_player.user_id = player_act_param.user_id;
			act_player.shutugeki = player_act_param.play_count;
			act_player.act_nation = convertNationDef2ActNationDef( player_act_param.nation_id );

			//パラメータコピー
			act_player.param.hp = player_act_param_ms.hp;
			act_player.param.sp = player_act_param_ms.sp;
			act_player.param.sp_rcv = player_act_param_ms.sp_rcv;
			act_player.param.physical_at = player_act_param_ms.attack_physics;
			act_player.param.physical_df = player_act_param_ms.defense_physics;
			act_player.param.beam_at = player_act_param_ms.attack_beam;
			act_player.param.beam_df = player_act_param_ms.defense_beam;
			act_player.param.hit = player_act_param_ms.hit;
			act_player.param.dodge = player_act_param_ms.dodge;
			act_player.param.critical = player_act_param_ms.critical;
			act_player.param.run_speed = player_act_param_ms.speed;
			act_player.param.endurance = player_act_param_ms.endurance;

			//よろめきパラメータ設定
			act_player.slot_data.st_param.durability[0] = player_act_param_ms.stagger_defense;
			act_player.slot_data.st_param.attack[0] = player_act_param_ms.stagger_attack;

			// Up to seven skills are copied, and skill slots past the list length keep whatever
			// they held before.
			int used_skill_count = Mathf.Min( 7, player_act_param_ms.skill_list.Length );
			for( int skill_idx = 0 ; skill_idx < used_skill_count ; skill_idx++ ) {
				//スキルのパラメータを埋める
				SSvActRegulationPlayerMsSkillData skill_act_param = player_act_param_ms.skill_list[skill_idx];

				//スキルのコピー（マスタ有無に関わらず）
				act_player.skill_active[skill_idx] = skill_act_param.active;	//スキルを気合チェックするかどうか？
				act_player.skill_server_id[skill_idx] = skill_act_param.id;


				act_player.skill_name[skill_idx] = skill_act_param.name;

				//スキルIDの変換
				act_player.skill_id[skill_idx] = convertMsSkillDef2ActSkill( skill_act_param.id );

				//サーバとActのenumは値が違う。
				act_player.skill_eff_lv[skill_idx] = (ACT_SKILL_EFF_LV)ActDef.Clampi( skill_act_param.effect_level - 1, 0, 2 );
				act_player.skill_item_count[skill_idx] = skill_act_param.count;
				act_player.skill_effect[skill_idx] = skill_act_param.effect;
				act_player.skill_lv[skill_idx] = skill_act_param.level;
				act_player.skill_num_type[skill_idx] = (ACT_SKILL_NUM_TYPE)skill_act_param.num_type;
				act_player.skill_type[skill_idx] = (ACT_SKILL_TYPE)skill_act_param.type;
				// The server's use_sp value is what fills skill_cool_down.
				act_player.skill_cool_down[skill_idx] = skill_act_param.use_sp;
				act_player.skill_range_1[skill_idx] = skill_act_param.range_out;
				act_player.skill_range_2[skill_idx] = skill_act_param.range_in;
				act_player.skill_attack_power[skill_idx] = skill_act_param.attack_power;
			}
		}
	}

	//サーバーから来たIDの変換
	private static ACT_PL_JOB convertActplayMsId2ActPlJob( int ms_id ) {

		// Maps each known server machine id to its job; any other id calls DEBUG_BREAK and falls
		// through to NONE.
		switch( ms_id ) {
			case 7010101: return ACT_PL_JOB.GUNDAM;
			case 7010201: return ACT_PL_JOB.PROTOTYPE_GUNDAM;
			case 7010301: return ACT_PL_JOB.GUNCANNON;
			case 7010401: return ACT_PL_JOB.GUNTANK;
			case 7010501: return ACT_PL_JOB.GM;
			case 7010601: return ACT_PL_JOB.ZAKUII;
			case 7010701: return ACT_PL_JOB.CHAR_ZAKUII;
			case 7020101: return ACT_PL_JOB.AILE_STRIKE;
			case 7020201: return ACT_PL_JOB.AEGIS;
			case 7020301: return ACT_PL_JOB.BUSTER;
			case 7020401: return ACT_PL_JOB.STRIKE_DAGGER;
			case 7020501: return ACT_PL_JOB.GINN;
			case 7020601: return ACT_PL_JOB.MIGUEL_GINN;
			case 7010801: return ACT_PL_JOB.C_D_ZAKUII;
			case 7010901: return ACT_PL_JOB.DOM;
			case 7011001: return ACT_PL_JOB.CHAR_ZGOK;
			case 7011101: return ACT_PL_JOB.CHAR_GELGOOG;
			case 7020701: return ACT_PL_JOB.FREEDOM;
			case 7011201: return ACT_PL_JOB.ZETA_GUNDAM;
			case 7011301: return ACT_PL_JOB.QUBELEY;
			case 7011401: return ACT_PL_JOB.ZZ_GUNDAM;
			case 7020801: return ACT_PL_JOB.STRIKE_FREEDOM;
			case 7020901: return ACT_PL_JOB.INFINITE_JUSTICE;
			case 7021001: return ACT_PL_JOB.DESTINY;
			case 7030101: return ACT_PL_JOB.GUNDAM_EXIA;
		default:
				ActDef.DEBUG_BREAK();
				break;
		}
		return ACT_PL_JOB.NONE;
	}

	/// <summary>
	/// The mission enum is the index of the first matching entry in s_ActMissionSvData, so the
	/// table order must follow ACT_MISSION. A match at index 4 gives (ACT_MISSION)4.
	/// </summary>
	private static ACT_MISSION convertActplayMissionId2ActMission( int mission_id ) {
		ACT_MISSION act_mission_id = ACT_MISSION.NONE;

		//s_ActMissionSvData[]を参照して、変換作業

		for( int i = 0 ; i < CActMissionSvData.s_ActMissionSvData.Length ; i++ ) {
			if( mission_id == CActMissionSvData.s_ActMissionSvData[i] ) {
				act_mission_id = (ACT_MISSION)i;
				break;
			}
		}

		// If no entry matched, the result is still NONE, so it calls DEBUG_BREAK and falls back to
		// RANK00_MISSION01.
		if( act_mission_id == ACT_MISSION.NONE ) {
			ActDef.DEBUG_BREAK(); //設定されていない mission_id
            act_mission_id = ACT_MISSION.RANK00_MISSION01;
		}

		return act_mission_id;
	}

	//国の変換
	private static ACT_NATION_DEF convertNationDef2ActNationDef( int nation_def ) {
		// Four server nation codes are recognised (1010, 1020, 1030, 1040). Any other code calls
		// DEBUG_BREAK and yields EFSF.
		ACT_NATION_DEF act_nation_def = ACT_NATION_DEF.EFSF;	//初期化はあえて有効な値で

		switch( nation_def ) {
		case 1010:
			act_nation_def = ACT_NATION_DEF.EFSF;
			break;
		case 1020:
			act_nation_def = ACT_NATION_DEF.ZEON;
			break;
		case 1030:
			act_nation_def = ACT_NATION_DEF.OMNI;
			break;
		case 1040:
			act_nation_def = ACT_NATION_DEF.ZAFT;
			break;
		default:
			ActDef.DEBUG_BREAK();	//設定されていない ID
			act_nation_def = ACT_NATION_DEF.EFSF; //初期値
			break;
		}

		return act_nation_def;
	}
	
	/// <summary>
	/// Looks the skill up in the dictionary and returns NO_SET when the id is missing, without
	/// calling DEBUG_BREAK as the other converters do.
	/// </summary>
	private static ACT_PL_SKILL convertMsSkillDef2ActSkill( int ms_skill ) {
		ACT_PL_SKILL act_skill = ACT_PL_SKILL.NO_SET;

		//m_SkillIdToActSkillId[]を参照して、変換作業
		if( CActPlayerSkillIdData.m_SkillIdToActSkillId.ContainsKey( ms_skill ) ) {
			act_skill = CActPlayerSkillIdData.m_SkillIdToActSkillId[ms_skill];	
		}
		else {
			act_skill = ACT_PL_SKILL.NO_SET;
		}

		return act_skill;
	}

}
