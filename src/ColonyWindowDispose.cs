/*
 * Lists the battleships of one category for disposal and chains the select and confirm windows
 * that carry out the disposal. Awake wires the window callbacks and the scroll panel's LoadItem
 * delegate and hides the main UI. OpenedWindow ticks the checkbox of a category that has visible
 * entries, and the checkbox handlers run InitScrollItem to rebuild m_BattleshipList and restart
 * the scroll panel. A dispose click stores the chosen id in m_BattleshipID and opens the select
 * window. Its OkDelegate (DisposeOk) opens the confirm window, whose FinishedDelegate
 * (FinishedDispose) closes this window and shows the main UI again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ColonyWindowDispose : MonoBehaviour
{
    /// <summary>
    /// Depth passed to every sub-window created here: the select, confirm and detail windows.
    /// </summary>
    [SerializeField]
    private int m_SubPanelDepth;
    [SerializeField]
    private WindowBase m_Window;
    [SerializeField]
    private NGUIScrollPanel m_ScrollPanel;
    [SerializeField]
    private ColonyBattleshipResource m_Resource;
    [SerializeField]
    private UICheckbox m_CheckUniversal;
    [SerializeField]
    private UICheckbox m_CheckSpace;
    [SerializeField]
    private UICheckbox m_CheckGround;
    [SerializeField]
    private UICheckbox m_CheckWater;

    /// <summary>
    /// Run from ClosedWindow once this window has closed.
    /// </summary>
    private System.Action m_FinishedDelegate;

    /// <summary>
    /// Starts at None, so the first tab selection always rebuilds the list; InitScrollItem then
    /// skips any repeat of the tab already shown.
    /// </summary>
    private BattleshipDef.Category m_CurrentTab = BattleshipDef.Category.None;
    /// <summary>
    /// Rows in the same order as DataContext.battleship_array after filtering; its indexes are the
    /// numbers parsed from item GameObject names in OnClickDispose and OnClickDetail.
    /// </summary>
    private List<SSvBattleShipBaseData> m_BattleshipList = new List<SSvBattleShipBaseData>();

    /// <summary>
    /// Set in OnClickDispose and read later by DisposeOk, so the confirm window gets the same
    /// battleship the select window was opened for.
    /// </summary>
    private int m_BattleshipID;

    #region get-setter
    private ColonyBldgControlMain BldgControl { get { return SingletonBase<ColonyBldgControlMain>.Instance; } }

    public System.Action FinishedDelegate { get { return m_FinishedDelegate; } set { m_FinishedDelegate = value; } }
    #endregion

    #region MonoBehaviour functions
    /**
     *  処理前に1回呼ばれる
     */
    private void Awake()
    {
        // クローズボタン設定
        m_Window.CloseButtonDelegate = OnClickClose;
        // 開いた時
        m_Window.OpenedDelegate = OpenedWindow;
        // 閉じた時
        m_Window.ClosedDelegate = ClosedWindow;

        // The scroll panel fills each item it loads through LoadItem, which reads
        // m_BattleshipList.
        m_ScrollPanel.ReplaceDelegate = LoadItem;

        // Stays hidden while this window is open; OnClickClose and FinishedDispose show it again.
        SingletonBase<ColonyBase>.Instance.HideMainUI();
    }

    private void OnDestroy()
    {
        m_BattleshipList.Clear();
        m_BattleshipList = null;

        m_Window = null;
        m_ScrollPanel = null;
        m_Resource = null;
        m_FinishedDelegate = null;
        m_CheckUniversal = null;
        m_CheckSpace = null;
        m_CheckGround = null;
        m_CheckWater = null;
    }
    #endregion

    /// <summary>
    /// Rebuilds the rows for one category, keeping entries whose category matches
    /// GetGameDefCategory(category) and whose visible is nonzero. It returns at once for negative
    /// enum values and for the tab already shown.
    /// </summary>
    private void InitScrollItem(BattleshipDef.Category category)
    {
        if ((int)category < 0) return;
        if (category == m_CurrentTab) return;

        m_BattleshipList.Clear();
        for (int i = 0; i < DataContext.battleship_array.Length; ++i)
        {
            SSvBattleShipBaseData data = DataContext.battleship_array[i];
            if (data.category != BattleshipDef.GetGameDefCategory(category)) continue;
            if (data.visible == 0) continue;

            m_BattleshipList.Add(data);
        }

        // Old items are cleared before StartLoad gets the new row count, so no item from the
        // previous tab remains.
        m_ScrollPanel.ClearItem();
        m_ScrollPanel.StartLoad(m_BattleshipList.Count);

        // Recorded only after the reload, so a later state change for the same category returns
        // early instead of reloading.
        m_CurrentTab = category;
    }

    #region delegate functions
    /// <summary>
    /// 戻るボタン押下
    /// </summary>
    private void OnClickClose(GameObject go)
    {
        // Events are disabled so no further item clicks arrive while the window is being
        // dismissed.
        SystemFunction.DisableEvents(this.gameObject);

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
        // The handlers are attached before a box is ticked below, so that ticking it can run
        // InitScrollItem through them and fill the list.
        m_CheckUniversal.onStateChange = OnChangeUniversal;
        m_CheckSpace.onStateChange = OnChangeSpace;
        m_CheckGround.onStateChange = OnChangeGround;
        m_CheckWater.onStateChange = OnChangeWater;

        m_Resource.Set(false);

        // 初期位置設定
        BattleshipDef.Category category = BattleshipDef.Category.Universal;
        // Counts a category's visible entries with the same filter as InitScrollItem, so the
        // default tab chosen here is never an empty list when another tab has entries.
        System.Func<BattleshipDef.Category, int> fcounter = (BattleshipDef.Category _category) =>
        {
            int counter = 0;
            for (int i = 0; i < DataContext.battleship_array.Length; ++i)
            {
                SSvBattleShipBaseData data = DataContext.battleship_array[i];
                if (data.category != BattleshipDef.GetGameDefCategory(_category)) continue;
                if (data.visible == 0) continue;

                ++counter;
            }

            return counter;
        };
        // If Universal has no entries, category values 0 to 3 are tried in order and the first
        // with entries is used. For example, if value 0 has none and value 1 has two, value 1 is
        // ticked. If all four are empty, Universal stays selected.
        if (fcounter(category) <= 0)
        {
            for (int i = 0; i < 4; ++i)
            {
                if (fcounter((BattleshipDef.Category)i) <= 0) continue;
                category = (BattleshipDef.Category)i;
                break;
            }
        }

        switch (category)
        {
        // None shares Universal's checkbox.
        case BattleshipDef.Category.None:
        case BattleshipDef.Category.Universal:
            m_CheckUniversal.isChecked = true;
            break;
        case BattleshipDef.Category.Space:
            m_CheckSpace.isChecked = true;
            break;
        case BattleshipDef.Category.Ground:
            m_CheckGround.isChecked = true;
            break;
        case BattleshipDef.Category.Water:
            m_CheckWater.isChecked = true;
            break;
        }
    }

    /// <summary>
    /// 閉じた時
    /// </summary>
    void ClosedWindow(WindowBase win)
    {
        if (m_FinishedDelegate != null)
        {
            m_FinishedDelegate();
        }
    }

    /// <summary>
    /// 詳細画面が一番前に表示される関数
    /// </summary>
    void OpenedDetailWindow()
    {
        // While the detail window is in front, this window is deactivated with its automatic
        // animation turned off; CloseDetailWindow reactivates it.
        m_Window.PlayAnimAuto = false;
        this.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// 詳細画面を閉じた時
    /// </summary>
    void CloseDetailWindow()
    {
        this.gameObject.SetActive(true);
    }
    #endregion

    /// <summary>
    /// The clicked object's name is parsed as the row index; a name such as "3" selects
    /// m_BattleshipList[3], and a non-numeric name is ignored.
    /// </summary>
    private void OnClickDispose(GameObject go)
    {
        int index;
        if (!int.TryParse(go.name, out index)) return;
        m_BattleshipID = m_BattleshipList[index].id;

        // 選択窓を開く
        ColonyWindowDisposeSelect win = ColonyWindowDisposeSelect.Create(m_BattleshipID, m_SubPanelDepth);
        win.OkDelegate = DisposeOk;
    }

    private void OnClickDetail(GameObject go)
    {
        int index;
        // The detail listener sits on a child, so the index is read from the parent's name.
        if (!int.TryParse(go.transform.parent.name, out index)) return;

        SSvBattleShipBaseData data = m_BattleshipList[index];

        // 情報画面を開く
        BattleshipWindowDetail win = BattleshipWindowDetail.Create(data, m_SubPanelDepth);
        win.OpenedDelegate = OpenedDetailWindow;
        win.CloseDelegate = CloseDetailWindow;
    }

    private void OnChangeUniversal(bool state)
    {
        if (state) InitScrollItem(BattleshipDef.Category.Universal);
    }

    private void OnChangeSpace(bool state)
    {
        if (state) InitScrollItem(BattleshipDef.Category.Space);
    }

    private void OnChangeGround(bool state)
    {
        if (state) InitScrollItem(BattleshipDef.Category.Ground);
    }

    private void OnChangeWater(bool state)
    {
        if (state) InitScrollItem(BattleshipDef.Category.Water);
    }

    /// <summary>
    /// src and dst are scroll slot indexes; dst selects the data row. Init binds the click handlers
    /// only when the two are equal. The owned count comes from PlayerContext.GetItem(2, id), and a
    /// missing item counts as 0, which disables that row's dispose plate.
    /// </summary>
    private void LoadItem(int src, int dst, GameObject go)
    {
        ColonyWindowDisposeItem item = go.GetComponent<ColonyWindowDisposeItem>();
        SSvBattleShipBaseData data = m_BattleshipList[dst];
        SSvItem item_data = PlayerContext.GetItem(2, data.id);

        if (src == dst)
        {
            item.Init(OnClickDetail, OnClickDispose);
        }
        if (item_data != null)
        {
            item.Set(data.id, data.name, item_data.num);
        }
        else
        {
            item.Set(data.id, data.name, 0);
        }
    }

    #region private function
    /// <summary>
    /// Receives the amount chosen in the select window; zero or less opens no confirm window.
    /// </summary>
    private void DisposeOk(int num)
    {
        if (num <= 0) return;

        ColonyWindowDisposeConfirm win = ColonyWindowDisposeConfirm.Create(m_BattleshipID, num, m_SubPanelDepth);
        win.FinishedDelegate = FinishedDispose;
    }

    /// <summary>
    /// Runs after the confirm window reports success. It closes this window and restores the main
    /// UI, and m_Window is cleared afterwards.
    /// </summary>
    private void FinishedDispose()
    {
        SystemFunction.DisableEvents(this.gameObject);

        SingletonBase<ColonyBase>.Instance.ShowMainUI();
        m_Window.Close();
        m_Window = null;
    }
    #endregion
}
