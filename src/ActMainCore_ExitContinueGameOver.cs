/*
 * Handles a player leaving the battle, game over, the continue and resurrection flow, enemy
 * retargeting when players drop out, and a few incoming events such as chat and position sync.
 * Each outgoing action fills an ActEventBase header and a payload struct, marshals the payload
 * into unmanaged memory sized from CActEventMgr.s_act_event_size_tbl, passes it to
 * CActEventMgr.PushEvent and frees it. Many actions then apply the same event locally. Per-player
 * state lives in the shared static arrays m_continue_wait, m_game_over, m_exit_flag, m_setudan_end
 * and m_continue_time. ActDef.act_sim_data.res_resurrection works as a request state machine: the
 * Push* buttons move it from NONE to a *_REQ state, ExecResurrection turns the server reply into
 * an OK or NG state, and CalcContinueWait acts on that state and sets it back to NONE.
 */
using System;

using UnityEngine;

using System.Runtime.InteropServices;

public partial class ActMainCore : MonoBehaviour
{
	/// <summary>
	/// Only sets m_exit_button_flag to true; this method never clears it.
	/// </summary>
	public static void PushExitButton()
	{
		m_exit_button_flag = true;
	}

	// このプレイヤーが離脱。２D側から呼んでいる
	public static void SetPlayerExit()
	{
		if(m_exit_flag[ActDef.m_self_id] == 1)
		{
			return;
		}

		// 離脱通知
		ActEventBase event_base = new ActEventBase();
		event_base.id = ACT_EVENT.EXIT;
		event_base.flag = ACT_EVENT_FLAG.SEND;
		event_base.send_player_id = ActDef.m_self_id;
		event_base.unique_id = 10;

		// The payload size comes from the table entry for the event id. The unmanaged buffer
		// exists only for the PushEvent call and is released right after it.
		int event_size = CActEventMgr.s_act_event_size_tbl[(int)event_base.id];
		IntPtr event_ptr = Marshal.AllocHGlobal(event_size);
		ActEvent_EXIT data;
		data.player_idx = ActDef.m_self_id;
		Marshal.StructureToPtr(data, event_ptr, false);
		CActEventMgr.PushEvent(event_base, event_ptr);
		if(IntPtr.Zero != event_ptr)
		{
			Marshal.FreeHGlobal(event_ptr);
		}
		// The EXIT event is broadcast first and then applied to the own player object.
		m_player[ActDef.m_self_id].Event_EXIT();

		// ゲームオーバー解除
		m_game_over[ActDef.m_self_id] = 0;

		// 表示を残して動けなくする
		m_player[ActDef.m_self_id].m_exist = ACT_EXIST.ON;
		// This is set after the event is sent, so the guard at the top takes effect. CalcGameOver
		// treats an exit flag of 1 like a game over and switches the mode to GAME_OVER_WAIT.
		m_exit_flag[ActDef.m_self_id] = 1;

		// ウインドウ状態遷移
		ChangeWndState(ACT_WND_STATE.NO_TOUCH);

		// 全員が出ているなら次のフロア遷移を行うようにする(これにより、呼んだプレイヤーがゲームオーバーになるが、それはexit_flagが１なのでOK)
		if(false == ActDef.act_load_param.no_server_mode)
		{
			// This runs only when a server is in use; in no-server mode no floor exit is
			// requested.
			NetActMng.SetFloorExit();
		}
	}

	// 戦闘終了したので、おかしなプレイヤーを除外する
	// false:戦闘中
	// true:戦闘終了
	private static bool CheckSetudanPlayer(ref int[] pl_ok)
	{
		// Becomes true as soon as at least one slot has been marked 0. The method writes into the
		// caller's array, which must hold at least 6 entries.
		bool retflag = false;

		// 索敵対象のプレイヤー調査
		// ここでビットが立っていたらそのプレイヤーは除外
		// 初期化
		for(int i = 0; i < 6; i++)
		{
			// All six slots start as 1; only the network check below can set one to 0.
			pl_ok[i] = 1;
		}

		if(false == ActDef.act_load_param.no_server_mode)
		{
			for(int i = 0; i < 6; i++)
			{
				// Defense slots are skipped, as are slots with no participant (player_flag not 1).
				// A slot is set to 0 only when NetActMng reports that player as having left.
				if(false == ActDef.IsPlayerDefenseIdx(i))
				{
					if(ActDef.act_load_param.player_flag[i] == 1)
					{
						if(NetActMng.IsPlayerLeave(i))
						{
							pl_ok[i] = 0;
						}
					}
				}
			}
		}

		// Example: if only slot 3 has left, pl_ok becomes {1,1,1,0,1,1} and the method returns
		// true. In no-server mode every slot stays 1 and it returns false.
		for(int i = 0; i < 6; i++)
		{
			if(pl_ok[i] == 0)
			{
				retflag = true;
				break;
			}
		}
		return retflag;
	}

	// 戦闘終了時の敵の目標プレイヤー変更処理
	// ターゲットするプレイヤーがいない場合に、戦闘終了状態かつ戦闘終了でないプレイヤーに仕向ける
	private static void CalcSetudanEnemyTarget(int[] pl_ok)
	{
		// Works on a copy, so the caller's pl_ok is only read here.
		int[]	pl_stat = new int[6];

		for(int i = 0; i < 6; i++)	pl_stat[i] = pl_ok[i];


		for(int i = 0; i < 6; i++)
		{
			// 戦闘終了した
			if(m_setudan_end[i] == 0 && pl_stat[i] == 0)
			{
				// m_setudan_end only goes from 0 to 1 in this method. SetudanEnd therefore runs
				// once per player, on the first call that finds that player's slot at 0.
				m_setudan_end[i] = 1;
				if(m_player[i] != null)
				{
					m_player[i].SetudanEnd();
				}
			}
		}

		// Covers the 40 enemy slots. Only enemies that are both computed (IsCalc) and have m_exist
		// equal to 1 are considered.
		for(int i = 0; i < 40; i++)
		{
			if(m_enemy[i] != null)
			{
				if(m_enemy[i].IsCalc() && (sbyte)m_enemy[i].m_exist == 1)
				{
					// 現在の索敵目標プレイヤーが戦闘終了状態
					if(pl_stat[m_enemy[i].m_tgt_player_id] == 0)
					{
						// Picks the highest m_ikari among living players whose m_setudan_end is 0.
						// Because the test is <=, a tie goes to the later index, and a value of 0
						// still qualifies. Example: with values {0,5,5,2,0,0} and every player
						// eligible, tgt ends as 2.
						int tgt = -1;
						int ikari = 0;

						// 戦闘終了最優先
						for(int j = 0; j < 6; j++)
						{
							if(m_player[j] != null)
							{
								if(m_player[j].IsCalc_live() && m_setudan_end[j] == 0 && ikari <= m_enemy[i].m_ikari[j])
								{
									ikari = m_enemy[i].m_ikari[j];
									tgt = j;
								}
							}
						}

						// If no player passes the test, the enemy falls back to targeting the own
						// player.
						if(tgt == -1)	tgt = ActDef.m_self_id;

						m_enemy[i].m_tgt_player_id = tgt;
						// The target id and the think id are always kept equal when retargeting.
						m_enemy[i].m_think_player_id = tgt;
					}

					// 隣接情報が戦闘終了状態か
					if(m_enemy[i].m_catch_state != ACT_CATCH_STATE.NONE && m_enemy[i].m_catch_state != ACT_CATCH_STATE.CATCH_LIVE)
					{
						// For a catching enemy whose state is neither NONE nor CATCH_LIVE, an
						// unlock is applied for every player with m_setudan_end at 1, including
						// players marked on earlier calls. This unlock is applied locally only and
						// is not pushed to CActEventMgr. Its sender is set to j.
						for(int j = 0; j < 6; j++)
						{
							if(m_setudan_end[j] == 1)
							{
								// イベント作成　解除の呼びかけ
								ActEventBase event_base = new ActEventBase();
								event_base.id = ACT_EVENT.CATCH_UNLOCK;
								event_base.flag = ACT_EVENT_FLAG.SEND;
								event_base.send_player_id = j;
								event_base.unique_id = 10;

								ActEvent_CATCH_UNLOCK event_data = new ActEvent_CATCH_UNLOCK();
								event_data.chara_type = m_enemy[i].m_chara_type;
								event_data.chara_idx = m_enemy[i].m_index;
								event_data.unlock_pl_idx = j;
								m_enemy[i].Event_CATCH_UNLOCK(event_base, event_data);
							}
						}
					}
				}
			}
		}

		// The 5 boss slots get the same target choice. Bosses have no catch-unlock step.
		for(int i = 0; i < 5; i++)
		{
			if(m_boss[i] != null)
			{
				if(m_boss[i].IsCalc() && (sbyte)m_boss[i].m_exist == 1 &&
					pl_stat[m_boss[i].m_tgt_player_id] == 0)
				{
					int tgt = -1;
					int ikari = 0;

					// 戦闘終了最優先
					for(int j = 0; j < 6; j++)
					{
						if(m_player[j] != null)
						{
							if(m_player[j].IsCalc_live() && m_setudan_end[j] == 0 && ikari <= m_boss[i].m_ikari[j])
							{
								ikari = m_boss[i].m_ikari[j];
								tgt = j;
							}
						}
					}

					if(tgt == -1)	tgt = ActDef.m_self_id;

					m_boss[i].m_tgt_player_id = tgt;
					m_boss[i].m_think_player_id = tgt;
				}
			}
		}
	}

	// 重要度が低いプレイヤーが離脱（ゲームオーバー）した敵に対して他プレイヤーに移る
	public static void CalcEnemyTarget(int player_idx)
	{
		// Only enemies whose current target is player_idx are retargeted. The new target uses the
		// same highest-m_ikari rule, with the later index winning ties.
		for(int i = 0; i < 40; i++)
		{
			CActEnemy enemy = m_enemy[i];
			if(enemy != null)
			{
				if(enemy.IsCalc() && (sbyte)enemy.m_exist == 1)
				{
					// 捕捉目標が離脱プレイヤー
					if(enemy.m_tgt_player_id == player_idx)
					{
						int tgt = -1;
						int ikari = 0;

						// 一番怒りが高いプレイヤーを目標にする
						for(int j = 0; j < 6; j++)
						{
							CActPlayer pl = m_player[j];
							if(pl != null)
							{
								// 怒り値が同じだったら、上のプレイヤー優先とする
								if(pl.IsCalc_live() && m_setudan_end[j] == 0 && ikari <= enemy.m_ikari[j])
								{
									ikari = enemy.m_ikari[j];
									tgt = j;
								}
							}
						}
						if(tgt == -1)	tgt = ActDef.m_self_id;

						// 目標プレイヤーをリセットする
						enemy.m_tgt_player_id = tgt;
						enemy.m_think_player_id = tgt;

						// The extra AI state is cleared before the CHANGE_TGT event is built and
						// applied.
						enemy.ClearAiEx();

						// イベント作成
						ActEventBase event_base = new ActEventBase();
						event_base.id = ACT_EVENT.CHANGE_TGT;
						event_base.flag = ACT_EVENT_FLAG.SEND;
						event_base.send_player_id = ActDef.m_self_id;
						event_base.unique_id = 10;

						int event_size = CActEventMgr.s_act_event_size_tbl[(int)event_base.id];
						IntPtr event_ptr = Marshal.AllocHGlobal(event_size);
						ActEvent_CHANGE_TGT event_data = new ActEvent_CHANGE_TGT();
						event_data.chara_type = ACT_CHARA_TYPE.ENEMY;
						// chara_idx is the enemy's slot index in m_enemy.
						event_data.chara_idx = i;
						event_data.player_idx = tgt;
						Marshal.StructureToPtr(event_data, event_ptr, false);
						CActEventMgr.PushEvent(event_base, event_ptr);
						if(IntPtr.Zero != event_ptr)
						{
							Marshal.FreeHGlobal(event_ptr);
						}
						// The event is broadcast first and then applied locally to the same enemy.
						enemy.Event_CHANGE_TGT(event_data);
					}

					// 捕捉者がそのプレイヤー
					if(enemy.m_catch_state == ACT_CATCH_STATE.CATCH_OK &&
						enemy.m_catch_chara_type == ACT_CHARA_TYPE.PLAYER &&
						enemy.m_catch_chara_idx == player_idx)
					{
						// イベント作成　解除の呼びかけ
						ActEventBase event_base = new ActEventBase();
						// Unlike CalcSetudanEnemyTarget, this unlock is pushed to the event
						// manager, and unlock_pl_idx is the own player. It applies only when that
						// enemy is holding player_idx (CATCH_OK on a PLAYER).
						event_base.id = ACT_EVENT.CATCH_UNLOCK;
						event_base.flag = ACT_EVENT_FLAG.SEND;
						event_base.send_player_id = ActDef.m_self_id;
						event_base.unique_id = 10;

						int event_size = CActEventMgr.s_act_event_size_tbl[(int)event_base.id];
						IntPtr event_ptr = Marshal.AllocHGlobal(event_size);
						ActEvent_CATCH_UNLOCK event_data = new ActEvent_CATCH_UNLOCK();
						event_data.chara_type = enemy.m_chara_type;
						event_data.chara_idx = enemy.m_index;
						event_data.unlock_pl_idx = ActDef.m_self_id;
						Marshal.StructureToPtr(event_data, event_ptr, false);
						CActEventMgr.PushEvent(event_base, event_ptr);
						if(IntPtr.Zero != event_ptr)
						{
							Marshal.FreeHGlobal(event_ptr);
						}
						enemy.Event_CATCH_UNLOCK(event_base, event_data);
					}
				}
			}
		}

		for(int i = 0; i < 5; i++)
		{
			CActEnemyBoss enemy = m_boss[i];
			if(enemy != null)
			{
				// A boss is retargeted only if it is active and currently targets player_idx.
				if(enemy.IsCalc() && (sbyte)enemy.m_exist == 1 && enemy.m_tgt_player_id == player_idx)
				{
					// 目標プレイヤーを探す
					int tgt = -1;
					int ikari = 0;

					// 一番怒りが高いプレイヤーを目標にする
					for(int j = 0; j < 6; j++)
					{
						CActPlayer pl = m_player[j];
						if(pl != null)
						{
							if(pl.IsCalc_live() && m_setudan_end[j] == 0 && ikari <= enemy.m_ikari[j])
							{
								ikari = enemy.m_ikari[j];
								tgt = j;
							}
						}
					}
					if(tgt == -1)	tgt = ActDef.m_self_id;

					// 目標プレイヤーをリセットする
					enemy.m_tgt_player_id = tgt;
					enemy.m_think_player_id = tgt;

					enemy.ClearAiEx();

					for(int j = 0; j < 6; j++)
					{
						// Retargeting a boss also clears its sync-attack readiness for all six
						// players and resets its sync-attack state.
						enemy.m_sync_attack_ok[j] = 0;
					}
					enemy.m_sync_attack_state = ACT_SYNC_ATTACK_STATE.NONE;

					// イベント作成
					ActEventBase event_base = new ActEventBase();
					event_base.id = ACT_EVENT.CHANGE_TGT;
					event_base.flag = ACT_EVENT_FLAG.SEND;
					event_base.send_player_id = ActDef.m_self_id;
					event_base.unique_id = 10;

					int event_size = CActEventMgr.s_act_event_size_tbl[(int)event_base.id];
					IntPtr event_ptr = Marshal.AllocHGlobal(event_size);
					ActEvent_CHANGE_TGT event_data = new ActEvent_CHANGE_TGT();
					event_data.chara_type = ACT_CHARA_TYPE.ENEMY_BOSS;
					event_data.chara_idx = i;
					event_data.player_idx = tgt;
					Marshal.StructureToPtr(event_data, event_ptr, false);
					CActEventMgr.PushEvent(event_base, event_ptr);
					if(IntPtr.Zero != event_ptr)
					{
						Marshal.FreeHGlobal(event_ptr);
					}
					enemy.Event_CHANGE_TGT(event_data);
				}
			}
		}
	}

	// 重要度が低いプレイヤーが離脱（ゲームオーバー）した防衛陣に対して生き残ってるプレイヤーに移る
	public static void CalcPlDefenseTarget(int player_idx)
	{
		// Checks player slots 4 and 5 (chk_id = 4 + i). The loop value i, 0 or 1, is what
		// CalcDefenseCalcPlayer receives.
		for(int i = 0; i < 2; i++)
		{
			int chk_id = 4 + i;
			if(m_player[chk_id] != null)
			{
				if(m_player[chk_id].m_think_player_id == player_idx)
				{
					// 防衛陣が狙うプレイヤーを選択する
					int tgt = CalcDefenseCalcPlayer(i, player_idx);

					// An event is sent only when CalcDefenseCalcPlayer returns a target different
					// from the current one, so an unchanged choice produces no traffic.
					if(m_player[chk_id].m_think_player_id != tgt)
					{
						// イベント作成
						ActEventBase event_base = new ActEventBase();
						event_base.id = ACT_EVENT.CHANGE_TGT;
						event_base.flag = ACT_EVENT_FLAG.SEND;
						event_base.send_player_id = ActDef.m_self_id;

						int event_size = CActEventMgr.s_act_event_size_tbl[(int)event_base.id];
						IntPtr event_ptr = Marshal.AllocHGlobal(event_size);
						ActEvent_CHANGE_TGT event_data = new ActEvent_CHANGE_TGT();
						event_data.chara_type = ACT_CHARA_TYPE.PLAYER;
						event_data.chara_idx = chk_id;
						event_data.player_idx = tgt;
						Marshal.StructureToPtr(event_data, event_ptr, false);
						CActEventMgr.PushEvent(event_base, event_ptr);
						if(IntPtr.Zero != event_ptr)
						{
							Marshal.FreeHGlobal(event_ptr);
						}
						m_player[chk_id].Event_CHANGE_TGT(event_data);
					}
				}
			}
		}
	}

	// ゲームオーバー計算
	private static void CalcGameOver()
	{
		// やられている時はゲームオーバー
		if(m_game_over[ActDef.m_self_id] == 1 || m_exit_flag[ActDef.m_self_id] == 1)
		{
			// ゲームオーバー処理
			if(m_clear_type != ACT_CLEAR_TYPE.GAME_OVER)
			{
				// Checking m_clear_type first makes the switch to GAME_OVER_WAIT happen only once,
				// even though the condition stays true on later calls.
				m_clear_type = ACT_CLEAR_TYPE.GAME_OVER;
				ChangeMode(ACT_MODE.GAME_OVER_WAIT);
			}
		}

		// 蘇生処理
		if(m_revival_yoyaku)
		{
			// Consumes the reservation made by SetContinueWait for the own player.
			// resurrect_use_idx -1 fails the range check in Event_ALIVE, so no sortie count is
			// spent. revival_count is decremented and the flag cleared even if SetContinueYes
			// finds its preconditions unmet.
			SetContinueYes(ActDef.m_self_id, ACT_CONTINUE_CP_USE_OFF, -1);
			ActDef.act_sim_data.revival_count[ActDef.m_self_id]--;
			m_revival_yoyaku = false;
		}
	}

	private static void ExecResurrection()
	{
		// コンティニュー通信部
		if(ActDef.act_sim_data.res_resurrection == ACT_RES_RESURRECTION.MYSELF_REQ)
		{
			// A return of 0 means no reply yet, and the state stays MYSELF_REQ for the next call.
			// For the own request, 1 maps to OK, 2 to already revived, and anything else to NG.
			int ret = NetActMng.RecvResurrection();
			if(ret != 0)
			{
				if(ret == 1)
				{
					ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.MYSELF_OK;
				}
				else if(ret == 2)
				{
					ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.MYSELF_NG_ALREADY;
				}
				else
				{
					ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.MYSELF_NG;
				}
			}
		}
		if(ActDef.act_sim_data.res_resurrection == ACT_RES_RESURRECTION.FRIEND_REQ)
		{
			// For a friend request, 1 maps to OK and 2 to already revived. Both 3 and 5 map to
			// FRIEND_NG_EXIT; every other non-zero value maps to FRIEND_NG.
			int ret = NetActMng.RecvResurrection();
			if(ret != 0)
			{
				if(ret == 1)
				{
					ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.FRIEND_OK;
				}
				else if(ret == 2)
				{
					ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.FRIEND_NG_ALREADY;
				}
				else if(ret == 3)
				{
					ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.FRIEND_NG_EXIT;
				}
				else if(ret == 5)
				{
					ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.FRIEND_NG_EXIT;
				}
				else
				{
					ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.FRIEND_NG;
				}
			}
		}
	}

	// 離脱したプレイヤーの強制復活命令をだす(落ちて入り直してきた時}
	public static void SetContinueYesFriend(int player_idx)
	{
		// Uses the same four preconditions as SetContinueYes. It only broadcasts
		// CONTINUE_FRIEND_SEND and changes nothing locally; the revive runs in
		// Event_CONTINUE_FRIEND_SEND on the instance where player_idx is the own id.
		if(m_player[player_idx] != null && m_player[player_idx].IsCalc_dead_wait() && m_game_over[player_idx] == 0 && m_continue_wait[player_idx] == 1)
		{
			// イベント作成
			ActEventBase event_base = new ActEventBase();
			event_base.id = ACT_EVENT.CONTINUE_FRIEND_SEND;
			event_base.flag = ACT_EVENT_FLAG.SEND;
			event_base.send_player_id = ActDef.m_self_id;
			event_base.unique_id = 10;

			int event_size = CActEventMgr.s_act_event_size_tbl[(int)event_base.id];
			IntPtr event_ptr = Marshal.AllocHGlobal(event_size);
			ActEvent_CONTINUE_FRIEND_SEND event_data = new ActEvent_CONTINUE_FRIEND_SEND();
			event_data.player_idx = player_idx;
			event_data.resurrect_use_idx = ActDef.m_self_id;
			Marshal.StructureToPtr(event_data, event_ptr, false);
			CActEventMgr.PushEvent(event_base, event_ptr);
			if(IntPtr.Zero != event_ptr)
			{
				Marshal.FreeHGlobal(event_ptr);
			}
		}
	}

	public static void Event_CONTINUE_FRIEND_SEND(ActEventBase recv_base, ActEvent_CONTINUE_FRIEND_SEND recv_data)
	{
		// Indexes outside m_player are dropped before the arrays are read.
		if(!IsPlayerIdx(recv_data.player_idx))
		{
			return;
		}

		// 本人側
		if(m_continue_wait[recv_data.player_idx] == 1 &&
			m_player[recv_data.player_idx] != null &&
			m_player[recv_data.player_idx].IsCalc_dead_wait() &&
			ActDef.m_self_id == recv_data.player_idx &&
			m_game_over[recv_data.player_idx] == 0 &&
			m_continue_wait[recv_data.player_idx] == 1)
		{
			// Passes the sender's index as resurrect_use_idx, so Event_ALIVE decrements the
			// rescuer's sortie count rather than the revived player's.
			SetContinueYes(recv_data.player_idx, ACT_CONTINUE_CP_USE_OFF, recv_data.resurrect_use_idx);
		}
	}

	// 仲間の強制復帰を受け取った
	public static void Event_CONTINUE_FRIEND_RECV(ActEventBase ev_base, ActEvent_CONTINUE_FRIEND_RECV data)
	{
	}

	// ALIVE受信
	public static void Event_ALIVE(ActEventBase ev_base, ActEvent_ALIVE ev_data)
	{
		// The sending player must itself be in dead-wait. On the paths in this file,
		// SetContinueYes runs on the revived player's own instance, so the sender and chara_idx
		// are the same player.
		if(!IsPlayerIdx(ev_base.send_player_id))
		{
			return;
		}

		if(m_player[ev_base.send_player_id] != null && m_player[ev_base.send_player_id].IsCalc_dead_wait())
		{
			ACT_CHARA_TYPE chara_type = ev_data.chara_type;
			if(chara_type == ACT_CHARA_TYPE.PLAYER)
			{
				if(IsPlayerIdx(ev_data.chara_idx) && m_player[ev_data.chara_idx] != null && m_player[ev_data.chara_idx].IsCalc_dead_wait())
				{
					m_player[ev_data.chara_idx].Event_ALIVE(ev_data);
					// The range check lets -1 from the automatic revival skip the decrement.
					// Example: when friend 2 paid for the revive, shutugeki[2] drops by one.
					if(ev_data.resurrect_use_idx >= 0 && ev_data.resurrect_use_idx < ActDef.act_sim_data.shutugeki.Length)
					{
						// 出撃回数を減らす
						ActDef.act_sim_data.shutugeki[ev_data.resurrect_use_idx]--;
					}
				}
			}
			else
			{
				// Only player revives are handled here; any other character type reaches
				// DEBUG_BREAK.
				ActDef.DEBUG_BREAK();
			}
		}
	}

	// コンティニュー返事（YES
	public static void SetContinueYes(int player_idx, int cp_use, int resurrect_use_idx)
	{
		// Acts only when the player exists, is in dead-wait, is not game over and is waiting to
		// continue. Otherwise nothing happens, including no window change. The cp_use argument is
		// not read in this body.
		if(m_player[player_idx] != null && m_player[player_idx].IsCalc_dead_wait() && m_game_over[player_idx] == 0 && m_continue_wait[player_idx] == 1)
		{
			// イベント作成
			ActEventBase event_base = new ActEventBase();
			event_base.id = ACT_EVENT.ALIVE;
			event_base.flag = ACT_EVENT_FLAG.SEND;
			event_base.send_player_id = ActDef.m_self_id;
			event_base.unique_id = 10;

			int event_size = CActEventMgr.s_act_event_size_tbl[(int)event_base.id];
			IntPtr event_ptr = Marshal.AllocHGlobal(event_size);
			ActEvent_ALIVE event_data = new ActEvent_ALIVE();
			event_data.chara_type = ACT_CHARA_TYPE.PLAYER;
			event_data.chara_idx = player_idx;
			event_data.resurrect_use_idx = resurrect_use_idx;
			Marshal.StructureToPtr(event_data, event_ptr, false);
			CActEventMgr.PushEvent(event_base, event_ptr);
			if(IntPtr.Zero != event_ptr)
			{
				Marshal.FreeHGlobal(event_ptr);
			}
			// After broadcasting, the same event is applied locally by calling the receive handler
			// directly.
			Event_ALIVE(event_base, event_data);

			// ウインドウ開放
			m_ui.CloseReboneWindow();

			// ウインドウ状態遷移
			ChangeWndState(ACT_WND_STATE.NONE);
		}
	}

	// コンティニュー返事（NO
	public static void SetContinueNo(int player_idx)
	{
		if(m_player[player_idx] != null && m_player[player_idx].IsCalc_dead_wait() && m_game_over[player_idx] == 0 && m_continue_wait[player_idx] == 1)
		{
			// Zeroing the timer ends this player's continue countdown before the DEAD event is
			// sent.
			m_continue_time[player_idx] = 0.0f;

			// イベント作成
			ActEventBase event_base = new ActEventBase();
			event_base.id = ACT_EVENT.DEAD;
			event_base.flag = ACT_EVENT_FLAG.SEND;
			event_base.send_player_id = ActDef.m_self_id;
			event_base.unique_id = 10;

			int event_size = CActEventMgr.s_act_event_size_tbl[(int)event_base.id];
			IntPtr event_ptr = Marshal.AllocHGlobal(event_size);
			ActEvent_DEAD event_data = new ActEvent_DEAD();
			event_data.chara_type = ACT_CHARA_TYPE.PLAYER;
			event_data.chara_idx = player_idx;
			Marshal.StructureToPtr(event_data, event_ptr, false);
			CActEventMgr.PushEvent(event_base, event_ptr);
			if(IntPtr.Zero != event_ptr)
			{
				Marshal.FreeHGlobal(event_ptr);
			}
			// As with ALIVE, the DEAD event is broadcast and then applied to the player locally.
			m_player[player_idx].Event_DEAD(event_data);

			// ウインドウ状態遷移
			ChangeWndState(ACT_WND_STATE.NONE);

			if(false == ActDef.act_load_param.no_server_mode)
			{
				// In server mode, declining to continue also requests the floor exit, as
				// SetPlayerExit does.
				NetActMng.SetFloorExit();
			}
		}
	}

	// 自分蘇生ＯＫ
	public static void PushResurrectionOK()
	{
		// A new request is accepted only from NONE, so any pending or unconsumed result blocks
		// repeated presses.
		if((sbyte)ActDef.act_sim_data.res_resurrection == (sbyte)ACT_RES_RESURRECTION.NONE)
		{
			ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.MYSELF_REQ;
			// CalcContinueWait later reads this index to choose whom SetContinueYes revives.
			ActDef.act_sim_data.res_resurrection_idx = ActDef.m_self_id;

			int world_id = ActDef.act_load_param.player[ActDef.m_self_id].world_id;
			int user_id = ActDef.act_load_param.player[ActDef.m_self_id].user_id;

			if(false == ActDef.act_load_param.no_server_mode)
			{
				NetActMng.SetResurrection(world_id, user_id, 1);
			}
			else
			{
				// With no server there is no reply to wait for. The state jumps straight to
				// MYSELF_OK, which CalcContinueWait consumes on its next call.
				ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.MYSELF_OK;
			}
		}
	}

	//　リザルト番待ち
	public static void PushResurrectionWAIT()
	{
		ChangeWndState(ACT_WND_STATE.REVIVE_WAIT);
	}

	// 自分蘇生ＮＧ
	public static void PushResurrectionNG()
	{
		// SetContinueNo sets the window to NONE, and the next line overwrites it with NO_TOUCH.
		SetContinueNo(ActDef.m_self_id);

		ChangeWndState(ACT_WND_STATE.NO_TOUCH);
	}

	// 自分蘇生、仲間蘇生選択解除
	public static void PushWindowClose()
	{
		ChangeWndState(ACT_WND_STATE.NONE);
	}

	// 仲間蘇生、離脱者選択解除
	public static void PushWindowCloseFriend()
	{
		ChangeWndState(ACT_WND_STATE.NONE);
	}

	// 仲間蘇生ＯＫ
	public static void PushResurrectionFriendOK()
	{
		// res_resurrection_idx must have been set by PushReviveFriend. Event_GAME_OVER and
		// SetAlive set it back to -1 when that player changes state.
		if(ActDef.act_sim_data.res_resurrection_idx == -1)
		{
			ActDef.DEBUG_BREAK();
			return;
		}

		if((sbyte)ActDef.act_sim_data.res_resurrection == (sbyte)ACT_RES_RESURRECTION.NONE)
		{
			ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.FRIEND_REQ;

			int world_id = ActDef.act_load_param.player[ActDef.act_sim_data.res_resurrection_idx].world_id;
			int user_id = ActDef.act_load_param.player[ActDef.act_sim_data.res_resurrection_idx].user_id;

			// In no-server mode nothing is sent here, and the state stays FRIEND_REQ.
			if(false == ActDef.act_load_param.no_server_mode)
			{
				NetActMng.SetResurrection(world_id, user_id, 1);
			}
		}
	}

	// 仲間蘇生ＮＧ
	public static void PushResurrectionFriendNG()
	{
		ChangeWndState(ACT_WND_STATE.NONE);
	}

	// 自分蘇生
	public static void PushReviveMyself()
	{
		// ChangeWndState only assigns, so this NONE is immediately replaced by REVIVE_A or
		// REVIVE_B.
		ChangeWndState(ACT_WND_STATE.NONE);

		// 「特別な場合以外は本人に対しては拒否される」と仕様書では決められているが、
		// テスト機能で出来るように、「バトル中じゃない時は本人蘇生禁止」とする！
		if(ActDef.act_sim_data.shutugeki[ActDef.m_self_id] > 0)
		{
			ChangeWndState(ACT_WND_STATE.REVIVE_A);
		}
		else
		{
			ChangeWndState(ACT_WND_STATE.REVIVE_B);
		}
	}

	public static void CalcContinueWait()
	{
		// Runs every result state to completion and returns the state to NONE, except the two NG
		// error branches, which leave it unchanged. The own-revive path passes CP_USE_ON and the
		// own id, so Event_ALIVE spends the own sortie count.
		if(ActDef.act_sim_data.res_resurrection == ACT_RES_RESURRECTION.MYSELF_OK)
		{
			// 自分蘇生待ち
			if(ActDef.act_sim_data.res_resurrection_idx >= 0 &&
				ActDef.act_sim_data.res_resurrection_idx < 6)
			{
				SetContinueYes(
					ActDef.act_sim_data.res_resurrection_idx, 
					ACT_CONTINUE_CP_USE_ON, 
					ActDef.m_self_id);
				ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.NONE;

				ChangeWndState(ACT_WND_STATE.NONE);
			}
			else
			{
				// An index outside 0..5 leaves the state at MYSELF_OK, so this branch is reached
				// again on the next call.
				ActDef.DEBUG_BREAK();
			}

		}
		else if(ActDef.act_sim_data.res_resurrection == ACT_RES_RESURRECTION.MYSELF_NG_ALREADY)
		{
			// リザルトにもどってるので特にウインドウ閉じる必要無し
			ChangeWndState(ACT_WND_STATE.NONE);

			// このままここに止まっていても意味がないので、戻るボタンで次の画面へ行くようにする
			m_ui.OpenReboneResultWindow(ActUIScript.ACT_REBONE_RESULT.ALREADY_REBONE);
			// The window ends in REVIVE_FRIEND_D with the result window open. The intermediate
			// NONE is overwritten at once.
			ChangeWndState(ACT_WND_STATE.REVIVE_FRIEND_D);
			ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.NONE;
		}
		else if(ActDef.act_sim_data.res_resurrection == ACT_RES_RESURRECTION.MYSELF_NG)
		{
			// エラー
			m_abort_end = true;
			m_error_ok_flag = false;
			m_error_mode = ACT_MODE.ERROR_WAIT;
			// Both NG outcomes abort the battle through the error mode rather than reopening a
			// window.
			ChangeMode(ACT_MODE.ERROR);
		}

		// This is a separate if from the own-result chain above, but the two chains cannot both
		// act in one call because res_resurrection holds one value.
		if(ActDef.act_sim_data.res_resurrection == ACT_RES_RESURRECTION.FRIEND_OK)
		{
			// 仲間蘇生待ち
			if(ActDef.act_sim_data.res_resurrection_idx >= 0 && ActDef.act_sim_data.res_resurrection_idx < 6)
			{
				SetContinueYesFriend(ActDef.act_sim_data.res_resurrection_idx);
				ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.NONE;

				// すでにＯＫもらっているプレイヤーは、窓の状態を維持する
				if(m_wnd_state == ACT_WND_STATE.REVIVE_A || m_wnd_state == ACT_WND_STATE.REVIVE_B)
				{
				}
				else
				{
					ChangeWndState(ACT_WND_STATE.NONE);
				}
			}
			else
			{
				ActDef.DEBUG_BREAK();
			}
		}
		else if(ActDef.act_sim_data.res_resurrection == ACT_RES_RESURRECTION.FRIEND_NG_EXIT)
		{
			// リザルトにもどってるので特にウインドウ閉じる必要無し
			ChangeWndState(ACT_WND_STATE.NONE);

			// このままここに止まっていても意味がないので、戻るボタンで次の画面へ行くようにする
			m_ui.OpenReboneResultWindow(ActUIScript.ACT_REBONE_RESULT.NOT_FRIEND);
			// When the friend has exited, the window ends in REVIVE_FRIEND_C instead of
			// REVIVE_FRIEND_D.
			ChangeWndState(ACT_WND_STATE.REVIVE_FRIEND_C);
			ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.NONE;
		}
		else if(ActDef.act_sim_data.res_resurrection == ACT_RES_RESURRECTION.FRIEND_NG_ALREADY)
		{
			// リザルトにもどってるので特にウインドウ閉じる必要無し
			ChangeWndState(ACT_WND_STATE.NONE);

			// このままここに止まっていても意味がないので、戻るボタンで次の画面へ行くようにする
			m_ui.OpenReboneResultWindow(ActUIScript.ACT_REBONE_RESULT.ALREADY_FRIEND_REBONE);
			ChangeWndState(ACT_WND_STATE.REVIVE_FRIEND_D);
			ActDef.act_sim_data.res_resurrection = ACT_RES_RESURRECTION.NONE;
		}
		else if(ActDef.act_sim_data.res_resurrection == ACT_RES_RESURRECTION.FRIEND_NG)
		{
			m_abort_end = true;
			m_error_ok_flag = false;
			m_error_mode = ACT_MODE.ERROR_WAIT;
			ChangeMode(ACT_MODE.ERROR);
		}
	}

	// 仲間蘇生
	// ボタン順番1-6を指定する
	public static void PushReviveFriend(int no)
	{
		// no is a 1-based button position among the other participating players; the own slot and
		// empty slots are skipped. Example: self is 1 and player_flag is {1,1,0,1,1,0}. The
		// buttons map to players 0, 3 and 4, so no=2 selects player 3.
		int player_idx = -1;
		int slot_no = 0;

		for(int i = 0; i < 6; i++)
		{
			if(i != ActDef.m_self_id && ActDef.act_load_param.player_flag[i] == 1)
			{
				if(no == slot_no + 1)
				{
					player_idx = i;
					break;
				}
				else
				{
					slot_no++;
				}
			}
		}

		// If no matches no button (for example no=5 in that case), the window stays NONE and the
		// stored index is left unchanged.
		ChangeWndState(ACT_WND_STATE.NONE);
		if(player_idx != -1)
		{
			// REVIVE_FRIEND_A or _B is chosen by the own remaining sortie count. Both store the
			// chosen player and button number for PushResurrectionFriendOK.
			if(ActDef.act_sim_data.shutugeki[ActDef.m_self_id] > 0)
			{
				ChangeWndState(ACT_WND_STATE.REVIVE_FRIEND_A);
				ActDef.act_sim_data.res_resurrection_idx = player_idx;
				ActDef.act_sim_data.res_resurrection_no = no;
			}
			else
			{
				ChangeWndState(ACT_WND_STATE.REVIVE_FRIEND_B);
				ActDef.act_sim_data.res_resurrection_idx = player_idx;
				ActDef.act_sim_data.res_resurrection_no = no;
			}
		}
	}

	public static void SetContinueWait(int player_idx)
	{
		// Marks the player as waiting to continue and starts the countdown at CONTINUE_TIME_MAX.
		// SetContinueYes and SetContinueNo require that wait flag.
		m_continue_wait[player_idx] = 1;
		m_continue_time[player_idx] = CONTINUE_TIME_MAX;

		// A remaining revival count means an automatic revive. For the own player it is reserved
		// here and spent in CalcGameOver; for other players it is decremented immediately.
		if(ActDef.act_sim_data.revival_count[player_idx] > 0)
		{
			if(player_idx == ActDef.m_self_id)
			{
				m_revival_yoyaku = true;
			}
			else
			{
				// ウィンドウ表示してないから、ここでデクリメント
				ActDef.act_sim_data.revival_count[player_idx]--;
			}
		}
		else
		{
			// 自分自身の場合
			if(player_idx == ActDef.m_self_id)
			{
				// With no revival count left, only the own player gets a window. It closes the
				// exit, chat and friend-revive windows, and opens the revive window only in PLAY
				// mode.
				ChangeWndState(ACT_WND_STATE.NONE);

				// 本人蘇生のチェック
				// 「特別な場合以外は本人に対しては拒否される」と仕様書では決められているが、
				// テスト機能で出来るように、「バトル中じゃない時は本人蘇生禁止」とする！
				if(ActDef.act_sim_data.shutugeki[ActDef.m_self_id] > 0)
				{
					ChangeWndState(ACT_WND_STATE.REVIVE_A);
				}
				else
				{
					ChangeWndState(ACT_WND_STATE.REVIVE_B);
				}

				m_ui.CloseExitWindow();
				m_ui.CloseChatWindow();

				m_ui.CloseFriendReboneWindow();

				if(m_mode == ACT_MODE.PLAY)
				{
					m_ui.OpenReboneWindow(ActDef.act_sim_data.shutugeki[ActDef.m_self_id]);
				}
			}
		}
	}

	/// <summary>
	/// Only assigns m_wnd_state; no UI is opened or closed here.
	/// </summary>
	public static void ChangeWndState(ACT_WND_STATE wnd_state)
	{
		m_wnd_state = wnd_state;
	}
	// ゲームオーバーイベント受信
	public static void Event_GAME_OVER(ActEventBase ev_base, ActEvent_GAME_OVER data)
	{
		if(!IsPlayerIdx(data.player_idx))
		{
			return;
		}

		// SetGameOver clears the continue wait, so SetContinueYes and SetContinueNo ignore this
		// player from now on.
		SetGameOver(data.player_idx);

		m_player[data.player_idx].SetPlayerDrawFlag(false);

		// If the own client is choosing to revive the player who just went game over, the
		// selection is cancelled and its stored index and number are set to -1.
		if(ActDef.m_self_id != data.player_idx)
		{
			if(m_wnd_state == ACT_WND_STATE.REVIVE_FRIEND_A ||
				m_wnd_state == ACT_WND_STATE.REVIVE_FRIEND_B)
			{
				if(data.player_idx == ActDef.act_sim_data.res_resurrection_idx)
				{
					ChangeWndState(ACT_WND_STATE.NONE);
					ActDef.act_sim_data.res_resurrection_idx = -1;
					ActDef.act_sim_data.res_resurrection_no = -1;
				}
			}
		}
	}

	// ゲームオーバー設定
	public static void SetGameOver(int player_idx)
	{
		// A game-over player is no longer waiting to continue and has no countdown left.
		m_continue_wait[player_idx] = 0;	// 離脱(やられた
		m_continue_time[player_idx] = 0.0f;
		m_game_over[player_idx] = 1;
	}

	// ALIVE吹き込み元
	public static void SetAlive(int player_idx)
	{
		// Clears both flags, so the player leaves the continue and game-over states.
		m_continue_wait[player_idx] = 0;
		m_game_over[player_idx] = 0;

		if(ActDef.m_self_id != player_idx)
		{
			// Like Event_GAME_OVER, this cancels a pending friend-revive selection aimed at this
			// player, but it also closes the friend-revive window.
			if(m_wnd_state == ACT_WND_STATE.REVIVE_FRIEND_A ||
				m_wnd_state == ACT_WND_STATE.REVIVE_FRIEND_B)
			{
				if(player_idx == ActDef.act_sim_data.res_resurrection_idx)
				{
					m_ui.CloseFriendReboneWindow();
					ChangeWndState(ACT_WND_STATE.NONE);
					ActDef.act_sim_data.res_resurrection_idx = -1;
					ActDef.act_sim_data.res_resurrection_no = -1;
				}
			}
		}
	}

	public static void SetChatId(ACT_CHAT_ID chat_id)
	{
		// イベント作成
		ActEventBase event_base = new ActEventBase();
		event_base.id = ACT_EVENT.CHAT;
		event_base.flag = ACT_EVENT_FLAG.SEND;
		event_base.send_player_id = ActDef.m_self_id;
		event_base.unique_id = 11;
		int event_size = CActEventMgr.s_act_event_size_tbl[(int)event_base.id];
		IntPtr event_ptr = Marshal.AllocHGlobal(event_size);

		ActEvent_CHAT event_data = new ActEvent_CHAT();
		event_data.player_idx = ActDef.m_self_id;
		event_data.chat_id = chat_id;
		Marshal.StructureToPtr(event_data, event_ptr, false);
		CActEventMgr.PushEvent(event_base, event_ptr);
		if(IntPtr.Zero != event_ptr)
		{
			Marshal.FreeHGlobal(event_ptr);
		}
		// The chat is broadcast and also shown locally through the same receive handler.
		Event_CHAT(event_base, event_data);
	}

	public static void Event_CHAT(ActEventBase ev_base, ActEvent_CHAT data)
	{
		if(!IsPlayerIdx(ev_base.send_player_id))
		{
			return;
		}
		m_ui.DisplayChatComment(ev_base.send_player_id, data.chat_id);
	}

	private static bool IsPlayerIdx(int idx)
	{
		// This only checks that idx is within m_player; whether the slot is null is left to the
		// callers.
		return idx >= 0 && idx < m_player.Length;
	}

	public static void Event_SET_POS(ActEventBase ev_base, ActEvent_SET_POS data)
	{
		if(!IsPlayerIdx(ev_base.send_player_id))
		{
			return;
		}
		// The sender must exist and be either active or in dead-wait; otherwise the position
		// update is dropped.
		if(m_player[ev_base.send_player_id] != null)
		{
			if(m_player[ev_base.send_player_id].IsCalc() || m_player[ev_base.send_player_id].IsCalc_dead_wait())
			{
				switch(data.chara_type)
				{
				case ACT_CHARA_TYPE.PLAYER:
					if(IsPlayerIdx(data.chara_idx) && m_player[data.chara_idx] != null)
					{
						if(m_player[data.chara_idx].IsCalc() || m_player[data.chara_idx].IsCalc_dead_wait())
						{
							// Before moving a player, this clears its effects, forces the IDLE
							// motion, removes its projectiles, and resets its charge state and
							// power afterwards.
							m_player[data.chara_idx].ClearEffectPlay();
							m_player[data.chara_idx].SetForceActMotionState(ACT_MOTION_PL_STATE.IDLE);
							m_player[data.chara_idx].Event_SET_POS(ev_base, data);
							CActFlyManager.ClearFlyData(ACT_CHARA_TYPE.PLAYER, data.chara_idx);
							m_player[data.chara_idx].m_charge_state = ACT_CHARGE_STATE.NONE;
							m_player[data.chara_idx].m_charge_pow = 0.0f;
						}
					}
					break;
				case ACT_CHARA_TYPE.ENEMY:
					// For enemies and bosses, the index is range-checked against the array, and
					// only active (IsCalc) characters are moved.
					if(data.chara_idx >= 0 && data.chara_idx < m_enemy.Length &&
						m_enemy[data.chara_idx] != null && m_enemy[data.chara_idx].IsCalc())
					{
						m_enemy[data.chara_idx].Event_SET_POS(ev_base, data);
					}
					break;
				case ACT_CHARA_TYPE.ENEMY_BOSS:
					if(data.chara_idx >= 0 && data.chara_idx < m_boss.Length &&
						m_boss[data.chara_idx] != null && m_boss[data.chara_idx].IsCalc())
					{
						m_boss[data.chara_idx].Event_SET_POS(ev_base, data);
					}
					break;
				default:
					// Any other character type reaches DEBUG_BREAK and is otherwise ignored.
					ActDef.DEBUG_BREAK();
					break;
				}
			}
		}
	}
}
