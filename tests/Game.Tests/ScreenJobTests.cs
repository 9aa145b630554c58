using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Screens' own classes as the program calls them: the colony trade window, the
/// synthesis controller's payment, the billing control and the server's maintenance and
/// data-update codes. No prefab is in this build, so a window is put together here from its
/// widgets as its prefab would hold them (and given to Engine.AddPrefab where the game loads it
/// by path); the error dialog's close is stood in for by the callback it calls.
/// </summary>
[Collection("Engine")]
public class ScreenJobTests
{
	/// <summary>Boots the game and points every game URL at a new TestServer.</summary>
	private static TestServer Serve()
	{
		TestServer server = TestGame.Serve("t17account");
		// Left on, the chat service would send its own requests (it follows these two).
		PlayerContext.warInfo = null;
		PlayerContext.resource = null;
		return server;
	}

	/// <summary>The query a SIM request with a session and these fields carries (encrypted).</summary>
	private static string Sent(params string[] fields)
	{
		return TestGame.Sent(true, fields);
	}

	/// <summary>Sets a serialized field as the prefab would.</summary>
	private static void Set(object target, string field, object value)
	{
		Type type = target.GetType();
		FieldInfo info = null;
		for (; info == null && type != null; type = type.BaseType) {
			info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		info.SetValue(target, value);
	}

	private static T Widget<T>(Transform parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	// The market's trade window sends the checked trade type with the amounts typed in, and
	// shows the resources of the server's answer.
	[Fact]
	public void TradeWindowSendsTheTradeAndShowsTheAnswer()
	{
		using (TestServer server = Serve()) {
			server.Reply("TradeExec.do", "{\"res_code\":0,\"resource\":{\"coin\":400,\"iron\":140,\"oil\":23}}");
			GameObject colony = new GameObject("colony");
			GameObject go = new GameObject("main");
			try {
				colony.AddComponent<ColonyBase>();
				PlayerContext.resource = new SSvResourceInfo { coin = 500, iron = 40, oil = 30 };
				go.SetActive(false);
				go.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
				WindowBase window = go.AddComponent<WindowBase>();
				UICheckbox[] types = { Widget<UICheckbox>(go.transform, "type0"), Widget<UICheckbox>(go.transform, "type1") };
				UIInput coin = Widget<UIInput>(go.transform, "coin"), iron = Widget<UIInput>(go.transform, "iron"), oil = Widget<UIInput>(go.transform, "oil");
				UIEventListener button = Widget<UIEventListener>(go.transform, "btn_trade");
				SimResource resource = Widget<SimResource>(go.transform, "resource");
				UILabel[] labels = { Widget<UILabel>(go.transform, "capital"), Widget<UILabel>(go.transform, "metal"), Widget<UILabel>(go.transform, "oil") };
				Set(resource, "m_LabelCapital", labels[0]);
				Set(resource, "m_LabelMetal", labels[1]);
				Set(resource, "m_LabelOil", labels[2]);
				ColonyWindowTrade trade = go.AddComponent<ColonyWindowTrade>();
				Set(trade, "m_Window", window);
				Set(trade, "m_CheckType", types);
				Set(trade, "m_InputCoin", coin);
				Set(trade, "m_InputIron", iron);
				Set(trade, "m_InputOil", oil);
				Set(trade, "m_EventTrade", button);
				Set(trade, "m_Resource", resource);
				go.SetActive(true);
				Engine.RunFrames(1);
				Assert.Equal("500", labels[0].text);

				types[0].isChecked = false;
				types[1].isChecked = true;
				coin.text = "100";
				iron.text = "25";
				oil.text = "7";
				button.onClick(button.gameObject);
				Assert.True(TestGame.RunUntil(() => labels[0].text == "400"));
				Assert.Equal("TradeExec.do", server.Paths[0]);
				Assert.Equal(Sent("type", "1", "coin", "100", "iron", "25", "oil", "7"), server.Queries[0]);
				Assert.Equal("140", labels[1].text);
				Assert.Equal("23", labels[2].text);
				Assert.False(window.Locked);
			} finally {
				UnityEngine.Object.Destroy(go);
				UnityEngine.Object.Destroy(colony);
				PlayerContext.resource = null;
				Engine.RunFrames(1);
			}
		}
	}

	// A mobile suit without skills shows its skill card with a dash for each level.
	[Fact]
	public void SkillCardOfASuitWithoutSkillsShowsDashes()
	{
		MSSkillCardView card = Screens.Make<MSSkillCardView>("card");
		try {
			CardUtils.SetupCard(card, new SSvMobileSuit { uid = 15, mid = 1, skl = new SSvMobileSuitSkill[0] });
			Assert.Equal("-/-/-", card.transform.Find("dispSklLv").GetComponent<UILabel>().text);
		} finally {
			UnityEngine.Object.Destroy(card.gameObject);
			Engine.RunFrames(1);
		}
	}

	// The synthesis screen, opened on a mobile suit's skill, with two materials chosen: its
	// synthesis button opens the enhancement's confirmation, whose CP button opens the payment's,
	// whose OK sends the enhancement in CP for that skill with its materials; on success the model
	// takes the updated base and drops the materials the server used, and the screen keeps the
	// resources of the answer, then fetches the lists again. The scene, its panels and the dialogs
	// are put together as their prefabs would hold them. The materials are dragged from the card
	// browser onto the enhancement's material place; the result's effects are a prefab this build
	// does not have.
	[Fact]
	public void SynthesisSendsTheEnhancementAndDropsTheMaterialsUsed()
	{
		using (TestServer server = Serve()) {
			server.Reply("MixListView.do", "{\"res_code\":0,\"monster_max\":50,\"monster_list\":[{\"uid\":11,\"mid\":1,\"skl\":[{\"id\":5,\"lv\":1},{\"id\":6,\"lv\":1},{\"id\":7,\"lv\":1}]},"
				+ "{\"uid\":12,\"mid\":1,\"skl\":[{\"id\":5,\"lv\":1}]},{\"uid\":13,\"mid\":1,\"skl\":[{\"id\":6,\"lv\":1}]},{\"uid\":14,\"mid\":1,\"skl\":[{\"id\":7,\"lv\":1}]}],\"pilot_list\":[],\"supporter_list\":[]}");
			server.Reply("MixMonsterSkillGrow.do", "{\"res_code\":0,\"add_exp\":30,\"add_uniqid\":[12,13],\"resource\":{\"coin\":9,\"cp\":40,\"dp\":60},"
				+ "\"monster\":{\"uid\":11,\"mid\":1,\"skl\":[{\"id\":5,\"lv\":1},{\"id\":6,\"lv\":1},{\"id\":7,\"lv\":2}]},\"old_lv_info\":{\"lv\":1},\"new_lv_info\":{\"lv\":2}}");
			DataContext.SetNationBaseData(new SSvNationBaseData[0]);
			DataContext.SetMobileSuitBaseData(new[] { new SSvMobileSuitBaseData { id = 1, name = "Zaku", rarity = 2 } });
			DataContext.SkillGrowRarityBaseData = new SSvSkillGrowValueBaseData[0];	// a material shows the experience it adds
			PlayerContext.resource = new SSvResourceInfo { cp = 25, dp = 5 };
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/synthesis"] = Screens.Make<SynthesisMain>("synthesis");
			prefabs["Common/bg_common"] = Screens.Make<BgCommon>("bg_common");
			AuxRoot2d aux = Screens.Make<AuxRoot2d>("aux0_root_2d");	// the card browser's pages
			aux.uiLayerName = "ui";
			aux.viewport.gameObject.AddComponent<Camera>();
			foreach (string name in new[] { "ms_root", "pilot_root", "support_root" }) {
				NGUIScrollPanel pages = Screens.Make<NGUIScrollPanel>(name);
				pages.transform.parent = aux.container;
				pages.gameObject.SetActive(true);
				pages.transform.Find("m_ScrollPanel").gameObject.AddComponent<UIDraggablePanel>();
			}
			prefabs["Unit/Compose/aux0_root_2d"] = aux;
			prefabs["View/drag_drop"] = Screens.Make<DragDropView>("drag_drop");
			Screens.Set(prefabs["View/drag_drop"], "proxyPrefab", null);	// the proxy is a copy of the card
			SynthesisView view = Screens.Make<SynthesisView>("synthesis");
			MSSkillCardView card = Screens.Make<MSSkillCardView>("card");
			Screens.Set(view.MSDeckPrefab, "cardPrefab", card);
			Screens.Set(view.MSDeckPrefab, "columns", 4);	// a page of four cards
			card.transform.Find("selector").gameObject.AddComponent<UISprite>();	// a dragged card shows it
			card.gameObject.SetActive(true);
			foreach (string part in new[] { "enhance", "acquire", "enhanceView/synthEvent", "acquireView/synthEvent" }) view.transform.Find(part).gameObject.AddComponent<NGUIWidgetSwitch>();
			foreach (string part in new[] { "msTab", "pilotTab", "supportTab", "enhance", "acquire" }) view.transform.Find(part).gameObject.AddComponent<BoxCollider>();
			foreach (string part in new[] { "msAccent", "plAccent", "spAccent" }) view.transform.Find(part).gameObject.AddComponent<TweenAlpha>();
			prefabs["Synthesis/synthesis"] = view;
			SkillEnhanceConfirmDialog enhance = Screens.Make<SkillEnhanceConfirmDialog>("skill_enhance_confirm");
			PaymentConfirmDialog payment = Screens.Make<PaymentConfirmDialog>("payment_confirm");
			Screens.Set(payment, "dispIcons", new UISprite[0]);
			SkillEnhanceAddCard row = Screens.Make<SkillEnhanceAddCard>("add_card");	// the row of the materials' list
			row.gameObject.SetActive(true);
			enhance.transform.Find("scrollPanel/m_ScrollPanel").gameObject.AddComponent<UIDraggablePanel>();
			Screens.Set(enhance.transform.Find("scrollPanel").GetComponent<NGUIScrollPanel>(), "m_ItemPrefab", row.gameObject);
			foreach (ModalDialog dialog in new ModalDialog[] { enhance, payment }) dialog.Window.gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
			foreach (UIEventListener button in new[] { enhance.execGpEvent, enhance.execCpEvent }) button.gameObject.AddComponent<NGUIWidgetSwitch>();
			prefabs["Synthesis/SkillEnhance/skill_enhance_confirm"] = enhance;
			prefabs["View/payment_confirm"] = payment;
			Screens.Give(prefabs);
			SynthesisController controller = null;
			try {
				// as the mobile suit's detail asks for its skill's enhancement (no history kept here)
				Assert.True(SceneManager.ChangeScene("synthesis", SceneManager.Type.Object, false, new KeyValuePair<string, object>("synth_type", SynthesisDataModel.SynthType.MS),
					new KeyValuePair<string, object>("synth_card", 11L), new KeyValuePair<string, object>("synth_mode", SynthesisDataModel.SynthMode.Enhance), new KeyValuePair<string, object>("synth_skill_idx", 2)));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && (controller = SynthesisMain.Instance.GetComponent<SynthesisController>()) != null));
				SynthesisDataModel model = (SynthesisDataModel)typeof(SynthesisMain).GetField("m_DataModel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(SynthesisMain.Instance);
				Assert.Equal(11L, model.GetMS(model.BaseCardId).uid);
				Assert.Equal(2, model.TargetSkill);
				// A finger drags two cards from the browser (the drag controller's start, as its ray
				// would find the card) and lifts on the material's place (NGUI's drop there).
				GameObject add = UIManager.GetUIObject("synthesis/enhanceView/addEvent");
				foreach (MSSkillCardView suit in Array.FindAll(UIManager.GetUIObject("aux0_root_2d").GetComponentsInChildren<MSSkillCardView>(), c => c.CardId == 1 || c.CardId == 2)) {
					FingerGestures.RaiseFingerDown(0, Vector2.zero);
					UIManager.GetUIObject("synthesis/dragController").GetComponent<DragEvent>().onDragStart(suit.gameObject);
					UIEventListener.Get(add).onDrop(add, suit.gameObject);
					FingerGestures.RaiseFingerUp(0, Vector2.zero);
					Engine.RunFrames(2);
				}

				Screens.Tap(UIManager.GetUIObject("synthesis/enhanceView/synthEvent").transform);
				Engine.RunFrames(2);
				Screens.Tap(UIManager.GetUIObject("skill_enhance_confirm").GetComponent<SkillEnhanceConfirmDialog>().execCpEvent);
				Engine.RunFrames(2);
				Screens.Tap(UIManager.GetUIObject("payment_confirm").GetComponent<PaymentConfirmDialog>().okEvent);
				Assert.True(controller.LockBack);
				// The answer, as the result starts to play.
				Assert.True(TestGame.RunUntil(() => PlayerContext.resource.cp == 40));
				Assert.Equal("MixMonsterSkillGrow.do", server.Paths[1]);
				Assert.Equal(Sent("base_uniq_id", "11", "add_uniq_id_list", "12", "add_uniq_id_list", "13", "add_type", "0", "skill_id", "7", "skill_pos", "2", "price_type", "1"), server.Queries[1]);
				Assert.Equal(2, model.GetMSById(11).Item2.skl[2].lv);
				Assert.Null(model.GetMSById(12));
				Assert.Null(model.GetMSById(13));
				Assert.Equal(2, model.HasMSNum);
				// Then the lists are fetched again.
				Assert.True(TestGame.RunUntil(() => !controller.LockBack));
				Assert.Equal(new[] { "MixListView.do", "MixMonsterSkillGrow.do", "MixListView.do" }, server.Paths);
			} finally {
				if (controller != null) TestGame.RunUntil(() => !controller.LockBack);	// no request left for the next test
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(card.gameObject);
				UnityEngine.Object.Destroy(row.gameObject);
				Screens.ToTestLevel();
				DataContext.SetMobileSuitBaseData(null);
				DataContext.SkillGrowRarityBaseData = null;
				PlayerContext.resource = null;
			}
		}
	}

	// The billing control gets the server's products and asks the store (the bridge) for
	// each; the store sells none, so a purchase ends unpaid before anything is started or sent.
	[Fact]
	public void BillingControlAsksTheStoreAndEndsUnpaid()
	{
		using (TestServer server = Serve()) {
			server.Reply("CpProductList.do", "{\"res_code\":0,\"product_list\":[{\"product_id\":\"shop.cp100\",\"item_name\":\"100 CP\",\"add_cp\":100}]}");
			server.Reply("StartPurchaseGoogle.do", "{\"res_code\":0,\"uniq_id\":\"U1\"}");
			GameObject billing = new GameObject("in_app_purchase_init");
			try {
				billing.AddComponent<InAppPurchaseControlVelrenia>();
				InAppPurchaseInitMain init = billing.AddComponent<InAppPurchaseInitMain>();
				Assert.True(TestGame.RunUntil(() => init.IsPurchaseReady));
				Assert.Equal(new[] { "CpProductList.do" }, server.Paths);
				List<InAppPurchaseControl.ProductInfo> products = new List<InAppPurchaseControl.ProductInfo> { new InAppPurchaseControl.ProductInfo() };
				InAppPurchaseControl.Instance.GetProductInfo(ref products);
				Assert.Empty(products);

				bool paid = false;
				int error = 0;
				InAppPurchaseControl.Instance.PurchaseSuccessDelegate += delegate { paid = true; };
				InAppPurchaseControl.Instance.PurchaseFailureDelegate += delegate(InAppPurchase.TransactionInfo? t, int code, Exception e) { error = code; };
				InAppPurchaseControl.Instance.SelectProduct("shop.cp100");
				Engine.RunFrames(2);
				Assert.False(paid);
				Assert.Equal(1, error);	// ERRCODE_IAP_SELECTPRODUCT
				Assert.False(InAppPurchaseControl.Instance.IsWaitingForPurchase());
				Assert.Equal(0, InAppPurchaseControl.Instance.GetTransactionNum());
				Assert.Equal(new[] { "CpProductList.do" }, server.Paths);
			} finally {
				UnityEngine.Object.Destroy(billing);
				Engine.RunFrames(1);
			}
		}
	}

	// The CP buy screen, entered as the gacha's shop button enters it (the birth date known),
	// lists the server's products that the store sells (the test's own call sets the store) and
	// buys the row tapped: the server starts the purchase and asks for the parental confirmation,
	// which holds the screen's buttons until it is answered. Paid, the store's receipt goes to the
	// server, whose answer becomes the player's CP and the completion dialog; unpaid, the store's
	// refusal shows its error and gives the buttons and Back back. The scene, its window, list row,
	// confirmation and dialog are put together as their prefabs would hold them.
	[Fact]
	public void BillingControlSendsThePaidReceipt()
	{
		Screens.Texts("SHOP_MESSAGE_CPBUY_COMPLETE = [ITEM_01]: [CP_01] CP\nCPBUY_ERROR_CPBUY = error [VALUE_01]\n", delegate {
			using (TestServer server = Serve()) {
				server.Reply("BirthdateCheckRegist.do", "{\"res_code\":0,\"registered\":1}");
				server.Reply("CpShopView.do", "{\"res_code\":0}");
				server.Reply("CpProductList.do", "{\"res_code\":0,\"product_list\":[{\"product_id\":\"shop.cp50\",\"add_cp\":50},{\"product_id\":\"shop.cp100\",\"item_name\":\"CP\",\"add_cp\":100}]}");
				server.Reply("StartPurchaseGoogle.do", "{\"res_code\":0,\"uniq_id\":\"U1\",\"need_parental_confirm\":1}");
				server.Reply("CpBuyGoogle.do", "{\"res_code\":0,\"resource\":{\"cp\":150},\"cp_destination\":1}");
				InAppPurchase.ProductInfo product = new InAppPurchase.ProductInfo { productID = "shop.cp100", name = "100 CP", price = "120 JPY" };
				PlayerContext.resource = new SSvResourceInfo { cp = 50 };
				Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
				prefabs["Scenes/cpbuy"] = Screens.Make<CPBuyMain>("cpbuy");
				prefabs["Common/bg_common_shop"] = Screens.Make<BgCommon>("bg_common_shop");
				CPBuyUIMainVer2 ui = Screens.Make<CPBuyUIMainVer2>("cpbuy_ui_main_ver2");
				Screens.Set(ui, "m_RecalcScaleTrans", new CPBuyUIMainVer2.RecalcScaleTrans[0]);
				CPBuyUIMainVer2MainWindow window = Screens.Make<CPBuyUIMainVer2MainWindow>("main_window");
				window.gameObject.AddComponent<UICompositionParts>();
				window.m_DragPanel.ScrollPanel.gameObject.AddComponent<UIDraggablePanel>();
				CPBuyUIItemVer2 row = Screens.Make<CPBuyUIItemVer2>("item");
				row.gameObject.AddComponent<UICompositionBase>();
				row.gameObject.AddComponent<BoxCollider>();
				GameObject shelf = new GameObject("shelf");	// keeps the active row prefab out of play, as an asset is
				shelf.SetActive(false);
				UnityEngine.Object.DontDestroyOnLoad(shelf);
				row.transform.parent = shelf.transform;
				row.gameObject.SetActive(true);
				CPBuyUIItemVer2MainPlate plate = Screens.Make<CPBuyUIItemVer2MainPlate>("main_plate");
				CPBuyUIItemVer2Buttons buttons = Screens.Make<CPBuyUIItemVer2Buttons>("buttons");
				foreach (Component part in new Component[] { plate, buttons }) part.gameObject.AddComponent<UICompositionParts>();
				row.m_MainPlatePrefab = plate.gameObject;
				row.m_ButtonPrefab = buttons.gameObject;
				Screens.Set(window.m_DragPanel, "m_ItemPrefab", row.gameObject);
				ui.m_MainWindowPrefab = window.gameObject;
				prefabs["CPBuy/cpbuy_ui_main_ver2"] = ui;
				CPBuyParentalConfirm confirm = Screens.Make<CPBuyParentalConfirm>("cpbuy_parental_confirm");
				confirm.m_WindowBase.gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
				prefabs["CPBuy/cpbuy_parental_confirm"] = confirm;
				SimpleDialog dialog = Screens.Make<SimpleDialog>("dialog_simple");
				dialog.gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
				prefabs["System/dialog_simple"] = dialog;
				Screens.Give(prefabs);
				GameObject billing = new GameObject("in_app_purchase_init");
				try {
					// UIManager's Initialize empties the dialog queue as at the game's start (an error dialog an
					// earlier test asked for had no prefab, so it never closed and none would open).
					UIManager.Instance.Initialize();
					billing.AddComponent<InAppPurchaseControlVelrenia>();
					InAppPurchase.SetStore(product, "T1", "R1");
					Screens.ToTestLevel();
					SceneManager.SetCurrentStack(true);	// kept in the history when left, as the gacha is
					Assert.True(SceneManager.ChangeScene("cpbuy", SceneManager.Type.Object, true));
					CPBuyUIMainVer2 screen = null;
					Assert.True(TestGame.RunUntil(() => (screen = (CPBuyUIMainVer2)UnityEngine.Object.FindObjectOfType(typeof(CPBuyUIMainVer2))) != null && screen.GetComponentInChildren<CPBuyUIItemVer2>() != null));
					Engine.RunFrames(2);
					Assert.Equal(new[] { "BirthdateCheckRegist.do", "CpShopView.do", "CpProductList.do" }, server.Paths);
					Assert.Equal("50", screen.m_LabelCPNum.text);
					CPBuyUIItemVer2 shown = Assert.Single(screen.GetComponentsInChildren<CPBuyUIItemVer2>());
					CPBuyUIItemVer2MainPlate shownPlate = shown.GetComponentInChildren<CPBuyUIItemVer2MainPlate>();
					Assert.Equal("100 CP 100 120 JPY", shownPlate.m_LabelItemName.text + " " + shownPlate.m_LabelItemAddCP.text + " " + shownPlate.m_LabelItemPrice.text);
					UIEventListener buy = shown.GetComponentInChildren<CPBuyUIItemVer2Buttons>().m_EventListener_BtnBuy;
					Collider[] sceneButtons = { screen.m_EventListener_BtnCPShop.GetComponent<Collider>(), screen.m_EventListener_BtnGacha.GetComponent<Collider>() };
					Func<bool> buttonsOn = () => sceneButtons[0].enabled && sceneButtons[1].enabled;
					Assert.True(buttonsOn());

					// Paid: the confirmation holds the buttons; accepted, the store's receipt goes to the server.
					CPBuyParentalConfirm asked = null;
					Screens.Tap(buy);
					Assert.True(TestGame.RunUntil(() => (asked = (CPBuyParentalConfirm)UnityEngine.Object.FindObjectOfType(typeof(CPBuyParentalConfirm))) != null));
					Engine.RunFrames(2);
					Assert.False(sceneButtons[0].enabled || sceneButtons[1].enabled);
					Assert.Equal("100 CP (120 JPY)", asked.m_LabelPurchaseInfo.text);
					Assert.Equal(Sent("lang", SaveContext.language.ToString(), "platform", "2", "store", "2", "product_id", "shop.cp100"), server.Queries[3]);
					Assert.Null(Screens.ChangeOf(() => SceneManager.GetSceneObject("cpbuy").SendMessage("SendMessageBack"), "t_screen"));	// Back waits too
					Screens.Tap(asked.m_EventListener_BtnOK);
					Assert.True(TestGame.RunUntil(() => PlayerContext.resource.cp == 150 && buttonsOn()));
					Assert.Equal(new[] { "BirthdateCheckRegist.do", "CpShopView.do", "CpProductList.do", "StartPurchaseGoogle.do", "CpBuyGoogle.do" }, server.Paths);
					Assert.Equal(Sent("lang", SaveContext.language.ToString(), "platform", "2", "store", "2", "transaction_id", "T1", "receipt_data", "R1", "presentbox", "0", "bundle_id", BundleInfo.GetBundleIdentifier()), server.Queries[4]);
					Assert.Equal(0, InAppPurchaseControl.Instance.GetTransactionNum());
					SimpleDialog done = (SimpleDialog)UnityEngine.Object.FindObjectOfType(typeof(SimpleDialog));
					Assert.Equal("100 CP: 150 CP", done.transform.Find("m_LabelMessage").GetComponent<UILabel>().text);
					Engine.RunFrames(2);
					Assert.Equal("150", screen.m_LabelCPNum.text);
					Screens.Tap(done.transform.Find("m_EventOk"));
					Assert.True(TestGame.RunUntil(() => (SimpleDialog)UnityEngine.Object.FindObjectOfType(typeof(SimpleDialog)) == null));

					// Unpaid: the store refuses; its error is shown and the buttons and Back come back.
					InAppPurchase.SetStore(product, null, null);
					Screens.Tap(buy);
					Assert.True(TestGame.RunUntil(() => (asked = (CPBuyParentalConfirm)UnityEngine.Object.FindObjectOfType(typeof(CPBuyParentalConfirm))) != null));
					Engine.RunFrames(2);
					Assert.False(sceneButtons[0].enabled || sceneButtons[1].enabled);
					Screens.Tap(asked.m_EventListener_BtnOK);
					SimpleDialog error = null;
					Assert.True(TestGame.RunUntil(() => (error = (SimpleDialog)UnityEngine.Object.FindObjectOfType(typeof(SimpleDialog))) != null));
					Assert.Equal("error 3", error.transform.Find("m_LabelMessage").GetComponent<UILabel>().text);	// ERRCODE_IAP_FAILEDMESSAGE
					Assert.Equal(6, server.Paths.Count);
					Assert.True(TestGame.RunUntil(() => !error.IsPlaying));	// opened
					Screens.Tap(error.transform.Find("m_EventOk"));
					Assert.True(TestGame.RunUntil(() => (SimpleDialog)UnityEngine.Object.FindObjectOfType(typeof(SimpleDialog)) == null && buttonsOn()));
					Assert.Equal(150, PlayerContext.resource.cp);
					Assert.Equal("t_screen", Screens.ChangeOf(StaticManager.Back, "t_screen").name);
				} finally {
					InAppPurchase.SetStore(null, null, null);
					Screens.TakeBack(prefabs);
					foreach (GameObject part in new[] { window.gameObject, shelf, plate.gameObject, buttons.gameObject }) UnityEngine.Object.Destroy(part);
					Screens.ToTestLevel();
					PlayerContext.resource = null;
					UnityEngine.Object.Destroy(billing);
					Engine.RunFrames(1);
				}
			}
		});
	}

	// Server errors: maintenance (-4) and a data version update (-7) that no handler takes end in
	// the re-download scene once their dialog is closed; another fatal code goes to the title.
	[Theory]
	[InlineData(GameDef.RES_CODE_MAINTENANCE, "re_download")]
	[InlineData(GameDef.RES_CODE_DATA_VERSION_UPDATE, "re_download")]
	[InlineData(-3, "title")]
	public void MaintenanceAndDataUpdateLeadToReDownload(int code, string scene)
	{
		FieldInfo queueField = typeof(ErrorDialogManager).GetField("m_RequestQueue", BindingFlags.Static | BindingFlags.NonPublic);
		FieldInfo openedField = typeof(ErrorDialogManager).GetField("m_Opened", BindingFlags.Static | BindingFlags.NonPublic);
		Queue<ErrorDialogManager.Data> queue = (Queue<ErrorDialogManager.Data>)queueField.GetValue(null);
		object opened = openedField.GetValue(null);
		using (TestServer server = Serve()) {
			server.Reply("common/GetUrl.do", "{\"res_code\":" + code + "}");
			try {
				// A dialog is showing, so the error's dialog waits in the queue.
				queue.Clear();
				openedField.SetValue(null, true);
				bool failed = false;
				ServerWebRequestFacade.Request(t => { }, t => failed = true, CommonGetUrlRequest.Create("2.0.0", 1), null, r => false);
				Assert.True(TestGame.RunUntil(() => failed));
				ErrorDialogManager.Data dialog = Assert.Single(queue);
				Assert.Equal(new[] { scene }, LoginTests.ScenesAskedFor(() => dialog.closed()));
			} finally {
				queue.Clear();
				openedField.SetValue(null, opened);
				Engine.RunFrames(1);
			}
		}
	}
}
