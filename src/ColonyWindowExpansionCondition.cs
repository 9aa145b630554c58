/*
 * Shows the items needed to unlock Controller.ExpansionArea beside the player's owned counts, and
 * allows the expansion button only when every shown requirement is met and Open is true. Start
 * wires the window and buttons, then builds up to kItem_num rows, each instantiated into the
 * matching m_ItemTransform slot. The expansion and cancel callbacks run before the window closes,
 * and FinishedDelegate runs once it has closed.
 */
using UnityEngine;
using System;

public class ColonyWindowExpansionCondition : MonoBehaviour {
    [SerializeField]
    private WindowBase m_Window;
    [SerializeField]
    private Transform[] m_ItemTransform;
    [SerializeField]
    private UILabel m_LabelArea;
    [SerializeField]
    private GameObject m_MessageObject;
    [SerializeField]
    private UIEventListener m_EventExpansion;   // 解放ボタン
    [SerializeField]
    private UIEventListener m_EventCancel;      // キャンセル・クローズボタン

    /// <summary>
    /// Upper bound on rows; m_ItemTransform needs a slot for each row built.
    /// </summary>
    private const int kItem_num = 3;            // アイテムの要素数

    private System.Action m_ExpansionDelegate;
    private System.Action m_CancelDelegate;
    private System.Action m_FinishedDelegate;

    #region get-setter
    private ColonyController Controller { get { return SingletonBase<ColonyController>.Instance; } }
    /// <summary>
    /// Set by the caller before Start runs; false disables the expansion button and shows the
    /// message object.
    /// </summary>
    public bool Open { get; set; }
    public Action ExpansionDelegate { get { return m_ExpansionDelegate; } set { m_ExpansionDelegate = value; } }
    public Action CancelDelegate { get { return m_CancelDelegate; } set { m_CancelDelegate = value; } }
    public Action FinishedDelegate { get { return m_FinishedDelegate; } set { m_FinishedDelegate = value; } }
    #endregion

    #region MonoBehaviour functions
    /**
     *  処理前に1回呼ばれる
     */
    private void Awake()
    {
    }

    /**
     *  描画前に1回呼ばれる
     */
    private void Start()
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

        m_EventCancel.onClick = OnClickCancel;
        m_EventExpansion.onClick = OnClickExpansion;

        //============================
        // 表示関係
        //============================

        // エリア番号
        m_LabelArea.text = Localization.Localize("COLONY_AREA_EXPANSION_CONDITION").Replace("[VALUE_01]", Controller.ExpansionArea.id.ToString());
        // アイテム
        bool can_open = true;
        // A null item array builds no rows and leaves can_open true, so only Open decides.
        if (Controller.ExpansionArea.items != null)
        {
            for (int i = 0; i < kItem_num; ++i )
            {
                // Stops at the shorter of the array and kItem_num; a fourth required item is
                // neither shown nor checked.
                if (i >= Controller.ExpansionArea.items.Length) break;
                
                SSvItem item = Controller.ExpansionArea.items[i];

                ColonyWindowExpansionConditionItem win = SystemFunction.InstantiateReplacement(
                    ColonyDef.GetPath(ColonyDef.Path.WinExp) + "condition_item.prefab", m_ItemTransform[i])
                    .GetComponent<ColonyWindowExpansionConditionItem>();
                // Owned counts come from PlayerContext.GetItem(1, id); a missing entry is shown as
                // 0.
                SSvItem have_item = PlayerContext.GetItem(1, item.id);
                win.Set(DataContext.GetItemName(item.id), item.num, have_item != null ? have_item.num : 0);


                // Any shortfall blocks expansion; needing 5 while owning 3 sets can_open false.
                if (have_item != null)
                {
                    if (have_item.num < item.num)
                    {
                        can_open = false;
                    }
                }
                else
                {
                    can_open = false;
                }
            }
        }

        // Open状態でない場合、解放ボタンを押せなくする
        if (!Open)
        {
            // The button is disabled after this check whenever can_open is false.
            can_open = false;
            m_MessageObject.SetActive(true);
        }


        // 解放出来なかったら拡張ボタンを押せないようにする
        if (!can_open)SystemFunction.DisableButton(m_EventExpansion.gameObject);
    }

    /**
     *  毎フレーム呼ばれる
     */
    private void Update()
    {
    }

    private void OnDestroy()
    {
    }
    #endregion

    #region delegate functions
    /// <summary>
    /// 戻るボタン押下
    /// </summary>
    private void OnClickClose(GameObject go)
    {
        // The close button runs CancelDelegate and disables events but does not call Close here.
        if(m_Window == null) { return; }

        if (m_CancelDelegate != null) m_CancelDelegate();

        m_Window = null;

        SystemFunction.DisableEvents(this.gameObject);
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
        // Runs after every close, whether it came from expansion or cancel.
        if (m_FinishedDelegate != null) m_FinishedDelegate();
    }

    // ボタンが押されたとき
    private void OnClickExpansion(GameObject go)
    {
        if(m_Window == null) { return; }

        // ExpansionDelegate runs before the window is closed and cleared.
        if (m_ExpansionDelegate != null) m_ExpansionDelegate();

        SystemFunction.DisableEvents(this.gameObject);
        m_Window.Close(false);
        m_Window = null;
    }

    private void OnClickCancel(GameObject go)
    {
        if(m_Window == null) { return; }

        // CancelDelegate runs before the close, the same order as OnClickExpansion.
        if (m_CancelDelegate != null) m_CancelDelegate();

        SystemFunction.DisableEvents(this.gameObject);
        m_Window.Close();
        m_Window = null;
    }
    #endregion
}
