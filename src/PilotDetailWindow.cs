/*
 * Shows the details of one pilot chosen from a list, inside a singleton window. Its sell, lock,
 * store, receive, compose and select buttons are shown or hidden according to which callbacks the
 * caller passes. OnSingletonAwake builds the panel, wires each button's handler and captures the
 * button components. Initialize must come after that: it stores the list and callbacks, sets up
 * the buttons and opens the window, and the view is filled only once opening finishes. Handlers
 * disable the view while a dialog or request is pending and re-enable it through a shared restore
 * action. Server calls go through m_Connect, which is aborted on destroy.
 */
using System;
using System.Collections;
using UnityEngine;

public class PilotDetailWindow : SingletonBase<PilotDetailWindow>
{
	private Action m_CloseAction;

	private Action<ServerWebResponse> m_SellAction;

	private Action<ServerWebResponse> m_LockAction;

	private Action<long> m_ComposeAction;

	private Action<bool> m_ReceiveAction;

	private Action<long> m_InventoryAction;

	private Action<int> m_SelectAcion;

	private SSvPilot m_Pilot;

	private SSvPilot[] m_PilotList;

	private PilotDetailView m_View;

	private UIButton m_SellButton;

	private UIButton m_LockButton;

	private UIButton m_ReceiveButton;

	private UIButton m_m_InventoryButton;

	private UIButton m_ComposeButton;

	private UIButton m_SelectButton;

	private PilotDetailConnect m_Connect;

	private WindowBase m_WindowBase;

	/// <summary>
	/// Sent as the type argument of DeletePilot when selling; holds whatever was last assigned
	/// through MixListType.
	/// </summary>
	private int mixListType;

	public WindowBase RootView
	{
		get
		{
			return m_WindowBase;
		}
	}

	public PilotDetailView ContentView
	{
		get
		{
			return m_View;
		}
	}

	public UIButton LockButton
	{
		get
		{
			return m_LockButton;
		}
	}

	public ConnectBase Connector
	{
		get;
		set;
	}

	public int MixListType
	{
		get
		{
			return mixListType;
		}
		set
		{
			mixListType = value;
		}
	}

	private void Update()
	{
		UIButton sellButton = m_SellButton;
		// Sell and lock are enabled only while the view is not animating and a pilot is set.
		bool isEnabled = !m_View.IsAnimating && m_Pilot != null;
		m_LockButton.isEnabled = isEnabled;
		sellButton.isEnabled = isEnabled;
		// The sell button takes the active colour only when the pilot is unlocked, and the lock
		// button only when it is locked.
		WindowUtility.SetButtonStatusColor(m_SellButton, m_Pilot.is_lock == 0);
		WindowUtility.SetButtonStatusColor(m_LockButton, m_Pilot.is_lock != 0);
	}

	public void Initialize(SSvPilot pl, Action closedAction = null, Action<ServerWebResponse> sellAction = null, Action<ServerWebResponse> lockAction = null, Action<bool> receiveAction = null, Action<long> inventoryAction = null, Action<long> composeAction = null, Action<int> selectAction = null)
	{
		// Wraps a single pilot in a one-element list shown from index 0.
		initializeCore(new SSvPilot[1]
		{
			pl
		}, 0, closedAction, sellAction, lockAction, receiveAction, inventoryAction, composeAction, selectAction);
	}

	public void Initialize(SSvPilot[] pilotList, int start, Action closedAction = null, Action<ServerWebResponse> sellAction = null, Action<ServerWebResponse> lockAction = null, Action<bool> receiveAction = null, Action<long> inventoryAction = null, Action<long> composeAction = null, Action<int> selectAction = null)
	{
		initializeCore(pilotList, start, closedAction, sellAction, lockAction, receiveAction, inventoryAction, composeAction, selectAction);
	}

	public void Refresh(SSvPilot pilot, int defaultStart = 0)
	{
		if (pilot != null && m_PilotList != null)
		{
			// Matches by uid when it is nonzero, otherwise by pid; for example uid 0 and pid 12
			// selects the first list entry with pid 12.
			int num = (pilot.uid != 0L) ? Array.FindIndex(m_PilotList, (SSvPilot pl) => pilot.uid == pl.uid) : Array.FindIndex(m_PilotList, (SSvPilot pl) => pilot.pid == pl.pid);
			// With no match the list stays unchanged and the view opens at defaultStart; with a
			// match the entry is replaced so the view shows the fresh data.
			if (num < 0)
			{
				num = defaultStart;
			}
			else
			{
				m_PilotList[num] = pilot;
			}
			m_View.Initialize(m_PilotList, num);
		}
	}

	/// <summary>
	/// With animation, the scroll panel is hidden and WindowBase.Close runs, whose ClosedDelegate
	/// was set in OnSingletonAwake to onClickOk, which calls close(); without animation, close()
	/// runs directly.
	/// </summary>
	public static void CloseWindow(bool withAnim = true)
	{
		if (null != SingletonBase<PilotDetailWindow>.Instance)
		{
			if (withAnim)
			{
				if (null != SingletonBase<PilotDetailWindow>.Instance.m_View)
				{
					((Component)SingletonBase<PilotDetailWindow>.Instance.m_View.m_ScrollPanel).gameObject.SetActive(false);
				}
				SingletonBase<PilotDetailWindow>.Instance.m_WindowBase.Close();
			}
			else
			{
				SingletonBase<PilotDetailWindow>.Instance.close();
			}
		}
	}

	/// <summary>
	/// Each button component and m_View are captured through the lookup callbacks, so m_View has to
	/// be set before the GetComponentInChildren call below uses it.
	/// </summary>
	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("pilot_detail_window");
		UIManager.InstantiatePanel("Assets/Resources/Prefabs/CardDetail/Pilot/panel_main", "ui_fore", "panel_main");
		WindowUtility.SetupEventListener("panel_main/window/btn_sell", onClickSell, delegate(GameObject go)
		{
			m_SellButton = go.GetComponent<UIButton>();
		});
		WindowUtility.SetupEventListener("panel_main/window/btn_lock", onClickLock, delegate(GameObject go)
		{
			m_LockButton = go.GetComponent<UIButton>();
		});
		WindowUtility.SetupEventListener("panel_main/window/title/btn_gndpedia", onClickMagnapedia);
		WindowUtility.SetupEventListener("panel_main/window/btn_receive", onClickReceive, delegate(GameObject go)
		{
			m_ReceiveButton = go.GetComponent<UIButton>();
		});
		WindowUtility.SetupEventListener("panel_main/window/ability/btn_composite/btn_ok", onClickSynthetic, delegate(GameObject go)
		{
			m_ComposeButton = go.GetComponent<UIButton>();
		});
		WindowUtility.SetupEventListener("panel_main/window/btn_store", onClickInventory, delegate(GameObject go)
		{
			m_m_InventoryButton = go.GetComponent<UIButton>();
		});
		WindowUtility.SetupEventListener("panel_main/window/btn_select", onClickSelect, delegate(GameObject go)
		{
			m_SelectButton = go.GetComponent<UIButton>();
		});
		WindowUtility.GetGameObject("panel_main", delegate(GameObject go)
		{
			m_View = go.GetComponent<PilotDetailView>();
		});
		m_WindowBase = m_View.GetComponentInChildren<WindowBase>();
		m_WindowBase.ClosedDelegate += onClickOk;
		m_View.onOk += delegate
		{
			CloseWindow();
		};
		UIManager.EndGroup();
	}

	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("pilot_detail_window");
		// An in-flight request is aborted and dropped when the window is destroyed.
		if (m_Connect != null && m_Connect.IsConnecting)
		{
			m_Connect.Abort();
			m_Connect = null;
		}
	}

	public void SetAuctionStatus(bool flag)
	{
		// Captures the flag in a lambda that the view queries later.
		m_View.onAuctionStatus = () => flag;
	}

	private bool isWindowAnimating()
	{
		return m_WindowBase.IsOpening || m_WindowBase.IsClosing || m_View.IsAnimating;
	}

	private void initializeCore(SSvPilot[] pilotList, int start, Action closedAction = null, Action<ServerWebResponse> sellAction = null, Action<ServerWebResponse> lockAction = null, Action<bool> receiveAction = null, Action<long> inventoryAction = null, Action<long> ComposeAction = null, Action<int> selectAction = null)
	{
		// start must be a valid index into pilotList.
		m_Pilot = pilotList[start];
		m_PilotList = pilotList;
		m_CloseAction = closedAction;
		m_SellAction = sellAction;
		m_ReceiveAction = receiveAction;
		m_LockAction = lockAction;
		m_InventoryAction = inventoryAction;
		m_ComposeAction = ComposeAction;
		m_SelectAcion = selectAction;
		m_View.m_GroupGasha.SetActive(false);
		m_View.onUpdateDetail = OnUpdateDetail;
		m_View.repariCloseDispAction = onRepariClose;
		// Sell and lock are hidden when their callback is missing, while store, receive and select
		// are shown when theirs is given, each hiding the common OK button. Without a compose
		// callback the compose button is hidden and the repair close object is shown.
		if (m_SellAction == null)
		{
			((Component)m_SellButton).gameObject.SetActive(false);
		}
		if (m_LockAction == null)
		{
			((Component)m_LockButton).gameObject.SetActive(false);
		}
		if (m_InventoryAction != null)
		{
			((Component)m_m_InventoryButton).gameObject.SetActive(true);
			((Component)m_View.m_GroupCommon.transform.FindChild("btn_ok")).gameObject.SetActive(false);
		}
		if (m_ReceiveAction != null)
		{
			((Component)m_ReceiveButton).gameObject.SetActive(true);
			((Component)m_View.m_GroupCommon.transform.FindChild("btn_ok")).gameObject.SetActive(false);
		}
		if (m_SelectAcion != null)
		{
			((Component)m_SelectButton).gameObject.SetActive(true);
			((Component)m_View.m_GroupCommon.transform.Find("btn_ok")).gameObject.SetActive(false);
		}
		if (m_ComposeAction == null)
		{
			((Component)m_ComposeButton).gameObject.SetActive(false);
			if (m_View.m_repari_Close != null)
			{
				m_View.m_repari_Close.SetActive(true);
			}
		}
		// The view is filled only after the open transition completes, at the index given by
		// start.
		m_WindowBase.OpenedDelegate = delegate
		{
			m_View.Initialize(m_PilotList, start);
		};
		m_WindowBase.CloseButtonDelegate = delegate
		{
			if (m_View != null)
			{
				((Component)m_View.m_ScrollPanel).gameObject.SetActive(false);
			}
		};
		m_WindowBase.Open();
	}

	private void OnUpdateDetail(SSvPilot pilot)
	{
		m_Pilot = pilot;
		// Stops any earlier countdown so only one coroutine writes the life label.
		StopCoroutine("UpdateRecoveryCompletionTime");
		if (m_Pilot.recovery_time > 0)
		{
			// A positive recovery_time starts a countdown; zero or less shows "-".
			StartCoroutine("UpdateRecoveryCompletionTime", m_Pilot.recovery_time);
		}
		else
		{
			m_View.m_LifeStatus.text = "-";
		}
	}

	/// <summary>
	/// Drag, input events and the root window lock are switched together, so a pending dialog or
	/// request blocks all interaction with the view.
	/// </summary>
	private void ViewActive(bool flag)
	{
		GameObject gameObject = ((Component)m_View).gameObject;
		if (gameObject == null)
		{
			return;
		}
		UIDraggablePanel component = ((Component)m_View.m_ScrollPanel.ScrollPanel).GetComponent<UIDraggablePanel>();
		if (flag)
		{
			component.enabled = true;
			SystemFunction.EnableEvents(((Component)m_View).gameObject, true);
			RootView.Locked = false;
		}
		else
		{
			component.enabled = false;
			SystemFunction.DisableEvents(((Component)m_View).gameObject, true);
			RootView.Locked = true;
		}
	}

	private void onRepariClose(bool flag)
	{
		// Only when a compose callback exists, the repair close object and the compose button are
		// kept mutually exclusive.
		if (m_View.m_repari_Close != null && m_ComposeAction != null)
		{
			m_View.m_repari_Close.SetActive(flag);
			((Component)m_ComposeButton).gameObject.SetActive(!flag);
		}
	}

	private void onClickSynthetic(GameObject go)
	{
		// The window starts closing before the compose callback receives the pilot uid.
		CloseWindow();
		if (m_ComposeAction != null)
		{
			m_ComposeAction(m_Pilot.uid);
		}
	}

	private void onClickOk(WindowBase window)
	{
		close();
	}

	private void onClickSelect(GameObject go)
	{
		if (m_Pilot != null && !isWindowAnimating())
		{
			if (m_SelectAcion != null)
			{
				// Passes the index currently shown by the view, not the pilot.
				m_SelectAcion(m_View.NowIndex);
			}
			CloseWindow();
		}
	}

	private void onClickInventory(GameObject go)
	{
		if (m_Pilot == null || isWindowAnimating())
		{
			return;
		}
		// States 0, 3 and 8 allow storing; each other listed state shows its reason; any unlisted
		// state does nothing.
		switch (m_Pilot.view_state)
		{
		case 0:
		case 3:
		case 8:
		{
			ViewActive( false);
			Action _closeAction = delegate
			{
				ViewActive(flag: true);
			};
			Action action = delegate
			{
				Action<PilotStoreResponse> responseAction = delegate(PilotStoreResponse response)
				{
					if (m_InventoryAction != null)
					{
						m_InventoryAction(response.store_uniq_id);
						CloseWindow();
					}
				};
				Action errorAction = delegate
				{
					_closeAction();
				};
				m_Connect = new PilotDetailConnect();
				m_Connect.StorePilot(m_Pilot.uid, responseAction, errorAction);
			};
			// Cancel or dismiss restores the view, while confirming sends the store request. On
			// success the inventory callback gets store_uniq_id and the window closes; on error
			// the view is restored.
			ConfirmDialog.Open(Localization.instance.Get("UNIT_HINT_PILOT_STORE"), "overlay", null, null, _closeAction, action, _closeAction);
			break;
		}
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

	private void onClickLock(GameObject go)
	{
		if (m_Pilot == null || isWindowAnimating())
		{
			return;
		}
		ViewActive( false);
		Action _closeAction = delegate
		{
			ViewActive(flag: true);
		};
		// State 4 blocks locking. A locked pilot (is_lock 1) asks for confirmation and then sends
		// 0 to unlock. Otherwise 1 is sent immediately with no confirmation, and the view is
		// restored after the response.
		if (m_Pilot.view_state == 4)
		{
			SimpleDialog.Open(Localization.instance.Get("UNIT_ERROR_CANT_LOCK_FOR_AUCTION"), "overlay", null, _closeAction, _closeAction);
		}
		else if (m_Pilot.is_lock == 1)
		{
			Action action = delegate
			{
				Action<PilotLockResponse> responseAction = delegate(PilotLockResponse response)
				{
					if (m_LockAction != null)
					{
						m_LockAction(response);
					}
					// Every way of dismissing the success dialog restores the view.
					SimpleDialog.Open(Localization.instance.Get("UNIT_SUCCESS_UNLOCKED"), "overlay", null, _closeAction, _closeAction, _closeAction);
				};
				Action errorAction = delegate
				{
					_closeAction();
				};
				m_Connect = new PilotDetailConnect();
				m_Connect.LockPilot(m_Pilot.uid, 0, responseAction, errorAction);
			};
			ConfirmDialog.Open(Localization.instance.Get("UNIT_HINT_UNLOCK"), "overlay", null, null, _closeAction, action, _closeAction);
		}
		else
		{
			Action<PilotLockResponse> responseAction = delegate(PilotLockResponse response)
			{
				if (m_LockAction != null)
				{
					m_LockAction(response);
				}
				_closeAction();
			};
			Action errorAction = delegate
			{
				_closeAction();
			};
			m_Connect = new PilotDetailConnect();
			m_Connect.LockPilot(m_Pilot.uid, 1, responseAction, errorAction);
		}
	}

	private void onClickSell(GameObject go)
	{
		if (m_Pilot == null || isWindowAnimating())
		{
			return;
		}
		ViewActive( false);
		Action _closeAction = delegate
		{
			ViewActive(flag: true);
		};
		// Locked pilots cannot be sold; the dialog restores the view when dismissed.
		if (m_Pilot.is_lock != 0)
		{
			SimpleDialog.Open(Localization.instance.Get("UNIT_ERROR_CANT_SELL_FOR_LOCKED"), "overlay", null, _closeAction, _closeAction);
			return;
		}
		Action action = delegate
		{
			Action<ServerWebResponse> responseAction = delegate(ServerWebResponse response)
			{
				if (m_SellAction != null)
				{
					m_SellAction(response);
					// Cleared after the first call so the sell callback fires once.
					m_SellAction = null;
				}
				CloseWindow();
			};
			Action errorAction = delegate
			{
				_closeAction();
			};
			m_Connect = new PilotDetailConnect();
			m_Connect.DeletePilot(m_Pilot.uid, mixListType, responseAction, errorAction);
		};
		// The confirmation opens only when base data exists for the pid; the pilot's name replaces
		// [PILOT_01] and the dialog shows the three sell prices.
		SSvPilotBaseData pilotBaseData = DataContext.GetPilotBaseData(m_Pilot.pid);
		if (pilotBaseData != null)
		{
			string text = Localization.instance.Get("UNIT_PILOT_DISMISS").Replace("[PILOT_01]", pilotBaseData.name);
			SellConfirmDialog sellConfirmDialog = SellConfirmDialog.Open(text, "overlay", null, null, _closeAction, action, _closeAction);
			sellConfirmDialog.Set(pilotBaseData.sell_price, pilotBaseData.sell_ncoin, pilotBaseData.sell_rcoin);
		}
	}

	private void onClickMagnapedia(GameObject go)
	{
		if (!(m_Pilot == null) && !isWindowAnimating())
		{
			// The address is the pedia base URL followed by the pid and ".html".
			Application.OpenURL($"{NetworkContext.gcPediaPlURL}{m_Pilot.pid}.html");
		}
	}

	private void onClickReceive(GameObject go)
	{
		// Events stay disabled while the receive runs; success closes the window and failure
		// re-enables events. Nothing is sent unless Connector is a WarehouseDataModel.
		SystemFunction.DisableEvents(((Component)m_View).gameObject, true);
		if (Connector is WarehouseDataModel warehouseDataModel)
		{
			warehouseDataModel.ReceiveCardItem(1, m_Pilot.uid, delegate(bool success)
			{
				if (m_ReceiveAction != null)
				{
					m_ReceiveAction(success);
				}
				if (success)
				{
					CloseWindow();
				}
				else
				{
					SystemFunction.EnableEvents(((Component)m_View).gameObject, true);
				}
			});
		}
	}

	private void close()
	{
		// The close callback runs at most once; the lock callback is cleared as well.
		if (m_CloseAction != null)
		{
			m_CloseAction();
			m_CloseAction = null;
		}
		m_LockAction = null;
		SceneManager.RemoveScene("pilot_detail_window");
	}

	private IEnumerator UpdateRecoveryCompletionTime(long completionTime)
	{
		UILabel label = m_View.m_LifeStatus;
		// Refreshes the remaining time, completionTime minus the current time, about once a second
		// until the current time reaches completionTime, then shows zero.
		while (TimeManager.CurrentTime < completionTime)
		{
			long remainTime = completionTime - TimeManager.CurrentTime;
			label.text = TimeUtil.Time2String(remainTime, TimeUtil.TIME_TYPE.HHMMSS);
			yield return new WaitForSeconds(1f);
		}
		label.text = TimeUtil.Time2String(0L, TimeUtil.TIME_TYPE.HHMMSS);
	}
}
