/*
 * A pop-up window that picks one of eight preset chat messages, loaded as the action_chat_window
 * scene. Initialize stores the callbacks and opens the window. A button click turns the button's
 * name into an index, and once the window closes the ok callback receives that index. Every close,
 * whether a message was picked or not, also runs the close callback and removes the scene.
 */
using UnityEngine;

public class ActionChatWindow : SingletonBase<ActionChatWindow>
{
    private System.Action<int> m_OkAction;
    private System.Action m_CloseAction;
    private WindowBase m_WindowBase;

    public void Initialize(System.Action<int> okAction, System.Action closeAction)
    {
        m_OkAction = okAction;
        m_CloseAction = closeAction;
        // Plain assignment replaces any earlier handler, and onClickMessage later adds its own
        // handler alongside this one.
        m_WindowBase.ClosedDelegate = close;
        m_WindowBase.Open();
    }

    protected override void OnSingletonAwake()
    {
        UIManager.BeginGroup("action_chat_window");
        UIManager.InstantiatePanel("Assets/Resources/Prefabs/ActionUI/ChatWindow/panel_main", "ui_fore", "panel_main");
        WindowUtility.SetupEventListener("panel_main/window/btn_1", onClickMessage);
        WindowUtility.SetupEventListener("panel_main/window/btn_2", onClickMessage);
        WindowUtility.SetupEventListener("panel_main/window/btn_3", onClickMessage);
        WindowUtility.SetupEventListener("panel_main/window/btn_4", onClickMessage);
        WindowUtility.SetupEventListener("panel_main/window/btn_5", onClickMessage);
        WindowUtility.SetupEventListener("panel_main/window/btn_6", onClickMessage);
        WindowUtility.SetupEventListener("panel_main/window/btn_7", onClickMessage);
        WindowUtility.SetupEventListener("panel_main/window/btn_8", onClickMessage);
        
        // m_WindowBase, which Initialize and onClickMessage use, is only set here.
        WindowUtility.GetGameObject("panel_main", (go) => {
            m_WindowBase = go.GetComponentInChildren<WindowBase>();
        });
        
        UIManager.EndGroup();
    }

    protected override void OnSingletonDestroy()
    {
        UIManager.ClearGroup("action_chat_window");
    }

    private void onClickMessage(GameObject go)
    {
        int index = 0;
        // The index comes from the button name, so btn_5 gives 5; a name that does not parse is
        // ignored.
        string buttonString = go.name.Replace("btn_", string.Empty);

        if (!int.TryParse(buttonString, out index)) {
            return;
        }

        // Input is disabled so a second pick cannot happen while the window closes.
        SystemFunction.DisableEvents(m_WindowBase.gameObject);

        System.Action<WindowBase> closedAction = (window) => {
            if (m_OkAction != null) {
                m_OkAction(index);
            }
        };

        m_WindowBase.ClosedDelegate += closedAction;
        m_WindowBase.Close();
    }

    private void close(WindowBase window)
    {
        if (m_CloseAction != null) {
            m_CloseAction();
        }
        SceneManager.RemoveScene("action_chat_window");
    }
}
