/*
 * Shows a detail window for one supporter out of a list and carries out what its buttons offer:
 * selling, locking or unlocking, storing, receiving, composing, selecting, opening a pedia page
 * and opening skill details. OnSingletonAwake builds the panel and caches the buttons, then a
 * caller must call Initialize, which stores the callbacks, shows or hides buttons depending on
 * which callbacks are non-null, and opens the window. Once the open animation ends the view is
 * filled, and paging in the view reports back through Refresh so m_Supporter always follows the
 * page on screen. Handlers block input while a dialog or request is pending and restore it on
 * cancel or failure. Closing goes through CloseWindow, whose non-animated path runs the close
 * callback and removes the scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SupporterDetailWindow : SingletonBase<SupporterDetailWindow>
{
	#region Fields

	/// <summary>
	/// Run by close() and then cleared, so the caller is told of the close at most once per
	/// Initialize.
	/// </summary>
	private Action m_CloseAction;

	/// <summary>
	/// Also decides whether the sell button is shown; it is cleared after the first successful
	/// sale, so the callback fires once.
	/// </summary>
	private Action<ServerWebResponse> m_SellAction;

	private Action<ServerWebResponse> m_LockAction;

	private Action<bool> m_ReceiveAction;

	private Action<long> m_ComposeAction;

	private Action<long> m_InventoryAction;

	/// <summary>
	/// Receives the view's current page index, not a supporter uid.
	/// </summary>
	private Action<int> m_SelectAction;

	private UIButton m_SellButton;

	private UIButton m_LockButton;

	private UIButton m_InventoryButton;

	private UIButton m_ReceiveButton;

	private UIButton m_ComposeButton;

	private UIButton m_SelectButton;

	/// <summary>
	/// The supporter on screen; Refresh replaces it when the view pages, and the handlers read its
	/// uid, sid, is_lock, view_state and skl.
	/// </summary>
	private SSvSupporter m_Supporter;

	private SSvSupporter[] m_SupporterList;

	private SupporterDetailView m_View;

	/// <summary>
	/// Kept so OnSingletonDestroy can abort a sell request that is still in flight.
	/// </summary>
	private SupporterDetailConnect m_Connect;

	private WindowBase m_WindowBase;

	/// <summary>
	/// Passed, unchanged, with the uid to DeleteSupporter when selling.
	/// </summary>
	private int mixListType;
	#endregion

	#region Properties
	public WindowBase RootView
	{
		get { return this.m_WindowBase; }
	}
	public UIButton LockButton
	{
		get { return m_LockButton; }
	}

	public SupporterDetailView ContentView
	{
		get { return m_View; }
	}

	/// <summary>
	/// onClickReceive only acts when this is a WarehouseDataModel; with any other value the receive
	/// button does nothing but block input.
	/// </summary>
	public ConnectBase Connector
	{
		get;
		set;
	}

	public int MixListType
	{
		get { return this.mixListType; }
		set { this.mixListType = value; }
	}

	#endregion;

	/// <summary>
	/// Runs every frame: the sell button gets its enabled tint only while is_lock is 0, and the
	/// lock button only while it is non-zero. It reads m_Supporter without a check, so Initialize
	/// must have set it first.
	/// </summary>
	private void Update()
	{
		WindowUtility.SetButtonStatusColor(m_SellButton, m_Supporter.is_lock == 0);

		WindowUtility.SetButtonStatusColor(m_LockButton, m_Supporter.is_lock != 0);
	}

	/// <summary>
	/// Initializes the window with the specified supporter.
	/// </summary>
	/// <param name="sp">The supporter.</param>
	/// <param name="closeAction">The close action.</param>
	/// <param name="sellAction">The sell action.</param>
	/// <param name="lockAction">The lock action.</param>
	/// <param name="receiveAction">The receive action.</param>
	/// <param name="inventoryAction">The inventory action.</param>
	/// <param name="composeAction">The compose action.</param>
	/// <param name="selectAction">The select action.</param>
	public void Initialize(SSvSupporter sp, Action closeAction = null, Action<ServerWebResponse> sellAction = null, Action<ServerWebResponse> lockAction = null, Action<bool> receiveAction = null, Action<long> inventoryAction = null, Action<long> composeAction = null, Action<int> selectAction = null)
	{
		// Wraps the single supporter in a one-element array with start 0, so both overloads share
		// one path.
		this.Initialize(new []{sp}, 0, closeAction, sellAction, lockAction, receiveAction, inventoryAction, composeAction, selectAction);
	}

	/// <summary>
	/// Initializes the window with the specified supporter list.
	/// </summary>
	/// <param name="supporterList">The supporter list.</param>
	/// <param name="start">The start.</param>
	/// <param name="closeAction">The close action.</param>
	/// <param name="sellAction">The sell action.</param>
	/// <param name="lockAction">The lock action.</param>
	/// <param name="receiveAction">The receive action.</param>
	/// <param name="inventoryAction">The inventory action.</param>
	/// <param name="composeAction">The compose action.</param>
	/// <param name="selectAction">The select action.</param>
	public void Initialize(SSvSupporter[] supporterList, int start, Action closeAction = null, Action<ServerWebResponse> sellAction = null, Action<ServerWebResponse> lockAction = null, Action<bool> receiveAction = null, Action<long> inventoryAction = null, Action<long> composeAction = null, Action<int> selectAction = null)
	{
		// start must be a valid index into supporterList, because initializeCore indexes the array
		// with it directly.
		this.initializeCore(supporterList, start, closeAction, sellAction, lockAction, receiveAction, inventoryAction, composeAction, selectAction);
	}

	public void Refresh(SSvSupporter supporter)
	{
		this.m_Supporter = supporter;

		// Stops the countdown left over from the previous supporter, so two coroutines never write
		// to the same label.
		StopCoroutine("UpdateRecoveryCompletionTime");

		if(m_Supporter.recovery_time > 0)
		{
			// Started by name so that the StopCoroutine call above can find and stop it.
			StartCoroutine("UpdateRecoveryCompletionTime", m_Supporter.recovery_time);
		}
		else
		{
			m_View.m_StaminaStatus.text = "-";
		}
	}

	/// <summary>
	/// With animation, the scroll panel is hidden first and WindowBase.Close starts; when the
	/// animation ends, ClosedDelegate (onClickOk) calls CloseWindow(false), which runs close().
	/// Without animation close() runs at once. It does nothing when no instance exists.
	/// </summary>
	public static void CloseWindow(bool withAnim = true)
	{
		if(SingletonBase<SupporterDetailWindow>.Instance != null)
		{
			if(withAnim == true)
			{
				// ステータス表示が一時的に出たり引っ込んだりしないように、アニメが始まったら先にステータス表示を非表示にしておく。
				if (SingletonBase<SupporterDetailWindow>.Instance.m_View != null)
				SingletonBase<SupporterDetailWindow>.Instance.m_View.m_ScrollPanel.gameObject.SetActive(false);
				SingletonBase<SupporterDetailWindow>.Instance.m_WindowBase.Close();
			}
			else
			{
				SingletonBase<SupporterDetailWindow>.Instance.close();
			}
		}
	}

	/// <summary>
	/// Raises the singleton awake event.
	/// </summary>
	protected override void OnSingletonAwake()
	{
		// Every panel and listener created before EndGroup belongs to this group name, which
		// OnSingletonDestroy clears.
		UIManager.BeginGroup("supporter_detail_window");

		UIManager.InstantiatePanel("Assets/Resources/Prefabs/CardDetail/Supporter/panel_main", "ui_fore", "panel_main");

		// The third argument receives the found object; the cached UIButton is what initializeCore
		// later shows or hides.
		WindowUtility.SetupEventListener("panel_main/window/btn_sell", onClickSell, (go) =>
		{
			m_SellButton = go.GetComponent<UIButton>();
		});
		WindowUtility.SetupEventListener("panel_main/window/btn_lock",     onClickLock,    (go) =>
		{
			m_LockButton = go.GetComponent<UIButton>();
		});
		WindowUtility.SetupEventListener("panel_main/window/btn_receive",  onClickReceive, (go) =>
		{
			m_ReceiveButton = go.GetComponent<UIButton>();
		});
		WindowUtility.SetupEventListener("panel_main/window/btn_store",    onClickInventory, (go) =>
		{
			m_InventoryButton = go.GetComponent<UIButton>();
		});
		WindowUtility.SetupEventListener("panel_main/window/btn_select",   onClickSelect,    (go) =>
		{
			m_SelectButton = go.GetComponent<UIButton>();
		});
		// The title and skill buttons only need click handlers, so they get no cached reference.
		WindowUtility.SetupEventListener("panel_main/window/title/btn_gndpedia",           onClickMagnapedia);
		WindowUtility.SetupEventListener("panel_main/window/ability/skill_01/unlock/main", onClickSkill1);
		WindowUtility.SetupEventListener("panel_main/window/ability/skill_02/unlock/main", onClickSkill2);
		WindowUtility.SetupEventListener("panel_main/window/ability/skill_03/unlock/main", onClickSkill3);
		WindowUtility.SetupEventListener("panel_main/window/ability/skill_04/unlock/main", onClickSkill4);
		WindowUtility.SetupEventListener("panel_main/window/ability/skill_05/unlock/main", onClickSkill5);
		WindowUtility.SetupEventListener("panel_main/window/btn_composite/btn_ok", onClickSynthetic, (go) =>
		{
			m_ComposeButton = go.GetComponent<UIButton>();
		});

		// m_View must be assigned here before the next line reads it, so this call has to stay
		// before the WindowBase lookup.
		WindowUtility.GetGameObject("panel_main", (go) =>
		{
			this.m_View = go.GetComponent<SupporterDetailView>();
		});

		m_WindowBase = m_View.GetComponentInChildren<WindowBase>();
		// Finishing the close animation routes to onClickOk, which completes the close without
		// animating again.
		m_WindowBase.ClosedDelegate += onClickOk;

		m_View.onOk += () => CloseWindow();

		UIManager.EndGroup();
	}

	/// <summary>
	/// Raises the singleton destroy event.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		// Uses the same group name as BeginGroup so that everything created in OnSingletonAwake is
		// released.
		UIManager.ClearGroup("supporter_detail_window");

		// Only a sell request is tracked in m_Connect; lock, store and receive requests are not
		// aborted here.
		if(this.m_Connect != null && this.m_Connect.IsConnecting == true)
		{
			this.m_Connect.Abort();
			this.m_Connect = null;
		}
	}
	#region Button event
	/// <summary>
	/// 図鑑用にブラウザ起動するボタンを押した場合
	/// </summary>
	/// <param name="go">Go.</param>
	private void onClickMagnapedia(GameObject go)
	{
		// Ignored while there is no supporter or while the window or view is animating.
		if(m_Supporter == null || isWindowAnimating() == true)
		{
			return;
		}

		// The page address is the base URL, then sid, then ".html"; for sid 1234 the URL ends in
		// "1234.html".
		Application.OpenURL(string.Format("{0}{1}.html", NetworkContext.gcPediaSpURL, m_Supporter.sid));
	}

	private bool isWindowAnimating()
	{
		// True while any of the window's open animation, its close animation or the view's own
		// animation is running.
		return (this.m_WindowBase.IsOpening == true || this.m_WindowBase.IsClosing == true || this.m_View.IsAnimating == true);
	}

	private void initializeCore(SSvSupporter[] supporterList, int start, Action closeAction, Action<ServerWebResponse> sellAction, Action<ServerWebResponse> lockAction, Action<bool> receiveAction = null, Action<long> inventoryAction = null, Action<long> composeAction = null, Action<int> selectAction = null)
	{
		// Set before the list is stored; a start outside the array throws here, before any
		// callback is stored.
		this.m_Supporter = supporterList[start];
		this.m_SupporterList = supporterList;

		this.m_CloseAction      = closeAction;
		this.m_SellAction       = sellAction;
		this.m_LockAction       = lockAction;
		this.m_ReceiveAction    = receiveAction;
		this.m_ComposeAction    = composeAction;
		this.m_InventoryAction  = inventoryAction;
		this.m_SelectAction		= selectAction;

		// Compose, sell and lock buttons are hidden when their callback is null. Receive,
		// inventory and select are shown when theirs is set, and each of these also hides btn_ok
		// in the common group.
		if(this.m_ComposeAction == null)
		{
			this.m_ComposeButton.gameObject.SetActive(false);
			if(this.m_View.m_repari_Close != null)
			{
				this.m_View.m_repari_Close.SetActive(true);
			}
		}

		if(this.m_SellAction == null)
		{
			this.m_SellButton.gameObject.SetActive(false);
		}

		if(this.m_LockAction == null)
		{
			this.m_LockButton.gameObject.SetActive(false);
		}

		if(this.m_ReceiveAction != null)
		{
			this.m_ReceiveButton.gameObject.SetActive(true);
			this.m_View.m_GroupCommon.transform.FindChild("btn_ok").gameObject.SetActive(false);
		}

		if(this.m_InventoryAction != null)
		{
			this.m_InventoryButton.gameObject.SetActive(true);
			this.m_View.m_GroupCommon.transform.FindChild("btn_ok").gameObject.SetActive(false);
		}

		if (this.m_SelectAction != null)
		{
			this.m_SelectButton.gameObject.SetActive(true);
			this.m_View.m_GroupCommon.transform.FindChild("btn_ok").gameObject.SetActive(false);
		}

		// アニメーション再生中にスクロールビューが動かないように入力をはじいておく。
		this.m_WindowBase.OpenedDelegate        = (_) => {m_View.Initialize(m_SupporterList, start); };
		// The close button hides the scroll panel just as the animated CloseWindow does.
		this.m_WindowBase.CloseButtonDelegate   = (GameObject obj) => {
			if (m_View != null)
			m_View.m_ScrollPanel.gameObject.SetActive(false);
		};

		// Paging in the view calls Refresh with the new supporter, so later button presses act on
		// the supporter now shown.
		this.m_View.onUpdateDetail = this.Refresh;

		m_WindowBase.Open();
	}

	/// <summary>
	/// false disables dragging and events on the view and locks the root window; true undoes all
	/// three. The handlers call it with false before a dialog and with true from their
	/// _closeAction.
	/// </summary>
	private void ViewActive(bool flag) 
	{
		GameObject view = this.m_View.gameObject;
		if(view == null)
		{
			return;
		}

		if (flag)
		{
			this.m_View.m_ScrollPanel.ScrollPanel.GetComponent<UIDraggablePanel>().enabled = true;
			SystemFunction.EnableEvents(this.m_View.gameObject, true);
			RootView.Locked = false;
		}
		else
		{
			this.m_View.m_ScrollPanel.ScrollPanel.GetComponent<UIDraggablePanel>().enabled = false;
			SystemFunction.DisableEvents(this.m_View.gameObject, true);
			RootView.Locked = true;
		}
	}

	// 合成ボタン
	private void onClickSynthetic(GameObject go)
	{
		// Nothing happens without a compose callback. The animated close only starts here, so
		// m_Supporter is still valid for the uid passed next.
		if(this.m_ComposeAction != null)
		{
			CloseWindow();
			this.m_ComposeAction(m_Supporter.uid);
		}
	}

	/// <summary>
	/// Registered as ClosedDelegate, so it runs after the close animation and finishes without a
	/// second animation.
	/// </summary>
	private void onClickOk(WindowBase window)
	{
		CloseWindow(false);
	}

	/// <summary>
	/// Raises the select event.
	/// </summary>
	/// <param name="go">Go.</param>
	private void onClickSelect(GameObject go)
	{
		if(m_Supporter == null ||
		   isWindowAnimating() == true)
		{
			return;
		}

		if(this.m_SelectAction != null)
		{
			// Closes even when no select callback is set.
			this.m_SelectAction(this.m_View.NowIndex);
		}
		CloseWindow();
	}
	/// <summary>
	/// Raises the inventory event.
	/// </summary>
	/// <param name="go">Go.</param>
	private void onClickInventory(GameObject go)
	{
		if(m_Supporter == null ||
		   isWindowAnimating() == true)
		{
			return;
		}

		// States 0, 3 and 8 go on to a store confirmation; 1, 2, 4, 5, 6 and 7 each open their own
		// error message; any other state does nothing.
		switch(this.m_Supporter.view_state)
		{
		case 0:
		case 3:
		case 8:
			ViewActive(false);

			// Re-enables the view when the confirmation is cancelled or closed, or when the
			// request fails.
			Action _closeAction = () => {
				ViewActive(true);
			};

			Action _updateAction = () => {
				// On success the new store_uniq_id is passed to the inventory callback before the
				// animated close.
				Action<SupporterStoreResponse> _response = (response) => {
					if(this.m_InventoryAction != null)
					{
						this.m_InventoryAction(response.store_uniq_id);
						CloseWindow();
					}
				};

				Action _errorAction = () => {
					_closeAction();
				};

				Action<bool, ServerWebResponse> _updateResultAction = (success, response) => {
					if(success == true)
					{
						if(_response != null)
						{
							// The cast uses as, so a response of another type reaches the callback
							// as null.
							_response(response as SupporterStoreResponse);
						}
					}
					else
					{
						if(_errorAction != null)
						{
							_errorAction();
						}
					}
				};
				ConnectBase connector = new ConnectBase();
				// The store request is only sent from _updateAction, that is after the player
				// confirms.
				connector.Request(SupporterStoreRequest.Create(m_Supporter.uid), _updateResultAction);
			};

			// Only the _updateAction slot sends the request; the slots given _closeAction just
			// restore input.
			ConfirmDialog.Open(Localization.instance.Get("UNIT_HINT_PILOT_STORE"), "overlay", null, null, _closeAction, _updateAction, _closeAction);
			break;
		case 1:
			SimpleDialog.Open(Localization.instance.Get("UNIT_ERROR_CANT_STORE_FOR_RIDE"), "overlay");
			break;
		case 4:
			SimpleDialog.Open(Localization.instance.Get("UNIT_ERROR_CANT_STORE_FOR_AUCTION"), "overlay");
			break;
		case 2:
			SimpleDialog.Open(Localization.instance.Get("UNIT_ERROR_CANT_STORE_FOR_DEPLOY"), "overlay");
			break;
		case 5:
			SimpleDialog.Open(Localization.instance.Get("UNIT_ERROR_CANT_STORE_FOR_SORTIE"), "overlay");
			break;
		case 6:
			SimpleDialog.Open(Localization.instance.Get("UNIT_ERROR_CANT_STORE_FOR_RETURN"), "overlay");
			break;
		case 7:
			SimpleDialog.Open(Localization.instance.Get("UNIT_ERROR_CANT_STORE_FOR_REINFORCEMENT"), "overlay");
			break;
		}
	}

	/// <summary>
	/// Raises the lock event.
	/// </summary>
	/// <param name="go">Go.</param>
	private void onClickLock(GameObject go)
	{
		if(m_Supporter == null ||
		   isWindowAnimating() == true)
		{
			return;
		}

		// Input is blocked before the auction check, so even the rejection dialog is given
		// _closeAction to restore it.
		ViewActive(false);

		Action _closeAction = () => {
			ViewActive(true);
		};

		// view_state 4 is refused with the auction message before any request is made.
		if(this.m_Supporter.view_state == 4)
		{
			// 競売中なら、弾く
			SimpleDialog.Open(Localization.instance.Get("UNIT_ERROR_CANT_LOCK_FOR_AUCTION"), "overlay", null, _closeAction, _closeAction);
			return;
		}

		// ロック中なら解除へ
		if(this.m_Supporter.is_lock == 1)
		{
			Action _updateAction = () => {
				Action<bool, ServerWebResponse> _updateResultAction = (success, response) => {
					if(success == true)
					{
						if(m_LockAction != null)
						{
							this.m_LockAction(response);
						}
						// The success message gets _closeAction in every slot, so any way of
						// dismissing it re-enables the view.
						SimpleDialog.Open(Localization.instance.Get("UNIT_SUCCESS_UNLOCKED"), "overlay", null, _closeAction, _closeAction, _closeAction);
					}
					else
					{
						_closeAction();
					}
				};

				ConnectBase connector = new ConnectBase();
				connector.Request(SupporterLockRequest.Create(m_Supporter.uid, 0), _updateResultAction, indicator: true);
			};

			ConfirmDialog.Open(Localization.instance.Get("UNIT_HINT_UNLOCK"), "overlay", null, null, _closeAction, _updateAction, _closeAction);
		}
		// あんロック中ならロックへ
		else if(this.m_Supporter.is_lock == 0)
		{
			Action<bool, ServerWebResponse> _updateResultAction = (success, response) => {
				if(success == true)
				{
					if(m_LockAction != null)
					{
						this.m_LockAction(response);
					}
					_closeAction();
				}
				else
				{
					_closeAction();
				}
			};

			ConnectBase connector = new ConnectBase();
			connector.Request(SupporterLockRequest.Create(m_Supporter.uid, 1), _updateResultAction, indicator: true);
		}
	}

	/// <summary>
	/// Raises the sell event.
	/// </summary>
	/// <param name="go">Go.</param>
	private void onClickSell(GameObject go)
	{
		if(m_Supporter == null ||
		   isWindowAnimating() == true)
		{
			return;
		}

		ViewActive(false);

		Action _closeAction = () => {
			ViewActive(true);
		};

		// A locked supporter (is_lock 1) cannot be sold; the rejection dialog restores input when
		// dismissed.
		if(this.m_Supporter.is_lock == 1)
		{
			// ロック中の場合は弾く
			SimpleDialog.Open(Localization.instance.Get("UNIT_ERROR_CANT_SELL_FOR_LOCKED"), "overlay", null, _closeAction, _closeAction);
			return;
		}

		Action _updateAction = () => {
			// Reports the server response once and clears the callback, then closes the window
			// with animation.
			Action<ServerWebResponse> _updateResultAction = (response) => {
				if(m_SellAction != null)
				{
					m_SellAction(response);
					m_SellAction = null;
				}
				CloseWindow();
			};

			Action _errorAction = () => {
				_closeAction();
			};

			// Stored in a field rather than a local so OnSingletonDestroy can abort it while it is
			// connecting.
			this.m_Connect = new SupporterDetailConnect();
			this.m_Connect.DeleteSupporter(m_Supporter.uid, this.MixListType, _updateResultAction, _errorAction);
		};

		// The confirmation needs base data looked up by sid; only when it is found is a dialog
		// shown, and only that dialog's confirm path sends the request.
		SSvSupporterBaseData data = DataContext.GetSupporterBaseData(m_Supporter.sid);
		if (data != null)
		{
			// The [CAPTAIN_01] placeholder in the localized text is replaced with the supporter's
			// name, and the dialog also shows the three sell values.
			string message = Localization.instance.Get("UNIT_CAPTAIN_DISMISS").Replace("[CAPTAIN_01]", data.name);
			SellConfirmDialog.Open(message, "overlay", null, null, _closeAction, _updateAction, _closeAction)
				.Set(data.sell_price, data.sell_ncoin, data.sell_rcoin);
		}
	}

	private void onClickReceive(GameObject go)
	{
		// Unlike the other handlers there is no animation guard; events stay disabled until the
		// result arrives.
		SystemFunction.DisableEvents(this.m_View.gameObject, true);

		WarehouseDataModel dataModel = this.Connector as WarehouseDataModel;
		if(dataModel != null)
		{
			// The callback runs on both success and failure; success closes the window, failure
			// only re-enables input.
			dataModel.ReceiveCardItem(2, this.m_Supporter.uid, (success) => {
				if(this.m_ReceiveAction != null)
				{
					this.m_ReceiveAction(success);
				}

				if(success == true)
				{
					CloseWindow();
				}
				else
				{
					SystemFunction.EnableEvents(this.m_View.gameObject, true);
				}
			});
		}
	}
	#endregion
	private void close()
	{
		if(this.m_CloseAction != null)
		{
			this.m_CloseAction();
			this.m_CloseAction = null;
		}

		// Removes the scene under the same name used for the UI group.
		SceneManager.RemoveScene("supporter_detail_window");
	}
	#region SkillButton
	/// <summary>
	/// スキルボタン１クリックスロット
	/// </summary>
	/// <param name="go">Go.</param>
	private void onClickSkill1(GameObject go)
	{
		// Buttons 1 to 5 map to indices 0 to 4 of m_Supporter.skl.
		onClickSkill(go, 0);
	}

	/// <summary>
	/// スキルボタン２クリックスロット
	/// </summary>
	/// <param name="go">Go.</param>
	private void onClickSkill2(GameObject go)
	{
		onClickSkill(go, 1);
	}

	/// <summary>
	/// スキルボタン３クリックスロット
	/// </summary>
	/// <param name="go">Go.</param>
	private void onClickSkill3(GameObject go)
	{
		onClickSkill(go, 2);
	}

	/// <summary>
	/// スキルボタン４クリックスロット
	/// </summary>
	/// <param name="go">Go.</param>
	private void onClickSkill4(GameObject go)
	{
		onClickSkill(go, 3);
	}

	/// <summary>
	/// スキルボタン５クリックスロット
	/// </summary>
	/// <param name="go">Go.</param>
	private void onClickSkill5(GameObject go)
	{
		onClickSkill(go, 4);
	}

	/// <summary>
	/// スキルボタンクリックスロット
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="skillIndex">Skill index.</param>
	private void onClickSkill(GameObject go, int skillIndex)
	{
		if(m_Supporter == null ||
		   isWindowAnimating() == true)
		{
			return;
		}

		// The view is disabled and hidden while the skill window is open; closeAction is the only
		// thing that brings it back.
		SystemFunction.DisableEvents(this.m_View.gameObject, true);

		// ウィンドウ表示
		GameObject obj = SceneManager.LoadAdditive("supporter_skill_detail_window");
		SupporterSkillDetailWindow window = obj.GetComponent<SupporterSkillDetailWindow>();

		// ウィンドウ閉じられたときの動作
		Action closeAction = () => {
			this.m_View.gameObject.SetActive(true);
			
			SystemFunction.EnableEvents(this.m_View.gameObject, true);
			// Buttons are reset after events come back so none stays in its pressed state from the
			// click that opened the skill window.
			WindowUtility.ResetButton(this.m_View.gameObject);
		};

		this.m_View.gameObject.SetActive(false);

		// Indexing skl needs an entry at skillIndex; a supporter with fewer skills than the button
		// pressed fails here.
		SSvSupporterSkill skl = this.m_Supporter.skl[skillIndex];
		window.Initialize(skl, skillIndex, closeAction);
	}

	#endregion

	/// <summary>
	/// Takes an absolute completion time and, once a second, shows completionTime minus
	/// TimeManager.CurrentTime in HHMMSS form; with completion 1000 and current 940 the label shows
	/// 60 formatted that way. When the current time reaches completion the loop ends and shows
	/// zero.
	/// </summary>
	private IEnumerator UpdateRecoveryCompletionTime(long completionTime)
	{
		UILabel label = m_View.m_StaminaStatus;

	    while(TimeManager.CurrentTime < completionTime)
	    {
	        long remainTime = completionTime - TimeManager.CurrentTime;
	        label.text = TimeUtil.Time2String(remainTime, TimeUtil.TIME_TYPE.HHMMSS);
			yield return new WaitForSeconds(1.0f);
	    }

        label.text = TimeUtil.Time2String(0L, TimeUtil.TIME_TYPE.HHMMSS);
	}
}
