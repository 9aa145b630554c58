using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The action battle's own behaviour of a player and a boss (issue 16), their hits and the end of a
/// battle (issue 24): a player and a boss run on the stand-in engine's frames with the battle's
/// tables loaded as the battle loads them (ActTables.Load), their models stood in by objects with
/// one animation clip per motion.
/// </summary>
[Collection("Engine")]
public class ActionBehaviourTests
{
	// Player motion states of the tables below (ACT_MOTION_PL_STATE by number).
	const int IDLE = 31, CHARGE_START = 1, CHARGE_SHOT = 2, LOOP_END = 3, CHARGE_WAIT = 72, CHARGE_CONST = 73, LOOP = 75;
	// Boss motion states.
	const ACT_MOTION_ENB_STATE ENB_ATTACK_A = ACT_MOTION_ENB_STATE.ATTACK01, ENB_ATTACK_B = ACT_MOTION_ENB_STATE.ATTACK02;
	const int MOTION_PL_COUNT = 87;

	static readonly int[] LoopingPl = { IDLE, CHARGE_WAIT, CHARGE_CONST, 74, LOOP };

	// One distinct clip name for each motion: player state i plays MotIds[i], boss state i MotIds[100 + i].
	static readonly int[] MotIds = Enumerable.Range(0, CActMotionName.s_act_motion_name_tbl.Length)
		.GroupBy(i => CActMotionName.s_act_motion_name_tbl[i]).Select(g => g.First()).ToArray();

	static ActBinaryData[] Tables<T>(int count, Action<T, int> set) where T : ActBinaryData, new()
	{
		return ActTables.Rows<T>(count, set);
	}

	static ActMotionLockData Unlocked()
	{
		return new ActMotionLockData(0, 0, 0, 0, 0, 0);
	}

	static void LoadBattleTables()
	{
		int enb_count = (int)ACT_MOTION_ENB_STATE.MAX;
		ActTables.Load(new Dictionary<ACT_LOAD_DATA, ActBinaryData[]> {
			{ ACT_LOAD_DATA.MOTION_PL_STATE, Tables<ActMotionPlayerState>(MOTION_PL_COUNT, (r, i) => {
				r.state = (ACT_MOTION_PL_STATE)i;
				r.mot_id = (ACT_MOTION_PL)i;
				bool attack = (i >= 1 && i <= 30) || i >= 69;
				r.prio = attack ? ACT_PRIO_PL.ATTACK : ACT_PRIO_PL.IDLE;
				int next = i == CHARGE_START ? CHARGE_WAIT : LoopingPl.Contains(i) ? i : IDLE;
				r.next_state = new[] { (ACT_MOTION_PL_STATE)next };
			}) },
			{ ACT_LOAD_DATA.MOTION_PL_DATA, Tables<ActMotionPlayerData>(MOTION_PL_COUNT, (r, i) => {
				r.lock_data = new[] { Unlocked() };
				r.at_job_id = new ACT_ATTACK_PL_JOB[CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX];
				r.mot_id = new[] { (ACT_MOT_ID)MotIds[i] };
				r.mot_speed = new[] { 100 };
			}) },
			{ ACT_LOAD_DATA.MOTION_PL_FRAME_DATA, Tables<ActMotionPlayerFrameData>(MOTION_PL_COUNT, (r, i) => {
				var p = new ActMotionPlayerParts();
				foreach (var f in typeof(ActMotionPlayerParts).GetFields()) f.SetValue(p, (sbyte)-1);
				r.parts = new[] { p };
			}) },
			{ ACT_LOAD_DATA.PL_DATA, Tables<ActPlayerData>(1, (r, i) => {
				r.scale = 1f; r.hit_r = 0.5f; r.oidasi_r = 0.5f; r.sp_kaihuku = 0f; r.sp_charge = 0f;
			}) },
			// Skill 1 charges (at_mot: the charge start, which the motion table leads into the charge
			// wait; next_mot row 0 column 1: the shot on release; the third charge level needs level 5).
			// Skill 2 loops (motion 75) until its end request, then next_mot[0, 1].
			{ ACT_LOAD_DATA.PL_SKILL_DATA, Tables<ActPlayerSkillData>(3, (r, i) => {
				r.id = (ACT_PL_SKILL)i;
				r.at_mot = new[] { (ACT_MOTION_PL_STATE)(i == 1 ? CHARGE_START : LOOP) };
				r.next_mot = new ACT_MOTION_PL_STATE[CActCharaBase.ACT_SKILL_ATTACK_MAX, CActCharaBase.ACT_SKILL_NEXT_ATTACK_MAX];
				for (int a = 0; a < CActCharaBase.ACT_SKILL_ATTACK_MAX; a++)
					for (int n = 0; n < CActCharaBase.ACT_SKILL_NEXT_ATTACK_MAX; n++) r.next_mot[a, n] = ACT_MOTION_PL_STATE.NONE;
				r.next_mot[0, 1] = (ACT_MOTION_PL_STATE)(i == 1 ? CHARGE_SHOT : LOOP_END);
				r.move_at_mot = new ACT_MOTION_PL_STATE[0];
				r.vernier_at_mot = new ACT_MOTION_PL_STATE[0];
				r.move_next_mot = (ACT_MOTION_PL_STATE[,])r.next_mot.Clone();
				r.vernier_next_mot = (ACT_MOTION_PL_STATE[,])r.next_mot.Clone();
				r.tap_motion_state = ACT_MOTION_PL_STATE.NONE;
				r.charge = (byte)(i == 1 ? 1 : 0);
				r.loop = (byte)(i == 2 ? 1 : 0);
				r.lv_lock = new byte[] { 0 };
				r.lv_lock_charge = new byte[] { 0, 0, 5 };
				r.cool_down = 0;
				r.fly = new ActFlyCntData[0];
			}) },
			{ ACT_LOAD_DATA.ATTACK_PL_DATA, Tables<ActAttackData>(2, (r, i) => { r.hit_se = (short)-1; }) },
			{ ACT_LOAD_DATA.ATTACK_ENB_DATA, Tables<ActAttackData>(2, (r, i) => { r.hit_se = (short)-1; }) },
			// Hit 1 of the player is physical at 1.5 times, hit 1 of a boss beam at 2.5 times.
			{ ACT_LOAD_DATA.ATTACK_PL_HIT_DATA, Tables<ActAttackHitData>(2, (r, i) => {
				r.damage_eff = (short)CActCharaBase.ACT_EFFECT_PLAY_NONE; r.status_change = ACT_STATUS_CHANGE.NONE;
				r.at_damage_type = ACT_AT_DAMAGE_TYPE.PHYSICS; r.front_damage = r.back_damage = 1.5f * i;
			}) },
			{ ACT_LOAD_DATA.ATTACK_ENB_HIT_DATA, Tables<ActAttackHitData>(2, (r, i) => {
				r.damage_eff = (short)CActCharaBase.ACT_EFFECT_PLAY_NONE; r.status_change = ACT_STATUS_CHANGE.NONE;
				r.at_damage_type = ACT_AT_DAMAGE_TYPE.BEAM; r.front_damage = r.back_damage = 2.5f * i;
			}) },
			{ ACT_LOAD_DATA.EFFECT_PLAY_PL_DATA, Tables<ActEffectPlayData>(1, (r, i) => { r.eff_id = ACT_EFFECT.NONE; }) },
			{ ACT_LOAD_DATA.EFFECT_PLAY_ENB_DATA, Tables<ActEffectPlayData>(1, (r, i) => { r.eff_id = ACT_EFFECT.NONE; }) },
			{ ACT_LOAD_DATA.ENB_DATA, Tables<ActEnemyBossData>((int)ACT_ENB_JOB.MAX, (r, i) => { r.scale = 1f; r.shadow = 1f; r.speed = 0f; }) },
			// The boss AI: at any distance it plays its first special action (EX1), and its HP falling
			// to half plays the second (EX2).
			{ ACT_LOAD_DATA.ENEMY_BOSS_AI_DATA, Tables<ActAiEnbData>((int)ACT_ENB_AI.MAX, (r, i) => {
				r.job_id = (short)ACT_ENB_JOB.QUB_1;
				// its beam hits the player; no defence against the player's physical attack (its
				// physical attack and beam defence would show a hit taking the wrong side's values)
				r.base_param = new ActParamData { hp = 1000, physical_at = 90, beam_at = 120, beam_df = 60 };
				r.st_durability = new short[10]; r.st_recover = new short[10]; r.st_time = new short[10];
				r.attribute_week = new short[4];
				r.chance = new ActAiEnbChanceData[0];
				r.kyori_ai_type = 0; r.kyori_ai_id = 0;
				r.ex_id = new[] { (ACT_ENB_AI_EX)0, (ACT_ENB_AI_EX)1 };
				r.hp_act = new short[] { -1, -1, (short)ACT_MOTION_ENB_STATE_SP.EX2, -1, -1 };
				r.hp_shoukan_idx = new short[] { -1, -1, -1, -1, -1 };
				r.hp_damage_kaihi = new short[] { -1, -1, -1, -1, -1 };
				r.atk_id = new ACT_ENB_ATK[0];
			}) },
			{ ACT_LOAD_DATA.ENEMY_BOSS_AI_MOVE_DATA, Tables<ActAiKyoriMoveSetData>(1, (r, i) => {
				r.kyori_data = Enumerable.Range(0, 3).Select(k => new ActAiKyoriMoveData {
					kyori = 1000000f,
					action_data = Enumerable.Range(0, CActCharaBase.ACT_AI_ACT_COUNT_MAX).Select(a => new ActAiMoveData {
						think_time = 300, kakuritu = (sbyte)(a == 0 ? 100 : 0),
						move = (short)ACT_MOTION_ENB_STATE_SP.AI_IDLE, action = (short)ACT_MOTION_ENB_STATE_SP.EX1 }).ToArray() }).ToArray();
			}) },
			{ ACT_LOAD_DATA.ENEMY_BOSS_AI_EX_DATA, Tables<ActAiExData>(2, (r, i) => {
				r.action_data = Enumerable.Range(0, CActCharaBase.ACT_AI_ACT_EX_COUNT_MAX).Select(s => new ActAiActExData {
					move = (short)(s == 0 ? (int)ACT_MOTION_ENB_STATE_SP.AI_IDLE : -1),
					action = (short)(s == 0 ? (int)(i == 0 ? ENB_ATTACK_A : ENB_ATTACK_B) : -1),
					tunagi_frame = 30 }).ToArray();
			}) },
			{ ACT_LOAD_DATA.MOTION_ENB_STATE, Tables<ActMotionEnemyBossState>(enb_count, (r, i) => {
				r.state = (ACT_MOTION_ENB_STATE)i;
				r.mot_id = (ACT_MOTION_ENB)i;
				r.prio = (ACT_PRIO_EN)(i == (int)ENB_ATTACK_A || i == (int)ENB_ATTACK_B ? 2 : 1);
				r.next_state = Enumerable.Repeat(ACT_MOTION_ENB_STATE.IDLE01, (int)ACT_ENB_JOB.MAX).ToArray();
			}) },
			{ ACT_LOAD_DATA.MOTION_ENB_DATA, Tables<ActMotionEnemyBossData>(enb_count, (r, i) => {
				r.lock_data = Enumerable.Repeat(0, (int)ACT_ENB_JOB.MAX).Select(x => Unlocked()).ToArray();
				r.at_job_id = new ACT_ATTACK_ENB_JOB[CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX];
				r.mot_id = Enumerable.Repeat((ACT_MOT_ID)MotIds[100 + i], (int)ACT_ENB_JOB.MAX).ToArray();
				r.mot_speed = Enumerable.Repeat((byte)100, (int)ACT_ENB_JOB.MAX).ToArray();
			}) },
		});
	}

	// The engine's part of a loaded model: one clip a motion (0.1 s; the looping ones loop), a
	// controller, the nodes at the root, and a shadow.
	static void StandInModel(CActCharaBase chara, IEnumerable<int> looping)
	{
		var go = new GameObject("model");
		var anim = go.AddComponent<Animation>();
		foreach (int id in MotIds)
		{
			string name = CActMotionName.s_act_motion_name_tbl[id];
			anim.AddClip(new AnimationClip { length = 0.1f }, name);
			anim[name].wrapMode = looping.Contains(id) ? WrapMode.Loop : WrapMode.Once;
		}
		chara.m_model.m_mdl = go;
		chara.m_model.m_animation = anim;
		chara.m_model.m_chara_controller = go.AddComponent<CharacterController>();
		chara.m_model.m_renderer = new List<Renderer>();
		for (int i = 0; i < chara.m_model.m_node_trans.Length; i++) chara.m_model.m_node_trans[i] = go.transform;
		var shadow = new GameObject("shadow");
		chara.m_model_shadow.m_mdl = shadow;
		chara.m_model_shadow.m_renderer = shadow.AddComponent<MeshRenderer>();
	}

	// The battle's statics that a player's and a boss's frame read (ActMainCore.Create and the
	// objects of the battle scene: ActMainCore with its parameters, the camera), the player at
	// slot 0 and the boss at 0.
	static void StartBattle(out CActPlayerSelf player, out CActEnemyBoss boss)
	{
		LoadBattleTables();
		var core = new GameObject("ActMainCore");
		core.AddComponent<ActDebugParam>();
		core.AddComponent<ActControlParam>();
		ActMainCore.Create();
		CActFlyManager.Create(core);	// as the battle's load makes it
		var cam = new GameObject("camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		ActMainCore.m_camera = cam.AddComponent<ActCamera>();
		ActMainCore.m_camera.enabled = false;	// the camera data table is not part of these tests
		ActMainCore.m_camera.m_target_chara_type = ACT_CHARA_TYPE.NONE;
		ActMainCore.m_ui = Screens.Make<ActUIScript>("ui_action");	// the HUD's widgets; its Start does not run
		ActMainCore.m_player = new CActPlayer[6];
		ActMainCore.m_boss = new CActEnemyBoss[5];
		ActMainCore.m_is_raid_boss = false;
		ActDef.m_self_id = 0;
		ActDef.m_act_pad.Init();
		ActDef.act_sim_data.Init();

		ActLoadParamPlayer load = ActDef.act_load_param.player[0];
		load.lv = 1;
		load.param.hp = 500;
		load.param.sp = 100;
		// the player's physical attack hits the boss; it has no defence against the boss's beam (its
		// beam attack and physical defence would show a hit taking the wrong side's values)
		load.param.physical_at = 200;
		load.param.beam_at = 70;
		load.param.physical_df = 80;
		for (int i = 0; i < 7; i++) load.skill_id[i] = ACT_PL_SKILL.NONE;
		load.skill_id[0] = (ACT_PL_SKILL)1;
		load.skill_id[1] = (ACT_PL_SKILL)2;

		player = new CActPlayerSelf(0);
		player.m_job = 0;
		StandInModel(player, LoopingPl.Select(s => MotIds[s]));
		ActMainCore.m_player[0] = player;
		player.m_exist = ACT_EXIST.ON;
		player.Init(0f, 0f, 0f, 0f);

		boss = new CActEnemyBossQub(ACT_ENB_AI.BOSS_QUB, 0);
		StandInModel(boss, new[] { MotIds[100 + (int)ACT_MOTION_ENB_STATE.IDLE01] });
		ActMainCore.m_boss[0] = boss;
		boss.Init(0, 0f, 0f, 5f, 180f, 0, -1);
		boss.m_exist = ACT_EXIST.ON;
	}

	static void EndBattle()
	{
		foreach (string name in new[] { "ActMainCore", "camera", "model", "shadow", "ui_action" })
			for (GameObject go = GameObject.Find(name); go != null; go = GameObject.Find(name)) UnityEngine.Object.DestroyImmediate(go);
		CActEventMgr.Release();
		ActLoadData.ReleaseTable();
		ActDef.m_act_pad.Init();
		ActMainCore.m_player = null;
		ActMainCore.m_boss = null;
		ActMainCore.m_camera = null;
		ActMainCore.m_ui = null;
	}

	// One frame of the player as the battle runs it (CActPlayerSelf.Exec) with button b of the pad
	// held or not (the press edge on the first frame it is held).
	static void PlayerFrame(CActPlayerSelf player, int button, bool held)
	{
		Engine.RunFrames(1);
		bool was = button >= 0 && ActDef.m_act_pad.now[button];
		for (int i = 0; i < 10; i++) { ActDef.m_act_pad.now[i] = false; ActDef.m_act_pad.push[i] = false; }
		if (button >= 0 && held)
		{
			ActDef.m_act_pad.now[button] = true;
			ActDef.m_act_pad.push[button] = !was;
		}
		player.Exec(false);
	}

	static void BossFrame(CActEnemyBoss boss)
	{
		Engine.RunFrames(1);
		boss.ExecAi();
		boss.Exec(ActDef.m_self_id);
	}

	// A charge skill: pressed, it goes from its start motion into the charge wait; held, it charges
	// (the charge stop request 8 keeps it charging in place); released, the pad asks for the charge
	// release of the level charged (GetChargeEndManiAttackType), capped by the skill's lv_lock_charge,
	// and the player shoots with the skill's release motion. A looping skill loops while its button is
	// held and its end request, built when the button is let go, ends it with its end motion.
	[Fact]
	public void ChargeIsReleasedOnPadReleaseAndAnEndRequestEndsALoopingSkill()
	{
		TestGame.Boot();
		CActPlayerSelf player;
		CActEnemyBoss boss;
		StartBattle(out player, out boss);
		try
		{
			int button_a = (int)ActionButton.SKILL_A;
			PlayerFrame(player, button_a, true);
			Assert.Equal(CHARGE_START, player.m_motion_state);
			Assert.Equal(ACT_CHARGE_STATE.ST, player.m_charge_state);
			for (int f = 0; f < 80; f++) PlayerFrame(player, button_a, true);
			Assert.True(player.IsChargeMotion());
			Assert.Equal(CHARGE_CONST, player.m_motion_state);
			Assert.True(player.m_charge_pow > 2f);

			PlayerFrame(player, button_a, false);
			Assert.Equal(CHARGE_SHOT, player.m_motion_state);
			Assert.Equal(ACT_CHARGE_STATE.ED_2, player.m_charge_state);	// level 3 needs lv 5
			for (int f = 0; f < 6; f++) PlayerFrame(player, -1, false);
			Assert.Equal(IDLE, player.m_motion_state);

			int button_b = button_a + 1;
			for (int f = 0; f < 10; f++) PlayerFrame(player, button_b, true);
			Assert.Equal(LOOP, player.m_motion_state);
			PlayerFrame(player, button_b, false);
			Assert.Equal(LOOP_END, player.m_motion_state);
		}
		finally
		{
			EndBattle();
		}
	}

	// A boss thinks with its distance AI; the action EX1 it draws plays the first row of its ex_id
	// (the special action's attack, sent as its attack request through the attack handshake); a
	// peer's hit taking its HP to half plays the action hp_act gives for it (EX2: the second ex_id
	// row).
	[Fact]
	public void BossTakesItsSpecialActionsFromItsData()
	{
		TestGame.Boot();
		CActPlayerSelf player;
		CActEnemyBoss boss;
		StartBattle(out player, out boss);
		try
		{
			bool attacked = false;
			for (int f = 0; f < 20 && !attacked; f++)
			{
				BossFrame(boss);
				attacked = boss.m_motion_state == (int)ENB_ATTACK_A;
			}
			Assert.True(attacked);
			Assert.Equal(ACT_EX_PLAY_STATE.PLAY, boss.m_ai_ex_play);
			Assert.Equal(0, boss.m_ai_ex_no);
			bool ended = false;
			for (int f = 0; f < 40 && !ended; f++)
			{
				BossFrame(boss);
				ended = boss.m_ai_ex_play == ACT_EX_PLAY_STATE.NONE;
			}
			Assert.True(ended);	// its steps done, the special action ends and the boss thinks again
			Assert.Equal(ACT_SYNC_ATTACK_STATE.NONE, boss.m_sync_attack_state);

			var ev = new ActEventBase { id = ACT_EVENT.DAMAGE_BOSS, send_player_id = 1 };
			var hit = new ActEvent_DAMAGE_BOSS {
				chara_type = ACT_CHARA_TYPE.ENEMY_BOSS, chara_idx = 0, damage_chara_type = ACT_CHARA_TYPE.PLAYER,
				damage_chara_idx = 0, attack_char_id = 1, attack_hit_id = 1, damage = 600, damage_type = ACT_DAMAGE_TYPE.NORMAL,
				enchant_hit = ACT_BUKI_ENC.NONE };
			boss.Event_DAMAGE_BOSS(ev, hit);
			Assert.Equal(ACT_AI_HP.HP_50, boss.m_hp_state);
			Assert.Equal(ACT_EX_PLAY_STATE.PLAY, boss.m_ai_ex_play);
			Assert.Equal(1, boss.m_ai_ex_no);
			attacked = false;
			for (int f = 0; f < 20 && !attacked; f++)
			{
				BossFrame(boss);
				attacked = boss.m_motion_state == (int)ENB_ATTACK_B;
			}
			Assert.True(attacked);
		}
		finally
		{
			EndBattle();
		}
	}

	// A hit works its damage out in the SetDamage of the one hit (CActEnemyBoss on the boss,
	// CActPlayerBase on the player) from the attacker's attack, the defender's defence and the hit's
	// row: with no defence against it, no critical and no element, that is the attack times the
	// row's rate, within a tenth either way. Hits that take the rest of the HP kill: the boss plays
	// its death and is gone when it ends, the player waits for its continue.
	[Fact]
	public void HitsLowerHpByTheirTableRowsAndKill()
	{
		TestGame.Boot();
		CActPlayerSelf player;
		CActEnemyBoss boss;
		StartBattle(out player, out boss);
		try
		{
			ActDef.act_sim_data.revival_count[0] = 1;	// a revival left: the continue waits without its window
			player.ExecBaseAfter();	// a character's frame (ActMainCore.ExecAction) ends setting its buffs
			boss.ExecBaseAfter();
			ACT_DAMAGE_TYPE type = ACT_DAMAGE_TYPE.MISS;
			int uniq = 0;

			float to_boss = player.m_param.physical_at * CActCharaBase.GetActAttackPlHitData((ACT_ATTACK_PL_HIT)1).front_damage;
			boss.SetDamage(ref type, 0, ACT_CHARA_TYPE.PLAYER, 0, 1, 1, ++uniq, 0f, 0, ACT_SKILL_WAKU.NONE, ACT_PL_SKILL.NONE, 0f, 1f);
			Assert.Equal(ACT_DAMAGE_TYPE.NORMAL, type);
			Assert.InRange(boss.m_param.hp - boss.m_hp, to_boss * 0.9f, to_boss * 1.1f);
			float to_player = boss.m_param.beam_at * CActCharaBase.GetActAttackEnbHitData((ACT_ATTACK_ENB_HIT)1).front_damage;
			player.SetDamage(ref type, ACT_CHARA_TYPE.ENEMY_BOSS, 0, 1, 1, ++uniq, 0f, false, ACT_SKILL_WAKU.NONE, ACT_PL_SKILL.NONE, 0f, 1f);
			Assert.Equal(ACT_DAMAGE_TYPE.NORMAL, type);
			Assert.InRange(player.m_param.hp - player.m_hp, to_player * 0.9f, to_player * 1.1f);

			while (boss.m_hp > 0 && uniq < 20) boss.SetDamage(ref type, 0, ACT_CHARA_TYPE.PLAYER, 0, 1, 1, ++uniq, 0f, 0, ACT_SKILL_WAKU.NONE, ACT_PL_SKILL.NONE, 0f, 1f);
			Assert.Equal((int)ACT_MOTION_ENB_STATE.DEAD, boss.m_motion_state);
			for (int f = 0; f < 10 && boss.m_exist == ACT_EXIST.ON; f++)
			{
				Engine.RunFrames(1);
				boss.Exec(ActDef.m_self_id);
			}
			Assert.Equal(ACT_EXIST.END, boss.m_exist);
			while (player.m_hp > 0 && uniq < 40) player.SetDamage(ref type, ACT_CHARA_TYPE.ENEMY_BOSS, 0, 1, 1, ++uniq, 0f, false, ACT_SKILL_WAKU.NONE, ACT_PL_SKILL.NONE, 0f, 1f);
			Assert.Equal(ACT_EXIST.DEAD_WAIT, player.m_exist);
		}
		finally
		{
			EndBattle();
		}
	}

	// The end of a battle that is lost, from its game-over fade on, as ActMainCore runs its frames in
	// the action scene (under the scene manager's additive scenes, as SceneManager.LoadAdditive puts
	// it): the game over goes out, the co-op room is left (the NetAct stand-in's termination), the
	// battle is released, the act_end level loads and the result scene is asked for, whose request
	// goes to the server. ActMainCore.Start stops at its waiting scene (no prefab here; logged), so
	// its Create and Init are called as it would; the modes before the fade call the HUD's windows,
	// which ActUIScript.Start makes from prefabs loaded by path (none here), so they cannot run.
	[Fact]
	public void GameOverEndsTheBattleWithTheResultRequest()
	{
		TestGame.Boot();
		var action = new GameObject("action");
		action.transform.parent = SceneManager.Instance.transform.Find("additive");
		try
		{
			using (var server = new TestServer())
			{
				NetworkContext.baseURL = server.Url;
				server.Reply("ActplayResult.do", "{\"res_code\":0,\"result\":{}}");
				Engine.AddLevel("act_end", delegate { });
				var core = new GameObject("ActMainCore");
				core.transform.parent = action.transform;
				core.AddComponent<ActDebugParam>();
				core.AddComponent<ActControlParam>();
				ActDef.act_load_param = new ActLoadParam();
				ActDef.act_load_param.flag = true;	// set up by the lobby, played with the co-op server
				ActMainCore.Create();
				ActMainCore.Init();
				typeof(ActMainCore).GetMethod("ChangeMode", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { ACT_MODE.GAME_OVER_FADE });
				core.AddComponent<ActMainCore>();

				SceneManager.Scene change = Screens.ChangeOf(() => TestGame.RunUntil(() => server.Paths.Contains("ActplayResult.do")), "action_result");
				Assert.Contains("ActplayResult.do", server.Paths);
				Assert.Equal("action_result", change.name);
				Assert.Equal(ACT_MODE.END, ActMainCore.m_mode);
				Assert.False(ActDef.act_load_param.flag);	// released: the next battle waits for the lobby's set-up
			}
		}
		finally
		{
			if (action != null) UnityEngine.Object.DestroyImmediate(action);
		}
	}

	// With a second player in the battle, the boss's attack waits (READY_WAIT) until that player
	// answers the request with ATTACK_BOSS_SYNC; then it is played.
	[Fact]
	public void BossAttackWaitsForEveryPlayersSync()
	{
		TestGame.Boot();
		CActPlayerSelf player;
		CActEnemyBoss boss;
		StartBattle(out player, out boss);
		try
		{
			var friend = new CActPlayerFriend(1);
			friend.m_exist = ACT_EXIST.ON;
			ActMainCore.m_player[1] = friend;
			for (int f = 0; f < 10; f++) BossFrame(boss);
			Assert.Equal(ACT_SYNC_ATTACK_STATE.READY_WAIT, boss.m_sync_attack_state);
			Assert.NotEqual((int)ENB_ATTACK_A, boss.m_motion_state);

			var ev = new ActEventBase { id = ACT_EVENT.ATTACK_BOSS_SYNC, send_player_id = 1 };
			boss.Event_ATTACK_BOSS_SYNC(ev, new ActEvent_ATTACK_BOSS_SYNC { chara_idx = 0, attack_uniq = boss.m_attack_uniq });
			BossFrame(boss);	// the mover sends ATTACK_BOSS_SYNC_OK and hands the request to its attack
			BossFrame(boss);
			Assert.Equal((int)ENB_ATTACK_A, boss.m_motion_state);
			Assert.Equal(ACT_SYNC_ATTACK_STATE.READY_OK, boss.m_sync_attack_state);
		}
		finally
		{
			EndBattle();
		}
	}
}
