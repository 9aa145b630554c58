/*
 * Drives one boss enemy in the multiplayer action stage, kept in step between clients by events.
 * Load builds the hidden model, and Init places it, rebuilds its stats from the table data and
 * starts the APPEAR motion. Each frame Exec turns the move and attack manipulations into motion
 * states through the per-job motion tables. On the client that moves the boss, the ExecComAi*
 * methods choose what it does and the ExecEvent* methods send those choices. The Event_* methods
 * apply what arrives from other clients to the shared fields: HP, m_ikari, the target, the sync
 * state and the AI counters.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the boss characters (CActEnemyBoss*). It runs like CActEnemy: the AI fills the move
/// manipulation and an attack request, Exec applies the manipulations, then drives the model and
/// the motion state. An attack request is played by every player together (m_sync_attack_state,
/// ACT_SYNC_ATTACK_STATE): the client that moves the boss chooses it (NONE), sends it as ATTACK_BOSS
/// (READY) and waits (READY_WAIT) until every player answered ATTACK_BOSS_SYNC (READY on their side),
/// then sends ATTACK_BOSS_SYNC_OK and all play it (READY_OK); when the attack motion is over each
/// player sends ATTACK_BOSS_SYNC_END_OK and the mover waits for all (END_WAIT) before the next (END).
/// </summary>
public class CActEnemyBoss : CActCharaBase
{
	/// <summary>
	/// Index into ActMainCore.m_player of the player the boss chases, faces and aims fly attacks
	/// at. It can be changed by CHANGE_TGT, by CHANGE_TGT_YOYAKU or by the reserved value in
	/// m_tgt_player_yoyaku.
	/// </summary>
	public int m_tgt_player_id;
	/// <summary>
	/// Player id that the last EN_AI event named as the one that thought. It is copied into EN_AI
	/// so that receivers store the same value.
	/// </summary>
	public int m_think_player_id;
	/// <summary>
	/// Counts down in 30-per-second frame units inside ExecManiMove. While it is above zero,
	/// ExecComAiMove keeps the boss idle and ExecComAiAttackMove makes no request.
	/// </summary>
	public float m_wait_time;
	/// <summary>
	/// Number of ExecEventMove calls still to skip before the next MOVE event is sent.
	/// </summary>
	public int m_move_send_timer;
	/// <summary>
	/// Counts down in 30-per-second frame units. ExecComAiThink only picks a new action once it
	/// reaches zero or below. Init seeds it with the appearance wait.
	/// </summary>
	public float m_ai_think_timer;
	public ACT_AI_KYORI_TYPE m_ai_kyori_type;
	/// <summary>
	/// Index into the action_data row for the current distance band, chosen by weighted random in
	/// ExecComAiThink.
	/// </summary>
	public int m_ai_act_no;
	/// <summary>
	/// Nonzero once this think's attack has been requested, or while a special sequence runs.
	/// ExecComAiAttackMove then sends nothing until the next think resets it.
	/// </summary>
	public int m_ai_act_end;
	public bool m_ai_stop;
	/// <summary>
	/// One value per player slot, raised by Event_IKARI. ExecNoEvent and Event_IKARI pick the
	/// highest entry to choose a new target.
	/// </summary>
	public int[] m_ikari;
	/// <summary>
	/// Counts down in seconds, unlike the frame-unit timers. ExecAiIkariKyori resets it to
	/// ActDef.ACT_KYORI_IKARI_TIME each time it fires.
	/// </summary>
	public float m_ikari_kyori_timer;
	/// <summary>
	/// Highest HP stage already triggered. CheckHpAttack only returns stages above it, so each
	/// stage's action plays at most once per Init.
	/// </summary>
	public ACT_AI_HP m_hp_state;
	public float m_shoukan_timer;
	/// <summary>
	/// Set by SetHpAction from the table entry of the HP stage that was reached. Nothing else here
	/// reads it.
	/// </summary>
	public int m_shoukan_idx;

	/// <summary>
	/// Attack waiting for the sync handshake. The mover's special sequence fills it, and so does
	/// Event_ATTACK_BOSS on the other clients. PlaySyncAttack copies it into m_mani_attack when
	/// everyone is ready. A type other than -1 means a request is still pending.
	/// </summary>
	public ActManipulateAttack m_mani_attack_req;
	public ACT_SYNC_ATTACK_STATE m_sync_attack_state;
	/// <summary>
	/// Per-player flags, 1 once that player has answered the current handshake step.
	/// IsSyncAttackOkAll reads them, and they are cleared again before each waiting step.
	/// </summary>
	public int[] m_sync_attack_ok;
	/// <summary>
	/// Target change that arrived during an attack handshake, applied when the handshake reaches
	/// END. -1 means none is pending.
	/// </summary>
	public int m_tgt_player_yoyaku;

	//特殊行動(ActAiEnbData.ex_id)
	public ACT_EX_PLAY_STATE m_ai_ex_play;
	/// <summary>
	/// Index into ActAiEnbData.ex_id of the running special sequence.
	/// </summary>
	public int m_ai_ex_no;
	/// <summary>
	/// Next step of that sequence to run. GetAiExMove reads the step before it, which is the step
	/// currently playing.
	/// </summary>
	public int m_ai_ex_play_idx;
	/// <summary>
	/// Wait in 30-per-second frame units before the next step. A value of AI_EX_COUNTER_HIT holds
	/// the sequence until SetHit sees a hit.
	/// </summary>
	public float m_ai_ex_counter;
	public int[] m_chance_count;			//ひるみ耐性(ActAiEnbData.chance)ごとの回数
	public int m_sync_attack_mot;			//同期して実行中の攻撃モーション
	public bool m_sync_attack_play;			//そのモーションに入った

	/// <summary>
	/// With 10, ExecEventMove sends a MOVE event on one call and then skips the next 10, so one
	/// call in 11 sends.
	/// </summary>
	public static int ENB_MOVE_SEND_TIME = 10;
	private const float AI_EX_COUNTER_HIT = -999f;			//ヒット待ち(CActEnemyと同じ)

	/// <summary>
	/// Makes only the arrays and neutral values. m_chance_count gets one counter per chance entry
	/// of the AI table, so its length stays tied to that AI. Init must still run before the boss is
	/// used.
	/// </summary>
	public CActEnemyBoss(ACT_ENB_AI _ai, int idx){
		m_chara_type = ACT_CHARA_TYPE.ENEMY_BOSS;
		m_index = idx;
		m_ai = (int)_ai;
		ActAiEnbData ai_data = GetActEnbAiData(_ai);
		m_job = ai_data.job_id;

		m_tgt_player_id = 0;
		m_think_player_id = 0;
		m_wait_time = 0f;
		m_move_send_timer = 0;
		m_ai_think_timer = 0f;
		m_ai_kyori_type = ACT_AI_KYORI_TYPE.CLOSE;
		m_ai_act_no = 0;
		m_ai_act_end = 0;
		m_ai_stop = false;
		m_ikari = new int[ActDef.ACT_PLAYER_MAX];
		m_ikari_kyori_timer = 0f;
		m_hp_state = ACT_AI_HP.OK;
		m_shoukan_timer = 0f;
		m_shoukan_idx = 0;

		m_mani_attack_req = new ActManipulateAttack();
		m_sync_attack_state = ACT_SYNC_ATTACK_STATE.NONE;
		m_sync_attack_ok = new int[ActDef.ACT_PLAYER_MAX];
		m_tgt_player_yoyaku = -1;

		// Puts the special sequence fields into their idle values, the same way ClearAiEx and Init
		// do.
		EndAiEx();
		m_chance_count = new int[ai_data.chance.Length];
		m_sync_attack_mot = -1;
		m_sync_attack_play = false;
	}

	/// <summary>
	/// The shadow model depends on the floor of the current mission and layer. The renderers stay
	/// off so that the boss is invisible until Init turns them on.
	/// </summary>
	public void Load(ACT_MDL_ID mdl_id){
		ActMissionData mission_data = CActStage.GetActMissionData(ActMainCore.m_stage_set.m_mission_id);
		ActFloorSetData floor_set_data = CActStage.GetActFloorSetData_kaisou(mission_data,ActMainCore.m_stage_set,ActMainCore.m_stage_set.m_kaisou);
		ACT_FLOOR floor_id = CActStage.GetActFloorId(floor_set_data,ActMainCore.m_stage_set,ActMainCore.m_stage_set.m_kaisou);
		ACT_MDL_ID shadow_mdl_id = CActStage.GetActFloorID2ShadowName(floor_id);
		LoadBase(mdl_id , shadow_mdl_id);
		m_model.m_mdl.transform.parent = ActMainCore.m_instance.gameObject.transform;
		m_model.m_renderer.ForEach( t => { t.enabled = false; } );
		m_model_shadow.m_renderer.enabled = false;
	}

	public void Release(){
		ReleaseBase();
	}

	//初期化
	public virtual void Init(int id , float _x , float _y , float _z , float _rot_y , int wait_time , int enb_talk_idx){
		// Resets the model, shadow and base state first so that a reused boss starts clean. The
		// motion fields then start from APPEAR with no next, attack or interrupt motion queued.
		m_model.Init();
		m_model_shadow.Init();
		InitBase();

		m_index = id;
		ActEnemyBossData enb_data = GetActEnemyBossData((ACT_ENB_JOB)m_job);

		m_motion_state = (int)ACT_MOTION_ENB_STATE.APPEAR;
		m_next_motion_state = -1;
		m_attack_motion_state = -1;
		m_warikomi_motion_state = -1;
		m_wait_time = wait_time;
		m_move_send_timer = 0;
		m_no_event_timer = 0;

		// The first living player who is not game over becomes the target, and the AI state is
		// marked as thought by that same player.
		m_tgt_player_id = CalcTgtPlayerIdx();
		m_think_player_id = m_tgt_player_id;

		//モデル関連初期化
		m_chara_scale = enb_data.scale;
		// The model and its shadow get separate scales from the boss table, and every position
		// field starts at the spawn point so that no correction slides the boss at the start.
		m_model.m_scale = new Vector3(enb_data.scale , enb_data.scale , enb_data.scale);
		m_model.m_mdl.transform.localScale = m_model.m_scale;
		m_model_shadow.m_mdl.transform.localScale = new Vector3(enb_data.shadow , enb_data.shadow , enb_data.shadow);
		m_model.m_pos = new Vector3(_x , _y , _z);
		m_model.m_mdl.transform.position = m_model.m_pos;
		m_model.m_vec_pos = m_model.m_pos;
		m_hosei_pos = m_model.m_pos;
		m_tgt_pos = m_model.m_pos;
		m_rot_y = _rot_y;
		m_tgt_rot_y = m_rot_y;
		m_model.m_rot_y = m_rot_y;
		m_model.m_mdl.transform.rotation = Quaternion.Euler(0.0001f , 180+m_rot_y , 0);	//Y軸反転防止回転対策のためほんの少しだけ回す
		m_angle_hosei_rate = enb_data.ang_rate;

		//AI関連初期化
		m_ai_kyori_type = ACT_AI_KYORI_TYPE.CLOSE;
		m_ai_act_no = 0;
		m_ai_act_end = 0;
		m_ai_stop = false;
		// The first think waits out the appearance wait.
		m_ai_think_timer = m_wait_time;
		// Seeds the distance timer with the boss index in seconds, so with several bosses boss 0
		// fires at once, boss 1 one second later, and so on.
		m_ikari_kyori_timer = m_index;	//等間隔に処理するように。
		m_hp_state = ACT_AI_HP.OK;
		m_shoukan_timer = 0f;
		m_shoukan_idx = 0;
		for(int i=0;i<ActDef.ACT_PLAYER_MAX;i++){
			m_ikari[i] = 0;
			m_sync_attack_ok[i] = 0;
		}
		m_mani_attack_req.Init();
		m_sync_attack_state = ACT_SYNC_ATTACK_STATE.NONE;
		m_tgt_player_yoyaku = -1;
		EndAiEx();
		for(int i=0;i<m_chance_count.Length;i++){
			m_chance_count[i] = 0;
		}

		m_model.m_mdl.SetActive(true);
		m_model.m_renderer.ForEach( t => { t.enabled = true; } );
		m_model_shadow.m_renderer.enabled = true;
		m_shadow_off = false;

		//パラメータ初期化
		SetParam(ActMainCore.CalcFloorStartPlayerCount());

		//セットモーションを入れる(アニメーションを頭に戻す)
		ActMotionEnemyBossData mot_state_data = GetActMotionEnemyBossData_state((ACT_MOTION_ENB_STATE)m_motion_state);
		// Plays the APPEAR motion from its start through SetMotion, which bypasses SetMotionModel
		// and its priority rules.
		m_model.SetMotion(mot_state_data.mot_id[m_job]);

		for(int i=0;i<ActDef.ACT_BUKI_MAX;i++){
			if(m_buki_model_obj[i] != null){
				m_buki_model_obj[i].SetActive(false);
			}
		}

		// Runs the motion-start handling (attack ids, effects, fly objects, camera) for APPEAR,
		// which SetForceActMotionState would otherwise have done.
		CalcActMotionChangeAfter();
	}

	//パラメータ設定(人数で変動するHP)
	public void SetParam(int player_count){
		// Every player after the first adds hp_up percent of the base HP. For example, with 4
		// players and hp_up 50, player_count becomes 3, hp_rate 0.5 and HP = base*(1+0.5*3), so a
		// base of 1000 gives 2500. A count of 0 is clamped so that HP never drops below base.
		player_count--;	//引く数
		if(player_count < 0){
			player_count = 0;
		}
		ActAiEnbData ai_data = GetActEnbAiData((ACT_ENB_AI)m_ai);
		float hp_rate = ai_data.hp_up*0.01f;

		m_param.hp = (int)(ai_data.base_param.hp*(1.0f+hp_rate*player_count));
		m_param.sp = ai_data.base_param.sp;
		m_param.physical_at = ai_data.base_param.physical_at;
		m_param.physical_df = ai_data.base_param.physical_df;
		m_param.beam_at = ai_data.base_param.beam_at;
		m_param.beam_df = ai_data.base_param.beam_df;
		m_param.hit = ai_data.base_param.hit;
		m_param.dodge = ai_data.base_param.dodge;
		m_param.critical = ai_data.base_param.critical;
		m_param.run_speed = ai_data.base_param.run_speed;

		// Current HP is set to full, so callers that want to keep damage must scale it afterwards,
		// as RecalcRaidBossHP does.
		m_hp = m_param.hp;

		//属性情報を初期化
		for(int i=0;i<(int)ACT_ST_PARAM.MAX;i++){
			m_slot_data.st_param.durability[i] = ai_data.st_durability[i];
			m_slot_data.st_param.recover[i] = ai_data.st_recover[i];
			m_slot_data.st_param.time[i] = ai_data.st_time[i];
			m_slot_data.st_param.attack[i] = 0;
		}
		// Only STAGGER carries an attack value of its own; the other status attack values stay
		// zero.
		m_slot_data.st_param.attack[(int)ACT_ST_PARAM.STAGGER] = ai_data.add_yoroke_atk;

		for(int i=0;i<(int)ACT_ATTRIBUTE.MAX;i++){
			m_slot_data.attribute.add_val[i] = 0;
			m_slot_data.attribute.week_val[i] = ai_data.attribute_week[i];
		}
	}

	//レイドボスのHPを残っているプレイヤー数で計算しなおす(引数は抜けたプレイヤーなら0以外)
	public void RecalcRaidBossHP(int setudan_0 , int setudan_1 , int setudan_2 , int setudan_3){
		// Counts the players whose flag is 0. The result goes to SetParam, which subtracts one for
		// its own count.
		int player_count = 0;
		if(setudan_0 == 0) player_count++;
		if(setudan_1 == 0) player_count++;
		if(setudan_2 == 0) player_count++;
		if(setudan_3 == 0) player_count++;

		//HPの割合を保ったまま最大HPを変更
		float rate = 1f;
		if(m_param.hp > 0){
			rate = (float)m_hp/(float)m_param.hp;
		}
		int old_hp = m_hp;
		SetParam(player_count);
		m_hp = (int)(m_param.hp*rate);
		// Truncation can drop a living boss to 0, for example 1/2500 of a new 1000 maximum is 0.4,
		// which truncates to 0. A boss that was alive therefore keeps at least 1 HP.
		if(old_hp > 0 && m_hp <= 0){
			m_hp = 1;
		}
	}

	//レイドの時間切れで帰る
	public void RaidLeave(){
		// Starts LEAVE only once. Leaving that motion later sends the DEAD event in
		// CalcActMotionChangeBefore.
		if(m_motion_state != (int)ACT_MOTION_ENB_STATE.LEAVE){
			SetForceActMotionState(ACT_MOTION_ENB_STATE.LEAVE);
		}
	}

	//計算中(死んでたらFALSE)
	public override bool IsCalc(){
		// True while the boss exists, even at 0 HP. Event_DEAD sets m_exist to END, which turns
		// this false.
		if(m_exist == ACT_EXIST.ON){
			return true;
		}
		return false;
	}
	//死んでたらFALSE
	public override bool IsCalc_live(){
		if(m_exist == ACT_EXIST.ON && m_hp > 0){
			return true;
		}
		return false;
	}

	//攻撃モーション中か
	public bool IsAttackMotion(){
		// True when any attack slot of the current motion state has a nonzero attack id for this
		// job.
		for(int j=0;j<CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX;j++){
			if((int)GetEnemyBossActAttackEnemyBossId(j) != 0){
				return true;
			}
		}
		return false;
	}

	//ターゲットプレイヤーインデックス取得(生存している一番初めのプレイヤーキャラ)
	public int CalcTgtPlayerIdx(){
		// Returns the lowest index of a present, calculating player who is not game over. If there
		// is none it falls back to 0, so the result is always a usable index.
		int out_pl_idx = -1;
		for(int i=0;i<ActDef.ACT_PLAYER_MAX;i++){
			if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc() && ActMainCore.m_game_over[i] == 0){
				out_pl_idx = i;
				break;
			}
		}
		if(out_pl_idx == -1){
			out_pl_idx = 0;
		}
		return out_pl_idx;
	}

	//AI関連制御
	//AI実行セット
	public virtual void ExecAi(){
		// Each boss thinks in its own way.
	}
	//今の位置でidleを強制する
	public new virtual void ExecAiForceIdle(){
		// Declared with new, so a call through a CActCharaBase reference reaches the base version,
		// not this one or its overrides.
		base.ExecAiForceIdle();
	}
	//デバッグ表示
	public virtual void DrawGUI(){
	}

	//ボスの実行
	public virtual void Exec(int calc_pl_idx){
		// The state row is fetched before any motion change this frame, so the paralysis and sleep
		// branch reads next_state for the motion the frame started with.
		ActMotionEnemyBossState state_data = GetActMotionEnemyBossState((ACT_MOTION_ENB_STATE)m_motion_state);

		ExeStatusChange(calc_pl_idx);

		// Only the first matching branch runs: hit stop freezes everything, stun still takes
		// damage, and paralysis or sleep keep the motion running only to its end. The STUN,
		// PARALYSIS and SLEEP counters drop by one per call, not by time. Manipulations are
		// applied and cleared only in the last branch, so they wait out a stop.
		if(m_mot_stop_time > 0.0f){
			m_mot_stop_time -= Time.deltaTime;
			ExecModel(FORCE_LOCK.STOP);
		}else if(m_st_change_time[(int)ACT_ST_SPECIAL.STUN] > 0){
			m_st_change_time[(int)ACT_ST_SPECIAL.STUN]--;
			ExecDamage();	//ダメージ処理だけはする
			ExecManiMove(m_mani_move , FORCE_LOCK.STOP);
			ExecModel(FORCE_LOCK.STOP);
		}else if(m_st_change_time[(int)ACT_ST_SPECIAL.PARALYSIS] > 0 || m_st_change_time[(int)ACT_ST_SPECIAL.SLEEP] > 0){
			if(m_st_change_time[(int)ACT_ST_SPECIAL.PARALYSIS] > 0){
				m_st_change_time[(int)ACT_ST_SPECIAL.PARALYSIS]--;
			}else{
				m_st_change_time[(int)ACT_ST_SPECIAL.SLEEP]--;
			}
			ExecManiMove(m_mani_move , FORCE_LOCK.ON);
			ExecModel(FORCE_LOCK.ON);
			ExecDamage();	//ダメージ処理だけはする

			if(m_model.IsMotionEnd()){
				ACT_MOTION_ENB_STATE next_mot = state_data.next_state[m_job];
				if(next_mot != ACT_MOTION_ENB_STATE.NONE){
					SetForceActMotionState(next_mot);
				}
			}
		}else{
			ExecManiMove(m_mani_move , FORCE_LOCK.OFF);
			ExecManiAttack(m_mani_attack);
			ExecDamage();
			ExecModel(FORCE_LOCK.OFF);
			ExeMotionState();

			m_mani_move.Init();
			m_mani_attack.Init();
		}

		// Runs the handshake and the lost-target check in every branch, so a stunned or frozen
		// boss still answers the other clients.
		ExecSyncAttack();
		ExecNoEvent();
	}

	//攻撃同期の手順を進める
	public void ExecSyncAttack(){
		// Advances the attack handshake one step per call. The mover reaches READY_WAIT from
		// ExecEventAttack, and the other clients wait in READY until ATTACK_BOSS_SYNC_OK arrives.
		switch(m_sync_attack_state){
		case ACT_SYNC_ATTACK_STATE.READY_WAIT:	//全プレイヤーのリクエスト準備完了を待つ
			// Only the mover waits here. Once all flags are set it tells the others to play, then
			// starts the attack itself.
			if(IsSyncAttackOkAll()){
				ActEventBase send_event = new ActEventBase();
				send_event.id = ACT_EVENT.ATTACK_BOSS_SYNC_OK;
				send_event.flag = ACT_EVENT_FLAG.SEND;
				send_event.send_player_id = ActDef.m_self_id;
				send_event.unique_id = 10;
				int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
				System.IntPtr ptr = Marshal.AllocHGlobal(size);
				ActEvent_ATTACK_BOSS_SYNC_OK send_param = new ActEvent_ATTACK_BOSS_SYNC_OK();
				send_param.chara_idx = m_index;
				Marshal.StructureToPtr(send_param ,ptr , false);
				CActEventMgr.PushEvent(send_event , ptr);
				if(System.IntPtr.Zero != ptr){
					Marshal.FreeHGlobal(ptr);
				}
				PlaySyncAttack();
			}
			break;
		case ACT_SYNC_ATTACK_STATE.READY_OK:	//攻撃中(モーションが終わるか、入らなかったら完了)
			// Done once the attack motion was entered and later left. It is also done when the
			// motion was never entered and the reserved next motion is no longer the attack, for
			// example because a higher-priority motion replaced it.
			if(m_motion_state == m_sync_attack_mot){
				m_sync_attack_play = true;
			}else if(m_sync_attack_play || m_next_motion_state != m_sync_attack_mot){
				// The mover waits for every other player's end notice, counting itself as done.
				// The others report their end and finish at once.
				if(IsSyncAttackOwner()){
					for(int i=0;i<ActDef.ACT_PLAYER_MAX;i++){
						m_sync_attack_ok[i] = 0;
					}
					m_sync_attack_ok[ActDef.m_self_id] = 1;
					m_sync_attack_state = ACT_SYNC_ATTACK_STATE.END_WAIT;
				}else{
					ActEventBase send_event = new ActEventBase();
					send_event.id = ACT_EVENT.ATTACK_BOSS_SYNC_END_OK;
					send_event.flag = ACT_EVENT_FLAG.SEND;
					send_event.send_player_id = ActDef.m_self_id;
					send_event.unique_id = 10;
					int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
					System.IntPtr ptr = Marshal.AllocHGlobal(size);
					ActEvent_ATTACK_BOSS_SYNC_END_OK send_param = new ActEvent_ATTACK_BOSS_SYNC_END_OK();
					send_param.chara_idx = m_index;
					Marshal.StructureToPtr(send_param ,ptr , false);
					CActEventMgr.PushEvent(send_event , ptr);
					if(System.IntPtr.Zero != ptr){
						Marshal.FreeHGlobal(ptr);
					}
					m_sync_attack_state = ACT_SYNC_ATTACK_STATE.END;
				}
			}
			break;
		case ACT_SYNC_ATTACK_STATE.END_WAIT:	//全プレイヤーの演出完了を待つ
			if(IsSyncAttackOkAll()){
				m_sync_attack_state = ACT_SYNC_ATTACK_STATE.END;
			}
			break;
		case ACT_SYNC_ATTACK_STATE.END:
			// Applies a target change that arrived during the handshake, so the attack already
			// under way keeps its original target.
			m_sync_attack_state = ACT_SYNC_ATTACK_STATE.NONE;
			//攻撃リクエスト中に予約されたターゲット変更
			if(m_tgt_player_yoyaku != -1){
				m_tgt_player_id = m_tgt_player_yoyaku;
				m_tgt_player_yoyaku = -1;
			}
			break;
		}
	}

	//ボスを動かしているクライアントか(ActMainCoreがExecAiを呼ぶ条件)
	public bool IsSyncAttackOwner(){
		// True when this client is the target player, or when the target player's
		// m_think_player_id is this client.
		return m_tgt_player_id == ActDef.m_self_id || ActMainCore.m_player[m_tgt_player_id].m_think_player_id == ActDef.m_self_id;
	}

	//戦っている全プレイヤーの通知がそろったか
	public bool IsSyncAttackOkAll(){
		// Only players that are present, calculating, not defense slots and without a setudan end
		// count. For example, if the slot 2 player has a setudan end, the check passes once slots
		// 0, 1 and 3 have answered.
		for(int i=0;i<ActDef.ACT_PLAYER_MAX;i++){
			if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc() && !ActDef.IsPlayerDefenseIdx(i) && ActMainCore.m_setudan_end[i] == 0){
				if(m_sync_attack_ok[i] == 0){
					return false;
				}
			}
		}
		return true;
	}

	//リクエストの攻撃を実行する
	public void PlaySyncAttack(){
		// Copies the pending request into the live attack manipulation. The next normal-branch
		// Exec turns it into a reserved motion through ExecManiAttack. The request is cleared so
		// that ExecAiEx and the mover can queue the next one.
		m_mani_attack.Init();
		m_mani_attack.type = m_mani_attack_req.type;
		m_mani_attack.rot_y = m_rot_y;
		m_mani_attack.attack_uniq = m_mani_attack_req.attack_uniq;
		for(int i=0;i<m_mani_attack.hanyou.Length;i++){
			m_mani_attack.hanyou[i] = m_mani_attack_req.hanyou[i];
		}
		// The attack type is a motion state, so READY_OK can compare the current and next motion
		// against it.
		m_sync_attack_mot = m_mani_attack_req.type;
		m_sync_attack_play = false;
		m_mani_attack_req.Init();
		m_sync_attack_state = ACT_SYNC_ATTACK_STATE.READY_OK;
	}

	//ステータス異常変化をゲームとして実行する
	public void ExeStatusChange(int calc_pl_idx){
		// Timers run in 30-per-second frame units. A table time of 0 means the status never runs
		// out, and wait_time delays both the countdown and the damage ticks.
		for(int i=0;i<CActCharaBase.ACT_STATUS_COUNT_MAX;i++){
			if(m_status_change[i].id != ACT_STATUS_CHANGE.NONE){
				ActStatusChangeData st_data = GetActStatusChangeData(m_status_change[i].id);

				if(st_data.time == 0 || m_status_change[i].time > 0){
					if(m_status_change[i].wait_time > 0f){
						m_status_change[i].wait_time -= Time.deltaTime*30f;
					}else{
						//残り時間を減らす
						if(st_data.time > 0){
							m_status_change[i].time -= Time.deltaTime*30f;
						}
						//ギャップ計算
						m_status_change[i].gap_count += Time.deltaTime*30f;

						//持続ダメージ
						if(m_status_change[i].gap_count >= st_data.damage_gap && st_data.damage_gap != 0){
							m_status_change[i].gap_count = 0;
							m_attack_uniq++;

							if(calc_pl_idx == m_tgt_player_id){
								ActAttackHitData hit_data = GetActAttackHitData(ACT_CHARA_TYPE.ENEMY , st_data.hit_id);
								if(IsDamage(ACT_CHARA_TYPE.MY_ENEMY , 0 , m_attack_uniq , st_data.at_id , hit_data)){
									ACT_DAMAGE_TYPE out_damage_type = ACT_DAMAGE_TYPE.NORMAL;
									SetDamage(ref out_damage_type , calc_pl_idx , ACT_CHARA_TYPE.MY_ENEMY , m_index ,
										st_data.at_id , st_data.hit_id , m_attack_uniq , m_rot_y , 0 , ACT_SKILL_WAKU.NONE , ACT_PL_SKILL.NONE , 0 , 1.0f);
								}
							}
						}
					}
				}else{
					//ステータス回復
					EndStatusChange(i);
				}
			}
		}
	}

	//Move指示を実行する
	public virtual ACT_MOVE ExecManiMove(ActManipulateMove mani_move , FORCE_LOCK force_lock){
		// Lock flags come from the current motion state's table row: anglock freezes turning,
		// movelock freezes speed and target position, and kosi_coli is passed on to Move.
		ActMotionEnemyBossData mot_data = GetActMotionEnemyBossData_state((ACT_MOTION_ENB_STATE)m_motion_state);
		ActMotionLockData lock_data = mot_data.lock_data[m_job];

		MANI_MOVE_TYPE move_type = MANI_MOVE_TYPE.IDLE;
		int rot_lock_check = lock_data.anglock;
		int move_lock = lock_data.movelock;
		int kosi_coli = lock_data.kosi_coli;

		if(mani_move.type != MANI_MOVE_TYPE.NONE){
			move_type = mani_move.type;
			// The correction position is always taken, even under a movement lock, so the model
			// can be snapped to where the mover placed it.
			m_hosei_pos = mani_move.hosei_pos;
			if(move_lock == 0){
				m_speed = mani_move.speed*m_buff.spd_buff;
				m_tgt_pos = mani_move.tgt_pos;
			}
			if(rot_lock_check == 0){
				m_tgt_rot_y = mani_move.rot_y;
			}

			//移動タイプに合わせてモーションをセット
			if(move_type == MANI_MOVE_TYPE.IDLE){
				// Coming to rest out of a vernier motion reserves the vernier end motion instead
				// of idle.
				if(m_motion_state == (int)ACT_MOTION_ENB_STATE.VERNIER_START || m_motion_state == (int)ACT_MOTION_ENB_STATE.VERNIER_LOOP){
					SetNextMotionState(ACT_MOTION_ENB_STATE.VERNIER_END);
				}else{
					SetNextMotionState(ACT_MOTION_ENB_STATE.IDLE01);
				}
			}else if(move_type == MANI_MOVE_TYPE.RUN){
				SetNextMotionState(ACT_MOTION_ENB_STATE.MOVE01);
			}else if(move_type == MANI_MOVE_TYPE.WALK_FRONT){
				SetNextMotionState(ACT_MOTION_ENB_STATE.WALK_FRONT);
			}else if(move_type == MANI_MOVE_TYPE.WALK_BACK){
				SetNextMotionState(ACT_MOTION_ENB_STATE.WALK_BACK);
			}else if(move_type == MANI_MOVE_TYPE.WALK_LEFT){
				SetNextMotionState(ACT_MOTION_ENB_STATE.WALK_LEFT);
			}else if(move_type == MANI_MOVE_TYPE.WALK_RIGHT){
				SetNextMotionState(ACT_MOTION_ENB_STATE.WALK_RIGHT);
			}else if(move_type == MANI_MOVE_TYPE.VERNIER || move_type == MANI_MOVE_TYPE.VERNIER_BACK || move_type == MANI_MOVE_TYPE.VERNIER_LEFT
						 || move_type == MANI_MOVE_TYPE.VERNIER_RIGHT){
				// The first vernier move reserves the start motion, and the loop motion follows
				// while the boss stays in either vernier state.
				if(m_motion_state != (int)ACT_MOTION_ENB_STATE.VERNIER_START && m_motion_state != (int)ACT_MOTION_ENB_STATE.VERNIER_LOOP){
					SetNextMotionState(ACT_MOTION_ENB_STATE.VERNIER_START);
				}else{
					SetNextMotionState(ACT_MOTION_ENB_STATE.VERNIER_LOOP);
				}
			}else if(move_type == MANI_MOVE_TYPE.FORCE_IDLE){
				m_speed = 0f;
				m_tgt_pos = m_model.m_pos;
				SetNextMotionState(ACT_MOTION_ENB_STATE.IDLE01);
			}
		}

		if(m_wait_time > 0f){
			m_wait_time -= Time.deltaTime*30f;
		}

		// A forced lock overrides the table flags. STOP also turns off kosi_coli and makes Move
		// see a STOP move.
		if(force_lock == FORCE_LOCK.ON){
			rot_lock_check = 1;
			move_lock = 1;
		}else if(force_lock == FORCE_LOCK.STOP){
			rot_lock_check = 1;
			move_lock = 1;
			kosi_coli = 0;
			move_type = MANI_MOVE_TYPE.STOP;
		}

		return Move(rot_lock_check , move_lock , kosi_coli , move_type);
	}

	//攻撃指示を実行する(typeはモーション状態)
	public virtual void ExecManiAttack(ActManipulateAttack mani_attack){
		// A type of -1 means no attack. Otherwise the boss snaps to the attack's facing at once
		// and reserves the attack motion, whose priority decides whether it plays.
		if(mani_attack.type != -1){
			m_rot_y = mani_attack.rot_y;
			m_model.m_rot_y = m_rot_y;
			m_tgt_rot_y = m_rot_y;
			SetNextMotionState((ACT_MOTION_ENB_STATE)mani_attack.type);
		}
	}

	//AI思考(距離と確率で行動を決める、特殊行動中はその手順を進める)
	public void ExecComAiThink(){
		// The checks run in order: a stopped AI does nothing, a running special sequence takes
		// over, and the timer must run out before a new choice. A missing target player skips the
		// choice and leaves the timer at or below zero, so it is retried the next call.
		if(m_ai_stop){
			return;
		}
		if(m_ai_ex_play == ACT_EX_PLAY_STATE.PLAY){
			ExecAiEx();
			return;
		}
		if(m_ai_think_timer > 0){
			m_ai_think_timer -= Time.deltaTime*30f;
			return;
		}
		if(ActMainCore.m_player[m_tgt_player_id] == null){
			return;
		}
		ActAiEnbData ai_data = GetActEnbAiData((ACT_ENB_AI)m_ai);
		Vector3 tgt_pos = ActMainCore.m_player[m_tgt_player_id].m_model.m_vec_pos;
		Vector3 my_pos = m_model.m_vec_pos;
		float vec_x = tgt_pos.x - my_pos.x;
		float vec_z = tgt_pos.z - my_pos.z;
		// kyori is the squared horizontal distance, and it is compared directly with the table
		// kyori values. Anything beyond the MIDDLE band stays LONG.
		float kyori = vec_x*vec_x + vec_z*vec_z;

		//距離タイプと確率
		int[] kakuritu = new int[CActCharaBase.ACT_AI_ACT_COUNT_MAX];
		int all_kakuritu = 0;
		m_ai_kyori_type = ACT_AI_KYORI_TYPE.LONG;
		if(IsKyoriAiLock(ai_data)){
			ActAiKyoriLockSetData lock_set = GetActAiKyoriLockSetData((ACT_ENB_AI_LOCK)ai_data.kyori_ai_id);
			if(kyori <= lock_set.kyori_data[(int)ACT_AI_KYORI_TYPE.CLOSE].kyori){
				m_ai_kyori_type = ACT_AI_KYORI_TYPE.CLOSE;
			}else if(kyori <= lock_set.kyori_data[(int)ACT_AI_KYORI_TYPE.MIDDLE].kyori){
				m_ai_kyori_type = ACT_AI_KYORI_TYPE.MIDDLE;
			}
			ActAiLockData[] action_data = lock_set.kyori_data[(int)m_ai_kyori_type].action_data;
			// Builds running totals of the weights. For example, weights 30, 50 and 20 give 30, 80
			// and 100, so a roll of 45 (0 to 99) picks action 1. The loop stops at the shorter of
			// the table and ACT_AI_ACT_COUNT_MAX.
			for(int i=0;i<CActCharaBase.ACT_AI_ACT_COUNT_MAX && i<action_data.Length;i++){
				all_kakuritu += action_data[i].kakuritu;
				kakuritu[i] = all_kakuritu;
			}
		}else{
			ActAiKyoriMoveSetData move_set = GetActAiKyoriMoveSetData((ACT_ENB_AI_MOVE)ai_data.kyori_ai_id);
			if(kyori <= move_set.kyori_data[(int)ACT_AI_KYORI_TYPE.CLOSE].kyori){
				m_ai_kyori_type = ACT_AI_KYORI_TYPE.CLOSE;
			}else if(kyori <= move_set.kyori_data[(int)ACT_AI_KYORI_TYPE.MIDDLE].kyori){
				m_ai_kyori_type = ACT_AI_KYORI_TYPE.MIDDLE;
			}
			ActAiMoveData[] action_data = move_set.kyori_data[(int)m_ai_kyori_type].action_data;
			for(int i=0;i<CActCharaBase.ACT_AI_ACT_COUNT_MAX && i<action_data.Length;i++){
				all_kakuritu += action_data[i].kakuritu;
				kakuritu[i] = all_kakuritu;
			}
		}

		int rand = 0;
		// When every weight is 0 the roll stays 0, no running total is above it, and action 0 is
		// kept.
		if(all_kakuritu > 0){
			rand = ActDef.ACT_RAND_I()%all_kakuritu;
		}
		m_ai_act_no = 0;
		for(int i=0;i<CActCharaBase.ACT_AI_ACT_COUNT_MAX;i++){
			if(rand < kakuritu[i]){
				m_ai_act_no = i;
				break;
			}
		}
		m_ai_think_timer = GetAiThinkTime(ai_data);
		m_ai_act_end = 0;

		//特殊行動(EX1-EX10はex_idの1-10番目)
		int ex_act = GetAiAction(ai_data);
		// An action from EX1 to EX10 starts the special sequence whose ex_id index is its offset
		// from EX1. For example, EX3 runs ex_id[2].
		if(ex_act >= (int)ACT_MOTION_ENB_STATE_SP.EX1 && ex_act <= (int)ACT_MOTION_ENB_STATE_SP.EX10){
			StartAiEx(ex_act - (int)ACT_MOTION_ENB_STATE_SP.EX1);
		}

		//思考通知
		ActEventBase send_event = new ActEventBase();
		// Sends the full think result, including the special sequence fields and the just-reset
		// act end flag, so Event_EN_AI on the other clients reproduces this choice without
		// rolling.
		send_event.id = ACT_EVENT.EN_AI;
		send_event.flag = ACT_EVENT_FLAG.SEND;
		send_event.send_player_id = ActDef.m_self_id;
		send_event.unique_id = 10;
		int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
		System.IntPtr ptr = Marshal.AllocHGlobal(size);
		ActEvent_EN_AI send_param = new ActEvent_EN_AI();
		send_param.chara_type = ACT_CHARA_TYPE.ENEMY_BOSS;
		send_param.chara_idx = m_index;
		send_param.ai_think_timer = m_ai_think_timer;
		send_param.ai_kyori_type = m_ai_kyori_type;
		send_param.ai_act_no = m_ai_act_no;
		send_param.ai_ex_play = m_ai_ex_play;
		send_param.ai_ex_no = m_ai_ex_no;
		send_param.ai_ex_play_idx = m_ai_ex_play_idx;
		send_param.ai_ex_counter = m_ai_ex_counter;
		send_param.ai_act_end = m_ai_act_end;
		send_param.think_player_id = m_think_player_id;
		Marshal.StructureToPtr(send_param ,ptr , false);
		CActEventMgr.PushEvent(send_event , ptr);
		if(System.IntPtr.Zero != ptr){
			Marshal.FreeHGlobal(ptr);
		}
	}

	//今の距離、行動番号の行動
	public int GetAiAction(ActAiEnbData ai_data){
		// Looks up the chosen action in the lock or the move table, using the current distance
		// band and action number. A negative value means no attack.
		if(IsKyoriAiLock(ai_data)){
			ActAiKyoriLockSetData lock_set = GetActAiKyoriLockSetData((ACT_ENB_AI_LOCK)ai_data.kyori_ai_id);
			return lock_set.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].action;
		}
		ActAiKyoriMoveSetData move_set = GetActAiKyoriMoveSetData((ACT_ENB_AI_MOVE)ai_data.kyori_ai_id);
		return move_set.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].action;
	}

	//特殊行動開始(ex_noはActAiEnbData.ex_idの添字)
	public void StartAiEx(int ex_no){
		// Setting m_ai_act_end to 1 stops ExecComAiAttackMove from also requesting the distance
		// action while the sequence runs.
		m_ai_ex_play = ACT_EX_PLAY_STATE.PLAY;
		m_ai_ex_no = ex_no;
		m_ai_ex_play_idx = 0;
		m_ai_ex_counter = 0f;
		m_ai_act_end = 1;	//距離AIの攻撃はしない
	}

	public void EndAiEx(){
		m_ai_ex_play = ACT_EX_PLAY_STATE.NONE;
		m_ai_ex_no = 0;
		m_ai_ex_play_idx = 0;
		m_ai_ex_counter = 0f;
	}

	//特殊行動の実行: つなぎ時間が過ぎたら今の手順の行動を攻撃リクエストにして次の手順へ
	//(つなぎ時間がAI_EX_COUNTER_HITならヒットまで待つ)
	public void ExecAiEx(){
		// Checks run in order: waiting for a hit, counting down the step wait, and waiting until
		// no handshake or pending request remains. Only then does the next step run.
		if(m_ai_ex_counter == AI_EX_COUNTER_HIT){
			return;
		}
		if(m_ai_ex_counter > 0f){
			m_ai_ex_counter -= Time.deltaTime*30f;
			return;
		}
		if(m_sync_attack_state != ACT_SYNC_ATTACK_STATE.NONE || m_mani_attack_req.type != -1){
			return;	//前のリクエストが終わるまで待つ
		}
		ActAiEnbData ai_data = GetActEnbAiData((ACT_ENB_AI)m_ai);
		ActAiExData ex_data = GetActEnbAiExData(ai_data.ex_id[m_ai_ex_no]);
		// The sequence ends after ACT_AI_ACT_EX_COUNT_MAX steps, or at a step with neither action
		// nor move. The think timer is zeroed so that ExecComAiThink chooses again on its next
		// call.
		if(m_ai_ex_play_idx >= CActCharaBase.ACT_AI_ACT_EX_COUNT_MAX || (ex_data.action_data[m_ai_ex_play_idx].action == -1 && ex_data.action_data[m_ai_ex_play_idx].move == -1)){
			EndAiEx();
			m_ai_think_timer = 0f;
			m_ai_act_end = 0;
			return;
		}
		ActAiActExData act_data = ex_data.action_data[m_ai_ex_play_idx];
		// A step with an action queues it as a request and moves the handshake to READY. A step
		// with only a move lets ExecComAiMove use it while the step wait counts down.
		if(act_data.action >= 0){
			m_mani_attack_req.Init();
			m_mani_attack_req.type = act_data.action;
			m_mani_attack_req.rot_y = m_rot_y;
			m_attack_uniq++;
			m_mani_attack_req.attack_uniq = m_attack_uniq;
			m_sync_attack_state = ACT_SYNC_ATTACK_STATE.READY;
		}
		m_ai_ex_counter = act_data.tunagi_frame;
		m_ai_ex_play_idx++;
	}

	//特殊行動の今の手順の移動
	private int GetAiExMove(ActAiEnbData ai_data){
		ActAiExData ex_data = GetActEnbAiExData(ai_data.ex_id[m_ai_ex_no]);
		// The play index already points past the running step, so one is subtracted; before the
		// first step has run it reads step 0.
		int idx = m_ai_ex_play_idx - 1;
		if(idx < 0){
			idx = 0;
		}
		return ex_data.action_data[idx].move;
	}

	//距離AIがその場で向きだけ変えるロック型か
	public bool IsKyoriAiLock(ActAiEnbData ai_data){
		// A nonzero kyori_ai_type uses the lock tables. Those have no move per action and no ikari
		// per band, so such bosses only turn in place.
		return ai_data.kyori_ai_type != 0;
	}

	//今の行動の思考時間
	public float GetAiThinkTime(ActAiEnbData ai_data){
		if(IsKyoriAiLock(ai_data)){
			ActAiKyoriLockSetData lock_set = GetActAiKyoriLockSetData((ACT_ENB_AI_LOCK)ai_data.kyori_ai_id);
			return lock_set.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].think_time;
		}
		ActAiKyoriMoveSetData move_set = GetActAiKyoriMoveSetData((ACT_ENB_AI_MOVE)ai_data.kyori_ai_id);
		return move_set.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].think_time;
	}

	//AIの移動マニピュレート作成
	public void ExecComAiMove(ref ActManipulateMove p_mani_move){
		// Idle is the default. A move comes from the running special step, or from the distance
		// table when the AI is not stopped, the wait is over and the boss is not a lock type.
		p_mani_move.Init();

		ActAiEnbData ai_data = GetActEnbAiData((ACT_ENB_AI)m_ai);
		ActEnemyBossData enb_data = GetActEnemyBossData((ACT_ENB_JOB)m_job);
		Vector3 my_pos = m_model.m_vec_pos;
		Vector3 tgt_pos = my_pos;
		if(ActMainCore.m_player[m_tgt_player_id] != null){
			tgt_pos = ActMainCore.m_player[m_tgt_player_id].m_model.m_vec_pos;
		}

		int ai_move = (int)ACT_MOTION_ENB_STATE_SP.AI_IDLE;
		if(m_ai_ex_play == ACT_EX_PLAY_STATE.PLAY){
			ai_move = GetAiExMove(ai_data);
		}else if(!m_ai_stop && m_wait_time <= 0f && !IsKyoriAiLock(ai_data)){
			ActAiKyoriMoveSetData move_set = GetActAiKyoriMoveSetData((ACT_ENB_AI_MOVE)ai_data.kyori_ai_id);
			ai_move = move_set.kyori_data[(int)m_ai_kyori_type].action_data[m_ai_act_no].move;
		}

		float move_speed = 0f;
		switch((ACT_MOTION_ENB_STATE_SP)ai_move){
		case ACT_MOTION_ENB_STATE_SP.AI_RUN:
			p_mani_move.type = MANI_MOVE_TYPE.RUN;
			move_speed = enb_data.speed;
			break;
		case ACT_MOTION_ENB_STATE_SP.AI_WALK_FRONT:
			p_mani_move.type = MANI_MOVE_TYPE.WALK_FRONT;
			// The walking moves share the speed reduction CActEnemy uses for stepping back.
			move_speed = enb_data.speed*CActEnemy.ACT_EN_BACK_SPEED_RATE;
			break;
		case ACT_MOTION_ENB_STATE_SP.AI_WALK_BACK:
			p_mani_move.type = MANI_MOVE_TYPE.WALK_BACK;
			move_speed = enb_data.speed*CActEnemy.ACT_EN_BACK_SPEED_RATE;
			break;
		case ACT_MOTION_ENB_STATE_SP.AI_WALK_LEFT:
			p_mani_move.type = MANI_MOVE_TYPE.WALK_LEFT;
			move_speed = enb_data.speed*CActEnemy.ACT_EN_BACK_SPEED_RATE;
			break;
		case ACT_MOTION_ENB_STATE_SP.AI_WALK_RIGHT:
			p_mani_move.type = MANI_MOVE_TYPE.WALK_RIGHT;
			move_speed = enb_data.speed*CActEnemy.ACT_EN_BACK_SPEED_RATE;
			break;
		default:
			p_mani_move.type = MANI_MOVE_TYPE.IDLE;
			move_speed = 0f;
			break;
		}

		p_mani_move.speed = move_speed;
		p_mani_move.hosei_pos = m_model.m_pos;
		if(p_mani_move.type == MANI_MOVE_TYPE.IDLE){
			p_mani_move.tgt_pos = m_model.m_pos;
		}else{
			// An idle boss holds its position. A moving boss is sent toward the target through
			// CalcTgtPosRange with a range of 0.
			p_mani_move.tgt_pos = CalcTgtPosRange(my_pos , tgt_pos , 0f);
		}
		//ターゲットの方を向く
		float hosei_x = tgt_pos.x - m_model.m_pos.x;
		float hosei_z = tgt_pos.z - m_model.m_pos.z;
		p_mani_move.rot_y = ActDef.RADtoDEG(ActDef.ActATan2(hosei_x , hosei_z));
	}

	//AIの攻撃リクエスト作成(一回の思考で一回)
	public void ExecComAiAttackMove(ref ActManipulateAttack p_mani_attack){
		// The act end flag is set before the negative check, so a think whose action is not an
		// attack also uses up its one request.
		if(m_ai_stop || m_ai_act_end != 0 || m_wait_time > 0f){
			return;
		}
		ActAiEnbData ai_data = GetActEnbAiData((ACT_ENB_AI)m_ai);
		int action = GetAiAction(ai_data);
		m_ai_act_end = 1;
		if(action < 0){
			return;
		}
		p_mani_attack.Init();
		p_mani_attack.type = action;
		p_mani_attack.rot_y = m_rot_y;
		p_mani_attack.wait_time = 0;
		m_attack_uniq++;
		p_mani_attack.attack_uniq = m_attack_uniq;
		// READY marks a request as pending on the mover. ExecEventAttack then sends it and moves
		// to READY_WAIT.
		m_sync_attack_state = ACT_SYNC_ATTACK_STATE.READY;
	}

	//距離による怒り
	public void ExecAiIkariKyori(){
		m_ikari_kyori_timer -= Time.deltaTime;
		if(m_ikari_kyori_timer > 0){
			return;
		}
		m_ikari_kyori_timer = ActDef.ACT_KYORI_IKARI_TIME;

		ActAiEnbData ai_data = GetActEnbAiData((ACT_ENB_AI)m_ai);
		if(IsKyoriAiLock(ai_data)){
			return;	//ロック型の距離データに怒り値は無い
		}
		ActAiKyoriMoveSetData move_set = GetActAiKyoriMoveSetData((ACT_ENB_AI_MOVE)ai_data.kyori_ai_id);
		// For each non-defense player, the squared distance picks the band, and that band's ikari
		// value is added through ActMainCore.SetIkari. A band value of 0 adds nothing.
		for(int i=0;i<ActDef.ACT_PLAYER_MAX;i++){
			if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc() && ActDef.IsPlayerDefenseIdx(i) == false){
				float vec_x = (ActMainCore.m_player[i].m_model.m_vec_pos.x - m_model.m_vec_pos.x);
				float vec_z = (ActMainCore.m_player[i].m_model.m_vec_pos.z - m_model.m_vec_pos.z);
				float hosei_kyori = vec_x*vec_x + vec_z*vec_z;
				ACT_AI_KYORI_TYPE kyori_type = ACT_AI_KYORI_TYPE.LONG;
				if(hosei_kyori <= move_set.kyori_data[(int)ACT_AI_KYORI_TYPE.CLOSE].kyori){
					kyori_type = ACT_AI_KYORI_TYPE.CLOSE;
				}else if(hosei_kyori <= move_set.kyori_data[(int)ACT_AI_KYORI_TYPE.MIDDLE].kyori){
					kyori_type = ACT_AI_KYORI_TYPE.MIDDLE;
				}
				if(move_set.kyori_data[(int)kyori_type].ikari > 0){
					ActMainCore.SetIkari(ACT_CHARA_TYPE.ENEMY_BOSS , m_index , i , ACT_IKARI_TGT.TEKI , move_set.kyori_data[(int)kyori_type].ikari);
				}
			}
		}
	}

	//ボス移動
	public void ExecEventMove(ActManipulateMove mani_move){
		// Sends at most one MOVE per ENB_MOVE_SEND_TIME+1 calls. Calls in between only count down,
		// so the latest manipulation at send time is what others receive.
		if(m_move_send_timer > 0){
			m_move_send_timer--;
		}else{
			ActEventBase send_event = new ActEventBase();
			send_event.id = ACT_EVENT.MOVE;
			send_event.flag = ACT_EVENT_FLAG.SEND;
			send_event.send_player_id = ActDef.m_self_id;
			send_event.unique_id = 12;
			int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
			System.IntPtr ptr = Marshal.AllocHGlobal(size);
			ActEvent_MOVE send_param = new ActEvent_MOVE();
			send_param.chara_type = ACT_CHARA_TYPE.ENEMY_BOSS;
			send_param.chara_idx = m_index;
			send_param.move_type = mani_move.type;
			send_param.tgt_pos = mani_move.tgt_pos;
			send_param.speed = mani_move.speed;
			send_param.rot_y = mani_move.rot_y;
			send_param.hosei_pos = mani_move.hosei_pos;

			Marshal.StructureToPtr(send_param ,ptr , false);
			CActEventMgr.PushEvent(send_event , ptr);
			if(System.IntPtr.Zero != ptr){
				Marshal.FreeHGlobal(ptr);
			}

			m_move_send_timer = ENB_MOVE_SEND_TIME;
		}
	}

	//ボス攻撃リクエストを送って自分にも適用する
	public void ExecEventAttack(ActManipulateAttack mani_attack){
		// After sending the request, the mover resets the flags, marks itself ready and steps the
		// handshake at once. When no other counted player exists, IsSyncAttackOkAll is already
		// true and the attack starts this same call.
		if(mani_attack.type != -1){
			ActEventBase send_event = new ActEventBase();
			send_event.id = ACT_EVENT.ATTACK_BOSS;
			send_event.flag = ACT_EVENT_FLAG.SEND;
			send_event.send_player_id = ActDef.m_self_id;
			send_event.unique_id = 10;
			int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
			System.IntPtr ptr = Marshal.AllocHGlobal(size);
			ActEvent_ATTACK_BOSS send_param = new ActEvent_ATTACK_BOSS();
			send_param.chara_idx = m_index;
			send_param.attack_type = mani_attack.type;
			send_param.attack_uniq = mani_attack.attack_uniq;
			send_param.hanyou_0 = mani_attack.hanyou[0];
			send_param.hanyou_1 = mani_attack.hanyou[1];
			send_param.hanyou_2 = mani_attack.hanyou[2];
			send_param.hanyou_3 = mani_attack.hanyou[3];
			send_param.hanyou_4 = mani_attack.hanyou[4];
			send_param.hanyou_5 = mani_attack.hanyou[5];
			send_param.hanyou_6 = mani_attack.hanyou[6];
			send_param.hanyou_7 = mani_attack.hanyou[7];
			send_param.hanyou_8 = mani_attack.hanyou[8];
			send_param.hanyou_9 = mani_attack.hanyou[9];

			Marshal.StructureToPtr(send_param ,ptr , false);
			CActEventMgr.PushEvent(send_event , ptr);
			if(System.IntPtr.Zero != ptr){
				Marshal.FreeHGlobal(ptr);
			}

			//全プレイヤーの準備完了を待つ(自分は準備できている)
			for(int i=0;i<ActDef.ACT_PLAYER_MAX;i++){
				m_sync_attack_ok[i] = 0;
			}
			m_sync_attack_ok[ActDef.m_self_id] = 1;
			m_sync_attack_state = ACT_SYNC_ATTACK_STATE.READY_WAIT;
			ExecSyncAttack();
		}else{
			// A call without an attack drops any pending READY state back to NONE.
			m_sync_attack_state = ACT_SYNC_ATTACK_STATE.NONE;
		}
	}

	//その他実行セット
	public void ExecModel(FORCE_LOCK force_lock){
		ActMotionEnemyBossData mot_state_data = GetActMotionEnemyBossData_state((ACT_MOTION_ENB_STATE)m_motion_state);

		// A forced lock or stop holds the animation still. Otherwise the table speed, given in
		// percent, is used: it is scaled by the freeze rate while frozen, or has the debug speed
		// added.
		if(force_lock == FORCE_LOCK.STOP || force_lock == FORCE_LOCK.ON){
			m_model.m_motion_speed = 0f;
		}else{
			float mot_speed = mot_state_data.mot_speed[m_job]*0.01f;
			if(m_st_change_time[(int)ACT_ST_SPECIAL.FROZEN] > 0){
				m_model.m_motion_speed = mot_speed*m_st_change_rate[(int)ACT_ST_SPECIAL.FROZEN];
			}else{
				m_model.m_motion_speed = mot_speed+ActMainCore.DBGPRM.ADD_MOT_SPEED;
			}
		}

		m_model.m_rot_y = m_rot_y;
		// The model may turn during its update, so its angle is read back into m_rot_y afterwards.
		m_model.Exec(m_move_speed);
		m_rot_y = m_model.m_rot_y;

		m_model_shadow.m_pos = m_model.m_vec_pos;
		m_model_shadow.m_pos.y += 0.05f + m_index*0.001f;	//地面と5cm上げる , index回描画がかぶらないように
		m_model_shadow.m_mdl.transform.position = m_model_shadow.m_pos;
	}

	//モーション状態の実行
	public void ExeMotionState(){
		ActMotionEnemyBossState mot_state = GetActMotionEnemyBossState((ACT_MOTION_ENB_STATE)m_motion_state);
		ActMotionEnemyBossData mot_state_data = GetActMotionEnemyBossData_state((ACT_MOTION_ENB_STATE)m_motion_state);

		//優先度が高いものは無条件でモーションチェンジ
		int wari_frag = 0;
		// An interrupt motion counts only when its priority is at least the current one, and it is
		// taken only while the current motion's lock flag is 0. A normal reserved motion goes
		// through SetActMotionState, which checks priority again.
		if(m_warikomi_motion_state != -1){
			ActMotionEnemyBossState wari_mot = GetActMotionEnemyBossState((ACT_MOTION_ENB_STATE)m_warikomi_motion_state);
			if(wari_mot.prio >= mot_state.prio){
				wari_frag = 1;
			}
		}

		//ロック解除可能状態
		if(mot_state_data.lock_data[m_job].lock_flag == 0){
			if(m_warikomi_motion_state != -1 && wari_frag == 1){
				SetForceActMotionState((ACT_MOTION_ENB_STATE)m_warikomi_motion_state);
			}else if(m_motion_state != m_next_motion_state && m_next_motion_state != -1){
				SetActMotionState((ACT_MOTION_ENB_STATE)m_next_motion_state);
			}
		}

		//モーション終了次第処理
		if(m_model.IsMotionEnd()){
			// At motion end a reserved interrupt is taken whatever its priority. Otherwise the
			// table's next state follows, and NONE keeps the motion.
			if(m_warikomi_motion_state != -1){	//特殊アクション予約中なら上書き
				SetForceActMotionState((ACT_MOTION_ENB_STATE)m_warikomi_motion_state);
			}else{
				ActMotionEnemyBossState state_data_mot = GetActMotionEnemyBossState((ACT_MOTION_ENB_STATE)m_motion_state);
				ACT_MOTION_ENB_STATE next_mot = state_data_mot.next_state[m_job];
				if(next_mot != ACT_MOTION_ENB_STATE.NONE){
					SetForceActMotionState(next_mot);
				}
			}
		}

		//モーションの中に効果音が含まれていたら音を鳴らす
		mot_state_data = GetActMotionEnemyBossData_state((ACT_MOTION_ENB_STATE)m_motion_state);
		// Plays each attack sound whose frame falls after the last frame handled and at or before
		// the current one. For example, with the last frame 10 and the current frame 12, a sound
		// at 11 plays. CalcActMotionChangeAfter resets the last frame to -1, so a sound at frame 0
		// plays on the first frame.
		int add_se_frame = -1;
		for(int j=0;j<CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX;j++){
			if(mot_state_data.at_job_id[j] != ACT_ATTACK_ENB_JOB.NONE){
				ActAttackEnbJobData job_data = GetActAttackEnbJobData(mot_state_data.at_job_id[j]);
				ActAttackData atk_data = GetActAttackEnemyBossData(job_data.attack_id[m_job]);
				int now_count = m_model.GetMotionFrame();
				if((int)ActMainCore.m_mode >= (int)ACT_MODE.INIT){
					for(int i=0;i<ActDef.ACT_HIT_SE_EN_ONE_MAX;i++){
						if(atk_data.se_id[i] != -1 && m_se_end_frame < now_count){
							add_se_frame = now_count;
							if(m_se_end_frame < atk_data.se_frame[i] && atk_data.se_frame[i] <= add_se_frame){
								ActDef.SOUND_PlaySE(atk_data.se_id[i], m_model.m_mdl.transform.position);
							}
						}
					}
				}
			}
		}
		if(add_se_frame != -1){
			m_se_end_frame = add_se_frame;
		}
	}

	//モーションを指定して終了イベントで切り替えを飛ばしてこっちでチェンジする
	public void SetForceActMotionState(ACT_MOTION_ENB_STATE mot_state){
		// Changes motion regardless of priority and also drops any reserved interrupt. The before
		// hook can send the DEAD event.
		mot_state = CalcActMotionChangeBefore(mot_state);

		m_motion_state = (int)mot_state;
		SetMotionModel();

		m_attack_motion_state = -1;
		m_next_motion_state = -1;
		m_warikomi_motion_state = -1;

		CalcActMotionChangeAfter();
	}

	//モーションセット(優先度を下回っていると変わらない)
	public void SetActMotionState(ACT_MOTION_ENB_STATE mot_state){
		ActMotionEnemyBossState new_state_data = GetActMotionEnemyBossState(mot_state);
		ActMotionEnemyBossState state_data = GetActMotionEnemyBossState((ACT_MOTION_ENB_STATE)m_motion_state);
		// Equal priority is enough to replace the current motion. Unlike the forced path, a
		// reserved interrupt stays queued.
		if(new_state_data.prio >= state_data.prio){
			mot_state = CalcActMotionChangeBefore(mot_state);

			m_motion_state = (int)mot_state;
			SetMotionModel();

			m_attack_motion_state = -1;
			m_next_motion_state = -1;

			CalcActMotionChangeAfter();
		}
	}

	//モデルに今のモーションをセット
	private void SetMotionModel(){
		ActMotionEnemyBossData mot_state_data = GetActMotionEnemyBossData_state((ACT_MOTION_ENB_STATE)m_motion_state);
		// The kosi flag of the motion row chooses which of the model's two SetMotion variants is
		// used. Both heights are then clamped to 0 or above, so a motion change never leaves the
		// boss below the ground.
		if(mot_state_data.lock_data[m_job].kosi == 1){
			m_model.SetMotionKosi(mot_state_data.mot_id[m_job]);
		}else{
			m_model.SetMotionVec(mot_state_data.mot_id[m_job]);
		}
		if(m_model.m_pos.y < 0){
			m_model.m_pos.y = 0;
		}
		if(m_model.m_vec_pos.y < 0){
			m_model.m_vec_pos.y = 0;
		}
		m_rot_y = m_model.m_rot_y;
	}

	//次のモーションを予約する(優先度が低いものは上書きしない)
	public virtual void SetNextMotionState(ACT_MOTION_ENB_STATE mot_state){
		// A reserved motion is only replaced by one of equal or higher priority, so a queued
		// attack is not overwritten by a later idle or walk request.
		if(m_next_motion_state != -1){
			ActMotionEnemyBossState new_state_data = GetActMotionEnemyBossState(mot_state);
			ActMotionEnemyBossState state_data = GetActMotionEnemyBossState((ACT_MOTION_ENB_STATE)m_next_motion_state);
			if(new_state_data.prio >= state_data.prio){
				m_next_motion_state = (int)mot_state;
			}
		}else{
			m_next_motion_state = (int)mot_state;
		}
	}

	//モーション変更前に呼ばれる処理
	public virtual ACT_MOTION_ENB_STATE CalcActMotionChangeBefore(ACT_MOTION_ENB_STATE mot_state){
		//死亡モーションや帰るモーションから変わる時に死亡を通知する
		if(m_motion_state == (int)ACT_MOTION_ENB_STATE.DEAD || m_motion_state == (int)ACT_MOTION_ENB_STATE.LEAVE){
			// Fires only when actually leaving DEAD with no HP, or when leaving LEAVE. It then
			// sends DEAD and applies it here. Event_DEAD ends m_exist, so IsCalc turns false on
			// this client too.
			if((m_hp <= 0 || m_motion_state == (int)ACT_MOTION_ENB_STATE.LEAVE) && m_motion_state != (int)mot_state){
				ActEventBase send_event = new ActEventBase();
				send_event.id = ACT_EVENT.DEAD;
				send_event.flag = ACT_EVENT_FLAG.SEND;
				send_event.send_player_id = ActDef.m_self_id;
				send_event.unique_id = 10;
				int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
				System.IntPtr ptr = Marshal.AllocHGlobal(size);
				ActEvent_DEAD send_param = new ActEvent_DEAD();
				send_param.chara_type = ACT_CHARA_TYPE.ENEMY_BOSS;
				send_param.chara_idx = m_index;
				send_param.unsummon = 0;
				Marshal.StructureToPtr(send_param ,ptr , false);
				CActEventMgr.PushEvent(send_event , ptr);
				if(System.IntPtr.Zero != ptr){
					Marshal.FreeHGlobal(ptr);
				}
				Event_DEAD(send_param);	//同期合わせた方がいいだろうから自分にも送る
			}
		}
		return mot_state;
	}

	//モーション変更後に呼ばれる処理
	public virtual void CalcActMotionChangeAfter(){
		//攻撃モーションに必要なID群
		for(int j=0;j<CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX;j++){
			// Each attack slot of the new motion gets a fresh m_attack_uniq, so hits from the
			// previous motion are not taken as the same attack. Its effects, fly objects aimed at
			// the current target, and camera add are then started once.
			ACT_ATTACK_ENB atk_id = GetEnemyBossActAttackEnemyBossId(j);
			if((int)atk_id != 0){
				m_attack_uniq++;
				m_attack_uniq_set[j] = m_attack_uniq;	//モーションが終了するかヒットしていれば切れる

				ActAttackData state_data = GetActAttackEnemyBossData(atk_id);
				//エフェクト発生
				for(int i=0;i<CActCharaBase.ACT_EFFECT_PLAY_ENB_COUNT_MAX;i++){
					if(state_data.eff_play[i] != CActCharaBase.ACT_EFFECT_PLAY_NONE){
						SetEffectPlay(state_data.eff_play[i] , m_chara_type , m_motion_state , Vector3.zero , ACT_NODE.NONE , 0f);
					}
				}
				//発生飛び道具
				for(int i=0;i<CActCharaBase.ACT_CHARA_FLY_COUNT_MAX;i++){
					m_fly_idx[i] = -1;
					if(state_data.fly[i] != -1){
						m_fly_idx[i] = CActFlyManager.SetFlyData(ACT_CHARA_TYPE.ENEMY_BOSS , m_index , ACT_CHARA_TYPE.PLAYER , m_tgt_player_id , state_data.fly[i] , m_model.m_pos , m_rot_y , (int)atk_id , m_attack_uniq_set[j] , m_motion_state);
					}
				}
				//カメラを飛ばす処理
				if(state_data.camera_add != ACT_ADD_CAMERA.NONE){
					ActMainCore.m_camera.SetAddCamera( state_data.camera_add , state_data.camera_add_wait , ACT_CHARA_TYPE.ENEMY_BOSS , m_index );
				}
			}
		}
		m_se_end_frame = -1;
	}

	//ボス用アタック情報取得
	public ACT_ATTACK_ENB GetEnemyBossActAttackEnemyBossId(int no){
		// An index outside the slot range breaks in debug and gives 0, the value used here for no
		// attack.
		if(no < 0 || no >= CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX){
			ActDef.DEBUG_BREAK();
			return (ACT_ATTACK_ENB)0;
		}
		ActMotionEnemyBossData state_data = GetActMotionEnemyBossData_state((ACT_MOTION_ENB_STATE)m_motion_state);
		if(state_data.at_job_id[no] != ACT_ATTACK_ENB_JOB.NONE){
			ActAttackEnbJobData job_data = GetActAttackEnbJobData(state_data.at_job_id[no]);
			if((int)(job_data.attack_id[m_job]) != 0){
				return job_data.attack_id[m_job];
			}
		}
		return (ACT_ATTACK_ENB)0;
	}

	/// <summary>
	/// Returns false with a null result when the slot has no attack, or when that attack spawns a
	/// fly object, because fly attacks are judged by the fly object.
	/// </summary>
	public bool GetEnemyBossActAttackEnemyBossData(ref ActAttackData out_atk_data , int no){
		out_atk_data = null;
		if(no < 0 || no >= CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX){
			ActDef.DEBUG_BREAK();
			return false;
		}
		ACT_ATTACK_ENB atk_id = GetEnemyBossActAttackEnemyBossId(no);
		if((int)atk_id == 0){
			return false;
		}
		out_atk_data = GetActAttackEnemyBossData(atk_id);
		//飛び道具は飛び道具側で判定する
		for(int i=0;i<CActCharaBase.ACT_CHARA_FLY_COUNT_MAX;i++){
			if(out_atk_data.fly[i] != -1){
				out_atk_data = null;
				return false;
			}
		}
		return true;
	}

	//positionを取得する
	public override Vector3 GetNodePos(ACT_NODE act_node_id){
		Vector3 out_pos = Vector3.zero;
		// GLOBAL and out-of-range nodes both give the zero vector; the range check also breaks in
		// debug.
		if((int)act_node_id < 0 || (int)act_node_id >= (int)ACT_NODE.MAX){
			ActDef.DEBUG_BREAK();
			return out_pos;
		}
		if(act_node_id != ACT_NODE.GLOBAL){
			out_pos = m_model.GetNodePos(act_node_id);
		}
		return out_pos;
	}

	//Rotationを取得する
	public override Quaternion GetNodeRotation(ACT_NODE act_node_id){
		Quaternion out_rotation = Quaternion.identity;
		if(act_node_id != ACT_NODE.GLOBAL){
			out_rotation = m_model.GetNodeRotation(act_node_id);
		}
		return out_rotation;
	}

	//このアタックから対象にダメージを与えられるか
	public bool IsDamage(ACT_CHARA_TYPE chara_type , int ch_idx , int attack_uniq , int at_id , ActAttackHitData hit_data){
		bool now_muteki = false;
		// The KURAI time gives invincibility unless the hit is RESIVE_DAMAGE, and m_muteki_flag
		// overrides both. Only then is the hit count checked for this attack id.
		if(m_st_change_time[(int)ACT_ST_SPECIAL.KURAI] > 0){
			now_muteki = true;
		}
		if(hit_data.damage_hit == ACT_DAMAGE_HIT.RESIVE_DAMAGE){
			now_muteki = false;
		}
		if(m_muteki_flag){
			now_muteki = true;
		}
		if(now_muteki){
			return false;
		}

		return IsDamageHitCount(chara_type , ch_idx , attack_uniq , at_id);
	}

	//ダメージイベント発行
	public void SetDamage(
							ref ACT_DAMAGE_TYPE out_damage_type ,
							int calc_pl_idx,
							ACT_CHARA_TYPE chara_type , int ch_idx , int at_id ,
							int hit_id , int at_uniq , float rot_y , int damage_parts , ACT_SKILL_WAKU skill_waku ,
							ACT_PL_SKILL skill_id ,
							float hit_rot_y , float huki_kyori_rate
							){
		// The sending client computes the damage and status results and packs them into
		// DAMAGE_BOSS. It then applies the same packet locally through Event_DAMAGE_BOSS, so the
		// receiving code does not roll again.
		ActEventBase send_event = new ActEventBase();
		send_event.id = ACT_EVENT.DAMAGE_BOSS;
		send_event.flag = ACT_EVENT_FLAG.SEND;
		send_event.send_player_id = ActDef.m_self_id;
		send_event.unique_id = 10;
		int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
		System.IntPtr ptr = Marshal.AllocHGlobal(size);
		ActEvent_DAMAGE_BOSS send_param = new ActEvent_DAMAGE_BOSS();

		send_param.chara_type = ACT_CHARA_TYPE.ENEMY_BOSS;
		send_param.chara_idx = m_index;
		send_param.damage_chara_type = chara_type;
		send_param.damage_chara_idx = ch_idx;
		send_param.attack_uniq = at_uniq;
		send_param.hukitobi_rot_y = rot_y;
		send_param.attack_char_id = at_id;
		send_param.attack_hit_id = hit_id;
		send_param.damage_parts = damage_parts;
		send_param.enchant_hit = ACT_BUKI_ENC.NONE;
		send_param.fb_type = GetFrontBackType(m_rot_y , send_param.hukitobi_rot_y);
		send_param.damage_type = ACT_DAMAGE_TYPE.NORMAL;
		send_param.s_armor = true;	//ボスは吹き飛ばない
		send_param.hit_rot_y = hit_rot_y;
		send_param.hit_kyori_rate = huki_kyori_rate;
		send_param.combo = ActMainCore.GetNowCombo()+1;
		send_param.skill_id = ACT_PL_SKILL.NONE;

		ActAttackHitData hit_data = GetActAttackHitData(chara_type , send_param.attack_hit_id);
		// The bust rate starts at 1.0, and a player attacker adds its base rate or, for a skill
		// slot, its extra rate.
		float bust_rate = 1.0f;

		ActDamageCalcDfData df_data = new ActDamageCalcDfData();
		df_data.param = m_param;
		df_data.buff_data = m_buff;
		df_data.slot_data = m_slot_data;

		ActDamageCalcAtData at_data = new ActDamageCalcAtData();
		at_data.skill_change_tgt = ACT_SKILL_CHANGE_TGT.NONE;
		at_data.skill_num_type = ACT_SKILL_NUM_TYPE.SEISUU;
		at_data.skill_effect = 0;
		at_data.skill_attack_power = ActDef.ACT_HUNDRED;
		at_data.hp_rcv = 0;
		at_data.hp_auto = 0;
		switch(chara_type){
		case ACT_CHARA_TYPE.PLAYER:
			send_param.enchant_hit = ActMainCore.m_player[ch_idx].CalcEnchantDamage();
			send_param.drain = (byte)ActMainCore.m_player[ch_idx].CalcDrainDanage();
			if(skill_waku == ACT_SKILL_WAKU.NONE){
				bust_rate += ActMainCore.m_player[ch_idx].AddBaseBustRate();
			}else{
				bust_rate += ActMainCore.m_player[ch_idx].AddExtraBustRate();
			}
			send_param.buki_enc = ActMainCore.m_player[ch_idx].m_enc;
			at_data.param = ActMainCore.m_player[ch_idx].m_param;
			at_data.buff_data = ActMainCore.m_player[ch_idx].m_buff;
			at_data.slot_data = ActMainCore.m_player[ch_idx].m_slot_data;
			at_data.hp_rcv = ActDef.act_load_param.player[ch_idx].hp_rcv;
			// Skill values are taken only for a real skill from a non-defense player; otherwise
			// the neutral defaults set above stay.
			if(skill_id != ACT_PL_SKILL.NONE && !ActDef.IsPlayerDefenseIdx(ch_idx)){
				ActPlayerSkillData skill_data = GetActPlayerSkillData(skill_id);
				send_param.skill_id = skill_id;
				ACT_SKILL_STOCK stock = ActMainCore.m_player[ch_idx].GetSkillID2StockID(skill_id);
				at_data.skill_change_tgt = skill_data.skill_change_tgt;
				at_data.skill_num_type = ActMainCore.m_player[ch_idx].m_skill_num_type[(int)stock];
				at_data.skill_effect = ActMainCore.m_player[ch_idx].m_skill_effect[(int)stock];
				at_data.skill_attack_power = ActMainCore.m_player[ch_idx].m_skill_attack_power[(int)stock];
			}
			break;
		case ACT_CHARA_TYPE.ENEMY:
		case ACT_CHARA_TYPE.MY_ENEMY:
			at_data.param = ActMainCore.m_enemy[ch_idx].m_param;
			at_data.buff_data = ActMainCore.m_enemy[ch_idx].m_buff;
			at_data.slot_data = ActMainCore.m_enemy[ch_idx].m_slot_data;
			break;
		case ACT_CHARA_TYPE.ENEMY_BOSS:
			at_data.param = ActMainCore.m_boss[ch_idx].m_param;
			at_data.buff_data = ActMainCore.m_boss[ch_idx].m_buff;
			at_data.slot_data = ActMainCore.m_boss[ch_idx].m_slot_data;
			break;
		}
		at_data.family = GetActEnemyBossData((ACT_ENB_JOB)m_job).family;
		at_data.hit_id = hit_id;
		at_data.hit_data = hit_data;
		at_data.bust_rate = bust_rate;
		at_data.fb_type = send_param.fb_type;
		at_data.hit_chara_type = chara_type;
		at_data.hit_chara_idx = ch_idx;
		CalcDamagePoint(ref send_param.damage_type , ref send_param.damage , ref send_param.damage_rand , at_data , df_data);

		//状態異常
		byte[] st_param = new byte[(int)ACT_ST_PARAM.MAX];
		for(int i=0;i<(int)ACT_ST_PARAM.MAX;i++){
			// Each entry is the status result for this hit. A value of 1 makes Event_DAMAGE_BOSS
			// start that status, and any other value only lowers the resistance.
			st_param[i] = CalcStParam((ACT_ST_PARAM)i , CActCharaBase.CalcAttackStParamVal(m_chara_type , (ACT_ST_PARAM)i , send_param.damage_chara_type , send_param.damage_chara_idx , hit_data) , send_param.s_armor , false);
		}
		send_param.st_param_stagger = st_param[(int)ACT_ST_PARAM.STAGGER];
		send_param.st_param_poison = st_param[(int)ACT_ST_PARAM.POISON];
		send_param.st_param_flinch = st_param[(int)ACT_ST_PARAM.FLINCH];
		send_param.st_param_paralysis = st_param[(int)ACT_ST_PARAM.PARALYSIS];
		send_param.st_param_freeze = st_param[(int)ACT_ST_PARAM.FREEZE];
		send_param.st_param_stun = st_param[(int)ACT_ST_PARAM.STUN];
		send_param.st_param_sleep = st_param[(int)ACT_ST_PARAM.SLEEP];
		send_param.st_param_burn = st_param[(int)ACT_ST_PARAM.BURN];
		send_param.st_param_kb = st_param[(int)ACT_ST_PARAM.KB];
		send_param.st_param_curse = st_param[(int)ACT_ST_PARAM.CURSE];

		//この攻撃で倒れるか
		send_param.is_raid_dead = ActMainCore.m_is_raid_boss && (m_hp - (send_param.damage + send_param.damage_rand)) <= 0;

		out_damage_type = send_param.damage_type;

		Marshal.StructureToPtr(send_param ,ptr , false);
		CActEventMgr.PushEvent(send_event , ptr);
		if(System.IntPtr.Zero != ptr){
			Marshal.FreeHGlobal(ptr);
		}

		Event_DAMAGE_BOSS(send_event , send_param);	//同期合わせた方がいいだろうから自分にも送る
	}

	//相手に当たっていた場合
	public void SetHit(ref ActAttackData p_attack_data , ActAttackHitData hit_data , ACT_GUARD_FLAG guard){
		if(p_attack_data == null){
			ActDef.DEBUG_BREAK();
			return;
		}
		//ヒット待ちの特殊行動は次の手順へ
		if(m_ai_ex_play == ACT_EX_PLAY_STATE.PLAY && m_ai_ex_counter == AI_EX_COUNTER_HIT){
			m_ai_ex_counter = 0f;
		}
	}

	//HP変化抽選(一度出たHP状態は出ないようにする)
	public ACT_AI_HP CheckHpAttack(){
		ActAiEnbData ai_data = GetActEnbAiData((ACT_ENB_AI)m_ai);
		float now_hp = (float)m_hp/(float)m_param.hp;

		ACT_AI_HP out_act_type = ACT_AI_HP.OK;
		if((int)m_hp_state < (int)ACT_AI_HP.HP_100 && ai_data.hp_act[(int)ACT_AI_HP.HP_100] != -1 && now_hp <= 1.0f){
			out_act_type = ACT_AI_HP.HP_100;
		}
		if((int)m_hp_state < (int)ACT_AI_HP.HP_75 && ai_data.hp_act[(int)ACT_AI_HP.HP_75] != -1 && now_hp <= 0.75f){
			out_act_type = ACT_AI_HP.HP_75;
		}
		if((int)m_hp_state < (int)ACT_AI_HP.HP_50 && ai_data.hp_act[(int)ACT_AI_HP.HP_50] != -1 && now_hp <= 0.5f){
			out_act_type = ACT_AI_HP.HP_50;
		}
		if((int)m_hp_state < (int)ACT_AI_HP.HP_25 && ai_data.hp_act[(int)ACT_AI_HP.HP_25] != -1 && now_hp <= 0.25f){
			out_act_type = ACT_AI_HP.HP_25;
		}
		if((int)m_hp_state < (int)ACT_AI_HP.HP_10 && ai_data.hp_act[(int)ACT_AI_HP.HP_10] != -1 && now_hp <= 0.1f){
			out_act_type = ACT_AI_HP.HP_10;
		}
		return out_act_type;
	}

	//攻撃を食らった後のボス固有モーション(1ならモーションを変えた)
	public virtual int SetDamageYarareBossMotion(ActEventBase ev_base , ActEvent_DAMAGE_BOSS data){
		return 0;
	}

	//特殊攻撃のキャンセル
	public void ClearAiEx(){
		EndAiEx();
		m_mani_attack_req.Init();
		m_ai_act_end = 0;
		m_ai_think_timer = 0f;
	}

	//イベント未発送対策(ターゲットのプレイヤーからイベントが来なくなったら怒りの大きい別のプレイヤーへ)
	public void ExecNoEvent(){
		if(m_tgt_player_id != ActDef.m_self_id && ActDef.IsPlayerDefenseIdx(m_tgt_player_id) == false){
			m_no_event_timer++;
			if(m_no_event_timer >= CActCharaBase.ACT_NO_EVENT_TIME){
				m_no_event_timer = 0;
				if(IsCalc()){
					int out_a = -1;
					int out_b = 0;
					for(int i=0;i<ActDef.ACT_PLAYER_MAX;i++){
						if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc() && m_tgt_player_id != i){
							//怒り値大きいやつ or 見つかってなかったら一個目
							if(out_b <= m_ikari[i] || out_a == -1){
								out_b = m_ikari[i];
								out_a = i;
							}
						}
					}
					if(out_a == -1){
						out_a = ActDef.m_self_id;
					}
					if(m_tgt_player_id != out_a){
						ActEventBase send_event = new ActEventBase();
						send_event.id = ACT_EVENT.CHANGE_TGT;
						send_event.flag = ACT_EVENT_FLAG.SEND;
						send_event.send_player_id = ActDef.m_self_id;
						int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
						System.IntPtr ptr = Marshal.AllocHGlobal(size);
						ActEvent_CHANGE_TGT send_param = new ActEvent_CHANGE_TGT();
						send_param.chara_type = ACT_CHARA_TYPE.ENEMY_BOSS;
						send_param.chara_idx = m_index;
						send_param.player_idx = out_a;
						Marshal.StructureToPtr(send_param ,ptr , false);
						CActEventMgr.PushEvent(send_event , ptr);
						if(System.IntPtr.Zero != ptr){
							Marshal.FreeHGlobal(ptr);
						}
						Event_CHANGE_TGT(send_param);	//同期合わせた方がいいだろうから自分にも送る
					}
				}
			}
		}
	}

	/*
	 *	イベント受信関数
	 */

	//攻撃リクエスト受信(動かしているクライアントからの攻撃は、準備完了を返して実行の合図を待つ)
	public void Event_ATTACK_BOSS(ActEvent_ATTACK_BOSS data){
		m_mani_attack_req.Init();
		m_mani_attack_req.type = data.attack_type;
		m_mani_attack_req.rot_y = m_rot_y;
		m_mani_attack_req.attack_uniq = data.attack_uniq;
		m_mani_attack_req.hanyou[0] = data.hanyou_0;
		m_mani_attack_req.hanyou[1] = data.hanyou_1;
		m_mani_attack_req.hanyou[2] = data.hanyou_2;
		m_mani_attack_req.hanyou[3] = data.hanyou_3;
		m_mani_attack_req.hanyou[4] = data.hanyou_4;
		m_mani_attack_req.hanyou[5] = data.hanyou_5;
		m_mani_attack_req.hanyou[6] = data.hanyou_6;
		m_mani_attack_req.hanyou[7] = data.hanyou_7;
		m_mani_attack_req.hanyou[8] = data.hanyou_8;
		m_mani_attack_req.hanyou[9] = data.hanyou_9;
		if(m_attack_uniq < data.attack_uniq){
			m_attack_uniq = data.attack_uniq;
		}
		m_no_event_timer = 0;
		m_sync_attack_state = ACT_SYNC_ATTACK_STATE.READY;

		ActEventBase send_event = new ActEventBase();
		send_event.id = ACT_EVENT.ATTACK_BOSS_SYNC;
		send_event.flag = ACT_EVENT_FLAG.SEND;
		send_event.send_player_id = ActDef.m_self_id;
		send_event.unique_id = 10;
		int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
		System.IntPtr ptr = Marshal.AllocHGlobal(size);
		ActEvent_ATTACK_BOSS_SYNC send_param = new ActEvent_ATTACK_BOSS_SYNC();
		send_param.chara_idx = m_index;
		send_param.attack_uniq = data.attack_uniq;
		Marshal.StructureToPtr(send_param ,ptr , false);
		CActEventMgr.PushEvent(send_event , ptr);
		if(System.IntPtr.Zero != ptr){
			Marshal.FreeHGlobal(ptr);
		}
	}

	//攻撃同期の受信(送ってきたプレイヤーの準備完了)
	public void Event_ATTACK_BOSS_SYNC(ActEventBase ev_base , ActEvent_ATTACK_BOSS_SYNC data){
		if(ev_base.send_player_id >= 0 && ev_base.send_player_id < ActDef.ACT_PLAYER_MAX && data.attack_uniq == m_attack_uniq){
			m_sync_attack_ok[ev_base.send_player_id] = 1;
		}
	}
	//全員の準備完了: 待っていたリクエストを実行する
	public void Event_ATTACK_BOSS_SYNC_OK(ActEventBase ev_base , ActEvent_ATTACK_BOSS_SYNC_OK data){
		if(m_sync_attack_state == ACT_SYNC_ATTACK_STATE.READY){
			PlaySyncAttack();
		}
	}
	//送ってきたプレイヤーの演出完了
	public void Event_ATTACK_BOSS_SYNC_END_OK(ActEventBase ev_base , ActEvent_ATTACK_BOSS_SYNC_END_OK data){
		if(ev_base.send_player_id >= 0 && ev_base.send_player_id < ActDef.ACT_PLAYER_MAX){
			m_sync_attack_ok[ev_base.send_player_id] = 1;
		}
	}
	public void Event_ATTACK_BOSS_SKIP(ActEventBase ev_base , ActEvent_ATTACK_BOSS_SKIP data){
		if(data.player_idx >= 0 && data.player_idx < ActDef.ACT_PLAYER_MAX){
			m_sync_attack_ok[data.player_idx] = 1;
		}
	}
	public void Event_ATTACK_BOSS_CHECK(ActEventBase ev_base , ActEvent_ATTACK_BOSS_CHECK data){
		if(data.player_idx >= 0 && data.player_idx < ActDef.ACT_PLAYER_MAX && data.attack_uniq == m_attack_uniq){
			m_sync_attack_ok[data.player_idx] = 1;
		}
	}

	//ボスAIイベント受信
	public void Event_EN_AI(ActEvent_EN_AI data){
		if(data.think_player_id < 0 || data.think_player_id >= ActDef.ACT_PLAYER_MAX){
			return;
		}
		m_ai_think_timer = data.ai_think_timer;
		m_ai_kyori_type = data.ai_kyori_type;
		m_ai_act_no = data.ai_act_no;
		m_ai_act_end = data.ai_act_end;
		m_think_player_id = data.think_player_id;
		m_ai_ex_play = data.ai_ex_play;
		m_ai_ex_no = data.ai_ex_no;
		m_ai_ex_play_idx = data.ai_ex_play_idx;
		m_ai_ex_counter = data.ai_ex_counter;
	}

	//ターゲット変更
	public void Event_CHANGE_TGT(ActEvent_CHANGE_TGT data){
		if(IsCalc() && data.player_idx >= 0 && data.player_idx < ActDef.ACT_PLAYER_MAX){
			m_tgt_player_id = data.player_idx;
		}
	}
	//攻撃リクエスト中ならその後にターゲットを変える
	public void Event_CHANGE_TGT_YOYAKU(ActEvent_CHANGE_TGT_YOYAKU data){
		if(IsCalc() && data.player_idx >= 0 && data.player_idx < ActDef.ACT_PLAYER_MAX){
			if(m_sync_attack_state == ACT_SYNC_ATTACK_STATE.NONE){
				m_tgt_player_id = data.player_idx;
			}else{
				m_tgt_player_yoyaku = data.player_idx;
			}
		}
	}

	//怒りイベント受信
	public void Event_IKARI(ActEvent_IKARI data){
		if(IsCalc() && data.player_idx >= 0 && data.player_idx < ActDef.ACT_PLAYER_MAX){
			m_ikari[data.player_idx] += data.ikari;

			//怒り計算する
			int tgt_player = -1;
			int tgt_ikari = 0;
			for(int i=0;i<ActDef.ACT_PLAYER_MAX;i++){
				if(ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc()){
					if(tgt_ikari <= m_ikari[i] || tgt_player == -1){
						tgt_ikari = m_ikari[i];
						tgt_player = i;
					}
				}
			}
			if(tgt_player == -1){
				tgt_player = 0;
			}

			if(m_tgt_player_id != tgt_player){
				ActEventBase send_event = new ActEventBase();
				send_event.id = ACT_EVENT.CHANGE_TGT_YOYAKU;
				send_event.flag = ACT_EVENT_FLAG.SEND;
				send_event.send_player_id = ActDef.m_self_id;
				int size = CActEventMgr.s_act_event_size_tbl[(int)send_event.id];
				System.IntPtr ptr = Marshal.AllocHGlobal(size);
				ActEvent_CHANGE_TGT_YOYAKU send_param = new ActEvent_CHANGE_TGT_YOYAKU();
				send_param.chara_type = ACT_CHARA_TYPE.ENEMY_BOSS;
				send_param.chara_idx = m_index;
				send_param.player_idx = tgt_player;
				Marshal.StructureToPtr(send_param ,ptr , false);
				CActEventMgr.PushEvent(send_event , ptr);
				if(System.IntPtr.Zero != ptr){
					Marshal.FreeHGlobal(ptr);
				}
				Event_CHANGE_TGT_YOYAKU(send_param);	//自分にも送る
			}
		}
	}

	//ダメージ受信
	public void Event_DAMAGE_BOSS(ActEventBase ev_base , ActEvent_DAMAGE_BOSS ev_data){
		// A player attacker index beyond the player slots is ignored before anything changes.
		if(ev_data.damage_chara_type == ACT_CHARA_TYPE.PLAYER && ev_data.damage_chara_idx >= ActDef.ACT_PLAYER_MAX){
			return;
		}
		ActAttackData state_data = GetActAttackData(ev_data.damage_chara_type , ev_data.attack_char_id);
		ActAttackHitData hit_data = GetActAttackHitData(ev_data.damage_chara_type , ev_data.attack_hit_id);
		ActAiEnbData ai_data = GetActEnbAiData((ACT_ENB_AI)m_ai);

		// The attack id is recorded as having hit before the MISS check, so a missed hit still
		// counts toward the hit limits.
		SetDamageUniq(state_data , hit_data , ev_data.damage_chara_type , ev_data.damage_chara_idx , ev_data.attack_uniq);

		if(ev_data.damage_type == ACT_DAMAGE_TYPE.MISS){
			return;
		}

		// A forced-zero flag or stage clear invincibility makes the hit deal 0. HP is then clamped
		// to 0..max, so a negative value heals no further than full.
		int hp_set = ev_data.damage + ev_data.damage_rand;
		if(ev_data.force_zero != 0 || ActMainCore.m_clear_muteki){
			hp_set = 0;
		}
		m_hp -= hp_set;
		if(m_hp < 0){
			m_hp = 0;
		}
		if(m_hp > m_param.hp){
			m_hp = m_param.hp;	//オーバーヒール防止
		}

		if(m_hp <= 0){
			StatusChangeAllClear();
			// A kill by a player sets the combo, then adds the AI point value and one kill to
			// every entry of the sim arrays, not only the killer's.
			if(ev_data.damage_chara_type == ACT_CHARA_TYPE.PLAYER && ev_data.damage_chara_idx >= 0){
				ActMainCore.SetCombo(ev_data.combo);
				for(int i=0;i<ActDef.act_sim_data.gekiha_point.Length;i++){
					ActDef.act_sim_data.gekiha_point[i] += ai_data.point;
					ActDef.act_sim_data.gekiha_count[i]++;
				}
			}
		}

		//HPによる状態変化
		ACT_AI_HP hp_at = CheckHpAttack();
		if(hp_at != ACT_AI_HP.OK){
			m_hp_state = hp_at;
			SetHpAction(ai_data);
		}

		//レイドボスを倒した攻撃は、倒したプレイヤーが全員に死亡を確定させる
		if(ev_data.is_raid_dead && ev_base.send_player_id == ActDef.m_self_id){
			ActEventBase raid_event = new ActEventBase();
			raid_event.id = ACT_EVENT.RAID_DEAD_OK;
			raid_event.flag = ACT_EVENT_FLAG.SEND;
			raid_event.send_player_id = ActDef.m_self_id;
			raid_event.unique_id = 10;
			int raid_size = CActEventMgr.s_act_event_size_tbl[(int)raid_event.id];
			System.IntPtr raid_ptr = Marshal.AllocHGlobal(raid_size);
			ActEvent_RAID_DEAD_OK raid_param = new ActEvent_RAID_DEAD_OK();
			raid_param.chara_idx = m_index;
			Marshal.StructureToPtr(raid_param ,raid_ptr , false);
			CActEventMgr.PushEvent(raid_event , raid_ptr);
			if(System.IntPtr.Zero != raid_ptr){
				Marshal.FreeHGlobal(raid_ptr);
			}
		}

		//ダメージを喰らったら起きます
		EndStatusChangeType(ACT_ST_SPECIAL.SLEEP);
		m_st_change_time[(int)ACT_ST_SPECIAL.SLEEP] = 0;

		byte[] st_param_info = new byte[(int)ACT_ST_PARAM.MAX];
		st_param_info[(int)ACT_ST_PARAM.STAGGER] = ev_data.st_param_stagger;
		st_param_info[(int)ACT_ST_PARAM.POISON] = ev_data.st_param_poison;
		st_param_info[(int)ACT_ST_PARAM.FLINCH] = ev_data.st_param_flinch;
		st_param_info[(int)ACT_ST_PARAM.PARALYSIS] = ev_data.st_param_paralysis;
		st_param_info[(int)ACT_ST_PARAM.FREEZE] = ev_data.st_param_freeze;
		st_param_info[(int)ACT_ST_PARAM.STUN] = ev_data.st_param_stun;
		st_param_info[(int)ACT_ST_PARAM.SLEEP] = ev_data.st_param_sleep;
		st_param_info[(int)ACT_ST_PARAM.BURN] = ev_data.st_param_burn;
		st_param_info[(int)ACT_ST_PARAM.KB] = ev_data.st_param_kb;
		st_param_info[(int)ACT_ST_PARAM.CURSE] = ev_data.st_param_curse;
		// Statuses are applied only to a living boss. A value of 1 starts the status, and other
		// values only reduce the resistance.
		if(m_hp > 0){
			for(int i=0;i<(int)ACT_ST_PARAM.MAX;i++){
				int st_val = CActCharaBase.CalcAttackStParamVal(m_chara_type , (ACT_ST_PARAM)i , ev_data.damage_chara_type , ev_data.damage_chara_idx , hit_data);
				if(st_param_info[i] == 1){
					SetStParam((ACT_ST_PARAM)i , (ACT_ST_PARAM)i , st_val);	//状態異常発生
				}else{
					SetStParam(ACT_ST_PARAM.NONE , (ACT_ST_PARAM)i , st_val);	//耐性低下
				}
			}
			SetStatusChange(hit_data.status_change , ev_data.damage_chara_type , 1f , false , 0f);
		}

		//HIT_STOP処理
		SetHitStop((hit_data.mot_stop + ActMainCore.DBGPRM.HIT_ADD_MOT_STOP)/30f , ev_data.damage_chara_type , ev_data.damage_chara_idx);

		//カメラ揺らす処理
		ActMainCore.m_camera.Shake(hit_data.shake);

		//やられモーション
		if(m_hp <= 0){
			// On death, fly objects, effects and the camera add are cleared first, and only then
			// is DEAD forced.
			if(m_motion_state != (int)ACT_MOTION_ENB_STATE.DEAD){
				CActFlyManager.ClearFlyData(ACT_CHARA_TYPE.ENEMY_BOSS , m_index);
				ClearEffectPlay();
				ActMainCore.m_camera.ResetAddCamera(ACT_CHARA_TYPE.ENEMY_BOSS , m_index);
				SetForceActMotionState(ACT_MOTION_ENB_STATE.DEAD);
			}
		}else if(SetDamageYarareBossMotion(ev_base , ev_data) == 0){
			SetChanceMotion(ev_data , st_param_info);
		}

		//エンチャントダメージ取得
		SetEnchantDamage(ev_data.enchant_hit , ev_data.damage_chara_type , ev_data.damage_chara_idx , ev_data.chara_type , ev_data.chara_idx);

		//ヒット音
		if(state_data.hit_se != -1){
			ActDef.SOUND_PlaySE(state_data.hit_se , m_model.m_mdl.transform.position);
		}
		//ダメージエフェクト処理
		SetEffectPlay(hit_data.damage_eff , ev_data.damage_chara_type , CActCharaBase.ACT_MOT_EFF_PLAY_ALL_OK , Vector3.zero , ACT_NODE.NONE , ev_data.hit_rot_y);

		//怒り
		if(ev_base.send_player_id == ActDef.m_self_id && ev_data.damage_chara_type == ACT_CHARA_TYPE.PLAYER){
			// Only the client whose own id is send_player_id adds ikari for a player's hit.
			ActMainCore.SetIkari(ACT_CHARA_TYPE.ENEMY_BOSS , m_index , ev_data.damage_chara_idx , state_data.ikari_tgt , state_data.ikari);
		}
	}

	//死亡イベント受信
	public void Event_DEAD(ActEvent_DEAD data){
		// Ends the boss on this client: IsCalc turns false, the model, shadow and weapons are
		// hidden, and its statuses, special sequence, fly objects and effects are cleared.
		m_exist = ACT_EXIST.END;

		m_model.m_renderer.ForEach( t => { t.enabled = false; } );
		m_model.m_mdl.SetActive(false);
		m_model_shadow.m_renderer.enabled = false;
		m_shadow_off = true;
		for(int i=0;i<ActDef.ACT_BUKI_MAX;i++){
			if(m_buki_model_obj[i] != null){
				m_buki_model_obj[i].SetActive(false);
			}
		}

		StatusChangeAllClear();
		ClearAiEx();
		CActFlyManager.ClearFlyData(ACT_CHARA_TYPE.ENEMY_BOSS , m_index);
		EndEffectPlayAll();
	}

	//汎用イベント(HAIDOで何をするかはコードに無い: README)
	public void Event_HANYOU(ActEventBase ev_base , ActEvent_HANYOU data){
	}

	//レイドボスの死亡確認: 倒したプレイヤーの側で死んだので、こちらのHPが残っていても倒れる
	//(レイドボスのHPは残っている人数で計算しなおすので、各クライアントで違うことがある)
	public void Event_RAID_DEAD_OK(ActEventBase ev_base , ActEvent_RAID_DEAD_OK data){
		// A boss already in DEAD is left alone. Otherwise HP is forced to 0, so the DEAD motion's
		// change hook sends DEAD even if this client's HP was above 0.
		if(m_motion_state == (int)ACT_MOTION_ENB_STATE.DEAD){
			return;
		}
		m_hp = 0;
		StatusChangeAllClear();
		CActFlyManager.ClearFlyData(ACT_CHARA_TYPE.ENEMY_BOSS , m_index);
		ClearEffectPlay();
		ActMainCore.m_camera.ResetAddCamera(ACT_CHARA_TYPE.ENEMY_BOSS , m_index);
		SetForceActMotionState(ACT_MOTION_ENB_STATE.DEAD);
	}

	//HP状態が変わった時の行動: hp_actは特殊行動(EX1-EX10)か攻撃モーション、hp_shoukan_idxは召喚テーブル
	public void SetHpAction(ActAiEnbData ai_data){
		int hp_act = ai_data.hp_act[(int)m_hp_state];
		// A special action cancels any pending request and the handshake before it starts. Any
		// other non-negative action only reserves a motion, and a negative one does nothing.
		if(hp_act >= (int)ACT_MOTION_ENB_STATE_SP.EX1 && hp_act <= (int)ACT_MOTION_ENB_STATE_SP.EX10){
			m_mani_attack_req.Init();
			m_sync_attack_state = ACT_SYNC_ATTACK_STATE.NONE;
			StartAiEx(hp_act - (int)ACT_MOTION_ENB_STATE_SP.EX1);
		}else if(hp_act >= 0){
			SetNextMotionState((ACT_MOTION_ENB_STATE)hp_act);
		}
		if(ai_data.hp_shoukan_idx[(int)m_hp_state] >= 0){
			m_shoukan_idx = ai_data.hp_shoukan_idx[(int)m_hp_state];
		}
	}

	//ひるみ耐性: chance_idの属性(FIRE-THUNDER、エンチャント)か状態異常(STAGGER-CURSE)をval回受けたらyarare_mot_stateになる
	public void SetChanceMotion(ActEvent_DAMAGE_BOSS ev_data , byte[] st_param_info){
		ActAiEnbData ai_data = GetActEnbAiData((ACT_ENB_AI)m_ai);
		for(int i=0;i<ai_data.chance.Length;i++){
			ActAiEnbChanceData chance = ai_data.chance[i];
			// Entries from STAGGER on are indexes into the status results, for example a chance id
			// one past STAGGER reads POISON. Lower ids other than NONE are compared with the
			// enchant of the hit.
			int st_idx = (int)chance.chance_id - (int)ACT_CHANCE_BOSS_ID.STAGGER;
			bool hit = false;
			if(st_idx >= 0){
				hit = st_param_info[st_idx] == 1;
			}else if(chance.chance_id != ACT_CHANCE_BOSS_ID.NONE){
				hit = (int)ev_data.enchant_hit == (int)chance.chance_id;
			}
			if(!hit){
				continue;
			}
			// Each matching hit counts once. At val hits the counter resets and the set motion is
			// forced, and any later entries are skipped for this hit.
			m_chance_count[i]++;
			if(m_chance_count[i] >= chance.val){
				m_chance_count[i] = 0;
				SetForceActMotionState(chance.yarare_mot_state);
				return;
			}
		}
	}

	//AIが使用するエフェクトを計算する	ロード時に使用
	public static void CalcUseEffectCount(ref int[] out_eff_count , ACT_ENB_AI ai){
		// For each motion state the effect uses of all its attack slots are counted. Each effect
		// keeps the largest count over all states. For example, two uses in one motion and three
		// in another give 3.
		int[] use_effect = new int[(int)ACT_EFFECT.MAX];

		ActAiEnbData ai_data = GetActEnbAiData(ai);
		for(int s=0;s<(int)ACT_MOTION_ENB_STATE.MAX;s++){
			int[] mot_effect = new int[(int)ACT_EFFECT.MAX];
			ActMotionEnemyBossData mot_data = GetActMotionEnemyBossData_state((ACT_MOTION_ENB_STATE)s);
			for(int j=0;j<CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX;j++){
				if(mot_data.at_job_id[j] == ACT_ATTACK_ENB_JOB.NONE){
					continue;
				}
				ActAttackEnbJobData job_data = GetActAttackEnbJobData(mot_data.at_job_id[j]);
				if((int)job_data.attack_id[ai_data.job_id] == 0){
					continue;
				}
				ActAttackData atk_data = GetActAttackEnemyBossData(job_data.attack_id[ai_data.job_id]);
				for(int i=0;i<CActCharaBase.ACT_EFFECT_PLAY_ENB_COUNT_MAX;i++){
					if(atk_data.eff_play[i] != CActCharaBase.ACT_EFFECT_PLAY_NONE){
						ActEffectPlayData play_data = GetActEffectPlayData(ACT_CHARA_TYPE.ENEMY_BOSS , atk_data.eff_play[i]);
						if(play_data.eff_id != ACT_EFFECT.NONE){
							mot_effect[(int)play_data.eff_id]++;
						}
					}
				}
				// Checks the first four hit entries of each attack for a damage effect.
				for(int i=0;i<4;i++){
					if(atk_data.hit[i] != 0){
						ActAttackHitData hit_data = GetActAttackHitData(ACT_CHARA_TYPE.ENEMY_BOSS , atk_data.hit[i]);
						if(hit_data.damage_eff != CActCharaBase.ACT_EFFECT_PLAY_NONE){
							ActEffectPlayData play_data = GetActEffectPlayData(ACT_CHARA_TYPE.ENEMY_BOSS , hit_data.damage_eff);
							if(play_data.eff_id != ACT_EFFECT.NONE){
								mot_effect[(int)play_data.eff_id]++;
							}
						}
					}
				}
			}
			//エフェクト数の最大を更新
			for(int i=0;i<(int)ACT_EFFECT.MAX;i++){
				if(use_effect[i] < mot_effect[i]){
					use_effect[i] = mot_effect[i];
				}
			}
		}

		AddUseEffectCount(out_eff_count , use_effect);
	}
}
