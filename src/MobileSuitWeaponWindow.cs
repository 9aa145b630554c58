/*
 * Owns the singleton popup that shows a MobileSuitWeaponView. OnSingletonAwake builds the panel in
 * a UI group, hooks OK and the window's closed event, and caches the view and its WindowBase, so
 * that Initialize can fill the view and open the window. OK locks input and closes the window; the
 * closed event runs the caller's close action and removes the scene.
 */
using System;
using UnityEngine;

public class MobileSuitWeaponWindow : SingletonBase<MobileSuitWeaponWindow>
{
    private Action m_CloseAction;
    private MobileSuitWeaponView m_View;
    private WindowBase m_WindowBase;

	public void Initialize(SSvMobileSuit mobileSuit, Action closeAction)
	{
		m_CloseAction = closeAction;
		m_View.Initialize(mobileSuit);
        
        m_WindowBase.Open();
	}

	protected override void OnSingletonAwake()
    {
		UIManager.BeginGroup("mobile_suit_weapon_window");
		
        UIManager.InstantiatePanel("Assets/Resources/Prefabs/CardDetail/MobileSuitWeapon/panel_main", "ui_fore", "panel_main");
        
        WindowUtility.SetupEventListener("panel_main/window/btn_ok", onClickOk);

        WindowUtility.GetGameObject("panel_main", (go) => {
            m_View = go.GetComponent<MobileSuitWeaponView>();
        });

        // Relies on the GetGameObject callback having already set m_View.
        m_WindowBase = m_View.GetComponentInChildren<WindowBase>();
        m_WindowBase.ClosedDelegate += close;
        
		UIManager.EndGroup();
    }

    protected override void OnSingletonDestroy()
    {
        UIManager.ClearGroup("mobile_suit_weapon_window");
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

        SceneManager.RemoveScene("mobile_suit_weapon_window");
    }
}
