/*
 * Runs the lifecycle of an action stage: queuing unloads for its model asset bundles, loading it
 * over several frames, resetting it for a floor, and stepping it each frame. LoadCoroutine fills
 * the static m_player, m_enemy, m_boss, m_stage and m_camera slots and then sets m_load_ok.
 * LoadStageCoroutine loads the floor scene and UI, fills the defense, enemy and boss slots, and
 * sets m_load_stage_ok. InitAction reads what both coroutines built, so it must run after them.
 * ExecAction steps every live character each frame. Both coroutines return early at their
 * checkpoints once m_abort_end is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ActMainCore : MonoBehaviour
{
	/// <summary>
	/// Queues an unload with AssetBundleData.AddUnload for each asset that the action stage may
	/// have loaded. These are a fixed list of extra prefabs plus the character model of every
	/// player, enemy, boss and defense unit in the current mission. A character path is built as
	/// "Character/" + model_id.ToString().ToLower() + ".prefab". Paths are not deduplicated, so two
	/// units sharing a model queue the same path twice.
	/// </summary>
	public static void UnloadActionAssetBundle()
	{
		// Only the prefabs inside this block depend on the tutorial state; the block after it is
		// queued in every case.
		if (!TutorialManager.IsTutorial)
		{
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_bgz_claw.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_bst_missile.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_cdz_rock_l.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_dragoon_l.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_dragoon_s.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_dtn_boomerang.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_dtn_rollboomerang.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_ijs_boomerang.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_ijs_fatum.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_ijs_rollboomerang.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_qub_bit.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_rock_l.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_rock_s.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_sfd_dragoon.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_xia_dagger.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_zet_grenadelauncher.prefab"));
			AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/shadow_black.prefab"));
		}
		AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/DebugSphere.prefab"));
		AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/drop_item01.prefab"));
		AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/drop_item02.prefab"));
		AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/drop_item03.prefab"));
		AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_missile.prefab"));
		AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/ef_mod_none.prefab"));
		AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/FlyColliObj.prefab"));
		AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/NavTgt.prefab"));
		AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/shadow.prefab"));
		AssetBundleData.AddUnload(ABD.GetDataFullPath("Assets/Application/Prefabs/Action/Model/Extra/SkillRing.prefab"));
		// Covers all six player slots; a slot whose job is NONE queues nothing.
		for (int i = 0; i < 6; i++)
		{
			if (ActDef.act_load_param.player[i].job != ACT_PL_JOB.NONE)
			{
				ActPlayerData actPlayerData = CActCharaBase.GetActPlayerData(ActDef.act_load_param.player[i].job);
				string text = actPlayerData.model_id.ToString();
				string assetPath = "Assets/Application/Prefabs/Action/Model/Character/" + text.ToLower() + ".prefab";
				AssetBundleData.AddUnload(ABD.GetDataFullPath(assetPath));
			}
		}
		ActMissionData actMissionData = CActStage.GetActMissionData(ActMainCore.m_stage_set.m_mission_id);
		// Walks every floor index from 0 to kaisou - 1, not just the current one, so models for
		// the whole mission are queued. A mission with a kaisou of 0 queues no enemy, boss or
		// defense models.
		for (int j = 0; j < actMissionData.kaisou; j++)
		{
			ActFloorSetData actFloorSetData_kaisou = CActStage.GetActFloorSetData_kaisou(actMissionData, ActMainCore.m_stage_set, j);
			ActFloorData actFloorData_kaisou = CActStage.GetActFloorData_kaisou(actFloorSetData_kaisou, ActMainCore.m_stage_set, j);
			ActPlacementData actPlacementData_kaisou = CActStage.GetActPlacementData_kaisou(actFloorData_kaisou, ActMainCore.m_stage_set, j);
			// Each floor has 20 placement stages with 8 enemy entries each. An enemy's model is
			// reached in three steps: AI id, then that AI's job_id, then the enemy data's
			// model_id.
			for (int k = 0; k < 20; k++)
			{
				if (actPlacementData_kaisou.place_stage[k].place_en != ACT_PLACEMENT_EN.NONE)
				{
					ActPlaceStageData actPlaceStageData = actPlacementData_kaisou.place_stage[k];
					ActPlacementEnData actPlacementEnData = CActStage.GetActPlacementEnData(actPlaceStageData.place_en);
					for (int l = 0; l < 8; l++)
					{
						if (actPlacementEnData.enemy[l].ai_id != ACT_EN_AI.NONE)
						{
							ACT_EN_AI ai_id = actPlacementEnData.enemy[l].ai_id;
							ActAiEnData actEnAiData = CActCharaBase.GetActEnAiData(ai_id);
							ActEnemyData actEnemyData = CActCharaBase.GetActEnemyData((ACT_EN_JOB)actEnAiData.job_id);
							string text2 = actEnemyData.model_id.ToString();
							string assetPath2 = "Assets/Application/Prefabs/Action/Model/Character/" + text2.ToLower() + ".prefab";
							AssetBundleData.AddUnload(ABD.GetDataFullPath(assetPath2));
						}
					}
				}
			}
			// The five boss slots follow the same chain: boss AI id, then job_id, then the boss
			// data's model_id.
			for (int m = 0; m < 5; m++)
			{
				if (actPlacementData_kaisou.boss[m].ai_id != ACT_ENB_AI.NONE)
				{
					ActAiEnbData actEnbAiData = CActCharaBase.GetActEnbAiData(actPlacementData_kaisou.boss[m].ai_id);
					ActEnemyBossData actEnemyBossData = CActCharaBase.GetActEnemyBossData((ACT_ENB_JOB)actEnbAiData.job_id);
					string text3 = actEnemyBossData.model_id.ToString();
					string assetPath3 = "Assets/Application/Prefabs/Action/Model/Character/" + text3.ToLower() + ".prefab";
					AssetBundleData.AddUnload(ABD.GetDataFullPath(assetPath3));
				}
			}
			// The two defense units take their model from the player data of the defense entry's
			// job_id.
			for (int n = 0; n < 2; n++)
			{
				if (actPlacementData_kaisou.pl_def[n] != ACT_PL_DEF.NONE)
				{
					ActPlDefenseData actPlDefenseData = CActCharaBase.GetActPlDefenseData(actPlacementData_kaisou.pl_def[n]);
					ActPlayerData actPlayerData2 = CActCharaBase.GetActPlayerData(actPlDefenseData.job_id);
					string text4 = actPlayerData2.model_id.ToString();
					string assetPath4 = "Assets/Application/Prefabs/Action/Model/Character/" + text4.ToLower() + ".prefab";
					AssetBundleData.AddUnload(ABD.GetDataFullPath(assetPath4));
				}
			}
		}
	}

	/// <summary>
	/// Loads the action stage over several frames. It queues and waits for asset bundles, sets up
	/// skills, creates the effect and fly managers, allocates the character arrays, loads the stage
	/// and players, and attaches the camera. The yields spread the work across frames, and
	/// m_abort_end is checked after most of them. m_load_ok is set only when every step has run.
	/// </summary>
	private IEnumerator LoadCoroutine()
	{
		if (ActMainCore.m_abort_end)
			yield break;

		// Cleared first so that a true value left by an earlier load cannot end the wait below
		// early.
		ActMainCore.m_ActionLoadComplete = false;
		LoadActionAssetBundle();

		if (null != SingletonBase<AssetBundleWaitMain>.Instance)
		{
			SingletonBase<AssetBundleWaitMain>.Instance.UpdateDownloadDataNum();
		}

		bool indicator = false;
		// LoadStart returning false is treated as nothing to wait for; on true, this method never
		// sets the flag itself, so the loop waits for it to be set elsewhere.
		if (AssetBundleLoad.Instance.LoadStart(new Action<bool>(this.loadCallbackAssetBandleData), indicator))
		{
			ActMainCore.m_ActionLoadComplete = false;
		}
		else
		{
			ActMainCore.m_ActionLoadComplete = true;
		}

		// Polls once per frame; m_abort_end is not checked while waiting here.
		while (!ActMainCore.m_ActionLoadComplete)
		{
			yield return null;
		}

		SingletonBase<AssetBundleWaitMain>.Instance.Complete();

		// When m_sim_skill_ok is false, every active player's seven skill slots are rebuilt from
		// their job's ActPlayerData. Each slot gets its id, effect level and SP cost from that
		// data, and its cooldown is reset to 0.
		if (!m_sim_skill_ok)
		{
			for (int i = 0; i < 6; i++)
			{
				if (ActDef.act_load_param.player[i].job != ACT_PL_JOB.NONE)
				{
					ActPlayerData actPlayerData = CActCharaBase.GetActPlayerData(ActDef.act_load_param.player[i].job);

					for (int j = 0; j < 7; j++)
					{
						// Only skill slot 0 of the local player can be overridden. For example,
						// with m_self_id 2 and m_pl_skill_set not NONE, player[2].skill_id[0]
						// becomes m_pl_skill_set. Its skill_eff_lv[0] and skill_use_sp[0] still
						// come from the job table.
						if (j == 0 && i == ActDef.m_self_id && m_pl_skill_set != ACT_PL_SKILL.NONE)
						{
							ActDef.act_load_param.player[i].skill_id[j] = m_pl_skill_set;
						}
						else
						{
							ActDef.act_load_param.player[i].skill_id[j] = actPlayerData.skill[j];
						}
						ActDef.act_load_param.player[i].skill_eff_lv[j] = actPlayerData.skill_eff_lv[j];
						ActDef.act_load_param.player[i].skill_use_sp[j] = actPlayerData.skill_sp[j];
						ActDef.act_load_param.player[i].skill_cool_down[j] = 0;
					}
				}
			}
		}

		PerformanceChecker.PrintMemoryPerformance("==== MEMORY  1 ==== ");
		ProfilerScript.GetInstance(0).Print();

		// The manager object is parented under the core's transform, so it sits in the core's
		// hierarchy and is destroyed along with it.
		CEffectManager.CreateInstance();
		CEffectManager.m_instance_object.transform.parent = ActMainCore.m_instance.transform;
		yield return null;

		if (ActMainCore.m_abort_end)
			yield break;


		PerformanceChecker.PrintMemoryPerformance("==== MEMORY  1-0 == ");
		ProfilerScript.GetInstance(0).Print();


		CActFlyManager.Create(ActMainCore.m_instance.gameObject);
		yield return null;

		if (ActMainCore.m_abort_end)
			yield break;



		PerformanceChecker.PrintMemoryPerformance("==== MEMORY  1-1 == ");
		ProfilerScript.GetInstance(0).Print();



		// These array sizes (6 players, 40 enemies, 5 bosses) match the fixed loop bounds used
		// throughout this class. Elements stay null until the load steps fill them.
		ActMainCore.m_stage = new CActStage();
		ActMainCore.m_player = new CActPlayer[6];
		ActMainCore.m_enemy = new CActEnemy[40];
		ActMainCore.m_boss = new CActEnemyBoss[5];
		yield return null;

		if (ActMainCore.m_abort_end)
			yield break;

		if (ActMainCore.m_stage != null)
		{
			ActMainCore.m_stage.Load(ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_mission_id);
		}

		PerformanceChecker.PrintMemoryPerformance("==== MEMORY  1-2 == ");
		ProfilerScript.GetInstance(0).Print();
		yield return null;

		if (ActMainCore.m_abort_end)
			yield break;

		PerformanceChecker.PrintMemoryPerformance("==== MEMORY  2 ==== ");
		ProfilerScript.GetInstance(0).Print();

		// The local slot always gets a CActPlayerSelf, even when its job is NONE. Ghost players
		// with a job also get a CActPlayerSelf, other players with a job get a CActPlayerFriend,
		// and empty slots become null. One player is loaded per frame. Slots 4 and 5 may later be
		// replaced by defense units in LoadStageCoroutine.
		for (int i = 0; i < 6; i++)
		{
			if (ActMainCore.m_abort_end)
				yield break;

			if (i == ActDef.m_self_id)
			{
				ActMainCore.m_player[i] = new CActPlayerSelf(i);
				ActMainCore.m_player[i].Load(ActDef.act_load_param.player[i].job);
			}
			else if (ActDef.act_load_param.player[i].job != ACT_PL_JOB.NONE && ActDef.act_load_param.player[i].ghost)
			{
				ActMainCore.m_player[i] = new CActPlayerSelf(i);
				ActMainCore.m_player[i].Load(ActDef.act_load_param.player[i].job);
			}
			else if (ActDef.act_load_param.player[i].job != ACT_PL_JOB.NONE)
			{
				ActMainCore.m_player[i] = new CActPlayerFriend(i);
				ActMainCore.m_player[i].Load(ActDef.act_load_param.player[i].job);
			}
			else
			{
				ActMainCore.m_player[i] = null;
			}
			yield return null;
		}

		PerformanceChecker.PrintMemoryPerformance("==== MEMORY  2-1 ==== ");
		ProfilerScript.GetInstance(0).Print();

		// If no object named ActMainCamera exists, m_camera is left unchanged. InitAction later
		// dereferences m_camera without a null check.
		var camera_object = GameObject.Find("ActMainCamera");
		if (camera_object != null)
		{
			ActMainCore.m_camera = (camera_object.AddComponent(typeof(ActCamera)) as ActCamera);
			if (ActMainCore.m_camera != null)
			{
				// The self slot is non-null here, because the loop above always constructs it.
				ActMainCore.m_camera.m_targetTransform = ActMainCore.m_player[ActDef.m_self_id].m_model.m_mdl.transform;
			}
		}

		yield return null;

		// Reached only if no abort check fired, so callers can use this flag to tell a finished
		// load from an aborted one.
		ActMainCore.m_load_ok = true;

		yield return null;
	}

	/// <summary>
	/// Scene-loaded callback registered by LoadStageCoroutine. It sets the flag that the coroutine
	/// polls before it moves on to the UI.
	/// </summary>
	private void LoadedStageScene()
	{
		ActMainCore.m_stage_load_end = true;
	}

	/// <summary>
	/// Loads the current floor. It resolves the floor data, starts the scene change, and builds the
	/// defense, enemy and boss instances while the scene loads. It then waits for the scene, the
	/// act_ui scene and the UI's own load before setting BGM and m_load_stage_ok.
	/// </summary>
	private IEnumerator LoadStageCoroutine()
	{
		if (ActMainCore.m_abort_end)
		{
			yield break;
		}
		PerformanceChecker.PrintMemoryPerformance("==== MEMORY  3 ==== ");
		ProfilerScript.GetInstance(0).Print();

		ActMissionData mission_data = CActStage.GetActMissionData(ActMainCore.m_stage_set.m_mission_id);
		// The floor index is passed through ActDef.Clampi with bounds 0 and kaisou - 1, and
		// written back, before it is used for any floor lookup.
		ActMainCore.m_stage_set.m_kaisou = ActDef.Clampi(ActMainCore.m_stage_set.m_kaisou, 0, mission_data.kaisou - 1);
		ActFloorSetData floor_set_data = CActStage.GetActFloorSetData_kaisou(mission_data, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);
		ActFloorData floor_data = CActStage.GetActFloorData_kaisou(floor_set_data, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);
		ActPlacementData place_data = CActStage.GetActPlacementData_kaisou(floor_data, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);
		// The flag is cleared and the delegate registered before ChangeScene is called, so the
		// completion callback is in place before the load begins.
		ActMainCore.m_stage_load_end = false;
		SceneManager.SetLoadedSceneDelegate(new Action(this.LoadedStageScene));

		SceneManager.ChangeScene(floor_data.floor_prefab_name, SceneManager.Type.Level, false, 0.5f, false, true, new KeyValuePair<string, object>[0]);

		// Defense entry i goes to player slot 4 + i, so pl_def[0] uses slot 4 and pl_def[1] uses
		// slot 5. This replaces whatever LoadCoroutine put in those slots.
		for (int i = 0; i < 2; i++)
		{
			if (place_data.pl_def[i] != ACT_PL_DEF.NONE)
			{
				ActPlDefenseData actPlDefenseData = CActCharaBase.GetActPlDefenseData(place_data.pl_def[i]);
				int num = 4 + i;
				ActMainCore.m_player[num] = new CActPlayerDefense(num);
				ActMainCore.m_player[num].Load(actPlDefenseData.job_id);
			}
		}

		// Enemies are packed densely in walk order: placement stage first, then entry, with NONE
		// entries skipped. For example, if stage 0 has 3 enemies and stage 1 has 2, they get
		// indices 0–2 and 3–4. InitAction repeats this exact walk to find each enemy again, so the
		// two walks must stay identical.
		int en_count = 0;

		for (int k = 0; k < 20; k++)
		{
			if (place_data.place_stage[k].place_en != ACT_PLACEMENT_EN.NONE)
			{
				ActPlaceStageData place_stage_data = place_data.place_stage[k];
				ActPlacementEnData place_en_data = CActStage.GetActPlacementEnData(place_stage_data.place_en);

				for (int l = 0; l < 8; l++)
				{
					if (place_en_data.enemy[l].ai_id != ACT_EN_AI.NONE)
					{
						int num = en_count;
						ActMainCore.m_enemy[num] = new CActEnemy(num);

						ACT_EN_AI ai_id = place_en_data.enemy[l].ai_id;
						// m_enemy_ai_set overrides the AI of enemy index 0 only.
						if (num == 0 && m_enemy_ai_set != ACT_EN_AI.NONE)
						{
							ai_id = m_enemy_ai_set;
						}
						ActMainCore.m_enemy[num].Load(ai_id);
						en_count++;
						// This break leaves only the inner 8-entry loop; the loop over placement
						// stages continues.
						if (en_count > 40)
						{
							ActDef.DEBUG_BREAK();
							break;
						}
					}
				}
			}
		}
		yield return null;

		if (ActMainCore.m_abort_end)
		{
			yield break;
		}
		PerformanceChecker.PrintMemoryPerformance("==== MEMORY  4 ==== ");
		ProfilerScript.GetInstance(0).Print();

		for (int m = 0; m < 5; m++)
		{
			if (place_data.boss[m].ai_id != ACT_ENB_AI.NONE)
			{
				ActAiEnbData actEnbAiData = CActCharaBase.GetActEnbAiData(place_data.boss[m].ai_id);
				ActEnemyBossData actEnemyBossData = CActCharaBase.GetActEnemyBossData((ACT_ENB_JOB)actEnbAiData.job_id);

				// The boss class is chosen from the AI's job id. An unlisted job hits DEBUG_BREAK
				// and leaves the slot as it was, which is null for a freshly allocated array. The
				// null check below then skips Load for that slot.
				switch ((ACT_ENB_JOB)actEnbAiData.job_id)
				{
					case ACT_ENB_JOB.BGZ_1:
						ActMainCore.m_boss[m] = new CActEnemyBossBygZam(place_data.boss[m].ai_id, m);
						break;
					case ACT_ENB_JOB.BOSS_APS:
						ActMainCore.m_boss[m] = new CActEnemyBossAPS(place_data.boss[m].ai_id, m);
						break;
					case ACT_ENB_JOB.ADZ_1:
						ActMainCore.m_boss[m] = new CActEnemyBossAdz(place_data.boss[m].ai_id, m);
						break;
					case ACT_ENB_JOB.GP2_1:
						ActMainCore.m_boss[m] = new CActEnemyBossGp2(place_data.boss[m].ai_id, m);
						break;
					case ACT_ENB_JOB.PRV_1:
						ActMainCore.m_boss[m] = new CActEnemyBossPrv(place_data.boss[m].ai_id, m);
						break;
					case ACT_ENB_JOB.PSY_1:
						ActMainCore.m_boss[m] = new CActEnemyBossPsy(place_data.boss[m].ai_id, m);
						break;
					case ACT_ENB_JOB.DST_1:
						ActMainCore.m_boss[m] = new CActEnemyBossDst(place_data.boss[m].ai_id, m);
						break;
					case ACT_ENB_JOB.QUB_1:
						ActMainCore.m_boss[m] = new CActEnemyBossQub(place_data.boss[m].ai_id, m);
						break;
					case ACT_ENB_JOB.SZB_1:
						ActMainCore.m_boss[m] = new CActEnemyBossSzb(place_data.boss[m].ai_id, m);
						break;
					case ACT_ENB_JOB.WZE_1:
						ActMainCore.m_boss[m] = new CActEnemyBossWze(place_data.boss[m].ai_id, m);
						break;
					case ACT_ENB_JOB.TNX_1:
						ActMainCore.m_boss[m] = new CActEnemyBossTnx(place_data.boss[m].ai_id, m);
						break;
					default:
						ActDef.DEBUG_BREAK();
						break;
				}

				if (ActMainCore.m_boss[m] != null)
				{
					ActMainCore.m_boss[m].Load(actEnemyBossData.model_id);
				}
				// The raid flag and the five-minute time state are set from the boss data even
				// when no boss instance was created for this slot.
				if (actEnemyBossData.raid_boss == 1)
				{
					ActMainCore.m_is_raid_boss = true;
					ActMainCore.m_time_state = ACT_TIME_STATE.NOKORI_5_MIN;
				}
			}
		}
		yield return null;

		if (ActMainCore.m_abort_end)
		{
			yield break;
		}
		PerformanceChecker.PrintMemoryPerformance("==== MEMORY  5 ==== ");
		ProfilerScript.GetInstance(0).Print();

		// Waits for LoadedStageScene. The UI scene is then loaded additively only if m_ui is still
		// null, and the code waits until m_ui is assigned elsewhere and reports IsLoadComplete.
		while (!ActMainCore.m_stage_load_end)
		{
			yield return null;
		}
		if (ActMainCore.m_ui == null)
		{
			SceneManager.LoadAdditive("act_ui");
		}
		while (ActMainCore.m_ui == null)
		{
			yield return null;
		}
		while (!ActMainCore.m_ui.IsLoadComplete)
		{
			yield return null;
		}
		// With the debug BGM switch on, music is left alone. Otherwise the floor track is loaded
		// when it differs from the current one or when none is loaded. For example, if track A is
		// playing and the floor wants B, A is unloaded, B is loaded and recorded, and B starts. If
		// the floor wants A, nothing is reloaded.
		if (DBGPRM != null && DBGPRM.SOUND_BGM_OFF)
		{
		}
		else if (ActMainCore.m_bgm_index != floor_data.bgm || ActMainCore.m_bgm_index == BgmManager.BGM_INDEX.None)
		{
			if (ActMainCore.m_bgm_index != BgmManager.BGM_INDEX.None)
			{
				BgmManager.Unload(ActMainCore.m_bgm_index);
			}
			BgmManager.Load(floor_data.bgm);
			ActMainCore.m_bgm_index = floor_data.bgm;
			BgmManager.ChangeBGM(floor_data.bgm);
		}
		// Unregisters the callback added before ChangeScene, so later scene loads no longer set
		// m_stage_load_end.
		SceneManager.RemoveLoadedSceneDelegate(new Action(this.LoadedStageScene));
		PerformanceChecker.PrintMemoryPerformance("==== MEMORY  6 ==== ");
		ProfilerScript.GetInstance(0).Print();
		// Talk texture loading happens only when the placement names a talk character.
		if (place_data.en_talk_chara != string.Empty)
		{
			ActMainCore.m_ui.LoadEnTalkTexture(place_data.en_talk_chara);
		}
		// Set last, after the scene, UI and BGM are all in place.
		ActMainCore.m_load_stage_ok = true;
	}

	/// <summary>
	/// Resets the current floor to its starting state using the objects built by the two load
	/// coroutines. It clears per-floor counters, fills level-based parameters, positions players,
	/// enemies and bosses, and sets up the camera, stage, passive skills, UI and combo. It
	/// dereferences m_camera, m_ui and m_player[m_self_id] without null checks.
	/// </summary>
	private static void InitAction()
	{
		CActFlyManager.Init();

		ActMainCore.m_clear_type = ACT_CLEAR_TYPE.NONE;
		ActMainCore.m_clear_muteki = false;
		ActMainCore.m_force_floor_clear = false;
		ActMainCore.m_tower_clear = false;

		// Sync, continue and score counters for all six slots are cleared, along with the three
		// item counters.
		for (int i = 0; i < 6; i++)
		{
			ActMainCore.m_sync_init_ok[i] = 0;
			ActMainCore.m_sync_start_ok[i] = 0;
			ActMainCore.m_continue_wait[i] = 0;
			ActMainCore.m_continue_time[i] = 0f;
			ActDef.act_sim_data.gekiha_count[i] = 0;
			ActDef.act_sim_data.gekiha_point[i] = 0;
		}
		for (int j = 0; j < 3; j++)
		{
			ActDef.act_sim_data.item_count[j] = 0;
		}


		ActMissionData actMissionData = CActStage.GetActMissionData(ActMainCore.m_stage_set.m_mission_id);
		ActMainCore.m_stage_set.m_kaisou = ActDef.Clampi(ActMainCore.m_stage_set.m_kaisou, 0, actMissionData.kaisou - 1);
		ActFloorSetData actFloorSetData_kaisou = CActStage.GetActFloorSetData_kaisou(actMissionData, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);
		ActFloorData actFloorData_kaisou = CActStage.GetActFloorData_kaisou(actFloorSetData_kaisou, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);
		ActPlacementData actPlacementData_kaisou = CActStage.GetActPlacementData_kaisou(actFloorData_kaisou, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);
		// When m_start_set_flag is set, effects are reset. Level-based parameters, attributes and
		// status values are then recomputed for flagged players, unless m_sim_param_ok says they
		// are already supplied.
		if (ActMainCore.m_start_set_flag)
		{
			CEffectManager.Init();

			for (int k = 0; k < 6; k++)
			{
				if (ActDef.act_load_param.player_flag[k] == 1)
				{
					if (!ActMainCore.m_sim_param_ok)
					{
						CActCharaBase.GetActPlayerLvParamData(ref ActDef.act_load_param.player[k].param, ActDef.act_load_param.player[k].lv, ActDef.act_load_param.player[k].job);
						CActCharaBase.GetActPlayerLvAttriData(ref ActDef.act_load_param.player[k].slot_data.attribute, ActDef.act_load_param.player[k].lv, ActDef.act_load_param.player[k].job);
						CActCharaBase.GetActPlayerLvStParamData(ref ActDef.act_load_param.player[k].slot_data.st_param, ActDef.act_load_param.player[k].lv, ActDef.act_load_param.player[k].job);
					}
				}
			}
		}

		// Defense slots are flagged and given their defense job. SetPlDefParam needs m_player[4 +
		// l] to be non-null, which holds when LoadStageCoroutine built it from the same floor's
		// pl_def entries.
		for (int l = 0; l < 2; l++)
		{
			if (actPlacementData_kaisou.pl_def[l] != ACT_PL_DEF.NONE)
			{
				ActPlDefenseData actPlDefenseData = CActCharaBase.GetActPlDefenseData(actPlacementData_kaisou.pl_def[l]);
				int num = 4 + l;
				ActDef.act_load_param.player_flag[num] = 1;
				ActDef.act_load_param.player[num].lv = 1; //防衛対象は素のレベル固定として扱う
				ActDef.act_load_param.player[num].job = actPlDefenseData.job_id;

				ActMainCore.m_player[num].SetPlDefParam(ref ActDef.act_load_param.player[num], actPlacementData_kaisou.pl_def[l]);
			}
		}

		//------------------------------------------------------------------ 制限時間取得
		ActDef.act_sim_data.time = ActDef.act_load_param.floor_time[ActMainCore.m_stage_set.m_kaisou];

		// Each non-null player is placed at its floor placement entry, with position x, y, z and
		// angle.
		for (int m = 0; m < 6; m++)
		{
			if (ActMainCore.m_player[m] != null)
			{
				ActPlacePlayer actPlacePlayer = actPlacementData_kaisou.player[m];
				ActMainCore.m_player[m].Init(actPlacePlayer.x, actPlacePlayer.y, actPlacePlayer.z, actPlacePlayer.ang);
			}
		}

		// The id stored here is what ExecAction compares with m_self_id to decide whether to run
		// this defense unit's AI.
		for (int n = 0; n < 2; n++)
		{
			if (actPlacementData_kaisou.pl_def[n] != ACT_PL_DEF.NONE)
			{
				int num2 = 4 + n;
				ActMainCore.m_player[num2].m_think_player_id = ActMainCore.CalcDefenseCalcPlayer(n, -1);
				ActMainCore.m_player[num2].m_defense_job = actPlacementData_kaisou.pl_def[n];
			}
		}

		// The camera yaw offset is reset to 0, the angle is forced, and the distance is taken from
		// the local player's job data. Exec(1) is then run once.
		ActPlayerData actPlayerData = CActCharaBase.GetActPlayerData((ACT_PL_JOB)ActMainCore.m_player[ActDef.m_self_id].m_job);
		ActMainCore.m_camera.m_add_ang_y = 0f;
		ActMainCore.m_camera.SetForceAngleCameraPos(ActMainCore.m_camera.m_add_ang_y);
		ActMainCore.m_camera.m_add_dist_chara = actPlayerData.add_camera_dist;
		ActMainCore.m_camera.Exec(1);

		//バトル開始時のスキルアイテム所有数をセット
		for (int np = 0; np < 6; ++np)
		{
			for (int i_skill_id = 0; i_skill_id < 7; ++i_skill_id)
			{
				ActDef.act_sim_data.skill_item_count[np, i_skill_id] = ActDef.act_load_param.player[np].skill_item_count[i_skill_id];
			}
		}

		// num3 repeats LoadStageCoroutine's enemy walk, so num is the same index that enemy was
		// created under. The talk message goes to the enemy at en_talk_place_stage_idx and
		// en_talk_idx, but only when a message is present.
		int num3 = 0;
		for (int m = 0; m < 20; m++)
		{
			if (actPlacementData_kaisou.place_stage[m].place_en != ACT_PLACEMENT_EN.NONE)
			{
				ActPlaceStageData actPlaceStageData = actPlacementData_kaisou.place_stage[m];
				ActPlacementEnData actPlacementEnData = CActStage.GetActPlacementEnData(actPlaceStageData.place_en);

				for (int k = 0; k < 8; k++)
				{
					if (actPlacementEnData.enemy[k].ai_id != ACT_EN_AI.NONE)
					{
						int num = num3;
						if (ActMainCore.m_enemy[num] != null)
						{
							ActMainCore.m_enemy[num].Init(actPlacementData_kaisou, actPlaceStageData, m, k, actPlacementEnData.enemy[k]);
							if (actPlacementData_kaisou.en_talk_place_stage_idx == m && actPlacementData_kaisou.en_talk_idx == k &&
								actPlacementData_kaisou.en_talk_msg != string.Empty)
							{
								ActMainCore.m_ui.SetEnTalkParam(actPlacementData_kaisou.en_talk_msg, ACT_CHARA_TYPE.ENEMY, num);
							}
						}

						num3++;
						if (num3 > 40)
						{
							ActDef.DEBUG_BREAK();
							break;
						}
					}
				}
			}
		}

		// Bosses use their slot index directly, not a packed counter. A boss whose index equals
		// enb_talk_idx gets the talk message without the message-present check used for enemies.
		for (int k = 0; k < 5; k++)
		{
			if (ActMainCore.m_boss[k] != null)
			{
				ActMainCore.m_boss[k].Init(k, actPlacementData_kaisou.boss[k].x, actPlacementData_kaisou.boss[k].y, actPlacementData_kaisou.boss[k].z, actPlacementData_kaisou.boss[k].ang,
											actPlacementData_kaisou.boss_wait_time, actPlacementData_kaisou.enb_talk_idx);
				if (actPlacementData_kaisou.enb_talk_idx == k)
				{
					ActMainCore.m_ui.SetEnTalkParam(actPlacementData_kaisou.en_talk_msg, ACT_CHARA_TYPE.ENEMY_BOSS, k);
				}
			}
		}

		// The stage is initialised after all characters are placed.
		ActMainCore.m_stage.Init(ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_mission_id, ActMainCore.m_stage_set.m_kaisou);

		// Passive skills are applied only to players that report IsCalc.
		for (int k = 0; k < 6; k++)
		{
			if (ActMainCore.m_player[k] != null && ActMainCore.m_player[k].IsCalc())
			{
				ActMainCore.m_player[k].SetPassiveSkill();
			}
		}

		ActMainCore.m_floor_start_player_count = ActMainCore.CalcFloorStartPlayerCount();

		ActMainCore.InitUI();

		ActMainCore.InitCombo();
	}

	/// <summary>
	/// Fills the HUD. The local player goes to SetPlayerData. Other non-defense players whose
	/// m_setudan_end is 0 get friend indices numbered consecutively from 0. For example, with self
	/// 0, player 2 absent and players 1 and 3 present, friend 0 is player 1 and friend 1 is player
	/// 3.
	/// </summary>
	private static void InitUI()
	{
		ActMainCore.m_ui.Init();

		int num = 0;
		for (int i = 0; i < 6; i++)
		{
			if (ActMainCore.m_player[i] != null && !ActDef.IsPlayerDefenseIdx(i) && ActMainCore.m_setudan_end[i] == 0)
			{
				ActPlayerData actPlayerData = CActCharaBase.GetActPlayerData((ACT_PL_JOB)ActMainCore.m_player[i].m_job);
				if (ActDef.m_self_id == i)
				{
					ActMainCore.m_ui.SetPlayerData(i, ActDef.act_load_param.player[i], actPlayerData);
				}
				else
				{
					ActMainCore.m_ui.SetFriendData(num, i, ActDef.act_load_param.player[i], actPlayerData);
					num++;
				}
			}
		}

		if (ActMainCore.m_player[ActDef.m_self_id] != null)
		{
			// The local player's skill slots 2–4 map to UI icons 0–2. An icon is shown as active
			// when skill_active for that slot is 1.
			for (int j = 2; j <= 4; j++)
			{
				int skill_idx = j - 2;
				ACT_PL_SKILL act_pl_skill = ActMainCore.m_player[ActDef.m_self_id].m_skill_id[j];
				ActPlayerSkillData actPlayerSkillData = CActCharaBase.GetActPlayerSkillData(act_pl_skill);
				ActMainCore.m_ui.SetSkillIcon(skill_idx, actPlayerSkillData.skill_icon_type, actPlayerSkillData.skill_icon_col, ActDef.act_load_param.player[ActDef.m_self_id].skill_active[j] == 1);
			}
		}

		// The floor lookup is repeated here because InitUI does not receive InitAction's locals.
		ActMissionData actMissionData = CActStage.GetActMissionData(ActMainCore.m_stage_set.m_mission_id);
		ActMainCore.m_stage_set.m_kaisou = ActDef.Clampi(ActMainCore.m_stage_set.m_kaisou, 0, actMissionData.kaisou - 1);
		ActFloorSetData actFloorSetData_kaisou = CActStage.GetActFloorSetData_kaisou(actMissionData, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);
		ActFloorData actFloorData_kaisou = CActStage.GetActFloorData_kaisou(actFloorSetData_kaisou, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);
		ActPlacementData actPlacementData_kaisou = CActStage.GetActPlacementData_kaisou(actFloorData_kaisou, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);

		//------------------------------------------------------------------ ゴール文字表示
		ActMainCore.m_ui.SetGoalText(actFloorData_kaisou.goal_type);

		// While tutorial mode is on and the tutorial has not reached END, the control buttons are
		// hidden and the tutorial starts with the local player's act_nation.
		if (ActDef.IsTutorialMode() && ActDef.TutorialState != ACT_TUTORIAL_STATE.END)
		{
			ActMainCore.m_ui.HideControlButton();
			m_ui.StartTutorial(ActDef.act_load_param.player[ActDef.m_self_id].act_nation);
		}

		// ［一時退避処理］チュートリアル中は「戦闘終了」ボタン押下機能を抑制する
		if (ActDef.IsTutorialMode())
		{
			ActMainCore.m_ui.m_ExitBtn.isEnabled = false;
		}
		else
		{
			ActMainCore.m_ui.m_ExitBtn.isEnabled = true;
		}

		// Only defense and catch goals show a goal marker, placed at goal_x and goal_z.
		if (actFloorData_kaisou.goal_type == ACT_GOAL_TYPE.DEFENSE_GOAL || actFloorData_kaisou.goal_type == ACT_GOAL_TYPE.CATCH_GOAL)
		{
			ActMainCore.m_ui.SetMissionGoal(true, actPlacementData_kaisou.goal_x, actPlacementData_kaisou.goal_z);
		}
	}

	/// <summary>
	/// Advances the action stage by one frame. It runs effects and fly objects, then players,
	/// enemies and bosses in that order. It then runs collision, attack collision, resurrection,
	/// game over, keys and continue wait, handles setudan players, and finishes with UI, combo and
	/// item boxes. It does nothing once m_abort_end is set.
	/// </summary>
	private void ExecAction()
	{
		if (ActMainCore.m_abort_end)
		{
			return;
		}
		CEffectManager.Exec();
		CActFlyManager.Exec();

		for (int i = 0; i < 6; i++)
		{
			if (ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc())
			{
				// AI runs only for players whose m_think_player_id equals m_self_id. Every calc
				// player still runs Exec, and movement is locked by the global lock or its own
				// per-player lock.
				if (ActMainCore.m_player[i].m_think_player_id == ActDef.m_self_id)
				{
					ActMainCore.m_player[i].ExecAi();
				}
				ActMainCore.m_player[i].ExecBaseBefore();
				ActMainCore.m_player[i].Exec(ActMainCore.m_force_move_lock || ActMainCore.m_force_move_lock_pl[i]);
				ActMainCore.m_player[i].ExecBaseAfter();
			}
		}

		// All 40 m_shutugen_se entries are cleared before the enemies run each frame.
		for (int j = 0; j < 40; j++)
		{
			ActMainCore.m_shutugen_se[j] = 0;
		}

		for (int k = 0; k < 40; k++)
		{
			if (ActMainCore.m_enemy[k] != null && ActMainCore.m_enemy[k].IsCalc())
			{
				ActEnemyData actEnemyData = CActCharaBase.GetActEnemyData((ACT_EN_JOB)ActMainCore.m_enemy[k].m_job);
				ActMainCore.m_enemy[k].ExecBaseBefore();
				if (!ActMainCore.m_force_move_lock)
				{
					// AI is chosen only when the enemy's target is the local player or a player
					// the local player thinks for. If the first test fails, the target slot must
					// be non-null.
					if (ActMainCore.m_enemy[k].m_tgt_player_id == ActDef.m_self_id ||
						ActMainCore.m_player[ActMainCore.m_enemy[k].m_tgt_player_id].m_think_player_id == ActDef.m_self_id)
					{
						// An enemy in a catch state runs its AI even when enemy commands are off
						// or the floor is cleared.
						if (ActMainCore.m_enemy[k].m_catch_state == ACT_CATCH_STATE.CATCH_WAIT || ActMainCore.m_enemy[k].m_catch_state == ACT_CATCH_STATE.CATCH_OK)
						{
							ActMainCore.m_enemy[k].ExecAi();
						}
						else if (this.m_enemy_com_off)
						{
							ActMainCore.m_enemy[k].m_tgt_pos = ActMainCore.m_enemy[k].m_model.m_pos;
						}
						else
						{
							// Clear invincibility, forced clear, or all players dead forces idle,
							// unless the enemy data has a nonzero dead_com_ok. An enemy that is
							// not live is also forced idle.
							if ((ActMainCore.m_clear_muteki || ActMainCore.m_force_floor_clear || ActMainCore.IsPlayerAllDead()) && actEnemyData.dead_com_ok == 0)
							{
								ActMainCore.m_enemy[k].ExecAiForceIdle();
							}
							else if (!ActMainCore.m_enemy[k].IsCalc_live())
							{
								ActMainCore.m_enemy[k].ExecAiForceIdle();
							}
							else
							{
								ActMainCore.m_enemy[k].ExecAi();
							}
						}
					}
				}
				else
				{
					// While the global move lock is on, every calc enemy gets ExecAiNone, whatever
					// its target.
					ActMainCore.m_enemy[k].ExecAiNone();
				}
				ActMainCore.m_enemy[k].Exec(ActDef.m_self_id);
				ActMainCore.m_enemy[k].ExecBaseAfter();
			}
		}

		for (int l = 0; l < 5; l++)
		{
			if (ActMainCore.m_boss[l] != null && ActMainCore.m_boss[l].IsCalc())
			{
				ActEnemyBossData actEnemyBossData = CActCharaBase.GetActEnemyBossData((ACT_ENB_JOB)ActMainCore.m_boss[l].m_job);
				ActMainCore.m_boss[l].ExecBaseBefore();
				if (!ActMainCore.m_force_move_lock)
				{
					if (ActMainCore.m_boss[l].m_tgt_player_id == ActDef.m_self_id ||
						ActMainCore.m_player[ActMainCore.m_boss[l].m_tgt_player_id].m_think_player_id == ActDef.m_self_id)
					{
						if (this.m_enemy_com_off)
						{
							ActMainCore.m_boss[l].ExecAiNone();
						}
						else if (ActMainCore.m_boss[l].m_wait_time > 0f)
						{
							ActMainCore.m_boss[l].ExecAiForceIdle();
						}
						else
						{
							if ((ActMainCore.m_force_floor_clear || ActMainCore.IsPlayerAllDead()) && actEnemyBossData.dead_com_ok == 0)
							{
								ActMainCore.m_boss[l].ExecAiForceIdle();
							}
							else if (!ActMainCore.m_boss[l].IsCalc_live())
							{
								ActMainCore.m_boss[l].ExecAiForceIdle();
							}
							else
							{
								ActMainCore.m_boss[l].ExecAi();
							}
						}
					}
				}
				else
				{
					ActMainCore.m_boss[l].ExecAiNone();
				}
				ActMainCore.m_boss[l].Exec(ActDef.m_self_id);
				ActMainCore.m_boss[l].ExecBaseAfter();
			}
		}

		Collision();
		AttackCollision();
		ExecResurrection();
		CalcGameOver();

		ExecKey();

		CalcContinueWait();

		// CheckSetudanPlayer fills one int per slot. The retarget step runs only when it returns
		// true and some slot has both m_setudan_end 0 and an array value of 0.
		int[] array = new int[6];
		for (int i = 0; i < 6; i++)
		{
			array[i] = 0;
		}
		if (CheckSetudanPlayer(ref array))
		{
			bool flag = false;
			for (int i = 0; i < 6; i++)
			{
				if (ActMainCore.m_setudan_end[i] == 0 && array[i] == 0)
				{
					flag = true;
				}
			}
			if (flag)
			{
				CalcSetudanEnemyTarget(array);
				// Only boss slot 0 is recalculated, and only when a raid boss is active. Only
				// array entries 0 to 3 are passed to it.
				if (ActMainCore.m_is_raid_boss && ActMainCore.m_boss[0] != null && ActMainCore.m_boss[0].IsCalc())
				{
					ActMainCore.m_boss[0].RecalcRaidBossHP(array[0], array[1], array[2], array[3]);
				}
			}
		}
		ExecUI();

		ExecCombo();

		// Item boxes are stepped last, after UI and combo.
		ActMainCore.m_stage.ExecItemBox();
	}
}
