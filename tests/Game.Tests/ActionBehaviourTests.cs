using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The action battle's own behaviour of a player and a boss, their hits and the end of a
/// battle: a player and a boss run on the stand-in engine's frames with the battle's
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
			{ ACT_LOAD_DATA.ATTACK_PL_DATA, Tables<ActAttackData>(2, (r, i) => { r.hit_se = -1; }) },
			{ ACT_LOAD_DATA.ATTACK_ENB_DATA, Tables<ActAttackData>(2, (r, i) => { r.hit_se = -1; }) },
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
			{ ACT_LOAD_DATA.STATUS_CHANGE_DATA, Tables<ActStatusChangeData>((int)ACT_STATUS_CHANGE.MAX, (r, i) => { r.type = ACT_ST_ICON_TYPE.NONE; }) },
			{ ACT_LOAD_DATA.ENB_DATA, Tables<ActEnemyBossData>((int)ACT_ENB_JOB.MAX, (r, i) => {
				r.scale = 1f; r.shadow = 1f; r.speed = 0f;
				r.oidasi = r.hit = Enumerable.Range(0, CActCharaBase.ACT_ENB_PARTS_MAX).Select(n => new ActEnemyBossParts(ACT_NODE.NONE, 0f)).ToArray();
			}) },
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
			// The battle's one floor, the last of its mission: placement 0 puts the boss (BOSS_QUB) in
			// slot 0, the goal is the boss, and the operator has a line for the start and the end.
			{ ACT_LOAD_DATA.MISSION_DATA, Tables<ActMissionData>(1, (r, i) => { r.kaisou = 1; r.floor_set_id = new[] { (ACT_FLOOR_SET)0, ACT_FLOOR_SET.NONE, ACT_FLOOR_SET.NONE, ACT_FLOOR_SET.NONE, ACT_FLOOR_SET.NONE }; }) },
			{ ACT_LOAD_DATA.FLOOR_SET_DATA, Tables<ActFloorSetData>(1, (r, i) => { r.floor_id = new[] { (ACT_FLOOR)0, ACT_FLOOR.NONE, ACT_FLOOR.NONE, ACT_FLOOR.NONE, ACT_FLOOR.NONE }; }) },
			{ ACT_LOAD_DATA.FLOOR_DATA, Tables<ActFloorData>(1, (r, i) => {
				r.placement_id = new[] { (ACT_PLACEMENT)0, ACT_PLACEMENT.NONE, ACT_PLACEMENT.NONE, ACT_PLACEMENT.NONE, ACT_PLACEMENT.NONE };
				r.camera = ACT_CAMERA.NORMAL;
				r.goal_type = ACT_GOAL_TYPE.ATTACK;
				r.start_text[(int)ACT_NATION_DEF.EFSF, 0] = "ACT_TEST_START";
				r.end_text[(int)ACT_NATION_DEF.EFSF, 0] = "ACT_TEST_END";
			}) },
			{ ACT_LOAD_DATA.PLACEMENT_DATA, Tables<ActPlacementData>(1, (r, i) => {
				r.player = ActTables.Rows<ActPlacePlayer>(6, (p, k) => { }).Cast<ActPlacePlayer>().ToArray();
				r.pl_def = new[] { ACT_PL_DEF.NONE, ACT_PL_DEF.NONE };
				r.boss = ActTables.Rows<ActPlaceEnemyBoss>(5, (b, k) => { b.ai_id = k == 0 ? ACT_ENB_AI.BOSS_QUB : ACT_ENB_AI.NONE; b.z = 5f; b.ang = 180; }).Cast<ActPlaceEnemyBoss>().ToArray();
				r.place_stage = ActTables.Rows<ActPlaceStageData>(20, (p, k) => { p.place_en = ACT_PLACEMENT_EN.NONE; }).Cast<ActPlaceStageData>().ToArray();
				r.en_talk_place_stage_idx = r.en_talk_idx = r.enb_talk_idx = -1;
			}) },
			{ ACT_LOAD_DATA.CAMERA_DATA, Tables<ActCameraData>(2, (r, i) => { r.rate = 1f; r.dist = 10f; r.next_id = ACT_CAMERA.NORMAL; }) },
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

	// The battle's statics that a player's and a boss's frame read (ActMainCore.Create and Init and
	// the objects of the battle scene: ActMainCore with its parameters, the camera, the HUD), the
	// player at slot 0 and the boss at 0.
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
		cam.AddComponent<Animation>();	// the camera's motions
		ActMainCore.m_camera = cam.AddComponent<ActCamera>();
		ActMainCore.m_camera.enabled = false;	// it runs only with the battle's own frames (ActMainCore)
		ActMainCore.m_camera.m_target_chara_type = ACT_CHARA_TYPE.NONE;
		ActMainCore.m_ui = Widgets<ActUIScript>("ui_action", new Dictionary<string, int> {	// the HUD, as its prefab gives it
			{ "m_SkillIcon", 3 }, { "m_FillSkill", 3 }, { "m_SkillMaxAnim", 3 }, { "m_Telop", 3 }, { "m_TelopAnim", 3 }, { "m_PlayerNoPlate", 4 } });
		ActMainCore.m_player = new CActPlayer[6];
		ActMainCore.m_boss = new CActEnemyBoss[5];
		ActDef.m_self_id = 0;
		ActMainCore.Init();	// as its Start: the battle's flags, the pad and the play data afresh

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

	// A screen part as its prefab gives it: Screens.Make's widgets, and its lists of widgets at the
	// lengths given (the others empty, as a list left unfilled in a prefab is).
	static T Widgets<T>(string name, IDictionary<string, int> lengths = null) where T : MonoBehaviour
	{
		lengths = lengths ?? new Dictionary<string, int>();
		T part = Screens.Make<T>(name);
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type element = field.FieldType.GetElementType();
			if (element == null || field.GetValue(part) != null || (element != typeof(GameObject) && !typeof(Component).IsAssignableFrom(element))) continue;
			int length;
			lengths.TryGetValue(field.Name, out length);
			Array list = Array.CreateInstance(element, length);
			for (int i = 0; i < length; i++)
			{
				var child = new GameObject(field.Name + i);
				child.transform.parent = part.transform;
				list.SetValue(element == typeof(GameObject) ? (object)child : child.AddComponent(element), i);
			}
			field.SetValue(part, list);
		}
		return part;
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

	// An attack's added camera plays the clip of its mode: BEAT15 the 15-frame one, BEAT30 the
	// 30-frame one.
	[Fact]
	public void AddedCameraPlaysTheClipOfItsMode()
	{
		var cam = new GameObject("camera");
		var add = new GameObject("AddCamera");
		var anim = add.AddComponent<Animation>();
		foreach (string n in new[] { "ActMainCamera@camera_yure_15tate_lp_cam", "ActMainCamera@camera_yure_30tate_lp_cam" })
			anim.AddClip(new AnimationClip { length = 1f }, n);
		ActCamera camera = cam.AddComponent<ActCamera>();
		camera.enabled = false;
		camera.m_add_camera = add;
		try
		{
			camera.SetAddCamera(ACT_ADD_CAMERA.BEAT15, 0, ACT_CHARA_TYPE.ENEMY_BOSS, 0);
			Assert.True(anim.IsPlaying("ActMainCamera@camera_yure_15tate_lp_cam"));
			camera.SetAddCamera(ACT_ADD_CAMERA.BEAT30, 0, ACT_CHARA_TYPE.ENEMY_BOSS, 0);
			Assert.True(anim.IsPlaying("ActMainCamera@camera_yure_30tate_lp_cam"));
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(cam);
			UnityEngine.Object.DestroyImmediate(add);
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

	// The end of a battle won, as ActMainCore runs its frames in the action scene (under the scene
	// manager's additive scenes, as SceneManager.LoadAdditive puts it). Its start and loads need
	// prefabs and models this build has not (its Start stops at its waiting scene, logged; models
	// come only from asset bundles): Create and Init are called as its Start would (StartBattle),
	// and the test gives what the loads make (the stage of the floor, the characters with stand-in models, the
	// camera, and the act_ui scene, whose ActUIMain makes the HUD from its prefab; the HUD's Start
	// makes its four windows from theirs). From the end of the loads (SYNC_START) the battle goes on
	// by itself: the characters are placed and the floor starts with the operator's line; hits
	// kill the boss, which clears the last floor (the operator's closing line, waited for), the
	// co-op room is left (the NetAct stand-in's termination), the battle is released, the act_end
	// level loads and the result scene is asked for, whose request goes to the server.
	[Fact]
	public void KilledBossClearsTheLastFloorAndTheBattleEndsWithTheResultRequest()
	{
		TestGame.Boot();
		ActDef.act_load_param = new ActLoadParam();
		ActDef.act_load_param.flag = true;	// set up by the lobby, played with the co-op server
		ActDef.act_load_param.floor_time[0] = 60;
		ActDef.act_load_param.start_time = DateTime.Now;	// the battle's clock, set by its start past the waiting scene
		CActPlayerSelf player;
		CActEnemyBoss boss;
		StartBattle(out player, out boss);
		var prefabs = new Dictionary<string, GameObject> {
			{ "Scenes/act_ui", Screens.Make<ActUIMain>("act_ui").gameObject },
			{ "ActionUI/Action/ui_action", ActMainCore.m_ui.gameObject },
			{ "ActionUI/Action/chat_window", Widgets<ChatWindow>("chat_window", new Dictionary<string, int> { { "chatBtn", 8 } }).gameObject },
			{ "ActionUI/Action/exit_window", Widgets<ExitWindow>("exit_window").gameObject },
			{ "ActionUI/Action/rebone_window", Widgets<ReboneWindow>("rebone_window").gameObject },
			{ "ActionUI/Action/rebone_friend_window", Widgets<ReboneWindow>("rebone_friend_window").gameObject },
			{ "ActionUI/Action/appear_area", Screens.Make<AppearArea>("appear_area").gameObject } };
		prefabs["ActionUI/Action/appear_area"].AddComponent<BoxCollider>();
		foreach (var prefab in prefabs) Engine.AddPrefab("Prefabs/" + prefab.Key, prefab.Value);
		var action = new GameObject("action");
		action.transform.parent = SceneManager.Instance.transform.Find("additive");
		GameObject core = GameObject.Find("ActMainCore");
		core.transform.parent = action.transform;
		var stage_set = new GameObject("ActStageSet").AddComponent<ActStageSet>();
		stage_set.transform.parent = core.transform;
		stage_set.m_floor_idx = new int[5];
		stage_set.m_placement_idx = new int[5];
		var modes = new List<ACT_MODE>();
		Func<ACT_MODE, bool> runTo = mode => TestGame.RunUntil(() => {
			if (modes.Count == 0 || modes[modes.Count - 1] != ActMainCore.m_mode) modes.Add(ActMainCore.m_mode);
			return ActMainCore.m_mode == mode;
		});
		try
		{
			using (var server = new TestServer())
			{
				NetworkContext.baseURL = server.Url;
				server.Reply("ActplayResult.do", "{\"res_code\":0,\"result\":{}}");
				Engine.AddLevel("act_end", delegate { });
				ActMainCore.m_mode = ACT_MODE.START;	// waits, as before its start, while the loads' part is given
				core.AddComponent<ActMainCore>();
				Engine.RunFrames(1);
				ActMainCore.m_stage_set = stage_set;
				ActMainCore.m_stage = new CActStage();
				ActMainCore.m_enemy = new CActEnemy[40];
				ActMainCore.m_stage.Load(stage_set, stage_set.m_mission_id);
				ActMainCore.m_camera.enabled = true;
				ActMainCore.m_camera.m_targetTransform = player.m_model.m_mdl.transform;
				SceneManager.LoadAdditive("act_ui");
				ActMainCore.m_mode = ACT_MODE.SYNC_START;

				Assert.True(runTo(ACT_MODE.PLAY));
				Assert.True(ActMainCore.m_ui.IsLoadComplete);
				Assert.Equal("ACT_TEST_START", ActMainCore.m_ui.m_OperatorCommentLabel.text);
				int uniq = 0;
				ACT_DAMAGE_TYPE type = ACT_DAMAGE_TYPE.MISS;
				while (boss.m_hp > 0 && uniq < 20)
				{
					boss.SetDamage(ref type, 0, ACT_CHARA_TYPE.PLAYER, 0, 1, 1, ++uniq, 0f, 0, ACT_SKILL_WAKU.NONE, ACT_PL_SKILL.NONE, 0f, 1f);
					Engine.RunFrames(1);
				}
				Assert.True(runTo(ACT_MODE.TOWER_CLEAR_WAIT));
				Assert.Equal(ACT_EXIST.END, boss.m_exist);
				Assert.Equal("ACT_TEST_END", ActMainCore.m_ui.m_OperatorCommentLabel.text);
				SceneManager.Scene change = Screens.ChangeOf(() => { runTo(ACT_MODE.END); TestGame.RunUntil(() => server.Paths.Contains("ActplayResult.do")); }, "action_result");
				Assert.Equal(new[] { ACT_MODE.SYNC_START, ACT_MODE.FADE_IN, ACT_MODE.STAGE_START, ACT_MODE.PLAY, ACT_MODE.TOWER_CLEAR_WAIT,
					ACT_MODE.TOWER_CLEAR_FADE, ACT_MODE.TERM_WAIT, ACT_MODE.RELEASE, ACT_MODE.END_SCENE_CHANGE, ACT_MODE.END }, modes);
				Assert.Contains("ActplayResult.do", server.Paths);
				Assert.Equal("action_result", change.name);
				Assert.True(ActDef.act_result_param.is_clear);
				Assert.False(ActDef.act_load_param.flag);	// released: the next battle waits for the lobby's set-up
				Assert.Null(ActMainCore.m_ui);	// the act_ui scene went with the release
			}
		}
		finally
		{
			foreach (var prefab in prefabs)
			{
				Engine.AddPrefab("Prefabs/" + prefab.Key, null);
				UnityEngine.Object.DestroyImmediate(prefab.Value);
			}
			UnityEngine.Object.DestroyImmediate(action);
			EndBattle();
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
