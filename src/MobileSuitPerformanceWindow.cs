/*
 * Owns the singleton popup that shows a MobileSuitPerformanceView. OnSingletonAwake builds the
 * panel inside a UI group, hooks the OK button and the window's closed event, and caches the view
 * and its WindowBase. Initialize then fills the view and opens the window. Pressing OK disables
 * input and closes the window, and the closed event runs the caller's close action and removes the
 * scene.
 */
using System;
using UnityEngine;

public class MobileSuitPerformanceWindow : SingletonBase<MobileSuitPerformanceWindow>
{
    private Action m_CloseAction;
    private MobileSuitPerformanceView m_View;
    private WindowBase m_WindowBase;

	public void Initialize(SSvMobileSuit mobileSuit, Action closeAction)
	{
		m_CloseAction = closeAction;
		m_View.Initialize(mobileSuit);
        
        m_WindowBase.Open();
	}

	protected override void OnSingletonAwake()
    {
        UIManager.BeginGroup("mobile_suit_performance_window");

        UIManager.InstantiatePanel("Assets/Resources/Prefabs/CardDetail/MobileSuitPerformance/panel_main", "ui_fore", "panel_main");

        WindowUtility.SetupEventListener("panel_main/window/btn_ok", onClickOk);

        WindowUtility.GetGameObject("panel_main", (go) => {
            m_View = go.GetComponent<MobileSuitPerformanceView>();
        });

        // m_View must already be set by the GetGameObject callback at this point, otherwise this
        // line dereferences null.
        m_WindowBase = m_View.GetComponentInChildren<WindowBase>();
        m_WindowBase.ClosedDelegate += close;

        UIManager.EndGroup();
    }

    protected override void OnSingletonDestroy()
    {
        UIManager.ClearGroup("mobile_suit_performance_window");
    }

    private void onClickOk(GameObject go)
    {
        SystemFunction.DisableEvents(m_View.gameObject);

        m_WindowBase.Close();
    }

    private void close(WindowBase window)
    {
        if (m_CloseAction != null)
        {
            m_CloseAction.Invoke();
        }

        SceneManager.RemoveScene("mobile_suit_performance_window");
    }
}
