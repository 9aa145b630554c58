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
/// The action battle (J28-J30, JOBS.md §3.2): the lobby's regulation request into the battle's load
/// parameters, the result and mobile-suit requests of the action scenes, the event buffer the peers
/// exchange, and the table format the battle's loader reads.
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

	// J28 -> J29: at game start the briefing room asks for the regulation (ActionConnect.GetRegulation,
	// as ActionBriefingMain.changeScene does); the parsed response is what Sim2Actplay.Setup reads.
	[Fact]
	public void RegulationFromTheServerIsParsedForTheBattleSetup()
	{
		TestGame.Boot();
		using (var server = new TestServer())
		{
			NetworkContext.baseURL = server.Url;
			server.Reply("ActplayRegulation.do", Regulation);

			ActplayRegulationResponse got = null;
			bool failed = false;
			new ActionConnect().GetRegulation((ActplayRegulationResponse r) => got = r, () => failed = true);
			Assert.True(TestGame.RunUntil(() => got != null || failed));

			Assert.False(failed);
			Assert.Equal("ActplayRegulation.do", server.Paths.Single());
			Assert.Equal(9999, got.mission_id);
			Assert.Equal(new[] { 11, 12, 13, 14, 15 }, got.stage_list);
			Assert.Equal(new[] { 21, 22, 23, 24, 25 }, got.enemy_list);
			Assert.Equal(new[] { 60, 61, 62, 63, 64 }, got.time_limit_list);
			Assert.Equal(3, got.treasure_box_random);
			Assert.Equal(new[] { 4, 9 }, got.treasure_box_list.Select(t => t.num));
			Assert.Equal(2, got.treasure_box_list[0].rank);
			SSvActRegulationPlayerData player = got.player_list.Single();
			Assert.Equal(2, player.player_no);
			Assert.Equal(1020, player.nation_id);
			Assert.Equal("pilot", player.user_name);
			Assert.Equal(7010601, player.ms.id);
			Assert.Equal(1500, player.ms.hp);
			Assert.Equal(8, player.ms.stagger_defense);
			SSvActRegulationPlayerMsSkillData skill = player.ms.skill_list.Single();
			Assert.Equal(123456, skill.id);
			Assert.Equal(5, skill.effect_level);
			Assert.Equal(30, skill.use_sp);
			Assert.Equal(50, skill.attack_power);
		}
	}

	// The scenes of J28-J30 send their request on entry (ConnectManager.Request, as SceneManager does),
	// the tutorial result its own; the parsed response is what the scene reads.
	[Theory]
	[InlineData("action_top_room", 0, "ActplayRoomSelect.do", "order_rank=0&is_access_from_lobby=0")]
	[InlineData("action_result", 0, "ActplayResult.do", "")]
	[InlineData("action_result", 3, "Tutorial2ActplayResult.do", "")]
	[InlineData("action_ms_top", 0, "ActplayMsDetails.do", "")]
	[InlineData("action_ms_skill_config", 0, "ActplaySkillSetMenu.do", "ms_id=7010601")]
	public void ActionScenesSendTheirRequestAndTheResponseIsKept(string scene, int tutorialStep, string path, string form)
	{
		TestGame.Boot();
		using (var server = new TestServer())
		{
			NetworkContext.baseURL = server.Url;
			server.Reply(path, "{\"res_code\":0,\"result\":{\"kill_num\":17,\"ms_id\":7010601,\"ms_level_after\":3}}");
			TutorialManager.Sequence = tutorialStep;
			try
			{
				bool? done = null;
				var args = new Dictionary<string, object> { { "ms_id", 7010601 } };
				Assert.True(ConnectManager.Request(scene, ok => done = ok, args));
				Assert.True(TestGame.RunUntil(() => done.HasValue));

				Assert.True(done.Value);
				Assert.Equal(path, server.Paths.Single());
				string expected = form.Length == 0 ? "" : "param=" + ServerParamsUtil.Encrypt(form, true);
				Assert.Equal(expected, server.Queries.Single());
				Assert.True(ConnectManager.IsSuccess);
				if (scene == "action_result" && tutorialStep == 0)
				{
					var result = ConnectManager.Response<ActplayResultResponse>();
					Assert.Equal(17, result.result.kill_num);
					Assert.Equal(3, result.result.ms_level_after);
				}
			}
			finally
			{
				TutorialManager.Sequence = 0;
			}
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

	// The debug launcher's presets become the battle's load parameters.
	[Fact]
	public void BootLauncherCopiesItsPresets()
	{
		TestGame.Boot();
		ActDef.act_load_param = new ActLoadParam();
		var boot = new GameObject("act_boot").AddComponent<ActBootMain>();
		try
		{
			boot.m_mission = (ACT_MISSION)2;
			boot.m_kaisou = 3;
			boot.m_floor_idx = new[] { 1, 2, 3, 4, 5 };
			boot.m_placement_idx = new[] { 6, 7, 8, 9, 10 };
			boot.m_job = new[] { ACT_PL_JOB.GUNDAM, ACT_PL_JOB.ZAKUII, ACT_PL_JOB.NONE, ACT_PL_JOB.NONE, ACT_PL_JOB.NONE, ACT_PL_JOB.NONE };
			boot.m_ghost = new[] { false, true, false, false, false, false };
			boot.SetParam();

			ActLoadParam p = ActDef.act_load_param;
			Assert.Equal((ACT_MISSION)2, p.mission_id);
			Assert.Equal(3, p.kaisou);
			Assert.Equal(boot.m_floor_idx, p.floor_idx);
			Assert.Equal(boot.m_placement_idx, p.placement_idx);
			Assert.Equal(ACT_PL_JOB.ZAKUII, p.player[1].job);
			Assert.True(p.player[1].ghost);
			Assert.Equal(15, p.player[0].shutugeki);
			Assert.Equal(0, p.item_drop_rand);
			Assert.All(Enumerable.Range(0, 15), i => Assert.Equal(5, p.item_drop_count[i / 3, i % 3]));
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(boot.gameObject);
		}
	}

	// Every table record the loader reads (ActBinaryData.TextRead through ActLoadData's
	// LoadFromBinaryFileTextReader) reads back what TextWrite wrote through the project's TextWriter.
	public static IEnumerable<object[]> TableTypes()
	{
		Type[] types;
		try { types = typeof(ActBinaryData).Assembly.GetTypes(); }
		catch (ReflectionTypeLoadException e) { types = e.Types; }	// ActEventData does not load on .NET
		return types
			.Where(t => t != null)
			.Where(t => t.IsSubclassOf(typeof(ActBinaryData)) && !t.IsAbstract)
			.OrderBy(t => t.Name)
			.Select(t => new object[] { t.Name });
	}

	[Theory]
	[MemberData(nameof(TableTypes))]
	public void TableRecordReadsBackWhatWasWritten(string typeName)
	{
		Type type = typeof(ActBinaryData).Assembly.GetType(typeName);
		string file = Path.Combine(Path.GetTempPath(), "act-table-" + Guid.NewGuid().ToString("N") + ".txt");
		var loader = new GameObject("ActLoadData").AddComponent<ActLoadData>();
		try
		{
			// The record's arrays are filled as long as a fixed-length writer needs them, then in the
			// shape the reader gives them.
			object record = null;
			foreach (int length in new[] { 1, 2, 3, 4, 5, 6, 8, 10, 16, 20, 32, 50, 64, 100, 128, 200, 256 })
			{
				record = Fill(type, length, 1);
				if (Write(file, typeName, record)) break;
				record = null;
			}
			Assert.True(record != null, "no array length writes a " + typeName);
			loader.m_stream[0] = new MemoryStream(File.ReadAllBytes(file));
			record = Fill(type, 1, 1, ReadTable(loader, type)[0]);
			Assert.True(Write(file, typeName, record), typeName + " does not write in the shape it reads");
			loader.m_stream[0] = new MemoryStream(File.ReadAllBytes(file));
			object[] read = ReadTable(loader, type);

			Assert.Equal(2, read.Length);
			foreach (object back in read) AssertSame(record, back, typeName);
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(loader.gameObject);
			File.Delete(file);
		}
	}

	static bool Write(string file, string name, object record)
	{
		var tw = new TextWriter(file);
		try
		{
			tw.WriteString(name);
			tw.WriteInt32(2);
			((ActBinaryData)record).TextWrite(tw);
			((ActBinaryData)record).TextWrite(tw);
			return true;
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is NullReferenceException)
		{
			return false;
		}
		finally
		{
			tw.Close();
		}
	}

	static object[] ReadTable(ActLoadData loader, Type type)
	{
		MethodInfo read = typeof(ActLoadData).GetMethod("LoadFromBinaryFileTextReader").MakeGenericMethod(type);
		object[] args = { null, (ACT_LOAD_DATA)0 };
		read.Invoke(loader, args);
		return ((Array)args[0]).Cast<object>().ToArray();
	}

	// Small distinct values that every narrowing the writers do (byte, sbyte, Int16) keeps; arrays
	// take the size they have in shape (a record read back), else the given length.
	static object Fill(Type type, int length, int seed, object shape = null)
	{
		if (type == typeof(string)) return "s" + seed;
		if (type == typeof(bool)) return seed % 2 == 1;
		if (type == typeof(float)) return seed % 100 + 0.5f;
		if (type == typeof(double)) return seed % 100 + 0.5;
		if (type.IsEnum) return Enum.ToObject(type, seed % 100);
		if (type.IsPrimitive) return Convert.ChangeType(seed % 100, type);
		if (type.IsArray)
		{
			Type element = type.GetElementType();
			Array like = shape as Array;
			int[] lengths = like != null
				? Enumerable.Range(0, type.GetArrayRank()).Select(d => like.GetLength(d)).ToArray()
				: Enumerable.Repeat(length, type.GetArrayRank()).ToArray();
			Array array = Array.CreateInstance(element, lengths);
			int n = 0;
			foreach (int[] index in Indexes(lengths)) array.SetValue(Fill(element, length, seed + 1 + n++, like == null ? null : like.GetValue(index)), index);
			return array;
		}
		if (type.IsClass || type.IsValueType)
		{
			object o = Activator.CreateInstance(type);
			int n = 0;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				f.SetValue(o, Fill(f.FieldType, length, seed * 7 + ++n, shape == null ? null : f.GetValue(shape)));
			}
			return o;
		}
		throw new NotSupportedException(type.Name);
	}

	static IEnumerable<int[]> Indexes(int[] lengths)
	{
		int total = lengths.Aggregate(1, (a, b) => a * b);
		for (int i = 0; i < total; i++)
		{
			int[] index = new int[lengths.Length];
			int rest = i;
			for (int d = lengths.Length - 1; d >= 0; d--) { index[d] = rest % lengths[d]; rest /= lengths[d]; }
			yield return index;
		}
	}

	static void AssertSame(object expected, object actual, string path)
	{
		if (expected == null || actual == null)
		{
			Assert.True(expected == actual, path + " is null on one side");
			return;
		}
		Type type = expected.GetType();
		if (type.IsPrimitive || type.IsEnum || type == typeof(string))
		{
			Assert.True(expected.Equals(actual), path + ": wrote " + expected + ", read " + actual);
			return;
		}
		if (type.IsArray)
		{
			var e = (Array)expected;
			var a = (Array)actual;
			Assert.True(e.Length == a.Length, path + ": wrote " + e.Length + " entries, read " + a.Length);
			IEnumerator ea = e.GetEnumerator(), aa = a.GetEnumerator();
			int i = 0;
			while (ea.MoveNext() && aa.MoveNext()) AssertSame(ea.Current, aa.Current, path + "[" + i++ + "]");
			return;
		}
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			AssertSame(f.GetValue(expected), f.GetValue(actual), path + "." + f.Name);
		}
	}
}
