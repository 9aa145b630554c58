using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The social, report, event and settings screens: each screen's connector or entry request sent
/// through the game's network core to a TestServer, its reply parsed into the response the screen
/// reads, and the pure rules those screens rest on.
/// </summary>
[Collection("Engine")]
public class SocialJobTests : IDisposable
{
	private const string Account = "social-account";
	private string m_SavedAccount;

	/// <summary>Boots the game, logs in as Account and points every game URL at a new TestServer.</summary>
	private TestServer Serve()
	{
		m_SavedAccount = SaveContext.loginAccount;
		return TestGame.Serve(Account);
	}

	/// <summary>Gives the saved login account back to the tests that follow.</summary>
	public void Dispose()
	{
		if (m_SavedAccount != null) SaveContext.loginAccount = m_SavedAccount;
	}

	/// <summary>The query a SIM request with these fields carries (encrypted as the game sends it).</summary>
	private static string Sent(bool session, params string[] fields)
	{
		return TestGame.Sent(session, fields);
	}

	/// <summary>Runs frames until the callback has reported; returns what it reported.</summary>
	private static bool Await(Func<Action<bool>, bool> request)
	{
		bool? result = null;
		Assert.True(request(delegate(bool ok) { result = ok; }));
		Assert.True(TestGame.RunUntil(() => result.HasValue));
		return result.Value;
	}

	/// <summary>Sends a scene's entry request as SceneManager does and waits for it.</summary>
	private static T Enter<T>(string scene, Dictionary<string, object> args) where T : ServerWebResponse
	{
		Assert.True(ConnectManager.Request(scene, args));
		Assert.True(TestGame.RunUntil(() => ConnectManager.IsDone));
		Assert.True(ConnectManager.IsSuccess);
		return ConnectManager.Response<T>();
	}

	// The mail screen, entered, asks for inbox page 1 and, the answer handed to its manager,
	// shows it in its inbox (page and a row per mail); the inbox's next page asks for page 2, and a
	// server error there leaves the stored inbox and the rows shown as they were. The screen, its
	// background, manager (its three box tabs), inbox and row are put together as their prefabs
	// would hold them.
	[Fact]
	public void MailInboxIsFetchedOnEntryAndAFailedPageKeepsTheLastInbox()
	{
		using (TestServer server = Serve()) {
			server.Reply("MailInBox.do", "{\"res_code\":0,\"cur_page\":1,\"max_page\":3,\"mail_list\":[{\"mail_id\":7,\"subject\":\"Hi\",\"from\":\"Amuro\",\"protect_flg\":1,\"open_flg\":0,\"is_system\":0,\"timestamp_rcv\":\"2026-01-02 03:04:05\"}]}");
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/mail"] = Screens.Make<MailMain>("mail");
			prefabs["Common/bg_common"] = Screens.Make<BgCommon>("bg_common");
			MailManager manager = Screens.Make<MailManager>("ui_mail");
			foreach (GameObject tab in new[] { manager.m_ObjRec, manager.m_ObjSend, manager.m_ObjLock }) tab.AddComponent<UICheckbox>().startsChecked = tab == manager.m_ObjRec;
			prefabs["Mail/ui_mail"] = manager;
			MailReceiveBox box = Screens.Make<MailReceiveBox>("ui_mail_receive_box");
			box.transform.Find("m_Nothing").gameObject.AddComponent<UILabel>();
			box.ScrollPanel.ScrollPanel.gameObject.AddComponent<UIDraggablePanel>();
			MailListItem row = Screens.Make<MailListItem>("item");
			row.gameObject.SetActive(true);
			Screens.Set(box.ScrollPanel, "m_ItemPrefab", row.gameObject);
			prefabs["Mail/ui_mail_receive_box"] = box;
			Screens.Give(prefabs);
			try {
				Assert.True(SceneManager.ChangeScene("mail", SceneManager.Type.Object, false));
				MailListItem[] rows = null;
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && MailReceiveBox.Instance != null
					&& (rows = MailReceiveBox.Instance.GetComponentsInChildren<MailListItem>()).Length == 1));
				Engine.RunFrames(2);
				Transform shown = MailReceiveBox.Instance.transform;
				MailInBoxResponse inbox = MailMain.Connector.MailInBox;
				Assert.Equal(new[] { "MailInBox.do" }, server.Paths);
				Assert.Equal(Sent(true, "page", "1"), server.Queries[0]);
				Assert.Equal(7, Assert.Single(inbox.mail_list).mail_id);
				Assert.Equal("1/3", shown.Find("m_Page").GetComponent<UILabel>().text);
				Assert.Equal("Hi Amuro 2026/01/02 03:04:05", rows[0].transform.Find("m_Subject").GetComponent<UILabel>().text + " " + rows[0].transform.Find("m_FromTo").GetComponent<UILabel>().text + " " + rows[0].transform.Find("m_Date").GetComponent<UILabel>().text);
				Assert.Equal("spr_mail_icon_lock", rows[0].transform.Find("m_Icon").GetComponent<UISprite>().spriteName);

				server.Reply("MailInBox.do", "{\"res_code\":12,\"error_msg\":\"busy\"}");
				Screens.Tap(shown.Find("m_Next01"));
				Assert.True(TestGame.RunUntil(() => server.Paths.Count == 2 && !MailMain.Connector.IsConnecting));
				Engine.RunFrames(2);
				Assert.Equal(Sent(true, "page", "2"), server.Queries[1]);
				Assert.Same(inbox, MailMain.Connector.MailInBox);
				Assert.Equal("1/3", shown.Find("m_Page").GetComponent<UILabel>().text);
				Assert.Equal("Hi", Assert.Single(shown.GetComponentsInChildren<MailListItem>()).transform.Find("m_Subject").GetComponent<UILabel>().text);

				// After the failed page the list answers its page buttons again.
				server.Reply("MailInBox.do", "{\"res_code\":0,\"cur_page\":1,\"max_page\":3,\"mail_list\":[{\"mail_id\":9,\"subject\":\"Yo\",\"from\":\"Bright\",\"protect_flg\":0,\"open_flg\":1,\"is_system\":0,\"timestamp_rcv\":\"2026-01-03 03:04:05\"}]}");
				Screens.Tap(shown.Find("m_Back01"));
				Assert.True(TestGame.RunUntil(() => server.Paths.Count == 3 && !MailMain.Connector.IsConnecting));
				Engine.RunFrames(2);
				Assert.Equal(Sent(true, "page", "1"), server.Queries[2]);
				Assert.Equal("Yo", Assert.Single(shown.GetComponentsInChildren<MailListItem>()).transform.Find("m_Subject").GetComponent<UILabel>().text);
			} finally {
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(row.gameObject);
				Screens.ToTestLevel();
				MailMain.Connector.MailInBox = null;
			}
		}
	}

	// A mail the player sent (box 1), tapped in the sent box's list, is asked for and opens
	// in the sent mail's view, which the mail screen makes from its prefab and which shows it; its
	// delete, confirmed with the OK of the dialog it opens, sends that mail's box and id, and on
	// success the mail screen goes back to its box tabs. The view, the row and the dialog are put
	// together as their prefabs would hold them.
	[Fact]
	public void SentMailShowsAndItsDeleteSendsItsBoxAndId()
	{
		using (TestServer server = Serve()) {
			server.Reply("MailShowMessage.do", "{\"res_code\":0,\"mail_id\":21,\"mail_box_id\":1,\"subject\":\"Hi\",\"body\":\"At Jaburo\",\"send_to_list\":[{\"u_name\":\"Amuro\"},{\"u_name\":\"Sayla\"}]}");
			server.Reply("MailDel.do", "{\"res_code\":0}");
			MailManager manager = Screens.Make<MailManager>("ui_mail");
			BgCommon bg = Screens.Make<BgCommon>("bg_common");	// the mail screen's background, which its views size
			MailListItem row = Screens.Make<MailListItem>("item");
			MailSendTo view = Screens.Make<MailSendTo>("ui_mail_send");
			foreach (Component part in new Component[] { view.m_ProtectOn, view.m_ProtectOff, view.m_BtnDel }) part.gameObject.AddComponent<NGUIWidgetSwitch>();
			view.m_ProtectOn.startsChecked = false;	// of the protect toggles, "off" starts checked
			ConfirmDialog confirm = Screens.Make<ConfirmDialog>("dialog_confirm");
			confirm.gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
			Engine.AddPrefab("Prefabs/Mail/ui_mail_send", view.gameObject);
			Engine.AddPrefab("Prefabs/System/dialog_confirm", confirm.gameObject);
			try {
				foreach (Component part in new Component[] { manager, bg, row }) part.gameObject.SetActive(true);
				row.Setup(new SSvMailSentList { mail_id = 21, subject = "Hi", send_to = "Amuro", timestamp_send = "2026-01-02 03:04:05" });	// as the sent box's list fills its row
				Screens.Tap(row.transform.Find("m_BtnOpen"));
				Assert.True(TestGame.RunUntil(() => MailSendTo.Instance != null));
				Assert.Equal("MailShowMessage.do", server.Paths[0]);
				Assert.Equal(Sent(true, "mail_box_id", "1", "mail_id", "21", "mail_view_type", "1"), server.Queries[0]);
				MailSendTo shown = MailSendTo.Instance;
				Assert.NotSame(view, shown);
				Assert.False(manager.m_ObjRec.activeSelf);
				Assert.Equal("Hi", shown.m_Title.text);
				Assert.Equal("At Jaburo", shown.m_Body.text);
				Assert.Equal("Amuro;Sayla", shown.m_To.text);

				Screens.Tap(shown.m_BtnDel);
				ConfirmDialog dialog = UIManager.GetUIObject("dialog_confirm").GetComponent<ConfirmDialog>();
				Assert.True(TestGame.RunUntil(() => !dialog.IsPlaying));
				Screens.Tap(dialog.transform.Find("m_EventOk"));
				Assert.True(TestGame.RunUntil(() => manager.m_ObjRec.activeSelf));
				Assert.Equal("MailDel.do", server.Paths[1]);
				Assert.Equal(Sent(true, "mail_box_id", "1", "delete_mail_id", "21"), server.Queries[1]);
				Assert.Null(MailSendTo.Instance);
			} finally {
				Engine.AddPrefab("Prefabs/Mail/ui_mail_send", null);
				Engine.AddPrefab("Prefabs/System/dialog_confirm", null);
				MailMain.Connector.MailShowMessage = null;
				UIManager.ClearGroup("mail_child");
				foreach (Component part in new Component[] { view, confirm, row, bg, manager }) UnityEngine.Object.Destroy(part.gameObject);
				Engine.RunFrames(1);
			}
		}
	}

	// The mail body's line limit (MailMain.Validate, the input validator of the new-mail body):
	// a 20th newline is refused, and with 20 lines nothing more may be typed.
	[Theory]
	[InlineData(18, 'a', 'a')]
	[InlineData(18, '\n', '\n')]
	[InlineData(19, 'a', 'a')]
	[InlineData(19, '\n', '\0')]
	[InlineData(20, 'a', '\0')]
	public void MailBodyKeepsToTwentyLines(int newlines, char typed, char accepted)
	{
		string text = "x" + new string('\n', newlines);
		Assert.Equal(accepted, MailMain.Validate(text, typed));
	}

	// The block list, entered, asks for page 1 and, the answer handed to its list, shows it (its
	// page count, and a row of each blocked player's name and the date blocked); a name typed into
	// its add dialog is sent with the dialog's OK, and a rejected name closes the dialog and leaves
	// the list as it was; a ticked row deleted with the confirm dialog's OK is sent by its player's
	// whole unique id, past the 32-bit range. The screen, its background, list, row, add dialog and
	// confirm dialog are put together as their prefabs would hold them.
	[Fact]
	public void BlockListIsFetchedOnEntryARejectedNameReportsFalseAndATickedPlayerIsDeletedByItsId()
	{
		using (TestServer server = Serve()) {
			server.Reply("BlockuserListView.do", "{\"res_code\":0,\"cur_page\":1,\"max_page\":3,\"total_num\":21,\"blockuser_list\":[{\"uniq_id\":4294967297,\"user_id\":31,\"name\":\"Kai\",\"create_dt\":1700000000}]}");
			server.Reply("BlockuserRegist.do", "{\"res_code\":3,\"error_msg\":\"no such user\"}");
			server.Reply("BlockuserDelete.do", "{\"res_code\":0,\"cur_page\":1,\"max_page\":1,\"blockuser_list\":[]}");
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/black_list"] = Screens.Make<BlackListMain>("black_list");
			prefabs["Common/bg_common"] = Screens.Make<BgCommon>("bg_common");
			BlackListTop top = Screens.Make<BlackListTop>("ui_black_list");
			foreach (string button in new[] { "m_BtnDelete", "m_BackFirst", "m_Back10", "m_Back01", "m_Next01", "m_Next10", "m_NextEnd" }) top.transform.Find(button).gameObject.AddComponent<NGUIWidgetSwitch>();
			top.transform.Find("m_ScrollPanel/m_ScrollPanel").gameObject.AddComponent<UIDraggablePanel>();
			BlackListTopItem item = Screens.Make<BlackListTopItem>("item");	// the list's row prefab, its name button labelled
			item.transform.Find("m_BtnName").gameObject.AddComponent<UILabel>();
			item.gameObject.SetActive(true);
			Screens.Set(top.transform.Find("m_ScrollPanel").GetComponent<NGUIScrollPanel>(), "m_ItemPrefab", item.gameObject);
			prefabs["BlackList/ui_black_list"] = top;
			BlackListAdd add = Screens.Make<BlackListAdd>("ui_black_list_input_name");
			add.transform.Find("m_Window").gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
			prefabs["BlackList/ui_black_list_input_name"] = add;
			ConfirmDialog confirm = Screens.Make<ConfirmDialog>("dialog_confirm");
			confirm.gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
			prefabs["System/dialog_confirm"] = confirm;
			Screens.Give(prefabs);
			try {
				Assert.True(SceneManager.ChangeScene("black_list", SceneManager.Type.Object, false));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && BlackListTop.Instance != null));
				Engine.RunFrames(2);
				Transform shown = BlackListTop.Instance.transform;
				BlockuserListViewResponse list = BlackListMain.Connector.BlockuserList;
				Assert.Equal(new[] { "BlockuserListView.do" }, server.Paths);
				Assert.Equal(Sent(true, "page", "1"), server.Queries[0]);
				Assert.Equal(31, Assert.Single(list.blockuser_list).user_id);
				Assert.Equal("1/3", shown.Find("m_Page").GetComponent<UILabel>().text);
				Transform row = Assert.Single(shown.GetComponentsInChildren<BlackListTopItem>()).transform;
				Assert.Equal("Kai", row.Find("m_BtnName").GetComponent<UILabel>().text);
				Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1700000000).LocalDateTime.ToString("yyyy/MM/dd HH:mm:ss"), row.Find("m_TxtDate").GetComponent<UILabel>().text);

				Screens.Tap(shown.Find("m_BtnAdd"));
				Transform dialog = BlackListAdd.Instance.transform;
				dialog.Find("m_InpName").GetComponent<UIInput>().text = "Char";
				Screens.Tap(dialog.Find("m_BtnOk"));
				Assert.True(TestGame.RunUntil(() => BlackListAdd.Instance == null));
				Engine.RunFrames(2);
				Assert.Equal("BlockuserRegist.do", server.Paths[1]);
				Assert.Equal(Sent(true, "tgt_name", "Char"), server.Queries[1]);
				Assert.Null(BlackListMain.Connector.BlockuserRegist);
				Assert.Same(list, BlackListMain.Connector.BlockuserList);
				Assert.Equal("1/3", shown.Find("m_Page").GetComponent<UILabel>().text);
				Assert.Equal("Kai", Assert.Single(shown.GetComponentsInChildren<BlackListTopItem>()).transform.Find("m_BtnName").GetComponent<UILabel>().text);

				Assert.Single(shown.GetComponentsInChildren<BlackListTopItem>()).transform.Find("m_ChkSelect").GetComponent<UICheckbox>().isChecked = true;
				Screens.Tap(shown.Find("m_BtnDelete"));
				ConfirmDialog confirmShown = UIManager.GetUIObject("dialog_confirm").GetComponent<ConfirmDialog>();
				Assert.True(TestGame.RunUntil(() => !confirmShown.IsPlaying));
				Screens.Tap(confirmShown.transform.Find("m_EventOk"));
				Assert.True(TestGame.RunUntil(() => server.Paths.Count == 3));
				Assert.Equal("BlockuserDelete.do", server.Paths[2]);
				Assert.Equal(Sent(true, "uid_list", "4294967297"), server.Queries[2]);
			} finally {
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(item.gameObject);
				Screens.ToTestLevel();
				BlackListMain.Connector.BlockuserList = null;
			}
		}
	}

	// The alliance screen entered for the player's own alliance asks for -1 (own); it keeps the
	// answer, takes its id as the player's and shows it on its top view; the top view's donation
	// opens the donation window, whose inputs (held amounts clamped) and OK, confirmed, send the
	// amounts and the alliance's id; the answer's resources become the player's and the top view
	// shows the alliance asked for again. The screen's background, tabs, top view, donation window
	// and confirm dialog are given as their prefabs hold them.
	[Fact]
	public void AllianceEntryAsksForTheOwnAllianceAsMinusOneAndDonationSendsItsAmounts()
	{
		// Resource data with war info turns the chat service on; it is kept off here.
		SSvWarInfo war = PlayerContext.warInfo;
		PlayerContext.warInfo = null;
		using (TestServer server = Serve()) {
			server.Reply("Alliance.do", "{\"res_code\":0,\"alliance_id\":56,\"name\":\"White Base\",\"member_num\":12,\"member_max\":30,\"donation_prev\":4000000000,\"donation_now\":5000000000,\"donation_next\":6000000000,\"is_my_alliance\":1}");
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/alliance"] = Screens.Make<AllianceMain>("alliance");
			prefabs["Common/bg_common"] = Screens.Make<BgCommon>("bg_common");
			AllianceManager tabs = Screens.Make<AllianceManager>("ui_alliance");
			foreach (string tab in new[] { "m_BtnManage", "m_BtnBoard" }) tabs.transform.Find(tab).gameObject.AddComponent<NGUIWidgetSwitch>();
			prefabs["Alliance/ui_alliance"] = tabs;
			AllianceTop top = Screens.Make<AllianceTop>("ui_alliance_top");
			foreach (UIEventListener button in new[] { top.m_BtnJoin, top.m_BtnInvite, top.m_BtnDonation }) {	// each button in its own frame
				GameObject frame = new GameObject(button.name + "_frame");
				frame.transform.parent = top.transform;
				button.transform.parent = frame.transform;
			}
			top.m_BtnLeaderName.gameObject.AddComponent<UILabel>();
			Screens.Set(top.transform.Find("m_Slide").GetComponent<ReportSlideIO>(), "m_Animations", new AnimationClip[0]);
			prefabs["Alliance/ui_alliance_top"] = top;
			AllianceDonation window = Screens.Make<AllianceDonation>("ui_alliance_donation");
			window.transform.Find("m_Window").gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
			window.transform.Find("m_BtnOk").gameObject.AddComponent<NGUIWidgetSwitch>();
			Screens.Set(window, "m_Resource", Array.ConvertAll(new[] { "coin", "iron", "oil" }, name => {	// a row of each resource: its bar, amount, gauge and input slider
				GameObject row = new GameObject(name);
				row.transform.parent = window.transform;
				AllianceDonation.Resource resource = new AllianceDonation.Resource { name = name };
				resource.overlay = new GameObject("overlay").AddComponent<UISprite>();
				resource.label = new GameObject("label").AddComponent<UILabel>();
				resource.progress = new GameObject("progress").AddComponent<UISlider>();
				resource.inputSlider = new GameObject("input").AddComponent<InputSliderView>();
				Screens.Fill(resource.inputSlider);
				UISlider slider = resource.inputSlider.slider;
				slider.foreground = new GameObject("foreground").transform;
				slider.thumb = new GameObject("thumb").transform;
				foreach (Transform part in new[] { slider.foreground, slider.thumb }) part.parent = slider.transform;
				foreach (Component part in new Component[] { resource.overlay, resource.label, resource.progress, resource.inputSlider }) part.transform.parent = row.transform;
				return resource;
			}));
			prefabs["Alliance/ui_alliance_donation"] = window;
			ConfirmDialog confirm = Screens.Make<ConfirmDialog>("dialog_confirm");
			confirm.gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
			prefabs["System/dialog_confirm"] = confirm;
			Screens.Give(prefabs);
			try {
				PlayerContext.resource = new SSvResourceInfo { alliance_id = 55, coin = 5000, iron = 400, oil = 3, mat_capa = 10000 };
				Assert.True(SceneManager.ChangeScene("alliance", SceneManager.Type.Object, false, new KeyValuePair<string, object>("alliance_id", 55)));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && AllianceTop.Instance != null && AllianceTop.Instance.m_Members.text != ""));	// filled once loaded
				Assert.Equal(Sent(true, "alliance_id", "-1"), server.Queries[0]);
				AllianceTop shown = AllianceTop.Instance;
				Assert.Equal(56, PlayerContext.resource.alliance_id);
				Assert.Equal(new[] { "White Base", "12/30", "5000000000/6000000000" }, new[] { shown.m_AllianceName.text, shown.m_Members.text, shown.m_Donation.text });
				Assert.True(shown.m_BtnDonation.transform.parent.gameObject.activeSelf);
				Assert.False(shown.m_BtnJoin.transform.parent.gameObject.activeSelf);

				Screens.Tap(shown.m_BtnDonation);
				Assert.True(TestGame.RunUntil(() => AllianceDonation.Instance != null));
				Engine.RunFrames(1);
				InputSliderView[] inputs = AllianceDonation.Instance.GetComponentsInChildren<InputSliderView>();
				string[] typed = { "100", "20", "7" };	// oil past the 3 held
				for (int i = 0; i < 3; i++) {
					inputs[i].field.text = typed[i];
					inputs[i].field.onSubmit(typed[i]);	// as NGUI submits a typed amount
				}
				Engine.RunFrames(1);
				server.Reply("AllianceDonation.do", "{\"res_code\":0,\"alliance_id\":56,\"cur_al_level\":3,\"new_al_level\":3,\"resource\":{\"alliance_id\":56,\"coin\":4900,\"iron\":380,\"oil\":0,\"mat_capa\":10000}}");
				server.Reply("Alliance.do", "{\"res_code\":0,\"alliance_id\":56,\"name\":\"White Base\",\"member_num\":12,\"member_max\":30,\"donation_prev\":4000000000,\"donation_now\":5000000123,\"donation_next\":8000000000,\"is_my_alliance\":1}");
				Screens.Tap(AllianceDonation.Instance.transform.Find("m_BtnOk"));
				ConfirmDialog dialog = UIManager.GetUIObject("dialog_confirm").GetComponent<ConfirmDialog>();
				Assert.True(TestGame.RunUntil(() => !dialog.IsPlaying));
				Screens.Tap(dialog.transform.Find("m_EventOk"));
				Assert.True(TestGame.RunUntil(() => server.Paths.Count == 3 && AllianceDonation.Instance == null && AllianceManager.isDone));
				Assert.Equal("AllianceDonation.do", server.Paths[1]);
				Assert.Equal(Sent(true, "coin", "100", "iron", "20", "oil", "3", "alliance_id", "56"), server.Queries[1]);
				Assert.Equal(new[] { 4900, 380 }, new[] { PlayerContext.resource.coin, PlayerContext.resource.iron });
				Assert.Equal(Sent(true, "alliance_id", "56"), server.Queries[2]);
				Assert.True(TestGame.RunUntil(() => shown.m_Donation.text == "5000000123/8000000000"));
			} finally {
				Screens.TakeBack(prefabs);
				Screens.ToTestLevel();
				PlayerContext.resource = null;
				PlayerContext.warInfo = war;
			}
		}
	}

	// The alliance board entered through BoardMain asks for thread page 1 and lists its
	// threads (a row each, its page shown); the list's new-thread button opens the post window,
	// whose subject (cut to 20) and body, written, go out; on success the board asks for its
	// threads again and lists the new one. The background, board, list with its row and the post
	// window are given as their prefabs hold them.
	[Fact]
	public void BoardEntryListsThreadsAndANewThreadIsPosted()
	{
		const string thread = "{{\"thread_id\":{0},\"subject\":\"{1}\",\"response_num\":{2},\"update_user_name\":\"Bright\",\"timestamp_update\":\"2026-01-02 03:04:05.0\",\"open_flg\":1}}";
		using (TestServer server = Serve()) {
			server.Reply("AllianceBbs.do", "{\"res_code\":0,\"total_num\":1,\"page_cur\":1,\"page_max\":1,\"threads\":[" + string.Format(thread, 9, "Plan", 4) + "]}");
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/board"] = Screens.Make<BoardMain>("board");
			prefabs["Common/bg_common"] = Screens.Make<BgCommon>("bg_common");
			prefabs["Board/ui_board"] = Screens.Make<BoardManager>("ui_board");
			BoardTop top = Screens.Make<BoardTop>("ui_board_top");
			UnityEngine.Object.DestroyImmediate(top.transform.Find("m_ScrollPanel").gameObject);	// the list is on the view's own object
			NGUIScrollPanel list = top.gameObject.AddComponent<NGUIScrollPanel>();
			Screens.Fill(list);
			Screens.Set(top, "m_ScrollPanel", list);
			list.ScrollPanel.gameObject.AddComponent<UIDraggablePanel>();
			BoardTopList row = Screens.Make<BoardTopList>("item");
			row.m_SprPanel = new UISprite[0];
			row.gameObject.SetActive(true);
			Screens.Set(list, "m_ItemPrefab", row.gameObject);
			prefabs["Board/ui_board_top"] = top;
			BoardNew post = Screens.Make<BoardNew>("ui_board_new");
			post.m_BtnWrite.gameObject.AddComponent<NGUIWidgetSwitch>();
			prefabs["Board/ui_board_new"] = post;
			Screens.Give(prefabs);
			Func<string[]> rows = () => Array.ConvertAll(BoardTop.Instance.GetComponentsInChildren<BoardTopList>(), r => r.m_Title.text + " " + r.m_Res.text + " " + r.m_UserName.text + " " + r.m_Time.text);
			try {
				Assert.True(SceneManager.ChangeScene("board", SceneManager.Type.Object, false));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && BoardTop.Instance != null && rows().Length == 1));
				Assert.Equal(Sent(true, "page", "1"), server.Queries[0]);
				Assert.Equal(new[] { "Plan 4 Bright 2026/01/02 03:04:05" }, rows());
				Assert.Equal("1/1", BoardManager.Instance.m_TxtPage.text);

				Screens.Tap(BoardTop.Instance.transform.Find("m_BtnNew"));
				Assert.True(TestGame.RunUntil(() => BoardNew.Instance != null));
				BoardNew shown = BoardNew.Instance;
				foreach (UIInput input in new[] { shown.m_InpSubject, shown.m_InpBody }) {
					input.text = input == shown.m_InpSubject ? "Operation Jaburo, phase 2" : "Meet at A-3";
					input.onSubmit(input.text);	// as NGUI submits what was typed
				}
				server.Reply("AllianceBbsNewThread.do", "{\"res_code\":0}");
				server.Reply("AllianceBbs.do", "{\"res_code\":0,\"total_num\":2,\"page_cur\":1,\"page_max\":1,\"threads\":[" + string.Format(thread, 10, "Jaburo op", 0) + "," + string.Format(thread, 9, "Plan", 4) + "]}");
				Screens.Tap(shown.m_BtnWrite);
				Assert.True(TestGame.RunUntil(() => BoardTop.Instance != null && rows().Length == 2));
				Assert.Equal(new[] { "AllianceBbs.do", "AllianceBbsNewThread.do", "AllianceBbs.do" }, server.Paths);
				Assert.Equal(Sent(true, "subject", "Operation Jaburo, ph", "body", "Meet at A-3"), server.Queries[1]);
				Assert.Equal(new[] { "Jaburo op 0 Bright 2026/01/02 03:04:05", "Plan 4 Bright 2026/01/02 03:04:05" }, rows());
			} finally {
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(row.gameObject);
				Screens.ToTestLevel();
			}
		}
	}

	// The replay's data model over the report the detail scene fetched: a type-1 report puts
	// the attacker on the left (the player's side), any other type the defender; the "next battle"
	// request asks for the same report in replay form (report_disp_type 1).
	[Fact]
	public void ReplayModelPutsThePlayersSideLeftAndFetchesTheNextBattle()
	{
		using (TestServer server = Serve()) {
			const string report = "{{\"res_code\":0,\"nation_a\":2,\"nation_d\":3,\"cur_report\":{{\"report_id\":900,\"type\":{0},\"battle\":{{\"ani_bg_type\":{1},\"field_name\":\"Luna II\",\"attack\":{{\"user_name\":\"Amuro\"}},\"defense\":{{\"user_name\":\"Char\"}}}}}},\"up_report\":{{\"report_id\":901}}}}";
			server.Reply("ReportBattleDetail.do", string.Format(report, 1, 13));
			ReportBattleDetailResponse response = Enter<ReportBattleDetailResponse>("report_detail", new Dictionary<string, object> { { "type", 1 }, { "filter", 0 }, { "battle_id", 44 }, { "id", 900L }, { "daily_begin_day_id", 0 } });
			Assert.Equal(Sent(true, "type", "1", "filter", "0", "battle_id", "44", "id", "900", "daily_begin_day_id", "0", "report_disp_type", "0"), server.Queries[0]);

			BattleSceneDataModel model = new BattleSceneDataModel(response);
			Assert.Equal(BattleSceneScript.TeamSide.Attack, model.PlayerTeamSide);
			Assert.Equal("Amuro", model.UserNameLeftSide);
			Assert.Equal("Char", model.UserNameRightSide);
			Assert.Equal(2, model.NationIdLeftSide);
			Assert.Equal(0, model.GetSideIndex(BattleSceneScript.TeamSide.Attack));
			Assert.True(model.IsSpaceMap);
			Assert.Equal("Luna II", model.FieldName);
			Assert.Equal(901L, response.up_report.report_id);

			server.Reply("ReportBattleDetail.do", string.Format(report, 2, 3));
			ReportBattleDetailResponse next = null;
			Assert.True(Await(done => model.NextBattle(1, 0, 44, 901L, 0, (ok, r) => { next = r; done(ok); })));
			Assert.Equal(Sent(true, "type", "1", "filter", "0", "battle_id", "44", "id", "901", "daily_begin_day_id", "0", "report_disp_type", "1"), server.Queries[1]);
			BattleSceneDataModel nextModel = new BattleSceneDataModel(next);
			Assert.Equal(BattleSceneScript.TeamSide.Defense, nextModel.PlayerTeamSide);
			Assert.Equal("Char", nextModel.UserNameLeftSide);
			Assert.Equal(3, nextModel.NationIdLeftSide);
			Assert.Equal(1, nextModel.GetSideIndex(BattleSceneScript.TeamSide.Attack));
			Assert.False(nextModel.IsSpaceMap);
		}
	}

	// The report screen's entry request follows its tab: quest, daily and quick lists by
	// tab, the battle list by alliance flag, and with no tab nor id the first battle-list page.
	// The screen (ReportMain, told by SceneManager that its request is done) keeps the list of its
	// tab and takes the tab and page from its arguments; the list's view is a prefab, not here.
	[Theory]
	[InlineData(2, "BattleReportQuestBattleList.do", "page", "3")]
	[InlineData(3, "BattleReportDailyBattleList.do", "page", "3")]
	[InlineData(4, "BattleReportQuickBattleList.do", "page", "3")]
	[InlineData(0, "BattleReportBattleList.do", "flag_view_alliance", "1", "page", "3")]
	[InlineData(-1, "BattleReportBattleList.do", "flag_view_alliance", "0", "page", "1")]
	public void ReportEntryRequestFollowsTheTabAndTheScreenKeepsItsList(int tab, string path, params string[] fields)
	{
		using (TestServer server = Serve()) {
			server.Reply(path, "{\"res_code\":0,\"cur_page\":3,\"max_page\":5,\"battle_list\":[]}");
			List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("page", 3), new KeyValuePair<string, object>("flag_view_alliance", 1) };
			if (tab != -1) args.Add(new KeyValuePair<string, object>("tab", tab));
			Engine.AddLevel("report", () => FirstLevel.CreateSceneRoot<ReportMain>("report"));
			ReportTop top = Screens.Make<ReportTop>("ui_report");	// the list's view, open already
			top.gameObject.SetActive(true);
			ReportConnector kept = ReportMain.Connector;
			try {
				Assert.True(SceneManager.ChangeScene("report", SceneManager.Type.Level, false, args.ToArray()));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone));
				Assert.Equal(path, server.Paths[0]);
				Assert.Equal(Sent(true, fields), server.Queries[0]);
				object list = tab == 2 ? kept.BattleReportQuestBattleList : tab == 3 ? kept.BattleReportDailyBattleList
					: tab == 4 ? (object)kept.BattleReportQuickBattleList : kept.BattleReportBattleList;
				Assert.Same(ConnectManager.Response<ServerWebResponse>(), list);
				Assert.Equal(tab == -1 ? ReportMain.ReportTab.ENTRY : (ReportMain.ReportTab)tab, ReportMain.Instance.Tab);
				Assert.Equal(3, ReportMain.Instance.Page);
			} finally {
				Screens.ToTestLevel();
				UnityEngine.Object.Destroy(top.gameObject);
				kept.BattleReportBattleList = null;
				kept.BattleReportQuestBattleList = null;
				kept.BattleReportDailyBattleList = null;
				kept.BattleReportQuickBattleList = null;
				Engine.RunFrames(1);
			}
		}
	}

	// The battle-end result (FinResultMain, told by SceneManager that its request is done)
	// keeps the result of its battle type, and its panel (FinResultManager, or QuickFinResultManager
	// for a quick battle, given as their prefabs, over the common background) shows the end time
	// and the war's name.
	[Theory]
	[InlineData(0, "BattleFinResult.do", "ui_fin_result", "Odessa")]
	[InlineData(5, "BattleQuickFinResult.do", "ui_fin_result_quick", "Duel")]
	public void FinResultKeepsTheResultOfItsBattleTypeAndShowsIt(int battleType, string path, string prefab, string warName)
	{
		using (TestServer server = Serve()) {
			server.Reply(path, "{\"res_code\":0,\"time\":\"2024-05-06 12:00\",\"battle_name\":\"Duel\",\"nation_result\":[{},{}]}");
			Engine.AddLevel("fin_result", () => FirstLevel.CreateSceneRoot<FinResultMain>("fin_result"));
			BgCommon bg = Screens.Make<BgCommon>("bg_common");
			MonoBehaviour panel = battleType == GameDef.BATTLE_TYPE_QUICK ? (MonoBehaviour)Screens.Make<QuickFinResultManager>(prefab) : Screens.Make<FinResultManager>(prefab);
			Engine.AddPrefab("Prefabs/Report/" + prefab, panel.gameObject);
			try {
				bg.gameObject.SetActive(true);
				Assert.True(SceneManager.ChangeScene("fin_result", SceneManager.Type.Level, false, new KeyValuePair<string, object>("battle_id", 8),
					new KeyValuePair<string, object>("battle_type", battleType), new KeyValuePair<string, object>("SelectBattleReportBattleList", new SSvBattleReportBattleList { name = "Odessa" })));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone));
				Engine.RunFrames(2);
				Assert.Equal(path, server.Paths[0]);
				Assert.Same(ConnectManager.Response<ServerWebResponse>(), battleType == GameDef.BATTLE_TYPE_QUICK ? (object)FinResultMain.Connector.BattleQuickFinResult : FinResultMain.Connector.BattleFinResult);
				Transform shown = UIManager.GetUIObject(prefab).transform;
				Assert.Equal("2024/05/06 12:00 " + warName, shown.Find("m_FinTime").GetComponent<UILabel>().text + " " + shown.Find("m_WarName").GetComponent<UILabel>().text);
			} finally {
				Screens.ToTestLevel();
				Engine.AddPrefab("Prefabs/Report/" + prefab, null);
				UnityEngine.Object.Destroy(panel.gameObject);
				UnityEngine.Object.Destroy(bg.gameObject);
				FinResultMain.Connector.BattleFinResult = null;
				FinResultMain.Connector.BattleQuickFinResult = null;
				Engine.RunFrames(1);
			}
		}
	}

	// The quick battle result's ranking: its next button asks for the page after the one shown.
	[Fact]
	public void QuickResultRankingNextButtonGoesToTheFollowingPage()
	{
		TestGame.Boot();
		QuickFinResultManager manager = Screens.Make<QuickFinResultManager>("ui_fin_result_quick");
		QuickFinResultRanking ranking = Screens.Make<QuickFinResultRanking>("ui_fin_result_ranking_quick");
		foreach (string pop in new[] { "m_PopFilter", "m_PopSort" }) ranking.transform.Find(pop).gameObject.AddComponent<UILabel>();
		foreach (string button in new[] { "m_Back01", "m_Back10", "m_BackFirst", "m_Next01", "m_Next10", "m_NextEnd" }) ranking.transform.Find(button).gameObject.AddComponent<NGUIWidgetSwitch>();
		ranking.transform.Find("m_ScrollPanel/m_ScrollPanel").gameObject.AddComponent<UIDraggablePanel>();
		var prefabs = new Dictionary<string, Component> { { "Report/ui_fin_result_ranking_quick", ranking } };
		Screens.Give(prefabs);
		try {
			manager.gameObject.SetActive(true);
			FinResultMain.Connector.BattleQuickFinResult = new BattleQuickFinResultResponse { join_side = 1, nation_result = new SSvReportQuickFinResult[2] };
			QuickFinResultManager.Connector.BattleQuickRanking = new BattleQuickRankingResponse { cur_page = 2, max_page = 5, ranking_item = new SSvRankingPersonal[0] };
			Assert.True(QuickFinResultRanking.Create(null));
			Engine.RunFrames(1);	// the kept ranking is shown: page 2 of 5
			Assert.Equal(2, QuickFinResultManager.curPage);
			Screens.Tap(QuickFinResultRanking.Instance.transform.Find("m_Next01"));
			Assert.Equal(3, QuickFinResultManager.curPage);
		} finally {
			UnityEngine.Object.Destroy(manager.gameObject);
			Screens.TakeBack(prefabs);
			FinResultMain.Connector.BattleQuickFinResult = null;
			Engine.RunFrames(1);
		}
	}

	// The quick battle (BattleQuickMain, its scene's root, with its lobby BattleQuickTop and
	// its room rows as their prefabs give them, over the common background) shows the player and
	// the rooms of its entry request; a row's entry button sends its room's id: an accepted entry
	// shows the rooms it answers with; a refused one clears the stored answer; each leaves the
	// reload button off for its countdown and gives the buttons back.
	[Fact]
	public void QuickBattleListsRoomsAndARefusedEntryClearsTheAnswer()
	{
		using (TestServer server = Serve()) {
			server.Reply("BattleQuickRoomList.do", "{\"res_code\":0,\"info\":{\"matching_range\":\"Lv 10-20\",\"is_reload\":30},"
				+ "\"personal\":{\"user_id\":41,\"user_name\":\"Amuro\",\"user_icon\":5},\"room_list\":[{\"room_id\":3,\"player_num\":\"4vs4\",\"view_state\":2}]}");
			DataContext.SetPlayerIconBaseData(new[] { new SSvPlayerIconBaseData { icon_list = new[] { new SSvPlayerIconItem { id = 5, pic_id = "face_5" } } } });	// base data
			Engine.AddLevel("battle_quick", () => FirstLevel.CreateSceneRoot<BattleQuickMain>("battle_quick"));
			BgCommon bg = Screens.Make<BgCommon>("bg_common");
			BattleQuickTop top = Screens.Make<BattleQuickTop>("battle_quick_top");
			top.transform.Find("m_PanelRoom/m_ScrollPanel").gameObject.AddComponent<UIDraggablePanel>();
			BattleQuickTopRoomList row = Screens.Make<BattleQuickTopRoomList>("room");	// the list's row prefab
			row.gameObject.SetActive(true);
			Screens.Set(top.transform.Find("m_PanelRoom").GetComponent<NGUIScrollPanel>(), "m_ItemPrefab", row.gameObject);
			Engine.AddPrefab("Prefabs/BattleQuick/battle_quick_top", top.gameObject);
			try {
				bg.gameObject.SetActive(true);
				Assert.True(SceneManager.ChangeScene("battle_quick", SceneManager.Type.Level, false));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && BattleQuickMain.Instance.Response != null));
				Engine.RunFrames(2);
				Assert.Equal("BattleQuickRoomList.do", server.Paths[0]);
				Assert.Equal("", server.Queries[0]);
				Transform shown = BattleQuickMain.Instance.TopView.transform;
				Assert.Equal("Amuro Lv 10-20", shown.Find("m_TxtPlayerName").GetComponent<UILabel>().text + " " + shown.Find("m_TxtRange").GetComponent<UILabel>().text);
				Func<Transform> room = () => Assert.Single(shown.GetComponentsInChildren<BattleQuickTopRoomList>(true)).transform;
				Assert.Equal("4vs4", room().Find("m_TxtPlayerNum").GetComponent<UILabel>().text);

				BattleQuickConnector connector = BattleQuickMain.Instance.Connector;
				Func<Collider> entry = () => room().Find("m_BtnEntry").GetComponent<Collider>();
				foreach (string reply in new[] { "{\"res_code\":0,\"personal\":{\"user_name\":\"Amuro\",\"user_icon\":5},\"room_list\":[{\"room_id\":3,\"player_num\":\"5vs4\",\"view_state\":2}]}", "{\"res_code\":4,\"error_msg\":\"full\"}" }) {
					server.Reply("BattleQuickEntry.do", reply);
					int asked = server.Paths.Count;
					Screens.Tap(entry().transform);
					Assert.False(entry().enabled);
					Assert.True(TestGame.RunUntil(() => entry().enabled));
					Assert.Equal("BattleQuickEntry.do", server.Paths[asked]);
					Assert.Equal(Sent(true, "room_id", "3"), server.Queries[asked]);
					Assert.Equal(asked == 2, connector.BattleQuickEntryResponse == null);
					Assert.Equal("5vs4", room().Find("m_TxtPlayerNum").GetComponent<UILabel>().text);
					Assert.False(BattleQuickMain.Instance.TopView.ButtonReload.isEnabled);	// reloading waits for its countdown
				}
			} finally {
				Screens.ToTestLevel();
				Engine.AddPrefab("Prefabs/BattleQuick/battle_quick_top", null);
				foreach (Component part in new Component[] { top, row, bg }) UnityEngine.Object.Destroy(part.gameObject);
				Engine.RunFrames(1);
			}
		}
	}

	// The arena ranking (ColosseumRankingMain, its scene's root, with its view, list and row as
	// their prefabs give them) asks for the portal's page + 1 (the server counts from 1) and shows
	// the page and rows of the reply; its next-page button asks for the next page of the event it
	// entered on (the reply carries no event id) and shows that page's rows.
	[Fact]
	public void ColosseumRankingCountsPagesFromOneAndKeepsTheEventId()
	{
		using (TestServer server = Serve()) {
			server.Reply("EventArenaRankingView.do", "{\"res_code\":0,\"event_id\":0,\"rank\":8,\"cur_page\":2,\"max_page\":4,"
				+ "\"ranking_item\":[{\"rank\":11,\"user_key\":51,\"score_1\":300,\"score_2\":7,\"user_name\":\"Garma\"}]}");
			ColosseumRankingView view = Screens.Make<ColosseumRankingView>("ranking");
			Screens.Fill(view.gameObject.AddComponent<NGUIScrollPanel>());
			view.GetComponent<NGUIScrollPanel>().ScrollPanel.gameObject.AddComponent<UIDraggablePanel>();
			ColosseumRankingItemView row = Screens.Make<ColosseumRankingItemView>("item");
			row.PlayerEvent.gameObject.AddComponent<UISprite>();	// the row's button sprite
			row.gameObject.SetActive(true);
			Screens.Set(view.GetComponent<NGUIScrollPanel>(), "m_ItemPrefab", row.gameObject);
			Dictionary<string, Component> prefabs = new Dictionary<string, Component> {
				{ "Scenes/colosseum_ranking", Screens.Make<ColosseumRankingMain>("colosseum_ranking") },
				{ "Common/bg_common", Screens.Make<BgCommon>("bg_common") }, { "Colosseum/ranking", view } };
			Screens.Give(prefabs);
			try {
				Assert.True(SceneManager.ChangeScene("colosseum_ranking", SceneManager.Type.Object, true,
					new KeyValuePair<string, object>("event_id", 12), new KeyValuePair<string, object>("page", 1)));
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && ColosseumRankingMain.Instance.GetComponent<ColosseumRankingController>() != null));
				Engine.RunFrames(2);
				Assert.Equal(Sent(true, "event_id", "12", "page", "2", "faction", "0", "sort", "1", "offset", "0", "search_user_id", "0", "is_search", "0", "search_word", ""), server.Queries[0]);
				Transform shown = UIManager.GetUIObject("ranking").transform;
				Func<string> rows = () => string.Join(",", Array.ConvertAll(shown.GetComponentsInChildren<ColosseumRankingItemView>(), r => r.Rank + " " + r.PlayerName + " " + r.Point + " " + r.Winning));
				Assert.Equal("11 Garma 300 7", rows());
				Assert.Equal("2/4", shown.Find("dispPage").GetComponent<UILabel>().text);

				server.Reply("EventArenaRankingView.do", "{\"res_code\":0,\"rank\":8,\"cur_page\":3,\"max_page\":4,"
					+ "\"ranking_item\":[{\"rank\":21,\"user_key\":52,\"score_1\":90,\"score_2\":3,\"user_name\":\"Char\"}]}");
				Screens.Tap(shown.Find("toNextPageEvent"));
				Assert.True(TestGame.RunUntil(() => server.Paths.Count == 2 && ConnectManager.IsDone));
				Engine.RunFrames(2);
				Assert.Equal(Sent(true, "event_id", "12", "page", "3", "faction", "0", "sort", "1", "offset", "-1", "search_user_id", "0", "is_search", "0", "search_word", ""), server.Queries[1]);
				Assert.Equal("21 Char 90 3", rows());
				Assert.Equal("3/4", shown.Find("dispPage").GetComponent<UILabel>().text);
			} finally {
				Screens.ToTestLevel();
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(row.gameObject);
			}
		}
	}

	// The raid report list on entry, whose page and rows the list shows and whose row opens
	// its report's detail, and the event-point window's request through its connector, whose reply
	// the window reads.
	[Fact]
	public void RaidReportsAndEventPointsAreFetched()
	{
		using (TestServer server = Serve()) {
			server.Reply("EventAllianceRaidReportList.do", "{\"res_code\":0,\"page\":2,\"page_max\":4,\"reports\":[{\"report_id\":61,\"battle\":{\"battle_result\":1,\"field_name\":\"Jaburo\",\"attack\":{\"user_name\":\"Amuro\",\"point\":350},\"defense\":{\"user_name\":\"Char\"}}}]}");
			PassiveRaidEventReportController reports = Screens.Make<PassiveRaidEventReportController>("report");
			reports.transform.Find("m_ScrollPanel/m_ScrollPanel").gameObject.AddComponent<UIDraggablePanel>();
			ReportItemView item = Screens.Make<ReportItemView>("report_item");	// the list's row prefab
			item.gameObject.SetActive(true);	// active, as a prefab is: its rows wake as they are made
			Screens.Set(reports.transform.Find("m_ScrollPanel").GetComponent<NGUIScrollPanel>(), "m_ItemPrefab", item.gameObject);
			GameObject battleManager = new GameObject("battle_manager");
			battleManager.AddComponent<BattleManager>();
			try {
				reports.Response = Enter<EventAllianceRaidReportListResponse>("event_passive_report", new Dictionary<string, object> { { "event_id", 7 }, { "page", 2 } });
				Assert.Equal(Sent(true, "event_id", "7", "page", "2"), server.Queries[0]);
				reports.EventID = 7;	// as PassiveRaidEventReportMain gives it from the scene's arguments
				reports.gameObject.SetActive(true);
				Engine.RunFrames(2);
				UILabel shown = (UILabel)typeof(ScrollPageView).GetField("dispPage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(reports);
				Assert.Equal("2/4", shown.text);
				ReportItemView row = Assert.Single(reports.GetComponentsInChildren<ReportItemView>(true));
				Assert.Equal("Amuro Char 350 Jaburo", row.PlayerName + " " + row.EnemyName + " " + row.Point + " " + row.Arena);

				// the row's tap asks for its report's detail (the player's own raids), leaves it with the
				// battle_manager scene (its prefab, loaded additively, the one BattleManager) and opens it
				Engine.AddPrefab("Prefabs/Scenes/battle_manager", battleManager);
				server.Reply("EventAllianceRaidReportDetail.do", "{\"res_code\":0,\"battle_script\":\"TURN 0 1\",\"cur_report\":{\"report_id\":61}}");
				SceneManager.Scene detail = Screens.ChangeOf(() => {
					Screens.Tap(row.transform.Find("confirmEvent"));
					TestGame.RunUntil(() => server.Paths.Count == 2 && SceneManager.NextScene != null && SceneManager.NextScene.name == "report_detail");
				}, "report_detail");
				Assert.Equal(Sent(true, "event_id", "7", "id", "61", "flg_own", "1"), server.Queries[1]);
				Assert.Equal("report_detail", detail.name);
				Assert.Equal("TURN 0 1", ((ReportBattleDetailResponse)detail.args["event_detail"]).battle_script);
				Assert.Equal(ReportDetail.ReportEventType.RAID_ALLIANCE, detail.args["event_mode"]);
				Assert.Same(detail.args["event_detail"], BattleManager.ReportBattleDetailResponse);
			} finally {
				UnityEngine.Object.Destroy(reports.gameObject);
				UnityEngine.Object.Destroy(item.gameObject);
				Engine.AddPrefab("Prefabs/Scenes/battle_manager", null);
				UnityEngine.Object.Destroy(battleManager);
				Engine.RunFrames(1);
			}

			EventPointConnector connector = new EventPointConnector();
			server.Reply("EventPointView.do", "{\"res_code\":0,\"event_name\":\"Jaburo\",\"tab_info\":[{\"rank\":3,\"point\":1200,\"point_name\":\"pt\"}]}");
			Assert.True(Await(done => connector.RequestEventPoint(7, -1, done)));
			Assert.Equal(Sent(true, "event_id", "7", "page", "-1"), server.Queries[2]);
			Assert.Equal("Jaburo", connector.m_EventPointViewResponse.event_name);
			Assert.Equal(1200, Assert.Single(connector.m_EventPointViewResponse.tab_info).point);
		}
	}

	// The social map entered as the program enters it (SocialMapMain, its map, camera, prize
	// counter, colony and radar point as their prefabs hold them): the colony map with the saved
	// filters unless a display type is given, the social hub's alliance button's type the alliance
	// map with the alliance filters given; it places the player's own colony (alliance) and one
	// per entry of the answer and shows the filters; the filter window's OK sends the filters shown,
	// keeps them and places the colonies of the answer.
	[Theory]
	[InlineData(-1, "SocialMap.do", "1", "2", "SOCIAL_FILTER_ALLIANCE SOCIAL_FILTER_WAR_LOW")]
	[InlineData(1, "SocialMapAlliance.do", "3", "2", "SOCIAL_FILTER_RECRUIT SOCIAL_FILTER_ALLIANCE_LOW")]
	public void SocialMapEntryPicksTheMapAndItsFilters(int dispType, string path, string filter, string level, string shown)
	{
		using (TestServer server = Serve()) {
			SystemFunction.SaveUserInt(SocialMapMain.filterConditionSaveKeyColonyLeft, 1);
			SystemFunction.SaveUserInt(SocialMapMain.filterConditionSaveKeyColonyRight, 2);
			SystemFunction.SaveUserInt(SocialMapMain.filterConditionSaveKeyAllianceLeft, 1);
			SystemFunction.SaveUserInt(SocialMapMain.filterConditionSaveKeyAllianceRight, 1);
			string name = dispType == 1 ? "alliance_name" : "user_name";
			Func<string, string> answer = others => "{\"res_code\":0,\"filter\":" + filter + ",\"player" + (dispType == 1 ? "_alliance" : "") + "\":{\"" + name + "\":\"Amuro\"},"
				+ "\"alliance_list\":[" + string.Join(",", Array.ConvertAll(others.Split(' '), n => "{\"" + name + "\":\"" + n + "\"}")) + "],\"user_list\":[]}";
			server.Reply(path, answer("Kai Hayato"));
			List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("co_filter_l", 5), new KeyValuePair<string, object>("co_filter_r", 6),
				new KeyValuePair<string, object>("al_filter_l", 3), new KeyValuePair<string, object>("al_filter_r", 2) };
			if (dispType != -1) {	// the social hub's alliance button gives the display type
				SocialController hub = Screens.Make<SocialController>("main");
				hub.gameObject.SetActive(true);
				object type = Screens.ChangeOf(() => Screens.Tap(hub.transform.Find("m_EventSocialAlliance")), "social_map").args["disp_type"];
				Assert.Equal(SocialMapMap.SocialMapType.Alliance, type);
				args.Add(new KeyValuePair<string, object>("disp_type", type));
				UnityEngine.Object.Destroy(hub.gameObject);
			}
			SimMainMenu menu = Screens.Make<SimMainMenu>("main_menu");	// the hub's menu, there under every screen
			menu.gameObject.SetActive(true);
			SocialMapMap map = Screens.Make<SocialMapMap>("panel_main");
			foreach (GameObject button in new[] { map.m_FeedButton, map.m_FilterButton, map.m_UpdateButton, map.m_HomeButton, map.m_SkitReplay }) UIEventListener.Get(button);
			GameObject prize = new GameObject("prize_dialog");
			new GameObject("txt_value").AddComponent<UILabel>().transform.parent = prize.transform;
			GameObject camera = new GameObject("camera_3d");
			camera.AddComponent<Camera>();
			SocialMapColony colony = Screens.Make<SocialMapColony>("colony");
			colony.m_Animation.clip = new AnimationClip { name = "plate" };
			colony.m_Animation.AddClip(colony.m_Animation.clip, "plate");
			colony.m_MeshInstance.gameObject.SetActive(false);	// its atlas is art
			UIEventListener.Get(colony.m_AppealButton);
			GameObject point = new GameObject("radar_point");
			point.AddComponent<UISprite>();
			SortSettingDialog dialog = Screens.Make<SortSettingDialog>("sort_setting_dialog");
			dialog.titleLabel.gameObject.AddComponent<UILocalize>();
			dialog.Window.gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
			Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> {
				{ "Prefabs/Scenes/social_map", Screens.Make<SocialMapMain>("social_map").gameObject }, { "Prefabs/SocialMap/Map/panel_main", map.gameObject },
				{ "Prefabs/SocialMap/Map/prize_dialog", prize }, { "Prefabs/SocialMap/Map/camera_3d", camera }, { "Prefabs/SocialMap/Map/colony", colony.gameObject },
				{ "Prefabs/SocialMap/Map/radar_point", point }, { "Prefabs/SocialMap/Map/radar_line_alliance", new GameObject("radar_line_alliance") },
				{ "Prefabs/SocialMap/Map/cosmic_space_alliance", new GameObject("cosmic_space_alliance") }, { "Prefabs/CardBrowser/sort_setting_dialog", dialog.gameObject } };
			foreach (KeyValuePair<string, GameObject> prefab in prefabs) {
				UnityEngine.Object.DontDestroyOnLoad(prefab.Value);
				Engine.AddPrefab(prefab.Key, prefab.Value);
			}
			SSvWarInfo war = PlayerContext.warInfo;
			PlayerContext.warInfo = null;	// resources with war info would start the chat
			PlayerContext.resource = new SSvResourceInfo();
			try {
				Assert.True(SceneManager.ChangeScene("social_map", SceneManager.Type.Object, false, args.ToArray()));
				SocialMapMap shownMap = null;
				Func<string[]> colonies = () => Array.ConvertAll(Array.FindAll(shownMap.m_ColonyMapColonyRootTransform.GetComponentsInChildren<SocialMapColony>(), c => c.m_Root.activeInHierarchy),
					c => (c.User != null ? c.m_LabelPlayerTop : c.m_LabelAllianceTop).text);
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && SocialMapMain.Instance != null && (shownMap = SocialMapMain.Instance.SocialMap) != null && colonies().Length == 3));
				Assert.Equal(path, server.Paths[0]);
				Assert.Equal(Sent(true, "filter", filter, "filter_level", level), server.Queries[0]);
				Assert.Equal(new[] { "Amuro", "Kai", "Hayato" }, colonies());
				Assert.Equal(shown, shownMap.m_LblFilterL.text + " " + shownMap.m_LblFilterR.text);

				Engine.RunFrames(3);	// the colonies' build ends (the filter waits for it)
				Screens.Tap(shownMap.m_FilterButton.transform);
				server.Reply(path, answer("Sayla"));
				Screens.Tap(UIManager.GetCamera("overlay").GetComponentInChildren<SortSettingDialog>().okEvent);
				Assert.True(TestGame.RunUntil(() => server.Paths.Count == 2 && colonies().Length == 2));
				Assert.Equal(path, server.Paths[1]);
				Assert.Equal(Sent(true, "filter", filter, "filter_level", level), server.Queries[1]);
				Assert.Equal(new[] { "Amuro", "Sayla" }, colonies());
				Assert.Equal(shown, shownMap.m_LblFilterL.text + " " + shownMap.m_LblFilterR.text);
				Assert.Equal(filter + " " + level, dispType == 1 ? SystemFunction.LoadUserInt(SocialMapMain.filterConditionSaveKeyAllianceLeft, 0) + " " + SystemFunction.LoadUserInt(SocialMapMain.filterConditionSaveKeyAllianceRight, 0)
					: SystemFunction.LoadUserInt(SocialMapMain.filterConditionSaveKeyColonyLeft, 0) + " " + SystemFunction.LoadUserInt(SocialMapMain.filterConditionSaveKeyColonyRight, 0));
			} finally {
				Screens.ToTestLevel();
				foreach (KeyValuePair<string, GameObject> prefab in prefabs) {
					Engine.AddPrefab(prefab.Key, null);
					UnityEngine.Object.Destroy(prefab.Value);
				}
				UnityEngine.Object.Destroy(menu.gameObject);
				PlayerContext.resource = null;
				PlayerContext.warInfo = war;
			}
		}
	}

	// The friend screen entered as the program enters it (FriendMain, its window, list, row and
	// dialog put together as their prefabs hold them): the friend list it asks for fills the count
	// and a row per friend; a row's remove, confirmed, sends that friend's account and, its notice
	// closed, asks for the list again, which the server refuses: the count stays and the tabs unlock.
	[Fact]
	public void FriendListShowsItsFriendsAndARowsRemoveSendsThatFriend()
	{
		using (TestServer server = Serve()) {
			server.Reply("FriendList.do", "{\"res_code\":0,\"friend_num\":2,\"max_friend_num\":50,\"world_id\":3,\"world_list\":[{\"world_id\":3,\"is_invite_enable\":1}],\"friend_list\":["
				+ "{\"uniq_id\":5,\"account_id\":\"a31\",\"user_id\":31,\"name\":\"Kai\",\"grade\":\"B\",\"last_access\":7300},{\"uniq_id\":6,\"account_id\":\"a32\",\"user_id\":32,\"name\":\"Hayato\",\"grade\":\"C\",\"last_access\":180000}]}");
			server.Reply("FriendCancel.do", "{\"res_code\":0}");
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/friend"] = Screens.Make<FriendMain>("friend");
			prefabs["Common/bg_common"] = Screens.Make<BgCommon>("bg_common");
			FriendWindow window = Screens.Make<FriendWindow>("friend_window");
			window.friendTabButton.eventReceiver = window.gameObject;
			window.friendTabButton.functionName = "OnTabFriends";
			window.checkboxRoot.AddComponent<BoxCollider>();	// the tabs' collider, off while a request runs
			FriendScrolllistControl list = Screens.Make<FriendScrolllistControl>("friend_list");
			list.transform.Find("scrollPanel/m_ScrollPanel").gameObject.AddComponent<UIDraggablePanel>();
			FriendItem row = Screens.Make<FriendItem>("friend_item");
			FriendItemControl details = Screens.Make<FriendItemControl>("friend_item_details");
			row.detailsItemPrefab = details.gameObject;
			Screens.Set(list.scrollPanel, "m_ItemPrefab", row.gameObject);
			window.scrolllistControlPrefab = list.gameObject;
			foreach (Component part in new Component[] { list, row, details }) part.gameObject.SetActive(true);	// active, as a prefab is
			prefabs["Friend/friend_window"] = window;
			FriendDialog dialog = Screens.Make<FriendDialog>("friend_dialog");
			dialog.windowBase.gameObject.AddComponent<UnityEngine.Animation>().AddClip(new AnimationClip(), "window_open");
			prefabs["Friend/friend_dialog"] = dialog;
			Screens.Give(prefabs);
			try {
				Screens.Texts("FRIEND_PLAY_HOURS = [TIME_01] h\nFRIEND_PLAY_DAYS = [TIME_01] d\n", () => {
					Assert.True(SceneManager.ChangeScene("friend", SceneManager.Type.Object, false));
					FriendItemControl[] rows = null;
					Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && UIManager.GetUIObject("friend_window") != null
						&& (rows = UIManager.GetUIObject("friend_window").GetComponentsInChildren<FriendItemControl>()).Length == 2));
					FriendWindow shown = UIManager.GetUIObject("friend_window").GetComponent<FriendWindow>();
					Assert.Equal(new[] { "FriendList.do" }, server.Paths);
					Assert.Equal("", server.Queries[0]);
					Assert.Equal("2/50", shown.friendCountLabel.text);
					Assert.Equal(new[] { "Kai B 2 h", "Hayato C 2 d" }, Array.ConvertAll(rows, r => r.playerNameLabel.text + " " + r.rankLabel.text + " " + r.lastPlayLabel.text));

					Screens.Tap(rows[1].removeButtonEvent);
					FriendDialog confirm = UIManager.GetUIObject("friend_dialog").GetComponent<FriendDialog>();
					server.Reply("FriendList.do", "{\"res_code\":2,\"error_msg\":\"later\"}");
					Screens.Tap(confirm.rightButtonEvent);
					FriendDialog notice = null;
					Assert.True(TestGame.RunUntil(() => (notice = UIManager.GetUIObject("friend_dialog")?.GetComponent<FriendDialog>()) != null && notice != confirm));
					Assert.Equal("FriendCancel.do", server.Paths[1]);
					Assert.Equal(Sent(true, "friend_id", "a32"), server.Queries[1]);
					Screens.Tap(notice.centerButtonEvent);
					Assert.True(TestGame.RunUntil(() => server.Paths.Count == 3 && shown.checkboxRoot.GetComponent<BoxCollider>().enabled));
					Assert.Equal("FriendList.do", server.Paths[2]);
					Assert.Equal("2/50", shown.friendCountLabel.text);
				});
			} finally {
				Screens.TakeBack(prefabs);
				foreach (Component part in new Component[] { list, row, details }) UnityEngine.Object.Destroy(part.gameObject);
				Screens.ToTestLevel();
			}
		}
	}

	// The friend list's "last played" bucket (FriendDef.GetTimeString): now under a minute,
	// then minutes, hours and days, each rounded down (each row the last second of its bucket).
	[Theory]
	[InlineData(59L, "now")]
	[InlineData(3599L, "59 min")]
	[InlineData(86399L, "23 h")]
	[InlineData(172799L, "1 d")]
	public void FriendLastPlayedFallsInTheRightBucket(long seconds, string shown)
	{
		Screens.Texts("FRIEND_PLAY_NOW = now\nFRIEND_PLAY_MINUTES = [TIME_01] min\nFRIEND_PLAY_HOURS = [TIME_01] h\nFRIEND_PLAY_DAYS = [TIME_01] d\n",
			() => Assert.Equal(shown, FriendDef.GetTimeString(seconds)));
	}

	// The profile entered through ProfileMain (its manager and top screen given as their prefabs
	// hold them) asks for the player's own profile by id and shows it; a comment submitted in its
	// comment input is sent cut at the tenth line and, answered, is kept in the profile and shown.
	[Fact]
	public void ProfileIsFetchedByIdAndTheCommentIsSet()
	{
		int savedUser = PlayerContext.userID;
		using (TestServer server = Serve()) {
			server.Reply("UserProfile.do", "{\"res_code\":0,\"user_id\":42,\"user_name\":\"Sayla\",\"level\":17,\"defeat_rank\":9,\"comment\":\"hi\",\"nation_id\":1020,\"user_char_icon\":5,\"unlock_icon_list\":[1,4]}");
			server.Reply("UserProfileCommentSet.do", "{\"res_code\":0}");
			PlayerContext.userID = 42;	// the player's own profile: its comment can be changed
			DataContext.SetPlayerIconBaseData(new[] { new SSvPlayerIconBaseData { icon_list = new[] { new SSvPlayerIconItem { id = 5, pic_id = "face_5" } } } });	// base data
			DataContext.SetNationBaseData(new[] { new SSvNationBaseData { id = 1020, name = "ZEON" } });
			ProfileTop top = Screens.Make<ProfileTop>("ui_profile_top");
			foreach (string input in new[] { "m_Comment", "m_ColonyName" }) top.transform.Find(input).gameObject.AddComponent<BoxCollider>();
			Screens.Set(top.transform.Find("m_Slide").GetComponent<ReportSlideIO>(), "m_Animations", new AnimationClip[0]);
			Dictionary<string, Component> prefabs = new Dictionary<string, Component> {
				{ "Scenes/profile", Screens.Make<ProfileMain>("profile") }, { "Common/bg_common", Screens.Make<BgCommon>("bg_common") },
				{ "Profile/ui_profile", Screens.Make<ProfileManager>("ui_profile") }, { "Profile/ui_profile_top", top } };
			Screens.Give(prefabs);
			try {
				Assert.True(SceneManager.ChangeScene("profile", SceneManager.Type.Object, false, new KeyValuePair<string, object>("user_id", 42)));
				UIInput comment = null;
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && ProfileTop.Instance != null
					&& (comment = ProfileTop.Instance.transform.Find("m_Comment").GetComponent<UIInput>()).onSubmit != null));
				Assert.Equal(Sent(true, "id", "42"), server.Queries[0]);
				UserProfileResponse profile = ProfileMain.Connector.UserProfile;
				Assert.Equal(17, profile.level);
				Assert.Equal(new[] { 1, 4 }, profile.unlock_icon_list);
				Transform shown = ProfileTop.Instance.transform;
				Assert.Equal("Sayla 9 hi", shown.Find("m_UserName").GetComponent<UILabel>().text + " " + shown.Find("m_Ranking").GetComponent<UILabel>().text + " " + comment.text);

				comment.selected = true;	// typed in and sent as NGUI sends it
				comment.text = "l1\nl2\nl3\nl4\nl5\nl6\nl7\nl8\nl9\nl10\nl11";
				comment.onSubmit(comment.text);
				string cut = "l1\nl2\nl3\nl4\nl5\nl6\nl7\nl8\nl9\nl10";
				Assert.True(TestGame.RunUntil(() => comment.text == cut));
				Assert.Equal("UserProfileCommentSet.do", server.Paths[1]);
				Assert.Equal(Sent(true, "comment", cut), server.Queries[1]);
				Assert.Equal(cut, profile.comment);
			} finally {
				Screens.ToTestLevel();
				Screens.TakeBack(prefabs);
				DataContext.SetPlayerIconBaseData(null);
				PlayerContext.userID = savedUser;
			}
		}
	}

	// The ranking screen entered through RankingMain (its manager, list panel and row given as
	// their prefabs hold them) opens on the personal ranking asked for with the saved sort and
	// faction, shows both on its pickers and a row per entry; its alliance tab asks for the alliance
	// ranking with the same saved sort and faction and shows its rows and pages.
	[Fact]
	public void RankingEntryUsesTheSavedSortAndFaction()
	{
		SSvWarInfo war = PlayerContext.warInfo;
		using (TestServer server = Serve()) {
			SystemFunction.SaveUserInt("RankingSort", 2);
			SystemFunction.SaveUserInt("RankingFaction", 1030);
			DataContext.SetNationBaseData(new[] { new SSvNationBaseData { id = 1010, name = "EFSF" }, new SSvNationBaseData { id = 1020, name = "ZEON" },
				new SSvNationBaseData { id = 1030, name = "OMNI" }, new SSvNationBaseData { id = 1040, name = "ZAFT" } });
			server.Reply("RankingViewPersonal.do", "{\"res_code\":0,\"rank\":5,\"cur_page\":2,\"max_page\":3,\"ranking_item\":[{\"rank\":1,\"user_name\":\"Ramba\",\"user_key\":77,\"total_score\":9000000000},{\"rank\":2,\"user_name\":\"Gato\",\"user_key\":78,\"total_score\":800}]}");
			server.Reply("RankingViewAlliance.do", "{\"res_code\":0,\"cur_page\":1,\"max_page\":4,\"ranking_item\":[{\"rank\":3,\"name\":\"White Base\",\"key\":56,\"total_score\":1234}]}");
			RankingManager tabs = Screens.Make<RankingManager>("ui_ranking");
			foreach (UICheckbox tab in new[] { tabs.transform.Find("m_CkbPersonal").GetComponent<UICheckbox>(), tabs.transform.Find("m_CkbAlliance").GetComponent<UICheckbox>() }) {
				tab.gameObject.AddComponent<BoxCollider>();
				tab.radioButtonRoot = tabs.transform;
				tab.startsChecked = tab.name == "m_CkbPersonal";
			}
			RankingPersonal panel = Screens.Make<RankingPersonal>("ui_ranking_personal");
			foreach (string picker in new[] { "m_PopFaction", "m_PopSort" }) panel.transform.Find(picker).gameObject.AddComponent<UILabel>();
			panel.transform.Find("m_ScrollPanel/m_ScrollPanel").gameObject.AddComponent<UIDraggablePanel>();
			RankingList row = Screens.Make<RankingList>("ranking_item");	// the list's row prefab, its name button labelled
			row.m_NameButton.gameObject.AddComponent<UILabel>();
			row.m_NameButton.gameObject.AddComponent<UISprite>();
			row.gameObject.SetActive(true);
			Screens.Set(panel.transform.Find("m_ScrollPanel").GetComponent<NGUIScrollPanel>(), "m_ItemPrefab", row.gameObject);
			Dictionary<string, Component> prefabs = new Dictionary<string, Component> {
				{ "Scenes/ranking", Screens.Make<RankingMain>("ranking") }, { "Common/bg_common", Screens.Make<BgCommon>("bg_common") },
				{ "Ranking/ui_ranking", tabs }, { "Ranking/ui_ranking_personal", panel } };
			Screens.Give(prefabs);
			try {
				Assert.True(SceneManager.ChangeScene("ranking", SceneManager.Type.Object, false));
				Func<string[]> rows = () => Array.ConvertAll(RankingPersonal.Instance.GetComponentsInChildren<RankingList>(), r => r.m_Number.text + " " + r.m_NameButton.GetComponent<UILabel>().text + " " + r.m_TotalPoint.text);
				Func<string, string> text = name => RankingPersonal.Instance.transform.Find(name).GetComponent<UILabel>().text;
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && RankingPersonal.Instance != null && rows().Length == 2));
				Assert.Equal(Sent(true, "war_planet_key", "0", "faction", "1030", "focus", "0", "sort", "2", "page", "1", "is_search", "1", "search_word", ""), server.Queries[0]);
				Assert.Equal(5, RankingMain.Connector.rankingPersonal.rank);
				Assert.Equal(new[] { "1 Ramba 9000000000", "2 Gato 800" }, rows());
				Assert.Equal("2/3 OMNI RANKING_LABEL_ATTACK", text("m_Page") + " " + text("m_PopFaction") + " " + text("m_PopSort"));

				PlayerContext.warInfo = null;	// the player's alliance (resources with war info would start the chat)
				PlayerContext.resource = new SSvResourceInfo { alliance_id = 56 };
				RankingManager.CkbAlliance.isChecked = true;	// the alliance tab, tapped
				Assert.True(TestGame.RunUntil(() => rows().Length == 1));
				Assert.Equal("RankingViewAlliance.do", server.Paths[1]);
				Assert.Equal(Sent(true, "war_planet_key", "0", "faction", "1030", "sort", "2", "page", "1", "is_search", "1", "search_word", ""), server.Queries[1]);
				Assert.Equal(new[] { "3 White Base 1234" }, rows());
				Assert.Equal("1/4 RANKING_LABEL_ALLIANCE", text("m_Page") + " " + text("m_TabLabel"));
			} finally {
				Screens.ToTestLevel();
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(row.gameObject);
				PlayerContext.resource = null;
				PlayerContext.warInfo = war;
			}
		}
	}

	// The notification settings entered through OptionNotificationMain (its background, screen
	// and category row given as their prefabs hold them) read the server's options into OptionContext
	// (anything but "0" is on, unknown keys ignored) and show them: the on/off pairs and a row per
	// push category of the base data. A tap on the CP notice's "on" and a row unticked are kept in
	// OptionContext; Back sends them as "key,value" pairs (the two fixed keys, then each category)
	// and, answered, leaves for the scene before.
	[Fact]
	public void NotificationOptionsAreReadIntoTheContextAndSentBack()
	{
		SSvOptionBaseData[] savedBase = DataContext.OptionBaseData;
		using (TestServer server = Serve()) {
			DataContext.SetOptionBaseData(new[] {
				new SSvOptionBaseData { id = 2, param_name = "pushcat_war", name = "War" },
				new SSvOptionBaseData { id = 1, param_name = "pushcat_build", name = "Build" },
				new SSvOptionBaseData { id = 3, param_name = "sound" },
			});
			server.Reply("OptionGet.do", "{\"res_code\":0,\"param_array\":[{\"key\":\"cp_notify\",\"val\":\"0\"},{\"key\":\"push_enable\",\"val\":\"\"},{\"key\":\"pushcat_build\",\"val\":\"1\"},{\"key\":\"pushcat_war\",\"val\":\"0\"},{\"key\":\"sound\",\"val\":\"1\"}]}");
			server.Reply("OptionSet.do", "{\"res_code\":0}");
			Dictionary<string, Component> prefabs = new Dictionary<string, Component>();
			prefabs["Scenes/option_notification"] = Screens.Make<OptionNotificationMain>("option_notification");
			prefabs["Common/bg_common"] = Screens.Make<BgCommon>("bg_common");
			OptionNotificationUI ui = Screens.Make<OptionNotificationUI>("ui_option_notification");
			Func<string, bool, UICheckbox> radio = (name, on) => {	// an on/off entry: its checkbox, value and listener
				GameObject go = new GameObject(name);
				go.transform.parent = ui.transform;
				go.AddComponent<OptionOnOffValue>().isOn = on;
				go.AddComponent<BoxCollider>();
				return go.AddComponent<UICheckbox>();
			};
			ui.m_CheckboxNotify = new[] { radio("notify_on", true), radio("notify_off", false) };
			ui.m_CheckboxPushEnable = new[] { radio("push_on", true), radio("push_off", false) };
			ui.m_EventListener_CkbNotify = Array.ConvertAll(ui.m_CheckboxNotify, c => UIEventListener.Get(c.gameObject));
			ui.m_EventListener_CkbPushEnable = Array.ConvertAll(ui.m_CheckboxPushEnable, c => UIEventListener.Get(c.gameObject));
			OptionPushNoticeDialogItem item = Screens.Make<OptionPushNoticeDialogItem>("item");
			item.m_Checkbox.gameObject.AddComponent<BoxCollider>();
			GameObject asset = new GameObject("asset");	// the row prefab: active, but out of the scene, so it never starts
			asset.SetActive(false);
			UnityEngine.Object.DontDestroyOnLoad(asset);
			item.transform.parent = asset.transform;
			item.gameObject.SetActive(true);
			ui.m_ItemPrefab = item.gameObject;
			prefabs["Option/ui_option_notification"] = ui;
			Screens.Give(prefabs);
			try {
				Screens.ToTestLevel();
				Assert.True(SceneManager.ChangeScene("t_screen", SceneManager.Type.Level, true));	// the scene Back returns to
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone));
				Assert.True(SceneManager.ChangeScene("option_notification", SceneManager.Type.Object, true));
				// frames at the game's own pace (30 a second) while the entry request runs, so that, as on a
				// device, its answer is in before the half-second fade-out ends and the screen reads it
				Assert.True(TestGame.RunUntil(() => { System.Threading.Thread.Sleep(33); return ConnectManager.IsDone; }));
				OptionPushNoticeDialogItem[] rows = null;
				Assert.True(TestGame.RunUntil(() => SceneManager.IsDone && UIManager.GetUIObject("ui_option_notification") != null
					&& (rows = UIManager.GetUIObject("ui_option_notification").GetComponentsInChildren<OptionPushNoticeDialogItem>()).Length == 2));
				OptionNotificationUI shown = UIManager.GetUIObject("ui_option_notification").GetComponent<OptionNotificationUI>();
				Assert.Equal(new[] { "OptionGet.do" }, server.Paths);
				Assert.Equal(Sent(false, "account", Account), server.Queries[0]);
				Assert.False(OptionContext.notificationCPItem);
				Assert.True(OptionContext.pushEnabled);
				Assert.False(OptionContext.getPushNoticeTypeEnable("sound"));
				Assert.Equal(new[] { false, true, true, false }, Array.ConvertAll(new[] { shown.m_CheckboxNotify[0], shown.m_CheckboxNotify[1], shown.m_CheckboxPushEnable[0], shown.m_CheckboxPushEnable[1] }, c => c.isChecked));
				Assert.Equal(new[] { "Build True", "War False" }, Array.ConvertAll(rows, r => r.m_LabelName.text + " " + r.m_Checkbox.isChecked));

				shown.m_CheckboxNotify[0].isChecked = true;	// NGUI's click on the CP notice's "on"
				Screens.Tap(shown.m_EventListener_CkbNotify[0]);
				rows[0].m_Checkbox.isChecked = false;	// the build row unticked
				Assert.True(OptionContext.notificationCPItem);
				Assert.False(OptionContext.getPushNoticeTypeEnable("pushcat_build"));
				Screens.Tap(shown.m_EventListener_BtnBack);
				Assert.True(TestGame.RunUntil(() => server.Paths.Count == 2 && SceneManager.IsDone && SceneManager.IsCurrentScene("t_screen")));
				Assert.Equal("OptionSet.do", server.Paths[1]);
				Assert.Equal(Sent(false, "account", Account, "p", "cp_notify,1", "p", "push_enable,1", "p", "pushcat_build,0", "p", "pushcat_war,0"), server.Queries[1]);
			} finally {
				Screens.ToTestLevel();
				Screens.TakeBack(prefabs);
				UnityEngine.Object.Destroy(asset);
			}
		}
		DataContext.SetOptionBaseData(savedBase);
	}
}
