using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The hub, home-base, unit, shop and war screens: each screen's connector or entry request sent
/// through the game's network core to a TestServer, its reply parsed into the context or callback
/// the screen reads, and the pure rules those screens rest on.
/// </summary>
[Collection("Engine")]
public class FeatureJobTests
{
	private const string Account = "feature-account";

	/// <summary>Boots the game and points every game URL at a new TestServer.</summary>
	private static TestServer Serve()
	{
		TestServer server = TestGame.Serve(Account);
		NetworkContext.auctionURL = server.Url;
		NetworkContext.chatURL = server.Url;
		TutorialManager.ClearSequence();
		StopChat();
		return server;
	}

	/// <summary>The form fields as the game writes them.</summary>
	private static string Form(params string[] fields)
	{
		WWWForm form = new WWWForm();
		for (int i = 0; i < fields.Length; i += 2) form.AddField(fields[i], fields[i + 1]);
		return Encoding.ASCII.GetString(form.data);
	}

	/// <summary>The query a SIM request with a session and these fields carries (encrypted).</summary>
	private static string Sent(params string[] fields)
	{
		return TestGame.Sent(true, fields);
	}

	/// <summary>Runs frames until the callback has reported; returns what it reported.</summary>
	private static T Await<T>(Action<Action<T>> request)
	{
		bool called = false;
		T result = default(T);
		request(delegate(T value) { result = value; called = true; });
		Assert.True(TestGame.RunUntil(() => called));
		return result;
	}

	/// <summary>Sends a scene's entry request as SceneManager does and waits for it.</summary>
	private static T Enter<T>(string scene, Dictionary<string, object> args) where T : ServerWebResponse
	{
		Assert.True(ConnectManager.Request(scene, args));
		Assert.True(TestGame.RunUntil(() => ConnectManager.IsDone));
		Assert.True(ConnectManager.IsSuccess);
		return ConnectManager.Response<T>();
	}

	/// <summary>
	/// Turns the chat service off (it follows PlayerContext.warInfo and resource): left on, it would
	/// send its own requests to the test's server.
	/// </summary>
	private static void StopChat()
	{
		PlayerContext.warInfo = null;
		PlayerContext.resource = null;
	}

	// The hub's input masks: every screen masks menu buttons through SimMain, which hands the
	// mask to the menu (a masked button takes no touch, and the chat pane follows its bit); a
	// button counts as masked only when all the bits asked for are set.
	[Fact]
	public void HubMasksKeepOnlyTheButtonsLeftOpen()
	{
		TestGame.Boot();
		SimMain hub = new GameObject("sim_main").AddComponent<SimMain>();
		SimMainMenu menu = Screens.Make<SimMainMenu>("main_menu");
		Screens.Set(menu, "m_ChatViewController", menu.gameObject.AddComponent<ChatViewController>());	// as the menu's set-up adds it for its chat pane
		Func<string, bool> open = name => ((NGUIWidgetSwitch)typeof(SimMainMenu).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(menu)).Collider.enabled;
		try {
			menu.gameObject.SetActive(true);
			ChatViewController chat = menu.GetComponent<ChatViewController>();
			hub.SetExceptMask(SimMain.MaskMenuBtnChat | SimMain.MaskUiBtnQuest);
			Assert.True(hub.IsMask(SimMain.MaskMenuBtnWarehouse | SimMain.MaskUiPopCapital));
			Assert.False(hub.IsMask(SimMain.MaskMenuBtnChat));
			Assert.False(hub.IsMask(SimMain.MaskMenuBtnMain | SimMain.MaskUiBtnQuest));
			Assert.False(open("m_SwitchWarehouse"));
			Assert.True(chat.IsEnable);

			hub.UnsetMask(SimMain.MaskMenuBtnWarehouse);
			Assert.False(hub.IsMask(SimMain.MaskMenuBtnWarehouse));
			Assert.True(hub.IsMask(SimMain.MaskMenuBtnSynthesis));
			Assert.Equal(new[] { true, false }, new[] { open("m_SwitchWarehouse"), open("m_SwitchSynthesis") });

			hub.UnsetExceptMask(SimMain.MaskMenuBtnField);
			Assert.True(hub.IsMask(SimMain.MaskMenuBtnField));
			Assert.False(hub.IsMask(SimMain.MaskMenuBtnSynthesis));
			hub.SetMask(SimMain.MaskMenuBtnDuel | SimMain.MaskMenuBtnChat);
			Assert.True(hub.IsMask(SimMain.MaskMenuBtnField | SimMain.MaskMenuBtnDuel));
			Assert.Equal(new[] { false, false, true }, new[] { open("m_SwitchField"), open("m_SwitchDuel"), open("m_SwitchSynthesis") });
			Assert.False(chat.IsEnable);
		} finally {
			UnityEngine.Object.Destroy(menu.gameObject);
			UnityEngine.Object.Destroy(hub.gameObject);
			Engine.RunFrames(1);
		}
	}

	// Chat starts by itself once the player has war info and resources: key, room list and
	// block list; the hub menu's chat pane (its view as its prefab gives it, its controller as the
	// menu's set-up adds it) enters the nation room, and a message typed into its input and sent
	// with its button goes out with the poll; the answer's lines reach the pane's list.
	[Fact]
	public void ChatSignsInWhenThePlayerIsKnownAndDeliversMessages()
	{
		using (TestServer server = Serve()) {
			server.Reply("ChatEntry.do", "{\"res_code\":0,\"key\":\"K1\"}");
			server.Reply("ChatStart.do", "{\"res_code\":0,\"room\":[{\"chan\":3,\"cat\":\"w1n2\",\"name\":\"Nation\",\"say\":1}],\"black_list\":[99]}");
			server.Reply("ChatGroupRoomJoin.do", "{\"res_code\":0}");
			server.Reply("Chat.do", "{\"res_code\":0,\"interval\":5,\"chat\":[{\"uid\":100,\"cat\":\"w1n2\",\"world_id\":1,\"user_id\":7,\"user\":\"Bright\",\"msg\":\"hi all\",\"popup\":0},{\"uid\":101,\"cat\":\"n\",\"world_id\":1,\"user_id\":8,\"user\":\"Mirai\",\"msg\":\"alert\",\"popup\":1}]}");
			ChatManager chat = ChatManager.Instance;
			SimMain hub = new GameObject("sim_main").AddComponent<SimMain>();
			ChatView pane = Screens.Make<ChatView>("chat");
			pane.ChatButton.gameObject.AddComponent<UIEventListener>();
			ChatTextItem line = Screens.Make<ChatTextItem>("chat_item");
			line.gameObject.SetActive(true);	// active, as a prefab is
			TextList all = pane.transform.Find("allLines").GetComponent<TextList>();
			all.itemPrefab = line;
			all.maxItems = 60;
			SimMainMenu menu = Screens.Make<SimMainMenu>("main_menu");
			Engine.AddPrefab("Prefabs/Sim/main_menu", menu.gameObject);
			Engine.AddPrefab("Prefabs/View/chat", pane.gameObject);
			try {
				SimMainMenu.Create(SimMain.UI.Main);
				ChatView view = SimMainMenu.Instance.ChatInstance;
				PlayerContext.warInfo = new SSvWarInfo { battle_id = 12 };
				PlayerContext.resource = new SSvResourceInfo { alliance_id = 4 };
				Assert.True(chat.Enable);
				Assert.True(TestGame.RunUntil(() => view.ChatButton.Collider.enabled));	// shown once the private room is asked for
				Assert.Equal("Nation", Assert.Single(chat.RoomList).name);
				Assert.Contains(99, chat.BlackList);
				Assert.Equal("key=K1", server.Queries[server.Paths.IndexOf("ChatStart.do")]);

				Screens.Tap(view.ChatButton);
				Screens.Tap(view.ChatButton);	// the single line, then the whole list with its input
				UIInput input = view.transform.Find("inputMessage").GetComponent<UIInput>();
				input.text = "hi all";
				view.SendMessage("OnSubmit");	// the send button's message
				Assert.Equal("", input.text);
				Assert.True(TestGame.RunUntil(() => view.CurrentTextList != null && view.CurrentTextList.Count > 0));
				Assert.Equal(Form("category", "w1n2", "channel", "3", "message", "hi all", "wis", "", "b", "12", "a", "4", "s", "0"), server.Queries[server.Paths.IndexOf("Chat.do")]);
				Assert.Equal(new long[] { 100, 101 }, chat.MessageList.ConvertAll(m => m.uid).ToArray());
				Assert.Equal("alert", Assert.Single(chat.PopMessageList).msg);
				Assert.Same(view.transform.Find("allLines").GetComponent<TextList>(), view.CurrentTextList);
				Assert.Equal(new[] { "Bright: hi all", "Mirai: alert" }, Array.ConvertAll(view.CurrentTextList.GetComponentsInChildren<ChatTextItem>(), r => r.UserName + ": " + r.Message));
			} finally {
				StopChat();
				if (SimMainMenu.Instance != null) SimMainMenu.Instance.ChatInstance.Hide();	// off the back-key stack the whole list joined
				SimMainMenu.Remove();
				Engine.AddPrefab("Prefabs/Sim/main_menu", null);
				Engine.AddPrefab("Prefabs/View/chat", null);
				foreach (Component part in new Component[] { menu, pane, line, hub }) UnityEngine.Object.Destroy(part.gameObject);
				Engine.RunFrames(1);
			}
			Assert.False(chat.Enable);
		}
	}

	// Entering the colony loads the town; the colony's connector fills the player's contexts
	// from it.
	[Fact]
	public void ColonyTownFillsThePlayer()
	{
		using (TestServer server = Serve()) {
			server.Reply("Town.do", "{\"res_code\":0,\"server_tm\":1700000000,\"nation_id\":2,\"battle_sche_info\":{\"battle_id\":5},"
				+ "\"tiles\":[],\"roads\":[7],\"areas\":[{\"id\":1,\"flag_opened\":0,\"area\":[{\"x\":0,\"y\":0,\"w\":4,\"h\":4}]},{\"id\":2,\"flag_opened\":1,\"area\":[{\"x\":4,\"y\":0,\"w\":6,\"h\":4}]}],"
				+ "\"resource\":{\"coin\":500,\"iron\":40,\"oil\":30},\"build\":[],\"popup_message\":[\"welcome\"],\"is_login_stamp\":1,"
				+ "\"tile_sche\":{\"active_max\":1,\"reserve_max\":1,\"list\":[{\"tile_uid\":3},{\"tile_uid\":4}]}}");
			TownResponse town = Enter<TownResponse>("colony", null);
			Assert.Equal("Town.do", server.Paths[0]);
			ColonyConnector connector = new ColonyConnector();
			connector.SetTownResponse(town);
			Assert.True(connector.IsFixed);
			Assert.Equal(2, PlayerContext.nationID);
			Assert.Equal(500, PlayerContext.resource.coin);
			Assert.True(PlayerContext.isLoginBonus);
			Assert.Equal(new[] { "welcome" }, PlayerContext.popupMessage);
			Assert.Equal(new long[] { 7 }, connector.Roads);
			Assert.Equal(4, Assert.Single(connector.Areas).w);
			Assert.True(connector.IsBuildLimited);
			Assert.False(connector.IsBuildCpLimited);
			// The town's war info and resources switch the chat service on; it is not part of
			// this test.
			Assert.True(ChatManager.Instance.Enable);
			StopChat();
		}
	}

	// The visit (ColonyOtherMain, its scene's root, with its header and greeting as their
	// prefabs give them) asks for the visited player's town, keeps its support tile and visit flag
	// and shows the player and the greeting for a second visit; the header's history button opens
	// the visit history (HistoryMain, its list as its prefab gives it) on that player's page the
	// entry request gave, a row per visitor, and its next-page button asks for the following page
	// (the server counts from 1) and shows its rows, page and total.
	[Fact]
	public void ColonyVisitLoadsTheOtherTownAndHistoryPagesOn()
	{
		using (TestServer server = Serve()) {
			server.Reply("TownVisit.do", "{\"res_code\":0,\"tiles\":[],\"roads\":[],\"areas\":[],\"support_tile_uniq_id\":77,\"is_already_visit\":1,\"nation_id\":2,\"user_id\":42,\"user_name\":\"Char\",\"tile_sche\":{\"list\":[]},\"prize_count\":{\"cur\":3,\"max\":5}}");
			server.Reply("TownVisitHistoryView.do", "{\"res_code\":0,\"user_id\":42,\"cur_page\":1,\"max_page\":3,\"total_num\":5,\"visitor_list\":[{\"user_id\":9,\"user_name\":\"Amuro\"}]}");
			DataContext.SetNationBaseData(new[] { new SSvNationBaseData { id = 2 } });	// the greeting's operator
			VisitMainUI header = Screens.Make<VisitMainUI>("main_ui_visit");
			Screens.Set(header, "m_Animations", new Animation[0]);
			HistoryController list = Screens.Make<HistoryController>("main");
			list.transform.Find("m_ScrollPanel/m_ScrollPanel").gameObject.AddComponent<UIDraggablePanel>();
			HistoryItem row = Screens.Make<HistoryItem>("history_item");
			row.gameObject.SetActive(true);	// active, as a prefab is
			Screens.Set(list.transform.Find("m_ScrollPanel").GetComponent<NGUIScrollPanel>(), "m_ItemPrefab", row.gameObject);
			GameObject town = new GameObject("colony_object");	// the town's map, not drawn here
			UnityEngine.Object.DontDestroyOnLoad(town);
			Dictionary<string, Component> prefabs = new Dictionary<string, Component> {
				{ "Scenes/colony_visit", Screens.Make<ColonyOtherMain>("colony_visit") }, { "Colony/colony_object", town.transform },
				{ "Visit/main_ui_visit", header }, { "Common/dialog_guidance", Screens.Make<OperatorGuidance>("dialog_guidance") },
				{ "Scenes/history", Screens.Make<HistoryMain>("history") }, { "Common/bg_common", Screens.Make<BgCommon>("bg_common") }, { "History/main", list } };
			Screens.Give(prefabs);
			try {
				Assert.True(SceneManager.ChangeScene("colony_visit", SceneManager.Type.Object, true, new KeyValuePair<string, object>("town-visit", 42)));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && ColonyBase.Instance != null && ColonyBase.Instance.IsFixed));
				Assert.Equal(Sent("tgt", "42"), server.Queries[0]);
				Assert.Equal(77, ColonyBase.Instance.Connector.SupportTile);
				Assert.True(ColonyBase.Instance.Connector.IsAlreadyVisit);
				GameObject shown = UIManager.GetUIObject("main_ui_visit");
				Assert.Equal("Char 3 / 5", shown.transform.Find("m_LabelName").GetComponent<UILabel>().text + " " + shown.transform.Find("m_LabelPrizeCount").GetComponent<UILabel>().text);
				Assert.Equal("SOCIAL_VISIT_AGAIN", UIManager.GetUIObject("dialog_guidance").transform.Find("m_Message").GetComponent<UILabel>().text);

				Screens.Tap(shown.transform.Find("m_EventHistory"));
				Func<string[]> rows = () => Array.ConvertAll(UIManager.GetUIObject("main").GetComponentsInChildren<HistoryItem>(), r => r.transform.Find("m_LabelProfile").GetComponent<UILabel>().text);
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && UIManager.GetUIObject("main") != null && rows().Length == 1));
				Transform history = UIManager.GetUIObject("main").transform;
				Assert.Equal(Sent("tgt", "42", "page", "0"), server.Queries[1]);
				Assert.Equal("1/3", history.Find("dispPage").GetComponent<UILabel>().text);
				Assert.Equal(new[] { "Amuro\n" }, rows());

				server.Reply("TownVisitHistoryView.do", "{\"res_code\":0,\"user_id\":42,\"cur_page\":2,\"max_page\":3,\"total_num\":6,\"visitor_list\":[{\"user_id\":10,\"user_name\":\"Kai\"},{\"user_id\":11,\"user_name\":\"Hayato\"}]}");
				Screens.Tap(history.Find("toNextPageEvent"));
				Assert.True(TestGame.RunUntil(() => rows().Length == 2));
				Assert.Equal(Sent("tgt", "42", "page", "2"), server.Queries[2]);
				Assert.Equal(new[] { "Kai\n", "Hayato\n" }, rows());
				Assert.Equal("2/3", history.Find("dispPage").GetComponent<UILabel>().text);
				Assert.Equal("6", history.Find("m_LabelTotal").GetComponent<UILabel>().text);
			} finally {
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(row.gameObject);
				Screens.ToTestLevel();
			}
		}
	}

	// The composition screen (UnitComposeMain, its view as the prefab gives it) asks for its
	// lists with the sortie type as a battle type; a squad opened from its row takes a mobile suit
	// dropped from the card browser onto a slot: the suit is sent for that squad and slot, and the
	// squads of the answer fill the slot and the squad's cost.
	[Fact]
	public void UnitComposeEntryAndSettingAMobileSuitRebuildTheSquads()
	{
		using (TestServer server = Serve()) {
			server.Reply("UnitListView.do", "{\"res_code\":0,\"ground_type\":4,\"monster_max\":10,\"monster_list\":[{\"uid\":501,\"mid\":1},{\"uid\":502,\"mid\":2}],\"pilot_list\":[],\"supporter_list\":[],"
				+ "\"unit_list\":[{\"unit_fid\":30,\"unit_idx\":0,\"monster_list\":[]},{\"unit_fid\":31,\"unit_idx\":1,\"monster_list\":[]}],\"unit_field\":[{\"field_id\":1,\"unit_field_id\":30}]}");
			server.Reply("MonsterUnitSet.do", "{\"res_code\":0,\"monster_list\":[{\"uid\":501,\"mid\":1},{\"uid\":502,\"mid\":2}],\"pilot_list\":[],\"supporter_list\":[],"
				+ "\"unit_list\":[{\"unit_fid\":30,\"unit_idx\":0,\"monster_list\":[]},{\"unit_fid\":31,\"unit_idx\":1,\"cost\":17,\"monster_list\":[{\"uid\":502,\"mid\":2,\"posmask\":4}]}]}");
			DataContext.SetNationBaseData(new SSvNationBaseData[0]);
			DataContext.SetMobileSuitBaseData(new[] { new SSvMobileSuitBaseData { id = 1 }, new SSvMobileSuitBaseData { id = 2, cost = 5 } });
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/unit_compose"] = Screens.Make<UnitComposeMain>("unit_compose");
			prefabs["Common/bg_common"] = Screens.Make<BgCommon>("bg_common");
			foreach (string name in new[] { "aux0_root_2d", "aux1_root_2d", "aux2_root_2d", "aux3_root_2d", "unit_list_root_2d" }) {
				AuxRoot2d aux = Screens.Make<AuxRoot2d>(name);
				aux.uiLayerName = "ui";
				aux.viewport.gameObject.AddComponent<Camera>();
				prefabs["Unit/Compose/" + name] = aux;
			}
			foreach (string name in new[] { "ms_root", "pilot_root", "support_root" }) {	// the card browser's pages
				NGUIScrollPanel pages = Screens.Make<NGUIScrollPanel>(name);
				pages.transform.parent = prefabs["Unit/Compose/aux0_root_2d"].GetComponent<AuxRoot2d>().container;
				pages.gameObject.SetActive(true);
				pages.transform.Find("m_ScrollPanel").gameObject.AddComponent<UIDraggablePanel>();
			}
			NGUIScrollCamera list = Screens.Make<NGUIScrollCamera>("unit_list");	// the squads' list
			list.transform.parent = prefabs["Unit/Compose/unit_list_root_2d"].transform;
			list.ScrollCamera.gameObject.AddComponent<UIDraggableCamera>();
			UIViewport shown = list.ScrollCamera.gameObject.AddComponent<UIViewport>();
			shown.topLeft = shown.bottomRight = list.ScrollCamera.transform;
			list.gameObject.SetActive(true);
			UnitComposeUnitListItem row = Screens.Make<UnitComposeUnitListItem>("unit_row");
			row.gameObject.AddComponent<UIEventListener>();
			Screens.Set(row, "m_Cards", new UnitComposeUnitListItem.Card[0]);
			row.transform.Find("m_WallObject").gameObject.SetActive(false);	// the wall over a row that takes no tap
			row.gameObject.SetActive(true);
			Screens.Set(list, "m_ItemPrefab", row.gameObject);
			prefabs["View/drag_drop"] = Screens.Make<DragDropView>("drag_drop");
			Screens.Set(prefabs["View/drag_drop"], "proxyPrefab", null);	// the proxy is a copy of the card
			UnitComposeView view = Screens.Make<UnitComposeView>("unit_compose");
			MSCardView card = Screens.Make<MSCardView>("card");
			card.transform.Find("selector").gameObject.AddComponent<UISprite>();	// a dragged card shows it
			card.gameObject.SetActive(true);
			Screens.Set(view.MSDeckPrefab, "cardPrefab", card);
			view.PilotTab.startsChecked = view.SupportTab.startsChecked = false;	// the mobile suits' tab is open
			UnitDeckView deck = view.transform.Find("unitDeckPrefab").GetComponent<UnitDeckView>();
			Screens.Set(deck, "placeList", new[] { deck.transform, deck.transform, deck.transform });
			foreach (string slot in new[] { "unitDeckPrefab/slotPrefab", "supporterDeckPrefab/captianSlotPrefab" }) view.transform.Find(slot).gameObject.AddComponent<BoxCollider>();
			prefabs["Unit/Compose/unit_compose"] = view;
			Screens.Give(prefabs);
			try {
				Assert.True(SceneManager.ChangeScene("unit_compose", SceneManager.Type.Object, false, new KeyValuePair<string, object>("type", (int)UnitComposeDataModel.Type.Colosseum), new KeyValuePair<string, object>("event_id", 8)));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && UnitComposeMain.Instance.GetComponent<UnitComposeController>() != null));
				Assert.Equal(Sent("view_type", "3", "event_id", "8", "practice_id", "0"), server.Queries[0]);
				view = UIManager.GetUIObject("unit_compose").GetComponent<UnitComposeView>();
				UnitComposeDataModel model = (UnitComposeDataModel)typeof(UnitComposeMain).GetField("m_DataModel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(UnitComposeMain.Instance);
				// The second squad's row opens it for editing; a finger drags the suit's card from the
				// browser (the drag controller's start, as its ray would find the card) and lifts on
				// the third slot (NGUI's drop there).
				Screens.Tap(Array.Find(view.UnitList.GetItems(), item => item.GetComponent<UnitComposeUnitListItem>().Unit.unit_idx == 1));
				Engine.RunFrames(2);
				MSCardView suit = Array.Find(UIManager.GetUIObject("aux0_root_2d").GetComponentsInChildren<MSCardView>(), c => c.CardId >= 0 && model.GetMS(c.CardId).uid == 502);
				SlotView slot = view.UnitPager.NowContainer.GetComponentInChildren<UnitDeckView>()[2];
				Assert.Equal(-1, slot.MS.CardId);
				FingerGestures.RaiseFingerDown(0, Vector2.zero);
				view.transform.Find("dragController").GetComponent<DragEvent>().onDragStart(suit.gameObject);
				UIEventListener.Get(slot.MS.gameObject).onDrop(slot.MS.gameObject, suit.gameObject);
				FingerGestures.RaiseFingerUp(0, Vector2.zero);
				Assert.True(TestGame.RunUntil(() => server.Queries.Count == 2 && !model.IsConnecting));
				Assert.Equal(Sent("src_muid", "502", "tgt_ufid", "31", "tgt_uidx", "1", "tgt_pos", "2"), server.Queries[1]);
				Engine.RunFrames(2);
				Assert.Equal(suit.CardId, slot.MS.CardId);
				Assert.Equal("17", view.transform.Find("dispCost").GetComponent<UILabel>().text);
				Assert.False(view.DragView.IsDragging);
			} finally {
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(card.gameObject);
				UnityEngine.Object.Destroy(row.gameObject);
				Screens.ToTestLevel();
				DataContext.SetMobileSuitBaseData(null);
			}
		}
	}

	// A mobile suit mismatches a ground only when it has no affinity for it: space (4) checks
	// space alone, any other ground all four surface kinds, and -1 (no ground) never mismatches.
	[Theory]
	[InlineData(-1, 0, 0, false)]
	[InlineData(4, 3, 0, true)]
	[InlineData(4, 0, 1, false)]
	[InlineData(0, 0, 1, true)]
	[InlineData(2, 1, 0, false)]
	public void UnitTypeMismatchFollowsTheGroundAffinities(int groundType, int sea, int space, bool mismatch)
	{
		SSvMobileSuitBaseData suit = new SSvMobileSuitBaseData { affi_fld_sea = sea, affi_fld_space = space };
		Assert.Equal(mismatch, UnitComposeUtil.IsTypeMismatch(groundType, suit));
	}

	// A squad row's coloured part (UnitStateColored on its widget) takes the colour of the squad's
	// state the first time it is set: an unused squad in state 0 shows the unused colour.
	[Fact]
	public void UnitStateColourIsSetOnItsFirstUse()
	{
		TestGame.Boot();
		GameObject plate = new GameObject("plate");
		UISprite widget = plate.AddComponent<UISprite>();
		UnitStateColored colored = plate.AddComponent<UnitStateColored>();
		try {
			colored.SetColor(false, 0);
			Assert.Equal(Color.gray, widget.color);
		} finally {
			UnityEngine.Object.Destroy(plate);
		}
	}

	// The card lists sort by the chosen keys in order, each later key breaking the ties
	// of the one before, and by machine id when no key is chosen.
	[Theory]
	[InlineData(CardBrowserDataModel.MSSortItem.Cost, SortDataModel.SortOrder.Ascending, new[] { 1, 2, 0 })]
	[InlineData(CardBrowserDataModel.MSSortItem.Cost, SortDataModel.SortOrder.Descending, new[] { 2, 0, 1 })]
	[InlineData(CardBrowserDataModel.MSSortItem.None, SortDataModel.SortOrder.Ascending, new[] { 0, 1, 2 })]
	public void CardListsSortByTheChosenKeys(CardBrowserDataModel.MSSortItem first, SortDataModel.SortOrder order, int[] sorted)
	{
		DataContext.SetMobileSuitBaseData(new[] {
			new SSvMobileSuitBaseData { id = 1, cost = 5 },
			new SSvMobileSuitBaseData { id = 2, cost = 3 },
			new SSvMobileSuitBaseData { id = 3, cost = 5 },
		});
		CardBrowserDataModel model = new CardBrowserDataModel(new[] {
			new SSvMobileSuit { uid = 10, mid = 1, lv = 3 },
			new SSvMobileSuit { uid = 11, mid = 2, lv = 1 },
			new SSvMobileSuit { uid = 12, mid = 3, lv = 9 },
		}, null, null);
		model.MSSortList[0] = new Tuple<int, int>((int)first, (int)order);
		model.MSSortList[1] = new Tuple<int, int>((int)CardBrowserDataModel.MSSortItem.Level, (int)SortDataModel.SortOrder.Descending);
		model.MSSortList[2] = new Tuple<int, int>((int)CardBrowserDataModel.MSSortItem.None, 0);
		if (first == CardBrowserDataModel.MSSortItem.None) model.MSSortList[1] = model.MSSortList[2];
		model.MakeMSSortIndex();
		Assert.Equal(sorted, new[] { model.GetMSBySort(0), model.GetMSBySort(1), model.GetMSBySort(2) });
	}

	// The synthesis entry loads the deck; in enhance mode mobile suits have their own cap of
	// ten materials while pilots and supporters share one, acquire mode keeps one material a type,
	// and a new base card drops the materials chosen for the old one.
	[Fact]
	public void SynthesisMaterialsKeepTheirCapsAndFollowTheBaseCard()
	{
		using (TestServer server = Serve()) {
			server.Reply("MixListView.do", "{\"res_code\":0,\"monster_max\":50,\"pilot_max\":40,\"supporter_max\":30,\"monster_list\":[{\"uid\":1}],\"pilot_list\":[],\"supporter_list\":[],\"resource\":{\"coin\":77}}");
			DataContext.SetNationBaseData(new SSvNationBaseData[0]);
			SynthesisDataModel model = new SynthesisDataModel(Enter<MixListViewResponse>("synthesis", null));
			Assert.Equal(77, PlayerContext.resource.coin);
			Assert.Equal(50, model.MaxNum);

			for (int i = 0; i < 10; i++) Assert.True(model.SetAddCard(SynthesisDataModel.SynthType.MS, i));
			Assert.False(model.SetAddCard(SynthesisDataModel.SynthType.MS, 10));
			Assert.True(model.SetAddCard(SynthesisDataModel.SynthType.MS, 3));
			for (int i = 0; i < 4; i++) Assert.True(model.SetAddCard(SynthesisDataModel.SynthType.SP, i));
			for (int i = 0; i < 6; i++) Assert.True(model.SetAddCard(SynthesisDataModel.SynthType.PL, i));
			Assert.False(model.SetAddCard(SynthesisDataModel.SynthType.PL, 6));
			Assert.False(model.SetAddCard(SynthesisDataModel.SynthType.SP, 4));
			Assert.Equal(20, model.AddCardCount);

			model.SetBaseCard(0, SynthesisDataModel.SynthType.MS, new SSvMobileSuit { uid = 1 });
			Assert.True(model.IsBaseCard);
			Assert.False(model.IsAddCard());
			model.NowMode.Item2 = SynthesisDataModel.SynthMode.Acquire;
			Assert.True(model.SetAddCard(SynthesisDataModel.SynthType.MS, 4));
			Assert.True(model.SetAddCard(SynthesisDataModel.SynthType.MS, 5));
			Assert.Equal(new[] { 5 }, model.AddMsCard);
		}
	}

	// The warehouse, entered as its scene (its view, scroll root and item row given as their
	// prefabs hold them), opens on the item tab: page 1 of all items asked for, its rows, page and
	// card count shown; the last-page button asks for the last page 1-based with the filter, and the
	// answer's page and rows are shown.
	[Fact]
	public void WarehousePagesAreAskedOneBasedWithTheFilter()
	{
		using (TestServer server = Serve()) {
			server.Reply("InventoryDepotUserItemView.do", "{\"res_code\":0,\"cur_page\":1,\"max_page\":3,\"card_cur_num\":5,\"card_max_num\":9,\"consume\":{\"items\":[{\"id\":11,\"num\":2}]}}");
			DataContext.consumeItem = new[] { new SSvConsumeItemBaseData { id = 11, name = "Repair" }, new SSvConsumeItemBaseData { id = 12, name = "Fuel" } };
			WarehouseView view = Screens.Make<WarehouseView>("warehouse");
			foreach (UIEventListener button in new[] { view.topEvent, view.prevEvent, view.backwardEvent, view.forwardEvent, view.nextEvent, view.endEvent, view.cardSelectAll, view.cardReceive })
				button.gameObject.AddComponent<NGUIWidgetSwitch>();	// each pager button's mask
			AuxRoot2d aux = Screens.Make<AuxRoot2d>("aux0_root_2d");
			aux.uiLayerName = "ui";
			NGUIScrollCamera scroll = Screens.Make<NGUIScrollCamera>("scroll");	// the item list's camera, on the viewport
			scroll.transform.parent = aux.transform;
			scroll.ScrollCamera = aux.viewport.gameObject.AddComponent<Camera>();
			aux.viewport.gameObject.AddComponent<UIDraggableCamera>();
			WarehouseItemView row = Screens.Make<WarehouseItemView>("item_item");
			Screens.Set(scroll, "m_ItemPrefab", row.gameObject);
			scroll.gameObject.SetActive(true);
			row.gameObject.SetActive(true);
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/warehouse"] = Screens.Make<WarehouseMain>("warehouse");
			prefabs["Common/bg_common"] = Screens.Make<BgCommon>("bg_common");
			prefabs["Inventory/Warehouse/warehouse"] = view;
			prefabs["Inventory/Warehouse/aux0_root_2d"] = aux;
			Screens.Give(prefabs);
			try {
				Assert.True(SceneManager.ChangeScene("warehouse", SceneManager.Type.Object, false));
				Func<string[]> rows = () => Array.ConvertAll(UIManager.GetUIObject("aux0_root_2d").GetComponentsInChildren<WarehouseItemView>(), r => r.transform.Find("dispName").GetComponent<UILabel>().text);
				WarehouseView shown = null;
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && (shown = UIManager.GetUIObject("warehouse")?.GetComponent<WarehouseView>()) != null && rows().Length == 1));
				Assert.Equal(Sent("page", "1", "filter", "0"), server.Queries[0]);
				Assert.Equal(new[] { "Repair" }, rows());
				Assert.Equal("1 / 3 5/9", shown.dispPageInfo.text + " " + shown.txtCardNum.text);

				server.Reply("InventoryDepotUserItemView.do", "{\"res_code\":0,\"cur_page\":3,\"max_page\":3,\"card_cur_num\":6,\"card_max_num\":9,\"consume\":{\"items\":[{\"id\":12,\"num\":4}]}}");
				Screens.Tap(shown.endEvent);
				Assert.True(TestGame.RunUntil(() => server.Paths.Count == 2 && rows().Length == 1 && rows()[0] == "Fuel"));
				Assert.Equal(Sent("page", "3", "filter", "0"), server.Queries[1]);
				Assert.Equal("3 / 3", shown.dispPageInfo.text);
			} finally {
				Screens.ToTestLevel();
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(row.gameObject);
				Engine.RunFrames(1);
				DataContext.consumeItem = null;
			}
		}
	}

	// The mobile suit's detail, opened as a unit list opens it (CardUtils.ShowMSDetail): its
	// lock button sends the unit and the lock, and a refused lock gives the window back as it was;
	// its sell button, confirmed, deletes the unit shown from the deck, and the answer's unit leaves
	// the list and its resources become the player's as the window closes. The window, its panel,
	// card and dialog are put together as their prefabs would hold them.
	[Fact]
	public void UnitDetailDeletesFromItsSourceAndReportsAFailedLock()
	{
		using (TestServer server = Serve()) {
			server.Reply("MonsterLock.do", "{\"res_code\":4,\"error_msg\":\"locked\"}");
			server.Reply("MonsterDelete.do", "{\"res_code\":0,\"delete_uniq_id\":32,\"resource\":{\"coin\":9,\"cp\":40}}");
			DataContext.SetMobileSuitBaseData(new[] { new SSvMobileSuitBaseData { id = 7, name = "Zaku", race = 2, wpn_s_name = "" } });
			DataContext.SetRaceBaseData(new[] { new SSvRaceBaseData { id = 2, name = "Zeon" } });
			MobileSuitDetailView panel = Screens.Make<MobileSuitDetailView>("panel_main");
			Screens.Set(panel, "m_SkillInfoArray", new MobileSuitDetailView.SkillInfo[0]);
			panel.m_CardRoot.AddComponent<BoxCollider>();
			panel.m_ScrollPanel.ScrollPanel.gameObject.AddComponent<UIDraggablePanel>();
			panel.m_ScrollPanel.Grid.transform.parent = panel.m_ScrollPanel.ScrollPanel.transform;
			new GameObject("btn_ok").transform.parent = panel.m_GroupCommon.transform;
			GameObject window = new GameObject("window");
			window.transform.parent = panel.transform;
			UnityEngine.Animation open = window.AddComponent<UnityEngine.Animation>();
			open.AddClip(new AnimationClip(), "window_open");
			open.playAutomatically = false;	// the window opens itself (Open)
			window.AddComponent<WindowBase>();
			foreach (string name in new[] { "btn_sell", "btn_lock", "btn_hp_repair", "btn_store" }) {
				GameObject button = new GameObject(name);
				button.transform.parent = window.transform;
				button.AddComponent<UIButton>();
				button.AddComponent<UIEventListener>();
			}
			new GameObject("txt_hp_repair").AddComponent<UILabel>().transform.parent = window.transform.Find("btn_hp_repair");
			SellConfirmDialog confirm = Screens.Make<SellConfirmDialog>("dialog_sell_confirm");
			confirm.gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/mobile_suit_detail_window"] = Screens.Make<MobileSuitDetailWindow>("mobile_suit_detail_window");
			prefabs["CardDetail/MobileSuit/panel_main"] = panel;
			prefabs["Card/L/MobileSuit/card"] = Screens.Make<MobileSuitCardL>("card");
			prefabs["System/dialog_sell_confirm"] = confirm;
			Screens.Give(prefabs);
			SSvMobileSuit[] list = { new SSvMobileSuit { uid = 31, mid = 7, skl = new SSvMobileSuitSkill[0] }, new SSvMobileSuit { uid = 32, mid = 7, skl = new SSvMobileSuitSkill[0] } };
			CardBrowserDataModel model = new CardBrowserDataModel(list, new SSvPilot[0], new SSvSupporter[0]);
			bool closed = false;
			try {
				MobileSuitDetailWindow shown = CardUtils.ShowMSDetail(list, 1, model, null, () => closed = true);
				Assert.True(TestGame.RunUntil(() => shown.ContentView.m_MobileSuitName.text == "Zaku"));

				Screens.Tap(UIManager.GetUIObject("panel_main/window/btn_lock").transform);
				Assert.True(TestGame.RunUntil(() => server.Paths.Count == 1 && !shown.RootView.Locked));
				Assert.Equal("MonsterLock.do", server.Paths[0]);
				Assert.Equal(Sent("uniq_id", "32", "lock_type", "1"), server.Queries[0]);

				Screens.Tap(UIManager.GetUIObject("panel_main/window/btn_sell").transform);
				SellConfirmDialog dialog = UIManager.GetUIObject("dialog_sell_confirm").GetComponent<SellConfirmDialog>();
				Assert.True(TestGame.RunUntil(() => !dialog.IsPlaying));
				Screens.Tap(dialog.transform.Find("m_EventOk"));
				Assert.True(TestGame.RunUntil(() => server.Paths.Count == 2));
				Assert.Equal("MonsterDelete.do", server.Paths[1]);	// the deck's list type
				Assert.Equal(Sent("uniq_id", "32"), server.Queries[1]);
				Assert.True(TestGame.RunUntil(() => MobileSuitDetailWindow.Instance == null));
				Assert.Null(model.GetMSById(32));
				Assert.Equal(1, model.HasMSNum);
				Assert.Equal(40, PlayerContext.resource.cp);
				Assert.True(closed);
			} finally {
				MobileSuitDetailWindow.CloseWindow(false);
				Screens.TakeBack(prefabs);
				Engine.RunFrames(1);
				DataContext.SetMobileSuitBaseData(null);
				DataContext.SetRaceBaseData(null);
				PlayerContext.resource = null;
			}
		}
	}

	// The collection, entered as its scene (its view, list and icon row given as their prefabs
	// hold them), shows the mobile-suit album asked for on entry: the counts and the icons shown,
	// unlocked and new; the pilot tab asks for its album and shows it, the counts following the
	// reply, and the mobile-suit tab, already filled, shows its icons again without asking.
	[Fact]
	public void CollectionKeepsAFilledTabAndFollowsTheCounts()
	{
		using (TestServer server = Serve()) {
			server.Reply("UserProfileCardAlbum.do", "{\"res_code\":0,\"card_type\":0,\"all_card\":100,\"get_card\":2,\"unlock_list\":[1,2],\"new_list\":[2],\"disp_list\":[1,2,3],\"ms_param_list\":[{\"uid\":1}]}");
			DataContext.SetPlayerIconBaseData(new[] {
				new SSvPlayerIconBaseData { category = 1, icon_list = new[] { new SSvPlayerIconItem { id = 1 }, new SSvPlayerIconItem { id = 2 }, new SSvPlayerIconItem { id = 3 }, new SSvPlayerIconItem { id = 4 } } },
				new SSvPlayerIconBaseData { category = 2, icon_list = new[] { new SSvPlayerIconItem { id = 21 }, new SSvPlayerIconItem { id = 22 } } } });
			CollectionView view = Screens.Make<CollectionView>("collection_view");
			UICheckbox[] tabs = view.GetComponentsInChildren<UICheckbox>(true);	// MS, pilot, support: one radio group
			foreach (UICheckbox tab in tabs) {
				tab.gameObject.AddComponent<BoxCollider>();
				tab.radioButtonRoot = view.transform;
				tab.startsChecked = tab == tabs[0];
			}
			NGUIScrollPanel list = view.transform.Find("m_ScrollPanel").GetComponent<NGUIScrollPanel>();
			list.ScrollPanel.gameObject.AddComponent<UIDraggablePanel>();
			CollectionIconItemView row = Screens.Make<CollectionIconItemView>("collection_icon_item");
			CollectionIconItemView.Icon[] icons = new CollectionIconItemView.Icon[6];
			for (int i = 0; i < icons.Length; i++) {
				icons[i] = new CollectionIconItemView.Icon();
				foreach (System.Reflection.FieldInfo f in typeof(CollectionIconItemView.Icon).GetFields()) {
					GameObject part = new GameObject(f.Name + i);
					part.transform.parent = row.transform;
					f.SetValue(icons[i], f.FieldType == typeof(GameObject) ? part : part.AddComponent(f.FieldType));
				}
				icons[i]._root.AddComponent<BoxCollider>();
			}
			Screens.Set(row, "m_Icon", icons);
			Screens.Set(list, "m_ItemPrefab", row.gameObject);
			row.gameObject.SetActive(true);
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/collection"] = Screens.Make<CollectionMain>("collection");
			prefabs["Common/bg_common"] = Screens.Make<BgCommon>("bg_common");
			prefabs["Collection/collection_view"] = view;
			Screens.Give(prefabs);
			try {
				Assert.True(SceneManager.ChangeScene("collection", SceneManager.Type.Object, false));
				CollectionView shown = null;
				// each row's six slots: hidden (-), locked (L) or unlocked (U), and new (N)
				Func<string> rows = () => string.Join("|", Array.ConvertAll(shown.GetComponentsInChildren<CollectionIconItemView>(), r => string.Concat(Array.ConvertAll(new[] { 0, 1, 2, 3, 4, 5 },
					i => !r.transform.Find("_root" + i).gameObject.activeSelf ? "-" : (r.transform.Find("_unlock" + i).gameObject.activeSelf ? "U" : "L") + (r.transform.Find("_new" + i).gameObject.activeSelf ? "N" : "")))));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && (shown = UIManager.GetUIObject("collection_view")?.GetComponent<CollectionView>()) != null && rows() != ""));
				Assert.Equal(Sent("card_type", "0"), server.Queries[0]);
				Assert.Equal("UUNL---", rows());
				Assert.Equal("2/100", shown.transform.Find("m_Lbl_CardCount").GetComponent<UILabel>().text);

				server.Reply("UserProfileCardAlbum.do", "{\"res_code\":0,\"card_type\":1,\"all_card\":100,\"get_card\":3,\"unlock_list\":[21],\"new_list\":[],\"disp_list\":[21,22],\"pl_param_list\":[{\"uid\":5}]}");
				UICheckbox[] shownTabs = shown.GetComponentsInChildren<UICheckbox>(true);
				shownTabs[1].isChecked = true;	// NGUI's click on the pilot tab
				Assert.True(TestGame.RunUntil(() => server.Paths.Count == 2 && rows() == "UL----"));
				Assert.Equal(Sent("card_type", "1"), server.Queries[1]);
				CollectionDataModel model = CollectionMain.Instance.GetComponent<CollectionController>().DataModel;
				Assert.Equal(3, model.GetCard);

				shownTabs[0].isChecked = true;
				Assert.True(TestGame.RunUntil(() => rows() == "UUNL---"));
				Assert.Equal(2, server.Paths.Count);
				Assert.Equal(new[] { 1, 2 }, model.UnlockIconList);
			} finally {
				Screens.ToTestLevel();
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(row.gameObject);
				Engine.RunFrames(1);
				DataContext.SetPlayerIconBaseData(null);
			}
		}
	}

	// The gacha entry lists the packs by tab; a draw sends the pack and its index, counts the
	// new cards as owned unless they went to the present box, and takes the packs sent back.
	[Fact]
	public void GachaTabsListTheirPacksAndADrawCountsTheNewCards()
	{
		using (TestServer server = Serve()) {
			server.Reply("Gacha.do", "{\"res_code\":0,\"monster_now\":10,\"monster_max\":50,\"pilot_now\":3,\"supporter_now\":6,\"packs\":[{\"id\":1,\"category\":0},{\"id\":2,\"category\":1},{\"id\":3,\"category\":1}]}");
			GachaDataModel model = new GachaDataModel(Enter<GachaResponse>("gacha", null));
			Assert.Equal(1, model.GachaCount);
			model.GachaCategory = GameDef.GACHA_CATEGORY_GOLD;
			Assert.Equal(2, model.GachaCount);
			Assert.Equal(2, model.GetPackIndex(1));
			Assert.Equal(1, model.GetGoldPackIndexForGachaId(3));

			server.Reply("GachaExec.do", "{\"res_code\":0,\"is_use_present_box\":0,\"next_multi_num\":10,\"monster_list\":[{\"uid\":90},{\"uid\":91}],\"pilot_list\":[{\"uid\":92}],\"supporter_list\":[{\"uid\":94}],"
				+ "\"packs\":[{\"id\":2,\"category\":1},{\"id\":4,\"category\":6}]}");
			int next = -1;
			Assert.True(Await<bool>(done => model.PlayGacha(3, 1, (ok, ms, sp, pl, order, multi, res, box) => { next = multi; done(ok); })));
			Assert.Equal(Sent("id", "3", "idx", "1"), server.Queries[1]);
			Assert.Equal(10, next);
			Assert.Equal(12, model.HasMSNum);
			Assert.Equal(4, model.HasPilotNum);
			Assert.Equal(7, model.HasSupportNum);
			Assert.Equal(1, model.GachaCount);
			Assert.True(model.LimitCheck);

			server.Reply("GachaExec.do", "{\"res_code\":0,\"is_use_present_box\":1,\"monster_list\":[{\"uid\":93}]}");
			Assert.True(Await<bool>(done => model.PlayGacha(2, 0, (ok, ms, sp, pl, order, multi, res, box) => done(ok && box))));
			Assert.Equal(12, model.HasMSNum);
		}
	}

	// A pack's lineup hands on its machines, supporters, pilots and remaining counts in that
	// order; a box reset replaces that one pack (its remaining count) and keeps the tab; the history
	// gives its page and page count in that order; in the tutorial a draw asks for the tutorial's
	// own draw whatever the pack.
	[Fact]
	public void GachaLineupBoxResetHistoryAndTheTutorialDraw()
	{
		using (TestServer server = Serve()) {
			server.Reply("Gacha.do", "{\"res_code\":0,\"packs\":[{\"id\":1,\"category\":1,\"box_remain\":0},{\"id\":2,\"category\":1,\"box_remain\":3}]}");
			server.Reply("GachaBoxReset.do", "{\"res_code\":0,\"pack\":{\"id\":2,\"category\":1,\"box_remain\":50}}");
			server.Reply("GachaHistoryList.do", "{\"res_code\":0,\"cur_page\":2,\"max_page\":5,\"history\":[{}]}");
			server.Reply("Tutorial2GachaExec.do", "{\"res_code\":0,\"is_use_present_box\":0,\"monster_list\":[{\"uid\":90}],\"supporter_list\":[],\"pilot_list\":[]}");
			server.Reply("GachaList.do", "{\"res_code\":0,\"monster_list\":[{}],\"supporter_list\":[{},{}],\"pilot_list\":[{},{},{}],\"remain_list\":[{},{},{},{}]}");
			GachaDataModel model = new GachaDataModel(Enter<GachaResponse>("gacha", null));
			model.GachaCategory = GameDef.GACHA_CATEGORY_GOLD;

			Assert.Equal("1 2 3 4", Await<string>(done => model.GetLineup(1, (ok, ms, sp, pl, remain) => done(ok ? ms.Length + " " + sp.Length + " " + pl.Length + " " + remain.Length : null))));
			Assert.Equal(Sent("id", "1"), server.Queries[1]);

			Assert.Equal(50, Await<int>(done => model.ResetBox(2, (ok, remain) => done(ok ? remain : -1))));
			Assert.Equal(Sent("id", "2"), server.Queries[2]);
			Assert.Equal(0, model.GetPackById(1).box_remain);
			Assert.Equal(50, model.GetPackById(2).box_remain);
			Assert.Equal(2, model.GachaCount);

			Assert.Equal("2/5", Await<string>(done => model.GetHistory(2, (ok, page, max, list) => done(page + "/" + max))));
			Assert.Equal(Sent("page", "2"), server.Queries[3]);

			TutorialManager.Sequence = 5;
			try {
				Assert.True(Await<bool>(done => model.PlayGacha(2, 1, (ok, ms, sp, pl, order, multi, res, box) => done(ok))));
			} finally {
				TutorialManager.Sequence = 0;
			}
			Assert.Equal("Tutorial2GachaExec.do", server.Paths[4]);
			Assert.Equal(1, model.HasMSNum);
		}
	}

	// The CP shop, entered as its scene (its window, scroll root, catalogue row and dialogs
	// given as their prefabs hold them), shows the player's CP and a row per catalogue entry of its
	// entry request; a row's price button, confirmed, buys that item: the answer's catalogue and
	// CP are shown with the completion dialog. One short of CP opens the buy-CP dialog instead.
	[Fact]
	public void ShopPurchaseKeepsTheCatalogueAndOneShortOfPointsFails()
	{
		using (TestServer server = Serve()) {
			server.Reply("ShopSelect.do", "{\"res_code\":0,\"resource\":{\"cp\":50},\"catalogs\":[{\"catalog_id\":1,\"name\":\"Pack\",\"items\":[{\"id\":30,\"price\":20,\"str_name\":\"Pack S\"}]}]}");
			server.Reply("ShopPurchase.do", "{\"res_code\":0,\"resource\":{\"cp\":30},\"catalogs\":[{\"catalog_id\":3,\"name\":\"Sale\",\"items\":[{\"id\":40,\"price\":35}]}]}");
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/cpshop"] = Screens.Make<CPShopMain>("cpshop");
			prefabs["Common/bg_common_shop"] = Screens.Make<BgCommon>("bg_common_shop");
			prefabs["CPShop/cpshop_comm_data"] = Screens.Make<CPShopCommData>("cpshop_comm_data");
			CPShopUIMainVer2 ui = Screens.Make<CPShopUIMainVer2>("cpshop_ui_main_ver2");
			Screens.Set(ui, "m_RecalcScaleTrans", new CPShopUIMainVer2.RecalcScaleTrans[0]);
			CPShopUIMainVer2MainWindow window = Screens.Make<CPShopUIMainVer2MainWindow>("main_window");
			window.gameObject.AddComponent<UICompositionParts>();
			ui.m_MainWindowPrefab = window.gameObject;
			NGUIScrollCamera scroll = Screens.Make<NGUIScrollCamera>("scroll_root");	// the list's camera with its viewport and drag
			foreach (Type part in new[] { typeof(UIViewport), typeof(UIDraggableCamera), typeof(UIAnchor), typeof(FlexibleCenterOnChildCamera) })
				scroll.ScrollCamera.gameObject.AddComponent(part);
			scroll.Grid.arrangement = UIGrid.Arrangement.Vertical;
			ui.m_ScrollRootPrefab = scroll.gameObject;
			foreach (string arrow in new[] { "arrow_up", "arrow_down" }) new GameObject(arrow).transform.parent = ui.m_ForeObjPrefab.transform;
			CPShopCatalogItemVer2 row = Screens.Make<CPShopCatalogItemVer2>("item");
			row.gameObject.AddComponent<BoxCollider>().size = new Vector3(200f, 80f, 0f);	// the height the list's cells start from
			row.gameObject.AddComponent<UIDragCamera>();
			CPShopCatalogItemVer2Button price = Screens.Make<CPShopCatalogItemVer2Button>("btn_price");
			price.gameObject.AddComponent<UIDragCamera>();
			price.transform.parent = row.m_ButtonsComponent.transform;
			row.m_ButtonsComponent.m_ButtonItems = new[] { new CPShopCatalogItemVer2Buttons.ButtonItem { Root = price.gameObject, Buttons = new[] { price } } };
			Screens.Set(scroll, "m_ItemPrefab", row.gameObject);
			CPShopDialogPurchaseConfirm confirm = Screens.Make<CPShopDialogPurchaseConfirm>("dialog_confirm");
			ui.m_DialogConfirmPrefab = confirm.gameObject;
			CPShopDialogPurchaseComplete complete = Screens.Make<CPShopDialogPurchaseComplete>("dialog_complete");
			ui.m_DialogCompletePrefab = complete.gameObject;
			prefabs["CPShop/cpshop_ui_main_ver2"] = ui;
			GameObject shelf = new GameObject("shelf");	// keeps the active parts the screen copies out of play, as assets are
			shelf.SetActive(false);
			UnityEngine.Object.DontDestroyOnLoad(shelf);
			foreach (Component part in new Component[] { scroll, row, confirm, complete }) {
				part.transform.parent = shelf.transform;
				part.gameObject.SetActive(true);
			}
			Screens.Give(prefabs);
			PlayerContext.resource = new SSvResourceInfo { cp = 9 };	// the player's, known before the shop
			UIManager.CreateCamera("sim_ui", 35);	// the hub's, where the shop's arrows are shown
			try {
				Assert.True(SceneManager.ChangeScene("cpshop", SceneManager.Type.Object, true));
				CPShopUIMainVer2 screen = null;
				Func<CPShopCatalogItemVer2> shown = () => UIManager.GetUIObject("cpshop_ui_scroll_root_2d")?.GetComponentInChildren<CPShopCatalogItemVer2>();
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && (screen = (CPShopUIMainVer2)UnityEngine.Object.FindObjectOfType(typeof(CPShopUIMainVer2))) != null && shown() != null));
				Assert.Equal("ShopSelect.do", Assert.Single(server.Paths));
				Assert.Equal(50, PlayerContext.resource.cp);
				Assert.Equal("Pack", shown().m_MainPlateComponent.m_Text_ItemName.text);

				Func<CPShopDialogPurchaseConfirm> asked = () => (CPShopDialogPurchaseConfirm)UnityEngine.Object.FindObjectOfType(typeof(CPShopDialogPurchaseConfirm));
				Screens.Tap(shown().GetComponentInChildren<CPShopCatalogItemVer2Button>().m_EventListener_Button);
				Assert.True(TestGame.RunUntil(() => asked() != null));
				Engine.RunFrames(1);	// its Start wires its buttons
				Screens.Tap(asked().m_EventListener_BtnOK);
				CPShopDialogPurchaseComplete done = null;
				Assert.True(TestGame.RunUntil(() => (done = (CPShopDialogPurchaseComplete)UnityEngine.Object.FindObjectOfType(typeof(CPShopDialogPurchaseComplete))) != null && asked() == null));
				Assert.Equal(Sent("id", "30"), server.Queries[1]);
				Assert.Equal(30, PlayerContext.resource.cp);
				Assert.Equal("30", screen.m_Text_CP.text);
				Assert.True(TestGame.RunUntil(() => shown() != null && shown().m_MainPlateComponent.m_Text_ItemName.text == "Sale"));
				Engine.RunFrames(1);
				Screens.Tap(done.m_EventListener_BtnOK);
				Assert.True(TestGame.RunUntil(() => (CPShopDialogPurchaseComplete)UnityEngine.Object.FindObjectOfType(typeof(CPShopDialogPurchaseComplete)) == null));

				server.Reply("ShopPurchase.do", "{\"res_code\":10104,\"error_msg\":\"no cp\"}");
				Screens.Tap(shown().GetComponentInChildren<CPShopCatalogItemVer2Button>().m_EventListener_Button);
				Assert.True(TestGame.RunUntil(() => asked() != null));
				Engine.RunFrames(1);	// its Start wires its buttons
				Screens.Tap(asked().m_EventListener_BtnOK);
				Assert.True(TestGame.RunUntil(() => server.Paths.Count == 3 && asked() != null && asked().Type == CPShopDialogPurchaseConfirm.TYPE.CP_BUY));
				Assert.Equal(Sent("id", "40"), server.Queries[2]);
				Assert.Equal("30", screen.m_Text_CP.text);
			} finally {
				foreach (Type dialog in new[] { typeof(CPShopDialogPurchaseConfirm), typeof(CPShopDialogPurchaseComplete) })	// on the overlay, outside the scene
					for (Component open; (open = (Component)UnityEngine.Object.FindObjectOfType(dialog)) != null; ) UnityEngine.Object.DestroyImmediate(open.gameObject);
				StopChat();
				Screens.ToTestLevel();
				UIManager.RemoveCamera("sim_ui");
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(window.gameObject);
				UnityEngine.Object.Destroy(shelf);
				Engine.RunFrames(1);
			}
		}
	}

	// The present box entered through PresentboxMain (its view, pages, row and receipt dialog
	// given as their prefabs hold them) shows the tab counts, the page and a row per item of its
	// entry request; a row's accept sends the tab's filter and page and that row's item, and the
	// answer refreshes the resources, the counts, the page and rows and shows where the item leads.
	[Fact]
	public void PresentBoxTakesAnItemAndRefreshesTheTab()
	{
		using (TestServer server = Serve()) {
			server.Reply("InventoryPresentBoxWorldView.do", "{\"res_code\":0,\"page\":2,\"page_max\":3,\"acount_total_num\":1,\"world_total\":[{\"viewtype_world\":0,\"total_num\":5},{\"viewtype_world\":1,\"total_num\":4}],"
				+ "\"presents\":[{\"id\":51,\"type\":10,\"title\":\"Medal\"},{\"id\":52,\"type\":10,\"title\":\"Coin\",\"desc\":\"9 coins\"}]}");
			server.Reply("InventoryPresentBoxWorldReceive.do", "{\"res_code\":0,\"viewtype_world\":0,\"page\":2,\"page_max\":2,\"resource\":{\"coin\":9},\"world_total\":[{\"viewtype_world\":0,\"total_num\":4}],"
				+ "\"presents\":[{\"id\":51,\"type\":10,\"title\":\"Medal\"}],\"navi_info\":[{\"prize_uniq_id\":52,\"dest_type\":124,\"name\":\"go\"}]}");
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/presentbox"] = Screens.Make<PresentboxMain>("presentbox");
			prefabs["Common/bg_common"] = Screens.Make<BgCommon>("bg_common");
			PresentboxView view = Screens.Make<PresentboxView>("presentbox");
			view.gameObject.AddComponent<NGUIScrollPanel>();	// the account's pages (its RequireComponent), then the items'
			NGUIScrollPanel[] pages = view.GetComponents<NGUIScrollPanel>();
			foreach (NGUIScrollPanel page in pages) {
				Screens.Fill(page);
				page.ScrollPanel.gameObject.AddComponent<UIDraggablePanel>();
			}
			PresentboxItemView row = Screens.Make<PresentboxItemView>("item");
			row.gameObject.SetActive(true);
			Screens.Set(pages[1], "m_ItemPrefab", row.gameObject);
			view.checkboxItem.startsChecked = false;	// the tab the controller ticks tells the view
			view.checkboxItem.eventReceiver = view.gameObject;
			view.checkboxItem.functionName = "OnItemActivate";
			Screens.Set(view, "checkboxRoot", view.checkboxItem.gameObject);
			view.checkboxItem.gameObject.AddComponent<BoxCollider>();	// off while a request runs
			prefabs["Inventory/Presentbox/presentbox"] = view;
			PresentboxAllItemAcceptConfirmDialog receipt = Screens.Make<PresentboxAllItemAcceptConfirmDialog>("allitem_accept_confirm");
			receipt.Window.gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
			NGUIScrollPanel received = receipt.transform.Find("scrollPanel").GetComponent<NGUIScrollPanel>();
			received.ScrollPanel.gameObject.AddComponent<UIDraggablePanel>();
			PresentboxReceiptedItemView line = Screens.Make<PresentboxReceiptedItemView>("receipted_item");
			line.gameObject.SetActive(true);
			Screens.Set(received, "m_ItemPrefab", line.gameObject);
			prefabs["Inventory/Presentbox/allitem_accept_confirm"] = receipt;
			Screens.Give(prefabs);
			try {
				Assert.True(SceneManager.ChangeScene("presentbox", SceneManager.Type.Object, false));
				PresentboxView shown = null;
				Func<string[]> rows = () => Array.ConvertAll(shown.GetComponentsInChildren<PresentboxItemView>(), r => r.transform.Find("dispTitle").GetComponent<UILabel>().text);
				Func<string, string> label = name => shown.transform.Find(name).GetComponent<UILabel>().text;
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && (shown = UIManager.GetUIObject("presentbox")?.GetComponent<PresentboxView>()) != null && rows().Length == 2));
				Assert.Equal(Sent("filter_world", "0", "viewtype_world", "0", "page", "1"), server.Queries[0]);
				Assert.Equal(new[] { "5", "4", "2/3" }, new[] { label("dispWorldItemNum"), label("dispCardItemNum"), label("dispPage") });
				Assert.Equal(new[] { "Medal", "Coin" }, rows());

				Screens.Tap(shown.GetComponentsInChildren<PresentboxItemView>()[1].acceptEvent);
				PresentboxReceiptedItemView said = null;
				Assert.True(TestGame.RunUntil(() => (said = UIManager.GetUIObject("allitem_accept_confirm")?.GetComponentInChildren<PresentboxReceiptedItemView>()) != null && rows().Length == 1));
				Assert.Equal(Sent("filter_world", "0", "viewtype_world", "0", "page", "2", "present_id_array", "52"), server.Queries[1]);
				Assert.Equal(9, PlayerContext.resource.coin);
				Assert.Equal(new[] { "4", "2/2", "Medal" }, new[] { label("dispWorldItemNum"), label("dispPage"), rows()[0] });
				Assert.True(shown.checkboxItem.GetComponent<BoxCollider>().enabled);
				Assert.Equal("9 coins go", said.transform.Find("dispTitle").GetComponent<UILabel>().text + " " + said.transform.Find("buttonName").GetComponent<UILabel>().text);
			} finally {
				StopChat();
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(row.gameObject);
				UnityEngine.Object.Destroy(line.gameObject);
				Screens.ToTestLevel();
			}
		}
	}

	// The exchange entered through ExchangeMain (its view, lists, card row and dialogs given as
	// their prefabs hold them) shows the holdings and coins of its entry request and a row per card;
	// the row's exchange, confirmed, sends that card's id: a refusal keeps the model and frees the
	// rows, an exchange replaces the model with the server's, shows the counts and the card gained,
	// and once the result is closed the list is built again from the new model.
	[Fact]
	public void ExchangeReplacesTheModelOrKeepsItOnRefusal()
	{
		using (TestServer server = Serve()) {
			server.Reply("MarketListView.do", "{\"res_code\":0,\"monster_now\":3,\"monster_max\":50,\"normal_coin\":20,\"rare_coin\":1,\"market_other\":[],"
				+ "\"market_card\":[{\"common\":{\"id\":61,\"card_type\":0,\"need_coin_id\":10000,\"need_coin_num\":15,\"cur_coin_num\":20},\"monster\":{\"mid\":1},\"monster_lvmax\":{\"mid\":1}}]}");
			DataContext.SetMobileSuitBaseData(new[] { new SSvMobileSuitBaseData { id = 1, name = "Zaku", rarity = 2 } });
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/exchange"] = Screens.Make<ExchangeMain>("exchange");
			prefabs["Common/bg_common"] = Screens.Make<BgCommon>("bg_common");
			ExchangeView view = Screens.Make<ExchangeView>("exchange_view");
			foreach (string tab in new[] { "m_CkbCard", "m_CkbOther" }) view.transform.Find(tab).gameObject.AddComponent<BoxCollider>();
			foreach (string list in new[] { "m_ExchangeCardView", "m_ExchangeOtherView" }) view.transform.Find(list + "/m_ScrollPanel/m_ScrollPanel").gameObject.AddComponent<UIDraggablePanel>();
			ExchangeCardItemView row = Screens.Make<ExchangeCardItemView>("card_item");
			row.gameObject.SetActive(true);
			Screens.Set(view.CardView.transform.Find("m_ScrollPanel").GetComponent<NGUIScrollPanel>(), "m_ItemPrefab", row.gameObject);
			prefabs["Exchange/exchange_view"] = view;
			ExchangeConfirmDialog confirm = Screens.Make<ExchangeConfirmDialog>("exchange_confirm_dialog");
			Screens.Set(confirm, "dispIcons", new UISprite[0]);
			prefabs["Exchange/exchange_confirm_dialog"] = confirm;
			prefabs["Exchange/exchange_result_dialog"] = Screens.Make<ExchangeResultDialog>("exchange_result_dialog");
			foreach (ModalDialog dialog in new ModalDialog[] { confirm, (ModalDialog)prefabs["Exchange/exchange_result_dialog"] }) {
				UnityEngine.Animation open = dialog.Window.gameObject.AddComponent<UnityEngine.Animation>();
				open.AddClip(new AnimationClip(), "window_open");
				open.playAutomatically = false;	// the window opens itself (Open)
			}
			Screens.Give(prefabs);
			try {
				Screens.Texts("EXCHANGE_CONGRATULATIONS_MESSAGE = [ITEM_01] gained\n", delegate {
					Assert.True(SceneManager.ChangeScene("exchange", SceneManager.Type.Object, false));
					ExchangeView shown = null;
					ExchangeController exchange = null;
					Func<ExchangeCardItemView[]> rows = () => shown.GetComponentsInChildren<ExchangeCardItemView>();
					Func<string> counts = () => shown.HasMS + " " + shown.HasItem + " " + shown.HasRareItem;
					Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && (exchange = ExchangeMain.Instance.GetComponent<ExchangeController>()) != null
						&& (shown = UIManager.GetUIObject("exchange_view").GetComponent<ExchangeView>()) != null && rows().Length == 1));
					Assert.Equal("MarketListView.do", server.Paths[0]);
					Assert.Equal("3/50 20 1", counts());
					Assert.Equal(61, rows()[0].ExchangeId);
					ExchangeDataModel before = exchange.DataModel;

					// the row's exchange, confirmed: refused, then granted
					Action<string, Func<bool>> swap = (reply, answered) => {
						server.Reply("MarketExec.do", reply);
						Screens.Tap(rows()[0].transform.Find("m_Event_Exchange"));
						Screens.Tap(UIManager.GetUIObject("exchange_confirm_dialog").GetComponent<ExchangeConfirmDialog>().okEvent);
						Assert.True(exchange.ConnectFlg);
						Assert.True(TestGame.RunUntil(answered));
						Assert.Equal("MarketExec.do", server.Paths[server.Paths.Count - 1]);
						Assert.Equal(Sent("market_id", "61"), server.Queries[server.Paths.Count - 1]);
					};
					swap("{\"res_code\":7,\"error_msg\":\"sold out\"}", () => !exchange.ConnectFlg && rows()[0].CardItem == null);
					Assert.Same(before, exchange.DataModel);
					Assert.Equal("3/50 20 1", counts());

					ExchangeResultDialog result = null;
					swap("{\"res_code\":0,\"monster_now\":4,\"monster_max\":50,\"normal_coin\":5,\"rare_coin\":1,\"market_card\":[],\"market_other\":[],\"is_use_present_box\":0}",
						() => (result = UIManager.GetCamera("ui_fore").GetComponentInChildren<ExchangeResultDialog>()) != null);
					Assert.Equal(4, exchange.DataModel.HasMSNum);
					Assert.Equal("4/50 5 1", counts());
					Assert.Equal("Zaku gained", result.transform.Find("m_LblGetMessage").GetComponent<UILabel>().text);
					Screens.Tap(result.okEvent);
					Assert.True(TestGame.RunUntil(() => !exchange.ConnectFlg && rows().Length == 0));
					Assert.True(shown.CardView.transform.Find("m_Nothing").gameObject.activeSelf);
				});
			} finally {
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(row.gameObject);
				Screens.ToTestLevel();
				DataContext.SetMobileSuitBaseData(null);
			}
		}
	}

	// The auction (AuctionMain, its view and list as their prefabs give them) starts with the
	// player's DP, bids and limits from the game server and lists on the auction server with the
	// list's filters; a row's bid, priced and confirmed in the screen's dialogs, goes to the game
	// server with that auction and price, and its answer starts the auction again: the new DP shows.
	// The view's sell tab lists the player's suits from the game server; a suit's sale, priced and
	// confirmed, sends its card type, unique id and price, and its answer starts the auction again:
	// the new sell count shows.
	[Fact]
	public void AuctionListsOnTheAuctionServerAndBidsOnTheGameServer()
	{
		using (TestServer server = Serve()) {
			NetworkContext.auctionURL = server.Url + "auction/";
			server.Reply("UnitListView.do", "{\"res_code\":0}");
			server.Reply("AuctionStart.do", "{\"res_code\":0,\"dp\":300,\"bid_list\":[5],\"auction_list\":[9],\"sell_max\":5,\"bid_max\":10}");
			server.Reply("auction/AuctionList.do", "{\"res_code\":0,\"page\":1,\"page_max\":4,\"auction_list\":[{\"auction_id\":8,\"data_uniq_id\":77,\"start_price\":100}],"
				+ "\"monster_list\":[{\"uid\":77,\"mid\":3,\"can_auc\":1,\"skl\":[]}],\"pilot_list\":[]}");
			server.Reply("AuctionBid.do", "{\"res_code\":0,\"resource\":{\"coin\":40}}");
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/auction"] = Screens.Make<AuctionMain>("auction");
			prefabs["Common/bg_common"] = Screens.Make<BgCommon>("bg_common");
			AuctionView view = Screens.Make<AuctionView>("auction");
			foreach (UIEventListener tab in new[] { view.bidButtonEvent, view.bidsButtonEvent, view.sellButtonEvent }) tab.gameObject.AddComponent<NGUIWidgetSwitch>();
			prefabs["Auction/auction"] = view;
			AuctionListView list = Screens.Make<AuctionListView>("auction_exlist");
			foreach (UIEventListener page in new[] { list.backFirstButtonEvent, list.back10ButtonEvent, list.back01ButtonEvent, list.next01ButtonEvent, list.next10ButtonEvent, list.nextEndButtonEvent }) page.gameObject.AddComponent<NGUIWidgetSwitch>();
			list.scrollPanel.ScrollPanel.gameObject.AddComponent<UIDraggablePanel>();
			prefabs["Auction/auction_exlist"] = list;
			AuctionItemView row = Screens.Make<AuctionItemView>("auction_item");
			Func<string, Transform> child = name => { GameObject go = new GameObject(name); go.transform.parent = row.transform; return go.transform; };
			row.cardSprite.transform.parent = child("card");	// the icon and the status button's sprite sit in holders the row shows
			row.statusSprite.transform.parent = child("status");
			UILabel skill = child("skill").gameObject.AddComponent<UILabel>();
			row.skillNameLabel = row.skillLevelLabel = new[] { skill, skill, skill };
			row.statusButtonEvent.gameObject.AddComponent<NGUIWidgetSwitch>();
			row.gameObject.SetActive(true);
			Screens.Set(list.scrollPanel, "m_ItemPrefab", row.gameObject);
			AuctionPriceDialog price = Screens.Make<AuctionPriceDialog>("auction_price_dialog");
			price.okButtonEvent.gameObject.AddComponent<NGUIWidgetSwitch>();
			AuctionConfirmDialog confirm = Screens.Make<AuctionConfirmDialog>("auction_confirm_dialog");
			foreach (WindowBase window in new[] { price.WindowBase, confirm.WindowBase }) window.gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
			prefabs["Auction/auction_price_dialog"] = price;
			prefabs["Auction/auction_confirm_dialog"] = confirm;
			Screens.Give(prefabs);
			try {
				Assert.True(SceneManager.ChangeScene("auction", SceneManager.Type.Object, false));
				AuctionItemView shown = null;
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && UIManager.GetUIObject("auction_exlist") != null
					&& (shown = UIManager.GetUIObject("auction_exlist").GetComponentInChildren<AuctionItemView>()) != null));
				AuctionListView panel = UIManager.GetUIObject("auction_exlist").GetComponent<AuctionListView>();
				Assert.Equal(new[] { "UnitListView.do", "AuctionStart.do", "auction/AuctionList.do" }, server.Paths);
				Assert.Equal("param=" + ServerParamsUtil.Encrypt(Form("type", GameDef.CARD_TYPE_MONSTER.ToString(), "color", "99", "rarity", "99", "sort_type", "0", "sort_order", "0", "page", "1", "language", "0", "name", ""), false), server.Queries[2]);
				Assert.Equal("300 1/4 1/10 100", panel.dpLabel.text + " " + panel.titlePageNum.text + " " + panel.titleSellNumLabel.text + " " + shown.priceLabel.text);

				// the row's button, its price dialog with the price typed, the confirmation; then the answer and the auction started again
				Action<string, int> deal = (typed, requests) => {
					Screens.Tap(shown.statusButtonEvent);
					AuctionPriceDialog pricing = UIManager.GetUIObject("auction_price_dialog").GetComponent<AuctionPriceDialog>();
					Assert.True(TestGame.RunUntil(() => !pricing.WindowBase.IsOpening));
					pricing.priceInput.text = typed;
					Engine.RunFrames(1);
					Screens.Tap(pricing.okButtonEvent);
					AuctionConfirmDialog confirming = UIManager.GetUIObject("auction_confirm_dialog").GetComponent<AuctionConfirmDialog>();
					Assert.True(TestGame.RunUntil(() => !confirming.WindowBase.IsOpening));
					Screens.Tap(confirming.okButtonEvent);
					Assert.True(TestGame.RunUntil(() => server.Paths.Count == requests && panel.titleSellNumLabel.text != "" && UIManager.GetUIObject("auction_confirm_dialog") == null));
				};

				// the row's bid of 120 DP
				server.Reply("AuctionStart.do", "{\"res_code\":0,\"dp\":180,\"bid_list\":[5,8],\"auction_list\":[9],\"sell_max\":5,\"bid_max\":10}");
				deal("120", 6);
				Assert.Equal(new[] { "AuctionBid.do", "AuctionStart.do", "auction/AuctionList.do" }, server.Paths.GetRange(3, 3));
				Assert.Equal(Sent("auction_id", "8", "bid_price", "120"), server.Queries[3]);
				Assert.Equal(40, PlayerContext.resource.coin);
				Assert.Equal("180 2/10", panel.dpLabel.text + " " + panel.titleSellNumLabel.text);

				// the sell tab lists the player's suits from the game server; the suit's sale for 250 DP
				string suits = ",\"monster_list\":[{\"uid\":66,\"mid\":4,\"can_auc\":1,\"skl\":[]}],\"pilot_list\":[]}";
				server.Reply("AuctionSellList.do", "{\"res_code\":0,\"auction_list\":[]" + suits);
				Screens.Tap(panel.ParentView.sellButtonEvent);
				Assert.True(TestGame.RunUntil(() => (shown = panel.GetComponentInChildren<AuctionItemView>()) != null && shown.statusSprite.spriteName == "btn_sell00"));
				Assert.Equal("AuctionSellList.do 0/5", server.Paths[6] + " " + panel.titleSellNumLabel.text);
				server.Reply("AuctionSell.do", "{\"res_code\":0}");
				server.Reply("AuctionStart.do", "{\"res_code\":0,\"dp\":180,\"bid_list\":[5,8],\"auction_list\":[9,12],\"sell_max\":6,\"bid_max\":10}");
				server.Reply("AuctionSellList.do", "{\"res_code\":0,\"auction_list\":[{\"auction_id\":12,\"data_uniq_id\":66,\"start_price\":250}]" + suits);
				deal("250", 10);
				Assert.Equal(new[] { "AuctionSell.do", "AuctionStart.do", "AuctionSellList.do" }, server.Paths.GetRange(7, 3));
				Assert.Equal(Sent("type", GameDef.CARD_TYPE_MONSTER.ToString(), "uniq_id", "66", "price", "250"), server.Queries[7]);
				Assert.Equal("1/6", panel.titleSellNumLabel.text);
			} finally {
				StopChat();
				Screens.ToTestLevel();
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(row.gameObject);
				Engine.RunFrames(1);
			}
		}
	}

	// The war selection's entry menu builds the model the calendar reads (beginner only for
	// flag 1); choosing a start area sends key and area, and a refusal runs the caller's handler.
	[Fact]
	public void WarSelectionMenuBuildsTheCalendarAndARefusedAreaRunsTheHandler()
	{
		using (TestServer server = Serve()) {
			server.Reply("BattleEntryMenu.do", "{\"res_code\":0,\"today_id\":20260101,\"is_beginner\":2,\"sortie_limited\":3,\"calender_list\":[{\"day_id\":20260101,\"str_day\":\"1\"},{\"day_id\":20260102,\"str_day\":\"2\"}],\"area_siege_info\":[]}");
			server.Reply("BattleStartPosAreaSelect.do", "{\"res_code\":6,\"error_msg\":\"full\"}");
			WarSelectionDataModel model = new WarSelectionDataModel(Enter<BattleEntryMenuResponse>("war_selection", null));
			Assert.False(model.isBeginner);
			Assert.Equal(3, model.sortie_limited);
			Assert.Equal("2", model.GetCalenderByDayId(20260102).str_day);
			Assert.Null(model.GetCalenderByDayId(20260103));

			bool refused = false, chosen = false;
			Assert.True(model.DecideArea(4, 2, r => chosen = true, () => refused = true));
			Assert.True(TestGame.RunUntil(() => refused || chosen));
			Assert.True(refused);
			Assert.Equal(Sent("key", "4", "area", "2"), server.Queries[1]);
		}
	}

	// The prize window's scroll arrows follow its list (as its prefab links the list's panel
	// to the bar): a list longer than its view shows the bar and, scrolled to the middle, both
	// arrows, and at its top only the down arrow; a list that fits hides the bar and the arrows.
	[Theory]
	[InlineData(300f, true)]
	[InlineData(150f, false)]
	public void WarPrizeWindowShowsItsScrollArrowsOnlyForAListLongerThanItsView(float length, bool shown)
	{
		TestGame.Boot();
		WarSelectionPrize prize = Screens.Make<WarSelectionPrize>("ui_prize");
		System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
		Func<string, object> part = name => typeof(WarSelectionPrize).GetField(name, own).GetValue(prize);
		try {
			UIDraggablePanel list = (UIDraggablePanel)part("m_Panel");
			UIPanel view = list.gameObject.AddComponent<UIPanel>();
			view.clipping = UIDrawCall.Clipping.AlphaClip;
			view.clipRange = new Vector4(0f, 0f, 200f, 200f);
			list.scale = new Vector3(0f, 1f, 0f);
			list.verticalScrollBar = (UIScrollBar)part("m_ScrollBar");
			GameObject rows = new GameObject("rows");
			rows.transform.parent = list.transform;
			rows.transform.localScale = new Vector3(200f, length, 1f);
			rows.AddComponent<UISprite>();
			prize.gameObject.SetActive(true);
			Engine.RunFrames(2);
			Assert.Equal(shown ? 1f : 0f, list.verticalScrollBar.alpha);
			Assert.Equal(shown, ((GameObject)part("m_ObjCurUp")).activeSelf);
			Assert.Equal(shown, ((GameObject)part("m_ObjCurDown")).activeSelf);
			list.verticalScrollBar.scrollValue = 0f;
			Engine.RunFrames(1);
			Assert.False(((GameObject)part("m_ObjCurUp")).activeSelf);
			Assert.Equal(shown, ((GameObject)part("m_ObjCurDown")).activeSelf);
		} finally {
			UnityEngine.Object.Destroy(prize.gameObject);
			Engine.RunFrames(1);
		}
	}

	// A rank whose prize list is empty takes the one-prize row, and the list is built to its
	// end, which unlocks the tabs (the quick battle's prize window, which shares the rows).
	[Fact]
	public void PrizeWindowListsARankWithoutPrizes()
	{
		TestGame.Boot();
		BattleQuickPrize window = Screens.Make<BattleQuickPrize>("ui_prize_quick");
		window.transform.Find("m_Window").gameObject.AddComponent<Animation>().AddClip(new AnimationClip(), "window_open");
		window.transform.Find("m_Panel").gameObject.AddComponent<UIPanel>();
		window.transform.Find("m_TrsPresents").gameObject.AddComponent<NGUIGrid>();
		UICheckbox[] tabs = new UICheckbox[2];
		for (int i = 0; i < 2; i++) {
			GameObject tab = new GameObject("tab" + i);
			tab.transform.parent = window.transform;
			tab.AddComponent<BoxCollider>();
			tabs[i] = tab.AddComponent<UICheckbox>();
		}
		Screens.Set(window, "m_ChkTab", tabs);
		WarSelectionPrizeItem category = Screens.Make<WarSelectionPrizeItem>("category"), row = Screens.Make<WarSelectionPrizeItem>("row");
		PrizeView view = Screens.Make<PrizeView>("prize");
		view.transform.parent = row.transform;
		view.gameObject.SetActive(true);
		Screens.Set(row, "m_Prizes", new[] { view });
		Screens.Set(window, "m_PrfbCategory", category.gameObject);
		Screens.Set(window, "m_PrfbItem", new[] { row.gameObject });
		Engine.AddPrefab("Prefabs/BattleQuick/ui_prize_quick", window.gameObject);
		try {
			SSvWarSelectionBattleSchedulePrizeList rank = new SSvWarSelectionBattleSchedulePrizeList { rank_min = 1, rank_max = 1, prize_list = new SSvQuestPrize[0] };
			Assert.True(BattleQuickPrize.Create("Duel", new[] { new SSvWarSelectionBattleSchedulePrize { category = 0, prize_list = new[] { rank } } }, null));
			Transform shown = BattleQuickPrize.Instance.transform;
			Engine.RunFrames(2);
			Assert.True(shown.Find("tab1").collider.enabled);
		} finally {
			if (BattleQuickPrize.Instance != null) UnityEngine.Object.Destroy(BattleQuickPrize.Instance.gameObject);
			Engine.AddPrefab("Prefabs/BattleQuick/ui_prize_quick", null);
			foreach (Component part in new Component[] { window, category, row }) UnityEngine.Object.Destroy(part.gameObject);
			Engine.RunFrames(1);
		}
	}

	// The field map loads the area around a grid (its field id, and the report setting); the
	// reply sets the map's bounds, its fields' owners and names, the player's resources, the
	// shortcuts and the captain's bonus.
	[Fact]
	public void FieldMapLoadsTheAreaAroundAGrid()
	{
		using (TestServer server = Serve()) {
			server.Reply("FieldMap.do", "{\"res_code\":0,\"map_info\":{\"lx_max\":10,\"ly_max\":8},\"resource\":{\"coin\":33},\"field_base\":{},"
				+ "\"field_data\":[{\"id\":10021003,\"user_id\":42,\"input_name\":\"Fort\"}],\"field_group\":[],\"ruin\":[],\"container\":[],\"own_unit_sortie_task\":[],\"team_unit_sortie_task\":[],\"enemy_unit_sortie_task\":[],"
				+ "\"reinforce_list\":[],\"unit_assign_info\":[],\"own_commander_task_list\":[],\"team_commander_task\":[],\"commander_task\":[],\"own_field_list\":[],"
				+ "\"hold_commander_list\":[],\"users\":[],\"alliances\":[],\"bookmarks\":[{\"slot_id\":2,\"field_id\":10021003,\"name\":\"home\"}],\"tower_imp_list\":[],"
				+ "\"al_castle_list\":[],\"field_report\":[],\"req_unit_active_set\":1,\"is_commander_bonus\":1,\"commander_bonus\":{\"move_limit\":2}}");
			SSvBattleShipBonus bonus = PlayerContext.battleshipBonus;
			// the map's manager and resources, as the field map scene holds them (not woken here)
			GameObject scene = new GameObject("fieldmap");
			scene.SetActive(false);
			FieldmapManager manager = scene.AddComponent<FieldmapManager>();
			manager.m_Resources = scene.AddComponent<FieldmapResources>();
			FieldmapCommData map = new GameObject("comm").AddComponent<FieldmapCommData>();
			map.m_Manager = manager;
			PlayerContext.warInfo = new SSvWarInfo { castle_field_id = 10001000 };
			try {
				Engine.RunFrames(1);
				Assert.True(Await<bool>(done => map.RequestFieldMap(new FieldDef.Grid(5, -3), 0, done)));
				Assert.Equal(Sent("field_id", "9971005", "report_disp", map.IsReportDisp ? "1" : "0"), server.Queries[0]);
				Assert.True(map.IsInField(-10, 8));
				Assert.False(map.IsInField(0, 9));
				FieldDef.Mapchip field = map.getMapchip(new FieldDef.Grid(3, 2));
				Assert.Equal("Fort 42", field.customName + " " + field.ownerID);
				Assert.Equal(33, PlayerContext.resource.coin);
				Assert.Equal("home", map.getJumpGridShortcuts()[2].name);
				Assert.Equal(3, map.getJumpGridShortcuts()[2].grid.col);
				Assert.True(map.IsAssignUnitNecessary());
				Assert.Equal(2, PlayerContext.battleshipBonus.move_limit);
			} finally {
				PlayerContext.battleshipBonus = bonus;
				StopChat();
				UnityEngine.Object.Destroy(map.gameObject);
				UnityEngine.Object.Destroy(scene);
				Engine.RunFrames(1);
			}
		}
	}

	// Field ids pack column and row with a bias of 1000 and unpack again, negative
	// coordinates included.
	[Fact]
	public void FieldIdsPackColumnAndRow()
	{
		int col = 5, row = -3, fieldId = 9971005;
		Assert.Equal(fieldId, FieldUtil.ColRow2FieldID(col, row));
		Assert.Equal(col, FieldUtil.FieldID2Col(fieldId));
		Assert.Equal(row, FieldUtil.FieldID2Row(fieldId));
	}

	// A sortie list row counts down to the arrival in hours, minutes and seconds.
	[Fact]
	public void SortieListRowCountsDownInHours()
	{
		TestGame.Boot();
		FieldmapDialogSortieListItemEnemy row = Screens.Make<FieldmapDialogSortieListItemEnemy>("sortie_item");
		row.GridFrom = new FieldDef.Grid(1, 2);
		row.GridTo = new FieldDef.Grid(3, 4);
		row.ArriveTm = TimeManager.CurrentTime + 3723;
		row.gameObject.SetActive(true);
		try {
			Engine.RunFrames(1);
			Assert.StartsWith("01:02:0", row.m_TextTime.text);
		} finally {
			UnityEngine.Object.Destroy(row.gameObject);
			Engine.RunFrames(1);
		}
	}

	// A fleet takes 120 s a tile at speed 0, shortened by 100/(100+speed) with the
	// battleship speed bonus (per mille of a percent), and may move only strictly within its
	// limit plus the limit bonus (5 tiles away: not with 4 + 1, but with 5 + 1).
	[Fact]
	public void FleetMoveTimeAndReachFollowTheShipAndBonus()
	{
		int speed = 100, speedBonus = 150000, limitBonus = 1, limit = 5, seconds = 171;
		bool movable = true;
		SSvBattleShipBonus saved = PlayerContext.battleshipBonus;
		try {
			PlayerContext.battleshipBonus = new SSvBattleShipBonus { move_speed_m1000 = speedBonus, move_limit = limitBonus };
			SSvBattleShipBaseData ship = new SSvBattleShipBaseData { move_speed = speed, move_limit = limit };
			FieldDef.Grid from = new FieldDef.Grid(0, 0), to = new FieldDef.Grid(3, 4);
			Assert.Equal(seconds, FieldUtil.FleetMoveSec(from, to, ship));
			Assert.Equal(movable, FieldUtil.IsFleetMovable(from, to, ship));
			ship.move_limit = limit - limitBonus;
			Assert.False(FieldUtil.IsFleetMovable(from, to, ship));
		} finally {
			PlayerContext.battleshipBonus = saved;
		}
	}

	// A quest cell's detail opens from the map with its close button wired.
	[Fact]
	public void QuestDetailFromTheMapOpensWithItsCloseButton()
	{
		TestGame.Boot();
		QuestDetailDialog prefab = Screens.Make<QuestDetailDialog>("quest_detail_dialog");
		prefab.Window.gameObject.AddComponent<Animation>().AddClip(new AnimationClip(), "window_open");
		foreach (string button in new[] { "btnGoToDestination", "btnClose", "btnShowMember", "btnReceiveReward", "btnConversation", "btnEmergencyLeave", "btnBottom" })
			UIEventListener.Get(prefab.transform.Find(button).gameObject);	// the buttons' listeners
		Screens.Set(prefab, "closeEvent", null);	// hidden in the inspector: the prefab holds none
		Engine.AddPrefab("Prefabs/Quest/quest_detail_dialog", prefab.gameObject);
		try {
			QuestDetailDialog dialog = QuestDetailDialog.Open((QuestTreeMapCell)null, null, null);
			Assert.Same(dialog.transform.Find("btnClose").GetComponent<UIEventListener>(), dialog.closeEvent);
		} finally {
			Engine.AddPrefab("Prefabs/Quest/quest_detail_dialog", null);
			UnityEngine.Object.Destroy(prefab.gameObject);
			Engine.RunFrames(1);
		}
	}

	// The quest map opens where the player last left the genre asked for (its stage and
	// column from local history), or on the last genre visited when none is asked for; the
	// caller's arguments come back as they were.
	[Fact]
	public void QuestMapOpensWhereTheGenreWasLeft()
	{
		using (TestServer server = Serve()) {
			server.Reply("QuestTreeMap.do", "{\"res_code\":0}");
			PlayerContext.quest = new SSvQuest[0];
			QuestTreeMapLocalStrage.SaveLastAccessQuest(QuestTreeMapGenre.QuestGenreType.SIM, 3, 2);
			QuestTreeMapLocalStrage.SaveLastAccessQuest(QuestTreeMapGenre.QuestGenreType.MAIN, 1, 4);
			Dictionary<string, object> args = new Dictionary<string, object> { { "genre_type", (int)QuestTreeMapGenre.QuestGenreType.SIM } };
			Enter<QuestTreeMapResponse>("quest", args);
			Assert.Equal(Sent("tab_id", "2", "stage_id", "3", "focus_pos_x", "2"), server.Queries[0]);
			Assert.Equal(QuestTreeMapGenre.QuestGenreType.SIM, QuestMain.InitGenreType);
			Assert.Equal(new[] { "genre_type" }, new List<string>(args.Keys));

			Enter<QuestTreeMapResponse>("quest", null);
			Assert.Equal(Sent("tab_id", "6", "stage_id", "1", "focus_pos_x", "4"), server.Queries[1]);
		}
	}

	// No genre (NONE) has no saved column: the map focuses its first column.
	[Fact]
	public void QuestMapFocusesTheFirstColumnForNoGenre()
	{
		Assert.Equal(1, QuestTreeMapLocalStrage.GetLastAccessFocusColumn(QuestTreeMapGenre.QuestGenreType.NONE, QuestTreeMapStage.MIN_STAGE_NUM));
	}

	// Taking a quest's prize sends its id; the reply turns menu features on but never off,
	// and refreshes the player's quests and resources.
	[Fact]
	public void QuestPrizeTurnsMenuFeaturesOnButNeverOff()
	{
		using (TestServer server = Serve()) {
			server.Reply("QuestGetPrize.do", "{\"res_code\":0,\"is_auction\":1,\"auction_disable_msg\":\"\",\"is_arena\":0,\"arena_disable_msg\":\"closed\",\"is_battle_quick\":1,\"battle_quick_disable_msg\":\"\",\"resource\":{\"coin\":70},\"quest\":[{\"quest_id\":12,\"group_id\":3}]}");
			SSvMenuInfo saved = PlayerContext.menuInfo;
			try {
				PlayerContext.menuInfo = new SSvMenuInfo { is_arena = 1, arena_disable_msg = "", battle_quick_disable_msg = "locked" };
				Assert.True(Await<bool>(done => QuestConnector.Instance.GetRewardPrize(new SSvQuest { quest_id = 11, group_id = 3 }, done)));
				Assert.Equal(70, PlayerContext.resource.coin);
				StopChat();
				Assert.Equal(Sent("quest_id", "11"), server.Queries[0]);
				Assert.Equal(1, PlayerContext.menuInfo.is_auction);
				Assert.Equal(1, PlayerContext.menuInfo.is_arena);
				Assert.Equal("", PlayerContext.menuInfo.arena_disable_msg);
				Assert.Equal(1, PlayerContext.menuInfo.is_battle_quick);
				Assert.Equal("", PlayerContext.menuInfo.battle_quick_disable_msg);
				Assert.Equal(12, Assert.Single(PlayerContext.quest).quest_id);
			} finally {
				StopChat();
				PlayerContext.menuInfo = saved;
			}
		}
	}
}
