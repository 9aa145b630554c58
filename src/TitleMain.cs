/*
 * Runs the title screen as a per-frame state machine: Update executes m_Proc.Func, and each state
 * method moves on by assigning the next one. Start hands over to Unload, then Init builds the UI,
 * stage and fade-in. WaitFadeIn waits for both the fade and the world-select response stored by
 * SendCompleteConnect, then either opens account-reset dialogs, reports a network error, or shows
 * the touch prompt. WaitTouch shows the EULA when its version changed, then a web view, and
 * WaitWebViewEnd reveals the buttons and enters Process. Button handlers act only while the state
 * is Process and clear it so repeated clicks are ignored.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TitleMain : SingletonBase<TitleMain>
{
	/// <summary>
	/// Asset folder for the title prefabs; joined with file names such as "opening_panel.prefab"
	/// and "opening_camera".
	/// </summary>
	private const string path = "Assets/Resources/Prefabs/Title/";
	/// <summary>
	/// Hierarchy prefix inside the opening panel used for UI lookups, e.g. prfb + "anc_left" +
	/// "/btn_start".
	/// </summary>
	private const string prfb = "opening_panel/animation_null/ui_title/";
	/// <summary>
	/// Empty until Init sets it to "anc_left", so every lookup built from it must run after Init.
	/// </summary>
	private string AncLeftName = string.Empty;
	/// <summary>
	/// Child path under the left anchor whose objects supply the button and label positions used
	/// when an account exists.
	/// </summary>
	private string TakeoverName = "/root_btn/no_takeover";

	/// <summary>
	/// Holds the current state in Func; the click handlers compare Func with Process to decide
	/// whether input is accepted.
	/// </summary>
	private Procedure m_Proc = new Procedure();
	private LoginConnector m_LoginConnector = new LoginConnector();
	/// <summary>
	/// Set by SendCompleteConnect; when null, WaitFadeIn skips every account check and
	/// LastLoginWorld stays null.
	/// </summary>
	private CommonWorldSelectResponse m_WorldSelect = null;
	/// <summary>
	/// Becomes true once any listed world has a nonzero is_regist_user and never goes back to
	/// false; passed on to LoginUtil.SetContextFromWorldInfo.
	/// </summary>
	private	bool m_RegisteredWorldExist = false;
	/// <summary>
	/// World whose id equals the saved login world; null when there is no account, list or match,
	/// which sends OnClickStart to world selection.
	/// </summary>
	private SSvWorldInfo LastLoginWorld = null;
	/// <summary>
	/// Set only by SendCompleteConnect; WaitFadeIn cannot get past the fade until it is true or a
	/// network exception appears.
	/// </summary>
	private	bool m_ResponseFlg = false;
	/// <summary>
	/// Set by the screen button's click handler and reset by WaitTouch when consumed.
	/// </summary>
	private	bool m_ScreenTouched = false;
	/// <summary>
	/// Extra work run by Process every frame; used to retry account registration.
	/// </summary>
	private	Action m_ProcessDelegate;

	/// <summary>
	/// Root for the camera and stage, parented to this object and destroyed in OnSingletonDestroy.
	/// </summary>
	private GameObject object3d;

	void Start()
	{
		// Unload only hands over to Init, so Init runs on the frame after the first Update.
		m_Proc.Func = Unload;
	}

	void Update()
	{
		m_Proc.Execute();
	}

	/// <summary>
	/// タイトル画面にシーン遷移する際のサーバエラーを捌くハンドラです。
	/// </summary>
	public static bool ErrorHandler_RequestTitle(ServerWebResponse response)
	{
		// アカウントとサーバの情報が食い違っていた場合
		if(response.res_code == 205)
		{
			// Clears the saved account and sets the world to -1, which matches no world id in
			// WaitFadeIn's lookup.
			SaveContext.loginAccount = string.Empty;
			SaveContext.loginWorld = -1;
		}

		return true;
	}

	protected override void OnSingletonAwake()
	{
		StaticManager.Initialize();

		TutorialManager.ClearSequence();
		// Runs at singleton creation, so the title starts with no loaded bundles and a cleared
		// tutorial sequence.
		AssetBundleData.UnloadAll();
	}

	protected override void OnSingletonDestroy()
	{
		// Null when Init never ran.
		if(object3d != null)
		{
			GameObject.Destroy(object3d);
		}
		// Removes everything created under the "title" group, including the opening panel and any
		// takeover window.
		UIManager.ClearGroup("title");
		// Stops any login, registration or transfer request still in flight when the title is torn
		// down.
		if(m_LoginConnector != null && m_LoginConnector.IsConnecting)
		{
			m_LoginConnector.Abort();
		}
	}

	void SendCompleteFadein()
	{
	}

	void SendCompleteConnect()
	{
		m_WorldSelect = ConnectManager.Response<CommonWorldSelectResponse>();
		// Any single world with a nonzero is_regist_user is enough to set the flag.
		if(m_WorldSelect != null && m_WorldSelect.world_list != null)
		{
			foreach(SSvWorldInfo world in m_WorldSelect.world_list)
			{
				if(world.is_regist_user != 0)
				{
					m_RegisteredWorldExist = true;
				}
			}
		}
		// Set even when the response is null, so WaitFadeIn proceeds and simply skips the account
		// checks.
		m_ResponseFlg = true;
	}

	void SendCompleteAssetBundle()
	{
	}

	void SendCompleteFadeout()
	{
	}

	void SendMessageBack()
	{
		// Application.Quit runs only from the delegate passed to the confirmation dialog.
		ConfirmDialog.Open(Localization.instance.Get("TITLE_LABEL_CONFIRM_QUIT"), "overlay", null, null, null, delegate() {
			Application.Quit();
		});
	}

	void Unload()
	{
		m_Proc.Func = Init;
	}

	void Init()
	{
		// Grouping under "title" lets OnSingletonDestroy remove the panel with one ClearGroup
		// call.
		UIManager.BeginGroup("title");
		UIManager.InstantiatePanel(path + "opening_panel.prefab", "ui");
		UIManager.EndGroup();

		object3d = new GameObject("object_3d");
		object3d.transform.parent = transform;
		SystemFunction.Instantiate(path + "opening_camera", object3d.transform);
		SystemFunction.Instantiate(path + "opening_stage",  object3d.transform);
		NGUITools.SetLayer(object3d, LayerMask.NameToLayer("object"));

		AssetBundleManager.Load("title", null);

		// Must be set before any prfb + AncLeftName lookup below.
		AncLeftName = "anc_left";

		// Handlers are attached while the buttons are still hidden; each ignores clicks until the
		// state reaches Process.
		UIManager.GetUIObject(prfb + AncLeftName + "/btn_start").GetComponent<UIEventListener>().onClick	+= this.OnClickStart;
		UIManager.GetUIObject(prfb + AncLeftName + "/btn_option").GetComponent<UIEventListener>().onClick	+= this.OnClickOption;
		UIManager.GetUIObject(prfb + AncLeftName + "/btn_world").GetComponent<UIEventListener>().onClick	+= this.OnClickWorld;

		// Only the loading indicator starts visible; later states reveal the touch prompt and then
		// the buttons.
		UIManager.GetUIObject(prfb + AncLeftName + "/now_loading").SetActive(true);
		UIManager.GetUIObject(prfb + AncLeftName + "/touch_screen").SetActive(false);
		UIManager.GetUIObject(prfb + AncLeftName + "/btn_start").SetActive(false);
		UIManager.GetUIObject(prfb + AncLeftName + "/btn_start_input").SetActive(false);
		UIManager.GetUIObject(prfb + AncLeftName + "/btn_option").SetActive(false);
		UIManager.GetUIObject(prfb + AncLeftName + "/btn_world").SetActive(false);

		UIManager.GetUIObject(prfb + AncLeftName + "/btn_takeover").SetActive(false);
		UIManager.GetUIObject(prfb + AncLeftName + "/btn_del_account").SetActive(false);
		UIManager.GetUIObject(prfb + AncLeftName + "/label_world").SetActive(false);

		UIManager.GetUIObject(prfb + "anc_center/btn_screen").SetActive(false);

		// Loads sim_main additively only when it is not already present.
		if(SceneManager.IsExistScene("sim_main") == false)
		{
			SceneManager.LoadAdditive("sim_main");
		}

		// Starts fully black and fades to clear over 0.5 seconds; WaitFadeIn polls Fade.IsDone.
		Fade.SetColor(UnityEngine.Color.black);
		Fade.Start(Color.clear, 0.5f);
		m_Proc.Func = WaitFadeIn;
	}

	void WaitFadeIn()
	{
		// Repeats every frame until the fade ends and either the response or a network exception
		// is available.
		if(Fade.IsDone == true)
		{
			if(m_ResponseFlg == true)
			{
				QuestTreeMapCell.ResetAllCell();

				// Account checks need both a saved account and a response.
				if(string.IsNullOrEmpty(SaveContext.loginAccount) == false && m_WorldSelect != null)
				{
					// flag_pass decides whether the reset happens at once and whether a data
					// takeover is offered.
					if(m_WorldSelect.flag_other_platform != BoolFlag.OFF)
					{
						// 利用プラットフォーム不一致により、利用不可
						TitleDialogConfirmClearAccount.Create(TitleDialogConfirmClearAccount.MODE.CROSS_PLATFORM, SaveContext.loginAccount, m_WorldSelect.flag_pass != BoolFlag.OFF, delegate()
						{
							// With flag_pass set the account is cleared immediately; otherwise the
							// user confirms, and declining still returns to the title with a
							// message.
							if(m_WorldSelect.flag_pass != BoolFlag.OFF)
							{
								SaveContext.loginAccount = string.Empty;
								SaveContext.loginWorld = -1;
								SimpleDialog.Open(Localization.instance.Get("TITLE_MESSAGE_ACCOUNT_RESET_DONE"), "overlay", null, SceneManager.ReturnTitle);
							}
							else
							{
								ConfirmDialogL.Open(Localization.instance.Get("TITLE_MESSAGE_CONFIRM_ACCOUNT_RESET"), "overlay", null, null, null, delegate()
								{
									SaveContext.loginAccount = string.Empty;
									SaveContext.loginWorld = -1;
									SimpleDialogL.Open(Localization.instance.Get("TITLE_MESSAGE_ACCOUNT_RESET_DONE_WITH_TRANSFER"), "overlay", null, SceneManager.ReturnTitle);
								}
								, delegate()
								{
									SimpleDialogL.Open(Localization.instance.Get("TITLE_MESSAGE_NEED_ACCOUNT_RESET"), "overlay", null, SceneManager.ReturnTitle);
								});
							}
						}
						, delegate()
						{
							// データ引継ぎ可能な場合は実行
							if(m_WorldSelect.flag_pass != BoolFlag.OFF)
							{
								// データ引継ぎ画面起動
								OpenWindowTakeover(SaveContext.loginAccount, delegate(GameObject wb)
								{
									// リセットダイアログ起動
									SimpleDialogL.Open(Localization.instance.Get("TITLE_MESSAGE_NEED_ACCOUNT_RESET"), "overlay", null, SceneManager.ReturnTitle);
								}
								, delegate(ServerWebResponse resp)
								{
									NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.TITLE_TRANSFER_FAIL, resp.exception, SceneManager.ReturnTitle);
									return(true);
								});
							}
							else
							{
								// リセットダイアログ起動
								SimpleDialogL.Open(Localization.instance.Get("TITLE_MESSAGE_NEED_ACCOUNT_RESET"), "overlay", null, SceneManager.ReturnTitle);
							}
						}
						, delegate()
						{
							// 規約ページ
							UIManager.BeginGroup("title_webview");
							// Terms page; its close button clears only the "title_webview" group.
							GameObject webview_window = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Title/panel_title_webview.prefab", "overlay");
							TitleWebView view = webview_window.GetComponentInChildren<TitleWebView>();
							view.ButtonCloseDelegate += delegate() {
								UIManager.ClearGroup("title_webview");
							};
							view.ChangeSceneDelegate = null;

							UIManager.EndGroup();
						});
						// WaitAccountClearDialog is empty, so the title stays parked until a
						// dialog returns to the title.
						m_Proc.Func = WaitAccountClearDialog;
						return;
					}
					else
					if(m_WorldSelect.flag_fail != BoolFlag.OFF)
					{
						// 違うUUIDでログイン済のアカウントによりアカウント不一致
						TitleDialogConfirmClearAccount.Create(TitleDialogConfirmClearAccount.MODE.UUID_MISMATCH, SaveContext.loginAccount, m_WorldSelect.flag_pass != BoolFlag.OFF, delegate()
						{
							if(m_WorldSelect.flag_pass != BoolFlag.OFF)
							{
								SaveContext.loginAccount = string.Empty;
								SaveContext.loginWorld = -1;
								SimpleDialog.Open(Localization.instance.Get("TITLE_MESSAGE_ACCOUNT_RESET_DONE"), "overlay", null, SceneManager.ReturnTitle);
							}
							else
							{
								ConfirmDialogL.Open(Localization.instance.Get("TITLE_MESSAGE_CONFIRM_ACCOUNT_RESET"), "overlay", null, null, null, delegate()
								{
									SaveContext.loginAccount = string.Empty;
									SaveContext.loginWorld = -1;
									SimpleDialogL.Open(Localization.instance.Get("TITLE_MESSAGE_ACCOUNT_RESET_DONE_WITH_TRANSFER"), "overlay", null, SceneManager.ReturnTitle);
								}
								, delegate()
								{
									SimpleDialogL.Open(Localization.instance.Get("TITLE_MESSAGE_NEED_ACCOUNT_RESET"), "overlay", null, SceneManager.ReturnTitle);
								});
							}
						}
						, delegate()
						{
							// データ引継ぎ可能な場合は実行
							if(m_WorldSelect.flag_pass != BoolFlag.OFF)
							{
								// データ引継ぎ画面起動
								OpenWindowTakeover(SaveContext.loginAccount, delegate(GameObject wb)
								{
									// リセットダイアログ起動
									SimpleDialogL.Open(Localization.instance.Get("TITLE_MESSAGE_NEED_ACCOUNT_RESET"), "overlay", null, SceneManager.ReturnTitle);
								}
								, delegate(ServerWebResponse resp)
								{
									NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.TITLE_TRANSFER_FAIL, resp.exception, SceneManager.ReturnTitle);
									return(true);
								});
							}
							else
							{
								// リセットダイアログ起動
								SimpleDialogL.Open(Localization.instance.Get("TITLE_MESSAGE_NEED_ACCOUNT_RESET"), "overlay", null, SceneManager.ReturnTitle);
							}
						}
						, delegate()
						{
							// 規約ページ
							UIManager.BeginGroup("title_webview");
							GameObject webview_window = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Title/panel_title_webview.prefab", "overlay");
							TitleWebView view = webview_window.GetComponentInChildren<TitleWebView>();
							view.ButtonCloseDelegate += delegate() {
								UIManager.ClearGroup("title_webview");
							};
							view.ChangeSceneDelegate = null;
							UIManager.EndGroup();
						});
						m_Proc.Func = WaitAccountClearDialog;
						return;
					}
					else
					if(m_WorldSelect.world_list != null)
					{
						// Takes the first matching world; a saved world of -1 matches none and
						// leaves LastLoginWorld null.
						foreach(SSvWorldInfo world in m_WorldSelect.world_list)
						{
							if(world.world_id == SaveContext.loginWorld)
							{
								LastLoginWorld = world;
								break;
							}
						}
					}
				}

				UIManager.GetUIObject(prfb + AncLeftName + "/now_loading").SetActive(false);
				UIManager.GetUIObject(prfb + AncLeftName + "/touch_screen").SetActive(true);

				UIManager.GetUIObject(prfb + "anc_center/btn_screen").SetActive(true);
				// Adds the handler each time this branch runs; it only raises a flag that
				// WaitTouch consumes.
				UIManager.GetUIObject(prfb + "anc_center/btn_screen").GetComponent<UIEventListener>().onClick += delegate(GameObject go)
				{
					m_ScreenTouched = true;
				};
				VelreniaNoahFacade.Instance.OpenBanner();

				m_Proc.Func = WaitTouch;
			}
			else
			if(ConnectManager.IsDone == true && ServerWebAccessManager.Instance(SERVER_TYPE.SIM).Exception != null)
			{
				NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.TITLE_FATAL, ServerWebAccessManager.Instance(SERVER_TYPE.SIM).Exception, SceneManager.ReturnTitle);
				// Error does nothing, halting the title while the network dialog returns to it.
				m_Proc.Func = Error;
			}
		}
	}

	void WaitTouch()
	{
		if(m_ScreenTouched == true)
		{
			// Reset so one tap is consumed only once.
			m_ScreenTouched = false;

			UIManager.GetUIObject(prfb + AncLeftName + "/touch_screen").SetActive(false);
			UIManager.GetUIObject(prfb + "anc_center/btn_screen").SetActive(false);

			// Deferred so it can run immediately or after the EULA is accepted.
			Action ViewTitleWabview = delegate()
			{
				GameObject obj = UIManager.GetUIObject("opening_panel").transform.FindChild("animation_null/ui_title/" + AncLeftName + "/title_image_anim").gameObject;
				if(obj != null)
				{
					// タイトルアニメーションの最終フレームの状態に移動させる
					AnimationState state = obj.GetComponent<Animation>()["title_image_anim_a"];
					// Setting time to length jumps the title animation to its last frame, so the
					// title looks finished behind the web view.
					state.time = state.length;
					// ActiveControllView以下のオブジェクトを全てActiveにする
					foreach(GameObject target in obj.GetComponent<ActiveControllView>().activeTargetList)
					{
						target.SetActive(true);
					}
				}
				// ロゴを表示する
				obj = UIManager.GetUIObject("opening_panel").transform.FindChild("animation_null/ui_title/" + AncLeftName + "/spr_title_logo").gameObject;
				obj.SetActive(true);

				// サブ・アカ通知などのページ
				UIManager.BeginGroup("title_webview");
				GameObject webview_window = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Title/panel_title_webview.prefab", "overlay");
				TitleWebView view = webview_window.GetComponentInChildren<TitleWebView>();
				view.ButtonCloseDelegate += delegate() {
					UIManager.ClearGroup("title_webview");
				};
				view.ChangeSceneDelegate += delegate(Action action) {
					// The scene change logs in first, and only with a registered last world and a
					// saved account; the action runs only after a successful login.
					if(LastLoginWorld != null && LastLoginWorld.is_regist_user != BoolFlag.OFF && string.IsNullOrEmpty(SaveContext.loginAccount) == false)
					{
						LoginUtil.SetContextFromWorldInfo(LastLoginWorld, m_RegisteredWorldExist);
						m_LoginConnector.RequestLogin(SaveContext.loginAccount, SaveContext.language, delegate(bool success) {
							if(success == true) {
								VelreniaNoahFacade.Instance.SetGUID();
								action();
							}
						});
					}
				};
				UIManager.EndGroup();
			};

			// EULAが更新されていたらEULAウィンドウを出してOKされるまで進行させない

			int eula_saved_update = SystemFunction.LoadInt("EULA_UPDATE", 0);
			int eula_update = -1;

			TextAsset asset = ResourceLoader.Load("Assets/Application/Texts/Title/eula.txt") as TextAsset;
			if(asset != null){
				string[] lines = asset.text.Split('\n');
				if(lines.Length > 0){
					// The first line holds the version; e.g. "3" against a saved 0 shows the
					// first-time text, against a saved 2 the update text.
					eula_update = int.Parse( lines[0].Replace("\n",string.Empty));
				}
			}

			// Any difference, including a missing file, opens the EULA.
			if( eula_saved_update != eula_update)
			{
				// EULAを開く
				UIManager.BeginGroup("window_eula");
				{
					GameObject window_eula = UIManager.Instantiate("Assets/Resources/Prefabs/Title/window_eula.prefab", "ui_fore");
					if( eula_saved_update == 0 ){
						window_eula.GetComponent<TitleEulaView>().m_Message.text = Localization.instance.Get("TITLE_TITLE_EULA");
					}else{
						window_eula.GetComponent<TitleEulaView>().m_Message.text = Localization.instance.Get("TITLE_TITLE_EULA_UPDATE");
					}
					window_eula.GetComponent<TitleEulaView>().m_BtnOk.onClick = delegate(GameObject go) {
						// Stores only positive versions, so -1 is never saved; then shows the web
						// view and waits for it.
						if( eula_update > 0){
							SystemFunction.SaveInt("EULA_UPDATE", eula_update);
						}

						window_eula.GetComponent<TitleEulaView>().m_Window.Close();

						ViewTitleWabview();

						m_Proc.Func = WaitWebViewEnd;
					};
					window_eula.GetComponent<TitleEulaView>().m_Window.Locked = true;
				}
				UIManager.EndGroup();
			}
			else{
				ViewTitleWabview();

				m_Proc.Func = WaitWebViewEnd;
			}
		}
	}

	void WaitWebViewEnd()
	{
		// The web view's close button clears its group, which ends this wait.
		if(UIManager.IsExist("panel_title_webview") == false)
		{
			UIManager.GetUIObject(prfb + AncLeftName + "/touch_screen").SetActive(false);

			// Shows the download window while FIRST_STARTING is 0 or unset; nothing in this class
			// writes that key.
			if(SystemFunction.LoadInt("FIRST_STARTING", 0) == 0)
			{
				UIManager.BeginGroup("window_download");
				UIManager.Instantiate("Assets/Resources/Prefabs/Title/window_download.prefab", "ui_fore");
				UIManager.EndGroup();
			}

			UIManager.GetUIObject(prfb + AncLeftName + "/btn_start").SetActive(true);
			UIManager.GetUIObject(prfb + AncLeftName + "/btn_option").SetActive(true);

			// With an account, the world label and world button appear and the buttons move to the
			// no_takeover positions; without one, the takeover button appears instead.
			if(string.IsNullOrEmpty(SaveContext.loginAccount) == false)
			{
				if(LastLoginWorld != null)
				{
					UIManager.GetUIObject(prfb + AncLeftName + "/label_world/world_name").GetComponent<UILabel>().text = LastLoginWorld.world_name;
					UIManager.GetUIObject(prfb + AncLeftName + "/label_world").SetActive(true);
					UIManager.GetUIObject(prfb + AncLeftName + "/label_world").transform.localPosition = UIManager.GetUIObject(prfb + AncLeftName + TakeoverName + "/label_world").transform.localPosition;
				}

				UIManager.GetUIObject(prfb + AncLeftName + "/btn_world").SetActive(true);
				UIManager.GetUIObject(prfb + AncLeftName + "/btn_option").transform.localPosition = UIManager.GetUIObject(prfb + AncLeftName + TakeoverName + "/btn_option").transform.localPosition;
				UIManager.GetUIObject(prfb + AncLeftName + "/btn_start").transform.localPosition   = UIManager.GetUIObject(prfb + AncLeftName + TakeoverName + "/btn_start").transform.localPosition;
				UIManager.GetUIObject(prfb + AncLeftName + "/btn_world").transform.localPosition   = UIManager.GetUIObject(prfb + AncLeftName + TakeoverName + "/btn_world").transform.localPosition;
			}
			else
			{
				UIManager.GetUIObject(prfb + AncLeftName + "/btn_takeover").SetActive(true);
				UIManager.GetUIObject(prfb + AncLeftName + "/btn_takeover").GetComponent<UIEventListener>().onClick	+= this.OnClickTakeover;
			}

			// Entering Process enables the click handlers.
			m_Proc.Func = Process;
		}
	}

	void Process()
	{
		if(m_ProcessDelegate != null)
		{
			m_ProcessDelegate();
		}
	}

	void Error()
	{
	}

	void WaitAccountClearDialog()
	{
	}

	void OnClickStart(GameObject go)
	{
		SeManager.PlaySE(AudioCueType.SE_UI_2ND_DECIDE);

		// Accepts the click only when idle; clearing Func blocks further clicks while the request
		// or scene change runs.
		if(m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		m_Proc.Func = null;

		// No account means registration, a missing world means world selection, otherwise the
		// prologue or a login.
		if(string.IsNullOrEmpty(SaveContext.loginAccount) == true)
		{
			// アカウントがないので新規作成
			m_LoginConnector.RequestRegisterAccount(BundleInfo.GetUUID(), callback_RequestRegisterAccount, errHandler_RequestRegisterAccount);
		}
		else
		if(LastLoginWorld == null)
		{
			// アカウントがあるがワールドがないので町に行けない（管理局行き）
			SceneManager.ChangeScene("login_select_world", SceneManager.Type.Object, false);
		}
		else
		{
			// 前回のログインワールドを使用してプロローグや町に行く
			LoginUtil.SetContextFromWorldInfo(LastLoginWorld, m_RegisteredWorldExist);
			if(LoginUtil.ShouldJumpToPrologue(LastLoginWorld))
			{
				// 未登録ワールドに入ってしまったのでプロローグから開始する
				SceneManager.ChangeScene("prologue", SceneManager.Type.Object, true, new KeyValuePair<string,object>("world", LastLoginWorld));
			}
			else
			{
				// プロローグ終了済み（＝町に行ける）
				PlayerContext.userID = LastLoginWorld.user_id;
				// callback_WaitRequestLogin restores Process on failure so the buttons work again.
				m_LoginConnector.RequestLogin(SaveContext.loginAccount, SaveContext.language, callback_WaitRequestLogin);
			}
		}
	}

	void OnClickOption(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		// Same guard as OnClickStart.
		m_Proc.Func = null;

		SceneManager.ChangeScene("option", SceneManager.Type.Object, true);
	}

	void OnClickWorld(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		// Same guard as OnClickStart.
		m_Proc.Func = null;

		SceneManager.ChangeScene("login_select_world", SceneManager.Type.Object, false);
	}

	void OnClickTakeover(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		m_Proc.Func = null;

		// 引継ぎ画面を開く
		OpenWindowTakeover(string.Empty, delegate(GameObject wb) {
			// ×が押されたら戻ってくるデリゲートを登録
			m_Proc.Func = Process;
		}
		, delegate(ServerWebResponse resp) {
			// 失敗したら戻す
			m_Proc.Func = Process;
			return(false);
		}); 
	}

	void callback_RequestRegisterAccount(bool success)
	{
		if(success == true)
		{
			// Stores the identity issued by the server before moving to world selection.
			SaveContext.UUID = m_LoginConnector.UUID;
			SaveContext.loginAccount = m_LoginConnector.AccountID;
			// この先でセーブデータを消しても遅くないので次のステップに進む
			SceneManager.ChangeScene("login_select_world", SceneManager.Type.Object, false);
		}
	}

	private bool errHandler_RequestRegisterAccount(ServerWebResponse response)
	{
		// すでに使用済みのUUIDだった場合
		if(response.res_code == 207)
		{
			// AnotherUUIDを用いて再度挑戦
			m_ProcessDelegate += RequestRegisterAccountWithAnotherUUID;
			m_Proc.Func = Process;// NetworkExceptionDialogは親Groupがtitleの場合、キー入力がブロックされてしまうので回避
			return(true);
		}
		return(false);
	}

	private void RequestRegisterAccountWithAnotherUUID()
	{
		// Waits until the previous request is no longer connecting, then removes itself and clears
		// the state so the retry is sent once.
		if(m_LoginConnector.IsConnecting == false)
		{
			m_ProcessDelegate -= RequestRegisterAccountWithAnotherUUID;
			m_Proc.Func = null;
			m_LoginConnector.RequestRegisterAccount(BundleInfo.GetAnotherUUID(), callback_RequestRegisterAccount, errHandler_RequestRegisterAccount);
		}
	}

	void callback_WaitRequestLogin(bool success)
	{
		if(success == true)
		{
			VelreniaNoahFacade.Instance.SetGUID();
			TutorialManager.StartScene();
		}
		else
		{
			// Failed login re-enables the buttons.
			m_Proc.Func = Process;
		}
	}

	/// <summary>
	/// Opens the takeover window; closeButtonDelegate serves the close button and every cancel path
	/// of the cross-platform dialogs, where it is called with null.
	/// </summary>
	private void OpenWindowTakeover(string initialAccount, Action<GameObject> closeButtonDelegate, ServerWebAccessManager.ErrorMessageHandler errHandler = null)
	{
		UIManager.BeginGroup("title");

		GameObject go = UIManager.Instantiate("Assets/Resources/Prefabs/Title/window_transfer_data.prefab", "overlay");
		WindowBase window = go.GetComponentInChildren<WindowBase>();
		window.ClosedDelegate += delegate(WindowBase wb) {
			UIManager.RemoveUIObject("window_transfer_data");
		};
		window.CloseButtonDelegate += closeButtonDelegate;

		TitleAccountTransfer transfer = go.GetComponent<TitleAccountTransfer>();
		transfer.AccountString = initialAccount;
		transfer.OKButtonCallback += delegate(string account, string password) {
			// Uses the saved UUID, falling back to the device UUID when none is stored.
			string UUID = SaveContext.UUID;
			if(string.IsNullOrEmpty(UUID) == true)
			{
				UUID = BundleInfo.GetUUID();
			}
			// Deferred so the transfer runs directly or only after the cross-platform warning is
			// confirmed.
			Action execTransfer = delegate() {
				m_LoginConnector.RequestTransferAccount(account, UUID, SaveContext.language, password, delegate(bool success) {
					if(success == true)
					{
						// A successful transfer saves the new identity; closing the finish window
						// goes to world selection.
						SaveContext.UUID = m_LoginConnector.UUID;
						SaveContext.loginAccount = m_LoginConnector.AccountID;

						UIManager.BeginGroup("title");

						GameObject go2 = UIManager.Instantiate("Assets/Resources/Prefabs/Title/window_transfer_data_finish.prefab", "overlay");
						WindowBase window2 = go2.GetComponentInChildren<WindowBase>();
						window2.ClosedDelegate += delegate(WindowBase wb) {
							UIManager.RemoveUIObject("window_transfer_data_finish");
							SceneManager.ChangeScene("login_select_world", SceneManager.Type.Object, false);
						};

						UIManager.EndGroup();
					}
					else
					{
						// A failed transfer re-enables the buttons.
						m_Proc.Func = Process;
					}
				}, errHandler);
			};
			// クロスプラットフォーム警告画面でキー入力所得が成功してしまうのでこちらで判定させるようにした
			m_LoginConnector.RequestCheckTransferAccount(account, UUID, SaveContext.language, password, delegate(bool success) {
				if(success == true){
					// クロスプラットフォーム警告画面の確認
					if(m_LoginConnector.CheckAccountTransfer.flag_other_platform != BoolFlag.OFF)
					{
						if(m_LoginConnector.CheckAccountTransfer.flag_cross_platform_disabled != BoolFlag.OFF)
						{
							// 警告だけど引き継げないメッセージ
							SimpleDialogL.Open(Localization.instance.Get("TITLE_MESSAGE_TAKEOVER_DISABLED_CROSS_PLATFORM"), "overlay", null, null
							, delegate() {
								closeButtonDelegate(null);
							}
							, delegate() {
								closeButtonDelegate(null);
							});
						}
						else
						{
							// 警告出して引き継ぎ確認画面に戻る
							ConfirmDialogL.Open(Localization.instance.Get("TITLE_MESSAGE_TAKEOVER_CONFIRM_CROSS_PLATFORM"), "overlay", null, null
							, delegate() {
								closeButtonDelegate(null);
							}
							, execTransfer
							, delegate() {
								closeButtonDelegate(null);
							});
						}
					}
					else
					{
						execTransfer();
					}
				}
			}, errHandler);
		};
		UIManager.EndGroup();
	}
}
