/*
 * Owns the singleton repair popup and the server call behind it. OnSingletonAwake builds the
 * panel, hooks OK and Cancel, and caches the MobileSuitRepairView and its WindowBase. Initialize
 * stores the suit and callbacks, fills the view and opens the window. OK locks the view's input
 * and asks for confirmation. Confirming sends the repair with the view's RepairHitPoint through
 * MobileSuitRepairConnect, and a successful reply goes to the caller's OK action and closes the
 * window. Closing for any reason runs the caller's close action and removes the scene.
 */
using System;
using UnityEngine;

public class MobileSuitRepairWindow : SingletonBase<MobileSuitRepairWindow>
{
	private Action<ServerWebResponse> m_OkAction;
	private Action m_CloseAction;
	private SSvMobileSuit m_MobileSuit;
	private MobileSuitRepairView m_View;

	private MobileSuitRepairConnect m_Connect;
	private WindowBase m_WindowBase;

	public WindowBase RootView
	{
		get
		{
			return m_WindowBase;
		}
	}

	public MobileSuitRepairView ContentView
	{
		get
		{
			return m_View;
		}
	}

	public void Initialize(SSvMobileSuit mobileSuit,  Action<ServerWebResponse> okAction, Action closeAction)
	{
		m_OkAction = okAction;
		m_CloseAction = closeAction;
		m_MobileSuit = mobileSuit;

		m_View.Initialize(mobileSuit);

		m_WindowBase.Open();
	}

	protected override void OnSingletonAwake()
    {
        UIManager.BeginGroup("mobile_suit_repair_window");
		
		UIManager.InstantiatePanel("Assets/Resources/Prefabs/CardDetail/MobileSuitRepair/panel_main", "ui_fore", "panel_main");

		WindowUtility.SetupEventListener("panel_main/window/btn_ok", onClickOk);
		WindowUtility.SetupEventListener("panel_main/window/btn_cancel", onClickCancel);

        WindowUtility.GetGameObject("panel_main", (go) => {
            m_View = go.GetComponent<MobileSuitRepairView>();
        });

		m_WindowBase = m_View.GetComponentInChildren<WindowBase>();
		m_WindowBase.ClosedDelegate += close;

		UIManager.EndGroup();
    }

	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("mobile_suit_repair_window");

		// A request still in flight when the singleton is destroyed is aborted and released.
		if (m_Connect != null && m_Connect.IsConnecting)
		{
			m_Connect.Abort();
			m_Connect = null;
		}
	}
	
	private void onClickOk(GameObject go)
	{
		SystemFunction.DisableEvents(m_View.gameObject, true);

		// Unlocks the view again; it is handed to the dialog in two places and also run on a
		// request error, so the repair window stays open for another try.
		Action closeAction = () => {
			SystemFunction.EnableEvents(m_View.gameObject, true);
		};

		Action okAction = () =>
		{
			Action<RecoveryMonsterResponse> responseAction = (response) => {
				if (m_OkAction != null)
				{
					m_OkAction(response);
					// Cleared after the first call so the caller's OK action runs at most once.
					m_OkAction = null;
				}

				m_WindowBase.Close();
			};

			Action errorAction = () => { closeAction(); };

			int recoverHitPoint = m_View.RepairHitPoint;

			// A fresh connection is made for each confirmation, and m_Connect keeps only the
			// latest so OnSingletonDestroy can abort it.
			m_Connect = new MobileSuitRepairConnect();
			m_Connect.Repair(m_MobileSuit.uid, recoverHitPoint, responseAction, errorAction);
		};

		SSvMobileSuitBaseData mobileSuitBase = DataContext.GetMobileSuitBaseData(m_MobileSuit.mid);

		// Replaces the [MOBILESUIT_01] placeholder in the localized text with the suit's name.
		string message = Localization.instance.Get("UNIT_MS_REPAIR").Replace("[MOBILESUIT_01]", mobileSuitBase.name);
		
		ConfirmDialog.Open(message, "overlay", null, null, closeAction, okAction, closeAction);
    }

    private void onClickCancel(GameObject go)
    {
		SystemFunction.DisableEvents(m_View.gameObject);

        m_WindowBase.Close();
    }

    private void close(WindowBase window)
    {
		if (m_CloseAction != null)
		{
			m_CloseAction();
		}

        SceneManager.RemoveScene("mobile_suit_repair_window");
    }
}
