/*
 * Offers to remove the obstacle on the selected tile, showing the coin, metal and oil gained and
 * the time needed. Awake wires the window and leaves OK disabled while the tile is scheduled or CP
 * building is limited. Under IsBuildLimited, OK opens a dialog to reserve with CP instead;
 * OnClickReserveOk either sends the player to the CP purchase scene or removes the obstacle with
 * m_UseCp set. RemoveObstacle closes the window and messages the controller.
 */
using UnityEngine;
using System;

public class ColonyWindowObstacle : MonoBehaviour
{
    [SerializeField]
    private WindowBase m_Window;
    [SerializeField]
    private UIEventListener m_EventOk;
    [SerializeField]
    private UIEventListener m_EventCancel;

    [SerializeField]
    private UILabel m_LabelCapital;     // 獲得資金
    [SerializeField]
    private UILabel m_LabelMetal;       // 獲得メタル
    [SerializeField]
    private UILabel m_LabelOil;         // 獲得オイル
    [SerializeField]
    private UILabel m_LabelTime;        // 工事にかかる時間
    
    /// <summary>
    /// False unless OnClickReserveOk sets it just before RemoveObstacle; sent with the
    /// RemoveObstacle message.
    /// </summary>
    private bool m_UseCp;

    private System.Action m_FinishedDelegate;

    #region get-setter
    //  コントローラー
    private ColonyController Controller { get { return SingletonBase<ColonyController>.Instance; } }
    private ColonyConnector Connector { get { return SingletonBase<ColonyBase>.Instance.Connector; } }
    public System.Action FinishedDelegate { get { return m_FinishedDelegate; } set { m_FinishedDelegate = value; } }
    #endregion

    #region MonoBehaviour functions
    /**
     *  処理前に1回呼ばれる
     */
    private void Awake()
    {
        //============================
        // システム系
        //============================

        // クローズボタン設定
        m_Window.CloseButtonDelegate = OnClickClose;
        // 開いた時
        m_Window.OpenedDelegate = OpenedWindow;
        // 閉じた時
        m_Window.ClosedDelegate = ClosedWindow;

        // When disabled, OK never gets a click handler, so OnClickOk cannot run.
        if (Connector.IsScheduling(Controller.SelectBldgTile) || Connector.IsBuildCpLimited)
        {
            SystemFunction.DisableButton(m_EventOk.gameObject);
        }
        else
        {
            m_EventOk.onClick = OnClickOk;
        }
        m_EventCancel.onClick = OnClickCancel;
    }
    #endregion

    #region private functions
    private void RemoveObstacle()
    {
        SystemFunction.DisableEvents(this.gameObject);

        m_Window.Close();
        m_Window = null;

        // Unity's SendMessage calls a method named RemoveObstacle on the controller's GameObject,
        // passing m_UseCp.
        Controller.SendMessage("RemoveObstacle", m_UseCp);
    }
    #endregion

    #region delegate functions
    /// <summary>
    /// 戻るボタン押下
    /// </summary>
    private void OnClickClose(GameObject go)
    {
        // Closing without removal releases the tile selection and restores the main UI.
        if(m_Window == null) { return; }

        SystemFunction.DisableEvents(this.gameObject);

        Controller.ReleaseSelectBldg();
        m_Window = null;

        SingletonBase<ColonyBase>.Instance.ShowMainUI();
    }

    //==================================================
    // 画面進行関係
    //==================================================

    /// <summary>
    /// 開いた時
    /// </summary>
    void OpenedWindow(WindowBase win)
    {
        // Looked up by the selected tile's id and level; when nothing is found the labels keep
        // their prefab text.
        SSvTownObstacle data = DataContext.GetColonyObstacleData(Controller.SelectBldgTile.cur_tile_id, Controller.SelectBldgTile.cur_level);
        if(data == null) { return; }

        m_LabelCapital.text = string.Format("{0:N0}", data.gain_coin);
        m_LabelMetal.text = string.Format("{0:N0}", data.gain_iron);
        m_LabelOil.text = string.Format("{0:N0}", data.gain_oil);
        // need_sec is shown in HHMMSS form in place of [VALUE_01].
        m_LabelTime.text = Localization.Localize("COLONY_OBSTACLE_REMOVE_TIME").Replace("[VALUE_01]", TimeUtil.Time2String(data.need_sec, TimeUtil.TIME_TYPE.HHMMSS));
    }

    /// <summary>
    /// 閉じた時
    /// </summary>
    void ClosedWindow(WindowBase win)
    {
        if (m_FinishedDelegate != null) m_FinishedDelegate();
    }

    private void OnClickOk(GameObject go)
    {
        if(m_Window == null) { return; }

        // 自国消費CP制限中
        if (Connector.IsBuildLimited)
        {
            // The dialog text uses the tile name, the price of shop item 10000003 and schedule
            // name 3; accepting runs OnClickReserveOk.
            SSvTownTileBaseData tiledata = DataContext.GetColonyBldgData(Controller.SelectBldgTile.cur_tile_id);
            SSvCpShopItemBaseData cpshop = DataContext.GetCpShopItemBaseData(10000003);

            ConfirmDialog.Open(Localization.Localize("COLONY_BUILD_LIST_RESERVE_CP_CONFIRM")
                .Replace("[CP_01]", cpshop.price.ToString())
                .Replace("[CENTER_01]", tiledata.name)
                .Replace("[STRING_01]", ColonyDef.GetScheduleName(3)),
                "overlay", null, null, null, OnClickReserveOk, null);
        }
        else
        {
            RemoveObstacle();
        }
    }

    private void OnClickCancel(GameObject go)
    {
        if(m_Window == null) { return; }

        SystemFunction.DisableEvents(this.gameObject);

        m_Window.Close();
        m_Window = null;

        // Selection is released after the window closes, then the main UI returns.
        Controller.ReleaseSelectBldg();
        SingletonBase<ColonyBase>.Instance.ShowMainUI();
    }

    private void OnClickReserveOk()
    {
        if(m_Window == null) { return; }

        // The player's cp is checked against shop item 10000002's price; with a price of 50 and cp
        // of 30, a dialog offers the CP purchase scene instead of removal.
        SSvCpShopItemBaseData cpshop = DataContext.GetCpShopItemBaseData(10000002);
        if (PlayerContext.resource.cp < cpshop.price)
        {
            ConfirmDialog.Open(Localization.Localize("COLONY_BUILD_LIST_MISSING_CP_MESSAGE").Replace("[VALUE_01]", cpshop.price.ToString()), "overlay", null, null, null, OnClickCpBuyOk, null);
        }
        else
        {
            m_UseCp = true;
            RemoveObstacle();
        }
    }

    /// <summary>
    /// Leaves this screen for the "cpbuy" scene.
    /// </summary>
    protected virtual void OnClickCpBuyOk()
    {
        SceneManager.ChangeScene("cpbuy");
    }
    #endregion
}
