using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle result, arena, event and action mobile-suit screens, the web pages (help, invite) and
/// the debug tools.
/// </summary>
[Collection("Engine")]
public class EventJobTests
{
	private static TestServer Serve()
	{
		return TestGame.Serve("event-account");
	}

	private static string Sent(params string[] fields)
	{
		return (fields.Length == 0) ? "" : TestGame.Sent(true, fields);
	}

	// Entering each screen sends its own request, built from the scene's
	// arguments ("key=value;…"), and its reply comes back as that request's response.
	[Theory]
	[InlineData("fin_result", "battle_id=8", "BattleFinResult", "battle_id", "8")]
	[InlineData("fin_result", "battle_id=8;battle_type=5", "BattleQuickFinResult", "battle_id", "8")]
	[InlineData("colosseum_exam", "tab_type=1", "PracticeArenaList", "type", "0")]
	[InlineData("colosseum_exam", "", "PracticeArenaList", "type", "2")]
	[InlineData("colosseum_report", "event_id=4;page=2;report_type=1", "PracticeArenaReportList", "page", "3")]
	[InlineData("colosseum_result", "event_id=4;name=Jaburo", "EventArenaLastSortieResult", "id", "4")]
	public void ScreensSendTheirEntryRequest(string scene, string args, string request, params string[] fields)
	{
		using (TestServer server = Serve()) {
			server.Reply(request + ".do", "{\"res_code\":0}");
			Dictionary<string, object> sceneArgs = new Dictionary<string, object>();
			foreach (string pair in args.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
				string[] kv = pair.Split('=');
				int number;
				sceneArgs[kv[0]] = int.TryParse(kv[1], out number) ? (object)number : kv[1];
			}
			Assert.True(ConnectManager.Request(scene, sceneArgs));
			Assert.True(TestGame.RunUntil(() => ConnectManager.IsDone));
			Assert.Equal(request + ".do", server.Paths[0]);
			Assert.Equal(Sent(fields), server.Queries[0]);
			ServerWebResponse response = ConnectManager.Response<ServerWebResponse>();
			Assert.Equal(request + "Response", response.GetType().Name);
			// the last sortie's result names the event and stage asked for when the server leaves them out
			EventArenaLastSortieResultResponse result = response as EventArenaLastSortieResultResponse;
			if (result != null) Assert.Equal("4 Jaburo", result.event_id + " " + result.name);
		}
	}

	// The help scene, loaded as the friend window loads it with its folder, opens its web
	// view (its panel's prefab) on the help root the boot's GetUrl gave (the view's key "help")
	// with that folder; the view's close button removes the scene.
	[Fact]
	public void HelpPageOpensTheScreensFolderAndCloses()
	{
		TestGame.Boot();
		Screens.ToTestLevel();
		NetworkContext.helpWebURL = "http://help.test/";
		HelpWebView view = Screens.Make<HelpWebView>("help_view");
		Screens.Set(view, "m_URLKey", "help");
		HelpMain scene = Screens.Make<HelpMain>("help");
		Engine.AddPrefab("Prefabs/Help/panel_help_webview", view.gameObject);
		Engine.AddPrefab("Prefabs/Scenes/help", scene.gameObject);
		try {
			Assert.Contains("would open http://help.test/colony/", Screens.Log(() => {
				SceneManager.LoadAdditive("help").GetComponent<HelpMain>().SetFolderName = "colony/";
				Engine.RunFrames(2);
			}));
			Screens.Tap(UIManager.GetUIObject("panel_help_webview").GetComponent<HelpWebView>().EventCloseButton);
			Assert.True(TestGame.RunUntil(() => HelpMain.Instance == null));
			Assert.Null(UIManager.GetUIObject("panel_help_webview"));
		} finally {
			Engine.AddPrefab("Prefabs/Help/panel_help_webview", null);
			Engine.AddPrefab("Prefabs/Scenes/help", null);
			UnityEngine.Object.Destroy(view.gameObject);
			UnityEngine.Object.Destroy(scene.gameObject);
			Engine.RunFrames(1);
		}
	}

	// The invite page (invite_code_display) shows the address the login kept, which carries
	// the code and count only when the server enables it.
	[Theory]
	[InlineData(1, "would open http://invite.test/page?invite_code=AB12&invite_num=3")]
	[InlineData(0, "would open \n")]
	public void InvitePageShowsTheCodeOnlyWhenEnabled(int enable, string opened)
	{
		TestGame.Boot();
		string saved = PlayerContext.invitePageURL;
		PlayerContext.invitePageURL = InviteUtil.GetInvitePageURL(new SSvInviteDispInfo { enable = enable, url = "http://invite.test/page", code = "AB12", num = 3 });
		InviteCodeDisplayView view = Screens.Make<InviteCodeDisplayView>("invite_code_display");
		try {
			Assert.Contains(opened, Screens.Log(() => { view.gameObject.SetActive(true); Engine.RunFrames(1); }).Replace("\r", ""));
		} finally {
			PlayerContext.invitePageURL = saved;
			UnityEngine.Object.Destroy(view.gameObject);
			Engine.RunFrames(1);
		}
	}

	// The arena's top screen (ColosseumTopMain, its scene's root, with its background and view
	// as their prefabs give them) shows the sorties left ("free+paid") and the rank, shuts a locked
	// entry with its condition, and its buttons lead to the duel list and to the arena's shop page.
	[Fact]
	public void ColosseumTopShowsTheEntriesAndLeadsOn()
	{
		using (TestServer server = Serve()) {
			server.Reply("ArenaSelect.do", "{\"res_code\":0,\"energy\":{\"now_free\":3,\"max_free\":3,\"now_cp\":2},\"rank\":4,\"event_info\":\"Duel\",\"is_lock_practice\":1,\"practice_unlock\":\"Lv 10\"}");
			Dictionary<string, Component> prefabs = new Dictionary<string, Component> {
				{ "Scenes/colosseum_top", Screens.Make<ColosseumTopMain>("colosseum_top") },
				{ "Colosseum/portal_bg", Screens.Make<BgCommon>("portal_bg") },
				{ "Colosseum/select", Screens.Make<ColosseumTopView>("select") } };
			Screens.Give(prefabs);
			try {
				Func<ColosseumTopView> enter = () => {
					Assert.True(SceneManager.ChangeScene("colosseum_top", SceneManager.Type.Object, false));
					Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && ColosseumTopMain.Instance.GetComponent<ColosseumTopController>() != null));
					Engine.RunFrames(1);
					return UIManager.GetUIObject("select").GetComponent<ColosseumTopView>();
				};
				ColosseumTopView view = enter();
				Assert.Equal(new[] { "ArenaSelect.do" }, server.Paths);
				Assert.Equal("3+2", view.SortieCount);
				Assert.Equal(Localization.Localize("COLOSSEUM_LABEL_PRACTICE_RANK_4"), view.DispRank);
				Assert.True(view.ExamLock.activeSelf);
				Assert.False(view.ExamEntry.collider.enabled);
				Assert.Equal("Lv 10", view.ExamLockCond);
				Assert.False(view.DuelLock.activeSelf);
				Assert.Equal("Duel", view.DuelInfo);

				Assert.Equal("colosseum_portal", Screens.ChangeOf(() => Screens.Tap(view.transform.Find("m_DuelEvent")), "colosseum_portal").name);
				view = enter();
				SceneManager.Scene shop = Screens.ChangeOf(() => Screens.Tap(view.transform.Find("m_ShopEvent")), "cpshop");
				Assert.Equal("cpshop", shop.name);
				Assert.Equal(5003000, shop.args["catalog_id"]);
			} finally {
				Screens.TakeBack(prefabs);
				Screens.ToTestLevel();
			}
		}
	}

	// The raid-NPC event screen (PassiveEventMain, its scene's root, with its menu as its
	// prefab gives it) shows the enemy, the points still needed for the next prize and the energy;
	// attacking leads to the sortie with the enemy's grade, and with an alliance raid on, its
	// button leads to the raid.
	[Fact]
	public void PassiveEventShowsTheEnemyAndLeadsToTheSortieAndTheRaid()
	{
		using (TestServer server = Serve()) {
			server.Reply("EventRaidNpcMenu.do", "{\"res_code\":0,\"event_id\":31,\"event_al_raid_active\":1,\"next_al_raid\":{\"is_raid\":0,\"next_point\":70},"
				+ "\"npc\":{\"uniq_id\":5,\"ace_pilot_id\":7,\"grade\":2,\"limit_tm\":9999999999,\"unit_hp_now\":30,\"unit_hp_max\":120,\"ace_pilot_lv\":12},"
				+ "\"energy\":{\"now\":2,\"max\":5},\"point\":{\"cur_point\":320,\"next_index\":0,\"item\":[{\"need_point\":500,\"prize\":{\"name\":\"Medal\",\"num\":3}}]}}");
			DataContext.SetPlayerIconBaseData(new SSvPlayerIconBaseData[0]);
			DataContext.SetPilotBaseData(new[] { new SSvPilotBaseData { id = 7, name = "Ramba" } });
			Dictionary<string, Component> prefabs = new Dictionary<string, Component> {
				{ "Scenes/event_passive", Screens.Make<PassiveEventMain>("event_passive") }, { "Common/bg_common", Screens.Make<BgCommon>("bg_common") },
				{ "Event/Passive/main", Screens.Make<PassiveEventController>("main") } };
			Screens.Give(prefabs);
			try {
				Assert.True(SceneManager.ChangeScene("event_passive", SceneManager.Type.Object, false));
				Func<string, string> label = name => PassiveEventController.Instance.transform.Find(name).GetComponent<UILabel>().text;
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && PassiveEventController.Instance != null && label("m_LabelEnergy") != ""));
				Assert.Equal("EventRaidNpcMenu.do", server.Paths[0]);
				Transform screen = PassiveEventController.Instance.transform;
				Assert.Equal("Ramba (Lv12)", label("m_LabelEnemyName"));
				Assert.Equal("30/120", label("m_LabelEnemyHpNow") + "/" + label("m_LabelEnemyHpMax"));
				Assert.Equal(0.25f, screen.Find("m_SliderHp").GetComponent<UISlider>().sliderValue);
				Assert.Equal("180 Medal 3", label("m_LabelNextPrizePoint") + " " + label("m_LabelNextPrizeName") + " " + label("m_LabelNextPrizeNum"));
				Assert.Equal("2 / 5", label("m_LabelEnergy"));
				Assert.Equal("70", label("m_LabelRaidNextPoint"));

				string raid = null;	// the raid button's change (its request stopped as ChangeOf stops one), then the attack's
				SceneManager.Scene sortie = Screens.ChangeOf(() => {
					Screens.Tap(screen.Find("m_EventRaid"));
					raid = SceneManager.NextScene.name;
					ConnectManager.Abort();
					Screens.Tap(screen.Find("m_EventAttack"));
				}, "event_passive_raid", "unit_compose");
				Assert.Equal("event_passive_raid", raid);
				Assert.Equal("unit_compose", sortie.name);
				Assert.Equal(UnitComposeDataModel.Type.EventRaid, sortie.args["type"]);
				Assert.Equal(2, sortie.args["grade"]);
				Assert.Equal(31, sortie.args["event_id"]);
			} finally {
				Screens.ToTestLevel();
				Screens.TakeBack(prefabs);
			}
		}
	}

	// The alliance raid's shop button, tapped before the menu's answer arrives, opens the shop.
	[Fact]
	public void AllianceRaidShopOpensWhenTappedBeforeTheMenuArrives()
	{
		TestGame.Boot();
		PassiveRaidEventController raid = Screens.Make<PassiveRaidEventController>("main");
		try {
			raid.gameObject.SetActive(true);	// its awake binds the shop; no answer yet
			SceneManager.Scene shop = Screens.ChangeOf(() => Screens.Tap(raid.transform.Find("m_EventShop")), "cpshop");
			Assert.Equal("cpshop", shop.name);
			Assert.Equal(5002000, shop.args["catalog_id"]);
		} finally {
			UnityEngine.Object.Destroy(raid.gameObject);
			Engine.RunFrames(1);
		}
	}

	// The alliance raid screen (PassiveRaidEventMain, its scene's root, with its menu as its
	// prefab gives it) with no enemy out shows the points towards the next raid and the raids
	// beaten; its ranking button opens the raid ranking of this event (PassiveRaidEventRankingMain,
	// its list with a row as its prefab holds them), whose rows show each player and lead to their
	// profile.
	[Fact]
	public void AllianceRaidShowsTheNextRaidAndItsRankingLeadsToProfiles()
	{
		using (TestServer server = Serve()) {
			server.Reply("EventAllianceRaidNpcMenu.do", "{\"res_code\":0,\"event_id\":32,\"npc\":{\"uniq_id\":0},\"energy\":{\"now\":5,\"max\":5},"
				+ "\"point\":{\"cur_point\":40,\"next_point\":100,\"total_point\":900,\"cur_raid\":1,\"max_raid\":4},\"combo\":{}}");
			server.Reply("EventAllianceRaidRanking.do", "{\"res_code\":0,\"update_tm\":0,\"own\":{\"user_id\":8,\"user_name\":\"Me\",\"rank\":0},"
				+ "\"ranking\":[{\"user_id\":51,\"user_name\":\"Garma\",\"rank\":1,\"sortie_num\":6,\"total_damage\":4000}]}");
			PassiveRaidEventRankingController ranking = Screens.Make<PassiveRaidEventRankingController>("ranking");
			PassiveRaidEventRankingItem row = Screens.Make<PassiveRaidEventRankingItem>("row");
			row.transform.parent = ranking.transform;
			Screens.Set(ranking, "m_OtherItem", new[] { row });
			Dictionary<string, Component> prefabs = new Dictionary<string, Component> {
				{ "Scenes/event_passive_raid", Screens.Make<PassiveRaidEventMain>("event_passive_raid") }, { "Common/bg_common", Screens.Make<BgCommon>("bg_common") },
				{ "Event/PassiveRaid/main", Screens.Make<PassiveRaidEventController>("main") },
				{ "Scenes/event_passive_ranking", Screens.Make<PassiveRaidEventRankingMain>("event_passive_ranking") }, { "Event/PassiveRaid/Ranking/ranking", ranking } };
			Screens.Give(prefabs);
			PlayerContext.warInfo = new SSvWarInfo();	// the war the login gave: a profile loads its map
			try {
				Assert.True(SceneManager.ChangeScene("event_passive_raid", SceneManager.Type.Object, false));
				Func<Component, string, string> label = (screen, name) => screen.transform.Find(name).GetComponent<UILabel>().text;
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && PassiveRaidEventController.Instance != null && label(PassiveRaidEventController.Instance, "m_LabelCurrentPoint") != ""));
				Assert.Equal("EventAllianceRaidNpcMenu.do", server.Paths[0]);
				PassiveRaidEventController raid = PassiveRaidEventController.Instance;
				Assert.Equal("40 / 100", label(raid, "m_LabelNextRaidPoint"));
				Assert.Equal(0.4f, raid.transform.Find("m_SliderNextRaid").GetComponent<UISlider>().sliderValue);
				Assert.Equal("1 / 4", label(raid, "m_LabelDefeatNum"));
				Assert.Equal("900", label(raid, "m_LabelCurrentPoint"));

				Screens.Tap(raid.transform.Find("m_EventRanking"));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && PassiveRaidEventRankingController.Instance != null && label(PassiveRaidEventRankingController.Instance, "m_OwnItem/m_LabelRank") != ""));
				Assert.Equal("event_passive_ranking", SceneManager.CurrentScene.name);
				Assert.Equal(32, SceneManager.CurrentScene.args["event_id"]);
				Assert.Equal("EventAllianceRaidRanking.do", server.Paths[1]);
				PassiveRaidEventRankingItem shown = PassiveRaidEventRankingController.Instance.transform.Find("row").GetComponent<PassiveRaidEventRankingItem>();
				Assert.True(shown.gameObject.activeSelf);
				Assert.Equal("1 Garma 6 4000", label(shown, "m_LabelRank") + " " + label(shown, "m_LabelName") + " " + label(shown, "m_LabelNum") + " " + label(shown, "m_LabelDamage"));
				Assert.Equal("-", label(PassiveRaidEventRankingController.Instance, "m_OwnItem/m_LabelRank"));
				SceneManager.Scene profile = Screens.ChangeOf(() => Screens.Tap(shown.transform.Find("m_EventPlayer")), "profile");
				Assert.Equal(51, profile.args["user_id"]);
			} finally {
				PlayerContext.warInfo = null;
				Screens.ToTestLevel();
				Screens.TakeBack(prefabs);
			}
		}
	}

	// The duel arena's portal (ColosseumPortalMain, its scene's root, with its background and
	// view as their prefabs give them) shows the current event, its record and rank; its report
	// button opens that event's fight history on its first page (sent as the server's page 1).
	[Fact]
	public void ColosseumPortalShowsTheEventAndOpensItsReports()
	{
		using (TestServer server = Serve()) {
			server.Reply("EventArenaList.do", "{\"res_code\":0,\"rank\":2,\"energy\":{\"now_free\":1,\"max_free\":3},\"arena_list\":[{\"event_id\":12,\"name\":\"Side 7\",\"total_num\":9,\"total_win\":5}]}");
			server.Reply("EventArenaReportList.do", "{\"res_code\":0}");
			Dictionary<string, Component> prefabs = new Dictionary<string, Component> {
				{ "Scenes/colosseum_portal", Screens.Make<ColosseumPortalMain>("colosseum_portal") },
				{ "Colosseum/portal_bg", Screens.Make<BgCommon>("portal_bg") },
				{ "Colosseum/portal", Screens.Make<ColosseumPortalView>("portal") },
				{ "Scenes/colosseum_report", new GameObject("colosseum_report").transform } };	// the report scene's root, its screen left out
			Screens.Give(prefabs);
			try {
				Screens.Texts("COUNT_BATTLE = [VALUE_01] fights\nCOLOSSEUM_LABEL_PRACTICE_RANK_2 = second\n", delegate {
					Assert.True(SceneManager.ChangeScene("colosseum_portal", SceneManager.Type.Object, false));
					Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && ColosseumPortalMain.Instance.GetComponent<ColosseumPortalController>() != null));
				});
				Assert.Equal(new[] { "EventArenaList.do" }, server.Paths);
				ColosseumPortalView view = UIManager.GetUIObject("portal").GetComponent<ColosseumPortalView>();
				Assert.Equal("Side 7", view.StageName);
				Assert.Equal("9 fights", view.TotalMatch);
				Assert.Equal("second", view.Rank);

				Screens.Tap(view.transform.Find("reportEvent"));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && SceneManager.IsCurrentScene("colosseum_report") && ConnectManager.IsDone));
				Assert.Equal("EventArenaReportList.do", server.Paths[1]);
				Assert.Equal(Sent("event_id", "12", "page", "1"), server.Queries[1]);
			} finally {
				Screens.TakeBack(prefabs);
				Screens.ToTestLevel();
			}
		}
	}

	// A page of the fight reports that the server refuses, on either tab, reaches the report
	// screen as a failure and leaves the list's event as it was: the duel tab's next page is asked
	// for that event.
	[Theory]
	[InlineData(ColosseumReportController.TabType.Duel, "EventArenaReportList.do")]
	[InlineData(ColosseumReportController.TabType.Exam, "PracticeArenaReportList.do")]
	public void RefusedReportPageKeepsTheListsEvent(ColosseumReportController.TabType tab, string refused)
	{
		using (TestServer server = Serve()) {
			server.Reply(refused, "{\"res_code\":3,\"error_msg\":\"busy\"}");
			ColosseumReportDataModel model = new ColosseumReportDataModel(new EventArenaReportListResponse { event_id = 12, page = 1, page_max = 3 });
			bool? done = null;
			Assert.True(model.GetPage(1, tab, ok => done = ok));
			Assert.True(TestGame.RunUntil(() => done.HasValue));
			Assert.False(done.Value);

			server.Reply("EventArenaReportList.do", "{\"res_code\":0}");
			done = null;
			Assert.True(model.GetPage(1, ColosseumReportController.TabType.Duel, ok => done = ok));
			Assert.True(TestGame.RunUntil(() => done.HasValue));
			Assert.Equal(Sent("event_id", "12", "page", "2"), server.Queries[1]);
		}
	}

	// The mobile-suit shop (ActionMsPurchaseMain, its scene's root, with its panels as their
	// prefabs give them) shows the menu it entered on; the right arrow turns the drum to the second
	// suit, whose stats and price the panel shows; buying it, confirmed, sends its id and shows its
	// name; a refused purchase gives the panel's buttons back.
	[Fact]
	public void MobileSuitShopOpensOnItsMenuAndBuysTheChosenSuit()
	{
		using (TestServer server = Serve()) {
			server.Reply("ActplayMsPurchaseMenu.do", "{\"res_code\":0,\"action_point\":900,\"pilot_level\":6,\"ms\":{\"id\":7010101,\"name\":\"Zaku\",\"level\":4},"
				+ "\"ms_list\":[{\"id\":7010101,\"name\":\"Zaku\"},{\"id\":7010201,\"name\":\"Gouf\",\"hp\":12,\"attack\":7}],\"point_list\":[{\"id\":7010101,\"point\":50},{\"id\":7010201,\"point\":300}]}");
			GameObject manager = new GameObject("action_manager");	// the shared action_manager scene, already there
			manager.transform.parent = SceneManager.Instance.transform.Find("additive");
			ActionMsPurchaseView view = Screens.Make<ActionMsPurchaseView>("panel_main");
			Func<string, Transform, GameObject> child = (name, parent) => { var go = new GameObject(name); go.transform.parent = parent; return go; };
			Transform center = child("anc_center", view.transform).transform;
			view.m_BtnBuy.transform.parent = center;
			view.m_BtnBuy.name = "btn_buy";
			UIEventListener.Get(child("button", child("r", child("icon", center).transform).transform));	// the right arrow
			view.m_DraggablePanel.gameObject.AddComponent<UIPanel>();
			view.m_CenterOnChild.gameObject.AddComponent<BoxCollider>().size = new Vector3(200, 40, 1);	// a cell of the drum
			view.m_Param = new ActionMsPurchaseView.Param[2];
			for (int i = 0; i < 2; i++) {
				view.m_Param[i] = new ActionMsPurchaseView.Param();
				foreach (System.Reflection.FieldInfo f in typeof(ActionMsPurchaseView.Param).GetFields()) f.SetValue(view.m_Param[i], child(f.Name, view.transform).AddComponent(f.FieldType));
			}
			ActionBgView bg = Screens.Make<ActionBgView>("panel_bg");
			ActionMsImage image = Screens.Make<ActionMsImage>("ms_image");
			GameObject camera = new GameObject("camera_3d");	// its Camera is read at high shader quality only
			camera.SetActive(false);
			UnityEngine.Object.DontDestroyOnLoad(camera);
			ConfirmDialog confirm = Screens.Make<ConfirmDialog>("dialog_confirm");
			SimpleDialog done = Screens.Make<SimpleDialog>("dialog_simple");
			foreach (DialogBase dialog in new DialogBase[] { confirm, done }) dialog.gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
			Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> {
				{ "Prefabs/ActionUI/MsPurchase/panel_main", view.gameObject }, { "Prefabs/ActionUI/MsPurchase/camera_3d", camera },
				{ "Prefabs/ActionUI/Bg/panel_bg", bg.gameObject }, { "Prefabs/ActionUI/MsImage/ms_image", image.gameObject },
				{ "Prefabs/System/dialog_confirm", confirm.gameObject }, { "Prefabs/System/dialog_simple", done.gameObject } };
			foreach (KeyValuePair<string, GameObject> prefab in prefabs) Engine.AddPrefab(prefab.Key, prefab.Value);
			Engine.AddLevel("action_ms_purchase", () => FirstLevel.CreateSceneRoot<ActionMsPurchaseMain>("action_ms_purchase"));
			try {
				Screens.Texts("ACT_MS_DIALOG_BUY_MOBILESUIT = [MOBILESUIT_01] bought\n", delegate {
					Assert.True(SceneManager.ChangeScene("action_ms_purchase", SceneManager.Type.Level, false));
					Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && UIManager.GetUIObject("panel_main") != null));
					Engine.RunFrames(2);
					Assert.Equal("ActplayMsPurchaseMenu.do", server.Paths[0]);
					ActionMsPurchaseView shown = UIManager.GetUIObject("panel_main").GetComponent<ActionMsPurchaseView>();
					Assert.Equal("900 Zaku 50", shown.m_TotalPoint.text + " " + shown.m_Param[1].MsName.text + " " + shown.m_PricePoint.text);

					Screens.Tap(UIManager.GetUIObject("panel_main/anc_center/icon/r/button").transform);
					Assert.True(TestGame.RunUntil(() => shown.SelectedMsId == 7010201));
					Engine.RunFrames(10);
					Assert.Equal("Gouf 120 70 300", shown.m_Param[1].MsName.text + " " + shown.m_Param[1].MsHp.text + " " + shown.m_Param[1].MsAttack.text + " " + shown.m_PricePoint.text);

					// buying, confirmed: a refusal gives the buttons back (the server's message is the
					// system's); a sale keeps them off and shows the suit bought
					Func<SimpleDialog> said = () => UIManager.GetCamera("overlay").GetComponentInChildren<SimpleDialog>();
					Action<string, Func<bool>> buy = (reply, answered) => {
						server.Reply("ActplayMsPurchaseExec.do", reply);
						Screens.Tap(UIManager.GetUIObject("panel_main/anc_center/btn_buy").transform);
						ConfirmDialog dialog = UIManager.GetUIObject("dialog_confirm").GetComponent<ConfirmDialog>();
						Assert.True(TestGame.RunUntil(() => !dialog.IsPlaying));
						Screens.Tap(dialog.transform.Find("m_EventOk"));
						Assert.False(shown.m_BtnBuy.collider.enabled);
						Assert.True(TestGame.RunUntil(() => answered() && UIManager.GetUIObject("dialog_confirm") == null));
						Assert.Equal("ActplayMsPurchaseExec.do", server.Paths[server.Paths.Count - 1]);
						Assert.Equal(Sent("ms_id", "7010201"), server.Queries[server.Paths.Count - 1]);
					};
					buy("{\"res_code\":4,\"error_msg\":\"short\"}", () => shown.m_BtnBuy.collider.enabled);
					Assert.Null(said());
					buy("{\"res_code\":0}", () => said() != null && !said().IsPlaying);
					Assert.Equal("Gouf bought", said().transform.Find("m_LabelMessage").GetComponent<UILabel>().text);
					Assert.False(shown.m_BtnBuy.collider.enabled);
					SceneManager.Scene change = Screens.ChangeOf(() => {
						Screens.Tap(said().transform.Find("m_EventOk"));
						TestGame.RunUntil(() => SceneManager.NextScene != null && SceneManager.NextScene.name == "action_ms_top");
					}, "action_ms_top");
					Assert.Equal("action_ms_top", change.name);	// its closing leads to the suits' details
				});
			} finally {
				Screens.ToTestLevel();
				foreach (KeyValuePair<string, GameObject> prefab in prefabs) {
					Engine.AddPrefab(prefab.Key, null);
					UnityEngine.Object.Destroy(prefab.Value);
				}
				UnityEngine.Object.Destroy(manager);
				Engine.RunFrames(1);
			}
		}
	}
}
