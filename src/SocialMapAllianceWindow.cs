/*
 * Opens the alliance info window as an additively loaded scene. Create stores the layer and loads
 * the scene; OnSingletonAwake then builds the panel, finds the view and its WindowBase and hooks
 * the name and visit buttons, so Initialize must come after it. Initialize fills the view and
 * opens the window. A tap on name or visit destroys any open feed window, queues a profile or
 * alliance scene change after the caller's close action and closes the window; close then runs
 * that action chain and unloads the scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class SocialMapAllianceWindow : SingletonBase<SocialMapAllianceWindow>
{
    public System.Action onClickRecentState;

    private System.Action m_CloseAction;
    private SSvSocialMapAlliance m_Alliance;
    private SocialMapAllianceView m_View;
    private WindowBase m_WindowBase;
    public WindowBase WindowBase
    {
        get
        {
            return m_WindowBase;
        }
        private set
        {
            m_WindowBase = value;
        }
    }

    /// <summary>
    /// Static, so a layer given once is reused by later Create calls that pass null or an empty
    /// string.
    /// </summary>
    private static string s_layer = string.Empty;
    private const string DEFAULT_LAYER = "ui_fore";

    public static SocialMapAllianceWindow Create(string layer)
    {
        if (!string.IsNullOrEmpty(layer))
        {
            SocialMapAllianceWindow.s_layer = layer;
        }

        return SceneManager.LoadAdditive("social_map_alliance_window").GetComponent<SocialMapAllianceWindow>();
    }

    public void Initialize(SocialMapDataModel dataModel, SSvSocialMapAlliance alliace, System.Action closeAction, bool isSelf)
    {
        if (isSelf)
        {
            // Only the viewer's own entry gets a recent-state button handler, and it forwards to
            // onClickRecentState.
            WindowUtility.SetupEventListener("panel_main/window/root/player/btn_recentstate", (go) =>
            {
                this.onClickRecentState();
            });
        }

        m_CloseAction = closeAction;
        m_Alliance = alliace;
        m_View.Initialize(alliace, isSelf);
        // Whenever the window closes, close runs the stored actions and unloads the scene.
        m_WindowBase.ClosedDelegate = close;
        m_WindowBase.Open();
    }

    protected override void OnSingletonAwake()
    {
        UIManager.BeginGroup("social_map_alliance_window");

        // ui_fore is used unless Create stored another layer.
        var layer = DEFAULT_LAYER;
        if (!string.IsNullOrEmpty(SocialMapAllianceWindow.s_layer))
        {
            layer = SocialMapAllianceWindow.s_layer;
        }

        UIManager.InstantiatePanel("Assets/Resources/Prefabs/SocialMap/Alliance/panel_main", layer, "panel_main");

        WindowUtility.SetupEventListener("panel_main/window/alliance_status/btn_name", this.onClickPlayer);
		WindowUtility.SetupEventListener("panel_main/window/btn_visit", this.onClickAlliance);

        // The next line reads m_View, and only this callback sets it.
        WindowUtility.GetGameObject("panel_main", (go) =>
        {
            this.m_View = go.GetComponent<SocialMapAllianceView>();
        });

        m_WindowBase = m_View.GetComponentInChildren<WindowBase>();
        UIManager.EndGroup();
    }
    protected override void OnSingletonDestroy()
    {
        UIManager.ClearGroup("social_map_alliance_window");
    }

    private void onClickPlayer(GameObject go)
    {
		//feed情報ウィンドウから閉じるとき
		if (SingletonBase<SocialMapFeedWindow>.Instance != null)
        {
			UnityEngine.Object.Destroy(SingletonBase<SocialMapFeedWindow>.Instance);
		}

		SystemFunction.DisableEvents (m_View.gameObject);

		//情報を閉じたときに遷移する
		System.Action nextAction = () =>
        {
			// プロフィールをリストワード付きで開く.
			SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, new KeyValuePair<string, object> ("user_id", this.m_Alliance.user_id));
		};
		// += adds to the caller's close action, so on close the caller's action runs first and the
		// profile scene change after it; with no caller action, the change runs alone.
		m_CloseAction += nextAction;

        m_WindowBase.Close();
    }

    private void onClickAlliance(GameObject go)
    {
		//feed情報ウィンドウから閉じるとき
		if (SingletonBase<SocialMapFeedWindow>.Instance != null)
		{
			UnityEngine.Object.Destroy(SingletonBase<SocialMapFeedWindow>.Instance);
		}
		SystemFunction.DisableEvents (m_View.gameObject);

		//情報を閉じたときに遷移する
		System.Action nextAction = () =>
		{
			SceneManager.ChangeScene("alliance", SceneManager.Type.Object, true, new KeyValuePair<string, object> ("alliance_id", this.m_Alliance.alliance_id));
		};
		// Same order as the profile path, but it ends in the alliance scene for this record's
		// alliance_id.
		m_CloseAction += nextAction;

		m_WindowBase.Close();
    }

    void close(WindowBase window)
    {
        if (m_CloseAction != null)
        {
            m_CloseAction();
        }

        // The window's scene is unloaded only after the queued actions have run.
        SceneManager.RemoveScene("social_map_alliance_window");
    }
}
