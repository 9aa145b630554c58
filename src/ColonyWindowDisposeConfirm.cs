/*
 * Confirms disposing a chosen number of one battleship, showing the total gain and a localized
 * message. Create instantiates the prefab inside the UI group "dispose_battleship_confirm" and
 * calls Initialize to wire the buttons and fill the labels; ClosedWindow clears that group. OK
 * sends RequestDispose: success calls FinishedDelegate and closes the window, failure re-enables
 * input for another try. Once an action has run, m_Window is null, which makes every later button
 * handler return early.
 */
using UnityEngine;
using System;

public class ColonyWindowDisposeConfirm : MonoBehaviour
{
    [SerializeField]
    private WindowBase m_Window;
    [SerializeField]
    private UIEventListener m_EventOk;
    [SerializeField]
    private UIEventListener m_EventCancel;

    [SerializeField]
    private UILabel m_LabelMessage;     // メッセージ
    [SerializeField]
    private UILabel m_LabelGain;        // 獲得資金

    /// <summary>
    /// Sent with m_Num in RequestDispose.
    /// </summary>
    private int m_BattleshipID;          // 対象のユニークユニット
    private int m_Num;
    private System.Action m_FinishedDelegate;

    #region get-setter
    //  コントローラー
    private ColonyConnector Connector { get { return SingletonBase<ColonyBase>.Instance.Connector; } }
    public System.Action FinishedDelegate { get { return m_FinishedDelegate; } set { m_FinishedDelegate = value; } }
    #endregion

    #region MonoBehaviour functions
    // 生成時に初期化
    private void Initialize(int id, int num)
    {
        m_BattleshipID = id;
        m_Num = num;

        // クローズボタン設定
        m_Window.CloseButtonDelegate = OnClickClose;
        // 開いた時
        m_Window.OpenedDelegate = OpenedWindow;
        // 閉じた時
        m_Window.ClosedDelegate = ClosedWindow;

        m_EventOk.onClick = OnClickOk;
        m_EventCancel.onClick = OnClickCancel;

        //メッセージ周り
        SSvBattleShipBaseData data = DataContext.GetBattleShipBaseData(id);
        // Total gain is num times sell_price; for example num 3 and sell_price 1500 show 4500 with
        // group separators, such as 4,500.
        m_LabelGain.text = string.Format("{0:N0}", num * data.sell_price);
        // Replaces [VALUE_01] with the count and [COMMANDER_01] with the battleship name.
        m_LabelMessage.text = Localization.Localize("COLONY_DISPOSE_CONFIRM_MESSAGE")
            .Replace("[VALUE_01]", num.ToString())
            .Replace("[COMMANDER_01]", data.name);
    }

    private void OnDestroy()
    {
        m_Window = null;
        m_EventOk = null;
        m_EventCancel = null;
        m_LabelMessage = null;
        m_LabelGain = null;
        m_FinishedDelegate = null;
    }
    #endregion

    public static ColonyWindowDisposeConfirm Create(int id, int num, int depth)
    {
        ColonyWindowDisposeConfirm win = null;

        // Instantiating inside a named group lets ClosedWindow remove everything created here by
        // that name.
        UIManager.BeginGroup("dispose_battleship_confirm");
        win = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinUniqDisp) + "confirm.prefab", "ui", UIAnchor.Side.Center, (Transform)null, (string)null, depth)
                    .GetComponent<ColonyWindowDisposeConfirm>();
        UIManager.EndGroup();

        // Runs before Create returns, so the labels and delegates are set before the caller
        // assigns FinishedDelegate.
        win.Initialize(id, num);

        return win;
    }

    #region delegate functions
    /// <summary>
    /// 戻るボタン押下
    /// </summary>
    private void OnClickClose(GameObject go)
    {
        // A null m_Window means an action has already started, so repeated clicks do nothing.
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
        UIManager.ClearGroup("dispose_battleship_confirm");
    }

    // ボタン系
    /// <summary>
    /// Okを押下
    /// </summary>
    private void OnClickOk(GameObject go)
    {
        if(m_Window == null) { return; }

        // The window stays locked until the request answers; the failure branch unlocks it.
        m_Window.Locked = true;

        // 2重送信防止
        SystemFunction.DisableEvents(this.gameObject, true);

        // The first argument 2 is the same value the list window passes to PlayerContext.GetItem
        // for battleship counts.
        Connector.RequestDispose(2, m_BattleshipID, m_Num, (bool success) =>
        {
            if(success)
            {
                // FinishedDelegate runs before Close, so the list window closes itself in the same
                // step as this one.
                SystemFunction.ClearEvents(this.gameObject);

                if (m_FinishedDelegate != null) m_FinishedDelegate();

                m_Window.Close();
                m_Window = null;
            }
            else
            {
                // Events and the lock are restored so the player can retry or cancel.
                SystemFunction.EnableEvents(this.gameObject, true);
                m_Window.Locked = false;
            }
        });
    }

    /// <summary>
    /// Cancelを押下
    /// </summary>
    private void OnClickCancel(GameObject go)
    {
        // Cancel closes without sending anything, so FinishedDelegate is never called.
        if(m_Window == null) { return; }

        SystemFunction.DisableEvents(this.gameObject);

        m_Window.Close();
        m_Window = null;
    }
    #endregion
}
