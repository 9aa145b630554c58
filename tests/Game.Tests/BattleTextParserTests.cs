/*
 * Tests run the battle log, battle scene and battle result parsers over one report detail response
 * built from JSON text. ReportJson builds that body, Parse drains the response's parse enumerator,
 * and SetUnits boots the test game and registers two mobile suit records whose names and rarities
 * appear in the log rows. The first test drives the report_detail scene against a TestServer,
 * filling the detail's private side arrays and the list prefabs by hand, then compares the rows
 * shown on screen. It then reuses the parsed response for the scene model. The theories feed short
 * scripts or result lines straight to each parser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using LogRow = BattleLogScript.ParseResult;
using ResultRow = BattleResultScript.ParseResult;

/// <summary>
/// The three battle text parsers over a report as the report_detail scene's entry request gets it:
/// first through the report detail and its battle log window, then parsed as BattleLogView,
/// BattleSceneDataModel and ReportDetail do.
/// </summary>
[Collection("Engine")]
public class BattleTextParserTests
{
	/// <summary>
	/// One command per line, its code then space-separated arguments; the empty line yields no log
	/// row, and the &lt;BR&gt; in the STRING line shows as a newline in the expected log.
	/// </summary>
	private const string Script =
		"TURN 0 1\nS-TALK 3001 0 1\nM-SKL 101 0 2 5012 3\nM-DMG 205 1 16 1200 3400 150 1\n\n" +
		"M-BUFF 205 1 16 1 3 250\nM-DODGE 206 1 8\nM-KILL 205 1 16\nSTRING Fortress<BR>breached\nBTL_END 1";
	/// <summary>
	/// With battle_result 1, the BASE line's 300 over 120 gives
	/// RESULT_SCRIPT_ATTACK_SHIP_DAMAGE_BREAK in the expected rows.
	/// </summary>
	private const string Result =
		"RESULT 1\nBASE 300 120 8 3 Zanzibar\nCOIN 500\nM-EXP 101 0 2 350\nM-LV_UP 101 0 2 0 11\nP-EXP 501 0 2 120\nNEXT";

	/// <summary>
	/// Newlines are escaped as \n so they survive inside the JSON strings; quotes and backslashes
	/// are not escaped, so inputs must hold none. type goes into both cur_report.type and
	/// view_report_type. The defense list also holds an entry with monster_id 0 at posmask 8, which
	/// adds no unit row to the expected log.
	/// </summary>
	private static string ReportJson(string script, string result, int type, int battleResult)
	{
		return "{\"res_code\":0,\"battle_script\":\"" + script.Replace("\n", "\\n") + "\",\"battle_result\":\"" + result.Replace("\n", "\\n") + "\"," +
			"\"cur_report\":{\"report_id\":9000000001,\"type\":" + type + ",\"battle\":{\"battle_result\":" + battleResult + ",\"attack\":{\"nation_id\":1},\"defense\":{\"nation_id\":2}}}," +
			"\"mons_a_list\":[{\"monster_id\":101,\"posmask\":2,\"lev_before\":10,\"hc_before\":1500,\"pilot\":{}}]," +
			"\"mons_d_list\":[{\"monster_id\":205,\"posmask\":16,\"lev_before\":12,\"hc_before\":4600,\"pilot\":{}},{\"monster_id\":0,\"posmask\":8}]," +
			"\"view_report_type\":" + type + "}";
	}

	private static ReportBattleDetailResponse Parse(string json)
	{
		var response = new ReportBattleDetailResponse();
		// ParseResponse is an enumerator; stepping it to its end completes the parse within this
		// call.
		var e = response.ParseResponse(new ServerSimpleJSON(json, false).parse());
		while (e.MoveNext()) { }
		Assert.True(response.IsSuccess());
		return response;
	}

	private static void SetUnits()
	{
		TestGame.Boot();
		DataContext.SetMobileSuitBaseData(new[]
		{
			new SSvMobileSuitBaseData { id = 101, name = "Zaku", rarity = 2 },
			new SSvMobileSuitBaseData { id = 205, name = "Gouf", rarity = 4 },
		});
	}

	private static List<LogRow> Log(ReportBattleDetailResponse response, out bool ok)
	{
		var rows = new List<LogRow>();
		// rows is filled even when the parser returns false, so callers can count the rows read
		// before a stop.
		ok = new BattleLogScript.Parser().Parse(response, rows);
		return rows;
	}

	// The report detail (ReportDetailMain, entered by its scene; its view, its cards, the log
	// window and the lines as their prefabs hold them) shows the result lines of the battle its
	// request gets; its log button opens battle_log_window, whose view (BattleLogView) lists the
	// log of that battle, a line per row; the replay's model parses the battle the detail keeps.
	[Fact]
	public void ReportDetailScriptsBecomeLogCutsAndResultLines()
	{
		SetUnits();
		ReportBattleDetailResponse response;
		using (TestServer server = new TestServer()) {
			NetworkContext.baseURL = server.Url;
			server.Reply("ReportBattleDetail.do", ReportJson(Script, Result, 1, 1));
			ReportDetail detail = Screens.Make<ReportDetail>("ui_report_detail");
			// Each array gets two elements. Every non-string public field of an element gets a new
			// child of the detail, assigned as that GameObject, its Transform, or a new component
			// of the field's type.
			foreach (string name in new[] { "m_Nation", "m_Dech" }) {	// its two sides, plain inspector classes
				FieldInfo field = typeof(ReportDetail).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
				Array sides = Array.CreateInstance(field.FieldType.GetElementType(), 2);
				for (int i = 0; i < 2; i++) {
					object side = Activator.CreateInstance(field.FieldType.GetElementType(), true);
					foreach (FieldInfo part in side.GetType().GetFields()) {
						if (part.FieldType == typeof(string)) continue;
						GameObject child = new GameObject(part.Name + i);
						child.transform.parent = detail.transform;
						part.SetValue(side, part.FieldType == typeof(GameObject) ? child : part.FieldType == typeof(Transform) ? (object)child.transform : child.AddComponent(part.FieldType));
					}
					sides.SetValue(side, i);
				}
				field.SetValue(detail, sides);
			}
			BattleLogView view = Screens.Make<BattleLogView>("panel_main");
			GameObject window = new GameObject("window");
			window.transform.parent = view.transform;
			window.AddComponent<WindowBase>();
			window.AddComponent<Animation>().AddClip(new AnimationClip(), "window_open");
			ReportCard card = Screens.Make<ReportCard>("report_card");
			// The HC slider on each card needs a foreground transform.
			card.transform.Find("m_SldHc").GetComponent<UISlider>().foreground = new GameObject("foreground").AddComponent<UISprite>().transform;
			Dictionary<string, Component> prefabs = new Dictionary<string, Component> {
				{ "Scenes/report_detail", Screens.Make<ReportDetailMain>("report_detail") }, { "Report/ui_report_detail", detail },
				{ "Report/report_card", card }, { "Scenes/battle_log_window", Screens.Make<BattleLogWindow>("battle_log_window") },
				{ "BattleLog/panel_main", view }, { "BattleLog/pos_icon", Screens.Make<BattleLogPosIcon>("pos_icon") } };
			// Items with one, two and three columns are registered as scroll_list_item_1 to _3.
			// Unit rows fill three columns and the damage row two, as the "|" joins in the
			// expected rows show.
			for (int columns = 1; columns <= 3; columns++) {
				BattleLogListItem item = Screens.Make<BattleLogListItem>("scroll_list_item");
				item.m_ColumnArray = new UILabel[columns];
				for (int i = 0; i < columns; i++) {
					item.m_ColumnArray[i] = new GameObject("label" + i).AddComponent<UILabel>();
					item.m_ColumnArray[i].transform.parent = item.transform;
				}
				prefabs.Add("BattleLog/scroll_list_item_" + columns, item);
			}
			Screens.Give(prefabs);
			try {
				// The id matches report_id in ReportJson, and type 1 is the attacker's view.
				Assert.True(SceneManager.ChangeScene("report_detail", SceneManager.Type.Object, false, new KeyValuePair<string, object>("type", 1), new KeyValuePair<string, object>("id", 9000000001L)));
				// Each shown row is its item's column texts joined by "|", in hierarchy order.
				Func<Transform, string[]> shown = root => root.GetComponentsInChildren<BattleLogListItem>().Select(r => string.Join("|", r.m_ColumnArray.Select(l => l.text))).ToArray();
				// Frames run until the scene change ends and the result lines are on the detail.
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && ReportDetail.Instance != null && shown(ReportDetail.Instance.transform).Length > 0));
				Assert.Equal("ReportBattleDetail.do", server.Paths[0]);

				Assert.Equal(new[] { "RESULT_SCRIPT_BATTLE_WIN", "RESULT_SCRIPT_ATTACK_SHIP_DAMAGE_BREAK", "RESULT_SCRIPT_GET_COIN", "RESULT_SCRIPT_MOBILESUIT_EXP", "RESULT_SCRIPT_MOBILESUIT_LV_UP", "RESULT_SCRIPT_PILOT_EXP", "RESULT_SCRIPT_NEXT" },
					shown(ReportDetail.Instance.transform));
				// Kept for the scene model below, which runs after the server and prefabs are
				// released.
				response = ReportDetail.Instance.ReportBattleDetail;

				Screens.Tap(UIManager.GetUIObject("ui_report_detail").transform.Find("m_BtnBattleLog"));
				// Unit rows are colored cyan for the attacker and red for the defender. Rarity 2
				// reads R and 4 reads SR. The damage row shows the M-DMG hit point, 3400. After
				// BATTLE_SCRIPT_REPORT the result lines follow, with the level-up row indented.
				Assert.Equal(new[] { "BATTLE_SCRIPT_BATTLE", "       [00ffff][FFD700]BATTLE_WORD_RARITY_R[-]Zaku[-]|10|1500", "       [ff0000][FFD700]BATTLE_WORD_RARITY_SR[-]Gouf[-]|12|4600",
					"BATTLE_SCRIPT_STARTUP", "BATTLE_SCRIPT_TURN", "BATTLE_SCRIPT_SKILL", "  BATTLE_SCRIPT_DAMAGE|(3400)", "  BATTLE_SCRIPT_BUFF_INCREASE", "  BATTLE_SCRIPT_DODGE", "  BATTLE_SCRIPT_KILL", "  Fortress\nbreached ", "BATTLE_SCRIPT_REPORT",
					"RESULT_SCRIPT_BATTLE_WIN", "RESULT_SCRIPT_ATTACK_SHIP_DAMAGE_BREAK", "RESULT_SCRIPT_GET_COIN", "RESULT_SCRIPT_MOBILESUIT_EXP", "  RESULT_SCRIPT_MOBILESUIT_LV_UP", "RESULT_SCRIPT_PILOT_EXP", "RESULT_SCRIPT_NEXT" },
					shown(UIManager.GetUIObject("panel_main").transform));
			} finally {
				Screens.TakeBack(prefabs);
				Screens.ToTestLevel();
			}
		}

		// battle_scene (BattleSceneDataModel)
		var model = new BattleSceneDataModel(response);
		// The model takes the response the detail held, so no request is made here.
		Assert.True(model.Parse());
		var actions = model.Scene.CutList.SelectMany(c => c.ActionList).ToList();
		// Report type 1 with BTL_END 1 is a win from the attacker's side.
		Assert.Equal(BattleSceneScript.Result.Win, actions.OfType<BattleSceneScript.ActionCaptionResult>().Single().Result);
		Assert.Contains(actions.OfType<BattleSceneScript.ActionMessage>(), m => m.String1 == "BATTLE_SCRIPT_REPORT");
		var hit = actions.OfType<BattleSceneScript.ActionDamageReaction>().Single();
		// M-DMG 205 1 16 1200 3400 puts 1200 in Damage and 3400 in HitPoint.
		Assert.Equal("1200 3400", hit.Damage + " " + hit.HitPoint);
	}

	/// <summary>
	/// Extra spaces are ignored and a line with too few arguments is skipped without failing. An
	/// unknown code makes the parse return false yet keeps the rows read before it. A script of
	/// only blank lines fails, while an empty one succeeds.
	/// </summary>
	[Theory]
	[InlineData("TURN 0 1\nM-DODGE 206 1 8\nBTL_END 1", true, 1)]
	[InlineData("TURN 0 1\nM-DODGE   206  1 8\nBTL_END 1", true, 1)]   // repeated spaces drop out
	[InlineData("TURN 0 1\nM-DODGE 206 1\nBTL_END 1", true, 0)]       // too few arguments: skipped
	[InlineData("TURN 0 1\nM-DODGE 206 1 8\nM-WHAT 1 2 3\nBTL_END 1", false, 1)] // unknown code: stop
	[InlineData("\n\n", false, 0)]
	[InlineData("", true, 0)]
	public void LogAndSceneParsersSkipShortLinesAndStopAtAnUnknownCode(string script, bool ok, int dodges)
	{
		SetUnits();
		var response = Parse(ReportJson(script, "RESULT 1", 1, 1));

		bool logOk;
		var log = Log(response, out logOk);
		Assert.Equal(ok, logOk);
		Assert.Equal(dodges, log.Count(r => r.String1.Contains("BATTLE_SCRIPT_DODGE")));
		// The result section is only added when the whole script was read.
		Assert.Equal(ok, log.Any(r => r.String1 == "BATTLE_SCRIPT_REPORT"));

		var scene = new BattleSceneScript.Scene();
		Assert.Equal(ok, new BattleSceneScript.Parser().Parse(response, scene));
		// The scene parser gives the same outcome, and likewise adds the report message only when
		// it succeeds.
		Assert.Equal(ok, scene.CutList.SelectMany(c => c.ActionList).OfType<BattleSceneScript.ActionMessage>().Any(m => m.String1 == "BATTLE_SCRIPT_REPORT"));
	}

	/// <summary>
	/// Report type 1 is the attacker's view and 2 the defender's. For example, type 2 with BTL_END
	/// 4 shows Win.
	/// </summary>
	[Theory]
	[InlineData(1, "1", BattleSceneScript.Result.Win)]   // attacker's view keeps the result
	[InlineData(1, "0", BattleSceneScript.Result.Lose)]
	[InlineData(1, "4", BattleSceneScript.Result.Lose)]  // ... but a draw shows as a loss
	[InlineData(2, "1", BattleSceneScript.Result.Lose)]  // defender's view swaps win and loss
	[InlineData(2, "0", BattleSceneScript.Result.Win)]
	[InlineData(2, "4", BattleSceneScript.Result.Win)]   // ... and a draw shows as a win
	public void SceneParserShowsTheBattleEndFromTheViewersSide(int reportType, string end, BattleSceneScript.Result shown)
	{
		SetUnits();
		// The JSON battle_result is fixed at 1; only BTL_END and the report type vary.
		var model = new BattleSceneDataModel(Parse(ReportJson("TURN 0 1\nBTL_END " + end, "RESULT 1", reportType, 1)));
		Assert.True(model.Parse());
		Assert.Equal(shown, model.Scene.CutList.SelectMany(c => c.ActionList).OfType<BattleSceneScript.ActionCaptionResult>().Single().Result);
	}

	/// <summary>
	/// The outcome and BASE's first two numbers choose the text. With result 1, 300 over 120 gives
	/// damage-break and 120 equal to 120 gives break. With result 0, 120 under 300 gives the
	/// defense text, and result 2 gives failure.
	/// </summary>
	[Theory]
	[InlineData(1, "BASE 300 120 8 3 Zanzibar", "RESULT_SCRIPT_ATTACK_SHIP_DAMAGE_BREAK")]
	[InlineData(1, "BASE 120 120 8 3 Zanzibar", "RESULT_SCRIPT_ATTACK_SHIP_BREAK")]    // no damage
	[InlineData(0, "BASE 120 300 8 3 Zanzibar", "RESULT_SCRIPT_DEFENSE_SHIP_DAMAGE_BREAK")]
	[InlineData(2, "BASE 300 120 4 3 Zanzibar", "RESULT_SCRIPT_ATTACK_FAILURE")]       // only 1 is a win
	public void ResultParserPicksTheBaseTextByTheBattlesOutcome(int battleResult, string line, string text)
	{
		SetUnits();
		// An empty script leaves only the result text under test.
		ResultRow[] lines = new BattleResultScript.Parser().Parse(Parse(ReportJson("", line, 1, battleResult)));
		Assert.Equal(text, lines.Single().Message);
	}

	[Fact]
	public void ResultParserLeavesNullForUnknownAndShortLinesAndNullForNoLines()
	{
		SetUnits();
		// Five input lines yield four entries: the lose text, two nulls, and the level-up row.
		ResultRow[] lines = new BattleResultScript.Parser().Parse(Parse(ReportJson("", "RESULT 0\nWHAT 5\n\nCOIN\nM-LV_UP 205 1 16 0 11", 2, 0)));
		Assert.Equal(4, lines.Length);
		Assert.Equal("RESULT_SCRIPT_BATTLE_LOSE", lines[0].Message);
		Assert.Null(lines[1]);
		Assert.Null(lines[2]);
		// M-LV_UP 205 1 16 reads side 1 as Defense and posmask 16 as BackCenter, with an indent of
		// 1.
		Assert.Equal(1, lines[3].Indent);
		Assert.Equal(BattleResultScript.TeamSide.Defense, lines[3].MobileSuit.Side);
		Assert.Equal(BattleResultScript.Posmask.BackCenter, lines[3].MobileSuit.Posmask);

		// A result made only of a newline gives null rather than an empty array.
		Assert.Null(new BattleResultScript.Parser().Parse(Parse(ReportJson("", "\n", 1, 1))));
	}
}
