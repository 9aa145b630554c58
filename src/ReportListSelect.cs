/*
 * Shows a single-instance scrolling picker window. Create builds the prefab on the overlay camera
 * when the ui_fore camera already holds a UIGroup, and on ui_fore otherwise; Init then fills the
 * labels and wires the scroll panel and window delegates. The selection delegate fires at most
 * once: with the centered label text on OK, or an empty string on cancel or close. The window's
 * closed callback destroys the object and clears its UI group.
 */
using System;
using UnityEngine;

// ソート・フィルタに利用するウィンドウの実装
public class ReportListSelect : SingletonBase<ReportListSelect>
{
    [SerializeField]
    WindowBase m_Window;
    [SerializeField]
    UILabel m_Title;
    [SerializeField]
    UIEventListener m_BtnOk;
    [SerializeField]
    UIEventListener m_BtnCancel;
    [SerializeField]
    UICenterOnChild m_Center;
    [SerializeField]
    NGUIScrollPanel m_ScrollPanel;

    // 選択されたさいに呼ばれるデリゲート
    Action<string> m_SelectDelegate;
    /// <summary>
    /// Called once after the window has finished opening, then cleared.
    /// </summary>
    Action m_OpenedDelegate;

    // ソート・フィルタのデータ
    string[] m_Selects;
    // 外部からの呼び出し

    public static bool Create(string title, string[] selects, int focus, Action<string> SelDlgt)
    {
        return Create(title, selects, focus, SelDlgt, null);
    }

    /// <summary>
    /// Returns false and builds nothing when a picker already exists, which tells the caller its
    /// callback will not run.
    /// </summary>
    public static bool Create(string title, string[] selects, int focus, Action<string> SelDlgt, Action openDlgt)
    {
        // 生成済みなら強制終了
        if (SingletonBase<ReportListSelect>.Instance != null)
        {
            return false;
        }

        // 初期化
        UIManager.BeginGroup("filter_select");

        string cameraName;

        // Uses the overlay camera when ui_fore already has a UIGroup child, so the new picker is
        // not placed on a camera that already holds a group.
        if (UIManager.GetCamera("ui_fore").GetComponentInChildren<UIGroup>())
        {
            cameraName = "overlay";
        }
        else
        {
            cameraName = "ui_fore";
        }

        UIManager.Instantiate(
            "Assets/Resources/Prefabs/Report/ui_report_list_select.prefab",
            cameraName);

        // Instance must already be set by the prefab's singleton awake during Instantiate. focus
        // is the starting item index handed to the scroll panel.
        SingletonBase<ReportListSelect>.Instance.Init(
            title,
            selects,
            focus,
            SelDlgt,
            openDlgt);

        UIManager.EndGroup();

        return true;
    }

    // シングルトン時に呼び出し(通信後データの取得、生成時)
    protected override void OnSingletonAwake()
    {
    }

    // シングルトン終了時に呼び出し
    protected override void OnSingletonDestroy()
    {
        UIManager.ClearGroup("filter_select");
    }

    void Init(
        string title,
        string[] selects,
        int focus,
        Action<string> SelDlgt,
        Action openDlgt)
    {
        // アドレス受け取り
        m_Selects = selects;

        m_Title.text = title;
        // Cleared after its first call, so a result reaches the caller at most once.
        m_SelectDelegate = SelDlgt;
        m_OpenedDelegate = openDlgt;

        // スクロールパネル初期化
        m_ScrollPanel.ReplaceDelegate = this.LoadItem;
        m_ScrollPanel.StartLoad(m_Selects.Length, focus);

        // ウィンドウ関数割り当て
        m_Window.CloseButtonDelegate = this.OnClickClose;
        m_Window.OpenedDelegate = this.OpenedWindow;
        m_Window.ClosedDelegate = this.ClosedWindow;

        m_BtnOk.onClick = this.OnClickOk;
        m_BtnCancel.onClick = this.OnClickCancel;
    }

    // スクロールパネルへのデータ割り当て
    void LoadItem(int src, int dst, GameObject go)
    {
        // Slot indexes at or past the end of the array keep whatever text their label already had.
        string data = null;
        if (dst < m_Selects.Length)
        {
            data = m_Selects[dst];
        }

        if (data != null)
            go.GetComponentInChildren<UILabel>().text = data;
    }

    /////////////////////////////////////
    // 入力時反応

    // 閉じるボタンを押したときの反応
    void OnClickClose(GameObject go)
    {
        // 操作無効
        SystemFunction.DisableEvents(gameObject);

        // 中央から変化なしを返す
        if (m_SelectDelegate != null)
        {
            // An empty string tells the caller nothing changed. Input on the window was disabled
            // just before this.
            m_SelectDelegate(string.Empty);
            m_SelectDelegate = null;
        }
    }

    // ここから表示後に走るウィンドウ
    // ウィンドウを開ききった後に呼ばれる関数(デリゲート)
    void OpenedWindow(WindowBase win)
    {
        if (m_OpenedDelegate != null)
        {
            m_OpenedDelegate.Invoke();
            m_OpenedDelegate = null;
        }
    }

    // ウィンドウが閉じられた時に呼ばれる関数(デリゲート)
    void ClosedWindow(WindowBase win)
    {
        // 除く
        Destroy(this.gameObject);

        // グループも
        UIManager.ClearGroup("filter_select");
    }

    void OnClickOk(GameObject go)
    {
        // 閉じる
        m_Window.Close();

        // 最後の位置調整
        m_Center.Recenter();

        // 中央からデータを返す
        if (m_SelectDelegate != null)
        {
            // Recenter runs first, so the returned text comes from the item the panel is snapped
            // to.
            m_SelectDelegate(m_Center.centeredObject.GetComponentInChildren<UILabel>().text);
            m_SelectDelegate = null;
        }
    }

    void OnClickCancel(GameObject go)
    {
        // Cancel closes without recentering and reports an empty string, the same as the close
        // button.
        m_Window.Close();

        // 中央から変化なしを返す
        if (m_SelectDelegate != null)
        {
            m_SelectDelegate(string.Empty);
            m_SelectDelegate = null;
        }
    }
}
