/*
 * Runs the social map user window as a singleton loaded in its own additive scene. Create stores
 * the layer and loads the scene. OnSingletonAwake builds the panel, wires the name, alliance and
 * visit buttons, and finds the view and its WindowBase; Initialize then fills the view, installs
 * the closed callback and opens the window. Each navigation button appends a scene change to the
 * close action and closes the window. The closed callback then runs the action chain and unloads
 * the scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// ユーザビューウィンドウ
/// </summary>
public class SocialMapUserWindow : SingletonBase<SocialMapUserWindow>
{
    /// <summary>デフォルトのレイヤー</summary>
    private const string DEFAULT_LAYER = "ui_fore";
    /// <summary>ウィンドウクローズ時アクション</summary>
    private System.Action m_CloseAction;
    /// <summary>戦力表示ボタンを押したときのアクション</summary>
    public System.Action onClickRecentState;
    
    private SSvSocialMapUser m_User;
    private SocialMapUserView m_View;
    private WindowBase m_WindowBase;

    /// <summary>カレントのWindowBase</summary>
    public WindowBase WindowBase
    {
        get { return m_WindowBase; }
        private set { m_WindowBase = value; }
    }

    /// <summary>コンテンツ用レイヤー</summary>
    static private string s_layer = string.Empty;

    ////////////////////////////////////
    //----------------------------------
    // factory
    //----------------------------------
    ////////////////////////////////////

    /// <summary>
    /// ファクトリーメソッド
    /// </summary>
    /// <param name="layer">UIのレイヤー名</param>
    /// <returns>生成したコンテンツのインスタンス</returns>
    public static SocialMapUserWindow Create(string layer)
    {
        // コンテンツ用レイヤーをセットする
        if (!string.IsNullOrEmpty(layer)) {
            // s_layer is static and is overwritten only by a non-empty layer. A layer passed once
            // therefore stays in use for later windows created with a null or empty layer.
            s_layer = layer;
        }

        // コンテンツの生成
        GameObject mapObject = SceneManager.LoadAdditive("social_map_user_window");
        SocialMapUserWindow window = mapObject.GetComponent<SocialMapUserWindow>();
        return window;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="dataModel">データモデル</param>
    /// <param name="user">表示するユーザ</param>
    /// <param name="closeAction">クローズ時アクション</param>
    /// <param name="canVisit">訪問可能ならtrue</param>
    public void Initialize(SocialMapDataModel dataModel, SSvSocialMapUser user, System.Action closeAction, bool canVisit)
    {
        // 訪問不可の場合は戦力表示の遷移を行えるように
        if (!canVisit)
        {
            // onClickRecentState is called without a null check, so it must be assigned before
            // this button can be pressed.
            WindowUtility.SetupEventListener("panel_main/window/root/player/btn_recentstate", delegate (GameObject go) {
                // 戦力表示ボタンのイベントを呼ぶ
                this.onClickRecentState();
            });
        }

        // クローズ時アクションの設定
        this.m_CloseAction = closeAction;
        
        // パネル情報を保持
        this.m_User = user;

        // Viewの初期化
        this.m_View.Initialize(user, canVisit);

        // WindowBaseの初期化
        this.m_WindowBase.ClosedDelegate = this.close;
        
        // Window開く
        this.m_WindowBase.Open();
    }
    
    /// <summary>
    /// 初期化
    /// </summary>
    protected override void OnSingletonAwake()
    {
        // ui groupの登録
        UIManager.BeginGroup("social_map_user_window");

        // レイヤーの初期化
        string layerName = DEFAULT_LAYER;
        // Falls back to ui_fore only when no layer has ever been stored by Create.
        if (!string.IsNullOrEmpty(s_layer)) { layerName = s_layer; }

        // パネルの生成
        UIManager.InstantiatePanel("Assets/Resources/Prefabs/SocialMap/User/panel_main", layerName, "panel_main");

        // ボタンイベント登録
		WindowUtility.SetupEventListener("panel_main/window/btn_name", this.onClickPlayer);
		WindowUtility.SetupEventListener("panel_main/window/btn_alliance", this.onClickAlliance);
        WindowUtility.SetupEventListener("panel_main/window/btn_visit", this.onClickColony);

        // viewの取得
        WindowUtility.GetGameObject("panel_main", delegate (GameObject go) {
            // Runs as the lookup's callback, and the statement after the lookup reads m_View. The
            // callback must therefore have run before GetGameObject returns.
            this.m_View = go.GetComponent<SocialMapUserView>();
        });

        // WindowBaseの取得
        this.m_WindowBase = this.m_View.GetComponentInChildren<WindowBase>();
        
        UIManager.EndGroup();
    }

    /// <summary>
    /// 終了
    /// </summary>
    protected override void OnSingletonDestroy()
    {
        // ui groupの終了
        UIManager.ClearGroup("social_map_user_window");
    }

    private void onClickPlayer(GameObject go)
    {
		// Events on the view are disabled before closing, so further taps during the close are not
		// handled.
		SystemFunction.DisableEvents(this.m_View.gameObject);

        System.Action tmpAction = () => {
            SceneManager.ChangeScene("profile", SceneManager.Type.Object, true,
                new KeyValuePair<string, object>("user_id", this.m_User.user_id));
        };
        
        // Appending puts the scene change after the caller's close action. With no close action,
        // the scene change becomes the only entry.
        this.m_CloseAction += tmpAction;
        this.m_WindowBase.Close();
    }

    private void onClickAlliance(GameObject go)
    {
		SystemFunction.DisableEvents(this.m_View.gameObject);

        System.Action tmpAction = () => {
            SceneManager.ChangeScene("alliance", SceneManager.Type.Object, true,
                new KeyValuePair<string, object>("alliance_id", this.m_User.alliance_id));
        };
        
        this.m_CloseAction += tmpAction;
        this.m_WindowBase.Close();
    }

    private void onClickColony(GameObject go)
    {
		SystemFunction.DisableEvents(this.m_View.gameObject);

        System.Action tmpAction = () => {
            // Visiting one's own user id goes to the plain colony scene instead of colony_visit.
            if (this.m_User.user_id != PlayerContext.userID) {
                SceneManager.ChangeScene("colony_visit", SceneManager.Type.Object, true,
                    new KeyValuePair<string, object>("town-visit", this.m_User.user_id));
            } else {
                SceneManager.ChangeScene("colony", SceneManager.Type.Object, true);
            }
        };
        
        this.m_CloseAction += tmpAction;
        this.m_WindowBase.Close();
    }

    /// <summary>
    /// Installed by Initialize, whose assignment replaces any earlier closed callback. Runs the
    /// close actions in the order they were added, then unloads this window's scene.
    /// </summary>
    private void close(WindowBase window) {
		if (this.m_CloseAction != null)
        {
            this.m_CloseAction();
        }

        SceneManager.RemoveScene("social_map_user_window");
    }
}
