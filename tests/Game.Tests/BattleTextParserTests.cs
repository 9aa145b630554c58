using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using LogRow = BattleLogScript.ParseResult;
using ResultRow = BattleResultScript.ParseResult;

/// <summary>
/// The three battle text parsers over a report as the report_detail scene's entry request gets it
/// (sent in SocialJobTests), parsed as BattleLogView, BattleSceneDataModel and ReportDetail do.
/// </summary>
[Collection("Engine")]
public class BattleTextParserTests
{
	private const string Script =
		"TURN 0 1\nS-TALK 3001 0 1\nM-SKL 101 0 2 5012 3\nM-DMG 205 1 16 1200 3400 150 1\n\n" +
		"M-BUFF 205 1 16 1 3 250\nM-DODGE 206 1 8\nM-KILL 205 1 16\nSTRING Fortress<BR>breached\nBTL_END 1";
	private const string Result =
		"RESULT 1\nBASE 300 120 8 3 Zanzibar\nCOIN 500\nM-EXP 101 0 2 350\nM-LV_UP 101 0 2 0 11\nP-EXP 501 0 2 120\nNEXT";

	private static string ReportJson(string script, string result, int type, int battleResult)
	{
		return "{\"res_code\":0,\"battle_script\":\"" + script.Replace("\n", "\\n") + "\",\"battle_result\":\"" + result.Replace("\n", "\\n") + "\"," +
			"\"cur_report\":{\"report_id\":9000000001,\"type\":" + type + ",\"battle\":{\"battle_result\":" + battleResult + ",\"attack\":{\"nation_id\":1},\"defense\":{\"nation_id\":2}}}," +
			"\"mons_a_list\":[{\"monster_id\":101,\"posmask\":2,\"lev_before\":10,\"hc_before\":1500}]," +
			"\"mons_d_list\":[{\"monster_id\":205,\"posmask\":16,\"lev_before\":12,\"hc_before\":4600},{\"monster_id\":0,\"posmask\":8}]," +
			"\"view_report_type\":" + type + "}";
	}

	private static ReportBattleDetailResponse Parse(string json)
	{
		var response = new ReportBattleDetailResponse();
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
		ok = new BattleLogScript.Parser().Parse(response, rows);
		return rows;
	}

	[Fact]
	public void ReportDetailScriptsBecomeLogCutsAndResultLines()
	{
		SetUnits();
		var response = Parse(ReportJson(Script, Result, 1, 1));

		// battle_log_window (BattleLogView)
		bool ok;
		var log = Log(response, out ok);
		Assert.True(ok);
		Assert.Equal(new[] { "BATTLE_SCRIPT_BATTLE", "[A][B][FC][00ffff][FFD700]BATTLE_WORD_RARITY_R[-]Zaku[-]" }, log.Take(2).Select(r => r.String1));
		Assert.Equal(new[] { "10", "1500" }, new[] { log[1].String2, log[1].String3 });
		Assert.Equal("[D][R][BC][ff0000][FFD700]BATTLE_WORD_RARITY_SR[-]Gouf[-]", log[2].String1);
		Assert.Equal("BATTLE_SCRIPT_STARTUP", log[3].String1);
		var damage = log.Single(r => r.String1 == "  BATTLE_SCRIPT_DAMAGE");
		Assert.Equal("(3400)", damage.String2);
		Assert.Contains(log, r => r.String1 == "  BATTLE_SCRIPT_DODGE");
		Assert.Contains(log, r => r.String1 == "  Fortress\nbreached ");
		int report = log.FindIndex(r => r.String1 == "BATTLE_SCRIPT_REPORT");
		Assert.Equal(new[] { "RESULT_SCRIPT_BATTLE_WIN", "RESULT_SCRIPT_ATTACK_SHIP_DAMAGE_BREAK", "RESULT_SCRIPT_GET_COIN", "RESULT_SCRIPT_MOBILESUIT_EXP", "  RESULT_SCRIPT_MOBILESUIT_LV_UP", "RESULT_SCRIPT_PILOT_EXP" },
			log.Skip(report + 1).Select(r => r.String1).Take(6));

		// battle_scene (BattleSceneDataModel)
		var model = new BattleSceneDataModel(response);
		Assert.True(model.Parse());
		var actions = model.Scene.CutList.SelectMany(c => c.ActionList).ToList();
		Assert.Equal(BattleSceneScript.Result.Win, actions.OfType<BattleSceneScript.ActionCaptionResult>().Single().Result);
		Assert.Contains(actions.OfType<BattleSceneScript.ActionMessage>(), m => m.String1 == "BATTLE_SCRIPT_REPORT");
		var hit = actions.OfType<BattleSceneScript.ActionDamageReaction>().Single();
		Assert.Equal("1200 3400", hit.Damage + " " + hit.HitPoint);

		// report_detail (ReportDetail)
		ResultRow[] lines = new BattleResultScript.Parser().Parse(response);
		Assert.Equal(7, lines.Length);
		Assert.Equal(101, lines[3].MobileSuit.Id);
		Assert.Equal(BattleResultScript.TeamSide.Attack, lines[3].MobileSuit.Side);
		Assert.Equal(1, lines[4].Indent);
		Assert.Equal(501, lines[5].Pilot.Id);
	}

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
		Assert.Equal(ok, scene.CutList.SelectMany(c => c.ActionList).OfType<BattleSceneScript.ActionMessage>().Any(m => m.String1 == "BATTLE_SCRIPT_REPORT"));
	}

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
		var model = new BattleSceneDataModel(Parse(ReportJson("TURN 0 1\nBTL_END " + end, "RESULT 1", reportType, 1)));
		Assert.True(model.Parse());
		Assert.Equal(shown, model.Scene.CutList.SelectMany(c => c.ActionList).OfType<BattleSceneScript.ActionCaptionResult>().Single().Result);
	}

	[Theory]
	[InlineData(1, "BASE 300 120 8 3 Zanzibar", "RESULT_SCRIPT_ATTACK_SHIP_DAMAGE_BREAK")]
	[InlineData(1, "BASE 120 120 8 3 Zanzibar", "RESULT_SCRIPT_ATTACK_SHIP_BREAK")]    // no damage
	[InlineData(0, "BASE 120 300 8 3 Zanzibar", "RESULT_SCRIPT_DEFENSE_SHIP_DAMAGE_BREAK")]
	[InlineData(2, "BASE 300 120 4 3 Zanzibar", "RESULT_SCRIPT_ATTACK_FAILURE")]       // only 1 is a win
	public void ResultParserPicksTheBaseTextByTheBattlesOutcome(int battleResult, string line, string text)
	{
		SetUnits();
		ResultRow[] lines = new BattleResultScript.Parser().Parse(Parse(ReportJson("", line, 1, battleResult)));
		Assert.Equal(text, lines.Single().Message);
	}

	[Fact]
	public void ResultParserLeavesNullForUnknownAndShortLinesAndNullForNoLines()
	{
		SetUnits();
		ResultRow[] lines = new BattleResultScript.Parser().Parse(Parse(ReportJson("", "RESULT 0\nWHAT 5\n\nCOIN\nM-LV_UP 205 1 16 0 11", 2, 0)));
		Assert.Equal(4, lines.Length);
		Assert.Equal("RESULT_SCRIPT_BATTLE_LOSE", lines[0].Message);
		Assert.Null(lines[1]);
		Assert.Null(lines[2]);
		Assert.Equal(1, lines[3].Indent);
		Assert.Equal(BattleResultScript.TeamSide.Defense, lines[3].MobileSuit.Side);
		Assert.Equal(BattleResultScript.Posmask.BackCenter, lines[3].MobileSuit.Posmask);

		Assert.Null(new BattleResultScript.Parser().Parse(Parse(ReportJson("", "\n", 1, 1))));
	}
}
