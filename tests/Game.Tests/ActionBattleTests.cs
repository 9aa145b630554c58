using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The action battle: the lobby's regulation request and the co-op room's hand-off into the
/// battle's load parameters, the result scene's request, the event buffer the peers exchange, and
/// the battle's tables loaded as the battle loads them.
/// </summary>
[Collection("Engine")]
public class ActionBattleTests
{
	const string Regulation =
		"{\"res_code\":0,\"mission_id\":9999," +
		"\"player_list\":[{\"player_no\":2,\"world_id\":3,\"user_id\":77,\"user_name\":\"pilot\",\"play_count\":4,\"pilot_level\":5,\"nation_id\":1020," +
		"\"ms\":{\"id\":7010601,\"level\":12,\"hp\":1500,\"sp\":100,\"sp_rcv\":6,\"attack_physics\":31,\"attack_beam\":32,\"defense_physics\":33,\"defense_beam\":34," +
		"\"speed\":35,\"hit\":36,\"dodge\":37,\"critical\":38,\"endurance\":39,\"stagger_attack\":7,\"stagger_defense\":8," +
		"\"skill_list\":[{\"id\":123456,\"name\":\"s1\",\"level\":2,\"effect_level\":5,\"use_sp\":30,\"count\":1,\"num_type\":0,\"effect\":9,\"range_in\":1,\"range_out\":2,\"active\":1,\"type\":0,\"attack_power\":50}]}}]," +
		"\"stage_list\":[11,12,13,14,15],\"enemy_list\":[21,22,23,24,25],\"time_limit_list\":[60,61,62,63,64]," +
		"\"treasure_box_random\":3,\"treasure_box_list\":[{\"floor\":1,\"rank\":2,\"num\":4},{\"floor\":1,\"rank\":2,\"num\":9}]}";

	// The result scene (ActionResultMain, its scene's root beside the action_manager scene,
	// with its panels and rows as their prefabs give them) sends its request on entry and shows its
	// result: the points and exp gained, the bonus, the kills and the mission's success; the
	// player's resources come from it. Its points reveal counts up to the total at a tap and closes
	// at a second, the reveal's cover closes, and then the screen's buttons come back: the order
	// list leads to the rooms.
	[Fact]
	public void ResultSceneShowsItsResultAndGivesItsButtonsBackAfterTheReveal()
	{
		TestGame.Boot();
		GameObject manager = new GameObject("action_manager");	// the shared action_manager scene, already there
		manager.transform.parent = SceneManager.Instance.transform.Find("additive");
		ActionResultView view = Screens.Make<ActionResultView>("panel_main");
		GameObject corner = new GameObject("anc_bottom_right");
		corner.transform.parent = view.transform;
		GameObject orders = new GameObject("btn_order_list");
		orders.transform.parent = corner.transform;
		UIEventListener.Get(orders).gameObject.AddComponent<BoxCollider>();
		ActionBgView bg = Screens.Make<ActionBgView>("panel_bg");
		ActionResultListItem row = Screens.Make<ActionResultListItem>("scroll_list_item_top");
		row.gameObject.AddComponent<BoxCollider>().size = new Vector3(600, 40, 1);
		ActionEarnEffectBg cover = Screens.Make<ActionEarnEffectBg>("panel_earn_effect_bg");
		ActionEarnPointEffect points = Screens.Make<ActionEarnPointEffect>("panel_earn_point_effect");
		points.m_EarnCardNumLabelArray = new UILabel[0];
		points.m_RankInfoArray = new ActionEarnPointEffect.RankInfo[0];
		points.m_BarTransform.localScale = Vector3.zero;	// the bar's start pose
		foreach (Animation animation in new[] { points.gameObject.AddComponent<Animation>(), points.m_BarAnimation }) {
			animation.clip = new AnimationClip { name = "play", length = 1f };
			animation.AddClip(animation.clip, "play");
		}
		Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> {
			{ "Prefabs/ActionUI/Result/panel_main", view.gameObject }, { "Prefabs/ActionUI/Bg/panel_bg", bg.gameObject },
			{ "Prefabs/ActionUI/Result/scroll_list_item_top", row.gameObject }, { "Prefabs/ActionUI/Result/panel_earn_effect_bg", cover.gameObject },
			{ "Prefabs/ActionUI/Result/panel_earn_point_effect", points.gameObject } };
		foreach (KeyValuePair<string, GameObject> prefab in prefabs) Engine.AddPrefab(prefab.Key, prefab.Value);
		Engine.AddLevel("action_result", () => FirstLevel.CreateSceneRoot<ActionResultMain>("action_result"));
		using (var server = new TestServer())
		{
			try
			{
				NetworkContext.baseURL = server.Url;
				string lists = string.Join(",", new[] { "ms_exp_list", "ms_level_up_skill_list", "ms_new_skill_list", "pilot_exp_list", "pilot_level_up_skill_list",
					"pilot_new_skill_list", "item_list", "ms_list", "pilot_list", "supporter_list" }.Select(list => "\"" + list + "\":[]"));
				server.Reply("ActplayResult.do", "{\"res_code\":0,\"resource\":{\"coin\":4321},\"result\":{\"mission_result\":1,\"action_point_before\":100,\"action_point_after\":340,"
					+ "\"base_point\":120,\"time_point\":60,\"kill_point\":30,\"combo_point\":20,\"cost_point\":10,\"kill_num\":17,\"ms_id\":7010601,"
					+ "\"ms_exp_before\":10,\"ms_exp_after\":50,\"pilot_exp_before\":5,\"pilot_exp_after\":80,\"mission\":{\"order_rank\":3},"
					+ "\"mission_rank_point_list\":[100,500],\"mission_rank_card_num_list\":[1,2]," + lists + "}}");
				Assert.True(SceneManager.ChangeScene("action_result", SceneManager.Type.Level, false));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && UIManager.GetUIObject("panel_earn_point_effect") != null));
				Assert.Equal("ActplayResult.do", server.Paths[0]);
				ActionResultView shown = UIManager.GetUIObject("panel_main").GetComponent<ActionResultView>();
				Assert.Equal("240 75 60 17", shown.m_GetPoint.text + " " + shown.m_GetExp.text + " " + shown.m_ExtraPoint.text + " " + shown.m_KillNum.text);
				Assert.True(shown.m_MissionSuccess.activeSelf);
				Assert.False(shown.m_MissionFailure.activeSelf);
				Assert.Equal(4321, PlayerContext.resource.coin);

				Collider back = UIManager.GetUIObject("panel_main/anc_bottom_right/btn_order_list").GetComponent<Collider>();
				Assert.False(back.enabled);	// not while the reveal plays
				Transform tap = UIManager.GetUIObject("panel_earn_effect_bg").GetComponent<ActionEarnEffectBg>().EventListener.transform;
				Screens.Tap(tap);
				Engine.RunFrames(1);
				Assert.Equal("240", UIManager.GetUIObject("panel_earn_point_effect").GetComponent<ActionEarnPointEffect>().m_TotalPointLabel.text);
				Screens.Tap(tap);
				Assert.True(TestGame.RunUntil(() => back.enabled));
				Assert.Null(UIManager.GetUIObject("panel_earn_point_effect"));
				SceneManager.Scene change = Screens.ChangeOf(() => Screens.Tap(back.transform), "action_top_room");
				Assert.Equal("action_top_room", change.name);
			}
			finally
			{
				Screens.ToTestLevel();
				PlayerContext.resource = null;
				ChatManager.Instance.Enable = false;	// the chat the resources start has no server after this test
				foreach (KeyValuePair<string, GameObject> prefab in prefabs) {
					Engine.AddPrefab(prefab.Key, null);
					UnityEngine.Object.Destroy(prefab.Value);
				}
				UnityEngine.Object.Destroy(manager);
				Engine.RunFrames(1);
			}
		}
	}

	// The lobby's hand-off to the battle, in the co-op room of the NetAct stand-in (a room with only
	// this player, made as ActionRoomMain makes it): the briefing room (ActionBriefingMain, beside
	// the action_manager scene, with its panels as their prefabs give them) takes the game start;
	// the host's sortie starts it, the regulation from the server is set up for the battle and,
	// after the fade, the battle scene is asked for.
	[Fact]
	public void SortieInTheBriefingSetsUpTheBattleFromTheRegulationAndAsksForIt()
	{
		TestGame.Boot();
		GameObject scene = new GameObject("action_manager");
		scene.transform.parent = SceneManager.Instance.transform.Find("additive");
		scene.AddComponent<ActionManager>();
		ActionBriefingView view = Screens.Make<ActionBriefingView>("panel_main");
		Func<string, Transform, GameObject> child = (name, parent) => { var go = new GameObject(name); go.transform.parent = parent; return go; };
		Screens.Set(view, "m_UserPlateArray", new[] { new ActionBriefingView.UserPlate {
			UserName = child("name", view.transform).AddComponent<UILabel>(), MsLevel = child("ms_lv", view.transform).AddComponent<UILabel>(),
			PilotLevel = child("pilot_lv", view.transform).AddComponent<UILabel>(), MsIcon = child("ms_icon", view.transform).AddComponent<UITexture>(),
			MsChangePlate = child("ms_change", view.transform) } });
		UIEventListener.Get(child("btn_sortie", child("room_master", child("anc_bottom_right", view.transform).transform).transform));
		ActionBgView bg = Screens.Make<ActionBgView>("panel_bg");
		Engine.AddPrefab("Prefabs/ActionUI/Briefing/panel_main", view.gameObject);
		Engine.AddPrefab("Prefabs/ActionUI/Bg/panel_bg", bg.gameObject);
		GameObject briefing = new GameObject("action_briefing");
		briefing.SetActive(false);
		using (var server = new TestServer())
		{
			try
			{
				NetworkContext.baseURL = server.Url;
				server.Reply("ActplayRegulation.do", Regulation.Replace("\"player_no\":2", "\"player_no\":1"));
				ActDef.act_load_param = new ActLoadParam();
				ActDef.m_self_id = 5;
				Engine.RunFrames(1);

				bool created = false;
				ActionManager.SetupUserInfo(3, 77, "pilot", 7010601, 12, 40, 5);
				ActionManager.SetMissionData(new ActionDataModel.MissionData(new SSvActMissionData(), null));
				ActionManager.CreateRoom(() => created = true, code => Assert.Fail("room not made: " + code));
				Assert.True(TestGame.RunUntil(() => created));
				briefing.AddComponent<ActionBriefingMain>();
				briefing.SetActive(true);

				List<string> asked = LoginTests.ScenesAskedFor(delegate {
					Screens.Tap(UIManager.GetUIObject("panel_main/anc_bottom_right/room_master/btn_sortie").transform);
					Assert.True(TestGame.RunUntil(() => ActDef.act_load_param.flag && Fade.IsDone));
				});
				Assert.Equal(new[] { "action" }, asked);
				Assert.Equal(new[] { "ActplayRegulation.do" }, server.Paths);

				ActLoadParam p = ActDef.act_load_param;
				Assert.Equal(0, p.self_id);
				Assert.Equal(0, ActDef.m_self_id);
				Assert.Equal(ACT_TUTORIAL_MODE.OFF, p.tutorial_mode);
				Assert.Equal(ACT_MISSION.RANK00_MISSION01, p.mission_id);
				Assert.Equal(new[] { 11, 12, 13, 14, 15 }, p.floor_idx);
				Assert.Equal(new[] { 21, 22, 23, 24, 25 }, p.placement_idx);
				Assert.Equal(new[] { 60, 61, 62, 63, 64 }, p.floor_time);
				Assert.Equal(1, p.player_count);
				Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, p.player_flag);
				ActLoadParamPlayer self = p.player[0];
				Assert.Equal(ACT_PL_JOB.ZAKUII, self.job);
				Assert.Equal(ACT_PL_JOB.NONE, p.player[1].job);
				Assert.Equal("pilot", self.user_name);
				Assert.Equal(12, self.lv);
				Assert.Equal(77, self.user_id);
				Assert.Equal(ACT_NATION_DEF.ZEON, self.act_nation);
				Assert.Equal(1500, self.param.hp);
				Assert.Equal(new float[] { 100, 6, 31, 32, 33, 34, 35, 36, 37, 38, 39 }, new[] { self.param.sp, self.param.sp_rcv, self.param.physical_at, self.param.beam_at,
					self.param.physical_df, self.param.beam_df, self.param.run_speed, self.param.hit, self.param.dodge, self.param.critical, self.param.endurance });
				Assert.Equal(8, self.slot_data.st_param.durability[0]);
				Assert.Equal(7, self.slot_data.st_param.attack[0]);
				Assert.Equal(123456, self.skill_server_id[0]);
				Assert.Equal((ACT_SKILL_EFF_LV)2, self.skill_eff_lv[0]);
				Assert.Equal(30, self.skill_cool_down[0]);
				Assert.Equal(50, self.skill_attack_power[0]);
				// treasure boxes: a grid of 5 floors by 3 ranks; the first box of a floor and rank counts
				Assert.Equal(3, p.item_drop_rand);
				Assert.Equal(4, p.item_drop_count[1, 2]);
				Assert.Equal(14, Enumerable.Range(0, 15).Count(i => p.item_drop_count[i / 3, i % 3] == 0));
			}
			finally
			{
				UnityEngine.Object.DestroyImmediate(briefing);
				ActionManager.FinalizeRequest();
				TestGame.RunUntil(() => !NetActMng.IsBoot());
				foreach (GameObject go in new[] { scene, view.gameObject, bg.gameObject }) UnityEngine.Object.DestroyImmediate(go);
			}
		}
	}

	// On the mission screen (ActionTopView, its parts as its prefab gives them) a recovered energy
	// asks the server for the missions again, and its reply's energy becomes the player's.
	[Fact]
	public void EnergyRecoveredOnTheMissionScreenTakesTheServersReply()
	{
		TestGame.Boot();
		Engine.AddLevel("action_top_mission", () => FirstLevel.CreateSceneRoot<SceneTests.RecordingSceneRoot>("action_top_mission"));
		GameObject manager = new GameObject("action_manager");	// the shared action_manager scene, already there
		manager.transform.parent = SceneManager.Instance.transform.Find("additive");
		manager.AddComponent<ActionManager>();
		ActionTopView view = Screens.Make<ActionTopView>("panel_main");
		view.transform.Find("m_OrderRankScrollPanel/m_ScrollPanel").gameObject.AddComponent<UIDraggablePanel>();
		SSvWarInfo war = PlayerContext.warInfo;
		PlayerContext.warInfo = null;	// resources with war info turn the chat on; it is kept off here
		using (var server = new TestServer())
		{
			try
			{
				NetworkContext.baseURL = server.Url;
				PlayerContext.resource = new SSvResourceInfo();
				const string reply = "{\"res_code\":0,\"mission_list\":[],\"user\":{\"ticket_free\":FREE,\"ticket_cp\":0,\"ticket_max\":5,\"recover_time_cur\":1,\"recover_time_max\":600}}";
				server.Reply("ActplayMissionSelect.do", reply.Replace("FREE", "1"));
				Assert.True(SceneManager.ChangeScene("action_top_mission", SceneManager.Type.Level, false));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone));
				view.gameObject.SetActive(true);
				view.Initialize(new ActionDataModel(ConnectManager.Response<ActplayMissionSelectResponse>(), view), false, null, null);
				server.Reply("ActplayMissionSelect.do", reply.Replace("FREE", "4"));
				Assert.True(TestGame.RunUntil(() => server.Paths.Count == 2 && PlayerContext.resource != null && PlayerContext.resource.actplay_free == 4));
			}
			finally
			{
				UnityEngine.Object.Destroy(view.gameObject);
				UnityEngine.Object.Destroy(manager);
				Screens.ToTestLevel();
				PlayerContext.resource = null;
				PlayerContext.warInfo = war;
				Engine.RunFrames(1);
			}
		}
	}

	// A page of the mission reward window's card selector (CardSelectorListItem, two rows of three)
	// lays its slots out as a grid centred on the page, by the size its slot prefab gives the card
	// (100x136) and its padding (10).
	[Fact]
	public void CardSelectorPageLaysItsSlotsOutByTheCardsSize()
	{
		TestGame.Boot();
		CardSelectorCard slot = Screens.Make<CardSelectorCard>("card_slot");
		Screens.Set(slot, "m_Size", new Vector2(100f, 136f));
		Engine.AddPrefab("Prefabs/ActionUI/MissionReward/card_slot", slot.gameObject);
		GameObject page = new GameObject("list_item");
		page.SetActive(false);
		CardSelectorListItem list = page.AddComponent<CardSelectorListItem>();
		list.m_Rows = 2;
		list.m_Columns = 3;
		list.m_Padding = 10;
		list.m_Path = "ActionUI/MissionReward/card_slot";
		try
		{
			page.SetActive(true);
			Assert.Equal(new[] { "-110 73", "0 73", "110 73", "-110 -73", "0 -73", "110 -73" },
				Enumerable.Range(0, list.SlotCount).Select(i => list.GetSlot(i).transform.localPosition).Select(p => p.x + " " + p.y));
		}
		finally
		{
			Engine.AddPrefab("Prefabs/ActionUI/MissionReward/card_slot", null);
			UnityEngine.Object.Destroy(page);
			UnityEngine.Object.Destroy(slot.gameObject);
			Engine.RunFrames(1);
		}
	}

	// A failed result request reaches the scene as a failure with no response left to read.
	[Fact]
	public void ResultRequestErrorIsReportedAsFailure()
	{
		TestGame.Boot();
		using (var server = new TestServer())
		{
			NetworkContext.baseURL = server.Url;
			server.Reply("ActplayResult.do", "{\"res_code\":105,\"error_msg\":\"no\"}");
			bool? done = null;
			Assert.True(ConnectManager.Request("action_result", ok => done = ok, null));
			Assert.True(TestGame.RunUntil(() => done.HasValue));

			Assert.False(done.Value);
			Assert.False(ConnectManager.IsSuccess);
			Assert.Null(ConnectManager.Response<ActplayResultResponse>());
		}
	}

	// Peers read each other's events by the size the table gives for the event id: entry i must be
	// the size of ActEvent_<name of id i>, for every id.
	[Fact]
	public void EventSizeTableFollowsTheEventIds()
	{
		var ids = Enum.GetValues(typeof(ACT_EVENT)).Cast<ACT_EVENT>().Where(e => e.ToString() != "MAX").ToArray();
		Assert.Equal(ids.Length, CActEventMgr.s_act_event_size_tbl.Length);
		foreach (ACT_EVENT id in ids)
		{
			Type type = typeof(CActEventMgr).Assembly.GetType("ActEvent_" + id);
			Assert.True(type != null, "no payload type for " + id);
			Assert.True(Marshal.SizeOf(type) == CActEventMgr.s_act_event_size_tbl[(int)id], id.ToString());
		}
	}

	// Pushing an event stores the header then the payload of the table's size, and a full buffer
	// takes no more.
	[Fact]
	public void PushedEventTakesHeaderAndPayloadAndAFullBufferRefusesMore()
	{
		CActEventMgr.Create();
		try
		{
			var ev = new ActEventBase();
			ev.id = ACT_EVENT.DAMAGE;
			int size = CActEventMgr.s_act_event_size_tbl[(int)ACT_EVENT.DAMAGE];
			IntPtr payload = Marshal.AllocHGlobal(size);
			try
			{
				for (int i = 0; i < size; i++) Marshal.WriteByte(payload, i, (byte)(i + 1));
				CActEventMgr.PushEvent(ev, payload);
				int one = CActEventMgr.ACT_EVENT_BASE_SIZE + size;
				Assert.Equal(one, (int)CActEventMgr.m_event_buf_idx);
				Assert.Equal((byte)ACT_EVENT.DAMAGE, CActEventMgr.m_event_buf[(int)Marshal.OffsetOf(typeof(ActEventBase), "id")]);
				Assert.Equal((byte)1, CActEventMgr.m_event_buf[CActEventMgr.ACT_EVENT_BASE_SIZE]);

				for (int n = 0; n < CActEventMgr.ACT_EVENT_BUF_SIZE; n++) CActEventMgr.PushEvent(ev, payload);
				Assert.True(CActEventMgr.m_event_buf_idx < CActEventMgr.ACT_EVENT_BUF_SIZE);
				Assert.True(CActEventMgr.m_event_buf_idx + one >= CActEventMgr.ACT_EVENT_BUF_SIZE);
			}
			finally
			{
				Marshal.FreeHGlobal(payload);
			}
		}
		finally
		{
			CActEventMgr.Release();
		}
	}

	// The battle's tables, loaded as the battle loads them (ActTables.Load: written with the records'
	// own TextWrite, downloaded as the act_tbl category, read by the ActLoadData level): a lookup by an
	// id past row 0 gets that row, the stage traps' attacks and the CHARGE states included.
	[Fact]
	public void BattleTablesLoadedFromDataGiveTheRowOfEachId()
	{
		ActTables.Load(new Dictionary<ACT_LOAD_DATA, ActBinaryData[]> {
			{ ACT_LOAD_DATA.ATTACK_PL_DATA, ActTables.Rows<ActAttackData>(4, (r, i) => r.sp = (short)(100 + i)) },
			{ ACT_LOAD_DATA.ATTACK_EN_DATA, ActTables.Rows<ActAttackData>(3, (r, i) => r.sp = (short)(200 + i)) },
			{ ACT_LOAD_DATA.MOTION_PL_STATE, ActTables.Rows<ActMotionPlayerState>(87, (r, i) => r.mot_id = (ACT_MOTION_PL)i) },
			{ ACT_LOAD_DATA.MOTION_PL_DATA, ActTables.Rows<ActMotionPlayerData>(87, (r, i) => { }) },
			{ ACT_LOAD_DATA.ATTACK_PL_FLY_DATA, ActTables.Rows<ActAttackFlyData>(3, (r, i) => r.eff_id = (ACT_EFFECT)(10 + i)) },
			{ ACT_LOAD_DATA.ATTACK_EN_HIT_DATA, ActTables.Rows<ActAttackHitData>(3, (r, i) => r.front_damage = 0.25f * i) },
		});
		try
		{
			Assert.Equal(103, CActCharaBase.GetActAttackPlayerData((ACT_ATTACK_PL)3).sp);
			Assert.Equal(201, CActCharaBase.GetActAttackEnemyData(ACT_ATTACK_EN.STG_GMK_DOKU).sp);
			Assert.Equal(202, CActCharaBase.GetActAttackEnemyData(ACT_ATTACK_EN.STG_GMK_MAGUMA).sp);
			Assert.Equal((ACT_MOTION_PL)64, CActCharaBase.GetActMotionPlayerState((ACT_MOTION_PL_STATE)64).mot_id);
			Assert.Equal((ACT_MOTION_PL)74, CActCharaBase.GetActMotionPlayerState(ACT_MOTION_PL_STATE.CHARGE_ATTACK_RUN_CHARGE_WAIT_SP_EMPTY).mot_id);
			Assert.Same(CActCharaBase.s_act_motion_pl_data[86], CActCharaBase.GetActMotionPlayerData_state((ACT_MOTION_PL_STATE)86));
			Assert.Equal((ACT_EFFECT)12, CActFlyManager.GetActAttackPlFlyData((ACT_ATTACK_PL_FLY)2).eff_id);
			Assert.Equal(0.5f, CActCharaBase.GetActAttackEnHitData((ACT_ATTACK_EN_HIT)2).front_damage);
		}
		finally
		{
			ActLoadData.ReleaseTable();
		}
	}
}

/// <summary>
/// The action battle's tables for a test, loaded the way the battle loads them: each table is
/// written as act_&lt;name&gt;.txt with its records' own TextWrite (the project's TextWriter), put on
/// the asset server and got through the game's download (TestGame.Download), then read through
/// ResourceLoader by the ActLoadData level, which ActMainCore's LOAD_SCENE_TBL_DATA mode loads (the
/// level is added as the host does, Engine.AddLevel). Afterwards CActCharaBase, CActFlyManager,
/// CActStage, CEffectManager and ActCamera hold the tables; ActLoadData.ReleaseTable drops them.
/// </summary>
internal static class ActTables
{
	const string Dir = "Assets/Application/Editor/Action/ActTblBin/";

	/// <summary>Loads the given tables; every table not given has no rows. A record that its reader
	/// cannot read back ends the test process (the loader parses on its own thread).</summary>
	public static void Load(Dictionary<ACT_LOAD_DATA, ActBinaryData[]> tables)
	{
		TestGame.Boot();
		var files = new Dictionary<string, byte[]>();
		string temp = Path.Combine(Path.GetTempPath(), "act-table-" + Guid.NewGuid().ToString("N") + ".txt");
		try
		{
			for (int i = 0; i < (int)ACT_LOAD_DATA.MAX; i++)
			{
				var id = (ACT_LOAD_DATA)i;
				ActBinaryData[] rows;
				if (!tables.TryGetValue(id, out rows)) rows = new ActBinaryData[0];
				var tw = new TextWriter(temp);
				tw.WriteString(id.ToString());
				tw.WriteInt32(rows.Length);
				foreach (ActBinaryData row in rows) row.TextWrite(tw);
				tw.Close();
				files[Dir + "act_" + id.ToString().ToLower() + ".txt"] = File.ReadAllBytes(temp);
			}
		}
		finally
		{
			File.Delete(temp);
		}
		using (var server = new TestServer()) TestGame.Download(server, files);

		Engine.AddLevel("ActLoadData", () => new GameObject("ActLoadData").AddComponent<ActLoadData>());
		ActLoadData.s_instance = null;
		ActMainCore.m_abort_end = false;
		ActMainCore.m_act_load_data_set_flag = false;
		typeof(ActMainCore).GetMethod("ChangeMode", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { ACT_MODE.LOAD_SCENE_TBL_DATA });
		Assert.True(TestGame.RunUntil(() => ActLoadData.s_instance != null && ActLoadData.s_instance.m_load_end && !ActLoadData.s_instance.m_thread.IsAlive));
		Engine.RunFrames(1);
		ActLoadData loader = ActLoadData.s_instance;
		loader.Release();
		UnityEngine.Object.DestroyImmediate(loader.gameObject);
	}

	/// <summary>count records of T, each with every array in a length its TextWrite writes and zero
	/// values, then set(record, row index).</summary>
	public static ActBinaryData[] Rows<T>(int count, Action<T, int> set) where T : ActBinaryData, new()
	{
		var rows = new ActBinaryData[count];
		for (int i = 0; i < count; i++)
		{
			T record = Record<T>();
			set(record, i);
			rows[i] = record;
		}
		return rows;
	}

	static T Record<T>() where T : ActBinaryData, new()
	{
		string temp = Path.Combine(Path.GetTempPath(), "act-record-" + Guid.NewGuid().ToString("N") + ".txt");
		try
		{
			foreach (int length in new[] { 0, 1, 2, 3, 4, 5, 6, 8, 10, 16, 20, 32, 50, 64, 100, 128, 200, 256 })
			{
				var record = (T)Zero(typeof(T), length);
				var tw = new TextWriter(temp);
				try
				{
					record.TextWrite(tw);
					return record;
				}
				catch (Exception e) when (e is IndexOutOfRangeException || e is NullReferenceException)
				{
				}
				finally
				{
					tw.Close();
				}
			}
			throw new InvalidOperationException("no array length writes a " + typeof(T).Name);
		}
		finally
		{
			File.Delete(temp);
		}
	}

	static object Zero(Type type, int length)
	{
		if (type == typeof(string)) return "";
		if (type.IsPrimitive || type.IsEnum) return Activator.CreateInstance(type);
		if (type.IsArray)
		{
			Type element = type.GetElementType();
			Array array = Array.CreateInstance(element, Enumerable.Repeat(length, type.GetArrayRank()).ToArray());
			int[] lengths = Enumerable.Repeat(length, type.GetArrayRank()).ToArray();
			int total = array.Length;
			for (int n = 0; n < total; n++)
			{
				int[] index = new int[lengths.Length];
				int rest = n;
				for (int d = lengths.Length - 1; d >= 0; d--) { index[d] = rest % lengths[d]; rest /= lengths[d]; }
				array.SetValue(Zero(element, length), index);
			}
			return array;
		}
		object o = Activator.CreateInstance(type);
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(o, Zero(f.FieldType, length));
		return o;
	}
}
