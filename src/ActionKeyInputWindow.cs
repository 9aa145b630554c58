/*
 * Runs a modal dialog around the four-digit wheel view. When the singleton is first created, it
 * builds its panel in a named UI group, wires the OK and Cancel buttons, and finds the view and
 * its window. Initialize then sets the callbacks and opens the window. Both buttons block input
 * and close the window; the close callback always runs, and OK additionally passes the entered
 * code on afterwards.
 */
using System;
using UnityEngine;

public class ActionKeyInputWindow : SingletonBase<ActionKeyInputWindow>
{
  private ActionKeyInputView m_View;
  private WindowBase m_WindowBase;
  private Action<int> m_OkAction;
  private Action m_CloseAction;

  public void Initialize(int firstValue, string description, Action<int> okAction, Action closeAction)
  {
    this.m_OkAction = okAction;
    this.m_CloseAction = closeAction;
    this.m_View.Initialize(firstValue, description);
    // Assigning rather than adding drops handlers left from an earlier opening, so each close runs
    // close first.
    this.m_WindowBase.ClosedDelegate = (Action<WindowBase>) (window => this.close(window));
    this.m_WindowBase.Open();
  }

  protected override void OnSingletonAwake()
  {
    UIManager.BeginGroup("action_key_input_window");
    UIManager.InstantiatePanel("Assets/Resources/Prefabs/ActionUI/KeyInput/panel_main", "ui_fore", "panel_main");
    WindowUtility.SetupEventListener("panel_main/window/btn_ok", new UIEventListener.VoidDelegate(this.onClickOk));
    WindowUtility.SetupEventListener("panel_main/window/btn_cancel", new UIEventListener.VoidDelegate(this.onClickCancel));
    WindowUtility.GetGameObject("panel_main", (Action<GameObject>) (go => this.m_View = go.GetComponent<ActionKeyInputView>()));
    // Relies on the lookup just above having already set m_View.
    this.m_WindowBase = this.m_View.GetComponentInChildren<WindowBase>();
    UIManager.EndGroup();
  }

  protected override void OnSingletonDestroy()
  {
    UIManager.ClearGroup("action_key_input_window");
  }

  private void onClickOk(GameObject go)
  {
    SystemFunction.DisableEvents(this.m_View.gameObject);
    Action<WindowBase> action = (Action<WindowBase>) (window =>
    {
      if (this.m_OkAction == null)
        return;
      this.m_OkAction(this.m_View.GetPassword());
    });
    // Added after close, so the close callback and the scene removal run before the OK callback
    // receives the code.
    this.m_WindowBase.ClosedDelegate += action;
    this.m_WindowBase.Close();
  }

  private void onClickCancel(GameObject go)
  {
    SystemFunction.DisableEvents(this.m_View.gameObject);
    this.m_WindowBase.Close();
  }

  private void close(WindowBase window)
  {
    if (this.m_CloseAction != null)
      this.m_CloseAction();
    SceneManager.RemoveScene("action_key_input_window");
  }
}
