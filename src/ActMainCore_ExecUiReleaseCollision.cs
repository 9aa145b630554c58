/*
 * Runs the action scene's per-frame HUD, timer, late-update and collision passes, and tears the
 * scene down, all through static state on ActMainCore. Every routine reads the shared arrays
 * m_player (6 slots), m_enemy (40) and m_boss (5). Release nulls those arrays, so it must run
 * after the other routines for a session. ExecUI and LateExecAction check for null arrays, but
 * Collision expects all three to be allocated. ReleaseStage frees only player slots 4 and 5 plus
 * every enemy and boss; Release then releases the rest and drops the references.
 */
using UnityEngine;

public partial class ActMainCore : MonoBehaviour
{
	/// <summary>
	/// Fills the HUD from players whose m_setudan_end is zero: the local player gets HP, EN and
	/// three skill cooldowns, and other non-defense players get friend HP gauges.
	/// </summary>
	private static void ExecUI()
	{
		if (ActMainCore.m_player == null)
		{
			return;
		}
		if (ActMainCore.m_ui == null)
		{
			return;
		}
		// This is the next free friend gauge slot, and it advances only for players actually
		// shown. If self is 0 and slot 2 is null, players 1 and 3 fill friend slots 0 and 1.
		int num = 0;
		for (int i = 0; i < 6; i++)
		{
			if (ActMainCore.m_player[i] == null || ActMainCore.m_setudan_end[i] != 0)
			{
				continue;
			}
			if (ActDef.m_self_id == i)
			{
				// Frame values are scaled by 0.01 before reaching the UI, so a frame value of 75
				// becomes 0.75.
				float hP = ActMainCore.m_player[i].GetHpFrame() * 0.01f;
				float sP = ActMainCore.m_player[i].GetSpFrame() * 0.01f;
				ActMainCore.m_ui.SetHP(hP);
				ActMainCore.m_ui.SetEN(sP);
				// Skill frames 2 to 4 map onto UI charge indices 0 to 2 through idx = j - 2.
				for (int j = 2; j <= 4; j++)
				{
					int idx = j - 2;
					float coolDownRate = ActMainCore.m_player[i].GetCoolDownRate((ACT_SKILL_WAKU)j);
					ActMainCore.m_ui.SkillCharge(coolDownRate, idx);
				}
			}
			else if (!ActDef.IsPlayerDefenseIdx(i))
			{
				// Players matching IsPlayerDefenseIdx get no gauge and don't use up a friend slot.
				float hP = ActMainCore.m_player[i].GetHpFrame() * 0.01f;
				ActMainCore.m_ui.SetFriendHP(hP, num);
				num++;
			}
		}
	}

	/// <summary>
	/// Works out the seconds left, steps the warning state at 600, 300 and 60 seconds, and handles
	/// timeout once the time left is negative.
	/// </summary>
	private static void ExecTimeState()
	{
		long num = ActMainCore.m_now_time.Ticks - ActDef.act_load_param.start_time.Ticks;
		// Ticks are 100 ns, so dividing by 10,000,000 gives seconds: 3,000,000,000 ticks become
		// 300 s.
		float num2 = (float)num / 10000000f;
		float num3 = 0f;
		num3 = ((!ActMainCore.m_is_raid_boss) ? (ActMainCore.FLOOR_CLEAR_TIME - num2) : (ActMainCore.RAID_FLOOR_TIME - num2));
		// Only one transition can happen per call, and each one restarts the 4-second draw timer.
		// If the time left drops from 700 to 50 s at once, three calls are needed to reach
		// NOKORI_1_MIN.
		if (ActMainCore.m_time_state == ACT_TIME_STATE.NOTICE_START)
		{
			if (num3 <= 600f)
			{
				ActMainCore.m_time_state = ACT_TIME_STATE.NOKORI_10_MIN;
				ActMainCore.m_time_draw_timer = 4f;
			}
		}
		else if (ActMainCore.m_time_state == ACT_TIME_STATE.NOKORI_10_MIN)
		{
			if (num3 <= 300f)
			{
				ActMainCore.m_time_state = ACT_TIME_STATE.NOKORI_5_MIN;
				ActMainCore.m_time_draw_timer = 4f;
			}
		}
		else if (ActMainCore.m_time_state == ACT_TIME_STATE.NOKORI_5_MIN && num3 <= 60f)
		{
			ActMainCore.m_time_state = ACT_TIME_STATE.NOKORI_1_MIN;
			ActMainCore.m_time_draw_timer = 4f;
		}
		// This branch runs on every call once the time is out. A raid tells a still-active boss 0
		// to leave and sets m_raid_leave; a normal floor calls SetPlayerExit instead.
		if (num3 < 0f)
		{
			if (ActMainCore.m_is_raid_boss)
			{
				if (ActMainCore.m_boss[0] != null && ActMainCore.m_boss[0].IsCalc())
				{
					ActMainCore.m_boss[0].RaidLeave();
				}
				ActMainCore.m_raid_leave = true;
			}
			else
			{
				SetPlayerExit();
			}
		}
		// The draw timer counts down by frame time only while positive, so it can stop slightly
		// below zero.
		if (!(ActMainCore.m_time_draw_timer > 0f))
		{
			return;
		}
		ActMainCore.m_time_draw_timer -= Time.deltaTime;
	}

	/// <summary>
	/// Calls LateExec on players, then enemies, then bosses. Players need only a non-null slot,
	/// while enemies and bosses must also report IsCalc.
	/// </summary>
	private static void LateExecAction()
	{
		for (int i = 0; i < 6; i++)
		{
			if (ActMainCore.m_player != null && ActMainCore.m_player[i] != null)
			{
				ActMainCore.m_player[i].LateExec();
			}
		}
		for (int j = 0; j < 40; j++)
		{
			if (ActMainCore.m_enemy != null && ActMainCore.m_enemy[j] != null && ActMainCore.m_enemy[j].IsCalc())
			{
				ActMainCore.m_enemy[j].LateExec();
			}
		}
		for (int k = 0; k < 5; k++)
		{
			if (ActMainCore.m_boss != null && ActMainCore.m_boss[k] != null && ActMainCore.m_boss[k].IsCalc())
			{
				ActMainCore.m_boss[k].LateExec();
			}
		}
	}

	/// <summary>
	/// Clears m_is_init_end, then releases and nulls only player slots 4 and 5 (num = 4 + i),
	/// leaving slots 0 to 3 set. It also releases and nulls every enemy and boss.
	/// </summary>
	private static void ReleaseStage()
	{
		ActMainCore.m_is_init_end = false;
		if (ActMainCore.m_player != null)
		{
			for (int i = 0; i < 2; i++)
			{
				int num = 4 + i;
				if (ActMainCore.m_player[num] != null)
				{
					ActMainCore.m_player[num].Release();
					ActMainCore.m_player[num] = null;
				}
			}
		}
		for (int j = 0; j < 40; j++)
		{
			if (ActMainCore.m_enemy != null && ActMainCore.m_enemy[j] != null)
			{
				ActMainCore.m_enemy[j].Release();
				ActMainCore.m_enemy[j] = null;
			}
		}
		for (int k = 0; k < 5; k++)
		{
			if (ActMainCore.m_boss != null && ActMainCore.m_boss[k] != null)
			{
				ActMainCore.m_boss[k].Release();
				ActMainCore.m_boss[k] = null;
			}
		}
	}

	/// <summary>
	/// Unloads assets and BGM, restores option volume and multi-touch state, removes the act_ui and
	/// waiting scenes, and releases actors, stage and tables. It then nulls every static reference,
	/// so any later frame routine finds null arrays.
	/// </summary>
	private static void Release()
	{
		if (m_ActionLoadComplete)
		{
			UnloadActionAssetBundle();
		}
		TouchEffectManager.Hidden = false;
		if (ActMainCore.m_bgm_index != 0)
		{
			BgmManager.Unload(ActMainCore.m_bgm_index);
		}
		// Resetting to None keeps a second Release from unloading the same BGM again.
		ActMainCore.m_bgm_index = BgmManager.BGM_INDEX.None;
		ActMainCore.m_is_load_end = false;
		ActMainCore.m_is_init_end = false;
		// Volume is the option ratio, so volumeBGM 5 with VOLUME_MAX 10 gives 0.5.
		CriAtomWrapper.SetBGMVolume((float)OptionContext.volumeBGM / (float)OptionContext.VOLUME_MAX);
		UIManager.DisabledMultiTouch();
		if (SceneManager.IsExistScene("act_ui"))
		{
			SceneManager.RemoveScene("act_ui");
		}
		if (SceneManager.IsExistScene("waiting"))
		{
			SceneManager.RemoveScene("waiting");
		}
		ReleaseStage();
		// ReleaseStage has already nulled slots 4 and 5, so only the remaining players are
		// released here. Their slots stay set until the whole array is dropped below.
		if (ActMainCore.m_player != null)
		{
			for (int i = 0; i < 6; i++)
			{
				if (ActMainCore.m_player[i] != null)
				{
					ActMainCore.m_player[i].Release();
				}
			}
		}
		if (ActMainCore.m_stage != null)
		{
			ActMainCore.m_stage.Release();
		}
		ActLoadData.ReleaseTable();
		CActEventMgr.Release();
		ActDef.Release();
		// A scene ActLoadData object replaces LoadData and is released and destroyed, leaving
		// LoadData null. Only when none is found does the check below release an existing
		// LoadData.
		GameObject gameObject = GameObject.Find("ActLoadData");
		if (gameObject != null)
		{
			ActMainCore.LoadData = gameObject.GetComponent<ActLoadData>();
			ActMainCore.LoadData.Release();
			ActMainCore.LoadData = null;
			Object.Destroy(gameObject);
		}
		if (ActMainCore.LoadData != null)
		{
			ActMainCore.LoadData.Release();
		}
		ActDef.act_load_param.flag = false;
		ActMainCore.m_stage = null;
		ActMainCore.m_player = null;
		ActMainCore.m_enemy = null;
		ActMainCore.m_boss = null;
		ActMainCore.m_camera = null;
		ActMainCore.m_stage_set = null;
		ActMainCore.DBGPRM = null;
		ActMainCore.CTLPRM = null;
		ActMainCore.LoadData = null;
	}

	/// <summary>
	/// Pushes overlapping characters apart pair by pair. Players take part while IsCalc or
	/// IsCalc_dead_wait; enemies and bosses take part only while IsCalc.
	/// </summary>
	private void Collision()
	{
		// Starting j at i + 1 visits each unordered pair once, so six players give 15 pairs.
		for (int i = 0; i < 5; i++)
		{
			if (ActMainCore.m_player[i] == null || (!ActMainCore.m_player[i].IsCalc() && !ActMainCore.m_player[i].IsCalc_dead_wait()))
			{
				continue;
			}
			for (int j = i + 1; j < 6; j++)
			{
				if (ActMainCore.m_player[j] == null || (!ActMainCore.m_player[j].IsCalc() && !ActMainCore.m_player[j].IsCalc_dead_wait()))
				{
					continue;
				}
				ActPlayerData actPlayerData = CActCharaBase.GetActPlayerData((ACT_PL_JOB)ActMainCore.m_player[i].m_job);
				ActPlayerData actPlayerData2 = CActCharaBase.GetActPlayerData((ACT_PL_JOB)ActMainCore.m_player[j].m_job);
				float oidasi_attenuation_rate = actPlayerData.oidasi_rate;
				float oidasi_attenuation_rate2 = actPlayerData2.oidasi_rate;
				// If exactly one of the pair has m_st_change_time[1] > 0, it gets rate 0 and the
				// other 0.5; if both or neither do, the table rates stay. Example: i flagged and j
				// not gives 0 and 0.5.
				if (!(ActMainCore.m_player[i].m_st_change_time[1] > 0 && ActMainCore.m_player[j].m_st_change_time[1] > 0))
				{
					if (ActMainCore.m_player[i].m_st_change_time[1] > 0)
					{
						oidasi_attenuation_rate = 0f;
						oidasi_attenuation_rate2 = 0.5f;
					}
					else if (ActMainCore.m_player[j].m_st_change_time[1] > 0)
					{
						oidasi_attenuation_rate = 0.5f;
						oidasi_attenuation_rate2 = 0f;
					}
				}
				CActCharaBase.CalcCharaCollision(ActMainCore.m_player[i], ActMainCore.m_player[j], oidasi_attenuation_rate, oidasi_attenuation_rate2);
			}
		}
		for (int k = 0; k < 39; k++)
		{
			if (ActMainCore.m_enemy[k] == null || !ActMainCore.m_enemy[k].IsCalc())
			{
				continue;
			}
			for (int l = k + 1; l < 40; l++)
			{
				if (ActMainCore.m_enemy[l] == null || !ActMainCore.m_enemy[l].IsCalc())
				{
					continue;
				}
				ActEnemyData actEnemyData = CActCharaBase.GetActEnemyData((ACT_EN_JOB)ActMainCore.m_enemy[k].m_job);
				ActEnemyData actEnemyData2 = CActCharaBase.GetActEnemyData((ACT_EN_JOB)ActMainCore.m_enemy[l].m_job);
				float oidasi_attenuation_rate3 = actEnemyData.oidasi_rate;
				float oidasi_attenuation_rate4 = actEnemyData2.oidasi_rate;
				// Enemies follow the same rule, but the unflagged side gets 1 instead of 0.5.
				if (!(ActMainCore.m_enemy[k].m_st_change_time[1] > 0 && ActMainCore.m_enemy[l].m_st_change_time[1] > 0))
				{
					if (ActMainCore.m_enemy[k].m_st_change_time[1] > 0)
					{
						oidasi_attenuation_rate3 = 0f;
						oidasi_attenuation_rate4 = 1f;
					}
					else if (ActMainCore.m_enemy[l].m_st_change_time[1] > 0)
					{
						oidasi_attenuation_rate3 = 1f;
						oidasi_attenuation_rate4 = 0f;
					}
				}
				CActCharaBase.CalcCharaCollision(ActMainCore.m_enemy[k], ActMainCore.m_enemy[l], oidasi_attenuation_rate3, oidasi_attenuation_rate4);
			}
		}
		for (int m = 0; m < 6; m++)
		{
			if (ActMainCore.m_player[m] == null || (!ActMainCore.m_player[m].IsCalc() && !ActMainCore.m_player[m].IsCalc_dead_wait()))
			{
				continue;
			}
			for (int n = 0; n < 40; n++)
			{
				if (ActMainCore.m_enemy[n] != null && ActMainCore.m_enemy[n].IsCalc())
				{
					ActEnemyData actEnemyData3 = CActCharaBase.GetActEnemyData((ACT_EN_JOB)ActMainCore.m_enemy[n].m_job);
					// The player's rate comes from the enemy's oidasi_pl_rate, and the player's
					// own job table is not consulted.
					float oidasi_attenuation_rate5 = actEnemyData3.oidasi_pl_rate;
					float oidasi_attenuation_rate6 = actEnemyData3.oidasi_rate;
					if (!(ActMainCore.m_player[m].m_st_change_time[1] > 0 && ActMainCore.m_enemy[n].m_st_change_time[1] > 0))
					{
						if (ActMainCore.m_player[m].m_st_change_time[1] > 0)
						{
							oidasi_attenuation_rate5 = 0f;
							oidasi_attenuation_rate6 = 1f;
						}
						else if (ActMainCore.m_enemy[n].m_st_change_time[1] > 0)
						{
							oidasi_attenuation_rate5 = 1f;
							oidasi_attenuation_rate6 = 0f;
						}
					}
					CActCharaBase.CalcCharaCollision(ActMainCore.m_player[m], ActMainCore.m_enemy[n], oidasi_attenuation_rate5, oidasi_attenuation_rate6);
				}
			}
		}
		for (int num = 0; num < 6; num++)
		{
			if (ActMainCore.m_player[num] == null || (!ActMainCore.m_player[num].IsCalc() && !ActMainCore.m_player[num].IsCalc_dead_wait()))
			{
				continue;
			}
			for (int num2 = 0; num2 < 5; num2++)
			{
				if (ActMainCore.m_boss[num2] != null && ActMainCore.m_boss[num2].IsCalc())
				{
					ActEnemyBossData actEnemyBossData = CActCharaBase.GetActEnemyBossData((ACT_ENB_JOB)ActMainCore.m_boss[num2].m_job);
					float oidasi_attenuation_rate7 = actEnemyBossData.oidasi_pl_rate;
					float oidasi_attenuation_rate8 = actEnemyBossData.oidasi_rate;
					ActMotionEnemyBossData actMotionEnemyBossData = CActCharaBase.GetActMotionEnemyBossData_state((ACT_MOTION_ENB_STATE)ActMainCore.m_boss[num2].m_motion_state);
					// A boss motion with oidasi_lock 1 overrides the state-change rule, giving the
					// player 0.5 and the boss 0.
					if (actMotionEnemyBossData.lock_data[ActMainCore.m_boss[num2].m_job].oidasi_lock == 1)
					{
						oidasi_attenuation_rate7 = 0.5f;
						oidasi_attenuation_rate8 = 0f;
					}
					else if (!(ActMainCore.m_player[num].m_st_change_time[1] > 0 && ActMainCore.m_boss[num2].m_st_change_time[1] > 0))
					{
						if (ActMainCore.m_player[num].m_st_change_time[1] > 0)
						{
							oidasi_attenuation_rate7 = 0f;
							// A flagged player raises the boss rate to 1 only when the table rate
							// is positive, so a zero boss rate stays zero.
							if (oidasi_attenuation_rate8 > 0f)
							{
								oidasi_attenuation_rate8 = 1f;
							}
						}
						else if (ActMainCore.m_boss[num2].m_st_change_time[1] > 0)
						{
							oidasi_attenuation_rate7 = 1f;
							oidasi_attenuation_rate8 = 0f;
						}
					}
					CActCharaBase.CalcCharaBossCollision(ActMainCore.m_player[num], ActMainCore.m_boss[num2], oidasi_attenuation_rate7, oidasi_attenuation_rate8);
				}
			}
		}
		for (int num3 = 0; num3 < 5; num3++)
		{
			if (ActMainCore.m_boss[num3] == null || !ActMainCore.m_boss[num3].IsCalc())
			{
				continue;
			}
			for (int num4 = 0; num4 < 40; num4++)
			{
				if (ActMainCore.m_enemy[num4] != null && ActMainCore.m_enemy[num4].IsCalc())
				{
					ActEnemyData actEnemyData4 = CActCharaBase.GetActEnemyData((ACT_EN_JOB)ActMainCore.m_enemy[num4].m_job);
					float oidasi_attenuation_rate9 = actEnemyData4.oidasi_enb_rate;
					// In boss-enemy pairs the enemy gets its oidasi_enb_rate and the boss always
					// gets 0.
					float oidasi_attenuation_rate10 = 0f;
					CActCharaBase.CalcCharaBossCollision(ActMainCore.m_enemy[num4], ActMainCore.m_boss[num3], oidasi_attenuation_rate9, oidasi_attenuation_rate10);
				}
			}
		}
	}
}
