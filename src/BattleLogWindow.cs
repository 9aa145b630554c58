/*
 * Loads the battle log panel into the UI group battle_log_window, gives the response to its
 * BattleLogView and opens the window. When the window closes, close runs the caller's action and
 * removes the scene of the same name. Destroying the singleton clears the group. Initialize
 * depends on OnSingletonAwake having set m_View and m_WindowBase.
 */
using System;
using UnityEngine;

public class BattleLogWindow : SingletonBase<BattleLogWindow> {

	// public member
	// none

	// private member
	private Action m_CloseAction = null;
	private BattleLogView m_View = null;
	private WindowBase m_WindowBase = null;

	// function routine
	//============================================================
	// init
	//============================================================
	public void Initialize(ReportBattleDetailResponse response, Action closeAction) {

		m_CloseAction = closeAction;

		m_View.Initialize( response );

		// The close handler is set before Open so that closing always reaches close.
		m_WindowBase.ClosedDelegate = this.close;
		m_WindowBase.Open();

		return;
	}

	//============================================================
	// SingletonBase
	//============================================================
	protected override void OnSingletonAwake() {

		// Begin and EndGroup bracket the panel creation, so OnSingletonDestroy can clear
		// everything by group name.
		UIManager.BeginGroup("battle_log_window");

		UIManager.InstantiatePanel(
			"Assets/Resources/Prefabs/BattleLog/panel_main",
			"ui_fore",
			"panel_main");

		WindowUtility.GetGameObject( "panel_main", ( go ) => {
			this.m_View = go.GetComponent<BattleLogView>();
		});

		m_WindowBase = m_View.GetComponentInChildren<WindowBase>();

		UIManager.EndGroup();

		return;
	}

	protected override void OnSingletonDestroy() {

		UIManager.ClearGroup("battle_log_window");
	}

	//============================================================
	// event
	//============================================================
	private void close(WindowBase window) {
	
		// The close action is optional; the scene is removed either way.
		if (m_CloseAction != null) {
			m_CloseAction();
		}

		SceneManager.RemoveScene( "battle_log_window" );
	}
}
