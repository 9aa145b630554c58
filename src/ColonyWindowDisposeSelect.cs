/*
 * Lets the player pick how many of one battleship to dispose with a slider that runs from 0 to the
 * owned count. Create instantiates the prefab in the UI group "dispose_battleship_select" and
 * calls Initialize; ClosedWindow clears that group. OK passes the slider value to OkDelegate and
 * then closes the window.
 */
using UnityEngine;
using System;


public class ColonyWindowDisposeSelect : MonoBehaviour
{
    [SerializeField]
    private WindowBase m_Window;
    [SerializeField]
    private UIEventListener m_EventOk;
    [SerializeField]
    private UIEventListener m_EventCancel;
    [SerializeField]
    private InputSliderView m_InputSliderView;
    [SerializeField]
    private UILabel m_LabelName;
    [SerializeField]
    private UILabel m_LabelPossess;

    /// <summary>
    /// Receives the chosen amount; the list window uses it to open the confirm window.
    /// </summary>
    private Action<int> m_OkDelegate;

    #region get-setter
    public Action<int> OkDelegate { get { return m_OkDelegate; } set { m_OkDelegate = value; } }
    #endregion

    #region MonoBehaviour functions
    // 生成時に呼ばれる
    private void Initialize(int id)
    {

        // クローズボタン設定
        m_Window.CloseButtonDelegate = OnClickClose;
        // 開いた時
        m_Window.OpenedDelegate = OpenedWindow;
        // 閉じた時
        m_Window.ClosedDelegate = ClosedWindow;

        m_EventOk.onClick = OnClickOk;
        m_EventCancel.onClick = OnClickCancel;

        
        //テキスト周り
        SSvBattleShipBaseData max_data = DataContext.GetBattleShipBaseData(id);
        m_LabelName.text = max_data.name;
        // The owned count sets both the label and the slider's upper bound, with the slider
        // starting at 0. With no stock the slider is left without Setup and the label shows "0".
        SSvItem item_data = PlayerContext.GetItem(2, max_data.id);
        if(item_data != null)
        {
            m_LabelPossess.text = item_data.num.ToString();
            m_InputSliderView.Setup(0, item_data.num, 0, string.Empty);
        }
        else
        {
            m_LabelPossess.text = "0";
        }
        
    }

    private void OnDestroy()
    {
        m_Window = null;
        m_EventOk = null;
        m_EventCancel = null;
        m_InputSliderView = null;
        m_LabelName = null;
        m_LabelPossess = null;
        
    }
    #endregion


    public static ColonyWindowDisposeSelect Create(int id, int depth)
    {
        ColonyWindowDisposeSelect win = null;

        // Group begin and end surround the instantiation so ClosedWindow can clear it by name.
        UIManager.BeginGroup("dispose_battleship_select");
        win = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinUniqDisp)  + "select.prefab", "ui", UIAnchor.Side.Center, (Transform)null, (string)null, depth)
                    .GetComponent<ColonyWindowDisposeSelect>();
        UIManager.EndGroup();

        win.Initialize(id);

        return win;
    }


    #region delegate functions
    /// <summary>
    /// 戻るボタン押下
    /// </summary>
    private void OnClickClose(GameObject go)
    {
        // Once m_Window is null, every other button handler returns at once.
        if(m_Window == null) { return; }

        SystemFunction.DisableEvents(this.gameObject);

        m_Window = null;
    }

    //==================================================
    // 画面進行関係
    //==================================================

    /// <summary>
    /// 開いた時
    /// </summary>
    void OpenedWindow(WindowBase win)
    {
    }

    /// <summary>
    /// 閉じた時
    /// </summary>
    void ClosedWindow(WindowBase win)
    {
        UIManager.ClearGroup("dispose_battleship_select");
    }

    // ボタン系
    private void OnClickOk(GameObject go)
    {
        // Guards against a second OK or a click after cancel, since m_Window is null by then.
        if(m_Window == null) { return; }

        SystemFunction.DisableEvents(this.gameObject);

        // The value is read before the window closes; leaving the slider at 0 passes 0, which
        // DisposeOk ignores.
        if (m_OkDelegate != null) m_OkDelegate(m_InputSliderView.Value);

        m_Window.Close();
        m_Window = null;
    }

    private void OnClickCancel(GameObject go)
    {
        if(m_Window == null) { return; }

        // Cancel closes without calling OkDelegate.
        SystemFunction.DisableEvents(this.gameObject);

        m_Window.Close();
        m_Window = null;
    }
    #endregion
}
